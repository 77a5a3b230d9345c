/*
 * Shows child "11" 0.1 seconds after the object is enabled, through timerManager, and hides it
 * again on disable.
 */
using UnityEngine;

public class showHUO : MonoBehaviour {

    void OnEnable() {
        timerManager.GetInstance().addTimer(0.1f, show);

    }
    void OnDisable() {
        this.transform.Find("11").gameObject.SetActive(false);
    }


    void show(int id, object obj) {
        this.transform.Find("11").gameObject.SetActive(true);
    }

	// Update is called once per frame
	void Update () {
		
	}
}
