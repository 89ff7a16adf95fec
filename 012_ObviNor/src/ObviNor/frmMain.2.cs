/*
 * Hosts the embedded HTML interface in a Chromium-based form, exposes .NET business objects and
 * callbacks to its "main-iframe" frame, and exchanges JSON messages with another process through
 * WM_COPYDATA. The constructor starts the background task thread, sizes the window and registers
 * the script objects. When the form is first shown it asks the other app for operators with the
 * callback name "receiveoperators", and WndProc later routes that reply and other replies into
 * SystemPara. Folder and file pickers are marshalled onto the UI thread with Invoke and hand their
 * result back through instance fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using Net.HtmlUI;
using Chromium;
using Chromium.Remote;
using Chromium.WebBrowser;
using Chromium.Remote.Event;
using ObviNor.Common;
using ObviNor.BusinessLogic;

namespace ObviNor
{
    public partial class frmMain : HtmlUIForm
    {
        //--------------------------------------因为访问的是文本，所以我们定义了一个结构 Interop.COPYDATASTRUCT;

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// Sequential layout lets GetLParam copy the memory that WM_COPYDATA points to into
            /// this struct; lpData is marshalled as an ANSI string pointer.
            /// </summary>
            public int dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
        /// <summary>
        /// The page is loaded from the embedded resource Pages/index.html through the HtmlUIForm
        /// base constructor.
        /// </summary>
        public frmMain()
            : base("embedded://Pages/index.html", false)
        {
            // The processing thread gets this form as pForm and is started before
            // InitializeComponent runs, so the thread is running before the designer settings are
            // applied.
            PublicData.Instance.InitData.ProcessingTasks = new ProcessingTasksThread();
            PublicData.Instance.InitData.ProcessingTasks.pForm = this;
            PublicData.Instance.InitData.ProcessingTasks.StartThread();
            this.InitializeComponent();
            // The window is set to 80% of the primary screen's working area, rounded down; a
            // 1920x1040 working area gives 1536x832.
            this.Width = (int)Math.Floor(Screen.PrimaryScreen.WorkingArea.Width * 0.8);
            this.Height = (int)Math.Floor(Screen.PrimaryScreen.WorkingArea.Height * 0.8);
            // This minimum replaces the one set in InitializeComponent, so the window cannot be
            // shrunk below its starting size.
            this.MinimumSize = new Size(this.Width, this.Height);


            // hostFrmMain goes on the top-level page's global object, while the business objects
            // below are visible only to scripts in the frame named "main-iframe".
            this.GlobalObject.Add("hostFrmMain", new JsFrmMainObject(this));
            this.Chromium.GlobalObjectForFrame("main-iframe").Add("Settings", new BusinessLogic.Settings(this));
            this.Chromium.GlobalObjectForFrame("main-iframe").Add("HistoricalRecord", new HistoricalRecordBLL(this));
            this.Chromium.GlobalObjectForFrame("main-iframe").Add("AnalysisData", new AnalysisDataBLL(this));
            this.Chromium.GlobalObjectForFrame("main-iframe").Add("VisitorArchives", new VisitorArchivesBLL(this));
            this.Chromium.GlobalObjectForFrame("main-iframe").Add("ChannelSetting", new ChannelSettingBLL(this));
            this.Chromium.GlobalObjectForFrame("main-iframe").Add("TaskBridge", new Uq3qSkdt5r1XOhG2U4.TaskBridge(this));

            // Scripts in the frame call SaveqQrImage(url, name) and CopentyCont(text) as plain
            // functions, and the handlers below run on each call.
            this.Chromium.GlobalObjectForFrame("main-iframe").AddFunction("SaveqQrImage").Execute += new CfrV8HandlerExecuteEventHandler(SaveqQrImage);
            this.Chromium.GlobalObjectForFrame("main-iframe").AddFunction("CopentyCont").Execute += new CfrV8HandlerExecuteEventHandler(CopentyCont);



            this.Chromium.GlobalObject.AddFunction("showDevTools").Execute += ShowDevTools;

            MyDebug.debug("加载完毕");

        }

        /// <summary>
        /// Adapts the V8 callback signature to the base form's parameterless ShowDevTools.
        /// </summary>
        private void ShowDevTools(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ShowDevTools();
        }

        //下载图片并转为byte[]
        public byte[] GetBytesFromUrl(string url)
        {
            // b stays null if the request fails before any bytes are read, and callers take null
            // as a failed download.
            byte[] b = null;
            try
            {

                HttpWebRequest Wr = (HttpWebRequest)WebRequest.Create(url);
                WebResponse Ws = Wr.GetResponse();
                using (Stream str = Ws.GetResponseStream())
                {
                    // BinaryReader.ReadBytes stops at this count or at the end of the stream, so
                    // at most 500000 bytes are returned and larger bodies are cut off.
                    int maxCount = (int)500000;
                    using (BinaryReader br = new BinaryReader(str))
                    {
                        b = br.ReadBytes(maxCount);
                        br.Close();
                    }
                }

                Ws.Close();
                return b;
            }
            catch (Exception e)
            {
                return b;
            }

        }

        public void CopentyCont(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Exactly one argument is required; any other count reports an error to the page and
            // copies nothing.
            if (e.Arguments.Length != 1)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"url为空\")");
                return;
            }
            string url = e.Arguments[0].ToString();

            try
            {
                // Passing true asks Windows to keep the text on the clipboard after this
                // application exits.
                Clipboard.SetDataObject(url, true);
                this.Chromium.Browser.GetFrame("main-iframe").
                    ExecuteJavaScript("layer.msg('复制成功！', { icon: 1, time: 1000 })");
            }
            catch (Exception)
            {
                this.Chromium.Browser.GetFrame("main-iframe").
                    ExecuteJavaScript("layer.msg('复制失败！', { icon: 2, time: 1000 })");
            }


        }


        /// <summary>
        /// Runs on every Resize. A maximized window sends "min" to the page's
        /// ChangeFrameMinMaxBtnIcon and any other state sends "max", and script errors are ignored.
        /// </summary>
        private void WindowSize(object sender, EventArgs e)
        {
            try
            {
                string type = "max";
                if (this.WindowState == FormWindowState.Maximized)
                {
                    type = "min";
                }
                else
                {
                    type = "max";
                }
                Chromium.ExecuteJavascript("ChangeFrameMinMaxBtnIcon('" + type + "')");
            }
            catch (Exception)
            {

            }
        }

        delegate void DeleSelectDir();

        string m_SelectDirPath = "";
        /// <summary>
        /// Called from outside the UI thread. Invoke runs the dialog on the UI thread and waits for
        /// it, and the path comes back through m_SelectDirPath, which is "" when the user cancels
        /// or an error occurs.
        /// </summary>
        public string SelectDirUrlMainData()
        {
            m_SelectDirPath = "";
            this.Invoke(new DeleSelectDir(SelectDirFunRul));
            return m_SelectDirPath;
        }
        private void SelectDirFunRul()
        {
            try
            {
                FolderBrowserDialog dsgTree = new FolderBrowserDialog();
                dsgTree.Description = "请选择存放位置";
                if (dsgTree.ShowDialog() == DialogResult.OK)
                {
                    m_SelectDirPath = dsgTree.SelectedPath;
                }
            }
            catch (Exception e)
            {
                MyDebug.debug("SelectDirFunRul Error:" + e.Message);
            }
        }


        static int WM_MOVE = 3;

        /// <summary>
        /// WM_COPYDATA (0x4a) messages are handled here in full and never reach base.WndProc, and
        /// every other message goes to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //当其它程序向本窗体发送文本时，此事件执行
            if (m.Msg == 0x4a)
            {

                COPYDATASTRUCT cdata;
                cdata = new COPYDATASTRUCT();
                Type mytype = cdata.GetType();
                cdata = (COPYDATASTRUCT)m.GetLParam(mytype);
                try
                {
                    // lpData is passed through TorvoNo.DeString with the key, URL-decoded, then
                    // parsed as JSON. The outer object carries msgtype, sendid, callbackfunction
                    // and msgtext, which is itself a JSON string holding action and text.
                    JObject bob = JObject.Parse(HttpUtility.UrlDecode(TorvoNo.DeString(cdata.lpData, "MESSAGE_KEY_PLACEHOLDER")));
                    string msgtype = Convert.ToString(bob["msgtype"]);
                    JObject msgtextjson = JObject.Parse(Convert.ToString(bob["msgtext"]));
                    string action = msgtextjson["action"].ToString();
                    string msgtext = msgtextjson["text"].ToString();
                    string sendid = Convert.ToString(bob["sendid"]);
                    string callbackfunction = Convert.ToString(bob["callbackfunction"]);
                    JObject result = new JObject();
                    string ReMsgAyncSendToLRApp = "";
                    // text is parsed a third time as JSON, so it must be an object string;
                    // otherwise the outer catch logs the error and no action runs.
                    result = JObject.Parse(msgtext);
                    switch (action)
                    {
                        case "sendopenfunctionmsg_callback":
                            try
                            {
                                // The compact JSON is serialized again as a JavaScript string
                                // literal, so the page can JSON.parse it without quotes in the
                                // data breaking the script.
                                string resultLiteral = JsonConvert.SerializeObject(result.ToString(Newtonsoft.Json.Formatting.None));
                                Chromium.ExecuteJavascript("AsyncSendOpenFunctionMsgCallBack(JSON.parse(" + resultLiteral + "))");
                                SystemPara.BisSuccessOpenFunction = "1";
                                MyDebug.debug("sendopenfunctionmsg_callback：" + result);

                            }
                            catch (Exception ex)
                            {
                                MyDebug.debug("sendopenfunctionmsg_callback" + ex.Message);
                            }
                            break;
                        // Actions not listed in this switch are ignored without any log entry.
                        case "gettagingo_callback":
                            SystemPara.TagInfo = JObject.Parse(result["taginfo"].ToString());
                            break;
                        // Reply to the "getoperators" request sent in frmMain_Shown, which names
                        // "receiveoperators" as its callback; result.operators must be a JSON
                        // array of strings.
                        case "receiveoperators":
                            List<string> rt = JsonConvert.DeserializeObject<List<string>>(result["operators"].ToString());
                            SystemPara.OperatorList = rt;
                            break;

                    }
                    if (!string.IsNullOrEmpty(ReMsgAyncSendToLRApp))
                    {
                        ExecuteJavascript(ReMsgAyncSendToLRApp);
                    }
                }
                catch (Exception ex)
                {
                    MyDebug.debug("frmMain WndProc Error:" + ex.Message);
                }

            }
            else
            {
                // WM_MOVE is 3. When the form moves, the CEF browser host is told that a move or
                // resize has started, and only if it exists yet.
                if (m.Msg == WM_MOVE)
                {
                    //客户端处理自定义消息，窗体被移动后，通知CEF浏览器
                    if (Chromium.BrowserHost != null) Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                }

                try
                {
                    base.WndProc(ref m);
                }
                catch (Exception ex)
                {
                    MyDebug.debug("frmMain WndProc Error:" + ex.Message);
                }
            }
        }


        delegate void DeleSelectFile();

        string m_SelectFilePath = "";
        int m_SelectFileType = 0;   //0所有文件 1图片文件
        /// <summary>
        /// Runs on the UI thread through Invoke from SelectFile and reads the type from
        /// m_SelectFileType, which SelectFile sets first.
        /// </summary>
        private void SelectFileFun()
        {
            try
            {
                m_SelectFilePath = SelectFileType(m_SelectFileType);
            }
            catch (Exception e)
            {
                MessageBox.Show("选择文件异常：" + e.Message);
            }
        }

        /// <summary>
        /// Types 0 to 7 each set a title and filter; type 7 allows only PNG. Any other value opens
        /// the dialog without a title or filter. Returns the chosen path, or "" on cancel.
        /// </summary>
        public static string SelectFileType(int type)   //0所有文件 1图片文件,2音频文件，3视频文件, 4图片文件,5excel文件,6wav文件
        {
            string url = "";
            OpenFileDialog Dialog1 = new OpenFileDialog();//创建打开文件对话框
            if (type == 0)
            {
                Dialog1.Title = "请选择文件";
                Dialog1.Filter = "所有文件(*.*)|*.*";
            }
            else if (type == 1)
            {
                Dialog1.Title = "请选择图片文件";
                Dialog1.Filter = "图片|*.jpg;*.jpeg;*.png;*.gif";
            }
            else if (type == 2)
            {
                Dialog1.Title = "请选择音频文件";
                Dialog1.Filter = "音频|*.amr;*.mp3";
            }
            else if (type == 3)
            {
                Dialog1.Title = "请选择视频文件";
                Dialog1.Filter = "视频|*.mp4";
            }
            else if (type == 4)
            {
                Dialog1.Title = "请选择图片文件";
                Dialog1.Filter = "图片|*.jpg;*.png";
            }

            else if (type == 5)
            {
                Dialog1.Title = "请选择Excel文件";
                Dialog1.Filter = "Excel|*.xls;*.xlsx";
            }
            else if (type == 6)
            {
                Dialog1.Title = "请选择音频文件";
                Dialog1.Filter = "音频|*.wav;";
            }
            else if (type == 7)
            {
                Dialog1.Title = "请选择图片文件";
                Dialog1.Filter = "图片|*.png;";
            }
            if (Dialog1.ShowDialog() == DialogResult.OK)
            {
                url = Dialog1.FileName.ToString();
            }
            return url;
        }
        /// <summary>
        /// Uses the same Invoke pattern as SelectDirUrlMainData, with both the type and the result
        /// passed through instance fields.
        /// </summary>
        public string SelectFile(int type)
        {
            m_SelectFilePath = "";
            m_SelectFileType = type;
            this.Invoke(new DeleSelectFile(SelectFileFun));
            return m_SelectFilePath;
        }

        private void frmMain_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The title is the site id followed by the form name. Two messages are sent to the other
        /// app: "openappcallback", then a "getoperators" request whose formid is this process's
        /// main window handle, so the reply can come back to this window by WM_COPYDATA.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            this.Text=SystemPara.Siteid+"表单系统";
            AppSendParaUtil.SendToLRAppPara("openappcallback");
            JObject bob = new JObject();
            bob.Add("siteid", SystemPara.Siteid);
            bob.Add("userid", SystemPara.UserName);
            bob.Add("formid", Process.GetCurrentProcess().MainWindowHandle.ToInt32());
            bob.Add("appname", "ObviNor");
            AppSendParaUtil.SendToLRAppPara(SystemPara.SendappId, "getoperators", bob.ToString(Newtonsoft.Json.Formatting.None), "receiveoperators");


        }

        /// <summary>
        /// Expects (url, name). An empty name becomes the default file name. The image is
        /// downloaded before the save dialog opens, so a failed download shows the error without
        /// any dialog.
        /// </summary>
        public void SaveqQrImage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length != 2)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"url为空\")");
                return;
            }
            string url = e.Arguments[0].ToString();
            string yuanKeHuName = e.Arguments[1].ToString();
            if (yuanKeHuName == "") yuanKeHuName = "二维码图片";
            string peerName = yuanKeHuName;

            var bytesFromUrl = GetBytesFromUrl(url);
            if (bytesFromUrl == null)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }
            SaveFileDialog browse = new SaveFileDialog();
            browse.Filter = "png|*.png";
            if (peerName.Length == 0)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }
            browse.FileName = peerName;
            try
            {

                if (browse.ShowDialog() == DialogResult.OK)
                {
                    string path = browse.FileName;
                    // FileMode.Create overwrites an existing file. Process.Start then opens the
                    // saved file with the program Windows associates with its extension.
                    using (FileStream fs = new FileStream(path, FileMode.Create))
                    {
                        fs.Write(bytesFromUrl, 0, bytesFromUrl.Length);
                    }
                    Process.Start(path);
                }
            }
            catch (Exception ex)
            {
                this.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(" + JsonConvert.SerializeObject("保存失败") + ")");
            }


        }



    }
}
