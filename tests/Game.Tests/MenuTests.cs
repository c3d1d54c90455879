/*
 * Tests the menu scene end to end. Each test writes a save with the GameTest helpers, loads the
 * Game scene and presses Gamemanager handlers through typed host commands. It then checks the save
 * file, the SaveInfo statics and which panels are shown. Menu stamps today's date into the save so
 * no daily reset happens, and Started also marks sign-in as done and presses the start button so
 * the main menu is open. Waits let timed steps finish before the asserts read anything.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The menu scene's own jobs, pressed through Gamemanager's handlers.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void NewDayResetsDailyStateAndStoresToday()
    {
        // Each of the six daily ids is saved as both claimed and collected, twelve changes in all,
        // so the asserts can see the new-day pass set every one back to False.
        var done = new[] { "40", "42", "43", "62", "63", "64" }.SelectMany(id => new[] { (id, "isget", "True"), (id, "geted", "True") });
        Saved(done.Concat(new[] { ("41", "isfirstsign", "False"), ("41", "rolers", "0") }).ToArray());
        // This test calls Saved and Load rather than Menu, so systemtime keeps the default file's
        // value instead of today's and the scene treats the start as a new day.
        Load("Game");
        Assert.Equal(DateTime.Now.DayOfYear, ReadInt("41", "systemtime"));
        Assert.Equal("True", Read("41", "isfirstsign"));
        // The saved 0 spins become 1 for this save, where vip is left as the default file has it.
        Assert.Equal(1, ReadInt("41", "rolers"));
        Assert.Equal("True", Read("41", "task"));
        Assert.Equal("True", Read("41", "online"));
        foreach (var id in new[] { "40", "42", "43", "62", "63", "64" })
            Assert.Equal(("False", "False"), (Read(id, "isget"), Read(id, "geted")));
    }

    [Fact]
    public void NewDayGivesVipTwoSpinsAndTheSameDayResetsNothing()
    {
        Saved(("41", "vip", "True"));
        Load("Game");
        // With vip set, the new day gives 2 spins instead of 1.
        Assert.Equal(2, ReadInt("41", "rolers"));

        // NewProcess clears objects and statics but keeps the data folder, so the save written
        // above carries over to this second start.
        NewProcess();
        // Menu stamps today into systemtime, so these changes must come back untouched: a same-day
        // start resets neither sign-in, claims nor spins.
        Menu(("41", "isfirstsign", "False"), ("40", "isget", "True"), ("41", "rolers", "0"));
        Assert.Equal("False", Read("41", "isfirstsign"));
        Assert.Equal("True", Read("40", "isget"));
        Assert.Equal(0, ReadInt("41", "rolers"));
    }

    [Fact]
    public void StartScreenOpensTheMenuTogglesSoundAndQuitsThroughTheStore()
    {
        var gm = Menu(("41", "isfirstsign", "False"));
        Assert.True(gm.Startui.activeInHierarchy);
        Run("click Gamemanager.OnSoundButtonClick", "wait 0.05");
        Assert.Equal("False", Read("41", "issoundopen"));
        // Turning sound off swaps the start screen's sound sprite and disables the AudioSource on
        // the Gamemanager object; the second click sets the saved flag back to True.
        Assert.Equal("sound2", gm.Startui.transform.Find("sound").GetComponent<UISprite>().spriteName);
        Assert.False(gm.GetComponent<AudioSource>().enabled);
        Run("click Gamemanager.OnSoundButtonClick");
        Assert.Equal("True", Read("41", "issoundopen"));

        Run("click Gamemanager.OnStartBtnClick");
        Assert.True(gm.Mainui.activeInHierarchy);
        Assert.False(gm.Startui.activeInHierarchy);
        Run("click Gamemanager.OnBackfirstButtonClick");
        Assert.True(gm.Startui.activeInHierarchy);
        Assert.False(gm.Mainui.activeInHierarchy);

        Run("click Gamemanager.OnQuitClick");
        Assert.True(gm.Quitpanel.activeInHierarchy);
        // This click goes through Commands.Run directly, and its result is asserted false; the
        // quit shows up as Engine.QuitRequested, which the stub's Application.Quit sets.
        Assert.False(Commands.Run("click Gamemanager.OnQuitpanelSureButtonClcik", new System.IO.StringWriter()));
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void StartOnASignInDayOpensSignInAndTheSettingsDeleteTheSave()
    {
        // No isfirstsign change is written, so the default save's value stands and the start
        // button leads to sign-in instead of the main menu.
        var gm = Menu();
        Run("click Gamemanager.OnStartBtnClick");
        Assert.True(gm.Signinui.activeInHierarchy);
        Assert.False(gm.Mainui.activeInHierarchy);
        // Closing sign-in and going back returns to the start screen before settings are opened.
        Run("click Gamemanager.OnSigninCloseButtonClick", "wait 0.5", "click Gamemanager.OnBackfirstButtonClick");

        Run("click Gamemanager.OnSetingButtonClick");
        Assert.True(gm.Settingui.activeInHierarchy);
        // Cancel is checked by reopening settings afterwards; the delete button then removes
        // Roleinfo.xml, hides settings and shows the start screen.
        Run("click Gamemanager.OnCancelSetingButtonClick", "click Gamemanager.OnSetingButtonClick", "click Gamemanager.OnDelButtonClick");
        Assert.False(System.IO.File.Exists(SavePath));
        Assert.False(gm.Settingui.activeInHierarchy);
        Assert.True(gm.Startui.activeInHierarchy);
    }

    [Fact]
    public void UpgradeTakesCoinsAndRaisesLevelAndBonusUntilCoinsRunShort()
    {
        // One upgrade of role 1 costs 1000 here: 1500 - 1000 leaves 500 coins, usecoin becomes
        // 1000, and the role reaches level 2 with addscore 15.
        var gm = Started(("41", "coin", "1500"));
        Run("click Gamemanager.OnSelectromButtonClick", "click Gamemanager.OnCreatenewroleButtonClick");
        Assert.Equal((2, 15, 500, 1000), (ReadInt("1", "level"), ReadInt("1", "addscore"), ReadInt("41", "coin"), ReadInt("41", "usecoin")));
        Assert.Equal("500", gm.Coinnum.text);
        // The show command prints labels by object path, so this checks the level label on screen
        // as well as the save.
        Assert.Contains("Gamemanager/Selectromui/sroleui/Level: 2", Run("show"));

        // A second upgrade with only 500 coins opens Buytap and leaves the level and coins as they
        // were.
        Run("click Gamemanager.OnCreatenewroleButtonClick");
        Assert.True(Shown(gm.Selectromui, "Buytap"));
        Assert.Equal((2, 500), (ReadInt("1", "level"), ReadInt("41", "coin")));
    }

    [Fact]
    public void UpgradeStopsAtLevelTen()
    {
        // At level 10 the upgrade shows leveltop and takes nothing from the 5000 coins.
        var gm = Started(("41", "coin", "5000"), ("1", "level", "10"));
        Run("click Gamemanager.OnSelectromButtonClick", "click Gamemanager.OnCreatenewroleButtonClick");
        Assert.True(gm.leveltop.activeInHierarchy);
        Assert.Equal((10, 5000), (ReadInt("1", "level"), ReadInt("41", "coin")));
    }

    [Fact]
    public void BrowsingShowsEachRoleAndWrapsToTheEgg()
    {
        Started();
        // One forward step from role 1 reaches role 2, priced at 10; two backward steps from there
        // pass role 1 and wrap to the egg, priced at 3000.
        Run("click Gamemanager.OnSelectromButtonClick", "click Gamemanager.OnForwardButtonClick");
        Assert.Contains("sroleui/Name: 猫中猫", Run("show"));
        Assert.Contains("sroleui/PayCoins: 10", Run("show"));
        Run("click Gamemanager.OnBackwardButtonClick", "click Gamemanager.OnBackwardButtonClick");
        Assert.Contains("sroleui/Name: 宠物蛋", Run("show"));
        Assert.Contains("sroleui/PayCoins: 3000", Run("show"));
    }

    [Fact]
    public void LockedRoleUnlocksForTenThousandCoins()
    {
        var gm = Started(("41", "coin", "12000"));
        // Role 2 is locked in the default save, so the upgrade button opens BuyWaytap with the
        // 10000 coin price instead.
        Run("click Gamemanager.OnSelectromButtonClick", "click Gamemanager.OnForwardButtonClick", "click Gamemanager.OnCreatenewroleButtonClick");
        Assert.True(Shown(gm.Selectromui, "BuyWaytap"));
        Assert.Equal("10000金币", gm.Selectromui.transform.Find("BuyWaytap/Sprite/buy1/Label").GetComponent<UILabel>().text);
        Run("click Gamemanager.OnBuyWayCoinButtonClick");
        // 12000 - 10000 leaves 2000; the purchase unlocks role 2, sets SaveInfo.player to 1 and
        // shows GetReward.
        Assert.Equal(("True", 2000, 10000), (Read("2", "isclock"), ReadInt("41", "coin"), ReadInt("41", "usecoin")));
        Assert.Equal(1, SaveInfo.player);
        Assert.True(Shown(gm.Selectromui, "GetReward"));
    }

    [Fact]
    public void RolesFifteenAndUpCostFifteenThousandAndTooFewCoinsChangeNothing()
    {
        var gm = Started(("41", "coin", "14999"));
        Run("click Gamemanager.OnSelectromButtonClick");
        // Fourteen forward steps from role 1 land on role 15, the first role at the 15000 price.
        for (int i = 0; i < 14; i++) Run("click Gamemanager.OnForwardButtonClick");
        Run("click Gamemanager.OnCreatenewroleButtonClick");
        Assert.Equal("15000金币", gm.Selectromui.transform.Find("BuyWaytap/Sprite/buy1/Label").GetComponent<UILabel>().text);
        // 14999 is one coin short, so role 15 stays locked, every coin stays, and Buytap appears.
        Run("click Gamemanager.OnBuyWayCoinButtonClick");
        Assert.Equal(("False", 14999), (Read("15", "isclock"), ReadInt("41", "coin")));
        Assert.True(Shown(gm.Selectromui, "Buytap"));
    }

    [Fact]
    public void FirstEggIsBoughtForThreeThousandAndHatchesALockedRole()
    {
        var gm = Started(("41", "coin", "3500"));
        // One backward step from role 1 wraps to the egg, id 28; buying it costs 3000 of the 3500
        // coins, leaving 500, and raises the egg's level to 1.
        Run("click Gamemanager.OnSelectromButtonClick", "click Gamemanager.OnBackwardButtonClick", "click Gamemanager.OnCreatenewroleButtonClick");
        Assert.Equal((1, 500, 3000), (ReadInt("28", "level"), ReadInt("41", "coin"), ReadInt("41", "usecoin")));
        Assert.True(Shown(gm.Selectromui, "GetReward1"));
        Run("click Gamemanager.OnBuyeggRewardButtonClick", "click Gamemanager.OnCreatenewroleButtonClick");
        // Range(2, 26) covers ids 2 to 27; exactly one must open, and it must be among roles 2 to
        // 14.
        var unlocked = Enumerable.Range(2, 26).Where(id => Read(id.ToString(), "isclock") == "True").ToList();
        Assert.Single(unlocked);
        Assert.InRange(unlocked[0], 2, 14);
        // Hatching empties the egg back to level 0 and clears firstegg.
        Assert.Equal((0, "False"), (ReadInt("28", "level"), Read("41", "firstegg")));
    }

    [Fact]
    public void AHatchingEggWithEveryRoleOpenPaysCoinsOrASpin()
    {
        // Every role is already open and the egg is at level 1, so hatching has no role left to
        // give.
        Started(Enumerable.Range(2, 26).Select(id => (id.ToString(), "isclock", "True")).Append(("28", "level", "1")).ToArray());
        Run("click Gamemanager.OnSelectromButtonClick", "click Gamemanager.OnBackwardButtonClick", "click Gamemanager.OnCreatenewroleButtonClick");
        int coin = ReadInt("41", "coin"), spins = ReadInt("41", "rolers");
        // Three outcomes pass: coins from 2000 to 2499, coins from 3500 to 3999, or no coins with
        // one spin; the message prints both values when none holds.
        Assert.True(coin >= 2000 && coin < 2500 || coin >= 3500 && coin < 4000 || coin == 0 && spins == 1, coin + " " + spins);
        Assert.Equal(0, ReadInt("28", "level"));
    }

    [Fact]
    public void LaterEggsPayCoinsOrASpinAndTheEleventhHatchesARole()
    {
        // Nine earlier egg buys are saved, so after this one useeggcoin must read 10 and the egg's
        // level 1.
        Started(("28", "level", "2"), ("41", "firstegg", "False"), ("41", "useeggcoin", "9"));
        Run("click Gamemanager.OnSelectromButtonClick", "click Gamemanager.OnBackwardButtonClick", "click Gamemanager.OnCreatenewroleButtonClick");
        int coin = ReadInt("41", "coin"), spins = ReadInt("41", "rolers");
        Assert.True(coin >= 2000 && coin < 2500 || coin >= 3500 && coin < 4000 || coin == 0 && spins == 1, coin + " " + spins);
        Assert.Equal((1, 10), (ReadInt("28", "level"), ReadInt("41", "useeggcoin")));
        // The saved eggp must lie between 7 and 10 inclusive.
        Assert.InRange(ReadInt("41", "eggp"), 7, 10);

        // The prize closes by itself.
        Run("wait 3", "click Gamemanager.OnCreatenewroleButtonClick");
        // Once the prize has closed, the next upgrade click hatches exactly one role and resets
        // both useeggcoin and the egg's level to 0.
        Assert.Single(Enumerable.Range(2, 26), id => Read(id.ToString(), "isclock") == "True");
        Assert.Equal((0, 0), (ReadInt("41", "useeggcoin"), ReadInt("28", "level")));
    }

    [Fact]
    public void TheTutorialWalksItsFourLeadPanelsToItsEnd()
    {
        // The start scene's intro has already cleared firstopen in the save.
        var gm = Started(("41", "firstopen", "False"));
        // SaveInfo.firstopen is still true from NewProcess, so after the delay the room chooser
        // opens the tutorial and keeps Sprite1 hidden.
        Run("click Gamemanager.OnSelectromButtonClick", "wait 1.2");
        Assert.True(gm.leadpanel.activeInHierarchy);
        Assert.False(Shown(gm.Selectromui, "Sprite1"));
        foreach (var next in new[] { gm.leadpanel1, gm.leadpanel2, gm.leadpanel3 })
        {
            Run("click Gamemanager.OnLead1ContinueButtonClick", "wait 0.5");
            Assert.True(next.activeInHierarchy);
        }
        // Three continues walk through leadpanel1 to leadpanel3; only the fourth clears firstopen
        // and shows Sprite1.
        Assert.True(SaveInfo.firstopen);
        Run("click Gamemanager.OnLead1ContinueButtonClick", "wait 0.5");
        Assert.False(SaveInfo.firstopen);
        Assert.True(Shown(gm.Selectromui, "Sprite1"));
    }

    [Fact]
    public void RoomHelpOpensAndClosesByKeysAndBackLeavesTheChooser()
    {
        // Clearing the static before Started opens the room chooser without the tutorial panels
        // that the test above walks through.
        SaveInfo.firstopen = false;
        var gm = Started();
        // After the chooser settles, two UpArrow presses and Return open room help in place of the
        // role selector; RightArrow then Return closes it again.
        Run("click Gamemanager.OnSelectromButtonClick", "wait 1.1", "key UpArrow", "key UpArrow", "key Return");
        Assert.True(gm.Romhelp.activeInHierarchy);
        Assert.False(gm.Selectroleui.activeInHierarchy);
        Run("key RightArrow", "key Return");
        Assert.False(gm.Romhelp.activeInHierarchy);
        Assert.True(gm.Selectroleui.activeInHierarchy);

        Run("click Gamemanager.OnRomBackButtonClick", "wait 1.1");
        Assert.True(gm.Mainui.activeInHierarchy);
        Assert.False(gm.Selectromui.activeInHierarchy);
        // Once the chooser is left, the show listing holds nothing under Selectromui.
        Assert.DoesNotContain("Selectromui", Run("show"));
    }

    [Fact]
    public void ChoosingAnOpenRoomStartsTheRunInIt()
    {
        SaveInfo.firstopen = false;
        // Room 30 is opened in the save; one forward step from the first room selects it, stored
        // as fristRom 1.
        Started(("30", "romisclock", "True"));
        Run("click Gamemanager.OnSelectromButtonClick", "click Gamemanager.OnRomForwardButtonClick");
        Assert.Equal(1, SaveInfo.fristRom);
        // Room 39 is locked, so the code picks one of the open rooms, 29 or 30.
        Run("click Gamemanager.OnRomBackwardButtonClick", "click Gamemanager.OnRomBackwardButtonClick");
        Assert.Contains(SaveInfo.fristRom, new[] { 0, 1 });
        // Starting the run loads the Playing scene, and after the wait GameInfoManager's nextrom
        // is the clone of the room prefab named 2.
        Run("click Gamemanager.OnRomForwardButtonClick", "click Gamemanager.OnRomForwardButtonClick", "click Gamemanager.OnStartButtonClick", "wait 1.1");
        Assert.Equal("Playing", SceneManager.GetActiveScene().name);
        Assert.Equal("2(Clone)", GameInfoManager._instance.nextrom.name);
    }
}
