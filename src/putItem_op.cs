/*
 * Lets the player put selected inventory items onto one spot, where each name in the comma list
 * useItems has a hidden child of the same name under itemRoot. Start shows the children whose put
 * state was saved before. A click on "click" with a listed item selected shows that item's child,
 * spends the item unless 不销毁道具 is set, and saves its state. When every child of itemRoot is shown,
 * onOpen runs, after 0.5 s if animPut is set; other clicks raise clickEvent or cantOPEvent.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class putItem_op :baseGuizi {
    Transform click_btn;
    Transform itemRoot;
    [Tooltip("使用道具的名字")]
    public string useItems;
    [Tooltip("使用的道具所包含的字符串")]
    public string callUseItemMethod;
    [Tooltip("使用道具后不销毁道具")]
    public bool 不销毁道具;
    [Tooltip("使用道具后不销毁道具")]
    public bool isOver;
    public bool animPut;
    void Start() {
        itemRoot = transform.Find("itemRoot");
        click_btn = transform.Find("click");
        NewEventInterface.AddOnEvent(click_btn, Click, "onClick");
        string[] putItemArray = useItems.Split(',');
        for (int i = 0; i < putItemArray.Length; i++) {
            // Empty entries, such as the one a trailing comma leaves, are skipped. Each listed
            // name needs a child under itemRoot.
            if (putItemArray[i] != string.Empty && GameInfoDataManager.GetInstance().GetPutItemState(putItemArray[i]))
            itemRoot.Find(putItemArray[i]).gameObject.SetActive(true);
        }
    }
    bool canUseItem() {
        Transform putItemPanel = PanelManager.GetInstance().GetPanel(checkTrans1);
        if (getbool(putItemPanel, checkbool1)) {
            return false;
        }
        return true;
    }
    void Click(Transform tr) {
            if (isOver)
            {
                return;
            }
            if (tr == click_btn)
            {
                GameObject go = gameSceneManager.instance.GetSelectOBJ();
                // Whole names are compared, so an item named inside a listed name does not pass.
                if (go != null && System.Array.IndexOf(useItems.Split(','), go.name) >= 0)
                {
                // The item test comes first, so a wrong or missing selection raises clickEvent
                // even while GetCanOp would refuse. A refusal returns before anything is shown or
                // spent.
                if (!GetCanOp())
                {
                    if (cantOPEvent != null)
                    {
                        cantOPEvent();
                    }
                    return;
                }
                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
                itemRoot.Find(go.name).gameObject.SetActive(true);
                    if (animPut)
                    {
                    if (itemRoot.Find(go.name).GetComponent<Image>() != null)
                    {
                        // Zero-length tweens snap the item to invisible and zero size; it then
                        // grows with an OutBack overshoot and fades in over 0.3 s.
                        itemRoot.Find(go.name).GetComponent<Image>().DOFade(0, 0);
                        itemRoot.Find(go.name).DOScale(0, 0);
                        itemRoot.Find(go.name).DOScale(1, 0.3f).SetEase(Ease.OutBack);
                        itemRoot.Find(go.name).GetComponent<Image>().DOFade(1, 0.3f);
                    }
                }
                    if (!不销毁道具)
                    {
                        gameSceneManager.instance.useItem(go.name, true);
                    }
                    if (callUseItemMethod != string.Empty)
                    {
                        CallObj.gameObject.SendMessage(callUseItemMethod, go.name);
                    }
                    // Saving the put state lets Start show this item again the next time it runs.
                    GameInfoDataManager.GetInstance().ChangePutItemState(go.name, true);
                    if (checkIsOk())
                    {
                        if (animPut)
                        {
                            // The 0.5 s delay lets the 0.3 s put animation finish before opening;
                            // isOver is set at once, so another put schedules no second opening.
                            isOver = true;
                            timerManager.GetInstance().addTimer(0.5f, over);
                        }
                        else {
                        onOpen();
                        isOver = true;
                        }
                    }
                }
                else
                {
                    if (clickEvent != null)
                    {
                        clickEvent();
                    }
                }
            }
            
    }
    /// <summary>
    /// Timer callback; its id and payload are not used.
    /// </summary>
    void over(int ID, object obj) {
        onOpen();
        isOver = true;
    }
    
    /// <summary>
    /// True only when all children of itemRoot are active, whether or not their names are in
    /// useItems.
    /// </summary>
    bool checkIsOk() {
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            if (!itemRoot.GetChild(i).gameObject.activeSelf)
                return false;
        }
        return true;
    }
    public delegate void EventHandler();
    public event EventHandler clickEvent;
    public event EventHandler cantOPEvent;
}
