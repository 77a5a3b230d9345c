/*
 * Level-select screen that scales its "root" child in on Start and wires the level, return,
 * clear-data and add-gold buttons found under it by path. Level buttons hand a level number from 1
 * to 6 to GameManager.loadLevel. Clear-data buttons are shown only for levels GameManager reports
 * as passed, and call GameInfoDataManager.deleLevelData. Level 1 is cleared for free, while levels
 * 2 to 6 first need buyClearData to take 20 gold, or else the shop opens. The gold label is
 * refreshed after every clear-data or add-gold click.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelPanel : MonoBehaviour
{
    public void Click(GameObject go)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        Transform btn = go.transform;
        // The buttons are matched by Transform reference against the fields filled in Start, so
        // Start must have run before clicks arrive.
        if (btn == this.return_btn)
        {
            // The return button is hidden first, so it can't be pressed again while the close
            // animation plays.
            this.return_btn.gameObject.SetActive(false);
            this.destory();
        }
        else if (btn == this.level_btn1)
        {
            GameManager.GetInstance().loadLevel(1);
        }
        else if (btn == this.level_btn2)
        {
            GameManager.GetInstance().loadLevel(2);
        }
        else if (btn == this.level_btn3)
        {
            GameManager.GetInstance().loadLevel(3);
        }
        else if (btn == this.level_btn4)
        {
            GameManager.GetInstance().loadLevel(4);
        }
        else if (btn == this.level_btn5)
        {
            GameManager.GetInstance().loadLevel(5);
        }
        else if (btn == this.level_btn6)
        {
            GameManager.GetInstance().loadLevel(6);
        }
    }

    private void destory()
    {
        // The panel shrinks to zero over 0.4 seconds. The GameObject is destroyed in OnKill, which
        // DOTween also fires when a tween finishes and is auto-killed.
        this.root.DOScale(new Vector3(0f, 0f, 0f), 0.4f).SetEase(Ease.InBack).OnKill(delegate
        {
            UnityEngine.Object.Destroy(base.gameObject);
        });
        // The home panel is shown straight away, without waiting for the shrink to end.
        homePanel.instance.show();
    }

    private void showReturn()
    {
        this.return_btn.gameObject.SetActive(true);
    }

    private void Update()
    {
    }

    private void Start()
    {
        // The static instance points at the panel whose Start ran last, and stays null until any
        // Start has run.
        LevelPanel.instance = this;
        // The return value is discarded; the call is kept only for its side effect.
        GameManager.GetInstance();
        // Every other lookup below is relative to root, so it must be found first.
        this.root = base.transform.Find("root");
        this.level_btn1 = this.root.Find("1");
        this.level_btn2 = this.root.Find("2");
        this.level_btn3 = this.root.Find("3");
        this.level_btn4 = this.root.Find("4");
        this.level_btn5 = this.root.Find("5");
        this.level_btn6 = this.root.Find("6");
        this.return_btn = this.root.Find("return");
        // Scales in with OutBack over 0.4 seconds, the mirror of the InBack shrink in destory.
        this.root.DOScale(new Vector3(1f, 1f, 1f), 0.4f).SetEase(Ease.OutBack);
        this.tidhi = this.root.Find("tishi").GetComponent<Text>();
        this.clearData_btn1 = this.root.Find("ClearData/1");
        this.clearData_btn2 = this.root.Find("ClearData/2");
        this.clearData_btn3 = this.root.Find("ClearData/3");
        this.clearData_btn4 = this.root.Find("ClearData/4");
        this.clearData_btn5 = this.root.Find("ClearData/5");
        this.clearData_btn6 = this.root.Find("ClearData/6");
        this.addGold_btn = this.root.Find("gold/add");
        EventInterface.AddOnEvent(this.return_btn.gameObject, base.gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(this.level_btn1.gameObject, base.gameObject, "Click", "ButtononClick");
        EventInterface.AddOnEvent(this.level_btn2.gameObject, base.gameObject, "Click", "ButtononClick");
        EventInterface.AddOnEvent(this.level_btn3.gameObject, base.gameObject, "Click", "ButtononClick");
        EventInterface.AddOnEvent(this.level_btn4.gameObject, base.gameObject, "Click", "ButtononClick");
        EventInterface.AddOnEvent(this.level_btn5.gameObject, base.gameObject, "Click", "ButtononClick");
        EventInterface.AddOnEvent(this.level_btn6.gameObject, base.gameObject, "Click", "ButtononClick");
        NewEventInterface.AddOnEvent(this.clearData_btn1, new NewEventInterface.callBC(this.Click1), "onClick");
        NewEventInterface.AddOnEvent(this.clearData_btn2, new NewEventInterface.callBC(this.Click1), "onClick");
        NewEventInterface.AddOnEvent(this.clearData_btn3, new NewEventInterface.callBC(this.Click1), "onClick");
        NewEventInterface.AddOnEvent(this.clearData_btn4, new NewEventInterface.callBC(this.Click1), "onClick");
        NewEventInterface.AddOnEvent(this.clearData_btn5, new NewEventInterface.callBC(this.Click1), "onClick");
        NewEventInterface.AddOnEvent(this.clearData_btn6, new NewEventInterface.callBC(this.Click1), "onClick");
        NewEventInterface.AddOnEvent(this.addGold_btn, new NewEventInterface.callBC(this.Click1), "onClick");
        // A level's clear-data button is switched on here only when GetPassLevel returns true for
        // that level.
        if (GameManager.GetPassLevel(1))
        {
            this.clearData_btn1.gameObject.SetActive(true);
        }
        if (GameManager.GetPassLevel(2))
        {
            this.clearData_btn2.gameObject.SetActive(true);
        }
        if (GameManager.GetPassLevel(3))
        {
            this.clearData_btn3.gameObject.SetActive(true);
        }
        if (GameManager.GetPassLevel(4))
        {
            this.clearData_btn4.gameObject.SetActive(true);
        }
        if (GameManager.GetPassLevel(5))
        {
            this.clearData_btn5.gameObject.SetActive(true);
        }
        if (GameManager.GetPassLevel(6))
        {
            this.clearData_btn6.gameObject.SetActive(true);
        }
        this.goldText = this.root.Find("gold/Text").GetComponent<Text>();
        this.tidhi.text = otherInfo.getInfo(1);
        // All six clear-data buttons share the text from otherInfo.getInfo(5).
        string InfoText = otherInfo.getInfo(5);
        this.clearData_btn1.Find("Text").GetComponent<Text>().text = InfoText;
        this.clearData_btn2.Find("Text").GetComponent<Text>().text = InfoText;
        this.clearData_btn3.Find("Text").GetComponent<Text>().text = InfoText;
        this.clearData_btn4.Find("Text").GetComponent<Text>().text = InfoText;
        this.clearData_btn5.Find("Text").GetComponent<Text>().text = InfoText;
        this.clearData_btn6.Find("Text").GetComponent<Text>().text = InfoText;
        this.updataGold();
    }

    /// <summary>
    /// Handles the clear-data and add-gold buttons, which are registered with NewEventInterface and
    /// not through Click.
    /// </summary>
    private void Click1(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == this.clearData_btn1)
        {
            // Level 1 is the one level cleared without calling buyClearData.
            GameInfoDataManager.GetInstance().deleLevelData(1);
            tr.gameObject.SetActive(false);
        }
        else if (tr == this.clearData_btn2)
        {
            // When the purchase succeeds, the level's data is deleted and its button hidden.
            // Otherwise the shop opens along with tip 8.
            if (this.buyClearData())
            {
                GameInfoDataManager.GetInstance().deleLevelData(2);
                tr.gameObject.SetActive(false);
            }
            else
            {
                this.showBay();
            }
        }
        else if (tr == this.clearData_btn3)
        {
            if (this.buyClearData())
            {
                GameInfoDataManager.GetInstance().deleLevelData(3);
                tr.gameObject.SetActive(false);
            }
            else
            {
                this.showBay();
            }
        }
        else if (tr == this.clearData_btn4)
        {
            if (this.buyClearData())
            {
                GameInfoDataManager.GetInstance().deleLevelData(4);
                tr.gameObject.SetActive(false);
            }
            else
            {
                this.showBay();
            }
        }
        else if (tr == this.clearData_btn5)
        {
            if (this.buyClearData())
            {
                GameInfoDataManager.GetInstance().deleLevelData(5);
                tr.gameObject.SetActive(false);
            }
            else
            {
                this.showBay();
            }
        }
        else if (tr == this.clearData_btn6)
        {
            if (this.buyClearData())
            {
                GameInfoDataManager.GetInstance().deleLevelData(6);
                tr.gameObject.SetActive(false);
            }
            else
            {
                this.showBay();
            }
        }
        else if (tr == this.addGold_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/shopPanel", base.transform);
        }
        // Runs after every branch, so the label shows any gold just spent.
        this.updataGold();
    }

    /// <summary>
    /// Returns true only when the gold count is at least 20. For example, with 35 gold the
    /// remainder is 35 - 20 = 15. That 15 is written to PlayerPrefs "goldCount" and then passed to
    /// addGold.
    /// </summary>
    private bool buyClearData()
    {
        if (GameManager.GetInstance().getGoldCount() >= 20)
        {
            int LastMoney = GameManager.GetInstance().getGoldCount() - 20;
            PlayerPrefs.SetInt("goldCount", LastMoney);
            GameManager.GetInstance().addGold(LastMoney);
            return true;
        }
        // If there is less than 20 gold, nothing is changed and false is returned.
        return false;
    }

    /// <summary>
    /// Opens the shop as a child of this panel and shows tip 8.
    /// </summary>
    private void showBay()
    {
        PanelManager.GetInstance().LoadOther("Prefabs/public/shopPanel", base.transform);
        GameManager.GetInstance().showTip(8);
    }

    private void updataGold()
    {
        // Shows the current gold count from GameManager as plain text.
        this.goldText.text = GameManager.GetInstance().getGoldCount().ToString() + string.Empty;
    }

    public void openmessageBox()
    {
        // Loads the message box prefab as a child of this panel's transform.
        PanelManager.GetInstance().LoadOther("Prefabs/public/messageBoxPanel", base.transform);
    }

    public static LevelPanel instance;

    private Transform return_btn;

    private Transform level_btn1;

    private Transform level_btn2;

    private Transform level_btn3;

    private Transform level_btn4;

    private Transform level_btn5;

    private Transform level_btn6;

    private Transform root;

    private Transform clearData_btn1;

    private Transform clearData_btn2;

    private Transform clearData_btn3;

    private Transform clearData_btn4;

    private Transform clearData_btn5;

    private Transform clearData_btn6;

    private Transform addGold_btn;

    /// <summary>
    /// Filled from otherInfo.getInfo(1) in Start.
    /// </summary>
    private Text tidhi;

    private Text goldText;
}
