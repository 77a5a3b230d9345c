/*
 * Runs a picture-combination puzzle with up to seven wheels, found as children "1" to "7". Each
 * wheel cycles through picture children numbered 1 to MAXImage. Start, and OnEnable while
 * unsolved, copy the inspector start values into the lockN fields and redraw every wheel through
 * init, which also hooks Click1 to each wheel. A click advances a wheel and, for wheels 1, 2, 4
 * and 5, first advances the wheels after it in its group of three. After each advance,
 * changePassWord compares the first btnCount wheels with a1–a7 and calls success when all of them
 * match. isOpen then stops any further clicks and resets.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Change_picture_op_g6 : baseGuizi {

    private Transform item_btn1;
    private Transform item_btn2;
    private Transform item_btn3;
    private Transform item_btn4;
    private Transform item_btn5;
    private Transform item_btn6;
    private Transform item_btn7;
    /// <summary>
    /// How many leading wheels must match their answers; with a value outside 1–7, success is never
    /// reached.
    /// </summary>
    public int btnCount = 0;
    /// <summary>
    /// Highest picture number; advancing past it wraps back to 1.
    /// </summary>
    public int MAXImage = 0;
    /// <summary>
    /// Picture each wheel shows on Start and on every re-enable before the puzzle is solved.
    /// </summary>
    public int start1 = 0;
    public int start2 = 0;
    public int start3 = 0;
    public int start4 = 0;
    public int start5 = 0;
    public int start6 = 0;
    public int start7 = 0;
    /// <summary>
    /// Answer picture for each wheel; only the first btnCount are compared.
    /// </summary>
    public int a1 = 0;
    public int a2 = 0;
    public int a3 = 0;
    public int a4 = 0;
    public int a5 = 0;
    public int a6 = 0;
    public int a7 = 0;
    private bool isOpen;
    /// <summary>
    /// OnEnable runs before Start on first activation, while the wheel fields are still unset, so
    /// this flag keeps OnEnable from resetting until Start has finished.
    /// </summary>
    private bool isInit;

    /// <summary>
    /// Current picture number of each wheel; only Click1 changes it after a reset.
    /// </summary>
    private int lock1 = 0;
    private int lock2 = 0;
    private int lock3 = 0;
    private int lock4 = 0;
    private int lock5 = 0;
    private int lock6 = 0;
    private int lock7 = 0;

    void Start() {
        lock1 = start1;
        lock2 = start2;
        lock3 = start3;
        lock4 = start4;
        lock5 = start5;
        lock6 = start6;
        lock7 = start7;

        // Find returns null for a missing wheel; init skips it and Click1 returns on it.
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
   /// Re-enabling an unsolved puzzle puts every wheel back to its start picture.
   /// </summary>
   void OnEnable () {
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
    /// Draws with init true, so a missing picture child is tolerated and no answer check runs
    /// during reset.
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

    void Update() {

    }
   public void Click1(Transform tr) {

        // A wheel that the puzzle does not have is passed on as null.
        if (isOpen || tr == null) {
            return;
        }

        // Plays once for every wheel advanced, nested calls included, so a click on wheel 1 plays
        // four times.
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        GameObject go = tr.gameObject;
        // Wheel 1 turns wheel 2, which turns wheel 3, then turns wheel 3 again. From 1,1,1 with
        // MAXImage 4 the result is 2,2,3.
        if (tr == item_btn1) {
            Click1(item_btn2);
            Click1(item_btn3);
            lock1++;
            // Only an exact hit on MAXImage+1 wraps, e.g. 4 → 5 → 1 when MAXImage is 4.
            if (lock1 == MAXImage + 1) {
                lock1 = 1;
            }
            changePassWord(go, lock1);

        } else if (tr == item_btn2) {

            Click1(item_btn3);
            lock2++;
            if (lock2 == MAXImage + 1) {
                lock2 = 1;
            }
            changePassWord(go, lock2);

        } else if (tr == item_btn3) {

            lock3++;
            if (lock3 == MAXImage + 1) {
                lock3 = 1;
            }
            changePassWord(go, lock3);

        } else if (tr == item_btn4) {

            // Wheels 4–6 form a second group that works like 1–3; wheel 7 turns alone.
            Click1(item_btn5);
            Click1(item_btn6);
            lock4++;
            if (lock4 == MAXImage + 1) {
                lock4 = 1;
            }
            changePassWord(go, lock4);

        } else if (tr == item_btn5) {

            Click1(item_btn6);
            lock5++;
            if (lock5 == MAXImage + 1) {
                lock5 = 1;
            }
            changePassWord(go, lock5);

        } else if (tr == item_btn6) {

            lock6++;
            if (lock6 == MAXImage + 1) {
                lock6 = 1;
            }
            changePassWord(go, lock6);

        } else if (tr == item_btn7) {

            lock7++;
            if (lock7 == MAXImage + 1) {
                lock7 = 1;
            }
            changePassWord(go, lock7);

        }
    }


    /// <summary>
    /// Hides every child, then shows the one named after numb. Outside init, that child must exist.
    /// </summary>
    void changePassWord(GameObject go,int numb,bool init = false) {
        for (int i = 0; i < go.transform.childCount; i++) {
            go.transform.GetChild(i).gameObject.SetActive(false);
        }
        if (init) {
            if (go.transform.Find(string.Empty + numb)) {
                go.transform.Find(string.Empty + numb).gameObject.SetActive(true);
            }
            return;
        }
        go.transform.Find(string.Empty + numb).gameObject.SetActive(true);
        // Runs after each single advance, nested ones included, so a match reached midway through
        // a chained click already opens the puzzle.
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
    /// GetCanOp comes from the base class. When it refuses, isOpen stays false, and a later
    /// matching advance tries again.
    /// </summary>
    void success() {
        if (GetCanOp()) {
            onOpen();
            isOpen = true;
        }
    }
}
