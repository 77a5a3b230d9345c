using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 面板管理: panels opened by name are kept and stacked under Canvas_scene/PanelRoot; other
/// prefabs are only instantiated under the parent given.
/// </summary>
public class PanelManager
{
    private static PanelManager instance;
    // 已加载的面板
    private Dictionary<string, GameObject> panels = new Dictionary<string, GameObject>();
    // 打开顺序，最后一个在最上面
    private List<GameObject> stack = new List<GameObject>();

    public static PanelManager GetInstance()
    {
        if (instance == null)
        {
            instance = new PanelManager();
        }
        return instance;
    }

    /// <summary>
    /// A held panel is shown again and put on top; otherwise the prefab path + name is made.
    /// </summary>
    public GameObject Load(string path, string name)
    {
        GameObject panel;
        if (panels.TryGetValue(name, out panel) && panel != null)
        {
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
        panel.transform.SetAsLastSibling();
        stack.Remove(panel);
        stack.Add(panel);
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
    /// 关闭最上面的面板: hidden, or destroyed and forgotten when dele.
    /// </summary>
    public void lastPanel(bool dele)
    {
        stack.RemoveAll(p => p == null || !p.activeSelf);
        if (stack.Count == 0)
        {
            return;
        }
        GameObject top = stack[stack.Count - 1];
        stack.Remove(top);
        if (dele)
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
