/*
 * Connects the embedded browser page to saved report settings for two column and filter dialogs,
 * and to the log-sync progress display. Each Get handler reads a setting from
 * PublicClass.ReportSetting, builds JSON-like array literals, and calls a named function in the
 * page's main frame. Each Edit handler stores the page's first argument verbatim, saves the
 * settings, then reloads the log view through LoadLogFile for PublicClass.websiteid.
 * FinishSyncLRData clears m_bIsSyncLRData and tells the page the sync ended, while
 * RefreshProgressBar turns file counts into a percentage and a status message for the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Net.HtmlUI;
using System.Data;
using System.Data.SQLite;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Chromium.Remote;
using Chromium.Remote.Event;
using C1.C1Zip;
using System.Media;
using Chromium.WebBrowser;
using Chromium;
using NPOI.HSSF.UserModel;
using LRAnalysis.Code;
using Newtonsoft.Json.Linq;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        //获得设置的数据筛选
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetKeywordCustomerColumn(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The 0x8 character separates ids within a group, and 0x1B (trimChar3) separates the
            // customer group from the talk-type group.
            char[] trimChar = new char[1];
            trimChar[0] = (char)0x8;
            char[] trimChar3 = new char[1];
            trimChar3[0] = (char)0x1B;

            List<int> listTalkType = new List<int>();
            List<int> listCustomer = new List<int>();
            Dictionary<int, String> listCustomerHas = new Dictionary<int, string>();

            // The stored format is customer ids, then 0x1B, then talk-type ids, with each group
            // joined by 0x8; for example, ids 3,5,3 followed by 2,7 yield listCustomer [3,5] and
            // listTalkType [2,7].
            string strResult = PublicClass.ReportSetting.KeywordCustomerColumn;
            if (!string.IsNullOrEmpty(strResult))
            {
                String[] SearchtypeStr = strResult.Split(trimChar3);
                // A non-empty value that does not split into exactly two groups leaves both lists
                // empty, whereas an empty setting gets the defaults below.
                if (SearchtypeStr.Length == 2)
                {
                    String[] arrCustomer = SearchtypeStr[0].Split(trimChar, StringSplitOptions.RemoveEmptyEntries);
                    foreach (String customerstr in arrCustomer)
                    {
                        int customerid;
                        if (!int.TryParse(customerstr, out customerid)) continue;
                        // Only ids 1 to 16 are kept, and duplicates are dropped, so each id
                        // appears once.
                        if (customerid > 0 && customerid < 17 && !listCustomer.Contains(customerid))
                        {
                            listCustomer.Add(customerid);
                        }
                    }

                    String[] arraysearchtype = SearchtypeStr[1].Split(trimChar, StringSplitOptions.RemoveEmptyEntries);
                    foreach (String talktype in arraysearchtype)
                    {
                        int talktypeid;
                        // A talk-type entry that fails to parse is still added, as 0, and
                        // duplicates are kept here.
                        int.TryParse(talktype, out talktypeid);
                        listTalkType.Add(talktypeid);
                    }
                }
            }
            else
            {
                // With no saved setting, customers 1 through 10 are preselected and no talk type
                // is checked.
                for (int customerid = 1; customerid <= 10; customerid++)
                {
                    listCustomer.Add(customerid);
                }
            }

            if (PublicClass.chatkinds.Length > 0)
            {
                // chatkinds is a '|'-separated list of "id,name" pairs; entries with fewer than
                // two parts are skipped, and the first name seen for an id is kept.
                String[] chatkinds = PublicClass.chatkinds.Split(new char[] { '|' });
                foreach (String SearchItem in chatkinds)
                {
                    String[] strItem = SearchItem.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (strItem.Length < 2) continue;

                    int talkid;
                    int.TryParse(strItem[0], out talkid);
                    string value = strItem[1].Trim();
                    if (!listCustomerHas.ContainsKey(talkid))
                    {
                        listCustomerHas.Add(talkid, value);
                    }
                }
            }

            // Each known talk type becomes an object that is checked when its id was saved, so
            // saved ids that have no chatkinds entry are not sent to the page.
            string strChatKinds = String.Join(",", listCustomerHas.Select(p => "{\"id\":" + p.Key + ",\"name\":\"" + p.Value + "\",\"checked\":" + (listTalkType.Contains(p.Key) ? "true" : "false") + "}"));
            // The result is two array literals that the page receives as two arguments, e.g.
            // KeywordCustomerColumnData([{...}],[3,5]), with customer ids sorted ascending.
            strResult = "[" + strChatKinds + "],[" + String.Join(",", listCustomer.OrderBy(p => p).Select(p => p.ToString())) + "]";

            // If the browser control is not attached yet, the data is built but nothing is sent.
            if (HtmlPanel.MainFrame.GetProperty("webbrowser") == null) return;

            string JsFunction = "KeywordCustomerColumnData(" + strResult + ")";
            (((BrowserControl)(HtmlPanel.MainFrame.GetProperty("webbrowser")))).GetBrowser().GetMainFrame().ExecuteJavaScript(JsFunction, "", 0);
        }

        //条件筛选页面中编辑“关键词”字段
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditKeywordCustomerColumn(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string stContent;
            // When the page passes no argument, the setting is cleared to an empty string, which
            // the getter treats as "use defaults".
            if (e.Arguments.Length > 0)
            {
                stContent = e.Arguments[0].ToString();
            }
            else
            {
                stContent = "";
            }
            PublicClass.ReportSetting.KeywordCustomerColumn = stContent;
            PublicClass.ReportSetting.Save();

            // The log view is reloaded so the new filter takes effect right after it is saved.
            LoadLogFile(PublicClass.websiteid);
        }

        //获得质量分显示列
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetBaiduQualityShowColumn(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Keys are the column identifiers stored in the setting, values are the labels shown
            // on the page, and this insertion order sets the order in which they are displayed.
            Dictionary<string, String> listResult = new Dictionary<string, string>();
            listResult.Add("BaiduQualityShow_Creativity_Label", "创造力过高");
            listResult.Add("BaiduQualityShow_Reasonable_Label", "着陆页不相关");
            listResult.Add("BaiduQualityShow_Fluency_Label", "着陆页产品与消费者需求不相关");
            listResult.Add("BaiduQualityShow_Experience_Label", "着陆页用户体验差");
            listResult.Add("BaiduQualityShow_Brandshow_Label", "推广方式单一");
            listResult.Add("BaiduQualityShow_History_Label", "账户行为");
            listResult.Add("BaiduQualityShow_Matchdegree_Label", "创意吸引力差");
            listResult.Add("BaiduQualityShow_Charge_Label", "创意排队等级过低");
            listResult.Add("BaiduQualityShow_Keyword_Label", "关键词");
            listResult.Add("BaiduQualityShow_Quality_Label", "质量度");
            listResult.Add("BaiduQualityShow_Ctr_Label", "点击率");
            listResult.Add("BaiduQualityShow_Relevance_Label", "相关性");
            listResult.Add("BaiduQualityShow_Landing_Label", "着陆页体验");

            List<String> listShowColumn = new List<String>();
            string strShowColumn = PublicClass.ReportSetting.BaiduQualityShowColumn;
            if (!string.IsNullOrEmpty(strShowColumn))
            {
                // The saved value is a '|'-separated list of column keys; keys that are not in
                // listResult are collected but never produce an entry.
                string[] strItem = strShowColumn.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strItem.Length; i++)
                {
                    String USERDEFINE = strItem[i];

                    listShowColumn.Add(USERDEFINE);
                }
            }
            // An empty or missing setting means every column is checked.
            if (listShowColumn.Count == 0)
            {
                foreach (KeyValuePair<string, string> item in listResult)
                {
                    listShowColumn.Add(item.Key);
                }
            }

            string result = String.Join(",", listResult.Select(p => "{\"key\":\"" + p.Key + "\",\"name\":\"" + p.Value + "\",\"checked\":" + (listShowColumn.Contains(p.Key) ? "true" : "false") + "}"));
            result = "[" + result + "]";

            if (HtmlPanel.MainFrame.GetProperty("webbrowser") == null) return;

            string JsFunction = "BaiduQualityShowColumnData(" + result + ")";
            (((BrowserControl)(HtmlPanel.MainFrame.GetProperty("webbrowser")))).GetBrowser().GetMainFrame().ExecuteJavaScript(JsFunction, "", 0);
        }

        //保存质量分显示列
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditBaiduQualityShowColumn(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string stContent;
            if (e.Arguments.Length > 0)
            {
                stContent = e.Arguments[0].ToString();
            }
            else
            {
                stContent = "";
            }
            // The value is stored verbatim, so the page must send keys joined by '|' as the getter
            // expects.
            PublicClass.ReportSetting.BaiduQualityShowColumn = stContent;
            PublicClass.ReportSetting.Save();

            LoadLogFile(PublicClass.websiteid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FinishSyncLRData()
        {
            // The in-progress flag is cleared before the page is notified through syncFinish.
            m_bIsSyncLRData = false;
            this.ExecuteScript(@"syncFinish();");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshProgressBar(int nFileCount, int nDownloadFileCount, String strDate)
        {
            double nProgress = 0;
            // A zero total or zero downloaded count leaves progress at 0 and avoids dividing by
            // zero; for example, 3 of 8 files gives 37.5, which is sent as "37.50".
            if (nFileCount > 0 && nDownloadFileCount > 0)
            {
                nProgress = (double)nDownloadFileCount / (double)nFileCount * 100;
            }

            // The value is clamped so that a downloaded count above the total still shows 100.
            if (nProgress > 100)
                nProgress = 100;

            string strProgress = nProgress > 0 ? nProgress.ToString("f2") : "0";
            string strMessage = String.Format("同步文件：文件数为【{0}个】，已同步【{1}个】，正在同步聊天记录【{2}】...", nFileCount.ToString(), nDownloadFileCount.ToString(), strDate);
            // The percentage is passed as a bare numeric argument and the message as a
            // single-quoted string argument to refreshProgressBar.
            this.ExecuteScript(@"refreshProgressBar(" + strProgress + @",'" + strMessage + @"');");
        }
    }
}
