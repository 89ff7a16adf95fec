/*
 * Hosts an embedded HTML page in a Chromium-based form and links it to other processes through
 * window messages. Outgoing requests are built as JSON envelopes and handed to SendProcessMessage.
 * Replies arrive as WM_COPYDATA in WndProc: two actions fill static values on PeldaRio, and any
 * other action is passed to the page script. The form asks for the operator state once it is shown
 * and sends a close notice after it closes. Window size changes are also reported to the page.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LRSystemConfig
{
    public class frmMain : HtmlUIForm, IRequiresSessionState
    {
        #region 设置界面自适应屏幕尺寸

        private System.ComponentModel.IContainer components = null;

        public frmMain()
            : base("embedded://view/index.html", false)
        {
            InitializeComponent();
            // Exposes a FrmJavaScriptFun bound to this form to the page's scripts under the name
            // FrmJavaScriptFun; it is registered before the page can call it.
            GlobalObject.Add("FrmJavaScriptFun", new FrmJavaScriptFun(this));
            var r = Screen.PrimaryScreen.WorkingArea;
            // Scales the form's current designer size, not the working area read on the line
            // above; for example, a width of 1000 would become 800 and a height of 600 would
            // become 558.
            this.Width = Convert.ToInt32(this.Width * 0.8);
            this.Height = Convert.ToInt32(this.Height * 0.93);
        }

        #endregion
        #region WndProc消息处理
        protected override void WndProc(ref Message m)
        {
            #region 接收从其它应用发来的消息
            // These flags only choose the branch for the current message and are reset on every
            // call.
            bool isgetoperatorscallback = false, isgetnewsncallback = false;
            if (m.Msg == 74)//WM_COPYDATA
            {
                try
                {
                    ImportFromDLL.COPYDATASTRUCT cds = (ImportFromDLL.COPYDATASTRUCT)m.GetLParam(typeof(ImportFromDLL.COPYDATASTRUCT));
                    // The payload is decoded by TorvoNo.DeString first and URL-decoded second; the
                    // sender must apply the same two layers in reverse order or JObject.Parse
                    // fails and the message is only logged.
                    String strText = TorvoNo.DeString(cds.lpData, SystemPara.ProcessName, EnumTorvoNoKey.NewSwtKey);
                    strText = System.Web.HttpUtility.UrlDecode(strText);
                    JObject jsonObj = (JObject)JObject.Parse(strText);
                    // A message whose msgtype differs from this process name is dropped without
                    // any log entry.
                    bool ismymessage = jsonObj["msgtype"].ToString() == SystemPara.ProcessName;
                    if (ismymessage)
                    {
                        // msgtext is itself a JSON string, and its "text" field is parsed once
                        // more. A missing key or bad JSON at any of these levels throws and goes
                        // to the catch below.
                        JObject jsonCallbackObj = (JObject)JObject.Parse(jsonObj["msgtext"].ToString());
                        isgetoperatorscallback = (jsonCallbackObj["action"].ToString()).Equals("GetOperatorsCallBack");
                        if (isgetoperatorscallback)
                        {
                            JObject json = (JObject)JObject.Parse(jsonCallbackObj["text"].ToString());
                            PeldaRio.OPERATORS = json["operators"].ToString();
                        }
                        else
                        {
                            isgetnewsncallback = (jsonCallbackObj["action"].ToString()).Equals("GetNewSnCallBack");
                            if (isgetnewsncallback)
                            {
                                JObject textJson = (JObject)JObject.Parse(jsonCallbackObj["text"].ToString());
                                PeldaRio.SN = textJson["sn"].ToString();
                            }
                            else
                            {
                                // Any action other than the two handled above reaches the page as
                                // a compact JSON object literal passed to IframeCallBackFromLR.
                                this.ExecuteJavascript("IframeCallBackFromLR(" + jsonCallbackObj.ToString(Formatting.None) + ")");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MyDeBug.debug("frmSetting-WndProc:" + ex.Message);
                }
                // Returning here keeps WM_COPYDATA from reaching base.WndProc, whether or not
                // decoding succeeded.
                return;
            }
            #endregion

            #region 防止窗口大小移动闪烁

            if (m.Msg == ImportFromDLL.WM_MOVE)//防止移动窗体闪烁
            {
                //在调用=的时候会出现this.Chromium==null，直接跳过这个消息，不抛异常。
                if (this.Chromium != null && this.Chromium.BrowserHost != null)
                {
                    // After this notice the message still falls through to base.WndProc, so the
                    // move itself is handled normally.
                    this.Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }
            #endregion

            try
            {
                // Exceptions from base processing are logged, so a failing message does not bring
                // down the message loop.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("WndProc" + ex.ToString());
            }
        }
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Tells the peer process, by the action closeappcallback, that this app has closed.
            this.NotificationEllaTec("closeappcallback");
        }
        /// <summary>
        /// Sends a fire-and-forget envelope with no callback name. Its "text" holds a JSON string
        /// with siteid, userid and appname, and sendid is the process main window handle written as
        /// a decimal number.
        /// </summary>
        private void NotificationEllaTec(string strAction)
        {
            try
            {
                JObject json = new JObject();
                json["action"] = ((string)strAction);

                JObject jsonb = new JObject();
                jsonb.Add("siteid", (string)PeldaRio.SITEID);
                jsonb.Add("userid", (string)PeldaRio.USERID);
                jsonb.Add("appname", "LRSystemConfig");
                json["text"] = jsonb.ToString(Formatting.None);
                ProcessMessage pm = new ProcessMessage();
                pm.msgtype = "LRSystemConfig";
                pm.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                // The "text" value is already a string, so the receiver must parse msgtext and
                // then parse "text" again.
                pm.msgtext = (string)JsonConvert.SerializeObject(json);
                SendProcessMessage.Send(pm);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-frmMain:" + ex.ToString());
            }
        }
        private void frmMain_Shown(object sender, EventArgs e)
        {

            JObject json = new JObject();
            // Uses the same envelope layout as NotificationEllaTec but without appname. It also
            // adds a callback name so that the reply is routed back to WndProc.
            json["action"] = ((string)"getoperatorsstate");

            JObject jsonb = new JObject();
            jsonb.Add("siteid", (string)PeldaRio.SITEID);
            jsonb.Add("userid", (string)PeldaRio.USERID);
            json["text"] = jsonb.ToString(Formatting.None);
            ProcessMessage pm = new ProcessMessage();
            pm.msgtype = "LRSystemConfig";
            pm.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
            pm.msgtext = (string)JsonConvert.SerializeObject(json);
            // The host answers with action GetOperatorsCallBack, which WndProc stores in
            // PeldaRio.OPERATORS instead of forwarding to the page.
            pm.callbackfunction = "GetOperatorsCallBack";
            SendProcessMessage.Send(pm);
        }
        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Passes the enum name, such as Maximized or Normal, as a quoted string argument.
                // Script errors here are ignored, so a page that has not loaded yet does not stop
                // resizing.
                this.ExecuteJavascript("WindowStateChanged('" + this.WindowState.ToString()+"')");
            }
            catch { }
            
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Wires the Shown, SizeChanged and FormClosed handlers that drive the messaging above.
        /// MinimumSize limits how small the form can become.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1038, 594);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1060, 650);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Shown += new System.EventHandler(frmMain_Shown);
            this.SizeChanged += new System.EventHandler(frmMain_SizeChanged);
            this.ResumeLayout(false);

        }
        #endregion
    }

    #endregion
}
