/*
 * Hosts an HTML page in an embedded Chromium form and exchanges JSON messages with another
 * process. Incoming message 74 carries an encoded, URL-encoded JSON envelope whose msgtype must
 * equal SystemPara.ProcessName. Its inner action either stores operators or a serial number in
 * PeldaRio, or is forwarded to the page through IframeCallBackFromLR. On showing, the form
 * announces itself with openappcallback and requests operators; on closing it sends
 * closeappcallback. Outgoing messages nest a serialized text object inside a serialized msgtext
 * object, the same two levels WndProc parses on the way in.
 */
namespace LRSystemConfig
{
    using Net.HtmlUI;
    using Net.HtmlUI.ChromiumCore;
    using Chromium;
    using Chromium.WebBrowser;
    using Chromium.Event;
    using Chromium.Remote;
    using System;
    using System.Windows.Forms;
    using System.Management;
    using System.Runtime.CompilerServices;
    using NPOI.SS.UserModel;
    using NPOI.XSSF.UserModel;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.Util;
    using Net.HtmlUI.CSharp;
    using Zip = C1.C1Zip.C1ZipFile;
    using ZipEntry = C1.C1Zip.C1ZipEntry;
    using System.Diagnostics;
    using CSScriptLibrary;
    using System.CodeDom;
    using Newtonsoft.Json;
    using WinformUi;
    using Newtonsoft.Json.Linq;
    using System.Drawing;
    using System.Web.SessionState;
    using ImportFromDLL;

    public partial class frmMain: HtmlUIForm, IRequiresSessionState
    {
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 74)
            {
                try
                {
                    // lpData holds the encoded string, which is decoded with the process name and
                    // NewSwtKey and then URL-decoded before JSON parsing.
                    COPYDATASTRUCT cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                    String receiveText = TorvoNo.DeString(cds.lpData, SystemPara.ProcessName, EnumTorvoNoKey.NewSwtKey);
                    receiveText = System.Web.HttpUtility.UrlDecode(receiveText);
                    var jsonObj = JObject.Parse(receiveText);
                    // Envelopes for another process are dropped. A missing key makes ToString
                    // throw, and the catch below logs it.
                    if (jsonObj["msgtype"].ToString() == SystemPara.ProcessName)
                    {
                        var txtObj = JObject.Parse(jsonObj["msgtext"].ToString());
                        if (txtObj["action"].ToString().Equals("GetOperatorsCallBack"))
                        {
                            var jsonTxt = JObject.Parse(txtObj["text"].ToString());
                            PeldaRio.OPERATORS = jsonTxt["operators"].ToString();
                        }
                        else if (txtObj["action"].ToString().Equals("GetNewSnCallBack"))
                        {
                            var jsonTxt = JObject.Parse(txtObj["text"].ToString());
                            PeldaRio.SN = jsonTxt["sn"].ToString();
                        }
                        else
                        {
                            // Any other action reaches the page as a compact JSON object literal,
                            // e.g. IframeCallBackFromLR({"action":"x","text":"..."}).
                            this.ExecuteJavascript("IframeCallBackFromLR(" + txtObj.ToString(Newtonsoft.Json.Formatting.None) + ")");
                        }
                    }
                }
                catch (Exception ex)
                {
                    MyDeBug.debug("frmSetting-WndProc:" + ex.Message);
                }
                // Returning here keeps message 74 from reaching base.WndProc, whether or not
                // parsing succeeded.
                return;
            }
            else if ((m.Msg == ImportFromDLL.WM_MOVE) && (this.Chromium.BrowserHost != null))
            {
                // Tells the embedded browser that the window moved; the message still goes on to
                // base.WndProc below.
                this.Chromium.BrowserHost.NotifyMoveOrResizeStarted();
            }
            try
            {
                // Exceptions from the base handling are logged and not rethrown.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("WndProc" + ex.ToString());
            }
        }

        private void frmMain_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            NotificationEllaTec("closeappcallback");
        }

        private void NotificationEllaTec(string strAction)
        {
            try
            {
                ProcessMessage message = new ProcessMessage();
                // sendid is the window handle as a decimal string, while formid below is the same
                // handle as a number.
                message.sendid = Process.GetCurrentProcess().MainWindowHandle.ToInt32().ToString();
                JObject jsonTxt = new JObject();
                jsonTxt.Add("siteid", PeldaRio.SITEID);
                jsonTxt.Add("userid", PeldaRio.USERID);
                jsonTxt.Add("appname", "LRSystemConfig");
                jsonTxt.Add("formid", Process.GetCurrentProcess().MainWindowHandle.ToInt32());
                JObject Jmessage = new JObject();
                Jmessage["action"] = strAction;
                // text is stored as a JSON string rather than a nested object, so a receiver has
                // to parse it a second time.
                Jmessage["text"] = JsonConvert.SerializeObject(jsonTxt);
                message.msgtext = JsonConvert.SerializeObject(Jmessage);
                message.msgtype = "LRSystemConfig";
                SendProcessMessage.Send(message);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-frmMain:" + ex.ToString());
            }
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            ProcessMessage message = new ProcessMessage();
            message.sendid = Process.GetCurrentProcess().MainWindowHandle.ToInt32().ToString();
            // The reply arrives through WndProc with action GetOperatorsCallBack and fills
            // PeldaRio.OPERATORS.
            message.callbackfunction = "GetOperatorsCallBack";
            message.msgtype = "LRSystemConfig";
            JObject Jcontext = new JObject();
            Jcontext["action"] = "getoperatorsstate";
            JObject JText = new JObject();
            JText.Add("siteid", PeldaRio.SITEID);
            JText.Add("userid", PeldaRio.USERID);
            Jcontext["text"] = JsonConvert.SerializeObject(JText);
            message.msgtext = JsonConvert.SerializeObject(Jcontext);
            // The open notification is sent before the operators request; both reuse the same
            // handle as sender id.
            NotificationEllaTec("openappcallback");
            SendProcessMessage.Send(message);
        }

        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Passes the enum name, such as Normal, Minimized or Maximized, to the page; any
                // failure is ignored.
                this.ExecuteJavascript("WindowStateChanged('" + this.WindowState.ToString() + "')");
            }
            catch { }
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Load runs after InitializeComponent, so this replaces the plain title set there with
            // one prefixed by the site id.
            this.Text = PeldaRio.SITEID + " 设置";
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the minimum size larger than the initial client size and wires the four form event
        /// handlers used above.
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
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.SizeChanged += new System.EventHandler(this.frmMain_SizeChanged);
            this.ResumeLayout(false);

        }
    }
}
