/*
 * Handlers called from page JavaScript that read and save two chat-record display settings. Each
 * getter merges the known chat kinds from PublicClass.chatkinds (entries of the form key,name
 * separated by '|') with the keys selected in the user settings. It then passes a small JSON
 * object to CallBackResult in the "main" frame. Each editor saves its first script argument as the
 * raw setting string and then calls PublicClass.ReloadConfig. A later getter therefore reads back
 * the same string format the page supplied.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Linq;
using Chromium.WebBrowser.Event;
using Chromium.Remote.Event;
using Net.HtmlUI;
using Chromium.Remote;
using LRAnalysis.Code;

namespace LRAnalysis
{
    public class frmPriteTra : HtmlUIForm
    {
        #region 获取聊天记录客服对话类型
        /// <summary>
        /// Builds the kind list with a selection flag. For example, with chatkinds "1,Text|2,Voice"
        /// and ChatTalkType "2|", the page receives {"kind":"1,Text,0|2,Voice,1"}.
        /// </summary>
        private void GetChatTalkType(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            //获取客服聊天记录对话类型
            var returnVal = new Dictionary<int, string>();
            var talks = new List<int>();
            if (!string.IsNullOrEmpty(Properties.Settings.Default.ChatTalkType))
            {
                // RemoveEmptyEntries ignores a trailing or doubled '|' in the saved selection.
                string[] sourece = Properties.Settings.Default.ChatTalkType.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (sourece.Length > 0)
                {
                    foreach (string xx in sourece)
                    {
                        int key = 0;
                        // An entry that is not a number leaves key at 0, so 0 is added and marks
                        // any kind whose key is 0.
                        int.TryParse(xx, out key);
                        talks.Add(key);
                    }
                }
            }
            // When chatkinds is empty, the kind string sent to the page is empty whatever is
            // selected.
            if (PublicClass.chatkinds.Length > 0)
            {
                string[] config = PublicClass.chatkinds.Split('|');
                if (config.Length > 0)
                {
                    foreach (string item in config)
                    {
                        // Entries with fewer than two comma-separated parts are skipped. Any parts
                        // after the name are ignored.
                        string[] temp = item.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (temp.Length >= 2)
                        {
                            int key = 0;
                            int.TryParse(temp[0], out key);
                            string tname = temp[1].Trim();
                            // When a key repeats, the first name wins, because Add would throw on
                            // a duplicate key.
                            if (!returnVal.ContainsKey(key))
                            {
                                returnVal.Add(key, tname);
                            }
                        }
                    }
                }
            }
            // The Dictionary is enumerated as entries were added, so kinds are listed in chatkinds
            // order.
            string ch = string.Join("|", returnVal.Select(m => m.Key + "," + m.Value + "," + (talks.Contains(m.Key) ? "1" : "0")));
            string value11 = "{\"kind\":\"" + ch + "\"}";
            // With no "main" frame the result is built but dropped silently.
            if (Browser.Browser.GetFrame("main") != null)
            {
                Browser.Browser.GetFrame("main").ExecuteJavascript("CallBackResult(" + value11 + ")");
            }
        }
        #endregion

        #region 维护客服聊天记录对话类型
        private void EditChatTalkType(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string discontent = string.Empty;
            // With no arguments an empty string is saved, which the getter reads as "nothing
            // selected".
            bool Openwindows = e.Arguments.Length > 0;
            if (Openwindows)
            {
                discontent = e.Arguments[0].ToString();
            }
            else
            {
                discontent = "";
            }
            Properties.Settings.Default.ChatTalkType = discontent;
            Properties.Settings.Default.Save();
            // Runs after Save so the reloaded configuration sees the new value.
            PublicClass.ReloadConfig(LRAnalysis.Code.PublicClass.websiteid);
        }
        #endregion

        #region 获取聊天记录综合客户列
        /// <summary>
        /// Unlike GetChatTalkType, this also returns the chosen column numbers, and it uses its own
        /// setting and separators.
        /// </summary>
        private void GetIntegrateCustomerColumn(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            //获取综合客户列
            byte[] separator = new byte[1];
            // Two one-character separators are built from bytes 8 and 27. The byte-27 character
            // splits columns from kinds, and the byte-8 character separates the items within each
            // part.
            separator[0] = 8;
            string disname = Encoding.Default.GetString(separator);
            separator[0] = 27;
            string discontent = Encoding.Default.GetString(separator);
            var listnumber = new List<int>();
            var returnVal = new Dictionary<int, string>();
            var talks = new List<int>();
            if (!string.IsNullOrEmpty(Properties.Settings.Default.IntegrateCustomerColumn))
            {
                string[] config = Properties.Settings.Default.IntegrateCustomerColumn.Split(discontent.ToCharArray());
                // A saved value that does not split into exactly two parts leaves both columns and
                // kinds empty, unlike an empty setting, which selects every column.
                if (config.Length == 2)
                {
                    string[] columns = config[0].Split(disname.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string index in columns)
                    {
                        int key = 0;
                        // Only columns 1 to 10 are kept, without duplicates. For example, the
                        // items "3", "3", "12" and "1" keep 3 and 1.
                        if (int.TryParse(index, out key) && key > 0 && key < 11 && !listnumber.Contains(key))
                        {
                            listnumber.Add(key);
                        }
                    }
                    string[] kinds = config[1].Split(disname.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (kinds.Length > 0)
                    {
                        foreach (string item in kinds)
                        {
                            int key = 0;
                            // As in GetChatTalkType, a non-numeric kind item becomes key 0.
                            int.TryParse(item, out key);
                            talks.Add(key);
                        }
                    }
                }
            }
            else
            {
                // With no saved value, all ten columns are shown by default.
                listnumber.Add(1);
                listnumber.Add(2);
                listnumber.Add(3);
                listnumber.Add(4);
                listnumber.Add(5);
                listnumber.Add(6);
                listnumber.Add(7);
                listnumber.Add(8);
                listnumber.Add(9);
                listnumber.Add(10);
            }
            if (PublicClass.chatkinds.Length > 0)
            {
                string[] config = PublicClass.chatkinds.Split('|');
                if (config.Length > 0)
                {
                    foreach (string item in config)
                    {
                        string[] temp = item.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (temp.Length >= 2)
                        {
                            int key = 0;
                            int.TryParse(temp[0], out key);
                            string tname = temp[1].Trim();
                            if (!returnVal.ContainsKey(key))
                            {
                                returnVal.Add(key, tname);
                            }
                        }
                    }
                }
            }
            string ch = string.Join("|", returnVal.Select(m => m.Key + "," + m.Value + "," + (talks.Contains(m.Key) ? "1" : "0")));
            // Columns are sorted before sending, so the saved items "3" and "1" are returned as
            // "1|3".
            string ks = string.Join("|", listnumber.OrderBy(s => s).Select(m => m.ToString()));
            // The result has the form {"kind":"...","columns":"1|3"}, and the page reads both
            // strings.
            string value11 = "{\"kind\":\"" + ch + "\",\"columns\":\"" + ks + "\"}";
            if (Browser.Browser.GetFrame("main") != null)
            {
                Browser.Browser.GetFrame("main").ExecuteJavascript("CallBackResult(" + value11 + ")");
            }
        }
        #endregion

        #region 维护聊天记录综合客户列
        private void EditIntegrateCustomerColumn(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            //维护客服聊天记录列
            string discontent = string.Empty;
            bool Openwindows = e.Arguments.Length > 0;
            if (Openwindows)
            {
                discontent = e.Arguments[0].ToString();
            }
            else
            {
                discontent = "";
            }
            // The page must send the byte-27 and byte-8 separated format that
            // GetIntegrateCustomerColumn parses. Anything else reads back as no columns selected.
            Properties.Settings.Default.IntegrateCustomerColumn = discontent;
            Properties.Settings.Default.Save();
            PublicClass.ReloadConfig(LRAnalysis.Code.PublicClass.websiteid);
        }
        #endregion
    }
}
