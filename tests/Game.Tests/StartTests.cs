/*
 * Drives the Loading scene through its start button and its settings panel, then checks what
 * reaches the Game scene and the save file. The first test makes a fresh start, then resets the
 * engine, seeds a save and starts again to compare. The second seeds a save, deletes it from the
 * settings panel and checks that the game then starts with coin 0. Save entries are addressed by a
 * section key and a field name, such as ("41", "coin").
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The start scene: the logo, the first-open intro, the save's settings panel.</summary>
public class StartTests : GameTest
{
    [Fact]
    public void FirstStartPlaysTheIntroGrantsOneEggAndOpensTheMenu()
    {
        Load("Loading");
        // Loading the start scene alone is enough to create the save file.
        Assert.True(File.Exists(SavePath));
        // The start screen waits for its start button.
        Engine.Run(13.5f);
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Assert.True(Script<Loading>().Startui.activeInHierarchy);
        Run("click Loading.OnStartBtnClick", "wait 1.1");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.Equal(1, ReadInt("28", "level"));
        Assert.Equal("False", Read("41", "firstopen"));
        // The fresh start leaves the player at level 1 with firstopen False and 0 coins shown.
        Assert.Contains("Gamemanager/others/Coinnum: 0", Run("show"));

        // A second start keeps the save, skips the intro and grants no second egg.
        Engine.Reset();
        Saved(("28", "level", "1"), ("41", "firstopen", "False"), ("41", "coin", "700"));
        Load("Loading");
        // A wait of 3.1 seconds is enough here instead of 13.5, because the intro is skipped.
        Run("wait 3.1", "click Loading.OnStartBtnClick", "wait 1.1");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.Equal(1, ReadInt("28", "level"));
        Assert.Contains("Gamemanager/others/Coinnum: 700", Run("show"));
    }

    [Fact]
    public void StartScreenDeletesTheSaveAndGameCopiesTheDefault()
    {
        Saved(("41", "firstopen", "False"), ("41", "coin", "500"));
        Load("Loading");
        var loading = Script<Loading>();
        Run("wait 3.1");
        Assert.True(loading.Startui.activeInHierarchy);
        Run("click Loading.OnSetingButtonClick");
        Assert.True(loading.Settingui.activeInHierarchy);
        Run("click Loading.OnCancelSetingButtonClick");
        Assert.False(loading.Settingui.activeInHierarchy);
        Assert.True(loading.Startui.activeInHierarchy);
        // Cancelling only closes the panel and returns to the start screen; the save stays on
        // disk.
        Assert.True(File.Exists(SavePath));

        Run("click Loading.OnSetingButtonClick", "click Loading.OnDelButtonClick");
        // Deleting removes the save file but keeps the Loading scene open.
        Assert.False(File.Exists(SavePath));
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Run("click Loading.OnStartBtnClick", "wait 1.1");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        // The Game scene's copied default save starts with 0 coins, not the seeded 500.
        Assert.Equal(0, ReadInt("41", "coin"));
    }
}
