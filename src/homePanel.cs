/*
 * Drives the main menu. On Start it initializes shared managers, finds button transforms under
 * "root", and routes all their clicks to one Click handler that tells them apart by transform. It
 * also fetches a remote config flag into the static isOpen, refreshes the gold label, and starts
 * the main music after a delay. show and hied toggle root, and OnDestroy removes the more-games
 * callback registered in Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

// Main界面管理
public class homePanel : MonoBehaviour
{

    public static homePanel instance;

    /// <summary>
    /// 开始按钮，除第一次进入开始游戏，以后进入都是继续游戏
    /// </summary>
    public Transform start_btn;//开始游戏
    public Transform removeAd_btn;//去除广告
    public Transform reBuy_btn;//恢复购买
    public Transform MoreGame_btn;//更多游戏
    public Transform dianZan_btn;//去点赞
    public Transform root;

    public Transform voice_btn;
    public Transform about_btn;
    public Transform shop_Btn;
    public Transform jieshao_btn;
    public Transform addGold_btn;
    public Transform level_btn;
    public Text text1;
    public Text text2;
    public Text goldText;
    public static bool isOpen;

	void Start ()
    {
        instance = this;

        // A nonzero IsPassOver value is reset to 0 whenever the menu starts.
        if (GameManager.GetInstance().GetIsPassOver()!=0)
        {//全部关卡通关
            PlayerPrefs.SetInt("IsPassOver",0);
        }
        ad_script.GetInstance().RequestInter();
        //初始化一些系统
        GameManager.GetInstance();
        // Level 1 is unlocked every time the menu starts.
        GameManager.UnlockLevel(1);
        PanelManager.GetInstance();
        GameInfoDataManager.GetInstance();
        

        //设置静音按钮
        voice_btn = base.transform.Find("root/voice_btn");
        // These fields are overwritten by path lookups, so the scene hierarchy must match these
        // paths; start_btn, removeAd_btn, reBuy_btn, MoreGame_btn, dianZan_btn and root are not
        // looked up and must be assigned in the Inspector.
        shop_Btn = base.transform.Find("root/Store_btn");
        jieshao_btn = base.transform.Find("root/jieshao_btn");
        addGold_btn = base.transform.Find("root/Gold/add");
        level_btn = base.transform.Find("root/level_btn");
        goldText = this.transform.Find("root/Gold/Text").GetComponent<Text>();

        about_btn = base.transform.Find("root/about_btn");
        // Every button registers against this same object, and Click then compares the sender's
        // transform with each field to decide the action.
        EventInterface.AddOnEvent(start_btn.gameObject, base.gameObject, "Click", "onClick");//开始游戏
        EventInterface.AddOnEvent(removeAd_btn.gameObject, base.gameObject, "Click", "onClick");//去除广告
        EventInterface.AddOnEvent(reBuy_btn.gameObject, base.gameObject, "Click", "onClick");//恢复购买
        EventInterface.AddOnEvent(MoreGame_btn.gameObject, base.gameObject, "Click", "onClick");//更多游戏
        EventInterface.AddOnEvent(dianZan_btn.gameObject, base.gameObject, "Click", "onClick");//去点赞

        EventInterface.AddOnEvent(voice_btn.gameObject, base.gameObject, "Click", "onClick");//语音设置
        EventInterface.AddOnEvent(shop_Btn.gameObject, base.gameObject, "Click", "onClick");//商店
        EventInterface.AddOnEvent(jieshao_btn.gameObject, base.gameObject, "Click", "onClick");//解锁介绍
        EventInterface.AddOnEvent(addGold_btn.gameObject, base.gameObject, "Click", "onClick");//增加金币
        EventInterface.AddOnEvent(about_btn.gameObject, base.gameObject, "Click", "onClick");// 关于
        EventInterface.AddOnEvent(level_btn.gameObject, base.gameObject, "Click", "onClick");// 选关

        StartCoroutine(UploadConfig());
        MoreGameManager.GetInstance().DownLoadConfig(callbc);
        upDataGold();

        PurchaseManager.GetInstance();
        // If the store finished initializing before this menu started, the remove-ads button is
        // shown immediately; otherwise it keeps its scene state until storeIsInitOk is called.
        if (GameManager.storeInitOk)
        {
            storeIsInitOk();
        }

        // Only non-Chinese languages replace text1 with English; Chinese keeps the text set in the
        // scene.
        switch (Application.systemLanguage.ToString())
        {
            case "ChineseSimplified":
            case "Chinese":
            case "ChineseTraditional":
                break;
            default:
                  text1.text = "Restore purchase";
                break;
        }
        StartCoroutine(playMainMusic());
    }

    public void upDataGold()
    {
        goldText.text = GameManager.GetInstance().getGoldCount()+"";
    }


    //初始化商店库存
    void initInventory()
    {
        string inventoryIms = GameInfoDataManager.GetInstance().GetAllDontDestoryInventory();
        print(inventoryIms);
        // Empty pieces are skipped, so "a,,b," adds only "a" and "b".
        string[] itemArray = inventoryIms.Split(',');
        for (int i = 0; i < itemArray.Length; i++)
        {
            if (itemArray[i]!=string.Empty)
            {
                uiManager.instance.initAddItem(itemArray[i]);
            }
        }
           
    }

    IEnumerator playMainMusic()
    {
        // Waits one second before starting the main music.
        yield return new WaitForSeconds(1);
        audioManager.GetInstance().PlayMainMuisc("music/mainMusic");
    }

    public void show()
    {
        root.gameObject.SetActive(true);
    }

    public void hied()
    {
        root.gameObject.SetActive(false);
    }

    public void storeIsInitOk()
    {
        removeAd_btn.gameObject.SetActive(true);
    }

    IEnumerator UploadConfig()
    {
        yield return new WaitForSeconds(0.1f);

        // A "configUrl" value saved in PlayerPrefs takes precedence over the built-in address.
        string url = PlayerPrefs.GetString("configUrl", "http://config.example/getgameinfo.php?gameid=619");
        WWW www = new WWW(url);

        yield return www;

        // A request error sets isOpen to false, while a successful response sets it to true only
        // when both state and comment equal 1; for example, state 1 with comment 0 leaves isOpen
        // unchanged.
        if (!string.IsNullOrEmpty(www.error))
        {
            print(www.error);
            isOpen = false;
        }
        else
        {
            print(www.text);
            cofigInfo info = cofigInfo.CreateFromJSON(www.text);
            print(info.state);
            print(info.comment);
            if (info.state==1 && info.comment==1)
            {
                isOpen = true;
            }
        }
        
    }

    void OnDestroy()
    {
        // Unregisters callbc so the manager does not call back into this destroyed panel.
        MoreGameManager.GetInstance().deleCall(callbc);
    }

    void callbc(bool isOk)
    {
        // The more-games panel is added under this transform only when the config download reports
        // success.
        if(isOk) PanelManager.GetInstance().LoadOther("Prefabs/public/moreGamePanel", transform);
    }

    # region 方法

    public  void Click(GameObject go)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // This local variable hides the root field; the comparisons below are reference checks
        // against the button transforms.
        Transform root = go.transform;
        if (root == start_btn)//开始游戏
        {
            GameManager.GetInstance().loadLevel(GameManager.GetInstance().GetCurLevel());
        }
        else if (root == removeAd_btn)//去除广告
        {
            GameManager.BuyAD();
        }
        else if (root == MoreGame_btn)//更多游戏
        {
            GameManager.GetInstance().moGame();
        }
        else if (root == dianZan_btn)//去点赞
        {
            GameManager.GetInstance().goToPJ();
        }
        else if (root == reBuy_btn)//恢复购买
        {
            PurchaseManager.GetInstance().Restore();
            GameManager.GetInstance().showWaiting(30);
        }
        //如果点击的是静音按钮
        else if (root == voice_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/voicePanel",transform);
        }
        else if (root == about_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/aboutPanel", transform);
        }
        else if (root == shop_Btn || root == addGold_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/shopPanel", transform);
        }
        else if (root == level_btn)
        {
            // Hides the menu before opening the level selection panel.
            hied();
            PanelManager.GetInstance().LoadOther("Prefabs/public/LevelPanel", transform);
        }
        else if (root == jieshao_btn)
        {
            // Deletes every PlayerPrefs key, including the IsPassOver and configUrl values used in
            // this file.
            PlayerPrefs.DeleteAll();
        }
    }

        #endregion
}



/// <summary>
/// The shape of the remote config JSON; JsonUtility fills the fields by name, and any field absent
/// from the response stays 0.
/// </summary>
public class cofigInfo
{
    public int state;
    public int comment;

    public static cofigInfo CreateFromJSON(string jsonString)
    {
        return JsonUtility.FromJson<cofigInfo>(jsonString);
    }
}
