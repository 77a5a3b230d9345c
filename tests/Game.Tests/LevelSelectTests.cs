/*
 * Drives the level-select panel opened from the home menu. While the panel is open the menu root
 * is hidden, and the panel can start a chosen level, clear the saved progress of passed levels,
 * and open the shop from the gold counter. Clearing level 1 is free and other levels cost 20 gold.
 * Without enough gold, the shop and a tip appear and the progress key is kept.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests : GameTest
{
    /// <summary>
    /// Path prefix of the level panel; the tests append a child name after the trailing slash.
    /// </summary>
    const string Levels = "Canvas_scene/LevelPanel/root/";

    static void OpenLevelSelect()
    {
        Start("home");
        Tap("Canvas_scene/root/level_btn");
    }

    [Fact]
    public void OpensOverTheHiddenMenuAndReturns()
    {
        OpenLevelSelect();
        Assert.Null(Find("Canvas_scene/root"));
        Assert.Equal("Clear a passed level to play it again: level 1 is free, the others cost 20 gold.", TextAt(Levels + "tishi"));
        Assert.Equal("3", TextAt(Levels + "gold/Text"));
        Tap(Levels + "return");
        Assert.NotNull(Find("Canvas_scene/root"));
        // The panel is checked as gone only after half a second, so closing it may take that long.
        Wait(0.5f);
        Assert.Null(Find("Canvas_scene/LevelPanel"));
        Tap("Canvas_scene/root/level_btn");
        Assert.Null(Find("Canvas_scene/root"));
        Assert.NotNull(Find(Levels + "return"));
    }

    [Fact]
    public void PlaysTheChosenLevel()
    {
        OpenLevelSelect();
        Tap(Levels + "4");
        Assert.Equal(4, GameManager.cur_level);
        Wait(2);
        Assert.Equal("game", Host.CurrentScene);
    }

    [Fact]
    public void ClearingLevelOneIsFreeAndOthersCostTwentyGold()
    {
        GameManager.SetPassLevel(1);
        GameManager.SetPassLevel(2);
        PlayerPrefs.SetInt("L1_OverGuiZi3", 1);
        PlayerPrefs.SetInt("L2_OverGuiZi3", 1);
        OpenLevelSelect();
        Assert.Equal("Clear", TextAt(Levels + "ClearData/1/Text"));
        // Level 3 was never passed, so it has no clear button.
        Assert.Null(Find(Levels + "ClearData/3"));
        Tap(Levels + "ClearData/1");
        Assert.False(PlayerPrefs.HasKey("L1_OverGuiZi3"));
        Assert.Null(Find(Levels + "ClearData/1"));

        Tap(Levels + "ClearData/2");
        Assert.True(PlayerPrefs.HasKey("L2_OverGuiZi3"));
        Assert.NotNull(Find("Canvas_scene/LevelPanel/shopPanel"));
        Assert.Equal("Not enough gold.", TextAt("Canvas_ui/Root/tipPanel/Text"));

        // 25 gold pays the 20 for level 2 and leaves the 5 checked below.
        PlayerPrefs.SetInt("goldCount", 25);
        Tap(Levels + "ClearData/2");
        Assert.False(PlayerPrefs.HasKey("L2_OverGuiZi3"));
        Assert.Equal("5", TextAt(Levels + "gold/Text"));
    }

    [Fact]
    public void AddGoldOpensTheShop()
    {
        OpenLevelSelect();
        Tap(Levels + "gold/add");
        Assert.Equal("50 gold", TextAt("Canvas_scene/LevelPanel/shopPanel/root/detil2"));
    }
}
