using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 消息框: a title and a message; the close button closes it.
/// </summary>
public class messageShow : MonoBehaviour
{
    void Awake()
    {
        NewEventInterface.AddOnEvent(transform.Find("close"), Click, "onClick");
    }

    public void showMessage(string title, string message)
    {
        transform.Find("title").GetComponent<Text>().text = title;
        transform.Find("message").GetComponent<Text>().text = message;
    }

    void Click(Transform tr)
    {
        Destroy(gameObject);
    }
}
