/*
 * Handles message passing between this settings window, which is an HTML UI form, and other
 * processes. Incoming WM_COPYDATA messages are passed through TorvoNo.DeString, URL-decoded and
 * parsed as JSON. Two callback actions store values in static fields of
 * SSqkqLAR7HSqfIQgdg.mAsAMI5tNcKMIQ6Xly, and any other action is forwarded to page script through
 * IframeCallBackFromLR. On Shown the form sends a getoperatorsstate request, and on FormClosed it
 * sends closeappcallback; both go through SendProcessMessage with the site and user ids read from
 * those same static fields.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Windows.Forms;


using Net.HtmlUI;
using Chromium;
using Chromium.Event;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
    public partial class frmMain : Net.HtmlUI.HtmlUIForm, IRequiresSessionState
    {
        /// <summary>
        /// 消息处理
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // This branch always returns without calling base.WndProc, so WM_COPYDATA messages
            // never reach the base form.
            if (m.Msg == 0x004A)  //WM_COPYDATA
            {
                try
                {
                    // The lpData member of the marshalled struct is taken as the packed message
                    // string that is unpacked below.
                    ImportFromDLL.COPYDATASTRUCT cds = (ImportFromDLL.COPYDATASTRUCT)m.GetLParam(typeof(ImportFromDLL.COPYDATASTRUCT));

                    string datajson = TorvoNo.DeString(cds.lpData, (string)lu6XcojX2hRM6eU19M.mexoDSNU0qtsqP78dX.ProductName, EnumTorvoNoKey.NewSwtKey);
                    datajson = HttpUtility.UrlDecode(datajson);
                    JObject jdata = JObject.Parse(datajson);
                    // A message is accepted only when its msgtype equals the same product name
                    // used for unpacking; otherwise it is dropped without notice.
                    bool issuccess = (jdata["msgtype"].ToString() == (string)lu6XcojX2hRM6eU19M.mexoDSNU0qtsqP78dX.ProductName);
                    if (issuccess)
                    {
                        JObject datacs = JObject.Parse(jdata["msgtext"].ToString());
                        // Each branch assumes the keys "action" and "text" exist; a missing key
                        // throws and is caught below.
                        if (datacs["action"].ToString().Equals("GetOperatorsCallBack"))
                        {
                            JObject jo = JObject.Parse(datacs["text"].ToString());
                            SSqkqLAR7HSqfIQgdg.mAsAMI5tNcKMIQ6Xly.sCeZk3InH = jo["operators"].ToString();
                        }
                        else if (datacs["action"].ToString().Equals("GetNewSnCallBack"))
                        {
                            JObject jo = JObject.Parse(datacs["text"].ToString());
                            SSqkqLAR7HSqfIQgdg.mAsAMI5tNcKMIQ6Xly.s4QwlxmMh = jo["sn"].ToString();
                        }
                        else
                        {
                            // For example, msgtext {"action":"x"} becomes the script call
                            // IframeCallBackFromLR({"action":"x"}); compact formatting keeps the
                            // argument as one line of JavaScript.
                            string okjson = "IframeCallBackFromLR(" + datacs.ToString(Newtonsoft.Json.Formatting.None) + ")";
                            ExecuteJavascript(okjson);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any unpacking, parsing or key failure is only logged, so a malformed message
                    // has no other effect.
                    MyDeBug.debug("frmSetting-WndProc:" + ex.Message);
                }
                return;
            }
            // Each move is reported to the embedded browser host, but only once that host exists.
            if (m.Msg == ImportFromDLL.WM_MOVE && Chromium.BrowserHost != null)
            {
                Chromium.BrowserHost.NotifyMoveOrResizeStarted();
            }
            try
            {
                // Exceptions from the base message processing are logged and swallowed instead of
                // propagating.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("WndProc" + ex);
            }
        }

        #region 窗体函数
        /// <summary>
        /// 窗体关闭
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            CloseAppCallback("closeappcallback");
        }
        /// <summary>
        /// 通知窗体关闭
        /// </summary>
        private void CloseAppCallback(string action)
        {
            try
            {
                JObject jo = new JObject();
                jo["action"] = (JToken)action;
                JObject jotemp = new JObject();
                jotemp.Add("siteid", (JToken)SSqkqLAR7HSqfIQgdg.mAsAMI5tNcKMIQ6Xly.vp6EZMjSu);
                jotemp.Add("userid", (JToken)SSqkqLAR7HSqfIQgdg.mAsAMI5tNcKMIQ6Xly.QnUYmPhBk);
                jotemp.Add("appname", (JToken)"LRSystemConfig");
                // "text" holds a serialized JSON string rather than a nested object, so a receiver
                // must parse twice; incoming messages are read the same way through
                // datacs["text"].ToString().
                jo["text"] = (JToken)jotemp.ToString(Newtonsoft.Json.Formatting.None);
                ProcessMessage pm = new ProcessMessage();
                pm.msgtype = "LRSystemConfig";
                pm.msgtext = JsonConvert.SerializeObject(jo);
                // The sender is identified by this process's main window handle, written as its
                // numeric string.
                pm.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pm);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("LRSystemConfig-frmMain:" + ex.ToString());
            }
        }
        /// <summary>
        /// 获取操作员状态
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            JObject jobj = new JObject();
            jobj["action"] = (JToken)"getoperatorsstate";

            JObject jtext = new JObject();
            jtext.Add("siteid", (JToken)SSqkqLAR7HSqfIQgdg.mAsAMI5tNcKMIQ6Xly.vp6EZMjSu);
            jtext.Add("userid", (JToken)SSqkqLAR7HSqfIQgdg.mAsAMI5tNcKMIQ6Xly.QnUYmPhBk);
            jobj["text"] = (JToken)jtext.ToString(Newtonsoft.Json.Formatting.None);
            ProcessMessage pm = new ProcessMessage();
            pm.msgtype = "LRSystemConfig";
            pm.msgtext = JsonConvert.SerializeObject(jobj);
            pm.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
            // This callback name matches the action that WndProc handles by storing the
            // "operators" value.
            pm.callbackfunction = "GetOperatorsCallBack";
            SendProcessMessage.Send(pm);
        }
        /// <summary>
        /// Reports the window state name, such as Maximized, to page script as a quoted string; any
        /// failure is silently ignored.
        /// </summary>
        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                ExecuteJavascript("WindowStateChanged('" + this.WindowState.ToString() + "')");
            }
            catch { }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not during finalization.
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// 初始化窗体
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
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.SizeChanged += new System.EventHandler(this.frmMain_SizeChanged);
            this.ResumeLayout(false);
        }
    }
}
