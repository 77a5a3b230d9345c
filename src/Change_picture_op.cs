/*
 * A combination lock: up to seven child buttons named "1" to "7" each cycle through numbered
 * picture children, and the puzzle opens when the first btnCount counters all match their targets
 * a1 to a7. Start copies the start values into the working counters, finds the buttons and wires
 * each one to Click1 through init. OnEnable repeats that reset when the panel comes back unsolved.
 * Click1 advances the pressed button's counter with wraparound, then changePassWord shows the
 * matching picture, plays a click sound and checks the combination. Once success has opened the
 * lock, isOpen freezes every later picture change.
 */
using UnityEngine;
using UnityEngine.UI;

public class Change_picture_op : baseGuizi {


    /// <summary>
    /// Button transforms found by child name. Any of them may be null, and init skips the missing
    /// ones.
    /// </summary>
    Transform item_btn1;
    Transform item_btn2;
    Transform item_btn3;
    Transform item_btn4;
    Transform item_btn5;
    Transform item_btn6;
    Transform item_btn7;

    public int btnCount;//需要几个按钮
    public int MAXImage;//最大的图片的张数
    /// <summary>
    /// Initial picture number for each button. It is copied into lock1 to lock7 in Start and on
    /// every unsolved re-enable.
    /// </summary>
    public int start1;
    public int start2;
    public int start3;
    public int start4;
    public int start5;
    public int start6;
    public int start7;

    /// <summary>
    /// Target picture numbers. changePassWord compares only a1 up to the one numbered btnCount.
    /// </summary>
    public int a1;
    public int a2;
    public int a3;
    public int a4;
    public int a5;
    public int a6;
    public int a7;

    /// <summary>
    /// isOpen is set when success opens the lock. It then blocks the reset in OnEnable and every
    /// change in changePassWord.
    /// </summary>
    bool isOpen;
    /// <summary>
    /// isInit keeps OnEnable, which runs before Start, from resetting before the buttons have been
    /// found.
    /// </summary>
    bool isInit;






    /// <summary>
    /// Current picture number for each button. Click1 keeps it within 1 to MAXImage by wrapping.
    /// </summary>
    int lock1;
    int lock2;
    int lock3;
    int lock4;
    int lock5;
    int lock6;
    int lock7;

    void Start() {

        lock1 = start1;
        lock2 = start2;
        lock3 = start3;
        lock4 = start4;
        lock5 = start5;
        lock6 = start6;
        lock7 = start7;

        item_btn1 = this.transform.Find("1");
        item_btn2 = this.transform.Find("2");
        item_btn3 = this.transform.Find("3");
        item_btn4 = this.transform.Find("4");
        item_btn5 = this.transform.Find("5");
        item_btn6 = this.transform.Find("6");
        item_btn7 = this.transform.Find("7");

        init();
        isInit = true;
    }
    /// <summary>
    /// Registers Click1 on each found button and shows its current picture with init set to true,
    /// which skips the sound and the combination check.
    /// </summary>
    void init() {
        if (item_btn1) {
            NewEventInterface.AddOnEvent(item_btn1, Click1, "onClick");
            changePassWord(item_btn1.gameObject, lock1, true);
        }
        if (item_btn2) {
            NewEventInterface.AddOnEvent(item_btn2, Click1, "onClick");
            changePassWord(item_btn2.gameObject, lock2, true);
        }
        if (item_btn3) {
            NewEventInterface.AddOnEvent(item_btn3, Click1, "onClick");
            changePassWord(item_btn3.gameObject, lock3, true);
        }
        if (item_btn4) {
            NewEventInterface.AddOnEvent(item_btn4, Click1, "onClick");
            changePassWord(item_btn4.gameObject, lock4, true);
        }
        if (item_btn5) {
            NewEventInterface.AddOnEvent(item_btn5, Click1, "onClick");
            changePassWord(item_btn5.gameObject, lock5, true);
        }
        if (item_btn6) {
            NewEventInterface.AddOnEvent(item_btn6, Click1, "onClick");
            changePassWord(item_btn6.gameObject, lock6, true);
        }
        if (item_btn7) {
            NewEventInterface.AddOnEvent(item_btn7, Click1, "onClick");
            changePassWord(item_btn7.gameObject, lock7, true);
        }
    }
    /// <summary>
    /// The reset runs only after Start and while the lock is unsolved, so reopening an unsolved
    /// lock restores its start pictures.
    /// </summary>
    void OnEnable() {
        if (isInit && !isOpen) {
            lock1 = start1;
            lock2 = start2;
            lock3 = start3;
            lock4 = start4;
            lock5 = start5;
            lock6 = start6;
            lock7 = start7;
            init();
        }
    }
    /// <summary>
    /// Finds the pressed button by reference comparison against the stored transforms, advances
    /// only that counter, and returns after the first match.
    /// </summary>
    public void Click1(Transform tr) {
        GameObject go = tr.gameObject;

        if (tr == item_btn1) {
            lock1++;
            // Wraps past the last picture. With MAXImage 4, lock1 goes from 4 to 5, and 5 equals
            // MAXImage + 1, so lock1 becomes 1.
            if (lock1 == MAXImage + 1) {
                lock1 = 1;
            }
            changePassWord(go, lock1);
            return;
        }
        if (tr == item_btn2) {
            lock2++;
            if (lock2 == MAXImage + 1) {
                lock2 = 1;
            }
            changePassWord(go, lock2);
            return;
        }
        if (tr == item_btn3) {
            lock3++;
            if (lock3 == MAXImage + 1) {
                lock3 = 1;
            }
            changePassWord(go, lock3);
            return;
        }
        if (tr == item_btn4) {
            lock4++;
            if (lock4 == MAXImage + 1) {
                lock4 = 1;
            }
            changePassWord(go, lock4);
            return;
        }
        if (tr == item_btn5) {
            lock5++;
            if (lock5 == MAXImage + 1) {
                lock5 = 1;
            }
            changePassWord(go, lock5);
            return;
        }
        if (tr == item_btn6) {
            lock6++;
            if (lock6 == MAXImage + 1) {
                lock6 = 1;
            }
            changePassWord(go, lock6);
            return;
        }
        if (tr == item_btn7) {
            lock7++;
            if (lock7 == MAXImage + 1) {
                lock7 = 1;
            }
            changePassWord(go, lock7);
            return;
        }
    }

    /// <summary>
    /// Hides every child of the button, then activates the child whose name is the number, so
    /// exactly that picture shows.
    /// </summary>
    void changePassWord(GameObject go, int numb, bool init = false) {
        if (isOpen) {
            return;
        }
        for (int j = 0; j < go.transform.childCount; j++) {
            go.transform.GetChild(j).gameObject.SetActive(false);
        }

        // In init mode a missing picture child is tolerated and the method returns before the
        // sound and the check. On a click the child must exist, because the Find result is used
        // directly.
        if (init) {
            if (go.transform.Find("" + numb)) {
                go.transform.Find("" + numb).gameObject.SetActive(true);
            }
            return;
        } else {
            go.transform.Find("" + numb).gameObject.SetActive(true);
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // btnCount chooses how many leading counters must match. With btnCount 2, a1 = 3 and a2 =
        // 1, the lock opens when lock1 is 3 and lock2 is 1, whatever lock3 to lock7 hold. A
        // btnCount outside 1 to 7 never calls success.
        if (btnCount == 1) {
            if (lock1 == a1) {
                success();
            }
        } else if (btnCount == 2) {
            if (lock1 == a1 && lock2 == a2) {
                success();
            }
        } else if (btnCount == 3) {
            if (lock1 == a1 && lock2 == a2 && lock3 == a3) {
                success();
            }
        } else if (btnCount == 4) {
            if (lock1 == a1 && lock2 == a2 && lock3 == a3 && lock4 == a4) {
                success();
            }

        } else if (btnCount == 5) {
            if (lock1 == a1 && lock2 == a2 && lock3 == a3 && lock4 == a4 && lock5 == a5) {
                success();
            }
        } else if (btnCount == 6) {
            if (lock1 == a1 && lock2 == a2 && lock3 == a3 && lock4 == a4 && lock5 == a5 && lock6 == a6) {
                success();
            }
        } else if (btnCount == 7) {
            if (lock1 == a1 && lock2 == a2 && lock3 == a3 && lock4 == a4 && lock5 == a5 && lock6 == a6 && lock7 == a7) {
                success();
            }
        }
    }
    /// <summary>
    /// If GetCanOp is false, isOpen stays false, so a later click that keeps the combination can
    /// try again.
    /// </summary>
    void success() {

        if (this.GetCanOp()) {
            onOpen();
            isOpen = true;
        }
    }



}
