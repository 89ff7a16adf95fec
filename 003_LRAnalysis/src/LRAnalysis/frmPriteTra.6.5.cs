/*
 * Four handlers called from the page in the embedded Chromium browser read and store which chat
 * kinds, and which numbered columns, are selected. The two list handlers parse a saved settings
 * string and the kind list in PublicClass.chatkinds, turn each kind into a JSON object with a
 * selected flag, and run a script in a named frame with the result. The two store handlers write
 * the page's first argument into the matching setting unchanged, then save it and the user config
 * for PublicClass.websiteid.
 */
using LRAnalysis.Code;
using LRAnalysis.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI;
using Newtonsoft.Json;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {

        void js_GetTalkType(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Ids come from the '|' separated TalkType setting, and any entry that fails to parse
            // is added as 0.
            List<int> listTalkType = new List<int>();
            Dictionary<int, string> dictionary = new Dictionary<int, string>();
            if (!string.IsNullOrEmpty(Settings.Default.TalkType))
            {
                string[] talkTypes = Settings.Default.TalkType.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string talkType in talkTypes)
                {
                    int typeId;
                    int.TryParse(talkType, out typeId);
                    listTalkType.Add(typeId);
                }
            }
            // chatkinds holds "id,name" pairs joined by '|', so "1,Text|2,Voice" gives {1:"Text",
            // 2:"Voice"}, and pairs with fewer than two parts are skipped.
            if (PublicClass.chatkinds.Length > 0)
            {
                string[] chatKinds = PublicClass.chatkinds.Split(new char[] { '|' });
                foreach (string chatKind in chatKinds)
                {
                    string[] pair = chatKind.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (pair.Length >= 2)
                    {
                        int kindId;
                        int.TryParse(pair[0], out kindId);
                        string kindName = pair[1].Trim();
                        // A repeated id keeps the first name seen.
                        if (!dictionary.ContainsKey(kindId))
                        {
                            dictionary.Add(kindId, kindName);
                        }
                    }
                }
            }
            // With TalkType "2" and the kinds above, id 2 gets selected true and id 1 gets false,
            // and the objects are joined and wrapped before being sent.
            string res = string.Join(GetString(3332), dictionary.Select(p => JsonConvert.SerializeObject(new
            {
                id = p.Key,
                name = p.Value,
                selected = listTalkType.Contains(p.Key)
            })));
            string v = string.Concat(GetString(5484), res, GetString(2410));

            var frame = this.Chromium.Browser.GetFrame(GetString(534));
            // If the frame is not found, the page gets no reply and nothing else happens.
            if (frame == null)
            {
                return;
            }
            frame.ExecuteJavascript(string.Concat(GetString(5912), v, GetString(3338)));
        }

        void js_GetTalkTypeExcel(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string localPath;
            if (e.Arguments.Length > 0)
            {
                localPath = e.Arguments[0].ToString();
            }
            else
            {
                localPath = "";
            }
            // The argument is stored without checks, so the page must send the same '|' format
            // that js_GetTalkType parses.
            Settings.Default.TalkType = localPath;
            Settings.Default.Save();
            PublicClass.SaveUserConfig(PublicClass.websiteid);
        }

        void js_GetTalkTypeExcelList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            List<int> listTalkType = new List<int>();
            // Two single-character separators are built from byte values, one between the two
            // groups and one between items in a group.
            byte[] array = new byte[1];
            array[0] = 8;
            string param = Encoding.ASCII.GetString(array);
            array[0] = 27;
            string param2 = Encoding.ASCII.GetString(array);
            List<int> list = new List<int>();
            Dictionary<int, string> dictionary = new Dictionary<int, string>();
            if (!string.IsNullOrEmpty(Settings.Default.TalkTypeExcel))
            {
                string[] groups = Settings.Default.TalkTypeExcel.Split(param2.ToCharArray());
                // If the setting does not split into exactly two groups, both lists stay empty, so
                // no column and no kind is selected.
                if (groups.Length == 2)
                {
                    string[] columns = groups[0].Split(param.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string column in columns)
                    {
                        int num2;
                        if (!int.TryParse(column, out num2))
                        {
                            continue;
                        }
                        // Only values from 1 to 10 are kept, each once, so "3,3,12,x" with
                        // matching separators yields just 3.
                        if (num2 > 0 && num2 < 11 && !list.Contains(num2))
                        {
                            list.Add(num2);
                        }
                    }
                    string[] talkTypes = groups[1].Split(param.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string talkType in talkTypes)
                    {
                        int typeId;
                        int.TryParse(talkType, out typeId);
                        listTalkType.Add(typeId);
                    }
                }
            }
            else
            {
                // With no saved setting, all ten columns count as selected.
                for (int i = 1; i <= 10; i++)
                {
                    list.Add(i);
                }
            }
            if (PublicClass.chatkinds.Length > 0)
            {
                string[] chatKinds = PublicClass.chatkinds.Split(new char[] { '|' });
                foreach (string chatKind in chatKinds)
                {
                    string[] pair = chatKind.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (pair.Length >= 2)
                    {
                        int kindId;
                        int.TryParse(pair[0], out kindId);
                        string kindName = pair[1].Trim();
                        if (!dictionary.ContainsKey(kindId))
                        {
                            dictionary.Add(kindId, kindName);
                        }
                    }
                }
            }
            string kinds = string.Join(GetString(3332), dictionary.Select(p => JsonConvert.SerializeObject(new
            {
                id = p.Key,
                name = p.Value,
                selected = listTalkType.Contains(p.Key)
            })));
            // The payload holds the kind objects first and then the column numbers in ascending
            // order.
            string arg = string.Concat(new string[]
                {
                    GetString(5484),
                    kinds,
                    GetString(5942),
                    string.Join(GetString(3332), list.OrderBy(p => p).Select(p => p.ToString())),
                    GetString(2410)
                });
            var frame = this.Chromium.Browser.GetFrame(GetString(534));
            if (frame == null)
            {
                return;
            }
            frame.ExecuteJavascript(string.Concat(GetString(5970), arg, GetString(3338)));
        }

        void js_GetTalkTypeExcelSort(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string localPath;
            if (e.Arguments.Length > 0)
            {
                localPath = e.Arguments[0].ToString();
            }
            else
            {
                localPath = "";
            }
            // The page must send the two-group, byte-separated format, or js_GetTalkTypeExcelList
            // falls back to empty selections.
            Settings.Default.TalkTypeExcel = localPath;
            Settings.Default.Save();
            PublicClass.SaveUserConfig(PublicClass.websiteid);
        }
    }
}
