/*
 * Drives the main menu's indicators and closes its tweened panels. Start loads the progress
 * counters and claimed-reward flags from LoadInfos into SaveInfo. Each frame, Update reads them to
 * switch the red markers for achievements, luck, sign-in and online rewards. The public
 * On...TFinished handlers run at the end of a panel's scale tween. Each acts only when the panel
 * has shrunk to zero width: it deactivates the panel and then brings back the main UI or the
 * room-select sprite, or calls Init on the child Sprite1's TapPoint.
 */
using UnityEngine;

public class TweenFinish : MonoBehaviour
{
	/// <summary>
	/// Panels whose close tweens are handled below; each handler reads the panel's localScale and
	/// hides it.
	/// </summary>
	public GameObject Quitp;
	public GameObject Taskp;
	public GameObject Storep;
	public GameObject LuckP;
	public GameObject VIP;
	public GameObject Giftp;
	public GameObject Onlinep;
	public GameObject Achp;
	public GameObject Storebuyp;
	public GameObject Buyvip;
	public GameObject rewardvip;
	public GameObject Giftbuy;
	public GameObject Luck5buy;
	public GameObject Lucktapbuy;
	public GameObject Signtap;
	public GameObject Buyrole;
	public GameObject Buyroleway;
	public GameObject Buyegg;
	public GameObject Leveltop;
	public GameObject Leveltap;
	/// <summary>
	/// Red markers that Update switches on and off each frame.
	/// </summary>
	public GameObject achRed;
	public GameObject SignRed;
	public GameObject OnlineRed;
	public GameObject LuckRed;
	public GameObject SelectromStore;
	public GameObject leadp;
	/// <summary>
	/// Whole seconds of Time.fixedTime, so it counts from game start and not from when the menu
	/// opened.
	/// </summary>
	public int timer;
	/// <summary>
	/// Update only ever sets this to true, so once any reward is claimable achRed stays on while
	/// this component lives.
	/// </summary>
	public bool isach;

	private void Start()
	{
		this.timer = (int)Time.fixedTime;
		SaveInfo.rolernum = LoadInfos._instance.getXmlroler();
		SaveInfo.rolenum = LoadInfos._instance.getXmlopenrolesnum();
		SaveInfo.openrom = LoadInfos._instance.getXmlopenromnum();
		SaveInfo.usecoin = LoadInfos._instance.getXmlusecoin();
		for (int i = 0; i < 6; i++)
		{
			// Claimed flags for the role-count rewards are saved under task keys 56 to 61.
			SaveInfo.achrgeted[i] = LoadInfos._instance.getXmltaskgeted((i + 56).ToString());
		}
		for (int j = 0; j < 4; j++)
		{
			// Coin-spending rewards use keys 52 to 55, and room rewards use keys 44 to 51.
			SaveInfo.achbgeted[j] = LoadInfos._instance.getXmltaskgeted((j + 52).ToString());
		}
		for (int k = 0; k < 8; k++)
		{
			SaveInfo.achromgeted[k] = LoadInfos._instance.getXmltaskgeted((k + 44).ToString());
		}
	}

	private void Update()
	{
		this.timer = (int)Time.fixedTime;
		for (int i = 0; i < 8; i++)
		{
			// Room reward i is claimable once openrom exceeds i+3. Reward 0 needs 4 rooms and
			// reward 7 needs 11.
			if (SaveInfo.openrom > i + 3 && !SaveInfo.achromgeted[i])
			{
				this.isach = true;
				break;
			}
		}
		// Each spending threshold, from 5000 to 100000, maps in order to achbgeted[0] through
		// achbgeted[3].
		if (SaveInfo.usecoin > 5000 && ! SaveInfo.achbgeted[0])
		{
			this.isach = true;
		}
		if (SaveInfo.usecoin > 10000 && ! SaveInfo.achbgeted[1])
		{
			this.isach = true;
		}
		if (SaveInfo.usecoin > 50000 && ! SaveInfo.achbgeted[2])
		{
			this.isach = true;
		}
		if (SaveInfo.usecoin > 100000 && ! SaveInfo.achbgeted[3])
		{
			this.isach = true;
		}
		// Role thresholds run in order over achrgeted[0..5]: more than 2, 4, 9, 14, 19 and 26
		// roles.
		if (SaveInfo.rolenum > 2 && ! SaveInfo.achrgeted[0])
		{
			this.isach = true;
		}
		if (SaveInfo.rolenum > 4 && ! SaveInfo.achrgeted[1])
		{
			this.isach = true;
		}
		if (SaveInfo.rolenum > 9 && ! SaveInfo.achrgeted[2])
		{
			this.isach = true;
		}
		if (SaveInfo.rolenum > 14 && ! SaveInfo.achrgeted[3])
		{
			this.isach = true;
		}
		if (SaveInfo.rolenum > 19 && ! SaveInfo.achrgeted[4])
		{
			this.isach = true;
		}
		if (SaveInfo.rolenum > 26 && ! SaveInfo.achrgeted[5])
		{
			this.isach = true;
		}
		this.achRed.SetActive(this.isach);
		if (SaveInfo.rolernum > 0)
		{
			this.LuckRed.SetActive(true);
		}
		else
		{
			this.LuckRed.SetActive(false);
		}
		if (Gamemanager._instance.isfirstsign)
		{
			this.SignRed.SetActive(true);
		}
		else
		{
			this.SignRed.SetActive(false);
		}
		// Online rewards unlock at 5, 15 and 30 minutes. The marker shows while any reached tier
		// is still unclaimed.
		if ((this.timer > 300 && ! SaveInfo.online1) || (this.timer > 900 && ! SaveInfo.online2) || (this.timer > 1800 && ! SaveInfo.online3))
		{
			this.OnlineRed.SetActive(true);
		}
		else
		{
			this.OnlineRed.SetActive(false);
		}
	}

	public void OnQuitTFinished()
	{
		// The same callback also fires when the opening tween ends. There the scale is nonzero, so
		// nothing happens.
		if (this.Quitp.transform.localScale.x == 0f)
		{
			this.Quitp.SetActive(false);
			// Calls Init on the TapPoint of the panel's Sprite1 child after the panel is hidden.
			this.Quitp.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
		}
	}

	public void OnTaskTFinished()
	{
		if (this.Taskp.transform.localScale.x == 0f)
		{
			this.Taskp.SetActive(false);
			// Closing a full-screen panel brings the main UI back.
			Gamemanager._instance.Mainui.SetActive(true);
		}
	}

	public void OnStoreTFinished()
	{
		if (this.Storep.transform.localScale.x == 0f)
		{
			this.Storep.SetActive(false);
			Gamemanager._instance.Mainui.SetActive(true);
		}
	}

	public void OnLuckTFinished()
	{
		if (this.LuckP.transform.localScale.x == 0f)
		{
			this.LuckP.SetActive(false);
			Gamemanager._instance.Mainui.SetActive(true);
		}
	}

	public void OnVIPTFinished()
	{
		if (this.VIP.transform.localScale.x == 0f)
		{
			this.VIP.SetActive(false);
			Gamemanager._instance.Mainui.SetActive(true);
		}
	}

	public void OnGiftTFinished()
	{
		if (this.Giftp.transform.localScale.x == 0f)
		{
			this.Giftp.SetActive(false);
			Gamemanager._instance.Mainui.SetActive(true);
		}
	}

	public void OnOnlineTFinished()
	{
		if (this.Onlinep.transform.localScale.x == 0f)
		{
			this.Onlinep.SetActive(false);
			Gamemanager._instance.Mainui.SetActive(true);
		}
	}

	public void OnAchTFinished()
	{
		if (this.Achp.transform.localScale.x == 0f)
		{
			this.Achp.SetActive(false);
			Gamemanager._instance.Mainui.SetActive(true);
		}
	}

	public void OnStorebuyTFinished()
	{
		if (this.Storebuyp.transform.localScale.x == 0f)
		{
			this.Storebuyp.SetActive(false);
			this.Storebuyp.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
		}
	}

	public void OnGiftBuyTFinished()
	{
		if (this.Giftbuy.transform.localScale.x == 0f)
		{
			this.Giftbuy.SetActive(false);
			this.Giftbuy.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
		}
	}

	public void OnBuyvipTFinished()
	{
		if (this.Buyvip.transform.localScale.x == 0f)
		{
			this.Buyvip.SetActive(false);
			this.Buyvip.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
		}
	}

	public void OnrewardvipTFinished()
	{
		if (this.rewardvip.transform.localScale.x == 0f)
		{
			this.rewardvip.SetActive(false);
		}
	}

	public void OnLuck5TFinished()
	{
		if (this.Luck5buy.transform.localScale.x == 0f)
		{
			this.Luck5buy.SetActive(false);
			this.Luck5buy.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
		}
	}

	public void OnLuckCoinLowTFinished()
	{
		if (this.Lucktapbuy.transform.localScale.x == 0f)
		{
			this.Lucktapbuy.SetActive(false);
			this.Lucktapbuy.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
		}
	}

	public void OnSigntapTFinished()
	{
		if (this.Signtap.transform.localScale.x == 0f)
		{
			this.Signtap.SetActive(false);
			// Re-shows the Sprite1 sibling under this panel's parent, not a child of the panel.
			this.Signtap.transform.parent.transform.Find("Sprite1").gameObject.SetActive(true);
		}
	}

	public void OnBuyroleTFinished()
	{
		if (this.Buyrole.transform.localScale.x == 0f)
		{
			this.Buyrole.SetActive(false);
			this.Buyrole.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
		}
	}

	public void OnBuyrolewayTFinished()
	{
		if (this.Buyroleway.transform.localScale.x == 0f)
		{
			this.Buyroleway.SetActive(false);
			// Closing these room-select popups re-shows the Sprite1 of Gamemanager's Selectromui.
			Gamemanager._instance.Selectromui.transform.Find("Sprite1").gameObject.SetActive(true);
			this.Buyroleway.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
		}
	}

	public void OnSelectromStoreTFinished()
	{
		if (this.SelectromStore.transform.localScale.x == 0f)
		{
			this.SelectromStore.SetActive(false);
			Gamemanager._instance.Selectromui.transform.Find("Sprite1").gameObject.SetActive(true);
			this.SelectromStore.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
		}
	}

	public void OnBuyeggTFinished()
	{
		if (this.Buyegg.transform.localScale.x == 0f)
		{
			this.Buyegg.SetActive(false);
			this.Buyegg.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
		}
	}

	public void OnLeveltopTFinished()
	{
		if (this.Leveltop.transform.localScale.x == 0f)
		{
			this.Leveltop.SetActive(false);
		}
	}

	public void OnLevelCoinLowTFinished()
	{
		if (this.Leveltap.transform.localScale.x == 0f)
		{
			this.Leveltap.SetActive(false);
			this.Leveltap.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
		}
	}

	public void OnleadpanelTFinished()
	{
		if (this.leadp.transform.localScale.x == 0f)
		{
			this.leadp.SetActive(false);
			Gamemanager._instance.Selectromui.transform.Find("Sprite1").gameObject.SetActive(true);
			// Also restores the room-select close button.
			Gamemanager._instance.Selectromui.transform.Find("Close_btn").gameObject.SetActive(true);
		}
	}
}
