/*
 * Plays a scripted conversation. showTalk loads a list of entries from talkInfos, fades the talk
 * box in and then shows the entries one at a time. Each entry is a speaker code and a text joined
 * by '|'. The code decides whether the avatar, a background caption or another character with a
 * numbered portrait is shown. The text is typed out at a per-character speed, and the next button
 * appears once typing ends and advances the index. After the last entry, or on skip, both figures
 * slide off and the box fades out. close then runs the optional callback and destroys the panel.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class readMessagePanel : MonoBehaviour
{

    /// <summary>
    /// 返回按钮
    /// </summary>
    private Transform return_btn;
    /// <summary>
    /// 猫头像 + 文字
    /// </summary>
    private Transform avatar;
    /// <summary>
    /// 其他人 + 文字
    /// </summary>
    private Transform other;
    /// <summary>
    /// 文字 + 说话区域
    /// </summary>
    private Transform talk;
    /// <summary>
    /// 下一步
    /// </summary>
    private Transform nextBtn;
    /// <summary>
    /// 跳过
    /// </summary>
    private Transform passBtn;
    /// <summary>
    /// 消息背景图
    /// </summary>
    private Transform pbjRoot;
    /// <summary>
    /// 剧情背景
    /// </summary>
    private Image talkImage;
    /// <summary>
    /// 剧情字体
    /// </summary>
    private Text talkText;
    /// <summary>
    /// 下一步
    /// </summary>
    private Text nextText;
    /// <summary>
    /// 跳过
    /// </summary>
    private Text passText;
    /// <summary>
    /// 背景图的字体
    /// </summary>
    private Text pbaiText;

    public static readMessagePanel instance;
    private int taskIndex;
    private ArrayList talkList;
    /// <summary>
    /// Records which figure is on screen now, so showTalkText slides a figure in or out only when
    /// that changes.
    /// </summary>
    private bool isAvatarTalk;
    private bool isOtherTalk;

    public delegate void talkOverCallback();
    private talkOverCallback callB;
    /// <summary>
    /// Seconds per character when typing a line; 0 gives each line a zero-duration tween.
    /// </summary>
    public float speed = 0;

    void Awake()
    {
        init();
    }

    void init()
    {
        // Runs from both Awake and showTalk; once this panel is the live instance, the second call
        // returns here. A destroyed earlier panel tests as false, so a new one can take over.
        if (instance)
            return;

        instance = this;
        return_btn = transform.Find("return");
        avatar = transform.Find("avatar");
        other = transform.Find("other");
        talk = transform.Find("info");
        pbjRoot = transform.Find("pbj");

        talkImage = transform.Find("info").gameObject.GetComponent<Image>();
        nextBtn = transform.Find("next");
        talkText = transform.Find("info/Text").gameObject.GetComponent<Text>();
        nextText = nextBtn.Find("Text").gameObject.GetComponent<Text>();
        passBtn = transform.Find("pass");
        passText = passBtn.Find("Text").gameObject.GetComponent<Text>();
        pbaiText = transform.Find("pbj").gameObject.GetComponent<Text>();
        pbaiText.text = otherInfo.getInfo(28);
        EventInterface.AddOnEvent(return_btn.gameObject, this.gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(nextBtn.gameObject, this.gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(passBtn.gameObject, this.gameObject, "Click", "onClick");

    }

    public void showTalk(int talkID, talkOverCallback CB = null)
    {
        // The callback is stored first and is only invoked from close.
        callB = CB;
        init();
        talkList = talkInfos.getTalkList(talkID);
        // Starts the blinking next-hint loop, then fades the box in; the first line is shown only
        // after that fade ends.
        showTextNext1();
        showAvatar();
    }

    private void showTextNext()
    {
        // A destroyed panel's tween is killed too, and then starts no other.
        if (this)
            nextText.DOText("", 0.5f).OnKill(showTextNext1);
    }

    /// <summary>
    /// Types "&gt;&gt;&gt;" over 0.5 s, then showTextNext erases it over 0.5 s, and so on, so the
    /// hint blinks while the panel lives.
    /// </summary>
    private void showTextNext1()
    {
        if (this)
            nextText.DOText(">>>", 0.5f).OnKill(showTextNext);
    }

    /// <summary>
    /// 更换图片
    /// </summary>
    /// <param name="tr"></param>
    /// <param name="index"></param>
    private void changeImage(Transform tr, string index)
    {
        // Parsing normalises the code, so "07" and "7" both load avatar_7; a code that is not a
        // number makes int.Parse throw.
        index = int.Parse(index) + "";
        Sprite sp = Resources.Load("avatar/avatar_" + index, typeof(Sprite)) as Sprite;

        // A missing sprite is logged and the previous portrait stays.
        if (sp == null) { print("没有找到资源"); return; }
        tr.GetComponent<Image>().sprite = sp;

    }

    private void showAvatar()
    {
        talk.gameObject.SetActive(true);
        // Fades to full opacity over 0.5 s; showTalkText runs when the tween ends.
        talkImage.DOColor(new Color(1, 1, 1, 1), 0.5f).SetEase(Ease.Linear).OnKill(showTalkText);
    }

    private void showTalkText()
    {
        // Entries are "code|text": 3 is the avatar, 2 is background text, and any other number is
        // another speaker whose portrait is avatar_<code>. Example: "3|Hi" then "5|Hello" first
        // moves the avatar in to x -430. The second entry loads avatar_5 onto the other figure,
        // slides it to 396 and moves the avatar off to -1000.
        string info = (string)talkList[taskIndex];
        string[] strs = info.Split('|');

        /// 玩家说话
        if (int.Parse(strs[0]) == 3)
        {
            pbjRoot.gameObject.SetActive(false);
            if (!isAvatarTalk)
            {
                avatar.DOLocalMoveX(-430, 0.5f);
            }
            if (isOtherTalk)
            {
                other.DOLocalMoveX(1000, 0.5f);
            }
            isAvatarTalk = true;
            isOtherTalk = false;
        }
        /// 背景文字
        else if (int.Parse(strs[0]) == 2)
        {
            pbjRoot.gameObject.SetActive(true);
            avatar.DOLocalMoveX(-1000, 0.5f);
            other.DOLocalMoveX(1000, 0.5f);
            isAvatarTalk = false;
            isOtherTalk = false;
        }
        /// 另一个人说话
        else
        {
            pbjRoot.gameObject.SetActive(false);
            changeImage(other, strs[0]);
            if (!isOtherTalk)
            {
                other.DOLocalMoveX(396, 0.5f);
            }
            if (isAvatarTalk)
            {
                avatar.DOLocalMoveX(-1000, 0.5f);
            }
            isAvatarTalk = false;
            isOtherTalk = true;
        }

        int length = strs[1].Length;
        // Example: a 20-character line with speed 0.05 types over 1 s.
        float time = length * speed;

        talkText.text = string.Empty;
        // The next button is shown again only when typing of this line ends.
        talkText.DOText(strs[1], time).OnKill(showNextButton);
    }

    /// <summary>
    /// 显示下一步按钮
    /// </summary>
    private void showNextButton()
    {
        nextBtn.gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 监听按钮点击
    /// </summary>
    /// <param name="go"></param>
    public void Click(GameObject go)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        Transform tr = go.transform;
        if (tr == return_btn)
        {
            PanelManager.GetInstance().lastPanel(false);
        }
        else if (tr == nextBtn)
        {
            // Hidden so it cannot be clicked again until showNextButton shows it after the next
            // line is typed.
            nextBtn.gameObject.SetActive(false);
            taskIndex++;
            talkText.text = string.Empty;
            // After the last entry both figures leave and the box fades out over 0.3 s before
            // close.
            if (taskIndex == talkList.Count)
            {
                avatar.DOLocalMoveX(-1000, 0.5f);
                other.DOLocalMoveX(1000, 0.5f);
                talkImage.DOColor(new Color(1, 1, 1, 0), 0.3f).SetEase(Ease.Linear).OnKill(close);
                return;
            }
            showTalkText();
        }

        else if (tr == passBtn)
        {
            // Skipping does not advance the index; it plays the same exit as after the last entry.
            passBtn.gameObject.SetActive(false);
            avatar.DOLocalMoveX(-1000, 0.5f);
            other.DOLocalMoveX(1000, 0.5f);
            talkImage.DOColor(new Color(1, 1, 1, 0), 0.3f).SetEase(Ease.Linear).OnKill(close);
        }

    }

    public void close() {

        // The callback runs before the panel is removed, while its objects still exist.
        if (callB != null)
        {
            callB();
        }
        DestroyObject(this.gameObject);

    }
}
