/*
 * Handles clicks on the child named "click" and accepts any selected item whose name contains the
 * useItems text, for example "box_key2" when useItems is "key". If GetCanOp allows it, the box
 * plays a sound, optionally consumes the item, sends its name to CallObj, records its put state,
 * calls onOpen and locks itself with isOver. Otherwise only cantOPEvent fires. Clicks with no
 * selected or non-matching item do nothing.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
/// <summary>
/// 绑定到需要放置道具的盒子上
/// 需要放的道具多个，只用来存储物品的状态
/// </summary>
public class putItem_op_new : baseGuizi
{
    Transform click_btn;
    [Tooltip("使用道具的名字")]
    public string useItems;
    [Tooltip("使用的道具所包含的字符串")]
    public string callUseItemMethod;
    public int itemCount;
    [Tooltip("使用道具后不销毁道具")]
    public bool 不销毁道具;
    [Tooltip("使用道具后不销毁道具")]
    public bool isOver = false;
    void Start()
    {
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
    void Click(Transform tr)
    {
        if (isOver)
        {
            return;
        }
        if (tr == click_btn)
        {
            GameObject item = gameSceneManager.instance.GetSelectOBJ();
            // This is a substring test, so an empty useItems matches every selected item.
            if (item != null && item.name.Contains(useItems) )
            {
                // A matching item rejected here is left untouched; only cantOPEvent is raised.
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
                    gameSceneManager.instance.useItem(item.name, true);
                }
                if (callUseItemMethod != string.Empty)
                {
                    CallObj.gameObject.SendMessage(callUseItemMethod, item.name);
                }
                //更新物品状态
                GameInfoDataManager.GetInstance().ChangePutItemState(item.name, true);
                onOpen();
                isOver = true;
                return;
            }
        }
    
    }
}
