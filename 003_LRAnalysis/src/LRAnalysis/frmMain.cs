using System;
using Net.HtmlUI;
using Chromium;
using Chromium.Event;
using System.Windows.Forms;
using System.IO;
using Chromium.Remote;
using Chromium.Remote.Event;
using System.Linq;
using System.Text;

namespace LRAnalysis
{
    /// <summary>
    /// A form which contains a browser to display HTML UI pages.
    /// </summary>
    public partial class frmMain : HtmlUIForm
    {
        #region Event Subscriptions...

        /// <summary>
        /// When the start page is requested, a custom resource handler is
        ///  installed to serve it from the application resources.
        /// </summary>
        void Chromium_GetResourceHandler(object sender, CfxGetResourceHandlerEventArgs e)
        {
            // Only this exact URL is intercepted; any other URL leaves the return value unset.
            if (e.Request.Url == "http://local/index.html")
            {
                var resourceHandler = new CfxResourceHandler();
                // All three events are attached before the handler is handed back, so each stage
                // of the request already has its callback.
                resourceHandler.ProcessRequest += new CfxProcessRequestEventHandler(resourceHandler_ProcessRequest);
                resourceHandler.GetResponseHeaders += new CfxGetResponseHeadersEventHandler(resourceHandler_GetResponseHeaders);
                resourceHandler.ReadResponse += new CfxReadResponseEventHandler(resourceHandler_ReadResponse);
                e.SetReturnValue(resourceHandler);
            }
        }
        void resourceHandler_ProcessRequest(object sender, CfxProcessRequestEventArgs e)
        {
            // Continuing at once is possible because the content is read synchronously from the
            // assembly.
            e.Callback.Continue();
            e.SetReturnValue(true);
        }
        void resourceHandler_GetResponseHeaders(object sender, CfxGetResponseHeadersEventArgs e)
        {
            e.Response.Status = (int)System.Net.HttpStatusCode.OK;
            // The length is the UTF-8 byte count of the html/index.html resource text, not of the
            // requested index.html. It must match the count ReadResponse writes, which re-encodes
            // the same text the same way.
            e.ResponseLength = Encoding.UTF8.GetBytes(Uri2Path("http://local/html/index.html")).Length;
            e.Response.MimeType = "text/html";
        }
        void resourceHandler_ReadResponse(object sender, CfxReadResponseEventArgs e)
        {
            // The whole encoded resource is copied into DataOut in a single call, and BytesRead
            // reports that same count.
            var b = Encoding.UTF8.GetBytes(Uri2Path("http://local/html/index.html"));
            e.BytesRead = b.Length;
            System.Runtime.InteropServices.Marshal.Copy(b, 0, e.DataOut, b.Length);
            e.SetReturnValue(true);
        }

        void Chromium_OnResourceLoadComplete(object sender, CfxOnResourceLoadCompleteEventArgs e)
        {
            try
            {
                // Only HTML responses with a positive length are considered, and any exception is
                // discarded.
                if (e.ReceivedContentLength > 0 && e.Response.MimeType == "text/html")
                {
                    string url = e.Request.Url;
                    int length = (int)e.ReceivedContentLength;
                }
            }
            catch (Exception)
            {
            }
        }

        void showMessage_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            MessageBox.Show("Message from the page.");
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Evaluates a script in the page and hands its result back to the page.
        /// </summary>
        internal void EvaluatePageScript()
        {
            // OnEvaluateResult receives either the script's value or the exception it raised.
            base.EvaluateJavascript("getResult();", new Action<CfrV8Value, CfrV8Exception>(OnEvaluateResult));
        }

        /// <summary>
        /// Runs a script in the named frame of the page, if that frame exists.
        /// </summary>
        internal void ExecuteFrameScript()
        {
            // A null frame skips the call, so pages without a "content" frame are left untouched.
            if (this.Chromium.Browser.GetFrame("content") != null)
                this.Chromium.Browser.GetFrame("content").ExecuteJavaScript("refresh();");
        }

        void OnEvaluateResult(CfrV8Value value, CfrV8Exception exception)
        {
            if (exception != null) return;
            // Non-string results are dropped, so showResult only ever receives a string, placed
            // inside single quotes.
            string text = value.IsString ? value.StringValue : null;
            if (text != null)
                ExecuteJavascript("showResult('" + text + "');");
        }


        /// <summary>
        /// Returns the text of the embedded resource that a 'http://local/' Uri points to.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        string Uri2Path(string uri)
        {
            string path;
            // Null, empty or non-local input returns an empty string after writing to the console.
            if (string.IsNullOrEmpty(uri) || !uri.StartsWith("http://local/"))
            {
                Console.WriteLine("Invalid parameter. Only 'file://' and 'local://' protocols are supported." + uri);
                path = string.Empty;
            }
            else
            {
                string Uri = uri;
                Uri url = new Uri(Uri);
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();

                string endsWith = url.Authority + url.AbsolutePath;
                string resourcePath = String.Format("{0}.{1}", assembly.GetName().Name, endsWith.Replace('/', '.'));
                // The comparison ignores case. No match gives null and the empty-string return
                // below, while more than one match makes SingleOrDefault throw.
                var resourceName = assembly.GetManifestResourceNames().SingleOrDefault(p => String.Equals(p, resourcePath, StringComparison.CurrentCultureIgnoreCase));
                if (String.IsNullOrEmpty(resourceName) || assembly.GetManifestResourceInfo(resourceName) == null)
                {
                    Console.WriteLine("Invalid parameter. Only 'file://' and 'local://' protocols are supported." + uri);
                    return string.Empty;
                }

                Stream resourceStream = assembly.GetManifestResourceStream(resourceName);
                using (var binaryReader = new BinaryReader(resourceStream))
                {
                    try
                    {
                        // The whole stream is read in one call, with its length cast to int, then
                        // decoded as UTF-8.
                        byte[] resourceBytes = binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);

                        path = System.Text.Encoding.UTF8.GetString(resourceBytes);
                    }
                    finally
                    {
                        binaryReader.Close();
                    }
                }
                Console.WriteLine("request for resource " + uri);
            }
            return path;
        }
        #endregion


    }
}
