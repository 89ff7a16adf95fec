/*
 * Handles events for a form that hosts a Chromium browser: it sets the window title on load,
 * reloads menu data when a page finishes loading, and answers calls made from page JavaScript.
 * Requests for "lang.js" are intercepted by a resource handler that chooses a script from the
 * PublicClass.lng setting and serves it from a resource embedded in the assembly. The header and
 * read callbacks each rebuild the same bytes. The search handlers split a pipe-separated string
 * into conditions and pass them to backgroundWorker, dropping a request while the worker is busy.
 * Exceptions are reported in message boxes.
 */
using Chromium;
using Chromium.Event;
using Chromium.Remote.Event;
using LRAnalysis.Code;
using Net.HtmlUI;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        void frmPriteTra_Load(object sender, EventArgs e)
        {
            try
            {
                // Joins the title, website id and login name with empty separators between them.
                this.Text = string.Concat(new string[] { PublicClass.title, "", PublicClass.websiteid, "", PublicClass.loginname });
                Disable();
            }
            catch (Exception ex)
            {
                MessageBox.Show("" + ex.ToString());
            }
        }

        void Browser_LoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            try
            {
                // Menu data for the current website is reloaded each time the browser reports a
                // load end, not only on the first load.
                LoadMenuDate(PublicClass.websiteid);
            }
            catch (Exception ex)
            {
                MessageBox.Show("" + ex.ToString());
            }
        }

        void ShowMessage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string msg = default(string);
            // Returns silently when there are no arguments or the first argument renders as an
            // empty string.
            if (e.Arguments == null) return;
            if (e.Arguments.Length == 0) return;
            if (string.IsNullOrEmpty(e.Arguments[0].ToString())) return;
            msg = e.Arguments[0].ToString();
            MessageBox.Show("" + msg);
        }

        void Browser_GetResourceHandler(object sender, CfxGetResourceHandlerEventArgs e)
        {
            CfxResourceHandler resourceHandler = default(CfxResourceHandler);
            try
            {
                // Only an exact URL match gets the custom handler; for any other URL no return
                // value is set, so the browser loads the resource normally.
                if (e.Request.Url == "lang.js")
                {
                    // The three callbacks form one response: ProcessRequest accepts the request,
                    // GetResponseHeaders reports status, type and length, and ReadResponse writes
                    // the bytes.
                    resourceHandler = new CfxResourceHandler();
                    resourceHandler.ProcessRequest += ReadCSSFile;
                    resourceHandler.GetResponseHeaders += GetCSSResponseHeaders;
                    resourceHandler.ReadResponse += ReadCSSResponse;
                    e.SetReturnValue(resourceHandler);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("" + ex.ToString());
            }
        }

        private void ReadCSSFile(object sender, CfxProcessRequestEventArgs e)
        {
            // The content can be built synchronously, so the request continues at once; returning
            // true marks it as handled.
            e.Callback.Continue();
            e.SetReturnValue(true);
        }

        /// <summary>
        /// Maps the language code to an address that is never fetched; ReadLanguageFile uses only
        /// its host and path to name an embedded resource. The codes EN, PT, IT, DE and TH each get
        /// their own file, and any other value, including null, falls back to the English one.
        /// </summary>
        private string GetLanguageFilePath()
        {
            string content = default(string);
            content = string.Empty;
            if (PublicClass.lng == "EN")
            {
                content = "http://lang.example/en.js";
            }
            else if (PublicClass.lng == "PT")
            {
                content = "http://lang.example/pt.js";
            }
            else if (PublicClass.lng == "IT")
            {
                content = "http://lang.example/it.js";
            }
            else if (PublicClass.lng == "DE")
            {
                content = "http://lang.example/de.js";
            }
            else if (PublicClass.lng == "TH")
            {
                content = "http://lang.example/th.js";
            }
            else
            {
                content = "http://lang.example/en.js";
            }
            var response = content;
            return response;
        }

        private void GetCSSResponseHeaders(object sender, CfxGetResponseHeadersEventArgs e)
        {
            e.Response.Status = (int)HttpStatusCode.OK;
            e.Response.MimeType = "text/javascript";
            // The length is the UTF-8 byte count, not the character count, so it matches what
            // ReadCSSResponse writes; for example, a Thai character counts as three bytes.
            e.ResponseLength = Encoding.UTF8.GetBytes(ReadLanguageFile(GetLanguageFilePath())).Length;
        }

        private void ReadCSSResponse(object sender, CfxReadResponseEventArgs e)
        {
            byte[] bytes = default(byte[]);
            bytes = Encoding.UTF8.GetBytes(ReadLanguageFile(GetLanguageFilePath()));
            // The whole script is written in one call, and BytesRead tells the browser how many
            // bytes were placed in DataOut.
            e.BytesRead = bytes.Length;
            Marshal.Copy(bytes, 0, e.DataOut, bytes.Length);
            e.SetReturnValue(true);
        }

        private string ReadLanguageFile(string path)
        {
            string content = default(string);
            Assembly assembly = default(Assembly);
            string relativePath = default(string);
            string resourcePath = default(string);
            string resource = default(string);
            Uri uri = default(Uri);
            content = string.Empty;
            if (string.IsNullOrEmpty(path) || !path.StartsWith("http://"))
            {
                Debug.Print(("Lang file not find:" + path));
                return content;
            }
            uri = new Uri(path);
            assembly = Assembly.GetExecutingAssembly();
            // For host "h" and path "/x/y.js", relativePath is "h/x/y.js" and resourcePath becomes
            // "<AssemblyName>.h.x.y.js". This follows the manifest naming scheme, where folder
            // separators become dots.
            relativePath = string.Format("{0}{1}", uri.Host, uri.AbsolutePath);
            resourcePath = string.Format("{0}.{1}", assembly.GetName().Name, relativePath.Replace('/', '.'));
            // Matches by suffix. SingleOrDefault returns null when no name matches and throws when
            // more than one does.
            resource = assembly.GetManifestResourceNames().SingleOrDefault(r => r.EndsWith(resourcePath));
            if (string.IsNullOrEmpty(resource) || assembly.GetManifestResourceInfo(resource) == null)
            {
                Debug.Print(("Lang file not find:" + path));
                return content;
            }
            using (var reader = new BinaryReader(assembly.GetManifestResourceStream(resource)))
            {
                var data = reader.ReadBytes((int)reader.BaseStream.Length);
                content = Encoding.UTF8.GetString(data);
                reader.Close();
            }
            Debug.Print(("Get lang file:" + path));
            return content;
        }

        /// <summary>
        /// A second argument, a comma-separated list of integers, is saved as the JSON column
        /// setting before the search starts.
        /// </summary>
        void SearchWithSetting(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string body = default(string);
            string[] conditions = default(string[]);
            bool hasSetting = default(bool);
            int[] columns = default(int[]);
            string[] items = default(string[]);
            string setting = default(string);
            bool isLong = default(bool);
            int i = 0;
            try
            {
                if (e.Arguments == null) return;
                if (e.Arguments.Length == 0) return;
                if (string.IsNullOrEmpty(e.Arguments[0].ToString())) return;
                body = e.Arguments[0].ToString();
                hasSetting = e.Arguments.Length > 1;
                if (hasSetting)
                {
                    columns = new int[5];
                    items = e.Arguments[1].ToString().Split(',');
                    // More than five items keeps only the first five; five or fewer keeps them
                    // all. For example, "1,2,3,4,5,6" gives [1,2,3,4,5] and "3,1" gives [3,1]. A
                    // non-numeric item makes int.Parse throw, and the exception is shown by the
                    // catch below.
                    isLong = items.Length > 5;
                    if (isLong)
                    {
                        for (i = 0; i < 5; ++i)
                        {
                            columns[i] = int.Parse(items[i]);
                        }
                    }
                    else
                    {
                        columns = new int[items.Length];
                        for (i = 0; i < items.Length; ++i)
                        {
                            columns[i] = int.Parse(items[i]);
                        }
                    }
                    // Stored as a JSON array such as "[3,1]", then saved before the menu data is
                    // reloaded.
                    setting = JsonConvert.SerializeObject(columns);
                    ReportSetting.Instance.Columns = setting;
                    ReportSetting.Instance.Save();
                    LoadMenuDate(PublicClass.websiteid);
                }
                // Runs on both paths, whether or not a setting was supplied.
                InitializeMenu();
                // "a|b" gives ["a","b"]; empty segments are kept, so "a||b" gives three
                // conditions.
                conditions = body.Split('|');
                // RunWorkerAsync throws if the worker is already running, so a busy worker causes
                // the request to be dropped rather than queued.
                if (backgroundWorker.IsBusy)
                {
                    ExecuteJavascript("");
                    return;
                }
                // The conditions array becomes the argument received by the worker's DoWork
                // handler.
                backgroundWorker.RunWorkerAsync(conditions);
            }
            catch (Exception ex)
            {
                MessageBox.Show("" + ex.ToString());
            }
        }

        /// <summary>
        /// Same flow as SearchWithSetting without saving settings or touching the menu: the
        /// conditions are split on '|' and the search is dropped while the worker is busy.
        /// </summary>
        void Search(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string body = default(string);
            string[] conditions = default(string[]);
            bool isBusy = default(bool);
            try
            {
                if (e.Arguments == null) return;
                if (e.Arguments.Length == 0) return;
                if (string.IsNullOrEmpty(e.Arguments[0].ToString())) return;
                body = e.Arguments[0].ToString();
                conditions = body.Split('|');
                isBusy = backgroundWorker.IsBusy;
                if (isBusy)
                {
                    ExecuteJavascript("");
                    return;
                }
                backgroundWorker.RunWorkerAsync(conditions);
            }
            catch (Exception ex)
            {
                MessageBox.Show("" + ex.ToString());
            }
        }

    }
}
