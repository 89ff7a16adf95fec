/*
 * Answers JavaScript callbacks from the embedded Chromium page that let the user pick which chat
 * kinds and numbered talk types to show. The two loaders read saved user settings and the global
 * PublicClass.chatkinds list, build pipe-joined strings, escape them as single-quoted script
 * literals and call addtalkingitem or loadtalkingitem in the "main" frame. The two savers store
 * the page's first argument in TalkingIds or TalkingFilter, persist the settings, then call
 * SaveUserConfig for the current website id. Loaders and savers share only those two settings and
 * PublicClass.chatkinds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Chromium.WebBrowser;
using Chromium.Remote.Event;
using Chromium;
using Chromium.Remote;
using LRAnalysis.Code;
using Net.HtmlUI;


namespace LRAnalysis
{
    /// <summary>
    /// CEF网页控件窗体
    /// </summary>
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// 绑定一个用数组做为参数的C#事件到JS变量上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DTALToScriptFuncWithArray(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // listTalkType collects the chat kind ids marked as checked in the saved filter, and
            // lintType collects the selected talk types.
            List<int> listTalkType = new List<int>();
            // Each separator is one control character, code 8 between items and code 27 between
            // the filter's two parts, so they cannot clash with digits.
            byte[] separator = new byte[1];
            separator[0] = 8;
            string itemSeparator = Encoding.UTF8.GetString(separator);
            separator[0] = 27;
            string partSeparator = Encoding.UTF8.GetString(separator);

            List<int> lintType = new List<int>();
            Dictionary<int, string> dicTalkingInfo = new Dictionary<int, string>();

            string[] strArray;
            // Filter layout is "types<27>kinds", with items joined by code 8, so "1<8>3<27>5<8>7"
            // gives types {1,3} and kinds {5,7}; any other part count leaves both lists empty.
            if (!string.IsNullOrEmpty(Properties.Settings.Default.TalkingFilter))
            {
                strArray = Properties.Settings.Default.TalkingFilter.Split(partSeparator.ToCharArray());
                if (strArray.Length == 2)
                {
                    string[] types = strArray[0].Split(itemSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string t in types)
                    {
                        int intType;
                        if (!int.TryParse(t, out intType)) continue;
                        // Only types 1 to 10 are kept, each once; text that is not a number is
                        // skipped.
                        if (intType > 0 && intType < 11 && !lintType.Contains(intType))
                        {
                            lintType.Add(intType);
                        }
                    }

                    string[] chatkinds = strArray[1].Split(itemSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (chatkinds.Length > 0)
                    {
                        foreach (string p in chatkinds)
                        {
                            int iTalkType;
                            // An entry that fails to parse still adds 0, because TryParse sets its
                            // output to 0 on failure.
                            int.TryParse(p, out iTalkType);
                            listTalkType.Add(iTalkType);
                        }
                    }
                }
            }
            else
            {
                // With no saved filter, all ten types start selected and no chat kind is checked.
                lintType.Add(1);
                lintType.Add(2);
                lintType.Add(3);
                lintType.Add(4);
                lintType.Add(5);
                lintType.Add(6);
                lintType.Add(7);
                lintType.Add(8);
                lintType.Add(9);
                lintType.Add(10);
            }

            // chatkinds holds "id,name" pairs joined by '|'; pairs with fewer than two non-empty
            // fields are skipped, names go through DecodeTalkName, and the first pair for an id
            // wins.
            if (PublicClass.chatkinds.Length > 0)
            {
                string[] strData = PublicClass.chatkinds.Split(new char[] { '|' });
                if (strData.Length > 0)
                {
                    foreach (var s in strData)
                    {
                        string[] sData = s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        bool flag = sData.Length >= 2;
                        if (flag)
                        {
                            int id;
                            int.TryParse(sData[0], out id);
                            string mesType = DecodeTalkName(sData[1]);
                            if (!dicTalkingInfo.ContainsKey(id))
                            {
                                dicTalkingInfo.Add(id, mesType);
                            }
                        }
                    }
                }
            }

            // Each entry becomes "id,name,True" or "id,name,False", so id 5 named A that is in the
            // filter gives "5,A,True".
            string aa = string.Join("|",
                dicTalkingInfo.Select(c => c.Key + "," + c.Value + "," + listTalkType.Contains(c.Key)));
            // Types are sent in ascending order, so the list {3,1} becomes "1|3".
            string strType = string.Join("|", lintType.OrderBy(c => c).Select(c => c.ToString()));

            // If the page has no frame named "main", nothing is sent to it.
            CfrFrame frame = Chromium.Browser.GetFrame("main");
            if (frame == null) return;
            frame.ExecuteJavascript("addtalkingitem('" + EscapeTalkingScriptText(aa) + "','" + EscapeTalkingScriptText(strType) + "');");
        }

        private static string EscapeTalkingScriptText(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\'': sb.Append("\\'"); break;
                    case '"': sb.Append("\\\""); break;
                    default:
                        if (ch < 0x20 || ch == '\u2028' || ch == '\u2029' || ch == '<' || ch == '>' || ch == '&')
                            sb.Append("\\u").Append(((int)ch).ToString("x4"));
                        else
                            sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds the same chat kind list as the filter loader, but takes the checked ids from the
        /// '|' separated TalkingIds setting and sends no type list.
        /// </summary>
        void DTALToScriptFuncWithArray_GetTalking(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            List<int> listTalkType = new List<int>();
            Dictionary<int, string> dicTalkingInfo = new Dictionary<int, string>();

            if (!string.IsNullOrEmpty(Properties.Settings.Default.TalkingIds))
            {
                string[] strArray = Properties.Settings.Default.TalkingIds.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (strArray.Length > 0)
                {
                    foreach (string p in strArray)
                    {
                        int iTalkType;
                        int.TryParse(p, out iTalkType);
                        listTalkType.Add(iTalkType);
                    }
                }
            }

            if (PublicClass.chatkinds.Length > 0)
            {
                string[] strData = PublicClass.chatkinds.Split(new char[] { '|' });
                if (strData.Length > 0)
                {
                    foreach (var s in strData)
                    {
                        string[] sData = s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        bool flag = sData.Length >= 2;
                        if (flag)
                        {
                            int id;
                            int.TryParse(sData[0], out id);
                            string mesType = DecodeTalkName(sData[1]);
                            if (!dicTalkingInfo.ContainsKey(id))
                            {
                                dicTalkingInfo.Add(id, mesType);
                            }
                        }
                    }
                }
            }

            string aa = string.Join("|",
                dicTalkingInfo.Select(c => c.Key + "," + c.Value + "," + listTalkType.Contains(c.Key)));
            string script = "'" + EscapeTalkingScriptText(aa) + "'";

            CfrFrame frame = Chromium.Browser.GetFrame("main");
            if (frame == null) return;
            frame.ExecuteJavascript("loadtalkingitem(" + script + ");");
        }

        /// <summary>
        /// Stores the first argument from the page, or an empty string when none is passed, then
        /// saves the settings before the per-website config is written.
        /// </summary>
        void DTALToScriptFuncWithArray_SaveTalking(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string talkingIds = "";
            bool fl = e.Arguments.Length != 0;
            if (fl)
                talkingIds = e.Arguments[0].ToString();
            Properties.Settings.Default.TalkingIds = talkingIds;
            Properties.Settings.Default.Save();
            PublicClass.SaveUserConfig(PublicClass.websiteid);
        }

        /// <summary>
        /// The stored string is later split by DTALToScriptFuncWithArray, so the page must send it
        /// in the two-part layout that method parses.
        /// </summary>
        void DTALToScriptFuncWithArray_SaveFilter(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string strFilter = "";
            bool cc = e.Arguments.Length != 0;
            if (cc)
                strFilter = e.Arguments[0].ToString();
            Properties.Settings.Default.TalkingFilter = strFilter;
            Properties.Settings.Default.Save();
            PublicClass.SaveUserConfig(PublicClass.websiteid);
        }

    }
}
