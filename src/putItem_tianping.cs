/*
 * Keeps two lists of item names, one for the "zuo" side and one for the "you" side, which Click1
 * fills or empties. Each change calls CalculationTP, which sums a weight of 1 to 4 for the names
 * g2_jinbi1 to g2_jinbi4, hides every display root and then shows one of them. phRoot is shown
 * when both sides are empty or equal; otherwise the root for the larger side is shown. Equal
 * non-zero sums call onOpen and set isOver. Start must run first, because the three roots are
 * looked up there.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
/// <summary>
/// 绑定到需要放置道具的盒子上
/// 需要放的道具多个，只用来存储物品的状态
/// </summary>
public class putItem_tianping : baseGuizi
{
    [Tooltip("使用道具的名字")]
    public string useItems;
    [Tooltip("使用的道具所包含的字符串")]
    public string callUseItemMethod;
    [Tooltip("使用道具后不销毁道具")]
    public bool 不销毁道具;
    [Tooltip("使用道具后不销毁道具")]
    public bool isOver = false;
    public bool animPut;

    int state = 0;
    Transform phRoot;
    Transform zuoZhongRoot;
    Transform youZhongRoot;
    /// <summary>
    /// Items are removed from index 0, so the first name put on a side is the first one given back.
    /// </summary>
    ArrayList items_zuo = new ArrayList();
    ArrayList items_you = new ArrayList();
    void Start()
    {
        state = 0;
        phRoot = transform.Find("pinghen");
        zuoZhongRoot = transform.Find("zuozhong");
        youZhongRoot = transform.Find("youzhong");
    }

    public delegate void EventHandler();             //传入方法的类型(方法的声明的数据类型)EventHandler       
    public event EventHandler cantOPEvent;//声明一个事件
    /// <summary>
    /// fx is the clicked object's name. Any name other than click_zuo or click_you adds nothing but
    /// still triggers a recalculation.
    /// </summary>
    void putGoldName(string fx, string gdName)
    {
        if (fx == "click_zuo")
        {
            items_zuo.Add(gdName);
        }
        else if (fx == "click_you")
        {
            items_you.Add(gdName);
        }
        CalculationTP();
    }
    /// <summary>
    /// 取出物品
    /// </summary>
    /// <param name="fx"></param>
    void GetGoldName(Transform fx)
    {
        if (fx.name == "click_zuo")
        {
            if (items_zuo.Count > 0)
            {
                // The returned item's source is always the zuo/2 child of the clicked object's
                // parent, whichever name is handed back; the item is then dropped from the list.
                gameSceneManager.instance.getItem(fx.parent.Find("zuo/2"), (string)items_zuo[0], false);
                items_zuo.RemoveAt(0);
            }
        }
        else if (fx.name == "click_you")
        {
            if (items_you.Count > 0)
            {
                gameSceneManager.instance.getItem(fx.parent.Find("you/2"), (string)items_you[0], false);
                items_you.RemoveAt(0);
            }
        }
        // This also runs when the clicked side was empty, which redraws the same state.
        CalculationTP();
    }
    void CalculationTP()
    {
        // Names other than g2_jinbi1 to g2_jinbi4 weigh 0. For example, zuo holding g2_jinbi3 and
        // g2_jinbi1 sums to 4, and you holding g2_jinbi4 sums to 4, so the sides are equal and
        // showPH runs.
        int left = 0;
        int right = 0;
        foreach (string item in items_zuo)
        {
            if (item == "g2_jinbi1")
            {
                left += 1;
            }
            else if (item == "g2_jinbi2")
            {
                left += 2;
            }
            else if (item == "g2_jinbi3")
            {
                left += 3;
            }
            else if (item == "g2_jinbi4")
            {
                left += 4;
            }
        }
        foreach (string item in items_you)
        {
            if (item == "g2_jinbi1")
            {
                right += 1;
            }
            else if (item == "g2_jinbi2")
            {
                right += 2;
            }
            else if (item == "g2_jinbi3")
            {
                right += 3;
            }
            else if (item == "g2_jinbi4")
            {
                right += 4;
            }
        }
        //全部重置
        intRoot(phRoot);
        intRoot(zuoZhongRoot);
        intRoot(youZhongRoot);
        if (left == 0 && right == 0)
        {
            // With both sides empty, phRoot is shown with none of its zuo or you children, since
            // putGold is not called.
            phRoot.gameObject.SetActive(true);
        }
        else
        {
            if (left == right)
            {
                showPH();
            }
            else if (left > right)
            {
                putGold(zuoZhongRoot);
            }
            else if (left < right)
            {
                putGold(youZhongRoot);
            }
        }
    }
    void showPH()
    {
        // Equal non-zero sums complete the box. After that, Click1 stops accepting items, but its
        // else branch still takes items back through GetGoldName.
        putGold(phRoot);
        onOpen();
        isOver = true;
    }
    void showAnim(Transform tr)
    {
        tr.gameObject.SetActive(true);
    }
    /// <summary>
    /// 放置金币到盒子中
    /// </summary>
    void putGold(Transform trRoot)
    {
        trRoot.gameObject.SetActive(true);
        Transform zuoTrans = trRoot.Find("zuo");
        Transform youTrans = trRoot.Find("you");
        // Each name activates the child with the same digit, so two copies of one name light a
        // single child.
        foreach (string item in items_zuo)
        {
            if (item == "g2_jinbi1")
            {
                showAnim(zuoTrans.Find("1"));
            }
            else if (item == "g2_jinbi2")
            {
                showAnim(zuoTrans.Find("2"));
            }
            else if (item == "g2_jinbi3")
            {
                showAnim(zuoTrans.Find("3"));
            }
            else if (item == "g2_jinbi4")
            {
                showAnim(zuoTrans.Find("4"));
            }
        }
        foreach (string item in items_you)
        {
            if (item == "g2_jinbi1")
            {
                showAnim(youTrans.Find("1"));
            }
            else if (item == "g2_jinbi2")
            {
                showAnim(youTrans.Find("2"));
            }
            else if (item == "g2_jinbi3")
            {
                showAnim(youTrans.Find("3"));
            }
            else if (item == "g2_jinbi4")
            {
                showAnim(youTrans.Find("4"));
            }
        }
    }
    void intRoot(Transform trRoot)
    {
        // Hides the root and every direct child of its zuo and you containers.
        trRoot.gameObject.SetActive(false);
        Transform zuoTrans = trRoot.Find("zuo");
        Transform youTrans = trRoot.Find("you");
        for (int i = 0; i < zuoTrans.childCount; i++)
        {
            zuoTrans.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < youTrans.childCount; i++)
        {
            youTrans.GetChild(i).gameObject.SetActive(false);
        }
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
    public event EventHandler clickEvent;
    //旧点击管理
    public void Click1(GameObject go)
    {
        // The clicked object's name, click_zuo or click_you, picks the side. useItems is searched
        // for the item name, so it can list several names, such as "g2_jinbi1 g2_jinbi3". Unlike
        // the other boxes, placement here has no GetCanOp check.
        Transform tr = go.transform;
        GameObject item = gameSceneManager.instance.GetSelectOBJ();
        if (item != null && useItems.Contains(item.name) && isOver == false  )
        {
                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
                putGoldName(tr.name, item.name);
                if (!不销毁道具)
                {
                    gameSceneManager.instance.useItem(item.name,true);
                }
                if (callUseItemMethod != string.Empty)
                {
                    CallObj.gameObject.SendMessage(callUseItemMethod, item.name);
                }
                //更新物品状态
                GameInfoDataManager.GetInstance().ChangePutItemState(item.name, true);
        }
        else
        {
            // Reached when nothing is selected, when the item is not listed, or after completion.
            // clickEvent fires first, then the first item on the clicked side is returned.
            if (clickEvent != null)
            {
                clickEvent();
            }
            GetGoldName(tr);
        }
    }
}
