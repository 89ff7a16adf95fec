/*
 * Connects the embedded Chromium page to the desktop form and to a companion application that
 * exchanges messages with it. Methods called from page script copy text to the clipboard, pass
 * licence data back to the page, or let the user pick an image, and the form also filters the
 * browser's context menu and reacts to service responses. When the form is first shown it sends
 * several requests through AppSendParaUtil. The replies arrive later as WM_COPYDATA messages in
 * WndProc, which stores them in the shared PublicData fields or forwards them to the page.
 */
#pragma warning disable IDE1006
using ObviNo.Codes;
using ObviNo.Codes.Common;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime;
using System.Web;
using System.Windows.Forms;
namespace ObviNo
{
    public partial class frmMain : HtmlUIForm
    {
        public void CopentyCont(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Exactly one script argument is expected; any other count skips the clipboard and
            // shows the parameter-error message on the main page instead.
            if (e.Arguments.Length == 1)
            {
                string s = e.Arguments[0].ToString();
                try
                {
                    // Passing true keeps the copied text on the clipboard after the process exits;
                    // a failure such as the clipboard being locked falls into the catch and shows
                    // the failure message in the "form" frame.
                    Clipboard.SetDataObject(s, true);
                    Chromium.Browser.GetFrame("form").ExecuteJavaScript("javascript:layer.msg('复制成功');");
                }
                catch (Exception)
                {
                    Chromium.Browser.GetFrame("form").ExecuteJavaScript("javascript:layer.msg('复制失败');");
                }
                // The return stops a successful or failed copy from also reaching the
                // parameter-error message below.
                return;
            }
            this.ExecuteJavascript("layer.msg('参数错误')");
        }

        private void RequestHandler_OnResourceResponse(object sender, Chromium.Event.CfxOnResourceResponseEventArgs e)
        {
            // Only responses whose URL starts with the fixed service prefix are considered, and
            // only status 200 shows the success toast; all other responses are ignored silently.
            if (!e.Request.Url.StartsWith("http://service.example/")) return;
            if(e.Response.Status == 200)
            {
                Chromium.Browser.GetFrame("form").ExecuteJavaScript("layer.msg('更新成功')");
            }
        }

        private void ContextMenuHandler_OnBeforeContextMenu(object sender, Chromium.Event.CfxOnBeforeContextMenuEventArgs e)
        {
            // The default Chromium menu is always emptied, so the menu shows only the items added
            // below and nothing at all when neither condition holds.
            e.Model.Clear();
            bool Debug = AsApplication.IsDebug;
            if (Debug)
            {
                bool is_any = e.Model.Count > 0;
                if (is_any)
                {
                    e.Model.AddSeparator();
                }
                // Command id 300003 must match the case in
                // ContextMenuHandler_OnContextMenuCommand, which opens the developer tools; the
                // item exists only in debug mode.
                e.Model.AddItem(300003, "开发者工具");
            }
            if (e.Params.MediaType == global::Chromium.CfxContextMenuMediaType.Image)
            {
                // Only images whose source is an inline data URL get the 300004 item, and the
                // comparison is case-insensitive because the URL is lower-cased first.
                bool IsImg = e.Params.SourceUrl.ToLower().StartsWith("data:image");
                if (IsImg)
                {
                    e.Model.AddItem(300004, "Save Image As...(&V)... \tAlt+S");
                }
            }
        }

        private void ContextMenuHandler_OnContextMenuCommand(object sender, Chromium.Event.CfxOnContextMenuCommandEventArgs e)
        {
            try
            {
                var CommandId = e.CommandId;
                switch (CommandId)
                {
                    case 300003:
                        this.ShowDevTools();
                        break;
                    case 300004:
                        // The image's source URL is passed to NetUtil.OpenBrowser.
                        NetUtil.OpenBrowser(e.Params.SourceUrl);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged instead of rethrown, so a failing command cannot escape
                // into the browser's callback.
                ErrorLog.AddErrorLog(ex, "ContextMenuHandler_OnContextMenuCommand");
            }
        }

        /// <summary>
        /// 获取VeriSign证书有效期至
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetAuthMaxTime(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // The past-due flag is reset on every call and set again only if the date check below
            // finds the date expired.
            PublicData.isSitePastDue = false;
            // obj is the shared JoAuthInfo object itself, not a copy, so the properties added
            // below stay on PublicData.JoAuthInfo; JObject.Add throws if a property with the same
            // name already exists.
            JObject obj = PublicData.JoAuthInfo;
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string verisigndate = (string)PublicData.JoAuthInfo["verisign_valid_info"].ToObjectString();
            if (verisigndate.IsEmpty())
            {
                // With no stored date, yesterday is used, so the check below always treats a
                // missing date as expired.
                DateTime LastWriteTime = DateTime.Now.AddDays(-1);
                verisigndate = LastWriteTime.ToString("yyyy-MM-dd");
            }
            // A date-only string parses to midnight, so even today's date is earlier than
            // DateTime.Now and counts as past due; an unparseable string throws a FormatException,
            // which this method does not catch.
            DateTime is_max = Convert.ToDateTime(verisigndate);
            if (is_max < DateTime.Now)
            {
                // An expired date is sent to the page as "0" instead of the date.
                verisigndate = "0";
                PublicData.isSitePastDue = true;
            }
            obj.Add("issue_date", verisigndate);
            obj.Add("site_id", PublicData.SiteID);
            obj.Add("time", version);
            obj.Add("is_admin", (JToken)PublicData.IsAdmin);
            // The object is inserted into the script as JSON text, so pastDue receives it as an
            // object literal.
            this.ExecuteJavascript("Javascript:pastDue(" + obj + ")");
        }
        private void frmMain_Load(object sender, EventArgs e)
        {
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Value of the Windows WM_COPYDATA message, which carries a data block from another
        /// process in its lParam.
        /// </summary>
        const int WM_COPYDATA = 0x004A;
        protected override void WndProc(ref Message m)
        {
            COPYDATASTRUCT mystr = new COPYDATASTRUCT();
            Type mytype;
            if (m.Msg == WM_COPYDATA)
            {
                mytype = mystr.GetType();
                // GetLParam copies the COPYDATASTRUCT pointed to by lParam into a managed struct
                // of the given type.
                mystr = (COPYDATASTRUCT)m.GetLParam(mytype);
                try
                {
                    string str;
                    JObject obj;
                    // lpData is decoded with TorvoNo.DeString, URL-decoded and parsed as JSON. The
                    // outer object's "data" field is itself a JSON string that holds "msg_type"
                    // and the reply payload.
                    JObject info = JObject.Parse(HttpUtility.UrlDecode(TorvoNo.DeString(mystr.lpData, "LrInfo", 0)));
                    str = (string)info["msg"].ToObjectString();
                    obj = ((string)info["data"].ToObjectString()).ToJObject(true);
                    // A missing msg_type or data field throws here. The outer catch logs it, and
                    // the message then reaches base.WndProc.
                    var msg_type = obj["msg_type"].ToString();
                    var msg_data = obj["data"].ToString();
                    var msg = (string)info["cmd"].ToObjectString();
                    var lrappid = (string)info["lrappid"].ToObjectString();
                    var htmlcontext = new JObject();
                    var js = "";
                    // Each case has its own try so a bad payload is logged under its route name
                    // while the message still counts as handled; unknown msg_type values are
                    // ignored.
                    switch (msg_type)
                    {
                        case "/Users/VerificationDate":
                            try
                            {
                                htmlcontext = JObject.Parse(msg_data);
                                PublicData.Operators = (string)htmlcontext["site_id"].ToObjectString();
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddErrorLog(ex, "/Users/VerificationDate");
                            }
                            break;
                        case "/Config/Index":
                            try
                            {
                                htmlcontext = JObject.Parse(msg_data);
                                this.ExecuteJavascript("LoadSetInfo(" + htmlcontext.ToString() + ")");
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddErrorLog(ex, "/Config/Index");
                            }
                            break;
                        case "/Tag/getUserTag":
                            try
                            {
                                JObject Parse = msg_data.ToJObject(true);
                                // Only a payload whose status is true replaces PublicData.TagInfo;
                                // otherwise the raw reply is logged and the old value is kept.
                                if (Parse["status"].ToBool())
                                {
                                    PublicData.TagInfo = ((string)Parse["data"].ToObjectString()).ToJObject(false);
                                }
                                else
                                {
                                    ErrorLog.AddLog("Tag GetUserTag:" + msg_data);
                                }
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddErrorLog(ex, "Tag GetUserTag:" + msg_data);
                            }
                            break;
                        case "/Tag/GetSiteTag":
                            try
                            {
                                JObject Parse = msg_data.ToJObject(true);
                                if (Parse["status"].ToBool())
                                {
                                    // Site tags are stored as a JSON array, unlike the user tags
                                    // above, which are stored as an object.
                                    PublicData.ChatTypeInfo = ((string)Parse["data"].ToObjectString()).ToJArray(true);
                                }
                                else
                                {
                                    ErrorLog.AddLog("Tag GetSiteTag:" + msg_data);
                                }

                            }
                            catch (Exception ex)
                            {

                                ErrorLog.AddErrorLog(ex, "Tag GetSiteTag:" + msg_data);
                            }
                            break;
                    }
                    if (js.IsNotEmpty())
                        this.ExecuteJavascript(js);
                    // A WM_COPYDATA message processed without an exception returns here and never
                    // reaches base.WndProc; one that threw falls through to it.
                    return;
                }
                catch (Exception ex)
                {
                    ErrorLog.AddErrorLog(ex, "WM_COPYDATA Err");
                }
            }
            else if (m.Msg == ImportFromDLL.WM_MOVE)
            {
                // Tells the browser host that the window is moving; the null-conditional skips
                // this until the host exists.
                Chromium.BrowserHost?.NotifyMoveOrResizeStarted();
            }
            try
            {
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "OnCopyData WM_COPYDATA");
            }
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                /*获取窗体句柄*/
                var lrappid = Process.GetCurrentProcess().MainWindowHandle;
                // MainWindowHandle is zero while the process has no main window yet, so in that
                // case the form's own window is looked up by its title.
                PublicData.CurrentAppid = lrappid.ToString();
                if (PublicData.CurrentAppid.Equals("0") || PublicData.CurrentAppid.IsEmpty())
                {
                    lrappid = (IntPtr)ImportFromDLL.FindWindow(null, "TelneFen - V3桌面精灵");
                    PublicData.CurrentAppid = lrappid.ToString();
                }
                JObject jObject = new JObject()
                {
                    ["site_id"] = PublicData.SiteID,
                    ["user_id"] = PublicData.UserID,
                    ["last_url"] = "/Users/VerificationDate/",
                    ["lrappid"] = (JToken)((int)Process.GetCurrentProcess().MainWindowHandle),
                };
                // The replies to these requests arrive later as WM_COPYDATA messages and are
                // handled by the matching msg_type cases in WndProc.
                AppSendParaUtil.SendToLRAppPara(PublicData.SendAppid, "/Users/VerificationDate/", jObject.ToString(Formatting.None));
                /*获取客服对接信息*/
                JObject obj = new JObject();
                obj["site_id"] = PublicData.SiteID;
                obj["user_id"] = PublicData.UserID;
                AppSendParaUtil.SendToLRAppPara(PublicData.SendAppid, "/Config/Index/", obj.ToString(Formatting.None), "/Users/VerificationDate");
                AppSendParaUtil.SendToLRAppPara(PublicData.SendAppid, "/Tag/GetSiteTag/", obj.ToString(Formatting.None), "/Tag/GetSiteTag");
                AppSendParaUtil.SendToLRAppPara(PublicData.SendAppid, "/Tag/getUserTag/", obj.ToString(Formatting.None), "/Tag/getUserTag");
            }
            catch (Exception ex)
            {
                // Any failure here is shown to the user in a message box rather than logged.
                MessageBox.Show(ex.Message);
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            JObject obj;
            obj = new JObject();
            obj.Add("site_id", PublicData.SiteID);
            obj.Add("user_id", PublicData.UserID);
            obj.Add("last_url", "/Users/VerificationDate/");
            // Notifies the companion application with the same site and user identifiers before
            // the form closes; the close itself is never cancelled.
            AppSendParaUtil.SendToLRAppPara(PublicData.SendAppid, "/WebChat/TabClose/", obj.ToString(Formatting.None));
        }

        /// <summary>
        /// 选择本地文件
        /// </summary>
        public JObject SelectLocalImage()
        {
            // The result always has "url" and "msg" keys. On cancel or error they keep the
            // defaults: an empty url and a msg of "0".
            var Rl = new JObject();
            string type = "0";
            string Src = "";
            try
            {
                string Url;
                OpenFileDialog dialog = new() { Title = "请选择文件夹", Filter = "图像文件(*.jpg * .png * .jpeg * .bmp)|*.jpg;*.png;*.jpeg;*.bmp;*.tiff" };
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Url = dialog.FileName;
                    // GetBase64Image returns the file as a Base64 string and reports a type value
                    // through its out parameter, which becomes "msg".
                    Src = ImageUtil.GetBase64Image(Url, out type);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "选择本地文件的文件夹出错");
            }
            Rl.Add("url", Src);
            Rl.Add("msg", type);
            return Rl;
        }
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not when the call comes
            // from the finalizer.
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            SuspendLayout();
            //
            // frmMain
            //
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1540, 706);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(3, 2, 3, 2);
            MinimumSize = new Size(1229, 706);
            Name = "frmMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "TelneFen - V3桌面精灵";
            WindowState = FormWindowState.Maximized;
            FormClosing += new FormClosingEventHandler(frmMain_FormClosing);
            FormClosed += new FormClosedEventHandler(frmMain_FormClosed);
            Load += frmMain_Load;
            Shown += frmMain_Shown;
            ResumeLayout(false);
        }
        #endregion
    }
}
