/*
 * Runs a panel with up to five numbered slots, in which listed items can be put and taken back
 * out. Each child "n" of itemRoot is a slot that is active while filled, and it holds one child
 * per item name; button btn/n acts on slot n. A click on an empty slot puts the selected item
 * there, spends it unless 不销毁道具 is set, and saves its put state. A click on a filled slot hands
 * the shown item back through getItem and clears that state. The panel opens only when every slot
 * is filled and the items, read in slot order, spell useItems exactly.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class putItem_op_canGet : baseGuizi {
    Transform click_btn1,click_btn2, click_btn3, click_btn4, click_btn5;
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
    /// <summary>
    /// Number of comma entries in useItems, which decides how many buttons Start wires.
    /// </summary>
    int itemCount = 0;
    void Start()
    {
        itemRoot = transform.Find("itemRoot");
        string[] putItemArray = useItems.Split(',');
        // A placed item is saved by name only, so it comes back in its own slot, i + 1, and that
        // slot is marked full.
        for (int i = 0; i < putItemArray.Length; i++)
        {
            if (putItemArray[i] != string.Empty && GameInfoDataManager.GetInstance().GetPutItemState(putItemArray[i]))
            {
                itemRoot.Find((i + 1) + "/" + putItemArray[i]).gameObject.SetActive(true);
                itemRoot.Find((i + 1) + string.Empty).gameObject.SetActive(true);
            }
        }
        // Wires one button per entry, so "a,b,c" wires btn/1 to btn/3. A count above five matches
        // no case and wires no button.
        itemCount = putItemArray.Length;
        switch (itemCount)
        {
            case 1:
                click_btn1 = transform.Find("btn/1");
                NewEventInterface.AddOnEvent(click_btn1, Click, "onClick");
                break;
            case 2:
                click_btn1 = transform.Find("btn/1");
                NewEventInterface.AddOnEvent(click_btn1, Click, "onClick");
                click_btn2 = transform.Find("btn/2");
                NewEventInterface.AddOnEvent(click_btn2, Click, "onClick");
                break;
            case 3:
                click_btn1 = transform.Find("btn/1");
                NewEventInterface.AddOnEvent(click_btn1, Click, "onClick");
                click_btn2 = transform.Find("btn/2");
                NewEventInterface.AddOnEvent(click_btn2, Click, "onClick");
                click_btn3 = transform.Find("btn/3");
                NewEventInterface.AddOnEvent(click_btn3, Click, "onClick");
                break;
            case 4:
                click_btn1 = transform.Find("btn/1");
                NewEventInterface.AddOnEvent(click_btn1, Click, "onClick");
                click_btn2 = transform.Find("btn/2");
                NewEventInterface.AddOnEvent(click_btn2, Click, "onClick");
                click_btn3 = transform.Find("btn/3");
                NewEventInterface.AddOnEvent(click_btn3, Click, "onClick");
                click_btn4 = transform.Find("btn/4");
                NewEventInterface.AddOnEvent(click_btn4, Click, "onClick");
                break;
            case 5:
                click_btn1 = transform.Find("btn/1");
                NewEventInterface.AddOnEvent(click_btn1, Click, "onClick");
                click_btn2 = transform.Find("btn/2");
                NewEventInterface.AddOnEvent(click_btn2, Click, "onClick");
                click_btn3 = transform.Find("btn/3");
                NewEventInterface.AddOnEvent(click_btn3, Click, "onClick");
                click_btn4 = transform.Find("btn/4");
                NewEventInterface.AddOnEvent(click_btn4, Click, "onClick");
                click_btn5 = transform.Find("btn/5");
                NewEventInterface.AddOnEvent(click_btn5, Click, "onClick");
                break;
        }

    }
    bool canUseItem()
    {
        Transform putItemPanel = PanelManager.GetInstance().GetPanel(checkTrans1);
        if (getbool(putItemPanel, checkbool1))
        {
            return false;
        }
        return true;
    }
    void Click(Transform tr)
    {
        if (isOver)
        {
            return;
        }
        // A transform that matches no wired button leaves the index at 0, and the click is
        // ignored.
        int itemRootIndex = 0;
        if (tr == click_btn1)
        {
            itemRootIndex = 1;
        }
        else if (tr == click_btn2)
        {
            itemRootIndex = 2;
        }
        else if (tr == click_btn3)
        {
            itemRootIndex = 3;
        }
        else if (tr == click_btn4)
        {
            itemRootIndex = 4;
        }
        else if (tr == click_btn5)
        {
            itemRootIndex = 5;
        }
        if (itemRootIndex != 0)
        {
            useItem(itemRootIndex);
        }
    }
    /// <summary>
    /// Returns the first active child, which is the item shown in a slot, or null when none is
    /// active.
    /// </summary>
    Transform GetShownItem(Transform tr) {
        for (int i = 0; i < tr.childCount ; i++)
        {
            if (tr.GetChild(i).gameObject.activeSelf)
                return tr.GetChild(i);
        }
        return null;
    }
    void useItem(int itemRootIndex) {
        Transform node = itemRoot.Find(itemRootIndex + string.Empty);
        // An active slot is full, so the click takes its shown item out instead of putting one in.
        if (node.gameObject.activeSelf)//取出道具
        {
            Transform shownItem = GetShownItem(node);
            if (shownItem == null)
            {
                print("拾取道具为空！！！");
                return;
            }
            gameSceneManager.instance.getItem(shownItem, shownItem.name, false);
            GameInfoDataManager.GetInstance().ChangePutItemState(shownItem.name, false);
            shownItem.gameObject.SetActive(false);
            // Hiding the slot node marks it empty, so the next click on it puts an item instead of
            // taking one.
            node.gameObject.SetActive(false);
        }
        else {
            GameObject go = gameSceneManager.instance.GetSelectOBJ();
            // Any listed item may go into any slot, so each slot needs a child for every name it
            // can receive, found by the path slot/name.
            if (go != null && System.Array.IndexOf(useItems.Split(','), go.name) >= 0)
            {
                if (!GetCanOp())
                {
                    if (cantOPEvent != null)
                    {
                        cantOPEvent();
                    }
                    return;
                }
                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
                Transform putItemNode = itemRoot.Find(itemRootIndex + "/" + go.name);
                node.gameObject.SetActive(true);
                putItemNode.gameObject.SetActive(true);
                if (animPut)
                {
                    if (putItemNode.GetComponent<Image>() != null)
                    {
                        putItemNode.GetComponent<Image>().DOFade(0, 0);
                        putItemNode.DOScale(0, 0);
                        putItemNode.DOScale(1, 0.3f).SetEase(Ease.OutBack);
                        putItemNode.GetComponent<Image>().DOFade(1, 0.3f);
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
                // Taking the item back out clears this saved state again.
                GameInfoDataManager.GetInstance().ChangePutItemState(go.name, true);
                if (checkIsOk())
                {
                    if (animPut)
                    {
                        // No item can be taken out while the opening waits.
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
    void over(int ID, object obj) {
        onOpen();
        isOver = true;
    }
    /// <summary>
    /// Walks the slots in child order, joins the shown item names with commas and compares the
    /// result with useItems. With useItems "a,b", slot 1 showing b and slot 2 showing a gives
    /// "b,a", so the panel stays closed until the items are swapped back.
    /// </summary>
    bool checkIsOk()
    {
        string shownNames = string.Empty;
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            if (!itemRoot.GetChild(i).gameObject.activeSelf)
                return false;
            // Every slot is active by this point, but GetShownItem returns null if none of its
            // children is shown, and .name then throws.
            if (shownNames == string.Empty)
            {
                shownNames = GetShownItem(itemRoot.GetChild(i)).name;
            }
            else {
                shownNames = shownNames + "," + GetShownItem(itemRoot.GetChild(i)).name;
            }
        }
        // itemRoot's child order must follow the slot numbers, since this loop uses GetChild(i)
        // while Start and useItem find slots by name.
        if (shownNames != useItems)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// clickEvent fires when an empty slot is clicked without a listed item selected; cantOPEvent
    /// fires when GetCanOp refuses a put.
    /// </summary>
    public delegate void EventHandler();
    public event EventHandler clickEvent;
    public event EventHandler cantOPEvent;
}
