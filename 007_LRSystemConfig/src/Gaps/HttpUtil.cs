// Plain HTTP helper, absent from the part (written from its callers): POST/GET text, UTF-8; the flag says
// whether the system's default proxy is used.
using System.IO;
using System.Net;
using System.Text;

namespace LRSystemConfig
{
    public class HttpUtil
    {
        public static string SendHttpPost(string url, string data, bool isUseGlobalDefaultWebProxy = false)
        {
            var req = Create(url, isUseGlobalDefaultWebProxy);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            byte[] body = Encoding.UTF8.GetBytes(data ?? "");
            using (var s = req.GetRequestStream()) s.Write(body, 0, body.Length);
            return Read(req);
        }

        public static string SendHttpGet(string url, bool isUseGlobalDefaultWebProxy) => Read(Create(url, isUseGlobalDefaultWebProxy));

        private static HttpWebRequest Create(string url, bool proxy)
        {
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Timeout = 30000;
            if (!proxy) req.Proxy = null;
            return req;
        }

        private static string Read(HttpWebRequest req)
        {
            using (var resp = req.GetResponse())
            using (var r = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                return r.ReadToEnd();
        }
    }
}
