/*
 * Plays level 1's scene through hotspot taps and direct panel calls. It checks how finished
 * events, opened cabinets, taken items and hidden objects are saved, restored by ReEnter and wiped
 * by deleLevelData. Other tests cover the door to level 2, close-up panels returning, the story
 * talk with its next, pass and return buttons, and the tip, message, waiting and no-network
 * overlays.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests : GameTest
{
    [Fact]
    public void HotspotsOpenTheirPanelsGoBackAndOnToTheNextScene()
    {
        StartLevel(1);
        // btn_4 opens s1_guizi4 and btn_7 closes it. btn_3 must log nothing naming s1_guizi3, and
        // btn_8 moves to scene2.
        Tap(Panels + "scene1/btn_4");
        Assert.True(Find(Panels + "s1_guizi4").activeInHierarchy);
        Tap(Panels + "scene1/btn_7");
        Assert.Null(Find(Panels + "s1_guizi4"));
        Tap(Panels + "scene1/btn_3");
        Assert.DoesNotContain(Debug.Lines, l => l.Contains("s1_guizi3"));
        Tap(Panels + "scene1/btn_8");
        Assert.NotNull(Find(Panels + "scene2"));
    }

    [Fact]
    public void ProgressIsRestoredOnReEntryAndWipedByClearingTheLevel()
    {
        StartLevel(1);
        // Events 1 and 5 and cabinet 15 are marked done, cabinet 2 is opened, which needs event 1,
        // and the pick-up item is taken before re-entering.
        Scene1.OverEvent1();
        Scene1.OverEvent5();
        Scene1.Over15();
        Panel("s1_guizi2");
        Tap(Panels + "s1_guizi2/click");
        Wait(0.2f);
        Panel("s1_pick");
        Tap(Panels + "s1_pick/mask/item");
        Wait(1.5f);
        ReEnter();
        Assert.True(Scene1.GetOver3());
        Assert.True(Scene1.GetOverEvent1());
        Assert.True(Scene1.GetOverEvent5());
        Assert.True(Scene1.GetOver15());
        // The box is restored open, the curtain and btn_5 stay hidden, g1_key is no longer in the
        // box, and the bag keeps g1_zhi from cabinet 2 and g1_key from the pick-up.
        Assert.NotNull(Find(Panels + "scene1/openGuiziRoot/box"));
        Assert.Null(Find(Panels + "scene1/showOBJ/curtain"));
        Assert.Null(Find(Panels + "scene1/btn_5"));
        Assert.Null(Find(Panels + "scene1/openGuiziRoot/box/g1_key"));
        Assert.Equal(new[] { "g1_zhi", "g1_key" }, gameSceneManager.instance.itemList);

        // After deleLevelData, the same re-entry shows the level as new.
        GameInfoDataManager.GetInstance().deleLevelData(1);
        ReEnter();
        Assert.False(Scene1.GetOver3());
        Assert.Null(Find(Panels + "scene1/openGuiziRoot/box"));
        Assert.NotNull(Find(Panels + "scene1/showOBJ/curtain"));
    }

    [Fact]
    public void CompletionRefusedUntilTheCheckedFlagThenAppliesEveryEffect()
    {
        StartLevel(1);
        Panel("s1_guizi2");
        // Without OverEvent1 the tap changes nothing; once it is set, the same tap applies every
        // effect below.
        Tap(Panels + "s1_guizi2/click");
        Wait(0.2f);
        Assert.False(Scene1.GetOver3());
        Assert.Null(Find(Panels + "s1_guizi2/opened"));

        Scene1.OverEvent1();
        Tap(Panels + "s1_guizi2/click");
        Wait(0.2f);
        Assert.True(Scene1.GetOver3());
        Assert.NotNull(Find(Panels + "s1_guizi2/opened"));
        Assert.Null(Find(Panels + "s1_guizi2/closed"));
        Assert.NotNull(Find(Panels + "scene1/openGuiziRoot/box"));
        Assert.Null(Find(Panels + "scene1/showOBJ/curtain"));
        Assert.Null(Find(Panels + "scene1/btn_5"));
        Assert.NotNull(Find(Panels + "scene1/btn_21"));
        Assert.Contains("g1_zhi", gameSceneManager.instance.itemList);
        Assert.True(GameInfoDataManager.GetInstance().GetGuiZiState("box"));
    }

    [Fact]
    public void AutoCloseReturnsThroughTheCloseUpAndAValueIndexIsSavedUnfinished()
    {
        StartLevel(1);
        Tap(Panels + "scene1/btn_4");
        Wait(1);
        Tap(Panels + "s1_guizi4/root/cab/click");
        // 1.5 s after the click, Over4 is set and s1_guizi4 has closed itself.
        Wait(1.5f);
        Assert.True(Scene1.GetOver4());
        Assert.Null(Find(Panels + "s1_guizi4"));

        // Clearing index 4 is saved, so re-entry sees Over4 as false.
        Scene1.ChangeValueToFlase(4);
        ReEnter();
        Assert.False(Scene1.GetOver4());
    }

    [Fact]
    public void TheDoorOpensTheRatingPanelMarksThePassAndLeadsToTheNextLevel()
    {
        StartLevel(1);
        Tap(Panels + "scene1/btn_20");
        // The door click shows PJPanel, hides btn_20 and marks level 1 as passed; btn_21 then
        // loads level 2.
        Tap(Panels + "s1_door/click");
        Wait(0.2f);
        Assert.NotNull(Find(Panels + "PJPanel"));
        Assert.Null(Find(Panels + "scene1/btn_20"));
        Assert.True(GameManager.GetPassLevel(1));
        Tap(Panels + "scene1/btn_21");
        Assert.Equal("loading", Host.CurrentScene);
        Assert.Equal(2, GameManager.cur_level);
    }

    [Fact]
    public void CloseUpPanelsReturn()
    {
        StartLevel(1);
        Tap(Panels + "scene1/btn_4");
        // Opening s1_guizi4 logs this fixed message, and the test expects it.
        Assert.Contains("没有找到需要调用的物体", Debug.Lines);
        Tap(Panels + "scene1/btn_7");
        Tap(Panels + "scene1/btn_5");
        Wait(1);
        Tap(Panels + "s1_guizi5/return");
        // s1_guizi5's return closes it within half a second; s1_note's return removes it from
        // PanelManager.
        Wait(0.5f);
        Assert.Null(Find(Panels + "s1_guizi5"));
        Panel("s1_note");
        Tap(Panels + "s1_note/return");
        Assert.Null(PanelManager.GetInstance().GetPanel("s1_note"));
    }

    [Fact]
    public void StoryTalkTypesEachLineWithItsPortraitAndCloses()
    {
        StartLevel(1);
        Panel("s1_talk");
        // Each line is given 2 s to type out. The second line shows pbj, the third shows the
        // avatar_5 portrait, and the next tap after it closes the talk.
        Wait(2);
        string talk = Panels + "talkPanel/";
        Assert.Equal("Where am I?", TextAt(talk + "info/Text"));
        Tap(talk + "next");
        Wait(2);
        Assert.Equal("The door is locked.", TextAt(talk + "info/Text"));
        Assert.NotNull(Find(talk + "pbj"));
        Tap(talk + "next");
        Wait(2);
        Assert.Equal("avatar/avatar_5", Find(talk + "other").GetComponent<Image>().sprite.name);
        Tap(talk + "next");
        Wait(1);
        Assert.Null(Find(Panels + "talkPanel"));
    }

    [Fact]
    public void SkippingATalkRunsItsCallback()
    {
        StartLevel(1);
        bool over = false;
        // Skipping with pass still runs the callback given to showTalk.
        GameManager.GetInstance().showTalk(1, () => over = true);
        Tap(Panels + "talkPanel/pass");
        Wait(1);
        Assert.True(over);
        Assert.Null(Find(Panels + "talkPanel"));
    }

    [Fact]
    public void TheTalksReturnClosesItAndLeavesThePanelBehindAndTheNextOpeningTalksAgain()
    {
        StartLevel(1);
        Tap(Panels + "scene1/btn_6");
        // return closes only the talk and leaves s1_talk open; after btn_7 and btn_6 the talk
        // starts again from its first line.
        Tap(Panels + "talkPanel/return");
        Assert.Null(Find(Panels + "talkPanel"));
        Assert.NotNull(Find(Panels + "s1_talk"));
        Tap(Panels + "scene1/btn_7");
        Tap(Panels + "scene1/btn_6");
        Wait(2);
        Assert.Equal("Where am I?", TextAt(Panels + "talkPanel/info/Text"));
    }

    [Fact]
    public void TipMessageAndWaitingOverlay()
    {
        StartLevel(1);
        GameManager.GetInstance().showTip(8);
        Assert.Equal("Not enough gold.", TextAt("Canvas_ui/Root/tipPanel/Text"));
        Tap("Canvas_ui/Root/tipPanel");
        Assert.Null(Find("Canvas_ui/Root/tipPanel"));
        GameManager.GetInstance().showMessage("Failed", "Store not ready");
        Assert.Equal("Store not ready", TextAt("Canvas_ui/Root/messageBox/message"));
        Tap("Canvas_ui/Root/messageBox/close");
        Assert.Null(Find("Canvas_ui/Root/messageBox"));
        // closeWaiting removes the overlay only after a frame has run.
        GameManager.GetInstance().showWaiting(0);
        Assert.NotNull(Find("Canvas_ui/Root/waiting(Clone)"));
        GameManager.GetInstance().closeWaiting();
        Host.Frame();
        Assert.Null(Find("Canvas_ui/Root/waiting(Clone)"));
    }

    [Fact]
    public void NoNetworkPanelShowsItsTextsAndLeavingQuits()
    {
        StartLevel(1);
        Panel("s1_noNet");
        Assert.Equal("No network", TextAt(Panels + "s1_noNet/root/taitl"));
        Assert.Equal("Leave game", TextAt(Panels + "s1_noNet/root/leaveGame/Text"));
        // Tapping leaveGame surfaces the quit as an ApplicationQuitException thrown from the tap.
        Assert.Throws<ApplicationQuitException>(() => Tap(Panels + "s1_noNet/root/leaveGame"));
    }
}
