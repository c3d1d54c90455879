/*
 * Drives the menu with arrow-key and Return commands sent through Run, then checks which panel
 * opened, how far a list scrolled and what the save holds. Each test seeds a save, moves a panel's
 * cursor with a fixed count of key presses and asserts on panel visibility, list offsets and save
 * entries read by id and key. The waits between keys let open and close tweens finish, so the next
 * key reaches the panel that is meant to have the cursor.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The remote: arrow keys move a panel's cursor over its buttons, Return clicks.</summary>
public class NavigationTests : GameTest
{
    [Fact]
    public void KeysOpenTheTaskPanelAndClaimADoneTask()
    {
        var gm = Started(("40", "isget", "True"));
        // One LeftArrow from the starting slot lands on the task button, and the wait lets the
        // task panel finish opening before the next Return is sent to it.
        Run("key LeftArrow", "key Return", "wait 0.3");
        Assert.True(gm.Taskui.activeInHierarchy);
        Assert.False(gm.Mainui.activeInHierarchy);
        Run("key Return");
        // Task 40 was seeded as done, so Return on the first task slot claims it: coin goes from 0
        // to 100 and its geted flag turns True.
        Assert.Equal((100, "True"), (ReadInt("41", "coin"), Read("40", "geted")));
    }

    [Fact]
    public void MovingPastTheEndOfARowWrapsToTheNextRow()
    {
        var gm = Started();
        // Four LeftArrow presses run past the end of the first row, so Return opens the wheel
        // panel and not a button on the first row.
        Run("key LeftArrow", "key LeftArrow", "key LeftArrow", "key LeftArrow", "key Return");
        Assert.True(gm.LuckyRolerui.activeInHierarchy);
    }

    [Fact]
    public void RoomChooserArrowsBrowseRolesOnTheRoleRowAndRoomsOnTheRoomRow()
    {
        SaveInfo.firstopen = false;
        // Room 30 is seeded unlocked so that there is a second room for the cursor to reach on the
        // room row.
        var gm = Started(("30", "romisclock", "True"));
        Run("click Gamemanager.OnSelectromButtonClick", "wait 1.1", "key RightArrow");
        Assert.Contains("sroleui/Name: 猫中猫", Run("show"));
        // RightArrow on the role row changes only the role shown, and the chosen room index stays
        // 0.
        Assert.Equal(0, SaveInfo.fristRom);
        Run("key UpArrow", "wait 0.1", "key RightArrow");
        // After UpArrow puts the cursor on the room row, the same RightArrow moves the room index
        // from 0 to 1 and leaves the shown role as it was.
        Assert.Equal(1, SaveInfo.fristRom);
        Assert.Contains("sroleui/Name: 猫中猫", Run("show"));
        Run("key Return", "wait 1.1");
        Assert.Equal("Playing", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StoreListScrollsToKeepTheCursorInView()
    {
        var gm = Started();
        Run("click Gamemanager.OnStoreButtonClick", "wait 0.3", "key UpArrow", "key UpArrow", "key UpArrow", "wait 0.1");
        // Three UpArrow presses from the top wrap to the bottom of the store list, which must
        // scroll to 117 so the item under the cursor is in view; Return then opens that pack's
        // confirm.
        Assert.Equal(117, gm.Storeui.transform.Find("list").localPosition.y);
        Run("key Return");
        Assert.Equal("确定要花费20元购买30000金币吗？", gm.Suretips.text);
    }

    [Fact]
    public void KeysSignInFromTheStartScreen()
    {
        Menu();
        Run("key Return", "wait 0.3", "key Return", "wait 8");
        Assert.Equal(("False", "True"), (Read("41", "isfirstsign"), Read("40", "isget")));
    }

    [Fact]
    public void KeysTakeAnOnlineReward()
    {
        Started(("41", "onlinetime", "400"));
        Run("key LeftArrow", "key LeftArrow", "key LeftArrow", "key LeftArrow", "key LeftArrow", "key Return", "wait 0.3", "key Return");
        Assert.Equal((500, "True"), (ReadInt("41", "coin"), Read("62", "geted")));
    }

    [Fact]
    public void KeysUnlockARoleWithCoins()
    {
        SaveInfo.firstopen = false;
        Started(("41", "coin", "12000"));
        Run("key Return", "wait 1.1", "key RightArrow", "key Return", "wait 0.3", "key Return");
        // Role 2 unlocks for 10000 coins: 12000 were seeded and 2000 are left.
        Assert.Equal(("True", 2000), (Read("2", "isclock"), ReadInt("41", "coin")));
    }

    [Fact]
    public void AchievementCursorClaimsTwoInTurnAndScrollsTheList()
    {
        // Rooms 29 to 33 are unlocked so the room achievements can be claimed.
        var open = Enumerable.Range(29, 5).Select(id => (id.ToString(), "romisclock", "True")).ToArray();
        Started(open);
        Run("key LeftArrow", "key LeftArrow", "key LeftArrow", "key LeftArrow", "key LeftArrow", "key LeftArrow",
            "key LeftArrow", "key LeftArrow", "key Return", "wait 0.3");
        // Up from the top row wraps to the last and scrolls the list to show the bottom rows; Down
        // wraps back to the top.
        var list = Script<Getach>().transform.Find("Scroll View/taps");
        Run("key UpArrow");
        Assert.Equal(468, list.localPosition.y);
        Run("key DownArrow", "key Return");
        Assert.Equal(0, list.localPosition.y);
        Assert.Equal(("True", 1000), (Read("44", "geted"), ReadInt("41", "coin")));
        // The prize closes by itself and gives the cursor back; the next row has moved up.
        Run("wait 2.5", "key DownArrow", "key Return");
        // The second claim pays 1500, taking coin from 1000 to 2500.
        Assert.Equal(("True", 2500), (Read("45", "geted"), ReadInt("41", "coin")));

        // From the second row down, each step below the list's middle scrolls it by one row.
        Run("wait 2.5", "key DownArrow", "key DownArrow", "key DownArrow");
        Assert.Equal(234, list.localPosition.y);
    }
}
