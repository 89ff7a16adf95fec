using System;
using System.Collections.Generic;
using System.ComponentModel;
using Chromium.Remote.Event;
using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using Chromium.Remote;
using Net.HtmlUI;
using System.Windows.Forms;

namespace LRAnalysis
{
    /// <summary>The window's start: its constructor, the page it loads, and the functions the page calls.</summary>
    public partial class frmPriteTra
    {
        private BackgroundWorker bgw_analysis;
        private string ws_websiteid;
        private bool m_bIsSyncLRData;
        private Net.HtmlUI.ChromiumCore.ChromiumBrowser Browser => Chromium;
        private List<DynamicCol> _sidkind = new List<DynamicCol>();

        public frmPriteTra() : base("http://app.example/html/report/index.html")
        {
            InitializeComponent();
            bgw_analysis = new BackgroundWorker { WorkerSupportsCancellation = true };
            LoadHandler.OnLoadEnd += LoadHandler_OnLoadEnd;
            RequestHandler.GetResourceHandler += RequestHandler_GetResourceHandler;
        }

        /// <summary>Binds the page's functions once the window loads (windowKey: title, site id and sign-in name).</summary>
        private void WindowLoad(string windowKey)
        {
            var handlers = new Dictionary<string, CfrV8HandlerExecuteEventHandler>
            {
                { "WriteJsError", WriteJsError },
                { "StartSeniorSearch", StartSeniorSearch },
                { "StartSynchronization", StartSynchronization },
                { "GetKeywordCustomerColumn", GetKeywordCustomerColumn },
                { "EditKeywordCustomerColumn", EditKeywordCustomerColumn },
                { "InitVersion", InitVersion },
                { "FileUpload", FileUpload },
                { "CheckDownExcelPurview", CheckDownExcelPurview },
                { "_SaveReportFile", _SaveReportFile },
                { "GetChatTalkType", GetChatTalkType },
                { "EditChatTalkType", EditChatTalkType },
                { "GetIntegrateCustomerColumn", GetIntegrateCustomerColumn },
                { "EditIntegrateCustomerColumn", EditIntegrateCustomerColumn },
                { "SaveEchartsImage", SaveEchartsImage },
                { "GetBaiduQualityShowColumn", GetBaiduQualityShowColumn },
                { "EditBaiduQualityShowColumn", EditBaiduQualityShowColumn },
                { "DTALToScriptFuncWithArray", DTALToScriptFuncWithArray },
                { "DTALToScriptFuncWithArray_GetTalking", DTALToScriptFuncWithArray_GetTalking },
                { "DTALToScriptFuncWithArray_SaveTalking", DTALToScriptFuncWithArray_SaveTalking },
                { "DTALToScriptFuncWithArray_SaveFilter", DTALToScriptFuncWithArray_SaveFilter },
                { "js_GetTalkType", js_GetTalkType },
                { "js_GetTalkTypeExcel", js_GetTalkTypeExcel },
                { "js_GetTalkTypeExcelList", js_GetTalkTypeExcelList },
                { "js_GetTalkTypeExcelSort", js_GetTalkTypeExcelSort },
                { "OnGetMessageTypes", OnGetMessageTypes },
                { "OnSaveMessageTypes", OnSaveMessageTypes },
                { "OnGetTalkTypes", OnGetTalkTypes },
                { "OnSaveTalkTypes", OnSaveTalkTypes },
                { "OnLoadReport", OnLoadReport },
                { "CfrV8Handler_CfrGetWebings", CfrV8Handler_CfrGetWebings },
                { "CfrV8Handler_CfrSetWebLinkWeb", CfrV8Handler_CfrSetWebLinkWeb },
                { "CfrV8Handler_CfrGetSelection", CfrV8Handler_CfrGetSelection },
                { "CfrV8Handler_CfrEnterKey", CfrV8Handler_CfrEnterKey },
                { "GetLastQueryParam", GetLastQueryParam },
                { "SaveQueryParam", SaveQueryParam },
                { "GetSearchOptions", GetSearchOptions },
                { "SaveSearchOptions", SaveSearchOptions },
                { "OpenBrowser", OpenBrowser },
                { "JSObject_Search", JSObject_Search },
                { "JSObject_SaveLog", JSObject_SaveLog },
                { "PrintFunction_Execute", PrintFunction_Execute },
                { "NewFunction", NewFunction },
                { "GetLRAnalysis", GetLRAnalysis },
                { "ChromiumWebBrowser_JSExtern_ReportResult_Query", ChromiumWebBrowser_JSExtern_ReportResult_Query },
                { "BindParameterData", BindParameterData },
                { "GetParameterData", GetParameterData },
                { "SaveParameterData", SaveParameterData },
                { "GetDownLoadExcelPurview", GetDownLoadExcelPurview },
                { "ExportExcel", ExportExcel },
                { "CancelBackGroundWorker", CancelBackGroundWorker },
                { "Js_CancelLoadData", Js_CancelLoadData },
                { "OnStopExecute", OnStopExecute },
                { "StopReport_Bind", StopReport_Bind },
                { "helper", helper },
            };
            foreach (var h in handlers)
                GlobalObject.AddFunction(h.Key).Execute += h.Value;
        }

        /// <summary>Tells the page the analysis worker's state ("bgw_analysis" ready, "bgw_analysis_busy").</summary>
        private void StartSenior(string state)
        {
            InvokeScriptAsync("StartSenior(\"" + state + "\");");
        }

        /// <summary>Stores the chosen visitor categories on the site server (key sidallo001, read back by GetSidKind).</summary>
        private void WorkTraining(string websiteid)
        {
            if (PublicClass.sn.Length > 0)
                PublicClass.SaveSettings(new Dictionary<string, string> { { "sidallo001", Properties.Settings.Default.sidkind } });
        }

        /// <summary>Calls a page callback with one JSON text argument.</summary>
        private void CallMethod(CfrV8Value callback, string json)
        {
            callback.ExecuteFunction(null, new[] { CfrV8Value.CreateString(json) });
        }

        /// <summary>Runs a script in the page of the given window, on its UI thread.</summary>
        private static void SyncExecuteJavaScript(HtmlUIForm form, string script)
        {
            if (form.InvokeRequired) form.Invoke(new Action(() => form.ExecuteJavascript(script)));
            else form.ExecuteJavascript(script);
        }

        private void InvokeScriptAsync(string script)
        {
            UIThread(() => ExecuteJavascript(script));
        }

        private void UIThread(Action action)
        {
            if (InvokeRequired) BeginInvoke(action);
            else action();
        }

        private void ShowCurrentVersion()
        {
            ExecuteJavascript("InitVersion(\"" + PublicClass.websiteid + "\",\"" + Application.ProductVersion + "\");");
        }
    }
}
