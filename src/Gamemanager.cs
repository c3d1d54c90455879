/*
 * Runs the main menu scene of a pet-and-level game: selecting a role and a level, and buying
 * coins, roles, eggs, VIP, a gift pack and lucky draws. Start resets daily counters in the saved
 * XML through FixRoleInfo writes checked by LoadInfos reads, copies stored values into static
 * SaveInfo fields, and builds the role and level carousels. Button handlers open and close NGUI
 * panels by toggling GameObjects and playing TweenScale or TweenPosition forward and in reverse,
 * page the carousels with iTween, and change coins through SaveInfo.endcoin followed by
 * updateplayerexp("41"). A paid action stores a PayType, then either calls Gei directly (debug) or
 * calls a Java pay method on the Unity Android activity. Gei grants the reward for whichever
 * PayType was stored last. The handlers share roleid (1-28), romindex (0-10) and the shift
 * counters that place the carousels.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

public class Gamemanager : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so other scripts reach this menu through Gamemanager._instance; if
	/// several instances exist, the last one to wake holds the reference.
	/// </summary>
	public static Gamemanager _instance;

	/// <summary>
	/// These tweens move the main-menu and level-select backgrounds. OnSelectromButtonClick plays
	/// all three forward, and OnSelectRomSureButtonClick and OnRomBackButtonClick play them in
	/// reverse.
	/// </summary>
	public TweenPosition MainbgUPui;
	public TweenPosition RomselectbgUPui;
	public GameObject MainbgUP;

	//******ui动画********
	public TweenPosition RomselectbgUP;

	public TweenPosition CreatenewroleDown;
	public GameObject Romlist;

	//**********显示的角色列表和关卡列表信息***********
	public GameObject[] uprolelist, upRomlist, Romhelps, roletops;

	//********角色翻页********
	public UIButton Forward, Backward;

	//*********关卡翻页*********
	public UIButton vipbuy, vipgift;

	//****************
	public GameObject Surepanel;

	/// <summary>
	/// Both labels show the coin count of XML record "41". Each handler here that changes coins
	/// re-reads that record and writes it into both labels, so the main screen and the level-select
	/// screen stay in step.
	/// </summary>
	public UILabel Coinnum,SelectCoin, Suretips;
	public UILabel eggnum, levelnum;
	public UILabel eggp;
	/// <summary>
	/// Root panels of every screen this script drives; handlers find child controls by path under
	/// them, such as "Sprite1", "Close_btn" or "sroleui/Forward_btn", so renaming a child in the
	/// scene breaks those lookups.
	/// </summary>
	public GameObject Mainui, Selectromui, Taskui, Quitpanel, VIPui, Giftui, Achievementui, LuckyRolerui, Onlineui, Signinui, Storeui, VIPbuy, Systemtap, Romhelp, Selectroleui, RolesD, BuyRolep, Settingui, loadingsprite, Startui;
	/// <summary>
	/// Index of the level under focus, 0 to 10; the level paging handlers wrap it, and XML level
	/// keys are romindex + 29 (index 0 gives "29", index 10 gives "39").
	/// </summary>
	private int romindex;

	//******选择的关卡序号******
	private int BuycoinNum;
	/// <summary>
	/// Screen that the running TweenPosition is heading to; OnTweenPositionFinished reads it to
	/// decide which root panel stays active once the motion ends.
	/// </summary>
	private SceneType st;
	/// <summary>
	/// Spawned carousel entries. role[i] stands for role id i + 1. Level index r is shown by rom[(r
	/// + 2) % 11], so index 0 is rom[2] and index 9 is rom[0].
	/// </summary>
	public GameObject[] role, rom;

	//*******角色和关卡实体*******
	public AudioClip[] UIsounds;

	//*******声音文件*******
	private GameObject romhelp;
	/// <summary>
	/// Parent of the spawned role entries; iTween moves its x to page the role carousel.
	/// </summary>
	public GameObject Roles;
	/// <summary>
	/// Base x of the role and level carousels, captured at the end of Start once the saved
	/// selection has been applied; tween targets are base + shift * spacing.
	/// </summary>
	private float movel, mover;
	/// <summary>
	/// roleshift and romshift count paging clicks in opposite direction to the index (forward
	/// subtracts one) so the strip slides left; leads is the tutorial step, 0 to 3.
	/// </summary>
	private int roleshift, romshift, leads;
	public GameObject others;
	private bool isfree;
	private int storenum;
	/// <summary>
	/// ishelping tracks whether the level help overlay is showing; isstart and isfreeroler are set
	/// when a lucky draw starts, and isfreeroler only on the free-draw path.
	/// </summary>
	public bool isstart, ishavegift, ishaveGift, isfirstsign, isfreeroler, ishelping;
	private bool isvip;
	public float tempf;
	public GameObject leveltop;
	/// <summary>
	/// Menu-side sound toggle; OnSoundButtonClick flips it and then brings the stored XML flag into
	/// line with it.
	/// </summary>
	public bool isopensound;

	/// <summary>
	/// Purchase flow started last; Gei switches on it, so each pay handler sets it before anything
	/// else.
	/// </summary>
	private PayType paytype;

	/// <summary>
	/// Filled in Awake with 26 code strings.
	/// </summary>
	private string[] Paynum = new string[26];
	/// <summary>
	/// 1-based id of the role under focus, 1 to 28. Id 28 is handled apart: it shows the egg count
	/// instead of a level, and its button opens or buys eggs.
	/// </summary>
	private int roleid = 1;
	/// <summary>
	/// Scratch buffers used while opening an egg; locked role ids under 15 go to noskillroles and
	/// the rest to skillroles, 20 slots each.
	/// </summary>
	private int[] noskillroles = new int[20];
	private int[] skillroles = new int[20];
	public UILabel PayCoins;
	/// <summary>
	/// Handle of the asynchronous load of the "Playing" scene.
	/// </summary>
	private AsyncOperation async;
	public GameObject loading;
	/// <summary>
	/// Looked up by name in Start; its AudioSource is stopped before gameplay loads, so the scene
	/// must contain an object named "Main Camera" with an AudioSource.
	/// </summary>
	private GameObject camera1;
	int eggPrice;

	//人物动画预设
	public GameObject levelupeffect;

	//新手引导
	public GameObject leadpanel, leadpanel1, leadpanel2, leadpanel3, shou1,shou2,shou3;

	/// <summary>
	/// Reset to false in Start. When true, each pay handler calls Gei at once and grants the reward
	/// locally; all but OnBuyRomSureButtonClick still go on to call the Android pay method.
	/// </summary>
	private bool isdebug;
	/// <summary>
	/// Click counter for OnSoundopenButtonClick, raised in steps of 0.5; being public, its start
	/// value can come from the Inspector.
	/// </summary>
	public float zzzz;

	/// <summary>
	/// Unity runs Awake on every object of the scene before any Start, so _instance is in place
	/// before other components' Start methods look it up.
	/// </summary>
	void Awake() {
		_instance = this;

		//加载读取上次选择的关卡信息
		romindex = SaveInfo.fristRom;
		// Each code is the same fixed prefix followed by 509 + i: index 0 ends in "509" and index
		// 25 ends in "534".
		for (int i = 0; i < Paynum.Length; i++) {
			Paynum[i] = "PDCWJL16121" + (509 + i).ToString();
		}
	}

	/// <summary>
	/// Order matters here: the daily reset runs first, so every flag read afterwards already
	/// reflects the new day.
	/// </summary>
	void Start() {
		// While this stays false, purchases go only through the Android pay call.
		isdebug = false;
		camera1 = GameObject.Find("Main Camera");

		//一个自然日更新一次初始化信息。
		if (System.DateTime.Now.DayOfYear != LoadInfos._instance.getXmlsystemtime())
		{
			// The current day-of-year is written first, so the whole block runs once and is
			// skipped on later visits until the day number changes.
			FixRoleInfo._instance.updatesystemtime(System.DateTime.Now.DayOfYear);
			// updateisfirstsign is issued here only when the stored flag is false, the opposite of
			// OnSigninSignButtonClick, which issues it after a sign-in while the flag is true.
			if (!LoadInfos._instance.getXmlisfirstsign()) {
				FixRoleInfo._instance.updateisfirstsign();
			}
			if (!LoadInfos._instance.getXmlistask())
			{
				FixRoleInfo._instance.updatetask();
			}
			//更新免费抽奖次数
			if (LoadInfos._instance.getXmlisVIP())
			{
				// The same counter update is called with -1 when a free draw is used and with 3 by
				// the gift pack.
				FixRoleInfo._instance.updateroler(2);
			}
			else
			{
				FixRoleInfo._instance.updateroler(1);
			}
			//更新onlineui信息
			if (!LoadInfos._instance.getXmlisonline())
			{
				FixRoleInfo._instance.updateonline();
			}
			// Daily task keys 40, 42 and 43 each hold a geted flag and an isget flag. Each one
			// that is set is passed to its update call and each unset one is left alone; the
			// results are copied into SaveInfo.isgettask1-3 and getedtask1-3 further down.
			if (LoadInfos._instance.getXmltaskgeted("40"))
			{
				FixRoleInfo._instance.updatetaskgeted("40");
			}
			if (LoadInfos._instance.getXmltaskgeted("42"))
			{
				FixRoleInfo._instance.updatetaskgeted("42");
			}
			if (LoadInfos._instance.getXmltaskgeted("43"))
			{
				FixRoleInfo._instance.updatetaskgeted("43");
			}
			if (LoadInfos._instance.getXmltaskisget("40"))
			{
				FixRoleInfo._instance.updatetaskisget("40");
			}
			if (LoadInfos._instance.getXmltaskisget("42"))
			{
				FixRoleInfo._instance.updatetaskisget("42");
			}
			if (LoadInfos._instance.getXmltaskisget("43"))
			{
				FixRoleInfo._instance.updatetaskisget("43");
			}

			// The same handling for keys 62, 63 and 64, whose geted flags end up in
			// SaveInfo.online1-3.
			if (LoadInfos._instance.getXmltaskgeted("62"))
			{
				FixRoleInfo._instance.updatetaskgeted("62");
			}
			if (LoadInfos._instance.getXmltaskgeted("63"))
			{
				FixRoleInfo._instance.updatetaskgeted("63");
			}
			if (LoadInfos._instance.getXmltaskgeted("64"))
			{
				FixRoleInfo._instance.updatetaskgeted("64");
			}
			if (LoadInfos._instance.getXmltaskisget("62"))
			{
				FixRoleInfo._instance.updatetaskisget("62");
			}
			if (LoadInfos._instance.getXmltaskisget("63"))
			{
				FixRoleInfo._instance.updatetaskisget("63");
			}
			if (LoadInfos._instance.getXmltaskisget("64"))
			{
				FixRoleInfo._instance.updatetaskisget("64");
			}

		}
		// Read after the reset so a new day shows the sign-in as available again.
		isfirstsign = LoadInfos._instance.getXmlisfirstsign();
		isfree = LoadInfos._instance.getXmlislroler();
		// Sets the VIP status label from the stored flag; Gei's VIP case writes the activated text
		// again after a purchase.
		if (LoadInfos._instance.getXmlisVIP()) {
			VIPui.transform.Find("Sprite/Labelvip").GetComponent<UILabel>().text = "当前状态:已激活";
		} else {
			VIPui.transform.Find("Sprite/Labelvip").GetComponent<UILabel>().text = "当前状态:未激活";
		}

		// The start screen is shown only while SaveInfo.isfirststart is set; OnStartBtnClick
		// clears it, so coming back to this scene later opens straight onto the main menu.
		if (SaveInfo.isfirststart) {
			Startui.SetActive(true);
			loadingsprite.SetActive(true);
			Mainui.SetActive(false);
			MainbgUP.SetActive(false);
		}
		else {
			Startui.SetActive(false);
			loadingsprite.SetActive(false);
			MainbgUP.SetActive(true);
			Mainui.SetActive(true);
		}

		if (LoadInfos._instance.getXmlissoundopen()) {
			Startui.transform.Find("sound").GetComponent<UISprite>().spriteName = "sound1";
		} else {
			Startui.transform.Find("sound").GetComponent<UISprite>().spriteName = "sound2";

		}

		// SaveInfo.player is 0-based and roleid 1-based: player 0 is role 1, player 27 is role 28.
		roleid = SaveInfo.player + 1;
		Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
		SelectCoin.text= LoadInfos._instance.getXmlcoin("41").ToString();
		eggp.text = LoadInfos._instance.getXmleggp().ToString();
		isopensound = LoadInfos._instance.getXmlissoundopen();
		movel = Roles.transform.localPosition.x;
		mover = Romlist.transform.localPosition.x;
		// Loads the focused role's record; the paging handlers repeat this call each time roleid
		// changes, before reading role-specific values.
		LoadInfos._instance.LoadXml(roleid.ToString());
		eggOrrole();
		// Entries are spaced 2 units apart starting at x = -0.04 (j = 3 gives 5.96). That spacing
		// matches the 2 units used by the paging tweens and by the start offset of -player * 2.
		// role must be at least as long as uprolelist.
		for (var j = 0; j < uprolelist.Length; j++)
		{
			role[j] = Instantiate(uprolelist[j], new Vector3(-0.04f + j * 2.0f, -9.1f, -0.03f), new Quaternion(0, 0, 0, 0));
			role[j].transform.parent = Roles.transform;
		}

		// Level entries are spaced 3.5 units apart starting at -7, so rom[2] sits at 0 before the
		// strip is shifted. A help entry is placed 3 units below each level under Romhelp, so
		// Romhelps needs as many entries as upRomlist.
		for (var j = 0; j < upRomlist.Length; j++)
		{
			rom[j] = Instantiate(upRomlist[j], new Vector3(-7f + j * 3.5f, -5.6f, 0), new Quaternion(0, 0, 0, 0));
			rom[j].transform.parent = Romlist.transform;
			romhelp = Instantiate(Romhelps[j], new Vector3(-7f + j * 3.5f, -8.6f, 0), new Quaternion(0, 0, 0, 0));
			romhelp.transform.parent = Romhelp.transform;
      }

		// Copies stored values into static SaveInfo fields; the handlers below refresh single
		// fields again after the actions that change them.
		SaveInfo.isgettask1 = LoadInfos._instance.getXmltaskisget("40");
		SaveInfo.isgettask2 = LoadInfos._instance.getXmltaskisget("42");
		SaveInfo.isgettask3 = LoadInfos._instance.getXmltaskisget("43");
		SaveInfo.getedtask1 = LoadInfos._instance.getXmltaskgeted("40");
		SaveInfo.getedtask2 = LoadInfos._instance.getXmltaskgeted("42");
		SaveInfo.getedtask3 = LoadInfos._instance.getXmltaskgeted("43");
		SaveInfo.online1 = LoadInfos._instance.getXmltaskgeted("62");
		SaveInfo.online2 = LoadInfos._instance.getXmltaskgeted("63");
		SaveInfo.online3 = LoadInfos._instance.getXmltaskgeted("64");
		SaveInfo.soundopen=LoadInfos._instance.getXmlissoundopen();
		SaveInfo.onlinetime = LoadInfos._instance.getXmlonlinetime();
		SaveInfo.isvip = LoadInfos._instance.getXmlisVIP();
		SaveInfo.ishavegift= LoadInfos._instance.getXmlvipgift();
		SaveInfo.openrom = LoadInfos._instance.getXmlopenromnum();
      
        // Shifts both strips so the saved choices sit in the middle: player 3 gives x = -6, and
        // fristRom 4 gives x = -14 for the levels and their help row. The strip then puts
        // rom[fristRom + 2] at the middle, matching the index mapping used when paging.
        Roles.transform.position = new Vector3(-(SaveInfo.player * 2), Roles.transform.position.y, Roles.transform.position.z);
        Romlist.transform.position = new Vector3(-(SaveInfo.fristRom * 3.5f), Romlist.transform.position.y, Romlist.transform.position.z);
		Romhelp.transform.position= new Vector3(-(SaveInfo.fristRom * 3.5f), Romhelp.transform.position.y, Romhelp.transform.position.z);
        // Bases are taken after the shift and the shift counters start at 0, so the first paging
        // tween moves exactly one slot from the restored position.
        movel = Roles.transform.position.x;
        mover = Romlist.transform.position.x;
		// Price text for the first role on show: a locked role 15-27 shows "1500", a locked role
		// 1-14 or role 28 shows "1000", and an unlocked role shows "1000".
		if (!LoadInfos._instance.getXmlisclock(roleid.ToString()))
		{
			if (roleid < 28 && roleid > 14)
			{
				PayCoins.text = "1500";
			}
			if (roleid < 15 || roleid == 28)
			{
				PayCoins.text = "1000";
			}

		}
		else
		{
			PayCoins.text = "1000";
		}

	}

	//-----------------------------ui触发事件-----------------------
	public void OnStartButtonClick() {
		// The menu music is stopped and the level-select UI hidden before Clear drops prefab
		// references and the coroutine starts loading.
		camera1.GetComponent<AudioSource>().Stop();
		loading.SetActive(true);
		RomselectbgUP.gameObject.SetActive (false);
		Selectromui.SetActive(false);
        Clear();
		StartCoroutine(loadScene());
	}

	/// <summary>
	/// Waiting for the end of the frame lets the just-activated loading panel draw once before the
	/// load begins; yielding on the operation resumes only when "Playing" has loaded, and that
	/// scene must be listed in the build settings.
	/// </summary>
	IEnumerator loadScene() {
		//利用协成延迟激活loading界面

		yield return new WaitForEndOfFrame();
		async = SceneManager.LoadSceneAsync("Playing");
		yield return async;
	}

	/// <summary>
	/// For roles 1-27 this either levels up an unlocked role for 1000 coins up to level 10, or
	/// opens the coin shortfall popup, or offers a locked role for sale. For role 28 it opens an
	/// egg while getXmllevel("28") is positive, otherwise buys one for 3000 coins, otherwise opens
	/// the shortfall popup.
	/// </summary>
	public void OnCreatenewroleButtonClick() {
		if(roleid!=28) 
		{
			// A true getXmlisclock leads to the level-up path and a false one to the purchase
			// offer.
			if (LoadInfos._instance.getXmlisclock (roleid.ToString ())) {
				// More than 999 means at least the 1000 coins deducted below.
				if (LoadInfos._instance.getXmlcoin ("41") > 999) {
					// Level 10 is the cap; at 10 the leveltop notice opens instead, and
					// OnLeveltopButtonClick closes it again.
					if (LoadInfos._instance.getXmllevel (roleid.ToString ()) < 10) {

						//判断声音是否打开
						if (SaveInfo.soundopen) {
							GetComponent<AudioSource> ().PlayOneShot (UIsounds [5]);
						}
						Instantiate (levelupeffect, new Vector3 (0, -1.8f, -0.1f), new Quaternion (0, 0, 0, 0));
						// The role record is written first, the carousel entry refreshed, and the
						// record reloaded, so the coin and label reads below see the updated data.
						FixRoleInfo._instance.updateXML (roleid.ToString ());
						role [roleid - 1].GetComponent<LoopMove> ().isclock ();
						LoadInfos._instance.LoadXml (roleid.ToString ());
						// Coins change by a shared pattern: put the amount in SaveInfo.endcoin
						// (negative to spend), zero endscore, call updateplayerexp("41"), then
						// re-read the coin count into both labels. The same pattern is used
						// wherever this script grants or spends coins.
						SaveInfo.endcoin = -1000;
						SaveInfo.endscore = 0;
						FixRoleInfo._instance.updateplayerexp ("41");
						Coinnum.text = LoadInfos._instance.getXmlcoin ("41").ToString ();
						SelectCoin.text= LoadInfos._instance.getXmlcoin ("41").ToString ();
						// Adds to the total coins spent; achievements read this through
						// SaveInfo.usecoin.
						FixRoleInfo._instance.updateusecoin (1000);
						SaveInfo.usecoin = LoadInfos._instance.getXmlusecoin ();
					} else {
						leveltop.SetActive (true);
						// While a popup is open, its opener hides the tap area, the close button
						// and both paging buttons, and the popup's close handler turns them back
						// on; any new popup has to keep that pairing or these controls stay
						// hidden.
						Selectromui.transform.Find ("Sprite1").gameObject.SetActive (false);
						Selectromui.transform.Find ("Close_btn").gameObject.SetActive (false);
						Selectromui.transform.Find ("sroleui/Forward_btn").gameObject.SetActive (false);
						Selectromui.transform.Find ("sroleui/Backward_btn").gameObject.SetActive (false);
						leveltop.GetComponent<TweenScale> ().enabled = true;
						leveltop.GetComponent<TweenScale> ().PlayForward ();
					}
				} else {
					Selectromui.transform.Find ("Buytap").gameObject.SetActive (true);
					Selectromui.transform.Find ("Sprite1").gameObject.SetActive (false);
					Selectromui.transform.Find ("Close_btn").gameObject.SetActive (false);
					Selectromui.transform.Find ("sroleui/Forward_btn").gameObject.SetActive (false);
					Selectromui.transform.Find ("sroleui/Backward_btn").gameObject.SetActive (false);
					// PlayForward followed by ResetToBeginning rewinds the scale tween, so the
					// popup grows from its start size each time it opens, not only the first time.
					Selectromui.transform.Find ("Buytap").GetComponent<TweenScale> ().enabled = true;
					Selectromui.transform.Find ("Buytap").GetComponent<TweenScale> ().PlayForward ();
					Selectromui.transform.Find ("Buytap").GetComponent<TweenScale> ().ResetToBeginning ();
					Selectromui.transform.Find ("Buytap/Sprite1").GetComponent<TapPoint> ().Init ();
				}
				//解锁角色
			} else if (roleid < 15) {
				Selectromui.transform.Find ("BuyWaytap").gameObject.SetActive (true);
				Selectromui.transform.Find ("BuyWaytap").GetComponent<TweenScale> ().enabled = true;
				Selectromui.transform.Find ("BuyWaytap").GetComponent<TweenScale> ().PlayForward ();
				Selectromui.transform.Find ("BuyWaytap").GetComponent<TweenScale> ().ResetToBeginning ();
				Selectromui.transform.Find ("BuyWaytap/Sprite/Spritebg/Label").GetComponent<UILabel> ().text = "立即获得" + LoadInfos._instance.getXmlrolename (roleid.ToString ());
				// roletops holds one icon per role id, indexed by id - 1.
				Selectromui.transform.Find ("BuyWaytap/Sprite/Spritebg/topbg/top").GetComponent<UISprite> ().spriteName = roletops [roleid - 1].GetComponent<UISprite> ().spriteName;
				Selectromui.transform.Find ("BuyWaytap/Sprite/buy1/Label").GetComponent<UILabel> ().text = "10000金币";
				Selectromui.transform.Find ("BuyWaytap/Sprite/buy2/Label").GetComponent<UILabel> ().text = "10元";
				Selectromui.transform.Find ("Sprite1").gameObject.SetActive (false);
				Selectromui.transform.Find ("Close_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("sroleui/Forward_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("sroleui/Backward_btn").gameObject.SetActive (false);
			} else {
				Selectromui.transform.Find ("BuyWaytap").gameObject.SetActive (true);
				Selectromui.transform.Find ("BuyWaytap").GetComponent<TweenScale> ().enabled = true;
				Selectromui.transform.Find ("BuyWaytap").GetComponent<TweenScale> ().PlayForward ();
				Selectromui.transform.Find ("BuyWaytap").GetComponent<TweenScale> ().ResetToBeginning ();
				Selectromui.transform.Find ("BuyWaytap/Sprite/Spritebg/Label").GetComponent<UILabel> ().text = "立即获得" + LoadInfos._instance.getXmlrolename (roleid.ToString ());
				Selectromui.transform.Find ("BuyWaytap/Sprite/Spritebg/topbg/top").GetComponent<UISprite> ().spriteName = roletops [roleid - 1].GetComponent<UISprite> ().spriteName;
				Selectromui.transform.Find ("BuyWaytap/Sprite/buy1/Label").GetComponent<UILabel> ().text = "15000金币";
				Selectromui.transform.Find ("BuyWaytap/Sprite/buy2/Label").GetComponent<UILabel> ().text = "15元";
				Selectromui.transform.Find ("Sprite1").gameObject.SetActive (false);
				Selectromui.transform.Find ("Close_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("sroleui/Forward_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("sroleui/Backward_btn").gameObject.SetActive (false);
			}
		}else if(LoadInfos._instance.getXmllevel("28") > 0) {
			// A role comes out of the egg when it is the first egg, or getXmluseeggcoin is above
			// 9, and at least one role is still locked. Each other outcome passes 1 to
			// updateuseeggcoin and a role outcome calls Clearuseeggcoin; if those add one and
			// reset to zero, the eleventh egg after a role pays out a role.
			if ((LoadInfos._instance.getXmlfirstegg() || LoadInfos._instance.getXmluseeggcoin() > 9) && LoadInfos._instance.getXmlunopenrolesnum() > 0)
			{
				// Refreshes LoadInfos' role lists; the loop below reads the first tempint10
				// entries of uurolelist and skips zero entries.
				LoadInfos._instance.getXmlopenroles();
				LoadInfos._instance.getXmlunopenroles();
				int n = 0;
				int m = 0;
				for (int j = 0; j < LoadInfos._instance.tempint10; j++)
				{
					if (LoadInfos._instance.uurolelist[j] > 0)
					{
						if (LoadInfos._instance.uurolelist[j] < 15)
						{
							noskillroles[n] = LoadInfos._instance.uurolelist[j];
							n++;
						}
						else
						{
							skillroles[m] = LoadInfos._instance.uurolelist[j];
							m++;
						}

					}
				}
				int newrole;
				// Locked roles under 15 are always picked first; a role of 15 or above comes out
				// only when none under 15 remain. With locked {3, 20, 22}, n is 1 and role 3 is
				// chosen; Random.Range(0, n) returns 0 to n - 1.
				if (n > 0)
				{
					newrole = noskillroles[Random.Range(0, n)];
				}
				else
				{
					newrole = skillroles[Random.Range(0, m)];
				}
				print(newrole);
				// The first-egg flag is cleared only when it was set, so the first-egg path is
				// taken once.
				FixRoleInfo._instance.updateXML(newrole.ToString());
				if (LoadInfos._instance.getXmlfirstegg())
				{
					FixRoleInfo._instance.updatefirstegg();
				}
				// The new role's entry is refreshed and its record loaded so getXmlopenroles sees
				// it; roleid's record is loaded again below, so the screen stays on the egg slot.
				role[newrole - 1].GetComponent<LoopMove>().isclock();
				LoadInfos._instance.LoadXml(newrole.ToString());
				LoadInfos._instance.getXmlopenroles();
				Selectromui.transform.Find("GetReward").gameObject.SetActive(true);
				Selectromui.transform.Find("GetReward").GetComponent<TweenScale>().enabled = true;
				Selectromui.transform.Find("GetReward").GetComponent<TweenScale>().PlayForward();
				Selectromui.transform.Find("GetReward/NewRole/Role0").GetComponent<UISprite>().spriteName = roletops[newrole - 1].GetComponent<UISprite>().spriteName;
				Selectromui.transform.Find("GetReward").GetComponent<Rewardui>().isop = true;
				Selectromui.transform.Find("GetReward").GetComponent<Rewardui>().isoped = true;
				Selectromui.transform.Find("Sprite1").gameObject.SetActive(false);
				Selectromui.transform.Find("Close_btn").gameObject.SetActive(false);
				Selectromui.transform.Find("sroleui/Forward_btn").gameObject.SetActive(false);
				Selectromui.transform.Find("sroleui/Backward_btn").gameObject.SetActive(false);
				// One egg is spent whichever branch is taken.
				FixRoleInfo._instance.updateeggnum(-1);
				LoadInfos._instance.LoadXml(roleid.ToString());
				// Restarts the egg counter after a role has been handed out, and the egg point
				// label goes to zero with it.
				FixRoleInfo._instance.Clearuseeggcoin();
				eggp.text = "0";

			}
			else
			{
				// Without a role, the egg gives coins or a free draw, one in two each. For coins,
				// roll 0 of 0-4 (one in five) gives 3500-3999, otherwise 2000-2499, so about one
				// egg in ten pays over 3500.
				int probaliy = Random.Range(0, 2);
			if (probaliy == 1) {
				int coin;
				int roll = Random.Range (0, 5);
				if (roll == 0) {
					coin = Random.Range (3500, 4000);
				} else {
					coin = Random.Range (2000, 2500);
				}
				Selectromui.transform.Find ("GetReward2").gameObject.SetActive (true);
				Selectromui.transform.Find ("GetReward2").GetComponent<TweenScale> ().enabled = true;
				Selectromui.transform.Find ("GetReward2").GetComponent<TweenScale> ().PlayForward ();
				Selectromui.transform.Find ("GetReward2/NewRole").transform.Find ("Label").GetComponent<UILabel> ().text = "X " + coin;
				Selectromui.transform.Find ("Sprite1").gameObject.SetActive (false);
				Selectromui.transform.Find ("Close_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("sroleui/Forward_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("sroleui/Backward_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("GetReward2").GetComponent<Rewardui> ().isop = true;
				Selectromui.transform.Find ("GetReward2").GetComponent<Rewardui> ().isoped = true;
				FixRoleInfo._instance.updateeggnum (-1);
				LoadInfos._instance.LoadXml (roleid.ToString ());
				SaveInfo.endcoin = coin;
				SaveInfo.endscore = 0;
				FixRoleInfo._instance.updateplayerexp ("41");
				_instance.Coinnum.text = LoadInfos._instance.getXmlcoin ("41").ToString ();
				_instance.SelectCoin.text = LoadInfos._instance.getXmlcoin ("41").ToString ();
			} else {
				Selectromui.transform.Find ("Sprite1").gameObject.SetActive (false);
				Selectromui.transform.Find ("Close_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("sroleui/Forward_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("sroleui/Backward_btn").gameObject.SetActive (false);
				// The icon is set by sprite name and size because GetReward1 is shared with the
				// purchased-egg reward, which sets its own sprite and size.
				Selectromui.transform.Find ("GetReward1").gameObject.SetActive (true);
				Selectromui.transform.Find ("GetReward1/NewRole/Sprite").GetComponent<UISprite> ().spriteName = "3";
				Selectromui.transform.Find ("GetReward1/NewRole/Sprite").GetComponent<UISprite> ().SetDimensions (96, 80);
				Selectromui.transform.Find ("GetReward1").GetComponent<TweenScale> ().enabled = true;
				Selectromui.transform.Find ("GetReward1").GetComponent<TweenScale> ().PlayForward ();
				Selectromui.transform.Find ("GetReward1").GetComponent<Rewardui> ().isop = true;
				Selectromui.transform.Find ("GetReward1").GetComponent<Rewardui> ().isoped = true;
				// Adds one free lucky draw and caches the new count for the lucky draw screen.
				FixRoleInfo._instance.updateroler (1);
				SaveInfo.rolernum = LoadInfos._instance.getXmlroler ();
				FixRoleInfo._instance.updateeggnum (-1);
				LoadInfos._instance.LoadXml (roleid.ToString ());
			}
			// Both non-role outcomes raise the egg counter by one and add a random 7 to 10
			// (Random.Range(7, 11)) to egg points before the label is refreshed.
			FixRoleInfo._instance.updateuseeggcoin (1);
			int addeggp = Random.Range (7, 11);
			FixRoleInfo._instance.updateeggp (addeggp);
			eggp.text = LoadInfos._instance.getXmleggp ().ToString ();
			}
		}
		else if(LoadInfos._instance.getXmlcoin("41")>2999) {
			Selectromui.transform.Find("Sprite1").gameObject.SetActive(false);
				Selectromui.transform.Find("Close_btn").gameObject.SetActive(false);
				Selectromui.transform.Find("sroleui/Forward_btn").gameObject.SetActive(false);
				Selectromui.transform.Find("sroleui/Backward_btn").gameObject.SetActive(false);
				OnBuyeggSureButtonClick();
		}else{
			Selectromui.transform.Find("Buytap").gameObject.SetActive(true);
				Selectromui.transform.Find("Sprite1").gameObject.SetActive(false);
				Selectromui.transform.Find("Close_btn").gameObject.SetActive(false);
				Selectromui.transform.Find("sroleui/Forward_btn").gameObject.SetActive(false);
				Selectromui.transform.Find("sroleui/Backward_btn").gameObject.SetActive(false);
				Selectromui.transform.Find("Buytap").GetComponent<TweenScale>().enabled = true;
				Selectromui.transform.Find("Buytap").GetComponent<TweenScale>().PlayForward();
				Selectromui.transform.Find("Buytap").GetComponent<TweenScale>().ResetToBeginning();
				Selectromui.transform.Find("Buytap/Sprite1").GetComponent<TapPoint>().Init();
		}
	}

	/// <summary>
	/// Buys the focused locked role with coins: at least 10000 for ids under 15, at least 15000
	/// otherwise. On success the coins are deducted, the spend total raised, and
	/// OnBuyroleSureButtonClick1 unlocks the role; if coins fall short, the offer is swapped for
	/// the coin shortfall popup.
	/// </summary>
	public void OnBuyWayCoinButtonClick() {
		if (roleid < 15) {
			if (LoadInfos._instance.getXmlcoin ("41") > 9999) {
				Selectromui.transform.Find ("Sprite1").gameObject.SetActive (false);
				Selectromui.transform.Find ("Close_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("sroleui/Forward_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("sroleui/Backward_btn").gameObject.SetActive (false);
				SaveInfo.endcoin = -10000;
				SaveInfo.endscore = 0;				
				FixRoleInfo._instance.updateplayerexp ("41");
				Coinnum.text = LoadInfos._instance.getXmlcoin ("41").ToString ();
				SelectCoin.text = LoadInfos._instance.getXmlcoin ("41").ToString ();
				FixRoleInfo._instance.updateusecoin (10000);
				SaveInfo.usecoin = LoadInfos._instance.getXmlusecoin ();
				Selectromui.transform.Find ("BuyWaytap").gameObject.SetActive (false);
				OnBuyroleSureButtonClick1 ();
			} else {
				Selectromui.transform.Find ("BuyWaytap").gameObject.SetActive (false);
				Selectromui.transform.Find ("Buytap").gameObject.SetActive (true);
				Selectromui.transform.Find ("Sprite1").gameObject.SetActive (false);
				Selectromui.transform.Find ("Close_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("sroleui/Forward_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("sroleui/Backward_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("Buytap").GetComponent<TweenScale> ().enabled = true;
				Selectromui.transform.Find ("Buytap").GetComponent<TweenScale> ().PlayForward ();
				Selectromui.transform.Find ("Buytap").GetComponent<TweenScale> ().ResetToBeginning ();
				Selectromui.transform.Find ("Buytap/Sprite1").GetComponent<TapPoint> ().Init ();
			}
		} else {
			if (LoadInfos._instance.getXmlcoin ("41") > 14999) {
				Selectromui.transform.Find ("Sprite1").gameObject.SetActive (false);
				Selectromui.transform.Find ("Close_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("sroleui/Forward_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("sroleui/Backward_btn").gameObject.SetActive (false);
				SaveInfo.endcoin = -15000;
				SaveInfo.endscore = 0;
				FixRoleInfo._instance.updateplayerexp ("41");
				Coinnum.text = LoadInfos._instance.getXmlcoin ("41").ToString ();
				SelectCoin.text = LoadInfos._instance.getXmlcoin ("41").ToString ();
				FixRoleInfo._instance.updateusecoin (15000);
				SaveInfo.usecoin = LoadInfos._instance.getXmlusecoin ();
				Selectromui.transform.Find ("BuyWaytap").gameObject.SetActive (false);
				OnBuyroleSureButtonClick1 ();
			} else {
				Selectromui.transform.Find ("BuyWaytap").gameObject.SetActive (false);
				Selectromui.transform.Find ("Buytap").gameObject.SetActive (true);
				Selectromui.transform.Find ("Sprite1").gameObject.SetActive (false);
				Selectromui.transform.Find ("Close_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("sroleui/Forward_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("sroleui/Backward_btn").gameObject.SetActive (false);
				Selectromui.transform.Find ("Buytap").GetComponent<TweenScale> ().enabled = true;
				Selectromui.transform.Find ("Buytap").GetComponent<TweenScale> ().PlayForward ();
				Selectromui.transform.Find ("Buytap").GetComponent<TweenScale> ().ResetToBeginning ();
				Selectromui.transform.Find ("Buytap/Sprite1").GetComponent<TapPoint> ().Init ();
			}
		}
	}
	public void OnBuyWayCloseButtonClick() {
		Selectromui.transform.Find ("BuyWaytap").GetComponent<TweenScale>().enabled = true;
		Selectromui.transform.Find ("BuyWaytap").GetComponent<TweenScale> ().PlayReverse ();
		Selectromui.transform.Find ("Close_btn").gameObject.SetActive (true);
		Selectromui.transform.Find ("sroleui/Forward_btn").gameObject.SetActive (true);
		Selectromui.transform.Find ("sroleui/Backward_btn").gameObject.SetActive (true);
	}
	/// <summary>
	/// Opens the cash purchase confirmation with the 10 or 15 yuan wording for the focused role;
	/// confirming calls OnBuyroleSureButtonClick.
	/// </summary>
	public void OnBuyWayyunbiButtonClick() {
		if (roleid < 15) {
			BuyRolep.SetActive (true);
			Selectromui.transform.Find ("BuyWaytap").gameObject.SetActive (false);
			BuyRolep.transform.Find ("Sprite/Spritebg/Label").GetComponent<UILabel> ().text = "是否花费10元购买该宠物?";
			Selectromui.transform.Find ("Sprite1").gameObject.SetActive (false);
			Selectromui.transform.Find ("Close_btn").gameObject.SetActive (false);
			Selectromui.transform.Find ("sroleui/Forward_btn").gameObject.SetActive (false);
			Selectromui.transform.Find ("sroleui/Backward_btn").gameObject.SetActive (false);
			BuyRolep.GetComponent<TweenScale> ().enabled = true;
			BuyRolep.GetComponent<TweenScale> ().PlayForward ();
			BuyRolep.GetComponent<TweenScale> ().ResetToBeginning ();
		} else {
			BuyRolep.SetActive (true);
			Selectromui.transform.Find ("BuyWaytap").gameObject.SetActive (false);
			BuyRolep.transform.Find ("Sprite/Spritebg/Label").GetComponent<UILabel> ().text = "是否花费15元购买该宠物?";
			Selectromui.transform.Find ("Sprite1").gameObject.SetActive (false);
			Selectromui.transform.Find ("Close_btn").gameObject.SetActive (false);
			Selectromui.transform.Find ("sroleui/Forward_btn").gameObject.SetActive (false);
			Selectromui.transform.Find ("sroleui/Backward_btn").gameObject.SetActive (false);
			BuyRolep.GetComponent<TweenScale> ().enabled = true;
			BuyRolep.GetComponent<TweenScale> ().PlayForward ();
			BuyRolep.GetComponent<TweenScale> ().ResetToBeginning ();
			
		}

	}

	public void OnLeveltopButtonClick() {
		leveltop.GetComponent<TweenScale> ().enabled = true;
		leveltop.GetComponent<TweenScale> ().PlayReverse ();
		Selectromui.transform.Find ("Sprite1").gameObject.SetActive (true);
		Selectromui.transform.Find ("Close_btn").gameObject.SetActive (true);
		Selectromui.transform.Find ("sroleui/Forward_btn").gameObject.SetActive (true);
		Selectromui.transform.Find ("sroleui/Backward_btn").gameObject.SetActive (true);
	}

	/// <summary>
	/// Leads from the shortfall popup to the Store1 shop inside level select, whose coin packs use
	/// the same buy handlers as the main store.
	/// </summary>
	public void OnSelecttapSureBtnClick() {
		Selectromui.transform.Find ("Buytap").gameObject.SetActive (false);
		Selectromui.transform.Find ("Store1").gameObject.SetActive (true);
		Selectromui.transform.Find ("Store1").GetComponent<TweenScale> ().enabled = true;
		Selectromui.transform.Find ("Store1").GetComponent<TweenScale> ().PlayForward ();
		Selectromui.transform.Find ("Store1/Sprite1").GetComponent<TapPoint> ().Init ();
	}

	/// <summary>
	/// The role record is reloaded on closing, so values changed by a purchase made in Store1 are
	/// picked up.
	/// </summary>
	public void OnSelectStore1CloseBtnClick() {
		Selectromui.transform.Find ("Store1").GetComponent<TweenScale> ().enabled = true;
		Selectromui.transform.Find ("Store1").GetComponent<TweenScale> ().PlayReverse ();
		Selectromui.transform.Find ("Close_btn").gameObject.SetActive (true);
		Selectromui.transform.Find ("sroleui/Forward_btn").gameObject.SetActive (true);
		Selectromui.transform.Find ("sroleui/Backward_btn").gameObject.SetActive (true);
		LoadInfos._instance.LoadXml (roleid.ToString ());
	}

	public void OnSelecttapcancelBtnClick() {
		Selectromui.transform.Find ("Buytap").GetComponent<TweenScale>().enabled = true;
		Selectromui.transform.Find ("Buytap").GetComponent<TweenScale>().PlayReverse();
		Selectromui.transform.Find ("Sprite1").gameObject.SetActive(true);
		Selectromui.transform.Find ("Close_btn").gameObject.SetActive(true);
		Selectromui.transform.Find ("sroleui/Forward_btn").gameObject.SetActive(true);
		Selectromui.transform.Find ("sroleui/Backward_btn").gameObject.SetActive(true);
	}

	/// <summary>
	/// Spends 3000 coins for an egg when role 28 is in focus. updateXML is called with roleid,
	/// which is 28 on this path. The shown reward uses the "2" sprite at 76 x 86.
	/// </summary>
	public void OnBuyeggSureButtonClick(){
		FixRoleInfo._instance.updateXML(roleid.ToString());
		LoadInfos._instance.LoadXml(roleid.ToString());
		SaveInfo.endcoin = -3000;
		SaveInfo.endscore = 0;
		FixRoleInfo._instance.updateplayerexp("41");
		Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
		SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();
		FixRoleInfo._instance.updateusecoin(3000);
		SaveInfo.usecoin = LoadInfos._instance.getXmlusecoin();
		// Buyegg is also the panel OnRomButtonClick opens for locked levels; it is hidden here in
		// case it is open.
		Selectromui.transform.Find("Buyegg").gameObject.SetActive(false);
		Selectromui.transform.Find("GetReward1").gameObject.SetActive(true);
		Selectromui.transform.Find("GetReward1/NewRole/Sprite").GetComponent<UISprite>().spriteName = "2";
		Selectromui.transform.Find("GetReward1/NewRole/Sprite").GetComponent<UISprite>().SetDimensions(76, 86);
		Selectromui.transform.Find("GetReward1").GetComponent<TweenScale>().enabled = true;
		Selectromui.transform.Find("GetReward1").GetComponent<TweenScale>().PlayForward();
		Selectromui.transform.Find("GetReward1").GetComponent<Rewardui>().isop = true;
		Selectromui.transform.Find("GetReward1").GetComponent<Rewardui>().isoped = true;
	}

	public void OnBuyeggRewardButtonClick(){
		Selectromui.transform.Find("GetReward1").GetComponent<TweenScale>().enabled = true;
		Selectromui.transform.Find("GetReward1").GetComponent<TweenScale>().PlayReverse();
		Selectromui.transform.Find("GetReward1").GetComponent<Rewardui>().timer=0;
		Selectromui.transform.Find("Sprite1").gameObject.SetActive(true);
		Selectromui.transform.Find("Close_btn").gameObject.SetActive(true);
		Selectromui.transform.Find("sroleui/Forward_btn").gameObject.SetActive(true);
		Selectromui.transform.Find("sroleui/Backward_btn").gameObject.SetActive(true);
	}

	/// <summary>
	/// Restores the level paging buttons that OnRomButtonClick hid when it opened Buyegg.
	/// </summary>
	public void OnBuyeggCancelButtonClick() {
		Selectromui.transform.Find("Buyegg").GetComponent<TweenScale>().enabled = true;
		Selectromui.transform.Find("Buyegg").GetComponent<TweenScale>().PlayReverse();
		Selectromui.transform.Find("Sprite1").gameObject.SetActive(true);
		Selectromui.transform.Find("Close_btn").gameObject.SetActive(true);
		Selectromui.transform.Find("RomForward").gameObject.SetActive(true);
		Selectromui.transform.Find("RomBackward").gameObject.SetActive(true);
	}

	/// <summary>
	/// Starts a cash role purchase: product code "11" for roles 1-14, "12" for 15-27. Nothing is
	/// unlocked here; Gei's case one and OnBuyroleSureButtonClick1 hold the unlock.
	/// </summary>
	public void OnBuyroleSureButtonClick(){
		paytype = PayType.one;
		if(isdebug){
			Gei();
		}
		// Reaches the running Android activity through Unity's UnityPlayer.currentActivity and
		// calls its Java method "pay" with a code string; this works only in an Android player
		// build.
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentactivityobject = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		if (roleid < 15) {
			currentactivityobject.Call ("pay", 11.ToString ());
		}else{
			currentactivityobject.Call ("pay", 12.ToString ());
		}
	}

	/// <summary>
	/// Unlocks the focused role and makes it the role used for play by setting SaveInfo.player to
	/// roleid - 1; shared by the coin path in OnBuyWayCoinButtonClick and matching Gei's case one.
	/// </summary>
	public void OnBuyroleSureButtonClick1() {
		BuyRolep.SetActive(false);
		FixRoleInfo._instance.updateXML(roleid.ToString());
		role[roleid - 1].GetComponent<LoopMove>().isclock();
		LoadInfos._instance.LoadXml(roleid.ToString());
		LoadInfos._instance.getXmlopenroles();
		SaveInfo.player = roleid - 1;
		Selectromui.transform.Find("GetReward").gameObject.SetActive(true);
		Selectromui.transform.Find("GetReward").GetComponent<TweenScale>().enabled = true;
		Selectromui.transform.Find("GetReward").GetComponent<TweenScale>().PlayForward();
		Selectromui.transform.Find("GetReward/NewRole/Role0").GetComponent<UISprite>().spriteName = roletops[roleid - 1].GetComponent<UISprite>().spriteName;
		Selectromui.transform.Find("GetReward").GetComponent<Rewardui>().isop = true;
		Selectromui.transform.Find("GetReward").GetComponent<Rewardui>().isoped = true;
	}

	public void OnBuyroleRewardButtonClick() {
		Selectromui.transform.Find("GetReward").GetComponent<TweenScale>().enabled = true;
		Selectromui.transform.Find("GetReward").GetComponent<TweenScale>().PlayReverse();
		// Resetting the Rewardui timer lets the reward panel run its timed behaviour from the
		// start the next time it opens.
		Selectromui.transform.Find("GetReward").GetComponent<Rewardui>().timer = 0;
		Selectromui.transform.Find("Sprite1").gameObject.SetActive(true);
		Selectromui.transform.Find("Close_btn").gameObject.SetActive(true);
		Selectromui.transform.Find("sroleui/Forward_btn").gameObject.SetActive(true);
		Selectromui.transform.Find("sroleui/Backward_btn").gameObject.SetActive(true);
	}

	public void OneggRewardButtonClick() {
		Selectromui.transform.Find("GetReward2").GetComponent<TweenScale>().enabled = true;
		Selectromui.transform.Find("GetReward2").GetComponent<TweenScale>().PlayReverse();
		Selectromui.transform.Find("GetReward2").GetComponent<Rewardui>().timer = 0;
		Selectromui.transform.Find("Sprite1").gameObject.SetActive(true);
		Selectromui.transform.Find("Close_btn").gameObject.SetActive(true);
		Selectromui.transform.Find("sroleui/Forward_btn").gameObject.SetActive(true);
		Selectromui.transform.Find("sroleui/Backward_btn").gameObject.SetActive(true);
	}


	public void OnBuyroleCancelButtonClick() {
		BuyRolep.GetComponent<TweenScale>().enabled = true;
		BuyRolep.GetComponent<TweenScale>().PlayReverse();
		Selectromui.transform.Find("Sprite1").gameObject.SetActive(true);
		Selectromui.transform.Find("Close_btn").gameObject.SetActive(true);
		Selectromui.transform.Find("sroleui/Forward_btn").gameObject.SetActive(true);
		Selectromui.transform.Find("sroleui/Backward_btn").gameObject.SetActive(true);
	}

	/// <summary>
	/// Opens level select. st is set to Rom so that OnTweenPositionFinished activates the
	/// level-select UI and, on first open, the tutorial once the background tweens end.
	/// </summary>
	public void OnSelectromButtonClick() {
		
		SaveInfo.fristRom = romindex;
		others.SetActive (false);
		Selectromui.SetActive(true);
		MainbgUPui.enabled = true;
		RomselectbgUPui.enabled = true;
		RomselectbgUP.enabled = true;
		MainbgUPui.PlayForward();
		RomselectbgUPui.PlayForward();
		RomselectbgUP.PlayForward();
		Selectromui.transform.Find("Sprite1").GetComponent<SelectRomtappoint>().Init();
		LoadInfos._instance.LoadXml(roleid.ToString());
		st = SceneType.Rom;
	}

	/// <summary>
	/// Confirms the level; st is set to Main so the tween-finished callback hides level select
	/// after the reverse tweens.
	/// </summary>
	public void OnSelectRomSureButtonClick(){
		others.SetActive(true);
		Mainui.SetActive(true);
		MainbgUPui.PlayReverse();
		RomselectbgUPui.PlayReverse();
		RomselectbgUP.PlayReverse();
		st = SceneType.Main;
		SaveInfo.fristRom = romindex;
	}

	/// <summary>
	/// The main store, the VIP, gift, lucky draw, online, sign-in, achievement and task panels all
	/// open the same way: show the panel, hide Mainui, scale it in, and Init the TapPoint on its
	/// "Sprite1".
	/// </summary>
	public void OnStoreButtonClick() {
		Mainui.SetActive(false);
		Selectromui.SetActive(false);
		Storeui.SetActive(true);
		Storeui.GetComponent<TweenScale>().enabled = true;
		Storeui.GetComponent<TweenScale>().PlayForward();
		Storeui.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
	}



	public void OnVIPButtonClick() {
		VIPui.SetActive(true);
		Mainui.SetActive(false);
		VIPui.GetComponent<TweenScale>().enabled = true;
		VIPui.GetComponent<TweenScale>().PlayForward();
		VIPui.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
	}

	public void OnGiftButtonClick() {
		Giftui.SetActive(true);
		Mainui.SetActive(false);
		Giftui.GetComponent<TweenScale>().enabled = true;
		Giftui.GetComponent<TweenScale>().PlayForward();
		Giftui.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
	}

	public void OnLuckyRolerButtonClick() {
		LuckyRolerui.SetActive(true);
		Mainui.SetActive(false);
		others.SetActive(false);
		LuckyRolerui.GetComponent<TweenScale>().enabled = true;
		LuckyRolerui.GetComponent<TweenScale>().PlayForward();
		// Refreshes the cached draw count before the lucky draw panel reads it.
		SaveInfo.rolernum = LoadInfos._instance.getXmlroler();
		LuckyRolerui.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
	}

	public void OnOnlineButtonClick() {
		Onlineui.SetActive(true);
		Mainui.SetActive(false);
		Onlineui.GetComponent<TweenScale>().enabled = true;
		Onlineui.GetComponent<TweenScale>().PlayForward();
		Onlineui.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
	}

	public void OnSigninButtonClick() {
		Signinui.SetActive(true);
		Mainui.SetActive(false);
		Signinui.GetComponent<TweenScale>().enabled = true;
		Signinui.GetComponent<TweenScale>().PlayForward();
		Signinui.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
	}

	public void OnAchievementButtonClick() {
		Achievementui.SetActive(true);
		Mainui.SetActive(false);
		Achievementui.GetComponent<TweenScale>().enabled = true;
		Achievementui.GetComponent<TweenScale>().PlayForward();
		// Refreshes the counts the achievements compare against, then loads the claimed flags.
		// Keys 56-61 go to achrgeted[0..5], 52-55 to achbgeted[0..3], and 44-51 to
		// achromgeted[0..7]; i = 0 in the first loop reads "56".
		SaveInfo.rolenum = LoadInfos._instance.getXmlopenrolesnum();
		SaveInfo.openrom=LoadInfos._instance.getXmlopenromnum();
		SaveInfo.usecoin = LoadInfos._instance.getXmlusecoin();
		for (int i = 0; i < 6; i++)
		{
			SaveInfo.achrgeted[i] = LoadInfos._instance.getXmltaskgeted((i + 56).ToString());
		}
		for (int i = 0; i < 4; i++)
		{
			SaveInfo.achbgeted[i] = LoadInfos._instance.getXmltaskgeted((i + 52).ToString());
		}
		for (int i = 0; i < 8; i++)
		{
			SaveInfo.achromgeted[i] = LoadInfos._instance.getXmltaskgeted((i + 44).ToString());
		}
		Achievementui.transform.Find("Sprite").GetComponent<Achievementui>().Init();
	}

	//3000金币
	public void OnBuyCoinButtonClick1() {
		// BuycoinNum picks the product everywhere after this: the pay code in
		// OnSureBuyButtonClick, the reward panel in OnSureBuyButtonClick1 and Gei, and the panel
		// closed in OnRewardBuyButtonClick. Each of the four pack buttons sets it together with
		// storenum.
		Surepanel.gameObject.SetActive(true);
		Storeui.transform.Find("Sprite1").gameObject.SetActive(false);
		Storeui.transform.Find("Close_btn").gameObject.SetActive(false);
		Selectromui.transform.Find("Store1/Sprite1").gameObject.SetActive(false);
		Selectromui.transform.Find("Store1/Close_btn").gameObject.SetActive(false);
		Surepanel.GetComponent<TweenScale>().enabled = true;
		Surepanel.GetComponent<TweenScale>().PlayForward();
		Surepanel.GetComponent<TweenScale>().ResetToBeginning();
		Suretips.text = "确定要花费3元购买3000金币吗？";
		BuycoinNum = 3000;
		storenum = 1;
	}

	//8000金币
	public void OnBuyCoinButtonClick2() {
		Surepanel.gameObject.SetActive(true);
		Storeui.transform.Find("Sprite1").gameObject.SetActive(false);
		Selectromui.transform.Find("Store1/Sprite1").gameObject.SetActive(false);
		Selectromui.transform.Find("Store1/Close_btn").gameObject.SetActive(false);
		Storeui.transform.Find("Close_btn").gameObject.SetActive(false);
		Surepanel.GetComponent<TweenScale>().enabled = true;
		Surepanel.GetComponent<TweenScale>().PlayForward();
		Surepanel.GetComponent<TweenScale>().ResetToBeginning();
		Suretips.text = "确定要花费5元购买8000金币吗？";
		BuycoinNum = 8000;
		storenum = 2;
	}

	//15000金币
	public void OnBuyCoinButtonClick3() {
		Surepanel.gameObject.SetActive(true);
		Storeui.transform.Find("Sprite1").gameObject.SetActive(false);
		Selectromui.transform.Find("Store1/Sprite1").gameObject.SetActive(false);
		Selectromui.transform.Find("Store1/Close_btn").gameObject.SetActive(false);
		Storeui.transform.Find("Close_btn").gameObject.SetActive(false);
		Surepanel.GetComponent<TweenScale>().enabled = true;
		Surepanel.GetComponent<TweenScale>().PlayForward();
		Surepanel.GetComponent<TweenScale>().ResetToBeginning();
		Suretips.text = "确定要花费15元购买15000金币吗？";
		BuycoinNum = 15000;
		storenum = 3;
	}

	//35000金币
	public void OnBuyCoinButtonClick4() {
		Surepanel.gameObject.SetActive(true);
		Storeui.transform.Find("Sprite1").gameObject.SetActive(false);
		Storeui.transform.Find("Close_btn").gameObject.SetActive(false);
		Selectromui.transform.Find("Store1/Sprite1").gameObject.SetActive(false);
		Selectromui.transform.Find("Store1/Close_btn").gameObject.SetActive(false);
		Surepanel.GetComponent<TweenScale>().enabled = true;
		Surepanel.GetComponent<TweenScale>().PlayForward();
		Surepanel.GetComponent<TweenScale>().ResetToBeginning();
		Suretips.text = "确定要花费20元购买30000金币吗？";
		BuycoinNum = 35000;
		storenum = 4;
	}

	/// <summary>
	/// Maps the pack to a pay code: 3000 gives "0", 8000 "1", 15000 "2", 35000 "3". Any other
	/// BuycoinNum, such as the initial 0 before a pack is chosen, calls nothing.
	/// </summary>
	public void OnSureBuyButtonClick() {
		paytype = PayType.two;
		if(isdebug){
			Gei();
		}
		if (BuycoinNum == 3000)
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentactivityobject = jc.GetStatic<AndroidJavaObject>("currentActivity");
			currentactivityobject.Call("pay", 0.ToString());
		}
		if (BuycoinNum == 8000)
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentactivityobject = jc.GetStatic<AndroidJavaObject>("currentActivity");
			currentactivityobject.Call("pay", 1.ToString());
		}
		if (BuycoinNum == 15000)
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentactivityobject = jc.GetStatic<AndroidJavaObject>("currentActivity");
			currentactivityobject.Call("pay", 2.ToString());
		}
		if (BuycoinNum == 35000)
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentactivityobject = jc.GetStatic<AndroidJavaObject>("currentActivity");
			currentactivityobject.Call("pay", 3.ToString());
		}
	}

	/// <summary>
	/// Credits the chosen pack: shows its reward panel in the main store only, then adds BuycoinNum
	/// coins through the endcoin pattern.
	/// </summary>
	public void OnSureBuyButtonClick1() {
		Surepanel.SetActive(false);
		if (BuycoinNum == 3000)
		{
			Storeui.transform.Find("GetReward1").gameObject.SetActive(true);
			Storeui.transform.Find("GetReward1").GetComponent<TweenScale>().enabled = true;
			Storeui.transform.Find("GetReward1").GetComponent<TweenScale>().PlayForward();
			Storeui.transform.Find("GetReward1").GetComponent<Rewardui>().isop = true;
			Storeui.transform.Find("GetReward1").GetComponent<Rewardui>().isoped = true;
		}
		if (BuycoinNum == 8000)
		{
			Storeui.transform.Find("GetReward2").gameObject.SetActive(true);
			Storeui.transform.Find("GetReward2").GetComponent<TweenScale>().enabled = true;
			Storeui.transform.Find("GetReward2").GetComponent<TweenScale>().PlayForward();
			Storeui.transform.Find("GetReward2").GetComponent<Rewardui>().isop = true;
			Storeui.transform.Find("GetReward2").GetComponent<Rewardui>().isoped = true;
		}
		if (BuycoinNum == 15000)
		{
			Storeui.transform.Find("GetReward3").gameObject.SetActive(true);
			Storeui.transform.Find("GetReward3").GetComponent<TweenScale>().enabled = true;
			Storeui.transform.Find("GetReward3").GetComponent<TweenScale>().PlayForward();
			Storeui.transform.Find("GetReward3").GetComponent<Rewardui>().isop = true;
			Storeui.transform.Find("GetReward3").GetComponent<Rewardui>().isoped = true;
		}
		if (BuycoinNum == 35000)
		{
			Storeui.transform.Find("GetReward4").gameObject.SetActive(true);
			Storeui.transform.Find("GetReward4").GetComponent<TweenScale>().enabled = true;
			Storeui.transform.Find("GetReward4").GetComponent<TweenScale>().PlayForward();
			Storeui.transform.Find("GetReward4").GetComponent<Rewardui>().isop = true;
			Storeui.transform.Find("GetReward4").GetComponent<Rewardui>().isoped = true;
		}
		SaveInfo.endcoin = BuycoinNum;
		SaveInfo.endscore = 0;
		FixRoleInfo._instance.updateplayerexp("41");
		Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
		SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();
	}

	/// <summary>
	/// Returns control to whichever store opened the confirmation; the buttons of both Storeui and
	/// Store1 are turned back on because either could be the one open.
	/// </summary>
	public void OnCancelBuyButtonClick() {
		Storeui.transform.Find("Sprite1").gameObject.SetActive(true);
		Storeui.transform.Find("Close_btn").gameObject.SetActive(true);
		Selectromui.transform.Find("Store1/Sprite1").gameObject.SetActive(true);
		Selectromui.transform.Find("Store1/Close_btn").gameObject.SetActive(true);
        Surepanel.GetComponent<TweenScale>().enabled = true;
		Surepanel.GetComponent<TweenScale>().PlayReverse();
	}

	/// <summary>
	/// Closes the pack's reward panel in both stores and restores both stores' buttons, since the
	/// purchase may have come from either.
	/// </summary>
	public void OnRewardBuyButtonClick() {
		if (BuycoinNum == 3000)
		{
			Storeui.transform.Find("GetReward1").GetComponent<TweenScale>().enabled = true;
			Storeui.transform.Find("GetReward1").GetComponent<TweenScale>().PlayReverse();
			Storeui.transform.Find("GetReward1").GetComponent<Rewardui>().timer = 0;
			Selectromui.transform.Find("Store1/GetReward1").GetComponent<TweenScale>().enabled = true;
			Selectromui.transform.Find("Store1/GetReward1").GetComponent<TweenScale>().PlayReverse();
			Selectromui.transform.Find("Store1/GetReward1").GetComponent<Rewardui>().timer = 0;
		}
		if (BuycoinNum == 8000)
		{
			Storeui.transform.Find("GetReward2").GetComponent<TweenScale>().enabled = true;
			Storeui.transform.Find("GetReward2").GetComponent<TweenScale>().PlayReverse();
			Storeui.transform.Find("GetReward2").GetComponent<Rewardui>().timer = 0;
			Selectromui.transform.Find("Store1/GetReward2").GetComponent<TweenScale>().enabled = true;
			Selectromui.transform.Find("Store1/GetReward2").GetComponent<TweenScale>().PlayReverse();
			Selectromui.transform.Find("Store1/GetReward2").GetComponent<Rewardui>().timer = 0;
		}
		if (BuycoinNum == 15000)
		{
			Storeui.transform.Find("GetReward3").GetComponent<TweenScale>().enabled = true;
			Storeui.transform.Find("GetReward3").GetComponent<TweenScale>().PlayReverse();
			Storeui.transform.Find("GetReward3").GetComponent<Rewardui>().timer = 0;
			Selectromui.transform.Find("Store1/GetReward3").GetComponent<TweenScale>().enabled = true;
			Selectromui.transform.Find("Store1/GetReward3").GetComponent<TweenScale>().PlayReverse();
			Selectromui.transform.Find("Store1/GetReward3").GetComponent<Rewardui>().timer = 0;
		}
		if (BuycoinNum == 35000)
		{
			Storeui.transform.Find("GetReward4").GetComponent<TweenScale>().enabled = true;
			Storeui.transform.Find("GetReward4").GetComponent<TweenScale>().PlayReverse();
			Storeui.transform.Find("GetReward4").GetComponent<Rewardui>().timer = 0;
			Selectromui.transform.Find("Store1/GetReward4").GetComponent<TweenScale>().enabled = true;
			Selectromui.transform.Find("Store1/GetReward4").GetComponent<TweenScale>().PlayReverse();
			Selectromui.transform.Find("Store1/GetReward4").GetComponent<Rewardui>().timer = 0;
		}
		Storeui.transform.Find("Sprite1").gameObject.SetActive(true);
		Storeui.transform.Find("Close_btn").gameObject.SetActive(true);
		Selectromui.transform.Find("Store1/Sprite1").gameObject.SetActive(true);
		Selectromui.transform.Find("Store1/Close_btn").gameObject.SetActive(true);

	}

	/// <summary>
	/// Pages one role forward: roleid wraps from 28 to 1, and the strip moves to movel + roleshift
	/// * 2. With movel -6, two clicks give roleshift -2 and a target of -10.
	/// </summary>
	public void OnForwardButtonClick() {
		roleshift--;
		//判断声音是否打开
		if (SaveInfo.soundopen)
		{
			GetComponent<AudioSource>().PlayOneShot(UIsounds[4]);
		}
		roleid++;
		if (roleid > 28)
		{
			roleid = 1;
		}
		LoadInfos._instance.LoadXml(roleid.ToString());
		eggOrrole();
		iTween.MoveTo(Roles, iTween.Hash("x", movel + (roleshift * 2), "time", 0.3f));
		//付费界面ui显示
		if (!LoadInfos._instance.getXmlisclock(roleid.ToString()))
		{
			if (roleid < 28 && roleid > 14)
			{
				PayCoins.text = "15";
			}
			if (roleid < 15)
			{
				PayCoins.text = "10";
			}
			if (roleid == 28)
			{
				PayCoins.text = "3000";
			}
		}
		else
		{
			if (roleid == 28)
			{
				PayCoins.text = "3000";
			}
			else
			{
				PayCoins.text = "1000";
			}
		}
		// The role used for play follows the focus only when it is unlocked and not 28; otherwise
		// a random unlocked role is taken from the first getXmlopenrolesnum entries of rolelist,
		// converted to 0-based by the -1.
		if (!LoadInfos._instance.getXmlisclock(roleid.ToString()) || roleid == 28)
		{
			SaveInfo.player = LoadInfos._instance.rolelist[Random.Range(0, LoadInfos._instance.getXmlopenrolesnum())] - 1;
		}
		else
		{
			SaveInfo.player = roleid - 1;
		}
	}

	/// <summary>
	/// Mirror of OnForwardButtonClick: roleid wraps from 1 to 28 and roleshift grows, so the strip
	/// moves right.
	/// </summary>
	public void OnBackwardButtonClick() {
		roleshift++;
		//判断声音是否打开
		if (SaveInfo.soundopen)
		{
			GetComponent<AudioSource>().PlayOneShot(UIsounds[4]);
		}
		roleid--;
		if (roleid < 1)
		{
			roleid = 28;
		}
		LoadInfos._instance.LoadXml(roleid.ToString());
		eggOrrole();
		iTween.MoveTo(Roles, iTween.Hash("x", movel + (roleshift * 2), "time", 0.3f));
		//付费界面ui显示
		if (!LoadInfos._instance.getXmlisclock(roleid.ToString()))
		{
			if (roleid < 28 && roleid > 14)
			{
				PayCoins.text = "15";
			}
			if (roleid < 15)
			{
				PayCoins.text = "10";
			}
			if (roleid == 28)
			{
				PayCoins.text = "3000";
			}

		}
		else
		{
			if (roleid == 28)
			{
				PayCoins.text = "3000";
			}
			else
			{
				PayCoins.text = "1000";
			}
		}
		if (!LoadInfos._instance.getXmlisclock(roleid.ToString()) || roleid == 28)
		{
			SaveInfo.player = LoadInfos._instance.rolelist[Random.Range(0, LoadInfos._instance.getXmlopenrolesnum())] - 1;
		}
		else
		{
			SaveInfo.player = roleid - 1;
		}
	}


	/// <summary>
	/// Pages one level forward: romindex wraps from 10 to 0, and the strip moves to mover +
	/// romshift * 3.5. For indexes 3-10, the RomExpnumber of the entry in focus, rom[(romindex + 2)
	/// % 11], gets isop set; index 9 sets rom[0].
	/// </summary>
	public void OnRomForwardButtonClick() {
		//判断声音是否打开
		if (SaveInfo.soundopen)
		{
			GetComponent<AudioSource>().PlayOneShot(UIsounds[4]);
		}
		romshift--;
		romindex++;
		if (romindex > 10) {
			romindex = 0;
		}
		iTween.MoveTo(Romlist, iTween.Hash("x", mover + (romshift * 3.5f), "time", 0.3f));
		if (romindex > 2 && romindex < 9) {
			rom[romindex + 2].GetComponent<RomExpnumber>().isop = true;
		}
		if (romindex > 8 && romindex < 11) {
			rom[romindex - 9].GetComponent<RomExpnumber>().isop = true;
		}
		//加载解锁列表，并设置SaveInfo文件中的值。
		if (LoadInfos._instance.getXmlromisclock((romindex + 29).ToString()))
		{
			SaveInfo.fristRom = romindex;
		}
		else
		{
			//当前关卡未解锁的时候，随机给出一个关卡。
			SaveInfo.fristRom = LoadInfos._instance.romlist[Random.Range(0, LoadInfos._instance.romlist.Length)];
		}
	}

	/// <summary>
	/// Mirror of OnRomForwardButtonClick: romindex wraps from 0 to 10 and romshift grows.
	/// </summary>
	public void OnRomBackwardButtonClick() {
		//判断声音是否打开
		if (SaveInfo.soundopen)
		{
			GetComponent<AudioSource>().PlayOneShot(UIsounds[4]);
		}
		romshift++;
		romindex--;
		if (romindex < 0) {
			romindex = 10;
		}
		iTween.MoveTo(Romlist, iTween.Hash("x", mover + (romshift * 3.5f), "time", 0.3f));
		if (romindex > 2 && romindex < 9) {
			rom[romindex + 2].GetComponent<RomExpnumber>().isop = true;
		}
		if (romindex > 8 && romindex < 11) {
			rom[romindex - 9].GetComponent<RomExpnumber>().isop = true;
		}
			//加载解锁列表，并设置SaveInfo文件中的值。
			if (LoadInfos._instance.getXmlromisclock((romindex + 29).ToString()))
		{
			SaveInfo.fristRom = romindex;
		}
		else
		{
			//当前关卡未解锁的时候，随机给出一个关卡。
			SaveInfo.fristRom = LoadInfos._instance.romlist [Random.Range (0, LoadInfos._instance.romlist.Length)];
		}
	}

	/// <summary>
	/// Acts on whichever view is open: from role selection it returns to the main menu, and from
	/// the help overlay it leaves help the same way OnRomhelpButtonClick does. Either way the
	/// cached role, level and spend counts are refreshed.
	/// </summary>
	public void OnRomBackButtonClick() {
        //判断当前的ui界面
		if (Selectromui.transform.Find ("sroleui").gameObject.activeInHierarchy) {
			others.SetActive (true);
			Mainui.SetActive (true);
			MainbgUPui.PlayReverse ();
			RomselectbgUPui.PlayReverse ();
			RomselectbgUP.PlayReverse ();
			st = SceneType.Main;

		} else {
			Romhelp.SetActive (false);
			Selectroleui.SetActive (true);
			RolesD.SetActive (true);
			Selectromui.transform.Find ("Sprite1").gameObject.SetActive (true);
			Selectromui.GetComponent<SelectUI> ().tappoint = Selectromui.transform.Find ("Sprite1").gameObject;
			Selectromui.transform.Find ("romshow").gameObject.SetActive (false);
			Selectromui.transform.Find ("Sprite11").gameObject.SetActive (false);
			ishelping = false;
			// The loop bound 11 is the number of level entries, so rom needs at least 11.
			for (int j = 0; j < 11; j++) {
				rom [j].GetComponent<LoopMove> ().isclock ();
			}
		}
		SaveInfo.rolenum = LoadInfos._instance.getXmlopenrolesnum();
		SaveInfo.openrom = LoadInfos._instance.getXmlopenromnum();
		SaveInfo.usecoin = LoadInfos._instance.getXmlusecoin();

	}

	public void OnTaskButtonClick() {
		Mainui.SetActive(false);
		Taskui.SetActive(true);
		Taskui.GetComponent<TweenScale>().enabled = true;
		Taskui.GetComponent<TweenScale>().PlayForward();
		Taskui.transform.Find("Sprite1").GetComponent<TapPoint>().Init();
	}

	public void OnSetCloseButtonClick() {


	}

	public void OnStoreCloseButtonClick() {
		Storeui.GetComponent<TweenScale>().enabled = true;
		Storeui.GetComponent<TweenScale>().PlayReverse();
	}





	/// <summary>
	/// Resets the vipUI timer before the VIP panel scales out.
	/// </summary>
	public void OnVIPCloseButtonClick() {
		VIPui.GetComponent<vipUI>().timer = 0f;
		VIPui.GetComponent<TweenScale>().enabled = true;
		VIPui.GetComponent<TweenScale>().PlayReverse();

	}

	public void OnVIPBuyButtonClick() {
		VIPui.transform.Find("Sprite1").gameObject.SetActive(false);
		VIPui.transform.Find("Close_btn").gameObject.SetActive(false);
		VIPbuy.SetActive(true);
		VIPbuy.GetComponent<TweenScale>().enabled = true;
		VIPbuy.GetComponent<TweenScale>().PlayForward();
		VIPbuy.GetComponent<TweenScale>().ResetToBeginning();
	}

	/// <summary>
	/// Starts the VIP purchase with pay code "4"; Gei's case three records VIP, the VIP gift and
	/// one extra draw.
	/// </summary>
	public void OnVIPBuySureButtonClick() {
		paytype = PayType.three;
		if(isdebug){
			Gei();
		}
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentactivityobject = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		currentactivityobject.Call ("pay", 4.ToString ());
	}

	/// <summary>
	/// Sets only the in-memory flags and writes nothing to the XML, unlike Gei's case three.
	/// </summary>
	public void OnVIPBuySureButtonClick1() {
		VIPui.transform.Find("Sprite1").gameObject.SetActive(true);
		VIPbuy.GetComponent<TweenScale>().enabled = true;
		VIPbuy.GetComponent<TweenScale>().PlayReverse();
		isvip = true;
		ishavegift = true;
	}

	public void OnVIPBuyCancelButtonClick() {
		VIPui.transform.Find("Sprite1").gameObject.SetActive(true);
		VIPui.transform.Find("Close_btn").gameObject.SetActive(true);
		VIPbuy.GetComponent<TweenScale>().enabled = true;
		VIPbuy.GetComponent<TweenScale>().PlayReverse();
	}

	/// <summary>
	/// Hands out the VIP gift: 3000 coins through the endcoin pattern, then updatevipgift, with the
	/// stored gift flag copied back into SaveInfo.
	/// </summary>
	public void OnVIPgiftButtonClick() {
		VIPbuy.SetActive(false);
		ishavegift = false;
		VIPui.transform.Find("Sprite1").gameObject.SetActive(false);
		VIPui.transform.Find("Close_btn").gameObject.SetActive(false);
		VIPui.transform.Find("GetReward").gameObject.SetActive(true);
		VIPui.transform.Find("GetReward").GetComponent<TweenScale>().enabled = true;
		VIPui.transform.Find("GetReward").GetComponent<TweenScale>().PlayForward();
		VIPui.transform.Find("GetReward").GetComponent<Rewardui>().isop = true;
		VIPui.transform.Find("GetReward").GetComponent<Rewardui>().isoped = true;
		//赠送金币
		SaveInfo.endcoin = 3000;
		SaveInfo.endscore = 0;
		FixRoleInfo._instance.updateplayerexp("41");
		Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
		SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();
		FixRoleInfo._instance.updatevipgift();
		SaveInfo.ishavegift = LoadInfos._instance.getXmlvipgift();
	}

	public void OnVIPgiftSureButtonClick() {
		VIPui.SetActive(true);
		VIPui.transform.Find("GetReward").GetComponent<TweenScale>().enabled = true;
		VIPui.transform.Find("GetReward").GetComponent<TweenScale>().PlayReverse();
		VIPui.transform.Find("GetReward").GetComponent<Rewardui>().timer = 0;
		VIPui.transform.Find("Sprite1").gameObject.SetActive(true);
		VIPui.transform.Find("Close_btn").gameObject.SetActive(true);
	}

	public void OnVIPrewardSureButtonClick() {
		VIPui.SetActive(true);
		VIPui.transform.Find("rewardVIP").GetComponent<Paneldes>().timer = 0;
		VIPui.transform.Find("rewardVIP").GetComponent<TweenScale>().enabled = true;
		VIPui.transform.Find("rewardVIP").GetComponent<TweenScale>().PlayReverse();
		VIPui.transform.Find("Sprite1").gameObject.SetActive(true);
		VIPui.transform.Find("Close_btn").gameObject.SetActive(true);
	}

	public void OnGiftCloseButtonClick() {
		Giftui.GetComponent<TweenScale>().enabled = true;
		Giftui.GetComponent<TweenScale>().PlayReverse();
	}

	public void OnGiftGetgiftButtonClick() {
		Giftui.transform.Find("BuyGift").gameObject.SetActive(true);
		Giftui.transform.Find("Sprite1").gameObject.SetActive(false);
		Giftui.transform.Find("Close_btn").gameObject.SetActive(false);
		Giftui.transform.Find("BuyGift").GetComponent<TweenScale>().enabled = true;
		Giftui.transform.Find("BuyGift").GetComponent<TweenScale>().PlayForward();
		Giftui.transform.Find("BuyGift").GetComponent<TweenScale>().ResetToBeginning();

	}

	/// <summary>
	/// Starts the gift pack purchase with pay code "5"; the reward is 30000 coins, 5 eggs and 3
	/// draws.
	/// </summary>
	public void OnSurebuyGiftButtonClick() {
		paytype = PayType.four;
		if(isdebug){
			Gei();
		}
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentactivityobject = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		currentactivityobject.Call ("pay", 5.ToString ());
	}

	public void OnSurebuyGiftButtonClick1() {
		ishaveGift = true;
		Giftui.transform.Find("GetReward").gameObject.SetActive(true);
		Giftui.transform.Find("GetReward").GetComponent<TweenScale>().enabled = true;
		Giftui.transform.Find("GetReward").GetComponent<TweenScale>().PlayForward();
		Giftui.transform.Find("BuyGift").gameObject.SetActive(false);
		Giftui.transform.Find("GetReward").GetComponent<Rewardui>().isop = true;
		Giftui.transform.Find("GetReward").GetComponent<Rewardui>().isoped = true;
		SaveInfo.endcoin = 30000;
		SaveInfo.endscore = 0;
		FixRoleInfo._instance.updateplayerexp("41");
		Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
		SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();
		FixRoleInfo._instance.updateeggnum(5);
		FixRoleInfo._instance.updateroler(3);
	}

	public void OnCancelbuyGiftButtonClick() {
		Giftui.transform.Find("Sprite1").gameObject.SetActive(true);
		Giftui.transform.Find("Close_btn").gameObject.SetActive(true);
		Giftui.transform.Find("BuyGift").GetComponent<TweenScale>().enabled = true;
		Giftui.transform.Find("BuyGift").GetComponent<TweenScale>().PlayReverse();
	}

	public void OnGetGiftRewardButtonClick() {
		Giftui.transform.Find("GetReward").GetComponent<TweenScale>().enabled = true;
		Giftui.transform.Find("GetReward").GetComponent<TweenScale>().PlayReverse();
		Giftui.transform.Find("GetReward").GetComponent<Rewardui>().timer = 0;
		Giftui.transform.Find("Sprite1").gameObject.SetActive(true);
		Giftui.transform.Find("Close_btn").gameObject.SetActive(true);
	}

	public void OnLuckyRolerCloseButtonClick() {
		others.SetActive(true);
		LuckyRolerui.GetComponent<TweenScale>().enabled = true;
		LuckyRolerui.GetComponent<TweenScale>().PlayReverse();

	}

	/// <summary>
	/// Starts a lucky draw spin. A stored free draw is spent first; otherwise 3000 coins are
	/// charged if at least that many are held; otherwise Buytap1 opens. Both spin paths set
	/// RolerStart.isok to start the wheel and mark task "43" as taken if it is not already.
	/// </summary>
	public void OnLuckyRolerFreeButtonClick() {
		if (LoadInfos._instance.getXmlroler() > 0)
		{
			isfreeroler = true;
			FixRoleInfo._instance.updateroler(-1);
			SaveInfo.rolernum = LoadInfos._instance.getXmlroler();
			isstart = true;
			LuckyRolerui.transform.Find("Roler").GetComponent<RolerStart>().isok = true;
			LuckyRolerui.transform.Find("Sprite1").gameObject.SetActive(false);
			LuckyRolerui.transform.Find("Close_btn").gameObject.SetActive(false);
			if (!LoadInfos._instance.getXmltaskisget("43")) FixRoleInfo._instance.updatetaskisget("43");
			SaveInfo.isgettask3 = LoadInfos._instance.getXmltaskisget("43");

		}
		else
		{
			if (LoadInfos._instance.getXmlcoin("41") > 2999)
			{
				SaveInfo.endcoin = -3000;
				SaveInfo.endscore = 0;
				FixRoleInfo._instance.updateplayerexp("41");
				Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
				SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();
				isstart = true;
				LuckyRolerui.transform.Find("Roler").GetComponent<RolerStart>().isok = true;
				LuckyRolerui.transform.Find("Sprite1").gameObject.SetActive(false);
				LuckyRolerui.transform.Find("Close_btn").gameObject.SetActive(false);
				if (!LoadInfos._instance.getXmltaskisget("43")) FixRoleInfo._instance.updatetaskisget("43");
				SaveInfo.isgettask3 = LoadInfos._instance.getXmltaskisget("43");
				FixRoleInfo._instance.updateusecoin(3000);
				SaveInfo.usecoin = LoadInfos._instance.getXmlusecoin();
			}
			else
			{
				LuckyRolerui.transform.Find("Buytap1").gameObject.SetActive(true);
				LuckyRolerui.transform.Find("Sprite1").gameObject.SetActive(false);
				LuckyRolerui.transform.Find("Close_btn").gameObject.SetActive(false);
				LuckyRolerui.transform.Find("Buytap1").GetComponent<TweenScale>().enabled = true;
				LuckyRolerui.transform.Find("Buytap1").GetComponent<TweenScale>().PlayForward();
				LuckyRolerui.transform.Find("Buytap1").GetComponent<TweenScale>().ResetToBeginning();
			}
		}
	}

	/// <summary>
	/// From the out-of-coins popup straight to the main store: the lucky draw panel is turned off
	/// without its close tween.
	/// </summary>
	public void OnLucklytapSureBtnClick() {
		LuckyRolerui.transform.Find("Buytap1").gameObject.SetActive(false);
		LuckyRolerui.transform.Find("Sprite1").gameObject.SetActive(true);
		LuckyRolerui.transform.Find("Close_btn").gameObject.SetActive(true);
		LuckyRolerui.SetActive(false);
		Storeui.SetActive(true);
		Storeui.GetComponent<TweenScale>().enabled = true;
		Storeui.GetComponent<TweenScale>().PlayForward();


	}

	public void OnLucklytapcancelBtnClick() {
		LuckyRolerui.transform.Find("Buytap1").GetComponent<TweenScale>().enabled = true;
		LuckyRolerui.transform.Find("Buytap1").GetComponent<TweenScale>().PlayReverse();
		LuckyRolerui.transform.Find("Sprite1").gameObject.SetActive(true);
		LuckyRolerui.transform.Find("Close_btn").gameObject.SetActive(true);
	}

	/// <summary>
	/// Starts the five-draw purchase with pay code "6"; Gei's case five rolls the five results.
	/// </summary>
	public void OnLucklyRoler5SureButtonClick() {
		paytype = PayType.five;
		if(isdebug){
			Gei();
		}
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentactivityobject = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		currentactivityobject.Call ("pay", 6.ToString ());
	}

	public void OnLucklyRoler5SureButtonClick1() {
		LuckyRolerui.transform.Find("GetReward5").gameObject.SetActive(true);
		LuckyRolerui.transform.Find("GetReward5").GetComponent<TweenScale>().enabled = true;
		LuckyRolerui.transform.Find("GetReward5").GetComponent<TweenScale>().PlayForward();
		LuckyRolerui.transform.Find("GetReward5").GetComponent<Rewardui>().isop = true;
		LuckyRolerui.transform.Find("GetReward5").GetComponent<Rewardui>().isoped = true;
		LuckyRolerui.transform.Find("Close_btn").gameObject.SetActive(false);
		LuckyRolerui.transform.Find("Buytap").gameObject.SetActive(false);
	}

	public void OnLucklyRoler5ButtonClick() {
		LuckyRolerui.transform.Find("Buytap").gameObject.SetActive(true);
		LuckyRolerui.transform.Find("Buytap").GetComponent<TweenScale>().enabled = true;
		LuckyRolerui.transform.Find("Buytap").GetComponent<TweenScale>().PlayForward();
		LuckyRolerui.transform.Find("Buytap").GetComponent<TweenScale>().ResetToBeginning();
		LuckyRolerui.transform.Find("Sprite1").gameObject.SetActive(false);
		LuckyRolerui.transform.Find("Close_btn").gameObject.SetActive(false);
	}

	public void OnLucklyRoler5CancelButtonClick() {
		LuckyRolerui.transform.Find("Buytap").GetComponent<TweenScale>().enabled = true;
		LuckyRolerui.transform.Find("Buytap").GetComponent<TweenScale>().PlayReverse();
		LuckyRolerui.transform.Find("Sprite1").gameObject.SetActive(true);
		LuckyRolerui.transform.Find("Close_btn").gameObject.SetActive(true);
	}

	public void OnLucklyRoler5CloseButtonClick() {
		LuckyRolerui.transform.Find("GetReward5").GetComponent<TweenScale>().enabled = true;
		LuckyRolerui.transform.Find("GetReward5").GetComponent<TweenScale>().PlayReverse();
		LuckyRolerui.transform.Find("GetReward5").GetComponent<Rewardui>().timer = 0;
		LuckyRolerui.transform.Find("Sprite1").gameObject.SetActive(true);
		LuckyRolerui.transform.Find("Close_btn").gameObject.SetActive(true);
	}

	/// <summary>
	/// Resets the Online component's timer2 before the panel scales out.
	/// </summary>
	public void OnOnlineCloseButtonClick() {
		Onlineui.transform.Find("Sprite").GetComponent<Online>().timer2 = 0;
		Onlineui.GetComponent<TweenScale>().enabled = true;
		Onlineui.GetComponent<TweenScale>().PlayReverse();
	}

	public void OnSigninCloseButtonClick() {
		Signinui.GetComponent<TweenScale>().enabled = true;
		Signinui.GetComponent<TweenScale>().PlayReverse();
	}

	/// <summary>
	/// Signs in when today's sign-in is still open: enables the Signin component to run, writes and
	/// re-reads the flag, and marks task "40" as taken. Otherwise Systemtap opens with the
	/// already-signed notice.
	/// </summary>
	public void OnSigninSignButtonClick() {
		if (isfirstsign)
		{
			Signinui.transform.Find("Sprite").GetComponent<Signin>().enabled = true;
			Signinui.transform.Find("Sprite1").gameObject.SetActive(false);
			Signinui.transform.Find("Close_btn").gameObject.SetActive(false);
			FixRoleInfo._instance.updateisfirstsign();
			isfirstsign = LoadInfos._instance.getXmlisfirstsign();
			FixRoleInfo._instance.updatetaskisget("40");
			SaveInfo.isgettask1 = LoadInfos._instance.getXmltaskisget("40");
		}
		else
		{
			Systemtap.SetActive(true);
			Signinui.transform.Find("Sprite1").gameObject.SetActive(false);
			Signinui.transform.Find("Close_btn").gameObject.SetActive(false);
			Systemtap.transform.Find("Sprite/labelbg/Label").GetComponent<UILabel>().text = "今天已经签到过了，请明天再来喔。";
			Systemtap.GetComponent<TweenScale>().enabled = true;
			Systemtap.GetComponent<TweenScale>().PlayForward();
		}
	}

	public void OnSystemtapCloseButtonClick() {
		Systemtap.GetComponent<TweenScale>().enabled = true;
		Systemtap.GetComponent<TweenScale>().PlayReverse();
		Signinui.transform.Find("Close_btn").gameObject.SetActive(true);
	}

	public void OnSystemtapSureButtonClick() {
		Systemtap.GetComponent<Paneldes>().timer = 0;
		Systemtap.GetComponent<TweenScale>().enabled = true;
		Systemtap.GetComponent<TweenScale>().PlayReverse();
		Signinui.transform.Find("Close_btn").gameObject.SetActive(true);
	}

	/// <summary>
	/// Clears the achievement flag on this object's TweenFinish before the panel scales out.
	/// </summary>
	public void OnAchievementCloseButtonClick() {
		GetComponent<TweenFinish>().isach = false;
		Achievementui.GetComponent<TweenScale>().enabled = true;
		Achievementui.GetComponent<TweenScale>().PlayReverse();
	}

	public void OnTaskCloseButtonClick() {
		Taskui.GetComponent<TweenScale>().enabled = true;
		Taskui.GetComponent<TweenScale>().PlayReverse();
	}

	public void OnQuitClick() {
		Quitpanel.SetActive(true);
		Startui.SetActive(false);
		Quitpanel.GetComponent<TweenScale>().enabled = true;
		Quitpanel.GetComponent<TweenScale>().PlayForward();
	}

	/// <summary>
	/// Saves the Online component's play time before quitting so that value persists, then asks the
	/// Android activity to exit as well.
	/// </summary>
	public void OnQuitpanelSureButtonClcik() {
		FixRoleInfo._instance.updateonlinetime(Onlineui.transform.Find("Sprite").GetComponent<Online>().timer);
		Application.Quit();
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentactivityobject = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		currentactivityobject.Call ("exit");
	}

	public void OnQuitpanelCancelButtonClcik() {
		Startui.SetActive(true);
        Quitpanel.GetComponent<TweenScale>().enabled = true;
		Quitpanel.GetComponent<TweenScale>().PlayReverse();
	}

	/// <summary>
	/// Toggles the level help overlay. Every visibility change follows ishelping, SelectUI.tappoint
	/// moves between "Sprite11" and "Sprite1", and leaving help refreshes all 11 level entries.
	/// </summary>
	public void OnRomhelpButtonClick() {
		ishelping = !ishelping;
		print(ishelping);
		Romhelp.SetActive(ishelping);
		Selectroleui.SetActive(!ishelping);
		RolesD.SetActive(!ishelping);
		Selectromui.transform.Find("Sprite1").gameObject.SetActive(!ishelping);
		Selectromui.transform.Find("romshow").gameObject.SetActive(ishelping);
		Selectromui.transform.Find("Sprite11").gameObject.SetActive(ishelping);
		if (ishelping) {
			Selectromui.GetComponent<SelectUI>().tappoint = Selectromui.transform.Find("Sprite11").gameObject;
		} else {
			Selectromui.GetComponent<SelectUI>().tappoint = Selectromui.transform.Find("Sprite1").gameObject;

		}
		if(!ishelping){
			for (int i = 0; i < 11; i++) {
				rom [i].GetComponent<LoopMove>().isclock ();
			}
		}

	}

	/// <summary>
	/// With a sign-in pending, the sign-in panel opens straight from the start screen and Mainui
	/// stays off until OnSigninTFinshed sees the panel scaled to zero; otherwise the main menu
	/// opens. The start screen will not reappear on later loads of this scene.
	/// </summary>
	public void OnStartBtnClick() {
		if (LoadInfos._instance.getXmlisfirstsign()) {
			loadingsprite.SetActive(false);
			Startui.SetActive(false);
			MainbgUP .SetActive (true);
			OnSigninButtonClick ();
		} else {
			loadingsprite.SetActive(false);
			Startui.SetActive(false);
			Mainui.SetActive(true);
			MainbgUP .SetActive (true);
		}

		SaveInfo.isfirststart = false;
		SaveInfo.rolenum = LoadInfos._instance.getXmlopenrolesnum();
		SaveInfo.openrom = LoadInfos._instance.getXmlopenromnum();
		SaveInfo.usecoin = LoadInfos._instance.getXmlusecoin();
	}

	public void OnDelButtonClick() {

		// Deletes the save file in persistentDataPath. Values already loaded into LoadInfos,
		// SaveInfo and this script are not reset by it.
		if (File.Exists(Application.persistentDataPath + "//Roleinfo.xml"))
		{
			File.Delete(Application.persistentDataPath + "//Roleinfo.xml");
		}
		Settingui.SetActive(false);
		Startui.SetActive(true);
	}

	public void OnCancelSetingButtonClick() {
		Settingui.SetActive(false);
		Startui.SetActive(true);
	}

	public void OnSetingButtonClick() {
		Settingui.SetActive(true);
		Startui.SetActive(false);
	}

	/// <summary>
	/// Returns to the start screen and brings the sound icon back in line with the stored setting.
	/// </summary>
	public void OnBackfirstButtonClick() {
		Mainui.SetActive(false);
		MainbgUP .SetActive (false);
		Startui.SetActive(true);
		loadingsprite.SetActive(true);
		if (LoadInfos._instance.getXmlissoundopen())
		{
			Startui.transform.Find("sound").GetComponent<UISprite>().spriteName = "sound1";
		}
		else
		{
			Startui.transform.Find("sound").GetComponent<UISprite>().spriteName = "sound2";
		}
	}

	/// <summary>
	/// updatesoundopen is called only when the stored flag differs from the wanted state, which
	/// makes it a toggle; the cached SaveInfo flag is then re-read from the XML.
	/// </summary>
	public void OnSoundButtonClick() {
		isopensound = !isopensound;
		if (isopensound) {
			if (!LoadInfos._instance.getXmlissoundopen ()) {
				FixRoleInfo._instance.updatesoundopen ();
			}
			Startui.transform.Find ("sound").GetComponent<UISprite> ().spriteName = "sound1";
		} else {
			if (LoadInfos._instance.getXmlissoundopen ()) {
				FixRoleInfo._instance.updatesoundopen ();
			}
			Startui.transform.Find ("sound").GetComponent<UISprite> ().spriteName = "sound2";
		}
		SaveInfo.soundopen = LoadInfos._instance.getXmlissoundopen();
	}

	/// <summary>
	/// The sound turns on only when zzzz is a multiple of 2. From 0, clicks give 0.5, 1.0 and 1.5
	/// (off) and then 2.0 (on), so one click in four turns it on. Steps of 0.5 are exact in binary,
	/// so the remainder test matches exactly.
	/// </summary>
	public void OnSoundopenButtonClick() {
		zzzz += 0.5f;
		if (zzzz % 2 == 0)
		{
			if (!LoadInfos._instance.getXmlissoundopen())
			{
				FixRoleInfo._instance.updatesoundopen();
			}
			Startui.transform.Find("sound").GetComponent<UISprite>().spriteName = "sound1";
		}
		else
		{
			if (LoadInfos._instance.getXmlissoundopen())
			{
				FixRoleInfo._instance.updatesoundopen();
			}
			Startui.transform.Find("sound").GetComponent<UISprite>().spriteName = "sound2";

		}
		SaveInfo.soundopen = LoadInfos._instance.getXmlissoundopen();
	}



	/// <summary>
	/// leads picks which tutorial panel to scale out: 0 is the first panel, and 1 to 3 also hide
	/// the matching pointer. The last step refreshes SaveInfo.firstopen, which
	/// OnTweenPositionFinished checks before showing the tutorial again.
	/// </summary>
	public void OnLead1ContinueButtonClick() {

		if (leads == 0)
		{
			leadpanel.GetComponent<TweenScale>().enabled = true;
			leadpanel.GetComponent<TweenScale>().PlayReverse();
		}
		if (leads == 1)
		{
			shou1.SetActive(false);
			leadpanel1.GetComponent<TweenScale>().enabled = true;
			leadpanel1.GetComponent<TweenScale>().PlayReverse();
		}
		if (leads == 2)
		{
			shou2.SetActive(false);
			leadpanel2.GetComponent<TweenScale>().enabled = true;
			leadpanel2.GetComponent<TweenScale>().PlayReverse();
		}
		if (leads == 3)
		{
			shou3.SetActive(false);
			leadpanel3.GetComponent<TweenScale>().enabled = true;
			leadpanel3.GetComponent<TweenScale>().PlayReverse();
			SaveInfo.firstopen = LoadInfos._instance.getXmlisfirstopen();

		}

	}

	public void OnLeadContinueButtonClick() {
		leadpanel.SetActive(false);
		Selectromui.transform.Find("Sprite1").gameObject.SetActive(true);
		Selectromui.transform.Find("Close_btn").gameObject.SetActive(true);
		SaveInfo.firstopen = LoadInfos._instance.getXmlisfirstopen();
	}

	/// <summary>
	/// Tween callbacks fire at both ends of a tween; a zero x scale means the panel has just
	/// finished scaling out, so the forward finish is ignored and the next tutorial text starts
	/// only after the close.
	/// </summary>
	public void OnLeadlabel12finished() {
		if (leadpanel.transform.localScale.x == 0)
		{
			leadpanel.transform.Find("Spritebg/Label3").gameObject.SetActive(true);
			leadpanel.transform.Find("Spritebg/Label3").GetComponent<TweenAlpha>().enabled = true;
			leadpanel.transform.Find("Spritebg/Label3").GetComponent<TweenAlpha>().PlayForward();
			leadpanel.transform.Find("Spritebg/Label3").GetComponent<TweenPosition>().enabled = true;
			leadpanel.transform.Find("Spritebg/Label3").GetComponent<TweenPosition>().PlayForward();
		}
	}

	/// <summary>
	/// Moves the tutorial from step 0 to 1: the first panel is swapped for leadpanel1 and its
	/// pointer, and leads goes up. The next two callbacks advance 1 to 2 and 2 to 3 the same way.
	/// </summary>
	public void OnLeadlabel3finished() {
		if (leadpanel.transform.localScale.x == 0)
		{
			leadpanel1.SetActive(true);
			leadpanel.SetActive(false);
			leadpanel1.GetComponent<TweenScale>().enabled = true;
			leadpanel1.GetComponent<TweenScale>().PlayForward();
			leadpanel1.GetComponent<TweenScale>().ResetToBeginning();
			shou1.SetActive(true);
			leads++;
		}
	}

	public void OnLeadlabel4finished() {
		if (leadpanel1.transform.localScale.x == 0)
		{
			leadpanel2.SetActive(true);
			leadpanel1.SetActive(false);
			leadpanel2.GetComponent<TweenScale>().enabled = true;
			leadpanel2.GetComponent<TweenScale>().PlayForward();
			leadpanel2.GetComponent<TweenScale>().ResetToBeginning();
			shou2.SetActive(true);
			leads++;
		}
	}

	public void OnLeadlabel5finished() {
		if (leadpanel2.transform.localScale.x == 0)
		{
			leadpanel3.SetActive(true);
			leadpanel2.SetActive(false);
			leadpanel3.GetComponent<TweenScale>().enabled = true;
			leadpanel3.GetComponent<TweenScale>().PlayForward();
			leadpanel3.GetComponent<TweenScale>().ResetToBeginning();
			shou3.SetActive(true);
			leads++;
		}
	}

	/// <summary>
	/// Responds only for a locked level: opens the Buyegg panel titled with
	/// SelectUI.Romname[romindex] and hides the level controls until it closes.
	/// </summary>
	public void OnRomButtonClick() {
		if (!LoadInfos._instance.getXmlromisclock((romindex + 29).ToString()))
		{
			Selectromui.transform.Find("Buyegg/Label2").GetComponent<UILabel>().text = Selectromui.GetComponent<SelectUI>().Romname[romindex];
			Selectromui.transform.Find("Buyegg").gameObject.SetActive(true);
			Selectromui.transform.Find("Buyegg").GetComponent<TweenScale>().enabled = true;
			Selectromui.transform.Find("Buyegg").GetComponent<TweenScale>().PlayForward();
			Selectromui.transform.Find("Buyegg").GetComponent<TweenScale>().ResetToBeginning();
			Selectromui.transform.Find("Sprite1").gameObject.SetActive(false);
			Selectromui.transform.Find("Close_btn").gameObject.SetActive(false);
			Selectromui.transform.Find("RomForward").gameObject.SetActive(false);
			Selectromui.transform.Find("RomBackward").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Starts a level unlock with pay code "13"; unlike the other pay handlers, debug mode calls
	/// only Gei and skips the Android call.
	/// </summary>
	public void OnBuyRomSureButtonClick() {
		paytype = PayType.six;
		if(isdebug){
			Gei();
		}else{
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentactivityobject = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			currentactivityobject.Call ("pay", 13.ToString ());
		}
	}

	/// <summary>
	/// Callback at the end of the background TweenPosition; st decides the result. Level select
	/// shows leadpanel when SaveInfo.firstopen is set, with its tap area and close button hidden
	/// until OnLeadContinueButtonClick.
	/// </summary>
	public void OnTweenPositionFinished() {
		if (st == SceneType.Main)
		{
			Mainui.SetActive(true);
			Selectromui.SetActive(false);
		}
		if (st == SceneType.Rom)
		{
			Selectromui.SetActive(true);
			Mainui.SetActive(false);
			if (SaveInfo.firstopen)
			{
				leadpanel.SetActive(true);
				Selectromui.transform.Find("Sprite1").gameObject.SetActive(false);
				Selectromui.transform.Find("Close_btn").gameObject.SetActive(false);
			}
		}
		if (st == SceneType.Newrole) {
			Selectromui.SetActive(false);
			Mainui.SetActive(false);
		}
	}

	/// <summary>
	/// Role 28 shows the egg count label in place of the level label; each paging handler calls
	/// this after changing roleid.
	/// </summary>
	void eggOrrole()
	{
		if (roleid == 28)
		{
			eggnum.gameObject.SetActive(true);
			levelnum.gameObject.SetActive(false);
		}
		else
		{
			eggnum.gameObject.SetActive(false);
			levelnum.gameObject.SetActive(true);

		}
	}

	/// <summary>
	/// Turns the sign-in panel off and shows Mainui only after the panel has scaled out to zero.
	/// </summary>
	public void OnSigninTFinshed() {
		if (Signinui.transform.localScale.x == 0)
		{
			Signinui.SetActive(false);
			Mainui.SetActive(true);
		}
	}

	/// <summary>
	/// Draws a weighted result from 0 to 7 using i in 0-99: 2 in 35%, 1 in 20%, 3, 4 and 7 in 10%
	/// each, and 0, 5 and 6 in 5% each. For example i = 60 returns 3.
	/// </summary>
	public int Randem0_7()
	{
		int i = Random.Range(0, 100);
		if (i < 35)
		{
			return 2;
		}
		if (i < 55)
		{
			return 1;
		}
		if (i < 65)
		{
			return 3;
		}
		if (i < 75)
		{
			return 4;
		}
		if (i < 85)
		{
			return 7;
		}
		if (i < 90)
		{
			return 0;
		}
		if (i < 95)
		{
			return 5;
		}
		return 6;
	}

	/// <summary>
	/// Grants the reward for the stored paytype; the pay handlers call it in debug mode. Cases one
	/// and two repeat OnBuyroleSureButtonClick1 and OnSureBuyButtonClick1, with case two also
	/// opening the matching Store1 reward.
	/// </summary>
	public void Gei()
	{
		switch (paytype)
		{
			case PayType.one:
				{
					BuyRolep.SetActive(false);
					FixRoleInfo._instance.updateXML(roleid.ToString());
					role[roleid - 1].GetComponent<LoopMove>().isclock();
					LoadInfos._instance.LoadXml(roleid.ToString());
					LoadInfos._instance.getXmlopenroles();
					SaveInfo.player = roleid - 1;
					Selectromui.transform.Find("GetReward").gameObject.SetActive(true);
					Selectromui.transform.Find("GetReward").GetComponent<TweenScale>().enabled = true;
					Selectromui.transform.Find("GetReward").GetComponent<TweenScale>().PlayForward();
					Selectromui.transform.Find("GetReward/NewRole/Role0").GetComponent<UISprite>().spriteName = roletops[roleid - 1].GetComponent<UISprite>().spriteName;
					Selectromui.transform.Find("GetReward").GetComponent<Rewardui>().isop = true;
					Selectromui.transform.Find("GetReward").GetComponent<Rewardui>().isoped = true;
					break;
				}
			case PayType.two:
				{
					Surepanel.SetActive(false);
					if (BuycoinNum == 3000)
					{
						Storeui.transform.Find("GetReward1").gameObject.SetActive(true);
						Storeui.transform.Find("GetReward1").GetComponent<TweenScale>().enabled = true;
						Storeui.transform.Find("GetReward1").GetComponent<TweenScale>().PlayForward();
						Storeui.transform.Find("GetReward1").GetComponent<Rewardui>().isop = true;
						Storeui.transform.Find("GetReward1").GetComponent<Rewardui>().isoped = true;
						Selectromui.transform.Find("Store1/GetReward1").gameObject.SetActive(true);
						Selectromui.transform.Find("Store1/GetReward1").GetComponent<TweenScale>().enabled = true;
						Selectromui.transform.Find("Store1/GetReward1").GetComponent<TweenScale>().PlayForward();
						Selectromui.transform.Find("Store1/GetReward1").GetComponent<Rewardui>().isop = true;
						Selectromui.transform.Find("Store1/GetReward1").GetComponent<Rewardui>().isoped = true;
					}
					if (BuycoinNum == 8000)
					{
						Storeui.transform.Find("GetReward2").gameObject.SetActive(true);
						Storeui.transform.Find("GetReward2").GetComponent<TweenScale>().enabled = true;
						Storeui.transform.Find("GetReward2").GetComponent<TweenScale>().PlayForward();
						Storeui.transform.Find("GetReward2").GetComponent<Rewardui>().isop = true;
						Storeui.transform.Find("GetReward2").GetComponent<Rewardui>().isoped = true;
						Selectromui.transform.Find("Store1/GetReward2").gameObject.SetActive(true);
						Selectromui.transform.Find("Store1/GetReward2").GetComponent<TweenScale>().enabled = true;
						Selectromui.transform.Find("Store1/GetReward2").GetComponent<TweenScale>().PlayForward();
						Selectromui.transform.Find("Store1/GetReward2").GetComponent<Rewardui>().isop = true;
						Selectromui.transform.Find("Store1/GetReward2").GetComponent<Rewardui>().isoped = true;
					}
					if (BuycoinNum == 15000)
					{
						Storeui.transform.Find("GetReward3").gameObject.SetActive(true);
						Storeui.transform.Find("GetReward3").GetComponent<TweenScale>().enabled = true;
						Storeui.transform.Find("GetReward3").GetComponent<TweenScale>().PlayForward();
						Storeui.transform.Find("GetReward3").GetComponent<Rewardui>().isop = true;
						Storeui.transform.Find("GetReward3").GetComponent<Rewardui>().isoped = true;
						Selectromui.transform.Find("Store1/GetReward3").gameObject.SetActive(true);
						Selectromui.transform.Find("Store1/GetReward3").GetComponent<TweenScale>().enabled = true;
						Selectromui.transform.Find("Store1/GetReward3").GetComponent<TweenScale>().PlayForward();
						Selectromui.transform.Find("Store1/GetReward3").GetComponent<Rewardui>().isop = true;
						Selectromui.transform.Find("Store1/GetReward3").GetComponent<Rewardui>().isoped = true;
						// The 15000 coin pack also adds one egg here.
						FixRoleInfo._instance.updateeggnum(1);
					}
					if (BuycoinNum == 35000)
					{
						Storeui.transform.Find("GetReward4").gameObject.SetActive(true);
						Storeui.transform.Find("GetReward4").GetComponent<TweenScale>().enabled = true;
						Storeui.transform.Find("GetReward4").GetComponent<TweenScale>().PlayForward();
						Storeui.transform.Find("GetReward4").GetComponent<Rewardui>().isop = true;
						Storeui.transform.Find("GetReward4").GetComponent<Rewardui>().isoped = true;
						Selectromui.transform.Find("Store1/GetReward4").gameObject.SetActive(true);
						Selectromui.transform.Find("Store1/GetReward4").GetComponent<TweenScale>().enabled = true;
						Selectromui.transform.Find("Store1/GetReward4").GetComponent<TweenScale>().PlayForward();
						Selectromui.transform.Find("Store1/GetReward4").GetComponent<Rewardui>().isop = true;
						Selectromui.transform.Find("Store1/GetReward4").GetComponent<Rewardui>().isoped = true;
					}
					SaveInfo.endcoin = BuycoinNum;
					SaveInfo.endscore = 0;
					FixRoleInfo._instance.updateplayerexp("41");
					Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
					SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();
					break;
				}
			case PayType.three:
				{
					VIPbuy.SetActive(false);
					VIPui.transform.Find("rewardVIP").gameObject.SetActive(true);
					VIPui.transform.Find("rewardVIP").GetComponent<TweenScale>().enabled = true;
					VIPui.transform.Find("rewardVIP").GetComponent<TweenScale>().PlayForward();
					isvip = true;
					ishavegift = true;
					// Unlike OnVIPBuySureButtonClick1, this case writes VIP, the VIP gift and one
					// extra draw to the XML and re-reads them into SaveInfo.
					FixRoleInfo._instance.updatevipgift();
					FixRoleInfo._instance.updateVIP();
					FixRoleInfo._instance.updateroler(1);
					SaveInfo.isvip = LoadInfos._instance.getXmlisVIP();
					SaveInfo.ishavegift = LoadInfos._instance.getXmlvipgift();
					VIPui.transform.Find("Sprite/Labelvip").GetComponent<UILabel>().text = "当前状态:已激活";
					break;
				}
			case PayType.four:
				{
					ishaveGift = true;
					Giftui.transform.Find("GetReward").gameObject.SetActive(true);
					Giftui.transform.Find("GetReward").GetComponent<TweenScale>().enabled = true;
					Giftui.transform.Find("GetReward").GetComponent<TweenScale>().PlayForward();
					// Setting the scale to zero before turning the panel off means the next open
					// scales it in from nothing.
					Giftui.transform.Find("BuyGift").transform.localScale = new Vector3(0, 0, 1);
					Giftui.transform.Find("BuyGift").gameObject.SetActive(false);
					Giftui.transform.Find("GetReward").GetComponent<Rewardui>().isop = true;
					Giftui.transform.Find("GetReward").GetComponent<Rewardui>().isoped = true;
					SaveInfo.endcoin = 30000;
					SaveInfo.endscore = 0;
					FixRoleInfo._instance.updateplayerexp("41");
					Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
					SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();
					FixRoleInfo._instance.updateeggnum(5);
					FixRoleInfo._instance.updateroler(3);
					break;
				}
			case PayType.five:
				{
					for (int i = 0; i < 5; i++)
					{
						// Rolls five weighted results from Randem0_7 and applies them to
						// RolerStart.icon5[0] to icon5[4], so icon5 needs at least five entries.
						LuckyRolerui.transform.Find("Roler").GetComponent<RolerStart>().rolerend(LuckyRolerui.transform.Find("Roler").GetComponent<RolerStart>().icon5[i], _instance.Randem0_7());
					}
					LuckyRolerui.transform.Find("GetReward5").gameObject.SetActive(true);
					LuckyRolerui.transform.Find("GetReward5").GetComponent<TweenScale>().enabled = true;
					LuckyRolerui.transform.Find("GetReward5").GetComponent<TweenScale>().PlayForward();
					LuckyRolerui.transform.Find("GetReward5").GetComponent<Rewardui>().isop = true;
					LuckyRolerui.transform.Find("GetReward5").GetComponent<Rewardui>().isoped = true;
					LuckyRolerui.transform.Find("Buytap").transform.localScale = new Vector3(0, 0, 1);
					LuckyRolerui.transform.Find("Buytap").gameObject.SetActive(false);
					LuckyRolerui.transform.Find("Close_btn").gameObject.SetActive(false);
					break;
				}
			case PayType.six:
				{
					Selectromui.transform.Find("Buyegg").GetComponent<TweenScale>().enabled = true;
			Selectromui.transform.Find("Buyegg").GetComponent<TweenScale>().PlayReverse();
					Selectromui.transform.Find("Sprite1").gameObject.SetActive(true);
					Selectromui.transform.Find("Close_btn").gameObject.SetActive(true);
					Selectromui.transform.Find("RomForward").gameObject.SetActive(true);
					Selectromui.transform.Find("RomBackward").gameObject.SetActive(true);
			// Unlocks level key romindex + 29 and refreshes the entry that shows it: index 6
			// refreshes rom[8], index 10 refreshes rom[1]. updatescore then runs on every entry
			// except rom[2] to rom[4], the entries for indexes 0-2.
			FixRoleInfo._instance.openthisrom((romindex + 29).ToString());
			  if (romindex < 9)
					{
						rom[romindex + 2].GetComponent<LoopMove>().isclock();
					}
					else
					{
						rom[romindex - 9].GetComponent<LoopMove>().isclock();
					}
					for (int i = 5; i < 11; i++)
					{
						rom[i].GetComponent<RomExpnumber>().updatescore();
					}
					rom[0].GetComponent<RomExpnumber>().updatescore();
					rom[1].GetComponent<RomExpnumber>().updatescore();
					LoadInfos._instance.getXmlopenroms();
					// The unlocked level becomes the one saved for play.
					SaveInfo.fristRom = romindex;


				}
				break;
		}
	}

    /// <summary>
    /// Drops this script's references to the carousel prefabs and icons, then asks Unity to unload
    /// assets nothing refers to, freeing memory before gameplay loads; the spawned entries keep
    /// their own objects.
    /// </summary>
    public void Clear()
    {
        for(int i=0; i < uprolelist.Length; i++)
        {
            uprolelist[i] = null;
        }
        for (int i = 0; i < upRomlist.Length; i++)
        {
            upRomlist[i] = null;
        }
        for (int i = 0; i < Romhelps.Length; i++)
        {
            Romhelps[i] = null;
        }
        for (int i = 0; i < roletops.Length; i++)
        {
            roletops[i] = null;
        }
        Resources.UnloadUnusedAssets();
    }
	
}

/// <summary>
/// Screens OnTweenPositionFinished tells apart through st.
/// </summary>
public enum SceneType { Main, Rom, Newrole }

/// <summary>
/// Purchase flows Gei switches on: role, coin pack, VIP, gift pack, five draws and level unlock, in
/// that order.
/// </summary>
public enum PayType { one, two, three, four, five, six }
