using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LRAnalysis.Code;
using LRAnalysis.Properties;
using System.Data.SQLite;
using Newtonsoft.Json;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Chromium;
using System.Text;
using NPOI.SS.Util;
using Chromium.Remote;
using Net.HtmlUI;
using System.Web;
using Newtonsoft.Json.Linq;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
#if LRA_REPEAT // stands in frmPriteTra.10.2.cs
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetKeywordCustomerColumn(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // The saved value uses control characters as separators: byte 8 between items and byte
            // 27 between the column list and the chat-type list, so they cannot clash with commas
            // or pipes used in the strings sent to the page.
            byte[] bytes = new byte[1];
            bytes[0] = 8;
            string strItem_split = Encoding.ASCII.GetString(bytes);
            bytes[0] = 27;
            string strColumns_split = Encoding.ASCII.GetString(bytes);

            List<int> listColumnIndex = new List<int>();
            Dictionary<int, string> dictTalkType = new Dictionary<int, string>();
            List<int> listTalkType = new List<int>();

            if (!string.IsNullOrEmpty(Settings.Default.KeywordCustomerColumn))
            {
                string[] arrayColumns = Settings.Default.KeywordCustomerColumn.Split(strColumns_split.ToCharArray());
                // Anything other than exactly two sections is ignored, which leaves both lists
                // empty rather than falling back to the defaults.
                if (arrayColumns.Length == 2)
                {
                    string[] customercolumns = arrayColumns[0].Split(strItem_split.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string customercolumn in customercolumns)
                    {
                        int columnindex;
                        if (!int.TryParse(customercolumn, out columnindex))
                        {
                            continue;
                        }
                        // Only indexes 1 to 16 are kept, and duplicates are dropped, so a
                        // hand-edited or stale setting cannot select a column the page does not
                        // have.
                        if (columnindex > 0 && columnindex < 17 && !listColumnIndex.Contains(columnindex))
                        {
                            listColumnIndex.Add(columnindex);
                        }
                    }

                    string[] talktypes = arrayColumns[1].Split(strItem_split.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string talktype in talktypes)
                    {
                        int talktype_int;
                        // A token that fails to parse is still added, as 0, so chat type 0 shows
                        // as selected whenever the saved list holds a bad entry.
                        int.TryParse(talktype, out talktype_int);
                        listTalkType.Add(talktype_int);
                    }
                }
            }
            else
            {
                // With no saved value, the first ten columns (1 to 10) are shown by default and no
                // chat type is selected.
                for (int columnindex = 1; columnindex <= 10; columnindex++)
                {
                    listColumnIndex.Add(columnindex);
                }
            }

            if (PublicClass.chatkinds.Length > 0)
            {
                // The chat kinds are read as "id,name" pairs joined by '|', for example
                // "1,Web|2,App"; entries without both parts are skipped, and the first name seen
                // for an id wins.
                string[] chatkinds = PublicClass.chatkinds.Split(new char[] { '|' });
                foreach (string chatkind in chatkinds)
                {
                    string[] chatkind_items = chatkind.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (chatkind_items.Length < 2)
                    {
                        continue;
                    }

                    int talktype_int;
                    int.TryParse(chatkind_items[0], out talktype_int);
                    string talktype_name = chatkind_items[1].Trim();
                    if (!dictTalkType.ContainsKey(talktype_int))
                    {
                        dictTalkType.Add(talktype_int, talktype_name);
                    }
                }
            }

            // Each chat type is sent as "id,name,flag", where the flag is 1 if the type was saved
            // as selected, for example "1,Web,1|2,App,0".
            string strTalkTypes = string.Join("|", dictTalkType.Select(talktype => talktype.Key + "," + talktype.Value + "," + (listTalkType.Contains(talktype.Key) ? "1" : "0")));
            string strColumnIndex = string.Join("|", listColumnIndex.OrderBy(p => p).Select(p => p.ToString()));
            // The values are placed inside single quotes in script text, so a quote in a chat kind
            // name would break the call.
            string parameters = "'" + strTalkTypes + "','" + strColumnIndex + "'";

            // The page may not have loaded its main frame yet; in that case the column setup is
            // skipped rather than throwing.
            if (Browser.Browser.GetFrame("main") == null)
            {
                return;
            }
            Browser.Browser.GetFrame("main").ExecuteJavascript("initKeywordCustomerColumn(" + parameters + ");");
        }
#endif

#if LRA_REPEAT // stands in frmPriteTra.10.2.cs
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EditKeywordCustomerColumn(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string text = "";
            if (e.Arguments.Length > 0)
            {
                text = e.Arguments[0].ToString();
            }

            // The page's text is stored exactly as sent, so it must use the same separators that
            // GetKeywordCustomerColumn parses. A call with no arguments clears the setting, which
            // brings back the defaults.
            Settings.Default.KeywordCustomerColumn = text;
            Settings.Default.Save();
            // The site configuration is rewritten after every save so that it stays in step with
            // the user settings.
            PublicClass.SaveUserConfig(PublicClass.websiteid);
        }
#endif

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetBaiduQualityShowColumn(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Insertion order sets the column order on the page, because the string built below
            // follows this dictionary.
            Dictionary<string, string> dictColumnIndex = new Dictionary<string, string>();
            dictColumnIndex.Add("onlinetotalnumber", "总接待量");
            dictColumnIndex.Add("effecttotalnumber", "有效接待量");
            dictColumnIndex.Add("validtotalnumber", "质检接待量");
            dictColumnIndex.Add("satisfactionrate", "满意度");
            dictColumnIndex.Add("averagereceptionistquality", "平均接待质量分");
            dictColumnIndex.Add("thecustomerservicemessage", "客服消息数");
            dictColumnIndex.Add("averagereplytime", "平均回复时长（秒）");
            dictColumnIndex.Add("averagemessagewaittime", "平均排队时长（秒）");
            dictColumnIndex.Add("averageonlineduration", "最高咨询时长（秒）");
            dictColumnIndex.Add("firstresponsetimeout", "30秒响应率");
            dictColumnIndex.Add("submittedtheorderofthenumber", "提交订单数");
            dictColumnIndex.Add("orderingcustomerpriceofpurchases", "成交金额");
            dictColumnIndex.Add("liveinvitationnumber", "活动邀请数");

            List<string> listQualityShowColumns = new List<string>();

            if (!string.IsNullOrEmpty(Settings.Default.BaiduQualityShowColumn))
            {
                string[] qualityshowcolumns = Settings.Default.BaiduQualityShowColumn.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string qualityshowcolumn in qualityshowcolumns)
                {
                    listQualityShowColumns.Add(qualityshowcolumn);
                }
            }

            // A setting that is empty, or holds only separators, shows every metric, so the user
            // never gets an empty table.
            if (listQualityShowColumns.Count == 0)
            {
                foreach (KeyValuePair<string, string> columnindex in dictColumnIndex)
                {
                    listQualityShowColumns.Add(columnindex.Key);
                }
            }

            // Saved keys that are no longer in the dictionary are ignored, because only the known
            // keys are sent.
            string strColumns = string.Join("|", dictColumnIndex.Select(column => column.Key + "," + column.Value + "," + (listQualityShowColumns.Contains(column.Key) ? "1" : "0")));
            string parameters = "'" + strColumns + "'";

            if (Browser.Browser.GetFrame("main") == null)
            {
                return;
            }
            Browser.Browser.GetFrame("main").ExecuteJavascript("initBaiduQualityShowColumn(" + parameters + ");");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EditBaiduQualityShowColumn(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string text = "";
            if (e.Arguments.Length > 0)
            {
                text = e.Arguments[0].ToString();
            }

            Settings.Default.BaiduQualityShowColumn = text;
            Settings.Default.Save();
            PublicClass.SaveUserConfig(PublicClass.websiteid);
        }

#if LRA_REPEAT // stands in frmPriteTra.10.2.cs
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FinishSyncLRData()
        {
            // The flag is cleared before the page is told, so anything the page does next sees
            // that the sync has ended.
            m_bIsSyncLRData = false;
            ExecuteJavascript("finishSyncLRData();");
        }
#endif

#if LRA_REPEAT // stands in frmPriteTra.10.2.cs
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshProgressBar(int nFileCount, int nDownloadFileCount, string strDate)
        {
            double dProgress = 0d;
            if (nFileCount > 0 && nDownloadFileCount > 0)
            {
                // For example, 3 of 8 files gives 37.5, which is sent as "37.50"; the cap below
                // covers a download count larger than the file count.
                dProgress = Convert.ToDouble(nDownloadFileCount) / nFileCount * 100d;
            }
            if (dProgress > 100d)
            {
                dProgress = 100d;
            }

            string strProgress = dProgress > 0d ? dProgress.ToString("0.00") : "0";
            // The message is laid out as date, then downloaded count, then total, for example
            // "2020-01-01：3/8".
            string strFormat = "{2}：{1}/{0}";
            string strMessage = string.Format(strFormat, nFileCount.ToString(), nDownloadFileCount.ToString(), strDate);

            ExecuteJavascript("refreshProgressBar('" + strProgress + "','" + strMessage + "');");
        }
#endif
    }
}
