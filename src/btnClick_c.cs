using UnityEngine;

/// <summary>
/// Same forwarding as btnClick, but driven by OnMouseUp, so it needs a collider.
/// </summary>
public class btnClick_c : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
    void OnMouseUp()
    {
        transform.parent.parent.SendMessage("Click1", gameObject);

    }
	// Update is called once per frame
	void Update () {
	
	}
}
