/*
 * Drives a pop-up panel whose "root" zooms out from the last click position and whose "return"
 * button zooms it back. Start wires the return button, optionally sends openOverMethod to the
 * panel named CallObjName, and, when save data is loaded, restores which baseGuizi children of
 * root are shown. OnEnable replays the opening animation each time the panel is shown. Click plays
 * the reverse animation and tells gameSceneManager to go back a panel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 打开柜子，气泡
/// 对应打开之后开始动画的物体--initChildRoot
/// </summary>
public class guiziContl : MonoBehaviour
{
    public string CallObjName;
    public string openOverMethod;
    public bool openAnim;
    public bool no_btn;
    /// <summary>
    /// Looked up only when openOverMethod is non-empty.
    /// </summary>
    GameObject CallObj;
    Transform returnBtn;
    Transform root;
    float startTime;
    /// <summary>
    /// Set at the end of Start; stays false during the first OnEnable, which Unity calls before
    /// Start.
    /// </summary>
    bool isInit;
    void Start()
    {
        returnBtn = transform.Find("return");
        returnBtn.gameObject.SetActive(false);
        root = transform.Find("root");
       
        NewEventInterface.AddOnEvent(returnBtn, Click, "onClick");
        if (openOverMethod != string.Empty)
        {
            // GetPanel returns null when no panel is held under that name.
            CallObj = PanelManager.GetInstance().GetPanel(CallObjName)?.gameObject;
            if (CallObj == null)
            {
                print("没有找到需要调用的物体");
            }
            else
            {
                CallObj.SendMessage(openOverMethod);
            }
        }
        isInit = true;
        if (GameInfoDataManager.GetInstance().isSave)
        {
            initChildRoot();
        }
    }

    void OnEnable()
    {
        if (no_btn)
        {
            return;
        }
        // On the first activation Start has not yet run, so root and returnBtn are looked up here
        // and the panel starts fully transparent at zero scale.
        if (!isInit)
        {
            transform.GetComponent<Image>().DOFade(0, 0);
            if (root == null)
            {
                root = transform.Find("root");
                returnBtn = transform.Find("return");
            }
            root.localScale = Vector3.zero;
            transform.GetComponent<Image>().DOFade(0, 0);
        }
        // Starting at NewClickPos and moving to the world origin makes the panel grow out of the
        // click point; the return button appears only when the scale tween is killed.
        root.position = GameManager.GetInstance().NewClickPos;
        root.DOMove(Vector3.zero, GameManager.sceneAnimTime).SetEase(Ease.OutCubic);
        root.DOScale(new Vector3(1, 1, 1), GameManager.sceneAnimTime).OnKill(() =>
        {
            returnBtn.gameObject.SetActive(true);
        });
    
        transform.GetComponent<Image>().DOFade(0.9f, GameManager.sceneAnimTime);
    }
    /// <summary>
    /// 获取子物体动画开始状态
    /// </summary>
    void initChildRoot()
    {
        for (int i = 0; i < root.childCount; i++)
        {

            // Only children with a baseGuizi and a non-empty saveOpenInfoKey are changed; their
            // DefaultValue is passed as the fallback for GetOPState.
            baseGuizi bg = root.GetChild(i).GetComponent<baseGuizi>();
            if (bg != null)
            {
                if (bg.saveOpenInfoKey != string.Empty)
                {
                    bool isOpen = GameInfoDataManager.GetInstance().GetOPState(bg.saveOpenInfoKey, bg.DefaultValue);
                    if (isOpen)
                    {
                        root.GetChild(i).gameObject.SetActive(true);
                    }
                    else
                    {
                        root.GetChild(i).gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    public void Click(Transform tr)
    {
        if (tr == returnBtn)
        {
            returnBtn.gameObject.SetActive(false);
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            // These closing tweens are not awaited: over() switches panels immediately while they
            // play.
            root.DOScale(new Vector3(0, 0, 0), GameManager.sceneAnimTime);
            root.DOMove(GameManager.GetInstance().NewClickPos, GameManager.sceneAnimTime).SetEase(Ease.InCubic);
            transform.GetComponent<Image>().DOFade(0, GameManager.sceneAnimTime);
     
            over();
        }
    }
    void over()
    {
        gameSceneManager.instance.lastPanel(false);
    }
  
}
