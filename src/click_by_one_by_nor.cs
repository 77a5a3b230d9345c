/*
 * An ordered-entry puzzle. Buttons named "0" to "9" are matched in order against the
 * comma-separated digits of Answerstr by check. A match advances index, a mismatch restarts
 * through init, and matching the last digit calls onOpen when GetCanOp allows. While 结束了还可以继续点 is
 * true, success leaves isOver false, so the sequence can be entered again and onOpen fires each
 * time it is completed.
 */
using UnityEngine;
using System;

public class click_by_one_by_nor : baseGuizi {

    int numb1;
    int numb2;
    int numb3;
    int numb4;
    int numb5;
    int numb6;
    int numb7;
    int numb8;
    int numb9;
    int numb10;

    public string Answerstr;
    string nextNumb;
    int index;
    string[] st;
    /// <summary>
    /// When this is true, the puzzle stays live after success. Because the final match also returns
    /// false and triggers init, the next entry starts from the first digit.
    /// </summary>
    public bool 结束了还可以继续点;
    bool isOver;
    void Start() {
        if (Answerstr != string.Empty) {
            st = Answerstr.Split(',');
            index = 0;
        }
    }
    /// <summary>
    /// Resets index, so the next click is compared with the first answer digit.
    /// </summary>
    void init() {
        index = 0;
        numb1 = 0;
        numb2 = 0;
        numb3 = 0;
        numb4 = 0;
        numb5 = 0;
        numb6 = 0;
        numb7 = 0;
        numb8 = 0;
        numb9 = 0;
        numb10 = 0;
    }
    /// <summary>
    /// OnEnable skips the reset only when isOver is set, so partial input is dropped each time an
    /// unlocked panel is re-enabled.
    /// </summary>
    void OnEnable() {
        if (isOver) {
            return;
        }
        init();
    }
    /// <summary>
    /// Each digit branch calls check once. A false result, whether a mismatch or a completed
    /// sequence, resets the entry.
    /// </summary>
    public void Click1(GameObject go) {
        if (isOver) {
            return;
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (go.name == "1") {
            if (check(go.name)) {
                numb1++;
                return;
            } else {
                init();
                return;
            }


        }

        if (go.name == "2") {
            if (check(go.name)) {
                numb2++;
                return;
            } else {
                init();
                return;
            }
        }
        if (go.name == "3") {
            if (check(go.name)) {
            } else {
                init();
            }
            return;
        }
        if (go.name == "4") {
            if (check(go.name)) {
            } else {
                init();
            }
            return;
        }
        if (go.name == "5") {
            if (check(go.name)) {
            } else {
                init();
            }
            return;
        }
        if (go.name == "6") {
            if (check(go.name)) {
            } else {
                init();
            }
            return;
        }
        if (go.name == "7") {
            if (check(go.name)) {
            } else {
                init();
            }
            return;
        }
        if (go.name == "8") {
            if (check(go.name)) {
            } else {
                init();
            }
            return;
        }
        if (go.name == "9") {
            if (check(go.name)) {
            } else {
                init();
            }
            return;
        }
        if (go.name == "0") {
            if (check(go.name)) {
            } else {
                init();
            }
            return;
        }
    }
    /// <summary>
    /// With Answerstr "5,5", the first 5 moves index from 0 to 1 and returns true. The second 5 is
    /// the last digit, so onOpen runs and false is returned. init then resets index to 0, and with
    /// the flag set, entering 5, 5 again calls onOpen again.
    /// </summary>
    bool check(string numb) {
        if (int.Parse(st[index]) == int.Parse(numb)) {
            if (index == st.Length - 1) {
                print(11);
                if (this.GetCanOp()) {
                    onOpen();
                    if (!结束了还可以继续点) {
                        isOver = true;
                    }
                }
                return false;
            }
            index++;
            return true;
        } else {
            return false;
        }
    }
}
