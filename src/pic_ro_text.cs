/*
 * Runs a rotation puzzle whose dials sit under btn/1 to btn/6, with Text labels named 1 to 3 that
 * show the current step of dials 1 to 3. Each click advances that dial's starN, wraps it to 0
 * after a full turn of starN*jiaodu, updates its label and tweens the dial. check compares starN
 * with aN for the first btnCount dials, and success calls onOpen and stops further clicks when
 * GetCanOp allows.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
// 指定图形按照指定角度转动--每个图形单独控制操作都有自己的效果
public class pic_ro_text : baseGuizi
{
    public int btnCount;//按钮个数
    Transform btn1;
    Transform btn2;
    Transform btn3;
    Transform btn4;
    Transform btn5;
    Transform btn6;
    public int star1;
    public int star2;
    public int star3;
    public int star4;
    public int star5;
    public int star6;
    public int a1;
    public int a2;
    public int a3;
    public int a4;
    public int a5;
    public int a6;
    bool isOver;
    Text tex1;
    Text tex2;
    Text tex3;
    /// <summary>
    /// Degrees per step; a negative value turns the dials the other way and wraps at -360.
    /// </summary>
    public float jiaodu;
    // Use this for initialization
    void Start()
    {
        btn1 = transform.Find("btn/1");
        btn2 = transform.Find("btn/2");
        btn3 = transform.Find("btn/3");
        btn4 = transform.Find("btn/4");
        btn5 = transform.Find("btn/5");
        btn6 = transform.Find("btn/6");
        if (btn1)
        {
            NewEventInterface.AddOnEvent(btn1, Click, "onClick");
            // Labels are direct children of this object, outside the btn folder; a button at btn/1
            // needs a child named 1 with a Text, and only label 3 is optional.
            tex1 = transform.Find("1").GetComponent<Text>();
        }
        if (btn2)
        {
            NewEventInterface.AddOnEvent(btn2, Click, "onClick");
            tex2 = transform.Find("2").GetComponent<Text>();
        }
        if (btn3)
        {
            NewEventInterface.AddOnEvent(btn3, Click, "onClick");
            Transform texRoot3 = transform.Find("3");
            if (texRoot3)
            {
                tex3 = texRoot3.GetComponent<Text>();
            }
        }
        if (btn4)
        {
            NewEventInterface.AddOnEvent(btn4, Click, "onClick");
        }
        if (btn5)
        {
            NewEventInterface.AddOnEvent(btn5, Click, "onClick");
        }
        if (btn6)
        {
            NewEventInterface.AddOnEvent(btn6, Click, "onClick");
        }
        init();
    }
    /// <summary>
    /// Applies the inspector starting steps to rotations and labels without wrapping them.
    /// </summary>
    void init()
    {
        if (btn1)
        {
            btn1.transform.localRotation = Quaternion.Euler(0, 0, star1 * jiaodu);
        }
        // tex1 is written outside the btn1 check, so this component expects btn/1 and its label to
        // be present.
        tex1.text = star1 + string.Empty;
        if (btn2)
        {
            btn2.transform.localRotation = Quaternion.Euler(0, 0, star2 * jiaodu);
            tex2.text = star2 + string.Empty;
        }
        if (btn3)
        {
            btn3.transform.localRotation = Quaternion.Euler(0, 0, star3 * jiaodu);
            if (tex3)
            {
                tex3.text = star3 + string.Empty;
            }
        }
        if (btn4)
        {
            btn4.transform.localRotation = Quaternion.Euler(0, 0, star4 * jiaodu);
        }
        if (btn5)
        {
            btn5.transform.localRotation = Quaternion.Euler(0, 0, star5 * jiaodu);
        }
        if (btn6)
        {
            btn6.transform.localRotation = Quaternion.Euler(0, 0, star6 * jiaodu);
        }
    }
    public void Click(Transform tr)
    {
        if (isOver)
        {
            return;
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == btn1)
        {
            star1++;
            // After the wrap the label reads 0 and the dial tweens the short way to 0 degrees;
            // with jiaodu 90 the label cycles 0, 1, 2, 3.
            if (star1 * jiaodu >= 360 || star1 * jiaodu <= -360)
            {
                star1 = 0;
            }
            // The label shows the raw step count, not degrees; e.g. jiaodu 90 and star1 of 2
            // display 2 while the dial sits at 180 degrees.
            tex1.text = star1 + string.Empty;
            tr.DOLocalRotate(new Vector3(0, 0, star1 * jiaodu), 0.2f, RotateMode.Fast);

        }
        else if (tr == btn2)
        {
            star2++;
            if (star2 * jiaodu >= 360 || star2 * jiaodu <= -360)
            {
                star2 = 0;
            }
            tex2.text = star2 + string.Empty;
            tr.DOLocalRotate(new Vector3(0, 0, star2 * jiaodu), 0.2f, RotateMode.Fast);
        }
        else if (tr == btn3)
        {
            star3++;
            if (star3 * jiaodu >= 360 || star3 * jiaodu <= -360)
            {
                star3 = 0;
            }
            // Dial 3's label is optional here as in init; dials 4 to 6 have no label.
            if (tex3)
            {
                tex3.text = star3 + string.Empty;
            }
            tr.DOLocalRotate(new Vector3(0, 0, star3 * jiaodu), 0.2f, RotateMode.Fast);
        }
        else if (tr == btn4)
        {
            star4++;
            if (star4 * jiaodu >= 360 || star4 * jiaodu <= -360)
            {
                star4 = 0;
            }
            tr.DOLocalRotate(new Vector3(0, 0, star4 * jiaodu), 0.2f, RotateMode.Fast);
        }
        else if (tr == btn5)
        {
            star5++;
            if (star5 * jiaodu >= 360 || star5 * jiaodu <= -360)
            {
                star5 = 0;
            }
            tr.DOLocalRotate(new Vector3(0, 0, star5 * jiaodu), 0.2f, RotateMode.Fast);
        }
        else if (tr == btn6)
        {
            star6++;
            if (star6 * jiaodu >= 360 || star6 * jiaodu <= -360)
            {
                star6 = 0;
            }
            tr.DOLocalRotate(new Vector3(0, 0, star6 * jiaodu), 0.2f, RotateMode.Fast);
        }
        check();
    }
    void check()
    {
        // Only btnCount 1 to 6 can succeed; dials beyond btnCount turn freely without affecting
        // the result, and an aN outside the reachable steps is never met.
        if (btnCount == 1)
        {
            if (star1 == a1)
            {
                success();
            }
        }
        else if (btnCount == 2)
        {
            if (star1 == a1 && star2 == a2)
            {
                success();
            }
        }
        else if (btnCount == 3)
        {
            if (star1 == a1 && star2 == a2 && star3 == a3)
            {
                success();

            }
        }
        else if (btnCount == 4)
        {
            if (star1 == a1 && star2 == a2 && star3 == a3 && star4 == a4)
            {
                success();
            }
        }
        else if (btnCount == 5)
        {
            if (star1 == a1 && star2 == a2 && star3 == a3 && star4 == a4 && star5 == a5)
            {
                success();
            }
        }
        else if (btnCount == 6)
        {
            if (star1 == a1 && star2 == a2 && star3 == a3 && star4 == a4 && star5 == a5 && star6 == a6)
            {
                success();
            }
        }
    }
    /// <summary>
    /// isOver is set only if GetCanOp returns true; otherwise clicks keep working and each
    /// completed match calls success again.
    /// </summary>
    void success()
    {
        if (GetCanOp())
        {
            onOpen();
            isOver = true;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
