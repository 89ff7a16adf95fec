/*
 * Hosts an embedded Chromium page and wires it to the form. On load the window title is built from
 * shared PublicClass values. Every GET request from the browser is answered from assembly
 * resources: ProcessRequest completes at once, GetResponseHeaders declares the UTF-8 byte length,
 * and ReadResponse writes the same bytes. Page script calls StartSeniorSearch or
 * StartSynchronization with '|'-separated IDs, which start the shared bgw_analysis worker, or call
 * the page's OnWindowsClosing() if it is already running.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Net.HtmlUI;
using Chromium;
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using LRAnalysis.Code;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;


namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        private void frmPriteTra_Load(object sender, EventArgs e)
        {
            try
            {
                // The three values are joined with " - ", so "A", "7" and "u" give the title "A -
                // 7 - u".
                Text = string.Concat(new string[] { PublicClass.title, " - ", PublicClass.websiteid, " - ", PublicClass.loginname });

            }
            catch (Exception ex)
            {
                LogError("frmanalysis_Load" + ex.ToString());
            }
        }


        private void LoadHandler_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            try
            {
                // Runs after each completed load, and failures are only logged, so one bad load
                // does not stop the form.
                IMessage();
            }
            catch (Exception ex)
            {
                LogError("frmPriteTra_Load" + ex.ToString());
            }
        }

        private void WriteJsError(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // With no usable first argument, no message box is shown.
            if (e.Arguments == null || e.Arguments.Length == 0 || e.Arguments[0] == null)
                return;
            DialogResult result = MessageBox.Show(e.Arguments[0].ToString(), "", MessageBoxButtons.OKCancel);
        }

        private void RequestHandler_GetResourceHandler(object sender, CfxGetResourceHandlerEventArgs e)
        {
            try
            {
                // Only GET requests get a custom handler. For other methods no return value is
                // set, so the request keeps its default handling.
                if (e.Request.HttpMethod.ToUpper() == "GET")
                {
                    CfxResourceHandler resourceHandler = new CfxResourceHandler();
                    resourceHandler.ProcessRequest += new CfxProcessRequestEventHandler(handler_ProcessRequest);
                    resourceHandler.GetResponseHeaders += new CfxGetResponseHeadersEventHandler(handler_GetResponseHeaders);
                    resourceHandler.ReadResponse += new CfxReadResponseEventHandler(handler_ReadResponse);
                    e.SetReturnValue(resourceHandler);

                }
            }
            catch (Exception ex)
            {
                LogError("RequestHandler_GetResourceHandler" + ex.ToString());
            }
        }
        private void handler_ProcessRequest(object sender, CfxProcessRequestEventArgs e)
        {

            // The callback is continued right away because the content needs no wait. The headers
            // and body are produced in the two handlers below.
            e.Callback.Continue();
            e.SetReturnValue(true);
        }
        private string EmbeddedLanguageFile()
        {
            string outset;
            // The comparison is case-sensitive, so "en" or null falls to the empty-string branch.
            // All fourteen codes map to the same resource name.
            if (PublicClass.lng == "CZ" || PublicClass.lng == "EN" || PublicClass.lng == "EL" || PublicClass.lng == "HU" || PublicClass.lng == "IT" || PublicClass.lng == "PL" || PublicClass.lng == "PT" || PublicClass.lng == "RO" || PublicClass.lng == "BS" || PublicClass.lng == "FR" || PublicClass.lng == "DE" || PublicClass.lng == "SR" || PublicClass.lng == "SL" || PublicClass.lng == "ES")
                outset = "LRAnalysis.Resources.Html_EN.report.html";
            else
                outset = string.Empty;
            return outset;
        }


        private void handler_GetResponseHeaders(object sender, CfxGetResponseHeadersEventArgs e)
        {
            e.Response.MimeType = "text/html";
            e.Response.Status = 200;
            // The length is the UTF-8 byte count of the same text that ReadResponse encodes, so
            // the declared size matches the bytes written.
            e.SetResponseLength(Encoding.UTF8.GetBytes(ReadEmbeddedResource(EmbeddedLanguageFile())).Length);
        }
        private void handler_ReadResponse(object sender, CfxReadResponseEventArgs e)
        {
            byte[] bytes = null;
            // The resource is read and encoded again rather than cached. The whole body is written
            // in this single call.
            bytes = Encoding.UTF8.GetBytes(ReadEmbeddedResource(EmbeddedLanguageFile()));
            e.BytesRead = bytes.Length;
            Marshal.Copy(bytes, 0, e.DataOut, bytes.Length);
            e.SetReturnValue(true);

        }

        private string ReadEmbeddedResource(string url)
        {
            string responseText = string.Empty;
            if (!string.IsNullOrEmpty(url) && url.StartsWith("phtml://", StringComparison.OrdinalIgnoreCase))
            {
                Uri uri = new Uri(url);
                var assembly = Assembly.GetExecutingAssembly();
                string localPath = String.Format(@"{0}{1}", uri.Host, uri.LocalPath);
                string resourcePath = String.Format(@"{0}.{1}", assembly.GetName().Name, localPath.Replace('/', '.'));

                // The match ignores case. SingleOrDefault returns null when nothing matches and
                // throws if two names differ only by case.
                string resourceName = assembly.GetManifestResourceNames().SingleOrDefault(fm => fm.Equals(resourcePath, StringComparison.OrdinalIgnoreCase));
                if (!string.IsNullOrEmpty(resourceName) && assembly.GetManifestResourceInfo(resourceName) != null)
                {
                    using (var reader = new BinaryReader(assembly.GetManifestResourceStream(resourceName)))
                    {
                        byte[] buffer = reader.ReadBytes((int)reader.BaseStream.Length);
                        responseText = Encoding.UTF8.GetString(buffer);
                        reader.Close();
                    }
                }
                else
                {
                    LogError("Resource not found: " + url);
                }

            }
            else
            {
                LogError("Resource not found: " + url);
            }
        
            return responseText;

        }

    

        private void StartSeniorSearch( object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // The first argument must be a non-empty string, otherwise nothing happens.
                if (e.Arguments != null && e.Arguments.Length != 0 && e.Arguments[0] != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    string message = e.Arguments[0].ToString();
                    // Each '|'-separated part becomes one entry of the worker's argument array.
                    string[] strArrayID = message.Split('|');
                    bool isWhosResult = e.Arguments.Length > 1;
                    if (isWhosResult)
                    {
                        string[] whosResult = e.Arguments[1].ToString().Split(',');

                        int[] numArray = new int[5];
                        // At most five numbers are kept. "3,1,4,1,5,9" gives [3,1,4,1,5], while
                        // "2,7" gives [2,7]. A non-numeric or empty entry makes Convert.ToInt32
                        // throw, so the error is logged and the worker is not started.
                        if (whosResult.Length > 5)
                        {
                            int index = 0;
                            while (index < 5)
                            {
                                numArray[index] = Convert.ToInt32(whosResult[index]);
                                ++index;
                            }
                        }
                        else
                        {
                            numArray = new int[whosResult.Length];
                            int index = 0;
                            while (index < whosResult.Length)
                            {
                                numArray[index] = Convert.ToInt32(whosResult[index]);
                                ++index;
                            }
                        }
                        string label_LRResult = LogScript.WriteLog(numArray);
                        // The text from LogScript.WriteLog is persisted to user settings before
                        // the analysis data is reloaded.
                        Properties.Settings.Default.WhosResult = label_LRResult;
                        Properties.Settings.Default.Save();
                        LoadAnalysisDataByWebsiteId(PublicClass.websiteid);
                    }
                    SidkindFormat();
                    // RunWorkerAsync throws on a busy BackgroundWorker, so a second request while
                    // one is running goes to the page's OnWindowsClosing() instead of queueing.
                    if (bgw_analysis.IsBusy)
                    {
                        ExecuteJavascript("OnWindowsClosing();");
                    }
                    else
                    {
                        bgw_analysis.RunWorkerAsync(strArrayID);
                    }
                }
            }
            catch (Exception ex)
            {
                LogError("StartSeniorSearch⦿" + ex.ToString());
            }
        }
        private void StartSynchronization( object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if (e.Arguments != null && e.Arguments.Length != 0 && e.Arguments[0] != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    string message = e.Arguments[0].ToString();
                    string[] strArrayID = message.Split('|');
                    // Same flow as StartSeniorSearch, but without the optional result numbers,
                    // settings save, data reload or SidkindFormat.
                    if (bgw_analysis.IsBusy)
                    {
                        ExecuteJavascript("OnWindowsClosing();");
                    }
                    else
                    {
                        bgw_analysis.RunWorkerAsync(strArrayID);
                    }
                }
            }
            catch (Exception ex)
            {
                LogError("StartSynchronization⦿" + ex.ToString());
            }
        }
    }
}
