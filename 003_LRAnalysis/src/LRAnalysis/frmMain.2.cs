/*
 * Serves the form's start page from resources embedded in the executing assembly, and runs script
 * in that page. When the browser asks for a handler for a request whose URL equals the form's Url,
 * a resource handler is attached. Its header and read callbacks each call ReadResource, which
 * turns the URL into a manifest resource name and decodes that resource as UTF-8. LoadSomeData
 * gets a string from the page's getData() and passes it back to showData. InitializeHTMLUIObjects
 * calls init() in the frame named frameMain.
 */
using Net.HtmlUI;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace LRAnalysis
{
    public class frmMain : HtmlUIForm
    {
        /// <summary>
        /// Starts as null, and Dispose checks for null before releasing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Browser_ResourceHandlerCreatedHandler(object sender, Chromium.Event.CfxGetResourceHandlerEventArgs e)
        {
            // Only a request for exactly this URL gets a handler here, and no return value is set
            // for any other request.
            if (e.Request.Url == this.Url)
            {
                var handler = new Chromium.CfxResourceHandler();
                // The three callbacks share no state, so each one builds the page content again
                // from the URL.
                handler.ProcessRequest += Handler_ProcessRequest;
                handler.GetResponseHeaders += Handler_GetResponseHeadersEventArgs;
                handler.ReadResponse += Handler_ReadResponse;
                e.SetReturnValue(handler);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Handler_ProcessRequest(object sender, Chromium.Event.CfxProcessRequestEventArgs e)
        {
            // Signals at once that the response headers are ready, because the content comes from
            // memory and needs no wait; returning true marks the request as handled.
            e.Callback.Continue();
            e.SetReturnValue(true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Handler_GetResponseHeadersEventArgs(object sender, Chromium.Event.CfxGetResponseHeadersEventArgs e)
        {
            // The length is taken from the UTF-8 bytes of the same resource that the read callback
            // copies, so the reported size matches the bytes sent.
            e.ResponseLength = Encoding.UTF8.GetBytes(ReadResource(this.Url)).Length;
            e.Response.MimeType = "text/html";
            e.Response.Status = 200;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Handler_ReadResponse(object sender, Chromium.Event.CfxReadResponseEventArgs e)
        {
            byte[] var = Encoding.UTF8.GetBytes(ReadResource(this.Url));
            e.BytesRead = var.Length;
            // All of the page's bytes are copied into the native buffer in one call, with
            // BytesRead set to that count.
            System.Runtime.InteropServices.Marshal.Copy(var, 0, e.DataOut, var.Length);
            e.SetReturnValue(true);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ReadResource(string url)
        {
            string content = string.Empty;
            // The loop body runs only once, since every path ends in a break. Any miss leaves
            // content as the empty string.
            while (true)
            {
                // A URL outside this form's Url, or a null or empty one, is refused before any Uri
                // is built.
                if (string.IsNullOrEmpty(url) || !url.StartsWith(this.Url))
                {
                    Console.WriteLine(string.Format("Resource not found: {0}", url));
                    break;
                }
                Uri types = new Uri(url);
                var x = System.Reflection.Assembly.GetExecutingAssembly();
                // For example, with assembly name LRAnalysis, authority "res" and path
                // "/ui/index.html", path becomes "res/ui/index.html" and resourcePath becomes
                // "LRAnalysis.res.ui.index.html".
                string path = string.Format("{0}{1}", types.Authority, types.AbsolutePath);
                string resourcePath = string.Format("{0}.{1}", x.GetName().Name, path.Replace('/', '.'));
                // The match ignores case. SingleOrDefault throws if more than one resource name
                // matches.
                var resourceName = x.GetManifestResourceNames().SingleOrDefault(p => p.Equals(resourcePath, StringComparison.CurrentCultureIgnoreCase));
                if (!string.IsNullOrEmpty(resourceName) && x.GetManifestResourceInfo(resourceName) != null)
                {
                    using (BinaryReader reader = new BinaryReader(x.GetManifestResourceStream(resourceName)))
                    {
                        // The whole stream is read in a single call, sized by its Length.
                        byte[] buffer = reader.ReadBytes((int)reader.BaseStream.Length);
                        content = Encoding.UTF8.GetString(buffer);
                        reader.Close();
                    }
                    Console.WriteLine(string.Format("Resource loaded: {0}", url));
                    break;
                }
                Console.WriteLine(string.Format("Resource not found: {0}", url));

                break;
            }
            return content;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Chromium_FrameLoadEnd(object sender, Chromium.Event.CfxOnResourceLoadCompleteEventArgs e)
        {
            try
            {
                // Only HTML responses that reported a positive received length enter the block.
                // Any exception in here is swallowed, so a load-complete event never throws.
                if (e.ReceivedContentLength > 0 && e.Response.MimeType == "text/html")
                {
                    var url = e.Request.Url;
                    var Content = (int)e.ReceivedContentLength;
                }
            }
            catch (Exception) { }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void showScreenCountInSJ_Executed(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            MessageBox.Show("Screen count");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void LoadSomeData()
        {
            base.EvaluateJavascript("getData()", LoadSomeData_Completed);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadSomeData_Completed(Chromium.Remote.CfrV8Value value, Chromium.Remote.CfrV8Exception exception)
        {
            if (exception == null)
            {
                // A result that is not a string counts as no data, so showData is not called.
                string data = value.IsString ? value.StringValue : null;
                if (data != null)
                {
                    // The string goes into the script text between single quotes, as it was
                    // received.
                    ExecuteJavascript(string.Format("showData('{0}')", data));
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitializeHTMLUIObjects()
        {
            // If no frame is named frameMain, no script runs.
            if (Chromium.Browser.GetFrame("frameMain") != null)
            {
                Chromium.Browser.GetFrame("frameMain").ExecuteJavaScript("init()");
            }

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmCMEAnalysis_Load(object sender, EventArgs e)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The components are disposed only when disposing is true, meaning the call came from
            // Dispose rather than from a finalizer. The base class is disposed in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(875, 661);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CBOE LR Analysis!";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmCMEAnalysis_Load);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
