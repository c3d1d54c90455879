using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The remote: arrow keys move a panel's cursor over its buttons, Return clicks.</summary>
public class NavigationTests : GameTest
{
    // The main menu, past the start screen, on a day already signed in.
    private Gamemanager Started(params (string, string, string)[] save)
    {
        var gm = Menu(save.Append(("41", "isfirstsign", "False")).ToArray());
        Run("click Gamemanager.OnStartBtnClick", "wait 0.1");
        return gm;
    }

    [Fact]
    public void KeysOpenTheTaskPanelAndClaimADoneTask()
    {
        var gm = Started(("40", "isget", "True"));
        Run("key LeftArrow", "key Return", "wait 0.3");
        Assert.True(gm.Taskui.activeInHierarchy);
        Assert.False(gm.Mainui.activeInHierarchy);
        Run("key Return");
        Assert.Equal((100, "True"), (ReadInt("41", "coin"), Read("40", "geted")));
    }

    [Fact]
    public void MovingPastTheEndOfARowWrapsToTheNextRow()
    {
        var gm = Started();
        Run("key LeftArrow", "key LeftArrow", "key LeftArrow", "key LeftArrow", "key Return");
        Assert.True(gm.LuckyRolerui.activeInHierarchy);
    }

    [Fact]
    public void RoomChooserArrowsBrowseRolesOnTheRoleRowAndRoomsOnTheRoomRow()
    {
        var gm = Started(("30", "romisclock", "True"));
        Run("click Gamemanager.OnSelectromButtonClick", "wait 0.1", "key RightArrow");
        Assert.Contains("sroleui/Name: 猫中猫", Run("show"));
        Assert.Equal(0, SaveInfo.fristRom);
        Run("key UpArrow", "wait 0.1", "key RightArrow");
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
        Assert.Equal(117, gm.Storeui.transform.Find("list").localPosition.y);
        Run("key Return");
        Assert.Equal("确定要花费20元购买30000金币吗？", gm.Suretips.text);
    }

    [Fact]
    public void AchievementCursorWalksTheListAndClaims()
    {
        var open = Enumerable.Range(29, 4).Select(id => (id.ToString(), "romisclock", "True")).ToArray();
        Started(open);
        Run("key LeftArrow", "key LeftArrow", "key LeftArrow", "key LeftArrow", "key LeftArrow", "key LeftArrow",
            "key LeftArrow", "key LeftArrow", "key Return", "wait 0.3", "key DownArrow", "key Return");
        Assert.Equal(("False", 0), (Read("45", "geted"), ReadInt("41", "coin")));
        Run("key UpArrow", "key Return");
        Assert.Equal(("True", 1000), (Read("44", "geted"), ReadInt("41", "coin")));
    }
}
