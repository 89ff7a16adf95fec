/*
 * Connects a Chromium-hosted HTML page to this form and to another desktop process. Handlers the
 * page calls with CfrV8HandlerExecuteEventArgs either return a value at once or answer later by
 * running a script through ExecuteJavascript, using values held in PeldaRio and SystemPara.
 * Outgoing requests go through AppSendParaUtil.SendToLRAppPara, each naming a callback action. The
 * replies arrive as WM_COPYDATA messages, which WndProc parses and uses to update
 * PeldaRio.OPERATORS or PeldaRio.BisSuccessOpenFunction. SelectDirUrlMainData and SelectDirFunRul
 * share the m_SelectDirPath field, and closing the form sends a "closeappcallback" notice through
 * SendProcessMessage.
 */
using System;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using Net.HtmlUI;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using ObdaNor.Messagefile;
using ObdaNor.Common;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using ObdaNor.Model;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using ObdaNor.BusinessLogic;
using ObdaNor.Action;
using System.Data.SQLite;
using QRCoder;
using ObdaNor.ExcelUtil;
using ObdaNor.Utils;


namespace ObdaNor
{
    public

    partial class frmMain : HtmlUIForm
    {
        /// <summary>
        /// Builds a two-level envelope: the action name, plus a "text" entry holding the site id,
        /// user id and app name as a compact JSON string. Exceptions are logged and swallowed, so a
        /// failed notice during FormClosed does not interrupt closing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotificationEllaTec(string strAction)
        {
            JObject objMsg = null;

            try
            {
                JObject objMessage = new JObject();
                objMessage["action"] = strAction;

                objMsg = new JObject();
                objMsg["siteid"] = PeldaRio.SITEID;
                objMsg["userid"] = PeldaRio.USERID;
                objMsg["appname"] = "ObdaNor";

                // "text" holds a serialized string, not a nested object, so a receiver has to
                // parse twice; WndProc reads incoming envelopes the same way.
                objMessage["text"] = objMsg.ToString(Formatting.None);

                ProcessMessage pro = new ProcessMessage();
                pro.msgtype = "ObdaNor";
                pro.msgtext = (string)JsonConvert.SerializeObject(objMessage);
                // The sender id is the main window handle written as a decimal string; if the
                // process has no main window, this is "0".
                pro.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(pro);
            }
            catch (Exception ex)
            {
                MyDebug.debug("ObdaNor-frmMain:" + ex.ToString());
            }
        }



        /// <summary>
        /// 获取授权码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetAuthMaxTime(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject _json = null;

            _json = new JObject();

            string text1 = (string)PeldaRio.AuthMaxTime;

            string siteId = (string)PeldaRio.SITEID;

            int pintLeavingMessageCount = PeldaRio.LEAVINGMESSAGECOUNT;

            string verison = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            _json["siteid"] = siteId;

            _json["version"] = verison;

            _json["leavingmessagecount"] = pintLeavingMessageCount;

            _json["time"] = text1;

            _json["isadmin"] = PeldaRio.ISADMIN;

            // ToString on the JObject gives JSON text that is also a valid JavaScript object
            // literal, so GetAuthMaxRender receives an object; no return value is set on e.
            ExecuteJavascript("GetAuthMaxRender(" + _json + ")");
        }


        /// <summary>
        /// 复制内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopentyCont(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Any argument count other than exactly one shows the alert and stops before touching
            // the clipboard.
            if (e.Arguments.Length != 1)
            {
                ExecuteJavascript("AlertParaErrorMsg(\"url为空\")");
                return;
            }

            string url = e.Arguments[0].ToString();

            try
            {
                // Passing true keeps the text on the clipboard after this application exits. The
                // call throws if the clipboard is unavailable, and that failure is reported by the
                // catch below.
                Clipboard.SetDataObject(url, true);

                // The toast runs in the frame named "main-iframe", so that frame must have the
                // layer library loaded.
                CfxFrame sourceFrame = this.Chromium.Browser.GetFrame("main-iframe");
                sourceFrame.ExecuteJavaScript(@"layer.msg('复制成功！', { icon: 1, time: 1000 })");
            }
            catch (Exception)
            {
                CfxFrame sourceFrame = this.Chromium.Browser.GetFrame("main-iframe");
                sourceFrame.ExecuteJavaScript(@"layer.msg('复制失败！', { icon: 1, time: 1000 })");
            }

        }


        /// <summary>
        /// 检查是否开通历史会话记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CheckCompanyWhetherOpeningHistory(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Returns the value synchronously to the calling script through the
            // string-to-CfrV8Value conversion.
            e.SetReturnValue((CfrV8Value)SystemPara.strLookHisAuth);
        }

        



        /// <summary>
        /// 获取公司服务权限是否开通
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetConmmpanyBisOpen(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {

                // Stays at its initial value until WndProc handles "sendopenfunctionmsg_callback"
                // and sets it to "1".
                e.SetReturnValue((CfrV8Value)PeldaRio.BisSuccessOpenFunction);
            }
            catch (Exception ex)
            {
                MyDebug.debug("GetConmmpanyBisOpen：" + ex.ToString());
            }

        }




        /// <summary>
        /// 发起开通对话
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendOpenFunction(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {

                // Expects the contact name and then the contact phone. An empty return value tells
                // the caller the request was sent; the real outcome arrives later through
                // AsyncSendOpenFunctionMsgCallBack.
                if (e.Arguments == null || e.Arguments.Length != 2)
                {
                    e.SetReturnValue((CfrV8Value)"参数不全！");
                    return;
                }

                JObject _json = new JObject();

                _json["siteid"] = (string)PeldaRio.SITEID;

                _json["userid"] = PeldaRio.USERID;

                _json["apptype"] = "10014";

                _json["linkman"] = e.Arguments[0].StringValue;//联系人姓名

                _json["linkmanphone"] = e.Arguments[1].StringValue;//联系人电话

                // The callback name must match the "sendopenfunctionmsg_callback" case in WndProc,
                // or the reply is ignored.
                AppSendParaUtil.SendToLRAppPara(PeldaRio.SWT_APPID.ToString(), "sendopenfunctionmsg", _json.ToString(Formatting.None), "sendopenfunctionmsg_callback");

                e.SetReturnValue((CfrV8Value)"");

            }

            catch (Exception ex)
            {
                MyDebug.debug("SendOpenFunction：" + ex.ToString());
            }

        }







        /// <summary>
        /// 获取本地文件路径
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SelectDirUrlMainData()
        {

            string filePath = "";

            // Cleared first so that a cancelled dialog returns an empty string rather than a path
            // from an earlier call.
            m_SelectDirPath = "";

            // Invoke runs the dialog on the UI thread and blocks until it closes, so the field is
            // read only after the user has chosen.
            this.Invoke(new DeleSelectDir(SelectDirFunRul));

            filePath = m_SelectDirPath;

            return filePath;
        }



        /// <summary>
        /// Sets m_SelectDirPath only when the user confirms. The rethrow lets an exception travel
        /// back through Invoke to the caller of SelectDirUrlMainData.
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

                    m_SelectDirPath = dialog.SelectedPath;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Tells the other process this app has closed, using the envelope built by
            // NotificationEllaTec.
            NotificationEllaTec("closeappcallback");
        }

        /// <summary>
        /// Every WM_COPYDATA message is handled here and returns early without reaching
        /// base.WndProc. All other messages go to the base class, and any exception the base class
        /// throws is logged and swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            bool isMyMessage = false;

            COPYDATASTRUCT cds = new COPYDATASTRUCT();
            cds = new COPYDATASTRUCT();

            Type mytype = null;

            mytype = cds.GetType();

            if (m.Msg == WM_COPYDATA)
            {
                // Copies the structure that LParam points to into a managed COPYDATASTRUCT; lpData
                // carries the encoded envelope text.
                cds = (COPYDATASTRUCT)m.GetLParam(mytype);

                isMyMessage = true;
            }
            else
            {
                isMyMessage = false;
            }

            if (isMyMessage)
            {



                try
                {
                    // The payload is decoded with TorvoNo.DeString, then URL-decoded, then parsed.
                    // The envelope's msgtext is itself a JSON string, so it is parsed a second
                    // time. A missing "action" or "text" throws and is logged here, and the
                    // message is dropped.
                    JObject postObject = JObject.Parse(HttpUtility.UrlDecode(TorvoNo.DeString(cds.lpData, "EllaTec", EnumTorvoNoKey.OldSwtKey)));

                    string msgtype = ConvertTo.ToObjectString(postObject["msgtype"]);
                    JObject obj = JObject.Parse(ConvertTo.ToObjectString(postObject["msgtext"]));

                    string action = obj["action"].ToString();
                    string text = obj["text"].ToString();
                    string sendid = ConvertTo.ToObjectString(postObject["sendid"]);
                    string callbackfunction = ConvertTo.ToObjectString(postObject["callbackfunction"]);

                    JObject it = new JObject();

                    string strRunJs = "";

                    // Only two reply actions are acted on; any other action is parsed and then
                    // dropped.
                    switch (action)
                    {
                        case "getoperators_callback":

                            try
                            {
                                it = JObject.Parse(text);
                                // Replaces the stored operator list each time this reply arrives.
                                PeldaRio.OPERATORS = ConvertTo.ToObjectString(it["operators"]);
                            }

                            catch (Exception ex)
                            {

                                MyDebug.debug("getoperators_callback" + ex.Message);
                            }

                            break;

                        case "sendopenfunctionmsg_callback":

                            try
                            {
                                it = JObject.Parse(text);
                                // The whole parsed reply is passed to the page as an object
                                // literal.
                                ExecuteJavascript("AsyncSendOpenFunctionMsgCallBack(" + it.ToString() + ")");

                                // Set after any reply whose text parses as JSON, whatever its
                                // content. If parsing fails, the flag keeps its previous value.
                                PeldaRio.BisSuccessOpenFunction = "1";

                                MyDebug.debug("sendopenfunctionmsg_callback：" + it);
                            }

                            catch (Exception ex)
                            {

                                MyDebug.debug("sendopenfunctionmsg_callback" + ex.Message);
                            }

                            break;

                        default:

                            break;

                    }





                    if (!string.IsNullOrEmpty(strRunJs))
                    {
                        ExecuteJavascript(strRunJs);
                    }


                }
                catch (Exception ex)
                {
                    MyDebug.debug("frmMain WndProc Error:" + ex.Message);
                }

                return;
            }
            else
            {
                try
                {
                    // Lets the form process non-copy-data messages normally.
                    base.WndProc(ref m);
                }
                catch (Exception ex)
                {
                    MyDebug.debug("frmMain WndProc Error:" + ex.Message);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmMain_Shown(object sender, EventArgs e)
        {

            JObject objMsg = null;
            System.IntPtr handle1;

            // MainWindowHandle can still be zero when Shown fires, which gives "0" as the string.
            handle1 = Process.GetCurrentProcess().MainWindowHandle;
            SystemPara.CurrentAppid = handle1.ToString();

            if (SystemPara.CurrentAppid == "0" || string.IsNullOrEmpty(SystemPara.CurrentAppid))
            {
                // Falls back to a search by window title, which must match the Text set in
                // InitializeComponent; if that also fails, the id stays "0".
                handle1 = ImportFromDLL.FindWindow(null, "唤醒通");
                SystemPara.CurrentAppid = handle1.ToString();
            }

            objMsg = new JObject();

            objMsg["siteid"] = PeldaRio.SITEID;
            objMsg["userid"] = PeldaRio.USERID;

            // The reply comes back asynchronously as a WM_COPYDATA message with action
            // "getoperators_callback". It is handled in WndProc, which stores the operators in
            // PeldaRio.OPERATORS.
            AppSendParaUtil.SendToLRAppPara(PeldaRio.SWT_APPID.ToString(), "getoperators", objMsg.ToString(Formatting.None), "getoperators_callback");

        }

        /// <summary>
        /// 窗口最大化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WindowSize(object sender, EventArgs e)
        {
            try
            {
                // Sends the opposite of the current state: a maximized window sends "min" and any
                // other state sends "max". Script errors are ignored by the empty catch.
                bool obj = this.WindowState == FormWindowState.Maximized;
                string objType = "max";


                if (!obj)
                {
                    objType = "max";
                }
                else
                {
                    objType = "min";
                }

                this.Chromium.ExecuteJavascript("ChangeFrameMinMaxBtnIcon('" + objType + "')");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Releases the designer components container before the base form disposes, and only on an
        /// explicit dispose.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override
void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the form's size, icon, title and start position, and wires up its close, shown and
        /// resize handlers. MinimumSize is the outer size, so it is larger than ClientSize, which
        /// excludes the borders and title bar. Resize fires on every size change, including
        /// maximize and restore, and so drives WindowSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new
                         System.ComponentModel.ComponentResourceManager(typeof(
                           frmMain));
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 408);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MinimumSize = new System.Drawing.Size(712, 446);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "唤醒通";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            //窗口最大化最小化事件
            this.Resize += new System.EventHandler(this.WindowSize);
            this.ResumeLayout(false);
        }



    }
}
