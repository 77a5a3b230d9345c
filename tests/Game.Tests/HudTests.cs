/*
 * Drives the level HUD end to end through the GameTest fixture. Each test starts a level from the
 * home scene, taps objects by their hierarchy path and moves time on with Wait or Host.Frame. It
 * then asserts on the hierarchy, PlayerPrefs, the gold count, the ad call log and the opened URLs.
 * A closed panel or hidden button is checked as Find returning null. Gold is set through
 * GameManager, and a purchase is approved through UnityPurchasing, to reach the paid branches.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class HudTests : GameTest
{
    /// <summary>
    /// Inventory rows sit under this path, one child per item named after it, as the bag assertions
    /// read them.
    /// </summary>
    const string Bag = Hud + "itemRoot/root/Viewport/root/";

    [Fact]
    public void SettingsBarHidesAfterTenSecondsAndComesBack()
    {
        StartLevel(1);
        // Before ten seconds the bar is still out, so the button that reopens it is absent; at
        // eleven seconds in all the bar has slid to x = -550.
        Wait(9);
        Assert.Null(Find(Hud + "Button_setting"));
        Wait(2);
        Assert.Equal(-550, Find(Hud + "mask/root").transform.localPosition.x);
        Tap(Hud + "Button_setting");
        Wait(1);
        Assert.Equal(-35, Find(Hud + "mask/root").transform.localPosition.x);
        Assert.Null(Find(Hud + "Button_setting"));
        Tap(Hud + "mask/root/shouqi");
        Wait(1);
        Assert.NotNull(Find(Hud + "Button_setting"));
    }

    [Fact]
    public void HintCostsFiveGoldOrOpensTheStore()
    {
        StartLevel(2);
        // With the starting gold the hint button opens the store, not help; after gold is set to 7
        // it opens help, and the count left is checked on the manager and on the HUD label, shown
        // as X and the number.
        Tap(Hud + "Button_help");
        Assert.NotNull(Find("Canvas_ui/Root/storePanel"));
        Assert.Null(Find("Canvas_ui/Root/helpPanel"));
        GameManager.GetInstance().setGoldCount(7);
        Tap(Hud + "Button_help");
        Assert.NotNull(Find("Canvas_ui/Root/helpPanel"));
        Assert.Equal(5, GameManager.GetInstance().getGoldCount());
        Assert.Equal("X5", TextAt(Hud + "mask/root/Button_Gold/Text"));
    }

    [Fact]
    public void HintPagesPayForNewPagesAndRememberTheLastOne()
    {
        StartLevel(1);
        Tap(Hud + "Button_help");
        // A further frame runs before the panel's text is read.
        Host.Frame();
        string help = "Canvas_ui/Root/helpPanel/root/";
        Assert.Equal("Level 1: look around the room first.", TextAt(help + "infoText"));
        // Going to an unpaid page without enough gold opens the store and keeps page 1; with 7
        // gold the next tap shows page 2 of 9.
        Tap(help + "next");
        Assert.NotNull(Find("Canvas_ui/Root/storePanel"));
        Assert.Equal("Level 1: look around the room first.", TextAt(help + "infoText"));
        GameManager.GetInstance().setGoldCount(7);
        Tap(help + "next");
        Assert.Equal("Level 1: the drawer code is on the poster.", TextAt(help + "infoText"));
        Assert.Equal("2/9", TextAt(help + "jd/Text"));
        Assert.Equal(5, GameManager.GetInstance().getGoldCount());
        Tap(help + "return");
        Wait(1);
        Assert.Null(Find("Canvas_ui/Root/helpPanel"));
        // Reopening after return shows page 2 again; stepping back leaves new_showPage1 at 1.
        Tap(Hud + "Button_help");
        Host.Frame();
        Assert.Equal("2/9", TextAt(help + "jd/Text"));
        Tap(help + "last");
        Assert.Equal("1/9", TextAt(help + "jd/Text"));
        Assert.Equal(1, PlayerPrefs.GetInt("new_showPage1"));
    }

    [Fact]
    public void StoreRefusesUnpaidAndAnApprovedPurchaseUnlocksTheHints()
    {
        StartLevel(2);
        Tap(Hud + "Button_help");
        // Without an approved purchase this button shows no waiting overlay and allTips2 stays 0.
        Tap("Canvas_ui/Root/storePanel/root/curLevel_btn");
        Assert.Null(Find("Canvas_ui/Root/waiting(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("allTips2"));
        Wait(1);
        Tap(Hud + "Button_help");
        // With the next purchase approved, the all-levels button sets allTip to 1 and goes
        // straight to help.
        UnityPurchasing.ApproveNextPurchase();
        Tap("Canvas_ui/Root/storePanel/root/allLevel_btn");
        Assert.Equal(1, PlayerPrefs.GetInt("allTip"));
        Assert.NotNull(Find("Canvas_ui/Root/helpPanel"));
    }

    [Fact]
    public void HomeHidesTheBannerAndGoesToTheMenu()
    {
        StartLevel(1);
        Tap(Hud + "mask/root/Button_home");
        // Read right after the tap, before the two-second wait switches the scene to home; the
        // last ad call must hide the banner.
        Assert.Equal(122, GameManager.cur_level);
        Assert.Equal("banner hide", AdLog.Calls.Last());
        Wait(2);
        Assert.Equal("home", Host.CurrentScene);
    }

    [Fact]
    public void RateAndMoreGamesFromTheBarAndTheRatingPanel()
    {
        StartLevel(1);
        Tap(Hud + "mask/root/Button_dianzan");
        Tap(Hud + "mask/root2/more_game");
        // The rating panel is loaded by hand under the panel root; the URLs from the three taps
        // are checked in order.
        PanelManager.GetInstance().LoadOther("Prefabs/public/PJPanel", Find(Panels.TrimEnd('/')).transform);
        Host.Frame();
        Tap(Panels + "PJPanel/bg/goto");
        Assert.Null(Find(Panels + "PJPanel"));
        Assert.Equal(new[] { "market://details?id=com.rentador.machinemaze", "https://play.google.com/store/apps/developer?id=milanex",
            "market://details?id=com.rentador.machinemaze" }, Application.OpenedUrls);
    }

    [Fact]
    public void InventoryOpensAndCloses()
    {
        StartLevel(1);
        Tap(Hud + "beibao");
        Wait(1);
        Assert.NotNull(Find(Hud + "itemRoot/huiqu"));
        Assert.NotNull(Find(Hud + "openBeibao"));
        Tap(Hud + "itemRoot/huiqu");
        Wait(1);
        Assert.Null(Find(Hud + "itemRoot"));
        Assert.NotNull(Find(Hud + "beibao"));
    }

    [Fact]
    public void RewardedVideoAddsTwoGoldAndRatingFiveOnce()
    {
        // Set before the level starts, reversing the false the base constructor gives it.
        homePanel.isOpen = true;
        StartLevel(1);
        Tap(Hud + "mask/root/Button_Gold");
        Wait(1);
        Tap(Hud + "ADPanel/root/Root/lookVedio");
        // Gold is cumulative over the three rewards: 5 after the video, 9 after the download
        // video, 14 after the rating, after which gotoPJ no longer appears.
        Assert.Equal(5, GameManager.GetInstance().getGoldCount());
        Wait(1);
        Assert.Null(Find(Hud + "ADPanel"));
        Tap(Hud + "Button_vedio/Button");
        Wait(1);
        Tap(Hud + "ADPanel/root/Root/lookVedioByDownload");
        Assert.Equal(9, GameManager.GetInstance().getGoldCount());
        Wait(1);
        Tap(Hud + "Button_vedio/Button");
        Wait(1);
        Tap(Hud + "ADPanel/root/Root/gotoPJ");
        Assert.Equal(14, GameManager.GetInstance().getGoldCount());
        Wait(1);
        Tap(Hud + "Button_vedio/Button");
        Wait(1);
        Assert.Null(Find(Hud + "ADPanel/root/Root/gotoPJ"));
    }

    [Fact]
    public void LevelLoadShowsTheBannerAndAnInterstitialEveryTwoMinutes()
    {
        StartLevel(1);
        Assert.Contains("banner show", AdLog.Calls);
        Assert.Contains("interstitial load", AdLog.Calls);
        Assert.DoesNotContain("interstitial show", AdLog.Calls);
        // 121 seconds passes the two-minute mark once; 120 more, 241 in all, passes it twice.
        Wait(121);
        Assert.Single(AdLog.Calls, "interstitial show");
        Wait(120);
        Assert.Equal(2, AdLog.Calls.Count(c => c == "interstitial show"));
    }

    [Fact]
    public void PickedItemFliesToTheBagAndIsSaved()
    {
        StartLevel(1);
        Tap(Hud + "beibao");
        Tap(Panels + "scene1/btn_1");
        Tap(Panels + "s1_pick/mask/item");
        // 1.5 seconds lets the key finish its flight before the row, sprite name and saved
        // Inventory1 string are checked.
        Wait(1.5f);
        Assert.Equal("item/g1_key", Find(Bag + "g1_key/daoju").GetComponent<Image>().sprite.name);
        Assert.Equal(1, Find(Bag.TrimEnd('/')).transform.childCount);
        Assert.Equal("g1_key", PlayerPrefs.GetString("Inventory1"));
        Assert.Null(Find(Panels + "scene1/openGuiziRoot/box/g1_key"));
        // After re-entering, the pick spot stays empty and the autopick panel does not add the key
        // a second time.
        ReEnter();
        Tap(Panels + "scene1/btn_1");
        Assert.Null(Find(Panels + "s1_pick/mask/item"));
        Panel("p_autopick");
        Wait(1.5f);
        Assert.Equal(new[] { "g1_key" }, gameSceneManager.instance.itemList);
    }

    [Fact]
    public void SelectingAnItemHighlightsItAndOpensItsCloseUp()
    {
        StartLevel(1);
        // Puts items straight into the bag without picking them up in the scene.
        uiManager.instance.initAddItem("g1_zhi");
        uiManager.instance.initAddItem("g1_wenjuhe");
        Tap(Hud + "beibao");
        Tap(Bag + "g1_zhi");
        Assert.NotNull(Find(Bag + "g1_zhi/Image_jihuo"));
        Assert.Equal("g1_zhi", gameSceneManager.instance.GetSelectOBJ().name);
        Assert.Equal("item/g1_zhi", Find(Panels + "Event_zhi/root/image").GetComponent<Image>().sprite.name);
        // A second selection moves the highlight and swaps the first item's close-up panel for the
        // second's.
        Tap(Bag + "g1_wenjuhe");
        Assert.Null(Find(Bag + "g1_zhi/Image_jihuo"));
        Assert.NotNull(Find(Panels + "Event_g1_wenjuhe"));
        Assert.Null(Find(Panels + "Event_zhi"));
    }

    [Fact]
    public void UsingUpAnItemRemovesItsRowAndSave()
    {
        StartLevel(1);
        Tap(Panels + "scene1/btn_1");
        Tap(Panels + "s1_pick/mask/item");
        Wait(1.5f);
        // Using the only item empties the list, the row count and the saved Inventory1 string.
        gameSceneManager.instance.useItem("g1_key");
        Host.Frame();
        Assert.Empty(gameSceneManager.instance.itemList);
        Assert.Equal(0, uiManager.instance.itemCount);
        Assert.Equal("", PlayerPrefs.GetString("Inventory1"));

        string[] items = { "g1_key", "g1_zhi", "g1_map", "g2_box", "g3_juzi" };
        foreach (string item in items) uiManager.instance.initAddItem(item);
        Transform rows = uiManager.instance.transform.Find("itemRoot/root/Viewport/root");
        // Straight after useItem, the ScrollRect two levels above the rows is disabled; after
        // updataItemList and a frame, the rows keep their order without the used item.
        gameSceneManager.instance.useItem("g1_key");
        Assert.False(rows.parent.parent.GetComponent<ScrollRect>().enabled);
        uiManager.instance.updataItemList();
        Host.Frame();
        Assert.Equal(items.Skip(1), Enumerable.Range(0, rows.childCount).Select(i => rows.GetChild(i).name));
    }
}
