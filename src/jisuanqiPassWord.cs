/*
 * Calculator-style keypad: Click1 appends the pressed key's GameObject name to a typed string
 * shown in "InputText". Once that string is as long as Answerstr, it opens through onOpen on an
 * exact match with GetCanOp true, and clears otherwise. The "ReSetBtn" button and every enable
 * also clear it.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 密码2//指定动画已部属
/// </summary>
public class jisuanqiPassWord : baseGuizi
{
    public string Answerstr;
    string nextNumb;
    int index;
    string cur_numb;
    string[] st;
    Text showText;
    Transform ReSetBtn;
    bool isOver;
    void Start()
    {
        ReSetBtn = transform.Find("ReSetBtn");
        NewEventInterface.AddOnEvent(ReSetBtn, Click, "onClick");
    }
    void Click(Transform tr)
    {
        if (isOver)
        {
            return;
        }
        init();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    void init()
    {
        cur_numb = string.Empty;
        // Looked up lazily because OnEnable, which calls init, runs before Start on first
        // activation.
        if (showText == null)
        {
            showText = transform.Find("InputText").GetComponent<Text>();
        }
        addNumb(string.Empty);
    }

    void OnEnable()
    {
        init();
    }
    void addNumb(string numb)
    {
       
        // The key's object name is the digit typed, e.g. key "3" after "12" shows "123".
        cur_numb += numb;
        showText.text = cur_numb;     
    }
    public void Click1(GameObject go)
    {
        if (isOver)
        {
            return;
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        addNumb(go.name);
        check();
    }

    void check()
    {
        // Checked only at full length: with Answerstr "123", "12" waits and "124" clears.
        if (cur_numb.Length >= Answerstr.Length)
        {
            if (cur_numb == Answerstr && GetCanOp())
            {
                onOpen();
                isOver = true;
            }
            else
            {
                init();
            }
        }
    }
}
