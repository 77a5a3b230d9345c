/*
 * Pop-up for a missing network connection: it scales in, fills four labels from otherInfo texts
 * 14–17, and its leave button quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class noNetPanel : MonoBehaviour {
    private Transform root;
    private Transform closeGame_btn;

    void Awake() {
        root = this.transform.Find("root");
        closeGame_btn = root.Find("leaveGame");

        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);

        NewEventInterface.AddOnEvent(closeGame_btn, Click, "onClick");

        root.Find("taitl").GetComponent<Text>().text = otherInfo.getInfo(14);
        root.Find("miaoshu").GetComponent<Text>().text = otherInfo.getInfo(15);
        root.Find("121").GetComponent<Text>().text = otherInfo.getInfo(16);
        root.Find("leaveGame/Text").GetComponent<Text>().text = otherInfo.getInfo(17);
    }

    void Click(Transform tr) {
        // Quit has no effect when the game runs in the Unity editor.
        Application.Quit();
    }
    // Update is called once per frame
    void Update() {

    }
}
