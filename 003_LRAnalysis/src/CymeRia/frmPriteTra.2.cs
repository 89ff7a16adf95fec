/*
 * Connects an embedded Chromium page to a separate receiving window whose handle is held in
 * PublicClass.LRAppID. Load completion, closing and date-range changes are packed as JSON and
 * delivered by SendToLRAppPara as a WM_COPYDATA message. Page-facing helpers build script calls
 * from PublicClass parameters and inject them through AppendHtml or the body's InnerHtml, queued
 * onto the UI thread with BeginInvoke. OpenBrowser and InitVersion handle calls made from page
 * script, and the designer setup wires a cancellable background worker and the form's lifecycle
 * events.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Chromium.Remote;
using Chromium.Remote.Event;
using CymeRia.Code;
using static CymeRia.Code.ImportFromDLL;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using C1.C1Zip;

namespace CymeRia
{
    public partial class frmPriteTra : Net.HtmlUI.HtmlUIForm
    {
        #region Window Message Call
        /// <summary>
        /// Sends an envelope of the form
        /// {"action":"JSConsole","data":{action,text},"SenderHandle":...}. Any failure, such as a
        /// non-numeric handle string, is reported through ShowErrorMessage and does not propagate
        /// to the caller.
        /// </summary>
        public static void SendToLRAppPara(string RecvWindowID, string action, string text)
        {
            try
            {
                // RecvWindowID is parsed as a decimal 32-bit integer, so "1311" becomes handle
                // 0x51F.
                IntPtr WINDOW_HANDLER = new IntPtr(Convert.ToInt32(RecvWindowID));

                IntPtr hWndSender = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;

                JObject jsonData = new JObject();
                jsonData.Add("action", action);
                jsonData.Add("text", text);

                var jsonToSend = new JObject
                {
                    { "action", "JSConsole" },
                    { "data", jsonData },
                    { "SenderHandle", hWndSender.ToString() }
                };

                // URL-encoding leaves only ASCII characters, so the byte count from
                // Encoding.Default equals the character count.
                string jsonStr = HttpUtility.UrlEncode(jsonToSend.ToString(Formatting.None));
                // The trailing NUL is counted in cbData, so "abc" is sent with cbData 4.
                string lpData = jsonStr + "\0";

                COPYDATASTRUCT cds = new COPYDATASTRUCT();
                cds.cbData = Encoding.Default.GetBytes(lpData).Length;
                cds.lpData = lpData;
                // WM_COPYDATA is sent synchronously. wParam carries the sender handle, which the
                // JSON also contains.
                SendMessage(WINDOW_HANDLER, WM_COPYDATA, hWndSender, ref cds);
            }
            catch (Exception ex)
            {
                ShowErrorMessage("Send to xxxxx Error: " + ex.ToString());
            }
        }
        #endregion

        #region Private Functions

        private void WindowLoadCompleted()
        {
            // A zero LRAppID means no receiver is registered, so nothing is sent.
            if (PublicClass.LRAppID != 0)
            {
                JObject jsonData = new JObject();
                jsonData.Add("websiteid", PublicClass.websiteid);
                jsonData.Add("LoginName", PublicClass.loginname);
                jsonData.Add("action", "JSConsole");
                jsonData.Add("text", System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToInt64());

                JObject dataToSend = jsonData;
                // The inner object is serialized to a string and becomes the envelope's "text"
                // value, so the receiver gets JSON nested as a string.
                SendToLRAppPara(PublicClass.LRAppID.ToString(), "UpdateChart", dataToSend.ToString(Formatting.None));
            }
            return;
        }

        private void WindowClose()
        {
            var jsonData = new JObject
            {
                { "websiteid", PublicClass.websiteid },
                { "LoginName", PublicClass.loginname },
                { "action", "JSConsole" }
            };
            var jsonToSend = jsonData;
            // Sends whatever LRAppID holds, with no zero check.
            SendToLRAppPara(PublicClass.LRAppID.ToString(), "WindowClose", jsonToSend.ToString(Formatting.None));
        }

        private void SyncLRData(DateTime dtStart, DateTime dtEnd)
        {
            try
            {
                if (PublicClass.LRAppID == 0)
                {
                    // With no receiver registered, the sync finishes locally right away.
                    FinishSyncLRData();
                    return;
                }

                JObject jsonData = new JObject();
                // Dates travel as tick-count strings; one day is 864000000000 ticks.
                jsonData.Add("DatePickerStartText", dtStart.Ticks.ToString());
                jsonData.Add("DatePickerEndText", dtEnd.Ticks.ToString());
                jsonData.Add("websiteid", PublicClass.websiteid);
                jsonData.Add("LoginName", PublicClass.loginname);

                JObject dataToSend = jsonData;
                SendToLRAppPara(PublicClass.LRAppID.ToString(), "DateChange", dataToSend.ToString(Formatting.None));

                AppendHtml("<script>setParameter();</script>");
            }
            catch (Exception ex)
            {
                ShowMsgForm(ex);
            }
        }

        private void OpenBrowser(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var url = string.Empty;
            // If there is no argument or the value is null, nothing is opened.
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
                return;
            else
                url = e.Arguments[0].StringValue.ToString();

            Uri uri;
            // Only absolute http or https URLs are launched; relative URLs and other schemes such
            // as file are ignored without notice.
            if (Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url));
            }
        }

        private void InitVersion(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ((Action)(() =>
            {
                try
                {
                    BeginInvoke(new Action(WriteSettingVersionInfo));
                }
                catch (Exception) { }
            })).BeginInvoke(null, null);
        }
        #endregion

        #region Help Functions


        private void ShowErrorInPage(string strErrorMsg)
        {
            // The whole body is replaced by the red message; without a body node the call does
            // nothing.
            if (Document.DocumentElement.SelectSingleNode("body") != null)
            {
                Document.DocumentElement.SelectSingleNode("body").InnerHtml = "<font color=red>" + strErrorMsg + "</font><br />";
            }
        }

        private void LoadInitInfo()
        {
            try
            {
                // If InitWebSiteList throws, the exception is swallowed and the init script is
                // never queued.
                InitWebSiteList();
                BeginInvoke(new Action(WriteInitScript));
            }
            catch (Exception) { }
        }

        private void WriteInitScript()
        {
            // Each pair becomes 'key':'value' with both parts URL-encoded, so {a = "b c"} yields
            // 'a':'b+c'.
            string strSourceInfo = string.Join(",", PublicClass.SourceParameter.Select(p => "'" + HttpUtility.UrlEncode(p.Key) + "':'" + HttpUtility.UrlEncode(p.Value) + "'"));
            string strLPUrl = string.Join(",", PublicClass.LandPageParameter.Select(p => "'" + HttpUtility.UrlEncode(p.Key) + "':'" + HttpUtility.UrlEncode(p.Value) + "'"));
            // strParam carries the closing parenthesis, so empty dictionaries produce init({},{});
            string strParam = "{" + strSourceInfo + "},{" + strLPUrl + "})";
            if (Document.DocumentElement.SelectSingleNode("body") != null)
            {
                // The script replaces the entire body rather than appending to it.
                Document.DocumentElement.SelectSingleNode("body").InnerHtml = "<script>init(" + strParam + ";</script>";
            }
        }

        private void LoadInitInfoAjax()
        {
            try
            {
                InitWebSiteList();

                BeginInvoke(new Action(WriteInitAjaxScript));
            }
            catch (Exception) { }
        }

        private void WriteInitAjaxScript()
        {
            string strSourceInfo = string.Join(",", PublicClass.SourceParameter.Select(p => "'" + HttpUtility.UrlEncode(p.Key) + "':'" + HttpUtility.UrlEncode(p.Value) + "'"));
            string strLPUrl = string.Join(",", PublicClass.LandPageParameter.Select(p => "'" + HttpUtility.UrlEncode(p.Key) + "':'" + HttpUtility.UrlEncode(p.Value) + "'"));
            string strParam = "{" + strSourceInfo + "},{" + strLPUrl + "})";

            // Same arguments as WriteInitScript, but the script is appended, so the existing page
            // content stays.
            AppendHtml("<script>initAjaxMode(" + strParam + ";</script>");
        }
        private void LoadSettingVersionInfo()
        {
            try
            {
                BeginInvoke(new Action(WriteSettingVersionInfo));
            }
            catch (Exception) { }
        }

        private void WriteSettingVersionInfo()
        {
            // The single quotes make a JavaScript string literal, for example 'webSiteID = 5,
            // ExportVersion = ...'.
            var strsettingverinfo = "'webSiteID = " + PublicClass.websiteid + ", ExportVersion = " + PublicClass.CymeRiaVersion + "'";
            AppendHtml("<script>var strsettingverinfo = " + strsettingverinfo + ";</script>");
        }

        /// <summary>
        /// A worker that supports cancellation; its DoWork and RunWorkerCompleted handlers are
        /// attached in InitializeComponent.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgw_analysis;

        /// <summary>
        /// Besides layout, this hooks the Shown, FormClosed and Load handlers that drive the form's
        /// lifecycle.
        /// </summary>
        private void InitializeComponent()
        {
            this.bgw_analysis = new System.ComponentModel.BackgroundWorker();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPriteTra));
            this.SuspendLayout();
            // 
            // bgw_analysis
            // 
            this.bgw_analysis.WorkerSupportsCancellation = true;
            this.bgw_analysis.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgw_fluxAnalysis_DoWork);
            this.bgw_analysis.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgw_fluxAnalysis_RunWorkerCompleted);
            // 
            // frmPriteTra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1312, 872);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "frmPriteTra";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Talberix Report V2";
            this.Shown += new System.EventHandler(this.frmPriteTra_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPriteTra_Closed);
            this.Load += new System.EventHandler(this.frmPriteTra_Load);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose; the base cleanup runs in either
            // case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
