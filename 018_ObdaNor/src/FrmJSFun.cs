/*
 * Exposes a set of named functions to the page in the embedded Chromium view and carries each call
 * out on the host window or in the background. Window commands such as minimize, maximize and
 * close act on the main form at once. GetData calls are queued in a static list and run one at a
 * time on a BackgroundWorker. Each finished call is dequeued in the completion handler, which
 * passes any result back to the page through IframeCallBack and then starts the next queued call.
 * Chat export is handed to the shared processing-task queue rather than to this worker.
 */
using Chromium.Remote.Event;
using ObdaNor.Model;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObdaNor
{
    /// <summary>
    /// Bridge object whose registered functions the page calls by name; the host form supplies
    /// dialogs, window state and script execution.
    /// </summary>
    internal class FrmJSFun : JSObject
    {
        #region 变量

        /// <summary>
        /// Static, so every instance shares one queue; the head entry is the call currently running
        /// and is only removed once its completion handler runs.
        /// </summary>
        private static List<TaskWorker> taskWorkers = new List<TaskWorker>();               // 任务池
        /// <summary>
        /// The single worker that drains the queue; its IsBusy flag decides whether a new GetData
        /// call starts it or just waits in the queue.
        /// </summary>
        private BackgroundWorker bgw = new BackgroundWorker();                               //异步操作线程
        private frmMain parentForm;
        /// <summary>
        /// Performs the actual work for each GetData command; its methods return the values that
        /// become e.Result.
        /// </summary>
        private FrmJSAPI_Info _info = new FrmJSAPI_Info();

        #endregion 变量

        #region 初始化

        /// <summary>
        /// Each string passed to AddFunction is the exact name the page's script must call, so
        /// renaming one breaks the matching page call.
        /// </summary>
        internal FrmJSFun(frmMain parentForm)
        {
            this.parentForm = parentForm;
            this.AddFunction("ShowDevTools").Execute += ShowDevTools;           //【调试】
            this.AddFunction("minWindow").Execute += minWindow;                 //【最小化】
            this.AddFunction("closeWindow").Execute += closeWindow;             //【关闭】
            this.AddFunction("maxWindow").Execute += maxWindow;                 //【最大化/还原】
            this.AddFunction("OpenUrl").Execute += OpenUrl;                     //【外部打开浏览器】
            this.AddFunction("GetData").Execute += GetData;                     //【获取客户端数据】
            this.AddFunction("hostFrmMain").Execute += hostFrmMain;             //【首页】
            this.AddFunction("talkexcelall").Execute += Talkexcelall;           //【导出聊天记录】
            bgw.WorkerSupportsCancellation = true;      //标记实例支持异步取消
            bgw.DoWork += bgw_DoWork;                   //异步操作请求主体
            bgw.RunWorkerCompleted += bgw_RunWorkerCompleted;       //异步请求完成操作
        }

        #endregion 初始化

        #region 异步操作请求主体、完成操作

        /// <summary>
        /// 异步操作请求主体
        /// </summary>
        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            // With an empty queue the handler returns without a result, so no page callback is
            // made.
            if (taskWorkers.Count <= 0)
            {
                return;
            }
            // The head is read but not removed here; removal waits for the completion handler so
            // the entry stays put while it runs.
            TaskWorker task = taskWorkers[0];
            List<string> args = task.args;
            // The first argument selects the command and the whole list, name included, goes to
            // the handler. An unknown name leaves e.Result null, so the page gets no callback, but
            // the entry is still dequeued afterwards.
            switch (args[0])
            {
                case "GetHomeData"://【获取首页数据】
                    e.Result = this._info.GetHomeData(args);
                    break;

                case "GetMessage"://【获取消息】
                    e.Result = this._info.GetMessage(args);
                    break;

                case "SetMessage"://【设置消息】
                    e.Result = this._info.SetMessage(args);
                    break;

                case "GetAysData"://【批量获取小程序数据】
                    e.Result = this._info.GetAysData(args);
                    break;

                case "GetOfflineMsg"://【获取离线消息】
                    e.Result = this._info.GetOfflineMsg(args);
                    break;

                case "GetMessageRed"://【更新消息红点】
                    e.Result = this._info.GetMessageRed(args);
                    break;

                case "GetSystemParaMessageInfor"://【获取账号设置】
                    e.Result = this._info.GetSystemParaMessageInfor(args);
                    break;

                case "UpSystemParaMessageInfor"://【同步消息设置】
                    e.Result = this._info.UpSystemParaMessageInfor(args);
                    break;

                case "GetVisitorArchives"://【获取访客档案信息】
                    e.Result = this._info.GetVisitorArchives(args);
                    break;

                case "UpdateVisitorArchives"://【更新访客档案信息】
                    e.Result = this._info.UpdateVisitorArchives(args);
                    break;

                case "SetOpeningTelplay"://【设置回复发起人】
                    e.Result = this._info.SetOpeningTelplay(args);
                    break;

                case "SetOpeningRemarks"://【设置备注】
                    e.Result = this._info.SetOpeningRemarks(args);
                    break;

                case "SetOpeningAddinWechat"://【微信导入】
                    e.Result = this._info.SetOpeningAddinWechat(args);
                    break;

                case "SetOpeningCompanyProfile"://【设置公司简介】
                    e.Result = this._info.SetOpeningCompanyProfile(args);
                    break;

                case "GetAysDataHead"://【批量获取小程序数据头部】
                    e.Result = this._info.GetAysDataHead(args);
                    break;

                case "GetCompanyInfo"://【获取卡片公司介绍】
                    e.Result = this._info.GetCompanyInfo(args);
                    break;

                case "GetJurisdiction"://【获取权限】
                    // The only command whose handler takes no arguments.
                    e.Result = this._info.GetJurisdiction();
                    break;

                case "GetReportList"://【获取智能分析列表】
                    e.Result = this._info.GetReportList(args);
                    break;

                case "SetReportList"://【智能分析发送】
                    // The return value is not kept, so e.Result stays null and this command never
                    // triggers IframeCallBack.
                    this._info.SetReportList(args);
                    break;

                case "SetInformation"://【设置最新资讯】
                    e.Result = this._info.SetInformation(args);
                    break;

                case "SetCrad"://【设置卡片】
                    e.Result = this._info.SetCrad(args);
                    break;

                case "GetGuidAndQrImg"://【取登录图片】
                    e.Result = this._info.GetGuidAndQrImg(args);
                    break;

                case "GetCusAuth"://【获取登录状态】
                    e.Result = this._info.GetCusAuth(args);
                    break;

                case "GetHistoryData"://【获取历史记录】
                    e.Result = this._info.GetHistoryData(args);
                    break;

                case "SetFloatInfo"://【浮动信息设置】
                    e.Result = this._info.SetFloatInfo(args);
                    break;

                case "DownLoadVoiceSyn"://【下载语音流】
                    e.Result = this._info.DownLoadVoiceSyn(args);
                    break;

                case "editQrCodeInfo"://【编辑组单码】
                    e.Result = this._info.editQrCodeInfo(args);
                    break;

                case "deleteBindInfo"://【删除组单码】
                    e.Result = this._info.deleteBindInfo(args);
                    break;

                case "GetSiteMessage"://【获取会话源地址类型】
                    e.Result = this._info.GetSiteMessage(args);
                    break;

                case "SetCompanyBanner"://【小程序页面设置】
                    e.Result = this._info.SetCompanyBanner(args);
                    break;

                case "SetAppletTopInfo"://【小程序置顶信息设置】
                    e.Result = this._info.SetAppletTopInfo(args);
                    break;

                case "StartBacthReturnVisit"://【一键回访】
                    e.Result = this._info.StartBacthReturnVisit(args);
                    break;

                case "DownLoadSDK"://【下载sdk】
                    // Asks the main form for a directory. An empty answer skips the download and
                    // leaves no result, so the page hears nothing back.
                    string str = parentForm.SelectDirUrlMainData();
                    if (str.Length != 0)
                    {
                        e.Result = this._info.DownLoadSDK(str);
                    }
                    break;

                case "AddReturnVisitSyn"://【加入回访】
                    e.Result = this._info.AddReturnVisitSyn(args);
                    break;

                case "GetChatWithPagingSyn"://【获取聊天记录】
                    e.Result = this._info.GetChatWithPagingSyn(args);
                    break;

                case "GetQrImgData"://【获取小程序二维码】
                    e.Result = this._info.GetQrImgData(args);
                    break;

                case "SetInFoByCid"://【根据cid设置备注、终端、机型】
                    e.Result = this._info.SetInFoByCid(args);
                    break;

                case "GetInFoByCid"://【根据cid获取备注】
                    e.Result = this._info.GetInFoByCid(args);
                    break;

                case "SetImgURL"://【图片上传地址设置】
                    e.Result = this._info.SetImgURL(args);
                    break;

                case "downLoadImg"://【下载图片】
                    // The main form is passed along with the arguments, unlike the other commands.
                    e.Result = this._info.downLoadImg(args, this.parentForm);
                    break;

                case "InitQrCodeInfo"://【初始化二维码信息】
                    e.Result = this._info.InitQrCodeInfo(args);
                    break;

                case "GetCusInfor"://【获取访客信息】
                    e.Result = this._info.GetCusInfor(args);
                    break;

                case "GetReturnVisitFriendsInfor"://【获取回访好友信息】
                    e.Result = this._info.GetReturnVisitFriendsInfor(args);
                    break;

                case "QueryVisitFriendsInfor"://【获取回访好友信息】
                    e.Result = this._info.QueryVisitFriendsInfor(args);
                    break;
            }
        }

        /// <summary>
        /// 异步请求完成操作
        /// </summary>
        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // BackgroundWorker puts an exception from DoWork in e.Error; checking it first
                // avoids reading e.Result, which would rethrow that error. Failed or null-result
                // calls are dropped without a callback but still dequeued below.
                if (e.Error == null && e.Result != null)
                {
                    string value = e.Result.ToString();
                    //1、Web页面可以异步执行方法，这样就需要通过异步操作添加到进程中执行
                    //2、Web页面就需要兼容异步返回参数的调用方法；
                    this.parentForm.ExecuteJavascript("IframeCallBack(" + JObject.Parse(value).ToString(Formatting.None) + ")");
                }

                // The only place queued calls are removed, which keeps calls in first-in,
                // first-out order.
                taskWorkers.RemoveAt(0);
                bool isTaskWork = taskWorkers.Count > 0;
                if (isTaskWork)
                {
                    // Restarting from the completion handler chains the queue so calls run one
                    // after another; for example, three quick GetData calls run in the order they
                    // were added, each starting when the previous one finishes.
                    bgw.RunWorkerAsync();                   //执行异步操作请求
                }
            }
            catch (Exception eq)
            {
                MyDebug.debug("FrmJSFun-bgw_RunWorkerCompleted:" + eq.ToString());
            }
        }

        #endregion 异步操作请求主体、完成操作

        #region 调试查看

        /// <summary>
        /// 调试查看
        /// </summary>
        private void ShowDevTools(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Each window command does nothing if no form was supplied.
            if (parentForm != null)
            {
                parentForm.ShowDevTools();
            }
        }

        #endregion 调试查看

        #region 最小化

        /// <summary>
        /// 最小化
        /// </summary>
        private void minWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (parentForm != null)
            {
                parentForm.WindowState = FormWindowState.Minimized;
            }
        }

        #endregion 最小化

        #region 关闭

        /// <summary>
        /// 关闭
        /// </summary>
        private void closeWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (parentForm != null)
            {
                parentForm.Close();
            }
        }

        #endregion 关闭

        #region 最大化/还原

        /// <summary>
        /// 最大化/还原
        /// </summary>
        private void maxWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (parentForm != null)
            {
                // Toggles: a maximized window goes back to Normal, and a normal or minimized one
                // becomes Maximized.
                if (parentForm.WindowState == FormWindowState.Maximized)
                {
                    parentForm.WindowState = FormWindowState.Normal;
                }
                else
                {
                    parentForm.WindowState = FormWindowState.Maximized;
                }
            }
        }

        #endregion 最大化/还原

        #region 获取客户端数据

        /// <summary>
        /// 【获取客户端数据】命令key,JSON
        /// </summary>
        private void GetData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                TaskWorker task = new TaskWorker();
                List<string> args = new List<string>();
                // Every V8 argument is converted with ToString, so GetData("GetMessage", jsonText)
                // yields args ["GetMessage", jsonText] and handlers receive strings only.
                for (int y = 0; y < e.Arguments.Length; y++)
                {
                    args.Add(e.Arguments[y].ToString());
                }
                task.args = args;
                taskWorkers.Add(task);
                // If the worker is already running, the new entry just waits; the completion
                // handler will start it when its turn comes.
                if (!bgw.IsBusy)
                {
                    bgw.RunWorkerAsync();       //执行异步操作
                }
            }
            catch (Exception eq)
            {
                // Errors while queueing are only logged; the page receives no callback.
                MyDebug.debug("FrmJSFun-GetData:" + eq.ToString());
            }
        }

        #endregion 获取客户端数据

        #region 外部打开IE

        /// <summary>
        /// 外部打开IE
        /// </summary>
        private void OpenUrl(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string url = e.Arguments[0].ToString();
            Uri uri;
            // Only absolute URLs with the http or https scheme reach the shell. Relative text or
            // any other scheme is silently ignored.
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
        }

        #endregion 外部打开IE

        #region 首页

        /// <summary>
        /// 首页
        /// </summary>
        private void hostFrmMain(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Sends the site id and the authorization end time to the page's GetBottomInfoSyn at
            // once, without using the worker queue.
            JObject infor = new JObject();
            infor.Add("siteid", PeldaRio.SITEID);
            infor.Add("endtime", PeldaRio.AuthMaxTime);
            parentForm.ExecuteJavascript("GetBottomInfoSyn(" + infor.ToString() + ")");
        }

        #endregion 首页

        #region 导出excel

        /// <summary>
        /// 导出聊天记录
        /// </summary>
        private void Talkexcelall(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string text, SPMsg;
            JObject infor = new JObject();
            // When no arguments are given, the page still gets a GetBottomInfoSyn call, with an
            // empty object.
            if (e.Arguments != null && e.Arguments.Length > 0)
            {
                text = e.Arguments[0].ToString();
                try
                {
                    // The default file name ends in a fourteen-digit local timestamp in
                    // yyyyMMddHHmmss form, so repeated exports get distinct names.
                    SaveFileDialog SFD = new SaveFileDialog
                    {
                        Filter = "Excel（*.xls）|*.xls|Excel（*.xlsx）|*.xlsx",
                        FileName = "历史记录" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls"
                    };
                    SPMsg = "";
                    // If the dialog is cancelled, the path stays empty, but the export task is
                    // still queued with that empty filepath.
                    if (SFD.ShowDialog() == DialogResult.OK)
                    {
                        SPMsg = SFD.FileName;
                    }
                    infor.Add("jalist", text);
                    infor.Add("filepath", SPMsg);
                    // The export runs through the shared processing-task queue under the task name
                    // GetTalkexcelall. Its request is the JSON holding the passed chat list and
                    // the chosen path.
                    ModThreadBack mtb = new ModThreadBack();
                    mtb.TaskName = "GetTalkexcelall";
                    mtb.RequestPara = infor.ToString();
                    PublicData.Instance.InitData.ProcessingTasks.AddTask(mtb);
                }
                catch (Exception ex)
                {
                    MyDebug.debug("导出excel任务异常", ex);
                    // On failure the page receives whatever infor already holds, which may include
                    // jalist and filepath if they were added before the exception.
                    parentForm.ExecuteJavascript("GetBottomInfoSyn(" + infor.ToString() + ")");
                }
            }
            else
            {
                parentForm.ExecuteJavascript("GetBottomInfoSyn(" + infor.ToString() + ")");
            }
        }

        #endregion 导出excel
    }
}
