// Written from the callers in BaiduXYL.2 and BaiduXYL.9: the request handler of the platform services,
// the Baidu customer login values and the small models the helpers fill.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Chromium.WebBrowser;
using Newtonsoft.Json.Linq;

namespace ZalneZo
{
    internal enum PostDataType { Form, Json }

    /// <summary>HTTP requests with extra headers; errors are kept in IsError/ErrorMsg instead of thrown.</summary>
    internal class HttpHandler
    {
        readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        public PostDataType PostType { get; set; }
        /// <summary>With a time limit (30 s) or without one.</summary>
        public bool HASTIMEOUT { get; set; }
        public bool IsError { get; private set; }
        public bool Error => IsError;
        public string ErrorMsg { get; private set; } = "";

        public void AddHeader(string name, string value) => headers.Add(new KeyValuePair<string, string>(name, value));
        public string HttpPost(string url) => Send(url, "POST");
        public string GetUrl(string url) => Send(url, "GET");

        string Send(string url, string method)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                request.Timeout = HASTIMEOUT ? 30000 : System.Threading.Timeout.Infinite;
                foreach (var h in headers) request.Headers[h.Key] = h.Value;
                if (method == "POST")
                {
                    request.ContentType = PostType == PostDataType.Json ? "application/json;charset=utf-8" : "application/x-www-form-urlencoded";
                    request.ContentLength = 0;
                }
                using (var reader = new StreamReader(request.GetResponse().GetResponseStream(), Encoding.UTF8)) return reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                IsError = true;
                ErrorMsg = ex.Message;
                return "";
            }
        }
    }

    /// <summary>The form that hosts a platform page: its browser.</summary>
    internal interface IPlatformForm { IWebBrowser WebBrowser { get; } }

    internal class ModParameter { public string[] keys; public string siteid; }
    internal class ModSetCompanyInfoType { public string key; public string value; }
    internal class ModSetCompanyInfoRquest { public string siteid; }

    internal static class CustomTimeUtility
    {
        /// <summary>Unix time in milliseconds of a local time.</summary>
        public static long TimeToTimestampBylang(DateTime time) => (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
    }

    internal static class BaseHelper
    {
        public static void OutPutLog(object message) => MyDebug.debug(Convert.ToString(message));
    }

    internal static class JsonHelper
    {
        /// <summary>A service answer as JSON object text (answers wrapped in quotes are unwrapped).</summary>
        public static string ParseFormatString(string text) => text.TrimStart().StartsWith("\"") ? JToken.Parse(text).ToString() : text;
    }

    /// <summary>Texts of the page in the user's language; the library's texts are Chinese, shown as they are.</summary>
    internal static class LanguageHelper
    {
        public static string GetText(string text) => text;
    }
}
