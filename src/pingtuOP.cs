/*
 * Runs a sixteen-tile swap puzzle. Start parses the comma-separated answer string, gives tile N
 * the number N, hooks each tile found by name to Click and shows each tile's number by activating
 * its child named after that number. Clicking one tile selects and outlines it; clicking another
 * swaps the two tiles' numbers, redraws both and calls check. check compares each tile's number
 * with its answer, treating an answer of 0 as any value, and on a full match calls onOpen and sets
 * isOver, which makes later clicks do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using windows;

public class pingtuOP : baseGuizi
{
	private Transform click_btn;
	private bool isOver;
	private Transform btn1;
	private Transform btn2;
	private Transform btn3;
	private Transform btn4;
	private Transform btn5;
	private Transform btn6;
	private Transform btn7;
	private Transform btn8;
	private Transform btn9;
	private Transform btn10;
	private Transform btn11;
	private Transform btn12;
	private Transform btn13;
	private Transform btn14;
	private Transform btn15;
	private Transform btn16;

	/// <summary>
	/// Tile waiting to be swapped, or null when nothing is selected.
	/// </summary>
	public GameObject seleOBJ;
	/// <summary>
	/// Number each tile currently shows, where numbN belongs to the tile named N; swaps only
	/// exchange these values between tiles.
	/// </summary>
	private int numb1;
	private int numb2;
	private int numb3;
	private int numb4;
	private int numb5;
	private int numb6;
	private int numb7;
	private int numb8;
	private int numb9;
	private int numb10;
	private int numb11;
	private int numb12;
	private int numb13;
	private int numb14;
	private int numb15;
	private int numb16;

	public string ansStr;
	/// <summary>
	/// Boxed ints, one per tile, cast back in check; 0 means that tile is not checked.
	/// </summary>
	public ArrayList ansArray = new ArrayList();
	private int maxBtn = 16;

	// Use this for initialization
	void Start () {
		// Missing entries are padded with 0 up to sixteen and extra ones are ignored; int.Parse
		// throws on an entry that is not a number.
		string[] ansList = ansStr.Split(',');
		for (int i = 0; i < maxBtn; i++)
		{
			if (i < ansList.Length)
				ansArray.Add(int.Parse(ansList[i]));
			else
				ansArray.Add(0);
		}
		// Starting layout: each tile shows its own number.
		numb1 = 1;
		numb2 = 2;
		numb3 = 3;
		numb4 = 4;
		numb5 = 5;
		numb6 = 6;
		numb7 = 7;
		numb8 = 8;
		numb9 = 9;
		numb10 = 10;
		numb11 = 11;
		numb12 = 12;
		numb13 = 13;
		numb14 = 14;
		numb15 = 15;
		numb16 = 16;
		btn1 = transform.Find("1");
		btn2 = transform.Find("2");
		btn3 = transform.Find("3");
		btn4 = transform.Find("4");
		btn5 = transform.Find("5");
		btn6 = transform.Find("6");
		btn7 = transform.Find("7");
		btn8 = transform.Find("8");
		btn9 = transform.Find("9");
		btn10 = transform.Find("10");
		btn11 = transform.Find("11");
		btn12 = transform.Find("12");
		btn13 = transform.Find("13");
		btn14 = transform.Find("14");
		btn15 = transform.Find("15");
		btn16 = transform.Find("16");

		// Tiles absent from the hierarchy are skipped; only direct children named 1 to 16 get the
		// handler.
		if(btn1)
			NewEventInterface.AddOnEvent(btn1, Click, "onClick");
		if(btn2)
			NewEventInterface.AddOnEvent(btn2, Click, "onClick");
		if(btn3)
			NewEventInterface.AddOnEvent(btn3, Click, "onClick");
		if(btn4)
			NewEventInterface.AddOnEvent(btn4, Click, "onClick");
		if(btn5)
			NewEventInterface.AddOnEvent(btn5, Click, "onClick");
		if(btn6)
			NewEventInterface.AddOnEvent(btn6, Click, "onClick");
		if(btn7)
			NewEventInterface.AddOnEvent(btn7, Click, "onClick");
		if(btn8)
			NewEventInterface.AddOnEvent(btn8, Click, "onClick");
		if(btn9)
			NewEventInterface.AddOnEvent(btn9, Click, "onClick");
		if(btn10)
			NewEventInterface.AddOnEvent(btn10, Click, "onClick");
		if(btn11)
			NewEventInterface.AddOnEvent(btn11, Click, "onClick");
		if(btn12)
			NewEventInterface.AddOnEvent(btn12, Click, "onClick");
		if(btn13)
			NewEventInterface.AddOnEvent(btn13, Click, "onClick");
		if(btn14)
			NewEventInterface.AddOnEvent(btn14, Click, "onClick");
		if(btn15)
			NewEventInterface.AddOnEvent(btn15, Click, "onClick");
		if(btn16)
			NewEventInterface.AddOnEvent(btn16, Click, "onClick");
		

		// Every direct child goes through initBtnNumb, so each of their children must carry
		// _2dxFX_Outline and Image components, which init reads.
		int len = transform.childCount;
		for (int i = 0; i < len; i++)
		{
			GameObject go = transform.GetChild(i).gameObject;
			initBtnNumb(go);
		}
	}
	
	/// <summary>
	/// Sends the open message to the object two levels up the hierarchy.
	/// </summary>
	void OpenBox()
	{
		transform.parent.parent.SendMessage("open");
	}
	public void Click(Transform tr)
	{
		if (isOver)
		{
			return;
		}
		GameObject go = tr.gameObject;
		audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
		// Clicking the selected tile again deselects it; with nothing selected the click selects;
		// otherwise the two tiles swap.
		if (seleOBJ == go)
		{
			seleOBJ = null;
			hideOutLine(go);
			return;
		}
		else if (seleOBJ == null)
		{
			seleOBJ = go;
			showOutLin(go);
			return;
		}
		else
		{
			// Tile names are parsed as slot indexes. Example: tile 3 shows 7 and tile 5 shows 2;
			// selecting 3 then clicking 5 gives seleNumb 7 and ownNumb 2, so tile 3 becomes 2 and
			// tile 5 becomes 7.
			int seleNumb = GetNumb(int.Parse(seleOBJ.name));
			int ownNumb = GetNumb(int.Parse(go.name));
			SetNumb(seleOBJ, ownNumb);
			SetNumb(go, seleNumb);
			// initBtnNumb also clears the outline of both tiles through init, so the selection
			// highlight disappears with the redraw.
			initBtnNumb(go);
			initBtnNumb(seleOBJ);
			seleOBJ = null;
			// check runs only after a swap, so a layout that starts solved opens after the next
			// swap.
			check();
		}
	}

	/// <summary>
	/// Keyed by the tile's name string; any name other than 1 to 16 changes nothing.
	/// </summary>
	private void SetNumb(GameObject go, int nmb)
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
			default:
				break;
		}
	}

	/// <summary>
	/// Maps a slot index to that tile's current number, or 0 for anything outside 1 to 16.
	/// </summary>
	private int GetNumb(int numb)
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
			default:
				return 0;
		}
	}

	private void check()
	{
		// Each level passes when the answer is 0, since numbN is then compared with itself, or
		// when the tile shows its answer. Example: ansStr "2,1" gives answers 2 and 1 then
		// fourteen zeros, so the puzzle opens once tile 1 shows 2 and tile 2 shows 1, whatever the
		// rest show.
		if (numb1 == (((int)ansArray[0] == 0)? numb1 : ((int)ansArray[0])))
		{
			if (numb2 == (((int)ansArray[1] == 0)? numb2 : ((int)ansArray[1])))
			{
				if (numb3 == (((int)ansArray[2] == 0)? numb3 : ((int)ansArray[2])))
				{
					if (numb4 == (((int)ansArray[3] == 0)? numb4 : ((int)ansArray[3])))
					{
						if (numb5 == (((int)ansArray[4] == 0)? numb5 : ((int)ansArray[4])))
						{
							if (numb6 == (((int)ansArray[5] == 0)? numb6 : ((int)ansArray[5])))
							{
								if (numb7 == (((int)ansArray[6] == 0)? numb7 : ((int)ansArray[6])))
								{
									if (numb8 == (((int)ansArray[7] == 0)? numb8 : ((int)ansArray[7])))
									{
										if (numb9 == (((int)ansArray[8] == 0)? numb9 : ((int)ansArray[8])))
										{
											if (numb10 == (((int)ansArray[9] == 0)? numb10 : ((int)ansArray[9])))
											{
												if (numb11 == (((int)ansArray[10] == 0)? numb11 : ((int)ansArray[10])))
												{
													if (numb12 == (((int)ansArray[11] == 0)? numb12 : ((int)ansArray[11])))
													{
														if (numb13 == (((int)ansArray[12] == 0)? numb13 : ((int)ansArray[12])))
														{
															if (numb14 == (((int)ansArray[13] == 0)? numb14 : ((int)ansArray[13])))
															{
																if (numb15 == (((int)ansArray[14] == 0)? numb15 : ((int)ansArray[14])))
																{
																	if (numb16 == (((int)ansArray[15] == 0)? numb16 : ((int)ansArray[15])))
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

	/// <summary>
	/// Turns the outline off and clears the Image material on every child of the tile.
	/// </summary>
	private void hideOutLine(GameObject go)
	{
		int childCount = go.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			go.transform.GetChild(i).GetComponent<_2dxFX_Outline>().enabled = false;
			go.transform.GetChild(i).GetComponent<Image>().material = null;
		}
	}
	/// <summary>
	/// Enables the outline on every child, active or not; only the active number child is seen.
	/// </summary>
	private void showOutLin(GameObject go)
	{
		int childCount = go.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			go.transform.GetChild(i).GetComponent<_2dxFX_Outline>().enabled = true;
		}
	}
	/// <summary>
	/// Redraws a tile: init hides every number child, then the child named after the tile's current
	/// number is switched on. The tile needs a child for every number it can receive, since Find
	/// returns null for a missing name and reading gameObject then throws.
	/// </summary>
	private void initBtnNumb(GameObject go)
	{
		init(go);
		switch (go.name)
		{
			case "1":
				go.transform.Find(numb1+"").gameObject.SetActive(true);
				break;
			case "2":
				go.transform.Find(numb2+"").gameObject.SetActive(true);
				break;
			case "3":
				go.transform.Find(numb3+"").gameObject.SetActive(true);
				break;
			case "4":
				go.transform.Find(numb4 + "").gameObject.SetActive(true);
				break;
			case "5":
				go.transform.Find(numb5 + "").gameObject.SetActive(true);
				break;
			case "6":
				go.transform.Find(numb6 + "").gameObject.SetActive(true);
				break;
			case "7":
				go.transform.Find(numb7 + "").gameObject.SetActive(true);
				break;
			case "8":
				go.transform.Find(numb8 + "").gameObject.SetActive(true);
				break;
			case "9":
				go.transform.Find(numb9 + "").gameObject.SetActive(true);
				break;
			case "10":
				go.transform.Find(numb10 + "").gameObject.SetActive(true);
				break;
			case "11":
				go.transform.Find(numb11 + "").gameObject.SetActive(true);
				break;
			case "12":
				go.transform.Find(numb12 + "").gameObject.SetActive(true);
				break;
			case "13":
				go.transform.Find(numb13 + "").gameObject.SetActive(true);
				break;
			case "14":
				go.transform.Find(numb14 + "").gameObject.SetActive(true);
				break;
			case "15":
				go.transform.Find(numb15 + "").gameObject.SetActive(true);
				break;
			case "16":
				go.transform.Find(numb16 + "").gameObject.SetActive(true);
				break;
			default:
				break;
		}
	}

    /// <summary>
    /// Shared reset before a tile shows a number: hides each child and turns off its outline and
    /// material.
    /// </summary>
    private void init(GameObject go)
    {
        for (int i = 0; i < go.transform.childCount; i++)
        {
            go.transform.GetChild(i).gameObject.SetActive(false);
            go.transform.GetChild(i).GetComponent<_2dxFX_Outline>().enabled = false;
            go.transform.GetChild(i).GetComponent<Image>().material = null;
        }
    }

    void Update () {
	
	}
}
