/*
 * Shows a running total of online seconds and opens three timed rewards at 300, 900 and 1800
 * seconds. Update rebuilds that total each frame from the saved time plus Time.fixedTime. As each
 * claim button appears, Update writes it into the slot arrays of the TapPoint on the sibling
 * "Sprite1". Each claim handler opens the Reward popup and rotates those slots. It also moves the
 * claimed row to the bottom and records the task, coins and flags through the game's managers.
 * OnGetRewardBtnClick closes the popup, and once nothing is left to claim, Update hides the panel
 * after about two seconds.
 */
using UnityEngine;

public class Online : MonoBehaviour {

	public UILabel  onlinetime;
	public GameObject getrewardbtn1;
	public GameObject laterbtn1;
	public GameObject geted1;
	public GameObject getrewardbtn2;
	public GameObject laterbtn2;
	public GameObject geted2;
	public GameObject getrewardbtn3;
	public GameObject laterbtn3;
	public GameObject geted3;
	public GameObject Reward;
	public UILabel rewardlabel;
	/// <summary>
	/// Total online seconds, which is the saved total plus whole seconds since the game started.
	/// </summary>
	public int timer;
	/// <summary>
	/// Stays 0 until claim button 1 is shown in this session, then 1, so its Update branch runs
	/// once; isget2 and isget3 do the same for rows 2 and 3.
	/// </summary>
	public int isget1;
	public int isget2;
	public int isget3;
	/// <summary>
	/// Counts down into negative values while nothing is claimable; passing -2 closes the panel.
	/// </summary>
	public float timer2;

	// Use this for initialization
	void Start () {
		// The saved total must be loaded before timer is computed, because Update adds it again
		// each frame.
		SaveInfo.onlinetime=LoadInfos._instance.getXmlonlinetime();
		timer=(int)Time.fixedTime+SaveInfo.onlinetime;
		// Rewards already taken in saved data start with their taken marker shown instead of the
		// later button.
		if(SaveInfo.online1)
		{
			laterbtn1.SetActive(false);
			geted1.SetActive(true);
		}
		if(SaveInfo.online2)
		{
			laterbtn2.SetActive(false);
			geted2.SetActive(true);
		}
		if(SaveInfo.online3)
		{
			laterbtn3.SetActive(false);
			geted3.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {

		timer=(int)Time.fixedTime+SaveInfo.onlinetime;
		// Each field is printed as two digits. For example, timer 3725 gives 1 hour ("01"), 125 %
		// 3600 / 60 = 2 minutes ("02") and 5 seconds ("05"), which shows as 01:02:05.
		onlinetime.text="累计在线："+timer/3600/10+timer/3600%10+":"+timer%3600/60/10+timer%3600/60%10+":"+timer%60/10+timer%60%10;
		// The isget1 guard and the saved flag keep this from re-running every frame and skip a
		// reward already taken.
		if(timer>300&&isget1==0&&SaveInfo.online1==false)
		{
			laterbtn1.SetActive(false);
			getrewardbtn1.SetActive(true);
			// Writes this button into the first tappos1 slot of Sprite1's TapPoint.
			transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos1[0]=getrewardbtn1;
			isget1=1;
		}
		if(timer>900&&isget2==0&&SaveInfo.online2==false)
		{
			laterbtn2.SetActive(false);
			getrewardbtn2.SetActive(true);
			// The slot depends on earlier claims: with reward 1 taken, button 2 takes tappos1[0],
			// and otherwise it takes tappos4[0].
			if(geted1.activeInHierarchy)
			{
				transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos1[0]=getrewardbtn2;
			}
			else
			{
				transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos4[0]=getrewardbtn2;
			}
			isget2=1;
		}
		if(timer>1800&&isget3==0&&SaveInfo.online3==false)
		{
			laterbtn3.SetActive(false);
			getrewardbtn3.SetActive(true);
			// With rewards 1 and 2 both taken, button 3 goes to tappos1[0]; with exactly one taken
			// it goes to tappos4[0]; with none taken it goes to tappos3[0].
			if(geted1.activeInHierarchy)
			{
				if(geted2.activeInHierarchy)
				{
					transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos1[0]=getrewardbtn3;
				}
				else{
					transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos4[0]=getrewardbtn3;
				}
			}
			else
			{
				if(geted2.activeInHierarchy)
			{
				transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos4[0]=getrewardbtn3;
			}
			else{
				transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos3[0]=getrewardbtn3;
			}
			}

			isget3=1;
		}
		// The countdown runs only when no claim button is active and Sprite1 is shown. While a
		// reward popup hides Sprite1, it pauses.
		if(getrewardbtn1.activeInHierarchy==false&&getrewardbtn2.activeInHierarchy==false&&getrewardbtn3.activeInHierarchy==false&&transform.parent.transform.Find("Sprite1").gameObject.activeInHierarchy)
		{

			timer2-=Time.deltaTime;
			// About two seconds past zero, timer2 is reset so a reopened panel starts the
			// countdown fresh.
			if(timer2<-2)
			{
				timer2=0;
				CloseOnlineUI();
			}

		}
	}

	/// <summary>
	/// Opens the popup by scaling Reward forward. Setting isop and isoped makes Rewardui play its
	/// sound once and start its own close countdown.
	/// </summary>
	public void OnReward1ButtonClick()
	{
		Reward.SetActive(true);
		Reward.GetComponent<TweenScale>().enabled=true;
		Reward.GetComponent<TweenScale>().PlayForward();
		Reward.GetComponent<Rewardui>().isop=true;
		Reward.GetComponent<Rewardui>().isoped=true;
		rewardlabel.text="X 500";
		getrewardbtn1.SetActive(false);
		geted1.SetActive(true);
		// The slots rotate in order, with tappos1 taking tappos4, tappos4 taking tappos3, and
		// tappos3 taking the taken marker. Each line reads a slot before the next line overwrites
		// it.
		transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos1[0]=transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos4[0];
		transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos4[0]=transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos3[0];
		transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos3[0]=geted1;
		if(geted2.activeInHierarchy)
		{
			// Rows sit at y 55, -58.8 and -175.2 from top to bottom, and row 1 always drops to the
			// bottom. Row 2 goes above it if already taken, and row 3 goes on top.
			geted3.transform.parent.transform.localPosition=new Vector3(21.0f,55.0f,0.0f);
			geted2.transform.parent.transform.localPosition=new Vector3(21.0f,-58.8f,0.0f);
			geted1.transform.parent.transform.localPosition=new Vector3(21.0f,-175.2f,0.0f);
		}
		else
		{
			geted2.transform.parent.transform.localPosition=new Vector3(21.0f,55.0f,0.0f);
			geted3.transform.parent.transform.localPosition=new Vector3(21.0f,-58.8f,0.0f);
			geted1.transform.parent.transform.localPosition=new Vector3(21.0f,-175.2f,0.0f);
		}
		// Sprite1 and Close_btn stay hidden while the popup is open; OnGetRewardBtnClick shows
		// them again.
		transform.parent.transform.Find("Sprite1").gameObject.SetActive(false);
		transform.parent.transform.Find("Close_btn").gameObject.SetActive(false);
		// Marks task "62" taken and sets endcoin and endscore before updateplayerexp is called.
		// The coin labels are then refreshed from stored data.
		FixRoleInfo._instance.updatetaskgeted("62");
		SaveInfo.endcoin=500;
		SaveInfo.endscore=0;
		FixRoleInfo._instance.updateplayerexp("41");
		Gamemanager._instance.Coinnum.text=LoadInfos._instance.getXmlcoin("41").ToString();
		Gamemanager._instance.SelectCoin.text=LoadInfos._instance.getXmlcoin("41").ToString();
		// Re-reads the flag from stored data so Update's reward-1 branch stays off.
		SaveInfo.online1=LoadInfos._instance.getXmltaskgeted("62");
	}

	public void OnReward2ButtonClick()
	{
		Reward.SetActive(true);
		Reward.GetComponent<TweenScale>().enabled=true;
		Reward.GetComponent<TweenScale>().PlayForward();
		Reward.GetComponent<Rewardui>().isop=true;
		Reward.GetComponent<Rewardui>().isoped=true;
		getrewardbtn2.SetActive(false);
		geted2.SetActive(true);
		// If row 1 was already taken, the three slots rotate as in reward 1 and row 2 goes below
		// row 1. Otherwise only tappos4 and tappos3 shift, and row 1 moves to the top.
		if(geted1.activeInHierarchy)
		{
			transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos1[0]=transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos4[0];
			transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos4[0]=transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos3[0];
			transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos3[0]=geted2;
			geted3.transform.parent.transform.localPosition=new Vector3(21.0f,55.0f,0.0f);
			geted1.transform.parent.transform.localPosition=new Vector3(21.0f,-58.8f,0.0f);
			geted2.transform.parent.transform.localPosition=new Vector3(21.0f,-175.2f,0.0f);
		}
		else
		{
			transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos4[0]=transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos3[0];
			transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos3[0]=geted2;
			geted1.transform.parent.transform.localPosition=new Vector3(21.0f,55.0f,0.0f);
			geted3.transform.parent.transform.localPosition=new Vector3(21.0f,-58.8f,0.0f);
			geted2.transform.parent.transform.localPosition=new Vector3(21.0f,-175.2f,0.0f);
		}
		rewardlabel.text="X 1500";
		transform.parent.transform.Find("Sprite1").gameObject.SetActive(false);
		transform.parent.transform.Find("Close_btn").gameObject.SetActive(false);
		FixRoleInfo._instance.updatetaskgeted("63");
		SaveInfo.endcoin=1500;
		SaveInfo.endscore=0;
		FixRoleInfo._instance.updateplayerexp("41");
		Gamemanager._instance.Coinnum.text=LoadInfos._instance.getXmlcoin("41").ToString();
		Gamemanager._instance.SelectCoin.text=LoadInfos._instance.getXmlcoin("41").ToString();
		SaveInfo.online2=LoadInfos._instance.getXmltaskgeted("63");
	}

	/// <summary>
	/// Reward 3 always drops to the bottom row. Which slots shift depends on how many of rewards 1
	/// and 2 are taken: two means three slots, one means two slots, none means only tappos3.
	/// </summary>
	public void OnReward3ButtonClick()
	{
		Reward.SetActive(true);
		Reward.GetComponent<TweenScale>().enabled=true;
		Reward.GetComponent<TweenScale>().PlayForward();
		Reward.GetComponent<Rewardui>().isop=true;
		Reward.GetComponent<Rewardui>().isoped=true;
		getrewardbtn3.SetActive(false);
		geted3.SetActive(true);
		rewardlabel.text="X 3000";
		if(geted1.activeInHierarchy)
		{
			if(geted2.activeInHierarchy)
			{
				transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos1[0]=transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos4[0];
				transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos4[0]=transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos3[0];
				transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos3[0]=geted3;
			}
			else
			{
				transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos4[0]=transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos3[0];
				transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos3[0]=geted3;
			}
			
			// With row 1 taken, the order from top is row 2, row 1, row 3, whether or not row 2 is
			// taken.
			geted2.transform.parent.transform.localPosition=new Vector3(21.0f,55.0f,0.0f);
			geted1.transform.parent.transform.localPosition=new Vector3(21.0f,-58.8f,0.0f);
			geted3.transform.parent.transform.localPosition=new Vector3(21.0f,-175.2f,0.0f);
		}
		else
		{
			if(geted2.activeInHierarchy)
			{
				transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos4[0]=transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos3[0];
				transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos3[0]=geted3;
			}
			else
			{
				transform.parent.transform.Find("Sprite1").GetComponent<TapPoint>().tappos3[0]=geted3;
			}
			// With row 1 not taken, rows keep their numeric order from top to bottom.
			geted1.transform.parent.transform.localPosition=new Vector3(21.0f,55.0f,0.0f);
			geted2.transform.parent.transform.localPosition=new Vector3(21.0f,-58.8f,0.0f);
			geted3.transform.parent.transform.localPosition=new Vector3(21.0f,-175.2f,0.0f);
		}
		transform.parent.transform.Find("Sprite1").gameObject.SetActive(false);
		transform.parent.transform.Find("Close_btn").gameObject.SetActive(false);
		FixRoleInfo._instance.updatetaskgeted("64");
		SaveInfo.endcoin=3000;
		SaveInfo.endscore=0;
		FixRoleInfo._instance.updateplayerexp("41");
		Gamemanager._instance.Coinnum.text=LoadInfos._instance.getXmlcoin("41").ToString();
		Gamemanager._instance.SelectCoin.text=LoadInfos._instance.getXmlcoin("41").ToString();
		SaveInfo.online3=LoadInfos._instance.getXmltaskgeted("64");
	}

	/// <summary>
	/// Plays the popup's scale tween backward and shows Sprite1 again, which lets Update's
	/// auto-close countdown resume.
	/// </summary>
	public void OnGetRewardBtnClick()
	{
		Reward.GetComponent<TweenScale>().enabled=true;
		Reward.GetComponent<TweenScale>().PlayReverse();
		transform.parent.transform.Find("Sprite1").gameObject.SetActive(true);
		transform.parent.transform.Find("Close_btn").gameObject.SetActive(true);
	}

	/// <summary>
	/// Hides the whole parent panel and shows the main UI in its place.
	/// </summary>
	void CloseOnlineUI()
	{
		transform.parent.gameObject.SetActive(false);
		Gamemanager._instance.Mainui.SetActive(true);
	}
}
