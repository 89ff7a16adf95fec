/*
 * Hosts a Chromium-based HTML UI main window and gives the page's JavaScript bridge and other
 * windows a set of helpers: folder and file pickers, clipboard copy, and saving a downloaded URL
 * to a user-chosen PNG. Dialog methods called from outside the UI thread move onto it with Invoke
 * and hand their results back through instance fields, so each field is reset before the Invoke
 * and read after it returns. WndProc accepts WM_COPYDATA messages, decodes the payload into nested
 * JSON and dispatches on its Ustatus value, either to the page or to shared SystemPara state. When
 * the form is first shown it reports itself and sends the site and user details to another window
 * through WindowMessenger.
 */
using Chromium.Remote.Event;
using ObviNor.BusinessLogic;
using ObviNor.Common;
using ObviNor.Properties;
using ProcessReporting;
using NPOI.HPSF;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;
using ObviNor.Model;
using Newtonsoft.Json.Linq;

namespace ObviNor
{
    /// <summary>
    /// 程序首页
    /// </summary>
    public partial class frmMain : HtmlUIForm
    {
        /// <summary>
        /// Compared against every incoming message in WndProc; a match tells the browser host that
        /// a move or resize has started, and the message still falls through to base handling.
        /// </summary>
        private static int MessageId = 3;

        /// <summary>
        /// Result slot for SelectDirUrlMainData: written inside the Invoke delegate and read after
        /// Invoke returns; empty when the dialog is cancelled or throws.
        /// </summary>
        private string DirUrlMainData;

        /// <summary>
        /// Result slot for SelectFile, filled by SelectFilePath on the UI thread.
        /// </summary>
        private string SelectFileTypeUrl;

        /// <summary>
        /// Filter index handed from SelectFile to SelectFilePath, because a MethodInvoker delegate
        /// takes no arguments.
        /// </summary>
        private int SelectFileTypeValue;

        #region 页面初始化

        /// <summary>
        /// 页面初始化
        /// </summary>
        private void frmMain_Load(object sender, System.EventArgs e)
        {
        }

        #endregion
        #region 窗体交互代码

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmMain()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// 选择目录并返回目录路径
        /// </summary>
        /// <returns></returns>
        public string SelectDirUrlMainData()
        {
            // Cleared first so that a cancelled dialog or an exception returns an empty string
            // rather than the previous selection.
            DirUrlMainData = "";
            // Invoke runs the dialog on the UI thread and blocks until the delegate finishes, so
            // the field is already set when the return below reads it.
            this.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    FolderBrowserDialog fbd = new FolderBrowserDialog();
                    fbd.Description = "请选择文件夹";
                    if (fbd.ShowDialog() == DialogResult.OK)
                    {
                        DirUrlMainData = fbd.SelectedPath;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are only logged; the caller then receives the empty string.
                    MyDebug.debug("日志：" + ex.Message);
                }
            }));
            return DirUrlMainData;
        }

        // 选择文件类型
        public static string SelectFileType(int type)
        {
            // Stays empty unless the user confirms a file, so cancelling returns "".
            string strFileUrl = "";

            OpenFileDialog openFile = new OpenFileDialog();


            // 设置选项卡
            switch (type)
            {
                // Each type from 0 to 7 sets a title and a single filter, e.g. 5 limits the dialog
                // to *.xml; any other value leaves the dialog with its default title and no
                // filter.
                case 0:
                    openFile.Title = "选择图片";
                    if (type == 0)
                        openFile.Filter = "图片文件|*.jpg;*.jpeg;*.png;*.gif";
                    break;
                case 1:
                    openFile.Title = "选择文件";
                    if (type == 1)
                        openFile.Filter = "音频文件|*.mp3;*.wav;*.ogg";
                    break;
                case 2:
                    openFile.Title = "选择视频";
                    if (type == 2)
                        openFile.Filter = "视频文件|*.mp4;*.avi;*.rmvb;*.3gp;*.mkv;*.rm;*.flv;*.wmv;";
                    break;
                case 3:
                    openFile.Title = "选择doc文件";
                    if (type == 3)
                        openFile.Filter = "doc文件|*.doc";
                    break;

                case 4:
                    openFile.Title = "选择文件";
                    if (type == 4)
                        openFile.Filter = "docx文件|*.docx";
                    break;

                case 5:
                    openFile.Title = "选择XML文件";
                    if (type == 5)
                        openFile.Filter = "XML文件|*.xml";
                    break;
                case 6:
                    openFile.Title = "选择视频";
                    if (type == 6)
                        openFile.Filter = "Xls文件|*.xls";
                    break;
                case 7:
                    openFile.Title = "选择文件";
                    if (type == 7)
                        openFile.Filter = "xlsx文件|*.xlsx";
                    break;

                default:
                    break;

            }


            // Shown without an owner window; SelectFile reaches this method through Invoke, so
            // there the dialog opens on the UI thread.
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                string path = openFile.FileName;

                strFileUrl = path;
            }

            return strFileUrl;

        }

        /// <summary>
        /// 窗体方法：选择文件
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string SelectFile(int type)
        {
            // Reset before the call so that a cancelled or failed selection yields "".
            SelectFileTypeUrl = "";
            SelectFileTypeValue = type;

            // SelectFilePath reads SelectFileTypeValue and writes SelectFileTypeUrl on the UI
            // thread; Invoke waits for it, so the result is ready on the next line.
            this.Invoke(new MethodInvoker(SelectFilePath));

            return SelectFileTypeUrl;

        }
        #endregion

        #region 通讯组件

        // 窗口大小变化时通知页面
        private void frmMain_Resize(object sender, EventArgs e)
        {
            try
            {
                // Tells the page whether the window is maximized by passing 'max' or 'normal' to
                // changeWindowState; a minimized window also reports 'normal'.
                string state = "normal";
                if (this.WindowState == FormWindowState.Maximized)
                {
                    state = "max";
                }
                else
                {
                    state = "normal";
                }
                // Any exception from the script call is swallowed, so a resize never throws out of
                // this handler.
                this.Chromium.ExecuteJavascript("changeWindowState('" + state + "')");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 接收系统信使数据
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // 接收端
            if (m.Msg == 0x004a)
            {
                // 强制转换为消息对象
                COPYDATASTRUCT copyData = new COPYDATASTRUCT();
                // GetLParam copies the COPYDATASTRUCT that LParam points to into a managed struct
                // of this type.
                Type copyDataType = copyData.GetType();
                copyData = (COPYDATASTRUCT)m.GetLParam(copyDataType);

                try
                {
                    // The raw lpData goes through TorvoNo.DeString in "base64Uri" mode, and that
                    // result is URL-decoded to give the JSON text.
                    string text = TorvoNo.DeString(copyData.lpData, "base64Uri");
                    String content = HttpUtility.UrlDecode(text);


                    // Three parses are needed: the outer object's "body" is a JSON string holding
                    // Ustatus and message, and message is a JSON string again; a missing key or
                    // malformed JSON throws into the outer catch.
                    JObject jObj = (JObject)JObject.Parse(content);
                    JObject jBody = (JObject)JObject.Parse((string)jObj["body"]);


                    string code = jBody["Ustatus"].ToString();
                    String message = jBody["message"].ToString();

                    JObject myParam = (JObject)JObject.Parse(message);

                    switch (code)
                    {
                        // Calls the page's OpenFunction with the parameters as a JSON literal, and
                        // sets the success flag in SystemPara only if that call did not throw.
                        case "IsOpenFunction":
                            try
                            {
                                this.Chromium.ExecuteJavascript("OpenFunction(" + myParam.ToString() + ")");
                                SystemPara.BisSuccessOpenFunction = "true";
                                MyDebug.debug("call " + myParam); //被调用时发送反馈信号

                            }
                            catch (Exception ex)
                            {
                                MyDebug.debug("IsOpenFunction" + ex.Message);
                            }
                            break;
                        // Replaces SystemPara.TagInfo with the parsed records object; a missing
                        // records key throws into the outer catch.
                        case "GetTagInfo":
                            // 保存标签信息
                            SystemPara.TagInfo = (JObject)JObject.Parse(myParam["records"].ToString());
                            break;
                        // list must be a JSON array of strings; it replaces the whole
                        // SystemPara.OperatorList.
                        case "OperatorList":
                            List<string> operatorList = JsonConvert.DeserializeObject<List<string>>(myParam["list"].ToString());
                            SystemPara.OperatorList = operatorList;
                            break;
                        // Unknown Ustatus values are ignored.
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    MyDebug.debug("信使异常：" + ex.Message);
                }

                // Returning here means WM_COPYDATA never reaches base.WndProc, including when
                // decoding failed.
                return;
            }
            else if (m.Msg == MessageId)
            {
                // The notification is skipped while BrowserHost is null; the message still goes on
                // to base.WndProc below.
                if (this.Chromium.BrowserHost != null)
                {
                    this.Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }

            try
            {
                // Exceptions from the base handler are logged instead of leaving WndProc.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                MyDebug.debug("信使异常：" + ex.Message);
            }

        }

        /// <summary>
        /// 终止销毁窗体
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the Dispose() path, when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// 选择文件
        /// </summary>
        private void SelectFilePath()
        {
            try
            {

                // Runs on the UI thread through SelectFile's Invoke; an error is shown in a
                // message box and leaves SelectFileTypeUrl empty.
                this.SelectFileTypeUrl = frmMain.SelectFileType(this.SelectFileTypeValue);
            }
            catch (Exception ex)
            {
                MessageBox.Show("选择文件异常：" + ex.Message);
            }

        }

        /// <summary>
        /// js调用-打开开发者工具
        /// </summary>
        private void OpenDevTools(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Has the V8 callback signature; its arguments are ignored.
            this.ShowDevTools();
        }

        /// <summary>
        /// 从网址下载内容
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public byte[] GetBytesFromUrl(string url)
        {
            // Stays null for a rejected URL or any failure, and callers treat null as "nothing
            // downloaded".
            byte[] b = null;
            try
            {
                Uri uri;
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri)
                    || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                {
                    return b;
                }
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(uri);
                var ss = (WebResponse)req.GetResponse();
                Stream stream = ss.GetResponseStream();
                using (BinaryReader br = new BinaryReader(stream))
                {
                    //最大读入字节数
                    int size = 500000;
                    // ReadBytes returns at most this many bytes, fewer if the stream ends first,
                    // so a 200,000-byte image comes back whole and a larger response keeps only
                    // its first 500,000 bytes.
                    b = br.ReadBytes((Int32)size);
                    br.Close();
                }

                ss.Close();
                return b;
            }
            catch (Exception)
            {
                // Any network or read error returns null instead of throwing.
                return b;
            }
        }

        /// <summary>
        /// js调用-保存图片到本地
        /// </summary>
        public void SaveqQrImage(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            // Expects exactly (url, fileName); any other count runs hiddenmsk in the page and
            // saves nothing.
            if (e.Arguments.Length != 2)
            {
                this.ExecuteJavascript("hiddenmsk");
                return;
            }

            string url = e.Arguments[0].ToString();
            string fileName = e.Arguments[1].ToString();

            if (fileName == "")
            {
                fileName = "qrcode.png";
            }

            // The download happens before the save dialog, so a bad URL or a failed download ends
            // the call without showing a dialog.
            byte[] buffer = GetBytesFromUrl(url);


            if (buffer == null)
            {
                this.ExecuteJavascript("hiddenmsk");
                return;
            }

            var dlg = new SaveFileDialog();
            dlg.Filter = "图片文件|*.png";
            dlg.FileName = fileName;
            try
            {
                // The bytes are written as they arrived, whatever their real format, and
                // FileMode.Create overwrites an existing file.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    var savedFileName = dlg.FileName;
                    using (var fs = new FileStream(savedFileName, FileMode.Create))
                    {
                        fs.Write(buffer, 0, buffer.Length);
                    }
                    // The saved file is opened in its default program only when its extension is
                    // .png, ignoring case; a name with another extension is saved but not opened.
                    if (string.Equals(Path.GetExtension(savedFileName), ".png", StringComparison.OrdinalIgnoreCase))
                    {
                        System.Diagnostics.Process.Start(savedFileName);
                    }
                }
            }
            catch (Exception)
            {
                // Errors from the dialog, the write or the open step go to alertMsg in the
                // myBrowser frame; the text is JSON-serialized so it arrives as a quoted string
                // literal.
                this.Chromium.Browser.GetFrame("myBrowser").ExecuteJavaScript("alertMsg(" + JsonConvert.SerializeObject("保存图片到本地错误！") + ")");
            }


        }

        /// <summary>
        /// js调用-复制内容
        /// </summary>
        public void CopentyCont(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string copyValue = ""; // 要复制的值

            // Needs exactly one argument; any other count runs hiddenmsk and skips the copy.
            if (e.Arguments.Length == 1)
            {
                copyValue = e.Arguments[0].ToString();
            }
            else
            {
                this.ExecuteJavascript("hiddenmsk");
                return;
            }

            try
            {
                // Passing true keeps the text on the clipboard after the application exits; the
                // page learns the outcome through CopySuccess(1) or CopySuccess(0).
                Clipboard.SetDataObject(copyValue, true);
                // 反馈给前端复制成功
                this.Chromium.Browser.GetFrame("myBrowser").ExecuteJavaScript("CopySuccess(1)");
            }
            catch (Exception)
            {
                // Any clipboard exception reports CopySuccess(0) to the same frame.
                this.Chromium.Browser.GetFrame("myBrowser").ExecuteJavaScript("CopySuccess(0)");
            }
        }

        /// <summary>
        /// 窗体显示后向主程序发送登录信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            // The title gets the site id in front, e.g. a Siteid of 12 gives "12表单系统".
            this.Text = SystemPara.Siteid + "表单系统";

            // Reports this form by name through WindowMessenger before the login data is sent.
            WindowMessenger.ReportProcessStatus("frmMain");

            JObject jObj = new JObject();

            jObj.Add("dwid", SystemPara.Siteid);
            jObj.Add("rywx", SystemPara.UserName);
            // Adds this process's main window handle, cast to int, next to the site id and user
            // name.
            jObj.Add("hwnd", (int)Process.GetCurrentProcess().MainWindowHandle);
            jObj.Add("FunctionName", "LoginAnalyzef");

            // Sent as unindented JSON to the window chosen by SystemPara.SendappId, tagged with
            // "OperatorList".
            WindowMessenger.SendDataToWindow(SystemPara.SendappId, "YOUR_APP_KEY", jObj.ToString(Newtonsoft.Json.Formatting.None), "OperatorList");
        }

    }
}
