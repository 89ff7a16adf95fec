using System;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Data;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using Chromium.Event;
using Newtonsoft.Json;
using LRAnalysis.Code;

namespace LRAnalysis
{
    public partial class frmPriteTra : Net.HtmlUI.HtmlUIForm
    {
        /// <summary>
        /// Load handler that sets the window caption; any exception is shown in an error box, so
        /// the form still opens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmTobaccoReport_Load(object sender, EventArgs e)
        {
            try
            {
                // The caption has the form "title - websiteid - loginname", with each part read
                // from PublicClass when the form loads.
                this.Text = string.Concat(new string[] { PublicClass.title, " - ", PublicClass.websiteid, " - ", PublicClass.loginname });
            }
            catch (Exception ex)
            {
                MessageBoxError("加载表单时出错！\r\n" + ex.ToString());
            }
        }

        /// <summary>
        /// Runs after the browser finishes loading a page, so the report is loaded only once the
        /// page exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Browser_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            try
            {
                PublicClass.LoadReport(PublicClass.websiteid);
            }
            catch (Exception ex)
            {
                MessageBoxError("Browser_OnLoadEnd事件处理发生错误！\r\n" + ex.ToString());
            }
        }
        /// <summary>
        /// Debug-style script callback: an absent, empty or blank first argument returns silently,
        /// and otherwise the action text is just shown in an error box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Browser_JSEvent(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string action = "";
            // ToString is called on the first argument before the cast, so a null element would
            // throw here; there is no try block in this method.
            if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                action = ((object[])e.Arguments)[0].ToString();
            }
            else
            {
                return;
            }

            MessageBoxError("action:" + action);
        }
        /// <summary>
        /// Script callback that takes an action string and an optional comma-separated list of
        /// integers, stores the list, refreshes the report and starts the background job.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Browser_JS_Post(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string action = "";

                if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    action = ((object[])e.Arguments)[0].ToString();
                }
                else
                {
                    return;
                }

                // A second argument means the page sent report parameters, such as "3,1,0".
                bool paramCountMoreThan2 = e.Arguments.Length > 1;
                if (paramCountMoreThan2)
                {
                    // At most the first five numbers are kept: "1,2,3,4,5,6,7" gives [1,2,3,4,5],
                    // while "3,1" gives a two-element array. A value that is not an integer makes
                    // int.Parse throw, and the catch block reports it.
                    int[] argInt = new int[5];
                    string[] arr = ((object[])e.Arguments)[1].ToString().Split(',');
                    bool arrCountMoreThan5 = arr.Length > 5;
                    if (arrCountMoreThan5)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            argInt[i] = int.Parse(arr[i]);
                        }
                    }
                    else
                    {
                        argInt = new int[arr.Length];
                        for (int i = 0; i < arr.Length; i++)
                        {
                            argInt[i] = int.Parse(arr[i]);
                        }
                    }
                    // The numbers are saved as JSON text, for example "[3,1]", in the user
                    // settings, so they outlast this session, and then the report is refreshed
                    // with them.
                    string labelParam = JsonConvert.SerializeObject(argInt);
                    Properties.Settings.Default.ReportParams = labelParam;
                    Properties.Settings.Default.Save();
                    PublicClass.RefreshReport(PublicClass.websiteid);
                }

                // The top iframe dialog opens before the busy check, so it opens even when the
                // action is then rejected.
                HtmlDialogTopIframeOpen();

                // The action is split on '|', so "export|2024" becomes ["export","2024"], and this
                // array is the worker's argument.
                string[] actArr = action.Split('|');
                // BackgroundWorker throws if RunWorkerAsync is called while it is busy, so a
                // second request only shows a wait message.
                if (backgroundWorker1.IsBusy)
                {
                    MessageBoxInfo("正在处理中，请稍候！");
                    return;
                }
                backgroundWorker1.RunWorkerAsync(actArr);
            }
            catch (Exception ex)
            {
                MessageBoxError("Browser_JS_Post事件处理发生错误！\r\n" + ex.ToString());
            }
        }

        /// <summary>
        /// Same as Browser_JS_Post without the parameter handling: it only splits the action and
        /// starts the worker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Browser_JS_Run(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string action = "";

                if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    action = ((object[])e.Arguments)[0].ToString();
                }
                else
                {
                    return;
                }

                string[] actArr = action.Split('|');
                if (backgroundWorker1.IsBusy)
                {
                    MessageBoxInfo("正在处理中，请稍候！");
                    return;
                }
                backgroundWorker1.RunWorkerAsync(actArr);
            }
            catch (Exception ex)
            {
                MessageBoxError("Browser_JS_Run事件处理发生错误！\r\n" + ex.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Browser_ResourceHandler(object sender, CfxGetResourceHandlerEventArgs e)
        {
            try
            {
                var url = e.Request.Url;
                if (url == "http://yxbb/")
                {
                    CfxResourceHandler resourceHandler = new CfxResourceHandler();
                    resourceHandler.GetResponseHeaders += new CfxGetResponseHeadersEventHandler(ResourceHandler_ResponseHeaders);
                    resourceHandler.ProcessRequest += new CfxProcessRequestEventHandler(ResourceHandler_ProcessRequest);
                    resourceHandler.ReadResponse += new CfxReadResponseEventHandler(RequestHandler_ReadResponse);
                    e.SetReturnValue(resourceHandler);
                }
            }
            catch (Exception ex)
            {
                MessageBoxError("Browser_ResourceHandler事件处理发生错误！\r\n" + ex.ToString());
            }
        }

        /// <summary>
        /// Continues the callback and returns true, so the request is accepted right away without
        /// any asynchronous work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResourceHandler_ProcessRequest(object sender, CfxProcessRequestEventArgs e)
        {
            // The callback is continued before the return value is set; both are needed for the
            // browser to proceed to headers and reading.
            e.Callback.Continue();
            // 处理请求成功
            e.SetReturnValue(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResourceHandler_ResponseHeaders(object sender, CfxGetResponseHeadersEventArgs e)
        {
            // 请求处理成功
            e.ResponseLength = Encoding.UTF8.GetBytes(GetEmbeddedResource(Index())).Length;
            // The page is reported as a successful HTML response; the length set just above is the
            // UTF-8 byte count of the same text that ReadResponse writes.
            e.Response.StatusCode = 200;
            e.Response.MimeType = "text/html";
        }

        /// <summary>
        /// Encodes the embedded page again and copies all of its bytes into the browser's output
        /// buffer in one call, reporting that count as read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestHandler_ReadResponse(object sender, CfxReadResponseEventArgs e)
        {
            byte[] finalBytes = null;
            finalBytes = Encoding.UTF8.GetBytes(GetEmbeddedResource(Index()));

            e.BytesRead = finalBytes.Length;
            Marshal.Copy(finalBytes, 0, e.DataOut, finalBytes.Length);
            e.SetReturnValue(true); //Success
        }
        /// <summary>
        /// Maps PublicClass.lng to a page path; "zh-cn" and any unlisted value both give
        /// "/html/report/index.html".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Index()
        {
            string _CurrentFilePath = string.Empty;
            if (PublicClass.lng == "zh-cn")
            {
                _CurrentFilePath = "/html/report/index.html";
            }
            else if (PublicClass.lng == "en-us")
            {
                _CurrentFilePath = "/html/report/index.en-us.html";
            }
            else if (PublicClass.lng == "vi-vn")
            {
                _CurrentFilePath = "/html/report/index.vi-vn.html";
            }
            else if (PublicClass.lng == "zh-tw")
            {
                _CurrentFilePath = "/html/report/index.zh-tw.html";
            }
            else if (PublicClass.lng == "ja-jp")
            {
                _CurrentFilePath = "/html/report/index.ja-jp.html";
            }
            else
            {
                _CurrentFilePath = "/html/report/index.html";
            }
            return _CurrentFilePath;
        }
        /// <summary>
        /// Turns a URL into a manifest resource name and returns the resource's text as UTF-8, or
        /// an empty string after logging when it cannot be found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetEmbeddedResource(string fileName)
        {
            string str = string.Empty;
            // Only input containing "://" is treated as a URL. Null, empty or plain-path input
            // returns the empty string without building a Uri.
            if (string.IsNullOrEmpty(fileName) || !fileName.Contains("://"))
            {
                WriteLog("Resource not found:" + fileName);
                return str;
            }
            Uri uri = new Uri(fileName);
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string filePath = string.Format("{0}{1}", uri.Host, uri.AbsolutePath);
            string resourcePath = string.Format("{0}.{1}", executingAssembly.GetName().Name, filePath.Replace('/', '.'));
            // The match uses Contains, not equality, and SingleOrDefault throws
            // InvalidOperationException if more than one resource name contains the path.
            string str4 = Enumerable.SingleOrDefault(executingAssembly.GetManifestResourceNames(), name => name.Contains(resourcePath));
            if (string.IsNullOrEmpty(str4) || executingAssembly.GetManifestResourceInfo(str4) == null)
            {
                WriteLog("Resource not found:" + fileName);
                return str;
            }
            using (BinaryReader reader = new BinaryReader(executingAssembly.GetManifestResourceStream(str4)))
            {
                // The whole stream is read in one call, with its length cast to int, and then
                // decoded as UTF-8.
                byte[] buffer = reader.ReadBytes((int)reader.BaseStream.Length);
                str = new UTF8Encoding().GetString(buffer);
                reader.Close();
            }
            WriteLog("Resource loaded:" + fileName);
            return str;
        }
    }
}
