using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Web;

namespace LRAnalysis.Code
{
    /// <summary>HTTP client for the site server's set.aspx: posts form keys (PostMode 2 = url-encoded form), keeps the reply headers.</summary>
    public class wwHttp
    {
        readonly List<string> postKeys = new List<string>();
        public int PostMode { get; set; } = 1;
        public bool KeepAlive { get; set; }
        public bool Error { get; private set; }
        public string ErrorMsg { get; private set; } = "";
        public WebHeaderCollection Headers { get; private set; } = new WebHeaderCollection();

        public void AddPostKey(string key, string value) => postKeys.Add(HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(value));

        public string GetUrl(string url)
        {
            Stream stream = GetUrlStream(url);
            return stream == null ? "" : new StreamReader(stream, Encoding.UTF8).ReadToEnd();
        }

        public Stream GetUrlStream(string url)
        {
            Error = false;
            ErrorMsg = "";
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.KeepAlive = KeepAlive;
                if (postKeys.Count > 0)
                {
                    byte[] body = Encoding.UTF8.GetBytes(string.Join("&", postKeys));
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";
                    using (Stream rs = request.GetRequestStream()) rs.Write(body, 0, body.Length);
                }
                var response = (HttpWebResponse)request.GetResponse();
                Headers = response.Headers;
                var ms = new MemoryStream();
                using (Stream s = response.GetResponseStream()) s.CopyTo(ms);
                ms.Position = 0;
                return ms;
            }
            catch (Exception ex)
            {
                Error = true;
                ErrorMsg = ex.Message;
                return null;
            }
        }

        /// <summary>The reply body as a MemoryStream, gunzipped when compressed is true.</summary>
        public Stream jieya_Stream(Stream stream, bool compressed)
        {
            var ms = new MemoryStream();
            if (stream != null)
                (compressed ? new GZipStream(stream, CompressionMode.Decompress) : stream).CopyTo(ms);
            ms.Position = 0;
            return ms;
        }
    }
}
