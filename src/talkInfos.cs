/*
 * Reads the Data/talkInfo spreadsheet XML once, on the first call, into a static map from talk id
 * to its lines, then answers every lookup from that map. Only the worksheet whose first attribute
 * is Sheet1 is read, and each kept row adds "speaker|text" to its id's list in file order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// 剧情对话: Data/talkInfo rows (talk id, speaker, text), read once; each line is "speaker|text".
/// </summary>
public class talkInfos
{
    private static Dictionary<string, ArrayList> talks;

    public static ArrayList getTalkList(int id)
    {
        if (talks == null)
        {
            talks = new Dictionary<string, ArrayList>();
            XmlDocument xml = new XmlDocument();
            // Stops the parser from fetching any external DTD or entity the text names.
            xml.XmlResolver = null;
            xml.LoadXml((Resources.Load("Data/talkInfo") as TextAsset).text);
            foreach (XmlNode worksheet in xml.LastChild.ChildNodes)
            {
                if (worksheet.Attributes.Count > 0 && worksheet.Attributes[0].Value == "Sheet1")
                {
                    // The flag drops the first child node of the table whatever its name, and the
                    // loop drops every later non-Row node, so a leading Column node would let the
                    // first Row through.
                    bool header = true;
                    foreach (XmlNode row in worksheet.FirstChild.ChildNodes)
                    {
                        if (row.Name != "Row" || header)
                        {
                            header = false;
                            continue;
                        }
                        string talkID = row.ChildNodes[0].InnerText;
                        if (!talks.ContainsKey(talkID))
                        {
                            talks.Add(talkID, new ArrayList());
                        }
                        // A row with cells "3", "Ann", "Hi" appends "Ann|Hi" to the list under
                        // "3".
                        talks[talkID].Add(row.ChildNodes[1].InnerText + "|" + row.ChildNodes[2].InnerText);
                    }
                }
            }
        }
        ArrayList list;
        // Ids are keyed as text, so 5 looks up "5". A found id returns the cached list itself,
        // while an unknown id gets a new empty list on each call.
        if (talks.TryGetValue(id + string.Empty, out list))
        {
            return list;
        }
        return new ArrayList();
    }
}
