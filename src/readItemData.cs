/*
 * Loads per-item texts in three languages from a spreadsheet saved as XML under Resources, and
 * serves them by item ID according to the device language. Start fills the static langhuageDire
 * only while it is empty, so once it has entries later instances skip reading. getInfo returns
 * empty strings until that has happened. Each stored array keeps its texts in a fixed slot order
 * that getInfo's language check relies on.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using UnityEngine.UI;

public class readItemData : MonoBehaviour
{

    public static readItemData instance;
    public Text readData;

    // Use this for initialization
    void Start()
    {
        instance = this;
        if (langhuageDire.Count == 0)
            newRead();
    }

    /// <summary>
    ///  键 ID 值  languargeS
    /// </summary>
    public static Dictionary<string,string[]> langhuageDire = new Dictionary<string,string[]>();

    /// <summary>
    /// Returns the text for itemID in the slot chosen by system language, or an empty string for an
    /// unknown ID. Example: on a Japanese device an entry {"a","b","c"} yields "c" from slot 2,
    /// while any language that is neither Chinese nor Japanese gets "b" from slot 1.
    /// </summary>
    public static  string getInfo(string itemID)
    {
        if (langhuageDire.ContainsKey(itemID) == false)return string.Empty;

        int index = 0;

        SystemLanguage language = Application.systemLanguage;
        if (language == SystemLanguage.ChineseSimplified || language == SystemLanguage.Chinese || language == SystemLanguage.ChineseTraditional)
        {
            index = 0;
        }
        else if (language == SystemLanguage.Japanese)
        {
            index = 2;
        }
        else
        {
            index = 1;
        }
        return langhuageDire[itemID][index];
    }

    /// <summary>
    /// 读取表格
    /// </summary>
    private void newRead()
    {
        XmlDocument xml = new XmlDocument();
        TextAsset textAsset = Resources.Load("Data/itemPro") as TextAsset;
        xml.LoadXml(textAsset.text);
        XmlNodeList nodeList = null;
        /// 读取表单中内容
        foreach (XmlNode worksheet in xml.LastChild.ChildNodes)
        {
            // Takes the worksheet whose first attribute is Sheet1; if several match, the last one
            // wins. Rows come from its first child.
            if (worksheet.Attributes.Count > 0 && worksheet.Attributes[0].Value == "Sheet1")
            {
                nodeList = worksheet.FirstChild.ChildNodes;
            }
        }

        if (nodeList != null)
        {
            int indx = 0;
            foreach (XmlNode xn in nodeList)
            {
                if (xn.Name == "Row")
                {
                    indx++;
                    // The first Row holds the column titles.
                    if (indx == 1) continue;

                    if (xn.ChildNodes[0] != null && xn.ChildNodes[0].ChildNodes[0] != null)
                    {
                        /// item ID
                        string id = xn.ChildNodes[0].ChildNodes[0].InnerText;
                        // Column 2 goes to slot 0, column 3 to slot 1 and column 4 to slot 2;
                        // column 1 is not read.
                        string cn = xn.ChildNodes[2].ChildNodes[0].InnerText;
                        string us = xn.ChildNodes[3].ChildNodes[0].InnerText;
                        string jp = xn.ChildNodes[4].ChildNodes[0].InnerText;

                        // An empty ID ends the whole read, so rows after it are not loaded.
                        if (id == string.Empty) return;

                        // For a repeated ID the first row's texts are kept.
                        if (!langhuageDire.ContainsKey(id))
                        {
                            string[] texts = { cn, us, jp };
                            langhuageDire.Add(id, texts);
                        }
                    }

                }
            }
        }
    }
}
