using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartGoesThroughLoadingToTheSavedLevel()
    {
        PlayerPrefs.SetInt("curLevel", 2);
        Start("home");
        Tap("Canvas_scene/root/start_btn");
        Assert.Equal("loading", Host.CurrentScene);
        Wait(2);
        Assert.Equal("game", Host.CurrentScene);
        Assert.Equal(2, GameManager.cur_level);
        Assert.Equal("X3", TextAt("Canvas_ui/Root/uiPanel/mask/root/Button_Gold/Text"));
    }
}
