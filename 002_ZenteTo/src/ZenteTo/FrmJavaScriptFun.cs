/*
 * Bridges the embedded Chromium page and the desktop side. The constructor registers a set of
 * named functions on this JavaScript object. Most of them answer at once, but GetDataNew hands its
 * work to a single BackgroundWorker. GetData_New turns the JavaScript arguments into strings whose
 * first entry names a command, then either starts the worker or appends the request to a static
 * queue. bgw_DoWork dispatches the command, mostly to FrmJavaScriptAPI, and stores any reply in
 * e.Result. bgw_RunWorkerCompleted pushes that reply back into the page as a script call and then
 * starts the next queued request, so queued requests run one after another in arrival order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Net.HtmlUI.ChromiumCore;
using Net.HtmlUI;
using Chromium.Remote.Event;
using Chromium.Remote;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using ZenteTo.Common;

namespace ZenteTo
{
    //js和后台交互函数
    class FrmJavaScriptFun : JSObject
    {
        /// <summary>
        /// 后台线程
        /// </summary>
        private BackgroundWorker bgw = new BackgroundWorker();
        /// <summary>
        /// api
        /// </summary>
        private Object frmAPI = new FrmJavaScriptAPI();
        /// <summary>
        /// 主窗体
        /// </summary>
        private Object parentForm;
        /// <summary>
        /// 要处理的数据源
        /// </summary>
        private static List<TaskWorker> taskworker = new List<TaskWorker>();

        /// <summary>
        /// Holds the SynData instance created in the constructor for the main form; the SynDataNow
        /// command casts it back to SynData before calling it.
        /// </summary>
        private Object synData;
        /// <summary>
        /// js注册函数
        /// </summary>
        /// <param name="parentForm"></param>
        internal FrmJavaScriptFun(frmMain parentForm)
        {
            this.parentForm = parentForm;
            synData = new SynData(parentForm);
            // Each AddFunction call exposes a name on this object to the page; the handler runs
            // when the page calls that name and can answer through SetReturnValue on the event
            // arguments.
            AddFunction("ShowDevTools").Execute += new CfrV8HandlerExecuteEventHandler((ShowDevTools));
            AddFunction("OpenUrl").Execute += new CfrV8HandlerExecuteEventHandler((OpenUrl));
            // GetDataNew is the only function that reaches the background worker; its answer
            // arrives later as a script call into the page, not as a return value.
            AddFunction("GetDataNew").Execute += new CfrV8HandlerExecuteEventHandler((GetData_New));
            //隐藏开发者工具添加
            AddFunction("IsShowDevTool").Execute += new CfrV8HandlerExecuteEventHandler((IsShowDevTool));
            AddFunction("ApplyTestUse").Execute += new CfrV8HandlerExecuteEventHandler((ApplyTestUse));
            AddFunction("GetConfigInfo").Execute += new CfrV8HandlerExecuteEventHandler((GetConfigInfo));
            bgw.WorkerSupportsCancellation = true;
            // DoWork runs on a thread-pool thread, so any handler it reaches that touches the form
            // has to marshal to the UI thread, as SetWindow does with Invoke.
            bgw.DoWork += new DoWorkEventHandler(bgw_DoWork);
            bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_RunWorkerCompleted);
        }
        /// <summary>
        /// 获取应用基础数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetConfigInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The configuration is returned as a JSON string rather than a V8 object, so the page
            // has to parse it.
            JObject obj = new JObject();
            obj["Permission"] = (PublicData.Permission);
            // IsVailwx is true only when the current local time is later than AuthMaxtime; at or
            // before that moment it is false.
            obj["IsVailwx"] = ((DateTime.Now) > (PublicData.AuthMaxtime));
            e.SetReturnValue(CfrV8Value.CreateString(obj.ToString()));
        }
        /// <summary>
        /// 获取开发者工具状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IsShowDevTool(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The debug flag is only ever raised here: with a debugger attached it becomes true
            // and stays true for later calls, and without one the stored value is returned
            // unchanged.
            bool isDebug = System.Diagnostics.Debugger.IsAttached;
            if (isDebug)
            {
                PublicData.IsDebugType = System.Diagnostics.Debugger.IsAttached;
            }
            e.SetReturnValue(CfrV8Value.CreateBool(PublicData.IsDebugType));
        }
        /// <summary>
        /// 申请试用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplyTestUse(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Exactly two arguments are required; any other count, or a null list, answers with an
            // empty string and sends nothing.
            if ((e.Arguments == null) || (e.Arguments.Length != 2))
            {
                e.SetReturnValue(CfrV8Value.CreateString(""));
                return;
            }
            // Only a new client may apply; any other client gets the NOT_NEW_CLIENT marker back
            // instead of a request being sent.
            bool flag = !PublicData.IsNewClient;
            if (flag)
            {
                e.SetReturnValue(CfrV8Value.CreateString("NOT_NEW_CLIENT"));
                return;
            }
            // The request body carries the identity from PublicData plus the two page arguments
            // read as their string values, first CurSts and then CurIndex.
            JObject obj = new JObject();
            obj.Add("LrId", (string)PublicData.LrID);
            obj.Add("UserName", (string)PublicData.LoginName);
            obj.Add("IsNewClient", "NEW_CLIENT");
            obj.Add("CurSts", (e.Arguments[0].StringValue));
            obj.Add("CurIndex", (e.Arguments[1].StringValue));
            // The body is serialized without indentation and sent with the command APPLY_TEST_USE
            // and the reply name APPLY_TEST_USE_RESULT; the empty string returned next only
            // acknowledges the call and is not the outcome.
            AppSendParaUtil.SendToLRAppPara(PublicData.SendAppid, "APPLY_TEST_USE", obj.ToString(Formatting.None), "APPLY_TEST_USE_RESULT");
            e.SetReturnValue(CfrV8Value.CreateString(""));
        }
        /// <summary>
        /// 开启任务
        /// </summary>
        private void RunSynData()
        {
            ((SynData)synData).RunSynData();
        }
        /// <summary>
        /// 后台线程处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception thrown by a command is caught, including an empty argument list
            // failing on args[0], so the worker completes with a null result and the page receives
            // no reply.
            try
            {
                // The argument is the string list built by GetData_New or taken from the queue;
                // entry 0 is the command name, and the whole list, command included, is handed to
                // the chosen method.
                List<String> args = (List<String>)e.Argument;
                // A command that is not listed here falls through with no result, which the
                // completion handler treats as nothing to send.
                switch (args[0])
                {
                    case ("SendMsg"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).SendMsg(args);
                            break;
                        }
                    case ("LoadVoice"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).LoadVoice(args);
                            break;
                        }
                    case ("PlayVoice"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).PlayVoice(args);
                            break;
                        }
                    case ("GetHistoryArgs"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetHistoryArgs(args);
                            break;
                        }
                    case ("SetCustomerInfo"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).SetCustomerInfo(args);
                            break;
                        }
                    case ("GetFirstCustomersInfo"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetFirstCustomersInfo(args);
                            break;
                        }
                    case ("GetAllCustomersInfo"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetAllCustomersInfo(args);
                            break;
                        }
                    case ("GetSimpleName"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).SetSimpleName(args);
                            break;
                        }
                    case ("GetStatisticsData"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetStatisticsData(args);
                            break;
                        }
                    case ("SetStatisticsData"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).SetStatisticsData(args);
                            break;
                        }
                    case ("GetStatisticsStatusData"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetStatisticsStatusData(args);
                            break;
                        }
                    case ("GetOperators"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetOperators(args);
                            break;
                        }
                    case ("SetReceiveKF"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).SetReceiveKF(args);
                            break;
                        }
                    case ("GetCustomerList"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetCustomerList(args);
                            break;
                        }
                    case ("GetDailyData"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetDailyData(args);
                            break;
                        }
                    case ("ExportExcelHistoryData"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).ExportExcelHistoryData(args);
                            break;
                        }
                    case ("ExportHtmlHistoryData"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).ExportHtmlHistoryData(args);
                            break;
                        }
                    case ("ExportExcelData"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).ExportExcelData(args);
                            break;
                        }
                    case ("GetFensiTypeInfo"):
                        {
                            // This command goes to CommonClass rather than FrmJavaScriptAPI and
                            // does not use the arguments.
                            e.Result = CommonClass.GetFensiTypeInfoFromServer();
                            break;
                        }
                    case ("GetFensiTypeInfoNew"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetFensiTypeInfoNew(args);
                            break;
                        }
                    case ("GetHistoryList"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetHistoryList(args);
                            break;
                        }
                    case ("GetMsgList"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetMsgList(args);
                            break;
                        }
                    case ("GetMsgListMore"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetMsgListMore(args);
                            break;
                        }
                    case ("GetFriends"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetFriends(args);
                            break;
                        }
                    case ("BindWeibo"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).BindWeibo(args);
                            break;
                        }
                    case ("UnbindWeibo"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).UnbindWeibo(args);
                            break;
                        }
                    case ("GetWeiboList"):
                        {
                            // GetWeiboList, like GetServiceDomin and GetServiceDominRefresh below,
                            // takes nothing from the argument list.
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetWeiboList();
                            break;
                        }
                    case ("GetAutoReplyList"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetAutoReplyList(args);
                            break;
                        }
                    case ("RecvMsgTypeConfig"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).RecvMsgTypeConfig(args);
                            break;
                        }
                    case ("SetAutoReplyList"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).SetAutoReplyList(args);
                            break;
                        }
                    case ("GetChatKindInfo"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetChatKindInfo(args);
                            break;
                        }
                    case ("GetQuickTalkData"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetQuickTalkData(args);
                            break;
                        }
                    case ("ArticlesManage"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).ArticlesManage(args);
                            break;
                        }
                    case ("GetAutoMsgArticlesAndImages"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetAutoMsgArticlesAndImages(args);
                            break;
                        }
                    case ("PublishMenuList"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).PublishMenuList(args);
                            break;
                        }
                    case ("WeiboAutoMsgFlagConfig"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).WeiboAutoMsgFlagConfig(args);
                            break;
                        }
                    case ("WeiboDetailInfoConfig"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).WeiboDetailInfoConfig(args);
                            break;
                        }
                    // WriteLog, SetWindow, SetAppInfo, UpdateOfflineFlag and SynDataNow set no
                    // result, so any feedback to the page has to come from the methods themselves.
                    case ("WriteLog"):
                        {
                            ((FrmJavaScriptAPI)frmAPI).WriteLog(args);
                            break;
                        }
                    case ("SetWindow"):
                        {
                            // SetWindow runs here on the worker thread, which is why it wraps each
                            // form change in Invoke.
                            SetWindow(args);
                            break;
                        }
                    case ("SetAppInfo"):
                        {
                            UpdateAppInfo(args);
                            break;
                        }
                    case ("UpdateOfflineFlag"):
                        {
                            ((FrmJavaScriptAPI)frmAPI).UpdateOfflineFlag(args);
                            break;
                        }
                    case ("GetProfileInfo"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetProfileInfo(args);
                            break;
                        }
                    case ("SynDataNow"):
                        {
                            ((SynData)synData).SynDataNow();
                            break;
                        }
                    case ("SendDeleteComment"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).SendDeleteComment(args);
                            break;
                        }
                    case ("GetServiceDomin"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetServiceDomin();
                            break;
                        }
                    case ("GetServiceDominRefresh"):
                        {
                            e.Result = ((FrmJavaScriptAPI)frmAPI).GetServiceDominRefresh();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                var error = ex.Message.ToString();
            }
        }

        /// <summary>
        /// 更新应用程序信息
        /// </summary>
        internal void UpdateAppInfo(List<String> args)
        {
            //自定义js回调函数
            JObject jsonFun = new JObject();
            jsonFun["funcname"] = "SetAppInfo";
            // The JSON object is written straight into the script text as the call argument,
            // because its ToString output is also a valid JavaScript object literal.
            JObject json = new JObject();
            // The page receives the identity, the AuthMaxtime end date, the running product
            // version and the client and apply-info flags from PublicData.
            json["LrId"] = (string)PublicData.LrID;
            // In a .NET custom format the slash stands for the current culture's date separator,
            // so the text can use a different separator on some systems.
            json["AuthMaxtime"] = PublicData.AuthMaxtime.ToString("yyyy/MM/dd");
            json["LogSoftwareVersion"] = Application.ProductVersion;
            json["LoginName"] = (string)PublicData.LoginName;
            json["IsNewClient"] = PublicData.IsNewClient;
            json["IsShowApplyInfo"] = PublicData.IsShowApplyInfo;
            json["ApplyInfoState"] = PublicData.ApplyInfoState;
            jsonFun["json"] = (json).ToString().Replace("\r\n", "");
            ((HtmlUIForm)parentForm).ExecuteJavascript("fMapMethodCallInvoke(" + json + ")");
        }
        /// <summary>
        /// 窗口
        /// </summary>
        internal void SetWindow(List<String> args)
        {
            try
            {
                // args[1] must be a JSON object with a handle member; a missing entry, malformed
                // JSON or a missing handle throws, and the catch below logs it under the SetWindow
                // tag.
                JObject o = JObject.Parse(args[1]);
                string Handle = o["handle"].ToString();
                // Any handle value not matched below does nothing.
                switch (Handle)
                {
                    case "miniwindow":
                        {
                            // Invoke runs the change on the form's UI thread and blocks the worker
                            // until the change is done.
                            if ((parentForm) != null)
                            {
                                ((Control)(parentForm)).Invoke(new Action(() =>
                                {
                                    ((Form)(parentForm)).WindowState = FormWindowState.Minimized;
                                }));
                            }
                            break;
                        }
                    // The closewindow value toggles maximizing. From maximized, the form is
                    // restored and sized to 80 percent of the primary screen's working area; for
                    // example, 1920 by 1040 gives 1536 by 832. From any other state, minimized
                    // included, it is maximized.
                    case "closewindow":
                        {
                            if ((parentForm) != null)
                            {
                                if (((Form)(parentForm)).WindowState == FormWindowState.Maximized)
                                {
                                    ((Control)(parentForm)).Invoke(new Action(() =>
                                    {
                                        ((Form)(parentForm)).WindowState = FormWindowState.Normal;
                                        ((Control)(parentForm)).Width = int.Parse(Math.Round(Screen.PrimaryScreen.WorkingArea.Width * 0.8).ToString());
                                        ((Control)(parentForm)).Height = int.Parse(Math.Round(Screen.PrimaryScreen.WorkingArea.Height * 0.8).ToString());
                                    }));
                                }
                                else
                                {
                                    ((Control)(parentForm)).Invoke(new Action(() =>
                                    {
                                        ((Form)(parentForm)).WindowState = FormWindowState.Maximized;
                                    }));
                                }
                            }
                            break;
                        }
                    // The colsewindow value is the one that closes the form, so the page must send
                    // exactly this text to close it.
                    case "colsewindow":
                        {
                            if ((parentForm) != null)
                            {
                                ((Control)(parentForm)).Invoke(new Action(() =>
                                {
                                    ((Form)(parentForm)).Close();
                                }));
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the page is not told that the window action failed.
                ZenteTo.Common.Loger.ErrLog("SetWindow", ex.Message);
            }
        }
        /// <summary>
        /// 后台线程结束
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //如果存在返回值
            if ((e.Result) != null)
            {
                // The reply is converted to a JObject and delivered in one of two shapes. With a
                // funcname member it goes to ExecuteScriptFunction. Otherwise, with a method
                // member, it is raised as a vuehub event, with method and data quoted as
                // single-quoted JavaScript strings. A reply with neither member is dropped.
                JObject result = ((JObject)JObject.FromObject(e.Result));
                // Despite the variable's name, this is true when the funcname property exists.
                bool funcNameIsNull = ((result.Property("funcname")) != null);
                if (funcNameIsNull)
                {
                    // funcname and json are placed inside single-quoted JavaScript literals.
                    // Single quotes in json become &#39; so they cannot end the literal; for
                    // example, it's becomes it&#39;s. In the vuehub branch, single quotes in data
                    // become the typographic ’ before JsonConvert.ToString quotes the value.
                    string js = "ExecuteScriptFunction(\'" + result["funcname"] + "\',\'" + result["json"].ToString().Replace("\'", "&#39;") + "\')";
                    ((HtmlUIForm)parentForm).ExecuteJavascript(js);
                }
                else if (result.Property("method") != null)
                {
                    ((HtmlUIForm)parentForm).ExecuteJavascript("vuehub.$emit(" + JsonConvert.ToString(result["method"].ToString(), '\'') + "," + JsonConvert.ToString(result["data"].ToString().Replace("'", "’"), '\'') + ");");
                }
            }
            // The queue is checked after every run, successful or not, so a waiting request starts
            // as soon as the previous one has finished.
            bool splitFunExit = ((taskworker.Count) > 0);
            //如果不为空则执行
            if (splitFunExit)
            {
                GetData();
            }
        }

        /// <summary>
        /// 打开开发者工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowDevTools(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Nothing happens when no main form is held.
            if ((parentForm) != null)
            {
                ((HtmlUIForm)parentForm).ShowDevTools();
            }
        }

        /// <summary>
        /// 下一个方法获取数据
        /// </summary>
        private void GetData()
        {
            // If the worker is still busy, the request stays queued and is picked up at the next
            // completion.
            bool Isbu = !bgw.IsBusy;
            if (!Isbu)
            {
                return;
            }
            // Requests leave the queue from the front, so they run in the order they were added;
            // the queue must not be empty here, which the completion handler checks before
            // calling.
            List<string> strarr = taskworker[0].args;
            taskworker.RemoveAt(0);//移除已经运行的异步
            bgw.RunWorkerAsync(strarr);
        }
        /// <summary>
        /// 调用接口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetData_New(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Any failure while reading the arguments or starting the worker is swallowed, so the
            // page gets neither an error nor a reply.
            try
            {
                List<String> strs = new List<String>();
                foreach (CfrV8Value value in e.Arguments)
                {
                    CfrV8Value val = value;
                    // Every argument is turned into text with ToString, so numbers and objects
                    // reach the commands as strings.
                    strs.Add(val.ToString());
                }
                // Only one request runs at a time: an idle worker starts at once, and a busy one
                // causes the request to be queued for bgw_RunWorkerCompleted to start later.
                if (!bgw.IsBusy)
                {
                    bgw.RunWorkerAsync(strs);
                }
                else
                {
                    TaskWorker task = new TaskWorker();
                    task.args = strs;
                    // The queue is static, so it is shared by every instance of this class, while
                    // each instance has its own worker.
                    taskworker.Add(task);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 打开链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenUrl(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                Uri uri;
                // Only absolute http or https addresses are handed to Process.Start; any other
                // scheme, a malformed address or a missing argument is ignored without any
                // message.
                if (Uri.TryCreate(e.Arguments[0].ToString(), UriKind.Absolute, out uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    System.Diagnostics.Process.Start(uri.AbsoluteUri);
                }
            }
            catch
            {
            }
        }
    }
}
