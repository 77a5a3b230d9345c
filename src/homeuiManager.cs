/*
 * Runs a scene's on-screen HUD: its buttons, a scrolling item strip, and the event panels that
 * open when an item is selected. Awake finds the child transforms by fixed paths and routes every
 * button to Click, which tells the senders apart by reference. Item slots are clones of the "item"
 * template under itemRoot, added one at a time by initAddItem or rebuilt from
 * gameSceneManager.instance.itemList by intItemList, and each slot calls selectItem when pressed.
 * GetItem animates a picked-up object into the inventory and then hands its name to
 * gameSceneManager. selectItem passes the slot name to hasEvent, which picks a panel by name and
 * GameManager.cur_level and tracks it in zhiOBJ or a showOBJ field.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

/// <summary>
/// Awake sets the static instance, so the most recently awakened HomeuiManager is the one other
/// scripts reach.
/// </summary>
public class HomeuiManager : MonoBehaviour {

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
    Transform root;
    Transform vedio_btn;
    Transform removeAD_btn;
    Transform root2;
    Transform voice_btn;
    Transform shouHui_btn;
    Transform huiquBtn;

    public static HomeuiManager instance;
    /// <summary>
    /// Slot count that is raised by initAddItem and lowered by deleItem; it sizes the strip's
    /// content and picks the fly-in target in onOver1.
    /// </summary>
    public int itemCount;
    bool isShowSetting;
    ArrayList DontDestoryInventoryItems = new ArrayList();

    float showTime;

    /// <summary>
    /// Hold the event panels opened by the doScene*Event methods; closePanel checks each of them.
    /// </summary>
    public GameObject showOBJ1, showOBJ2, showOBJ3, showOBJ4, showOBJ5, showOBJ6, showOBJ7, showOBJ8, showOBJ9, showOBJ10;
    public GameObject zhiOBJ;
    /// <summary>
    /// These are not looked up in Awake, so they must be assigned in the inspector before Awake
    /// registers their clicks.
    /// </summary>
    public Transform beibao,openBeibao;
    void Awake()
    {
        instance = this;
        isShowSetting = true;
        itemCount = 0;
        showTime = 0;

        // Paths are relative to this object; if a child is renamed, Find returns null and the
        // later registration or tween on it fails.
        root = transform.Find("mask/root");
        root2 = transform.Find("mask/root2");
        setting_btn = transform.Find("Button_setting");
        btn_help = transform.Find("Button_help");
        btn_home = transform.Find("mask/root/Button_home");
        btn_dianzan = transform.Find("mask/root/Button_dianzan");
        btn_moreGame = transform.Find("mask/root2/more_game");
        Gold = transform.Find("mask/root/Button_Gold");
        itemRoot = transform.Find("itemRoot/root/Viewport/root");
        itemRootShow = transform.Find("itemRoot");
        // huiquBtn is looked up under itemRootShow, so the "itemRoot" child must exist.
        huiquBtn = itemRootShow.Find("huiqu");
        itemClone = transform.Find("item");
        addGoldRoot = transform.Find("mask/root/Button_Gold");
        vedio_btn = transform.Find("Button_vedio/Button");
        removeAD_btn = transform.Find("mask/root/Button_removeAD");
        voice_btn = transform.Find("mask/root2/Button_voice");
        shouHui_btn = transform.Find("mask/root/shouqi");

        // Every button shares Click, which compares the sender with each stored transform.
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
    }

    /// <summary>
    /// Slides root to x -550 and root2 to y 338 over half a second; the settings button only
    /// reappears through showBtn when the root tween ends or is killed.
    /// </summary>
    void hideSetting()
    {
        isShowSetting = false;
        showTime = 0;
        root.DOLocalMoveX(-550, 0.5f).OnKill(showBtn);
        root2.DOLocalMoveY(338, 0.5f);
    }
    void showBtn()
    {
        setting_btn.gameObject.SetActive(true);
    }
    /// <summary>
    /// Chooses the direction from itemRootShow.activeSelf: an open strip slides out to x 655 and is
    /// deactivated in heid1, and a closed one is activated first so its slide to x 524 is visible.
    /// </summary>
    void showInventory()
    {
        if (itemRootShow.gameObject.activeSelf)
        {
            itemRootShow.DOLocalMoveX(655, 0.5f).OnKill(heid1);
            // huiquBtn is switched off at the start of the outward slide, and show1 turns it back
            // on only after an inward slide ends.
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
    /// <summary>
    /// Runs after the outward slide and swaps beibao and openBeibao back to the closed-strip state.
    /// </summary>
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
        // The click sound plays for every sender, including transforms that match no branch.
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == btn_help)
        {
            GameManager.GetInstance().reqHelp();
        }
        else if (tr == btn_home)
        {
            // Without ad_script.instance the home button does nothing, so neither the banner is
            // hidden nor the scene loaded.
            if (ad_script.instance == null)
            {
                return;
            }
            ad_script.GetInstance().hiedBanner();
            // cur_level is set before the "loading" scene starts, so that scene sees the new
            // value.
            GameManager.cur_level = 122;
            Application.LoadLevelAsync("loading");
        }
        else if (tr == btn_dianzan)
        {
            showTime = 0;
            GameManager.GetInstance().goToPJ();
        }
        else if (tr == btn_moreGame)
        {
            GameManager.GetInstance().moGame();
        }
        else if (tr == removeAD_btn)
        {
            GameManager.BuyAD();
        }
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
            // This reverses hideSetting: it hides the settings button and slides root to x -35 and
            // root2 to y 71.
            setting_btn.gameObject.SetActive(false);
            root.DOLocalMoveX(-35, 0.5f);
            root2.DOLocalMoveY(71, 0.5f);
            isShowSetting = true;
            showTime = 0;

        }
        else if (tr == vedio_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/ADPanel", transform);
        }
        else if (tr == shouHui_btn)
        {
            hideSetting();
        }

    }
    //ui层面添加道具
    public void initAddItem(string itemName)
    {
        gameSceneManager.instance.itemList.Add(itemName);

        Transform v = Instantiate(itemClone);
        v.SetParent(itemRoot, false);
        v.gameObject.SetActive(true);
        // Icons come from Resources "item/<name>", and a missing one falls back to the "default"
        // sprite after a log line.
        Sprite icon = Resources.Load("item/" + itemName, typeof(Sprite)) as Sprite;
        if (icon == null)
        {
            
            print("没有找到资源,已经加载默认图标，请检查！！！"+ itemName);
            icon = Resources.Load("default", typeof(Sprite)) as Sprite;
            
        }
        itemCount++;
        // The slot is named after the item so that deleItem can find it with itemRoot.Find; with
        // duplicate names, Find returns the first match.
        v.name = itemName;
        GameObject daoju = v.Find("daoju").gameObject;
        
        daoju.GetComponent<Image>().sprite = icon; 
        NewEventInterface.AddOnEvent(v, selectItem, "ButtononClick");
        daoju.gameObject.SetActive(true);
        // childCount already includes the new slot because SetParent ran above, so adding the 4th
        // item leaves scrolling off and adding the 5th turns it on; itemRoot.parent.parent is the
        // object that holds the ScrollRect.
        if (itemRoot.childCount < 5)
        { 
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = false;
        }
        else
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = true;
        }
        // Content height is 94 per slot plus 10, so three items give 292.
        itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 94*itemCount+10);
    }   


    //调用本身物品栏里加道具的方法
    public void addItem(string itemName)
    {
        initAddItem(itemName);
    }

    /// <summary>
    /// Lowers the count, removes the name from the stored inventory, and destroys the slot named
    /// itemName.
    /// </summary>
    public void deleItem(string itemName)
    {
        itemCount--;
        // The && short-circuits, so the persistent inventory is tried only when useInventory
        // returns false; a log line is printed when neither store had the item.
        if (!GameInfoDataManager.GetInstance().useInventory(itemName) && !GameInfoDataManager.GetInstance().useDontDestoryInventory(itemName))
        {
            print("存储数据里没有找到该道具！！！");
        }
        
        // A slot with this name must exist, because Find returns null otherwise and .gameObject
        // throws.
        DestroyObject(itemRoot.Find(itemName).gameObject);


        // Destroy takes effect at the end of the frame, so childCount here still counts the
        // removed slot; the slots left are counted by itemCount.
        if (itemCount < 5)
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = false;
            // When fewer than five slots remain, the content is reset to y 0 so the remaining
            // slots are back in view once scrolling is off.
            itemRoot.localPosition = new Vector3(itemRoot.localPosition.x, 0, 0);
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

    /// <summary>
    /// Empties the strip, sets scrolling for item_count, and creates item_count blank, active
    /// template clones for intItemList to fill.
    /// </summary>
    public void initItemRoot(int item_count)
    {
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            Destroy(itemRoot.GetChild(i).gameObject);
        }
        // Destroy is deferred, so the old slots are detached for the new ones to start at index 0.
        itemRoot.DetachChildren();
        if (item_count < 5)
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = false;
        }
        else
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = true;
        }

        // The new clones take child indices 0 to item_count-1 because the old children were
        // detached above.
        for (int j = 0; j < item_count; j++)
        {
            Transform v = Instantiate(itemClone);
            v.SetParent(itemRoot, false);
            v.gameObject.SetActive(true);
        }
        itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 94 * item_count + 10);




    }
    /// <summary>
    /// Clears the Image_jihuo highlight on every slot.
    /// </summary>
    public void clearSeleObj(GameObject go)
    {
        int count = itemRoot.childCount;
        for (int i = 0; i < count; i++)
        {
            itemRoot.GetChild(i).Find("Image_jihuo").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Rebuilds the strip from gameSceneManager's itemList, relying on initItemRoot to leave
    /// exactly one child per entry in list order.
    /// </summary>
    void intItemList()
    {
        List<string> itmeList = gameSceneManager.instance.itemList;

        initItemRoot(itmeList.Count);
        for (int i = 0; i < itmeList.Count; i++)
        {
            Sprite icon = Resources.Load("item/" + itmeList[i], typeof(Sprite)) as Sprite;
            if (icon == null)
            {
                print(itmeList[i]);
                print("没有找到资源");
                // A missing icon falls back to the "default" sprite, as in initAddItem.
                icon = Resources.Load("default", typeof(Sprite)) as Sprite;
            }
            // Each rebuilt slot is renamed to its item so that deleItem and selectItem can match
            // it by name.
            itemRoot.GetChild(i).name = itmeList[i];
            GameObject daoju = itemRoot.GetChild(i).Find("daoju").gameObject;
            daoju.GetComponent<Image>().sprite = icon;
            NewEventInterface.AddOnEvent(itemRoot.GetChild(i), selectItem, "ButtononClick");
            daoju.SetActive(true);
        }
    }
    /// <summary>
    /// Clears every highlight, then highlights the pressed slot; a slot still named "item" is
    /// treated as empty, so selection is cleared through onSelectItem(null) and no event runs.
    /// </summary>
    public void selectItem(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/lookItem");
        int count = itemRoot.childCount;
        for (int i = 0; i < count; i++)
        {
            itemRoot.GetChild(i).Find("Image_jihuo").gameObject.SetActive(false);
        }
        if (tr != null)
        {
            tr.Find("Image_jihuo").gameObject.SetActive(true);
            if (tr.name == "item")
            {
                tr.Find("Image_jihuo").gameObject.SetActive(false);
                gameSceneManager.instance.onSelectItem(null);
                return;
            }
        }
        // For a named slot, gameSceneManager receives the slot object and hasEvent then opens any
        // panel tied to the name.
        gameSceneManager.instance.onSelectItem(tr.gameObject);
        hasEvent(tr.name);

    }

    /// <summary>
    /// Saves the name to the persistent or the normal inventory according to the flag, then
    /// animates a copy of the scene object and leaves the original untouched.
    /// </summary>
    public void GetItem(Transform item,string itemName, bool dontDestoryItemByLoad = false)
    {
        if (dontDestoryItemByLoad)
        {
            GameInfoDataManager.GetInstance().saveDontDestoryInventory(itemName);
        }
        else
        {
            GameInfoDataManager.GetInstance().saveInventory(itemName);
        }

        // The copy is made at the original's position, rotation and parent, then moved under the
        // HUD with world position kept, so it starts where the object was on screen.
        GameObject objtmp = Instantiate(item.gameObject, item.position, item.rotation, item.parent) as GameObject;
        item = objtmp.transform;
        item.SetParent(this.transform, true);
        item.gameObject.SetActive(true);
        item.DOLocalMove(new Vector3(0, 0, 0), 0.5f);
        // Over half a second the copy moves to the HUD's local origin and doubles in scale; when
        // the scale tween ends or is killed, onOver1 continues.
        item.DOScale(2, 0.5f).OnKill(() =>
        {
            onOver1(item, itemName);
        });
    }


    /// <summary>
    /// Shrinks the copy to zero while moving it toward beibao, and onOver2 runs when the shrink
    /// ends.
    /// </summary>
    void onOver1(Transform item,string itemName)
    {

        item.DOScale(0, 0.5f).OnKill(() =>
        {
            onOver2(item,itemName);
        });
        if (itemRootShow.gameObject.activeSelf)
        {
            if (itemCount < 4)
            {
                // With the strip open, the target y is 100 - (itemCount-1)*100, so counts of 1, 2
                // and 3 give 100, 0 and -100; a count of 4 or more uses -163 instead.
                item.DOLocalMove(new Vector3(beibao.transform.localPosition.x, 100 - (itemCount - 1) * 100, 0), 0.5f);
            }
            else
            {
                item.DOLocalMove(new Vector3(beibao.transform.localPosition.x,-163,0), 0.5f);
            }

        }
        else
        {
            item.DOLocalMove(beibao.transform.localPosition, 0.5f);
        }
    }
    /// <summary>
    /// Hides the copy, passes the name on to gameSceneManager.getItem, and destroys the copy.
    /// </summary>
    void onOver2(Transform item, string itemName)
    {
        item.gameObject.SetActive(false);
        gameSceneManager.instance.getItem(itemName);
        DestroyObject(item.gameObject);
    }
    /// <summary>
    /// A name containing "zhi" opens the Event_zhi panel and sends it "show"; then the name is also
    /// matched against the current level, and levels without a case open nothing more.
    /// </summary>
    void hasEvent(string name)
    {
        if (name.Contains("zhi"))
        {
           
            // The other open tracked panels are reported first, then an active zhiOBJ is reused or
            // a new one is loaded.
            closePanel(zhiOBJ);
            if (zhiOBJ == null || !zhiOBJ.gameObject.activeSelf)
            {
                zhiOBJ = PanelManager.GetInstance().Load(string.Empty, "Event_zhi");
            }
            zhiOBJ.SendMessage("show");
        }

        switch (GameManager.cur_level)
        {
            case 1:
                doScene1Event(name);
                break;
            case 2:
                doScene2Event(name);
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

    /// <summary>
    /// For each tracked panel that exists, is active and is not selfobj, lastPanel(false) is called
    /// once, so two other open panels produce two calls.
    /// </summary>
    void closePanel(GameObject selfobj)
    {

        if (zhiOBJ && zhiOBJ.gameObject.activeSelf && selfobj != zhiOBJ)
            gameSceneManager.instance.lastPanel(false);
        if (showOBJ1 && showOBJ1.gameObject.activeSelf && selfobj != showOBJ1)
            gameSceneManager.instance.lastPanel(false);
        if (showOBJ2 && showOBJ2.gameObject.activeSelf && selfobj != showOBJ2)
            gameSceneManager.instance.lastPanel(false);
        if (showOBJ3 && showOBJ3.gameObject.activeSelf && selfobj != showOBJ3)
            gameSceneManager.instance.lastPanel(false);
        if (showOBJ4 && showOBJ4.gameObject.activeSelf && selfobj != showOBJ4)
            gameSceneManager.instance.lastPanel(false);
        if (showOBJ5 && showOBJ5.gameObject.activeSelf && selfobj != showOBJ5)
            gameSceneManager.instance.lastPanel(false);
        if (showOBJ6 && showOBJ6.gameObject.activeSelf && selfobj != showOBJ6)
            gameSceneManager.instance.lastPanel(false);
        if (showOBJ7 && showOBJ7.gameObject.activeSelf && selfobj != showOBJ7)
            gameSceneManager.instance.lastPanel(false);
        if (showOBJ8 && showOBJ8.gameObject.activeSelf && selfobj != showOBJ8)
            gameSceneManager.instance.lastPanel(false);
        if (showOBJ9 && showOBJ9.gameObject.activeSelf && selfobj != showOBJ9)
            gameSceneManager.instance.lastPanel(false);
        if (showOBJ10 && showOBJ10.gameObject.activeSelf && selfobj != showOBJ10)
            gameSceneManager.instance.lastPanel(false);
    }

    /// <summary>
    /// Each level reuses showOBJ1 and showOBJ2 for its own panels, so a slot field can hold a
    /// different panel type depending on the level.
    /// </summary>
    void doScene1Event(string name)
    {
        if (name == "L1_lazhu")
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.gameObject.activeSelf)
            {
                showOBJ1=gameSceneManager.instance.showPanel("Event_lazhu");
            }
           
        }
        else if (name == "L1_baise")
        {
            closePanel(showOBJ2);
            if (showOBJ2 == null || !showOBJ2.gameObject.activeSelf)
            {
                showOBJ2=gameSceneManager.instance.showPanel("Event_baise");
            }
        }
    }
    void doScene4Event(string name)
    {
        if (name == "L4_lazhu")
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.gameObject.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_lazhu");
            }
        }
        else if (name == "L4_kongKFH")
        {
            closePanel(showOBJ2);
            if (showOBJ2 == null || !showOBJ2.gameObject.activeSelf)
            {
                showOBJ2 = gameSceneManager.instance.showPanel("Event_kongKFH");
            }
        }
        else if (name == "L4_zhen")
        {
            closePanel(showOBJ3);
            if (showOBJ3 == null || !showOBJ3.gameObject.activeSelf)
            {
                showOBJ3 = gameSceneManager.instance.showPanel("Event_zhen");
            }
        }
    }

    void doScene2Event(string name)
    {
        if (name == "L2_fangka")
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.gameObject.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_shoubiao");
            }
            
        }
        else if (name == "L2_xiangji")
        {
            closePanel(showOBJ2);
            if (showOBJ2 == null || !showOBJ2.gameObject.activeSelf)
            {
                  showOBJ2=gameSceneManager.instance.showPanel("Event_xiangji");
            }
        }
    }
    /// <summary>
    /// Matches any name that contains "L5_suiTie", and sends "show" even when an already active
    /// panel is reused.
    /// </summary>
    void doScene5Event(string name)
    {
        if (name.Contains("L5_suiTie"))
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.gameObject.activeSelf)
            {
                showOBJ1=gameSceneManager.instance.showPanel("Event_tieSui");
            }
            showOBJ1.SendMessage("show");
        }
    }

    /// <summary>
    /// Level 6 names map to showOBJ1 and showOBJ2 through the same close-then-reuse-or-open
    /// pattern.
    /// </summary>
    void doScene6Event(string name)
    {
        if (name == "L6_suipian")
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.gameObject.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_suizhi");
            }            
        }else if (name == "L6_dianhuahaoma")
        {
            closePanel(showOBJ2);
            if (showOBJ2 == null || !showOBJ2.gameObject.activeSelf)
            {
                showOBJ2 = gameSceneManager.instance.showPanel("Event_dianhuahaoma");
            }
        }
    }
}
