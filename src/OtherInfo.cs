/*
 * Loads a spreadsheet-style XML resource, "Data/OtherInfo", into a static two-level table and
 * returns text chosen by the device's system language. Awake records the instance and fills the
 * table only while it is empty, so the table is read once and kept for later instances. getInfo
 * maps the system language to a country key, then looks up the game id under that key. It reads
 * the static table directly, so it returns an empty string until some instance's Awake has filled
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
public class otherInfo : MonoBehaviour
{
    public static otherInfo instance;

    /// <summary>
    /// Outer key is a row's country cell, inner key is its id cell as text, value is its text cell.
    /// </summary>
    public static Dictionary<string, Dictionary<string, string>> langhuageDire = new Dictionary<string, Dictionary<string, string>>();
    void Awake()
    {
        instance = this;
        if (langhuageDire.Count == 0)
        {
            newRead();
        }
    }
    public static string getInfo(int gameID)
    {
        string country = string.Empty;
        //当前设备关键字转换
        SystemLanguage curLanguage = Application.systemLanguage;
        // Every Chinese variant maps to one key, Japanese to another, and every other language
        // falls back to "USA".
        if (curLanguage == SystemLanguage.Chinese ||
            curLanguage == SystemLanguage.ChineseSimplified ||
            curLanguage == SystemLanguage.ChineseTraditional)
        {
            country = "中国";
        }
        else if (curLanguage == SystemLanguage.Japanese)
        {
            country = "日本";
        }
        else
        {
            country = "USA";
        }

        // newRead stores country first and id second, so the lookup goes in that order.
        if (!langhuageDire.ContainsKey(country))
        {
            print("当前EXCEl里没有该国家提示，请添加Contury--" + country);
            return string.Empty;
        }
        // The id is compared as text, so gameID 7 is looked up as "7", matching the id cell's
        // inner text.
        if (!langhuageDire[country].ContainsKey(string.Empty + gameID))
        {
            print("当前EXCEl里没有该游戏提示，请添加GameID--" + gameID);
            return string.Empty;
        }
        return langhuageDire[country][string.Empty + gameID];
    }
    void newRead()
    {
        XmlDocument docTemp = new XmlDocument();
        // With no resolver set, loading does not fetch any external resources the XML refers to.
        docTemp.XmlResolver = null;
        TextAsset xmlFile = Resources.Load("Data/OtherInfo") as TextAsset;
        docTemp.LoadXml(xmlFile.text);

        XmlNodeList tableList = null;
        // Scans the children of the document's last node for one whose first attribute is
        // "Sheet1"; nodes without attributes are skipped, and if several match, the last one found
        // supplies the rows.
        foreach (XmlNode xNode in docTemp.LastChild.ChildNodes)
        {
            if (xNode.Attributes.Count > 0)
            {
                if (xNode.Attributes[0].Value == "Sheet1")
                {
                    tableList = xNode.FirstChild.ChildNodes;
                }
            }
        }

        if (tableList != null)
        {
            int nOrder = 0;
            foreach (XmlNode node in tableList)
            {
                if (node.Name == "Row")
                {

                    nOrder++;
                    // The first Row is a header and is skipped; rows are counted only among nodes
                    // named "Row".
                    if (nOrder == 1) continue;
                    if (node.ChildNodes[0] != null)
                    {
                        if (node.ChildNodes[0].ChildNodes[0] != null)
                        {
                            //Dictionary<"场景id","内容">
                            Dictionary<string, string> sceneTextDic = new Dictionary<string, string>();
                            string id = node.ChildNodes[0].ChildNodes[0].InnerText;

                            // Country comes from the second-to-last cell and text from the last,
                            // so a row with cells 7, …, USA, Hello stores
                            // langhuageDire["USA"]["7"] = "Hello".
                            string curContury = node.ChildNodes[node.ChildNodes.Count - 2].ChildNodes[0].InnerText;
                            string text = node.ChildNodes[node.ChildNodes.Count - 1].ChildNodes[0].InnerText;
                            sceneTextDic.Add(id, text);

                            // An empty id ends the whole read, so no row after it is loaded.
                            if (id == string.Empty)
                            {
                                return;
                            }
                            // A country's first row seeds its inner dictionary; later rows add new
                            // ids, and a repeated id keeps the later row's text.
                            if (!langhuageDire.ContainsKey(curContury))
                            {
                                langhuageDire.Add(curContury, sceneTextDic);
                            }
                            else
                            {
                                if (!langhuageDire[curContury].ContainsKey(id))
                                {
                                    langhuageDire[curContury].Add(id, text);
                                }
                                else
                                {
                                    langhuageDire[curContury][id] = text;
                                }

                            }
                        }
                    }
                }
            }
        }

    }
}
