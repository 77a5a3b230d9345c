/*
 * An item pickup spot with one or two clickable items under "mask/item" and "mask1/item". Start
 * hides items already recorded as taken, can slide "move/1" to endPositing, and can auto-click
 * item1. Click hides the item, hands it to gameSceneManager.getItem with its display transform,
 * records it as taken and calls check. Once both items are inactive, check either slides "move/1"
 * back before heid runs or schedules heid through doHeid. It also consumes destoryItemName when
 * that is set. heid can schedule hiding this object, activates 完成后要打开的OBJ and calls OtherCheck.
 */
using DG.Tweening;
using UnityEngine;
public class GetItem_op : baseGuizi {
    Transform item1;
    Transform showItemGet1;
    Transform item2;
    Transform showItemGet2;


    public int itemCount;
    public string GetItemName1;
    public string GetItemName2;
    public bool dontDestoryItemByLoad1;
    public bool dontDestoryItemByLoad2;
    public bool move;
    public Vector3 endPositing;//末尾位置
    public string destoryItemName;

    public string itemPathInscene;

    public bool AotoGetItem1;
    void Start() {
        item1 = transform.Find("mask/item");
        showItemGet1 = transform.Find("itemGet");

        item2 = transform.Find("mask1/item");
        showItemGet2 = transform.Find("itemGet1");
        // With itemCount 1, item2 starts inactive, so check's both-gone test depends on item1
        // alone. A non-empty GetItemName2 that is not yet taken re-activates item2 below.
        if (itemCount == 1) {
            item2.gameObject.SetActive(false);
        }
        showItemGet1.gameObject.SetActive(false);
        showItemGet2.gameObject.SetActive(false);

        NewEventInterface.AddOnEvent(item1, Click, "onClick");
        NewEventInterface.AddOnEvent(item2, Click, "onClick");


        if (move) {
            transform.Find("move").gameObject.SetActive(true);
            transform.Find("move/1").DOLocalMove(endPositing, 0.5f);
        }

        // An empty item name leaves that item's active state as the scene set it.
        if (GetItemName1 != string.Empty) {
            item1.gameObject.SetActive(!GameInfoDataManager.GetInstance().GetGetItemState(GetItemName1));
        }
        if (GetItemName2 != string.Empty) {
            item2.gameObject.SetActive(!GameInfoDataManager.GetInstance().GetGetItemState(GetItemName2));
        }
        // Auto pickup runs after the saved-state check, so an item1 already collected stays so.
        if (AotoGetItem1 && item1.gameObject.activeSelf) {
            Click(item1);
        }

    }

    void heid() {

        if (完成后是否隐藏自己) {
            // The timer receives this gameObject as its payload, and callbc deactivates it when
            // the timer fires.
            timerManager.GetInstance().addTimer(1, callbc, gameObject);
        }
        if (完成后要打开的OBJ != null) {
            完成后要打开的OBJ.gameObject.SetActive(true);
        }

        OtherCheck();





    }

    /// <summary>
    /// Deactivates the GameObject carried by the timer. Any exception, such as a failed cast of the
    /// payload, is swallowed.
    /// </summary>
    void callbc(int id, object obj) {
        try {
            if (obj != null) {
                GameObject go = (GameObject)obj;
                go.SetActive(false);
            }
        } catch {


        }


    }
    /// <summary>
    /// Each branch must record the item as taken before check runs, so that a later Start hides it.
    /// </summary>
    void Click(Transform tr) {

        if (tr == item1) {
            item1.gameObject.SetActive(false);
            gameSceneManager.instance.getItem(showItemGet1, GetItemName1, dontDestoryItemByLoad1);
            GameInfoDataManager.GetInstance().ChangeGetItemState(GetItemName1, true);
            check(GetItemName1);
            return;
        }
        if (tr == item2) {
            item2.gameObject.SetActive(false);
            gameSceneManager.instance.getItem(showItemGet2, GetItemName2, dontDestoryItemByLoad2);
            GameInfoDataManager.GetInstance().ChangeGetItemState(GetItemName2, true);
            check(GetItemName2);
            return;
        }

    }
    /// <summary>
    /// Adapts heid to the timer callback signature.
    /// </summary>
    void doHeid(int id, object obj) {

        heid();

    }

    /// <summary>
    /// Hides the scene copy of the item found at itemPathInscene plus the item name. For example,
    /// "items/" plus "key" looks up "items/key" under CallObj.
    /// </summary>
    void check(string itemName) {//每个物品对于的独立隐藏物品
        if (itemPathInscene != string.Empty) {
            Transform tr = CallObj.transform.Find(itemPathInscene + itemName);
            if (tr != null) {
                tr.gameObject.SetActive(false);
            } else {
                print("请添加item物体--" + itemPathInscene + itemName);
            }
        }
        if (!item1.gameObject.activeSelf && !item2.gameObject.activeSelf) {
            // When moving and set to hide, heid runs from OnKill after "move/1" returns to the
            // origin. Otherwise heid runs on a 0.5 timer through doHeid.
            if (move && 完成后是否隐藏自己) {
                transform.Find("move/1").DOLocalMove(new Vector3(0, 0, 0), 0.5f).OnKill(heid);
            } else {
                timerManager.GetInstance().addTimer(0.5f, doHeid);
            }

            if (destoryItemName != string.Empty) {
                gameSceneManager.instance.useItem(destoryItemName, true);
            }

        }
    }
}
