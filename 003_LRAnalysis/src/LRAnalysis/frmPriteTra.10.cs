/*
 * Connects the embedded Chromium page to the user settings for two column setups: chat talk types
 * and the integrated customer view. Each Get handler reads a stored selection from the user
 * settings and parses PublicClass.chatkinds into a map of ids to Base64-decoded names. It then
 * builds a script from those values and runs it in a named frame. Each Edit handler stores the
 * page's first argument as the new setting, saves the settings and then calls UpdateWebsiteColumns
 * for PublicClass.websiteid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Remoting;
using Net.HtmlUI;
using System.Net.Security;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Chromium;
using Chromium.WebBrowser;
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using LRAnalysis.Code;
namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        partial class TalkTypeSelection//聊天方式资料
        {
            /// <summary>
            /// Filled with the ids parsed from the stored talk-type setting before any pair is
            /// passed to ToColumnText.
            /// </summary>
            public List<int> listTalkType { get; set; }
        }
        partial class CustomerColumnSelection//把客户栏目排序
        {
            /// <summary>
            /// Filled with the talk-type ids from the second part of the stored customer setting.
            /// </summary>
            public List<int> listTalkType { get; set; }
        }

        #region 设置读取聊天方式栏目
        /// <summary>
        /// 获取聊天方式栏目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetChatTalkType(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            TalkTypeSelection selection = new TalkTypeSelection();
            Dictionary<int, string> dicTalkM = new Dictionary<int, string>();
            selection.listTalkType = new List<int>();
            // The stored value is a list of ids separated by '|', and empty items are dropped. An
            // item that does not parse still adds 0, so "4||x|9" gives 4, 0, 9.
            if (!string.IsNullOrEmpty(GetTalkTypeColumn(GetUserSettings())))
            {
                string[] str = GetTalkTypeColumn(GetUserSettings()).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < str.Length; i++)
                {
                    string className = str[i];
                    int result;
                    int.TryParse(className, out result);
                    selection.listTalkType.Add(result);
                }
            }

            if (PublicClass.chatkinds.Length > 0)
            {
                // Each '|' entry has the form "id,name" with the name in Base64. Entries with
                // fewer than two parts are skipped, an id that does not parse becomes 0, and a
                // repeated id keeps its first name. For "5,N1|5,N2|7", only 5 is mapped, to the
                // decoding of N1.
                string[] chatkind = PublicClass.chatkinds.Split(new char[] { '|' });
                for (int j = 0; j < chatkind.Length; j++)
                {
                    string[] oneChatk = chatkind[j].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (oneChatk.Length >= 2)
                    {
                        int kindid;
                        int.TryParse(oneChatk[0], out kindid);
                        string name = SELVAREN.Base.StringCrypt.getStringByBase64(oneChatk[1]);
                        if (!dicTalkM.ContainsKey(kindid))
                        {
                            dicTalkM.Add(kindid, name);
                        }
                    }
                }
            }

            // Each id–name pair goes through ToColumnText on the selection built above, and the
            // pieces are joined into one string that is placed inside the script.
            string result333 = string.Join(DecryptString(3692), dicTalkM.Select(pair => selection.ToColumnText(pair)));
            string script = DecryptString(6208) + result333 + DecryptString(2604);
            // If the frame is not found, no script runs. The frame is looked up a second time to
            // execute the script.
            if (this.Chromium.Browser.GetFrame(DecryptString(534)) != null)
            {
                this.Chromium.Browser.GetFrame(DecryptString(534)).ExecuteJavascript(DecryptString(7842) + script + DecryptString(3698));
            }
        }

        #endregion

        #region 保存聊天方式栏目
        /// <summary>
        /// 编辑聊天方式栏目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditChatTalkType(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string talkM = "";
            // With no argument, an empty string is stored, which clears the setting.
            if (e.Arguments.Length > 0)
            {
                talkM = e.Arguments[0].ToString();
            }
            else
            {
                talkM = "";
            }

            // The steps run in order: set the value, save the settings, and only then update the
            // website columns.
            SetTalkTypeColumn(GetUserSettings(), talkM);
            SaveUserSettings(GetUserSettings());
            UpdateWebsiteColumns(PublicClass.websiteid);
        }

        #endregion

        #region 设置读取客户整合栏目
        /// <summary>
        /// 获取客户整合栏目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetIntegrateCustomerColumn(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            CustomerColumnSelection selection = new CustomerColumnSelection();
            // The stored customer text uses two one-character separators built from bytes 8 and
            // 27. Byte 27 splits the column order from the talk-type list, and byte 8 splits the
            // items inside each part.
            byte[] separatorBytes = new byte[1];
            separatorBytes[0] = 8;
            string itemSeparator = Encoding.ASCII.GetString(separatorBytes);
            separatorBytes[0] = 27;
            string partSeparator = Encoding.ASCII.GetString(separatorBytes);
            List<int> columnOrder = new List<int>();
            Dictionary<int, string> dicChat = new Dictionary<int, string>();
            selection.listTalkType = new List<int>();
            if (!string.IsNullOrEmpty(GetCustomerColumn(GetUserSettings())))
            {
                string[] sortneed = GetCustomerColumn(GetUserSettings()).Split(partSeparator.ToCharArray());
                //自定义
                if (sortneed.Length == 2)
                {
                    string[] sortcolumn = sortneed[0].Split(itemSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string yq in sortcolumn)
                    {
                        int event_sort;
                        if (!int.TryParse(yq, out event_sort))
                        {
                            continue;
                        }
                        // Only ids from 1 to 10 count, and each is kept once. The items 3, 3, 12,
                        // x, 1 give 3, 1.
                        if (event_sort > 0 && event_sort < 11 && !columnOrder.Contains(event_sort))
                        {
                            columnOrder.Add(event_sort);
                        }
                    }

                    string[] listchat = sortneed[1].Split(itemSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string yq in listchat)
                    {
                        int skkkk;
                        // An item that does not parse is added as 0.
                        int.TryParse(yq, out skkkk);
                        selection.listTalkType.Add(skkkk);
                    }
                }
            }
            else
            {
                // When nothing is stored, the default is all ten columns, 1 through 10.
                columnOrder.Add(1);
                columnOrder.Add(2);
                columnOrder.Add(3);
                columnOrder.Add(4);
                columnOrder.Add(5);
                columnOrder.Add(6);
                columnOrder.Add(7);
                columnOrder.Add(8);
                columnOrder.Add(9);
                columnOrder.Add(10);
            }

            if (PublicClass.chatkinds.Length > 0)
            {
                string[] chatkind = PublicClass.chatkinds.Split(new char[] { '|' });
                foreach (string yq in chatkind)
                {
                    string[] yqlist = yq.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (yqlist.Length >= 2)
                    {
                        int ek;
                        int.TryParse(yqlist[0], out ek);
                        string name = SELVAREN.Base.StringCrypt.getStringByBase64(yqlist[1]);
                        if (!dicChat.ContainsKey(ek))
                        {
                            dicChat.Add(ek, name);
                        }
                    }
                }
            }

            string result = string.Join(DecryptString(3692), dicChat.Select(pair => selection.ToColumnText(pair)));
            // The script is made of the joined pairs, then the column ids sorted in ascending
            // order. A stored order of 3, 1 is therefore sent as 1, 3.
            string script = DecryptString(6208) + result + DecryptString(7872) + string.Join(DecryptString(3692), columnOrder.OrderBy(p => p).Select(p => p.ToString())) + DecryptString(2604);
            if (this.Chromium.Browser.GetFrame(DecryptString(534)) != null)
            {
                // As in the talk-type handler, the script runs only when the named frame exists.
                this.Chromium.Browser.GetFrame(DecryptString(534)).ExecuteJavascript(DecryptString(7900) + script + DecryptString(3698));
            }
        }

        #endregion

        #region 保存客户整合栏目
        /// <summary>
        /// 编辑客户整合栏目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditIntegrateCustomerColumn(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string Custom = "";
            // With no argument, an empty string is stored.
            if (e.Arguments.Length > 0)
            {
                Custom = e.Arguments[0].ToString();
            }
            else
            {
                Custom = "";
            }

            // The new value is set before the settings are saved, and the website columns are
            // updated last.
            SetCustomerColumn(GetUserSettings(), Custom);
            SaveUserSettings(GetUserSettings());
            UpdateWebsiteColumns(PublicClass.websiteid);
        }
        #endregion
    }
}
