/*
 * Shows the child named "cn", "jp" or "en" matching the device's system language, falling back to
 * English.
 */
using UnityEngine;

public class l3_langue : MonoBehaviour {

	void Start () {
	    string s=string.Empty;
        SystemLanguage language = Application.systemLanguage;
        if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified || language == SystemLanguage.ChineseTraditional)
        {
            s = "cn";
        }else if (language == SystemLanguage.Japanese)
        {
            s = "jp";
        }else
        {
            s = "en";
        }
        // The chosen child must exist; otherwise Find returns null and this line throws.
        transform.Find(s).gameObject.SetActive(true);
	}
    void Update()
    {

    }
}
