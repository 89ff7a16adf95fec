/*
 * Handles the main window's side of the embedded Chromium page and of the messages exchanged with
 * another window. Once the form is shown it records its window handle and sends startup and query
 * messages through the external sender; WM_COPYDATA replies arriving in WndProc are parsed and
 * stored in AsApplication.Config or passed to the page. Script handlers answer page calls by
 * reading that same shared config or by using the file dialogs, the clipboard and a browser.
 * Closing the form sends a close notice, and context-menu handlers offer developer tools when the
 * config allows them.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Net.HtmlUI;
using Chromium;
using ObdaRa.Code;
using System.IO;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using ObdaRa.Win;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using Chromium.Remote;
using Task = System.Threading.Tasks.Task;
using Chromium.Event;
using ObdaRa.Win.Controller;
using System.Diagnostics;
using System.Management;

namespace ObdaRa
{
    public partial class frmMain : HtmlUIForm
    {
        #region 选择文件
        /// <summary>
        /// 选择文件
        /// </summary>
        public string SelectFileForOpen()
        {
            // Any failure, including a cancelled dialog, is logged and turned into an empty
            // string, so callers must treat "" as "no file".
            try
            {
                string vResult = "";
                bool vOK = false;
                // The dialog is always shown; the branch has no real condition.
                if(true)
                {
                    OpenFileDialog vFileDialog = new OpenFileDialog();
                    vFileDialog.Title = "选择发送的文件";
                    vFileDialog.Filter = "All (*.*)|*.*";
                    vOK = vFileDialog.ShowDialog() == DialogResult.OK;
                    if (vOK)
                    {
                        // On cancel vResult stays empty, and building a FileInfo from an empty
                        // path throws, which sends control to the catch below.
                        vResult = vFileDialog.FileName;
                    }
                }
                JObject vResp = new JObject();
                FileInfo vFile = new FileInfo(vResult);
                // Size is reported in whole kilobytes rounded up, for example 1500 bytes gives
                // 1500/1024.0 = 1.46 and becomes 2, while an empty file gives 0.
                vResp.Add("FileSize",Math.Ceiling((vFile.Length / 1024.0)));
                vResp.Add("Path", vResult);
                vResp.Add("Preview",ImageUtil.GetBase64Image(vResult));
                // The page receives a JSON object with FileSize, Path and Preview keys.
                return vResp.ToString();

            }
            catch (Exception vEx)
            {
                ErrorLog.AddErrorLog(vEx, "选择文件");
                return "";
            }

        }
        #endregion

        #region 执行javascript
        /// <summary>
        /// 执行javascript
        /// </summary>
        public void ExecuteJavascript(string execjs, string iframename )
        {
            // Runs script in a named frame only; with no name, an unknown frame or a frame whose
            // Url is empty, nothing runs and nothing is reported.
            try
            {
                //判断是否需要执行在
                bool vIsFrame = BelnoRix.IsNotEmpty(iframename);
                CfxFrame vMainFrame = null;
                if(vIsFrame)
                {
                    // GetFrame looks the frame up by name in the current browser, so the name must
                    // match a frame that is already loaded.
                    vMainFrame = this.Chromium.Browser.GetFrame(iframename);
                }
                if(vMainFrame != null)
                {
                    if(vMainFrame.Url != "")
                    {
                        vMainFrame.ExecuteJavaScript(execjs);
                    }
                }
                

            }
            catch (Exception vEx)
            {
                // The frame name is added to the log entry so failures can be tied to the frame
                // that was targeted.
                ErrorLog.AddErrorLog(vEx, "执行javascript" + iframename);
            }
        }
        #endregion

        #region 右键菜单-显示前

        private void OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            // The default menu entries are removed, so the menu is either empty or holds only the
            // developer tools item.
            e.Model.Clear();
            //右键显示控制
            bool vIsShow = AsApplication.Config.IsShowDevTool;
            if (vIsShow)
            {
                if (e.Model.Count > 0)
                {
                    e.Model.AddSeparator();
                }
                // The command id set here is the value OnContextMenuCommand casts back to
                // EnumContextMenuType.
                e.Model.AddItem((int)EnumContextMenuType.ShowDevTools, "&开发者工具");
            }

        }

        #endregion

        #region 右键菜单-选择后

        private void OnContextMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e)
        {
            // The cast is made before the try so the command value is still available for the log
            // message.
            EnumContextMenuType vCommand = (EnumContextMenuType)e.CommandId;
            try
            {
                switch (vCommand)
                {
                    // Only the developer tools command is handled; any other id falls through the
                    // switch and does nothing.
                    case EnumContextMenuType.ShowDevTools:
                        {
                            this.ShowDevTools();
                            break;
                        }
                }
            }
            catch (Exception vEx)
            {
                ErrorLog.AddErrorLog(vEx, "右键菜单-选择后-类型:" + vCommand);
            }
        }
        #endregion

        #region 窗口加载完成
        /// <summary>
        /// Wired to the form's Shown event, so it runs once the window exists and has a handle.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // The process main window handle can still be zero at this point, which is why the
                // title lookup below is kept as a fallback.
                AsApplication.Config.CurrentAppid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                if (AsApplication.Config.CurrentAppid == "0" || BelnoRix.IsEmpty(AsApplication.Config.CurrentAppid))
                {
                    // FindWindow searches by the form title, so changing Text in the designer
                    // changes what this lookup finds.
                    AsApplication.Config.CurrentAppid = ImportFromDLL.FindWindow(null, this.Text).ToString();
                }

                if(true)
                {
                    JObject vMessage = new JObject();
                    vMessage["SiteID"] = AsApplication.Config.SiteID;
                    vMessage["UserID"] = AsApplication.Config.UserID;
                    vMessage["desktop"] = "client";
                    vMessage["Handle"] = Process.GetCurrentProcess().MainWindowHandle.ToInt32();
                    // Announces this client with its site, user and window handle, so the other
                    // side can address WM_COPYDATA replies to this window.
                    G1SFqtnhLHtJRYflcZ.isuf3di1CZw8tYcc4T.jYU9kCm92(AsApplication.Config.SendAppid, "client_startup", vMessage.ToString(Formatting.None), "");
                }

                if (true)
                {
                    JObject vMessage = new JObject();
                    vMessage["SiteID"] = AsApplication.Config.SiteID;
                    vMessage["UserID"] = AsApplication.Config.UserID;
                    // The last arguments "ready", "error" and "GetConfig" are the same strings
                    // that WndProc uses as msgtype case labels.
                    G1SFqtnhLHtJRYflcZ.isuf3di1CZw8tYcc4T.jYU9kCm92(AsApplication.Config.SendAppid, "get_operators", vMessage.ToString(Formatting.None), "ready");
                    G1SFqtnhLHtJRYflcZ.isuf3di1CZw8tYcc4T.jYU9kCm92(AsApplication.Config.SendAppid, "check_login", vMessage.ToString(Formatting.None), "error");
                    G1SFqtnhLHtJRYflcZ.isuf3di1CZw8tYcc4T.jYU9kCm92(AsApplication.Config.SendAppid, "get_config", vMessage.ToString(Formatting.None), "GetConfig");
                }
            }
            catch (Exception vEx)
            {
                // Startup failures are shown to the user in a message box rather than written to
                // the error log.
                MessageBox.Show(vEx.Message);
            }
        }
        #endregion

        #region 窗口关闭
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Sends the same site and user identity as at startup, tagged client_close, with no
            // reply type.
            JObject vMessage = new JObject();
            vMessage.Add("SiteID", AsApplication.Config.SiteID);
            vMessage.Add("UserID", AsApplication.Config.UserID);
            vMessage.Add("desktop", "client");
            G1SFqtnhLHtJRYflcZ.isuf3di1CZw8tYcc4T.jYU9kCm92(AsApplication.Config.SendAppid, "client_close", vMessage.ToString(Formatting.None),"");
        }
        #endregion

        #region 监听

        /// <summary>
        /// Copy-data messages are decoded and handled here; all other messages, and copy-data
        /// messages that fail to parse, go on to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // WM_COPYDATA
            bool IsSendHotKey = m.Msg == 74;
            COPYDATASTRUCT vDataStruce = new COPYDATASTRUCT();
            Type vType = null;
            if (IsSendHotKey)
            {
                vType = vDataStruce.GetType();
                // GetLParam marshals the sender's COPYDATASTRUCT out of lParam; it is only valid
                // while this message is being handled.
                vDataStruce = (COPYDATASTRUCT)m.GetLParam(vType);
            }
            bool IsMove = !IsSendHotKey && m.Msg == ImportFromDLL.WM_MOVE;

            if(IsMove)
            {
                if(this.Chromium.BrowserHost != null)
                {
                    // Tells the Chromium host that the window moved, so popups and other browser
                    // UI can be placed again.
                    this.Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }

            if (IsSendHotKey)
            {
                try
                {
                    // The payload string is separated with the marker argument, URL-decoded and
                    // parsed into the outer envelope; its "msg" field holds a second JSON object
                    // with msgtype and msg.
                    JObject vMessage = BelnoRix.ToJObject(System.Web.HttpUtility.UrlDecode(MyPoint.MainExeDeString(vDataStruce.lpData, "#$!MSG!$#")), true);
                    string vSendAppid = vMessage["sendappid"].ToObjectString();
                    JObject vData = BelnoRix.ToJObject(vMessage["msg"].ToObjectString(), true);
                    string vType1 = vData["msgtype"].ToString();
                    string vMsg = vData["msg"].ToString();
                    string vIframName = vMessage["elementid"].ToObjectString();
                    string vClientId = vMessage["clientId"].ToObjectString();
                    //准备中
                    JObject vResp = new JObject();
                    string vExecJs = "";
                    switch (vType1)
                    {
                        // Stores the operators array in the shared config, where OnGetOperators
                        // later reads it.
                        case "ready":
                            {
                                try
                                {
                                    vResp = BelnoRix.ToJObject(vMsg, true);
                                    AsApplication.Config.Operators = BelnoRix.ToJArray(vResp["operators"].ToObjectString(), true);
                                }
                                catch (Exception vEx)
                                {
                                    ErrorLog.AddErrorLog(vEx, "ready");
                                }
                                break;
                            }
                        case "config":
                            {
                                try
                                {
                                    // Unlike the other cases this uses JObject.Parse directly, so
                                    // malformed text throws and is logged under "config".
                                    vResp = (JObject)JObject.Parse(vMsg);
                                    // JsonConvert.ToString with a single quote builds a quoted and
                                    // escaped JavaScript string literal, so the JSON text reaches
                                    // recviceClientMessage as one string argument.
                                    this.ExecuteJavascript("recviceClientMessage(" + JsonConvert.ToString(vResp.ToString(), '\'') + ")");
                                }
                                catch (Exception vEx)
                                {
                                    ErrorLog.AddErrorLog(vEx, "config");
                                }
                                break;
                            }
                        case "GetConfig":
                            {
                                try
                                {
                                    vResp = BelnoRix.ToJObject(vMsg, true);
                                    bool visLogin=BelnoRix.ToBool(vResp["isLogin"]);
                                    // Only a reply where isLogin is false is logged; a logged-in
                                    // reply is accepted silently.
                                    if(!visLogin)
                                    {
                                        ErrorLog.AddLog("读取配置信息-" + vMsg);
                                    }
                                }
                                catch (Exception vEx)
                                {
                                    ErrorLog.AddErrorLog(vEx, "读取配置信息-" + vMsg);
                                }
                                break;
                            }

                        case "error":
                            {
                                try
                                {
                                    // Handled the same way as GetConfig: the reply is logged only
                                    // when isLogin is false.
                                    vResp = BelnoRix.ToJObject(vMsg, true);
                                    bool visLogin = BelnoRix.ToBool(vResp["isLogin"]);
                                    if (!visLogin)
                                    {
                                        ErrorLog.AddLog("读取配置信息-" + vMsg);
                                    }
                                }
                                catch (Exception vEx)
                                {
                                    ErrorLog.AddErrorLog(vEx, "error-" + vMsg);
                                }
                                break;
                            }
                        default:
                            break;
                    }
                    if (BelnoRix.IsNotEmpty(vExecJs))
                    {
                        this.ExecuteJavascript(vExecJs);
                    }
                    // A parsed copy-data message returns here without calling base.WndProc; only a
                    // message that throws while being parsed reaches the base call below.
                    return;
                }
                catch (Exception vEx)
                {
                    ErrorLog.AddErrorLog(vEx, "接收消息");
                }
            }

            try
            {
                // Exceptions from the base handler are logged instead of being allowed to end the
                // message loop.
                base.WndProc(ref m);
            }
            catch (Exception vEx)
            {
                ObdaRa.Code.ErrorLog.AddErrorLog(vEx, "WndProc");
            }
        }

        #endregion


        #region 释放定义
        protected override void Dispose(bool disposing)
        {
            // browserNotify is disposed only when called from Dispose(), not from a finalizer, and
            // only if it was created.
            if(disposing && this.browserNotify!=null)
                this.browserNotify.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region 资源加载完成
        private void OnResourceLoadComplete(object sender, CfxOnResourceLoadCompleteEventArgs e)
        {
            // Only resources whose URL starts with this fixed prefix trigger the postMessage
            // notice; all other loads are ignored.
            bool vIsUrl = e.Request.Url.StartsWith("https://chatlink.example");

            if (vIsUrl)
            {
                this.ExecuteJavascript("window.postMessage('onOpenNative')", "");
            }
        }
        #endregion

        #region 脚本-选择文件
        private void OnSelectFileForOpen(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Returns the JSON text built by SelectFileForOpen, or an empty string on cancel or
            // error.
            e.SetReturnValue(CfrV8Value.CreateString(SelectFileForOpen()));
        }
        #endregion

        #region 脚本-下载文件
        private void OnDownloadFile(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The download URL is required as the first argument; without it the page receives an
            // error string instead of starting a download.
            if (e.Arguments == null || e.Arguments.Length == 0 || BelnoRix.IsEmpty(e.Arguments[0].StringValue))
            {
                e.SetReturnValue(CfrV8Value.CreateString("参数错误"));
                return;
            }
            string vUrl = e.Arguments[0].StringValue;
            try
            {
                // The suggested file name is the text after the last slash, for example
                // "a/b/report.pdf" gives "report.pdf"; with no slash LastIndexOf returns -1, so
                // the whole string is used.
                string vFileName = vUrl.Substring(vUrl.LastIndexOf("/") + 1);
                string vSelectFilePath = "";
                SaveFileDialog vFileDialog = new SaveFileDialog();
                vFileDialog.Title = "保存文件";
                vFileDialog.Filter = "所有文件 (*.*)|*.*";
                vFileDialog.FileName = vFileName;
                if (vFileDialog.ShowDialog() != DialogResult.OK)
                {
                    // Cancelling the save dialog returns without setting a return value.
                    return;
                }
                vSelectFilePath = vFileDialog.FileName;
                // The download runs on a background task, so the script call returns at once and
                // the result is reported later through alert.
                Task.Factory.StartNew(() =>
                {
                    string vError;
                    bool vOK = FileUtil.DownLoadFile(vUrl, vSelectFilePath, out vError);
                    if (vOK)
                    {
                        this.Chromium.ExecuteJavascript("alert('下载完成')");
                    }
                    else
                    {
                        // The error text is turned into a quoted and escaped JavaScript literal so
                        // quotes in it cannot break the alert call.
                        this.Chromium.ExecuteJavascript("alert(" + JsonConvert.ToString("下载失败:" + vError, '\'') + ")");
                    }
                });
            }
            catch (Exception vEx)
            {
                ErrorLog.AddErrorLog(vEx, "下载文件");
                this.Chromium.ExecuteJavascript("alert('下载文件失败')");
            }
        }
        #endregion

        #region 脚本-复制文本
        private void OnCopyText(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // An empty or missing argument returns without a value, which differs from a failed
            // copy that returns false.
            if (e.Arguments == null || e.Arguments.Length == 0 || BelnoRix.IsEmpty(e.Arguments[0].StringValue))
            {
                return;
            }
            bool vOK = false;
            try
            {
                Clipboard.SetText(e.Arguments[0].StringValue);
                vOK = true;
            }
            catch (Exception vEx)
            {
                ErrorLog.AddErrorLog(vEx, "复制文本");
            }
            e.SetReturnValue(CfrV8Value.CreateBool(vOK));
        }
        #endregion

        #region 脚本-打开浏览器
        private void OnOpenBrowser(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0 || BelnoRix.IsEmpty(e.Arguments[0].StringValue))
            {
                return;
            }
            bool vOK = false;
            try
            {
                // Returns true once NetUtil.OpenBrowser completes without throwing, and false if
                // it throws.
                NetUtil.OpenBrowser(e.Arguments[0].StringValue);
                vOK = true;
            }
            catch (Exception vEx)
            {
                ErrorLog.AddErrorLog(vEx, "打开浏览器");
            }
            e.SetReturnValue(CfrV8Value.CreateBool(vOK));
        }
        #endregion

        #region 脚本-读取配置
        private void OnGetAppList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The list is serialized compactly so the page receives a single JSON string to parse.
            e.SetReturnValue(CfrV8Value.CreateString(AsApplication.Config.AppList.ToString(Formatting.None)));
        }

        private void OnGetOperators(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            e.SetReturnValue(CfrV8Value.CreateString(AsApplication.Config.Operators.ToString(Formatting.None)));
        }

        private void OnGetAccounts(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject vResp = new JObject();
            // Accounts and AccountUrls are wrapped in one object so a single call returns both.
            vResp["Accounts"] = AsApplication.Config.Accounts;
            vResp["AccountUrls"] = AsApplication.Config.AccountUrls;
            e.SetReturnValue(CfrV8Value.CreateString(vResp.ToString(Formatting.None)));
        }

        /// <summary>
        /// IsAuth and IsAdmin are read from the shared config at the moment of the call, so they
        /// reflect its current values.
        /// </summary>
        private void OnGetIsAuth(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            e.SetReturnValue(CfrV8Value.CreateBool(AsApplication.Config.IsAuth));
        }

        private void OnGetIsAdmin(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            e.SetReturnValue(CfrV8Value.CreateBool(AsApplication.Config.IsAdmin));
        }
        #endregion

        #region 脚本-当前时间
        private void OnGetNowTime(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0 || BelnoRix.IsEmpty(e.Arguments[0].StringValue))
            {
                return;
            }
            string vResult = "";
            // The argument is a .NET DateTime format string, for example "HH:mm" at 14:05 gives
            // "14:05".
            string vFormat = e.Arguments[0].StringValue;
            DateTime vNow;
            try
            {
                vNow = DateTime.Now;
                // A format that .NET rejects throws, and the catch falls back to the fixed
                // "yyyy-MM-dd HH:mm:ss" pattern.
                vResult = vNow.ToString(vFormat);
            }
            catch (Exception vEx)
            {
                vNow = DateTime.Now;
                vResult = vNow.ToString("yyyy-MM-dd HH:mm:ss");
                ErrorLog.AddErrorLog(vEx, "格式化时间");
            }
            e.SetReturnValue(CfrV8Value.CreateString(vResult));
        }
        #endregion
    }
}
