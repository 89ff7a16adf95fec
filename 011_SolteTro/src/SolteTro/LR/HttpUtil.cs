// The plain HTTP helper the platform managers call (HttpUtil.SendHttpPost), which no file of this part holds; written
// from its callers: posts the text as UTF-8 (JSON or form data) and returns the answer's text; the first flag says
// whether the system's default proxy is used. A failed request throws, as the callers expect (they catch it).
using System.IO;
using System.Net;
using System.Text;

namespace SolteTro.LR
{
    public static partial class HttpUtil
    {
        public static string SendHttpPost(string url, string data, bool isUseGlobalDefaultWebProxy, bool isJson)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.Timeout = 30000;
            req.ContentType = isJson ? "application/json; charset=utf-8" : "application/x-www-form-urlencoded";
            if (!isUseGlobalDefaultWebProxy)
                req.Proxy = null;
            byte[] body = Encoding.UTF8.GetBytes(data ?? "");
            using (Stream s = req.GetRequestStream())
                s.Write(body, 0, body.Length);
            using (WebResponse resp = req.GetResponse())
            using (StreamReader r = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                return r.ReadToEnd();
        }
    }
}
