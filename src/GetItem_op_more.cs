/*
 * Lets the player pick up to three items from a panel, each a clickable slot ("mask/item",
 * "mask1/item", "mask2/item") with its own pickup display ("itemGet", "itemGet1", "itemGet2").
 * Start hides slots beyond itemCount, hides slots whose item is already recorded as taken in
 * GameInfoDataManager, and routes every slot's click to Click. Click hides the slot, passes the
 * display to gameSceneManager.getItem, records the pickup and calls check. check hides the
 * matching object under CallObj and, once no slot is active, waits for a slide-back tween or a 0.5
 * s timer before heid runs OtherCheck.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 获得物品
/// 操作物品
/// 初始化物品-物品发光点
/// 
/// </summary>
public class GetItem_op_more : baseGuizi
{
    /// <summary>
    /// Slots and displays are found by fixed paths in Start; all six must exist, since Start and
    /// check use them without null checks.
    /// </summary>
    Transform item1;
    Transform showItemGet1;
    Transform item2;
    Transform showItemGet2;
    Transform item3;
    Transform showItemGet3;
    /// <summary>
    /// 操作的item个数
    /// </summary>
    public int itemCount;
    /// <summary>
    /// 获得物品名字
    /// </summary>
    public string GetItemName1;
    /// <summary>
    /// An empty name means the saved pickup state is not consulted for that slot.
    /// </summary>
    public string GetItemName2;
    public string GetItemName3;
    public bool dontDestoryItemByLoad1;
    public bool dontDestoryItemByLoad2;
    public bool dontDestoryItemByLoad3;
    /// <summary>
    /// When true, child "move/1" slides to endPositing in Start and back to the origin once every
    /// slot is empty.
    /// </summary>
    public bool move;
    public Vector3 endPositing;
    /// <summary>
    /// 使用物品之后销毁物品
    /// </summary>
    public string destoryItemName;
    /// <summary>
    /// Prefix joined directly to the item name to find the in-scene copy under CallObj, e.g. "a/" +
    /// "key" gives "a/key".
    /// </summary>
    public string itemPathInscene;
    void Start()
    {
        item1 = transform.Find("mask/item");
        showItemGet1 = transform.Find("itemGet");
        item2 = transform.Find("mask1/item");
        showItemGet2 = transform.Find("itemGet1");
        item3 = transform.Find("mask2/item");
        showItemGet3 = transform.Find("itemGet2");
        // itemCount 1 hides slots 2 and 3, and 2 hides slot 3; any other value hides none.
        if (itemCount == 1)
        {
            item2.gameObject.SetActive(false);
            item3.gameObject.SetActive(false);
        }
        else if (itemCount == 2)
        {
            item3.gameObject.SetActive(false);
        }
        showItemGet1.gameObject.SetActive(false);
        showItemGet2.gameObject.SetActive(false);
        showItemGet3.gameObject.SetActive(false);
        // All three slots are registered even when hidden; Click tells them apart by reference.
        NewEventInterface.AddOnEvent(item1, Click, "onClick");
        NewEventInterface.AddOnEvent(item2, Click, "onClick");
        NewEventInterface.AddOnEvent(item3, Click, "onClick");
        if (move)
        {
            transform.Find("move/1").DOLocalMove(endPositing, 0.5f, false);
        }
        // This runs after the itemCount step, so a named slot whose item is not yet taken is
        // switched back on even if itemCount hid it.
        if (GetItemName1 != string.Empty)
        {
            item1.gameObject.SetActive(!GameInfoDataManager.GetInstance().GetGetItemState(GetItemName1));
        }
        if (GetItemName2 != string.Empty)
        {
            item2.gameObject.SetActive(!GameInfoDataManager.GetInstance().GetGetItemState(GetItemName2));
        }
        if (GetItemName3 != string.Empty)
        {
            item3.gameObject.SetActive(!GameInfoDataManager.GetInstance().GetGetItemState(GetItemName3));
        }
    }
    /// <summary>
    /// Reached only after the last slot is emptied, once the delay chosen in check has passed.
    /// </summary>
    void heid()
    {
        OtherCheck();
    }

    void Click(Transform tr)
    {
        if (tr == item1)
        {
            item1.gameObject.SetActive(false);
            gameSceneManager.instance.getItem(showItemGet1, GetItemName1, dontDestoryItemByLoad1);
            GameInfoDataManager.GetInstance().ChangeGetItemState(GetItemName1, true);
            check(GetItemName1);
        }
        else if (tr == item2)
        {
            item2.gameObject.SetActive(false);
            gameSceneManager.instance.getItem(showItemGet2, GetItemName2, dontDestoryItemByLoad2);
            GameInfoDataManager.GetInstance().ChangeGetItemState(GetItemName2, true);
            check(GetItemName2);
        }
        else if (tr == item3)
        {
            item3.gameObject.SetActive(false);
            gameSceneManager.instance.getItem(showItemGet3, GetItemName3, dontDestoryItemByLoad3);
            GameInfoDataManager.GetInstance().ChangeGetItemState(GetItemName3, true);
            check(GetItemName3);
        }
    }

    /// <summary>
    /// Timer callback signature; the id and payload are ignored.
    /// </summary>
    void doHeid(int id, object obj)
    {
        heid();
    }

    void check(string itemName)
    {
        // A missing in-scene object only prints a message; the pickup itself has already been
        // recorded.
        if (itemPathInscene != string.Empty)
        {
            Transform t = CallObj.transform.Find(itemPathInscene + itemName);
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
            else
            {
                print("请添加item物体--" + itemPathInscene + itemName);
            }

        }

        // Slots hidden by itemCount count as empty, so with itemCount 1 this passes after the
        // first pickup.
        if (!item1.gameObject.activeSelf && !item2.gameObject.activeSelf && !item3.gameObject.activeSelf)
        {
            if (move)
            {
                // OnKill fires when the tween is killed, which DOTween does on completion by
                // default, so heid runs after the slide-back.
                transform.Find("move/1").DOLocalMove(new Vector3(0, 0, 0), 0.5f, false).OnKill(heid);
            }
            else
            {
                timerManager.GetInstance().addTimer(0.5f, doHeid);
            }
            // The named item is consumed once, when the last slot is emptied.
            if (destoryItemName != string.Empty)
            {

                gameSceneManager.instance.useItem(destoryItemName, true);
            }
        }
    }
}
