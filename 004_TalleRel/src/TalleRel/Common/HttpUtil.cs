using System.IO;
using System.Net;
using System.Text;

namespace TalleRel.Common
{
    /// <summary>HTTP calls the Dal and task classes make (missing from the repo; written from its callers).</summary>
    public static class HttpUtil
    {
        /// <summary>POSTs the text as UTF-8 JSON and returns the response body.</summary>
        public static string SendHttpPost(string url, string data, int timeout = 30000)
        {
            using (var response = Post(url, data, timeout))
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }

        /// <summary>POSTs the text and returns the response body as a stream (an image).</summary>
        public static Stream PostMoths(string url, string data)
        {
            var copy = new MemoryStream();
            using (var response = Post(url, data, 30000))
                response.GetResponseStream().CopyTo(copy);
            copy.Position = 0;
            return copy;
        }

        public static void HttpDownloadFile(string url, string path)
        {
            using (var client = new WebClient())
                client.DownloadFile(url, path);
        }

        /// <summary>Downloads a file; 1 when done, 0 when it failed.</summary>
        public static int DownFriendFile(string url, string path)
        {
            try
            {
                HttpDownloadFile(url, path);
                return 1;
            }
            catch (WebException)
            {
                return 0;
            }
        }

        private static WebResponse Post(string url, string data, int timeout)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json;charset=utf-8";
            request.Timeout = timeout;
            byte[] body = Encoding.UTF8.GetBytes(data ?? "");
            using (var stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
            return request.GetResponse();
        }
    }
}
