/*
 * Handles clicks on the child named "click". When the selected item's name exactly equals useItem1
 * or useItem2 and GetCanOp allows it, the box plays a sound, optionally consumes the item, sends
 * the item name to CallObj, records its put state, copies the matching pair of Overed_* strings
 * into the inherited fields and calls onOpen. After one successful use, isOver locks the box. A
 * matching item that GetCanOp rejects raises cantOPEvent; any other click raises clickEvent.
 */
using UnityEngine;
using DG.Tweening;
/// <summary>
/// 绑定到需要放置道具的盒子上
/// 需要放的道具多个，只用来存储物品的状态
/// </summary>
public class putItem_op_more : baseGuizi
{
    Transform click_btn;
    public string Overed_Dont_Open_guizi1;
    public string Overed_Open_guizi1;

    public string Overed_Dont_Open_guizi2;
    public string Overed_Open_guizi2;

    [Tooltip("使用道具的名字")]
    public string useItem1;
    [Tooltip("使用道具的名字")]
    public string useItem2;
    [Tooltip("使用的道具所包含的字符串")]
    public string callUseItemMethod;
    [Tooltip("使用道具后不销毁道具")]
    public bool 不销毁道具;
    [Tooltip("使用道具后不销毁道具")]
    public bool isOver = false;
    void Start()
    {
        // Click compares the sender against this cached reference, so Start must run first and the
        // child must be named exactly "click".
        click_btn = transform.Find("click");
        NewEventInterface.AddOnEvent(click_btn, Click, "onClick");
        
    }

    bool canUseItem()
    {
        Transform checktr = PanelManager.GetInstance().GetPanel(checkTrans1);
        if (getbool(checktr, checkbool1))
        {
            return false;
        }
        return true;
    }
    public delegate void EventHandler();             //传入方法的类型(方法的声明的数据类型)EventHandler       
    public event EventHandler cantOPEvent;//声明一个事件
    public event EventHandler clickEvent;
    void Click(Transform tr)
    {
        // Once an item has been placed, every later click is ignored, including over-related
        // clicks on this button.
        if (isOver)
        {
            return;
        }
        if (tr == click_btn)
        {
            GameObject item = gameSceneManager.instance.GetSelectOBJ();
            if (item != null)
            {
                // With nothing selected, or with an item matching neither name, control falls
                // through to clickEvent below.
                if (useItem1 == item.name || useItem2 == item.name)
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
                    // When 不销毁道具 is set, the item is not passed to useItem.
                    if (!不销毁道具)
                    {
                        gameSceneManager.instance.useItem(item.name,true);
                    }
                    if (callUseItemMethod != string.Empty)
                    {
                        // The item name is the message argument, so CallObj's receiver can tell
                        // which of the two items was used.
                        CallObj.gameObject.SendMessage(callUseItemMethod, item.name);
                    }
                    //更新物品状态
                    GameInfoDataManager.GetInstance().ChangePutItemState(item.name, true);
                    // The pair is copied before onOpen runs, so the inherited fields already hold
                    // the values for the item actually used; if useItem1 and useItem2 are equal,
                    // this first branch always wins.
                    if (item.name == useItem1)
                    {
                        Overed_Dont_Open_guizi = Overed_Dont_Open_guizi1;
                        Overed_Open_guizi = Overed_Open_guizi1;
                    }
                    else if (item.name == useItem2)
                    {
                        Overed_Dont_Open_guizi = Overed_Dont_Open_guizi2;
                        Overed_Open_guizi = Overed_Open_guizi2;
                    }
                    onOpen();
                    isOver = true;
                    return;
                }
            }
            if (clickEvent != null)
            {
                clickEvent();
            }
        }
    }
    /// <summary>
    /// Finishes the box without checking any item: onOpen runs with whatever Overed_* values are
    /// currently set, then further clicks are locked.
    /// </summary>
    void over(int ID, object obj)
    {
        onOpen();
        isOver = true;
    }
}
