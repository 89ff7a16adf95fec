using LRAnalysis.Code;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Windows.Forms;
using Chromium.Remote.Event;
using System.Web;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
#if LRA_REPEAT
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendToLRAppPara(string RecvWindowID, string action, string text)
        {
            try
            {
                // RecvWindowID must be a decimal window handle; a non-numeric value throws here
                // and ends in the message box below.
                nint ptr = new IntPtr(Convert.ToInt64(RecvWindowID));
                // The sender handle comes from this process's main window, which can be zero when
                // the process has no visible main window yet.
                IntPtr coptr = Process.GetCurrentProcess().MainWindowHandle;

                JObject threadpara = new JObject();
                threadpara["action"] = action;
                threadpara["value"] = text;

                JObject jObject = threadpara;

                JObject jobj = new JObject();
                jobj.Add("Srcwndid", btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8198));
                jobj.Add("threadpara", jObject);
                jobj.Add("pid", coptr.ToString());

                var threadparastr = Newtonsoft.Json.JsonConvert.SerializeObject(jobj, Newtonsoft.Json.Formatting.None);
                // The trailing NUL lets the receiver read lpData as a C string; cbData counts it
                // too.
                string para = threadparastr + "\0";

                ImportFromDLL.COPYDATASTRUCT cds = new ImportFromDLL.COPYDATASTRUCT();
                // cbData is the UTF-8 byte length, not the character count, so non-ASCII text such
                // as Chinese names is sized correctly; "ab中" plus NUL gives 6 bytes, not 4.
                cds.cbData = System.Text.Encoding.UTF8.GetBytes(para).Length;
                cds.lpData = para;

                // SendMessage blocks until the receiving window has handled WM_COPYDATA, so a
                // stalled receiver stalls this thread.
                ImportFromDLL.SendMessage(ptr, WM_COPYDATA, coptr, ref cds);
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user rather than logged, unlike SyncLRData, which
                // logs through ErrHelper.
                MessageBox.Show("SendToLRApp Error:" + ex.ToString());
            }
        }
#endif

#if LRA_REPEAT
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WindowLoadCompleted()
        {
            // With no companion window registered there is nowhere to send the load event, so it
            // is dropped.
            if (PublicClass.LRAppID == 0)
            {
                return;
            }

            JObject threadpara = new JObject();
            threadpara.Add("websiteid", PublicClass.websiteid);
            threadpara.Add("loginname", PublicClass.loginname);
            threadpara.Add("eventName", btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8198));

            // eventTime is the process start time in ticks (100 ns units since 0001-01-01), not
            // the moment the window finished loading.
            threadpara.Add("eventTime", Process.GetCurrentProcess().StartTime.Ticks);

            JObject jObject = threadpara;

            SendToLRAppPara(PublicClass.LRAppID.ToString(), btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8368), Newtonsoft.Json.JsonConvert.SerializeObject(jObject));
        }
#endif

#if LRA_REPEAT
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WindowClose()
        {
            JObject threadpara = new JObject();
            threadpara.Add("websiteid", PublicClass.websiteid);
            threadpara.Add("loginname", PublicClass.loginname);
            threadpara.Add("eventName", btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8198));

            JObject jObject = threadpara;

            // No LRAppID check here, so with LRAppID 0 the message goes to handle zero and any
            // error surfaces in SendToLRAppPara.
            SendToLRAppPara(PublicClass.LRAppID.ToString(), "TraceLog", Newtonsoft.Json.JsonConvert.SerializeObject(jObject));
        }
#endif

#if LRA_REPEAT
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncLRData(DateTime dtStart, DateTime dtEnd)
        {
            try
            {
                // Without a companion window the sync is finished at once so the page does not
                // wait for data that never arrives.
                if (PublicClass.LRAppID == 0)
                {
                    FinishSyncLRData();
                    return;
                }

                JObject threadpara = new JObject();
                // Ticks are sent as strings, so the receiver must parse them back to long; for
                // example 2024-01-01 00:00 is 638396640000000000.
                threadpara.Add("StartTime", dtStart.Ticks.ToString());
                threadpara.Add("EndTime", dtEnd.Ticks.ToString());
                threadpara.Add("websiteid", PublicClass.websiteid);
                threadpara.Add("loginname", PublicClass.loginname);
                JObject jObject = threadpara;

                string para = Newtonsoft.Json.JsonConvert.SerializeObject(jObject);
                SendToLRAppPara(PublicClass.LRAppID.ToString(), "syncdata", para);

                // The page script runs only after the sync request has been sent, and is skipped
                // if sending throws before it.
                ExecuteJavascript(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(2482));
            }
            catch (Exception ex)
            {
                ErrHelper.WriteErrStr(ex);
            }
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenBrowser(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The first script argument must be a non-null string; extra arguments are ignored.
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
                return;

            string url = e.Arguments[0].StringValue.ToString();
            Uri uri;
            // Only absolute http and https addresses are opened, so file paths and other schemes
            // never reach Process.Start.
            if (!Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                return;

            // The trimmed text is started, matching what was validated above.
            System.Diagnostics.Process.Start(url.Trim());
        }

#if LRA_REPEAT
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitVersion(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Work is queued to a thread-pool thread and then marshalled back with Invoke, so the
            // script handler returns without waiting on the UI thread.
            new System.Action(() =>
            {
                try
                {
                    // Invoke fails once the form handle is gone; the empty catch keeps a late call
                    // from throwing on the worker thread.
                    this.Invoke(new System.Action(ShowVersionInfo));
                }
                catch (Exception)
                {
                }
            }).BeginInvoke(null, null);
        }
#endif

#if LRA_REPEAT
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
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
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPriteTra));
            this.bgw_analysis = new System.ComponentModel.BackgroundWorker();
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
            this.Text = "链动AI智能助手";
            this.Load += new System.EventHandler(this.frmPriteTra_Load);
            this.ResumeLayout(false);

        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowFrameError(string strErrorMsg)
        {
            // The named frame may not exist yet, in which case the error is not shown.
            if (this.Chromium.Browser.GetFrame(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(534)) != null)
            {
                // strErrorMsg is placed into the script text unescaped, so its quotes and line
                // breaks become part of the script.
                this.Chromium.Browser.GetFrame(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(534)).ExecuteJavascript(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8584) + strErrorMsg + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8618));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginShowFrameParameters()
        {
            try
            {
                // The reason list is prepared on the calling thread before the UI thread builds
                // the parameter text.
                PublicClass.ResetParameter();
                this.Invoke(new System.Action(this.ShowFrameParameters));
            }
            catch (System.Exception)
            {
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowFrameParameters()
        {
            // Keys and values are URL-encoded so characters in them cannot break the generated
            // script text.
            string str1 = string.Join(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3692), PublicClass.SourceParameter.Select(p => btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(6152) + HttpUtility.UrlEncode(p.Key) + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(6172) + HttpUtility.UrlEncode(p.Value) + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8818)));
            string str2 = string.Join(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3692), PublicClass.LandPageParameter.Select(p => btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(6152) + HttpUtility.UrlEncode(p.Key) + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(6172) + HttpUtility.UrlEncode(p.Value) + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8818)));
            string str3 = string.Concat(new string[] { btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8628), str1, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8654), str2, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(2604) });

            // The frame is looked up only after building the text; if it is missing, that work is
            // discarded.
            if (this.Chromium.Browser.GetFrame(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(534)) == null)
                return;

            this.Chromium.Browser.GetFrame(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(534)).ExecuteJavascript(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8686) + str3 + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3698));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginShowParameters()
        {
            try
            {
                PublicClass.ResetParameter();
                this.Invoke(new System.Action(this.ShowParameters));
            }
            catch (System.Exception)
            {
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowParameters()
        {
            string str1 = string.Join(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3692), PublicClass.SourceParameter.Select(p => btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(6152) + HttpUtility.UrlEncode(p.Key) + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(6172) + HttpUtility.UrlEncode(p.Value) + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8818)));
            string str2 = string.Join(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3692), PublicClass.LandPageParameter.Select(p => btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(6152) + HttpUtility.UrlEncode(p.Key) + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(6172) + HttpUtility.UrlEncode(p.Value) + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8818)));
            string str3 = string.Concat(new string[] { btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8628), str1, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8654), str2, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(2604) });

            // Unlike ShowFrameParameters, this runs in the main frame, not the named one.
            this.ExecuteJavascript(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8726) + str3 + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3698));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginShowVersionInfo()
        {
            try
            {
                this.Invoke(new System.Action(ShowVersionInfo));
            }
            catch (System.Exception)
            {
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowVersionInfo()
        {
            // websiteid and LRAnalysisVersion are inserted as they are, without encoding.
            string visitInfo = string.Concat(new string[] { btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8762), PublicClass.websiteid, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8788), PublicClass.LRAnalysisVersion, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8818) });

            this.ExecuteJavascript(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(8826) + visitInfo + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3698));
        }
    }
}
