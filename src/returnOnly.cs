/*
 * Back button: a click on child "return" plays the button sound and asks PanelManager to go back
 * to the previous panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class returnOnly : MonoBehaviour {
    private Transform return_btn;
	// Use this for initialization
	void Start () {
        return_btn = this.transform.Find("return");
        NewEventInterface.AddOnEvent(return_btn, Click, "onClick");
    }  
    

    public void Click(Transform tr) {
        if (tr == return_btn) {
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            PanelManager.GetInstance().lastPanel(true);
        }
    }
}
