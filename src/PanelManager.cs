using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 面板管理: panels opened by name are kept under Canvas_scene/PanelRoot; other prefabs are only
/// instantiated under the parent given.
/// </summary>
public class PanelManager
{
    private static PanelManager instance;
    // 已加载的面板
    private Dictionary<string, GameObject> panels = new Dictionary<string, GameObject>();

    public static PanelManager GetInstance()
    {
        if (instance == null)
        {
            instance = new PanelManager();
        }
        return instance;
    }

    /// <summary>
    /// A held panel is put on top and shown again; otherwise the prefab path + name is made.
    /// </summary>
    public GameObject Load(string path, string name)
    {
        GameObject panel;
        if (panels.TryGetValue(name, out panel) && panel != null)
        {
            panel.transform.SetAsLastSibling();
            panel.SetActive(true);
        }
        else
        {
            GameObject prefab = Resources.Load(path + name) as GameObject;
            if (prefab == null)
            {
                Debug.Log("没有找到面板--" + path + name);
                return null;
            }
            panel = Object.Instantiate(prefab, GameObject.Find("Canvas_scene/PanelRoot").transform);
            panel.name = name;
            panels[name] = panel;
        }
        return panel;
    }

    public GameObject LoadOther(string path, Transform parent)
    {
        GameObject prefab = Resources.Load(path) as GameObject;
        if (prefab == null)
        {
            Debug.Log("没有找到面板--" + path);
            return null;
        }
        GameObject go = Object.Instantiate(prefab, parent);
        go.name = prefab.name;
        return go;
    }

    public Transform GetPanel(string name)
    {
        GameObject panel;
        if (name != null && panels.TryGetValue(name, out panel) && panel != null)
        {
            return panel.transform;
        }
        return null;
    }

    /// <summary>
    /// 关闭最上面的面板: the last open child of Canvas_scene/PanelRoot, however it was opened;
    /// hidden, or destroyed and forgotten when dele or when Load does not hold it.
    /// </summary>
    public void lastPanel(bool dele)
    {
        Transform root = GameObject.Find("Canvas_scene/PanelRoot").transform;
        int i = root.childCount - 1;
        while (i >= 0 && !root.GetChild(i).gameObject.activeSelf)
        {
            i--;
        }
        if (i < 0)
        {
            return;
        }
        GameObject top = root.GetChild(i).gameObject;
        if (dele || !panels.ContainsValue(top))
        {
            panels.Remove(top.name);
            Object.Destroy(top);
        }
        else
        {
            top.SetActive(false);
        }
    }

    public void closeWaiting()
    {
        GameManager.GetInstance().closeWaiting_();
    }
}
