/*
 * Drives a popup panel. When enabled, the "root" child scales in with an overshoot, and the
 * "return" button appears only when that tween ends. Clicking return hides the button, shrinks
 * root and then goes back to the previous panel. Start wires the return button and can send
 * openOverMethod to the panel named CallObjName. When a save exists, Start also shows or hides
 * each baseGuizi child of root according to its saved open state.
 */
using DG.Tweening;
using UnityEngine;

public class Event_guiziContl : MonoBehaviour {


    public string CallObjName;//在打开后 及时调用目标的方法
    public string openOverMethod;
    GameObject CallObj;
    Transform returnBtn;


    Transform root;
    float startTime;
    bool isInit;
    /// <summary>
    /// Start runs after the first OnEnable. It hides the return button, and the scale-in tween
    /// shows it again when it finishes.
    /// </summary>
    void Start() {
        returnBtn = transform.Find("return");
        returnBtn.gameObject.SetActive(false);
        root = transform.Find("root");

        NewEventInterface.AddOnEvent(returnBtn, Click, "onClick");

        // GetPanel returns null for an unknown CallObjName, and the message below is printed.
        if (openOverMethod != string.Empty) {
            CallObj = PanelManager.GetInstance().GetPanel(CallObjName)?.gameObject;
            if (CallObj == null) {
                print("没有找到需要调用的物体");
            } else {
                CallObj.SendMessage(openOverMethod);
            }
        }


        isInit = true;
        if (GameInfoDataManager.GetInstance().isSave) {
            initChildRoot();
        }
    }
    /// <summary>
    /// On the first enable, Start has not run yet, so this sets the background image's alpha to 0.7
    /// at once, finds root itself and collapses it to zero before the scale-up. Later enables start
    /// the tween from root's current scale.
    /// </summary>
    void OnEnable() {
        if (!isInit) {
            transform.GetComponent<UnityEngine.UI.Image>().DOFade(0.7f, 0);
            if (root == null) {
                root = transform.Find("root");
                returnBtn = transform.Find("return");
            }
            root.localScale = Vector3.zero;
        }
        root.DOScale(new Vector3(1, 1, 1), GameManager.sceneAnimTime).SetEase(Ease.OutBack).OnKill(() => {
            returnBtn.gameObject.SetActive(true);
        });
    }

    void initChildRoot() {
        for (int i = 0; i < root.childCount; i++) {
            baseGuizi gui = root.GetChild(i).GetComponent<baseGuizi>();
            // Only children with a baseGuizi component and a non-empty save key are touched. All
            // other children keep their scene state.
            if (gui != null && gui.saveOpenInfoKey != string.Empty) {
                bool isOpen = GameInfoDataManager.GetInstance().GetOPState(gui.saveOpenInfoKey, gui.DefaultValue);
                if (isOpen) {
                    root.GetChild(i).gameObject.SetActive(true);
                } else {
                    root.GetChild(i).gameObject.SetActive(false);
                }

            }

        }
    }
    public void Click(Transform tr) {

        if (tr == returnBtn) {
            returnBtn.gameObject.SetActive(false);
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            // over runs from OnKill, which fires once the 0.2 shrink tween has finished.
            root.DOScale(new Vector3(0, 0, 0), 0.2f).SetEase(Ease.InBack).OnKill(over);
        }
    }

    void over() {
        gameSceneManager.instance.lastPanel();
    }
}
