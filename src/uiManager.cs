/*
 * Runs the in-game UI overlay: a settings bar that slides in and out, an inventory strip of item
 * rows, and inspection panels opened for selected items. Awake looks up child transforms by path
 * and routes every button to Click, which tells them apart by reference; Update hides the settings
 * bar after 10 seconds except on levels 0 and 122. GetItem saves an item to GameInfoDataManager,
 * animates a copy toward the bag icon, then passes the name to gameSceneManager.getItem. Rows are
 * added one by one by initAddItem, rebuilt from gameSceneManager.instance.itemList by intItemList,
 * and removed by deleItem. Selecting a row highlights it, reports it to gameSceneManager and opens
 * a panel picked from the row's name and the current level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class uiManager : MonoBehaviour
{
    Transform btn_help;
    Transform btn_home;
    Transform btn_dianzan;
    Transform btn_moreGame;
    Transform Gold;
    Transform itemRoot;
    Transform itemRootShow;
    Transform Magnifier;
    Transform itemClone;
    Transform addGoldRoot;
    Transform setting_btn;
    /// <summary>
    /// root slides horizontally and root2 vertically; hideSetting and the setting button move both
    /// together.
    /// </summary>
    Transform root;
    Transform vedio_btn;
    Transform removeAD_btn;
    Transform root2;
    Transform voice_btn;
    Transform shouHui_btn;
    Transform huiquBtn;

    public static uiManager instance;
    /// <summary>
    /// Counts rows added by initAddItem minus rows removed by deleItem; it sets the strip height at
    /// 94 per row plus 10 and the fly-in target in onOver1.
    /// </summary>
    public int itemCount;
    /// <summary>
    /// isShowSetting is true while the bar is out, and showTime holds the seconds it has been out.
    /// </summary>
    bool isShowSetting;
    float showTime;
    /// <summary>
    /// Slots for panels opened by the per-level handlers; slot numbers are reused across levels,
    /// and closePanel checks every slot.
    /// </summary>
    public GameObject showOBJ1;
    public GameObject showOBJ2;
    public GameObject showOBJ3;
    public GameObject showOBJ4;
    public GameObject showOBJ5;
    public GameObject showOBJ6;
    public GameObject showOBJ7;
    public GameObject showOBJ8;
    public GameObject showOBJ9;
    public GameObject showOBJ10;
    public GameObject zhiOBJ;
    public GameObject zhi1OBJ;
    ArrayList DontDestoryInventoryItems = new ArrayList();

    /// <summary>
    /// Awake does not look these up, so they come from serialized references and must be set before
    /// Awake registers them.
    /// </summary>
    public Transform beibao;
    public Transform openBeibao;
    void Awake()
    {
        instance = this;
        // The bar starts out, so the 10-second hide timer runs from scene start.
        isShowSetting = true;
        itemCount = 0;
        showTime = 0;
        root = transform.Find("mask/root");
        root2 = transform.Find("mask/root2");
        setting_btn = transform.Find("Button_setting");
        btn_help = transform.Find("Button_help");
        //关卡按钮
        btn_home = transform.Find("mask/root/Button_home");
        //点赞按钮
        btn_dianzan = transform.Find("mask/root/Button_dianzan");
        //更多游戏按钮
        btn_moreGame = transform.Find("mask/root2/more_game");
        Gold = transform.Find("mask/root/Button_Gold");
        itemRoot = transform.Find("itemRoot/root/Viewport/root");
        itemRootShow = transform.Find("itemRoot");
        huiquBtn = itemRootShow.Find("huiqu");
        itemClone = transform.Find("item");
        addGoldRoot = transform.Find("mask/root/Button_Gold");
        vedio_btn = transform.Find("Button_vedio/Button");
        removeAD_btn = transform.Find("mask/root/Button_removeAD");
        voice_btn = transform.Find("mask/root2/Button_voice");
        shouHui_btn = transform.Find("mask/root/shouqi");
        // Every button shares Click, which compares the sender with the stored transforms to
        // decide what to do.
        NewEventInterface.AddOnEvent(shouHui_btn, Click, "onClick");
        NewEventInterface.AddOnEvent(btn_help, Click, "onClick");
        NewEventInterface.AddOnEvent(btn_home, Click, "onClick");
        NewEventInterface.AddOnEvent(btn_dianzan, Click, "onClick");
        NewEventInterface.AddOnEvent(btn_moreGame, Click, "onClick");
        NewEventInterface.AddOnEvent(addGoldRoot, Click, "onClick");
        NewEventInterface.AddOnEvent(setting_btn, Click, "onClick");
        NewEventInterface.AddOnEvent(vedio_btn, Click, "onClick");
        NewEventInterface.AddOnEvent(removeAD_btn, Click, "onClick");
        NewEventInterface.AddOnEvent(voice_btn, Click, "onClick");
        NewEventInterface.AddOnEvent(beibao, Click, "onClick");
        NewEventInterface.AddOnEvent(openBeibao, Click, "onClick");
        NewEventInterface.AddOnEvent(huiquBtn, Click, "onClick");

        // The gold label is set once here, e.g. 25 gold shows "X25"; later changes are not
        // reflected by this class.
        transform.Find("mask/root/Button_Gold/Text").GetComponent<Text>().text = "X" + GameManager.GetInstance().getGoldCount();
        //关卡1
        if (GameManager.cur_level == 0)
        {
            // On level 0 the settings button, both bars, help and the video button are all hidden.
            setting_btn.gameObject.SetActive(false);
            root.gameObject.SetActive(false);
            root2.gameObject.SetActive(false);
            btn_help.gameObject.SetActive(false);
            transform.Find("Button_vedio").gameObject.SetActive(false);
        }
    }


    void Update()
    {
        // Level 122 is the value Click sets before loading the "loading" scene; on it and on level
        // 0 the auto-hide timer does not run.
        if (GameManager.cur_level == 122 || GameManager.cur_level == 0)
        {
            return;
        }
        if (isShowSetting)
        {
            showTime += Time.deltaTime;
            // After 10 seconds with the bar out, it hides; the like and gold buttons reset
            // showTime to keep it out longer.
            if (showTime >= 10)
            {
                hideSetting();
            }

        }
    }

    void hideSetting()
    {
        isShowSetting = false;
        showTime = 0;
        // OnKill runs when the tween finishes or is killed, so the setting button reappears only
        // after root reaches -550.
        root.DOLocalMoveX(-550, 0.5f).OnKill(showBtn);
        root2.DOLocalMoveY(338, 0.5f);
    }
    void showBtn()
    {
        setting_btn.gameObject.SetActive(true);
    }
    void showInventory()
    {
        // Toggles the strip: an open strip slides to 655 and heid1 deactivates it and swaps the
        // bag icons at the end; a closed one is activated first so it can animate, then slides to
        // 524 and show1 re-enables the close button.
        if (itemRootShow.gameObject.activeSelf)
        {
            itemRootShow.DOLocalMoveX(655, 0.5f).OnKill(heid1);
            huiquBtn.gameObject.SetActive(false);
        }
        else
        {
            itemRootShow.gameObject.SetActive(true);
            beibao.gameObject.SetActive(false);
            openBeibao.gameObject.SetActive(true);
            itemRootShow.DOLocalMoveX(524, 0.5f).OnKill(show1);
        }
    }
    void heid1()
    {
        itemRootShow.gameObject.SetActive(false);
        beibao.gameObject.SetActive(true);
        openBeibao.gameObject.SetActive(false);
    }
    void show1()
    {
        huiquBtn.gameObject.SetActive(true);
    }
    public void Click(Transform tr)
    {
        // The click sound plays for any registered button, even when no branch below matches it.
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == this.btn_help)
        {
            GameManager.GetInstance().reqHelp();
        }
        //关卡按钮
        else if (tr == this.btn_home)
        {
            // Home does nothing when no ad_script instance exists, so the banner is never hidden
            // without a scene change.
            if (ad_script.instance == null)
            {
                return;
            }
            ad_script.GetInstance().hiedBanner();
            // cur_level is set to 122 before the async load so Update stops the auto-hide timer
            // meanwhile.
            GameManager.cur_level = 122;
            Application.LoadLevelAsync("loading");
        }
        //点赞按钮
        else if (tr == this.btn_dianzan)
        {
            showTime = 0;
            GameManager.GetInstance().goToPJ();
        }
        else if (tr == this.btn_moreGame)
        {
            GameManager.GetInstance().moGame();
        }
        else if (tr == removeAD_btn)
        {
            GameManager.BuyAD();
        }
        //背包按钮
        else if (tr == beibao || tr == huiquBtn || tr == openBeibao)
        {
            showInventory();
        }
        else if (tr == addGoldRoot)
        {
            showTime = 0;
            PanelManager.GetInstance().LoadOther("Prefabs/public/ADPanel", transform);
        }
        else if (tr == voice_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/voicePanel", transform);
        }
        else if (tr == setting_btn)
        {
            setting_btn.gameObject.SetActive(false);
            // Slides both bars back into view at -35 and 71 and restarts the timer; showBtn is not
            // involved because the button is hidden here.
            root.DOLocalMoveX(-35, 0.5f);
            root2.DOLocalMoveY(71, 0.5f);
            isShowSetting = true;
            showTime = 0;
        }
        //看广告获取奖励
        else if (tr == vedio_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/ADPanel", transform);
        }
        else if (tr == shouHui_btn)
        {
            hideSetting();
        }
    }
    public void initAddItem(string itemName)
    {
        // The name is added to gameSceneManager's list before the row exists, and it becomes the
        // row's name, which deleItem and hasEvent use as the key.
        gameSceneManager.instance.itemList.Add(itemName);
        Transform item = Instantiate(itemClone);
        item.SetParent(itemRoot, false);
        item.gameObject.SetActive(true);
        Sprite nameSprite = Resources.Load("item/" + itemName, typeof(Sprite)) as Sprite;
        //为空可以使用空白图片显示
        if (nameSprite == null)
        {
            print("没有找到资源,已经加载默认图标，请检查！！！" + itemName);
            // A missing sprite falls back to the default icon and the item is still added, as in
            // intItemList.
            nameSprite = Resources.Load("default", typeof(Sprite)) as Sprite;
        }
        itemCount++;
        item.name = itemName;
        GameObject daoju = item.Find("daoju").gameObject;
        daoju.GetComponent<Image>().sprite = nameSprite;
        NewEventInterface.AddOnEvent(item, selectItem, "ButtononClick");
        daoju.SetActive(true);
        // childCount includes the new row, so the 4th item leaves scrolling off and the 5th turns
        // it on.
        if (itemRoot.childCount < 5)
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = false;
        }
        else
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = true;
        }
        // Height is 94 per row plus 10, e.g. three rows give 292.
        itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 94 * itemCount + 10);
    }
    public void addItem(string itemName)
    {
        initAddItem(itemName);
    }
    public void deleItem(string itemName)
    {
        // With saving on, the regular inventory is tried first and the persistent one only if that
        // fails; the warning prints when both fail, and the visible row is removed either way.
        if (GameInfoDataManager.GetInstance().isSave && !GameInfoDataManager.GetInstance().useInventory(itemName)
            && !GameInfoDataManager.GetInstance().useDontDestoryInventory(itemName))
        {
            print("存储数据里没有找到该道具！！！");
        }
        // Find matches a direct child by name; with duplicate names, only one row is removed per
        // call.
        if (itemRoot.Find(itemName) == null)
        {
            return;
        }
        itemCount--;
        DestroyObject(itemRoot.Find(itemName).gameObject);
        // The destroyed row is still a child until the end of the frame, so the rows left are
        // counted by itemCount.
        if (itemCount < 5)
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = false;
            // Under five rows scrolling is off, so the list is snapped back to y 0 to avoid being
            // left scrolled.
            itemRoot.localPosition = new Vector3(itemRoot.localPosition.x, 0);
        }
        else
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = true;
        }
        itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 94 * itemCount + 10);
    }
    public void updataItemList()
    {
        intItemList();
    }
    public void initItemRoot(int item_count)
    {
        //清除所有
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            // Destroy is deferred until the end of the frame, so childCount does not drop during
            // this loop; the old rows are then detached, so the new clones start at index 0.
            Destroy(itemRoot.GetChild(i).gameObject);
        }
        itemRoot.DetachChildren();
        //小于5个不能滑动
        if (item_count < 5)
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = false;
        }
        else
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = true;
        }

        // Creates blank clones of the template; intItemList then names them and sets their sprites
        // by index.
        for (int i = 0; i < item_count; i++)
        {
            Transform item = Instantiate(itemClone);
            item.SetParent(itemRoot, false);
            item.gameObject.SetActive(true);
        }
        // Height comes from item_count, e.g. six items give 574.
        itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 94 * item_count + 10);
    }
    public void clearSeleObj(GameObject go)
    {
        // Turns off the highlight on every row; the passed object is not consulted.
        int childcount = itemRoot.childCount;
        for (int i = 0; i < childcount; i++)
        {
            itemRoot.GetChild(i).Find("Image_jihuo").gameObject.SetActive(false);
        }
    }
    void intItemList()
    {
        // Rebuilds the whole strip from gameSceneManager's list.
        List<string> itemList = gameSceneManager.instance.itemList;
        initItemRoot(itemList.Count);
        for (int i = 0; i < itemList.Count; i++)
        {
            Sprite nameSprite = Resources.Load("item/" + itemList[i], typeof(Sprite)) as Sprite;
            if (nameSprite == null)
            {
                print(itemList[i]);
                print("没有找到资源");
                nameSprite = Resources.Load("default", typeof(Sprite)) as Sprite;
            }
            // Rows are matched to the list by index, which relies on initItemRoot having detached
            // the old rows. Each row's name becomes the key that deleItem and hasEvent use.
            itemRoot.GetChild(i).name = itemList[i];
            GameObject daoju = itemRoot.GetChild(i).Find("daoju").gameObject;
            daoju.GetComponent<Image>().sprite = nameSprite;
            NewEventInterface.AddOnEvent(itemRoot.GetChild(i), selectItem, "ButtononClick");
            daoju.SetActive(true);
        }
    }
    public void selectItem(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/lookItem");
        // Clears every highlight so that only the pressed row ends up highlighted.
        int childcount = itemRoot.childCount;
        for (int i = 0; i < childcount; i++)
        {
            itemRoot.GetChild(i).Find("Image_jihuo").gameObject.SetActive(false);
        }
        if (tr != null)
        {
            tr.Find("Image_jihuo").gameObject.SetActive(true);
            // A row still named "item" carries no item, so its highlight is removed and the
            // selection is cleared with null.
            if (tr.name == "item")
            {
                tr.Find("Image_jihuo").gameObject.SetActive(false);
                gameSceneManager.instance.onSelectItem(null);
                return;
            }
        }
        gameSceneManager.instance.onSelectItem(tr.gameObject);

        // The row name drives which inspection panel opens.
        hasEvent(tr.name);
    }
    public void GetItem(Transform item, string itemName, bool dontDestoryItemByLoad = false)
    {
        // The flag picks the persistent inventory or the regular one; saving happens before any
        // animation.
        if (dontDestoryItemByLoad)
        {
            GameInfoDataManager.GetInstance().saveDontDestoryInventory(itemName);

        }
        else
        {
            GameInfoDataManager.GetInstance().saveInventory(itemName);
        }

        // Without a source transform the item goes straight to gameSceneManager with no animation.
        if (item == null)
        {
            gameSceneManager.instance.getItem(itemName);
            return;
        }
        // The copy starts at the source's pose, is moved under this UI keeping its world position,
        // then grows to scale 2 while moving to the center in 0.5s.
        GameObject newItem = GameObject.Instantiate(item.gameObject, item.position,
                                             item.rotation, item.parent);
        item = newItem.transform;
        item.SetParent(this.transform, true);
        item.gameObject.SetActive(true);
        item.DOLocalMove(new Vector3(0, 0, 0), 0.5f);
        item.DOScale(2, 0.5f).OnKill(() => onOver1(item, itemName));

    }
    void onOver1(Transform item, string itemName)
    {
        // Second step: shrinks to 0 while flying to the bag over 0.5s; onOver2 then hands over the
        // name and destroys the copy, so about one second passes before getItem runs.
        item.DOScale(0, 0.5f).OnKill(() => onOver2(item, itemName));
        if (itemRootShow.gameObject.activeSelf)
        {
            if (itemCount < 4)
            {
                // With the strip open the target y is 100 - (itemCount - 1) * 100: 1 gives 100, 2
                // gives 0, 3 gives -100; from 4 on it stays at -163.
                item.DOLocalMove(new Vector3(beibao.transform.localPosition.x, 100 - (itemCount - 1) * 100, 0), 0.5f);
            }
            else
            {
                item.DOLocalMove(new Vector3(beibao.transform.localPosition.x, -163, 0), 0.5f);
            }
        }
        else
        {
            // With the strip closed the copy flies to the bag icon itself.
            item.DOLocalMove(beibao.transform.localPosition, 0.5f);
        }
    }
    void onOver2(Transform item, string itemName)
    {
        item.gameObject.SetActive(false);
        gameSceneManager.instance.getItem(itemName);
        DestroyObject(item.gameObject);
    }
    void hasEvent(string name)
    {
        //通用查看按钮
        if (name.Contains("zhi"))
        {
            closePanel(zhiOBJ);
            if (zhiOBJ == null || !zhiOBJ.gameObject.activeSelf)
            {
                // The panel is loaded only when missing or hidden, but "show" is sent on every
                // selection.
                zhiOBJ = PanelManager.GetInstance().Load(string.Empty, "Event_zhi");
            }
            zhiOBJ.SendMessage("show");
            return;
        }
        // Levels outside 1 to 6 open no panel.
        switch (GameManager.cur_level)
        {
            case 1:
                doScene1Event(name);
                break;
            case 2:
                doScene2Event(name);
                break;
            case 3:
                doScene3Event(name);
                break;
            case 4:
                doScene4Event(name);
                break;
            case 5:
                doScene5Event(name);
                break;
            case 6:
                doScene6Event(name);
                break;
        }
    }
    //关闭所有面板
    void closePanel(GameObject selfobj)
    {
        // Calls lastPanel(false) once for each other open panel; selfobj is excluded so
        // reselecting an item does not close its own panel, and unassigned or destroyed slots test
        // false.
        if (zhiOBJ && zhiOBJ.gameObject.activeSelf && selfobj != zhiOBJ)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (zhi1OBJ && zhi1OBJ.gameObject.activeSelf && selfobj != zhi1OBJ)
        {
            gameSceneManager.instance.lastPanel(false);
        }

        if (showOBJ1 && showOBJ1.gameObject.activeSelf && selfobj != showOBJ1)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ2 && showOBJ2.gameObject.activeSelf && selfobj != showOBJ2)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ3 && showOBJ3.gameObject.activeSelf && selfobj != showOBJ3)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ4 && showOBJ4.gameObject.activeSelf && selfobj != showOBJ4)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ5 && showOBJ5.gameObject.activeSelf && selfobj != showOBJ5)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ6 && showOBJ6.gameObject.activeSelf && selfobj != showOBJ6)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ7 && showOBJ7.gameObject.activeSelf && selfobj != showOBJ7)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ8 && showOBJ8.gameObject.activeSelf && selfobj != showOBJ8)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ9 && showOBJ9.gameObject.activeSelf && selfobj != showOBJ9)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ10 && showOBJ10.gameObject.activeSelf && selfobj != showOBJ10)
        {
            gameSceneManager.instance.lastPanel(false);
        }
    }
    //场景1的特有道具
    void doScene1Event(string name)
    {
        if (name == "g1_wenjuhe")
        {
            // Each handler closes other panels, then loads its own only if its slot is empty or
            // hidden, so an open panel is kept rather than reloaded.
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.gameObject.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_g1_wenjuhe");
            }
        }
    }
    void doScene4Event(string name)
    {
        if (name == "g4_book")
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.gameObject.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_g4_book");
            }
        }
        else if (name == "g4_wano")
        {
            closePanel(showOBJ2);
            if (showOBJ2 == null || !showOBJ2.gameObject.activeSelf)
            {
                showOBJ2 = gameSceneManager.instance.showPanel("Event_g4_wano");
            }
        }
    }
    void doScene2Event(string name)
    {
        if (name == "g2_box")
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.gameObject.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_g2_box");
            }
        }
    }
    void doScene3Event(string name)
    {
        if (name == "g3_shouyingji")
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.gameObject.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_shouyji");
            }
        }
        else if (name == "g3_xitie")
        {
            closePanel(showOBJ2);
            if (showOBJ2 == null || !showOBJ2.gameObject.activeSelf)
            {
                showOBJ2 = gameSceneManager.instance.showPanel("Event_xitie");
            }
        }
        else if (name == "g3_yagaoguan")
        {
            closePanel(showOBJ3);
            if (showOBJ3 == null || !showOBJ3.gameObject.activeSelf)
            {
                showOBJ3 = gameSceneManager.instance.showPanel("Event_yagao");
            }
        }
        else if (name.Contains("g3_suijuzi"))
        {
            closePanel(showOBJ4);
            if (showOBJ4 == null || !showOBJ4.gameObject.activeSelf)
            {
                showOBJ4 = gameSceneManager.instance.showPanel("Event_juzi");
            }
            showOBJ4.SendMessage("show");
        }
    }
    void doScene5Event(string name)
    {
        //相机盒子 
        if (name.Contains("g5_box1"))
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.gameObject.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_g5_box1");
            }
        }
    }
    void doScene6Event(string name)
    {
        // Exact name matches; each name has its own slot so their panels can be tracked
        // separately.
        if (name == "g6_box1")
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.gameObject.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_g6_box1");
            }
        }
        else if (name == "g6_tongxingzheng")
        {
            closePanel(showOBJ2);
            if (showOBJ2 == null || !showOBJ2.gameObject.activeSelf)
            {
                showOBJ2 = gameSceneManager.instance.showPanel("Event_g6_tongxingzheng");
            }
        }
        else if (name == "g6_gunzi")
        {
            closePanel(showOBJ3);
            if (showOBJ3 == null || !showOBJ3.gameObject.activeSelf)
            {
                showOBJ3 = gameSceneManager.instance.showPanel("Event_g6_gunzi");
            }
        }
    }
}
