using UnityEngine;
public class talkWithID : MonoBehaviour {
    public int talkID;

    public bool isEnableCall;

    // Use this for initialization
    void Start() {
        // With isEnableCall false the talk shows once, at Start; with it true, on every enable,
        // the first one included.
        if (!isEnableCall) {
            GameManager.GetInstance().showTalk(talkID, null);
        }
    }

    void OnEnable() {
        if (isEnableCall) {
           
            GameManager.GetInstance().showTalk(talkID, null);
        }
    }
    // Update is called once per frame
    void Update() {

    }
}
