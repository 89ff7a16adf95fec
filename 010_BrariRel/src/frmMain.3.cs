/*
 * Hosts the main Chromium-based window and connects it to other desktop programs through Windows
 * messages. When the form is first shown, it records its own window handle and sends two requests
 * to another program. Those requests are named after the SFlogin_SDWS and DC_sync_result commands.
 * WndProc receives WM_COPYDATA messages, unpacks a JSON command and either updates shared
 * AsApplication state or hands a JSON result to a page function through ExecuteJavascript. The
 * form also replaces the browser's right-click menu with at most two custom items, which its
 * command handler acts on.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using Chromium;
using Chromium.WebBrowser;
using Chromium.Event;
using Net.HtmlUI;
using BrariRel.Codes.Common;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web;
namespace BrariRel
{
    public partial class frmMain : HtmlUIForm
    {
        #region 初始化
        /// <summary>
        /// Besides the window settings, this wires frmMain_Shown, and that handler is what sends
        /// the startup requests.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1160, 621);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新病案信息系统";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new EventHandler(this.frmMain_Shown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// oYbuFwFgF is released only on an explicit dispose, never from the finalizer path; base
        /// disposal always runs afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (oYbuFwFgF != null))
            {
                oYbuFwFgF.Dispose();
            }
            base.Dispose(disposing);
        }
        public string WindowsProgeramFolderPath = "";
        public string CAPath = "";

        /// <summary>
        /// InitializeComponent has to run before the menu hooks. The hooks are attached only when
        /// the HtmlUIForm base provides a ContextMenuHandler.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            if (this.ContextMenuHandler != null)
            {
                this.ContextMenuHandler.OnBeforeContextMenu += ContextMenuHandler_OnBeforeContextMenu;

                this.ContextMenuHandler.OnContextMenuCommand += ContextMenuHandler_OnContextMenuCommand;
            }
        }

        /// <summary>
        /// The command ids are the ones added in ContextMenuHandler_OnBeforeContextMenu, and any
        /// other id is ignored. Id 1001 copies nothing when CopyVisitorID is null or empty.
        /// </summary>
        void ContextMenuHandler_OnContextMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e)
        {

            int type = e.CommandId;

            if (type == 1000)
            {
                this.ShowDevTools();
                return;
            }
            else if (type == 1001)
            {
                if (!string.IsNullOrEmpty(BrariRel.Codes.AsApplication.CopyVisitorID))
                {
                    string txt = BrariRel.Codes.AsApplication.CopyVisitorID;
                    System.Windows.Forms.Clipboard.SetDataObject(txt);
                }
            }
        }

        void ContextMenuHandler_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            // Clearing drops every default browser entry, so the menu holds only the items added
            // below and can end up empty.
            e.Model.Clear();
            int flag = BrariRel.Codes.AsApplication.ShowCopyVisitorID;
            if (flag == 1)
            {
                e.Model.AddItem(1001, "复制访问人信息");
                // Resetting the flag makes the copy item a one-time offer: it appears on the next
                // right-click only, unless ShowCopyVisitorID is set to 1 again.
                BrariRel.Codes.AsApplication.ShowCopyVisitorID = 0;
            }

            if (BrariRel.Codes.AsApplication.IsDebug)
            {
                // The separator is added only when an item is already present. With the copy flag
                // set in debug mode the menu is copy item, separator, dev mode; in debug mode
                // alone it is just the dev mode item.
                if (e.Model.Count > 0)
                {
                    e.Model.AddSeparator();
                }
                e.Model.AddItem(1000, "开发模式");
            }

        }
        #endregion

        protected override void WndProc(ref Message m)
        {

            // On a window move the browser host is told that a move has started, and the message
            // then continues on to the normal handling below.
            bool bShow = (m.Msg == BrariRel.Codes.Common.ImportFromDLL.WM_MOVE);
            if (bShow == true)
            {
                if (this.Chromium.BrowserHost != null)
                {
                    this.Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }


            try
            {
                // A WM_COPYDATA message is fully handled here and returns without reaching
                // base.WndProc, even when the command is unknown or processing throws.
                if (m.Msg == 74)//WM_COPYDATA
                {
                    COPYDATASTRUCT mystr = new COPYDATASTRUCT();
                    System.Type mytype = mystr.GetType();
                    mystr = (COPYDATASTRUCT)m.GetLParam(mytype);

                    // The payload string is run through TorvoNo.DeString with a fixed key string,
                    // URL-decoded and then parsed. Its data field is itself a JSON string that
                    // holds cmdType and para.
                    JObject jo = JObject.Parse(HttpUtility.UrlDecode(TorvoNo.DeString(mystr.lpData, "YOUR_MESSAGE_KEY")));
                    string strFrom = (string)BrariRel.Codes.Common.ConvertTo.ToObjectString(jo["fromapp"]);
                    JObject jo2 = JObject.Parse(BrariRel.Codes.Common.ConvertTo.ToObjectString(jo["data"]));

                    // If cmdType or para is missing, the ToString call throws here; the outer
                    // catch logs it and the message is dropped.
                    string cmdType = jo2["cmdType"].ToString();
                    string para = jo2["para"].ToString();
                    string callid = BrariRel.Codes.Common.ConvertTo.ToObjectString(jo["callid"]);
                    string callRow = BrariRel.Codes.Common.ConvertTo.ToObjectString(jo["callrow"]);



                    JObject jResult = new JObject();
                    string strResult = "";

                    // Most cases parse para and pass it unchanged to a page function. When para is
                    // not valid JSON, a {result:false,message:...} object is sent instead, so the
                    // page still gets an answer.
                    switch (cmdType)
                    {
                        case "jc_medicare_import":
                            try
                            {
                                jResult = JObject.Parse(para);
                            }
                            catch (Exception exx)
                            {
                                jResult.Add("result", false);
                                jResult.Add("message", "参数不符合json规范");
                                BrariRel.Codes.Common.ErrorLog.AddErrorLog(exx, cmdType);
                            }
                            // Compact serialisation plus JavaScriptStringEncode keeps the JSON
                            // valid inside a single-quoted script literal. For example, para
                            // {"a":1} becomes recFromLr('{\"a\":1}').
                            strResult = "recFromLr('" + HttpUtility.JavaScriptStringEncode(jResult.ToString(Formatting.None)) + "')";
                            break;
                        case "splitdrugs":
                            try
                            {
                                jResult = JObject.Parse(para);
                            }
                            catch (Exception exx)
                            {
                                jResult.Add("result", false);
                                jResult.Add("message", "接收程序执行异常");
                                BrariRel.Codes.Common.ErrorLog.AddErrorLog(exx, cmdType);
                            }
                            strResult = "closesplitdrugs('" + HttpUtility.JavaScriptStringEncode(jResult.ToString(Formatting.None)) + "')";
                            break;
                        // This case only stores userid as Operators and leaves strResult empty, so
                        // no script runs; a parse failure is just logged.
                        case "SFlogin_SDWS":
                            try
                            {
                                jResult = JObject.Parse(para);
                                BrariRel.Codes.AsApplication.Operators = BrariRel.Codes.Common.ConvertTo.ToObjectString(jResult["userid"]);
                            }
                            catch (Exception exx)
                            {
                                Codes.Common.ErrorLog.AddErrorLog(exx, cmdType);
                            }
                            break;
                        case "recv_callback":
                            try
                            {
                                jResult = JObject.Parse(para);
                            }
                            catch (Exception exx)
                            {
                                jResult.Add("result", false);
                                jResult.Add("message", "接收程序执行异常");
                                BrariRel.Codes.Common.ErrorLog.AddErrorLog(exx, cmdType);
                            }
                            strResult = "recvCallback('" + HttpUtility.JavaScriptStringEncode(jResult.ToString(Formatting.None)) + "')";
                            break;
                        case "recv_notify":
                            try
                            {
                                jResult = JObject.Parse(para);
                            }
                            catch (Exception exx)
                            {
                                jResult.Add("result", false);
                                jResult.Add("message", "接收程序通知异常");
                                BrariRel.Codes.Common.ErrorLog.AddErrorLog(exx, cmdType);
                            }
                            strResult = "recvNotify('" + HttpUtility.JavaScriptStringEncode(jResult.ToString(Formatting.None)) + "')";
                            break;
                        case "DC_sync_result":
                            try
                            {
                                JObject jpara2 = JObject.Parse(para);
                                // Result counts as true only when the key exists and its string
                                // form lowercases to "true", so both true and "True" qualify. A
                                // missing key or any other value logs the raw para.
                                bool result2 = (jpara2.ContainsKey("result") && (BrariRel.Codes.Common.ConvertTo.ToObjectString(jpara2["result"])).ToLower() == "true");
                                if (result2)
                                {
                                    // The taginfo value must itself be a JSON object string. A
                                    // parse failure here falls to the catch below and logs the raw
                                    // para.
                                    BrariRel.Codes.AsApplication.TagInfo = JObject.Parse(BrariRel.Codes.Common.ConvertTo.ToObjectString(jpara2["taginfo"]));
                                }
                                else
                                {
                                    BrariRel.Codes.Common.ErrorLog.AddLog("同步结果异常：" + para);
                                }
                            }
                            catch (Exception exx)
                            {
                                BrariRel.Codes.Common.ErrorLog.AddErrorLog(exx, "同步结果异常：" + para);
                            }
                            break;
                        // An unknown cmdType does nothing, but the message is still consumed by
                        // the return below.
                        default:
                            break;
                    }

                    // Only the cases that built a callback string run script. SFlogin_SDWS,
                    // DC_sync_result and unknown commands produce none.
                    if (!string.IsNullOrEmpty(strResult))
                    {
                        //将执行结果返回客户端
                        this.ExecuteJavascript(strResult);
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                BrariRel.Codes.Common.ErrorLog.AddErrorLog(ex, "WndProc");
                return;
            }

            try
            {
                // All other messages take the default path. Exceptions from it are logged instead
                // of being propagated out of the message loop.
                base.WndProc(ref m);

            }
            catch (Exception ex)
            {
                BrariRel.Codes.Common.ErrorLog.AddErrorLog(ex, "WndProc");
            }
           
        }
        private void frmMain_Shown(object sender, EventArgs e)
        {
            try
            {

                Process pro = Process.GetCurrentProcess();
                // The handle is stored as its decimal string in CurrentAppid. When that string is
                // "05" or empty, the window is looked up again by its title, the same text that
                // InitializeComponent sets.
                IntPtr lrv5Handle = pro.MainWindowHandle;
                BrariRel.Codes.AsApplication.CurrentAppid = lrv5Handle.ToString();

                if (BrariRel.Codes.AsApplication.CurrentAppid == "05" || string.IsNullOrEmpty(BrariRel.Codes.AsApplication.CurrentAppid))
                {
                    lrv5Handle = BrariRel.Codes.Common.ImportFromDLL.FindWindow(null, "新病案信息系统");
                    BrariRel.Codes.AsApplication.CurrentAppid = lrv5Handle.ToString();
                }

                // Both requests carry the same siteid and operator JSON and go to SendAppid. Their
                // last argument has the same name as a WndProc case, SFlogin_SDWS and
                // DC_sync_result respectively.
                JObject jPara = new JObject();
                jPara.Add("siteid", BrariRel.Codes.AsApplication.Siteid);
                jPara.Add("operator", BrariRel.Codes.AsApplication.Userid);

                BrariRel.Codes.Common.AppSendParaUtil.SendToLRAppPara(
                    BrariRel.Codes.AsApplication.SendAppid,
                    "datatransport_getdoctorinfo",
                    jPara.ToString(Formatting.None),
                     "SFlogin_SDWS");
                BrariRel.Codes.Common.AppSendParaUtil.SendToLRAppPara(
                     BrariRel.Codes.AsApplication.SendAppid,
                    "datatransport_getNIpatAlert",
                    jPara.ToString(Formatting.None),
                     "DC_sync_result");
            }
            catch (Exception ex)
            {
                // A failure in either send is logged and leaves the form running; if the first
                // send throws, the second is not attempted.
                BrariRel.Codes.Common.ErrorLog.AddErrorLog(ex, "frmMain_Shown");
            }
        }
    }
}
