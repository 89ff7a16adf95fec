// HttpHandler is the part's own HTTP class, called across the part but absent from it (written from its callers):
// collects form fields/files, POSTs them url-encoded (PostMode 1) or multipart (2) or GETs when there are none;
// Error/ErrorMsg tell how the last request went; Headers are the last response's headers. Zip parts and replies
// use the suite's zlib streams (ZipClass).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace LRSystemConfig
{
    public class HttpHandler
    {
        public int PostMode = 1;
        public bool KeepAlive;
        /// <summary>Seconds.</summary>
        public int Timeout = 30;
        public bool Error;
        public string ErrorMsg = "";
        public WebHeaderCollection Headers = new WebHeaderCollection();
        public HttpWebResponse WebResponse;
        /// <summary>Fields added by name before a post (the same list as AddPostKey's).</summary>
        public System.Collections.Specialized.NameValueCollection PostInfo = new System.Collections.Specialized.NameValueCollection();
        public int ReTry;
        public bool Ajax, IsPost, IsWebLoads;
        private readonly WebHeaderCollection requestHeaders = new WebHeaderCollection();
        private readonly List<KeyValuePair<string, string>> keys = new List<KeyValuePair<string, string>>();
        private readonly List<Tuple<string, string, byte[]>> files = new List<Tuple<string, string, byte[]>>();

        public void AddPostKey(string key, string value) => keys.Add(new KeyValuePair<string, string>(key, value ?? ""));

        public bool AddPostFile(string key, string fileName)
        {
            if (!File.Exists(fileName)) { Error = true; ErrorMsg = "File not found: " + fileName; return false; }
            files.Add(Tuple.Create(key, System.IO.Path.GetFileName(fileName), File.ReadAllBytes(fileName)));
            return true;
        }

        /// <summary>Adds an already zipped stream as the file part key.</summary>
        public bool AddPostZipFile(string key, Stream stream)
        {
            byte[] data = stream is MemoryStream ms ? ms.ToArray() : new BinaryReader(stream).ReadBytes((int)(stream.Length - stream.Position));
            files.Add(Tuple.Create(key, key, data));
            return true;
        }

        public string GetUrl(string url)
        {
            StreamReader reader = GetUrlStream(url);
            if (reader == null) return "";
            using (reader) return reader.ReadToEnd();
        }

        public StreamReader GetUrlStream(string url)
        {
            Error = false; ErrorMsg = "";
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(url);
                req.Timeout = Timeout * 1000;
                req.KeepAlive = KeepAlive;
                req.Proxy = null;
                req.Headers.Add(requestHeaders);
                foreach (string k in PostInfo) AddPostKey(k, PostInfo[k]);
                PostInfo.Clear();
                if (keys.Count > 0 || files.Count > 0)
                {
                    req.Method = "POST";
                    byte[] body = PostMode == 2 || files.Count > 0 ? MultiPart(req) : UrlEncoded(req);
                    using (Stream s = req.GetRequestStream()) s.Write(body, 0, body.Length);
                    keys.Clear(); files.Clear();
                }
                HttpWebResponse resp;
                try { resp = (HttpWebResponse)req.GetResponse(); }
                catch (WebException ex) when (ex.Response is HttpWebResponse r) { resp = r; }
                WebResponse = resp;
                Headers = resp.Headers;
                if ((int)resp.StatusCode >= 400) { Error = true; ErrorMsg = resp.StatusDescription; }
                return new StreamReader(resp.GetResponseStream(), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                Error = true; ErrorMsg = ex.Message;
                return null;
            }
        }

        /// <summary>Reads the whole reply into memory, unzipping it unless noZip.</summary>
        public MemoryStream jieya_Stream(StreamReader reader, bool noZip)
        {
            var raw = new MemoryStream();
            reader.BaseStream.CopyTo(raw);
            raw.Position = 0;
            if (noZip) return raw;
            var ms = new MemoryStream();
            ZipClass.ExpandStream(raw, ms);
            ms.Position = 0;
            return ms;
        }

        // The same calls under the other names the part's files use.
        public bool IsError() => Error;
        public string GetErrorMessage() => ErrorMsg;
        public string ErrInfo() => ErrorMsg;
        public void SetTimeout(int seconds) => Timeout = seconds;
        public void SetTimeOut(int seconds) => Timeout = seconds;
        public void SetKeepAlive(bool keepAlive) => KeepAlive = keepAlive;
        public void SetMethod(int postMode) => PostMode = postMode;
        public int RequestType { get => PostMode; set => PostMode = value; }
        /// <summary>Replies are always read as they come; unzip with GetStream.</summary>
        public void SetCompress(bool compress) { }
        public void AddHeader(string key, string value) => requestHeaders[key] = value;
        public void AddHttpHeaderParam(string key, string value) => requestHeaders[key] = value;
        public void AddPara(string key, string value) => AddPostKey(key, value);
        public void SetItem(string key, object value) { if (value is Stream s) AddPostZipFile(key, s); else AddPostKey(key, value?.ToString()); }
        public bool AddFormData(string key, string fileName) => AddPostFile(key, fileName);
        public bool AddPostData(string key, Stream stream) => AddPostZipFile(key, stream);
        public bool AddHttpParamsTypeData(string key, Stream stream) => AddPostZipFile(key, stream);
        public WebHeaderCollection AccResult => Headers;
        public WebHeaderCollection ResponseHeaders => Headers;
        public string Html(string header) => Headers[header];
        public StreamReader Get(string url) => GetUrlStream(url);
        public StreamReader GetUrlStreamWithOutEncoding(string url) => GetUrlStream(url);
        public static string GetStrFromHeader(WebHeaderCollection headers, string name) => headers[name] ?? "";
        public StreamReader HttpGetSR(string url) => GetUrlStream(url);
        public StreamReader HttpPostNewInputStream(string url) => GetUrlStream(url);
        public string GetContent(string url) => GetUrl(url);
        public string GetUrlToHtml(string url) => GetUrl(url);
        public string HttpPost(string url) => GetUrl(url);
        public string Read(string url) => GetUrl(url);
        /// <summary>Setting the path sends the request; its reply headers are then read with Html.</summary>
        public string Path { get => path; set => GetUrlStream(path = value)?.Close(); }
        private string path;
        public MemoryStream UnZipData(StreamReader reader, bool noZip) => jieya_Stream(reader, noZip);
        public MemoryStream GetStream(StreamReader reader, bool noZip) => jieya_Stream(reader, noZip);
        public MemoryStream GetLrH(StreamReader reader, bool noZip) => jieya_Stream(reader, noZip);
        public static bool ZipData(Stream src, Stream dst) => ZipClass.CompressStream(src, dst);

        private byte[] UrlEncoded(HttpWebRequest req)
        {
            req.ContentType = "application/x-www-form-urlencoded";
            var sb = new StringBuilder();
            foreach (var kv in keys) sb.Append(sb.Length > 0 ? "&" : "").Append(HttpUtility.UrlEncode(kv.Key)).Append('=').Append(HttpUtility.UrlEncode(kv.Value));
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        private byte[] MultiPart(HttpWebRequest req)
        {
            string boundary = "----lr" + DateTime.Now.Ticks.ToString("x");
            req.ContentType = "multipart/form-data; boundary=" + boundary;
            var ms = new MemoryStream();
            void W(string s) { byte[] b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
            foreach (var kv in keys) W("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + kv.Key + "\"\r\n\r\n" + kv.Value + "\r\n");
            foreach (var f in files)
            {
                W("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Item1 + "\"; filename=\"" + f.Item2 + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                ms.Write(f.Item3, 0, f.Item3.Length);
                W("\r\n");
            }
            W("--" + boundary + "--\r\n");
            return ms.ToArray();
        }
    }
}
