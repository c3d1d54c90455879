/*
 * Runs one play session in the game scene: Awake instantiates the first room and publishes the
 * instance through the static field, and Start loads saved settings and the chosen role's skeleton
 * into the player. Update then reacts to gamestate each frame. Playing refreshes the score and
 * coin labels. Pause freezes the player's body after saving what OnPauseTfinish later restores.
 * End settles score, coins and experience once and then animates the experience bar. Button and
 * tween-finished handlers switch gamestate and panels, load scenes asynchronously or send revive
 * purchases to the Android activity, while LoadRoms and NextRom pick room prefabs from Resources.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//控制游戏场景里面UI显示与游戏状态
public class GameInfoManager : MonoBehaviour
{
    //单例模式  方便取用
    public static GameInfoManager _instance;

    //游戏UI中的显示内容
    public UILabel Playingscore;
    public UILabel Playingcoin;
    public UILabel EndScore;
    public UILabel Coin;
    public UILabel ReviveCoin;
    public UILabel Countdown;
    public UILabel endscore;
    public UILabel endcoin;
    //游戏主要人物
    public GameObject player;
    //游戏状态
    public GameState gamestate;

    public GameObject Playingui;
    public GameObject Reviveui;
    public GameObject Endui;
    public GameObject Pauseui;
    //游戏过关时推出的界面经验条
    public UISlider expbar;

    //游戏获得分数  
    public float endscorenum = 0;
    //游戏获得的经验
    public float expnum=0;
    /// <summary>
    /// Bar fill fraction before this run's experience is added; the end animation starts from it.
    /// </summary>
    private float tempexpnum=0;
    //游戏获得的金币
    public int playingcoin = 0;

    //主人公数组
    public GameObject[] Roles;
    //游戏音效
    public AudioClip[] UIsounds;

    //下一个房间
    public GameObject nextrom;
    public GameObject nextrom2;
    //金币房间
    public GameObject coinrom;
    //计数器
    public int romnum = 1;

    /// <summary>
    /// Stays true until the end-of-run settlement has run, so that block executes on one frame
    /// only.
    /// </summary>
    private bool isend = true;
    //临时存储游戏获得分数
    private float tempscore=0;
    //显示玩家经验
    public UILabel explabel;
    //存储玩家获得的经验
    private float fexp=0;
    /// <summary>
    /// Experience read back after settlement, capped at openexp; openexp is read at the end and
    /// used as the bar's full amount.
    /// </summary>
    private float aexp = 0;
    private float openexp = 0;



    //技能
    public bool isSkill;
    //复活状态
    public bool isrevive;
    //是否获得金币
    public bool isgetcoin = false;
    public GameObject coincc;

    //倒计时物体
    public GameObject countd;

    //技能状态
    public bool SLskillisstart;
    public bool SLskillrevive;
    /// <summary>
    /// True while playing, so the first paused frame captures the player's state once; later paused
    /// frames have zeroed velocity and must not overwrite the saved values.
    /// </summary>
    private bool isp = true;
    public bool isskill = true;

    public float addscore;
    private float timer = 4.0f;
    public float timescore = 0;


    //vip  金币加成
    public GameObject vipcoin;
    public GameObject addscoin;

    //暂停时临时储存主人公移动
    public Vector2 pauseve;
    public bool ismove;
    //播放时不可执行暂停函数
    public bool isp3 = true;
    /// <summary>
    /// While either flag is true, pausing leaves the player's body alone and resuming restores
    /// nothing.
    /// </summary>
    public bool isrom3 = false;
    public bool isrom4 = false;
    //临时储存重量缩放系数
    public float gnum;
    //是否处于特殊房间内
    public bool isindoor = false;

    //场景加载
    AsyncOperation async = null;
    public GameObject loading;

    public UILabel addscoren;

    public GameObject desf;

    /// <summary>
    /// Selects the revive branch: 0 revives at once, while 1, 2, 3 and anything above 3 each show
    /// the purchase panel with a different prompt and pay code.
    /// </summary>
    public float Revivenum = 0;

    /// <summary>
    /// When true, OnReviveSureButtonClick revives directly instead of calling the Android activity;
    /// Start sets it false.
    /// </summary>
    private bool isdebug = false;

    private void Awake()
    {
        //设置第一个房间   复制该房间存储到上一个房间中实例
        nextrom = Instantiate(LoadRoms(SaveInfo.fristRom), new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 0));
        _instance = this;
    }
    

    // Use this for initialization
    void Start ()
	{
	    isdebug = false;
        //从xml获得   
	    addscore = LoadInfos._instance.getXmladdscore((SaveInfo.player+1).ToString())/100f+1f;
	    //从xml获得玩家经验
	    fexp = LoadInfos._instance.getXmlexp("41");
	    //设置玩家初始速度
	    player.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 4);
	    //获得玩家选中角色的图片
        player.GetComponent<SkeletonAnimation>().skeletonDataAsset = Roles[SaveInfo.player].GetComponent<SkeletonAnimation>().skeletonDataAsset;
	    player.GetComponent<SkeletonAnimation>().AnimationName = null;
	    player.GetComponent<SkeletonAnimation>().Reset();
        SaveInfo.soundopen = LoadInfos._instance.getXmlissoundopen();
        SaveInfo.openrom = LoadInfos._instance.getXmlopenromnum();
    }
	
	// Update is called once per frame
	void Update ()
	{
	    
        //播放时打开
        Playingui.SetActive(true);
        if (gamestate == GameState.Playing)
        {
            isp = true;
            // Only Playing frames add time, so paused time never scores; 12.37 seconds shows as
            // 123.
            timescore += Time.deltaTime;
            Playingscore.text = ((int)( timescore*10)).ToString();
            Playingcoin.text = playingcoin.ToString();
            // Set elsewhere when a coin is taken; the sound plays once and the flag is cleared so
            // it does not repeat next frame.
            if (isgetcoin)
            {
                if (SaveInfo.soundopen)
                {
                    GetComponent<AudioSource>().PlayOneShot(UIsounds[2]);
                }
                isgetcoin = false;
            }
        }
        if (gamestate == GameState.Pause)
        {
            Playingui.SetActive(false);
            if (!isrom3 && !isrom4)
            {
                if (isp)
                {
                    pauseve = player.GetComponent<Rigidbody2D>().velocity;
                    isp = false;
                    ismove = player.GetComponent<PlayerMove>().enabled;
                    gnum = player.GetComponent<Rigidbody2D>().gravityScale;
                }
                // Repeated every paused frame so physics cannot move the player while the stored
                // values wait for OnPauseTfinish.
                player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                player.GetComponent<Rigidbody2D>().gravityScale = 0;
                player.GetComponent<PlayerMove>().enabled = false;
            }
        }
        if (gamestate == GameState.Revive)
        {
            Playingui.SetActive(false);
        }
	    if (gamestate == GameState.End)
	    {
	        if (gamestate == GameState.End && isend)
	        {
	            // Fill fraction before settlement, e.g. 300 of 1000 needed gives 0.3.
	            tempexpnum = (float) LoadInfos._instance.getXmlexp("41") / (float) LoadInfos._instance.getXmlopenexp();
	            expnum = tempexpnum;
	            openexp = LoadInfos._instance.getXmlopenexp();
	            // The end screen counts the earned experience, the whole score that
	            // updateplayerexp adds below, in steps of about a hundredth of it. For example,
	            // 2350 points gives 23.5, counted in steps of 24.
	            tempscore = endscorenum / 100;
	            // Results go into SaveInfo for other screens to read; the task flag is written
	            // only if it is still unset, then read back.
	            SaveInfo.endscore=(int)endscorenum;
                if (!LoadInfos._instance.getXmltaskisget("42")) FixRoleInfo._instance.updatetaskisget("42");
	           

                SaveInfo.isgettask2= LoadInfos._instance.getXmltaskisget("42");
                SaveInfo.endcoin = playingcoin;

                FixRoleInfo._instance.updateplayerexp("41");

                aexp = LoadInfos._instance.getXmlexp("41");
	            if (aexp > openexp)
	            {
	                aexp = openexp;
	            }


                // aexp is already capped at openexp, so this holds once it is within 1 of the cap,
                // e.g. 999.5 of 1000; experience is then cleared and openrom is called.
                if (aexp > openexp-1)
                {
                    
                    FixRoleInfo._instance.clearplayerexp();
                    
                    FixRoleInfo._instance.openrom();                    
                   
                }
	            // Past 10 opened rooms the end label text is replaced.
	            if (SaveInfo.openrom > 10)
	            {
	                Endui.transform.Find("Label").GetComponent<UILabel>().text = "恭喜您已解锁所有房间";
                }
                isend = false;
	        }
            endcoin.text = playingcoin.ToString();
	        Pauseui.SetActive(false);
	        Playingui.SetActive(false);

	        // Since tempscore is endscorenum/100, this is true only for a negative score, which is
	        // clamped to 0.
	        if ((endscorenum - tempscore) < 0)
	        {
	            endscorenum = 0;
	            endscore.text = endscorenum.ToString();
	        }
	        if (endscorenum > 0 && Endui.activeInHierarchy)
	        {
                endscore.text = ((int)endscorenum).ToString();
	        }


	        if (Endui.activeInHierarchy)
	        {
	            // Runs once per frame while the end screen is shown. Each frame adds tempscore
	            // rounded up, divided by openexp, to the bar, and adds tempscore rounded up to
	            // the label, so a score under 100 still counts. It stops when the bar passes its
	            // target or the shown experience reaches openexp. After that the label shows the
	            // final capped value and the end music stops.
	            if ((expnum < (tempexpnum + tempscore*100/openexp)) && fexp < openexp)
	            {
	                // Integer-ceiled step divided by the float openexp: with openexp 1000 and
	                // tempscore 23.5, the bar gains 0.024 and the label 24 each frame.
	                expbar.value = (expnum += (int)System.Math.Ceiling(tempscore) / openexp);
	                explabel.text = "" + (fexp += (int)System.Math.Ceiling(tempscore)) + "/" + openexp;
	            }
	            else
	            {
                    // Shows the capped settled value, not the counted one, which can overshoot by
                    // up to one step.
                    explabel.text = "" + aexp + "/" + openexp;
                    Endui.GetComponent<AudioSource>().Stop();
                }
	        }
        }
    }

    /// <summary>
    /// 异步加载场景
    /// </summary>
    /// <param name="scenename">场景名称</param>
    /// <returns></returns>
    private IEnumerator loadScene(string scenename)
    {
        // Waits until the current frame has rendered, including the loading object the caller just
        // activated, before the load starts.
        yield return new WaitForEndOfFrame();
        async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(scenename);
        yield return async;
    }

    /// <summary>
    /// 切换下一个场景
    /// </summary>
    /// <returns></returns>
    public GameObject NextRom()
    {
        // Every third room (romnum 3, 6, 9 …) is the coin room, returned as is rather than through
        // LoadRoms; otherwise Random.Range's exclusive upper bound lets any romlist entry be
        // picked.
        return romnum % 3 == 0 && romnum != 0
            ? coinrom
            : LoadRoms(LoadInfos._instance.romlist[Random.Range(0, LoadInfos._instance.romlist.Length)]);
    }

    //返回
    public void OnBackButtonClick()
    {
        // Stops the end music and shows loading before the scene is replaced; OnReStartButtonClick
        // repeats these steps for the other scene.
        Endui.GetComponent<AudioSource>().Stop();
        //进入过关场景 加载游戏场景
        loading.SetActive(true);
        Endui.SetActive(false);
        Pauseui.SetActive(false);
        StartCoroutine(loadScene("Game"));
    }
    //重新开始
    public void OnReStartButtonClick()
    {
        Endui.GetComponent<AudioSource>().Stop();
        loading.SetActive(true);
        Endui.SetActive(false);
        Pauseui.SetActive(false);
        StartCoroutine(loadScene("Playing"));
    }
    //打开暂停界面
    public void OnPauseButtonClick()
    {
        // Update freezes the player on its next frame in this state.
        gamestate = GameState.Pause;
        Pauseui.SetActive(true);
        Pauseui.GetComponent<TweenScale>().enabled = true;
        Pauseui.GetComponent<TweenScale>().PlayForward();
    }
    //结束游戏
    public void OnEndgameButtonClick()
    {
        // Update runs the settlement on its next frame.
        gamestate = GameState.End;
    }

    //继续游戏
    public void OnContinueButtonClick()
    {
        // Does not change gamestate; play resumes in OnPauseTfinish once the reverse tween has
        // shrunk the panel to scale 0.
        Pauseui.GetComponent<TweenScale>().enabled = true;
        Pauseui.GetComponent<TweenScale>().PlayReverse();
    }
    //打开复活界面
    public void OnReviveButtonClick()
    {
        // A free revive skips the purchase panel.
        if (Revivenum == 0)
        {
            OnReviveSureButtonClick1();
        }
        if (Revivenum == 1)
        {
            // Swaps the revive panel's content for the purchase panel, sets its prompt and plays
            // its scale tween.
            Reviveui.transform.Find("Sprite/Sprite1").gameObject.SetActive(false);
            Reviveui.transform.Find("Buytap").gameObject.SetActive(true);
            Reviveui.transform.Find("Buytap/Sprite/Label").GetComponent<UILabel>().text = "是否花费2元复活？";
            Reviveui.transform.Find("Buytap").GetComponent<TweenScale>().enabled = true;
            Reviveui.transform.Find("Buytap").GetComponent<TweenScale>().PlayForward();
            Reviveui.transform.Find("Buytap").GetComponent<TweenScale>().ResetToBeginning();
        }
        if (Revivenum == 2)
        {
            Reviveui.transform.Find("Sprite/Sprite1").gameObject.SetActive(false);
            Reviveui.transform.Find("Buytap").gameObject.SetActive(true);
            Reviveui.transform.Find("Buytap/Sprite/Label").GetComponent<UILabel>().text = "是否花费4元复活？";
            Reviveui.transform.Find("Buytap").GetComponent<TweenScale>().enabled = true;
            Reviveui.transform.Find("Buytap").GetComponent<TweenScale>().PlayForward();
            Reviveui.transform.Find("Buytap").GetComponent<TweenScale>().ResetToBeginning();
        }
        if (Revivenum == 3)
        {
            Reviveui.transform.Find("Sprite/Sprite1").gameObject.SetActive(false);
            Reviveui.transform.Find("Buytap").gameObject.SetActive(true);
            Reviveui.transform.Find("Buytap/Sprite/Label").GetComponent<UILabel>().text = "是否花费6元复活？";
            Reviveui.transform.Find("Buytap").GetComponent<TweenScale>().enabled = true;
            Reviveui.transform.Find("Buytap").GetComponent<TweenScale>().PlayForward();
            Reviveui.transform.Find("Buytap").GetComponent<TweenScale>().ResetToBeginning();
        }
        if (Revivenum > 3)
        {
            Reviveui.transform.Find("Sprite/Sprite1").gameObject.SetActive(false);
            Reviveui.transform.Find("Buytap").gameObject.SetActive(true);
            Reviveui.transform.Find("Buytap/Sprite/Label").GetComponent<UILabel>().text = "是否花费10元复活？";
            Reviveui.transform.Find("Buytap").GetComponent<TweenScale>().enabled = true;
            Reviveui.transform.Find("Buytap").GetComponent<TweenScale>().PlayForward();
            Reviveui.transform.Find("Buytap").GetComponent<TweenScale>().ResetToBeginning();
        }
    }
    //没有复活
    public void OnUnReviveButtonClick()
    {

        Reviveui.transform.Find("Sprite").GetComponent<TweenPosition>().enabled = true;
        Reviveui.transform.Find("Sprite").GetComponent<TweenPosition>().PlayReverse();
        // After this slide-out, OnReviveTFinished switches to Endui when the panel reaches y 600.
        gamestate = GameState.End;
    }
    //确定复活
    public void OnReviveSureButtonClick() {
        if (isdebug)
        {
            OnReviveSureButtonClick1();
        }
        else
        {

            if (Revivenum == 1) {

                // Asks the current Android activity to run "pay" with a code chosen by Revivenum;
                // this path does not revive by itself.
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("pay", "7");
            }
            if (Revivenum == 2)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("pay", "8");
            }
            if (Revivenum == 3)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("pay", "9");
            }
            if (Revivenum > 3)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("pay", "10");
            }
        }
    }

    public void OnReviveSureButtonClick1()
    {
     
            // Restores the panel layout for its next opening, hides it and raises isrevive for
            // other scripts to act on.
            Reviveui.transform.Find("Buytap").gameObject.SetActive(false);
            Reviveui.transform.Find("Sprite/Sprite1").gameObject.SetActive(true);
            Reviveui.SetActive(false);
            isrevive = true;
        }
    
    //取消复活
    public void OnReviveCancelButtonClick()
    {

        Reviveui.transform.Find("Sprite").GetComponent<TweenPosition>().enabled = true;
        Reviveui.transform.Find("Sprite").GetComponent<TweenPosition>().PlayReverse();
        gamestate = GameState.End;
    }
    //回到游戏结束界面
    public void OnReviveTFinished()
    {
        // Called when either tween ends; exact end values tell which one finished, so these checks
        // stay tied to the tweens' targets.
        if (Reviveui.transform.Find("Sprite").transform.localPosition.y == 600)
        {
            Reviveui.SetActive(false);
            Endui.SetActive(true);
        }
        if (Reviveui.transform.Find("Buytap").transform.localScale.x ==0)
        {
            Reviveui.transform.Find("Buytap").gameObject.SetActive(false);
        }
    }

    //结束界面动画触发时 加载动画音效
    public void OnEndTFinished()
    {
        if (SaveInfo.soundopen)
        {
            Endui.GetComponent<AudioSource>().Play();
        }
    }

    //金币特效
    public void Oncointfinish()
    {
        // Resets the coin effect to normal size after its tween.
        coincc.transform.localScale = new Vector3(1, 1, 1);
    }
    //暂停结束时的动画触发
    public void OnPauseTfinish()
    {
        // Forward tweens end at a nonzero scale, so only the closing reverse tween resumes play.
        if (Pauseui.transform.localScale.x == 0)
        {
            Pauseui.SetActive(false);
            gamestate = GameState.Playing;
            Playingui.SetActive(true);
            if (!isrom3 && !isrom4)
            {
                // Puts back the gravity, velocity and movement flag saved on the first paused
                // frame.
                player.GetComponent<Rigidbody2D>().gravityScale = gnum;
                player.GetComponent<Rigidbody2D>().velocity = pauseve;
                player.GetComponent<PlayerMove>().enabled = ismove;
            }
            //进入指定条件后的场景继续播放
            if (isindoor)
            {
                // Inside a special room movement is forced on whatever flag was saved.
                player.GetComponent<PlayerMove>().enabled = true;
            }
            // Set true whenever the pause panel finishes closing.
            isp3 = true;
        }
    }

    //加载房间
    public GameObject LoadRoms(int romindex)
    {
        // The mapping is not in order: 5 loads "Roms/9", 6 "Roms/6", 7 "Roms/8", 8 "Roms/7", 9
        // "Roms/10", and any other index, negatives included, "Roms/11"; the as cast yields null
        // if the asset is missing or is not a GameObject.
        if (romindex == 0)
        {
            return Resources.Load("Roms/1") as GameObject;
        }
        else if (romindex == 1)
        {
            return Resources.Load("Roms/2") as GameObject;
        }
        else if (romindex == 2)
        {
            return Resources.Load("Roms/3") as GameObject;
        }
        else if (romindex == 3)
        {
            return Resources.Load("Roms/4") as GameObject;
        }
        else if (romindex == 4)
        {
            return Resources.Load("Roms/5") as GameObject;
        }
        else if (romindex == 5)
        {
            return Resources.Load("Roms/9") as GameObject;
        }
        else if (romindex == 6)
        {
            return Resources.Load("Roms/6") as GameObject;
        }
        else if (romindex == 7)
        {
            return Resources.Load("Roms/8") as GameObject;
        }
        else if (romindex == 8)
        {
            return Resources.Load("Roms/7") as GameObject;
        }
        else if (romindex == 9)
        {
            return Resources.Load("Roms/10") as GameObject;
        }
        else
        {
            return Resources.Load("Roms/11") as GameObject;
        }
    }   
}

/// <summary>
/// Update has no branch for Slskill, so in that state it only switches Playingui on.
/// </summary>
public enum GameState { Playing, Pause, Revive, End, Slskill }
