/*
 * Pop-up that lists the downloaded games. Awake scales the panel in, sets the title and clones the
 * hidden template "root/item" once per sprite in MoreGameManager.iconInfo. Each clone's "Image" is
 * renamed to its index so that a click can look up the matching URL. Close scales the panel out
 * and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class moreGamePanel : MonoBehaviour {
    private Transform close_btn1;
    private Transform root;

    private Transform itemClone;
    private Transform Content;

    private Text TitleText;

    private string appl;

    void Awake() {
        itemClone = this.transform.Find("root/item");
        root = this.transform.Find("root");
        Content = root.Find("Scroll View/Viewport/Content");

        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);
        close_btn1 = this.transform.Find("root/close");

        TitleText = this.transform.Find("root/biaoti").GetComponent<Text>();
        
        NewEventInterface.AddOnEvent(close_btn1, onClick, "onClick");


        TitleText.text = otherInfo.getInfo(12);

        initGameList();
    }

    void initGameList() {
        // Reads sprites by keys 0 to Count-1, the indexes downLoadImage stores.
        for (int i = 0; i < MoreGameManager.GetInstance().iconInfo.Count; i++) {
            Transform newItem = Object.Instantiate(itemClone);
            newItem.Find("Image/goto/Text").GetComponent<Text>().text = otherInfo.getInfo(13);
            newItem.Find("Image").GetComponent<Image>().sprite = MoreGameManager.GetInstance().iconInfo[i];
            NewEventInterface.AddOnEvent(newItem.Find("Image"), Click, "ButtononClick");
            NewEventInterface.AddOnEvent(newItem.Find("Image/goto"), Click1, "ButtononClick");
            // The name carries the index: Click parses the Image's own name, and Click1 parses the
            // parent name of its "goto" child.
            newItem.Find("Image").name = i + string.Empty;
            newItem.gameObject.SetActive(true);
            newItem.SetParent(Content,false);
        }
        // Sizes Content to one item width per URL line, so N URLs give N item widths.
        Content.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(itemClone.GetComponent<RectTransform>().sizeDelta.x * MoreGameManager.GetInstance().urlList.Count, Content.gameObject.GetComponent<RectTransform>().sizeDelta.y);
    }


    public void onClick(Transform tr) {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == close_btn1) {
            // OnKill runs when the finished tween is killed, so the panel is destroyed only after
            // it has shrunk.
            root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InOutBack).OnKill(() => { Destroy(gameObject); });
        }
    }
    /// <summary>
    /// 点击前往游戏r
    /// </summary>
    /// <param name="tr"></param>
    void Click(Transform tr) {
        string url = (string)MoreGameManager.GetInstance().urlList[int.Parse(tr.name)];
        Application.OpenURL(url);
    }

    /// <summary>
    /// 点击前往游戏 无法点击图片，转交给按钮
    /// </summary>
    /// <param name="tr"></param>
    void Click1(Transform tr) {
            string url = (string)MoreGameManager.GetInstance().urlList[int.Parse(tr.parent.name)];
        Application.OpenURL(url);
    }

    // Update is called once per frame
    void Update() {

    }
}
