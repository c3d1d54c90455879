/*
 * Spins a lucky wheel and pays out its prize. When Gamemanager's isstart is set and isok is armed,
 * FixedUpdate draws a weighted result that fixes the starting spin speed in Gamemanager.tempf. It
 * then turns the wheel each step while tempf decays by 0.8. When tempf drops below zero the wheel
 * stops, the reward panel opens, and the prize is chosen by the z-angle band the wheel ended in.
 * OnRloer5SureButtonClick instead applies five draws to the icon5 slots through rolerend, and
 * OnenterClick closes the panel and zeroes the wheel.
 */
using UnityEngine;

public class RolerStart : MonoBehaviour
{

    /// <summary>
    /// Reward panel shown when a single spin stops.
    /// </summary>
    public GameObject reward;
    /// <summary>
    /// Result icon on the reward panel; it is restyled from the matching icons entry.
    /// </summary>
    public GameObject icon;
    /// <summary>
    /// Five result slots filled by OnRloer5SureButtonClick, which indexes 0 to 4, so at least five
    /// are needed.
    /// </summary>
    public GameObject[] icon5;
    /// <summary>
    /// Template icons indexed by prize; their atlas, sprite name and Label text are copied onto
    /// result icons.
    /// </summary>
    public GameObject[] icons;
    /// <summary>
    /// Hidden while a reward panel is open and shown again by OnenterClick.
    /// </summary>
    public GameObject pointtap;
	public UILabel once;
	private int number;
    /// <summary>
    /// One-shot flag: when set during a spin, the next step draws a result and clears it, so the
    /// start speed is set once.
    /// </summary>
    public bool isok =false;
    void FixedUpdate()
	{
		// Refreshed every step: shows the rolernum count when it is positive, otherwise a fixed
		// text.
		if (SaveInfo.rolernum > 0)
		{
			once.text="免费 X"+SaveInfo.rolernum;
		}
		else 
		{
			once.text="3000金币";
		}
        if (Gamemanager._instance.isstart)
        {

            if (isok)
            {
				
                // Start speeds by result: 2 gives 277, 1 gives 283, 3 gives 296, 4 gives 314 and 7
                // gives 320 degrees per second. The draw only sets the starting speed; the prize
                // comes from where the wheel stops.
                number = Randem0_7();
                isok = false;
                if (number == 2)
                {
                    Gamemanager._instance.tempf = 277f;
                }
                if (number == 1)
                {
                    Gamemanager._instance.tempf = 277f + 6;
                }
                if (number == 3)
				{
					Gamemanager._instance.tempf = 277f+6+13;
                    
                }
                if (number == 4)
				{
					Gamemanager._instance.tempf = 277f+6+13+18;
                }
                if (number == 7)
				{
					Gamemanager._instance.tempf = 277f+6+13+18+6;
                }

            }
            // Inside FixedUpdate, deltaTime is the fixed step. Example: from zero with a 0.02 s
            // step, a start of 277 falls below zero after about 347 steps. The wheel turns about
            // 962 degrees and stops near 242, inside the 223 to 269 coin band.
            transform.Rotate(new Vector3(0, 0, Gamemanager._instance.tempf * Time.deltaTime));
            Gamemanager._instance.tempf = Gamemanager._instance.tempf - 0.8f;

            // Stopping clears isstart, so the payout below runs once per spin.
            if (Gamemanager._instance.tempf < 0)
            {
                Gamemanager._instance.isstart = false;
                reward.SetActive(true);
				reward.GetComponent<TweenScale> ().enabled = true;
				reward.GetComponent<TweenScale> ().PlayForward ();
                pointtap.SetActive(false);
				reward.GetComponent<Rewardui> ().isop = true;
				reward.GetComponent<Rewardui> ().isoped = true;


                // eulerAngles.z lies between 0 and 360. Each band below sets the result icon's
                // sprite, size and label and awards one prize.
                if (transform.eulerAngles.z > 0)
                {
                    if (transform.eulerAngles.z < 45.5f)
                    {
                        icon.GetComponent<UISprite>().atlas = icons[0].GetComponent<UISprite>().atlas;
                        icon.GetComponent<UISprite>().spriteName = icons[0].GetComponent<UISprite>().spriteName;
                        icon.GetComponent<UIWidget>().SetDimensions(56, 80);
                        icon.transform.Find("Label").GetComponent<UILabel>().text = icons[0].transform.Find("Label").GetComponent<UILabel>().text;
                        // Coin prizes set SaveInfo.endcoin and zero endscore before
                        // updateplayerexp is called, and then re-read both coin labels from
                        // getXmlcoin.
                        SaveInfo.endcoin = 5000;
                        SaveInfo.endscore = 0;
						FixRoleInfo._instance.updateplayerexp("41");
						Gamemanager._instance.Coinnum.text=LoadInfos._instance.getXmlcoin("41").ToString();
						Gamemanager._instance.SelectCoin.text=LoadInfos._instance.getXmlcoin ("41").ToString ();
                    }
                }
                if (transform.eulerAngles.z > 45.5f)
				{
					if (transform.eulerAngles.z <90)
					{
						icon.GetComponent<UISprite>().atlas = icons[1].GetComponent<UISprite>().atlas;
						icon.GetComponent<UISprite>().spriteName = icons[1].GetComponent<UISprite>().spriteName;
						icon.GetComponent<UIWidget>().SetDimensions(76, 86);
						icon.transform.Find("Label").GetComponent<UILabel>().text = icons[1].transform.Find("Label").GetComponent<UILabel>().text;
						// 45.5 to 90 degrees awards 9 through updateeggnum.
						FixRoleInfo._instance.updateeggnum(9);
					}
                }
				if (transform.eulerAngles.z > 90)
				{
					if (transform.eulerAngles.z < 134)
					{
						icon.GetComponent<UISprite>().atlas = icons[2].GetComponent<UISprite>().atlas;
						icon.GetComponent<UISprite>().spriteName = icons[2].GetComponent<UISprite>().spriteName;
						icon.GetComponent<UIWidget>().SetDimensions(96, 80);
						icon.transform.Find("Label").GetComponent<UILabel>().text = icons[2].transform.Find("Label").GetComponent<UILabel>().text;
						// After updateroler, rolernum is reloaded from getXmlroler, so the count
						// label at the top of FixedUpdate shows the new value.
						FixRoleInfo._instance.updateroler(5);
						SaveInfo.rolernum=LoadInfos._instance.getXmlroler();
					}
				}
				if (transform.eulerAngles.z > 134)
				{
					if (transform.eulerAngles.z < 178)
					{
						icon.GetComponent<UISprite>().atlas = icons[3].GetComponent<UISprite>().atlas;
						icon.GetComponent<UISprite>().spriteName = icons[3].GetComponent<UISprite>().spriteName;
						icon.GetComponent<UIWidget>().SetDimensions(80, 72);
						icon.transform.Find("Label").GetComponent<UILabel>().text = icons[3].transform.Find("Label").GetComponent<UILabel>().text;
						SaveInfo.endcoin = 3000;
						SaveInfo.endscore = 0;
						FixRoleInfo._instance.updateplayerexp("41");
						Gamemanager._instance.Coinnum.text=LoadInfos._instance.getXmlcoin("41").ToString();
						Gamemanager._instance.SelectCoin.text=LoadInfos._instance.getXmlcoin("41").ToString();
					}
				}
				if (transform.eulerAngles.z > 178)
				{
					if (transform.eulerAngles.z <223)
					{
						icon.GetComponent<UISprite>().atlas = icons[4].GetComponent<UISprite>().atlas;
						icon.GetComponent<UISprite>().spriteName = icons[4].GetComponent<UISprite>().spriteName;
						icon.GetComponent<UIWidget>().SetDimensions(76, 86);
						icon.transform.Find("Label").GetComponent<UILabel>().text = icons[4].transform.Find("Label").GetComponent<UILabel>().text;
						// 178 to 223 degrees awards 3 through updateeggnum.
						FixRoleInfo._instance.updateeggnum(3);
					}
				}

				if (transform.eulerAngles.z > 223)
				{
					if (transform.eulerAngles.z <269)
					{
						int coin;
						// With isfreeroler set, this pays 800 to 1199 coins and clears the flag;
						// otherwise it pays 2500 to 3499. Random.Range with int bounds excludes
						// the maximum.
						if (Gamemanager._instance.isfreeroler)
						{
							coin=Random.Range(800,1200);
							Gamemanager._instance.isfreeroler=false;
						}
						else
						{
							coin = Random.Range(2500, 3500);
						}
						// Reuses the icons[0] coin sprite but labels it with the drawn amount.
						icon.GetComponent<UISprite>().atlas = icons[0].GetComponent<UISprite>().atlas;
						icon.GetComponent<UISprite>().spriteName = icons[0].GetComponent<UISprite>().spriteName;
						icon.GetComponent<UIWidget>().SetDimensions(56, 80);
						icon.transform.Find("Label").GetComponent<UILabel>().text = "X "+coin;
						SaveInfo.endcoin = coin;
						SaveInfo.endscore = 0;
						FixRoleInfo._instance.updateplayerexp("41");
						Gamemanager._instance.Coinnum.text=LoadInfos._instance.getXmlcoin("41").ToString();
						Gamemanager._instance.SelectCoin.text=LoadInfos._instance.getXmlcoin ("41").ToString ();
					}
				}

				if (transform.eulerAngles.z > 269)
				{
					if (transform.eulerAngles.z <315)
					{
						icon.GetComponent<UISprite>().atlas = icons[6].GetComponent<UISprite>().atlas;
						icon.GetComponent<UISprite>().spriteName = icons[6].GetComponent<UISprite>().spriteName;
						icon.GetComponent<UIWidget>().SetDimensions(96, 80);
						icon.transform.Find("Label").GetComponent<UILabel>().text = icons[6].transform.Find("Label").GetComponent<UILabel>().text;
						// 269 to 315 degrees calls updateroler(1) and then reloads rolernum.
						FixRoleInfo._instance.updateroler(1);
						SaveInfo.rolernum=LoadInfos._instance.getXmlroler();
					}
				}
				if (transform.eulerAngles.z > 315)
				{
					if (transform.eulerAngles.z <360)
					{
						icon.GetComponent<UISprite>().atlas = icons[7].GetComponent<UISprite>().atlas;
						icon.GetComponent<UISprite>().spriteName = icons[7].GetComponent<UISprite>().spriteName;
						icon.GetComponent<UIWidget>().SetDimensions(86, 86);
						icon.transform.Find("Label").GetComponent<UILabel>().text = icons[7].transform.Find("Label").GetComponent<UILabel>().text;
						// 315 to 360 degrees pays a fixed 10000 coins.
						SaveInfo.endcoin = 10000;
						SaveInfo.endscore = 0;
						FixRoleInfo._instance.updateplayerexp("41");
						Gamemanager._instance.Coinnum.text=LoadInfos._instance.getXmlcoin("41").ToString();
						Gamemanager._instance.SelectCoin.text=LoadInfos._instance.getXmlcoin("41").ToString();
					}
				}
            }
        }

    }
	/// <summary>
	/// Draws five results with Gamemanager's Randem0_7, not this class's, and applies each to one
	/// icon5 slot through rolerend. It then opens GetReward5 with its scale tween and Rewardui
	/// flags and hides Buytap.
	/// </summary>
	public void OnRloer5SureButtonClick()
	{
		for (int n = 0;n < 5; n++)
		{
			rolerend(icon5[n],Gamemanager._instance.Randem0_7());
		}
		Gamemanager._instance.LuckyRolerui.transform.Find ("GetReward5").gameObject.SetActive (true);
		Gamemanager._instance.LuckyRolerui.transform.Find ("GetReward5").GetComponent<TweenScale> ().enabled = true;
		Gamemanager._instance.LuckyRolerui.transform.Find ("GetReward5").GetComponent<TweenScale> ().PlayForward ();
		Gamemanager._instance.LuckyRolerui.transform.Find ("GetReward5").GetComponent<Rewardui> ().isop = true;
		Gamemanager._instance.LuckyRolerui.transform.Find ("GetReward5").GetComponent<Rewardui> ().isoped = true;
		Gamemanager._instance.LuckyRolerui.transform.Find ("Buytap").gameObject.SetActive (false);
	
	}
    public void OnenterClick()
	{
				reward.GetComponent<TweenScale> ().enabled = true;
				reward.GetComponent<TweenScale> ().PlayReverse ();
		        pointtap.SetActive(true);
				// Zeroing the rotation makes the next spin start from zero, as in the FixedUpdate
				// example.
				transform.eulerAngles = Vector3.zero;
		Gamemanager._instance.LuckyRolerui.transform.Find ("Sprite1").gameObject.SetActive (true);
		Gamemanager._instance.LuckyRolerui.transform.Find ("Close_btn").gameObject.SetActive (true);
    }
	/// <summary>
	/// Weighted draw over Random.Range(0, 100), which gives 0 to 99. It returns 2 with 70 percent,
	/// 1 with 15 percent, and 3, 4 and 7 with 5 percent each.
	/// </summary>
	public int Randem0_7()
	{
		int roll =Random.Range(0,100);
		if (roll<70)
		{
			return 2;
		}
		if (roll<85)
		{
			return 1;
		}
		if (roll<90)
		{
			return 3;
		}
		if (roll<95)
		{
			return 4;
		}
		return 7;
	}
	/// <summary>
	/// Applies result n to tempicon. 7 gives 5000 coins, 6 gives 9 via updateeggnum, 5 calls
	/// updateroler(5), 4 gives 3000 coins, 3 gives 3 via updateeggnum, 2 gives a random amount, 1
	/// calls updateroler(1) and 0 gives 10000 coins. Any other n leaves the icon unchanged.
	/// </summary>
	public void rolerend(GameObject tempicon,int n)
	{
		if (n == 7)
		{
			tempicon.GetComponent<UISprite>().atlas = icons[0].GetComponent<UISprite>().atlas;
			tempicon.GetComponent<UISprite>().spriteName = icons[0].GetComponent<UISprite>().spriteName;
			tempicon.GetComponent<UIWidget>().SetDimensions(56, 80);
			tempicon.transform.Find("Label").GetComponent<UILabel>().text = icons[0].transform.Find("Label").GetComponent<UILabel>().text;
			// Each coin result sets SaveInfo.endcoin just before its own updateplayerexp call.
			SaveInfo.endcoin = 5000;
			SaveInfo.endscore = 0;
			FixRoleInfo._instance.updateplayerexp("41");
			Gamemanager._instance.Coinnum.text=LoadInfos._instance.getXmlcoin("41").ToString();
			Gamemanager._instance.SelectCoin.text=LoadInfos._instance.getXmlcoin ("41").ToString ();
		}
		if (n == 6)
		{
			tempicon.GetComponent<UISprite>().atlas = icons[1].GetComponent<UISprite>().atlas;
			tempicon.GetComponent<UISprite>().spriteName = icons[1].GetComponent<UISprite>().spriteName;
			tempicon.GetComponent<UIWidget>().SetDimensions(76, 86);
			tempicon.transform.Find("Label").GetComponent<UILabel>().text = icons[1].transform.Find("Label").GetComponent<UILabel>().text;
			FixRoleInfo._instance.updateeggnum(9);
		}
		if (n == 5)
		{
			tempicon.GetComponent<UISprite>().atlas = icons[2].GetComponent<UISprite>().atlas;
			tempicon.GetComponent<UISprite>().spriteName = icons[2].GetComponent<UISprite>().spriteName;
			tempicon.GetComponent<UIWidget>().SetDimensions(96, 80);
			tempicon.transform.Find("Label").GetComponent<UILabel>().text = icons[2].transform.Find("Label").GetComponent<UILabel>().text;
			FixRoleInfo._instance.updateroler(5);
			SaveInfo.rolernum=LoadInfos._instance.getXmlroler();
		}
		if (n == 4)
		{
			tempicon.GetComponent<UISprite>().atlas = icons[3].GetComponent<UISprite>().atlas;
			tempicon.GetComponent<UISprite>().spriteName = icons[3].GetComponent<UISprite>().spriteName;
			tempicon.GetComponent<UIWidget>().SetDimensions(80, 72);
			tempicon.transform.Find("Label").GetComponent<UILabel>().text = icons[3].transform.Find("Label").GetComponent<UILabel>().text;
			SaveInfo.endcoin = 3000;
			SaveInfo.endscore = 0;
			FixRoleInfo._instance.updateplayerexp("41");
			Gamemanager._instance.Coinnum.text=LoadInfos._instance.getXmlcoin("41").ToString();
			Gamemanager._instance.SelectCoin.text=LoadInfos._instance.getXmlcoin("41").ToString();
		}
		if (n == 3)
		{
			tempicon.GetComponent<UISprite>().atlas = icons[4].GetComponent<UISprite>().atlas;
			tempicon.GetComponent<UISprite>().spriteName = icons[4].GetComponent<UISprite>().spriteName;
			tempicon.GetComponent<UIWidget>().SetDimensions(76, 86);
			tempicon.transform.Find("Label").GetComponent<UILabel>().text = icons[4].transform.Find("Label").GetComponent<UILabel>().text;
			FixRoleInfo._instance.updateeggnum(3);
		}
		if (n == 2)
		{
			int coin;
				// Int bounds exclude the maximum, so this yields 2000 to 2999.
				coin = Random.Range(2000, 3000);
			tempicon.GetComponent<UISprite>().atlas = icons[0].GetComponent<UISprite>().atlas;
			tempicon.GetComponent<UISprite>().spriteName = icons[0].GetComponent<UISprite>().spriteName;
			tempicon.GetComponent<UIWidget>().SetDimensions(56, 80);
			tempicon.transform.Find("Label").GetComponent<UILabel>().text = "X "+coin;
			SaveInfo.endcoin = coin;
			SaveInfo.endscore = 0;
			FixRoleInfo._instance.updateplayerexp("41");
			Gamemanager._instance.Coinnum.text=LoadInfos._instance.getXmlcoin("41").ToString();
			Gamemanager._instance.SelectCoin.text=LoadInfos._instance.getXmlcoin ("41").ToString ();
		}
		if (n == 1)
		{
			tempicon.GetComponent<UISprite>().atlas = icons[6].GetComponent<UISprite>().atlas;
			tempicon.GetComponent<UISprite>().spriteName = icons[6].GetComponent<UISprite>().spriteName;
			tempicon.GetComponent<UIWidget>().SetDimensions(96, 80);
			tempicon.transform.Find("Label").GetComponent<UILabel>().text = icons[6].transform.Find("Label").GetComponent<UILabel>().text;
			FixRoleInfo._instance.updateroler(1);
			SaveInfo.rolernum=LoadInfos._instance.getXmlroler();
		}
		if (n == 0)
		{
			tempicon.GetComponent<UISprite>().atlas = icons[7].GetComponent<UISprite>().atlas;
			tempicon.GetComponent<UISprite>().spriteName = icons[7].GetComponent<UISprite>().spriteName;
			tempicon.GetComponent<UIWidget>().SetDimensions(86, 86);
			tempicon.transform.Find("Label").GetComponent<UILabel>().text = icons[7].transform.Find("Label").GetComponent<UILabel>().text;
			SaveInfo.endcoin = 10000;
			SaveInfo.endscore = 0;
			FixRoleInfo._instance.updateplayerexp("41");
			Gamemanager._instance.Coinnum.text=LoadInfos._instance.getXmlcoin("41").ToString();
			Gamemanager._instance.SelectCoin.text=LoadInfos._instance.getXmlcoin("41").ToString();
		}
	}
}
