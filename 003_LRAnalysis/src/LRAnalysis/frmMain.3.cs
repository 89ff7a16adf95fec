using Chromium.Remote;
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using Chromium;
using Chromium.Event;
using System.Web;
using Chromium.WebBrowser;
using System.IO;
using System.Linq;
using Net.HtmlUI;
using Chromium.Remote.Event;
using System.Runtime.InteropServices;
using System.Dynamic;
using Newtonsoft.Json;
using C1.C1Zip;
using System.Data.SQLite;
using Chromium.Wrapper;

namespace LRAnalysis
{
    public partial class frmMain : HtmlUIForm
    {
        /// <summary>
        /// Only this exact URL gets a handler; for any other request the return value is left unset
        /// and the browser handles it as usual.
        /// </summary>
        private void ChromiumWebBrowserChromium_GetResourceHandler(object sender, CfxGetResourceHandlerEventArgs e)
        {
            if (e.Request.Url == "thick://api/System.IO.FileNotFoundException")
            {
                var fileUploadHandler = new CfxResourceHandler();

                // The three events together form one response: the request is accepted, then
                // headers are sent, then the body is read.
                fileUploadHandler.ProcessRequest += FileUploadHandler_ProcessRequest;
                fileUploadHandler.GetResponseHeaders += FileUploadHandler_GetResponseHeaders;
                fileUploadHandler.ReadResponse += FileUploadHandler_ReadResponse;

                e.SetReturnValue(fileUploadHandler);
            }
        }

        private void FileUploadHandler_ProcessRequest(object sender, CfxProcessRequestEventArgs e)
        {
            // Continuing at once tells the browser the response is ready, so the header and read
            // callbacks follow straight away; returning true accepts the request.
            e.Callback.Continue();
            e.SetReturnValue(true);
        }

        private void FileUploadHandler_GetResponseHeaders(object sender, CfxGetResponseHeadersEventArgs e)
        {
            // The length is a UTF-8 byte count, not a character count, so it matches the byte
            // array that ReadResponse copies.
            e.ResponseLength = Encoding.UTF8.GetBytes(GetResource("thick://api/resource.js")).Length;
            e.Response.MimeType = "application/json";
            e.Response.Status = 200;
        }

        private void FileUploadHandler_ReadResponse(object sender, CfxReadResponseEventArgs e)
        {
            var bytes = Encoding.UTF8.GetBytes(GetResource("thick://api/resource.js"));
            e.BytesRead = bytes.Length;
            // The whole body is written into the browser's output buffer in a single read.
            Marshal.Copy(bytes, 0, e.DataOut, bytes.Length);
            e.SetReturnValue(true);
        }

        private string GetResource(string url)
        {
            var resourceContent = string.Empty;
            if (string.IsNullOrEmpty(url) || !url.StartsWith("thick://"))
            {
                Console.WriteLine("Cannot find the path for the resource '{0}'.", url);
                return resourceContent;
            }

            var uri = new Uri(url);
            var assembly = Assembly.GetExecutingAssembly();
            var relativePath = string.Format("{0}{1}", uri.Authority, uri.AbsolutePath);
            var resourcePath = string.Format("{0}.{1}", assembly.GetName().Name, relativePath.Replace('/', '.'));

            // The comparison ignores case, and SingleOrDefault yields null when nothing matches
            // but throws if two names match.
            var resourceName = assembly.GetManifestResourceNames()
                .SingleOrDefault(_ => _.Equals(resourcePath, StringComparison.CurrentCultureIgnoreCase));

            if (!string.IsNullOrEmpty(resourceName) && assembly.GetManifestResourceInfo(resourceName) != null)
            {
                var stream = assembly.GetManifestResourceStream(resourceName);
                using (var br = new BinaryReader(stream))
                {
                    // Reads the entire stream in one call, with its length cast to int.
                    var tmp = br.ReadBytes((int)br.BaseStream.Length);
                    resourceContent = Encoding.UTF8.GetString(tmp);
                    br.Close();
                }
                Console.WriteLine("Resource '{0}' loaded.", url);
            }
            else
            {
                Console.WriteLine("Cannot find the path for the resource '{0}'.", url);
            }

            return resourceContent;
        }

        private void ChromiumOnLoadHandler_OnResourceLoadComplete(object sender, CfxOnResourceLoadCompleteEventArgs e)
        {
            try
            {
                // Ignores responses that have no content or are not JSON.
                if (e.ReceivedContentLength <= 0)
                    return;

                string mime = e.Response.MimeType;
                if (mime != "application/json")
                    return;

                string url = e.Request.Url;
                int size = (int)e.ReceivedContentLength;
            }
            catch (Exception)
            {

            }
        }

        private void CefviewerV8FuncHandler_Execute(Object sender, CfrV8HandlerExecuteEventArgs e)
        {
            MessageBox.Show("Test Message");
        }

        internal void EvaluateScript()
        {
            // Qwerty is called only if the page defines it as a function; script errors and
            // non-string results end the callback without further action.
            EvaluateJavascript("if(typeof(Qwerty) == 'function'){ Qwerty('Hey'); }", (value, exception) =>
            {
                if (exception != null)
                    return;

                string returnValue = null;
                if (value.IsString)
                {
                    returnValue = value.StringValue;
                }

                if (returnValue == null)
                    return;

                ExecuteJavascript(string.Format("The function Qwerty returned: '{0}'", returnValue));
            });
        }

        internal void ShowDevToolsForm()
        {
            // Does nothing when there is no frame named "devtools".
            if (Chromium.Browser.GetFrame("devtools") == null)
                return;

            Chromium.Browser.GetFrame("devtools").ExecuteJavaScript("showDevTools();");
        }

        private void frmMain_Load(object sender, EventArgs e)
        {

        }
    }
}
