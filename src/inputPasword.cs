/*
 * Password lock made of up to six InputField children, "1" to "6". Whenever any field finishes
 * editing, check compares the first btnCount field texts with a1 to a6. A match calls success,
 * which opens through onOpen only when GetCanOp allows, then disables every present field so none
 * can be edited again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 密码类
/// </summary>
public class inputPasword : baseGuizi
{
    /// <summary>
    /// Missing fields stay null and are skipped by the bool checks.
    /// </summary>
    Transform input1, input2, input3, input4, input5, input6;
    InputField text1, text2, text3, text4, text5, text6;
    public int btnCount;
    /// <summary>
    /// Compared with exact, case-sensitive string equality against the field text.
    /// </summary>
    public string a1, a2, a3, a4, a5, a6;
    bool isOver;
    void Start()
    {
        input1 = transform.Find("1");
        input2 = transform.Find("2");
        input3 = transform.Find("3");
        input4 = transform.Find("4");
        input5 = transform.Find("5");
        input6 = transform.Find("6");
        if (input1)
        {
            text1 = transform.Find("1").GetComponent<InputField>();
            NewEventInterface.AddOnEvent(input1, EditEnd, "onEditEnd");
        }
        if (input2)
        {
            text2 = transform.Find("2").GetComponent<InputField>();
            NewEventInterface.AddOnEvent(input2, EditEnd, "onEditEnd");
        }
        if (input3)
        {
            text3 = transform.Find("3").GetComponent<InputField>(); NewEventInterface.AddOnEvent(input3, EditEnd, "onEditEnd");
        }
        if (input4)
        {
            text4 = transform.Find("4").GetComponent<InputField>();
            NewEventInterface.AddOnEvent(input4, EditEnd, "onEditEnd");
        }
        if (input5)
        {
            text5 = transform.Find("5").GetComponent<InputField>();
            NewEventInterface.AddOnEvent(input5, EditEnd, "onEditEnd");
        }
        if (input6)
        {
            text6 = transform.Find("6").GetComponent<InputField>();
            NewEventInterface.AddOnEvent(input6, EditEnd, "onEditEnd");
        }
    }

    /// <summary>
    /// Any field's edit end triggers a full comparison, so the fields can be filled in any order.
    /// </summary>
    public void EditEnd(Transform tr)
    {
        check();
    }

    void check()
    {
        // Only fields 1 to btnCount are read; a btnCount outside 1 to 6 never matches.
        if (btnCount == 1)
        {
            if (text1.text == a1)
            {
                success();
                return;
            }
        }

        else if (btnCount == 2)
        {
            if (text1.text == a1 && text2.text == a2)
            {
                success(); return;
            }
        }
        else if (btnCount == 3)
        {
            if (text1.text == a1 && text2.text == a2 && text3.text == a3)
            {
                success(); return;
            }
        }
        else if (btnCount == 4)
        {
            if (text1.text == a1 && text2.text == a2 && text3.text == a3 && text4.text == a4)
            {
                success(); return;
            }
        }
        else if (btnCount == 5)
        {
            if (text1.text == a1 && text2.text == a2 && text3.text == a3 && text4.text == a4 && text5.text == a5)
            {
                success(); return;
            }
        }
        else if (btnCount == 6)
        {
            if (text1.text == a1 && text2.text == a2 && text3.text == a3 && text4.text == a4 && text5.text == a5 && text6.text == a6)
            {
                success(); return;
            }
        }
    }

    void success()
    {
        // When GetCanOp is false nothing changes; the fields stay editable and the next edit end
        // tries again.
        if (GetCanOp())
        {
            onOpen();
            isOver = true;
            over();
        }
    }

    /// <summary>
    /// Turning off the InputField components blocks further typing while leaving the entered text
    /// on screen.
    /// </summary>
    void over()
    {
        if (input1)
        {
            input1.GetComponent<InputField>().enabled = false;
        }
        if (input2)
        {
            input2.GetComponent<InputField>().enabled = false;
        }
        if (input3)
        {
            input3.GetComponent<InputField>().enabled = false;
        }
        if (input4)
        {
            input4.GetComponent<InputField>().enabled = false;
        }
        if (input5)
        {
            input5.GetComponent<InputField>().enabled = false;
        }
        if (input6)
        {
            input6.GetComponent<InputField>().enabled = false;
        }
    }
	void Update () {
	
	}
}
