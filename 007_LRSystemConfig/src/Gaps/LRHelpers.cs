// Small helpers called across the part but absent from it (written from their callers): logging goes to the
// part's debug log (MyDeBug); text, time, hash and JSON helpers do what their names and callers say.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
    /// <summary>Reply codes the servers and the page exchange (as text, e.g. "ok").</summary>
    public enum EnumOresultCode { ok, fail, error, dataerror, serverprocessfail, empty }

    public class LogInfo { public static void RWInfo(string text) => MyDeBug.debug(text); }
    public class ConfigLog { public static void Log(string text) => MyDeBug.debug(text); }
    public class Plug { public static void CommandTypeValue(string text) => MyDeBug.debug(text); }
    public class LRConfigLog
    {
        public static readonly LRConfigLog Instance = new LRConfigLog();
        public void LRWriteLogToTemp(string text) => MyDeBug.debug(text);
    }

    public class LRString
    {
        /// <summary>Drops the characters that would break the JSON/SQL text the servers build (quotes, angle brackets).</summary>
        public static string EnFilterSpecialStr(string s) => new string((s ?? "").Where(c => "'\"<>".IndexOf(c) < 0).ToArray());
        public static bool Equal(string a, string b) => string.Equals(a, b);
    }

    public class LRStringHelper
    {
        public static DateTime GetDateTime(string s) => DateTime.TryParse(s, out DateTime d) ? d : DateTime.MinValue;
        /// <summary>Whether a is later than b.</summary>
        public static bool GetDateCompare(DateTime a, DateTime b) => a > b;
        /// <summary>A cache-busting query parameter.</summary>
        public static string GetTimeStamp() => "&t=" + DateTime.Now.Ticks;
    }

    public class LRSecure
    {
        public static string Md5(string s)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(s ?? "")).Select(b => b.ToString("x2")));
        }
    }

    public class JsonTool { public static string ToJson(object o) => JsonConvert.SerializeObject(o); }

    public class Function
    {
        public static object GetUnformattedJson(string json) => string.IsNullOrEmpty(json) ? null : JToken.Parse(json);
        /// <summary>The site's authorisation record for authID, fetched from the auth service.</summary>
        public static string GetAuthString(string authID) => HttpUtil.SendHttpPost(SystemPara.LRAuth_URL, "siteid=" + HttpUtility.UrlEncode(PeldaRio.SITEID) + "&authid=" + HttpUtility.UrlEncode(authID));
    }

    /// <summary>Field codec of the site-settings lines (oc/loadsitessettings.aspx): URL-encoded UTF-8 text.</summary>
    public class LRCConfigToolCom
    {
        public static readonly LRCConfigToolCom Instance = new LRCConfigToolCom();
        public string tfReadEncoding(string s) => HttpUtility.UrlEncode(s ?? "", Encoding.UTF8);
        public string tfReadDecoding(string s) => HttpUtility.UrlDecode(s ?? "", Encoding.UTF8);
        public string tfGenGetUTF8Str(string s) => Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(s ?? ""));
    }

    public class LRConfigPara
    {
        public static readonly LRConfigPara Instance = new LRConfigPara();
        public object LRGetGlobalPara(object value) => value;
    }

    public class LRConfigCom { public static string LRGenReqSrcType() => CommonClass.CdnQuery(); }

    public class LRAccess
    {
        public static string HttpPost(string url, string json, bool isUseGlobalDefaultWebProxy) => HttpUtil.SendHttpPost(url, json, isUseGlobalDefaultWebProxy);
    }
}
