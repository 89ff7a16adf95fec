using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Web;

using Net.HtmlUI;
using Chromium;
using Chromium.WebBrowser;
using Chromium.Event;
using Chromium.Remote.Event;
using Chromium.Remote;

using LRAnalysis.Code;
using COPYDATASTRUCT = LRAnalysis.ImportFromDLL.COPYDATASTRUCT;
using System.Data.SQLite;
using System.Security.Cryptography;


namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        private void GetLastQueryParam(object e, CfrV8HandlerExecuteEventArgs f)
        {
            List<int> listTalkType = new List<int>();
            byte[] by = new byte[1];
            by[0] = 8;
            // Separator between items of the saved query, built from byte 8 so the value matches
            // the stored settings string.
            string s_bs = System.Text.Encoding.GetEncoding("WINDOWS-1252").GetString(by);
            by[0] = 27;
            // Separator between the two halves of the saved query, built from byte 27.
            string s_ask = System.Text.Encoding.GetEncoding("WINDOWS-1252").GetString(by);
            List<int> listLRConfig = new List<int>();
            Dictionary<int, string> dicChatKind = new Dictionary<int, string>();
            string sLastQuery = Properties.Settings.Default.LastQueryParam;
            if (!string.IsNullOrEmpty(sLastQuery))
            {
                //上次查询条件：映射统计标识与会话类型以ESC分隔，各项以退格分隔
                string[] stemp = sLastQuery.Split(s_ask.ToCharArray());
                // Only a value with exactly two halves is read. Anything else leaves both lists
                // empty, so no defaults are used either.
                if (stemp.Length == 2)
                {
                    foreach (string sl in stemp[0].Split(s_bs.ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                    {
                        int i = 0;
                        if (!int.TryParse(sl, out i))
                            continue;
                        // Mapping flags outside 1..16 and duplicates are dropped. Unparsable items
                        // are skipped.
                        if (i > 0 && i < 17 && !listLRConfig.Contains(i))
                            listLRConfig.Add(i);
                    }
                    string[] seaP = stemp[1].Split(s_bs.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string sp in seaP)
                    {
                        int i = 0;
                        // A talk type that fails to parse is still added, as 0.
                        int.TryParse(sp, out i);
                        listTalkType.Add(i);
                    }
                }
            }
            else
            {
                // With no saved query, mapping flags 1 to 10 are selected by default.
                for (int i = 1; i <= 10; i++)
                    listLRConfig.Add(i);
            }
            if (PublicClass.chatkinds != "")
                foreach (string sKind in PublicClass.chatkinds.Split('|'))
                {
                    string[] sItem = sKind.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (sItem.Length < 2)
                        continue;
                    int iKind = 0;
                    // A kind id that fails to parse becomes 0. Only the first name seen for each
                    // id is kept.
                    int.TryParse(sItem[0], out iKind);
                    string sName = sItem[1].Trim();
                    if (!dicChatKind.ContainsKey(iKind))
                        dicChatKind.Add(iKind, sName);
                }
            string sQueryItem = string.Join(",", dicChatKind.Select(p => p.Key + ":" + p.Value + ":" + (listTalkType.Contains(p.Key) ? "1" : "0")));
            // Parameter sent to the page is "kind:name:flag,..." then "|" then the mapping flags
            // in ascending order. For example, kinds 1 and 2 with only 2 saved and flags {3,1}
            // give "1:A:0,2:B:1|1,3".
            string sParameter = sQueryItem + "|" + string.Join(",", listLRConfig.OrderBy(p => p).Select(p => p.ToString()));
            if (this.Chromium.Browser != null)
                this.Chromium.Browser.GetMainFrame().EvaluateScript("wk_lr_queryparam('" + sParameter + "')");
        }

        private void SaveQueryParam(object e, CfrV8HandlerExecuteEventArgs f)
        {
            string sQueryParam = "";
            // With no argument from the page, an empty string is saved, which makes the next load
            // use the defaults.
            if (f.Arguments.Length>0)
                sQueryParam = f.Arguments[0].ToString();
            Properties.Settings.Default.LastQueryParam = sQueryParam;
            Properties.Settings.Default.Save();
            PublicClass.SaveUserConfig(PublicClass.websiteid);
        }

        private void SendTimeRange(DateTime e, DateTime f)
        {
            int hwnd = 0;
            if (PublicClass.LRApplicationName.Length > 0)
            {
                // The parent application is found by its window title. With no title configured,
                // hwnd stays 0 and the report closes.
                hwnd = FindWindow(null, PublicClass.LRApplicationName);
            }
            if (hwnd == 0)
            {
                CloseReport();
            }
            else
            {
                // Payload is "WK~start~end" with both times as DateTime ticks.
                string sData = "WK~" + e.Ticks + "~" + f.Ticks;
                byte[] bData = System.Text.Encoding.Default.GetBytes(sData);
                COPYDATASTRUCT cds = new COPYDATASTRUCT();
                cds.dwData = (IntPtr)100;
                cds.lpData = sData;
                // One byte is added to the length for the terminating null of the marshalled
                // string.
                cds.cbData = bData.Length + 1;
                SendMessage(hwnd, WM_COPYDATA, 0, ref cds);
            }
            // The page is hidden after either branch, whether the range was sent or the report was
            // closed.
            this.ExecuteJavascript("wk_lr_hide();");
        }

        private void CloseReport()
        {
            // Cleared before the page is asked to close.
            this.MyClose = false;
            this.ExecuteJavascript("wk_lr_close();");
        }

        private void ShowAnalyseTotalRate(int e, int f, string g)
        {
            double i = 0;
            // Rate is resolved over total as a percent, capped at 100. For example, total 200 and
            // resolved 50 gives "25.00". A zero in either count gives "0.00".
            if (e > 0 && f > 0)
                i = Convert.ToDouble(f) / e * 100;
            if (i > 100)
                i = 100;
            string sRate = (i > 0) ? i.ToString("0.00") : "0.00";
            string sFormat = "<span style='font-size:5.2vw;font-weight:700;color:#04b1ca'>{0}</span><span>（数据源总数）</span> &nbsp; &nbsp;" +
                             "<span style='font-size:5.2vw;font-weight:700;color:#223f73'>{1}</span><span>（已解析多少渠道）</span>{2}";
            string sTotal = string.Format(sFormat, e.ToString(), f.ToString(), g);
            this.ExecuteJavascript("document.getElementById('pnlAnalyseTotalRate').innerHTML=\"<span style='font-size:5.2vw;font-weight:700;color:#da6e6c'>" + sRate +
                                   "</span>%<span>（解析百分之多少）</span> &nbsp; &nbsp; " + sTotal + "\";");
        }

#if LRA_REPEAT
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#endif

#if LRA_REPEAT
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPriteTra));
            this.bgLRData = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // bgLRData
            // 
            this.bgLRData.WorkerSupportsCancellation = true;
            this.bgLRData.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgLRData_DoWork);
            this.bgLRData.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgLRData_RunWorkerCompleted);
            // 
            // frmPriteTra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1312, 872);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MinimumSize = new System.Drawing.Size(1327, 738);
            this.Name = "frmPriteTra";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据报表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmPriteTra_Load);
            this.ResumeLayout(false);
        }
#endif

        private void ShowAlert(string e)
        {
            if (this.Chromium.Browser != null)
                this.Chromium.Browser.GetMainFrame().EvaluateScript("wk_lr_alert('" + e + "');");
        }

        private void OpenMapping()
        {
            try
            {
                // Pending messages are processed before marshalling to the UI thread. Exceptions
                // from opening the page are discarded.
                Application.DoEvents();
                this.Invoke(new Action(OpenMappingPage));
            }
            catch (Exception) { ;}
        }

        private void OpenMappingPage()
        {
            // Each pair already ends in "&" before the join, so the URL contains repeated "&"
            // separators.
            string sSParameter = string.Join("&", PublicClass.SourceParameter.Select(p => "SP_" + HttpUtility.UrlEncode(p.Key) + "=" + HttpUtility.UrlEncode(p.Value) + "&"));
            string sLParameter = string.Join("&", PublicClass.LandPageParameter.Select(p => "LP_" + HttpUtility.UrlEncode(p.Key) + "=" + HttpUtility.UrlEncode(p.Value) + "&"));
            string sUrl = "http://wk-map/ws.aspx?" + sSParameter + "&" + sLParameter;

            if (this.Chromium.Browser != null)
                this.Chromium.Browser.GetMainFrame().EvaluateScript("WK7Open('" + sUrl + "')");
        }

        private void OpenStatistics()
        {
            try
            {
                Application.DoEvents();
                this.Invoke(new Action(OpenStatisticsPage));
            }
            catch (Exception) { ;}
        }
    }
}
