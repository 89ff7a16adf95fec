using System;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;

namespace ObdaRa.Code
{
    /// <summary>
    /// The page object of the jobs: each job is registered under its name. Jobs taking the page's JSON get
    /// the first argument parsed; the reply jobs (greeting, return visits) get the main server's reply to
    /// the page's JSON. Results reach the page through the form's scripts.
    /// </summary>
    public partial class CefAsyncSetting : JSObject
    {
        private readonly frmMain m_ParentForm;
        const string BAD_EXECUTE_MESSAGE = "执行失败，请稍后再试";
        const string STR_RETURN_KEY_IsSuccess = "IsSuccess";
        const string STR_RETURN_KEY_Message = "Message";

        public CefAsyncSetting(frmMain parentForm)
        {
            m_ParentForm = parentForm;
            Register("IsAuthOK", e => IsAuthOK(MainServer.IsAuthOK(Text(e)).ToString()));
            Register("GetKFAccountList", e => GetKFAccountList());
            Register("AddKFAccount", e => AddKFAccount(Json(e)));
            Register("UpdateKFAccount", e => UpdateKFAccount(Json(e)));
            Register("DeleteKFAccount", e => DeleteKFAccount(Json(e)));
            Register("GetKFAccountUrl", e => GetKFAccountUrl(Json(e)));
            Register("CreateKFAccountUrl", e => CreateKFAccountUrl(Json(e)));
            Register("GetCustomerList", e => GetCustomerList(Json(e)));
            Register("GetHistoryList", e => GetHistoryList(Json(e)));
            Register("GetCustomerChatTab", e => GetCustomerChatTab(Json(e)));
            Register("UpdateCustomerInfo", e => UpdateCustomerInfo(Json(e)));
            Register("UpdateKaiChangBai", e => UpdateKaiChangBai(Reply(MainServer.UpdateKaiChangBai(Json(e)))));
            Register("HuiFang", e => HuiFang(Reply(MainServer.HuiFang(Json(e)))));
            Register("HuiFangRecord", e => HuiFangRecord(Reply(MainServer.HuiFangRecord(Json(e)), Json(e))));
            Register("HuiFangRecordSub", e => HuiFangRecordSub(Reply(MainServer.HuiFangRecordSub(Json(e)))));
            Register("HuiFangTerm", e => HuiFangTerm(Reply(MainServer.HuiFangTerm(Json(e)))));
            Register("HuiFangBatch", e => HuiFangBatch(Reply(MainServer.HuiFangBatch(Json(e)))));
            AddFunction("AddTwoDays").Execute += AddTwoDaysHandler;
            AddFunction("GetAppList").Execute += GetAppList_Execute;
            AddFunction("LoginAuth").Execute += LoginAuth;
            AddFunction("ShowKaiChangBai").Execute += ShowKaiChangBai;
            AddFunction("GetOrPostDemo").Execute += GetOrPostDemo;
            AddFunction("DeleteApp").Execute += DeleteApp;
            AddFunction("AddNewApp").Execute += AddNewApp;
            AddFunction("GetBaseInfo").Execute += GetBaseInfo;
            AddFunction("SetAuthInfo").Execute += SetAuthInfo;
            AddFunction("SetAppId").Execute += SetAppId;
            AddFunction("GetAuthState").Execute += GetAuthState;
            AddFunction("SetToken").Execute += SetToken;
            AddFunction("GetKfAccountList").Execute += GetKfAccountList;
            AddFunction("GetAddKfAccountUrl").Execute += GetAddKfAccountUrl;
            AddFunction("UpadteKfAccountSusCount").Execute += UpadteKfAccountSusCount;
            AddFunction("OpenKfLoginPage").Execute += OpenKfLoginPage;
            AddFunction("KfAccountSetTop").Execute += KfAccountSetTop;
            AddFunction("KfAccountRemove").Execute += KfAccountRemove;
            AddFunction("KfAccountBackup").Execute += KfAccountBackup;
            AddFunction("KfAccountshowHistory").Execute += KfAccountshowHistory;
            AddFunction("KfOpenHistoryPage").Execute += KfOpenHistoryPage;
        }

        void Register(string name, Action<CfrV8HandlerExecuteEventArgs> job) => AddFunction(name).Execute += (s, e) => job(e);
        static string Text(CfrV8HandlerExecuteEventArgs e) => e.Arguments.Length > 0 ? e.Arguments[0].StringValue ?? "" : "";
        static JObject Json(CfrV8HandlerExecuteEventArgs e) => LrExtend.ToJObject(Text(e), true);

        /// <summary>The server's reply as the object the reply jobs read, with the page's ccids kept.</summary>
        static JObject Reply(MainServerResultItem reply, JObject request = null)
        {
            JObject o = JObject.FromObject(reply);
            if (request?["ccids"] != null) o["ccids"] = request["ccids"];
            return o;
        }

        /// <summary>Hands a reply message to the page.</summary>
        void ExecuteScript(frmMain form, string message) => form.ExeJavaScript("jsobj.OnJsMessage(" + message + ");");

        /// <summary>Ends the job with a message for the user.</summary>
        void FailedRetInfo(string message) => LrException.ThrowException(message);
        void ThrowLrException(string message) => LrException.ThrowException(message);

        /// <summary>Opens a service account's login link in the browser.</summary>
        void RunKFAccount(string errCode, string url) => NetUtil.OpenBrowser(url);

        /// <summary>A customer's message text for the page; the rewrite by the user id is not in the repo, so the text stays.</summary>
        static string Analysis2PaoWantId(string usrId, string text) => text;
    }
}
