/*
 * Hosts a Chromium page in a WinForms window and connects it to native code. Page-invoked V8
 * handlers copy text to the clipboard, pick a local image and return it as base64 JSON, fetch an
 * authorization address over HTTP and open it, and forward registration requests to a host
 * application. Replies from that host arrive as WM_COPYDATA messages in WndProc, where they are
 * decoded, dispatched by action name and used to update shared AsApplication fields such as
 * Operators, IsSuccessOpenFunction and state. CheckCompany and GetConmmpanyBisOpen later read
 * those fields back to the page. On Shown the form records its window handle and requests
 * operators; on close it sends a close notice.
 */
using System;
using System.Diagnostics;
using Chromium.Event;
using System.Windows.Forms;
using System.Drawing;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI;
using Newtonsoft.Json.Linq;
using System.Resources;
using System.ComponentModel;
using MivoLia.Codes;
using MivoLia.Codes.Common;

namespace MivoLia
{
    public partial class frmMain : HtmlUIForm
    {


        #region 复制剪切粘贴

        /// <summary>
        /// 复制粘贴剪切
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CopentyCont(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string value; //需要复制的内容

            #region 参数判断
            // Exactly one argument is required; any other count shows an error on the page and
            // returns before the clipboard is touched.
            if (e.Arguments.Length != 1)
            {
                this.ExecuteJavascript("AlertParaErrorMsg(\"url为空\")");
                return;
            }
            value = e.Arguments[0].ToString();
            #endregion

            try
            {
                // Passing true keeps the text on the clipboard after the application exits; if
                // SetDataObject throws, the catch below shows the failure message instead.
                Clipboard.SetDataObject(value, true);

                // The toast runs inside the frame named main-iframe, so that frame must exist in
                // the loaded page for any feedback to appear.
                this.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript(
                    "layer.msg('复制成功！', { icon: 1, time: 1000 })");
            }
            catch (Exception)
            {
                this.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript(
                   "layer.msg('复制失败！', { icon: 2, time: 1000 })");
            }
            return;
        }

        /// <summary>
        /// 从电脑上找图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SelectLocalImageFile(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The JObject is serialized to a JSON string, so the page receives text it must parse;
            // for example, a cancelled dialog yields {"filename":"","filesize":"0"}.
            e.SetReturnValue(CfrV8Value.CreateString(SelectLocalImage().ToString()));
        }

        /// <summary>
        /// 用于H5页面选择本机照片
        /// </summary>
        /// <returns></returns>
        public JObject SelectLocalImage()
        {
            JObject p = new JObject();
            // These defaults are what the page receives when the dialog is cancelled, so both keys
            // are present even when no file is chosen.
            string length = "0";
            string base64Images = "";
            try
            {
                OpenFileDialog file = new OpenFileDialog();
                file.Title = "请选择图片文件";
                file.Filter = "图片|*.jpg;*.jpeg;*.png;*.gif";
                if (file.ShowDialog() == DialogResult.OK)
                {
                    // The variable first holds the chosen path, then is overwritten with the
                    // base64 text from ImageUtil, which also sets length through its out
                    // parameter.
                    base64Images = file.FileName;
                    base64Images = ImageUtil.GetBase64Image(base64Images, out length);
                }
            }
            catch (Exception err)
            {
                // Exceptions are logged under this label and not rethrown, so the caller still
                // receives the JObject built below.
                ErrorLog.AddErrorLog(err, "SelectFileForOpen");
            }
            p.Add("filename", base64Images);
            p.Add("filesize", length);
            return p;
        }

        /// <summary>
        /// 窗体右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuHandler_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            //右键菜单去掉基本选项
            //清除所有现有菜单项目
            e.Model.Clear();

            bool isdebug = MivoLia.Codes.AsApplication.IsDebug;
            // Outside debug mode the model stays empty after Clear, so right-clicking shows no
            // menu items.
            if (!isdebug)
            {
                return;
            }
            if (e.Model.Count > 0)
            {
                e.Model.AddSeparator();
            }
            // Command id 1000 must match the id tested in ContextMenuHandler_OnContextMenuCommand,
            // which opens the developer tools.
            e.Model.AddItem(1000, "调试窗体");
        }

        /// <summary>
        /// 处理菜单单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuHandler_OnContextMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e)
        {
            int cmd = e.CommandId;
            // Any other command id is ignored, since only the debug item is ever added.
            if (cmd == 1000)
            {
                this.ShowDevTools();
            }
            return;
        }

        #endregion

        #region 获取抛给页面的请求

        /// <summary>
        /// 获取抖音二维码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetDyQRCodeback(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            bool sucess = false;
            string msg = "";
            JObject p = new JObject();
            JObject info = new JObject();
            try
            {
                // Once the account list reaches MaxCount no request is made, and the page receives
                // success false with this message.
                if (MivoLia.Codes.AsApplication.DouYinAccountList.Count >= MivoLia.Codes.AsApplication.MaxCount)
                {
                    msg = "当前企业注册数量已达到最大值！";
                }
                else
                {
                    JObject para = new JObject();
                    para.Add("siteid", MivoLia.Codes.AsApplication.Siteid);
                    string url = "http://douyin.example//api/UserAuth.ashx?action=getauthaddress";

                    // An empty response is turned into an exception, so the catch reports it as
                    // the error text sent back to the page.
                    string s = HttpUtil.SendHttpPost(url, para.ToString());
                    if (s.Length == 0)
                    {
                        throw new Exception("获取抖音二维码超时");
                    }
                    // The response must contain a success field; when it is true, address is read,
                    // otherwise the server's error text is passed on.
                    info = (JObject)JObject.Parse(s);
                    if (Convert.ToBoolean(info["success"].ToString()) == false)
                    {
                        msg = Convert.ToString(info["error"]);
                    }
                    else
                    {
                        string address = info["address"].ToString();
                        Uri addressUri;
                        // Only absolute http or https addresses are opened; for example, a
                        // relative path or a file: URI sets the invalid-address message instead.
                        if (Uri.TryCreate(address, UriKind.Absolute, out addressUri)
                            && (addressUri.Scheme == Uri.UriSchemeHttp || addressUri.Scheme == Uri.UriSchemeHttps))
                        {
                            MivoLia.Common.PublicClass.OpenBrowser(address);
                            sucess = true;
                        }
                        else
                        {
                            msg = "授权地址无效";
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any failure, including JSON parse errors or missing keys, becomes the error
                // message; info keeps whatever had been parsed before the failure.
                msg = err.Message;
            }

            // The callback receives {success, error, data}, where data is the full server response
            // or an empty object.
            p.Add("success", sucess);
            p.Add("error", msg);
            p.Add("data", info);

            //调用javascript的回调函数
            this.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetDyQRCodebackFuncCallBack(" + p.ToString() + ")");
        }

        /// <summary>
        /// 检测公众号企业
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckCompany(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            //判断企业是否存在
            e.SetReturnValue(CfrV8Value.CreateString(MivoLia.Codes.AsApplication.state));
        }


        /// <summary>
        /// 向主系统发送消息，验证唯一签名，是否是主动注册请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendOpenFunction(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject p = null;
            // A null argument array and a wrong argument count both return the same text, which
            // the page can treat as a rejected call.
            if (e.Arguments == null)
            {
                e.SetReturnValue(CfrV8Value.CreateString("参数不全"));
                return;
            }
            if (e.Arguments.Length == 2)
            {
                p = new JObject();
                p.Add("siteid", MivoLia.Codes.AsApplication.Siteid);
                p.Add("userid", MivoLia.Codes.AsApplication.Userid);
                p.Add("apptype", 10018);
                // Arguments are read by position: the contact name first, then the phone number.
                p.Add("linkman", e.Arguments[0].StringValue);
                p.Add("linkmanphone", e.Arguments[1].StringValue);

                // The host's reply arrives later in WndProc under action
                // sendopenfunctionmsg_callback, which notifies the page and updates the
                // AsApplication flags.
                MivoLia.Codes.Common.AppSendParaUtil.SendToLRAppPara(
                 AsApplication.SendAppid, "sendopenfunctionmsg", p.ToString(Newtonsoft.Json.Formatting.None), "sendopenfunctionmsg_callback");

                // An empty string only tells the page the request was dispatched, not that the
                // host accepted it.
                e.SetReturnValue(CfrV8Value.CreateString(""));
            }
            else
            {
                e.SetReturnValue(CfrV8Value.CreateString("参数不全"));
            }
        }


        private void GetConmmpanyBisOpen(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Returns the flag that the sendopenfunctionmsg_callback branch in WndProc sets to
                // "1" after the host replies.
                e.SetReturnValue(CfrV8Value.CreateString(AsApplication.IsSuccessOpenFunction));
            }
            catch (System.Exception ex)
            {
                this.Chromium.ExecuteJavascript("showMessage(\"获取站点信息失败\"" + ex.Message + ")");
            }
        }
        #endregion

        #region 程序主界面
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            MivoLia.Codes.Common.AppSendParaUtil.SendToLRAppPara("closeappcallback");
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            JObject p;
            IntPtr hwnd;

            // MainWindowHandle can be zero when the process has no main window handle yet; the
            // fallback then looks the window up by its title, which InitializeComponent sets to
            // the same text.
            hwnd = Process.GetCurrentProcess().MainWindowHandle;
            // The handle's decimal string becomes CurrentAppid, so "0" marks a handle that was not
            // found.
            AsApplication.CurrentAppid = hwnd.ToString();
            if (AsApplication.CurrentAppid == "0" || string.IsNullOrEmpty(AsApplication.CurrentAppid))
            {
                hwnd = ImportFromDLL.FindWindow(null, "抖音");
                AsApplication.CurrentAppid = hwnd.ToString();
            }

            p = new JObject();
            p.Add("siteid", MivoLia.Codes.AsApplication.Siteid);
            p.Add("userid", MivoLia.Codes.AsApplication.Userid);
            // The reply is handled in WndProc by the getoperators_callback branch, which fills
            // AsApplication.Operators.
            MivoLia.Codes.Common.AppSendParaUtil.SendToLRAppPara(AsApplication.SendAppid, "getoperators", p.ToString(Newtonsoft.Json.Formatting.None), "getoperators_callback");
        }
        #endregion

        #region 接收主系统发来的消息
        protected override void WndProc(ref Message m)
        {
            ImportFromDLL.COPYDATASTRUCT cds;

            switch (m.Msg)
            {
                // WM_COPYDATA carries the host application's replies; the data behind the struct
                // is only valid while this message is being processed, so it is decoded here
                // synchronously.
                case 0x004A: //WM_COPYDATA
                    cds = new ImportFromDLL.COPYDATASTRUCT();

                    cds = (ImportFromDLL.COPYDATASTRUCT)m.GetLParam(cds.GetType());

                    try
                    {
                        #region 接收消息，并解析数据
                        // Decoding order is TorvoNo.DeString with the key, then URL decoding, then
                        // JSON parsing; the envelope holds msgtype, msgtext, sendid and
                        // callbackfunction, and msgtext is itself a JSON string.
                        JObject responseInfo = (JObject)JObject.Parse(System.Web.HttpUtility.UrlDecode(TorvoNo.DeString(cds.lpData, "IPC_KEY_PLACEHOLDER")));
                        string msgtype = (string)ConvertTo.ToObjectString(responseInfo["msgtype"]);
                        JObject msginfo = (JObject)JObject.Parse(ConvertTo.ToObjectString(responseInfo["msgtext"]));

                        // A missing action or text field throws a null reference, which the outer
                        // catch logs without notifying the page.
                        string action = msginfo["action"].ToString();
                        string data = msginfo["text"].ToString();
                        string sendid = (string)ConvertTo.ToObjectString(responseInfo["sendid"]);
                        string callbackfunction = (string)ConvertTo.ToObjectString(responseInfo["callbackfunction"]);

                        JObject p1 = new JObject();
                        switch (action)
                        {
                            #region 获取授权账户的操作者运营账户
                            case "getoperators_callback":
                                try
                                {
                                    p1 = (JObject)JObject.Parse(data);
                                    // The data text must be a JSON object whose operators member
                                    // parses as an array; otherwise the inner catch logs the error
                                    // and Operators keeps its previous value.
                                    AsApplication.Operators = JArray.Parse(p1["operators"].ToString());
                                    ErrorLog.AddLog("getoperators_callback" + AsApplication.Operators?.ToString());
                                }
                                catch (Exception err)
                                {
                                    ErrorLog.AddLog("getoperators_callback" + err.Message);
                                }
                                break;
                            #endregion

                            #region 主动开通抖音功能通知接口
                            case "sendopenfunctionmsg_callback":
                                try
                                {
                                    p1 = (JObject)JObject.Parse(data);
                                    // The page callback runs first; the flags below are then set,
                                    // and CheckCompany and GetConmmpanyBisOpen return them to the
                                    // page afterwards.
                                    this.ExecuteJavascript("AsyncSendOpenFunctionMsgCallBack(" + p1.ToString() + ")");

                                    AsApplication.IsSuccessOpenFunction = "1";
                                    #region 清除公众号状态
                                    AsApplication.state = "4";
                                    #endregion
                                    ErrorLog.AddLog("sendopenfunctionmsg_callback" + AsApplication.Operators?.ToString());
                                }
                                catch (Exception err)
                                {
                                    ErrorLog.AddLog("sendopenfunctionmsg_callback" + err.Message);
                                }
                                break;
                            #endregion
                            default:
                                break;
                        }
                        #endregion
                    }
                    catch (Exception err)
                    {
                        ErrorLog.AddLog("frmMain WndProc Error:" + err.Message);
                    }
                    // Returning here skips base.WndProc, so handled copy-data messages do not
                    // reach default processing.
                    return;

                case 0x0003: //WM_MOVE
                    // BrowserHost is null until the browser has been created, so moves before then
                    // only reach the base handler.
                    if (this.Chromium.BrowserHost != null)
                    {
                        this.Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                    }
                    break;

                default:
                    break;
            }

            // Base processing is wrapped so that its exceptions are logged instead of propagating
            // out of WndProc.
            try
            {
                base.WndProc(ref m);
            }
            catch (System.Exception err)
            {
                ErrorLog.AddLog("frmMain WndProc Error:" + err.Message);
            }
        }
        #endregion

        #region 系统消息处理

        /// <summary>
        /// 窗体尺寸发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowSize(object sender, EventArgs e)
        {
            // Errors from reading the state or running the script are ignored, so a resize never
            // reports a failure.
            try
            {
                // The page receives "min" while the window is maximized and "max" in every other
                // state.
                string v = "max";
                if (WindowState == FormWindowState.Maximized)
                {
                    v = "min";
                }
                else
                {
                    v = "max";
                }
                this.Chromium.ExecuteJavascript("ChangeFrameMinMaxBtnIcon('" + v + "')");
            }
            catch (Exception) { }
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, that is from Dispose rather than
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1160, 621);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(3, 2, 3, 2);
            this.Name = "frmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "抖音";
            this.Resize += new System.EventHandler(this.WindowSize);
            this.FormClosed += new FormClosedEventHandler(this.frmMain_FormClosed);
            this.Shown += new EventHandler(this.frmMain_Shown);
            this.ResumeLayout(false);
        }
        #endregion


    }
}
