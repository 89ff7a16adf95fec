// The 9-argument HttpUtil.SendHttpPost the service-centre notice fetch (ServiceTalleRioanage) calls, which no file of
// this part holds; written from its callers: timeout in seconds, an optional content type (empty: JSON or form data as
// isJson says), the proxy flag, and three ref results: whether the server answered 2xx, the HTTP status code and the
// error text. It never throws; a failed request returns "" with the flag false.
// SwtNewArchivesManage (still out) calls the same method with out instead of ref; C# cannot hold both, so when it
// lands one of the two call forms must be changed.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace SolteTro.LR
{
    public static partial class HttpUtil
    {
        public static string SendHttpPost(string url, string data, int timeoutSeconds, string contentType,
            bool isUseGlobalDefaultWebProxy, bool isJson, ref bool isSuccess, ref string statusCode, ref string errorMsg)
        {
            isSuccess = false;
            statusCode = string.Empty;
            errorMsg = string.Empty;
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "POST";
                req.Timeout = timeoutSeconds > 0 ? timeoutSeconds * 1000 : 30000;
                req.ContentType = !string.IsNullOrEmpty(contentType) ? contentType
                    : isJson ? "application/json; charset=utf-8" : "application/x-www-form-urlencoded";
                if (!isUseGlobalDefaultWebProxy)
                    req.Proxy = null;
                byte[] body = Encoding.UTF8.GetBytes(data ?? "");
                using (Stream s = req.GetRequestStream())
                    s.Write(body, 0, body.Length);
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                using (StreamReader r = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                {
                    statusCode = ((int)resp.StatusCode).ToString();
                    string text = r.ReadToEnd();
                    isSuccess = (int)resp.StatusCode >= 200 && (int)resp.StatusCode < 300;
                    return text;
                }
            }
            catch (WebException ex)
            {
                if (ex.Response is HttpWebResponse bad)
                    statusCode = ((int)bad.StatusCode).ToString();
                errorMsg = ex.Message;
                return string.Empty;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return string.Empty;
            }
        }
    }
}
