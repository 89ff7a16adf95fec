/*
 * Hosts the Chromium-based HTML window and does the native work behind several page calls: saving
 * an image from base64 text or from a URL, copying text to the clipboard, and picking a folder.
 * The V8 handlers read positional arguments from the page and answer by running JavaScript in the
 * browser, with the script text taken from LookupStringById. WndProc also accepts WM_COPYDATA
 * messages from other processes, turns the payload into JSON and dispatches on its guid field.
 * Other messages go to the base form, after move notifications are forwarded to the browser host.
 * Resizing pushes the window state to the page.
 */
using Chromium;
using Chromium.Remote.Event;
using TalleRel.BusinessLogic;
using TalleRel.Common;
using TalleRel.Model;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace TalleRel
{
    public partial class frmMain : HtmlUIForm
    {
        //打开调试工具
        private void ShowDevToolsHandler(object e, CfrV8HandlerExecuteEventArgs m)
        {
            // Opens the browser developer tools; the sender and arguments are ignored.
            this.ShowDevTools();
        }

        //保存base64图片
        private void SaveBase64Image(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Exactly three arguments are expected: base64 text, base file name and image type.
            // Any other count runs the script from entry 39204.
            if (e.Arguments.Length == 3)
            {
                string base64 = e.Arguments[0].ToString();
                string fileName = e.Arguments[1].ToString();
                string imageType = e.Arguments[2].ToString();
                // The text goes through two substitutions using table strings before decoding, so
                // editing those entries changes which input decodes.
                base64 = base64.Replace(LookupStringById(39252), "");
                base64 = base64.Replace(LookupStringById(15426), LookupStringById(39300));
                // data stays null when decoding throws, which leads to the error script below
                // instead of a dialog.
                byte[] data = null;
                try
                {
                    data = Convert.FromBase64String(base64);
                }
                catch (Exception)
                {
                }
                if (data != null)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "png(*.png)|*.png|jpg(*.jpg)|*.jpg|jpeg(*.jpeg)|*.jpeg|gif(*.gif)|*.gif|bmp(*.bmp)|*.bmp";
                    string extension = "";
                    // The type must equal one of four table strings, and the matching string
                    // itself becomes the suffix. For example, fileName "qr" with imageType equal
                    // to entry 39328 proposes "qr" followed by that same string. No match leaves
                    // extension empty.
                    if (imageType == LookupStringById(39328))
                    {
                        extension = LookupStringById(39328);
                    }
                    else if (imageType == LookupStringById(39350))
                    {
                        extension = LookupStringById(39350);
                    }
                    else if (imageType == LookupStringById(39362))
                    {
                        extension = LookupStringById(39362);
                    }
                    else if (imageType == LookupStringById(39374))
                    {
                        extension = LookupStringById(39374);
                    }
                    if (extension.Length != 0)
                    {
                        saveFileDialog.FileName = fileName + extension;
                        try
                        {
                            // An exception from the dialog, the write or Process.Start runs the
                            // page script built from entries 7534, 7906 and 344. JsonConvert turns
                            // the message into a quoted JavaScript string literal.
                            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                string filePath = saveFileDialog.FileName;
                                // FileMode.Create overwrites an existing file of the same name.
                                using (System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
                                {
                                    fs.Write(data, 0, data.Length);
                                }
                                // The saved file is opened with its associated program only if the
                                // chosen name still ends in one of the five image extensions.
                                if (IsImageFileName(filePath))
                                {
                                    Process.Start(filePath);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            ((ChromiumBrowser)this.Chromium).Browser.GetFrame(LookupStringById(284)).ExecuteJavaScript(LookupStringById(7534) + JsonConvert.SerializeObject(LookupStringById(7906)) + LookupStringById(344));
                        }
                    }
                    else
                    {
                        ExecuteJavascript(LookupStringById(39204));
                    }
                }
                else
                {
                    ExecuteJavascript(LookupStringById(39204));
                }
            }
            else
            {
                ExecuteJavascript(LookupStringById(39204));
            }
        }

        //复制二维码
        public void CopentyCont(Object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // One argument, the text to copy, is expected. Passing true keeps the data on the
            // clipboard after the application exits.
            if (e.Arguments.Length == 1)
            {
                var resStr = e.Arguments[0].ToString();
                try
                {
                    Clipboard.SetDataObject(resStr, true);
                    ((ChromiumBrowser)this.Chromium).Browser.GetFrame(LookupStringById(284)).ExecuteJavaScript(LookupStringById(7534) + JsonConvert.SerializeObject(LookupStringById(39460)) + LookupStringById(344));
                }
                catch (Exception)
                {
                    ((ChromiumBrowser)this.Chromium).Browser.GetFrame(LookupStringById(284)).ExecuteJavaScript(LookupStringById(7534) + JsonConvert.SerializeObject(LookupStringById(39460)) + LookupStringById(344));
                }
            }
            else
            {
                // A wrong argument count runs waitStart() on the page instead.
                ExecuteJavascript("waitStart();");
            }
        }

        //保存qr码  本地图片
        public void SaveqQrImage(Object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The first argument is passed to GetBytesFromUrl as the download address, and the
            // second is the name offered in the dialog. An empty name is replaced by table entry
            // 39446.
            if (e.Arguments.Length == 2)
            {
                String fileName = e.Arguments[0].ToString();
                String fileFilter = e.Arguments[1].ToString();
                if (fileFilter == "")
                {
                    fileFilter = LookupStringById(39446);
                }
                // A failed download returns null and runs the error script from entry 39204.
                var data = GetBytesFromUrl(fileName);
                if (data != null)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "png(*.png)|*.png|jpg(*.jpg)|*.jpg|jpeg(*.jpeg)|*.jpeg|gif(*.gif)|*.gif|bmp(*.bmp)|*.bmp";
                    if (fileFilter.Length != 0)
                    {
                        saveFileDialog.FileName = fileFilter;
                        try
                        {
                            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                string filePath = saveFileDialog.FileName;
                                using (System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
                                {
                                    fs.Write(data, 0, data.Length);
                                }
                                if (IsImageFileName(filePath))
                                {
                                    Process.Start(filePath);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            ((ChromiumBrowser)this.Chromium).Browser.GetFrame(LookupStringById(284)).ExecuteJavaScript(LookupStringById(7534) + JsonConvert.SerializeObject(LookupStringById(7906)) + LookupStringById(344));
                        }
                    }
                    else
                    {
                        ExecuteJavascript(LookupStringById(39204));
                    }
                }
                else
                {
                    ExecuteJavascript(LookupStringById(39204));
                }
            }
            else
            {
                ExecuteJavascript("waitStart();");
            }
        }
        /// <summary>
        /// Downloads the response body synchronously on the calling thread. Any exception,
        /// including one from WebRequest.Create on a malformed URL, yields null. ReadBytes returns
        /// up to 500000 bytes, so a longer body comes back as its first 500000 bytes.
        /// </summary>
        public byte[] GetBytesFromUrl(string url)
        {
            byte[] b = null;
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                WebResponse res = req.GetResponse();
                Stream stream = res.GetResponseStream();
                BinaryReader br = new BinaryReader(stream);
                try
                {
                    b = br.ReadBytes(500000);
                }
                finally
                {
                    // The reader is closed in finally so the response stream is released even if
                    // reading throws.
                    br.Close();
                }
                res.Close();
                return b;
            }
            catch
            {

            }
            return b;
        }

        private static bool IsImageFileName(string filePath)
        {
            // The ?? guard covers a null path, and ToLowerInvariant lets "Photo.PNG" match ".png".
            string ext = (Path.GetExtension(filePath) ?? "").ToLowerInvariant();
            return ext == ".png" || ext == ".jpg" || ext == ".jpeg" || ext == ".gif" || ext == ".bmp";
        }
        //选择目录
        public string SelectDirUrlMainData()
        {
            // The field is reset first so that a cancelled dialog returns an empty string. Invoke
            // runs the dialog on the UI thread and blocks until it closes, so the field read
            // afterwards holds the result. This lets the method be called from a non-UI thread.
            this.m_SelectDirStr = "";
            this.Invoke(new ThreadStart(delegate
            {
                try
                {
                    FolderBrowserDialog fd = new FolderBrowserDialog();
                    fd.Description = LookupStringById(39728);
                    if (fd.ShowDialog() == DialogResult.OK)
                    {
                        this.m_SelectDirStr = fd.SelectedPath;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }));
            string dirs = this.m_SelectDirStr;
            return dirs;

        }

        /// <summary>
        /// WM_COPYDATA (0x004A) is the Windows message that carries a data block between processes.
        /// WM_MOVE (3) is sent after the window has moved.
        /// </summary>
        public static int WM_COPYDATA = 0x004A;
        private static int WM_MOVE = 3;
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // COPYDATA messages are handled entirely here and never reach base.WndProc.
            if (m.Msg == WM_COPYDATA)
            {
                COPYDATASTRUCT mystr = new COPYDATASTRUCT();
                Type mytype = mystr.GetType();
                // GetLParam marshals the sender's structure from the lParam pointer, which is
                // valid only while this message is being handled.
                mystr = (COPYDATASTRUCT)m.GetLParam(mytype);
                try
                {

                    // The payload goes through TorvoNo.DeString with a fixed key, is URL-decoded,
                    // then parsed as JSON with FunName, SchemeData, RequestId and WindowId fields.
                    // SchemeData is itself JSON text holding guid and param. A parse failure or a
                    // missing guid or param throws into the outer catch, which only logs.
                    JObject jObj = JObject.Parse(HttpUtility.UrlDecode(TorvoNo.DeString(mystr.lpData, "YOUR_DECRYPT_KEY")));
                    string funName = Convert.ToString(jObj["FunName"]);
                    JObject data = JObject.Parse(Convert.ToString(jObj["SchemeData"]));
                    string guid = data["guid"].ToString();
                    string param = data["param"].ToString();
                    string requestId = Convert.ToString(jObj["RequestId"]);
                    string windowId = Convert.ToString(jObj["WindowId"]);
                    JObject sP = new JObject();
                    string execuse = "";

                    // Only the OpenMiniProgramByQrPath guid is acted on; any other value falls
                    // through and nothing is done.
                    switch (guid)
                    {
                        case "OpenMiniProgramByQrPath":
                            try
                            {
                                // param must itself parse as a JSON object. Its text is spliced
                                // between table entries 39472 and 344 and run in the page, and
                                // then SystemPara.BisSuccessOpenFunction is set to entry 3914.
                                sP = JObject.Parse(param);
                                ((ChromiumBrowser)this.Chromium).ExecuteJavascript(LookupStringById(39472) + sP.ToString() + LookupStringById(344));
                                TalleRel.Common.SystemPara.BisSuccessOpenFunction = LookupStringById(3914);
                                MyDebug.debug(LookupStringById(39542) + sP);
                            }
                            catch (Exception ex)
                            {
                                MyDebug.debug("OpenMiniProgramByQrPath" + ex.Message);
                            }
                            break;
                    }
                    if (!string.IsNullOrEmpty(execuse))
                        this.ExecuteJavascript(execuse);
                }
                catch (Exception ex)
                {
                    MyDebug.debug("WndProc=" + ex.Message);
                }
            }
            else
            {
                // Tells the browser host that the window is moving. The null check covers the time
                // before a browser host exists.
                if (m.Msg == WM_MOVE && ((ChromiumBrowser)this.Chromium).BrowserHost != null)
                {
                    ((ChromiumBrowser)this.Chromium).BrowserHost.NotifyMoveOrResizeStarted();
                }
                try
                {
                    // Exceptions from the base handling are logged instead of escaping the message
                    // loop.
                    base.WndProc(ref m);
                }
                catch (Exception ex)
                {
                    MyDebug.debug("WndProc=" + ex.Message);
                }
            }
        }

        private void Form1_load(object e, EventArgs m)
        {
        }

        /// <summary>
        /// Disposes the designer components, then lets the base form dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            SuspendLayout();
            //
            // main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(1392, 765);
            this.Icon = (System.Drawing.Icon)resources.GetObject("main.Icon");
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MinimumSize = new Size(1229, 708);
            this.Name = "main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LookupStringById(8164);
            this.Load += new System.EventHandler(this.Form1_load);
            this.Resize += new EventHandler(this.SetDeskWorkingArea);
            ResumeLayout(false);

        }



        /// <summary>
        /// InitializeComponent sets size limits, the icon and the Load and Resize handlers.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
        }
        #endregion
        /// <summary>
        /// Runs on every Resize and sends "max" or "normal", wrapped between table entries 39672
        /// and 2578, to the page. A minimized window counts as normal. Any exception is swallowed.
        /// </summary>
        private void SetDeskWorkingArea(object e, EventArgs m)
        {
            try
            {
                string myResult = "";
                if (this.WindowState == FormWindowState.Maximized)
                {
                    myResult = "max";
                }
                else
                {
                    myResult = "normal";
                }
                ((ChromiumBrowser)this.Chromium).ExecuteJavascript(LookupStringById(39672) + myResult + LookupStringById(2578));
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Every message and script fragment in this form is fetched here by numeric id, so editing
        /// the table changes what the page receives.
        /// </summary>
        internal static string LookupStringById(int id)
        {
            return (string)ResourceStrings.StringTable.GetString(id);
        }
    }
}
