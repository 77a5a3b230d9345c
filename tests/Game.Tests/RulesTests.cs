using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RulesTests : GameTest
{
    static GameInfoDataManager Data { get { return GameInfoDataManager.GetInstance(); } }

    [Fact]
    public void SavedStatesKeepTheirDefaultsAndListsUntilTheLevelIsCleared()
    {
        StartLevel(1);
        Assert.True(Data.GetOPState("drawer", true));
        Data.ChangeOPState("drawer", false);
        Assert.False(Data.GetOPState("drawer", true));
        Data.ChangeGuiZiState("box", true);
        Data.ChangePutItemState("g1_key", true);
        Data.addAllShowOBJName("curtain");
        Data.saveDontDestoryInventory("g1_map");
        Data.saveInventory("g1_key");
        Assert.Equal("7", Data.GetItemIndex("key_7_b"));
        Assert.Equal("key7", Data.GetItemIndex("key7"));

        Data.deleLevelData(1);
        Assert.True(Data.GetOPState("drawer", true));
        Assert.False(Data.GetGuiZiState("box"));
        Assert.False(Data.GetPutItemState("g1_key"));
        Assert.Equal("", Data.GetAllShowOBJName(1));
        Assert.Equal("", Data.GetInventory());
        Assert.Equal("g1_map", Data.GetDontDestoryInventory(1));
        Assert.Equal("a,c", Data.deleData("a,b,c,b", "b"));
    }

    [Fact]
    public void NothingIsSavedWhileSavingIsOff()
    {
        StartLevel(1);
        Data.isSave = false;
        Data.ChangeGuiZiState("box", true);
        Data.SaveDataByKey("L1_OverGuiZi2", 1);
        Assert.False(Data.GetGuiZiState("box"));
        Assert.False(PlayerPrefs.HasKey("L1_OverGuiZi2"));
    }

    [Fact]
    public void GoldHintsAndLevels()
    {
        Start("home");
        GameManager game = GameManager.GetInstance();
        game.setGoldCount(-2);
        Assert.Equal(1, game.getGoldCount());
        Assert.Equal("1", TextAt("Canvas_scene/root/Gold/Text"));
        Assert.True(game.GetFristTips(1));
        Assert.False(game.GetFristTips(2));
        GameManager.cur_level = 3;
        game.clear();
        Assert.Equal(0, PlayerPrefs.GetInt("curPassLevel"));
        GameManager.cur_level = 1;
        game.clear();
        Assert.Equal(1, PlayerPrefs.GetInt("curPassLevel"));
        GameManager.passLevel();
        Assert.Equal(1, GameManager.GetLevelState(2));
        Assert.Equal(1, GameManager.cur_level);
        Assert.Equal(1, game.GetIsPassOver());
    }

    [Fact]
    public void FlagNamesMapToTheScenesGettersAndUnknownOnesAreFalse()
    {
        StartLevel(1);
        baseGuizi check = Find(Panels + "scene1").AddComponent<baseGuizi>();
        Scene1.OverEvent2();
        Scene1.Over21();
        Transform scene = Scene1.transform;
        Assert.True(check.getbool(scene, "eventOver2"));
        Assert.True(check.getbool(scene, "isOver21"));
        Assert.False(check.getbool(scene, "isOver2"));
        Assert.False(check.getbool(scene, "isOver22"));
        Assert.False(check.getbool(null, "isOver21"));
        check.isCheck = true;
        check.checkTrans2 = "scene1";
        check.checkbool2 = "isOver21";
        Assert.True(check.GetCanOp());
        check.checkTrans3 = "nowhere";
        check.checkbool3 = "isOver21";
        Assert.False(check.GetCanOp());
    }

    [Fact]
    public void TimersFireOnceOrEveryIntervalUntilCancelled()
    {
        Start("home");
        var fired = new List<string>();
        timerManager timers = timerManager.GetInstance();
        int once = timers.addTimer(0.5f, (id, obj) => fired.Add(id + ":" + obj), "a");
        int again = timers.addTimer(1, 1, (id, obj) => fired.Add(id + ":again"));
        Assert.Equal(1, once);
        Wait(2.1f);
        Assert.Equal(new[] { "1:a", "2:again", "2:again" }, fired);
        timers.cancelTimer(again);
        Wait(2);
        Assert.Equal(3, fired.Count);
    }

    [Fact]
    public void PanelsStackReopenAndAMissingPrefabGivesNull()
    {
        StartLevel(1);
        PanelManager panels = PanelManager.GetInstance();
        GameObject first = panels.Load("game1/scene/", "s1_note");
        panels.Load("game1/scene/", "s1_guizi4");
        panels.lastPanel(false);
        Assert.NotNull(panels.GetPanel("s1_guizi4"));
        Assert.Null(Find(Panels + "s1_guizi4"));
        Assert.Same(first, panels.Load("game1/scene/", "s1_note"));
        panels.lastPanel(true);
        Host.Frame();
        Assert.Null(panels.GetPanel("s1_note"));
        Assert.Null(panels.Load("game1/scene/", "nothing"));
        Assert.Contains("没有找到面板--game1/scene/nothing", Debug.Lines);
    }

    [Fact]
    public void AnEventCallbackIsReplacedAndStopsWithItsComponent()
    {
        StartLevel(1);
        Transform target = Find(Panels + "scene1/btn_2").transform;
        var calls = new List<string>();
        NewEventInterface.AddOnEvent(target, tr => calls.Add("first"), "onClick");
        NewEventInterface.AddOnEvent(target, tr => calls.Add("second"), "onClick");
        Tap(Panels + "scene1/btn_2");
        Assert.Equal(new[] { "second" }, calls);
        Object.Destroy(target.GetComponent<NewEventInterface>());
        Host.Frame();
        Tap(Panels + "scene1/btn_2");
        Assert.Single(calls);
    }
}
