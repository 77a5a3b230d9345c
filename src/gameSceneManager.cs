/*
 * Runs one level's play scene. Awake stores the static instance, starts the background music after
 * a one-second delay and, unless the level number is 122, loads the "scene1" panel for the current
 * level through PanelManager and then calls GameManager.loadOver. The class keeps a string-keyed
 * registry of scene objects, a list of held item names and the currently selected item object.
 * Item pickups, uses and combinations go through uiManager.instance so the on-screen inventory
 * follows each change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class gameSceneManager : MonoBehaviour
{

 
    /// <summary>
    /// Set in Awake, so each new scene component replaces the one stored before it.
    /// </summary>
    public static gameSceneManager instance = null;

    public Transform uiRoot;

    public GameObject UIPanel;

    /// <summary>
    /// Selected item: set by onSelectItem, reset to null by useItem and ClearselectItem, and read
    /// by the magnifier.
    /// </summary>
    private GameObject seleOBJ;

    /// <summary>
    /// Item preview panel, loaded on first use by lookItem and reused while the reference is not
    /// null.
    /// </summary>
    private GameObject itemShowPanel;

    public Dictionary<string, GameObject> GlobalOBJ = new Dictionary<string, GameObject>();

    public int cruLevel = 1;

    public List<string> itemList = new List<string>();

    private void Awake()
    {
        instance = this;
        StartCoroutine(playMainMusic());
        // Level 122 skips both the automatic scene load and the loadOver call.
        if (GameManager.cur_level != 122)
        {
            // For level 3 this loads the panel "scene1" from "game3/scene/".
            PanelManager.GetInstance().Load("game" + GameManager.cur_level + "/scene/", "scene1");
            GameManager.GetInstance().loadOver();
        }
    }
    IEnumerator playMainMusic()
    {
        yield return new WaitForSeconds(1f);
        audioManager.GetInstance().PlayMainMuisc("music/mainMusic");

    }
    public void registerGlobalOBJ(string keyName, GameObject obj)
    {
        // A repeated key replaces the stored object instead of throwing, as Dictionary.Add would.
        if (GlobalOBJ.ContainsKey(keyName))
        {
            print("已经存在相同KEY,已经替换");
            GlobalOBJ[keyName] = obj;
        }
        else
        {
            GlobalOBJ.Add(keyName, obj);
            print("添加成功--" + obj.name);
        }
    }

    /// <summary>
    /// An unknown key gives null rather than an exception.
    /// </summary>
    public GameObject FindGlobalOBJ(string keyName)
    {
        if (GlobalOBJ.ContainsKey(keyName))
        {

            return GlobalOBJ[keyName];
        }
        return null;
    }


    private void Update()
    {
    }

    public void getItem(string name)
    {
        audioManager.GetInstance().PlaySoundEffect("music/getItem");
        uiManager.instance.addItem(name);
    }
    public void getItem(string name, bool noSound)
    {

        uiManager.instance.addItem(name);
    }

    public void getItem(Transform item, string itemName, bool dontDestoryItemByLoad = false)
    {

        // Without a uiManager the call only logs a message and adds nothing.
        if (!uiManager.instance)
        {
            print("请初始化uiManager！");
            return;
        }
        uiManager.instance.GetItem(item, itemName,dontDestoryItemByLoad);

    }
    public GameObject showPanel(string panelName)
    {

        // Every panel path is built from the current level, e.g. level 2 and "itemShow" gives
        // "game2/scene/" plus "itemShow".
        return PanelManager.GetInstance().Load("game" + GameManager.cur_level + "/scene/", panelName);
    }

    public void lastPanel(bool dele = false)
    {
        PanelManager.GetInstance().lastPanel(dele);
    }

    public GameObject GetSelectOBJ(){
        return seleOBJ;
    }
    public void onMagnifierClick()
    {
        if (seleOBJ != null)
        {
            lookItem();
        }
    }
    /// <summary>
    /// Needs seleOBJ to be set (onMagnifierClick checks this) and passes its name to the panel's
    /// showItem handler through SendMessage.
    /// </summary>
    private void lookItem()
    {
        if (itemShowPanel == null)
        {
            itemShowPanel = showPanel("itemShow");
            itemShowPanel.gameObject.SendMessage("showItem", seleOBJ.name);
        }
        if (itemShowPanel != null)
        {
            itemShowPanel.gameObject.SendMessage("showItem", seleOBJ.name);
        }
    }

    //useItem
    public void useItem(string name,bool voide=true)
    {
        if(voide){
            audioManager.GetInstance().PlaySoundEffect("music/useItem");
		}
        // The use sound has already played here; an unknown name only logs, leaving the UI and the
        // selection as they were.
        if (!itemList.Contains(name))
        {
            print("没有该道具！" + name);
            return;
        }
        itemList.Remove(name);
        uiManager.instance.deleItem(name);
        // Clears the selection so the used item can no longer be previewed.
        onSelectItem(null);

    }
    public void onSelectItem(GameObject go)
    {
        seleOBJ = go;
    }

    /// <summary>
    /// 製造道具
    /// </summary>
    public void composeItem(string item1, string item2, string finallyItem)
    {
        // List.Remove drops only the first matching name and ignores names not present, so a
        // missing ingredient is skipped without error.
        itemList.Add(finallyItem);
        itemList.Remove(item1);
        itemList.Remove(item2);
        uiManager.instance.updataItemList();
    }

/// <summary>
/// 清除選擇的道具
/// </summary>
    public void ClearselectItem(GameObject go)
    {

        // Clears the stored selection; the go argument is not read.
        uiManager.instance.clearSeleObj(seleOBJ);
        onSelectItem(null);
    }


}
