/*
 * Shop pop-up with three item buttons and a close button. Awake scales it in, clears the price
 * labels and fills three descriptions from otherInfo texts 2–4. Every button routes to onClick,
 * which plays a sound and closes the panel without making any purchase call.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class shopPanel : MonoBehaviour {

    private Transform btn1;
    private Transform btn2;
    private Transform btn3;
    private Transform close_btn1;
    private Transform root;
    private Text priceText1, priceText2, priceText3, detil1, detil2, detil3;

    private string appl;
    private bool isClick;
    void Awake() {
        btn1 = this.transform.Find("root/gold_btn");
        btn2 = this.transform.Find("root/meigui1");
        btn3 = this.transform.Find("root/meigui999");
        root = this.transform.Find("root");
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);
        close_btn1 = this.transform.Find("root/close");


        priceText1 = btn1.Find("Text").GetComponent<Text>();
        priceText2 = btn2.Find("Text").GetComponent<Text>();
        priceText3 = btn3.Find("Text").GetComponent<Text>();

        detil1 = this.transform.Find("root/detil1").GetComponent<Text>();
        detil2 = this.transform.Find("root/detil2").GetComponent<Text>();
        detil3 = this.transform.Find("root/detil3").GetComponent<Text>();


        // Handlers are bound by method name, so onClick must stay public and take a GameObject.
        EventInterface.AddOnEvent(btn1.gameObject, this.gameObject, "onClick", "onClick");
        EventInterface.AddOnEvent(btn2.gameObject, this.gameObject, "onClick", "onClick");
        EventInterface.AddOnEvent(btn3.gameObject, this.gameObject, "onClick", "onClick");
        EventInterface.AddOnEvent(close_btn1.gameObject, this.gameObject, "onClick", "onClick");



        // Prices are left blank; nothing here fills them.
        priceText1.text = string.Empty;
        priceText2.text = string.Empty;
        priceText3.text = string.Empty;



        detil1.text = otherInfo.getInfo(2);
        detil2.text = otherInfo.getInfo(3);
        detil3.text = otherInfo.getInfo(4);

    }

    public void onClick(GameObject go) {
        // Blocks further clicks during the 0.4 s closing tween, so only one tween and one Destroy
        // start.
        if (isClick) {
            return;
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        
        isClick = true;
        root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InOutBack).OnKill(() => { Destroy(gameObject); });
    }

    // Update is called once per frame
    void Update() {

    }
}
