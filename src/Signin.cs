/*
 * Runs a reward roulette: Update steps a highlight around eight icon cells, slows, then stops
 * after a randomly varied count. Half a second later, signin pays out the reward of the cell it
 * stopped on. adder is the shared state, and adder % 8 is both the lit cell and the rewards index,
 * so icons and rewards need eight matching entries.
 */
using UnityEngine;
using UnityEngine.UI;
public class Signin : MonoBehaviour

{
	public UISprite[] icons;//首先要保存icon一样的图片

	public UISprite icon;

	public UISprite iconnu;

	public GameObject Getreward;

	private float timer;//记录时间的timer
	
	private float set;//记录间隔时间的set
	
	private int adder;//此变量累加循环次数
	
	public GameObject[] rewards;//要出现的图片的首先要装到数组里

	public GameObject reward;

	public GameObject vipcoin;

	void Start ()
	{
		icons[0].spriteName = icon.spriteName;//将面板上第一格的赋予要被设置为icon的图片
		
		set = -0.1f;//设置初始间隔时间
	}
	
	void Update ()
	{
		timer -= Time.deltaTime;//倒计时
		
		// timer falls from 0, so a step happens each time it drops below set: about every 0.1 s at
		// first, then every 0.3 s after the slowdown.
		if (timer < set)//如果timer小于set
		{
			icons[adder % 8].spriteName = iconnu.spriteName;//将当前格的图片设置为默认图片
			
			adder++;//adder自增至下一格
			
			icons[adder % 8].spriteName = icon.spriteName;//将下一格图片改为要被设置的icon
			
			// Randem0_7 is drawn afresh for each of these checks, so the slowdown comes somewhere
			// from adder 19 to 27 and the stop from 24 to 32. For example, a draw of 4 when adder
			// is 28 stops the spin on cell 28 % 8 = 4.
			if(adder > 18 + Randem0_7())//如果adder大于18加随机数
			{
				set = -0.3f;//把时间间隔变成0.3秒
			}
			
			if(adder > 23 + Randem0_7())//如果adder大于23加随机数
			{
				// With Update off, the highlight stays on the chosen cell, and the pending Invoke
				// still runs on the disabled component.
				GetComponent<Signin>().enabled = false;//罢工
				Invoke("signin", 0.5f);
			}
			
			else
			{
				timer = 0.0f;//将时间归零
			}
		}
	}

	public void signin(){
		Getreward.SetActive (true);
		Getreward.GetComponent <TweenScale> ().enabled = true;
		Getreward.GetComponent <TweenScale> ().PlayForward ();
		Getreward.GetComponent<Rewardui> ().isop = true;
		Getreward.GetComponent<Rewardui> ().isoped = true;
		// For VIP players the amount shown is the number parsed from the cell's label, doubled, so
		// that label must hold a plain integer.
		if (LoadInfos._instance.getXmlisVIP ()) {
			reward.transform.Find ("Label").GetComponent<UILabel> ().text = (int.Parse (rewards [adder % 8].transform.Find ("Label").GetComponent<UILabel> ().text)*2).ToString ();
			vipcoin.SetActive(true);
		} else {
			reward.transform.Find ("Label").GetComponent<UILabel> ().text = rewards [adder % 8].transform.Find ("Label").GetComponent<UILabel> ().text;
		}
		// The atlas is set before spriteName so the name resolves in the cell's atlas, and the
		// widget is sized to match the cell.
		reward.GetComponent<UISprite> ().atlas = rewards [adder % 8].GetComponent<UISprite> ().atlas;
		reward.GetComponent<UISprite> ().spriteName = rewards [adder % 8].GetComponent<UISprite> ().spriteName;
		reward.GetComponent<UIWidget> ().SetDimensions (rewards [adder % 8].GetComponent<UIWidget> ().width, rewards [adder % 8].GetComponent<UIWidget> ().height);
		// Cells 0 and 3 add eggs, cells 5 and 7 call updateroler, and cells 1, 2, 4 and 6 set a
		// coin amount; VIP doubles each one.
		if (adder % 8 == 0) {
			if (LoadInfos._instance.getXmlisVIP ()) {
				FixRoleInfo._instance.updateeggnum(2);
				//增加2个球
			} else {
				FixRoleInfo._instance.updateeggnum(1);
				//增加1个球
			}
		}
		if (adder % 8 == 1) {
			if (LoadInfos._instance.getXmlisVIP ()) {
				SaveInfo.endcoin = 4000;//增加4000金币
			} else {
				SaveInfo.endcoin = 2000;//增加2000金币
			}
			// endcoin and endscore are set before updateplayerexp is called, and both coin labels
			// are refreshed after it from getXmlcoin.
			SaveInfo.endscore = 0;
			FixRoleInfo._instance.updateplayerexp("41");
			Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
			Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();
		}
		if (adder % 8 == 2) {
			if (LoadInfos._instance.getXmlisVIP ()) {
				SaveInfo.endcoin = 400;//增加400金币
			} else {
				SaveInfo.endcoin = 200;//增加200金币
			}
			SaveInfo.endscore = 0;
			FixRoleInfo._instance.updateplayerexp("41");
			Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
			Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();;
		}
		if (adder % 8 == 3) {
			if (LoadInfos._instance.getXmlisVIP ()) {
				FixRoleInfo._instance.updateeggnum(10);
				//增加10个球
			} else {
				FixRoleInfo._instance.updateeggnum(5);
				//增加5个球
			}
		}
		if (adder % 8 == 4) {
			if (LoadInfos._instance.getXmlisVIP ()) {
				SaveInfo.endcoin = 2000;//增加2000金币
			} else {
				SaveInfo.endcoin = 1000;//增加1000金币
			}
			SaveInfo.endscore = 0;
			FixRoleInfo._instance.updateplayerexp("41");
			Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
			Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();;
		}
		if (adder % 8 == 5) {
			if (LoadInfos._instance.getXmlisVIP ()) {
				FixRoleInfo._instance.updateroler(2);
			} else {
				FixRoleInfo._instance.updateroler(1);
			}
		}
		if (adder % 8 == 6) {
			if (LoadInfos._instance.getXmlisVIP ()) {
				SaveInfo.endcoin = 10000;//增加10000金币
			} else {
				SaveInfo.endcoin = 5000;//增加5000金币
			}
			SaveInfo.endscore = 0;
			FixRoleInfo._instance.updateplayerexp("41");
			Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
			Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();;
		}
		if (adder % 8 == 7) {
			if (LoadInfos._instance.getXmlisVIP ()) {
				FixRoleInfo._instance.updateroler(6);
			} else {
				FixRoleInfo._instance.updateroler(3);
			}
		}
	}

	/// <summary>
	/// The result is weighted, not uniform from 0 to 7: one roll of 0 to 99 gives 4 at 50%, 5 at
	/// 20%, 1 at 10%, and 0, 2, 6 or 8 at 5% each.
	/// </summary>
	public int Randem0_7(){
		int i = Random.Range (0, 100);
		if (i < 50) {
			return 4;
		}
		if (i < 60) {
			return 1;
		}
		if (i < 80) {
			return 5;
		}
		if (i < 85) {
			return 0;
		}
		if (i < 90) {
			return 2;
		}
		if (i < 95) {
			return 6;
		}
		return 8;
	}

	/// <summary>
	/// Plays the popup's scale tween backwards and shows the Sprite1 and Close_btn siblings again.
	/// </summary>
	public void OnGetRewardSureButtonClick(){
		Getreward.GetComponent <TweenScale> ().enabled = true;
		Getreward.GetComponent <TweenScale> ().PlayReverse ();
		transform.parent.transform.Find ("Sprite1").gameObject.SetActive (true);
		transform.parent.transform.Find ("Close_btn").gameObject.SetActive (true);
	}

}
