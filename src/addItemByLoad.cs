using UnityEngine;

/// <summary>
/// Adds each comma-separated item name in st1 through uiManager on Start; empty entries such as
/// those from "a,,b" are skipped.
/// </summary>
public class addItemByLoad : MonoBehaviour {
    public string st1;
	// Use this for initialization
	void Start () {
	    if( st1 != string.Empty )
        {
            string[] st = st1.Split(',');
            for( int i = 0; i < st.Length; i++ )
            {
                if( st[i] != string.Empty )
                    uiManager.instance.initAddItem(st[i]);
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
