/*
 * A collect-the-pieces panel. Each time show runs, if the selected object's name contains
 * ContainsName, the child with that name under "root/root" is switched on. check then tests
 * whether every child there is active. When all are, the pieces ContainsName+1 to
 * ContainsName+useItemCount are consumed, GetItemName is granted, "root/key" is shown, isOver is
 * set and onOpen fires. OnEnable and Click give the same scale-in and scale-out popup, and isOver
 * is passed to lastPanel on exit.
 */
using DG.Tweening;
using UnityEngine;

public class event_sui : baseGuizi {
    Transform btn_return;
    Transform openRoot;


    Transform root;

    bool isOver;
    public string ContainsName;
    public string GetItemName;
    public int useItemCount;
    bool isInit;
    void Start() {
        btn_return = transform.Find("return");
        show();

        EventInterface.AddOnEvent(btn_return.gameObject, gameObject, "Click", "onClick");


    }

    public void show() {

        GameObject go = gameSceneManager.instance.GetSelectOBJ();

        if (go != null) {
            if (go.name.Contains(ContainsName)) {
                // With ContainsName "sui" and a selected object "sui2", this activates
                // "root/root/sui2". That child must exist, because the Find result is used
                // directly.
                transform.Find("root/root/" + go.name).gameObject.SetActive(true);
            }
        }
        check();
    }
    void OnEnable() {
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
    /// <summary>
    /// Returns at the first inactive piece. If "root/root" has no children, the loop passes and the
    /// panel completes at once.
    /// </summary>
    void check() {
        Transform tr = transform.Find("root/root");
        for (int i = 0; i < tr.childCount; i++) {
            if (!tr.GetChild(i).gameObject.activeSelf) {
                return;
            }
        }

        // With useItemCount 3 and ContainsName "sui", this consumes "sui1", "sui2" and "sui3".
        for(int i =1;i<=useItemCount;i++){
            gameSceneManager.instance.useItem(ContainsName+i,true);
        }
        gameSceneManager.instance.getItem(null,GetItemName,false);
        transform.Find("root/key").gameObject.SetActive(true);
        isOver = true;
        onOpen();
    }
    /// <summary>
    /// The return button is matched by its transform. lastPanel runs only after the 0.2 shrink
    /// tween has finished.
    /// </summary>
    public void Click(GameObject go) {

        Transform tr = go.transform;
        if (tr == btn_return) {
            btn_return.gameObject.SetActive(false);
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            root.DOScale(new Vector3(0, 0, 0), 0.2f).SetEase(Ease.InBack).OnKill(() => {
                //这里的传参数退出的时候是需要的
                gameSceneManager.instance.lastPanel(isOver);
            });
        }
    }
}
