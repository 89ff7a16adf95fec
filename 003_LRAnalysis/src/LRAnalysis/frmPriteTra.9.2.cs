/*
 * Exchanges two per-site settings with the page loaded in the "contentFrame" frame: the selected
 * chat session kinds, and the selection and order of columns for transferred-service customers.
 * Each Get handler reads the stored setting, merges it with the site's known kinds in
 * PublicClass.chatkinds, builds JSON-like text, and calls a script function in the frame. Each
 * Edit handler stores the string the script passed back, then saves the settings and the user
 * config for the current site. Each Get method reads the same format its matching Edit method
 * stores, so the page must send back that format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Chromium.Remote;
using Chromium.Remote.Event;
using LRAnalysis.Code;
using LRAnalysis.Properties;
using Net.HtmlUI;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        #region 获取会话类型设置
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetChatTalkType(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Holds the saved kind ids; an entry that does not parse as an int is added as 0.
            var r = new { listTalkType = new List<int>() };
            Dictionary<int, string> dic_tk = new Dictionary<int, string>();

            if (!string.IsNullOrEmpty(Settings.Default.ChatTalkType))
            {
                string[] savedKinds = Settings.Default.ChatTalkType.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string savedKind in savedKinds)
                {
                    int kind;
                    int.TryParse(savedKind, out kind);
                    r.listTalkType.Add(kind);
                }
            }

            // PublicClass.chatkinds is parsed as "id,name|id,name"; an entry with fewer than two
            // comma parts is skipped, and for a repeated id the first name wins.
            if (PublicClass.chatkinds.Count() > 0)            //站点的会话类型已存在
            {
                string[] chatkindsArray = PublicClass.chatkinds.Split('|');
                foreach (string chatkind in chatkindsArray)
                {
                    string[] checkbox = chatkind.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (checkbox.Length < 2) continue;
                    int kind;
                    int.TryParse(checkbox[0], out kind);
                    string kindName = checkbox[1].Trim();
                    if (!dic_tk.ContainsKey(kind))
                    {
                        dic_tk.Add(kind, kindName);
                    }
                }
            }

            // Each kind becomes {"id":..,"name":..,"checked":..}; checked is true when its id was
            // in the saved list, so saved ids the site no longer has are dropped.
            string talkKindStr = String.Join(",", dic_tk.Select(p => string.Format("{{\"id\":{0},\"name\":\"{1}\",\"checked\":{2}}}", p.Key, EncodeJsString(p.Value), r.listTalkType.Contains(p.Key) ? "true" : "false")));
            string talkKindList = "[" + talkKindStr + "]";

            var frame = this.Chromium.Browser.GetFrame("contentFrame");
            // When the frame is absent the list is built but never sent.
            if (frame == null)
            {
                return;
            }
            frame.ExecuteJavascript("setChatTalkType(" + talkKindList + ");");
        }

        #endregion

        private static string EncodeJsString(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '"' || c == '\\' || c == '\'' || c == '<' || c == '>' || c == '&' || c < 0x20 || c == '\u2028' || c == '\u2029')
                    sb.AppendFormat("\\u{0:x4}", (int)c);
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        #region 保存会话类型配置
        /// <summary>
        /// 保存会话类型配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditChatTalkType(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string str = "";
            if (e.Arguments.Length > 0)
            {
                str = e.Arguments[0].ToString();
            }

            // Stores the page's raw string unchecked; a missing argument stores an empty string,
            // which GetChatTalkType reads as no kinds selected.
            Settings.Default.ChatTalkType = str;
            Settings.Default.Save();
            // Called after Settings.Default.Save so the site-specific config gets the updated
            // value.
            PublicClass.SaveUserConfig(PublicClass.websiteid);
        }
        #endregion

        #region 获取转服务列顺序设置
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetIntegrateCustomerColumn(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Two single-character separators are built from byte values 8 and 27: the first
            // splits items, the second splits the stored value into two parts.
            byte[] t = new byte[1];
            t[0] = 8;
            string itemSeparator = Encoding.UTF8.GetString(t);
            t[0] = 27;
            string partSeparator = Encoding.UTF8.GetString(t);

            List<int> name = new List<int>();
            Dictionary<int, string> dic_tk = new Dictionary<int, string>();
            var r = new { listTalkType = new List<int>() };

            if (!string.IsNullOrEmpty(Settings.Default.IntegrateCustomerColumn))
            {
                string[] arrayStr = Settings.Default.IntegrateCustomerColumn.Split(partSeparator.ToCharArray());
                // A non-empty value that does not split into exactly two parts leaves both lists
                // empty; only an empty setting yields the default selection.
                if (arrayStr.Length == 2)
                {
                    string[] selectedKinds = arrayStr[0].Split(itemSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string selectedKind in selectedKinds)
                    {
                        int kind;
                        if (!int.TryParse(selectedKind, out kind)) continue;
                        // Only ids 1 through 10 are kept, each once; the else branch selects all
                        // ten by default.
                        if (kind > 0 && kind < 11 && !name.Contains(kind))
                        {
                            name.Add(kind);
                        }
                    }

                    // The second part keeps the column order; an id's position in this list
                    // becomes its index.
                    string[] aarray = arrayStr[1].Split(itemSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string column in aarray)
                    {
                        int columnKind;
                        int.TryParse(column, out columnKind);
                        r.listTalkType.Add(columnKind);
                    }
                }
            }
            else
            {
                name.Add(1);
                name.Add(2);
                name.Add(3);
                name.Add(4);
                name.Add(5);
                name.Add(6);
                name.Add(7);
                name.Add(8);
                name.Add(9);
                name.Add(10);
            }

            if (PublicClass.chatkinds.Count() > 0)                            //站点的会话类型已存在,循环添加数值
            {
                string[] chatkindsArray = PublicClass.chatkinds.Split('|');
                foreach (string chatkind in chatkindsArray)
                {
                    string[] checkbox = chatkind.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (checkbox.Length < 2) continue;
                    int kind;
                    int.TryParse(checkbox[0], out kind);
                    string kindName = checkbox[1].Trim();
                    if (!dic_tk.ContainsKey(kind))
                    {
                        dic_tk.Add(kind, kindName);
                    }
                }
            }

            // Index is the kind's position in the saved order, or -1 when absent; for a second
            // part of "5", then "2", kind 5 gets 0, kind 2 gets 1, others -1.
            string columnStr = String.Join(",", dic_tk.Select(p => string.Format("{{\"id\":{0},\"name\":\"{1}\",\"index\":{2}}}", p.Key, EncodeJsString(p.Value), r.listTalkType.IndexOf(p.Key))));
            // Produces two comma-separated arrays, so the script function receives the columns as
            // its first argument and the sorted selected ids as its second, e.g. [..],[1,3].
            string out_json = "[" + columnStr + "],[" + String.Join(",", name.OrderBy(p => p).Select(p => p.ToString())) + "]";

            var frame = this.Chromium.Browser.GetFrame("contentFrame");
            if (frame == null)
            {
                return;
            }
            frame.ExecuteJavascript("setIntegrateCustomerColumn(" + out_json + ");");
        }
        #endregion

        #region 保存转服务列顺序
        /// <summary>
        /// 保存转服务列顺序设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditIntegrateCustomerColumn(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string str = "";
            if (e.Arguments.Length > 0)
            {
                str = e.Arguments[0].ToString();
            }

            // The page must send the two-part, separator-joined format that
            // GetIntegrateCustomerColumn parses; anything else reads back as an empty selection.
            Settings.Default.IntegrateCustomerColumn = str;
            Settings.Default.Save();
            PublicClass.SaveUserConfig(PublicClass.websiteid);
        }
        #endregion
    }
}
