/*
 * A one-shot trigger: enabling it hides the last panel, shows the panel named sceneName, then
 * deactivates itself so that re-enabling fires it again.
 */
using UnityEngine;

public class g6_gotoNext : MonoBehaviour
{
    public string sceneName;

    void OnEnable ()
    {
        
        gameSceneManager.instance.lastPanel(false);
        gameSceneManager.instance.showPanel(sceneName);
        this.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
