/*
 * Lazily creates a GameObject named "ad_script" that carries a GoogleMobileAdsDemoScript, and
 * hands that component out as a shared static; ad_script itself does nothing.
 */
using UnityEngine;

public class ad_script : MonoBehaviour
{

	void Start ()
    {
	
	}

    public static GoogleMobileAdsDemoScript instance = null;

    public static GoogleMobileAdsDemoScript GetInstance()
    {
        // Because Unity overloads ==, a destroyed component also compares as null, so the next
        // call builds a fresh object.
        if (instance == null)
        {
            GameObject root = new GameObject();
            root.name = "ad_script";
            instance = root.AddComponent(typeof(GoogleMobileAdsDemoScript)) as GoogleMobileAdsDemoScript;
        }
        return instance;
    }
}
