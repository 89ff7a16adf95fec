/*
 * Hosts a Chromium page and acts as the bridge between its JavaScript and other processes. Page
 * handlers read values held in PeldaRio and SystemPara. They either return those values directly
 * or push them back with ExecuteJavascript. Requests to another app go out through
 * AppSendParaUtil.SendToLRAppPara, each naming a callback action. Replies arrive as WM_COPYDATA
 * messages in WndProc, which matches that action name and updates PeldaRio.OPERATORS or
 * BisSuccessOpenFunction. Showing the form sends the "getoperators" request, and closing it sends
 * a "closeappcallback" notification.
 */
using ChilkatTest;
using Chromium;
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using Chromium.WebBrowser.Event;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using QRCoder;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Timers;
using ObdaNor.BusinessLogic;
using ObdaNor.Common;
using ObdaNor.Model;
using System.Web;

namespace ObdaNor
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class frmMain : HtmlUIForm
    {
        /// <summary>
        /// Builds a two-level message in which "text" is itself a serialized JSON string, so a
        /// receiver must parse twice, the same way WndProc reads incoming messages. Any failure is
        /// only logged.
        /// </summary>
        private void NotificationEllaTec(string strAction)
        {
            try
            {
                JObject msgText = new JObject();
                msgText["action"] = strAction;

                JObject content = new JObject();
                content.Add("siteid", (string)PeldaRio.SITEID);
                content.Add("userid", (string)PeldaRio.USERID);
                content.Add("appname", "ObdaNor");
                msgText["text"] = content.ToString(Formatting.None);

                ProcessMessage message = new ProcessMessage();
                message.msgtype = "ObdaNor";
                message.msgtext = JsonConvert.SerializeObject(msgText);
                // The sender id is the main window handle as a decimal string, which is "0" if the
                // process has no main window.
                message.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(message);
            }
            catch (Exception ex)
            {
                MyDebug.debug("ObdaNor-frmMain:" + ex.ToString());
            }
        }

        /// <summary>
        /// Nothing is returned through e; instead the object is spliced as a literal argument into
        /// a call to the page's GetAuthMaxRender. This works because JObject.ToString produces JSON
        /// that is also a valid JavaScript object expression.
        /// </summary>
        private void GetAuthMaxTime(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject result = new JObject();
            string authMaxTime = (string)PeldaRio.AuthMaxTime;
            string siteId = (string)PeldaRio.SITEID;
            int leavingMessageCount = PeldaRio.LEAVINGMESSAGECOUNT;
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            result.Add("siteid", siteId);
            result.Add("version", version);
            result.Add("leavingmessagecount", leavingMessageCount);
            result.Add("time", authMaxTime);
            result.Add("isadmin", (string)PeldaRio.ISADMIN);
            ExecuteJavascript("GetAuthMaxRender(" + result + ")");
        }

        /// <summary>
        /// Needs exactly one argument; otherwise the page is alerted and nothing is copied. The
        /// success and failure toasts run inside the "main-iframe" frame, not the top page.
        /// </summary>
        public void CopentyCont(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length != 1)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"url为空\")");
                return;
            }

            string text = e.Arguments[0].ToString();
            try
            {
                // Passing true asks the clipboard to keep the text after this application exits.
                Clipboard.SetDataObject(text, true);
                Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("layer.msg('复制成功！', { icon: 1, time: 1000 })");
            }
            catch (Exception)
            {
                Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("layer.msg('复制失败！', { icon: 1, time: 1000 })");
            }
        }

        /// <summary>
        /// Answers synchronously through the handler's return value, unlike GetAuthMaxTime, which
        /// calls back into the page.
        /// </summary>
        public void CheckCompanyWhetherOpeningHistory(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            e.SetReturnValue((CfrV8Value)(string)SystemPara.strLookHisAuth);
        }

        private void GetConmmpanyBisOpen(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                e.SetReturnValue((CfrV8Value)(string)PeldaRio.BisSuccessOpenFunction);
            }
            catch (Exception ex)
            {
                MyDebug.debug("GetConmmpanyBisOpen：" + ex.ToString());
            }
        }

        /// <summary>
        /// Expects the contact name and phone as two arguments and returns an error string if they
        /// are missing. It returns an empty string once the request is sent. The outcome arrives
        /// later as "sendopenfunctionmsg_callback" in WndProc. If an exception is thrown, no return
        /// value is set.
        /// </summary>
        private void SendOpenFunction(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if (e.Arguments == null || e.Arguments.Length != 2)
                {
                    e.SetReturnValue((CfrV8Value)"参数不全！");
                    return;
                }

                JObject para = new JObject();
                para.Add("siteid", (string)PeldaRio.SITEID);
                para.Add("userid", (string)PeldaRio.USERID);
                para.Add("apptype", "10014");
                para.Add("linkman", e.Arguments[0].StringValue);
                para.Add("linkmanphone", e.Arguments[1].StringValue);
                AppSendParaUtil.SendToLRAppPara(PeldaRio.SWT_APPID.ToString(), "sendopenfunctionmsg", para.ToString(Formatting.None), "sendopenfunctionmsg_callback");
                e.SetReturnValue((CfrV8Value)"");
            }
            catch (Exception ex)
            {
                MyDebug.debug("SendOpenFunction：" + ex.ToString());
            }
        }

        /// <summary>
        /// Invoke runs the dialog on the UI thread and blocks until it closes. The method then
        /// returns the chosen path, or "" if the dialog was cancelled.
        /// </summary>
        public string SelectDirUrlMainData()
        {
            // Resetting first keeps a path chosen on an earlier call from being returned after a
            // cancel.
            m_SelectDirPath = "";
            Invoke(new DeleSelectDir(SelectDirFunRul));
            return m_SelectDirPath;
        }

        private void SelectDirFunRul()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "请选择存放位置";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                m_SelectDirPath = dialog.SelectedPath;
            }
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            NotificationEllaTec("closeappcallback");
        }

        protected override void WndProc(ref Message m)
        {
            // 0x004A is WM_COPYDATA. These messages are handled completely here and never reach
            // base.WndProc, even when parsing fails.
            if (m.Msg == 0x004A)
            {
                COPYDATASTRUCT copyData = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                try
                {
                    // The payload is first decoded with the "EllaTec" key, then URL-decoded,
                    // then parsed. "msgtext" holds a JSON string that has to be parsed a second
                    // time.
                    JObject message = JObject.Parse(HttpUtility.UrlDecode(TorvoNo.DeString(copyData.lpData, "EllaTec", EnumTorvoNoKey.OldSwtKey)));
                    JObject msgText = JObject.Parse(ConvertTo.ToObjectString(message["msgtext"]));
                    string action = msgText["action"].ToString();
                    string text = msgText["text"].ToString();
                    JObject result = new JObject();

                    // Actions not listed here are ignored without logging.
                    switch (action)
                    {
                        case "getoperators_callback":
                            try
                            {
                                result = JObject.Parse(text);
                                // The operators value is stored as a string, so later readers
                                // receive the raw JSON text, not a parsed object.
                                PeldaRio.OPERATORS = ConvertTo.ToObjectString(result["operators"]);
                            }
                            catch (Exception ex)
                            {
                                MyDebug.debug("getoperators_callback" + ex.Message);
                            }
                            break;
                        case "sendopenfunctionmsg_callback":
                            try
                            {
                                result = JObject.Parse(text);
                                // The reply object is passed straight to the page as a JavaScript
                                // literal, as in GetAuthMaxTime.
                                ExecuteJavascript("AsyncSendOpenFunctionMsgCallBack(" + result.ToString() + ")");
                                // The flag is set only after the reply text parses and the page
                                // call returns. GetConmmpanyBisOpen then reports "1".
                                PeldaRio.BisSuccessOpenFunction = "1";
                                MyDebug.debug("sendopenfunctionmsg_callback：" + result);
                            }
                            catch (Exception ex)
                            {
                                MyDebug.debug("sendopenfunctionmsg_callback" + ex.Message);
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    MyDebug.debug("frmMain WndProc Error:" + ex.Message);
                }
                return;
            }

            // All other messages go to the base form, and exceptions there are logged instead of
            // propagating.
            try
            {
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                MyDebug.debug("frmMain WndProc Error:" + ex.Message);
            }
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            // Records the handle as SystemPara.CurrentAppid. If it is "0" because no main window
            // is registered yet, a window is found instead by the title that InitializeComponent
            // gives this form.
            IntPtr handle = Process.GetCurrentProcess().MainWindowHandle;
            SystemPara.CurrentAppid = handle.ToString();
            if ((string)SystemPara.CurrentAppid == "0" || string.IsNullOrEmpty((string)SystemPara.CurrentAppid))
            {
                handle = ImportFromDLL.FindWindow(null, "唤醒通");
                SystemPara.CurrentAppid = handle.ToString();
            }

            JObject para = new JObject();
            para.Add("siteid", (string)PeldaRio.SITEID);
            para.Add("userid", (string)PeldaRio.USERID);
            // The reply is handled by WndProc under "getoperators_callback", which fills
            // PeldaRio.OPERATORS.
            AppSendParaUtil.SendToLRAppPara(PeldaRio.SWT_APPID.ToString(), "getoperators", para.ToString(Formatting.None), "getoperators_callback");
        }

        private void WindowSize(object sender, EventArgs e)
        {
            try
            {
                string state = "max";
                // The value names what the button should offer next: a maximized window tells the
                // page "min", and any other state sends "max". Script errors are swallowed.
                if (WindowState == FormWindowState.Maximized)
                {
                    state = "min";
                }
                else
                {
                    state = "max";
                }
                Chromium.ExecuteJavascript("ChangeFrameMinMaxBtnIcon('" + state + "')");
            }
            catch (Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is only non-null when designer components were created, so the check
            // avoids disposing nothing.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides sizing, this wires the Shown, FormClosed and Resize handlers that drive the
        /// operator request, the close notification and the page's min/max icon.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(696, 408);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(2, 2, 2, 2);
            this.MinimumSize = new Size(712, 446);
            this.Name = "frmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "唤醒通";
            this.FormClosed += new FormClosedEventHandler(this.frmMain_FormClosed);
            this.Shown += new EventHandler(this.frmMain_Shown);
            this.Resize += new EventHandler(this.WindowSize);
            this.ResumeLayout(false);
        }
    }
}
