/*
 * Each time the object is enabled, reads the flag valueName on panel sceneName, caching the panel
 * once it is found, and calls onOpen when the flag is true.
 */
using UnityEngine;

public class boolContrlOpenOrClose : baseGuizi 
{
    public string sceneName;
    public string valueName;

    Transform tr;
    void OnEnable()
    {

        if (tr == null)
        {
            tr = PanelManager.GetInstance().GetPanel(sceneName);
        }
        bool ok = getbool(tr, valueName);
        if (ok)
        {
            onOpen();
        }
    } 
}
