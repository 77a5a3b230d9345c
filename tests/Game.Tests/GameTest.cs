using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh player for each test: no objects, empty PlayerPrefs in a temporary file, English.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        Debug.Lines.Clear();
        AudioSource.Played.Clear();
        AdLog.Calls.Clear();
        Advertisement.Reset();
        string prefs = Path.Combine(Path.GetTempPath(), "game-test.prefs");
        File.Delete(prefs);
        PlayerPrefs.FilePath = prefs;
        Host.ScenesDir = Path.Combine(AppContext.BaseDirectory, "scenes");
        string levels = Path.Combine(AppContext.BaseDirectory, "Levels");
        if (!Resources.Roots.Contains(levels)) Resources.Roots.Add(levels);
        Application.systemLanguage = SystemLanguage.English;
        GameManager.cur_level = 1;
        GameManager.storeInitOk = false;
        PurchaseManager.initFinish = false;
        homePanel.isOpen = false;
        // nothing listens on port 1: both servers are unreachable unless a test serves them
        PlayerPrefs.SetString("configUrl", "http://127.0.0.1:1/");
        PlayerPrefs.SetString("moreGameServer", "http://127.0.0.1:1/");
    }

    protected static void Start(string scene) { Host.Start(scene); Host.Frame(); }
    protected static void Tap(string path) { Host.Tap(path); Host.Frame(); }
    protected static void Wait(float seconds) { Host.Wait(seconds); }
    protected static GameObject Find(string path) { return GameObject.Find(path); }
    protected static string TextAt(string path) { return Find(path).GetComponent<Text>().text; }

    /// <summary>The menu, then the saved level started with the start button.</summary>
    protected static void StartLevel(int level)
    {
        PlayerPrefs.SetInt("curLevel", level);
        Start("home");
        Tap("Canvas_scene/root/start_btn");
        Wait(2);
    }

    /// <summary>Home through the HUD, then the level again through the start button.</summary>
    protected static void ReEnter()
    {
        Tap(Hud + "mask/root/Button_home");
        Wait(2);
        Tap("Canvas_scene/root/start_btn");
        Wait(2);
    }

    protected const string Hud = "Canvas_ui/Root/uiPanel/";
    protected const string Panels = "Canvas_scene/PanelRoot/";
    protected static BelneLia.scenePanel_common Scene1 { get { return Find(Panels + "scene1").GetComponent<BelneLia.scenePanel_common>(); } }

    /// <summary>A level panel opened as the scene's hotspots open them, after its first frame.</summary>
    protected static GameObject Panel(string name)
    {
        GameObject go = gameSceneManager.instance.showPanel(name);
        Host.Frame();
        return go;
    }
}
