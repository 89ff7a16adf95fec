/*
 * Serves four callbacks that the Chromium-hosted HTML page invokes to read and store chat-kind
 * filter choices. The two getters parse the "|"-separated "id,name" list in PublicClass.chatkinds
 * into a dictionary, pair each entry with saved type ids through GetChatKindItem, and send the
 * result back by running a JavaScript function in the main frame. The two setters store the page's
 * first argument unchanged in application settings, then call PublicClass.SaveUserConfig for the
 * current site. CfrGetWebings reads what CfrSetWebLinkWeb writes (TalkTypes), and CfrGetSelection
 * reads what CfrEnterKey writes (TalkTypeSelection).
 */
using Net.HtmlUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Chromium.WebBrowser;
using Chromium.Remote.Event;
using Chromium.Remote;
using Newtonsoft.Json;
using System.Data;
using Chromium;
using LRAnalysis.Code;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {


        #region Backend Communication to HTML
        /// <summary>
        /// 前端调用后端方法，获取类别列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CfrV8Handler_CfrGetWebings(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Maps kind id to display name. When an id repeats, the first name is kept.
            Dictionary<int, string> dic = new Dictionary<int, string>();
            List<int> listTalkType = new List<int>();

            if (!string.IsNullOrEmpty(Properties.Settings.Default.TalkTypes))
            {
                // A failed TryParse leaves js at 0, so "3|x|5" yields [3, 0, 5] rather than
                // dropping the bad entry.
                string[] ss = Properties.Settings.Default.TalkTypes.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                int cs = 0;
                while (cs < ss.Length)
                {
                    int js = 0;
                    int.TryParse(ss[cs], out js);
                    listTalkType.Add(js);
                    cs++;
                }
            }

            // Entries with fewer than two comma parts are skipped, and an unparsable id becomes 0.
            // For example, "1,Web|2,App|1,Dup" gives {1: Web, 2: App}.
            if (PublicClass.chatkinds.Length > 0)
            {
                string[] kinds = PublicClass.chatkinds.Split('|');
                int li = 0;
                while (li < kinds.Length)
                {
                    string[] ss2 = kinds[li].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (ss2.Length >= 2)
                    {
                        int ic = 0;
                        int.TryParse(ss2[0], out ic);
                        string vn = ss2[1].Trim();
                        if (!dic.ContainsKey(ic))
                        {
                            dic.Add(ic, vn);
                        }
                    }
                    li++;
                }
            }
            string websiteinfo = string.Join(",", dic.Select(p => GetChatKindItem(p, listTalkType)));
            // Serializing turns the joined text into a quoted, escaped JSON string literal, so the
            // page receives it as a single argument.
            string parm = JsonConvert.SerializeObject(websiteinfo);
            // If there is no main frame, nothing is sent and the page gets no reply.
            if (Browser.Browser.GetMainFrame() != null)
            {
                Browser.Browser.GetMainFrame().ExecuteJavaScript("J2C_SetWebings(" + parm + ")", null, 1);
            }
        }

        /// <summary>
        /// 前端调用后端方法，接受前端选择的类别，并保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CfrV8Handler_CfrSetWebLinkWeb(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string parm = "";
            // With no arguments an empty string is stored, which clears the saved type list.
            if (e.Arguments.Length != 0)
            {
                parm = e.Arguments[0].ToString();
            }

            Properties.Settings.Default.TalkTypes = parm;
            Properties.Settings.Default.Save();
            // Settings are saved before the per-site config is written.
            PublicClass.SaveUserConfig(PublicClass.websiteid);
        }

        /// <summary>
        /// 前端调用后端方法，获取已保存的选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CfrV8Handler_CfrGetSelection(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The stored selection holds two parts separated by ESC: kind ids, then type ids, each
            // list separated by backspace characters.
            string itemSplit = "\b";
            string partSplit = "\u001b";
            List<int> listKind = new List<int>();
            Dictionary<int, string> dic = new Dictionary<int, string>();
            List<int> listTalkType = new List<int>();

            string selection = Properties.Settings.Default.TalkTypeSelection;
            if (!string.IsNullOrEmpty(selection))
            {
                string[] parts = selection.Split(partSplit.ToCharArray());
                // Anything other than exactly two parts leaves both lists empty. Only a null or
                // empty setting falls back to kinds 1 to 10.
                if (parts.Length == 2)
                {
                    string[] ss = parts[0].Split(itemSplit.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    int cs = 0;
                    while (cs < ss.Length)
                    {
                        int js = 0;
                        // Kinds are kept only if they parse, lie from 1 to 10, and are not already
                        // present. For example, "3\b12\b3\b0" keeps only [3].
                        if (int.TryParse(ss[cs], out js) && js > 0 && js < 11 && !listKind.Contains(js))
                        {
                            listKind.Add(js);
                        }
                        cs++;
                    }

                    string[] types = parts[1].Split(itemSplit.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    int ts = 0;
                    while (ts < types.Length)
                    {
                        int tp = 0;
                        // Type ids are not range-checked, so an unparsable entry is added as 0.
                        int.TryParse(types[ts], out tp);
                        listTalkType.Add(tp);
                        ts++;
                    }
                }
            }
            else
            {
                for (int n = 1; n <= 10; n++)
                {
                    listKind.Add(n);
                }
            }

            if (PublicClass.chatkinds.Length > 0)
            {
                string[] kinds = PublicClass.chatkinds.Split('|');
                int li = 0;
                while (li < kinds.Length)
                {
                    string[] ss2 = kinds[li].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (ss2.Length >= 2)
                    {
                        int ic = 0;
                        int.TryParse(ss2[0], out ic);
                        string vn = ss2[1].Trim();
                        if (!dic.ContainsKey(ic))
                        {
                            dic.Add(ic, vn);
                        }
                    }
                    li++;
                }
            }
            string websiteinfo = string.Join(",", dic.Select(p => GetChatKindItem(p, listTalkType)));
            // Two JSON strings joined by a comma become two JavaScript arguments. The second holds
            // the kinds sorted ascending, so [7, 2] is sent as "2,7".
            string parm = JsonConvert.SerializeObject(websiteinfo) + "," + JsonConvert.SerializeObject(string.Join(",", listKind.OrderBy(p => p).Select(p => p.ToString())));
            if (Browser.Browser.GetMainFrame() != null)
            {
                Browser.Browser.GetMainFrame().ExecuteJavaScript("J2C_SetSelection(" + parm + ")", null, 1);
            }
        }

        /// <summary>
        /// 前端调用后端方法，接受前端选择，并保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CfrV8Handler_CfrEnterKey(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string parm = "";
            if (e.Arguments.Length != 0)
            {
                parm = e.Arguments[0].ToString();
            }

            // The string is stored as received. CfrGetSelection later expects it in the two-part
            // ESC/backspace form and returns empty lists when it is not.
            Properties.Settings.Default.TalkTypeSelection = parm;
            Properties.Settings.Default.Save();
            PublicClass.SaveUserConfig(PublicClass.websiteid);
        }
        #endregion
    }
}
