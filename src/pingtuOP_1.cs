/*
 * Runs a tile-swap puzzle of up to 16 tiles. Each button under "btn" shows one picture child,
 * picked by the numbX field that matches the button's name. Start reads the answer list and the
 * numbX fields from the comma strings, wires each button that exists to Click, and draws every
 * button. Click picks a first tile; a second click swaps the two tiles' numbers and redraws both,
 * and with 是否是九宫格 set only neighbours on a 3x3 grid may swap. After each swap, check compares all
 * 16 numbers with the answer; once they match and GetCanOp allows it, it calls onOpen and locks
 * further clicks.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
public class pingtuOP_1 : baseGuizi {
    Transform click_btn;
    /// <summary>
    /// Set once the puzzle is solved and opened, after which Click ignores all input.
    /// </summary>
    bool isOver;
    Transform btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn10, btn11, btn12, btn13, btn14, btn15, btn16;
    public ArrayList StartArray = new ArrayList();
    /// <summary>
    /// The tile picked by the first click, or null when no tile is picked.
    /// </summary>
    public GameObject seleOBJ;
    [HideInInspector]
    public int numb1, numb2, numb3, numb4, numb5, numb6, numb7, numb8, numb9, numb10, numb11, numb12, numb13, numb14, numb15, numb16;
    public string StartStr;
    public string ansStr;
    /// <summary>
    /// Answer for each slot, padded to exactly 16 ints in Start. A 0 accepts any picture in that
    /// slot.
    /// </summary>
    public ArrayList ansArray = new ArrayList();
    int maxBtn = 16;
    /// <summary>
    /// When set, swaps are limited to tiles next to each other on a 3x3 grid numbered 1 to 9 in
    /// rows of three.
    /// </summary>
    public bool 是否是九宫格;
    void Start()
    {

        // Entries past the end of ansStr become 0, so ansStr "3,1,2" leaves slots 4 to 16
        // unchecked. Each given entry must parse as an int, or Start throws.
        string[] ansStrArray = ansStr.Split(',');
        for (int i = 0; i < maxBtn; i++)
        {
            if (i < ansStrArray.Length)
                ansArray.Add(int.Parse(ansStrArray[i]));
            else
                ansArray.Add(0);
        }
        string[] StartStrArray = StartStr.Split(',');
        for (int i = 0; i < StartStrArray.Length; i++)
        {
            // Sets numb1, numb2 and so on by field name, in order. StartStr can hold at most 16
            // entries, since a seventeenth names no field. Slots it leaves out keep 0.
            this.GetType().GetField("numb" + (i + 1)).SetValue(this, int.Parse(StartStrArray[i]));
        }

        btn1 = transform.Find("btn/1");
        btn2 = transform.Find("btn/2");
        btn3 = transform.Find("btn/3");
        btn4 = transform.Find("btn/4");
        btn5 = transform.Find("btn/5");
        btn6 = transform.Find("btn/6");
        btn7 = transform.Find("btn/7");
        btn8 = transform.Find("btn/8");
        btn9 = transform.Find("btn/9");
        btn10 = transform.Find("btn/10");
        btn11 = transform.Find("btn/11");
        btn12 = transform.Find("btn/12");
        btn13 = transform.Find("btn/13");
        btn14 = transform.Find("btn/14");
        btn15 = transform.Find("btn/15");
        btn16 = transform.Find("btn/16");
        // Buttons that are not found are skipped, so a layout with only nine buttons uses the same
        // code.
        if (btn1) NewEventInterface.AddOnEvent(btn1, Click, "onClick");
        if (btn2) NewEventInterface.AddOnEvent(btn2, Click, "onClick");
        if (btn3) NewEventInterface.AddOnEvent(btn3, Click, "onClick");
        if (btn4) NewEventInterface.AddOnEvent(btn4, Click, "onClick");
        if (btn5) NewEventInterface.AddOnEvent(btn5, Click, "onClick");
        if (btn6) NewEventInterface.AddOnEvent(btn6, Click, "onClick");
        if (btn7) NewEventInterface.AddOnEvent(btn7, Click, "onClick");
        if (btn8) NewEventInterface.AddOnEvent(btn8, Click, "onClick");
        if (btn9) NewEventInterface.AddOnEvent(btn9, Click, "onClick");
        if (btn10) NewEventInterface.AddOnEvent(btn10, Click, "onClick");
        if (btn11) NewEventInterface.AddOnEvent(btn11, Click, "onClick");
        if (btn12) NewEventInterface.AddOnEvent(btn12, Click, "onClick");
        if (btn13) NewEventInterface.AddOnEvent(btn13, Click, "onClick");
        if (btn14) NewEventInterface.AddOnEvent(btn14, Click, "onClick");
        if (btn15) NewEventInterface.AddOnEvent(btn15, Click, "onClick");
        if (btn16) NewEventInterface.AddOnEvent(btn16, Click, "onClick");
        // Draws every child of btn; only children named "1" to "16" get a picture shown, and any
        // other child just has all its pictures hidden.
        for (int j = 0; j < transform.Find("btn").childCount; j++)
        {
            initBtnNumb(transform.Find("btn").GetChild(j).gameObject);
        }
    }
    public void Click(Transform tr)
    {
        if (isOver)
        {
            return;
        }
        GameObject ClickedOBJ = tr.gameObject;
        // The click sound plays for every click that is not locked out, including picking and
        // unpicking.
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

        // Clicking the picked tile again unpicks it and removes its outline.
        if (seleOBJ == ClickedOBJ)
        {
            seleOBJ = null;
            hideOutLine(ClickedOBJ);
            return;
        }
        if (seleOBJ == null)
        {
            seleOBJ = ClickedOBJ;
            showOutLin(ClickedOBJ);
            return;
        }

        // Button names are parsed as ints, so every button must be named by its digits alone.
        int curNumb = int.Parse(ClickedOBJ.name);
        int seleNumb = int.Parse(seleOBJ.name);
        if (是否是九宫格)
        {
            // The three conditions test whether both tiles sit in the same row of three: 1-3, 4-6
            // or 7-9.
            if (curNumb <= 3 && seleNumb <= 3 ||
            (curNumb > 3 && curNumb <= 6 && seleNumb > 3 && seleNumb <= 6) ||
            (curNumb > 6 && seleNumb > 6))
            {
                // In the same row, only numbers one apart are neighbours; any other pair moves the
                // pick to the clicked tile instead of swapping. For example, 5 and 6 swap, but 4
                // and 6 do not.
                if (curNumb + 1 != seleNumb && curNumb - 1 != seleNumb)
                {
                    print("1111----" + curNumb + "--" + seleNumb);
                    showOutLin(ClickedOBJ);
                    hideOutLine(seleOBJ);
                    seleOBJ = ClickedOBJ;
                    return;
                }
            }
            else
            {
                // In different rows, only numbers three apart, one above the other, may swap. For
                // example, 2 and 5 swap, while 3 and 4 differ by one but sit in different rows, so
                // the pick moves to 4.
                if (curNumb + 3 != seleNumb && curNumb - 3 != seleNumb)
                {
                    print("222----" + curNumb + "--" + seleNumb);
                    showOutLin(ClickedOBJ);
                    hideOutLine(seleOBJ);
                    seleOBJ = ClickedOBJ;
                    return;
                }
            }
        }

        // Both old numbers are read before either is written, so neither is lost. For example,
        // button 2 holding 7 and button 5 holding 3 end up holding 3 and 7.
        int numb = GetNumb(int.Parse(seleOBJ.name));
        int curNumb2 = GetNumb(int.Parse(ClickedOBJ.name));
        SetNumb(seleOBJ, curNumb2);
        SetNumb(ClickedOBJ, numb);
        // Redrawing also clears both outlines, because init disables the outline on every child,
        // so seleOBJ can be cleared without calling hideOutLine.
        initBtnNumb(ClickedOBJ);
        initBtnNumb(seleOBJ);
        seleOBJ = null;

        // check runs only after a real swap, never after a tile is picked or unpicked.
        check();
    }
    /// <summary>
    /// Writes the number for the button chosen by its name; a name outside "1" to "16" changes
    /// nothing.
    /// </summary>
    void SetNumb(GameObject go, int nmb)
    {
        switch (go.name)
        {
            case "1":
                numb1 = nmb;
                break;
            case "2":
                numb2 = nmb;
                break;
            case "3":
                numb3 = nmb;
                break;
            case "4":
                numb4 = nmb;
                break;
            case "5":
                numb5 = nmb;
                break;
            case "6":
                numb6 = nmb;
                break;
            case "7":
                numb7 = nmb;
                break;
            case "8":
                numb8 = nmb;
                break;
            case "9":
                numb9 = nmb;
                break;
            case "10":
                numb10 = nmb;
                break;
            case "11":
                numb11 = nmb;
                break;
            case "12":
                numb12 = nmb;
                break;
            case "13":
                numb13 = nmb;
                break;
            case "14":
                numb14 = nmb;
                break;
            case "15":
                numb15 = nmb;
                break;
            case "16":
                numb16 = nmb;
                break;
        }
    }
    /// <summary>
    /// Maps a slot number from 1 to 16 to its numbX field; any other value gives 0.
    /// </summary>
    int GetNumb(int numb)
    {
        switch (numb)
        {
            case 1:
                return numb1;
            case 2:
                return numb2;
            case 3:
                return numb3;
            case 4:
                return numb4;
            case 5:
                return numb5;
            case 6:
                return numb6;
            case 7:
                return numb7;
            case 8:
                return numb8;
            case 9:
                return numb9;
            case 10:
                return numb10;
            case 11:
                return numb11;
            case 12:
                return numb12;
            case 13:
                return numb13;
            case 14:
                return numb14;
            case 15:
                return numb15;
            case 16:
                return numb16;
        }
        return 0;
    }
    /// <summary>
    /// In each nested test, an answer of 0 makes the slot compare with itself and pass; otherwise
    /// the number must equal the answer. With ansArray[0] = 4, numb1 must be 4; with ansArray[0] =
    /// 0, any numb1 passes.
    /// </summary>
    void check()
    {
        if (numb1 == ((int)ansArray[0] == 0 ? numb1 : (int)ansArray[0]))
        {
            if (numb2 == ((int)ansArray[1] == 0 ? numb2 : (int)ansArray[1]))
            {
                if (numb3 == ((int)ansArray[2] == 0 ? numb3 : (int)ansArray[2]))
                {
                    if (numb4 == ((int)ansArray[3] == 0 ? numb4 : (int)ansArray[3]))
                    {
                        if (numb5 == ((int)ansArray[4] == 0 ? numb5 : (int)ansArray[4]))
                        {
                            if (numb6 == ((int)ansArray[5] == 0 ? numb6 : (int)ansArray[5]))
                            {
                                if (numb7 == ((int)ansArray[6] == 0 ? numb7 : (int)ansArray[6]))
                                {
                                    if (numb8 == ((int)ansArray[7] == 0 ? numb8 : (int)ansArray[7]))
                                    {
                                        if (numb9 == ((int)ansArray[8] == 0 ? numb9 : (int)ansArray[8]))
                                        {
                                            if (numb10 == ((int)ansArray[9] == 0 ? numb10 : (int)ansArray[9]))
                                            {
                                                if (numb11 == ((int)ansArray[10] == 0 ? numb11 : (int)ansArray[10]))
                                                {
                                                    if (numb12 == ((int)ansArray[11] == 0 ? numb12 : (int)ansArray[11]))
                                                    {
                                                        if (numb13 == ((int)ansArray[12] == 0 ? numb13 : (int)ansArray[12]))
                                                        {
                                                            if (numb14 == ((int)ansArray[13] == 0 ? numb14 : (int)ansArray[13]))
                                                            {
                                                                if (numb15 == ((int)ansArray[14] == 0 ? numb15 : (int)ansArray[14]))
                                                                {
                                                                    if (numb16 == ((int)ansArray[15] == 0 ? numb16 : (int)ansArray[15]))
                                                                    {
                                                                        // If GetCanOp refuses, nothing is locked, and the
                                                                        // next swap runs check again.
                                                                        if (GetCanOp())
                                                                        {
                                                                            onOpen();
                                                                            isOver = true;
                                                                        }

                                                                    }
                                                                }
                                                            }
                                                        }

                                                    }

                                                }

                                            }

                                        }

                                    }

                                }

                            }

                        }

                    }

                }

            }

        }
    }
    /// <summary>
    /// Turns off the outline and clears the Image material on every picture child of the button.
    /// </summary>
    void hideOutLine(GameObject go) {
        for (int i = 0; i < go.transform.childCount; i++) {
            go.transform.GetChild(i).GetComponent<_2dxFX_Outline>().enabled = false;
            go.transform.GetChild(i).GetComponent<Image>().material = null;
        }
    }
    /// <summary>
    /// Only enables outlines; children that init left inactive stay hidden, so only the visible
    /// picture shows its outline.
    /// </summary>
    void showOutLin(GameObject go) {
        for (int i = 0; i < go.transform.childCount; i++) {
            go.transform.GetChild(i).GetComponent<_2dxFX_Outline>().enabled = true;
        }
    }
    /// <summary>
    /// Hides all pictures of the button, then shows the child whose name is the button's current
    /// number. For example, numb5 = 2 shows child "2" of button "5".
    /// </summary>
    void initBtnNumb(GameObject go)
    {
        init(go);
        switch (go.name)
        {
            case "1":
                go.transform.Find(numb1 + string.Empty).gameObject.SetActive(true);
                break;
            case "2":
                go.transform.Find(numb2 + string.Empty).gameObject.SetActive(true);
                break;
            case "3":
                go.transform.Find(numb3 + string.Empty).gameObject.SetActive(true);
                break;
            case "4":
                go.transform.Find(numb4 + string.Empty).gameObject.SetActive(true);
                break;
            case "5":
                go.transform.Find(numb5 + string.Empty).gameObject.SetActive(true);
                break;
            case "6":
                go.transform.Find(numb6 + string.Empty).gameObject.SetActive(true);
                break;
            case "7":
                go.transform.Find(numb7 + string.Empty).gameObject.SetActive(true);
                break;
            case "8":
                go.transform.Find(numb8 + string.Empty).gameObject.SetActive(true);
                break;
            case "9":
                go.transform.Find(numb9 + string.Empty).gameObject.SetActive(true);
                break;
            case "10":
                go.transform.Find(numb10 + string.Empty).gameObject.SetActive(true);
                break;
            case "11":
                go.transform.Find(numb11 + string.Empty).gameObject.SetActive(true);
                break;
            case "12":
                go.transform.Find(numb12 + string.Empty).gameObject.SetActive(true);
                break;
            case "13":
                go.transform.Find(numb13 + string.Empty).gameObject.SetActive(true);
                break;
            case "14":
                go.transform.Find(numb14 + string.Empty).gameObject.SetActive(true);
                break;
            case "15":
                go.transform.Find(numb15 + string.Empty).gameObject.SetActive(true);
                break;
            case "16":
                go.transform.Find(numb16 + string.Empty).gameObject.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// Every child must carry both an _2dxFX_Outline and an Image component, since both are fetched
    /// here and used without a check.
    /// </summary>
    void init(GameObject go)
    {
        for (int i = 0; i < go.transform.childCount; i++)
        {
            go.transform.GetChild(i).gameObject.SetActive(false);
            go.transform.GetChild(i).GetComponent<_2dxFX_Outline>().enabled = false;
            go.transform.GetChild(i).GetComponent<Image>().material = null;
        }
    }
    void Update()
    {

    }
}
