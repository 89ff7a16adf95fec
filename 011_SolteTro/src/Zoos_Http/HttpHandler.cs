// The program's HTTP client (Zoos_Http.HttpHandler, with wwHttp as its other name), called from about 50 files but not
// in the first commit. Written from its callers: post keys, files and zipped streams are collected, GetUrl sends them
// (a GET when there are none) and returns the body, GetUrlStream returns the body's reader, the response and its headers
// stay readable, and Error/ErrorMsg tell of a failure instead of an exception.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Web;

namespace Zoos_Http
{
    public class HttpHandler
    {
        public enum PostModes { UrlEncoded = 1, MultiPart = 2 }

        public int PostMode = (int)PostModes.UrlEncoded;
        public bool KeepAlive;
        /// <summary>Seconds.</summary>
        public int Timeout = 30;
        public bool HandleCookies;
        public bool IsUseGlobalDefaultWebProxy;
        public bool Error;
        public string ErrorMsg = "";
        public int HttpStatusCodeNum;
        public string HttpStatusCodeInfo => HttpStatusCodeNum.ToString();
        // The same client under the member names other callers use.
        public bool IsFailed => Error;
        public bool HasError => Error;
        public string ErrorMessage => ErrorMsg;
        public WebHeaderCollection ResponseHeaders => Headers;
        public HttpParseMode ParseMode;
        public int NetType;
        public bool AllowRedirect = true;
        /// <summary>When set, AddPara adds the named file as a file part.</summary>
        public bool IsUpload;
        private readonly WebHeaderCollection requestHeaders = new WebHeaderCollection();
        public void AddHeader(string name, string value) => requestHeaders[name] = value;
        public void AddPara(string key, object value) { if (IsUpload) AddPostFile(key, (string)value); else AddPostKey(key, (string)value); }
        public string GetStr(string url) => GetUrl(url);
        public StreamReader GetResponseReader(string url) => GetUrlStream(url);
        public MemoryStream ReadToMemory(StreamReader reader, bool noZip) => jieya_Stream(reader, noZip);
        public int RequestType { get => PostMode; set => PostMode = value; }
        public StreamReader HttpReadFile(string url) => GetUrlStream(url);
        /// <summary>Posts the added parts; the reply is kept in ResponseXml and returned.</summary>
        public string HttpUploadFile(string url)
        {
            StreamReader reader = GetUrlStream(url);
            if (reader == null) return ResponseXml = "";
            using (reader) return ResponseXml = reader.ReadToEnd();
        }
        public bool HttpIsError() => Error;
        public string HttpErrorMessage() => ErrorMsg;
        public MemoryStream SaveBytetoXml(StreamReader reader, bool noZip) => jieya_Stream(reader, noZip);
        /// <summary>Adds the stream's bytes as a file part named key.</summary>
        public void AddFile(string key, Stream stream)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            postFiles.Add(Tuple.Create(key, key, ms.ToArray()));
        }
        // Under the names Dialog/SetContactFrm uses: its status and read-back values come in the reply's headers.
        public void TimeOut(int seconds) => Timeout = seconds;
        /// <summary>Replies are always read through a stream here; kept for the callers that ask for it.</summary>
        public void UseStreamResponse(bool on) { }
        public StreamReader GetStreamReader(string url) => GetUrlStream(url);
        public bool SendMPData(string key, string fileName) { PostMode = (int)PostModes.MultiPart; return AddPostFile(key, fileName); }
        public void SendPost(string key, string value) => AddPostKey(key, value);
        public string SendPost(string url) => GetUrl(url);
        public System.Collections.Specialized.NameValueCollection ResponseData => Headers;
        public MemoryStream GetStream(StreamReader reader, bool noZip) => jieya_Stream(reader, noZip);
        public HttpWebResponse WebResponse;
        public string ResponseXml = "";
        public WebHeaderCollection Headers => WebResponse?.Headers ?? new WebHeaderCollection();

        private readonly List<KeyValuePair<string, object>> postKeys = new List<KeyValuePair<string, object>>();
        private readonly List<Tuple<string, string, byte[]>> postFiles = new List<Tuple<string, string, byte[]>>();
        private CookieContainer cookies;

        public HttpHandler() { }
        public HttpHandler(int postMode, bool keepAlive) { PostMode = postMode; KeepAlive = keepAlive; }

        public void AddPostKey(string key, string value) => postKeys.Add(new KeyValuePair<string, object>(key, value ?? ""));
        public void AddPostKey(string key, byte[] value) => postKeys.Add(new KeyValuePair<string, object>(key, value));

        public bool AddPostFile(string key, string fileName)
        {
            if (!File.Exists(fileName)) { SetError("File not found: " + fileName); return false; }
            postFiles.Add(Tuple.Create(key, Path.GetFileName(fileName), File.ReadAllBytes(fileName)));
            return true;
        }

        /// <summary>Adds the stream, gzip-compressed, as a file part named key.</summary>
        public bool AddPostZipFile(string key, Stream stream)
        {
            var ms = new MemoryStream();
            if (stream.CanSeek) stream.Position = 0; // callers hand the stream over just written, at its end
            using (var gz = new GZipStream(ms, CompressionMode.Compress, true)) stream.CopyTo(gz);
            postFiles.Add(Tuple.Create(key, key, ms.ToArray()));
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
                req.AllowAutoRedirect = AllowRedirect;
                foreach (string h in requestHeaders.AllKeys)
                    if (h == "User-Agent") req.UserAgent = requestHeaders[h]; else req.Headers[h] = requestHeaders[h];
                if (!IsUseGlobalDefaultWebProxy) req.Proxy = null;
                if (HandleCookies) req.CookieContainer = cookies ?? (cookies = new CookieContainer());
                if (postKeys.Count > 0 || postFiles.Count > 0)
                {
                    req.Method = "POST";
                    byte[] body = PostMode == (int)PostModes.MultiPart || postFiles.Count > 0 ? MultiPart(req) : UrlEncoded(req);
                    using (Stream s = req.GetRequestStream()) s.Write(body, 0, body.Length);
                    postKeys.Clear(); postFiles.Clear();
                }
                try { WebResponse = (HttpWebResponse)req.GetResponse(); }
                catch (WebException ex) when (ex.Response is HttpWebResponse r) { WebResponse = r; }
                HttpStatusCodeNum = (int)WebResponse.StatusCode;
                if (HttpStatusCodeNum >= 400) SetError(WebResponse.StatusDescription);
                return new StreamReader(WebResponse.GetResponseStream(), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                SetError(ex.Message);
                return null;
            }
        }

        /// <summary>Copies the body into memory, gunzipping it unless noZip.</summary>
        public MemoryStream jieya_Stream(StreamReader reader, bool noZip)
        {
            var ms = new MemoryStream();
            if (noZip) reader.BaseStream.CopyTo(ms);
            else using (var gz = new GZipStream(reader.BaseStream, CompressionMode.Decompress)) gz.CopyTo(ms);
            ms.Position = 0;
            return ms;
        }

        /// <summary>Text of the first element of that name in the XML, or "".</summary>
        public static string ReadElementVal(string xml, string element)
        {
            try
            {
                var doc = new System.Xml.XmlDocument { XmlResolver = null };
                doc.LoadXml(xml);
                return doc.GetElementsByTagName(element) is System.Xml.XmlNodeList l && l.Count > 0 ? l[0].InnerText : "";
            }
            catch { return ""; }
        }

        private void SetError(string msg) { Error = true; ErrorMsg = msg; }

        private byte[] UrlEncoded(HttpWebRequest req)
        {
            req.ContentType = "application/x-www-form-urlencoded";
            var sb = new StringBuilder();
            foreach (var kv in postKeys)
                sb.Append(sb.Length > 0 ? "&" : "").Append(HttpUtility.UrlEncode(kv.Key)).Append('=')
                  .Append(kv.Value is byte[] b ? HttpUtility.UrlEncode(b) : HttpUtility.UrlEncode((string)kv.Value));
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        private byte[] MultiPart(HttpWebRequest req)
        {
            string boundary = "----" + Guid.NewGuid().ToString("N");
            req.ContentType = "multipart/form-data; boundary=" + boundary;
            var ms = new MemoryStream();
            Action<string> w = s => { byte[] b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); };
            foreach (var kv in postKeys)
            {
                w("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + kv.Key + "\"\r\n\r\n");
                if (kv.Value is byte[] b) ms.Write(b, 0, b.Length); else w((string)kv.Value);
                w("\r\n");
            }
            foreach (var f in postFiles)
            {
                w("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Item1 + "\"; filename=\"" + f.Item2 + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                ms.Write(f.Item3, 0, f.Item3.Length);
                w("\r\n");
            }
            w("--" + boundary + "--\r\n");
            return ms.ToArray();
        }
    }

    /// <summary>How a reply is read (kept for the callers that set it).</summary>
    public enum HttpParseMode { Normal, Ahead }

    public enum HttpMode { GET, POST }
    public enum UrlEncoding { UTF8 }

    /// <summary>The client's other name; its callers also read IsError, GetError() and GetStream(), and (Dialog/ChangeCname)
    /// fill Url, Data and files, send with SendWait/SendAndGet/getStreamContent and read the XML reply with Get(path).</summary>
    public class wwHttp : HttpHandler
    {
        public bool IsError => Error;
        public string GetError() => ErrorMsg;
        public HttpMode HttpMode = HttpMode.GET;
        public UrlEncoding UrlEncoding = UrlEncoding.UTF8;
        public System.Collections.Specialized.NameValueCollection Data = new System.Collections.Specialized.NameValueCollection();
        public string Url = "";

        public void AddPostFileBytes(string key, MemoryStream data) => AddFile(key, new MemoryStream(data.ToArray()));
        public StreamReader getStreamContent() => GetUrlStream(Target());
        public string SendAndGet() => ResponseXml = GetUrl(Target());
        /// <summary>Sends; true when the request failed (ErrorMsg tells why).</summary>
        public bool SendWait() { SendAndGet(); return Error; }
        public MemoryStream ReadStream(StreamReader reader, bool noZip) => jieya_Stream(reader, noZip);

        /// <summary>Text of the node at that path in the XML reply, or "".</summary>
        public string Get(string path)
        {
            try
            {
                var doc = new System.Xml.XmlDocument { XmlResolver = null };
                doc.LoadXml(ResponseXml);
                return doc.SelectSingleNode(path)?.InnerText ?? "";
            }
            catch { return ""; }
        }

        // Data goes in the body for POST, in the query for GET.
        private string Target()
        {
            if (HttpMode == HttpMode.POST)
            {
                foreach (string k in Data) AddPostKey(k, Data[k]);
                return Url;
            }
            if (Data.Count == 0) return Url;
            var q = HttpUtility.ParseQueryString("");
            q.Add(Data);
            return Url + (Url.Contains("?") ? "&" : "?") + q;
        }
    }
}
