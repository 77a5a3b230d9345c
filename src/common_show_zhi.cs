/*
 * A popup that shows a picture for the selected object. show loads a Sprite from Resources at
 * "item/" plus the selected object's name when that name contains "zhi". It puts the sprite on
 * root/image and resizes the image to the sprite's native size. OnEnable scales root in and shows
 * the return button when the tween ends. Clicking return shrinks root and then goes back to the
 * previous panel.
 */
using DG.Tweening;
using UnityEngine;

public class common_show_zhi : MonoBehaviour {

    Transform btn_return;
    Transform image;
    Transform root;
    /// <summary>
    /// Start runs after the first OnEnable, so root and btn_return have already been found there.
    /// </summary>
    void Start() {
        btn_return = transform.Find("return");
        image = transform.Find("root/image");
        show();
        EventInterface.AddOnEvent(btn_return.gameObject, gameObject, "Click", "onClick");
    }
    bool isInit;
    void OnEnable() {
        // While isInit is false, each enable sets the background alpha to 0.7 at once and
        // collapses root to zero before scaling it back to 1.
        if (!isInit) {
            transform.GetComponent<UnityEngine.UI.Image>().DOFade(0.7f, 0);
            if (root == null) {
                root = transform.Find("root");
                btn_return = transform.Find("return");
                btn_return.gameObject.SetActive(false);
            }
            root.localScale = Vector3.zero;
        }
        root.DOScale(new Vector3(1, 1, 1), GameManager.sceneAnimTime).SetEase(Ease.OutBack).OnKill(() => {
            btn_return.gameObject.SetActive(true);
        });
    }

    public void show() {

        GameObject go = gameSceneManager.instance.GetSelectOBJ();

        if (go != null) {
            if (go.name.Contains("zhi")) {
                // A selected object named "zhi_2" loads "item/zhi_2". If no sprite is found, a
                // message is printed and the previous image stays.
                Sprite sp = Resources.Load("item/" + go.name, typeof(Sprite)) as Sprite;
                if (sp == null) {
                    print("没有找到资源" + go.name);
                    return;
                }
                image = transform.Find("root/image");

                image.GetComponent<UnityEngine.UI.Image>().sprite = sp;
                image.GetComponent<UnityEngine.UI.Image>().SetNativeSize();

            }
        }
    }
    public void Click(GameObject go) {

        Transform tr = go.transform;
        // The event passes a GameObject, so the return button is found by comparing its transform.
        if (tr == btn_return) {
            btn_return.gameObject.SetActive(false);
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            root.DOScale(new Vector3(0, 0, 0), 0.2f).SetEase(Ease.InBack).OnKill(() => {
                gameSceneManager.instance.lastPanel();
            });
        }
    }
}
