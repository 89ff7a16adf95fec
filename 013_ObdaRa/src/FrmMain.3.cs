/*
 * Hosts a Chromium page inside a WinForms form and gives the page native actions: picking,
 * downloading and copying files or text, opening links, and reading shared values from
 * AsApplication.Config. Results go back either as handler return values or later, by running
 * script in the page. When the form is shown it records its window handle and sends several JSON
 * requests to the application identified by SendAppid. The replies arrive as WM_COPYDATA messages
 * in WndProc, which updates Config.Operators or forwards data to the page. Closing the form sends
 * an exit notice to the same target.
 */
using Chromium;
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using ObdaRa.Code;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using System.Drawing;

namespace ObdaRa
{
    public partial class frmMain : HtmlUIForm
    {

        /// <summary>
        /// 选择文件
        /// </summary>
        /// <returns></returns>
        public string SelectFileForOpen()
        {
            // Any exception, whether from the dialog or from reading the file, is logged and ends
            // in the same empty string as a cancelled dialog, so the caller cannot tell a failure
            // from a cancel.
            try
            {
                string strSelectFilePath = "";
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Title = "选择文件";
                openFileDialog.Filter = "所有文件(*.*)|*.*";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    strSelectFilePath = openFileDialog.FileName;
                    JObject data = new JObject();
                    FileInfo fileinfo = new FileInfo(strSelectFilePath);
                    // Size is in kilobytes, rounded up. For example, 1500 bytes gives 1500 /
                    // 1024.0 = 1.46, which becomes 2, and an empty file gives 0. Dividing by
                    // 1024.0 keeps the fraction, so Ceiling can round it up instead of it being
                    // cut off by integer division.
                    data.Add("size", Math.Ceiling(fileinfo.Length / 1024.0));
                    data.Add("filename", strSelectFilePath);
                    data.Add("b64", ImageUtil.GetBase64Image(strSelectFilePath));
                    // The reply is the default indented JSON, unlike the compact Formatting.None
                    // strings the other handlers return.
                    return data.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "SelectFileForOpen");
            }
            return "";
        }

        /// <summary>
        /// 执行js代码
        /// </summary>
        /// <param name="execjs"></param>
        /// <param name="iframename"></param>
        public void ExecuteJavascript(string execjs, string iframename)
        {
            try
            {
                // The frame is looked up by name, so an empty name ends the call without running
                // any script.
                if (!LrExtend.IsNotEmpty(iframename))
                {
                    return;
                }
                CfxFrame frame = this.Chromium.Browser.GetFrame(iframename);
                // Script runs only in a frame that was found and whose Url is not the empty
                // string.
                if (frame != null && frame.Url != "")
                {
                    frame.ExecuteJavaScript(execjs);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "ExecuteJavascript_Error" + iframename);
            }
        }




        /// <summary>
        /// 在注册i菜单的时候被调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuHandler_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            // Clearing first removes Chromium's default entries, so the menu holds nothing unless
            // IsShowDevTool is on.
            e.Model.Clear();
            bool isdebug = AsApplication.Config.IsShowDevTool;
            if (isdebug)
            {
                int k = e.Model.Count;
                if (k > 0)
                {
                    e.Model.AddSeparator();
                }
                // The enum value is passed as the command id, and OnContextMenuCommand casts it
                // back to pick the action.
                e.Model.AddItem((int)EnumContextMenuType.DevTool, "开发者工具");
            }
        }

        /// <summary>
        /// 点击菜单后调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuHandler_OnContextMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e)
        {
            // The cast happens before the try so that the log message can include the command.
            EnumContextMenuType data = (EnumContextMenuType)e.CommandId;
            try
            {

                switch (data)
                {
                    case EnumContextMenuType.DevTool:
                        this.ShowDevTools();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "ContextMenuHandler_OnContextMenuCommand_Error:" + data.ToString());
            }
        }



        /// <summary>
        /// 窗口创建以后调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                // The main window handle is stored as text. "0" means the process has no main
                // window handle yet, and in that case the handle is found with FindWindow using
                // the form's current Text.
                AsApplication.Config.CurrentAppid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                if (AsApplication.Config.CurrentAppid == "0" || LrExtend.IsEmpty(AsApplication.Config.CurrentAppid))
                {
                    AsApplication.Config.CurrentAppid = ImportFromDLL.FindWindow(null, this.Text).ToString();
                }

                // Sent as "LR_Embedded_Mian": site id in cmd, user id in data0, the literal
                // "order" in data1, and the window handle as an int in data. This tells the target
                // application which window is embedded.
                JObject savecount = new JObject();
                savecount.Add("cmd", AsApplication.Config.SiteID);
                savecount.Add("data0", AsApplication.Config.UserID);
                savecount.Add("data1", "order");
                savecount.Add("data", (int)Process.GetCurrentProcess().MainWindowHandle);
                AppSendParaUtil.SendToLRAppPara(AsApplication.Config.SendAppid, "LR_Embedded_Mian", savecount.ToString(Formatting.None), "");

                // One payload with only cmd and data0 is sent under three keys. Each fourth
                // argument matches a cmd name that the WM_COPYDATA switch below handles.
                JObject Operators = new JObject();
                Operators.Add("cmd", AsApplication.Config.SiteID);
                Operators.Add("data0", AsApplication.Config.UserID);
                AppSendParaUtil.SendToLRAppPara(AsApplication.Config.SendAppid, "LR_Main_Source", Operators.ToString(Formatting.None), "LR_SendAppData");
                AppSendParaUtil.SendToLRAppPara(AsApplication.Config.SendAppid, "SX_LR_Main_Source", Operators.ToString(Formatting.None), "SX_LR_Main_Source");
                AppSendParaUtil.SendToLRAppPara(AsApplication.Config.SendAppid, "LR_SENDCloud", Operators.ToString(Formatting.None), "LR_SENDCloud");
            }
            catch (System.Exception ex)
            {
                // Failures here are shown to the user in a message box, not written to the error
                // log.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 关闭的时候调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The exit notice carries the same fields as the embed message but no handle. There is
            // no try, so an exception from sending propagates out of FormClosing.
            JObject savecount = new JObject();
            savecount.Add("cmd", AsApplication.Config.SiteID);
            savecount.Add("data0", AsApplication.Config.UserID);
            savecount.Add("data1", "order");
            AppSendParaUtil.SendToLRAppPara(AsApplication.Config.SendAppid, "LR_Main_Exit", savecount.ToString(Formatting.None), "");
        }

        /// <summary>
        /// 处理发送来的消息
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
   
            // WM_COPYDATA is the Win32 message for passing a block of data between processes; its
            // lParam points to a COPYDATASTRUCT.
            const int WM_COPYDATA = 0x004A;
            bool flag = m.Msg == WM_COPYDATA;
            COPYDATASTRUCT st = default(COPYDATASTRUCT);
            if (flag)
            {
                st = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                try
                {
                    // Decoding happens in layers: lpData is turned into a string by
                    // MyPoint.MainExeDeString as UTF-8, URL-decoded, and parsed as a JObject. The
                    // JSON text in its "data2" field is then parsed again to get cmd and data.
                    JObject jobj = LrExtend.ToJObject(HttpUtility.UrlDecode(MyPoint.MainExeDeString(st.lpData, "utf-8")), true);
                    JObject o_st = LrExtend.ToJObject(LrExtend.ToObjectString(jobj["data2"]), true);
                    // If cmd or data is missing, the indexer result is null and ToString throws.
                    // The outer catch logs this as "WM_COPYDATA" and the message then goes on to
                    // base.WndProc.
                    string cmd = o_st["cmd"].ToString();
                    string data = o_st["data"].ToString();
                    JObject photoinfo = new JObject();
                    switch (cmd)
                    {
                        case "LR_SendAppData":
                            try
                            {
                                photoinfo = LrExtend.ToJObject(data, true);
                                // Replaces the shared operator list with the array in the
                                // payload's "data" field. GetOperators later returns this list to
                                // the page.
                                AsApplication.Config.Operators = LrExtend.ToJArray(LrExtend.ToObjectString(photoinfo["data"]), true);
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddErrorLog(ex, "LR_SendAppData");
                            }
                            break;

                        case "LR_Main_Source":
                            try
                            {
                                // Here the data is parsed with JObject.Parse rather than LrExtend,
                                // and the object is inserted as a literal argument of the page's
                                // GetPhotoInfo call.
                                photoinfo = JObject.Parse(data);
                                this.ExecuteJavascript("GetPhotoInfo(" + photoinfo.ToString() + ")");

                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddErrorLog(ex, "LR_Main_Source");
                            }
                            break;

                        case "LR_SENDCloud":
                            {
                                try
                                {
                                    // This cloud case and SX_LR_Main_Source behave the same way:
                                    // they only log the raw data when LRSendWxCloud is false and
                                    // change no state.
                                    JObject cloud = LrExtend.ToJObject(data, true);
                                    bool flag3 = LrExtend.ToBool(cloud["LRSendWxCloud"]);
                                    if (!flag3)
                                    {
                                        ErrorLog.AddLog("LR_SENDCloud--" + data);
                                    }

                                }
                                catch (Exception ex)
                                {
                                    ErrorLog.AddErrorLog(ex, "LR_SENDCloud--" + data);
                                }

                            }
                            break;

                        case "SX_LR_Main_Source":
                            {
                                try
                                {
                                    JObject cloud = LrExtend.ToJObject(data, true);
                                    bool flag3 = LrExtend.ToBool(cloud["LRSendWxCloud"]);
                                    if (!flag3)
                                    {
                                        ErrorLog.AddLog("LR_SENDCloud--" + data);
                                    }

                                }
                                catch (Exception ex)
                                {
                                    ErrorLog.AddErrorLog(ex, "SX_LR_Main_Source" + data);
                                }

                            }
                            break;

                        default: break;

                    }
                    // A copy-data message that was dispatched without an exception returns here
                    // and never reaches base.WndProc.
                    return;
                }
                catch (Exception ex0)
                {
                    ErrorLog.AddErrorLog(ex0, "WM_COPYDATA");
                }
            }
            else if (m.Msg == ImportFromDLL.WM_MOVE)//窗口拖动消息
            {

                // BrowserHost is null until the browser exists. Once it does, Chromium is told the
                // window moved so that its popups can follow or close.
                if (this.Chromium.BrowserHost != null)
                {
                    this.Chromium.BrowserHost.NotifyMoveOrResizeStarted();//移动
                }

            }

            try
            {
                // All other messages, moves included, go to the base form. Exceptions are logged
                // so they do not escape the message loop.
                base.WndProc(ref m);
            }
            catch (Exception ex3)
            {
                ErrorLog.AddErrorLog(ex3, "WndProc_Error");
            }
        }

        /// <summary>
        /// Disposes the designer's component container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the title that the FindWindow fallback in frmMain_Shown searches for, and wires the
        /// Shown and FormClosing handlers defined above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(857, 469);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "微信客服";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 资源加载完成的时候调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RequestHandler_OnResourceLoadComplete(object sender, CfxOnResourceLoadCompleteEventArgs e)
        {
            bool isstart = e.Request.Url.StartsWith("http://netobj/");
            if (isstart)
            {
                ExecuteJavascript("javascript:GetAppStart()", "");
            }
        }

        #region 设置浏览器对象
        /// <summary>
        /// 选取文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectFile(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The page receives either the JSON text from SelectFileForOpen or an empty string.
            e.SetReturnValue(CfrV8Value.CreateString(SelectFileForOpen()));
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveFile(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // A missing or empty URL is answered right away with "fail".
                if (e.Arguments == null || e.Arguments.Length == 0 || LrExtend.IsEmpty(e.Arguments[0].StringValue))
                {
                    e.SetReturnValue(CfrV8Value.CreateString("fail"));
                    return;
                }
                string weburl = e.Arguments[0].StringValue;
                string strSelectFilePath = "";
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = "保存图片";
                saveFileDialog.Filter = "图片（*.jpg,*.jpeg,*.jpe,*.jfif,*.png,*.bmp,*.gif,*.ico,*.icon,*.tiff,*.tif,*.heic,*.heif）|*.jpg;*.jpeg;*.jpe;*.jfif;*.png;*.bmp;*.gif;*.ico;*.icon;*.tiff;*.tif;*.heic;*.heif";
                saveFileDialog.FileName = weburl.Substring(weburl.LastIndexOf("/") + 1);
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    strSelectFilePath = saveFileDialog.FileName;

                    // The download runs on a background task so the UI thread is not blocked. The
                    // handler itself returns no value, and the result arrives later as GetSave(1)
                    // or as GetSave(0, "message"), where JavaScriptStringEncode with true adds the
                    // quotes and escaping. A cancelled dialog produces neither return value nor
                    // callback.
                    Task.Factory.StartNew(() =>
                    {
                        bool flag = FileUtil.DownLoadFile(weburl, strSelectFilePath, out string error);
                        if (flag)
                        {
                            this.Chromium.ExecuteJavascript("javascript:GetSave(1)");
                        }
                        else
                        {
                            this.Chromium.ExecuteJavascript("javascript:GetSave(0," + HttpUtility.JavaScriptStringEncode(error, true) + ")");
                        }
                    });
                }
            }
            catch (System.Exception ex)
            {
                // Only exceptions raised before the task starts reach this catch. It logs under
                // the tag "GetPhotoInfo" and shows an alert in the page.
                ErrorLog.AddErrorLog(ex, "GetPhotoInfo");
                this.Chromium.ExecuteJavascript("alert('保存异常')");
            }
        }

        /// <summary>
        /// 复制文本到剪贴板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyText(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // With no text the handler returns no value, so the page sees undefined rather
                // than false.
                if (e.Arguments == null || e.Arguments.Length == 0 || LrExtend.IsEmpty(e.Arguments[0].StringValue))
                {

                    return;
                }
                string text = e.Arguments[0].StringValue;

                // Clipboard access requires an STA thread. Any exception here is caught below and
                // reported as false.
                Clipboard.SetText(text);
                e.SetReturnValue(CfrV8Value.CreateBool(true));
            }
            catch (System.Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "CloseWindowModify");
                e.SetReturnValue(CfrV8Value.CreateBool(false));
            }

        }

        /// <summary>
        /// 打开访问链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenBrowser(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if (e.Arguments == null || e.Arguments.Length == 0 || LrExtend.IsEmpty(e.Arguments[0].StringValue))
                {

                    return;
                }
                string url = e.Arguments[0].StringValue;

                // True means only that NetUtil.OpenBrowser returned without throwing.
                NetUtil.OpenBrowser(url);
                e.SetReturnValue(CfrV8Value.CreateBool(true));
            }
            catch (System.Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "OpenBrowserwindow");
                e.SetReturnValue(CfrV8Value.CreateBool(false));
            }
        }

        /// <summary>
        /// 获取账号appid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetAppList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The app list goes back to the page as compact JSON text.
            e.SetReturnValue(CfrV8Value.CreateString(AsApplication.Config.AppList.ToString(Formatting.None)));
        }

        /// <summary>
        /// 获取客服信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetOperators(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            e.SetReturnValue(CfrV8Value.CreateString(AsApplication.Config.Operators.ToString(Formatting.None)));
        }

        /// <summary>
        /// 获取参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetAccountInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Packs Config.Accounts under "Authorization" and Config.AccountUrls under "Parent"
            // into one compact JSON string.
            JObject obj = new JObject();
            obj.Add("Authorization", AsApplication.Config.Accounts);
            obj.Add("Parent", AsApplication.Config.AccountUrls);
            e.SetReturnValue(CfrV8Value.CreateString(obj.ToString(Formatting.None)));
        }

        /// <summary>
        /// 是否授权
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetIsAuth(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Returns the stored flag as a JavaScript boolean, with no lookup or check.
            e.SetReturnValue(CfrV8Value.CreateBool(AsApplication.Config.IsAuth));
        }

        /// <summary>
        /// 是否管理员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetIsAdmin(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            e.SetReturnValue(CfrV8Value.CreateBool(AsApplication.Config.IsAdmin));
        }

        /// <summary>
        /// 获取时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetTime(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string data = "";
            string format = "";
            // Without a format string the handler returns no value at all, not a default time.
            if (e.Arguments == null || e.Arguments.Length == 0 || LrExtend.IsEmpty(e.Arguments[0].StringValue))
            {
                return;
            }
            format = e.Arguments[0].StringValue;
            try
            {
                // The argument is a .NET date format string. For example, "HH:mm" at five past two
                // in the afternoon gives "14:05". An invalid pattern such as a lone "%" throws
                // FormatException, and the catch then falls back to the full "yyyy-MM-dd HH:mm:ss"
                // form.
                data = DateTime.Now.ToString(format);
            }
            catch (System.Exception ex)
            {
                data = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                ErrorLog.AddErrorLog(ex, "CacheImage");
            }
            e.SetReturnValue(CfrV8Value.CreateString(data));
        }
        #endregion 设置浏览器对象
    }


}
