// Members the SettingsManage files call under names the part never defines (written from their callers):
// the JSON posts go through HttpUtil, the security/offline-domain data through XstManager (which holds them
// under its own names), logging to MyDeBug, messages to the main client through SendProcessMessage.
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
    public partial class SettingsManage
    {
        static string HttpHelper(string url, string data, bool isUseGlobalDefaultWebProxy) => HttpUtil.SendHttpPost(url, data, isUseGlobalDefaultWebProxy);
        static string PostData(string url, string data, bool isUseGlobalDefaultWebProxy) => HttpUtil.SendHttpPost(url, data, isUseGlobalDefaultWebProxy);
        static void WriteLog(string text) => MyDeBug.debug(text);
        static void error_log(string text) => MyDeBug.debug(text);
        static void SetHandlerTimeout(HttpHandler handler, int seconds) => handler.Timeout = seconds;
        static Version GetCurrentVersion() => typeof(SettingsManage).Assembly.GetName().Version;
        static object VersionToString(Version v) => v.ToString();
        static long DateTimeNowTimeStamp() => (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
        static long ChgDig(long value) => value;
        static string FinancingSecurityData_Get() => XstManager.BaiduXYLSecurityData_Get();
        static string GetBaiduXYLCommonConfigData(string paramData) => XstManager.Para_BaiduXYLCommonConfigData(paramData);
        static string GetOffLineDomainDZData(string paramData) => XstManager.Para_OffLineDomainDZData(paramData);
        static string AddOffLineDomainDZData(string paramData) => XstManager.Para_AddOffLineDomainDZData(paramData);
        static string ChangeOffLineDomainDZData(string paramData) => XstManager.Para_ChangeOffLineDomainDZData(paramData);
        static string DeleteOffLineDomainDZData(string paramData) => XstManager.Para_DeleteOffLineDomainDZData(paramData);

        /// <summary>The customer-note fields shown beside a phone number (table "note": text, isShow, Index). The part
        /// keeps no such list; the table comes back empty, so exports add no note columns.</summary>
        public DataSet GetPhoneField()
        {
            var ds = new DataSet();
            var t = ds.Tables.Add("note");
            t.Columns.Add("text"); t.Columns.Add("isShow", typeof(bool)); t.Columns.Add("Index", typeof(int));
            return ds;
        }
    }

    partial class Log { public static void log(string text) => MyDeBug.debug(text); }

    class LRProcessMessage { public static void Process_WriteLog(ProcessMessage pm) => SendProcessMessage.Send(pm); }
    class HttpTheadUtils { public static string HttpResponse(string url, string data, bool proxy) => HttpUtil.SendHttpPost(url, data, proxy); }
    class HttpGet { public static string httpClientPostUrl(string url, string data, bool proxy) => HttpUtil.SendHttpPost(url, data, proxy); }
    class LRHttpHelper { public string HttpPost(string url, string data, bool proxy) => HttpUtil.SendHttpPost(url, data, proxy); }

    class LrComm
    {
        public static string GetSHA1(string s)
        {
            using (var sha = SHA1.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(s ?? "")).Select(b => b.ToString("x2")));
        }
    }

    /// <summary>Stand-in: the keyword report ExportKeyword writes has no source in the part; none is found (null),
    /// which ExportKeyword reports as its error code.</summary>
    class FileHelper { public static object GetKeyWord(string strDate) => null; }

    static class LRExtensions
    {
        public static bool ToBool(this JToken t) => t != null && (t.Type == JTokenType.Boolean ? (bool)t : string.Equals(t.ToString(), "true", StringComparison.OrdinalIgnoreCase) || t.ToString() == "1");
        public static bool TrimBoolean(this JToken t) => ToBool(t);
        public static string TrimTrimEnter(this JToken t) => (t?.ToString() ?? "").Trim().Replace("\r", "").Replace("\n", "");
        public static bool DnIsBlank(this string s) => string.IsNullOrWhiteSpace(s);
        public static void ExceLogAppend(this string text) => MyDeBug.debug(text);
    }
}

namespace C1Zip.Compress
{
    /// <summary>POSTs json to url and returns the reply text (the part's callers' name for HttpUtil.SendHttpPost).</summary>
    static class SendMessage
    {
        public static string SendWebRequest(string url, string json, bool isUseGlobalDefaultWebProxy) => LRSystemConfig.HttpUtil.SendHttpPost(url, json, isUseGlobalDefaultWebProxy);
    }
}
