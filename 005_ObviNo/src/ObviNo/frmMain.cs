/*
 * Runs an HTML-based main window and links it to a peer desktop application through WM_COPYDATA
 * messages. When the window is first shown, it records its own window handle, announces itself
 * with openappcallback, and asks the peer for operators, chat types and tags, naming a callback
 * action for each. The replies arrive in WndProc, which decodes them and either stores the results
 * in the shared PublicData or passes them to page JavaScript. Methods invoked from page script
 * (copy, authorisation time, image selection) answer by running JavaScript in the page or in its
 * main-iframe frame. Browser event handlers rebuild the context menu and hide a loading mask.
 * Closing the form sends closeappcallback to the peer.
 */
using ObviNo.Codes;
using ObviNo.Codes.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Chromium;
using Chromium.Event;
using Chromium.Remote.Event;
using System.Runtime.InteropServices;
using Net.HtmlUI;
using System.Reflection;
using System.Web;
using System.Drawing;
using Net.HtmlUI.ChromiumCore;

namespace ObviNo
{
    public partial class frmMain : HtmlUIForm
    {

        #region  给截屏用的复制功能
        //给截屏用的复制功能
        public void CopentyCont(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            //参数检查
            if (e.Arguments.Length != 1)
            {
                // Exactly one argument, the text to copy, is accepted; any other count sends an
                // error to page script and skips the copy.
                ExecuteJavascript("AlertParaErrorMsg(\"url为空\")");
                return;
            }
            String strContent = e.Arguments[0].ToString();
            //执行复制操作
            try
            {
                // Passing true keeps the text on the clipboard after this process exits. Both the
                // success and the failure toast are shown in the frame named main-iframe, not the
                // top-level page that ExecuteJavascript targets.
                Clipboard.SetDataObject(strContent, true);
                Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("layer.msg('复制成功！', { icon: 1, time: 1000 })");
            }
            catch (Exception ex)
            {
                Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("layer.msg('复制失败！', { icon: 2, time: 1000 })");
            }
        }
        #endregion

        #region 浏览器事件处理
        /// <summary>
        /// 二维码页面加载成功后隐藏加载遮罩
        /// </summary>
        private void RequestHandler_OnResourceResponse(object sender, CfxOnResourceResponseEventArgs e)
        {
            // Only a status-200 response for the QR-code bind URL prefix hides the first element
            // with the loading-mask class; other URLs or statuses leave the mask visible.
            if (e.Request.Url.StartsWith("https://mp.weixin.qq.com/safe/safeqrcode?action=bindcomponent&") && e.Response.Status == 200)
            {
                Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("document.getElementsByClassName('zhezhao-loding')[0].style.display = 'none';");
            }
        }

        /// <summary>
        /// 构建右键菜单
        /// </summary>
        private void ContextMenuHandler_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            // Clearing removes every default browser entry, so the menu holds only the items added
            // below, and nothing at all when neither condition holds.
            e.Model.Clear();
            //调试状态下显示调试窗体菜单
            if (AsApplication.IsDebug)
            {
                // Right after Clear the model is empty, so this check only matters if an item is
                // added ahead of it.
                if (e.Model.Count > 0)
                {
                    e.Model.AddSeparator();
                }
                // The command IDs 300003 and 300004 must match the cases in
                // ContextMenuHandler_OnContextMenuCommand.
                e.Model.AddItem(300003, "调试窗体");
            }
            //图片右键显示下载菜单
            if (e.Params.MediaType == CfxContextMenuMediaType.Image && e.Params.SourceUrl.ToLower().StartsWith("https://media-server.example"))
            {
                // The source URL is lowercased before the prefix check, so the host match ignores
                // case; only images from that host get the download item.
                e.Model.AddItem(300004, "下载图片");
            }
        }

        /// <summary>
        /// 右键菜单命令处理
        /// </summary>
        private void ContextMenuHandler_OnContextMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e)
        {
            try
            {
                switch (e.CommandId)
                {
                    case 300003:
                        ShowDevTools();
                        break;
                    case 300004:
                        // The image is not saved by this form; its source URL is opened through
                        // NetUtil.OpenBrowser.
                        NetUtil.OpenBrowser(e.Params.SourceUrl);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from either command are logged rather than allowed to escape into the
                // browser callback.
                ErrorLog.AddErrorLog(ex, "right error：");
            }
        }
        #endregion

        #region    获取站点授权时间
        /// <summary>
        /// 获取商务通站点授权时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetAuthMaxTime(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string sysMaxTime;
            DateTime authDate;
            // The flag is reset first, so a valid date clears an earlier expired state.
            PublicData.isSitePastDue = false;
            JObject joOutPara = PublicData.JoAuthInfo;
            string VersionNo = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            sysMaxTime = (string)LrExtend.ToObjectString(joOutPara["authmaxtime"]);

            // A missing or empty authmaxtime is replaced with yesterday's date, which always leads
            // into the expired branch below.
            if (LrExtend.IsEmpty(sysMaxTime))
            {
                DateTime dtMaxTime = DateTime.Now;
                dtMaxTime = dtMaxTime.AddDays(-1);
                sysMaxTime = dtMaxTime.ToString("yyyy-MM-dd");
            }

            // DateTime.Parse reads a date-only string as midnight and throws on text it cannot
            // parse; nothing in this method catches that exception.
            authDate = DateTime.Parse(sysMaxTime);

            // Because a midnight date is compared with the current time, a stored date equal to
            // today already counts as expired. For example, today at 00:00 is earlier than Now at
            // 09:30.
            if (authDate < DateTime.Now)
            {
                sysMaxTime = "商务通站点已过期。";
                PublicData.isSitePastDue = true;
            }
            // joOutPara refers to the shared PublicData.JoAuthInfo object, so these keys are added
            // to that object in place before it is serialized into the GetAuthMaxRender call. When
            // the site has expired, "time" holds the message text instead of a date.
            joOutPara.Add("time", (JToken)sysMaxTime);
            joOutPara.Add("siteid", PublicData.SiteID);
            joOutPara.Add("version", (JToken)VersionNo);
            joOutPara.Add("isadmin", PublicData.IsAdmin);
            ExecuteJavascript("GetAuthMaxRender(" + joOutPara?.ToString() + ")");
        }
        #endregion

        #region //消息处理
        private void frmMain_Load(object sender, EventArgs e)
        {
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
        /// <summary>
        /// 接收进程间传递的数据，窗体移动时通知浏览器
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            //接收商务通传过来的消息处理
            if (m.Msg == ImportFromDLL.WM_COPYDATA)
            {
                try
                {
                    // m.GetLParam marshals the sender's lParam pointer into the struct below, with
                    // lpData read as a string.
                    COPYDATASTRUCT cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                    // The steps must run in this order: decode with TorvoNo.DeString, then
                    // URL-decode, then parse as JSON.
                    var jData = JObject.Parse(HttpUtility.UrlDecode(TorvoNo.DeString(cds.lpData, "YOUR_DESTRING_KEY", 0)));
                    // The envelope carries msgtype, sendid, callbackfunction and msgtext, where
                    // msgtext is itself a JSON string holding action and text.
                    var msgtype = (string)LrExtend.ToObjectString(jData["msgtype"]);
                    var msg = LrExtend.ToJObject((string)LrExtend.ToObjectString(jData["msgtext"]), true);
                    // If msg has no action or text key, ToString is called on null and throws; the
                    // outer catch logs the error, and the message then reaches base.WndProc.
                    var action = msg["action"].ToString();
                    var text = msg["text"].ToString();
                    var sendId = (string)LrExtend.ToObjectString(jData["sendid"]);
                    var callBackFunction = (string)LrExtend.ToObjectString(jData["callbackfunction"]);

                    JObject jo = new JObject();
                    string jsFunction = "";

                    // The first three action names match the callback names passed in
                    // frmMain_Shown.
                    switch (action)
                    {
                        case "getoperators_callback":
                            try
                            {
                                jo = JObject.Parse(text);
                                // The operators value is stored as a string in the shared
                                // PublicData.
                                PublicData.Operators = (string)LrExtend.ToObjectString(jo["operators"]);
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddErrorLog(ex, "getoperators_callback");
                            }
                            break;
                        case "sendopenfunctionmsg_callback":
                            try
                            {
                                jo = JObject.Parse(text);
                                ExecuteJavascript("AsyncSendOpenFunctionMsgCallBack(" + jo.ToString() + ")");
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddErrorLog(ex, "sendopenfunctionmsg_callback");
                            }
                            break;
                        case "gettagingo_callback":
                            try
                            {
                                JObject joTaginfo = LrExtend.ToJObject(text, true);
                                // PublicData.TagInfo is replaced only when success is true;
                                // otherwise it keeps its old value and the reply text is logged.
                                if (LrExtend.ToBool(joTaginfo["success"]))
                                {
                                    PublicData.TagInfo = LrExtend.ToJObject((string)LrExtend.ToObjectString(joTaginfo["taginfo"]), false);
                                }
                                else
                                {
                                    ErrorLog.AddLog("BrariRel_gettagingo_callback：" + text);
                                }
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddErrorLog(ex, "BrariRel_gettagingo_callback：" + text);
                            }
                            break;
                        case "getChatTypeCallBack":
                            try
                            {
                                JObject joChatTypeInfo = LrExtend.ToJObject(text, true);
                                if (LrExtend.ToBool(joChatTypeInfo["success"]))
                                {
                                    // chatTypeList arrives as a JSON string and is parsed into an
                                    // array.
                                    PublicData.ChatTypeInfo = LrExtend.ToJArray((string)LrExtend.ToObjectString(joChatTypeInfo["chatTypeList"]), true);
                                }
                                else
                                {
                                    ErrorLog.AddLog("BrariRel_gettagingo_callback：" + text);
                                }
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddErrorLog(ex, "getChatTypeCallBack：" + text);
                            }
                            break;
                        default:
                            break;
                    }

                    if (LrExtend.IsNotEmpty(jsFunction))
                    {
                        ExecuteJavascript(jsFunction);
                    }
                    // A WM_COPYDATA message that was handled returns here without calling
                    // base.WndProc; it reaches default processing only if an exception occurs
                    // above.
                    return;
                }
                catch (Exception e)
                {
                    ErrorLog.AddErrorLog(e, "jcsh_error");
                }
            }
            else if (m.Msg == ImportFromDLL.WM_MOVE)
            {
                // BrowserHost can be null before the browser exists. After the host is notified,
                // the move message still continues to base.WndProc.
                if (Chromium.BrowserHost != null)
                {
                    Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }
            try
            {
                // Exceptions from default processing are logged here rather than propagating out
                // of the window procedure.
                base.WndProc(ref m);
            }
            catch (Exception e)
            {
                ErrorLog.AddErrorLog(e, "WndProc");
            }
        }

        /// <summary>
        /// Sequential layout keeps the fields in their declared order, which the marshalling in
        /// WndProc depends on.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public int dwData; //用作信息传递的ID 其实整数都可以       
            public int cbData; //数据大小
            public string lpData; //通信的数据 字符串格式
        }
        #endregion  
        private void frmMain_Shown(object sender, EventArgs e)
        {
            try
            { 
                //获取当前进程主窗体句柄
                IntPtr currentProcessMainWindowHandle = Process.GetCurrentProcess().MainWindowHandle;
                // The handle becomes CurrentAppid as a decimal string; "0" means the process has
                // no main window handle yet.
                PublicData.CurrentAppid = currentProcessMainWindowHandle.ToString();
                // The fallback looks up the window by title, which must equal the Text set in
                // InitializeComponent.
                if (PublicData.CurrentAppid == "0" || LrExtend.IsEmpty(PublicData.CurrentAppid))
                {
                    //未取到句柄时按窗体标题查找
                    currentProcessMainWindowHandle = ImportFromDLL.FindWindow(null, "公众号");
                    PublicData.CurrentAppid = currentProcessMainWindowHandle.ToString();
                }
                JObject joInPara = new JObject();
                joInPara["siteid"] = PublicData.SiteID;
                joInPara["userid"] = PublicData.UserID;
                joInPara["appname"] = "SolviDor";
                joInPara["formid"] = Process.GetCurrentProcess().MainWindowHandle.ToInt32();
                // The form announces itself to the peer identified by PublicData.SendAppid before
                // it sends its data requests.
                AppSendParaUtil.SendToLRAppPara(PublicData.SendAppid, "openappcallback", joInPara.ToString(Formatting.None));
                //获取操作人信息、标签信息、聊天类型信息
                JObject joOperators = new JObject();
                // The same siteid/userid payload is used for three requests. Each one names the
                // callback action that WndProc matches when the reply comes back.
                joOperators.Add("siteid", PublicData.SiteID);
                joOperators.Add("userid", PublicData.UserID);
                //请求获取用户可操作账号列表信息
                AppSendParaUtil.SendToLRAppPara(PublicData.SendAppid, "getoperators", joOperators.ToString(Formatting.None), "getoperators_callback");
                //请求获取聊天类型信息
                AppSendParaUtil.SendToLRAppPara(PublicData.SendAppid, "getChatType", joOperators.ToString(Formatting.None), "getChatTypeCallBack");
                //请求获取标签信息数据
                AppSendParaUtil.SendToLRAppPara(PublicData.SendAppid, "gettagingo", joOperators.ToString(Formatting.None), "gettagingo_callback");
            }
            catch (Exception ex)
            {
                // Any failure in this handler is shown to the user in a message box rather than
                // logged.
                MessageBox.Show(ex.Message);
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            JObject joInPara = new JObject();
            joInPara.Add("siteid", PublicData.SiteID);
            joInPara.Add("userid", PublicData.UserID);
            joInPara.Add("appname", "SolviDor");
            // Sent from FormClosing, so the peer is told before the window is destroyed; the close
            // is never cancelled here.
            AppSendParaUtil.SendToLRAppPara(PublicData.SendAppid, "closeappcallback", joInPara.ToString(Formatting.None));
        }
        /// <summary>
        /// 选择本地图片
        /// </summary>
        public JObject SelectLocalImage()
        {
            // With these defaults, a cancelled dialog still returns both keys, with an empty
            // filename and a filesize of "0".
            JObject joFile = new JObject();
            string fileSize = "0";
            string result = "";
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "图片|*.jpg;*.jpeg;*.png;*.gif";
                dialog.Title = "请选择图片文件";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    result = dialog.FileName;
                    // The path is replaced by the image's Base64 text, and fileSize is filled by
                    // ImageUtil through its out parameter.
                    result = ImageUtil.GetBase64Image(result, out fileSize);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and a JObject is still returned to the caller.
                ErrorLog.AddErrorLog(ex, "SelectFileForOpen");
            }
            joFile.Add("filename", result);
            joFile.Add("filesize", fileSize);
            return joFile;
        }
    }
}
