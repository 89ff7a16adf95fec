/*
 * Hosts an embedded Chromium page in the main window and gives its JavaScript native functions:
 * opening dev tools, saving a base64 chart image or a downloaded QR image as a PNG the user names,
 * and copying text to the clipboard. Each handler checks its argument count first and reports bad
 * input back to the page through script calls, so errors show up in the page instead of escaping
 * as exceptions. The window also receives WM_COPYDATA messages. Their payload is decoded,
 * URL-decoded and parsed as JSON, and one action is forwarded to the page and sets a shared flag
 * in SystemPara. Other helpers pick a folder on the UI thread through Invoke and copy a bundled
 * archive from the startup folder into it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Chromium.Remote.Event;
using TalleRel.BusinessLogic;
using TalleRel.Common;
using Net.HtmlUI;



namespace TalleRel
{
    public partial class frmMain : HtmlUIForm
    {
        private const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// WndProc watches for this message so it can tell the browser host that the window is
        /// moving.
        /// </summary>
        private static readonly int WM_MOVE = 0x0003;

        public frmMain()
        {
            InitializeComponent();

            // The starting size is a floored share of the primary screen's working area. For
            // example, a 1920×1040 area gives 1920×0.86 = 1651.2, so a width of 1651, and
            // 1040×0.88 = 915.2, so a height of 915.
            this.Width = ((int)Math.Floor(Screen.PrimaryScreen.WorkingArea.Width * 0.86));
            this.Height = ((int)Math.Floor(Screen.PrimaryScreen.WorkingArea.Height * 0.88)); 
            // This runs after InitializeComponent, so it replaces the designer minimum of 712×446
            // with a smaller one.
            this.MinimumSize = new Size(670, 445);
            // Each name is added to the page's global JavaScript object. A page script that calls
            // that exact name runs the matching handler below.
            this.GlobalObject.AddFunction("ShowDevTools").Execute += new CfrV8HandlerExecuteEventHandler(this.ShowDevTools);
            this.GlobalObject.AddFunction("SaveEchartsImage").Execute += new CfrV8HandlerExecuteEventHandler(this.SaveEchartsImage);
            this.GlobalObject.AddFunction("SaveqQrImage").Execute += new CfrV8HandlerExecuteEventHandler(this.SaveqQrImage);
            this.GlobalObject.AddFunction("CopentyCont").Execute += new CfrV8HandlerExecuteEventHandler(this.CopentyCont);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowDevTools(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            this.ShowDevTools();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveEchartsImage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The expected arguments are the data URL, a file-name prefix and the chart name. Note
            // that the prefix is at index 1 and the chart name at index 2.
            if (e.Arguments.Length != 3)
            {
                this.ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }

            string url = e.Arguments[0].ToString();
            string chart = e.Arguments[2].ToString();
            string type = e.Arguments[1].ToString();

            // Removes the PNG data-URL header so that only base64 text is left. Spaces are turned
            // back into '+', because a space is not valid base64 and decoding would fail.
            url = url.Replace("data:image/png;base64,", "");
            url = url.Replace(" ", "+");

            byte[] image = null;
            try
            {
                // A decode failure is swallowed and leaves image null. The null check below then
                // reports it to the page.
                image = System.Convert.FromBase64String(url);

            }
            catch (Exception)
            {

            }



            bool s = image == null;

            if (s)
            {
                this.ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }

            string str = "";
            // Only these four chart names are accepted. Any other name leaves str empty and ends
            // in the parameter error in the final else. The suggested file name is the prefix
            // followed by the chart name.
            if ("对话类别饼状图统计" == chart)
            {
                str = "对话类别饼状图统计";
            }
            else if ("访客来源统计" == chart)
            {
                str = "访客来源统计";
            }
            else if ("访客统计" == chart)
            {
                str = "访客统计";
            }
            else if ("对话统计" == chart)
            {
                str = "对话统计";
            }


            bool b = str.Length == 0;
            if (!b)
            {
                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Filter = "png|*.png";
                saveFile.FileName = type + str;

                try
                {
                    // Cancelling the dialog does nothing. FileMode.Create overwrites an existing
                    // file, and Process.Start then opens the saved file with the shell's
                    // associated program.
                    if (saveFile.ShowDialog() == DialogResult.OK)
                    {
                        String localFilePath = saveFile.FileName;
                        using (System.IO.FileStream objFileStream = new System.IO.FileStream(localFilePath, System.IO.FileMode.Create))
                        {
                            objFileStream.Write(image, 0, image.Length);
                        }

                        Process.Start(localFilePath);
                    }

                }
                catch (Exception)
                {


                    // Write or open failures are shown in the frame named main-iframe. The message
                    // is JSON-serialized so it arrives as a properly quoted script string.
                    this.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript(
                     "showMessage(" + Newtonsoft.Json.JsonConvert.SerializeObject("保存失败") + ")");
                }

            }
            else
            {
                this.ExecuteJavascript("AlertParaErrorMsg(\"0\")");
            }
        }


        /// <summary>
        /// 保存二维码图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveqQrImage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The expected arguments are the image URL and a file name. An empty name keeps the
            // default QR-image name.
            if (e.Arguments.Length != 2)
            {
                this.ExecuteJavascript("AlertParaErrorMsg(\"url为空\")");
                return;
            }

            string url = e.Arguments[0].ToString();
            string type = e.Arguments[1].ToString();

            byte[] image;
            string str = "二维码图片";

            if ("" != type)
            {
                str = type;
            }

            // A null result means the download threw and nothing was read.
            image = GetBytesFromUrl(url);

            bool s = image == null;

            if (s)
            {
                this.ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }

            if (str.Length != 0)
            {
                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Filter = "png|*.png";
                saveFile.FileName = str;
                try
                {
                    if (saveFile.ShowDialog() == DialogResult.OK)
                    {
                        String localFilePath = saveFile.FileName;
                        using (System.IO.FileStream objFileStream = new System.IO.FileStream(localFilePath, System.IO.FileMode.Create))
                        {
                            objFileStream.Write(image, 0, image.Length);
                        }
                        Process.Start(localFilePath);
                    }

                }
                catch (Exception)
                {
                    this.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript(
                        "showMessage(" + Newtonsoft.Json.JsonConvert.SerializeObject("保存失败") + ")");
                }

            }
            else
            {
                this.ExecuteJavascript("AlertParaErrorMsg(\"0\")");
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] GetBytesFromUrl(string url)
        {
            // Stays null if creating the request, getting the response or reading throws, so
            // callers receive null on any failure.
            byte[] b = null;

            try
            {

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                WebResponse wr = (WebResponse)req.GetResponse();
                System.IO.Stream s1 = wr.GetResponseStream();
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(s1))
                {
                    // Reads at most 500000 bytes. A shorter response returns every byte up to the
                    // end of the stream, and a longer one is cut at that length.
                    b = br.ReadBytes(500000);
                    br.Close();
                }
                // The response is closed only after the reader has been disposed and the bytes
                // have been captured.
                wr.Close();


                return b;
            }
            catch (Exception)
            {

                return b;
            }

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopentyCont(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string t = "";
            // Expects exactly one argument, the text to copy.
            if (e.Arguments.Length != 1)
            {
                this.ExecuteJavascript("AlertParaErrorMsg(\"url为空\")");
                return;
            }


            t = e.Arguments[0].ToString();


            try
            {
                // Passing true keeps the text on the clipboard after the application exits.
                // Success or failure is reported in main-iframe.
                Clipboard.SetDataObject(t, true);
                this.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("layer.msg('复制成功！', { icon: 1, time: 1000 })");



            }
            catch (Exception)
            {
                this.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("layer.msg('复制失败！', { icon: 1, time: 1000 })");
            }
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WindowSize(object sender, EventArgs e)
        {
            try
            {
                // Wired to Resize in InitializeComponent. A maximized window makes the page show
                // its "min" button icon, and any other state shows "max".
                bool flag = this.WindowState == System.Windows.Forms.FormWindowState.Maximized;
                string sIcon = "max";
                if (flag)
                {
                    sIcon = "min";
                }
                else
                {
                    sIcon = "max";
                }
                this.Chromium.ExecuteJavascript("ChangeFrameMinMaxBtnIcon('" + sIcon + "')");
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 选择文件夹返回地址
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SelectDirUrlMainData()
        {
            // The shared field is cleared first, so a cancelled dialog returns an empty string.
            // Invoke runs the dialog synchronously on the UI thread, so the field has been set
            // before it is returned here, even when this method is called from another thread.
            m_SelectDirPath = "";
            this.Invoke(new DeleSelectDir(SelectDirFunRul));
            return m_SelectDirPath;
        }
        /// <summary>
        /// 打开文件夹并返回地址（回掉函数）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectDirFunRul()
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.Description = "请选择存放位置";
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    m_SelectDirPath = fbd.SelectedPath;
                }
            }
            catch (Exception)
            {

                // Rethrowing lets the exception travel back through Invoke to the caller of
                // SelectDirUrlMainData.
                throw;
            }
        }

        /// <summary>
        /// 复制文件到某个路径
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CopyFile(string url)
        {
            int num = 0;
            string tURL = "";
            try
            {
                // The source archive must sit in the application's startup folder. The copy
                // overwrites any file with the same name in the target folder.
                string fileSorceName = System.Windows.Forms.Application.StartupPath + "\\ZenneMex.rar";
                tURL = url + "\\ZenneMex.rar";
                if (System.IO.File.Exists(fileSorceName))
                {
                    System.IO.File.Copy(fileSorceName, tURL, true);
                    // Returns 1 only after a successful copy. It returns 0 when the source file is
                    // missing or when the copy throws, which is logged.
                    num = 1;
                }
            }
            catch (Exception ex)
            {
                MyDebug.debug("下载文件失败：" + ex.Message);
            }
            return num;
        }





        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {

            // The payload pointer is decoded with TorvoNo.DeString using a fixed key, then
            // URL-decoded and parsed as JSON. The JSON holds msgtype, sendid, callbackfunction and
            // msgtext, and msgtext is itself a JSON string carrying action and text.
            if (m.Msg == 0x004A) // WM_COPYDATA
            {
                try
                {
                    COPYDATASTRUCT cds =
                         (COPYDATASTRUCT)m.GetLParam(
                           typeof(COPYDATASTRUCT));
                    //解析网页发过来的数据
                    Newtonsoft.Json.Linq.JObject jObject =
                          (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.Linq.JObject.Parse(
                          System.Web.HttpUtility.UrlDecode(
                          TorvoNo.DeString(cds.lpData, "SAFE_CODE_PLACEHOLDER")
                          ));
                    string sMsgType = Convert.ToString(jObject["msgtype"]);
                    Newtonsoft.Json.Linq.JObject sMsgText =
                        (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.Linq.JObject.Parse(
                          Convert.ToString(jObject["msgtext"]));
                    string action = sMsgText["action"].ToString();
                    string text = sMsgText["text"].ToString();

                    string sendID = Convert.ToString(jObject["sendid"]);
                    string callbackFunction = Convert.ToString(jObject["callbackfunction"]);

                    Newtonsoft.Json.Linq.JObject retService = new Newtonsoft.Json.Linq.JObject();

                    string strCmd = "";

                    switch (action)
                    {
                        // This is the only action that is handled. Any other action falls through
                        // to default and is ignored.
                        case "sendopenfunctionmsg_callback":
                            try
                            {

                                // The text is parsed as JSON and inserted as an object literal in
                                // the page call. The flag is set to "1" only if both the parse and
                                // the script call succeed.
                                retService = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.Linq.JObject.Parse(text);

                                this.Chromium.ExecuteJavascript(
                                "AsyncSendOpenFunctionMsgCallBack(" + retService.ToString() + ")");

                                TalleRel.Common.SystemPara.BisSuccessOpenFunction = "1";

                                MyDebug.debug("sendopenfunctionmsg_callback：" + retService);



                            }
                            catch (Exception lrEx)
                            {

                                MyDebug.debug("sendopenfunctionmsg_callback" + lrEx.Message);
                            }


                            break;

                        default:
                            break;
                    }

                    if (!string.IsNullOrEmpty(strCmd))
                    {
                        this.ExecuteJavascript(strCmd);
                    }

                }
                catch (Exception ex)
                {

                    MyDebug.debug("frmMain WndProc Error:" + ex.Message);
                }
                // Returning here skips base.WndProc, so copy-data messages never reach default
                // processing.
                return;
            }

            if (m.Msg == WM_MOVE)
            {
                // BrowserHost is null until the browser has been created, so the move notice is
                // sent only once it exists.
                if (Chromium.BrowserHost != null)
                {

                    Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                }

            }

            try
            {

                // Exceptions from default message processing are logged and not rethrown, so one
                // failing message does not break the message loop.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {

                MyDebug.debug("frmMain WndProc Error:" + ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed only on an explicit dispose, not from
            // a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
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
            this.Text = "微客宝";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Resize += new System.EventHandler(this.WindowSize);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
