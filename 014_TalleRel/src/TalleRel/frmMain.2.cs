/*
 * Hosts the main Chromium-based window and connects it to page JavaScript and to another local
 * application. The constructor starts a background processing thread that is given this form.
 * Handlers with V8 handler signatures save PNG images, copy text to the clipboard and open
 * developer tools, and they report results back into the page. When the window is first shown it
 * sends a getoperators request to another application, and the reply arrives as a WM_COPYDATA
 * message that WndProc decodes and stores. Resizing updates the page's maximize button, and folder
 * selection is moved onto the UI thread through Invoke and the shared m_SelectDirPath field.
 */
using Chromium;
using Chromium.WebBrowser;
using TalleRel.BusinessLogic.AnalysisData;
using TalleRel.Common;
using TalleRel.Helper;
using TalleRel.Model;
using TalleRel.Service;
using Microsoft.Win32;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using IxreDor.Common;
using TalleRel.BusinessLogic;
using IxreDor.Model;

namespace TalleRel
{
    public partial class frmMain : HtmlUIForm
    {
        /// <summary>
        /// WndProc consumes this message completely and returns without calling base.WndProc.
        /// </summary>
        private const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// Unlike WM_COPYDATA, this message is still passed on to base.WndProc after the browser
        /// host is notified.
        /// </summary>
        private static int WM_MOVE = 0x0003;

        public frmMain()
        {
            InitializeComponent();

            // The form reference is set before StartThread, so the thread can reach the form from
            // its first run; the thread object is kept in the shared PublicData instance.
            Common.PublicData.Instance.InitData.ProcessingTasks = new ProcessingTasksThread();
            Common.PublicData.Instance.InitData.ProcessingTasks.pForm = this;
            Common.PublicData.Instance.InitData.ProcessingTasks.StartThread();
        } 
        /// <summary>
        /// Ignores the JavaScript arguments and calls the parameterless ShowDevTools overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowDevTools(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            //切换debug模式
            ShowDevTools();
        }

        /// <summary>
        /// Expects exactly three arguments: a PNG data URL, a base file name and a chart-type
        /// label. Any other count, undecodable data or unknown label ends with the same
        /// AlertParaErrorMsg("0") call in the page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveEchartsImage(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length != 3)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }

            string base64 = e.Arguments[0].ToString();
            string filename = e.Arguments[1].ToString();
            string type = e.Arguments[2].ToString();

            // Removing the data-URL prefix leaves only the base64 text. Spaces are turned back
            // into '+', the base64 character that form-style encoding turns into a space.
            base64 = base64.Replace("data:image/png;base64,", "");
            base64 = base64.Replace(" ", "+");

            byte[] pReadByte = null;
            try
            {
                // A decode failure leaves pReadByte null, and the null check below handles it.
                pReadByte = Convert.FromBase64String(base64);
            }
            catch (Exception) { }

            if (pReadByte == null)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "png|*.png";

            string typeName = "";

            // Only these four exact labels are accepted, and typeName then equals the label. Any
            // other value leaves typeName empty and is rejected below.
            if (type == "对话类别饼状图统计")
            {
                typeName = "对话类别饼状图统计";
            }
            else
            {
                if (type == "对话统计")
                {
                    typeName = "对话统计";

                }
                else
                {
                    if (type == "访客统计")
                    {
                        typeName = "访客统计";
                    }
                    else
                    {
                        if (type == "访客来源统计")
                        {
                            typeName = "访客来源统计";
                        }
                    }
                }
            }

            if (typeName.Length == 0)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }

            // The label is appended to the base name, so "report" with "访客统计" suggests
            // "report访客统计"; the png filter supplies the extension.
            sfd.FileName = filename + typeName;

            //保存数据
            try
            {
                // Cancelling does nothing. On OK, FileMode.Create overwrites any existing file,
                // and Process.Start opens it with the default program. A failure in any of these
                // steps is reported in the page.
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string savePath = sfd.FileName;
                    using (var stream = new FileStream(savePath, FileMode.Create))
                    {
                        stream.Write(pReadByte, 0, pReadByte.Length);
                    }
                    System.Diagnostics.Process.Start(savePath);
                }
            }
            catch (Exception)
            {
                // The message goes to the frame named "main-iframe". JsonConvert turns the text
                // into a quoted JavaScript string literal, so non-ASCII text and quotes stay valid
                // inside the call.
                Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript(
                   "showMessage("
                + JsonConvert.SerializeObject("保存失败")
                + ")");
            }
        }

        /// <summary>
        /// Empty handler wired to Load in InitializeComponent.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends site id and user id as compact JSON to the application identified by SendappId.
        /// The reply comes back as WM_COPYDATA with action "getoperators_callback", and WndProc
        /// stores it in SystemPara.OPERATORS.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            var body3 = new JObject();
            body3.Add("siteid", (JToken)Common.SystemPara.Siteid);
            body3.Add("userid", (JToken)Common.SystemPara.UserName);

            AppSendParaUtil.SendToLRAppPara(Common.SystemPara.SendappId.ToString(), "getoperators", body3.ToString(Formatting.None), "getoperators_callback");
        }

        /// <summary>
        /// Expects two arguments: an image URL and a file name. An empty name falls back to the
        /// default name below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveqQrImage(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            //参数为两个的时候才进行保存
            if (e.Arguments.Length != 2)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"url为空\")");
                return;
            }

            string strurl = e.Arguments[0].ToString();
            string filename = e.Arguments[1].ToString();

            var fName = "二维码图片";

            //判断不为空  名称就取更改过的名称
            if (filename != "")
            {
                fName = filename;
            }

            // Returns null when the download fails, which leads to the error alert.
            byte[] pReadByte = GetBytesFromUrl(strurl);

            if (pReadByte == null)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "png|*.png";
            sfd.FileName = fName;

            //保存数据
            try
            {
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string savePath = sfd.FileName;
                    using (var stream = new FileStream(savePath, FileMode.Create))
                    {
                        stream.Write(pReadByte, 0, pReadByte.Length);
                    }
                    System.Diagnostics.Process.Start(savePath);
                }
            }
            catch (Exception)
            {
                Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript(
                   "showMessage("
                + JsonConvert.SerializeObject("保存失败")
                + ")");
            }
        }

        /// <summary> 
        /// 根据URL地址获取文件的二进制流 
        /// </summary> 
        /// <param name="url">URL地址</param> 
        /// <returns>二进制数据</returns> 
        public byte[] GetBytesFromUrl(string url)
        {
            // The request is blocking. BinaryReader.ReadBytes returns at most 500000 bytes, so a
            // larger response is cut at that length. A failing request leaves b null.
            byte[] b = null;
            try
            {
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(url);
                WebResponse myResp = myReq.GetResponse();
                System.IO.Stream stream = myResp.GetResponseStream();
                using (BinaryReader br = new BinaryReader(stream))
                {
                    b = br.ReadBytes(500000);
                    br.Close();
                }
                myResp.Close();
                return b;
            }
            catch (Exception)
            {
                return b;
            }
        }

        /// <summary>
        /// Expects one argument and puts its text on the clipboard. The true flag keeps the data on
        /// the clipboard after the application exits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopentyCont(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length != 1)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"url为空\")");
                return;
            }

            string imgUrl = e.Arguments[0].ToString();

            try
            {
                System.Windows.Forms.Clipboard.SetDataObject(imgUrl, true);

                Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript(
                                                  "showMessage("
                                               + JsonConvert.SerializeObject("复制成功")
                                               + ")");
            }
            catch
            {
                Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript(
                                                  "showMessage("
                                               + JsonConvert.SerializeObject("复制成功")
                                               + ")");
            }
        }

        /// <summary>
        /// Decodes copy-data messages from the other application and routes them by action. Other
        /// messages go to the base form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_COPYDATA)
            {
                COPYDATASTRUCT MyCDS = new COPYDATASTRUCT();
                Type MyType = MyCDS.GetType();
                // GetLParam marshals the unmanaged COPYDATASTRUCT pointed to by lParam into the
                // managed struct.
                MyCDS = (COPYDATASTRUCT)m.GetLParam(MyType);

                try
                {
                    // The payload is first passed through TorvoNo.DeString with the "EllaTec"
                    // argument, then URL-decoded, then parsed; the sender must apply the matching
                    // steps in reverse order or the parse throws and the message is only logged.
                    var jo = (JObject)JObject.Parse(System.Web.HttpUtility.UrlDecode(TorvoNo.DeString(MyCDS.lpData, "EllaTec")));

                    // The envelope carries msgtype, sendid, callbackfunction and msgtext, where
                    // msgtext is itself a JSON string with action and text. Only action and text
                    // are used below. A missing action makes ToString throw, and the outer catch
                    // logs it.
                    string msgtype = Convert.ToString(jo["msgtype"]);
                    var bodyObject = (JObject)JObject.Parse(Convert.ToString(jo["msgtext"]));

                    string strAction = bodyObject["action"].ToString();
                    string strbody = bodyObject["text"].ToString();

                    string sendid = Convert.ToString(jo["sendid"]);
                    string funName = Convert.ToString(jo["callbackfunction"]);

                    JObject joBack = new JObject();

                    // Any action not listed is ignored.
                    switch (strAction)
                    {
                        case "getoperators_callback":
                            try
                            {
                                // text is parsed as a second JSON document. A parse failure is
                                // logged under the action's name, and the outer handler is not
                                // reached.
                                joBack = (JObject)JObject.Parse(strbody);

                                if (joBack != null)
                                {
                                    // The operators value is kept as its string form for the rest
                                    // of the program.
                                    TalleRel.Common.SystemPara.OPERATORS = Convert.ToString(joBack["operators"]);
                                }
                            }
                            catch (Exception ex)
                            {
                                TalleRel.Common.MyDebug.debug("getoperators_callback" + ex.Message);
                            }

                            break;
                        case "sendopenfunctionmsg_callback":
                            try
                            {
                                joBack = (JObject)JObject.Parse(strbody);

                                if (joBack != null)
                                {
                                    // The parsed object is written directly into the call as a
                                    // JavaScript object literal in the main frame, not in
                                    // main-iframe. The flag is then set to "1".
                                    Chromium.ExecuteJavascript("AsyncSendOpenFunctionMsgCallBack(" + joBack.ToString() + ")");
                                    TalleRel.Common.SystemPara.BisSuccessOpenFunction = "1";

                                    TalleRel.Common.MyDebug.debug("sendopenfunctionmsg_callback：" + joBack);
                                }
                            }
                            catch (Exception ex)
                            {
                                TalleRel.Common.MyDebug.debug("sendopenfunctionmsg_callback" + ex.Message);
                            }

                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    TalleRel.Common.MyDebug.debug("frmMain WndProc Error:" + ex.Message);
                }
                // Returning here keeps copy-data messages away from base.WndProc.
                return;
            }
            else if (m.Msg == WM_MOVE)// 开始拖动窗口
            {
                // BrowserHost is null until the browser is created, so early move messages are
                // skipped.
                if (Chromium.BrowserHost != null)
                {
                    Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }

            // Exceptions from default processing are logged and swallowed, so the message loop
            // keeps running.
            try
            {
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                TalleRel.Common.MyDebug.debug("frmMain WndProc Error:" + ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WindowSize(object sender, EventArgs e)//客户端窗口大小改变的时候调用的方法
        {
            try
            {
                // A maximized window gets the "min" icon and any other state gets "max". Restoring
                // from maximized therefore sends 'max'.
                bool blnMax = (WindowState == FormWindowState.Maximized);//如果客户端大小改变了 就判断当前窗口最大化了没有 最大化就变大小按钮为小的
                string result = "max";

                if (blnMax)//如果最大化了
                {
                    result = "min";//设置大小按钮为小的
                }
                else
                {
                    result = "max";//设置大小按钮为最大的
                }


                Chromium.ExecuteJavascript(
                   "ChangeFrameMinMaxBtnIcon("
                + "'" + result + "'"
                + ")");
            }
            catch { }

        }

        //发起js文件夹选取请求
        public string SelectDirUrlMainData()
        {
            // Resetting first means a cancelled dialog returns an empty string. Invoke waits until
            // SelectDirFunRul finishes on the UI thread, so the value returned afterwards is
            // final.
            m_SelectDirPath = "";

            //使用委托在UI线程上打开文件夹选择框
            this.Invoke(new DeleSelectDir(SelectDirFunRul));

            return m_SelectDirPath;
        }

        //打开文件夹选择框
        private void SelectDirFunRul()
        {
            // m_SelectDirPath is written only when the user confirms. The rethrown exception
            // passes through Invoke to the caller of SelectDirUrlMainData.
            bool bResult = false;
            try
            {
                FolderBrowserDialog dialogResult = new FolderBrowserDialog();
                dialogResult.Description = "请选择存放位置";
                bResult = (dialogResult.ShowDialog() == DialogResult.OK);
                if (bResult == true)
                    m_SelectDirPath = dialogResult.SelectedPath;

            }
            catch (Exception)
            {
                throw;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components and is disposed only on explicit
            // disposal, not on finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设置窗口特征
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1392, 765);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MinimumSize = new Size(1229, 708);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "头条抖音小程序";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.Resize += new System.EventHandler(this.WindowSize);
            this.ResumeLayout(false);

        }

    }
}
