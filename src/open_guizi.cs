/*
 * Listens for clicks on the child named click; a click hides that child when heidByClickBtn is
 * set, then calls onOpen only if GetCanOp returns true.
 */
using UnityEngine;

// 桌布点击----打开柜子
public class open_guizi : baseGuizi
{
    Transform clickBtn;
    public bool heidByClickBtn;

    void Start()
    {
        clickBtn = transform.Find("click");
        NewEventInterface.AddOnEvent(clickBtn, Click, "onClick");
    }
    void Click(Transform tr)
    {
        if (tr == clickBtn)
        {
            if (heidByClickBtn)
            {
                clickBtn.gameObject.SetActive(false);
            }
            openGuizi();
        }
    }
    void openGuizi()
    {
        if (GetCanOp())
        {
            onOpen();
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
