using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.Net;
using LRAnalysis.Code;
using COPYDATASTRUCT = LRAnalysis.ImportFromDLL.COPYDATASTRUCT;
using System.Linq;
using System.ComponentModel;
using Chromium;
using Chromium.WebBrowser;
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using NPOI.SS.Util;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using System.Text;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HPSF;
using NPOI.XSSF.Util;
using NPOI.SS.Formula.Functions;
using NPOI.DDF;
using NewtonsoftJson = Newtonsoft.Json;
using System.Data.SQLite;
using NPOI.OpenXmlFormats.Dml.Diagram;
using System.Dynamic;
using Newtonsoft.Json;
using static System.Net.WebRequestMethods;
using Net.HtmlUI;
using System.Runtime.CompilerServices;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        private void GetSearchOptions(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            List<int> listTalkType = new List<int>();
            byte[] unicodeBytes = new byte[1];
            unicodeBytes[0] = 8;
            string txtkey = Encoding.ASCII.GetString(unicodeBytes);
            unicodeBytes[0] = 27;
            string sectionkey = Encoding.ASCII.GetString(unicodeBytes);
            List<int> selectedKinds = new List<int>();
            Dictionary<int, string> chatKinds = new Dictionary<int, string>();

            if (!string.IsNullOrEmpty(Properties.Settings.Default.SearchOptions))
            {
                // The saved value must hold exactly one section separator; any other shape leaves
                // both lists empty rather than half-filled.
                string[] sections = Properties.Settings.Default.SearchOptions.Split(sectionkey.ToCharArray());
                if (sections.Length == 2)
                {
                    string[] kinds = sections[0].Split(txtkey.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string kind in kinds)
                    {
                        int kindId;
                        if (!int.TryParse(kind, out kindId))
                            continue;

                        // Only kind ids 1 to 16 are kept, each once, so duplicates or out-of-range
                        // entries in the saved value are dropped.
                        if (kindId > 0 && kindId < 17 && !selectedKinds.Contains(kindId))
                            selectedKinds.Add(kindId);
                    }

                    string[] talkTypes = sections[1].Split(txtkey.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (talkTypes.Length != 0)
                    {
                        foreach (string talkType in talkTypes)
                        {
                            int talkTypeId;
                            // A talk type that fails to parse is still added, as 0, so the list
                            // keeps one entry per saved token.
                            int.TryParse(talkType, out talkTypeId);
                            listTalkType.Add(talkTypeId);
                        }
                    }
                }
            }
            else
            {
                // With no saved options, kinds 1 to 10 start selected.
                selectedKinds.Add(1);
                selectedKinds.Add(2);
                selectedKinds.Add(3);
                selectedKinds.Add(4);
                selectedKinds.Add(5);
                selectedKinds.Add(6);
                selectedKinds.Add(7);
                selectedKinds.Add(8);
                selectedKinds.Add(9);
                selectedKinds.Add(10);
            }

            if (PublicClass.chatkinds.Length > 0)
            {
                // Each item has the form "id,name"; items with fewer than two parts are skipped,
                // and the first name seen for an id wins.
                string[] items = PublicClass.chatkinds.Split(new char[] { '|' });
                if (items.Length != 0)
                {
                    foreach (string item in items)
                    {
                        string[] parts = item.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length >= 2)
                        {
                            int kindId;
                            // An id that fails to parse becomes 0, so several malformed ids
                            // collapse into one key 0.
                            int.TryParse(parts[0], out kindId);
                            string kindName = parts[1].Trim();
                            if (!chatKinds.ContainsKey(kindId))
                                chatKinds.Add(kindId, kindName);
                        }
                    }
                }
            }

            string kindsText = string.Join("&dateend=", chatKinds.Select(kv => GetChatKindItem(kv, listTalkType)));
            // Selected kinds are sorted so the page receives them in ascending order whatever
            // order they were saved in.
            string script = string.Concat(new string[] { "", kindsText, "", string.Join("&dateend=", selectedKinds.OrderBy(p => p).Select(p => p.ToString())), "" });

            if (Chromium.Browser.GetFrame("") != null)
            {
                Chromium.Browser.GetFrame("").ExecuteJavaScript("" + script + "");
            }
        }

        private void SaveSearchOptions(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string sRetStr = "";
            // With no argument from the page the saved options become empty, which on the next
            // load restores the default kinds 1 to 10.
            bool iscall = e.Arguments.Length != 0;
            if (iscall)
                sRetStr = e.Arguments[0].ToString();

            Properties.Settings.Default.SearchOptions = sRetStr;
            Properties.Settings.Default.Save();
            // The report is reloaded after saving so the new filters take effect at once.
            PublicClass.SaveUserConfig(PublicClass.websiteid);
        }

        private void SendDateRange(DateTime dtstart, DateTime dtend)
        {
            int intPtr = 0;
            bool isExists = PublicClass.LRApplicationName.Length > 0;
            if (isExists)
                intPtr = FindWindow(null, PublicClass.LRApplicationName);

            // If the analysis program's window is not found, search is re-enabled straight away,
            // because no progress will come back.
            if (intPtr == 0)
            {
                EnableSearch();
            }
            else
            {
                // Dates travel as tick counts, e.g. "datestart=638000000000000000&dateend=...", so
                // the receiver gets them without culture-dependent formatting.
                string txtExpr4 = string.Concat(new object[] { "datestart=", dtstart.Ticks, "&dateend=", dtend.Ticks });
                byte[] command = Encoding.Default.GetBytes(txtExpr4);
                int len = command.Length;
                COPYDATASTRUCT csicc = new COPYDATASTRUCT();
                csicc.dwData = (IntPtr)100;
                csicc.lpData = txtExpr4;
                // The byte count includes one extra byte for a terminating null after the text.
                csicc.cbData = len + 1;
                SendMessage(intPtr, WM_COPYDATA, 0, ref csicc);
            }

            ExecuteJavascript("收款码支付结果获取线程已启动");
        }

        private void EnableSearch()
        {
            isSearching = false;
            ExecuteJavascript("enable_search()");
        }

        private void ShowProgress(int payCount, int payedCount, string showmsg)
        {
            double per = 0;
            // Both counts must be positive before dividing, so a zero total never causes a
            // division by zero.
            if (payCount > 0 && payedCount > 0)
            {
                per = (double)payedCount / payCount * 100.0;
            }

            // The percentage is capped at 100 in case more items are reported done than the total.
            if (per > 100.0)
                per = 100.0;

            // A zero percentage is sent as "0%", while others go as a plain two-decimal number,
            // e.g. 3 of 8 gives "37.50".
            string myRibbonItem = per > 0 ? per.ToString("0.00") : "0%";
            string per_format = "{0}/{1}/{2}";
            string text = string.Format(per_format, payCount.ToString(), payedCount.ToString(), showmsg);
            ExecuteJavascript("wvpay事件：" + myRibbonItem + "; pct" + text + "");
        }

#if LRA_REPEAT
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#endif

#if LRA_REPEAT
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager from_PriteTra_resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPriteTra));
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1312, 872);
            this.Icon = (System.Drawing.Icon)from_PriteTra_resources.GetObject("$this.Icon");
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MinimumSize = new System.Drawing.Size(1327, 738);
            this.Name = "frmPriteTra";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmPriteTra";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmPriteTra_Load);
            this.ResumeLayout(false);
        }
#endif

        private void CallFrameScript(string script)
        {
            bool hasFrame = Chromium.Browser.GetFrame("") != null;
            if (!hasFrame)
                return;

            Chromium.Browser.GetFrame("").ExecuteJavaScript("" + script + "");
        }

        private void RefreshOnUiThread()
        {
            try
            {
                // Pending messages are processed before the synchronous Invoke; any exception,
                // such as one from a form that is already closing, is ignored.
                Application.DoEvents();
                this.Invoke(new Action(ShowReport));
            }
            catch (Exception)
            {
            }
        }
    }
}
