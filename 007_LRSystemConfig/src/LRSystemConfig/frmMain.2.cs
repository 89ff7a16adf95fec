/*
 * Hosts an HTML page in a form and swaps JSON messages with another process through window
 * messages. A WM_COPYDATA payload is decoded, URL-decoded and parsed. Operator and serial-number
 * callbacks are stored in static fields of PeldaRio, and any other action is passed to the page's
 * IframeCallBackFromLR script. Showing the form sends an open notice and an operators request, and
 * closing it sends a close notice. Size changes go to the page as WindowStateChanged calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
    public partial class frmMain : HtmlUIForm, System.Web.SessionState.IRequiresSessionState
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            JObject fmsgjson;
            JObject fparajson;
            JObject fobj;
            JObject fsnobj;
            string strSwt = "";
            bool isMessage;
            bool isOperators;
            bool isNewSn;
            // A WM_COPYDATA message is handled here in full, and the return at the end skips
            // base.WndProc.
            if (m.Msg == ImportFromDLL.WM_COPYDATA)
            {
                try
                {
                    ImportFromDLL.COPYDATASTRUCT cds;
                    cds = (ImportFromDLL.COPYDATASTRUCT)m.GetLParam(typeof(ImportFromDLL.COPYDATASTRUCT));
                    // The raw data is decoded with the process name and a key, then URL-decoded
                    // before parsing. A failure at any step, or a missing JSON property (which
                    // makes ToString throw), lands in the catch and the message is dropped.
                    strSwt = TorvoNo.DeString(cds.lpData, SystemPara.ProcessName, EnumTorvoNoKey.NewSwtKey);
                    strSwt = HttpUtility.UrlDecode(strSwt);
                    fmsgjson = JObject.Parse(strSwt);
                    // A message whose msgtype differs from this process name is ignored with no
                    // log.
                    isMessage = fmsgjson["msgtype"].ToString() == SystemPara.ProcessName;
                    if (isMessage == true)
                    {
                        // The nesting matches what NotificationEllaTec builds: msgtext is a JSON
                        // string holding action and text, and text is itself a JSON string that is
                        // parsed a third time.
                        fparajson = JObject.Parse(fmsgjson["msgtext"].ToString());
                        isOperators = fparajson["action"].ToString().Equals("GetOperatorsCallBack");
                        if (isOperators)
                        {
                            fobj = JObject.Parse(fparajson["text"].ToString());
                            PeldaRio.OPERATORS = fobj["operators"].ToString();
                        }
                        else
                        {
                            isNewSn = fparajson["action"].ToString().Equals("GetNewSnCallBack");
                            if (isNewSn)
                            {
                                fsnobj = JObject.Parse(fparajson["text"].ToString());
                                PeldaRio.SN = fsnobj["sn"].ToString();
                            }
                            else
                            {
                                // Formatting.None gives compact one-line JSON, which is inserted
                                // directly as the object-literal argument of the script call.
                                this.ExecuteJavascript("IframeCallBackFromLR(" + fparajson.ToString(Newtonsoft.Json.Formatting.None) +
                                                       ")");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MyDeBug.debug("frmSetting-WndProc:" + ex.Message);
                }
                return;
            }

            // The browser host is told a move has started before default handling runs. The null
            // check covers messages that arrive when no browser host exists.
            if ((m.Msg == ImportFromDLL.WM_MOVE) && (this.Chromium.BrowserHost) != null)
            {
                this.Chromium.BrowserHost.NotifyMoveOrResizeStarted();
            }

            try
            {
                // Exceptions from default message handling are logged so they do not escape the
                // message loop.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("WndProc" + ex.ToString());
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The close notice is sent after the form has already closed.
            NotificationEllaTec("closeappcallback");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NotificationEllaTec(string strAction)
        {
            JObject Fjson;
            ProcessMessage pmsg;
            try
            {
                // The outer object carries the action, and text holds the inner object as a
                // compact string, so a receiver must parse twice.
                JObject json = new JObject();
                json["action"] = strAction;
                Fjson = new JObject();
                Fjson["siteid"] = PeldaRio.SITEID;
                Fjson["userid"] = PeldaRio.USERID;
                Fjson["appname"] = "LRSystemConfig";
                // formid sends the main window handle as an Int32, while sendid below sends the
                // same handle as a string.
                Fjson["formid"] = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToInt32();
                json["text"] = Fjson.ToString(Newtonsoft.Json.Formatting.None);
                pmsg = new ProcessMessage();
                pmsg.msgtype = "LRSystemConfig";
                pmsg.msgtext = JsonConvert.SerializeObject(json);
                pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pmsg);
            }
            catch (Exception ex)
            {
                // A failed send is only logged, so closing or opening continues either way.
                MyDeBug.debug("LRSystemConfig-frmMain:" + ex.ToString());
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmMain_Shown(object sender, EventArgs e)
        {
            //窗口打开了
            JObject Fjson;
            ProcessMessage pmsg;
            JObject json;
            // The open notice goes first, then the operators request; the reply comes back through
            // WndProc as GetOperatorsCallBack and fills PeldaRio.OPERATORS.
            NotificationEllaTec("openappcallback");
            json = new JObject();
            json["action"] = "getoperatorsstate";
            Fjson = new JObject();
            Fjson["siteid"] = PeldaRio.SITEID;
            Fjson["userid"] = PeldaRio.USERID;
            json["text"] = Fjson.ToString(Newtonsoft.Json.Formatting.None);
            pmsg = new ProcessMessage();
            pmsg.msgtype = "LRSystemConfig";
            pmsg.msgtext = JsonConvert.SerializeObject(json);
            pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
            pmsg.callbackfunction = "GetOperatorsCallBack";
            // Unlike NotificationEllaTec this send has no try, so a failure here propagates out of
            // the Shown handler.
            SendProcessMessage.Send(pmsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // The page receives the WindowState name as a quoted string, such as 'Maximized'.
                // Any exception is swallowed.
                this.ExecuteJavascript("WindowStateChanged('" + this.WindowState.ToString() + "')");
            }
            catch
            { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmMain_Load(object sender, EventArgs e)
        {
            // The title gets the site id as a prefix, replacing the default text set in
            // InitializeComponent.
            this.Text = PeldaRio.SITEID + " 设置";
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose. The base class is disposed in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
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

        #endregion

    }
}
