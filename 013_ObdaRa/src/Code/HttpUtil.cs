using System;
using System.Net;
using System.Text;

namespace ObdaRa.Code
{
    /// <summary>Plain HTTP POST; any failure gives "" (callers treat an empty reply as a network error).</summary>
    public static class HttpUtil
    {
        public static string SendHttpPost(string url, string data)
        {
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    return client.UploadString(url, "POST", data ?? "");
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "HttpUtil.SendHttpPost:" + url);
                return "";
            }
        }
    }
}
