/*
 * Opens puzzle panels in level 1 and drives them with taps, typed text and bag items. Each test
 * checks the panel's view and whether it reports completion through Scene1.GetOver1 or GetOver2.
 * Open starts the level and shows a panel, Hold fills the bag, opens it and selects the first
 * item, Select changes the selection, and TapAll waits a fifth of a second after its taps. The
 * sliding puzzle reads its private tile grid through reflection and solves it by breadth-first
 * search. A few tests also cover the loading dots, the ad button and level 3's combining pieces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class PuzzleTests : GameTest
{
    /// <summary>
    /// GetOver1 is the flag most panels here set when solved.
    /// </summary>
    static bool Solved { get { return Scene1.GetOver1(); } }

    /// <summary>Level 1 with the puzzle panel open.</summary>
    static string Open(string panel)
    {
        StartLevel(1);
        Panel(panel);
        // The returned path ends with a slash so that child names can be appended.
        return Panels + panel + "/";
    }

    static void TapAll(string root, params string[] children)
    {
        foreach (string c in children) Tap(root + c);
        // There is one wait after all the taps, not one per tap.
        Wait(0.2f);
    }

    /// <summary>Items put in the bag, the bag opened and the first one selected.</summary>
    static void Hold(params string[] items)
    {
        // initAddItem puts each name in the bag. The 0.6 s wait comes before the tap on the first
        // item's slot in the opened bag.
        foreach (string item in items) uiManager.instance.initAddItem(item);
        Tap(Hud + "beibao");
        Wait(0.6f);
        Tap(Hud + "itemRoot/root/Viewport/root/" + items[0]);
    }

    static void Select(string item) { Tap(Hud + "itemRoot/root/Viewport/root/" + item); }

    [Fact]
    public void DigitWheelsOpenOnTheirDigits()
    {
        string p = Open("p_wheels");
        // After one tap, wheel 1 shows 1; wheel 2 needs a second tap before the panel counts as
        // solved.
        TapAll(p, "1", "2");
        Assert.Equal("1", TextAt(p + "1/Text"));
        Assert.False(Solved);
        TapAll(p, "2");
        Assert.True(Solved);
    }

    [Fact]
    public void KeypadClearsAWrongFullCodeAndOpensOnTheRightOne()
    {
        string p = Open("p_keypad");
        // After keys 1 and 2 the input reads 12. Adding 3 completes a wrong code, which clears the
        // input, while 312 opens the panel.
        TapAll(p, "keys/1", "keys/2");
        Assert.Equal("12", TextAt(p + "InputText"));
        TapAll(p, "keys/3");
        Assert.Equal("", TextAt(p + "InputText"));
        TapAll(p, "keys/3", "keys/1", "keys/2");
        Assert.True(Solved);
    }

    [Fact]
    public void TypedCodeOpensAndLocksTheField()
    {
        string p = Open("p_typed");
        // DOOR leaves the panel unsolved and ROOM solves it, after which the input field is
        // disabled.
        Host.Type(p + "1", "DOOR");
        Wait(0.2f);
        Assert.False(Solved);
        Host.Type(p + "1", "ROOM");
        Wait(0.2f);
        Assert.True(Solved);
        Assert.False(Find(p + "1").GetComponent<InputField>().enabled);
    }

    [Fact]
    public void FlipTilesTurnOneAtATime()
    {
        string p = Open("p_flip");
        // Tile 1 turns to 90 degrees; tapping tile 2 turns tile 1 back to 0 and tile 2 to 90, so
        // only one tile stands turned at a time.
        Tap(p + "btn/1");
        Wait(0.5f);
        Assert.Equal(90, Find(p + "item/1").transform.localEulerAngles.y);
        Tap(p + "btn/2");
        Wait(0.5f);
        Assert.Equal(0, Find(p + "item/1").transform.localEulerAngles.y);
        Assert.Equal(90, Find(p + "item/2").transform.localEulerAngles.y);
    }

    [Fact]
    public void TileSwapOutlinesTheChoiceAndOpensOnTheAnswer()
    {
        string p = Open("p_swap");
        // The chosen piece, child 1 of slot 1, gets its outline enabled; tapping slot 2 swaps,
        // leaving piece 2 under slot 1.
        Tap(p + "1");
        Assert.True(Find(p + "1/1").GetComponent<_2dxFX_Outline>().enabled);
        TapAll(p, "2");
        Assert.NotNull(Find(p + "1/2"));
        Assert.Null(Find(p + "1/1"));
        Assert.True(Solved);
    }

    [Fact]
    public void NineTileSwapOnlySwapsNeighbours()
    {
        string p = Open("p_swap9");
        // Each slot button's child name tells which piece it holds, so btn/1/2 means slot 1 now
        // holds piece 2.
        TapAll(p, "btn/1", "btn/3");
        Assert.NotNull(Find(p + "btn/1/2"));
        TapAll(p, "btn/3", "btn/1", "btn/2");
        Assert.NotNull(Find(p + "btn/1/1"));
        Assert.True(Solved);
    }

    [Fact]
    public void PictureWheelsTurnToTheAnswer()
    {
        string p = Open("p_pics");
        // One tap shows picture 2 on wheel 1; a second tap solves the panel.
        TapAll(p, "1");
        Assert.NotNull(Find(p + "1/2"));
        Assert.False(Solved);
        TapAll(p, "1");
        Assert.True(Solved);
    }

    [Fact]
    public void LinkedWheelsTurnTheWheelsAfterThem()
    {
        string p = Open("p_linked");
        // Turning wheel 1 also turns wheel 3, here to picture 3; the second panel reports through
        // GetOver2 instead.
        TapAll(p, "1");
        Assert.NotNull(Find(p + "3/3"));
        Assert.True(Solved);
        Panel("p_linked2");
        TapAll(Panels + "p_linked2/", "1");
        Assert.NotNull(Find(Panels + "p_linked2/2/2"));
        Assert.True(Scene1.GetOver2());
    }

    [Fact]
    public void RotatingPieceOpensAtItsAngle()
    {
        string p = Open("p_ro");
        // The angle is read 0.3 s after the second tap, when the piece stands at 180 degrees and
        // the panel is solved.
        TapAll(p, "1");
        Assert.False(Solved);
        TapAll(p, "1");
        Wait(0.3f);
        Assert.Equal(180, Find(p + "1").transform.localEulerAngles.z);
        Assert.True(Solved);
    }

    [Fact]
    public void RotatingPieceShowsItsStep()
    {
        string p = Open("p_rotext");
        TapAll(p, "btn/1");
        Assert.Equal("1", TextAt(p + "1"));
        Assert.True(Solved);
    }

    [Fact]
    public void RotatingPieceChangesItsPictureOnAFullTurn()
    {
        string p = Open("p_roima");
        // The second tap completes the turn, and child b appears in place of the first picture.
        TapAll(p, "1");
        Assert.False(Solved);
        TapAll(p, "1");
        Assert.NotNull(Find(p + "1/b"));
        Assert.True(Solved);
    }

    [Fact]
    public void DialsGoUpThenDown()
    {
        string p = Open("p_dials");
        TapAll(p, "op/1");
        Assert.False(Solved);
        // After two taps, dial 1 ends at y 80 and the panel is solved, with no exception logged on
        // the way.
        TapAll(p, "op/1");
        Wait(0.3f);
        Assert.Equal(80, Find(p + "op/1").transform.localPosition.y);
        Assert.True(Solved);
        Assert.DoesNotContain(Debug.Lines, l => l.StartsWith("Exception"));
    }

    [Fact]
    public void SlidingPuzzleMovesTilesIntoTheGapAndOpensWhenSorted()
    {
        string p = Open("p_slide");
        move_fk puzzle = Find(Panels + "p_slide").GetComponent<move_fk>();
        // list is the private int[3,3] grid of the panel; Solve turns it into the taps that sort
        // it, or null.
        FieldInfo field = typeof(move_fk).GetField("list", BindingFlags.Instance | BindingFlags.NonPublic);
        List<int> moves = Solve((int[,])field.GetValue(puzzle));
        // After each of nine deactivate and activate cycles the grid is read again, and every
        // layout must still have a solution.
        for (int i = 1; i < 10; i++)
        {
            Assert.NotNull(moves);
            puzzle.gameObject.SetActive(false);
            puzzle.gameObject.SetActive(true);
            moves = Solve((int[,])field.GetValue(puzzle));
        }
        Assert.NotNull(moves);
        // Each tap slides one tile into the gap, and 0.35 s is allowed for each move.
        foreach (int tile in moves)
        {
            Tap(p + "btnRoot/" + tile);
            Wait(0.35f);
        }
        // Tile 8 ends at the position of slot 8 when sorted.
        Assert.Equal(Find(p + "posRoot/8").transform.localPosition, Find(p + "btnRoot/8").transform.localPosition);
        Assert.True(Solved);
    }

    /// <summary>The tiles to tap, breadth first; null when the layout can't be sorted.</summary>
    static List<int> Solve(int[,] start)
    {
        // Cast<int> walks the 2D array row by row, so {{1,2,3},{4,5,6},{7,9,8}} becomes
        // "123456798". The digit 9 is the gap, and the goal has it last.
        string goal = "123456789", from = string.Concat(start.Cast<int>());
        // back maps each layout reached to its predecessor and to the tile moved to make it; the
        // start has no predecessor.
        var back = new Dictionary<string, (string, int)> { { from, (null, 0) } };
        var queue = new Queue<string>(new[] { from });
        while (queue.Count > 0)
        {
            string s = queue.Dequeue();
            // Search is breadth first, so the goal is first dequeued along a shortest path and
            // searching can stop there.
            if (s == goal) break;
            int gap = s.IndexOf('9');
            // These are the cells above, below, left and right of the gap. Left is blocked in the
            // first column and right in the last column, marked -1; for example, gap 5 gives 2, 8,
            // 4 and -1.
            foreach (int n in new[] { gap - 3, gap + 3, gap % 3 > 0 ? gap - 1 : -1, gap % 3 < 2 ? gap + 1 : -1 })
            {
                // Above the top row or below the bottom row falls outside 0 to 8 and is skipped
                // too.
                if (n < 0 || n > 8) continue;
                char[] c = s.ToCharArray();
                // The tile moves into the gap and the gap takes the tile's old cell.
                c[gap] = c[n]; c[n] = '9';
                string next = new string(c);
                // A layout already seen keeps its first, shortest path, so each of the 9! / 2 =
                // 181440 reachable layouts is queued once at most.
                if (back.ContainsKey(next)) continue;
                // The moved tile's digit is recorded, because that digit is the button to tap.
                back[next] = (s, s[n] - '0');
                queue.Enqueue(next);
            }
        }
        // If the goal was never reached, no sequence of moves sorts this layout.
        if (!back.ContainsKey(goal)) return null;
        var moves = new List<int>();
        // Walking from the goal back to the start and inserting at the front yields the taps in
        // order. From "123456798", the gap at 7 swaps with cell 8 to reach the goal, giving [8].
        for (string s = goal; back[s].Item1 != null; s = back[s].Item1) moves.Insert(0, back[s].Item2);
        return moves;
    }

    [Fact]
    public void LightsThreeFiveEightNineOpen()
    {
        string p = Open("p_lights9");
        TapAll(p, "btnRoot/1", "btnRoot/3", "btnRoot/5", "btnRoot/8", "btnRoot/9");
        Assert.False(Solved);
        Assert.Null(Find(p + "ximieRoot /1"));
        TapAll(p, "btnRoot/1");
        Assert.True(Solved);
    }

    [Fact]
    public void LightsMatchingTheAnswerOpenAndTapsAreForwardedByMouseUp()
    {
        string p = Open("p_lights");
        TapAll(p, "keys/a", "keys/b", "keys/c");
        Assert.False(Solved);
        TapAll(p, "keys/b");
        Assert.True(Solved);
    }

    [Fact]
    public void PressInOrderRestartsOnAMistake()
    {
        string p = Open("p_order");
        // Pressing 2 first turns it to 270. The wrong press of 3 resets it to 0, and 2, 1, 3 then
        // solves the panel.
        TapAll(p, "btn/2");
        Assert.Equal(270, Find(p + "btn/2").transform.localEulerAngles.z);
        TapAll(p, "btn/3");
        Assert.Equal(0, Find(p + "btn/2").transform.localEulerAngles.z);
        TapAll(p, "btn/2", "btn/1", "btn/3");
        Assert.True(Solved);
    }

    [Fact]
    public void PressInOrderCanOpenAgainAndAgain()
    {
        Open("p_ordernor");
        // Completing 2, 1 twice gives g1_key twice, so the reward repeats each time the order is
        // finished.
        TapAll(Panels + "p_ordernor/", "btn/2", "btn/1", "btn/2", "btn/1");
        Assert.Equal(new[] { "g1_key", "g1_key" }, gameSceneManager.instance.itemList);
    }

    [Fact]
    public void PutTheSelectedItemInItsPlace()
    {
        string p = Open("p_put");
        // g1_zhi, selected first, is refused. key is refused but stays in the bag with no
        // exception. g1_key is placed, taken out of the bag and has its put state saved.
        Hold("g1_zhi", "g1_key", "key");
        TapAll(p, "click");
        Assert.False(Solved);
        Select("key");
        TapAll(p, "click");
        Assert.Contains("key", gameSceneManager.instance.itemList);
        Assert.DoesNotContain(Debug.Lines, l => l.StartsWith("Exception"));
        Select("g1_key");
        TapAll(p, "click");
        Assert.NotNull(Find(p + "itemRoot/g1_key"));
        Assert.Equal(new[] { "g1_zhi", "key" }, gameSceneManager.instance.itemList);
        Assert.True(GameInfoDataManager.GetInstance().GetPutItemState("g1_key"));
        Assert.True(Solved);
    }

    [Fact]
    public void PutAnItemWhoseNameHoldsTheWord()
    {
        string p = Open("p_putnew");
        Hold("g1_key");
        TapAll(p, "click");
        // The placed g1_key leaves the bag empty.
        Assert.Empty(gameSceneManager.instance.itemList);
        Assert.True(Solved);
    }

    [Fact]
    public void PutEitherItemWithItsOwnEffect()
    {
        string p = Open("p_putmore");
        Hold("g1_key");
        TapAll(p, "click");
        // Placing g1_key also brings btn_21 and btn_5 into scene1.
        Assert.NotNull(Find(Panels + "scene1/btn_21"));
        Assert.NotNull(Find(Panels + "scene1/btn_5"));
        Assert.True(Solved);
    }

    [Fact]
    public void SlotsTakeItemsBackAndOpenOnlyInOrder()
    {
        string p = Open("p_slots");
        Hold("g1_zhi", "g1_key", "key");
        // g1_zhi goes into slot 1, and a second tap returns it to the bag after 1.5 s and clears
        // its put state. key is then refused, while g1_key is accepted and is still there after
        // ReEnter. Slot 2 is empty until g1_zhi is placed in it, which solves the panel.
        TapAll(p, "btn/1");
        Assert.NotNull(Find(p + "itemRoot/1/g1_zhi"));
        Tap(p + "btn/1");
        Wait(1.5f);
        Assert.Null(Find(p + "itemRoot/1"));
        Assert.Contains("g1_zhi", gameSceneManager.instance.itemList);
        Assert.False(GameInfoDataManager.GetInstance().GetPutItemState("g1_zhi"));
        Select("key");
        TapAll(p, "btn/1");
        Assert.Null(Find(p + "itemRoot/1"));
        Select("g1_key");
        TapAll(p, "btn/1");
        ReEnter();
        Panel("p_slots");
        Assert.NotNull(Find(p + "itemRoot/1/g1_key"));
        Assert.Null(Find(p + "itemRoot/2"));
        Hold("g1_zhi");
        TapAll(p, "btn/2");
        Assert.True(Solved);
    }

    [Fact]
    public void BalanceOpensWhenBothSidesWeighTheSame()
    {
        string p = Open("p_scale");
        Hold("g2_jinbi3", "g2_jinbi1", "g2_jinbi2");
        // The first coin goes on the left and the next two go one after the other on the right;
        // only after the second is the panel solved.
        TapAll(p, "btns/click_zuo");
        Assert.NotNull(Find(p + "zuozhong/zuo/3"));
        Select("g2_jinbi1");
        TapAll(p, "btns/click_you");
        Assert.False(Solved);
        Select("g2_jinbi2");
        TapAll(p, "btns/click_you");
        Assert.NotNull(Find(p + "pinghen/you/2"));
        Assert.True(Solved);
    }

    [Fact]
    public void CoinBoxOpensOnSixAndGivesTheCoinsBack()
    {
        string p = Open("p_coins");
        Hold("g5_jbi1", "g5_jbi2", "g5_jbi3");
        // With coins 1 and 2 placed, showTip shows tip 3 and the panel stays unsolved. getGB and
        // goldRoot give the coins back, leaving three items after 1.5 s; placing all three coins
        // and then showTip solves it.
        TapAll(p, "click");
        Select("g5_jbi2");
        TapAll(p, "click", "showTip");
        Assert.NotNull(Find(p + "tipRoot/3"));
        Assert.False(Solved);
        TapAll(p, "getGB", "goldRoot");
        Wait(1.5f);
        Assert.Equal(3, gameSceneManager.instance.itemList.Count);
        Select("g5_jbi1");
        TapAll(p, "click");
        Select("g5_jbi2");
        TapAll(p, "click");
        Select("g5_jbi3");
        TapAll(p, "click", "showTip");
        Assert.True(Solved);
    }

    [Fact]
    public void PickUpPanelWithSeveralItemsCompletesWhenAllAreTaken()
    {
        string p = Open("p_pickmore");
        // The first item taken is saved under DontDestoryInventory1 and the second under
        // Inventory1; only after both is the panel solved.
        Tap(p + "mask/item");
        Assert.False(Solved);
        Tap(p + "mask1/item");
        Wait(1.5f);
        Assert.Equal("g1_zhi", PlayerPrefs.GetString("DontDestoryInventory1"));
        Assert.Equal("g1_key", PlayerPrefs.GetString("Inventory1"));
        Assert.True(Solved);
    }

    [Fact]
    public void PiecesChosenInTheBagMakeTheWholeItem()
    {
        PlayerPrefs.SetInt("curLevel", 3);
        StartLevel(3);
        // Selecting the second piece while the first is shown makes key appear and replaces both
        // pieces in the bag with g3_juzi.
        Hold("g3_suijuzi1", "g3_suijuzi2");
        Assert.NotNull(Find(Panels + "Event_juzi/root/root/g3_suijuzi1"));
        Assert.Null(Find(Panels + "Event_juzi/root/key"));
        Select("g3_suijuzi2");
        Wait(0.2f);
        Assert.NotNull(Find(Panels + "Event_juzi/root/key"));
        Assert.Equal(new[] { "g3_juzi" }, gameSceneManager.instance.itemList);
        Assert.True(Scene1.GetOver1());
    }

    [Fact]
    public void TwoChoiceDialogOpensTheChosenSide()
    {
        string p = Open("p_choice");
        Assert.Equal("50 gold", TextAt(p + "dialog/sele2/Text"));
        // Choosing sele1 closes the dialog, shows only gift1 and opens the cabinet box in scene1.
        TapAll(p, "dialog/sele1");
        Assert.Null(Find(p + "dialog"));
        Assert.NotNull(Find(p + "gift1"));
        Assert.Null(Find(p + "gift2"));
        Assert.NotNull(Find(Panels + "scene1/openGuiziRoot/box"));
        Assert.True(Solved);
    }

    [Fact]
    public void TapToOpenHidesItsButton()
    {
        string p = Open("p_open");
        TapAll(p, "click");
        Assert.Null(Find(p + "click"));
        Assert.True(Solved);
    }

    [Fact]
    public void OpenCloseToggleShowsAndHidesTheCabinet()
    {
        string p = Open("p_toggle");
        // Showing the panel opens the box; close hides both the panel's root and the box, and open
        // brings both back.
        Wait(0.2f);
        Assert.NotNull(Find(Panels + "scene1/openGuiziRoot/box"));
        Tap(p + "close_btn");
        Assert.Null(Find(p + "root"));
        Assert.Null(Find(Panels + "scene1/openGuiziRoot/box"));
        Tap(p + "open_btn");
        Assert.NotNull(Find(p + "root"));
        Assert.NotNull(Find(Panels + "scene1/openGuiziRoot/box"));
    }

    [Fact]
    public void OpensOnASceneFlagWhenShown()
    {
        Open("p_flag");
        Wait(0.2f);
        Assert.False(Solved);
        // lastPanel(false) closes p_flag so that it is shown again after Over2; the flag is
        // checked when the panel is shown.
        gameSceneManager.instance.lastPanel(false);
        Scene1.Over2();
        Panel("p_flag");
        Wait(0.2f);
        Assert.True(Solved);
    }

    [Fact]
    public void OpensAfterItsTimeOrAtOnce()
    {
        Open("p_timed");
        Assert.Contains("music/clock", AudioSource.Played);
        // The panel plays the clock sound and is still unsolved at 1.5 s but solved at 2.5 s;
        // p_atstart sets GetOver2 as soon as it is shown.
        Wait(1.5f);
        Assert.False(Solved);
        Wait(1);
        Assert.True(Solved);
        Panel("p_atstart");
        Wait(0.2f);
        Assert.True(Scene1.GetOver2());
    }

    [Fact]
    public void StepsOnToAnotherPanelOrTheNextLevel()
    {
        string p = Open("p_step");
        // click replaces p_step with s1_guizi4; p_next moves to level 2 through the loading scene.
        TapAll(p, "click");
        Assert.Null(Find(Panels + "p_step"));
        Assert.NotNull(Find(Panels + "s1_guizi4"));
        Panel("p_next");
        Assert.Equal(2, GameManager.cur_level);
        Assert.Equal("loading", Host.CurrentScene);
    }

    [Fact]
    public void CabinetFifteenOpensTheDoorOfLevelOne()
    {
        StartLevel(1);
        Scene1.Over15();
        Assert.NotNull(Find(Panels + "scene1/openGuiziRoot/4"));
    }

    [Fact]
    public void ItemsGivenAtLoad()
    {
        Open("p_gift");
        // p_gift puts its two items in the bag as soon as it is opened.
        Assert.Equal(new[] { "g1_key", "g1_zhi" }, gameSceneManager.instance.itemList);
    }

    [Fact]
    public void LanguageChildShown()
    {
        string p = Open("p_lang");
        // With no language set in this test, the en child is shown and the cn child is hidden.
        Assert.NotNull(Find(p + "en"));
        Assert.Null(Find(p + "cn"));
    }

    [Fact]
    public void DelayedChildShownAfterATenthAndHiddenWithItsParent()
    {
        string p = Open("p_fire");
        Assert.Null(Find(p + "11"));
        Wait(0.2f);
        Assert.NotNull(Find(p + "11"));
        Find(Panels + "p_fire").SetActive(false);
        // Transform.Find reaches the child even though its panel is inactive, so the child's own
        // activeSelf can be checked.
        Assert.False(Find(Panels + "scene1").transform.parent.Find("p_fire/11").gameObject.activeSelf);
    }

    [Fact]
    public void LoadingDotsTypeOut()
    {
        Start("loading");
        Wait(0.5f);
        // The loading text grows to two or three characters by 0.5 s and to four or five by 0.9 s.
        Assert.InRange(TextAt("Canvas_scene/loading").Length, 2, 3);
        Wait(0.4f);
        Assert.InRange(TextAt("Canvas_scene/loading").Length, 4, 5);
    }

    [Fact]
    public void AdButtonShownOnlyWhileAnAdIsReady()
    {
        StartLevel(1);
        Wait(1.1f);
        Assert.NotNull(Find(Hud + "Button_vedio/Button"));
        // After Advertisement.Reset, no ad is ready, and the video button is gone by the next
        // check 1.1 s later.
        Advertisement.Reset();
        Wait(1.1f);
        Assert.Null(Find(Hud + "Button_vedio/Button"));
    }
}
