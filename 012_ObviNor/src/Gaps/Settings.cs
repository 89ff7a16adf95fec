// The obfuscator's small helper members of Settings (not in the repo), written from their callers in
// Settings.cs-.8: each does what its name and call sites say, on the browser stand-in and Json.NET.
using System;
using System.Collections.Generic;
using System.Web;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObviNor.Common;
using WebTransfer;

namespace ObviNor.BusinessLogic
{
    public partial class Settings
    {
        internal frmMain ParentForm { get; set; }

        private static void EnsureInitialized() => Bootstrap.Bootstrapper.LboFbCvzWmwnq();
        private static void InitializeObject(object instance) { }
        internal static string GetResourceString(int id) => ResourceLookup.StringTable.DPSMuvOn1G(id);
        private static object BindJsFunction(object jsObject, object name) => ((JSObject)jsObject).AddFunction((string)name);
        private static void SubscribeExecute(object function, object handler) => ((JSFunction)function).Execute += (CfrV8HandlerExecuteEventHandler)handler;
        private static object GetChromium(object form) => ((HtmlUIForm)form).Chromium;
        private static object GetBrowser(object chromium) => ((ChromiumBrowser)chromium).Browser;
        private static object GetBrowserFrame(object browser, object name) => ((CfxBrowser)browser).GetFrame((string)name);
        private static void RunScript(object frame, object script) => ((CfxFrame)frame).ExecuteJavaScript((string)script);
        private static object GetArguments(object args) => ((CfrV8HandlerExecuteEventArgs)args).Arguments;
        private static object GetStringValue(object value) => ((CfrV8Value)value).StringValue;
        private static void SetReturnValue(object args, object value) => ((CfrV8HandlerExecuteEventArgs)args).SetReturnValue((CfrV8Value)value);
        private static object Return(object text) => (CfrV8Value)(string)text;
        private static bool IsEmptyString(string s) => string.IsNullOrEmpty(s);
        private static bool AreEqual(string a, string b) => a == b;
        private static bool ParseBool(string s) => bool.Parse(s);
        private static object DecodeUrl(string s) => HttpUtility.UrlDecode(s);
        private static object ParseJObject(string s) => JObject.Parse(s);
        private static object ParseJArray(string s) => JArray.Parse(s);
        private static object GetValue(object json, object key) => ((JObject)json)[(string)key];
        private static object GetProperty(object json, object key) => ((JObject)json).Property((string)key);
        private static object GetTokenValue(object token, object key) => ((JToken)token)[(string)key];
        private static object GetItemAt(object array, int index) => ((JArray)array)[index];
        private static int GetCount(object array) => ((JArray)array).Count;
        private static int GetListCount(object list) => ((List<string>)list).Count;
        private static void AddProperty(object json, object name, object value) => ((JObject)json).Add((string)name, (JToken)value);
        private static object ToJToken(object value) => new JValue(value);
        private static object BoolToToken(bool value) => new JValue(value);
        private static string SerializeToJson(object value) => JsonConvert.SerializeObject(value);
        private static object GetExceptionMessage(object exception) => ((Exception)exception).Message;
        private static object ConcatStrings(object a, object b) => string.Concat(a, b);
        private static string ConcatThree(object a, object b, object c) => string.Concat(a, b, c);
        private static string JoinThreeStrings(object a, object b, object c) => string.Concat(a, b, c);
        private static void LogException(Exception ex) => MyDebug.debug(ex);
        private static void LogDebug(string text) => MyDebug.debug(text);
        private static object PostHttp(string url, string data) => HttpUtil.SendHttpPost(url, data);
        private static object PersistSettings(JObject settings) => SettingsManage.SaveSettings(settings);
        private static void SelectIndex(object client, int mode) => ((HttpTransferClient)client).SetPostMode(mode);
        private static void SetStoredValue(object client, string name, string value) => ((HttpTransferClient)client).AddParameter(name, value);
        private static bool TrySetValue(object client, string name, string path) => ((HttpTransferClient)client).UploadFile(name, path);
        private static object GetStoredValue(object client, string url) => ((HttpTransferClient)client).GetString(url);
        private static object SelectFileFromForm(object form, int type) => ((frmMain)form).SelectFile(type);
        private static string ReadLocalFileBase64(string path) => GetLocalFileBase64(path);
    }
}

namespace ObviNor.BusinessLogic
{
    public partial class Settings
    {
        /// <summary>The state InvokeOnMainThread hands to the background save (Settings.8 holds SendReport).</summary>
        private sealed partial class CallbackState
        {
            public Settings Owner;
            public object para;
        }

        /// <summary>Handlers the constructor registers whose bodies are not in the repo.</summary>
        private void SubmitFormRecords(object sender, CfrV8HandlerExecuteEventArgs e) => throw new NotSupportedException("Settings.SubmitFormRecords: not in the repo");
        private void QueueBackgroundTask(object sender, CfrV8HandlerExecuteEventArgs e) => throw new NotSupportedException("Settings.QueueBackgroundTask: not in the repo");
    }
}

namespace ObviNor.Common
{
    /// <summary>Writes the part's log lines (the debug log).</summary>
    public static class Logger
    {
        public static void LogWrite(object text) => MyDebug.debug(text);
    }

    /// <summary>Fetches data from the part's server: posts the JSON to the path on SystemPara.SWT_SERVER_HOST.</summary>
    public static class UploadManage
    {
        public static string GetUploadData(string path, string para) => HttpUtil.SendHttpPost(SystemPara.SWT_SERVER_HOST + path, para);
    }

}

namespace ObviNor
{
    /// <summary>Server addresses the settings sync posts to; the unit query's path is not in the repo, so the
    /// server host from the start arguments stands for it.</summary>
    public static class SystemInterface
    {
        public static string GetUnitById => Common.SystemPara.SWT_SERVER_HOST;
    }
}

namespace CefSharp
{
    /// <summary>The two CefSharp browser calls Settings.8 makes, on the browser stand-in (stubs/HtmlUI).</summary>
    internal static class WebBrowserExtensions
    {
        public static CfxBrowser GetBrowser(this ChromiumBrowser chromium) => chromium.Browser;
        public static void ExecuteJavaScriptAsync(this CfxFrame frame, string script) => frame.ExecuteJavaScript(script);
    }
}

namespace ObviNor.BusinessLogic
{
    public partial class Settings
    {
        /// <summary>The stored form-template method list, as the JSON array text it is kept in.</summary>
        internal string InitializeMethodOfTemp(string stored) => stored;
    }
}

namespace ObviNor.Common
{
    /// <summary>Script and JSON text helpers of the settings save (Settings.8).</summary>
    public static class SafeHelper
    {
        /// <summary>Escapes the text for use inside a JSON/JavaScript string literal.</summary>
        public static string JsonStringFormat(string text) => HttpUtility.JavaScriptStringEncode(text);

        /// <summary>The script handing a result code and its data back to the page.</summary>
        public static string BindReturnInfo(string code, object info, string callback) =>
            "BindReturnInfo(" + JsonConvert.SerializeObject(new JObject { ["code"] = code, ["data"] = JToken.FromObject(info), ["callback"] = callback }) + ")";
    }

    /// <summary>Logging and messages of the settings save (Settings.8).</summary>
    public static class Tools
    {
        public static void WriteOperateLog(int type, int content, string id, string info) => ObviNor.BusinessLogic.Settings.AddPubOperationLog(type, content, id, info);
        public static void DealException(Exception ex) => MyDebug.debug(ex);
        /// <summary>Localized message table (not in the repo): returns a marker made from the key.</summary>
        public static string GetMessage(string key) => "[msg:" + key + "]";
    }
}
