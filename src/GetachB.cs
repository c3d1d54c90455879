/*
 * Tracks four coin-spending goals, shown as rows in a list whose tap sprites change once
 * SaveInfo.usecoin passes 4999, 9999, 49999 or 99999. Claimed rows are moved to the bottom slot at
 * y -358 and the rows below them are lifted by 117. This happens in Start from SaveInfo.achbgeted,
 * and in each click handler when a claim is made. Every frame, Update reads each row's parent y
 * and writes the tap found in each of four y bands into AchievementuiTap.tappos1. A click handler
 * records the claim and shows the reward popup; it also hides the tap holder and Close_btn until
 * OnRewardButtonClick restores them.
 */
using UnityEngine;

public class GetachB : MonoBehaviour {
	//当前成就条的Taps
	public GameObject[] taps;
	/// <summary>
	/// Holds the AchievementuiTap whose tappos1 slots Update fills; it is deactivated while the
	/// reward popup is open.
	/// </summary>
	public GameObject tappoint;
	/// <summary>
	/// Reward popup; needs TweenScale and Rewardui components and the children rewardbg/reward and
	/// rewardbg/reward/Label.
	/// </summary>
	public GameObject reward;
	public GameObject buytap;
	/// <summary>
	/// Each successful claim clears isach on this object's TweenFinish.
	/// </summary>
	public GameObject redpoint;

	/// <summary>
	/// Scratch reference to the row being moved; its y is read before any row moves and serves as
	/// the threshold.
	/// </summary>
	private GameObject temptaps;	

	// Use this for initialization
	void Start () {
		//遍历是否领取 增加
		for (var i = 0; i < 4; i++) {
			// Rows below a goal already claimed in the saved state are lifted by 117, one row
			// height, so the list closes the gap; then the goal moves to the bottom row at y -358.
			if (SaveInfo.achbgeted[i]) {
				// Rows are handled in index order, so an earlier claim may already have shifted
				// rows. For example, with rows at 110, -7, -124 and -241, claiming row 0 gives
				// 110, -7 and -124 to the others and puts row 0 at -358; claiming the new top row
				// then lifts row 0 to -241.
				temptaps = taps [i];
				for (var j = 0; j < taps.Length; j++) {
					// The strict < leaves the claimed row and all rows above it in place.
					if(taps[j].transform.parent.localPosition.y < temptaps.transform.parent.localPosition.y)
					{
						taps[j].transform.parent.transform.localPosition=new Vector3(taps[j].transform.parent.transform.localPosition.x,taps[j].transform.parent.transform.localPosition.y+117,0);
					}
				}
				taps [i].transform.parent.transform.localPosition = new Vector3 (5, -358, 0);
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
		//判断是否达成
		if (SaveInfo.usecoin>4999&&SaveInfo.achbgeted[0]==false) {
			// The thresholds are strict: usecoin 5000 switches row 0, while 4999 leaves its sprite
			// as it was. No branch here resets a row that is below its threshold.
			taps[0].GetComponent<UISprite>().spriteName="领取";
		}
		if (SaveInfo.usecoin>9999&&SaveInfo.achbgeted[1]==false) {
			taps[1].GetComponent<UISprite>().spriteName="领取";
		}
		if (SaveInfo.usecoin>49999&&SaveInfo.achbgeted[2]==false) {
			taps[2].GetComponent<UISprite>().spriteName="领取";
		}
		if (SaveInfo.usecoin>99999&&SaveInfo.achbgeted[3]==false) {
			taps[3].GetComponent<UISprite>().spriteName="领取";
		}
		// A row gets the 已领取 sprite only while both its flag is set and usecoin still passes its
		// threshold. The flag makes this block and the one above exclusive for each row.
		if (SaveInfo.usecoin>4999&&SaveInfo.achbgeted[0]==true) {
			taps[0].GetComponent<UISprite>().spriteName="已领取";
		}
		if (SaveInfo.usecoin>9999&&SaveInfo.achbgeted[1]==true) {
			taps[1].GetComponent<UISprite>().spriteName="已领取";
		}
		if (SaveInfo.usecoin>49999&&SaveInfo.achbgeted[2]==true) {
			taps[2].GetComponent<UISprite>().spriteName="已领取";
		}
		if (SaveInfo.usecoin>99999&&SaveInfo.achbgeted[3]==true) {
			taps[3].GetComponent<UISprite>().spriteName="已领取";
		}
		//判断位置
		for(var i=0 ;i<taps.Length;i++)
		{
			// Bands are y > 90, -30..30, -150..-100 and -270..-220, so y -7 lands in slot 1. A y
			// between bands, such as 50 or -358, writes no slot. When two taps share a band, the
			// higher index wins.
			if(taps[i].transform.parent.transform.localPosition.y>90)
			{
				tappoint.GetComponent<AchievementuiTap>().tappos1[0]=taps[i];
			}
			if(taps[i].transform.parent.transform.localPosition.y>-30){
				if(taps[i].transform.parent.transform.localPosition.y<30){
					tappoint.GetComponent<AchievementuiTap>().tappos1[1]=taps[i];
				}
			}
			if(taps[i].transform.parent.transform.localPosition.y>-150){
				if(taps[i].transform.parent.transform.localPosition.y<-100){
					tappoint.GetComponent<AchievementuiTap>().tappos1[2]=taps[i];
				}
			}
			if(taps[i].transform.parent.transform.localPosition.y>-270){
				if(taps[i].transform.parent.transform.localPosition.y<-220){
					tappoint.GetComponent<AchievementuiTap>().tappos1[3]=taps[i];
				}
			}
		}
	}

	//Button的点击事件
	public void Onach1BtnClick(){
		// The gate reads the XML-backed values from LoadInfos, not the SaveInfo fields that Update
		// uses; this row's task id is "52".
		if (LoadInfos._instance.getXmlusecoin() > 4999&&!LoadInfos._instance.getXmltaskgeted("52")) {
			redpoint.GetComponent<TweenFinish>().isach=false;
			//判断是否显示小红点
			temptaps=taps[0];
			// Uses the same compaction as Start: rows below this one move up 117, then this row
			// goes to the bottom.
			for (var i = 0; i < taps.Length; i++) {
				if(taps[i].transform.parent.localPosition.y < temptaps.transform.parent.localPosition.y)
				{
					taps[i].transform.parent.transform.localPosition=new Vector3(taps[i].transform.parent.transform.localPosition.x,taps[i].transform.parent.transform.localPosition.y+117,0);
				}
			}
			taps[0].transform.parent.transform.localPosition = new Vector3 (5, -358, 0);
			// The flag is written and then read back into SaveInfo.achbgeted, so Update shows the
			// claimed sprite from the next frame on.
			FixRoleInfo._instance.updatetaskgeted("52");
			SaveInfo.achbgeted[0]=LoadInfos._instance.getXmltaskgeted("52");
			// Removes the button's click delegates so this row cannot start a second claim.
			taps[0].GetComponent<UIButton>().onClick=null;
			//接受奖励
			reward.SetActive(true);
			// The tween is enabled before PlayForward; OnRewardButtonClick reverses the same
			// tween.
			reward.GetComponent<TweenScale>().enabled=true;
			reward.GetComponent<TweenScale>().PlayForward();
			// The popup icon, its size and the amount label are set on each claim: 1000, 2000,
			// 5000 or 8000 for rows 0 to 3.
			reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName="金币";
			reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80,72);
			reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text="X 1000";
			//end金币增加提示
			SaveInfo.endcoin=1000;
			SaveInfo.endscore=0;
			FixRoleInfo._instance.updateplayerexp("41");
			//修改界面的金币数量
			Gamemanager._instance.Coinnum.text=LoadInfos._instance.getXmlcoin("41").ToString();
			Gamemanager._instance.SelectCoin.text=LoadInfos._instance.getXmlcoin("41").ToString();
			
			//防止点击tap
			tappoint.SetActive(false);
			//防止点击close
			transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(false);
			// The flags are set only after the popup has been activated and its tween started.
			reward.GetComponent<Rewardui>().isop=true;
			reward.GetComponent<Rewardui>().isoped=true;
		}
	}
	public void Onach2BtnClick(){
		// Same steps as the first handler, for row 1: threshold 9999, task id "53", reward 2000.
		if (LoadInfos._instance.getXmlusecoin() > 9999&&!LoadInfos._instance.getXmltaskgeted("53")) {
			redpoint.GetComponent<TweenFinish>().isach=false;
			//判断是否显示小红点
			temptaps=taps[1];
			for (var i = 0; i < taps.Length; i++) {
				if(taps[i].transform.parent.localPosition.y < temptaps.transform.parent.localPosition.y)
				{
					taps[i].transform.parent.transform.localPosition=new Vector3(taps[i].transform.parent.transform.localPosition.x,taps[i].transform.parent.transform.localPosition.y+117,0);
				}
			}
			taps[1].transform.parent.transform.localPosition = new Vector3 (5, -358, 0);
			FixRoleInfo._instance.updatetaskgeted("53");
			SaveInfo.achbgeted[1]=LoadInfos._instance.getXmltaskgeted("53");
			taps[1].GetComponent<UIButton>().onClick=null;
			//接受奖励
			reward.SetActive(true);
			reward.GetComponent<TweenScale>().enabled=true;
			reward.GetComponent<TweenScale>().PlayForward();
			reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName="金币";
			reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80,72);
			reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text="X 2000";
			//end金币增加提示
			SaveInfo.endcoin=2000;
			SaveInfo.endscore=0;
			FixRoleInfo._instance.updateplayerexp("41");
			//修改界面的金币数量
			Gamemanager._instance.Coinnum.text=LoadInfos._instance.getXmlcoin("41").ToString();
			Gamemanager._instance.SelectCoin.text=LoadInfos._instance.getXmlcoin("41").ToString();


			
			//防止点击tap
			tappoint.SetActive(false);
			//防止点击close
			transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(false);
			reward.GetComponent<Rewardui>().isop=true;
			reward.GetComponent<Rewardui>().isoped=true;

		}
	}
	public void Onach3BtnClick(){
		// Same steps for row 2: threshold 49999, task id "54", reward 5000.
		if (LoadInfos._instance.getXmlusecoin() > 49999&&!LoadInfos._instance.getXmltaskgeted("54")) {
			redpoint.GetComponent<TweenFinish>().isach=false;
			//判断是否显示小红点
			temptaps=taps[2];
			for (var i = 0; i < taps.Length; i++) {
				if(taps[i].transform.parent.localPosition.y < temptaps.transform.parent.localPosition.y)
				{
					taps[i].transform.parent.transform.localPosition=new Vector3(taps[i].transform.parent.transform.localPosition.x,taps[i].transform.parent.transform.localPosition.y+117,0);
				}
			}
			taps[2].transform.parent.transform.localPosition = new Vector3 (5, -358, 0);
			//接受奖励
			FixRoleInfo._instance.updatetaskgeted("54");
			SaveInfo.achbgeted[2]=LoadInfos._instance.getXmltaskgeted("54");
			taps[2].GetComponent<UIButton>().onClick=null;
			//接受奖励
			reward.SetActive(true);
			reward.GetComponent<TweenScale>().enabled=true;
			reward.GetComponent<TweenScale>().PlayForward();
			reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName="金币";
			reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80,72);
			reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text="X 5000";
			//end金币增加提示
			SaveInfo.endcoin=5000;
			SaveInfo.endscore=0;
			FixRoleInfo._instance.updateplayerexp("41");
			//修改界面的金币数量
			Gamemanager._instance.Coinnum.text=LoadInfos._instance.getXmlcoin("41").ToString();
			Gamemanager._instance.SelectCoin.text=LoadInfos._instance.getXmlcoin("41").ToString();

			
			//防止点击tap
			tappoint.SetActive(false);
			//防止点击close
			transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(false);
			reward.GetComponent<Rewardui>().isop=true;
			reward.GetComponent<Rewardui>().isoped=true;
		}
	}
	public void Onach4BtnClick(){
		// Same steps for row 3: threshold 99999, task id "55", reward 8000.
		if (LoadInfos._instance.getXmlusecoin() > 99999&&!LoadInfos._instance.getXmltaskgeted("55")) {
			redpoint.GetComponent<TweenFinish>().isach=false;
			//判断是否显示小红点
			temptaps=taps[3];
			for (var i = 0; i < taps.Length; i++) {
				if(taps[i].transform.parent.localPosition.y < temptaps.transform.parent.localPosition.y)
				{
					taps[i].transform.parent.transform.localPosition=new Vector3(taps[i].transform.parent.transform.localPosition.x,taps[i].transform.parent.transform.localPosition.y+117,0);
				}
			}
			taps[3].transform.parent.transform.localPosition = new Vector3 (5, -358, 0);
			//接受奖励
			FixRoleInfo._instance.updatetaskgeted("55");
			SaveInfo.achbgeted[3]=LoadInfos._instance.getXmltaskgeted("55");
			taps[3].GetComponent<UIButton>().onClick=null;
			//接受奖励
			reward.SetActive(true);
			reward.GetComponent<TweenScale>().enabled=true;
			reward.GetComponent<TweenScale>().PlayForward();
			reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName="金币";
			reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80,72);
			reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text="X 8000";
			//end金币增加提示
			SaveInfo.endcoin=8000;
			SaveInfo.endscore=0;
			FixRoleInfo._instance.updateplayerexp("41");
			//修改界面的金币数量
			Gamemanager._instance.Coinnum.text=LoadInfos._instance.getXmlcoin("41").ToString();
			Gamemanager._instance.SelectCoin.text=LoadInfos._instance.getXmlcoin("41").ToString();

			
			//防止点击tap
			tappoint.SetActive(false);
			//防止点击close
			transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(false);
			reward.GetComponent<Rewardui>().isop=true;
			reward.GetComponent<Rewardui>().isoped=true;
		}
	}
	//Rewardui的返回按钮，开启tap的点击
	public void OnRewardButtonClick(){
		// Plays the popup tween backward; the popup is not deactivated here.
		reward.GetComponent<TweenScale>().enabled=true;
		reward.GetComponent<TweenScale>().PlayReverse();
		//重新开始点击
		tappoint.SetActive(true);
		//恢复close
		transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(true);
		// buytap is switched on when the popup closes; nothing here switches it off.
		buytap.SetActive (true);
	}
}
