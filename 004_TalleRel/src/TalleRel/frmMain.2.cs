/*
 * Bridges the embedded Chromium page and the desktop. Handlers called from page script, each
 * receiving a CfrV8HandlerExecuteEventArgs, take base64 or URL image data, clipboard text or
 * devtools requests, write files chosen through Windows dialogs, and report back by running script
 * in the page or one of its frames. When the form is first shown it asks another process for the
 * operator list, and WndProc receives replies as WM_COPYDATA messages, decodes their JSON and
 * stores the result in SystemPara or forwards it to the page. Folder selection runs a dialog on
 * the UI thread and returns its result through a shared field, and CopyFile copies an archive from
 * the startup folder into a given directory.
 */
using System;
using TalleRel.BusinessLogic;
using System.Web;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Drawing;
using System.Net;
using System.IO;
using Net.HtmlUI;
using TalleRel.Common;
using System.Diagnostics;
using System.Net.Sockets;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using TalleRel.Model;
using System.Security;
using System.Runtime.CompilerServices;
using Chromium;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Chromium.Remote.Event;
using static TalleRel.Common.ImportFromDLL;

namespace TalleRel
{
    public partial class frmMain : HtmlUIForm
    {
        /// <summary>
        /// Windows message for a moved window; WndProc forwards it to the Chromium browser host
        /// before default processing.
        /// </summary>
        private const int WM_MOVE = 0x0003;
        /// <summary>
        /// Parameterless delegate used to run SelectDirFunRul through Control.Invoke.
        /// </summary>
        private delegate void DeleSelectDir();
        /// <summary>
        /// Result slot shared by SelectDirUrlMainData and SelectDirFunRul; it stays empty when the
        /// folder dialog is cancelled.
        /// </summary>
        private string m_SelectDirPath = "";
        /// <summary>
        /// Designer component container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 展示开发者测试工具
        /// </summary>
        void mainForm_evGlobalObject_OnResourceRequested(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Opens the browser developer tools whatever arguments the script passed.
            this.ShowDevTools();
        }

        /// <summary>
        /// 保存文件，传入3个参数：1为base64数据，2为文件名，3为文件类型
        /// </summary>
        void setLoaclData_OnResourceRequested(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            SaveFileDialog _SaveFileDialog = null;
            bool tTF = false;
            byte[] bytes = null;

            string tDataStr = null, tExtension = null, tOldName = null, tType = null;

            // Exactly three arguments are required (base64 data, file name, type code); any other
            // count only logs to the page console and returns.
            tTF = e.Arguments.Length == 3;
            if (!tTF)
            {
                this.ExecuteJavascript("console.log('保存二维码图片BitMap为null');");
                return;
            }

            tDataStr = e.Arguments[0].ToString();
            tOldName = e.Arguments[1].ToString();
            tType = e.Arguments[2].ToString();

            // Only a PNG data-URL prefix is stripped, so data with any other prefix still carries
            // it and fails to decode below.
            tDataStr = tDataStr.Replace("data:image/png;base64,", "");
            // A '+' in base64 can arrive as a space after URL-style encoding, so spaces are turned
            // back into '+' before decoding; otherwise the decode fails or yields wrong bytes.
            tDataStr = tDataStr.Replace(" ", "+");

            // A decode failure is swallowed and leaves bytes null, which the next check reports to
            // the console.
            try
            {
                bytes = Convert.FromBase64String(tDataStr);
            }
            catch (Exception)
            {
            }

            tTF = (bytes != null);
            if (!tTF)
            {
                this.ExecuteJavascript("console.log('保存二维码图片BitMap为null');");
                return;
            }

            _SaveFileDialog = new SaveFileDialog();
            _SaveFileDialog.Filter = "All files (*.*)|*.*";

            tExtension = "";
            // Only the codes "1", "2" and "3" produce a suffix, and the suffix is the code itself;
            // an empty or unknown code leaves the suffix empty and the method returns. For
            // example, type "2" with name "report" proposes the file name "report2".
            switch (tType)
            {
                case "":
                    tExtension = "";
                    break;
                case "1":
                    tExtension = "1";
                    break;
                case "2":
                    tExtension = "2";
                    break;
                case "3":
                    tExtension = "3";
                    break;
            }

            tTF = tExtension.Length != 0;
            if (!tTF)
            {
                this.ExecuteJavascript("console.log('保存二维码图片BitMap为null');");
                return;
            }

            _SaveFileDialog.FileName = tOldName + tExtension;

            try
            {
                // Cancelling writes nothing; on OK the file is created or overwritten with the
                // decoded bytes and then opened with its associated program through Process.Start.
                tTF = _SaveFileDialog.ShowDialog() == DialogResult.OK;
                if (tTF)
                {
                    string fileName = _SaveFileDialog.FileName;
                    using (FileStream fs = new FileStream(fileName, FileMode.Create))
                    {
                        fs.Write(bytes, 0, bytes.Length);
                    }
                    System.Diagnostics.Process.Start(fileName);
                }
            }
            catch (Exception)
            {
                // Write or launch errors go to openErrorWindow in the frame named frametop; the
                // message is JSON-serialized so it arrives as a quoted script string literal.
                this.Chromium.Browser.GetFrame("frametop").ExecuteJavaScript(
                    "openErrorWindow(" + JsonConvert.SerializeObject("保存文件出错！") + ");");
            }
        }


        /// <summary>
        /// Script-callable overload that ignores its arguments and calls the parameterless
        /// ShowDevTools.
        /// </summary>
        private void ShowDevTools(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            ShowDevTools();
        }

        private void SaveEchartsImage(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string imgurl, imgname, filename, path;
            byte[] bytes = null;

            // Needs three arguments: base64 PNG data, a file-name prefix and a chart title.
            // Decoding uses the same prefix stripping and space repair as
            // setLoaclData_OnResourceRequested.
            if (e.Arguments.Length != 3)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }
            else
            {
                imgurl = e.Arguments[0].ToString();
                imgname = e.Arguments[1].ToString();
                filename = e.Arguments[2].ToString();
            }

            imgurl = imgurl.Replace("data:image/png;base64,", "");
            imgurl = imgurl.Replace(" ", "+");

            try
            {
                bytes = Convert.FromBase64String(imgurl);
            }
            catch (Exception ex)
            { }

            bool flag = bytes != null;

            if (flag == false)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "png|*.png";

            string typename = "";
            // Only these four chart titles are accepted, and the accepted title becomes the
            // file-name suffix, so prefix "A" with title 访客统计 proposes "A访客统计"; any other title
            // shows AlertParaErrorMsg("0") and saves nothing.
            if (filename == "对话类别饼状图统计")
            {
                typename = "对话类别饼状图统计";
            }
            else if (filename == "对话统计")
            {
                typename = "对话统计";
            }
            else if (filename == "访客统计")
            {
                typename = "访客统计";
            }
            else if (filename == "访客来源统计")
            {
                typename = "访客来源统计";
            }

            if (typename.Length == 0)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }

            sfd.FileName = imgname + typename;
            try
            {
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    path = sfd.FileName;
                    using (FileStream fs = new FileStream(path, FileMode.Create))
                    {
                        fs.Write(bytes, 0, bytes.Length);
                    }
                    System.Diagnostics.Process.Start(path);
                }
            }
            catch (Exception ex)
            {
                // Write or launch errors are shown through showMessage in the main-iframe frame.
                this.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(" + JsonConvert.SerializeObject("保存失败") + ")");
            }

        }

        public void SaveqQrImage(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e) {
            string imgUrl, filename, imgname;
            byte[] bytes;

            // Takes an image URL and an optional name; an empty name falls back to the default
            // 二维码图片.
            if (e.Arguments.Length != 2)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"url为空\")");
                return;
            }
            else
            {
                imgUrl = e.Arguments[0].ToString();
                imgname = e.Arguments[1].ToString();
            }

            if (imgname == "") {
                filename = "二维码图片";
            }
            else
            {
                filename = imgname;
            }

            // The image is downloaded synchronously on the calling thread before the save dialog
            // opens.
            bytes = GetBytesFromUrl(imgUrl);

            // Null covers an invalid or non-HTTP(S) URL and any request failure inside
            // GetBytesFromUrl.
            if (bytes == null)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "png|*.png";
            sfd.FileName = filename;

            try
            {
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    var path = sfd.FileName;
                    using (FileStream fs = new FileStream(path, FileMode.Create))
                    {
                        fs.Write(bytes, 0, bytes.Length);
                    }
                    System.Diagnostics.Process.Start(path);
                }
            }
            catch (Exception ex)
            {
                this.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(" + JsonConvert.SerializeObject("保存失败") + ")");
            }
        }

        /// <summary>
        /// Returns null for anything that is not an absolute http or https URL; otherwise it
        /// returns the response body read through a BinaryReader.
        /// </summary>
        public byte[] GetBytesFromUrl(string url)
        {
            byte[] b = null;
            try
            {
                Uri uri;
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri)
                    || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                {
                    return b;
                }
                System.Net.HttpWebRequest req = (HttpWebRequest)WebRequest.Create(uri);
                System.Net.WebResponse wr = req.GetResponse();
                System.IO.Stream stream = wr.GetResponseStream();
                using (BinaryReader br = new BinaryReader(stream))
                {
                    // ReadBytes returns at most 500000 bytes, so a longer body is cut at that
                    // length and a shorter one comes back at its full length.
                    b = br.ReadBytes(500000);
                    br.Close();
                }
                wr.Close();
                return b;
            }
            catch (Exception ex)
            {
                // Any request or read exception ends here and returns whatever b holds, which is
                // null unless the read had already finished.
                return b;
            }
        }

        public void CopentyCont(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e) {
            string contonts;

            // Requires exactly one argument, the text to copy.
            if (e.Arguments.Length != 1)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"url为空\")");
                return;
            }
            else
            {
                contonts = e.Arguments[0].ToString();
            }
            try
            {
                // The second argument true keeps the text on the clipboard after the application
                // exits; SetDataObject needs an STA thread, and any failure shows the failure
                // toast instead.
                System.Windows.Forms.Clipboard.SetDataObject(contonts, true);
                Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("layer.msg('复制成功！', { icon: 1, time: 1000 })");
            }
            catch (Exception ex)
            {
                Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("layer.msg('复制失败！', { icon: 1, time: 1000 })");
            }
        }
        /// <summary>
        /// 窗体显示后
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            // Builds a compact JSON with site and user ids and sends a getoperators request to the
            // application identified by SystemPara.SendappId, naming getoperators_callback, the
            // action WndProc handles to store SystemPara.OPERATORS.
            JObject jsonobj = new JObject();
            jsonobj.Add("siteid", SystemPara.Siteid);
            jsonobj.Add("userid", SystemPara.UserName);

            AppSendParaUtil.SendToLRAppPara(SystemPara.SendappId.ToString(), "getoperators", jsonobj.ToString(Newtonsoft.Json.Formatting.None), "getoperators_callback");
        }

        /// <summary>
        /// 重写WndProc用于进程间通信
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // 0x004a is WM_COPYDATA; these messages are handled entirely here and never reach
            // base.WndProc, because the branch returns.
            bool my = (m.Msg == 0x004a);
            if (my)
            {
                // LParam points to a COPYDATASTRUCT whose lpData carries the payload; it is passed
                // through TorvoNo.DeString with a fixed key and then URL-decoded into JSON.
                COPYDATASTRUCT cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                try
                {
                    string json = HttpUtility.UrlDecode(TorvoNo.DeString(cds.lpData, "YOUR_MESSAGE_KEY"));
                    JObject jsonobj = JObject.Parse(json);
                    string msgtype = Convert.ToString(jsonobj["msgtype"]);
                    // msgtext holds a second JSON document inside a string field, so it is parsed
                    // again to reach action and text; a missing action or text throws and is
                    // logged by the outer catch.
                    JObject msgjsonobj = JObject.Parse(Convert.ToString(jsonobj["msgtext"]));
                    string action = msgjsonobj["action"].ToString();
                    string text = msgjsonobj["text"].ToString();
                    string sendid = Convert.ToString(jsonobj["sendid"]);
                    string callbackfunction = Convert.ToString(jsonobj["callbackfunction"]);

                    JObject callbackjsonobj = new JObject();
                    string sendTextToPage = "";
                    switch (action)
                    {
                        // Stores the operators field of the reply as a string in
                        // SystemPara.OPERATORS; on a parse error it is logged and the previous
                        // value is kept.
                        case "getoperators_callback":
                            #region 获取客服列表
                            try
                            {
                                callbackjsonobj = JObject.Parse(text);
                                SystemPara.OPERATORS = Convert.ToString(callbackjsonobj["operators"]);
                            }
                            catch (Exception ex)
                            {
                                MyDebug.debug("getoperators_callback" + ex.Message);
                            }
                            #endregion
                            break;
                        case "sendopenfunctionmsg_callback":
                            #region 窗口打开成功回调
                            try
                            {
                                callbackjsonobj = JObject.Parse(text);
                                //执行小程序切换
                                SystemPara.BisSuccessOpenFunction = "1";
                                this.Chromium.ExecuteJavascript("AsyncSendOpenFunctionMsgCallBack(" + callbackjsonobj.ToString() + ")");//把访客与客服数据传到page
                                MyDebug.debug("sendopenfunctionmsg_callback：" + callbackjsonobj);
                            }
                            catch (Exception ex)
                            {
                                MyDebug.debug("sendopenfunctionmsg_callback" + ex.Message);
                            }
                            #endregion
                            break;
                        default:
                            break;
                    }
                    if (!string.IsNullOrEmpty(sendTextToPage))
                    {
                        ExecuteJavascript(sendTextToPage);
                    }

                }
                catch (Exception ex)
                {
                    MyDebug.debug("frmMain WndProc Error:" + ex.Message);
                }
                return;
            }

            // Sent when the window moves; the browser host is notified only once it exists, and
            // the message then still goes to default processing.
            if (m.Msg == WM_MOVE)   //窗体改变大小或移动时触发
            {
                if (this.Chromium.BrowserHost != null)
                    this.Chromium.BrowserHost.NotifyMoveOrResizeStarted();
            }

            try{
                // Exceptions from default message processing are logged and do not propagate.
                base.WndProc(ref m);
            }catch(Exception ex){
                MyDebug.debug("frmMain WndProc Error:" + ex.Message);
            }
        }

        /// <summary>
        /// 窗体大小发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowSize(object sender, EventArgs e)
        {
            try
            {
                //更换最大化按钮样式
                string divname = "max";
                // Runs on every Resize and tells the page which icon the maximize button shows:
                // "min" while maximized, "max" otherwise; script errors are ignored.
                if (this.WindowState == FormWindowState.Maximized)
                {
                    divname = "min";
                }
                else
                {
                    divname = "max";
                }

                this.Chromium.ExecuteJavascript("ChangeFrameMinMaxBtnIcon('" + divname + "')");
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 获取文件夹路径
        /// </summary>
        /// <returns></returns>
        public string SelectDirUrlMainData()
        {
            // Cleared first so a cancelled dialog returns an empty string, not an earlier
            // selection.
            m_SelectDirPath = "";
            // Invoke runs the dialog on the UI thread and blocks until it closes, so the field
            // already holds the selection when it is returned; from the UI thread itself the
            // delegate runs directly.
            this.Invoke(new DeleSelectDir(SelectDirFunRul));
            return m_SelectDirPath;
        }

        /// <summary>
        /// 选择文件夹方法
        /// </summary>
        private void SelectDirFunRul()
        {
            try
            {
                FolderBrowserDialog FB = new FolderBrowserDialog();
                FB.Description = "请选择存放位置";
                if (FB.ShowDialog() == DialogResult.OK)
                {
                    m_SelectDirPath = FB.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are rethrown unchanged and reach the caller of SelectDirUrlMainData
                // through Invoke.
                throw;
            }
        }


        /// <summary>
        /// 拷贝SDK文件
        /// </summary>
        /// <param name="url"></param>
        public int CopyFile(string url)
        {
            // Returns 0 after a copy or after an exception that was only logged, and 1 when the
            // archive is absent from the startup folder.
            int result = 0;

            try
            {

                //源文件路径
                String BinPath = Application.StartupPath + @"\ZoosWechatSDK.rar";
                //要拷贝到的路径
                String DirPath = url + @"\ZoosWechatSDK.rar";
                //判断软件目录下是否存在该文件
                bool is64 = File.Exists(BinPath);
                if (is64 == true)
                {
                    // url is taken as a folder path with the archive name appended after a
                    // backslash; an existing file of that name is overwritten.
                    File.Copy(BinPath, DirPath, true);
                }
                else
                {
                    result = 1;
                }
            }
            catch (Exception ex)
            {
                MyDebug.debug("下载文件失败：" + ex.Message);
            }

            return result;
        }


        protected override void Dispose(bool disposing)
        {

            // Designer components are disposed only on an explicit Dispose, not from a finalizer;
            // the base form then handles its own cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            // 
            // frmMain
            // 
            this.AllowDrop = true; 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 446);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(712, 446);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "dorvitro";
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            
            this.Resize += new System.EventHandler(this.WindowSize);

            this.ResumeLayout(false);

        }
        #endregion

    }
}
