/*
 * Combination lock of up to eight digit buttons, children "1" to "8", each with a Text child
 * showing one digit. Each click advances that digit, wrapping 9 to 0, and then check compares the
 * first btnCount digits with the answer strings a1 to a8. On a full match, success opens through
 * onOpen when GetCanOp allows and locks out further clicks. OnDisable resets every present digit
 * to "0" each time the lock is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// 密码类
/// </summary>
public class inputNumbPassWord : baseGuizi
{
    /// <summary>
    /// Number of leading digits compared; a value outside 1 to 8 never matches.
    /// </summary>
    public int btnCount;
    /// <summary>
    /// Missing buttons stay null, and Unity's object bool check skips them everywhere.
    /// </summary>
    Transform btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8;
    Text text1, text2, text3, text4, text5, text6, text7, text8;
    /// <summary>
    /// Compared as strings with the displayed text, so each answer must be a single digit such as
    /// "7"; "07" never matches.
    /// </summary>
    public string a1, a2, a3, a4, a5, a6, a7, a8;
    bool isOver;
    void Start()
    {
        btn1 = transform.Find("1");
        btn2 = transform.Find("2");
        btn3 = transform.Find("3");
        btn4 = transform.Find("4");
        btn5 = transform.Find("5");
        btn6 = transform.Find("6");
        btn7 = transform.Find("7");
        btn8 = transform.Find("8");
        if (btn1)
        {
            text1 = transform.Find("1/Text").GetComponent<Text>();
            NewEventInterface.AddOnEvent(btn1, Click, "onClick");
        }
        if (btn2)
        {
            text2 = transform.Find("2/Text").GetComponent<Text>();
            NewEventInterface.AddOnEvent(btn2, Click, "onClick");
        }
        if (btn3)
        {
            text3 = transform.Find("3/Text").GetComponent<Text>(); NewEventInterface.AddOnEvent(btn3, Click, "onClick");
        }
        if (btn4)
        {
            text4 = transform.Find("4/Text").GetComponent<Text>();
            NewEventInterface.AddOnEvent(btn4, Click, "onClick");
        }
        if (btn5)
        {
            text5 = transform.Find("5/Text").GetComponent<Text>(); NewEventInterface.AddOnEvent(btn5, Click, "onClick");
        }
        if (btn6)
        {
            text6 = transform.Find("6/Text").GetComponent<Text>(); NewEventInterface.AddOnEvent(btn6, Click, "onClick");
        }
        if (btn7)
        {
            text7 = transform.Find("7/Text").GetComponent<Text>(); NewEventInterface.AddOnEvent(btn7, Click, "onClick");
        }
        if (btn8)
        {
            text8 = transform.Find("8/Text").GetComponent<Text>(); NewEventInterface.AddOnEvent(btn8, Click, "onClick");
        }
    }
	/// <summary>
	/// isOver is not reset here, so a solved lock stays solved after being hidden; string.Empty + 0
	/// gives "0".
	/// </summary>
	void OnDisable () {
        if (btn1)
        {
            text1.text = string.Empty + 0;
        }
        if (btn2)
        {
            text2.text = string.Empty + 0;
        }
        if (btn3)
        {
            text3.text = string.Empty + 0;
        }
        if (btn4)
        {
            text4.text = string.Empty + 0;
        }
        if (btn5)
        {
            text5.text = string.Empty + 0;
        }
        if (btn6)
        {
            text6.text = string.Empty + 0;
        }
        if (btn7)
        {
            text7.text = string.Empty + 0;
        }
        if (btn8)
        {
            text8.text = string.Empty + 0;
        }
	}
    public void Click(Transform tr)
    {
        // After success, clicks are ignored without sound.
        if (isOver)
        {
            return;
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == btn1)
        {
            // The Text must hold an integer; int.Parse throws otherwise, including on the scene's
            // starting text before the first OnDisable.
            if (int.Parse(text1.text) == 9)
            {
                text1.text = 0 + string.Empty;
            }
            else
            {
                // Evaluated left to right: "4" parses to 4, plus 1 is 5, plus string.Empty is "5".
                text1.text = int.Parse(text1.text) + 1 + string.Empty;
            }
        }
        else if (tr == btn2)
        {
            if (int.Parse(text2.text) == 9)
            {
                text2.text = 0 + string.Empty;
            }
            else
            {
                text2.text = int.Parse(text2.text) + 1 + string.Empty;
            }
        }
        else if (tr == btn3)
        {
            if (int.Parse(text3.text) == 9)
            {
                text3.text = 0 + string.Empty;
            }
            else
            {
                text3.text = int.Parse(text3.text) + 1 + string.Empty;
            }
        }
        else if (tr == btn4)
        {
            if (int.Parse(text4.text) == 9)
            {
                text4.text = 0 + string.Empty;
            }
            else
            {
                text4.text = int.Parse(text4.text) + 1 + string.Empty;
            }
        }
        else if (tr == btn5)
        {
            if (int.Parse(text5.text) == 9)
            {
                text5.text = 0 + string.Empty;
            }
            else
            {
                text5.text = int.Parse(text5.text) + 1 + string.Empty;
            }
        }
        else if (tr == btn6)
        {
            if (int.Parse(text6.text) == 9)
            {
                text6.text = 0 + string.Empty;
            }
            else
            {
                text6.text = int.Parse(text6.text) + 1 + string.Empty;
            }
        }
        else if (tr == btn7)
        {
            if (int.Parse(text7.text) == 9)
            {
                text7.text = 0 + string.Empty;
            }
            else
            {
                text7.text = int.Parse(text7.text) + 1 + string.Empty;
            }
        }
        else if (tr == btn8)
        {
            if (int.Parse(text8.text) == 9)
            {
                text8.text = 0 + string.Empty;
            }
            else
            {
                text8.text = int.Parse(text8.text) + 1 + string.Empty;
            }
        }
        // Checked after every click, so the lock opens as soon as the last needed digit lands,
        // whichever button is pressed last.
        check();
    }

    void check()
    {
        // Only texts 1 to btnCount are read; buttons beyond btnCount spin but never count.
        if (btnCount == 1)
        {
            if (text1.text == a1)
            {
                success();
            }
        }

        else if (btnCount == 2)
        {
            if (text1.text == a1 && text2.text == a2)
            {
                success();
            }
        }
        else if (btnCount == 3)
        {
            if (text1.text == a1 && text2.text == a2 && text3.text == a3)
            {
                success();
            }
        }
        else if (btnCount == 4)
        {
            if (text1.text == a1 && text2.text == a2 && text3.text == a3 && text4.text == a4)
            {
                success();
            }
        }
        else if (btnCount == 5)
        {
            if (text1.text == a1 && text2.text == a2 && text3.text == a3 && text4.text == a4 && text5.text == a5)
            {
                success();
            }
        }
        else if (btnCount == 6)
        {
            if (text1.text == a1 && text2.text == a2 && text3.text == a3 && text4.text == a4 && text5.text == a5 && text6.text == a6)
            {
                success();
            }
        }
        else if (btnCount == 7)
        {
            if (text1.text == a1 && text2.text == a2 && text3.text == a3 && text4.text == a4 && text5.text == a5 && text6.text == a6 && text7.text == a7)
            {
                success();
            }
        }
        else if (btnCount == 8)
        {
            if (text1.text == a1 && text2.text == a2 && text3.text == a3 && text4.text == a4 && text5.text == a5 && text6.text == a6 && text7.text == a7 && text8.text == a8)
            {
                success();
            }
        }
    }

    void success()
    {
        // When GetCanOp is false, isOver stays false, so a later matching combination calls
        // success again.
        if (GetCanOp())
        {
            onOpen();
            isOver = true;
        }else
        {
            print(1212);
        }
    }
}
