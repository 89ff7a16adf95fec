// The part's HTTP helpers (named by their callers, defined in no file), over HttpWebRequest.
// PostMode: 0 form fields, 1 a JSON body, 2 multipart with files. With no post key GetUrl sends a GET.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace ZenteTo.Common
{
    public partial class HttpClass
    {
        public static class Post_Mode { public const int Form = 0, Json = 1, File = 2; }

        readonly List<KeyValuePair<string, byte[]>> keys = new List<KeyValuePair<string, byte[]>>();
        readonly List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();
        public int PostMode { get; set; }
        public bool KeepAlive { get; set; } = true;
        public bool AllowAutoRedirect { get; set; }
        /// <summary>Seconds.</summary>
        public int Timeout { get; set; } = 100;
        public WebHeaderCollection Headers { get; } = new WebHeaderCollection();
        public WebHeaderCollection ResponseHeaders { get; private set; } = new WebHeaderCollection();

        public void AddPostKey(string key, string value) => AddPostKey(key, Encoding.UTF8.GetBytes(value ?? ""));
        public void AddPostKey(string key, byte[] value) => keys.Add(new KeyValuePair<string, byte[]>(key, value));
        public bool AddPostFile(string key, string file) { if (!File.Exists(file)) return false; files.Add(new KeyValuePair<string, string>(key, file)); return true; }

        public StreamReader Post(string url) => GetUrlStream(url);
        public string GetUrl(string url) { using (var r = GetUrlStream(url)) return r.ReadToEnd(); }

        public StreamReader GetUrlStream(string url)
        {
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.KeepAlive = KeepAlive;
            req.AllowAutoRedirect = AllowAutoRedirect;
            req.Timeout = Timeout * 1000;
            req.Headers.Add(Headers);
            if (keys.Count > 0 || files.Count > 0)
            {
                req.Method = "POST";
                var body = new MemoryStream();
                if (PostMode == Post_Mode.File)
                {
                    string b = "----" + DateTime.Now.Ticks.ToString("x");
                    req.ContentType = "multipart/form-data; boundary=" + b;
                    foreach (var k in keys) Write(body, "--" + b + "\r\nContent-Disposition: form-data; name=\"" + k.Key + "\"\r\n\r\n", k.Value, "\r\n");
                    foreach (var f in files) Write(body, "--" + b + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"; filename=\"" + Path.GetFileName(f.Value) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n", File.ReadAllBytes(f.Value), "\r\n");
                    Write(body, "--" + b + "--\r\n", new byte[0], "");
                }
                else
                {
                    req.ContentType = PostMode == Post_Mode.Json ? "application/json" : "application/x-www-form-urlencoded";
                    for (int i = 0; i < keys.Count; i++) Write(body, (i > 0 ? "&" : "") + keys[i].Key + (keys[i].Key.Length > 0 ? "=" : ""), keys[i].Value, "");
                }
                byte[] data = body.ToArray();
                using (var s = req.GetRequestStream()) s.Write(data, 0, data.Length);
            }
            var resp = (HttpWebResponse)req.GetResponse();
            ResponseHeaders = resp.Headers;
            return new StreamReader(resp.GetResponseStream(), Encoding.UTF8);
        }

        static void Write(Stream s, string head, byte[] value, string tail)
        {
            byte[] h = Encoding.UTF8.GetBytes(head), t = Encoding.UTF8.GetBytes(tail);
            s.Write(h, 0, h.Length); s.Write(value, 0, value.Length); s.Write(t, 0, t.Length);
        }

        /// <summary>The response's bytes (gzip-inflated unless noZip).</summary>
        public MemoryStream ToMemoryStream(StreamReader reader, bool noZip)
        {
            var ms = new MemoryStream();
            Stream src = noZip ? reader.BaseStream : new System.IO.Compression.GZipStream(reader.BaseStream, System.IO.Compression.CompressionMode.Decompress);
            src.CopyTo(ms);
            ms.Position = 0;
            return ms;
        }
        public string jieya_Stream(StreamReader reader, bool noZip) => Encoding.UTF8.GetString(ToMemoryStream(reader, noZip).ToArray());

        public static string WebPost(string url, string data, CookieContainer cookies, int timeout, Encoding encoding)
        {
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = "application/json";
            req.CookieContainer = cookies;
            req.Timeout = timeout;
            byte[] b = (encoding ?? Encoding.UTF8).GetBytes(data ?? "");
            using (var s = req.GetRequestStream()) s.Write(b, 0, b.Length);
            using (var r = new StreamReader(req.GetResponse().GetResponseStream(), encoding ?? Encoding.UTF8)) return r.ReadToEnd();
        }
    }

    public class HttpHandler : HttpClass { }
}
