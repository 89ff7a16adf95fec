/*
 * Hosts the embedded HTML view in a WinForms window and links it to an outside middleware process.
 * The constructor sizes the window, registers script-callable functions and starts the task
 * thread, then announces the app as opened; closing the form announces it closed. Requests go out
 * through AppSendParaUtil with a named callback action, and the replies arrive as WM_COPYDATA
 * messages in WndProc, which decodes them and routes them by action. Results are kept in PeldaRio
 * fields, which the page later reads through the registered functions or receives pushed through
 * ExecuteJavascript.
 */
using System;
using System.Windows.Forms;
using Net.HtmlUI;
using Chromium.Remote.Event;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Web;
using System.Runtime.InteropServices;

namespace ObdaNor
{
    public partial class frmMain : HtmlUIForm
    {
        public frmMain()
            : base("embedded://view/index.html", false)
        {
            InitializeComponent();
            int width;
            int height;
            try
            {
                // Sizes the window to 80% of the primary screen's working area; for example,
                // 1920x1040 gives 1536x832, with Convert.ToInt32 rounding to the nearest integer.
                // Any failure is only logged and leaves the size set by InitializeComponent.
                width = Convert.ToInt32(Screen.PrimaryScreen.WorkingArea.Width * 0.8);
                height = Convert.ToInt32(Screen.PrimaryScreen.WorkingArea.Height * 0.8);
                this.Width = width;
                this.Height = height;
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex.ToString());
            }

            // The page reaches this form's public helpers, such as SelectDirUrlMainData, through
            // the global object named frm.
            FrmJSFun JsFun = new FrmJSFun(this);
            this.GlobalObject.Add("frm", JsFun);
            // talkexcelall queues its export on this window's task thread.
            PublicData.Instance.InitData.ProcessingTasks = new BusinessLogic.ProcessingTasksThread { pForm = this };
            PublicData.Instance.InitData.ProcessingTasks.StartThread();

            #region JS方法
            // Each name becomes a global function in the page's JavaScript; a call runs the
            // matching handler below with the script arguments in e.Arguments.
            this.Chromium.GlobalObject.AddFunction("getAuthMaxTime")
               .Execute += GetAuthMaxTime;
            this.Chromium.GlobalObject.AddFunction("GetConmmpanyBisOpen")
               .Execute += this.GetConmmpanyBisOpen;
            this.Chromium.GlobalObject.AddFunction("SendOpenFunction")
               .Execute += this.SendOpenFunction;

            #endregion

            //发送接入通讯 该窗体已经打开
            NotificationEllaTec("openappcallback");
        }

        #region 通知中间件关闭或打开
        /// <summary>
        /// Builds and sends the open or close notice to the middleware; errors are logged and
        /// swallowed, so neither construction nor closing of the form is stopped by a failed send.
        /// </summary>
        private void NotificationEllaTec(string strAction)
        {
            try
            {
                JObject jsonObjectParaMaster = new JObject();
                jsonObjectParaMaster["action"] = strAction;

                JObject JsonObjectText = new JObject();
                JsonObjectText.Add("siteid", PeldaRio.SITEID);
                JsonObjectText.Add("userid", PeldaRio.USERID);
                JsonObjectText.Add("appname", "ObdaNor");

                // text is nested as a compact JSON string rather than an object, so the receiver
                // parses twice; WndProc unpacks replies of the same shape.
                jsonObjectParaMaster["text"] = JsonObjectText.ToString(Formatting.None);

                ProcessMessage processMessage = new ProcessMessage();
                processMessage.msgtype = "ObdaNor";
                processMessage.msgtext = JsonConvert.SerializeObject(jsonObjectParaMaster);
                // The sender is identified by this process's main window handle written as a
                // decimal string.
                processMessage.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();

                SendProcessMessage.Send(processMessage);
            }
            catch (Exception ex)
            {
                MyDebug.debug("ObdaNor-frmMain:" + ex.ToString());
            }
            
        }

        #endregion 通知中间件关闭或打开结束

        #region js方法
        /// <summary>
        /// 设置授权时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetAuthMaxTime(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Sets no return value for the script call; the data is pushed back by calling the
            // page's GetAuthMaxRender with the object inlined as a JSON literal.
            JObject jsonAuth = new JObject();
            string strAuthMaxTime = PeldaRio.AuthMaxTime; //可用时间
            string strSiteId = PeldaRio.SITEID;
            int iLeavingMessageCount = PeldaRio.LEAVINGMESSAGECOUNT; //用户剩余访客数量
            string strVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); //获取当前版本号
            jsonAuth.Add("siteid", strSiteId); //站点
            jsonAuth.Add("version", strVersion); //当前版本号
            jsonAuth.Add("leavingmessagecount", iLeavingMessageCount); //用户剩余访客数量
            jsonAuth.Add("time", strAuthMaxTime);//授权时间
            jsonAuth.Add("isadmin", PeldaRio.ISADMIN);//是否管理员
            //调用界面刷新数据
            this.ExecuteJavascript("GetAuthMaxRender(" + jsonAuth + ")");
        }

        private void GetConmmpanyBisOpen(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Returns whatever PeldaRio.BisSuccessOpenFunction holds; WndProc sets it to "1"
                // once a sendopenfunctionmsg_callback reply has been handled.
                e.SetReturnValue(PeldaRio.BisSuccessOpenFunction);
            }
            catch (Exception ex)
            {

                MyDebug.debug("GetConmmpanyBisOpen：" + ex.ToString());
            }
        }

        /// <summary>
        /// 发送该公司账号开通指定产品功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendOpenFunction(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Exactly two script arguments are required, the contact name and then the phone;
                // any other count returns a message to the page and sends nothing.
                if (e.Arguments == null || e.Arguments.Length != 2)
                {
                    e.SetReturnValue("参数不全！");
                    return;
                }

                JObject jsonAuth = new JObject();
                jsonAuth.Add("siteid", PeldaRio.SITEID); //站点
                jsonAuth.Add("userid", PeldaRio.USERID); //坐席
                jsonAuth.Add("apptype", "10014"); //应用类型
                jsonAuth.Add("linkman", e.Arguments[0].StringValue); //联系人姓名
                jsonAuth.Add("linkmanphone", e.Arguments[1].StringValue);//联系人电话

                // The request is only handed to the middleware; the outcome comes back later as
                // sendopenfunctionmsg_callback through WndProc, and the empty return value only
                // means it was sent. If anything throws, it is logged and no return value is set.
                AppSendParaUtil.SendToLRAppPara(PeldaRio.SWT_APPID.ToString(), "sendopenfunctionmsg", jsonAuth.ToString(Formatting.None), "sendopenfunctionmsg_callback");

                e.SetReturnValue("");
               
            }
            catch (Exception ex)
            {

                MyDebug.debug("SendOpenFunction：" + ex.ToString());
            }
        }
        #endregion  JS方法结束
        #region 选择文件
        private delegate void DeleSelectDir();
        /// <summary>
        /// Shared by the two methods below: it is cleared before the dialog, written by the dialog
        /// on OK, and read after Invoke returns.
        /// </summary>
        private string m_SelectDirPath;

        /// <summary>
        ///  点击网页的"选择文件"执行
        /// </summary>
        public string SelectDirUrlMainData()//按钮调用弹框
        {
            m_SelectDirPath = "";
            // Invoke runs the dialog on the UI thread and blocks the caller until it closes, so
            // the path is ready on return; a cancelled dialog leaves an empty string.
            this.Invoke(new DeleSelectDir(SelectDirFunRul));
            return m_SelectDirPath;
        }

        /// <summary>
        /// 选择文件路径
        /// </summary>
        private void SelectDirFunRul()
        {
            try
            {
                FolderBrowserDialog dialog = new FolderBrowserDialog();
                dialog.Description = @"请选择存放位置";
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
        #endregion

        /// <summary>
        /// Sends closeappcallback, the counterpart of the openappcallback sent from the
        /// constructor.
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            //发送接入通讯 该窗体已经关闭
            NotificationEllaTec("closeappcallback");
        }

        /// <summary>
        /// Mirrors the Win32 COPYDATASTRUCT carried in the lParam of WM_COPYDATA; the field order
        /// and sequential layout must stay as they are for marshalling, and lpData is read as a
        /// null-terminated ANSI string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // 0x004A is WM_COPYDATA, the channel the middleware uses for replies; it is
                // handled here and not passed to the base form.
                case 0x004A:
                    COPYDATASTRUCT MyCopy = new COPYDATASTRUCT();
                    Type MyCopyType = MyCopy.GetType();
                    MyCopy = (COPYDATASTRUCT)m.GetLParam(MyCopyType);
                    try
                    {
                        // The payload is unwrapped in this order: decode with TorvoNo.DeString,
                        // then URL-decode, then parse as JSON. msgtext is itself a JSON string
                        // holding action and text, and text is parsed again per action. Any
                        // failure drops the whole message after logging it.
                        JObject objrev = JObject.Parse(HttpUtility.UrlDecode(TorvoNo.DeString(MyCopy.lpData, "EllaTec", EnumTorvoNoKey.OldSwtKey)));
                        // Routing depends only on the action inside msgtext; msgtype, sendid and
                        // callbackfunction are read from the outer object alongside it.
                        string msgtype = ConvertTo.ToObjectString(objrev["msgtype"]);

                        JObject textObject = JObject.Parse(ConvertTo.ToObjectString(objrev["msgtext"]));
                        // A msgtext without action or text gives a null token, so ToString throws
                        // here and the outer catch drops the message.
                        string act = textObject["action"].ToString();
                        string msgtext = textObject["text"].ToString();
                        string sendid = ConvertTo.ToObjectString(objrev["sendid"]);
                        string callbackfunction = ConvertTo.ToObjectString(objrev["callbackfunction"]);
                        JObject jsonObjMessage = new JObject();
                        string strJs = "";
                        switch (act)
                        {

                            #region 获取操作员成功
                            case "getoperators_callback": //获取操作员成功
                                try
                                {
                                    jsonObjMessage = JObject.Parse(msgtext);
                                    // Keeps the operators value as a string; malformed text is
                                    // only logged and leaves the previous value in place.
                                    PeldaRio.OPERATORS = ConvertTo.ToObjectString(jsonObjMessage["operators"]);
                                }
                                catch (Exception ex)
                                {

                                    MyDebug.debug("getoperators_callback" + ex.Message);

                                }

                                break;
                            #endregion


                            case "sendopenfunctionmsg_callback": //申请开通该公司指定功能权限成功
                                try
                                {
                                    jsonObjMessage = JObject.Parse(msgtext);
                                    // The page is notified first and the flag is set afterwards,
                                    // so if the script call throws, the flag keeps its old value.
                                    this.ExecuteJavascript("AsyncSendOpenFunctionMsgCallBack(" + jsonObjMessage + ")");
                                    PeldaRio.BisSuccessOpenFunction = "1"; //该公司已开通指定功能
                                    MyDebug.debug("sendopenfunctionmsg_callback：" + jsonObjMessage);

                                }
                                catch (Exception ex)
                                {
                                    MyDebug.debug("sendopenfunctionmsg_callback" + ex.Message);
                                }
                                break;


                            // Actions with no case here are ignored.
                            default:
                                break;

                        }

                        if (!string.IsNullOrEmpty(strJs))
                        {
                            this.ExecuteJavascript(strJs);
                        }
                    }
                    catch (Exception ex)
                    {

                        MyDebug.debug("frmMain WndProc Error:" + ex.Message);
                    }
                    break;

                default:
                    try
                    {

                        // All other messages go to the base form; exceptions from it are logged,
                        // not rethrown.
                        base.WndProc(ref m);
                    }
                    catch (Exception ex)
                    {
                        MyDebug.debug("frmMain WndProc Error:" + ex.Message);
                    }

                    break;
            }
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            // MainWindowHandle can be 0 before the process's main window is known; in that case
            // the handle is looked up by the same caption the designer gives this form, and
            // FindWindow yields 0 when no window matches.
            SystemPara.CurrentAppid = Process.GetCurrentProcess().MainWindowHandle.ToString(); //当前窗口Appid
            if (SystemPara.CurrentAppid == "0" || string.IsNullOrEmpty(SystemPara.CurrentAppid))
            {
                SystemPara.CurrentAppid = ImportFromDLL.FindWindow(null, "唤醒通").ToString();
            }

            //获取操作员
            JObject jsonObjectGet = new JObject();
            jsonObjectGet.Add("siteid", PeldaRio.SITEID);
            jsonObjectGet.Add("userid", PeldaRio.USERID);
            // The reply comes back as getoperators_callback through WndProc and fills
            // PeldaRio.OPERATORS.
            AppSendParaUtil.SendToLRAppPara(PeldaRio.SWT_APPID.ToString(), "getoperators", jsonObjectGet.ToString(Formatting.None), "getoperators_callback");
        }



    }
}
