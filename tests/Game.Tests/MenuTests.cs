/*
 * Exercises the home menu through simulated taps. It covers starting the saved level through the
 * loading scene, the startup state, ad removal by purchase, restoring, the store and developer
 * links, the more-games panel served by a local TestServer, the volume sliders, the about and shop
 * panels, and the save reset. Several tests set PlayerPrefs, or static flags such as
 * PurchaseManager.initFinish and homePanel.isOpen, before Start or just after it to steer what the
 * menu does.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    const string Menu = "Canvas_scene/root/";

    [Fact]
    public void StartGoesThroughLoadingToTheSavedLevel()
    {
        PlayerPrefs.SetInt("curLevel", 2);
        Start("home");
        Tap(Menu + "start_btn");
        Assert.Equal("loading", Host.CurrentScene);
        // Two seconds of frames are enough for the loading scene to hand over to the game scene.
        Wait(2);
        Assert.Equal("game", Host.CurrentScene);
        Assert.Equal(2, GameManager.cur_level);
        // The HUD gold label shows the fresh-save count of 3 after an X.
        Assert.Equal("X3", TextAt(Hud + "mask/root/Button_Gold/Text"));
    }

    [Fact]
    public void ASavedLevelPastTheLastMarksThePassAndStartsLevelOne()
    {
        // A saved level of 7 is past the last level, so start resets to level 1 and sets
        // IsPassOver to 1.
        PlayerPrefs.SetInt("curLevel", 7);
        Start("home");
        Tap(Menu + "start_btn");
        Assert.Equal(1, GameManager.cur_level);
        Assert.Equal(1, PlayerPrefs.GetInt("IsPassOver"));
    }

    [Fact]
    public void StartUpUnlocksLevelOneFillsTheGoldAndPlaysTheMusicAfterASecond()
    {
        // IsPassOver left at 1 is set back to 0 when the menu starts, and level 1 becomes
        // unlocked.
        PlayerPrefs.SetInt("IsPassOver", 1);
        Start("home");
        Assert.Equal(1, GameManager.GetLevelState(1));
        Assert.Equal(0, PlayerPrefs.GetInt("IsPassOver"));
        Assert.Equal("3", TextAt(Menu + "Gold/Text"));
        Assert.NotNull(Find(Menu + "removeAd_btn"));
        // The main music is not played at once; it appears only once a little over a second has
        // passed.
        Assert.DoesNotContain("music/mainMusic", AudioSource.Played);
        Wait(1.1f);
        Assert.Contains("music/mainMusic", AudioSource.Played);
    }

    [Fact]
    public void RemoveAdsIsRefusedUnpaidAndOnlyAnApprovedPurchaseStopsTheAds()
    {
        Start("home");
        // Without an approved purchase, the tap shows no waiting overlay and leaves the ads key at
        // 0.
        Tap(Menu + "removeAd_btn");
        Assert.Null(Find("Canvas_scene/waiting(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("ads"));

        // Once the next purchase is approved, the ads key becomes 1 and the interstitial is
        // destroyed. After that, requesting an interstitial or a banner logs no ad call.
        UnityPurchasing.ApproveNextPurchase();
        Tap(Menu + "removeAd_btn");
        Assert.Equal(1, PlayerPrefs.GetInt("ads"));
        Assert.Contains("interstitial destroy", AdLog.Calls);
        // The log is cleared so that any entry found afterwards can only come from the two
        // requests below.
        AdLog.Calls.Clear();
        ad_script.GetInstance().RequestInter();
        ad_script.GetInstance().showHiedBanner();
        Assert.Empty(AdLog.Calls);
    }

    [Fact]
    public void RemoveAdsWithTheStoreNotReadyShowsTheMessage()
    {
        Start("home");
        // initFinish is set to false after Start so that the store looks not ready at the moment
        // of the tap.
        PurchaseManager.initFinish = false;
        Tap(Menu + "removeAd_btn");
        Assert.Equal("Failed", TextAt("Canvas_ui/Root/messageBox/title"));
        Assert.Equal("Store not ready", TextAt("Canvas_ui/Root/messageBox/message"));
    }

    [Fact]
    public void RestoreShowsTheWaitingOverlayWhichClosesWithTheStoreNotReady()
    {
        Start("home");
        PurchaseManager.initFinish = false;
        Tap(Menu + "reBuy_btn");
        Assert.NotNull(Find("Canvas_scene/waiting(Clone)"));
        // The waiting overlay is expected to be gone once just over 30 seconds have passed with
        // the store not ready.
        Wait(30.1f);
        Assert.Null(Find("Canvas_scene/waiting(Clone)"));
    }

    [Fact]
    public void RateAndMoreGamesOpenTheStoreAndDeveloperPages()
    {
        Start("home");
        Tap(Menu + "dianZan_btn");
        Tap(Menu + "MoreGame_btn");
        // Rate opens the app's store page and more-games opens the developer page, in tap order.
        Assert.Equal(new[] { "market://details?id=com.rentador.machinemaze", "https://play.google.com/store/apps/developer?id=milanex" }, Application.OpenedUrls);
    }

    [Fact]
    public void MoreGamesPanelListsEveryAddressFromTheServerAndOpensIt()
    {
        // The gate is handed to the server and set only after the trip to a level and back, so the
        // server's answers arrive after that trip.
        var gate = new ManualResetEventSlim();
        // The server gives a config with two game addresses on separate lines, one image per
        // entry, and a game-info reply. The menu finds the server through the two PlayerPrefs URLs
        // set next.
        using (var server = new TestServer(new Dictionary<string, string> {
            { "config.txt", "http://game.one\r\nhttp://game.two" }, { "1.JPG", "x" }, { "2.JPG", "y" },
            { "getgameinfo.php?gameid=619", "{\"state\":1,\"comment\":1}" } }, gate))
        {
            PlayerPrefs.SetString("moreGameServer", server.Url);
            PlayerPrefs.SetString("configUrl", server.Url + "getgameinfo.php?gameid=619");
            Start("home");
            // to a level and back before the server answers: the menu asks for the config again
            Tap(Menu + "start_btn");
            Wait(2);
            Tap(Hud + "mask/root/Button_home");
            Wait(2);
            gate.Set();
            // FramesUntil runs frames until the panel exists and homePanel.isOpen is true.
            TestServer.FramesUntil(() => Find("Canvas_scene/moreGamePanel") != null && homePanel.isOpen);
            string content = "Canvas_scene/moreGamePanel/root/Scroll View/Viewport/Content";
            // Two config lines give two list items and two urlList entries. The repeated config
            // request must not log an exception.
            Assert.Equal(2, Find(content).transform.childCount);
            Assert.Equal(2, MoreGameManager.GetInstance().urlList.Count);
            Assert.DoesNotContain(Debug.Lines, l => l.StartsWith("Exception"));
            Assert.Equal("More games", TextAt("Canvas_scene/moreGamePanel/root/biaoti"));
            Tap(content + "/item(Clone)/1/goto");
            // The goto button under child 1 opens the second address from the config.
            Assert.Equal("http://game.two", Application.OpenedUrls.Single());
            Tap("Canvas_scene/moreGamePanel/root/close");
            Wait(0.5f);
            Assert.Null(Find("Canvas_scene/moreGamePanel"));
            Assert.True(homePanel.isOpen);
        }
    }

    [Fact]
    public void UnreachableServersGiveNoPanelAndTheFlagOff()
    {
        // isOpen is forced true before Start; with no server reachable the menu turns it off and
        // shows no panel.
        homePanel.isOpen = true;
        Start("home");
        TestServer.FramesUntil(() => !homePanel.isOpen);
        // The extra second checks that the flag stays off and that no panel turns up late.
        Wait(1);
        Assert.False(homePanel.isOpen);
        Assert.Null(Find("Canvas_scene/moreGamePanel"));
    }

    [Fact]
    public void SoundSlidersShowAndKeepTheVolumes()
    {
        // Only effectVolume is saved, and the effect slider starts at that value.
        PlayerPrefs.SetFloat("effectVolume", 0.5f);
        Start("home");
        Tap(Menu + "voice_btn");
        string panel = "Canvas_scene/voicePanel/root/";
        Assert.Equal(0.5f, Find(panel + "effectVoice").GetComponent<Slider>().value);
        // Sliding the main slider sets the volume that GetVolume(true) returns and saves it as
        // mainVolume.
        Host.Slide(panel + "mainVoice", 0.25f);
        Assert.Equal(0.25f, audioManager.GetInstance().GetVolume(true));
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("mainVolume"));
        Tap(panel + "close");
        Assert.Null(Find("Canvas_scene/voicePanel"));
    }

    [Fact]
    public void AboutAndShopPanelsOpenAndClose()
    {
        Start("home");
        Tap(Menu + "about_btn");
        Assert.NotNull(Find("Canvas_scene/aboutPanel"));
        Tap("Canvas_scene/aboutPanel/close");
        Assert.Null(Find("Canvas_scene/aboutPanel"));
        Tap(Menu + "Store_btn");
        // detil1 and detil3 are the 10 and 200 gold packs; tapping meigui1 before close must not
        // stop the panel from closing.
        Assert.Equal("10 gold", TextAt("Canvas_scene/shopPanel/root/detil1"));
        Assert.Equal("200 gold", TextAt("Canvas_scene/shopPanel/root/detil3"));
        Tap("Canvas_scene/shopPanel/root/meigui1");
        Tap("Canvas_scene/shopPanel/root/close");
        Wait(0.5f);
        Assert.Null(Find("Canvas_scene/shopPanel"));
    }

    [Fact]
    public void ResetWipesEverySavedKey()
    {
        PlayerPrefs.SetInt("goldCount", 40);
        Start("home");
        // This button deletes every saved key, including the gold set before Start and level 1's
        // unlock key.
        Tap(Menu + "jieshao_btn");
        Assert.False(PlayerPrefs.HasKey("goldCount"));
        Assert.False(PlayerPrefs.HasKey("levelUnlock1"));
    }
}
