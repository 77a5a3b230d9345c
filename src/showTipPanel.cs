using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示面板: shows a GameTip text; a tap closes it.
/// </summary>
public class showTipPanel : MonoBehaviour
{
    void Awake()
    {
        NewEventInterface.AddOnEvent(transform, Click, "onClick");
    }

    public void showTalk(int id)
    {
        transform.Find("Text").GetComponent<Text>().text = GameTIshi.getInfo(id);
    }

    void Click(Transform tr)
    {
        Destroy(gameObject);
    }
}
