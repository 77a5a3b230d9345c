/*
 * Hint store pop-up with buttons for the current level and for all levels. When
 * GameManager.storeInitOk is set, prices come from PurchaseManager; otherwise the labels stay
 * empty. Clicking a buy button calls GameManager.buyHelp or buyAllHelp. Any click then closes the
 * panel with a shrink tween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class storePanel : MonoBehaviour {

    private Transform btn1;
    private Transform btn2;
    private Transform close_btn1;
    private Transform root;
    private Text priceText1, priceText2, detil1, detil2;

    private string appl;
    private bool isClick;
    void Awake() {
        btn1 = this.transform.Find("root/curLevel_btn");
        btn2 = this.transform.Find("root/allLevel_btn");
        root = this.transform.Find("root");
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);
        close_btn1 = this.transform.Find("root/close");


        priceText1 = this.transform.Find("root/curLevel_btn/Text").GetComponent<Text>();
        priceText2 = this.transform.Find("root/allLevel_btn/Text").GetComponent<Text>();

        detil1 = this.transform.Find("root/detil1").GetComponent<Text>();
        detil2 = this.transform.Find("root/detil2").GetComponent<Text>();


        EventInterface.AddOnEvent(btn1.gameObject, this.gameObject, "onClick", "onClick");
        EventInterface.AddOnEvent(btn2.gameObject, this.gameObject, "onClick", "onClick");
        EventInterface.AddOnEvent(close_btn1.gameObject, this.gameObject, "onClick", "onClick");


        string allLevelPrice = string.Empty;
        string curLevelPrice = string.Empty;

        // While the store is not initialized, PurchaseManager is not queried and both labels stay
        // empty.
        if (GameManager.storeInitOk) {
            PurchaseManager p = PurchaseManager.GetInstance();
            allLevelPrice = p.GetPrice("school_allwalkthrough");
            curLevelPrice = p.GetPrice("school_walkthrough2");
        }
        // The current-level button shows the "school_walkthrough2" price, the all-levels button
        // the "school_allwalkthrough" price.
        priceText1.text = curLevelPrice;
        priceText2.text = allLevelPrice;



        detil1.text = langChange.GetstoreDetil1();
        detil2.text = langChange.GetstoreDetil2();

    }

    public void onClick(GameObject go) {
        // Blocks repeat clicks while the panel shrinks, so a purchase is started at most once per
        // panel.
        if (isClick) {
            return;
        }
        Transform tr = go.transform;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        isClick = true;
        if (tr == btn1) {
            GameManager.GetInstance().buyHelp();
        } else if (tr == btn2) {
            GameManager.GetInstance().buyAllHelp();
        }
        // Close also runs after a buy, and it is the only path for the close button.
        root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InOutBack).OnKill(() => { Destroy(gameObject); });
    }

    // Update is called once per frame
    void Update() {

    }
}
