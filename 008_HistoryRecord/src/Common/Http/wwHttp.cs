using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace HistoryRecord.Common.Http
{
    /// <summary>
    /// Form-post HTTP helper the data layer uses: collect post keys (and a zip file), send, read the
    /// body, the response headers, and Error/ErrorMsg when the request fails.
    /// PostMode 1 posts url-encoded keys, 2 posts multipart/form-data.
    /// </summary>
    public class wwHttp
    {
        private readonly List<KeyValuePair<string, string>> postKeys = new List<KeyValuePair<string, string>>();
        private readonly List<KeyValuePair<string, MemoryStream>> postFiles = new List<KeyValuePair<string, MemoryStream>>();

        public int PostMode { get; set; } = 1;
        public bool KeepAlive { get; set; }
        public bool Error { get; private set; }
        public string ErrorMsg { get; private set; } = string.Empty;
        public WebHeaderCollection Headers { get; private set; } = new WebHeaderCollection();

        public void AddPostKey(string key, string value) => postKeys.Add(new KeyValuePair<string, string>(key, value ?? string.Empty));

        public void AddPostZipFile(string fileName, MemoryStream data) => postFiles.Add(new KeyValuePair<string, MemoryStream>(fileName, data));

        public string GetUrl(string url)
        {
            using (StreamReader reader = GetUrlStream(url))
            {
                return reader == null ? string.Empty : reader.ReadToEnd();
            }
        }

        public StreamReader GetUrlStream(string url)
        {
            Error = false;
            ErrorMsg = string.Empty;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.KeepAlive = KeepAlive;
                if (postKeys.Count > 0 || postFiles.Count > 0)
                {
                    request.Method = "POST";
                    byte[] body = PostMode == 2 ? MultipartBody(out string contentType) : UrlEncodedBody(out contentType);
                    request.ContentType = contentType;
                    request.ContentLength = body.Length;
                    using (Stream rs = request.GetRequestStream()) rs.Write(body, 0, body.Length);
                }
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Headers = response.Headers;
                return new StreamReader(response.GetResponseStream(), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                Error = true;
                ErrorMsg = ex.Message;
                return new StreamReader(new MemoryStream());
            }
        }

        /// <summary>
        /// Inflates a zlib-compressed response body into memory.
        /// </summary>
        public MemoryStream jieya_Stream(StreamReader reader, bool close)
        {
            MemoryStream ms = new MemoryStream();
            using (var inflater = new InflaterInputStream(reader.BaseStream) { IsStreamOwner = close })
            {
                inflater.CopyTo(ms);
            }
            ms.Position = 0;
            return ms;
        }

        private byte[] UrlEncodedBody(out string contentType)
        {
            contentType = "application/x-www-form-urlencoded";
            var sb = new StringBuilder();
            foreach (var kv in postKeys)
            {
                if (sb.Length > 0) sb.Append('&');
                sb.Append(HttpUtility.UrlEncode(kv.Key)).Append('=').Append(HttpUtility.UrlEncode(kv.Value));
            }
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        private byte[] MultipartBody(out string contentType)
        {
            string boundary = "----wwHttp" + DateTime.Now.Ticks.ToString("x");
            contentType = "multipart/form-data; boundary=" + boundary;
            var ms = new MemoryStream();
            void Write(string s) { byte[] b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
            foreach (var kv in postKeys)
            {
                Write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + kv.Key + "\"\r\n\r\n" + kv.Value + "\r\n");
            }
            foreach (var f in postFiles)
            {
                Write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + f.Key + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                byte[] data = f.Value.ToArray();
                ms.Write(data, 0, data.Length);
                Write("\r\n");
            }
            Write("--" + boundary + "--\r\n");
            return ms.ToArray();
        }
    }
}
