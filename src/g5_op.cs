/*
 * Runs a coin-slot puzzle. Clicking "click" with a listed coin selected records its name and adds
 * 1, 2 or 3 to allGold for g5_jbi1, g5_jbi2 and g5_jbi3. "showTip" shows the tip child named after
 * the total and opens the puzzle at exactly 6. "getGB" shows the goldRoot child matching how many
 * coins were inserted; clicking goldRoot gives the coins back and resets the count. On Start,
 * items already recorded as put are shown under itemRoot.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class g5_op : baseGuizi {

    [Tooltip("使用道具的名字")]
    public string useItems;  // 使用道具的名字

    [Tooltip("使用的道具所包含的字符串")]
    public string callUseItemMethod;  // 使用的道具所包含的字符串


    [Tooltip("使用道具后不销毁道具")]
    public bool isOver;
    public bool animPut;
    private Transform click_btn;
    private Transform itemRoot;



    /// <summary>
    /// Sum of the inserted coins' values; reset only when goldRoot is clicked.
    /// </summary>
    private int allGold = 0;
    /// <summary>
    /// Names of the inserted coins in insertion order, used to hand them back.
    /// </summary>
    private ArrayList allString = new ArrayList();
    /// <summary>
    /// True while the coin-return view is open; it blocks showTip and getGB until goldRoot is
    /// clicked.
    /// </summary>
    private bool isPickUpGD;
    private Transform showTip_btn, GetGB_btn;
    private Transform tipRoot, goldRoot;
    void Start() {
        itemRoot = this.transform.Find("itemRoot");
        click_btn = this.transform.Find("click");

        NewEventInterface.AddOnEvent(click_btn, Click, "onClick");
        string[] ites = useItems.Split(',');

        showTip_btn = this.transform.Find("showTip");
        GetGB_btn = this.transform.Find("getGB");
        tipRoot = this.transform.Find("tipRoot");
        goldRoot = this.transform.Find("goldRoot");

        NewEventInterface.AddOnEvent(showTip_btn, Click, "onClick");
        NewEventInterface.AddOnEvent(GetGB_btn, Click, "onClick");
        NewEventInterface.AddOnEvent(goldRoot, Click, "onClick");



        // Skips empty entries, e.g. from a trailing comma. Each recorded item needs a child of the
        // same name under itemRoot.
        for (int i = 0; i < ites.Length; i++) {
            if (ites[i] != string.Empty && GameInfoDataManager.GetInstance().GetPutItemState(ites[i])) {  // 播放动画或使用物品
                itemRoot.Find(ites[i]).gameObject.SetActive(true);
            }
        }
    }



    /// <summary>
    /// 返回是否可以使用当前道具开启
    /// </summary>
    /// <returns></returns>
    bool canUseItem() {
        // Returns true, so the item may be used, only while the base-class check
        // checkTrans1/checkbool1 is false.
        Transform p = PanelManager.GetInstance().GetPanel(checkTrans1);
        if (getbool(p, checkbool1)) {  // 游戏验证成功时
            return false;
        }
        return true;  // 失败时可以使用道具
    }


    void Click(Transform tr) {
        if (tr == click_btn) {
            GameObject selObj = gameSceneManager.instance.GetSelectOBJ();
            // Contains tests a substring of the whole list, so a name that is part of a longer
            // listed name is accepted too.
            if (selObj != null && useItems.Contains(selObj.name)) {  // 判断是否可以放入物品
                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
                // Any other accepted name adds nothing to allGold but is still recorded below.
                if (selObj.name == "g5_jbi1") {
                    allGold++;

                } else if (selObj.name == "g5_jbi2") {
                    allGold += 2;
                } else if (selObj.name == "g5_jbi3") {
                    allGold += 3;
                }

                  
                allString.Add(selObj.name);  // 记录放入的金币的名字
                gameSceneManager.instance.useItem(selObj.name, true);  // 放入物品记录
                if (callUseItemMethod != string.Empty) {
                    // Sends the inserted item's name to the named method on CallObj.
                    CallObj.gameObject.SendMessage(callUseItemMethod,selObj.name);  // 参数 : 放入物品名
                }
                GameInfoDataManager.GetInstance().ChangePutItemState(selObj.name, true);  // 记录道具状

            }
        } else if (tr == showTip_btn) {
            if (isPickUpGD) {
                return;
            }
            clearTip();
            // With coins of 1, 2 and 3 the total is 6, which opens the puzzle and shows tip "6".
            showTip(allGold);
        } else if (tr == GetGB_btn) {
            if (isPickUpGD) {
                return;
            }
            GetGD();
        } else if (tr == goldRoot) {
            isPickUpGD = false;
            for (int i = 0; i < allString.Count; i++) {
                // Hands every recorded coin back, each time passing the goldRoot child named after
                // the coin count, e.g. "3" for three coins.
                gameSceneManager.instance.getItem(goldRoot.Find(allString.Count + string.Empty), (string)allString[i], false);
            }
            goldRoot.gameObject.SetActive(false);
            allString.Clear();
            allGold = 0;

        }
    }


    // 领取金币
    void GetGD() {
        isPickUpGD = true;
        for (int i = 0; i < goldRoot.childCount; i++) {
            goldRoot.GetChild(i).gameObject.SetActive(false);
        }
        // Picks the child by the number of coins, not their value; with no coins inserted it shows
        // child "0".
        goldRoot.Find(string.Empty + allString.Count).gameObject.SetActive(true);
        goldRoot.gameObject.SetActive(true);
        clearTip();
    }

    // 清空露出提示
    void clearTip() {
        for (int i = 0; i < tipRoot.childCount; i++) {
            tipRoot.GetChild(i).gameObject.SetActive(false);
        }
    }

    // 显示金币个数 之后翻转
    void showTip(int index) {

        // A zero total leaves every tip hidden, since clearTip has just run.
        if (index == 0) {
            return;
        }

        if (index == 6) {
            onOpen();
        }
        
        tipRoot.Find(string.Empty + index).gameObject.SetActive(true);
    }

    void getGB() {

    }
    /// <summary>
    /// Timer-style signature; opens the puzzle and sets isOver.
    /// </summary>
    void over(int ID, object obj) {
        onOpen();
        isOver = true;
    }

    /// <summary>
    /// True when every itemRoot child is active, and also when there are none.
    /// </summary>
    bool checkIsOk() {
        for (int i = 0; i < itemRoot.childCount; i++) {
            if (!itemRoot.GetChild(i).gameObject.activeSelf) {
                return false;
            }
        }
        return true;
    }
}
