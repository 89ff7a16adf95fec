using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using ObdaRa.Code;

namespace ObdaRa
{
    public partial class frmMain : HtmlUIForm
    {
        /// <summary>The running window; page jobs reach the form through it.</summary>
        public static frmMain Instance { get; private set; }

        /// <summary>
        /// Builds the window and joins its handlers: the window functions on the page object DALDELIO, the
        /// jobs on the page object CefAsyncSetting, the context menu and resource events.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            Instance = this;
            var page = new JSObject();
            page.AddFunction("openFileForSelect").Execute += bb;
            page.AddFunction("DownloadFile").Execute += bc;
            page.AddFunction("CopyText").Execute += CopyText;
            page.AddFunction("OpenUrl").Execute += OpenUrl;
            page.AddFunction("GetAppList").Execute += GetAppList;
            page.AddFunction("GetOperators").Execute += GetOperators;
            page.AddFunction("GetAccounts").Execute += GetAccounts;
            page.AddFunction("GetIsAuth").Execute += GetIsAuth;
            page.AddFunction("GetIsAdmin").Execute += GetIsAdmin;
            page.AddFunction("GetNowTime").Execute += GetNowTime;
            GlobalObject.Add("DALDELIO", page);
            GlobalObject.Add("CefAsyncSetting", new CefAsyncSetting(this));
            ContextMenuHandler.OnBeforeContextMenu += ContextMenuHandler_OnBeforeContextMenu;
            ContextMenuHandler.OnContextMenuCommand += ContextMenuHandler_OnContextMenuCommand;
            RequestHandler.OnResourceLoadComplete += ba;
        }

        /// <summary>Names the page jobs use for this form's script calls.</summary>
        public frmMain appFrm => this;
        public void ExecScript(string script, string frameName) => ExecuteJavascript(script, frameName);
        public void ExeJavaScript(string script) => ExecuteJavascript(script);
        public void InvokeScriptAsync(string function, string[] args) =>
            ExecuteJavascript(function + "(" + string.Join(",", System.Array.ConvertAll(args, JsonConvert.ToString)) + ")");
        public void ExecuteJavaScriptAsync(string function, string data, string tag) =>
            ExecuteJavascript(function + "(" + data + "," + JsonConvert.ToString(tag) + ")");

        /// <summary>Shows the current app list / service-account list on the page.</summary>
        public void SetAppList() => ExecuteJavascript("SetAppList(" + AsApplication.Config.AppList.ToString(Formatting.None) + ")");
        public void SetKFAccountList() => ExecuteJavascript("SetKFAccountList(" + MainServer.GetKFAccountList() + ")");
    }
}
