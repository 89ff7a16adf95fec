// Helpers the library calls and does not hold, written from its callers. The program that hosts the
// library (not in the suite) sets SystemPara, PublicData and GlobalObject; defaults are empty, so a
// request without a configured server address fails fast and takes the "no answer" path.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace ZalneZo
{
    internal static class SystemPara
    {
        /// <summary>Robot (keyword) service base address.</summary>
        public static string WTBotUrl = "";
        /// <summary>Baidu customer service address and its login (uid, token).</summary>
        public static string BdToZoos_URL = "";
        public static BaiDuCustomer SetBaiDuCustomer { get; } = new BaiDuCustomer();
        public class BaiDuCustomer { public string UID { get; set; } = ""; public string Token { get; set; } = ""; }
        /// <summary>The signed-in user: token of the robot service and user id.</summary>
        public static LoginInfo LoginUser { get; } = new LoginInfo();
        public static LoginInfo GetUserInfo() => LoginUser;
        public class LoginInfo { public string Token { get; set; } = ""; public string UserID { get; set; } = ""; public string AuthInfo { get; set; } = ""; }
    }

    /// <summary>The account signed in to the host (id and name).</summary>
    internal static class WB
    {
        public static LoginInstance LoginInstancePublic { get; } = new LoginInstance();
        public class LoginInstance { public Account accountInfo { get; } = new Account(); }
        public class Account { public string AccountRefId { get; set; } = ""; public string AccountName { get; set; } = ""; }
    }

    /// <summary>Session values of the host: the keyword list's update stamp.</summary>
    internal static class SessionHelper
    {
        public static string KeywordUpdateTime = "";
        public static string GetKeywordUpdateTime() => KeywordUpdateTime;
    }

    /// <summary>STAND-IN for a hidden-string decoder (encoded literals): returns a marker made from its argument; decodes nothing.</summary>
    internal static class DecryptHelper
    {
        public static string AesDecrypt(string text) => "[aes:" + text + "]";
    }

    internal class PublicData
    {
        public static PublicData Instance { get; } = new PublicData();
        public InitInfo InitData { get; } = new InitInfo();
        public class InitInfo { public string Siteid { get; set; } = ""; public string Userid { get; set; } = ""; }
    }

    /// <summary>Login values of the host program.</summary>
    internal static class GlobalObject
    {
        public static string Password = "";
    }

    internal static class HttpUtil
    {
        /// <summary>POSTs JSON text; returns the answer, or "" on any failure. timeout is in seconds.</summary>
        public static string SendHttpPost(string url, string data, int timeout)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/json;charset=utf-8";
                request.Timeout = timeout * 1000;
                byte[] body = Encoding.UTF8.GetBytes(data ?? "");
                using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
                using (var reader = new StreamReader(request.GetResponse().GetResponseStream(), Encoding.UTF8)) return reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                MyDebug.debug("HttpUtil.SendHttpPost " + url, ex);
                return "";
            }
        }

        public static string SendHttpGet(string url)
        {
            try { using (var client = new WebClient { Encoding = Encoding.UTF8 }) return client.DownloadString(url); }
            catch (Exception ex) { MyDebug.debug("HttpUtil.SendHttpGet " + url, ex); return ""; }
        }

        /// <summary>The "code" of a JSON answer; -1 when the answer has none.</summary>
        public static int GetCodeFromJson(string json)
        {
            try { return (int)JObject.Parse(json)["code"]; }
            catch (Exception) { return -1; }
        }
    }

    /// <summary>Debug log: lines appended to DebugLog.txt beside the program.</summary>
    internal static class MyDebug
    {
        static readonly object fileLock = new object();
        public static void debug(string message)
        {
            try { lock (fileLock) File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DebugLog.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + message + Environment.NewLine); }
            catch (Exception) { }
        }
        public static void debug(Exception ex) => debug(ex?.ToString());
        public static void debug(string message, Exception ex) => debug(message + " " + ex);
    }

    /// <summary>The library's log names, all writing to the debug log.</summary>
    internal static class LogHelper
    {
        public static void WriteLog(object message) => MyDebug.debug(Convert.ToString(message));
        public static void LogError(object message) => MyDebug.debug(Convert.ToString(message));
        public static void LogServerError(object message) => MyDebug.debug(Convert.ToString(message));
        public static void CommPluginLog(object message) => MyDebug.debug(Convert.ToString(message));
        public static void LogOperation(OperationType type, OperationContent content, string message = "") => OperationLog.AddOperationLog(type, content, message);
    }

    internal static class ToolDebug { public static void SaveLogTxt(object message) => MyDebug.debug(Convert.ToString(message)); }

    internal static class COMHelper
    {
        public static void AddLog(object message) => MyDebug.debug(Convert.ToString(message));
        public static void AddOperationLog(OperationType type, OperationContent content, string message) => OperationLog.AddOperationLog(type, content, message);
    }

    internal static class OperationMessage
    {
        public static void operationRecord(OperationType type, OperationContent content, string message) => OperationLog.AddOperationLog(type, content, message);
    }

    internal static class OperationLogHelper
    {
        public static void Save(OperationType type, OperationContent content, string message) => OperationLog.AddOperationLog(type, content, message);
    }

    /// <summary>Runs a script in the page of the browser given (nothing when there is none).</summary>
    internal static class PauseForm
    {
        public static void SendToHtml(object browser, string script) => (browser as Net.HtmlUI.ChromiumCore.ChromiumBrowser)?.ExecuteJavascript(script);
    }

    /// <summary>The user's operation log (what was added, changed or deleted, and where), kept in the debug log.</summary>
    internal static class OperationLog
    {
        public static void AddOperationLog(OperationType type, OperationContent content, string message) =>
            MyDebug.debug("operation " + type + " " + content + " " + message);
    }

    internal static class Messages
    {
        public static void WarnTip(string text) => MessageBox.Show(text, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }
}

namespace ZalneZo
{
    /// <summary>Values the host holds for the page: the pass the page must echo before a category change.</summary>
    internal static class AppConstants
    {
        public static string USER_AUTH_LOCAL = "";
    }

    internal static class CommonFromClass
    {
        public static Net.HtmlUI.ChromiumCore.ChromiumBrowser GetWebBrowser(object form) => ((Net.HtmlUI.HtmlUIForm)form).Chromium;
    }

    internal static class Validate { public static void WriteLog(object message) => MyDebug.debug(System.Convert.ToString(message)); }

    internal static class WriteLog { public static void write_log(string message) => MyDebug.debug(message); }

    internal static class LogUtil
    {
        public static void OperationLog(OperationType type, OperationContent content, string message) => ZalneZo.OperationLog.AddOperationLog(type, content, message);
    }

    internal static class InvokeUtil
    {
        public static void Invoke(System.Windows.Forms.Control control, System.Action action) => control.Invoke(action);
    }
}
