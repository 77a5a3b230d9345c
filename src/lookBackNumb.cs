/*
 * Clicking a button turns the same-named child of "item" 90 degrees on Y and turns the previously
 * turned child back to 0. canClick blocks clicks until the current 0.3 s rotation tween is killed,
 * and clicking the child already turned does nothing.
 */
using UnityEngine;
using DG.Tweening;
/// <summary>
/// 密码1
/// </summary>
public class lookBackNumb : baseGuizi
{
    Transform itemRoot;
    Transform laseChangeItem;
    bool canClick;
    void Start()
    {
       
        itemRoot = transform.Find("item");
        canClick = true;
    }
    public void Click1(GameObject go)
    {
        if (!canClick)
        {
            return;
        }
        // Re-clicking the current item would otherwise lock input and replay the same turn.
        if (laseChangeItem != null && (laseChangeItem.name == go.name))
        {
            return;
        }
        canClick = false;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (laseChangeItem != null)
        {
            laseChangeItem.DOLocalRotate(new Vector3(0, 0, 0), 0.3f);
        }
        // go.name must match a child of "item"; otherwise Find returns null and the next line
        // throws.
        laseChangeItem = itemRoot.Find(go.name);
        laseChangeItem.DOLocalRotate(new Vector3(0, 90, 0), 0.3f).OnKill(() => { canClick = true; });
    }
   
}
