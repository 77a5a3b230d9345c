/*
 * Runs a combination lock of up to four sliding buttons. Start wires the buttons found under op/1
 * to op/4 to Click1 and moves each to the height for its starting value. Each click steps that
 * button's value back and forth, and changePassWord tweens the button to the matching height, then
 * compares the first btnCount values with the answers. When they all match it calls onOpen and
 * sets isOpen, after which no button moves again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using windows;

public class pic_UP_Down_move : baseGuizi
{
	private Transform btn_return;
	private Transform showItemGet;
	private Transform item1;
	private Transform openRoot;
	/// <summary>
	/// Slider buttons looked up by path in Start; a missing one stays null, and Click1 tells them
	/// apart by reference.
	/// </summary>
	private Transform item_btn1;
	private Transform item_btn2;
	private Transform item_btn3;
	private Transform item_btn4;
	
	/// <summary>
	/// How many locks, counted from lock1, are compared with the answers; a value other than 1 to 4
	/// means the lock never opens.
	/// </summary>
	public int btnCount;
	/// <summary>
	/// Number of positions each lock steps through, 0 to levelCount - 1, though changePassWord only
	/// has heights for 0 to 3.
	/// </summary>
	public int levelCount;

	/// <summary>
	/// Current value of each lock, starting from the value set in the inspector.
	/// </summary>
	public int lock1;
	public int lock2;
	public int lock3;
	public int lock4;

	/// <summary>
	/// Local Y heights for values 0, 1, 2 and 3, shared by all four buttons.
	/// </summary>
	public float targetPos1;
	public float targetPos2;
	public float targetPos3;
	public float targetPos4;

	public int ans1;
	public int ans2;
	public int ans3;
	public int ans4;

	private bool isOpen;
	/// <summary>
	/// Direction flags: true means that lock is counting down.
	/// </summary>
	private bool up1;
	private bool up2;
	private bool up3;
	private bool up4;

	// Use this for initialization
	void Start () {
		item_btn1 = transform.Find("op/1");
		item_btn2 = transform.Find("op/2");
		item_btn3 = transform.Find("op/3");
		item_btn4 = transform.Find("op/4");
		openRoot = transform.Find("openRoot");
		if (item_btn1 != null)
		{
			// This first changePassWord call also plays the click sound and runs the answer check,
			// so starting values that already match open the lock at once.
			EventInterface.AddOnEvent(item_btn1.gameObject, gameObject, "Click1", "onClick");
			changePassWord(item_btn1.gameObject, lock1);
		}
		if (item_btn2 != null)
		{
			EventInterface.AddOnEvent(item_btn2.gameObject, gameObject, "Click1", "onClick");
			changePassWord(item_btn2.gameObject, lock2);
		}
		else
		{
			item_btn2?.gameObject.SetActive(false);
		}
		
		if (item_btn3 != null)
		{
			EventInterface.AddOnEvent(item_btn3.gameObject, gameObject, "Click1", "onClick");
			changePassWord(item_btn3.gameObject, lock3);
		}
		else
		{
			item_btn3?.gameObject.SetActive(false);
		}
		
		if (item_btn4 != null)
		{
			EventInterface.AddOnEvent(item_btn4.gameObject, gameObject, "Click1", "onClick");
			changePassWord(item_btn4.gameObject, lock4);
		}
		else
		{
			item_btn4?.gameObject.SetActive(false);
		}
	}

	public void Click1(GameObject go)
	{
		Transform goBtn = go.transform;
		if (goBtn == item_btn1)
		{
			// The value bounces between 0 and levelCount - 1 without repeating an end: with
			// levelCount 4 and a start of 0, clicks give 1, 2, 3, 2, 1, 0, 1. Stepping to
			// levelCount or -1 is undone by jumping to levelCount - 2 or 1 and reversing.
			if (up1)
			{
				lock1--;
				if (lock1 == -1)
				{
					lock1 = 1;
					up1 = false;
				}
			}
			else
			{
				lock1++;
				if (lock1 == levelCount)
				{
					lock1 = levelCount - 2;
					up1 = true;
				}
			}
			changePassWord(go, lock1);
		}
		else if (goBtn == item_btn2)
		{
			if (up2)
			{
				lock2--;
				if (lock2 == -1)
				{
					lock2 = 1;
					up2 = false;
				}
			}
			else
			{
				lock2++;
				if (lock2 == levelCount)
				{
					lock2 = levelCount - 2;
					up2 = true;
				}
			}
			changePassWord(go, lock2);
		}
		else if (goBtn == item_btn3)
		{
			if (up3)
			{
				lock3--;
				if (lock3 == -1)
				{
					lock3 = 1;
					up3 = false;
				}
			}
			else
			{
				lock3++;
				if (lock3 == levelCount)
				{
					lock3 = levelCount - 2;
					up3 = true;
				}
			}
			changePassWord(go, lock3);
		}
		else if (goBtn == item_btn4)
		{
			if (up4)
			{
				lock4--;
				if (lock4 == -1)
				{
					lock4 = 1;
					up4 = false;
				}
			}
			else
			{
				lock4++;
				if (lock4 == levelCount)
				{
					lock4 = levelCount - 2;
					up4 = true;
				}
			}
			changePassWord(go, lock4);
		}
	}
	private void changePassWord(GameObject go, int numb)
	{
		// Once opened this returns before any movement or check, though Click1 still changes the
		// stored lock values.
		if (isOpen)
			return;
		float posY = 0;
		// Values outside 0 to 3 leave posY at 0.
		switch (numb)
		{
			case 0:
				posY = targetPos1;
				break;
			case 1:
				posY = targetPos2;
				break;
			case 2:
				posY = targetPos3;
				break;
			case 3:
				posY = targetPos4;
				break;
		}
		go.transform.DOLocalMoveY(posY, 0.3f);
		audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
		// isOpen is set after onOpen, so a match can only open the lock once.
		if (btnCount == 1)
		{
			if (lock1 == ans1)
			{
				onOpen();
				isOpen = true;
			}
		}
		else if (btnCount == 2)
		{
			if (lock1 == ans1 && lock2 == ans2)
			{
				onOpen();
				isOpen = true;
			}
		}
		else if (btnCount == 3)
		{
			if (lock1 == ans1 && lock2 == ans2 && lock3 == ans3)
			{
				onOpen();
				isOpen = true;
			}
		}
		else if (btnCount == 4)
		{
			if (lock1 == ans1 && lock2 == ans2 && lock3 == ans3 && lock4 == ans4)
			{
				onOpen();
				isOpen = true;
			}
		}
	}
}
