/*
 * Loads a spreadsheet-style XML resource, Data/GameTip, into a static two-level dictionary keyed
 * first by a country label and then by game ID, and looks up tip text by mapping the device's
 * system language to one of three country labels. Start sets the static instance and parses the
 * file only while the dictionary is empty, so the table is filled once per process even if several
 * components start. getInfo reads the static dictionary directly, so it returns an empty string
 * until some instance's Start has run newRead.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

//读取XML
public class GameTIshi: MonoBehaviour
{
    /// <summary>
    /// Set in Start, so the component that started last is the one held here.
    /// </summary>
    public static GameTIshi instance;

	void Start ()
    {
        instance = this;
        // Guards against a second parse, which would overwrite existing entries and create new
        // tables for countries it has not seen yet.
        if (langhuageDire.Count==0)
        {
            newRead();
        }
        
	}

    //获取当前游戏的提示信息
    public static string getInfo(int gameID)
    {
        string nowContury = string.Empty;

        SystemLanguage language = Application.systemLanguage;
        // Simplified, Traditional and generic Chinese all map to "中国", Japanese maps to "日本", and
        // every other language maps to "美国"; these labels must match the country cells in the XML
        // exactly.
        if (language==SystemLanguage.Chinese ||
            language==SystemLanguage.ChineseSimplified ||
            language==SystemLanguage.ChineseTraditional)
        {
            nowContury = "中国";
        }
        else if (language==SystemLanguage.Japanese)
        {
            nowContury = "日本";
        }
        else
        {
            nowContury = "美国";
        }

        if (!langhuageDire.ContainsKey(nowContury))
        {
            print("当前EXCEl里没有该国家提示，请添加Contury--"+ nowContury);
            return string.Empty;
        }

        // Keys are stored as strings, so the ID is converted by concatenation; for example, 7
        // becomes "7", and a cell written as "07" would not match.
        if (!langhuageDire[nowContury].ContainsKey(string.Empty + gameID))
        {
            print("当前EXCEl里没有该游戏提示，请添加GameID--"+gameID);
            return string.Empty; 
        }

        return langhuageDire[nowContury][string.Empty+gameID];
    }

    //langhuageDire存放语言表每个游戏的提示
    //langhuageDire的Key为国家
    //Value为每个国家的map表
    //  Map表Key为GameId，Value为提示文字
    public static Dictionary<string, Dictionary<string, string>> langhuageDire = new Dictionary<string, Dictionary<string, string>>();

    void newRead()
    {
        XmlDocument xml = new XmlDocument();
        // With no resolver set, external resources referenced by the document are not fetched.
        xml.XmlResolver = null;
        TextAsset asset = Resources.Load("Data/GameTip") as TextAsset;

        xml.LoadXml(asset.text);

        XmlNodeList worksheetNodeList = null;
        // Scans the children of the document's last node for one whose first attribute equals
        // "Sheet1"; the children of that node's first child are taken as the rows, and if several
        // nodes match, the last one wins.
        foreach (XmlNode worksheetNode in xml.LastChild.ChildNodes)
        {
            if (worksheetNode.Attributes.Count > 0 && worksheetNode.Attributes[0].Value == "Sheet1")
            {
                worksheetNodeList = worksheetNode.FirstChild.ChildNodes;
            }
        }

        //一行一行读出XML 并加入字典
        if (worksheetNodeList != null)
        {
            int rowCount = 0;
            foreach (XmlNode node in worksheetNodeList)
            {
                if (node.Name == "Row")
                {
                    rowCount++;
                    // The first Row is a header and is skipped.
                    if (rowCount == 1)
                        continue;

                    if (node.ChildNodes[0] != null && node.ChildNodes[0].ChildNodes[0] != null)
                    {
                        Dictionary<string, string> tipDict = new Dictionary<string, string>();
                        string gameID = node.ChildNodes[0].ChildNodes[0].InnerText;
                        string country = string.Empty;

                        string tip = string.Empty;
                        // A three-cell row is read as id, country, tip; a row with more cells is
                        // read as id, (ignored), country, tip; with fewer than three cells,
                        // country and tip stay empty.
                        if (node.ChildNodes.Count == 3)
                        {
                            country = node.ChildNodes[1].ChildNodes[0].InnerText;
                            tip = node.ChildNodes[2].ChildNodes[0].InnerText;

                        }                        
                        if (node.ChildNodes.Count > 3)
                        {
                            country = node.ChildNodes[2].ChildNodes[0].InnerText;
                            tip = node.ChildNodes[3].ChildNodes[0].InnerText;
                        }
                        // tipDict is only kept when the country is new, in which case it becomes
                        // that country's whole table.
                        tipDict.Add(gameID, tip);
                        // An empty ID ends the entire parse, so no rows after the first blank ID
                        // are loaded.
                        if (gameID == string.Empty)
                        {
                            return;
                        }
                        
                        if (!langhuageDire.ContainsKey(country))
                        {
                            langhuageDire.Add(country, tipDict);
                        }
                        else
                        {
                            if (!langhuageDire[country].ContainsKey(gameID))
                            {
                                langhuageDire[country].Add(gameID, tip);

                            }else
                            {
                                // A repeated ID for the same country keeps the text from the later
                                // row.
                                langhuageDire[country][gameID] = tip;
                            }
                        }
                    }

                }
            }
        }
    }
}
