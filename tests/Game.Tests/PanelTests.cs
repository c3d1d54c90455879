/*
 * Checks the menu panels that pay prizes by clicking their handlers through Run and comparing
 * snapshots of the save counters before and after. Counters and AssertPaid together prove that a
 * prize label was paid into exactly one counter. Other tests check that a reward pays only once,
 * including after NewProcess and Load reopen the menu from the saved file, and that undone tasks
 * lead to their panels instead of paying.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menu's panels that pay out: sign-in, daily tasks, online time, wheel, achievements.</summary>
public class PanelTests : GameTest
{
    /// <summary>
    /// Snapshots the three counters a prize can pay into, in the order coin, eggs, spins;
    /// AssertPaid compares two such snapshots.
    /// </summary>
    private (int coin, int eggs, int spins) Counters() => (ReadInt("41", "coin"), ReadInt("28", "level"), ReadInt("41", "rolers"));

    // The shown "X n" (or "n") was paid into exactly the counter that the prize names.
    private void AssertPaid((int coin, int eggs, int spins) before, string label)
    {
        // Labels come as "X 500" or "500", and both parse to 500. With before at (0,0,0) and now
        // at (500,0,0) the deltas are {500,0,0}: the amount is among them and only one is nonzero,
        // so a prize paid into two counters, or paid a different amount, fails.
        int amount = int.Parse(label.Replace("X ", ""));
        var now = Counters();
        var deltas = new[] { now.coin - before.coin, now.eggs - before.eggs, now.spins - before.spins };
        Assert.Contains(amount, deltas);
        Assert.Equal(1, deltas.Count(d => d != 0));
    }

    [Fact]
    public void SignInPaysTheRouletteCellOnceADay()
    {
        var gm = Menu();
        var before = Counters();
        // The wait of 8 seconds covers the roulette's spin before its result label is read.
        Run("click Gamemanager.OnStartBtnClick", "click Gamemanager.OnSigninSignButtonClick", "wait 8");
        var label = gm.Signinui.transform.Find("Getreward/reward/Label").GetComponent<UILabel>().text;
        AssertPaid(before, label);
        // Signing in marks task 40 done and clears the first-sign flag.
        Assert.Equal(("True", "False"), (Read("40", "isget"), Read("41", "isfirstsign")));

        // Once the prize has closed, the panel closes by itself; opened again, it pays nothing.
        Run("wait 4");
        Assert.False(gm.Signinui.activeInHierarchy);
        Assert.True(gm.Mainui.activeInHierarchy);
        var paid = Counters();
        Run("click Gamemanager.OnSigninButtonClick", "click Gamemanager.OnSigninSignButtonClick");
        // A second sign-in on the same day shows the system tip instead of spinning.
        Assert.True(gm.Systemtap.activeInHierarchy);
        Run("wait 5");
        // Five seconds later nothing has been paid and the panel has closed again.
        Assert.Equal(paid, Counters());
        Assert.False(gm.Signinui.activeInHierarchy);
        Assert.True(gm.Mainui.activeInHierarchy);
    }

    [Fact]
    public void SignInPaysVipTwice()
    {
        var gm = Menu(("41", "vip", "True"));
        var before = Counters();
        Run("click Gamemanager.OnStartBtnClick", "click Gamemanager.OnSigninSignButtonClick", "wait 8");
        var signin = gm.Signinui.transform.Find("Sprite").GetComponent<Signin>();
        var label = gm.Signinui.transform.Find("Getreward/reward/Label").GetComponent<UILabel>().text;
        // The VIP prize label must equal some cell's label doubled: a cell showing 500 must give a
        // prize label of 1000.
        Assert.Contains(label, signin.rewards.Select(r => (int.Parse(r.transform.Find("Label").GetComponent<UILabel>().text) * 2).ToString()));
        AssertPaid(before, label);
    }

    [Fact]
    public void DoneTaskPaysOnceAndAnUndoneTaskLeadsToItsScreen()
    {
        var gm = Started(("40", "isget", "True"), ("43", "isget", "True"));
        Run("click Gamemanager.OnTaskButtonClick", "wait 0.3", "click TaskUI.OnTask1ButtonClick");
        Assert.Equal((100, "True"), (ReadInt("41", "coin"), Read("40", "geted")));
        Run("click TaskUI.OnRewardButtonClick", "click TaskUI.OnTask1ButtonClick", "click TaskUI.OnTask3ButtonClick");
        // OnRewardButtonClick closes the prize popup so later clicks reach the task list; task 1
        // clicked again pays nothing, and task 3 adds 500, so coin goes from 100 to 600.
        Assert.Equal((600, "True"), (ReadInt("41", "coin"), Read("43", "geted")));

        // Task 2 was not seeded as done, so its click pays nothing and switches to the room
        // chooser.
        Run("click TaskUI.OnTask2ButtonClick");
        Assert.Equal(600, ReadInt("41", "coin"));
        Assert.True(gm.Selectromui.activeInHierarchy);
        Assert.False(gm.Taskui.activeInHierarchy);
    }

    [Fact]
    public void UndoneSignInAndWheelTasksOpenTheirPanels()
    {
        var gm = Started();
        Run("click Gamemanager.OnTaskButtonClick", "click TaskUI.OnTask1ButtonClick");
        Assert.True(gm.Signinui.activeInHierarchy);
        Run("click Gamemanager.OnSigninCloseButtonClick", "wait 0.5", "click Gamemanager.OnTaskButtonClick", "click TaskUI.OnTask3ButtonClick");
        Assert.True(gm.LuckyRolerui.activeInHierarchy);
        // Undone tasks only open panels; no coins are paid along the way.
        Assert.Equal(0, ReadInt("41", "coin"));
    }

    [Fact]
    public void OnlineRewardsOpenWithTimeAndPayOnce()
    {
        var gm = Started(("41", "onlinetime", "1000"));
        Run("click Gamemanager.OnOnlineButtonClick", "wait 0.1");
        var online = gm.Onlineui.transform.Find("Sprite").GetComponent<Online>();
        // At 1000 seconds online, rewards 1 and 2 are ready and reward 3 is not.
        Assert.True(online.getrewardbtn1.activeInHierarchy && online.getrewardbtn2.activeInHierarchy);
        Assert.False(online.getrewardbtn3.activeInHierarchy);
        Run("click Online.OnReward2ButtonClick", "click Online.OnGetRewardBtnClick", "click Online.OnReward1ButtonClick");
        // Rewards 62 and 63 together pay 2000 coins, and 64 stays unclaimed.
        Assert.Equal((2000, "True", "True", "False"), (ReadInt("41", "coin"), Read("62", "geted"), Read("63", "geted"), Read("64", "geted")));
        Assert.False(online.getrewardbtn1.activeInHierarchy || online.getrewardbtn2.activeInHierarchy);
        // 1000 seconds is 16 minutes 40 seconds, so the display starts with "00:16:".
        Assert.StartsWith("累计在线：00:16:", online.onlinetime.text);

        // The menu is rebuilt from the saved file, and the two claimed rewards must show as taken
        // with no claim buttons.
        NewProcess();
        Load("Game");
        Run("click Gamemanager.OnStartBtnClick", "click Gamemanager.OnOnlineButtonClick", "wait 0.1");
        online = Gamemanager._instance.Onlineui.transform.Find("Sprite").GetComponent<Online>();
        Assert.True(online.geted1.activeInHierarchy && online.geted2.activeInHierarchy);
        Assert.False(online.getrewardbtn1.activeInHierarchy || online.getrewardbtn2.activeInHierarchy);
    }

    [Fact]
    public void OnlineRewardsWaitForFiveMinutes()
    {
        // 200 seconds is below the five minutes (300 seconds) a reward needs, so the later button
        // shows instead.
        var gm = Started(("41", "onlinetime", "200"));
        Run("click Gamemanager.OnOnlineButtonClick", "wait 0.1");
        var online = gm.Onlineui.transform.Find("Sprite").GetComponent<Online>();
        Assert.False(online.getrewardbtn1.activeInHierarchy);
        Assert.True(online.laterbtn1.activeInHierarchy);
    }

    [Fact]
    public void WheelSpinsForAFreeSpinThenForCoinsAndPaysItsSector()
    {
        var gm = Started(("41", "rolers", "1"), ("41", "coin", "3000"));
        Run("click Gamemanager.OnLuckyRolerButtonClick", "click Gamemanager.OnLuckyRolerFreeButtonClick");
        // The free spin uses the one seeded spin and marks task 43 done.
        Assert.Equal((0, "True"), (ReadInt("41", "rolers"), Read("43", "isget")));
        var before = Counters();
        Run("wait 8");
        var wheel = gm.LuckyRolerui.transform.Find("Roler").GetComponent<RolerStart>();
        AssertPaid(before, wheel.icon.transform.Find("Label").GetComponent<UILabel>().text);

        // The prize closes by itself; the next spin costs coins.
        Run("wait 1");
        // The save is rewritten so coin is back at 3000 whatever the first spin paid, with today's
        // day of year as systemtime and the first-sign flag off; the next spin then costs exactly
        // 3000, leaving 0 coins and usecoin at 3000.
        Saved(("41", "systemtime", DateTime.Now.DayOfYear.ToString()), ("41", "isfirstsign", "False"), ("41", "coin", "3000"), ("43", "isget", "True"));
        Run("click Gamemanager.OnLuckyRolerFreeButtonClick");
        Assert.Equal((0, 3000, "True"), (ReadInt("41", "coin"), ReadInt("41", "usecoin"), Read("43", "isget")));
        before = Counters();
        Run("wait 8");
        AssertPaid(before, wheel.icon.transform.Find("Label").GetComponent<UILabel>().text);
    }

    [Fact]
    public void WheelWithoutSpinsOrCoinsOffersTheStore()
    {
        var gm = Started(("41", "coin", "2999"));
        Run("click Gamemanager.OnLuckyRolerButtonClick", "click Gamemanager.OnLuckyRolerFreeButtonClick", "wait 6");
        // 2999 coins is one short of the 3000 a spin costs, so Buytap1 shows, the coins are
        // untouched and task 43 stays undone.
        Assert.True(gm.LuckyRolerui.transform.Find("Buytap1").gameObject.activeInHierarchy);
        Assert.Equal((2999, "False"), (ReadInt("41", "coin"), Read("43", "isget")));
    }

    [Fact]
    public void AchievementsPayOnceWhenReached()
    {
        // Rooms 29 to 32 open, roles 2 and 3 unlocked and usecoin at 5000 satisfy achievement 44
        // but not 45, so only 1000 coins are paid.
        var open = Enumerable.Range(29, 4).Select(id => (id.ToString(), "romisclock", "True"));
        var roles = new[] { ("2", "isclock", "True"), ("3", "isclock", "True"), ("41", "usecoin", "5000") };
        Started(open.Concat(roles).ToArray());
        Run("click Gamemanager.OnAchievementButtonClick", "wait 0.3", "click Getach.Onach1BtnClick", "click Getach.Onach2BtnClick");
        Assert.Equal((1000, "True", "False"), (ReadInt("41", "coin"), Read("44", "geted"), Read("45", "geted")));
        // A claimed achievement's button no longer answers.
        Run("click Getach.OnRewardButtonClick", "wait 0.3");
        // Typed returns the reply to a command; a claimed achievement's click is refused with "no
        // button for".
        Assert.Contains("no button for Getach.Onach1BtnClick", Typed("click Getach.Onach1BtnClick"));
        Assert.Equal(1000, ReadInt("41", "coin"));
        Assert.Equal("已领取", Script<Getach>().taps[0].GetComponent<UISprite>().spriteName);

        // RightArrow moves to the next tab each time; claims 52 and 56 raise coin from 1000 to
        // 3000, while 53 and 57 are not reached.
        Run("key RightArrow", "click GetachB.Onach1BtnClick", "click GetachB.Onach2BtnClick", "key RightArrow", "click GetachR.Onach1BtnClick", "click GetachR.Onach2BtnClick");
        Assert.Equal((3000, "True", "True"), (ReadInt("41", "coin"), Read("52", "geted"), Read("56", "geted")));
        Assert.Equal(("False", "False"), (Read("53", "geted"), Read("57", "geted")));
        // Each claimed row goes to its list's bottom and the rows below it move up one, on the
        // claim and again when the menu opens on the save.
        Assert.Equal(new[] { (-826f, 0f), (-358f, 0f), (-592f, 0f) }, ClaimedRows());
        // Reopening the menu on the save must lay out the rows in the same positions.
        Load("Game");
        Run("click Gamemanager.OnAchievementButtonClick", "wait 0.3");
        Assert.Equal(new[] { (-826f, 0f), (-358f, 0f), (-592f, 0f) }, ClaimedRows());
    }

    /// <summary>
    /// For each of the three achievement lists, gives the y of the rows holding the first two taps:
    /// the claimed first row sits at its list's bottom and the second row has moved up to 0.
    /// </summary>
    private static (float, float)[] ClaimedRows() => new[] { Script<Getach>().taps, Script<GetachB>().taps, Script<GetachR>().taps }
        .Select(taps => (taps[0].transform.parent.localPosition.y, taps[1].transform.parent.localPosition.y)).ToArray();

    [Fact]
    public void AchievementTabsSwitchWithTheArrowKeys()
    {
        Started();
        Run("click Gamemanager.OnAchievementButtonClick", "wait 0.3");
        var ach = Script<Achievementui>();
        Assert.True(ach.Romli.activeInHierarchy);
        Run("key RightArrow");
        Assert.True(ach.Buyli.activeInHierarchy);
        Assert.False(ach.Romli.activeInHierarchy);
        // Two LeftArrow presses from Buyli pass Romli and land on Roleli.
        Run("key LeftArrow", "key LeftArrow");
        Assert.True(ach.Roleli.activeInHierarchy);
    }
}
