/*
 * Connects the embedded Chromium page in the main window to desktop actions and to a companion
 * app. Page-callable handlers validate arguments passed from JavaScript, then save chart or QR
 * images through a save dialog, copy text to the clipboard, or open developer tools, and report
 * results back by running script in the page or in its "main-iframe" frame. When the form is shown
 * it sends a "getoperators" request to the companion app, whose replies arrive as WM_COPYDATA
 * messages in WndProc and are stored in SystemPara or forwarded to the page. Other helpers pick a
 * folder on the UI thread, copy a bundled archive into it, and keep the page's maximize button
 * icon in step with the window state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Net.HtmlUI;
using Chromium;
using System.Resources;
using TalleRel.Common;
using Chromium.Remote.Event;
using System.Web;
using TalleRel.BusinessLogic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TalleRel
{
    public partial class frmMain : HtmlUIForm
    {
        #region 内部函数
        /// <summary>
        /// 显示开发者人员工具
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowDevTools(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Forwards the page's call to the parameterless overload, so the JavaScript binding
            // needs no arguments of its own.
            ShowDevTools();
        }


#pragma warning disable IDE1006 // 命名样式

        /// <summary>
        /// 保存图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveEchartsImage(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
#pragma warning restore IDE1006 // 命名样式
        {
            //浏览器图表图片
            if (e.Arguments.Length != 3)
            {
                // The page must pass exactly three values: the chart's data URL, a name prefix and
                // a chart type; anything else shows the parameter error alert.
                ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }

            string browserurl = e.Arguments[0].ToString();

            string chname = e.Arguments[1].ToString();
            string typename = e.Arguments[2].ToString();

            // Strips the PNG data-URL header so only base64 remains, and turns spaces back into
            // '+', since valid base64 holds no spaces and a URL-style decoding may have changed
            // each '+' into one.
            browserurl = browserurl.Replace("data:image/png;base64,", "");
            browserurl = browserurl.Replace(" ", "+");
            byte[] destbytes = null;
            try
            {
                // A decoding failure is caught and leaves destbytes null, so the null check below
                // shows the same alert as a wrong argument count.
                destbytes = Convert.FromBase64String(browserurl);
            }
            catch (Exception) { }

            if (destbytes == null)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter  = "png|*.png";

            string fildname = "";
            // Only four chart types are accepted, and each maps to a file name equal to itself;
            // any other type leaves fildname empty and is rejected below.
            if (typename== "访客统计")
            {
                fildname = "访客统计";
            }
            else if(typename == "对话统计")
            {
                fildname = "对话统计";
            }
            else if (typename == "对话类别饼状图统计")
            {
                fildname = "对话类别饼状图统计";
            }
            else if (typename == "访客来源统计")
            {
                fildname = "访客来源统计";
            }

            if (string.IsNullOrEmpty(fildname))
            {
                ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }

            // The suggested file name is the prefix followed by the type, for example prefix "A"
            // with type "访客统计" gives "A访客统计", saved with the .png filter.
            dlg.FileName  = chname + fildname;

            try
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string path = dlg.FileName;

                    // FileMode.Create overwrites an existing file of the same name, and the using
                    // block closes it before it is opened.
                    using (FileStream fs = new FileStream(path, FileMode.Create))
                    {
                        fs.Write(destbytes, 0, destbytes.Length);
                    }

                    // Opens the saved image with the shell's default program for .png files.
                    System.Diagnostics.Process.Start(path);
                }
            }
            catch (Exception)
            {
                // Failures while showing the dialog, writing or opening the file are reported in
                // the "main-iframe" frame, not through the alert used for bad arguments.
                Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(" + JsonConvert.SerializeObject("保存失败") + ")");
            }
        }

        /// <summary>
        /// 保存图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveqQrImage(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            //获取二维码图片
            if (e.Arguments.Length != 2)
            {
                // The page must pass exactly two values: the image URL and a file name.
                ExecuteJavascript("AlertParaErrorMsg(\"url为空\")");
                return;
            }

            string browserurl = e.Arguments[0].ToString();
            string chname = e.Arguments[1].ToString();

            string fildname = chname;
            if (fildname == "")
            {
                // An empty name from the page falls back to the default QR image name.
                fildname = "二维码图片";
            }
            // The image is downloaded before the dialog opens, so a failed download is reported
            // without asking the user for a path.
            var bytedata = GetBytesFromUrl(browserurl);

            if (bytedata == null)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"0\")");
                return;
            }

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter  = "png|*.png";
            dlg.FileName  =   fildname;

            try
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string path = dlg.FileName;

                    using (FileStream fs = new FileStream(path, FileMode.Create))
                    {
                        fs.Write(bytedata, 0, bytedata.Length);
                    }

                    System.Diagnostics.Process.Start(path);
                }
            }
            catch (Exception)
            {
                Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(" + JsonConvert.SerializeObject("保存失败") + ")");
            }
        }

        /// <summary>
        /// 从网络地址下载图片文件
        /// </summary>
        /// <param name="url">目标图片地址</param>
        /// <returns>
        /// 如果实现正确返回图片字节流
        /// 否则返回 null
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] GetBytesFromUrl(string url)
        {
            // Stays null if anything throws before the read finishes, which callers treat as a
            // failed download.
            byte[] b = null;
            try
            {
                HttpWebRequest req = (HttpWebRequest)System.Net.WebRequest.Create(url);   // 创建请求对象
                WebResponse wr = req.GetResponse();     // 获取响应对象
                Stream stream = wr.GetResponseStream(); // 用响应对象的输入流对象来定义数据字节流

                using (BinaryReader br = new BinaryReader(stream))
                {
                    // Reads at most 500000 bytes; a longer image is cut off at that size, and a
                    // shorter one returns just its own length.
                    b = br.ReadBytes(500000);            // 指定从数据流中读取的字节数（最多读取500000字节）
                    br.Close();
                }
                wr.Close();
                return b;
            }
            catch (Exception)
            {
                return b;
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopentyCont(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Exactly one argument, the text to copy, is required.
            if (e.Arguments.Length != 1)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"url为空\")");
                return;
            }
            string copytext = e.Arguments[0].ToString();

            try
            {
                //把传入的字符串复制到剪贴板
                Clipboard.SetDataObject(copytext, true);
                // Passing true keeps the text on the clipboard after the application exits;
                // success or failure is shown as a short toast in the "main-iframe" frame.
                Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("layer.msg('复制成功！', { icon: 1, time: 1000 })");
            }
            catch (Exception)
            {
                Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("layer.msg('复制失败！', { icon: 1, time: 1000 })");
            }

        }
        #endregion

        #region 页面事件

        /// <summary>
        /// Once the window first appears, asks the companion app for the operator list of the
        /// current site and user; its reply comes back as a WM_COPYDATA message with action
        /// "getoperators_callback" and is handled in WndProc.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmMain_Shown(object sender, EventArgs e)
        {
            Newtonsoft.Json.Linq.JObject jo = new Newtonsoft.Json.Linq.JObject();
            jo.Add("siteid", SystemPara.Siteid);
            jo.Add("userid", SystemPara.UserName);

            AppSendParaUtil.SendToLRAppPara(SystemPara.SendappId.ToString(), "getoperators", jo.ToString(Newtonsoft.Json.Formatting.None), "getoperators_callback");
        }


        /// <summary>
        /// 窗口大小改变时切换最大化/还原按钮图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WindowSize(object sender, EventArgs e)
        {
            try
            {
                // When the window is maximized the page is told "min" so its button can show a
                // restore icon; in any other state it gets "max".
                var type = "max";
                if (this.WindowState == FormWindowState.Maximized)
                {
                    type = "min";
                }

                Chromium.ExecuteJavascript("ChangeFrameMinMaxBtnIcon('" + type + "')");
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 选择存放目录
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SelectDirUrlMainData()
        {
            // Clears the previous choice so a cancelled dialog returns an empty string.
            m_SelectDirPath = "";
            // Invoke runs the dialog on the thread that owns the form and blocks until it closes,
            // so m_SelectDirPath is set before it is returned.
            this.Invoke(new DeleSelectDir(SelectDirFunRul));

            return m_SelectDirPath;
        }

        /// <summary>
        /// 选择存放目录
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectDirFunRul()
        {
            try
            {
                FolderBrowserDialog dialog = new FolderBrowserDialog();

                dialog.Description = "请选择存放位置";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Only an OK result stores a path; cancelling leaves the empty value set by
                    // the caller.
                    m_SelectDirPath = dialog.SelectedPath;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 复制文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CopyFile(string url)
        {
            var data = 0;
            try
            {
                // The archive is looked for in the application's startup folder and copied under
                // the same name into the given directory.
                var sourceFile = Application.StartupPath + @"\FabrikamWechatSDK.rar";

                var destFile = url + @"\FabrikamWechatSDK.rar";

                if (System.IO.File.Exists(sourceFile))
                {
                    // The third argument lets an earlier copy at the destination be overwritten.
                    System.IO.File.Copy(sourceFile, destFile, true);
                }

                data = 1;

            }
            catch (Exception err)
            {
                // Any exception, such as an invalid or read-only target directory, is logged and
                // the method returns 0.
                MyDebug.debug("下载文件失败：" + err.Message);
            }
            return data;
        }


        #endregion

        #region   其他

        #region 重载

        /// <summary>
        /// 拦截系统消息，用于第二次执行程序接收传递过来的消息
        /// </summary>
        /// <param name="m"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            // 0x004A is WM_COPYDATA, which another process uses to send this window a data block.
            if (m.Msg == 0x004A)  // WM_COPYDATA，更多消息代码信息请参见：http://msdn.microsoft.com/en-us/library/ms632619(VS.85).aspx
            {
                COPYDATASTRUCT cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));

                try
                {
                    // The payload is decoded with the given key, URL-decoded, then parsed as JSON
                    // holding msgtype, sendid, callbackfunction and a nested JSON string in
                    // msgtext.
                    var jsonstring = TorvoNo.DeString(cds.lpData, "YOUR_MESSAGE_KEY");

                    var jo = JObject.Parse(HttpUtility.UrlDecode(jsonstring));

                    string msgtype = Convert.ToString(jo["msgtype"]);

                    var msgtext = JObject.Parse(Convert.ToString(jo["msgtext"]));

                    // msgtext carries the action name and, in "text", a further JSON string with
                    // the reply data.
                    string executeaction = msgtext["action"].ToString();
                    string actionid = msgtext["text"].ToString();

                    string sendid = Convert.ToString(jo["sendid"]);//APP的id

                    string callbackfunction = Convert.ToString(jo["callbackfunction"]);//APP函数 发送对方的函数 APP接收方函数

                    string strform = "";

                    JObject senddata = new JObject();//要传去的值必须是json格式的


                    switch (executeaction)
                    {
                        case "getoperators_callback"://获取操作员 后续回调函数
                            {
                                try
                                {
                                    // The operator list from the reply is stored as a string in
                                    // SystemPara.OPERATORS, where other code can read it.
                                    senddata = JObject.Parse(actionid);

                                    SystemPara.OPERATORS = Convert.ToString(senddata["operators"]);
                                }
                                catch (Exception err)
                                {
                                    MyDebug.debug("getoperators_callback" + err.Message);
                                }
                            }
                            break;

                        case "sendopenfunctionmsg_callback"://打开插件功能 后续回调函数
                            {
                                try
                                {
                                    senddata = JObject.Parse(actionid);

                                    // The reply is passed to the page's callback as a JSON object
                                    // literal, and the flag is then set to "1".
                                    Chromium.ExecuteJavascript("AsyncSendOpenFunctionMsgCallBack(" + senddata.ToString() + ")");

                                    SystemPara.BisSuccessOpenFunction = "1";

                                    MyDebug.debug("sendopenfunctionmsg_callback：" + senddata);
                                }
                                catch (Exception err)
                                {
                                    MyDebug.debug("sendopenfunctionmsg_callback" + err.Message);
                                }
                            }
                            break;
                        default:
                            break;
                    }

                    if (!string.IsNullOrEmpty(strform))
                    {
                        this.ExecuteJavascript(strform);
                    }
                }
                catch (Exception err)
                {
                    MyDebug.debug("frmMain WndProc Error:" + err.Message);
                }
                // WM_COPYDATA messages are fully handled here and never reach base.WndProc.
                return;
            }
            if (m.Msg == WM_MOVE)  // 窗口移动
            {
                if (Chromium.BrowserHost != null)
                {
                    // Tells the embedded browser that the host window is moving; the message still
                    // goes on to the base handler below.
                    Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }

            // 让系统处理消息
            try
            {
                // Exceptions from default message handling are logged, not rethrown.
                base.WndProc(ref m);
            }
            catch (Exception err)
            {
                MyDebug.debug("frmMain WndProc Error:" + err.Message);
            }
        }
        #endregion


        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only during explicit disposal, then lets the
            // base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 初始化
        /// <summary>
        /// Sets the window's fixed starting size, which is also its minimum size, and its icon and
        /// title, and wires the Shown and Resize handlers above.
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
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "微客宝";

            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.Resize += new System.EventHandler(WindowSize);
            this.ResumeLayout(false);
        }
        #endregion


    }
}
