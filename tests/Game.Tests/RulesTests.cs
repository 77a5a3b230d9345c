/*
 * Checks rules that the panels build on. These are GameInfoDataManager's saved states and lists
 * and what deleLevelData keeps, baseGuizi's mapping from flag names to scene getters,
 * timerManager's one-shot and repeating timers, and PanelManager's stack of loaded panels.
 */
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
        // A state that was never set returns the default passed in; after deleLevelData it returns
        // that default again.
        Assert.True(Data.GetOPState("drawer", true));
        Data.ChangeOPState("drawer", false);
        Assert.False(Data.GetOPState("drawer", true));
        Data.ChangeGuiZiState("box", true);
        Data.ChangePutItemState("g1_key", true);
        Data.addAllShowOBJName("curtain");
        Data.saveDontDestoryInventory("g1_map");
        Data.saveInventory("g1_key");

        Data.deleLevelData(1);
        Assert.True(Data.GetOPState("drawer", true));
        Assert.False(Data.GetGuiZiState("box"));
        Assert.False(Data.GetPutItemState("g1_key"));
        Assert.Equal("", Data.GetAllShowOBJName(1));
        Assert.Equal("", Data.GetInventory());
        // Of the saved lists, only the DontDestory inventory survives clearing level 1.
        Assert.Equal("g1_map", Data.GetDontDestoryInventory(1));
        // deleData removes every copy of the name from a comma list, so "a,b,c,b" without "b"
        // gives "a,c".
        Assert.Equal("a,c", Data.deleData("a,b,c,b", "b"));
    }

    [Fact]
    public void FlagNamesMapToTheScenesGettersAndUnknownOnesAreFalse()
    {
        StartLevel(1);
        baseGuizi check = Find(Panels + "scene1").AddComponent<baseGuizi>();
        Scene1.OverEvent2();
        Scene1.Over21();
        Transform scene = Scene1.transform;
        // Names map to the Over calls above: eventOver2 to event 2 and isOver21 to 21. Unset flags
        // and a null transform give false.
        Assert.True(check.getbool(scene, "eventOver2"));
        Assert.True(check.getbool(scene, "isOver21"));
        Assert.False(check.getbool(scene, "isOver2"));
        Assert.False(check.getbool(scene, "isOver22"));
        Assert.False(check.getbool(null, "isOver21"));
        check.isCheck = true;
        check.checkTrans2 = "scene1";
        check.checkbool2 = "isOver21";
        Assert.True(check.GetCanOp());
        // checkTrans3 names no object, so GetCanOp is false even though the second check still
        // holds.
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
        // The one-shot timer passes its object to the callback at 0.5 s; the repeating one fires
        // at 1 s and 2 s within the 2.1 s wait.
        timers.addTimer(0.5f, (id, obj) => fired.Add((string)obj), "once");
        int again = timers.addTimer(1, 1, (id, obj) => fired.Add("again"));
        Wait(2.1f);
        Assert.Equal(new[] { "once", "again", "again" }, fired);
        // After cancelling, two more seconds add nothing to the list.
        timers.cancelTimer(again);
        Wait(2);
        Assert.Equal(3, fired.Count);
    }

    [Fact]
    public void PanelsReopenTheTopmostClosesAndAMissingPrefabGivesNull()
    {
        StartLevel(1);
        PanelManager panels = PanelManager.GetInstance();
        GameObject first = panels.Load("game1/scene/", "s1_note");
        panels.Load("game1/scene/", "s1_guizi4");
        // lastPanel(false) hides the top panel, s1_guizi4, but keeps it registered, and loading
        // s1_note again returns the same object.
        panels.lastPanel(false);
        Assert.NotNull(panels.GetPanel("s1_guizi4"));
        Assert.Null(Find(Panels + "s1_guizi4"));
        Assert.Same(first, panels.Load("game1/scene/", "s1_note"));
        panels.lastPanel(true);
        // The frame lets the panel closed by lastPanel(true) be destroyed before GetPanel is
        // checked.
        Host.Frame();
        Assert.Null(panels.GetPanel("s1_note"));
        // A path with no prefab behind it makes Load return null.
        Assert.Null(panels.Load("game1/scene/", "nothing"));
    }
}
