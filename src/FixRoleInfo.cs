/*
 * Edits the Roleinfo.xml save file in Application.persistentDataPath. Each public method loads the
 * whole document, walks the children of the root objects node, changes attributes on the matching
 * elements and saves the file back. Player-wide values sit on the element with id 41, while
 * per-item values are picked by an id argument. A method does nothing if the file is missing. A
 * missing objects root, a non-element child, or an attribute that is not a number or boolean
 * throws before the save, leaving the file unchanged.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public class FixRoleInfo : MonoBehaviour {
		/// <summary>
		/// Set in Awake, so callers can use it only after this component has awoken; a later
		/// instance replaces an earlier one.
		/// </summary>
		public static FixRoleInfo _instance;
		// Use this for initialization
		void Awake(){
			_instance = this;
		
		}        
		void Start () {



		}
	//更新xml文件，已登入
	public void updateXML(string id){
		//判断某一个值

		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			// Setting XmlResolver to null stops Load from fetching external resources such as DTDs
			// named in the file.
			Xmldoc.XmlResolver = null;

			Xmldoc.Load (filename);

			// SelectSingleNode returns null when there is no objects root, and reading ChildNodes
			// then throws NullReferenceException.
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;

			foreach (XmlElement node in nodes) {
				// Only unlocked items level up, and level 10 is the cap. Level 9 becomes 10, but
				// an item above level 9 makes the method return without saving anything.
				if(node.GetAttribute("id")==id){
					if(node.GetAttribute("isclock")=="True"){
						if(int.Parse(node.GetAttribute("level"))>9){
							return;
						}
						//新版升级机制，移动游戏加速升级
						node.SetAttribute("level",(int.Parse(node.GetAttribute("level"))+1).ToString());
						// Items named 宠物蛋 gain no score. Every other item gains 5 per level; for
						// example, addscore 20 becomes 25.
						if(node.GetAttribute("name")!="宠物蛋"){
							node.SetAttribute("addscore",(int.Parse(node.GetAttribute("addscore"))+5).ToString());
						}
					}else{
						//解锁，免费
						node.SetAttribute("isclock",(!bool.Parse(node.GetAttribute("isclock"))).ToString());
					}
				}
			}
			// The save runs even when no element matched id.
			Xmldoc.Save(filename);
		}



	}
	//角色玩家经验值
	public void updateplayerexp(string id){
		
		//判断某一个值
		
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")==id){
					// Adds this run's SaveInfo.endcoin to coin and SaveInfo.endscore to exp; for
					// example, coin 100 plus endcoin 35 gives 135.
					node.SetAttribute("coin",(int.Parse(node.GetAttribute("coin"))+SaveInfo.endcoin).ToString());
					node.SetAttribute("exp",(int.Parse(node.GetAttribute("exp"))+SaveInfo.endscore).ToString());
				}
			}
			Xmldoc.Save(filename);
		}
		
		
		
	}
	//角色玩家经验值清零
	public void clearplayerexp(){
		
		//判断某一个值
		
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				// Resets only exp on element 41; coin is kept.
				if(node.GetAttribute("id")=="41"){
					node.SetAttribute("exp","0");
				}
			}
			Xmldoc.Save(filename);
		}
		
		
		
	}

	//宠物开放 --第七栏
	public void openrom(){		
		//判断某一个值		
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			Xmldoc.Load (filename);		
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;		
			// Unlocks the first element, in document order, whose romisclock is exactly False,
			// then stops. Elements without the attribute read as an empty string and are passed
			// over. Each call opens one more.
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("romisclock")=="False"){
					node.SetAttribute("romisclock","True");
					break;
				}
			}
			Xmldoc.Save(filename);
		}
	}
	//宠物指定开放
	public void openthisrom(string id){		
		//判断某一个值		
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			Xmldoc.Load (filename);		
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;		
			// Sets romisclock on the first element with this id, whatever its current value, then
			// stops.
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")==id){
					node.SetAttribute("romisclock","True");
					break;
				}
			}

			Xmldoc.Save(filename);
		}
	}

	//第一次 
	//玩家经验关卡结束，数据保存到解锁道具
	public void updateisfirst(string id){
		//判断某一个值

		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;

			Xmldoc.Load (filename);

			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;

			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")==id){
						// Flips isfirst rather than setting it, so two calls restore the original
						// value.
						node.SetAttribute("isfirst",(!bool.Parse(node.GetAttribute("isfirst"))).ToString());
				}
			}
			Xmldoc.Save(filename);
		}
	}
	//发现彩蛋,隐菜单
	//要实验。实验台2 种.15%
	public void updateeggnum(int num){
		//判断某一个值

		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;

			Xmldoc.Load (filename);

			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;

			foreach (XmlElement node in nodes) {
				// Adds num to the level of element 28. Unlike updateXML there is no cap, and a
				// negative num lowers the level.
				if(node.GetAttribute("id")=="28"){
					node.SetAttribute("level",(int.Parse(node.GetAttribute("level"))+num).ToString());
				}
			}
			Xmldoc.Save(filename);
		}
	}


	//救玩伴
	public void updateroler(int num){
		//判断某一个值
		
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")=="41"){
					// Adds num to the rolers count on element 41.
					node.SetAttribute("rolers",(int.Parse(node.GetAttribute("rolers"))+num).ToString());
				}
			}
			Xmldoc.Save(filename);
		}
	}

	//游戏中消费额，统计
	public void updateusecoin(int number){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")=="41"){
					
					// Keeps a running total of coins spent, on element 41.
					node.SetAttribute("usecoin",(int.Parse(node.GetAttribute("usecoin"))+number).ToString());
					
				}
			}
			Xmldoc.Save(filename);
		}


	}

	//在线产生
	public void updateuseeggcoin(int number){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")=="41"){
					
					// Adds number to the useeggcoin total on element 41; Clearuseeggcoin sets it
					// back to 0.
					node.SetAttribute("useeggcoin",(int.Parse(node.GetAttribute("useeggcoin"))+number).ToString());
					
				}
			}
			Xmldoc.Save(filename);
		}
	}
	//下一关产生
	public void updateeggp(int number){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")=="41"){
					
					// Adds number to the eggp total on element 41; Clearuseeggcoin also resets it.
					node.SetAttribute("eggp",(int.Parse(node.GetAttribute("eggp"))+number).ToString());
					
				}
			}
			Xmldoc.Save(filename);
		}
	}
	//持续滚动产生金币清零,累加计算，以现在为准
	public void Clearuseeggcoin(){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")=="41"){
					// useeggcoin and eggp are always cleared together in a single save.
					node.SetAttribute("useeggcoin","0");
					node.SetAttribute("eggp","0");
				}
			}
			Xmldoc.Save(filename);
		}
	}



	//系统时间
	public void updatesystemtime(int number){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")=="41"){
					
					// Overwrites systemtime with number rather than adding to it.
					node.SetAttribute("systemtime",number.ToString());
					
				}
			}
			Xmldoc.Save(filename);
		}

	}

	//在线时间总和
	public void updateonlinetime(int number){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")=="41"){
					
					// Overwrites onlinetime with number rather than adding to it.
					node.SetAttribute("onlinetime",number.ToString());
					
				}
			}
			Xmldoc.Save(filename);
		}
	


	}
	//今日任务是否领取
	public void updatetaskisget(string id){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")==id){
					
					// Flips isget on every element with this id.
					node.SetAttribute("isget",(!bool.Parse(node.GetAttribute("isget"))).ToString());
					
				}
			}
			Xmldoc.Save(filename);
		}

	}


	//今日任务是否领取
	public void updatetaskgeted(string id){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")==id){
					
					// Flips geted on every element with this id.
					node.SetAttribute("geted",(!bool.Parse(node.GetAttribute("geted"))).ToString());
					
				}
			}
			Xmldoc.Save(filename);
		}
		
	}

	//第一次登入游戏时间
	public void updatefirstopen(){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")=="41"){
					
					// Like the flag methods below it, this flips the stored value instead of
					// setting it. A caller that needs a particular value must know the current one
					// first.
					node.SetAttribute("firstopen",(!bool.Parse(node.GetAttribute("firstopen"))).ToString());
					
				}
			}
			Xmldoc.Save(filename);
		}
		
		
		
	}
	//第一次彩蛋
	public void updatefirstegg(){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")=="41"){
					
					node.SetAttribute("firstegg",(!bool.Parse(node.GetAttribute("firstegg"))).ToString());
					
				}
			}
			Xmldoc.Save(filename);
		}
		
		
		
	}


	//声音开启和关闭
	public void updatesoundopen(){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")=="41"){
					
					// Only the file is flipped here; SaveInfo.soundopen in memory is not changed
					// by this method.
					node.SetAttribute("issoundopen",(!bool.Parse(node.GetAttribute("issoundopen"))).ToString());
					
				}
			}
			Xmldoc.Save(filename);
		}
		
		
		
	}
	//首次签到
	public void updateisfirstsign(){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")=="41"){
					
					// Flips isfirstsign on element 41.
					node.SetAttribute("isfirstsign",(!bool.Parse(node.GetAttribute("isfirstsign"))).ToString());
					
				}
			}
			Xmldoc.Save(filename);
		}
		
		
		
	}
	///有无任务标记
	public void updatetask(){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")=="41"){
					
					// Flips task on element 41.
					node.SetAttribute("task",(!bool.Parse(node.GetAttribute("task"))).ToString());
					
				}
			}
			Xmldoc.Save(filename);
		}
	}
	///有无领取奖励标记
	public void updatelroler(){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")=="41"){
					
					// Flips lroler on element 41.
					node.SetAttribute("lroler",(!bool.Parse(node.GetAttribute("lroler"))).ToString());
					
				}
			}
			Xmldoc.Save(filename);
		}
	}

	///有无领取在线奖励标记
	public void updateonline(){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")=="41"){
					
					// Flips online on element 41.
					node.SetAttribute("online",(!bool.Parse(node.GetAttribute("online"))).ToString());
					
				}
			}
			Xmldoc.Save(filename);
		}
	}
	///有无VIP会员
	public void updateVIP(){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")=="41"){
					
					// Flips vip on element 41.
					node.SetAttribute("vip",(!bool.Parse(node.GetAttribute("vip"))).ToString());
					
				}
			}
			Xmldoc.Save(filename);
		}
	}
	///有无领取VIP会员礼包
	public void updatevipgift(){
		string filename = Application.persistentDataPath + "//" + "Roleinfo.xml";
		if (System.IO.File.Exists (filename))
		{   
			XmlDocument Xmldoc = new XmlDocument();
			Xmldoc.XmlResolver = null;
			
			Xmldoc.Load (filename);
			
			XmlNodeList nodes = Xmldoc.SelectSingleNode ("objects").ChildNodes;
			
			foreach (XmlElement node in nodes) {
				if(node.GetAttribute("id")=="41"){
					
					// Flips vipgift on element 41.
					node.SetAttribute("vipgift",(!bool.Parse(node.GetAttribute("vipgift"))).ToString());
					
				}
			}
			Xmldoc.Save(filename);
		}
	}








	/// <summary>
	/// 创建文件
	/// </summary>
	/// <param name="path">路径.</param>
	/// <param name="name">文件名.</param>
	/// <param name="info">写入的内容.</param>
	private void CreateFile(string path, string name, string info)
	{
		//文件流信息
		StreamWriter sw;
		// Writes info as a new line, creating the file if it is missing and appending to it
		// otherwise.
		FileInfo t = new FileInfo(path + "//" + name);
		if (!t.Exists)
		{
			//如果此文件不存在则创建
			sw = t.CreateText();
		}
		else
		{
			//如果此文件存在则打开
			sw = t.AppendText();
		}
		//以行的形式写入信息
		sw.WriteLine(info);
		//关闭流
		sw.Close();
		//销毁流
		sw.Dispose();
	}

}
