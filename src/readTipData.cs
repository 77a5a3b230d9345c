/*
 * Loads tip texts from a spreadsheet saved as XML under Resources into a static three-level table:
 * game ID, then page, then a country label that stands for a language. getInfo maps the device
 * language to one of three labels and looks the text up. When any level is missing it logs which
 * one and returns an empty string. Start reads the file only while the table is empty, so once it
 * has entries later instances reuse it.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using UnityEngine.UI;

public class readTipData : MonoBehaviour
{

    public static readTipData instance;
    public Text readData;

    void Start()
    {
        instance = this;
        if (langhuageDire.Count == 0)
            newRead();
    }

    /// <summary>
    ///  键 GameID 值1 通用通知 值2 键3 Page 值3 langhuageS
    /// </summary>
    public static Dictionary<string, Dictionary<string, Dictionary<string, string>>> langhuageDire = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();

    /// <summary>
    /// Both numbers become dictionary keys as decimal strings. Chinese variants map to 中国, Japanese
    /// to 日本 and every other language to 美国. Example: rows (日本, 3, 1, A) and (美国, 3, 1, B) give
    /// getInfo(3, 1) = A on a Japanese device and B on an English one.
    /// </summary>
    public static string getInfo(int gameID, int Page)
    {
        string country = string.Empty;
        SystemLanguage language = Application.systemLanguage;
        if (language == SystemLanguage.ChineseSimplified || language == SystemLanguage.Chinese || language == SystemLanguage.ChineseTraditional)
        {
            country = "中国";
        }
        else if (language == SystemLanguage.Japanese)
        {
            country = "日本";
        }
        else
        {
            country = "美国";
        }


        if (langhuageDire.ContainsKey("" + gameID) == false)
        {
            print("当前EXCEl里没有该游戏提示，请添加GameID--" + gameID);
            return string.Empty;

        }

        if (langhuageDire["" + gameID].ContainsKey("" + Page) == false)
        {
            print("当前EXCEl里没有该页提示，请添加Page--" + Page);
            return string.Empty;

        }

        if (langhuageDire["" + gameID]["" + Page].ContainsKey(country) == false)
        {
            print("当前EXCEl里没有该国家提示，请添加Contury--" + country);
            return string.Empty;

        }


        return langhuageDire["" + gameID]["" + Page][country];
    }


    /// <summary>
    /// 读取表格
    /// </summary>
    private void newRead()
    {
        XmlDocument xml = new XmlDocument();
        TextAsset textAsset = Resources.Load("Data/config") as TextAsset;
        xml.LoadXml(textAsset.text);
        XmlNodeList nodeList = null;
        /// 读取表单中内容
        foreach (XmlNode worksheet in xml.LastChild.ChildNodes)
        {
            // Takes the worksheet whose first attribute is Sheet1; with several matches the last
            // one wins.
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
                    // The first Row holds the column titles and is skipped.
                    if (indx == 1) continue;

                    if (xn.ChildNodes[0] != null && xn.ChildNodes[0].ChildNodes[0] != null)
                    {
                        /// 语言
                        Dictionary<string, string> languargeS = new Dictionary<string, string>();
                        /// 页 语言
                        Dictionary<string, Dictionary<string, string>> PageLanguargeS = new Dictionary<string, Dictionary<string, string>>();
                        /// 游戏 页 语言
                        Dictionary<string, Dictionary<string, Dictionary<string, string>>> G_P_LanguargeS = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
                        /// 游戏ID列表 语言
                        ArrayList GameIDarr = new ArrayList();

                        // Columns are read as label, game ID, page and text, in that order.
                        string s_lg = xn.ChildNodes[0].ChildNodes[0].InnerText;     // excel选的语言 中国 日本 美国
                        string gameID = xn.ChildNodes[1].ChildNodes[0].InnerText;   // 游戏ID
                        // A row with no page cell is skipped. An empty label below instead ends
                        // the whole read.
                        if (xn.ChildNodes[2].ChildNodes[0] == null) continue;
                        string Page = xn.ChildNodes[2].ChildNodes[0].InnerText;     // 页码
                        string s_text = xn.ChildNodes[3].ChildNodes[0].InnerText;   // 提示信息
                        languargeS.Add(s_lg, s_text);
                        PageLanguargeS.Add(Page, languargeS);

                        if (s_lg == string.Empty) return;

                        // A new game ID takes this row's one-page table. An existing one gets the
                        // page added, or the label added to that page.
                        if (!langhuageDire.ContainsKey(gameID))
                        {
                            langhuageDire.Add(gameID, PageLanguargeS);
                        }
                        else
                        {
                            if (!langhuageDire[gameID].ContainsKey(Page))
                            {
                                langhuageDire[gameID].Add(Page, languargeS);
                            }
                            else
                            {
                                if (!langhuageDire[gameID][Page].ContainsKey(s_lg))
                                {
                                    langhuageDire[gameID][Page].Add(s_lg, s_text);
                                }
                                else
                                {
                                    // For a repeated game, page and label, the text of the last
                                    // such row is kept.
                                    langhuageDire[gameID][Page][s_lg] = s_text;
                                }
                            }
                        }
                    }

                }
            }
        }
    }
}
