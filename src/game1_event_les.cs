using UnityEngine;
using BelneLia;

public class game1_event_les : MonoBehaviour {

    // Use this for initialization
    void Start() {
        // scenePanel_common must be on the same object, or this line throws.
        this.transform.GetComponent<scenePanel_common>().valueChange15 += change;
    }

    void change(bool value) {
        // A false value leaves the door as it is.
        if (value) {
            this.transform.Find("openGuiziRoot/4").gameObject.SetActive(true);  // 开门
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
