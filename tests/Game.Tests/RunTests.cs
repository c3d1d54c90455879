/*
 * Shared helpers for the run scene, and tests of its scene-wide behavior. RunTests opens the
 * "Playing" scene with optional save entries, finds the player by name, and builds rooms whose
 * parts sit under a child "rom". A contact reaches a trigger as an OnTriggerEnter2D message
 * carrying a BoxCollider2D, and time passes through Engine.Run. RunSceneTests uses these helpers
 * to check a run's start, room spawning, doors, coins, pause, death and revive. It also checks the
 * end screen, reading saved values back with Read and ReadInt.
 */
using System;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The run scene. The room prefabs are blank, so each test builds the few objects that a
/// trigger's script looks up, and sends it the player's collider as Unity's physics would.</summary>
public class RunTests : GameTest
{
    /// <summary>
    /// Each save tuple is (entry, field, value), as in ("41", "coin", "5"). The scene's
    /// GameInfoManager singleton is returned once the scene is open.
    /// </summary>
    protected GameInfoManager Run(params (string, string, string)[] save)
    {
        Open("Playing", save);
        return GameInfoManager._instance;
    }

    /// <summary>
    /// Found by name on every access, so after a restart these getters see the new scene's player.
    /// </summary>
    protected static GameObject Player => GameObject.Find("Player");

    protected static Rigidbody2D Body => Player.GetComponent<Rigidbody2D>();

    protected static string Animation => Player.GetComponent<SkeletonAnimation>().AnimationName;

    // What the ground does when the player lands on it: the fall stops.
    protected static void Land(float y = 0)
    {
        // Gravity 0 with y velocity 0 holds the player at y, and x velocity is kept so a running
        // player keeps running.
        Body.gravityScale = 0;
        Body.velocity = new Vector2(Body.velocity.x, 0);
        Player.transform.position = new Vector3(Player.transform.position.x, y, 0);
    }

    /// <summary>
    /// Replaces the player's skeleton asset with one that carries only a name. Tests use it to pick
    /// the role that coin payouts and the cask room's sizing depend on.
    /// </summary>
    protected static void Skeleton(string name)
        => Player.GetComponent<SkeletonAnimation>().skeletonDataAsset = new SkeletonDataAsset { name = name };

    /// <summary>A room: its root, tagged with the room's number, holding "rom".</summary>
    protected static GameObject Room(string tag, float x = 0)
    {
        // Named "Room" plus the tag, so a test can look it up by name, as the passed-room check
        // does with "Room1".
        var root = new GameObject("Room" + tag) { tag = tag };
        root.transform.position = new Vector3(x, 0, 0);
        root.transform.Find("rom");
        return root;
    }

    /// <summary>A script on the room's "rom", or on an object under it.</summary>
    protected static T Part<T>(GameObject room, string path = null) where T : Component
        => room.transform.Find(path == null ? "rom" : "rom/" + path).GetComponent<T>();

    /// <summary>An obstacle in a room of its own, which it removes; the revive point is at (50, 2).</summary>
    protected static HitPlayer Obstacle(string tag = "2")
    {
        // The hit's Startpoint is its own room. A player revived here stands at (50, 2.5).
        var room = Room("2");
        var hit = Part<HitPlayer>(room, "hit");
        hit.tag = tag;
        hit.Startpoint = room;
        hit.RevivePoint.transform.position = new Vector3(50, 2, 0);
        return hit;
    }

    protected static GameObject Rom(GameObject room) => room.transform.Find("rom").gameObject;

    /// <summary>
    /// who defaults to the player. Passing another object sends that object's collider instead,
    /// such as the car's wheel or a stray object.
    /// </summary>
    protected static void Enter(Component trigger, GameObject who = null)
        => trigger.gameObject.SendMessage("OnTriggerEnter2D", (who ?? Player).GetComponent<BoxCollider2D>());

    protected static void Frames(float seconds) => Engine.Run(seconds);
}

public class RunSceneTests : RunTests
{
    [Fact]
    public void RunStartsInTheChosenRoomWithTheRoleAndCountsScore()
    {
        // fristRom 1 makes the first room "2(Clone)", and player 2 loads the "SXJ" skeleton. The
        // saved addscore of 30 reads back as 1.3.
        SaveInfo.fristRom = 1;
        SaveInfo.player = 2;
        var info = Run(("3", "isclock", "True"), ("3", "addscore", "30"));
        Assert.Equal("2(Clone)", info.nextrom.name);
        Assert.Equal(1.3f, info.addscore, 4);
        Assert.Equal("SXJ", Player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name);
        // Running stays off until the player has landed.
        Assert.False(Player.GetComponent<PlayerMove>().enabled);

        Land(0.5f);
        Frames(1);
        Assert.True(Player.GetComponent<PlayerMove>().enabled);
        Assert.Equal("RUN", Animation);
        // Running moves at 4 on x. After a second the player is past 3.5 and the score reads 10.
        Assert.Equal(4, Body.velocity.x);
        Assert.True(Player.transform.position.x > 3.5f);
        Assert.True(GameObject.Find("Main Camera").GetComponent<FollowTarage>().enabled);
        // The camera follows on x, a frame behind the player.
        Assert.InRange(Player.transform.position.x - GameObject.Find("Main Camera").transform.position.x, 0, 0.1f);
        Assert.Equal("10", info.Playingscore.text);

        // Off a ledge, gravity pulls the running player down.
        Body.gravityScale = 2;
        // Half a second at gravity 2 gives a fall faster than 5.
        Frames(0.5f);
        Assert.True(Body.velocity.y < -5);
    }

    [Fact]
    public void EntryTriggerSpawnsTheNextRoomWithTheCoinRoomEveryThird()
    {
        var info = Run();
        var room = Room("10");
        var entry = Part<TriggerEnterRom10>(room, "enter");
        // The end point at x 30 is where the spawned room is placed.
        entry.endp.transform.position = new Vector3(30, 0, 0);
        Frames(0.1f);
        Enter(entry);
        // Entry counts romnum to 2 and spawns "1(Clone)" at the end point's x of 30.
        Assert.Equal(2, info.romnum);
        Assert.Equal("1(Clone)", entry.door.enter.name);
        Assert.Equal(30, entry.door.enter.transform.position.x);

        // With romnum at 3, the next entry spawns the coin room and counts on to 4.
        info.romnum = 3;
        var third = Part<TriggerEnterRom10>(Room("10"), "enter");
        Frames(0.1f);
        Enter(third);
        Assert.Equal("coinrom(Clone)", third.door.enter.name);
        Assert.Equal(4, info.romnum);
    }

    [Fact]
    public void DoorStandsThePlayerTurnsTheCameraAndPassedRoomsGo()
    {
        Run();
        var door = Part<DoorTrigger>(Room("2"), "door");
        // The next room sits at x 40 with its background at y 6, the height the camera takes after
        // the door.
        door.enter = Room("3", 40);
        door.enter.transform.Find("rom/bg").position = new Vector3(40, 6, 0);
        Land();
        Frames(0.1f);
        Enter(door);
        Assert.False(Player.GetComponent<PlayerMove>().enabled);
        Assert.Equal("STAND", Animation);
        // Within 1.1 s of the door's stop, the camera is at y 6 and running has resumed.
        Frames(1.1f);
        Assert.Equal(6, GameObject.Find("Main Camera").transform.position.y);
        Assert.True(Player.GetComponent<PlayerMove>().enabled);
        Assert.Equal("RUN", Animation);
        Assert.InRange(Player.transform.position.x - GameObject.Find("Main Camera").transform.position.x, 0, 0.1f);

        // Anything else that runs into the door keeps its tag and leaves the player running.
        var bee = new GameObject("bee");
        // The bee carries no tag, so the door leaves it untagged and the player keeps running.
        Enter(door, bee);
        Assert.Equal(("Untagged", true), (bee.tag, Player.GetComponent<PlayerMove>().enabled));

        var passed = Room("1");
        // A room marked isdes is still there after 11 s and gone by 12.1 s.
        passed.GetComponent<DestoryItself>().isdes = true;
        Frames(11);
        Assert.NotNull(GameObject.Find("Room1"));
        Frames(1.1f);
        Assert.Null(GameObject.Find("Room1"));
    }

    [Fact]
    public void CoinsPayByPetAndShowOnTheHud()
    {
        var info = Run();
        Land();
        var coin = Part<coinDes>(Room("2", 1), "coin");
        Frames(0.1f);
        // The body and the wheel both touch the coin: it pays once.
        Enter(coin);
        // Two contacts on the same coin still pay 10 once, and the coin removes itself.
        Enter(coin);
        Frames(1);
        Assert.Equal(10, info.playingcoin);
        Assert.Equal("10", info.Playingcoin.text);
        Assert.Null(GameObject.Find("coin"));

        var gold = Part<coinDes>(Room("2"), "coin");
        var silver = Part<coinDes>(Room("2"), "coin");
        Frames(0.1f);
        Skeleton("ZZCQG");
        Enter(gold);
        Skeleton("YPL");
        Enter(silver);
        // The two coins under ZZCQG and YPL add 60 together, more than two plain coins at 10 each.
        Assert.Equal(70, info.playingcoin);
    }

    [Fact]
    public void MagnetPetPullsNearCoinsAndCoinsMoveAndSpread()
    {
        Run();
        Land();
        Skeleton("CTPX");
        var near = Part<coinDes>(Room("2"), "coin").transform;
        var far = Part<coinDes>(Room("2"), "coin").transform;
        near.position = new Vector3(2, 2, 0);
        far.position = new Vector3(9, 2, 0);
        var rolling = Part<CoinsMove>(Room("2", 20), "coins").transform;
        var spread = Part<RandemCoin>(Room("2"), "set");
        foreach (var c in spread.coins) c.SetActive(false);
        Frames(0.5f);
        // Under the CTPX skeleton, the coin at (2, 2) is pulled below y 1 while the one at (9, 2)
        // stays put.
        Assert.True(near.position.y < 1);
        Assert.Equal(2, far.position.y);
        // CoinsMove carries its coins 0.75 from x 20 in half a second, 1.5 units a second.
        Assert.Equal(20.75f, rolling.position.x, 2);
        // After all the coins are switched off, RandemCoin turns exactly one of the first five
        // back on.
        Assert.Single(spread.coins.Take(5), c => c.activeInHierarchy);
    }

    [Fact]
    public void PauseFreezesThePlayerAndContinueRestoresIt()
    {
        var info = Run();
        Land();
        Frames(0.5f);
        Run("click GameInfoManager.OnPauseButtonClick");
        // Pausing zeroes x velocity and gravity and stops running. Neither x nor the score changes
        // over the next second.
        Assert.Equal((0f, 0f, false), (Body.velocity.x, Body.gravityScale, Player.GetComponent<PlayerMove>().enabled));
        var x = Player.transform.position.x;
        string score = info.Playingscore.text;
        Frames(1);
        Assert.Equal(x, Player.transform.position.x);
        Assert.Equal(score, info.Playingscore.text);

        // Half a second after continuing, the game is Playing again at 4 on x with the pause
        // screen hidden.
        Run("click GameInfoManager.OnContinueButtonClick", "wait 0.5");
        Assert.Equal(GameState.Playing, info.gamestate);
        Assert.True(Player.GetComponent<PlayerMove>().enabled);
        Assert.Equal(4, Body.velocity.x);
        Assert.False(info.Pauseui.activeInHierarchy);
    }

    [Fact]
    public void PauseKeysContinueAndEndTheRunOnTheEndScreenWhoseBackLoadsTheMenu()
    {
        var info = Run(("41", "coin", "5"));
        Land();
        Frames(0.5f);
        // On the pause menu, Return alone continues. LeftArrow then Return ends the run.
        Run("click GameInfoManager.OnPauseButtonClick", "wait 0.3", "key Return", "wait 0.5");
        Assert.Equal(GameState.Playing, info.gamestate);
        info.playingcoin = 30;
        Run("click GameInfoManager.OnPauseButtonClick", "wait 0.3", "key LeftArrow", "key Return", "wait 0.1");
        Assert.Equal(GameState.End, info.gamestate);
        Assert.True(info.Endui.activeInHierarchy);
        // The end screen shows the 30 coins earned, and the saved 5 becomes 35.
        Assert.Contains("GameControler/Endui/endcoin: 30", Run("show"));
        Assert.Equal(35, ReadInt("41", "coin"));

        // Back, while the menu loads behind the loader's hint and spin.
        Run("key Return", "wait 0.5");
        // Return on the end screen shows the loader, whose tips label begins with the prefix
        // checked below and whose icon has turned.
        Assert.True(info.loading.activeInHierarchy);
        Assert.StartsWith("温馨提示：", info.loading.transform.Find("tips").GetComponent<UILabel>().text);
        Assert.NotEqual(0, info.loading.transform.Find("icon").eulerAngles.z);
        // After another 0.6 s the menu scene "Game" is active.
        Run("wait 0.6");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void HitKillsThePlayerAndTheFirstReviveIsFree()
    {
        var info = Run();
        Land();
        var hit = Obstacle();
        Frames(1);
        Enter(hit);
        // The hit sets Revive and stops the player. Two seconds later the revive screen is up with
        // an end score of 11.
        Assert.Equal(GameState.Revive, info.gamestate);
        Assert.Equal(0, Body.velocity.x);
        Frames(2);
        Assert.True(info.Reviveui.activeInHierarchy);
        Assert.Equal(11, info.endscorenum, 0);

        // The first revive costs nothing: the player stands at (50, 2.5) with Revivenum 1 and
        // runs. The game is Playing with gravity 2 after 2.1 s.
        Run("click GameInfoManager.OnReviveButtonClick");
        Assert.Equal((50f, 2.5f), (Player.transform.position.x, Player.transform.position.y));
        Assert.Equal(1, info.Revivenum);
        Assert.Equal("RUN", Animation);
        Frames(2.1f);
        Assert.Equal(GameState.Playing, info.gamestate);
        Assert.Equal(2, Body.gravityScale);
    }

    [Fact]
    public void SecondReviveIsPaidThroughTheStore()
    {
        var info = Run();
        Land();
        // With one revive used, the next one goes through the paid prompt.
        info.Revivenum = 1;
        var hit = Obstacle();
        Frames(0.1f);
        Enter(hit);
        Frames(2);
        Run("click GameInfoManager.OnReviveButtonClick");
        Assert.Equal("是否花费2元复活？", info.Reviveui.transform.Find("Buytap/Sprite/Label").GetComponent<UILabel>().text);
        // Confirming records the single payment "7", and the game stays in Revive until the
        // SbyPort object gets successPay.
        Run("click GameInfoManager.OnReviveSureButtonClick", "wait 3");
        Assert.Equal(new[] { "7" }, Engine.Payments);
        Assert.Equal(GameState.Revive, info.gamestate);

        Object("SbyPort").SendMessage("successPay", "");
        Frames(2.1f);
        Assert.Equal(GameState.Playing, info.gamestate);
        Assert.Equal(50, Player.transform.position.x);
    }

    private GameInfoManager Died(params (string, string, string)[] save) => Die(Run(save));

    /// <summary>
    /// Coins are set to 30 after the hit, so the end screen counts those; the 2 s wait lets the
    /// revive screen come up.
    /// </summary>
    private static GameInfoManager Die(GameInfoManager info)
    {
        Land();
        var hit = Obstacle();
        Frames(1);
        Enter(hit);
        info.playingcoin = 30;
        Frames(2);
        return info;
    }

    [Fact]
    public void EndingTheRunSavesCoinsExpAndTheTaskOnce()
    {
        var info = Died(("41", "coin", "5"));
        // A longer run's score, whose experience counts up on the end screen for about two seconds.
        info.endscorenum = 990;
        // Not reviving saves 5+30=35 coins, exp 990 from the score, and isget True in entry 42,
        // while entry 30's romisclock reads False.
        var sound = info.Endui.GetComponent<AudioSource>();
        Run("click GameInfoManager.OnUnReviveButtonClick", "wait 1");
        Assert.Equal((35, 990, "True"), (ReadInt("41", "coin"), ReadInt("41", "exp"), Read("42", "isget")));
        Assert.Equal("False", Read("30", "romisclock"));
        Assert.True(info.Endui.activeInHierarchy);
        // With sound on, the end screen has grown in and plays its sound until the count ends.
        Assert.Equal((1f, true), (info.Endui.transform.localScale.x, Engine.Playing(sound)));
        // Another 1.5 s finishes the count at "990/1000" and stops the sound.
        Run("wait 1.5");
        Assert.Equal(("990/1000", false), (info.explabel.text, Engine.Playing(sound)));

        // The menu's sound switch turns it off for the next run.
        FixRoleInfo._instance.updatesoundopen();
        // Restarting builds a new GameInfoManager, so the singleton differs from info.
        Run("click GameInfoManager.OnReStartButtonClick", "wait 1.1");
        Assert.NotSame(info, GameInfoManager._instance);
        // The second run's revive is a paid one, whose prompt cancels to the end.
        Die(GameInfoManager._instance).Revivenum = 1;
        // 65 is the earlier 35 plus this run's 30, and isget stays True. The sound switched off in
        // the menu stays off.
        Run("click GameInfoManager.OnReviveButtonClick", "click GameInfoManager.OnReviveCancelButtonClick", "wait 1");
        Assert.Equal((65, "True"), (ReadInt("41", "coin"), Read("42", "isget")));
        Assert.False(Engine.Playing(GameInfoManager._instance.Endui.GetComponent<AudioSource>()));
        // A short run's score, under 100, still counts up to the capped experience.
        Assert.Equal("1000/1000", GameInfoManager._instance.explabel.text);
        // Back loads the menu scene "Game" within 1.1 s.
        Run("click GameInfoManager.OnBackButtonClick", "wait 1.1");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ReachingTheRoomsExpOpensTheNextRoom()
    {
        Died(("41", "exp", "995"));
        // 995 exp plus this run's score reaches the room's exp. The saved exp goes back to 0,
        // while romisclock reads True for entry 30 and False for entry 31.
        Run("click GameInfoManager.OnUnReviveButtonClick", "wait 0.5");
        Assert.Equal((0, "True", "False"), (ReadInt("41", "exp"), Read("30", "romisclock"), Read("31", "romisclock")));
    }
}
