/*
 * Shows a rating prompt whose four labels are filled from the device's system language when the
 * panel starts. Start finds three child buttons under bg, registers each with EventInterface for
 * clicks, then writes the texts. Click plays a button sound. The refuse and close buttons just
 * remove the panel. The rate button removes it and calls GameManager's goToPJ.
 */
using UnityEngine;
using UnityEngine.UI;

public class PJPanel : MonoBehaviour
{

    /// <summary>
    /// 拒绝评价
    /// </summary>
    private Transform jujue_btn;
    /// <summary>
    /// 接受评价
    /// </summary>
    private Transform pj_btn;
    /// <summary>
    /// 关闭
    /// </summary>
    private Transform close_btn;

    /// <summary>
    /// Set in the Inspector: changeText writes into these two and the two button labels below, so
    /// all four must be assigned before Start runs.
    /// </summary>
    public Text tex1;
    public Text tex2;

    public Text btnText1;
    public Text btnText2;

    void Start()
    {
        // Paths are relative to this panel; if a child is missing, Find gives null and its
        // registration below fails.
        jujue_btn = transform.Find("bg/jujue");
        pj_btn = transform.Find("bg/goto");
        close_btn = transform.Find("bg/close");
        // All three buttons are registered the same way; Click tells them apart only by comparing
        // the clicked transform with these stored ones.
        EventInterface.AddOnEvent(pj_btn.gameObject, this.gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(close_btn.gameObject, this.gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(jujue_btn.gameObject, this.gameObject, "Click", "onClick");

        // Texts are written once here, so a later change of system language is not reflected while
        // the panel is open.
        changeText();
    }
    /// <summary>
    /// 按钮的监听事件
    /// </summary>
    /// <param name="go"></param>
    public void Click(GameObject go)
    {
        // The sound plays for any clicked object, even one matching none of the buttons.
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        Transform tr = go.transform;
        // Refusing and closing have the same effect: the panel is removed and nothing else
        // happens.
        if (tr == close_btn || tr == jujue_btn)
        {
            Destroy(this.gameObject);
        }
        else if (tr == pj_btn)
        {
            Destroy(this.gameObject);
            // Unity defers Destroy to the end of the frame, so this call still runs after the line
            // above.
            GameManager.GetInstance().goToPJ();
        }
    }

    private void changeText()
    {

        // Matches on the enum name as a string. A language with no case, such as Spanish, takes
        // the default branch, which has the same text as the English case. Chinese gets the same
        // simplified texts as ChineseSimplified.
        switch (Application.systemLanguage.ToString())
        {
            case "ChineseSimplified":
                tex1.text = "感谢您下载我们的游戏\n\n诚恳的邀请给个评价";
                tex2.text = "已评价请忽略";

                btnText1.text = "拒绝";
                btnText2.text = "评价";
                break;

            case "Korean":
                tex1.text = "우리의 게임을 다운로드 해 주셔서 감사합니다\n\n성실한 초대 평가할";
                tex2.text = "무시이 평가되었다";

                btnText1.text = "거부";
                btnText2.text = "평가";
                break;

            case "Chinese":
                tex1.text = "感谢您下载我们的游戏\n\n诚恳的邀请给个评价";
                tex2.text = "已评价请忽略";

                btnText1.text = "拒绝";
                btnText2.text = "评价";
                break;

            case "English":
                tex1.text = "Thank you for downloading our game\n\nSincere invitation to an evaluation";
                tex2.text = "Has been rated please ignore";

                btnText1.text = "Refuse";
                btnText2.text = "Evaluation";
                break;

            case "French":
                tex1.text = "Merci de télécharger nos jeux\n\nUne invitation sincère à évaluer";
                tex2.text = "Il a été évalué Ignorer";

                btnText1.text = "refuser";
                btnText2.text = "évaluer";
                break;

            case "German":
                tex1.text = "Vielen Dank für das Herunterladen unserer Spiele\n\nEine aufrichtige Einladung zu bewerten";
                tex2.text = "Es wurde Ignorieren bewertet";

                btnText1.text = "abschlagen";
                btnText2.text = "bewerten";
                break;

            case "Japanese":
                tex1.text = "私たちのゲームをダウンロードしていただき、ありがとうございます\n\n評価する誠実な招待状";
                tex2.text = "無視することが評価されました";

                btnText1.text = "断ります";
                btnText2.text = "評価します";
                break;

            case "Russian":
                tex1.text = "Благодарим Вас за загрузку наших игр\n\nИскреннее приглашение оценить";
                tex2.text = "Это было оценено Игнорируйте";

                btnText1.text = "отказываться";
                btnText2.text = "оценивать";
                break;

            case "ChineseTraditional":
                tex1.text = "感謝您下載我們的遊戲\n\n誠懇的邀請給個評價";
                tex2.text = "已評價請忽略";

                btnText1.text = "拒絕";
                btnText2.text = "評價";
                break;

            default:
                tex1.text = "Thank you for downloading our game\n\nSincere invitation to an evaluation";
                tex2.text = "Has been rated please ignore";

                btnText1.text = "Refuse";
                btnText2.text = "Evaluation";
                break;
        }
    }
}
