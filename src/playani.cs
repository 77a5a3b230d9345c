/*
 * Waits time seconds on the shared timer, then calls onOpen; when hasVoide is set, it also plays
 * music/ plus voideName at once.
 */
using UnityEngine;

public class playani :  baseGuizi {
    public float time;
    public bool hasVoide;
    public string voideName;
    void Start() {
        timerManager.GetInstance().addTimer(time, callbc); 
        if (hasVoide) {
            audioManager.GetInstance().PlaySoundEffect("music/"+voideName);
        }
    }
    void callbc(int id,object obj) {
        onOpen();
    }
	void Update () {
	
	}
}
