/*
 * Hosts a Chromium-based HTML UI and exposes handlers that page JavaScript calls to read the
 * authorization expiry, read the debug flag, open developer tools, save a chart image and send an
 * OpenFunction request. Results reach the page either synchronously through e.SetReturnValue or
 * asynchronously by running script in the page. On load the form checks the LRID status and may
 * exit before anything else runs, then sets the title and the robot id. WndProc receives
 * WM_COPYDATA messages from another process, and an IsSuccessOpenFunction reply updates the page
 * and sets PublicClass.IsSuccessOpenFunction, which GetAuthMaxTime later reports.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Net.HtmlUI;
using IxreDor.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using IxreDor.BusinessLogic;
using Chromium;
using System.Runtime.CompilerServices;
using Chromium.Event;
using Chromium.Remote.Event;
using System.IO;
using Chromium.Remote;
using IxreDor.Model;
using IxreDor.Dal;
using System.Web;

namespace IxreDor
{
    public partial class frmMain : HtmlUIForm
    {
        #region J-S调用.Net

        /// <summary>
        /// Newtonsoft serializes the KeyValuePair as an object with Key set to the site ID and
        /// Value set to "LRGetAuthMaxTime". The result is sent through executePendingJSCallback
        /// rather than returned. When IsMax is false nothing is sent back, so the page's pending
        /// callback is never invoked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetAuthMaxTime(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var para = JsonConvert.SerializeObject(new KeyValuePair<string, string>(PublicData.Instance.InitData.WebSiteID, "LRGetAuthMaxTime"));
            var url = PublicData.Instance.InitData.QuickApp_Server_URL + @"/LRWeb/NET_API/BaseAPI.ashx";
            var encStr = HttpUtil.SendHttpPost(url, para);
            var authStatus = JObject.Parse(encStr);
            // Nothing in this method catches exceptions, so an unparsable reply, a missing field
            // or a non-boolean IsMax text throws out of the handler.
            var isMax = Convert.ToBoolean(authStatus["IsMax"].ToString());
            if (!isMax)
            {
                return;
            }
            // AuthMsg goes through TorvoNo.DeString keyed by the upper-cased site ID. The result
            // must be JSON whose AuthInfo field is itself a JSON string, so it is parsed a second
            // time.
            var authmsg = JObject.Parse(TorvoNo.DeString(authStatus["AuthMsg"].ToString(), PublicData.Instance.InitData.WebSiteID.ToUpper(), 0));
            var authInfo = JObject.Parse(authmsg["AuthInfo"].ToString());
            var authMaxTimeStr = authInfo["AuthMaxTime"].ToString();
            var sres = new JObject();
            var webSiteId = PublicData.Instance.InitData.WebSiteID;
            var version = Application.ProductVersion;
            // An empty expiry is passed on unchanged. A value earlier than DateTime.Now is
            // replaced by the fixed message, and any other value is passed on as received.
            // DateTime.Parse uses the current culture's date format.
            if (string.IsNullOrEmpty(authMaxTimeStr))
            {
                sres.Add("AuthMaxTimeMsg", authMaxTimeStr);
            }
            else
            {
                var authMaxTime = DateTime.Parse(authMaxTimeStr);
                if (authMaxTime < DateTime.Now)
                {
                    sres.Add("AuthMaxTimeMsg", "Godzina refleksji");
                }
                else
                {
                    sres.Add("AuthMaxTimeMsg", authMaxTimeStr);
                }
            }
            // These key names are what the page-side callback reads, so renaming one breaks the
            // page.
            sres.Add("site", webSiteId);
            sres.Add("Version", version);
            sres.Add("isAdmin", IxreDor.Common.PublicClass.isAdmin);
            sres.Add("IsSuccessOpenFunction", IxreDor.Common.PublicClass.IsSuccessOpenFunction);
            this.ExecuteJavascript("executePendingJSCallback(" + sres.ToString() + ")");
        }



        /// <summary>
        /// 是否是调试模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void IsDebug(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Answers synchronously, so the JavaScript caller gets the boolean as the call's
            // return value.
            e.SetReturnValue(CfrV8Value.CreateBool(PublicData.Instance.InitData.IsDebug));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ContextMenuHandler_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            // Removing every entry from the model leaves the browser's right-click menu with no
            // items.
            e.Model.Clear();
        }

        /// <summary>
        /// 显示开发人员工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowDevTools(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (this != null)
            {
                this.ShowDevTools();
            }
        }

        /// <summary>
        /// 保存图形
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveEchartsImage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Expects three arguments: the image as a data URL, a file name without extension, and
            // an extension that includes the dot.
            string msg = "", fmt = "", fn = "";
            if (e.Arguments.Length != 3)
            {
                this.ExecuteJavascript("showMsg('Unable to read image')");
                return;
            }

            msg = e.Arguments[0].ToString();
            fn = e.Arguments[1].ToString();
            fmt = e.Arguments[2].ToString();
            // Only the PNG data-URL prefix is stripped. Spaces are turned back into '+', which
            // form-style decoding turns into spaces.
            msg = msg.Replace("data:image/png;base64,", "");
            msg = msg.Replace(" ", "+");

            byte[] buff = null;

            // A failed decode leaves buff null, and the check below reports it with the same
            // message as a wrong argument count.
            try
            {
                buff = Convert.FromBase64String(msg);
            }
            catch (Exception)
            {

            }

            if (buff == null)
            {
                this.ExecuteJavascript("showMsg('Unable to read image')");
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Grafika(*.png;*.jpg;*.bmp;*.gif)|*.png;*.jpg;*.bmp;*.gif";

            string ext = "";
            // Only these four exact, case-sensitive strings are accepted, so ".PNG" or "png" is
            // rejected. The bytes are written as received, without converting them to the chosen
            // format.
            switch (fmt)
            {
                case ".png":
                    ext = ".png";
                    break;
                case ".jpg":
                    ext = ".jpg";
                    break;
                case ".bmp":
                    ext = ".bmp";
                    break;
                case ".gif":
                    ext = ".gif";
                    break;
            }

            if (ext.Length == 0)
            {
                this.ExecuteJavascript("showMsg('Unable to read image')");
                return;
            }

            // For example, fn "sales" with fmt ".jpg" suggests "sales.jpg" in the dialog.
            saveFileDialog.FileName = fn + ext;

            try
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string localFilePath = saveFileDialog.FileName;

                    // FileMode.Create overwrites an existing file, and the saved file is then
                    // opened with its associated program.
                    using (FileStream file = new FileStream(localFilePath, FileMode.Create))
                    {
                        file.Write(buff, 0, buff.Length);
                    }

                    Process.Start(localFilePath);
                }
            }
            catch (Exception ex)
            {
                // Failures in the dialog, the write or opening the file are logged and reported
                // through the "chat" frame's AlertMSG instead of showMsg.
                ErrorLog.AddDebug("[LRAPP]SaveEchartsImage", ex);
                this.Chromium.Browser.GetFrame("chat").ExecuteJavaScript("AlertMSG(" + JsonConvert.SerializeObject("Save diagram error") + ")");
            }

            return;

        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmMain_Load(object sender, EventArgs e)
        {
            int AuthSuccess = 0;
            string LRID = "";
            // A non-empty result other than "Support version" means startup must stop: the message
            // is shown, the service page opens only when AuthSuccess is 1, and the application
            // exits.
            LRID = IxreDor.BusinessLogic.AsycDataBLL.CheckLRIDIsQickApp(out AuthSuccess);

            if (LRID.Length > 0 && !LRID.Equals("Support version"))
            {
                DialogResult drOpen = MessageBox.Show(LRID, "Support", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                if (drOpen == DialogResult.OK)
                {
                    if (AuthSuccess == 1)
                    {
                        OpenBrowser.BrowserOpen("https://service.example/index.html");
                    }

                    // Application.Exit does not end the current method, so the return keeps the
                    // rest of the load from running.
                    Application.Exit();
                    return;
                }
            }

            this.Text = "Reflection bar applications-integrated edition" + PublicData.Instance.InitData.SYSTEM_VERSION;

            AsycDataBLL.GetXylDoMainUrl();

            // A Status of "1" sets robotid to "None" and any other status sets it to "0". A reply
            // that is not JSON or has no Status field throws out of the Load handler.
            string robotAuth = DaoRobot.GetRobotAuth();
            JObject robotObj = JObject.Parse(robotAuth);
            if (robotObj["Status"].ToString() == "1")
            {
                Common.PublicClass.robotid = "None";
            }
            else
            {
                Common.PublicClass.robotid = "0";
            }
        }

        /// <summary>
        ///窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// 发送报文到im进行公开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendOpenFunction(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Needs exactly two arguments, the id and the content to send. Otherwise it returns an
            // error string, and on success it returns an empty string.
            if (e.Arguments == null || e.Arguments.Length != 2)
            {
                e.SetReturnValue(CfrV8Value.CreateString("数据格式错误"));
                return;
            }

            JObject ht = new JObject();
            ht.Add("site", PublicData.Instance.InitData.WebSiteID);
            ht.Add("from", PublicData.Instance.InitData.LoginName);
            ht.Add("type", "OpenFunction");
            ht.Add("id", e.Arguments[0].StringValue);
            ht.Add("send", e.Arguments[1].StringValue);

            // The last argument names the reply method, the same "IsSuccessOpenFunction" that
            // WndProc matches when the answer arrives.
            IxreDor.Common.AppSendParaUtil.SendToLRAppPara(PublicData.Instance.InitData.SendAppid, "716", ht.ToString(Formatting.None)
                , "IsSuccessOpenFunction");
            e.SetReturnValue(CfrV8Value.CreateString(""));
        }
        #endregion

        #region WINAPPI

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            // 0x004A is WM_COPYDATA. It is handled entirely here and never passed to base.WndProc.
            if (m.Msg == 0x004A)
            {
                var scd = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                try
                {
                    // The payload goes through TorvoNo.DeString with the key "LRH5" first and is
                    // URL-decoded second. Swapping these steps would URL-decode text that DeString
                    // has not yet processed.
                    var msgString = HttpUtility.UrlDecode(TorvoNo.DeString(scd.lpData, "LRH5", 0));
                    // The message must carry "from", "srcSite", "body" and "data", where "data" is
                    // a JSON string holding appMethod and jsonpara.
                    var jobj = JObject.Parse(msgString);
                    var appSrcid = ConvertTo.ToObjectString(jobj["from"]);
                    var data = JObject.Parse(ConvertTo.ToObjectString(jobj["data"]));
                    var appMethod = data["appMethod"].ToString();
                    var jsonpara = data["jsonpara"].ToString();
                    var webSiteid = ConvertTo.ToObjectString(jobj["srcSite"]);
                    var appMsg = ConvertTo.ToObjectString(jobj["body"]);
                    var resPara = new JObject();

                    var pushScript = "";
                    // Any other appMethod value causes no action after parsing.
                    if (appMethod == "IsSuccessOpenFunction")
                    {
                        try
                        {
                            resPara = JObject.Parse(jsonpara);
                            this.ExecuteJavascript(string.Concat("GetMCommand(", resPara.ToString(), ")"));
                            // The flag is set only after GetMCommand has been invoked without an
                            // exception, and GetAuthMaxTime later reports it to the page.
                            PublicClass.IsSuccessOpenFunction = "43447563";
                        }
                        catch (Exception ex)
                        {
                            ErrorLog.AddDebug("IsSuccessOpenFunction" + ex.Message);
                        }
                    }

                    if (!string.IsNullOrEmpty(pushScript))
                    {
                        this.ExecuteJavascript(pushScript);
                    }
                }
                catch (Exception ex)
                {
                    // Any decode or parse failure is logged and the message is dropped.
                    ErrorLog.AddDebug("[LRAPP]OnSocketServerCommand:" + ex.Message);
                }
            }
            else
            {
                try
                {
                    // All other messages go to the base form, and exceptions from it are logged
                    // instead of rethrown.
                    base.WndProc(ref m);
                }
                catch (Exception ex)
                {
                    ErrorLog.AddDebug("[LRAPP]OnSocketServerCommand:" + ex.Message);
                }
            }
        }
        #endregion WINAPPI

        #region Dispose
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, never from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1581, 692);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MinimumSize = new System.Drawing.Size(1229, 706);
            this.Name = "Fast bar applications";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reflection bar applications";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResumeLayout(false);

        }

        #endregion

    }


}
