/*
 * Exposes a set of named functions to the page hosted in an HtmlUI/Chromium form and routes their
 * calls to native code. Most requests arrive through GetData, whose first argument names a
 * command. A single BackgroundWorker runs one command at a time, and calls made while it is busy
 * wait in a FIFO queue. When a command finishes, a result carrying a "method" property is pushed
 * back into the page as vuehub.$emit(method, data). The worker then starts the next queued
 * request. Window commands run on the worker thread and use Form.Invoke to change the form on its
 * UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using ZenteTo;
using ZenteTo.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;


namespace WeiboBridge
{ 

/// <summary>
/// Holds the page-facing functions; the form passed to the constructor is cast to HtmlUIForm for
/// script and DevTools calls and to Form for window state, so it must be both.
/// </summary>
class WeiboScriptBridge : JSObject
{ 
    /// <summary>
    /// The only worker, so at most one GetData command runs at any moment per instance.
    /// </summary>
    private BackgroundWorker worker;
    private ApiClient apiClient;
    private object mainForm;
    /// <summary>
    /// Static, so every instance of the bridge shares this one queue even though each has its own
    /// worker.
    /// </summary>
    static List<PendingRequest> pendingRequests = new List<PendingRequest>();
    private StatisticsService statisticsService;

    /// <summary>
    /// Registers the page-callable functions ShowDevTools, GetConfig, GetData, OpenUrl and
    /// IsShowDevTool and wires the worker's DoWork and RunWorkerCompleted handlers.
    /// </summary>
    internal WeiboScriptBridge(frmMain form)
    { 
        base.AddFunction("ShowDevTools").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnShowDevTools);
        base.AddFunction("GetConfig").Execute +=new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnGetConfig);
        worker = new BackgroundWorker();
        worker.WorkerSupportsCancellation = true;
        worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
        worker.RunWorkerCompleted +=new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
        base.AddFunction("GetData").Execute +=new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnGetData);
        base.AddFunction("OpenUrl").Execute +=new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnOpenUrl);
        apiClient = new ApiClient();
        mainForm = form;
        statisticsService = new StatisticsService(form);
        base.AddFunction("IsShowDevTool").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnIsShowDevTool);
    }

    /// <summary>
    /// Returns synchronously a JSON string such as {"permission": …, "isexpired": false}.
    /// </summary>
    private void OnGetConfig(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
    {
        JObject config = new JObject();
        config["permission"] = AppConfig.xRB5QravpY;
        // Becomes true only once the current local time is later than the DateTime returned here;
        // SendAppInfo reports the same value as "expirationdate".
        config["isexpired"] = DateTime.Now > AppConfig.uTJ5VwQFOU();
        args.SetReturnValue(Chromium.Remote.CfrV8Value.CreateString(config.ToString()));
    }

    /// <summary>
    /// The page gets true only while a debugger is attached to the process.
    /// </summary>
    private void OnIsShowDevTool(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
    {
        args.SetReturnValue(Chromium.Remote.CfrV8Value.CreateBool(System.Diagnostics.Debugger.IsAttached));
    }

    /// <summary>
    /// Runs off the UI thread, so anything that touches the form here must go through Invoke.
    /// </summary>
    private void Worker_DoWork(object sender, DoWorkEventArgs args)
    {
        try
        {
            // Element 0 is the command name and the rest are the page's arguments as strings; most
            // handlers receive the whole list, command included.
            List<string> parameters = (List<string>)args.Argument;
            string command = parameters[0];
            // A command with no matching case leaves Result null, so the completion handler emits
            // nothing and just moves on to the queue.
            switch (command)
            {
                case "GetFirstCustomersInfo":
                    args.Result = apiClient.l0lIWpIjf(parameters);
                    break;
                case "GetAutoMsgArticlesAndImages":
                    args.Result = apiClient.bXLyOLnhT(parameters);
                    break;
                case "GetAutoReplyList":
                    args.Result = apiClient.qPWB5FtYb(parameters);
                    break;
                case "WeiboAutoMsgFlagConfig":
                    args.Result = apiClient.kgfoxQYf3(parameters);
                    break;
                case "GetHistoryArgs":
                    args.Result = apiClient.uEYLxKLr8R(parameters);
                    break;
                case "SetSimpleName":
                    args.Result = apiClient.DvrUQhUKb(parameters);
                    break;
                case "SetCustomerInfo":
                    args.Result = apiClient.EDdu25XaY(parameters);
                    break;
                case "GetServiceDomin":
                    args.Result = apiClient.QPJLUpmWh();
                    break;
                case "GetAllCustomersInfo":
                    args.Result = apiClient.YW51YtfoP(parameters);
                    break;
                case "GetFriends":
                    args.Result = apiClient.Wt0LMm8qbI(parameters);
                    break;
                case "SendDeleteComment":
                    args.Result = apiClient.Wmatfthve(parameters);
                    break;
                case "GetOperators":
                    args.Result = apiClient.qHNLLhgQkw(parameters);
                    break;
                case "GetFensiTypeInfo":
                    args.Result = apiClient.AjrecGQC1(parameters);
                    break;
                case "GetChatKindInfo":
                    args.Result = apiClient.wYDpnh839(parameters);
                    break;
                case "SetAutoReplyList":
                    args.Result = apiClient.XAFdBGvmq(parameters);
                    break;
                case "GetStatisticsData":
                    args.Result = apiClient.jp2qyRQUn(parameters);
                    break;
                case "GetHistoryList":
                    args.Result = apiClient.xGNGj5niA(parameters);
                    break;
                case "PublishMenuList":
                    args.Result = apiClient.Yi6hEv3JF(parameters);
                    break;
                case "ExportExcelData":
                    args.Result = apiClient.JXoTRkJHC(parameters);
                    break;
                case "GetFensiTypeInfoFromServer":
                    args.Result = ZenteTo.CommonClass.GetFensiTypeInfoFromServer();
                    break;
                case "GetStatisticsStatusData":
                    args.Result = apiClient.gDJKVp8yI(parameters);
                    break;
                case "UpdateAppInfo":
                    // This case and SyncDataRightNow, UpdateOfflineFlag, SetWindow and WriteLog
                    // set no Result, so they send nothing back through the completion handler.
                    SendAppInfo(parameters);
                    break;
                case "BindWeibo":
                    args.Result = apiClient.eABn6NBj2(parameters);
                    break;
                case "LoadVoice":
                    args.Result = apiClient.SHS3kxRhY(parameters);
                    break;
                case "ArticlesManage":
                    args.Result = apiClient.sX6Da0wLy(parameters);
                    break;
                case "GetCustomerList":
                    args.Result = apiClient.OpnsxxaNr(parameters);
                    break;
                case "SyncDataRightNow":
                    statisticsService.l3NxEu888C();
                    break;
                case "WeiboDetailInfoConfig":
                    args.Result = apiClient.FDCzGdZSI(parameters);
                    break;
                case "UpdateOfflineFlag":
                    apiClient.d7Ti0vC0m(parameters);
                    break;
                case "GetQuickTalkData":
                    args.Result = apiClient.NidgvPn7U(parameters);
                    break;
                case "ExportExcelHistoryData":
                    args.Result = apiClient.PMrmPZOlJ(parameters);
                    break;
                case "GetWeiboList":
                    args.Result = apiClient.XegC0jkSW();
                    break;
                case "PlayVoice":
                    args.Result = apiClient.eYfJAYQF9(parameters);
                    break;
                case "GetMsgListMore":
                    args.Result = apiClient.NBK9270Ll(parameters);
                    break;
                case "GetProfileInfo":
                    args.Result = apiClient.yp62gtYM3(parameters);
                    break;
                case "SetStatisticsData":
                    args.Result = apiClient.uPijUIu3N(parameters);
                    break;
                case "SetReceiveKF":
                    args.Result = apiClient.UcSL5DIaOs(parameters);
                    break;
                case "SendMsg":
                    args.Result = apiClient.fJgObDWP4(parameters);
                    break;
                case "SetWindow":
                    HandleSetWindow(parameters);
                    break;
                case "WriteLog":
                    apiClient.kNnlUhcw0(parameters);
                    break;
                case "GetDailyData":
                    args.Result = apiClient.x1jQBA4em(parameters);
                    break;
                case "UnbindWeibo":
                    args.Result = apiClient.oZN7fvwNW(parameters);
                    break;
                case "ExportHtmlHistoryData":
                    args.Result = apiClient.Lw4LG3dXn6(parameters);
                    break;
                case "RecvMsgTypeConfig":
                    args.Result = apiClient.QedkF0Jmy(parameters);
                    break;
                case "GetServiceDominRefresh":
                    args.Result = apiClient.Tsr5uc3Y7();
                    break;
                case "GetMsgList":
                    args.Result = apiClient.rKKaSFKio(parameters);
                    break;
            }
        }
        catch (System.Exception ex)
        {
            // Any exception ends DoWork normally with Result still null, so the completion handler
            // skips the emit but still drains the queue.
            string message = ex.Message;
        }
    }

    /// <summary>
    /// Builds a JSON object with siteid, the expiration date formatted yyyy-MM-dd, and the
    /// assembly's product version, then emits it to the page as the UpdateAppInfo event.
    /// </summary>
    internal void SendAppInfo(List<string> parameters)
    {
        JObject m = new JObject();
        m["method"] = "UpdateAppInfo";
        JObject o = new JObject();
        o["siteid"] = AppConfig.PqS5jrvMZa;
        o["expirationdate"] = AppConfig.uTJ5VwQFOU().ToString("yyyy-MM-dd");
        o["version"] = Application.ProductVersion;
        m["data"] = o.ToString().Replace("\r\n", "");
        ((HtmlUIForm)mainForm).ExecuteJavascript("vuehub.$emit('UpdateAppInfo'," + o + ");");
    }

    /// <summary>
    /// parameters[1] must be JSON with a "type" of minwindow, maxwindow or closewindow; any other
    /// type does nothing.
    /// </summary>
    internal void HandleSetWindow(List<string> parameters)
    {
        try
        {
            // Bad JSON, a missing element or a missing "type" throws here and ends in the catch
            // below, which logs the message.
            var request = JObject.Parse(parameters[1]);
            switch (request["type"].ToString())
            {
                case "minwindow":
                {
                    // Invoke runs the window change on the form's UI thread and blocks the worker
                    // until it is done.
                    if (mainForm != null)
                    {
                        ((Form)mainForm).Invoke(new Action(MinimizeWindow));
                    }
                    break;
                }
                case "maxwindow":
                {
                    if (mainForm != null)
                    {
                        // Toggles the window: a maximized form is restored, and a form in any
                        // other state is maximized.
                        if (((Form)mainForm).WindowState == FormWindowState.Maximized)
                        {
                            ((Form)mainForm).Invoke(new Action(RestoreWindow));
                        }
                        else
                        {
                            ((Form)mainForm).Invoke(new Action(MaximizeWindow));
                        }
                    }
                    break;
                }
                case "closewindow":
                {
                    if (mainForm != null)
                    {
                        ((Form)mainForm).Invoke(new Action(CloseWindow));
                    }
                    break;
                }
            }
        }
        catch (Exception by)
        {
            Loger.ErrLog("SetWindow发生异常", by.Message);
        }
    }

    /// <summary>
    /// Runs after every command, whether it succeeded, failed or returned nothing.
    /// </summary>
    private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
    {
        bool hasResult = args.Result != null;
        if (hasResult)
        {
            // FromObject needs a Result that serializes to a JSON object; only objects with a
            // "method" property produce an event.
            JObject result = JObject.FromObject(args.Result);
            bool hasMethod = result.Property("method") != null;
            if (hasMethod)
            {
                // JsonConvert.ToString with a single-quote delimiter gives an escaped JavaScript
                // literal; a method GetMsgList becomes 'GetMsgList'.
                string method = JsonConvert.ToString(result["method"].ToString(), '\'');
                // Straight quotes in the data are swapped for ’ before quoting, so "it's" reaches
                // the page as 'it’s', and the emitted line is vuehub.$emit('GetMsgList','…').
                string data = JsonConvert.ToString(result["data"].ToString().Replace("'", "’"), '\'');
                ((HtmlUIForm)mainForm).ExecuteJavascript("vuehub.$emit(" + method + "," + data + ");");
            }
        }
        // Draining happens only from here, so queued requests keep flowing as long as each run
        // completes.
        bool hasPending = pendingRequests.Count > 0;
        if (hasPending)
        {
            ProcessNextPending();
        }
    }

    /// <summary>
    /// Opens the Chromium DevTools for the hosted page when the page asks for them.
    /// </summary>
    private void OnShowDevTools(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
    {
        var hasForm = mainForm != null;
        if (hasForm)
        {
            ((HtmlUIForm)mainForm).ShowDevTools();
        }
    }

    /// <summary>
    /// Takes the oldest queued request first; if the worker is still busy the item stays queued for
    /// a later completion.
    /// </summary>
    private void ProcessNextPending()
    {
        // By the time RunWorkerCompleted fires the worker already reports not busy, so a call from
        // there normally starts the next item.
        bool isIdle = !worker.IsBusy;
        if (isIdle)
        {
            List<string> parameters = pendingRequests[0].tUlL6dnYHG();
            pendingRequests.RemoveAt(0);
            worker.RunWorkerAsync(parameters);
        }
    }

    /// <summary>
    /// Returns nothing to the page; any result arrives later as an emitted event.
    /// </summary>
    private void OnGetData(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
    {
        try
        {
            List<string> parameters = new List<string>();
            Chromium.Remote.CfrV8Value[] values = args.Arguments;
            // Each V8 argument is converted with ToString, so numbers and objects reach the
            // commands as strings.
            for (var i = 0; i < values.Length; i++)
            {
                parameters.Add(values[i].ToString());
            }
            // An idle worker starts at once; otherwise the request waits in the shared queue in
            // call order.
            if (!worker.IsBusy)
            {
                worker.RunWorkerAsync(parameters);
            }
            else
            {
                PendingRequest request = new PendingRequest();
                request.BHwLj39tux(parameters);
                pendingRequests.Add(request);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Only an absolute http or https URL is passed to the shell; a relative path fails TryCreate,
    /// and a mailto: address parses but is skipped.
    /// </summary>
    private void OnOpenUrl(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
    {
        try
        {
            string url = args.Arguments[0].ToString();
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                // Process.Start hands the URL to the system's default handler, normally the
                // browser.
                Process.Start(url);
            }
        }
        catch
        {
        }
    }

    private void MinimizeWindow()
    {
        ((Form)mainForm).WindowState = FormWindowState.Minimized;
    }

    /// <summary>
    /// Restores the window to 80% of the primary screen's working area; a 1920×1040 working area
    /// gives 1536×832.
    /// </summary>
    private void RestoreWindow()
    {
        ((Form)mainForm).WindowState = FormWindowState.Normal;
        ((Form)mainForm).Width = int.Parse(Math.Round(Screen.PrimaryScreen.WorkingArea.Width * 0.8).ToString());
        ((Form)mainForm).Height = int.Parse(Math.Round(Screen.PrimaryScreen.WorkingArea.Height * 0.8).ToString());
    }

    private void MaximizeWindow()
    {
        ((Form)mainForm).WindowState = FormWindowState.Maximized;
    }

    /// <summary>
    /// Closing the form goes through the usual FormClosing/FormClosed path of the main window.
    /// </summary>
    private void CloseWindow()
    {
        ((Form)mainForm).Close();
    }
}

}
