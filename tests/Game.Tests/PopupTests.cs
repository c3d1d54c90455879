/*
 * Checks the menu's passive behaviour: red dots shown from save flags, panels that tween open to
 * full scale and hide once shrunk, popups and confirm panels that close themselves on a timer, and
 * the lock and experience display on the role and room lists. Tests seed the save, wait for tweens
 * and timers with Run, then assert on active states, scales, labels and sprite counts.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Popups that tweens open and close, panels that close themselves, menu dressing.</summary>
public class PopupTests : GameTest
{
    [Fact]
    public void RedDotsFollowTheSaveAndAPanelHidesOnceItsTweenShrinksItToNothing()
    {
        var open = Enumerable.Range(29, 4).Select(id => (id.ToString(), "romisclock", "True"));
        // Open rooms and one spin give the achievement and wheel panels something to claim; the
        // sign dot is on because the first-sign flag is not cleared, and with no online time the
        // online dot stays off.
        var gm = Menu(open.Append(("41", "rolers", "1")).ToArray());
        var finish = gm.GetComponent<TweenFinish>();
        Run("wait 0.1");
        Assert.True(finish.achRed.activeInHierarchy && finish.LuckRed.activeInHierarchy && finish.SignRed.activeInHierarchy);
        Assert.False(finish.OnlineRed.activeInHierarchy);

        Run("click Gamemanager.OnStartBtnClick", "click Gamemanager.OnSigninCloseButtonClick", "wait 0.5", "click Gamemanager.OnStoreButtonClick", "wait 0.5");
        Assert.True(gm.Storeui.activeInHierarchy);
        // A scale of 1 means the opening tween has finished growing the store.
        Assert.Equal(1, gm.Storeui.transform.localScale.x);
        Run("click Gamemanager.OnStoreCloseButtonClick", "wait 0.5");
        // Once the closing tween has shrunk it to nothing, the store is deactivated and the main
        // menu is shown again.
        Assert.False(gm.Storeui.activeInHierarchy);
        Assert.True(gm.Mainui.activeInHierarchy);
    }

    [Fact]
    public void RedDotsStayOffWhenNothingWaits()
    {
        // With the first-sign flag off and nothing else seeded, none of the three dots has a
        // reason to show.
        var gm = Menu(("41", "isfirstsign", "False"));
        Run("wait 0.1");
        var finish = gm.GetComponent<TweenFinish>();
        Assert.False(finish.achRed.activeInHierarchy || finish.LuckRed.activeInHierarchy || finish.SignRed.activeInHierarchy);
    }

    [Fact]
    public void RewardPopupClosesItselfAfterTwoSecondsAndGivesTheCursorBack()
    {
        var gm = Started(("40", "isget", "True"), ("43", "isget", "True"));
        Run("click Gamemanager.OnTaskButtonClick", "wait 0.3", "key Return", "wait 1.5");
        var reward = gm.Taskui.transform.Find("reward").gameObject;
        Assert.True(reward.activeInHierarchy);
        // While the prize is up, Sprite1 is hidden so the cursor cannot act on the task list.
        Assert.False(Shown(gm.Taskui, "Sprite1"));
        Run("wait 1.5");
        Assert.False(reward.activeInHierarchy);
        Assert.True(Shown(gm.Taskui, "Sprite1") && Shown(gm.Taskui, "Close_btn"));
        // The claimed task went to the bottom; the cursor's first slot is the wheel task now.
        Run("key Return");
        // The wheel task adds 500 to the 100 already claimed, giving 600.
        Assert.Equal((600, "True"), (ReadInt("41", "coin"), Read("43", "geted")));
    }

    [Fact]
    public void ConfirmPanelsAndVipPanelCloseThemselves()
    {
        var gm = Started(("41", "coin", "5000"), ("1", "level", "10"), ("41", "vip", "True"));
        // The level prompt opens, closes itself within about 1.5 seconds and gives back the
        // chooser's close button.
        Run("click Gamemanager.OnSelectromButtonClick", "click Gamemanager.OnCreatenewroleButtonClick", "wait 0.5");
        Assert.True(gm.leveltop.activeInHierarchy);
        Run("wait 1.5");
        Assert.False(gm.leveltop.activeInHierarchy);
        Assert.True(Shown(gm.Selectromui, "Close_btn"));

        // With vip set, the VIP panel opens and then closes itself, returning to the main menu.
        Run("click Gamemanager.OnRomBackButtonClick", "wait 1.1", "click Gamemanager.OnVIPButtonClick", "wait 1");
        Assert.True(gm.VIPui.activeInHierarchy);
        Run("wait 1.5");
        Assert.False(gm.VIPui.activeInHierarchy);
        Assert.True(gm.Mainui.activeInHierarchy);
    }

    [Fact]
    public void RoleAndRoomListsShowLocksAndTheRoomExperienceBar()
    {
        var gm = Menu(("41", "exp", "500"), ("3", "isclock", "True"));
        Run("wait 0.1");
        // With role 3 seeded unlocked, the first and third of the first four roles show no lock.
        Assert.Equal(new[] { false, true, false, true }, gm.role.Take(4).Select(r => r.GetComponent<LoopMove>().clock.activeInHierarchy));
        var rooms = gm.rom.Select(r => r.GetComponent<RomExpnumber>()).ToArray();
        Assert.False(rooms.Single(r => r.index == 29).GetComponent<LoopMove>().clock.activeInHierarchy);
        var next = rooms.Single(r => r.index == 30);
        Assert.True(next.GetComponent<LoopMove>().clock.activeInHierarchy);
        // 500 experience of room 30's 1000 gives a bar scale of 0.5; the seven sprites are three
        // digits for 500 plus four for 1000.
        Assert.Equal(0.5f, next.Expbar1.transform.localScale.x);
        // Digit sprites: 500 of 1000.
        Assert.Equal(7, Engine.Objects().Count(o => o.obj.transform.parent == next.pscore.transform));
    }

    [Fact]
    public void StoreMirrorsTheCoinsAndTheLoaderShowsAHintAndSpins()
    {
        var gm = Started(("41", "coin", "1234"));
        Run("click Gamemanager.OnStoreButtonClick");
        // The store's coin label mirrors the coin value in the save.
        Assert.Equal("1234", gm.Storeui.transform.Find("CoinNumber").GetComponent<UILabel>().text);

        // The loader shows while the run scene loads.
        Run("click Gamemanager.OnStoreCloseButtonClick", "wait 0.3", "click Gamemanager.OnSelectromButtonClick", "click Gamemanager.OnStartButtonClick", "wait 0.5");
        // The loader must be showing while the run scene loads; half a second at 180 degrees a
        // second turns the icon back from 360 to about 270, and the range allows a little more
        // turning.
        Assert.True(gm.loading.activeInHierarchy);
        Assert.StartsWith("温馨提示：", gm.loading.transform.Find("tips").GetComponent<UILabel>().text);
        // The icon turns back by 180 degrees a second, about half a turn so far.
        Assert.InRange(gm.loading.transform.Find("icon").eulerAngles.z, 265, 270);
    }
}
