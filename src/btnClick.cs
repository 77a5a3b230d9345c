using UnityEngine;

/// <summary>
/// Forwards its own click to the grandparent as Click1 with this GameObject, which change_color_g5
/// handles.
/// </summary>
public class btnClick : MonoBehaviour {
	// Use this for initialization
	void Start () 
    {
        NewEventInterface.AddOnEvent(transform,click,"onClick");
	}
    private void click(Transform tr)
    {
        transform.parent.parent.SendMessage("Click1", gameObject);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
