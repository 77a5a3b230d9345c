/*
 * Lazily created singleton that survives scene loads and gathers "more games" data. It downloads
 * config.txt from a server base read from PlayerPrefs key "moreGameServer" and stores one URL per
 * line. It then fetches 1.JPG, 2.JPG and so on, one per line, as sprites keyed by zero-based
 * index. Callers subscribe through DownLoadConfig and hear through the static downLodeOver event
 * whether info is available; deleCall unsubscribes.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoreGameManager : MonoBehaviour {

    public delegate void EventHandler(bool value);
    /// <summary>
    /// Static, so subscribers stay attached across calls until removed with deleCall.
    /// </summary>
    public static event EventHandler downLodeOver;
    private static MoreGameManager instance = null;
    private static GameObject obj = null;
    public bool isHaveInfo;
    private bool isLoading;
    /// <summary>
    /// Holds every config line, blank ones included; a trailing newline adds an empty last entry.
    /// </summary>
    public ArrayList urlList = new ArrayList();  // url



    /// <summary>
    /// Sprite for each urlList index; the panel reads keys 0 to Count-1.
    /// </summary>
    public Dictionary<int, Sprite> iconInfo = new Dictionary<int, Sprite>(); // 图片

    void Start() {
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// The first call creates the host GameObject; its Start then marks it DontDestroyOnLoad.
    /// </summary>
    public static MoreGameManager GetInstance() {
        if (instance == null) {
            obj = new GameObject();
            obj.name = "MoreGameManager";
            instance = obj.AddComponent(typeof(MoreGameManager)) as MoreGameManager;
        }
        return instance;
    }


    /// <summary>
    /// 下载配置表
    /// </summary>
    public void DownLoadConfig(EventHandler callbc = null) {
        // The callback is added first, so if data is already loaded every current subscriber fires
        // at once with isHaveInfo.
        downLodeOver += callbc;
        if (urlList.Count > 0) {
            if (downLodeOver != null)
                downLodeOver(isHaveInfo);
        } else if (!isLoading) {
            // A call made while the config downloads is answered when that download ends.
            isLoading = true;
            StartCoroutine(UploadConfig());
        }
    }



    /// <summary>
    /// 移除回调
    /// </summary>
    public void deleCall(EventHandler callbc) {
        if (downLodeOver != null)
            downLodeOver -= callbc;
    }


    IEnumerator UploadConfig() {
        WWW www = new WWW(PlayerPrefs.GetString("moreGameServer", "http://203.0.113.10/eescape_room/") + "config.txt"); // 下载配置    

        yield return www;
        // Cleared before the result is checked, so after a failed download urlList stays empty and
        // a later call starts a new download.
        isLoading = false;
        if (!string.IsNullOrEmpty(www.error)) {
            print(www.error);
            isHaveInfo = false;
            if (downLodeOver != null)
                downLodeOver(isHaveInfo);
        } else {
            isHaveInfo = true;
            string[] url = www.text.Split('\n');
      
            for (int i = 0; i < url.Length; i++) {
                // Removes "\r" so lines split from CRLF text match those from LF text.
                string str = url[i].Replace("\r", string.Empty);
                urlList.Add(str);
            }
            configDownLoadOver();
        }
    }

    /// <summary>
    /// 下载 url图片
    /// </summary>
    void configDownLoadOver() {
        for (int i = 0; i < urlList.Count; i++) {
            StartCoroutine(downLoadImage(i));
        }
    }


    // 图片下载
    IEnumerator downLoadImage(int index) {
        // Index 0 pairs with 1.JPG, index 1 with 2.JPG, and so on.
        WWW www = new WWW(PlayerPrefs.GetString("moreGameServer", "http://203.0.113.10/eescape_room/") + (index + 1) + ".JPG"); // 下载图片
        yield return www;
        Texture2D SpriteNetW = www.texture;
        Sprite sp = Sprite.Create(SpriteNetW, new Rect(0, 0, SpriteNetW.width, SpriteNetW.height), new Vector2(0.5f, 0.5f));
        iconInfo.Add(index,sp);
        print(index);

        // The event fires only once every line has its sprite.
        if (iconInfo.Count == urlList.Count) {
            isHaveInfo = true;
            if (downLodeOver != null)
                downLodeOver(isHaveInfo);
        }
    }
}
