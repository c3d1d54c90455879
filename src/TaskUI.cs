/*
 * Each frame, lays out three task rows in slots at y 141, 3 and -137 from the SaveInfo flags. It
 * then points TapPoint's tappos1, tappos4 and tappos3 at the rows in the top, middle and bottom
 * slots. Each click handler claims one task: if it is done but unclaimed, the handler marks it
 * claimed, sets the coin reward and opens the reward popup. If it is not done, the handler opens
 * another panel and hides this one. A task that is done and already claimed does nothing on click.
 */
using UnityEngine;
public class TaskUI : MonoBehaviour {
	/// <summary>
	/// Three task buttons in the order 1, 2, 3; each one's parent is the row that Update moves, and
	/// each has a Label child.
	/// </summary>
	public GameObject[] tasks;
	public GameObject reward;
	public GameObject tappoint;
	public GameObject signui;
	public GameObject luckui;
	public GameObject selectui;
	void Update () {
		
		// The six blocks run in order and each overwrites positions set by earlier ones, so later
		// flags win and the claimed blocks decide the final layout. For example, with tasks 1 and
		// 3 done and none claimed, this block gives the order 1, 3, 2, then the task-3 block gives
		// 3, 1, 2.
		if (SaveInfo.isgettask1) {
			tasks [0].GetComponent<UISprite> ().spriteName = "按钮3";
			tasks[0].transform.Find("Label").GetComponent<UILabel>().text = "领取奖励";
			if(SaveInfo.isgettask3)//如果第三个任务是被领取的
			{
				tasks[0].transform.parent.transform.localPosition = new Vector3(0, 141, 0);
				tasks[2].transform.parent.transform.localPosition = new Vector3(0, 3, 0);
				tasks[1].transform.parent.transform.localPosition = new Vector3(0, -137, 0);
			}else
			{
				tasks[0].transform.parent.transform.localPosition = new Vector3(0, 141, 0);
				tasks[1].transform.parent.transform.localPosition = new Vector3(0, 3, 0);
				tasks[2].transform.parent.transform.localPosition = new Vector3(0, -137, 0);
			}
		}
		if (SaveInfo.isgettask2) {
			tasks [1].GetComponent<UISprite> ().spriteName = "按钮3";
			tasks[1].transform.Find("Label").GetComponent<UILabel>().text = "领取奖励";
			if(SaveInfo.isgettask3)//如果第三个任务是被领取的
			{
				tasks[1].transform.parent.transform.localPosition = new Vector3(0, 141, 0);
				tasks[2].transform.parent.transform.localPosition = new Vector3(0, 3, 0);
				tasks[0].transform.parent.transform.localPosition = new Vector3(0, -137, 0);
			}else
			{
				tasks[1].transform.parent.transform.localPosition = new Vector3(0, 141, 0);
				tasks[0].transform.parent.transform.localPosition = new Vector3(0, 3, 0);
				tasks[2].transform.parent.transform.localPosition = new Vector3(0, -137, 0);
			}
		}
		if (SaveInfo.isgettask3) {
			tasks [2].GetComponent<UISprite> ().spriteName = "按钮3";
			tasks[2].transform.Find("Label").GetComponent<UILabel>().text = "领取奖励";
			if(SaveInfo.isgettask2)//如果第二个任务是被领取的
			{
				tasks[2].transform.parent.transform.localPosition = new Vector3(0, 141, 0);
				tasks[1].transform.parent.transform.localPosition = new Vector3(0, 3, 0);
				tasks[0].transform.parent.transform.localPosition = new Vector3(0, -137, 0);
			}else
			{
				tasks[2].transform.parent.transform.localPosition = new Vector3(0, 141, 0);
				tasks[0].transform.parent.transform.localPosition = new Vector3(0, 3, 0);
				tasks[1].transform.parent.transform.localPosition = new Vector3(0, -137, 0);
			}
		}
		// Claimed rows sink to the bottom: with only task 1 claimed the order is 2, 3, 1. With
		// tasks 1 and 2 claimed, the task-2 block runs last and gives 3, 1, 2.
		if (SaveInfo.getedtask1) {
			tasks [0].GetComponent<UISprite> ().spriteName = "已领取";
			tasks[0].transform.Find("Label").GetComponent<UILabel>().text = "";
			if(SaveInfo.getedtask2)
			{
				tasks[2].transform.parent.transform.localPosition = new Vector3(0, 141, 0);
				tasks[1].transform.parent.transform.localPosition = new Vector3(0, 3, 0);
				tasks[0].transform.parent.transform.localPosition = new Vector3(0, -137, 0);
			}else
			{
				tasks[1].transform.parent.transform.localPosition = new Vector3(0, 141, 0);
				tasks[2].transform.parent.transform.localPosition = new Vector3(0, 3, 0);
				tasks[0].transform.parent.transform.localPosition = new Vector3(0, -137, 0);
			}
		}
		if (SaveInfo.getedtask2) {
			tasks [1].GetComponent<UISprite> ().spriteName = "已领取";
			tasks[1].transform.Find("Label").GetComponent<UILabel>().text = "";
			if(SaveInfo.getedtask1)
			{
				tasks[2].transform.parent.transform.localPosition = new Vector3(0, 141, 0);
				tasks[0].transform.parent.transform.localPosition = new Vector3(0, 3, 0);
				tasks[1].transform.parent.transform.localPosition = new Vector3(0, -137, 0);
			}else
			{
				tasks[0].transform.parent.transform.localPosition = new Vector3(0, 141, 0);
				tasks[2].transform.parent.transform.localPosition = new Vector3(0, 3, 0);
				tasks[1].transform.parent.transform.localPosition = new Vector3(0, -137, 0);
			}
		}
		if (SaveInfo.getedtask3) {
			tasks [2].GetComponent<UISprite> ().spriteName = "已领取";
			tasks[2].transform.Find("Label").GetComponent<UILabel>().text = "";
			if(SaveInfo.getedtask1)//如果第一个任务的奖励已领取
			{
				tasks[1].transform.parent.transform.localPosition = new Vector3(0, 141, 0);
				tasks[0].transform.parent.transform.localPosition = new Vector3(0, 3, 0);
				tasks[2].transform.parent.transform.localPosition = new Vector3(0, -137, 0);
			}else
			{
				tasks[0].transform.parent.transform.localPosition = new Vector3(0, 141, 0);
				tasks[1].transform.parent.transform.localPosition = new Vector3(0, 3, 0);
				tasks[2].transform.parent.transform.localPosition = new Vector3(0, -137, 0);
			}
		}
		// Slots are matched by loose bands (above 140, between 0 and 10, below -130), so the rows
		// at 141, 3 and -137 map to tappos1, tappos4 and tappos3; a row outside all three bands is
		// not assigned.
		for (int i = 0; i<3; i++) {
			if(tasks[i].transform.parent.transform.localPosition.y > 140){
				tappoint.GetComponent<TapPoint> ().tappos1 [0] = tasks [i];
			}
			if(tasks[i].transform.parent.transform.localPosition.y > 0)
			{
				if(tasks[i].transform.parent.transform.localPosition.y < 10)
				{
					tappoint.GetComponent<TapPoint>().tappos4 [0] = tasks [i];
				}
			}
			if(tasks[i].transform.parent.transform.localPosition.y < -130){
				tappoint.GetComponent<TapPoint> ().tappos3 [0] = tasks [i];
			}
		}
	}
	
	/// <summary>
	/// The claim branch needs getXmltaskgeted("40") false and getXmltaskisget("40") true. After
	/// updatetaskgeted, the claimed flag is read back into SaveInfo so that Update moves the row.
	/// </summary>
	public void OnTask1ButtonClick(){
		if (LoadInfos._instance.getXmltaskgeted ("40") == false && LoadInfos._instance.getXmltaskisget ("40")) {
			FixRoleInfo._instance.updatetaskgeted ("40");
			SaveInfo.getedtask1 = LoadInfos._instance.getXmltaskgeted ("40");
			reward.SetActive (true);
			reward.GetComponent <TweenScale> ().enabled = true;
			reward.GetComponent <TweenScale> ().PlayForward ();
			reward.transform.Find ("rewardbg/reward").GetComponent<UISprite>().spriteName = "金币";
			reward.transform.Find ("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80,72);
			reward.transform.Find ("rewardbg/reward/Label").GetComponent<UILabel>().text= "X 100";
			// endcoin and endscore are set before updateplayerexp, and the coin labels are read
			// back after it; tappoint is shown again only by OnRewardButtonClick.
			SaveInfo.endcoin = 100;
			SaveInfo.endscore = 0;
			FixRoleInfo._instance.updateplayerexp ("41");
			Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin ("41").ToString();
			Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin ("41").ToString();
			tappoint.SetActive(false);
			transform.parent.transform.Find("Close_btn").gameObject.SetActive(false);
			reward.GetComponent<Rewardui>().isop = true;
			reward.GetComponent<Rewardui>().isoped = true;
		}else if(LoadInfos._instance.getXmltaskisget("40") == false){
			signui.SetActive(true);
			signui.GetComponent <TweenScale> ().enabled = true;
			signui.GetComponent <TweenScale> ().PlayForward ();
			transform.parent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Same flow for task "42" with a 200-coin reward; when the task is not done, it hands over to
	/// Gamemanager.OnSelectromButtonClick.
	/// </summary>
	public void OnTask2ButtonClick(){
		if (LoadInfos._instance.getXmltaskgeted ("42") == false && LoadInfos._instance.getXmltaskisget ("42")) {
			FixRoleInfo._instance.updatetaskgeted ("42");
			SaveInfo.getedtask2 = LoadInfos._instance.getXmltaskgeted ("42");
			reward.SetActive (true);
			reward.GetComponent <TweenScale> ().enabled = true;
			reward.GetComponent <TweenScale> ().PlayForward ();
			reward.transform.Find ("rewardbg/reward").GetComponent<UISprite>().spriteName = "金币";
			reward.transform.Find ("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80,72);
			reward.transform.Find ("rewardbg/reward/Label").GetComponent<UILabel>().text= "X 200";
			SaveInfo.endcoin = 200;
			SaveInfo.endscore = 0;
			FixRoleInfo._instance.updateplayerexp ("41");
			Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin ("41").ToString();
			Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin ("41").ToString();
			tappoint.SetActive(false);
			transform.parent.transform.Find("Close_btn").gameObject.SetActive(false);
			reward.GetComponent<Rewardui>().isop = true;
			reward.GetComponent<Rewardui>().isoped = true;
		}else if(LoadInfos._instance.getXmltaskisget("42") == false){
			Gamemanager._instance.OnSelectromButtonClick();
			transform.parent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Same flow for task "43" with a 500-coin reward; when the task is not done, it opens luckui.
	/// </summary>
	public void OnTask3ButtonClick(){
		if (LoadInfos._instance.getXmltaskgeted ("43") == false && LoadInfos._instance.getXmltaskisget ("43")) {
			FixRoleInfo._instance.updatetaskgeted ("43");
			SaveInfo.getedtask3 = LoadInfos._instance.getXmltaskgeted ("43");
			reward.SetActive (true);
			reward.GetComponent <TweenScale> ().enabled = true;
			reward.GetComponent <TweenScale> ().PlayForward ();
			reward.transform.Find ("rewardbg/reward").GetComponent<UISprite>().spriteName = "金币";
			reward.transform.Find ("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80,72);
			reward.transform.Find ("rewardbg/reward/Label").GetComponent<UILabel>().text= "X 500";
			SaveInfo.endcoin = 500;
			SaveInfo.endscore = 0;
			FixRoleInfo._instance.updateplayerexp ("41");
			Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin ("41").ToString();
			Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin ("41").ToString();
			tappoint.SetActive(false);
			transform.parent.transform.Find("Close_btn").gameObject.SetActive(false);
			reward.GetComponent<Rewardui>().isop = true;
			reward.GetComponent<Rewardui>().isoped = true;
		}else if(LoadInfos._instance.getXmltaskisget("43") == false){
			luckui.SetActive(true);
			luckui.GetComponent <TweenScale> ().enabled = true;
			luckui.GetComponent <TweenScale> ().PlayForward ();
			transform.parent.gameObject.SetActive(false);
		}
	}

	
	/// <summary>
	/// Reverses the reward popup's scale tween and shows tappoint again; Close_btn, hidden by the
	/// claim branch, is left as it is.
	/// </summary>
	public void OnRewardButtonClick(){
		reward.GetComponent <TweenScale> ().enabled = true;
		reward.GetComponent <TweenScale> ().PlayReverse ();
		tappoint.SetActive(true);
	}
}
