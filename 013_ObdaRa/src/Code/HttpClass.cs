using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace ObdaRa.Code
{
    /// <summary>
    /// Form poster: values (GetSetVal/AddPostKey) and files (AddFile) collected, then sent with
    /// Post_String/GetUrl (multipart when a file is added or PostMode is not 0, else url-encoded; a GET
    /// when nothing was added). The reply text is returned, "" on failure; the collected fields are cleared.
    /// </summary>
    public class HttpClass
    {
        static HttpClass instance;
        public static HttpClass Instance() => instance ?? (instance = new HttpClass());

        readonly List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
        readonly List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();
        public int CharSet { get; set; }
        public int PostMode { get; set; }

        public void GetSetVal(string key, string value) => values.Add(new KeyValuePair<string, string>(key, value ?? ""));
        public void AddPostKey(string key, string value) => GetSetVal(key, value);
        public void AddFile(string key, string path) => files.Add(new KeyValuePair<string, string>(key, path));

        public object Post_String(string url) => GetUrl(url);

        public string GetUrl(string url)
        {
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
                {
                    HttpResponseMessage response;
                    if (values.Count == 0 && files.Count == 0) response = client.GetAsync(url).Result;
                    else if (files.Count == 0 && PostMode == 0) response = client.PostAsync(url, new FormUrlEncodedContent(values)).Result;
                    else
                    {
                        var content = new MultipartFormDataContent();
                        foreach (var v in values) content.Add(new StringContent(v.Value, Encoding.UTF8), v.Key);
                        foreach (var f in files) content.Add(new ByteArrayContent(File.ReadAllBytes(f.Value)), f.Key, Path.GetFileName(f.Value));
                        response = client.PostAsync(url, content).Result;
                    }
                    return response.Content.ReadAsStringAsync().Result;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "HttpClass:" + url);
                return "";
            }
            finally
            {
                values.Clear();
                files.Clear();
            }
        }
    }
}
