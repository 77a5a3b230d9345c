/*
 * An ordered-entry puzzle. Answerstr holds comma-separated digits, and buttons named "0" to "9"
 * must be clicked in that order. Click1 passes each button's name to check, which advances index
 * on a match and calls onOpen when the last digit matches and GetCanOp allows. Any mismatch calls
 * init, which restarts from the first digit. Buttons "1" and "2" also turn by 90 degrees for each
 * correct press, and init restores their rotation. isOver, set on success, stops all later clicks
 * and the reset in OnEnable.
 */
using UnityEngine;
using System;

public class click_by_one_by : baseGuizi {

    /// <summary>
    /// Per-button press counters. Only numb1 and numb2 drive a rotation.
    /// </summary>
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
    /// <summary>
    /// The answer digits, split once in Start. index points at the digit expected next.
    /// </summary>
    string[] st;
    bool isOver;
    void Start() {
        if (Answerstr != string.Empty) {
            st = Answerstr.Split(',');
            index = 0;
        }
    }
    /// <summary>
    /// Restores the rotation of buttons "1" and "2" to 0 degrees, because the counters are zero at
    /// that point.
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
        transform.Find("btn/1").localRotation = Quaternion.Euler(0, 0, numb1 * -90);
        transform.Find("btn/2").localRotation = Quaternion.Euler(0, 0, numb2 * -90);
    }

    /// <summary>
    /// Re-enabling an unsolved puzzle discards any partial entry.
    /// </summary>
    void OnEnable() {
        if (isOver) {
            return;
        }
        init();
    }

    public void Click1(GameObject go) {
        if (isOver) {
            return;
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (go.name == "1") {
            if (check(go.name)) {
                numb1++;
                // The rotation grows by -90 on z for each correct press. After two correct presses
                // of "1", its angle is -180.
                go.transform.localRotation = Quaternion.Euler(0, 0, numb1 * -90);
                return;
            } else {
                init();
                return;
            }

            
        }

        if (go.name == "2") {
            if (check(go.name)) {
                numb2++;
                go.transform.localRotation = Quaternion.Euler(0, 0, numb2 * -90);
                return;
            } else {
                init();
                return;
            }
        }
        // Digits other than "1" and "2" only advance the sequence or reset it.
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
    /// Both strings are parsed as integers, so an answer entry "07" matches button "7". A wrong
    /// press is not rechecked as the first digit. With the answer "1,2", the clicks 1, 1, 2 reset
    /// on the second 1, and the final 2 then misses index 0 and resets again.
    /// </summary>
    bool check(string numb) {
        if (int.Parse(st[index]) == int.Parse(numb)) {
            if (index == st.Length - 1) {
                print(11);
                if (this.GetCanOp()) {
                    onOpen();
                    isOver = true;
                }
                // Returning false on the final match makes Click1 call init. If GetCanOp refused,
                // the whole sequence must then be entered again.
                return false;
            }
            index++;
            return true;
        } else {
            return false;
        }
    }
}
