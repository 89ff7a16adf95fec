/*
 * Hosts a Chromium page in a WinForms window and connects it to native code and to another
 * process. Methods that take CfrV8HandlerExecuteEventArgs hand results back to page script through
 * e.SetReturnValue: file open and save dialogs, the clipboard, opening links, the clock, and
 * values read from AsApplication.Config. Outbound messages go through
 * AppSendParaUtil.SendToLRAppPara when the form is shown and when it closes. Inbound WM_COPYDATA
 * messages are decoded in WndProc, and their data either updates AsApplication.Config (Operators,
 * which GetOperators later returns) or is passed on to page JavaScript. Most failures are written
 * to ErrorLog instead of being thrown.
 */
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using ObdaRa.Code;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace ObdaRa
{
    public partial class frmMain : HtmlUIForm
    {
        /// <summary>
        /// 选择文件
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SelectFileForOpen()
        {

            // Stays empty if the dialog is cancelled; FileInfo rejects an empty path, so in that
            // case the catch below runs and the method returns an empty string.
            string filePath = "";
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Title = "选择文件";
                openFileDialog.Filter = "所有文件|*.*";
                var fileDialog = openFileDialog;
                // ShowDialog blocks this thread until the user closes the dialog.
                bool result = fileDialog.ShowDialog() == DialogResult.OK;
                if (result)
                {
                    filePath = fileDialog.FileName;
                }
                // The result is a JSON object as text with size, fileName and image keys, which bb
                // passes to the page unchanged.
                JObject info = new JObject();
                var f = new FileInfo(filePath);
                // Size is in kilobytes, rounded up: a 1500-byte file gives 1500 / 1024 ≈ 1.46,
                // reported as 2; an empty file reports 0.
                info.Add("size", Math.Ceiling((Convert.ToDouble(f.Length) / 1024)));
                info.Add("fileName", filePath);
                // The whole selected file is passed to ImageUtil.GetBase64Image whatever its type,
                // so its output goes into the JSON along with the name and size.
                info.Add("image", ImageUtil.GetBase64Image(filePath));
                return info.ToString();
            }
            catch (Exception ex)
            {
                // Any failure (cancelled dialog, unreadable file, encoding error) is logged here
                // and the caller receives an empty string, not an exception.
                ErrorLog.AddErrorLog(ex, "SelectFileForOpen");
            }
            return "";
        }

        /// <summary>
        /// 执行JS
        /// </summary>
        /// <param name="execjs"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ExecuteJavascript(string execjs, string iframename)
        {
            try
            {
                // Script is run only inside a named child frame; with an empty frame name the
                // method returns without running anything.
                bool useIFrame = iframename.IsNotEmpty();
                if (useIFrame)
                {
                    var browser = this.Chromium.Browser;
                    var frame = browser.GetFrame(iframename);
                    // Skips frames that are missing or still on about:blank, so the script only
                    // runs in a frame that has loaded a page.
                    if (frame != null && frame.Url != "about:blank")
                    {
                        frame.ExecuteJavaScript(execjs);
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "ExecuteJavascript:" + iframename);
            }
        }

        /// <summary>
        /// 右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ContextMenuHandler_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            // Clearing the model removes every default browser menu entry, so the menu holds at
            // most the item added below.
            e.Model.Clear();
            // The inspect entry appears only when IsShowDevTool is set in the configuration;
            // otherwise the cleared menu stays empty.
            bool isShow = AsApplication.Config.IsShowDevTool;
            if (isShow)
            {
                if (e.Model.Count > 0)
                {
                    e.Model.AddSeparator();
                }
                // The enum value is used as the command id, and
                // ContextMenuHandler_OnContextMenuCommand casts it back to pick the action.
                e.Model.AddItem((int)EnumContextMenuType.ShowDevTool, "检查");
            }
        }

        /// <summary>
        /// 右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ContextMenuHandler_OnContextMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e)
        {
            // Command ids that match no case fall through to default and do nothing.
            EnumContextMenuType type = (EnumContextMenuType)e.CommandId;
            try
            {
                switch (type)
                {
                    case EnumContextMenuType.ShowDevTool:
                        this.ShowDevTools();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "ContextMenuHandler_OnContextMenuCommand:" + type.ToString());
            }

        }

        /// <summary>
        /// 窗体显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                // Records this process's main window handle as text in CurrentAppid.
                AsApplication.Config.CurrentAppid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                // If the handle text is "seek" or empty, it is looked up again with FindWindow
                // using this form's title.
                if (AsApplication.Config.CurrentAppid == "seek" || LrExtend.IsEmpty(AsApplication.Config.CurrentAppid))
                {
                    AsApplication.Config.CurrentAppid = ImportFromDLL.FindWindow(null, this.Text).ToString();
                }
                // The first message carries the numeric window handle together with the site and
                // user ids.
                var status = new JObject();
                status["ClientID"] = AsApplication.Config.SiteID;
                status["LrUserID"] = AsApplication.Config.UserID;
                status["LrCWUrl"] = "";
                status["HandleID"] = (int)Process.GetCurrentProcess().MainWindowHandle;
                // The fourth argument to the following calls names the reply:
                // GetPersonalAppConfig, retSendHandle and SendFileMessages all appear as msg cases
                // in WndProc's switch, while this call passes no name.
                AppSendParaUtil.SendToLRAppPara(AsApplication.Config.SendAppid, "ShowProcessStatus", status.ToString(Formatting.None), "");

                // The same ClientID/LrUserID payload is reused for the three request messages
                // below.
                var ex = new JObject();
                ex["ClientID"] = AsApplication.Config.SiteID;
                ex["LrUserID"] = AsApplication.Config.UserID;
                AppSendParaUtil.SendToLRAppPara(AsApplication.Config.SendAppid, "GetClientInfo", ex.ToString(Formatting.None), "GetPersonalAppConfig");
                AppSendParaUtil.SendToLRAppPara(AsApplication.Config.SendAppid, "isLoaded", ex.ToString(Formatting.None), "retSendHandle");
                AppSendParaUtil.SendToLRAppPara(AsApplication.Config.SendAppid, "notifyListener", ex.ToString(Formatting.None), "SendFileMessages");
            }
            catch (Exception ex)
            {
                // Errors during startup messaging are shown to the user instead of being logged.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 退出处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            JObject info = new JObject();
            info.Add("ClientID", AsApplication.Config.SiteID);
            info.Add("LrUserID", AsApplication.Config.UserID);
            info.Add("LrCWUrl", "");
            JObject param = info;
            // The closing notification names no reply, and closing is not cancelled or delayed
            // here.
            AppSendParaUtil.SendToLRAppPara(AsApplication.Config.SendAppid, "notifyToWechatWinProxy", param.ToString(Formatting.None), "");
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            // WM_COPYDATA is the Win32 message that carries a COPYDATASTRUCT pointer in lParam,
            // which is how data from the other process arrives.
            const int WM_COPYDATA = 0x004A;
            if (m.Msg == WM_COPYDATA)
            {
                COPYDATASTRUCT mystr = new COPYDATASTRUCT();
                Type mytype = mystr.GetType();
                // Marshals the structure out of lParam so that lpData can be decoded.
                mystr = (COPYDATASTRUCT)m.GetLParam(mytype);
                try
                {
                    // Decoding order matters: MyPoint.MainExeDeString with "ansi" first, then
                    // URL-decoding, then parsing as JSON.
                    JObject data = LrExtend.ToJObject(System.Web.HttpUtility.UrlDecode(MyPoint.MainExeDeString(mystr.lpData, "ansi")), true);
                    string action = LrExtend.ToObjectString(data["action"]);
                    var getpara = LrExtend.ToJObject(LrExtend.ToObjectString(data["para"]), true);
                    // An absent msg or error field makes ToString throw; the outer catch logs it
                    // and the message then goes to base.WndProc.
                    string msg = getpara["msg"].ToString();
                    // The error field holds the reply payload as JSON text, and each case below
                    // parses it.
                    string erro = getpara["error"].ToString();
                    string session = LrExtend.ToObjectString(data["session"]);
                    string result = LrExtend.ToObjectString(data["result"]);
                    JObject getdata = new JObject();

                    switch (msg)
                    {
                        // Stores the operator list from the reply in config, where GetOperators
                        // later serializes it back to the page.
                        case "GetPersonalAppConfig":
                            try
                            {
                                getdata = LrExtend.ToJObject(erro, true);

                                AsApplication.Config.Operators = LrExtend.ToJArray(LrExtend.ToObjectString(getdata["Operators"]), true);
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddErrorLog(ex, "GetPersonalAppConfig");
                            }
                            break;

                        case "SendTextMessage":
                            try
                            {
                                getdata = JObject.Parse(erro);
                                // The parsed payload is put into the script text as a literal
                                // object argument to the page function SendTextMessageCallBack.
                                this.ExecuteJavascript("SendTextMessageCallBack(" + getdata.ToString() + ")");
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddErrorLog(ex, "SendTextMessage");
                            }
                            break;
                        // Only failed results are logged; a successful send needs no action.
                        case "SendFileMessages":
                            try
                            {
                                JObject fileResult = LrExtend.ToJObject(erro, true);
                                bool isSuccess = LrExtend.ToBool(fileResult["success"]);
                                if (!isSuccess)
                                {
                                    ErrorLog.AddLog("SendFileMessages:" + erro);
                                }
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddErrorLog(ex, "SendFileMessages:" + erro);
                            }
                            break;
                        case "retSendHandle":
                            try
                            {
                                JObject handleResult = LrExtend.ToJObject(erro, true);
                                bool isSuccess = LrExtend.ToBool(handleResult["success"]);
                                if (!isSuccess)
                                {
                                    ErrorLog.AddLog("SendFileMessages:" + erro);
                                }
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddErrorLog(ex, "retSendHandle:" + erro);
                            }
                            break;
                        default:
                            break;
                    }
                    // A handled WM_COPYDATA returns here, so base.WndProc is not called for it;
                    // only a parse failure falls through.
                    return;
                }
                catch (Exception ex)
                {
                    ErrorLog.AddErrorLog(ex, "WM_COPYDATA");
                }
            }
            else if (m.Msg == ImportFromDLL.WM_MOVE)
            {
                // BrowserHost can still be null before the browser is created, so the move notice
                // is sent only once it exists.
                if (this.Chromium.BrowserHost != null)
                {
                    this.Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }
            // Every message not returned above reaches the default handler, and its exceptions are
            // logged rather than passed on.
            try
            {
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "base.WndProc");
            }
        }

        /// <summary>
        /// 释放
        /// </summary>
        /// <param name="disposing"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is created only when the designer adds components, so it may still be
            // null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器方法修改此方法的内容。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(857, 469);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ObdaRa";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// On each completed resource load, adds a click handler to the page's large-file choose
        /// button, but only for requests whose URL starts with one fixed page address.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ba(object sender, CfxOnResourceLoadCompleteEventArgs e)
        {
            var isThis = e.Request.Url.StartsWith("https://hb02.lrsec.cn/wechat-select");
            if (!isThis)
            {
                return;
            }
            // The injected handler calls DALDELIO.openFileForSelect(1) and shows the result in an
            // alert.
            ExecuteJavascript("$(\".choose-btn[data-filetype='bigfile']\").click(function(){ var file= DALDELIO.openFileForSelect(1);  alert(file);});", "");
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void bb(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Passes SelectFileForOpen's JSON text (or an empty string on failure) straight back
            // to page script.
            e.SetReturnValue(CfrV8Value.CreateString(SelectFileForOpen()));
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void bc(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Missing or empty URL returns an empty string right away, before any dialog opens.
            if (e.Arguments == null || e.Arguments.Length == 0 || LrExtend.IsEmpty(e.Arguments[0].StringValue))
            {
                e.SetReturnValue(CfrV8Value.CreateString(""));
                return;
            }
            string url = e.Arguments[0].StringValue;
            try
            {
                // The suggested name is the text after the last backslash: "C:\a\b.txt" gives
                // "b.txt"; with no backslash, LastIndexOf returns -1 and the whole string is used.
                string fileName = url.Substring(url.LastIndexOf("\\") + 1);
                string strSelectFilePath = "";
                var saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = "保存文件";
                saveFileDialog.Filter = "所有文件|*.*";
                saveFileDialog.FileName = fileName;

                // Cancelling returns without setting a return value, and nothing is downloaded.
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                strSelectFilePath = saveFileDialog.FileName;
                // The download runs on a worker thread so the page is not blocked. The result is
                // reported to the page through DALDELIO.Alert rather than as a return value.
                Task.Factory.StartNew(() =>
                {
                    string getmsg;
                    bool result = FileUtil.DownLoadFile(url, strSelectFilePath, out getmsg);
                    if (result)
                    {
                        this.Chromium.ExecuteJavascript("DALDELIO.Alert('下载完成');");
                    }
                    else
                    {
                        this.Chromium.ExecuteJavascript("DALDELIO.Alert('" + System.Web.HttpUtility.JavaScriptStringEncode(getmsg) + "');");
                    }
                });
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DownLoadPath");
                this.Chromium.ExecuteJavascript("DALDELIO.Alert('下载失败');");
            }
        }

        /// <summary>
        /// 复制文本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CopyText(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // With no usable text, the method returns without setting a return value instead of
            // returning false.
            if (e.Arguments == null || e.Arguments.Length == 0 || LrExtend.IsEmpty(e.Arguments[0].StringValue))
            {
                return;
            }
            bool result = false;
            try
            {
                // Clipboard access can throw, for example when another process holds the
                // clipboard; the catch turns that into a false result.
                Clipboard.SetText(e.Arguments[0].StringValue);
                result = true;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "CopyText");
            }
            // The page receives true only if SetText completed.
            e.SetReturnValue(CfrV8Value.CreateBool(result));
        }

        /// <summary>
        /// 打开链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenUrl(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Same argument check as CopyText: missing or empty input gives no return value.
            if (e.Arguments == null || e.Arguments.Length == 0 || LrExtend.IsEmpty(e.Arguments[0].StringValue))
            {
                return;
            }
            bool result = false;
            try
            {
                // NetUtil.OpenBrowser opens the address outside this window; any exception it
                // throws is logged and reported to the page as false.
                NetUtil.OpenBrowser(e.Arguments[0].StringValue);
                result = true;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "OpenUrl");
            }
            e.SetReturnValue(CfrV8Value.CreateBool(result));
        }

        /// <summary>
        /// Returns the configured app list as compact JSON text; the page must parse it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetAppList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            e.SetReturnValue(CfrV8Value.CreateString(AsApplication.Config.AppList.ToString(Formatting.None)));
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetOperators(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Operators is filled by the GetPersonalAppConfig reply in WndProc.
            e.SetReturnValue(CfrV8Value.CreateString(AsApplication.Config.Operators.ToString(Formatting.None)));
        }

        /// <summary>
        /// Puts both account collections under one object so the page gets them in a single call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetAccounts(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject info = new JObject();
            info["Accounts"] = AsApplication.Config.Accounts;
            info["AccountUrls"] = AsApplication.Config.AccountUrls;
            e.SetReturnValue(CfrV8Value.CreateString(info.ToString(Formatting.None)));
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetIsAuth(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Returns the stored authorization flag as a boolean.
            e.SetReturnValue(CfrV8Value.CreateBool(AsApplication.Config.IsAuth));
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetIsAdmin(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Returns the stored admin flag as a boolean.
            e.SetReturnValue(CfrV8Value.CreateBool(AsApplication.Config.IsAdmin));
        }

        /// <summary>
        /// 获取当前时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetNowTime(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Missing or empty format returns with no return value.
            if (e.Arguments == null || e.Arguments.Length == 0 || LrExtend.IsEmpty(e.Arguments[0].StringValue))
            {
                return;
            }
            string format = e.Arguments[0].StringValue;
            string result;
            try
            {
                // The page supplies a .NET date format string: "HH:mm" at 2:05 PM gives "14:05".
                result = DateTime.Now.ToString(format);
            }
            catch (Exception ex)
            {
                // An invalid format (FormatException) falls back to the full date-time layout, so
                // the page still gets a time.
                result = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                ErrorLog.AddErrorLog(ex, "GetNowTime");
            }
            e.SetReturnValue(CfrV8Value.CreateString(result));
        }
    }
}
