/*
 * Runs a rotation puzzle of up to six dials, children named 1 to 6, where dials 1 to 3 also cycle
 * through images. Each click advances starN and tweens the dial, and each time one of the first
 * three dials wraps past a full turn its rundTime counter steps through 0, 1, 2 and back, showing
 * only the child at that index. check compares starN with aN for the first btnCount dials, and
 * with btnCount 3 it also needs rundTime1, rundTime2 and rundTime3 to be 0, 1 and 2.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
// 指定图形按照指定角度转动--每个图形单独控制操作都有自己的效果
public class pic_ro_and_changeIma : baseGuizi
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
    /// <summary>
    /// Degrees per step; e.g. with 90 starN cycles 0 to 3, and aN must lie in the reachable range
    /// to be met.
    /// </summary>
    public float jiaodu;
    /// <summary>
    /// Full-turn counters for dials 1 to 3 only; they start at 0 and init does not set them.
    /// </summary>
    int rundTime1;
    int rundTime2;
    int rundTime3;
    // Use this for initialization
    void Start()
    {
        btn1 = transform.Find("1");
        btn2 = transform.Find("2");
        btn3 = transform.Find("3");
        btn4 = transform.Find("4");
        btn5 = transform.Find("5");
        btn6 = transform.Find("6");
        if (btn1)
        {
            NewEventInterface.AddOnEvent(btn1, Click, "onClick");
        }
        if (btn2)
        {
            NewEventInterface.AddOnEvent(btn2, Click, "onClick");
        }
        if (btn3)
        {
            NewEventInterface.AddOnEvent(btn3, Click, "onClick");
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
    /// Only rotations are set here; the dials' children keep the visibility the scene gives them
    /// until each dial's first click.
    /// </summary>
    void init()
    {
        if (btn1)
        {
            btn1.transform.localRotation = Quaternion.Euler(0, 0, star1 * jiaodu);
        }
        if (btn2)
        {
            btn2.transform.localRotation = Quaternion.Euler(0, 0, star2 * jiaodu);
        }
        if (btn3)
        {
            btn3.transform.localRotation = Quaternion.Euler(0, 0, star3 * jiaodu);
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
            // The wrap is tested after the increment, so a dial reaching a full turn tweens to 0,
            // and RotateMode.Fast takes the short way there.
            if (star1 * jiaodu >= 360 || star1 * jiaodu <= -360)
            {
                star1 = 0;
                // Counted only on the click that wraps; e.g. with jiaodu 90 the fourth click from
                // 0 moves rundTime1 from 0 to 1.
                rundTime1++;
            }
            // Keeps the counter in 0 to 2, so three full turns bring the first image back.
            if (rundTime1 == 3)
            {
                rundTime1 = 0;
            }
            // Exactly the child whose index equals rundTime1 is shown and the others are hidden;
            // children at index 3 or above are always hidden.
            for (int i = 0; i < tr.childCount; i++)
            {
                if (rundTime1 == i)
                {
                    tr.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    tr.GetChild(i).gameObject.SetActive(false);
                }
            }
            tr.DOLocalRotate(new Vector3(0, 0, star1 * jiaodu), 0.2f, RotateMode.Fast);

        }
        else if (tr == btn2)
        {
            star2++;
            if (star2 * jiaodu >= 360 || star2 * jiaodu <= -360)
            {
                star2 = 0;
                rundTime2++;
            }
            if (rundTime2 == 3)
            {
                rundTime2 = 0;
            }
            for (int i = 0; i < tr.childCount; i++)
            {
                if (rundTime2 == i)
                {
                    tr.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    tr.GetChild(i).gameObject.SetActive(false);
                }
            }
            tr.DOLocalRotate(new Vector3(0, 0, star2 * jiaodu), 0.2f, RotateMode.Fast);
        }
        else if (tr == btn3)
        {
            star3++;
            if (star3 * jiaodu >= 360 || star3 * jiaodu <= -360)
            {
                star3 = 0;
                rundTime3++;
            }
            if (rundTime3 == 3)
            {
                rundTime3 = 0;
            }
            for (int i = 0; i < tr.childCount; i++)
            {
                if (rundTime3 == i)
                {
                    tr.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    tr.GetChild(i).gameObject.SetActive(false);
                }
            }
            tr.DOLocalRotate(new Vector3(0, 0, star3 * jiaodu), 0.2f, RotateMode.Fast);
        }
        else if (tr == btn4)
        {
            // Dials 4 to 6 only rotate; they have no image cycle.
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
        // Other btnCount values never reach success, and the image counters matter only when
        // btnCount is 3.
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
            // Besides the steps, dial 1 must be on its first image, dial 2 on its second and dial
            // 3 on its third; e.g. with jiaodu 90 and a values of 0, dial 2 needs 4 clicks from
            // the start and dial 3 needs 8.
            if (star1 == a1 && star2 == a2 && star3 == a3 && rundTime1 == 0 && rundTime2 == 1 && rundTime3 == 2)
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
    /// isOver is set only when GetCanOp returns true; otherwise clicks continue and check can call
    /// success again.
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
