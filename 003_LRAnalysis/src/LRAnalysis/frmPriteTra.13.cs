using Chromium;
using Chromium.Event;
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using LRAnalysis.Code;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmPriteTra_Load(object sender, EventArgs e)
        {
            try
            {
                // The title is built from static PublicClass values, so it reflects whatever site
                // and login were set before the form loaded.
                this.Text = PublicClass.title + "-" + PublicClass.websiteid + "-" + PublicClass.loginname;
            }
            catch (Exception e2)
            {
                MessageBox.Show("frmPriteTra_Load:" + e2.ToString());
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmPriteTra_Shown(object sender, EventArgs e)
        {
            try
            {
                // Runs on Shown rather than Load, so the hook is called only once the window is
                // actually on screen.
                WindowLoadCompleted();//完成窗口加载
            }
            catch (Exception e2)
            {
                MessageBox.Show("frmPriteTra_Load:" + e2.ToString());
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmPriteTra_Closed(object sender, EventArgs e)
        {
            try
            {
                WindowClose();//窗口关闭
            }
            catch (Exception e2)
            {
                MessageBox.Show("frmPriteTra_Load:" + e2.ToString());
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadHandler_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            try
            {
                bool isMain = e.Frame.IsMain;
                // initReport() is sent only for the main frame, but InitWebsite below runs for
                // every frame that finishes loading, including sub-frames.
                if (isMain)
                {
                    this.ExecuteJavascript("initReport();");
                }
                PublicClass.InitWebsite(PublicClass.websiteid);
            }
            catch (Exception e3)
            {
                MessageBox.Show("LoadHandler_OnLoadEnd:" + e3.ToString());
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteJsError(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The error box appears only when a first argument exists and its text is non-empty;
            // calls with no argument or an empty message are ignored.
            if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                string errinfo = e.Arguments[0].ToString();
                MessageBox.Show("JS错误：" + errinfo);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RequestHandler_GetResourceHandler(object sender, CfxGetResourceHandlerEventArgs e)
        {
            try
            {
                // Only the internal frm.PriteTra scheme is served from resources; all other URLs
                // get no handler here and load normally.
                bool flag = e.Request.Url.Contains("https://frm.PriteTra/");
                // The match uses Contains, so the prefix may appear anywhere in the URL. Returning
                // no handler leaves the request to Chromium's normal loading.
                if (flag)
                {
                    CfxResourceHandler response = new CfxResourceHandler();
                    // The three handlers run in sequence for one request: ProcessRequest signals
                    // that data is ready, GetResponseHeaders reports the length and type, and
                    // ReadResponse copies the bytes.
                    response.ProcessRequest += new CfxProcessRequestEventHandler(this.handler_ProcessRequest);
                    response.GetResponseHeaders += new CfxGetResponseHeadersEventHandler(this.handler_GetResponseHeaders);
                    response.ReadResponse += new CfxReadResponseEventHandler(this.handler_ReadResponse);
                    e.SetReturnValue(response);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("RequestHandler_GetResourceHandler:" + ex.ToString());
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void handler_ProcessRequest(object sender, CfxProcessRequestEventArgs e)
        {
            // The content is read synchronously from the assembly, so the request can be continued
            // at once. Returning true tells Chromium the request is being handled.
            e.Callback.Continue();
            e.SetReturnValue(true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string EmbeddedLanguageFile()
        {
            string text = string.Empty;
            // Checks are substring tests in a fixed order, so the first match wins. For example,
            // "en-us" selects en-US.json. Any value matching none of the tests falls back to
            // zh-CN.json.
            if (PublicClass.lng.Contains("cn"))
            {
                text = "https://frm.PriteTra/motu/zh-CN.json";
            }
            else if (PublicClass.lng.Contains("tw"))
            {
                text = "https://frm.PriteTra/motu/zh-TW.json";
            }
            else if (PublicClass.lng.Contains("en"))
            {
                text = "https://frm.PriteTra/motu/en-US.json";
            }
            else if (PublicClass.lng.Contains("jp"))
            {
                text = "https://frm.PriteTra/motu/ja-JP.json";
            }
            else if (PublicClass.lng.Contains("kr"))
            {
                text = "https://frm.PriteTra/motu/ko-KR.json";
            }
            else
            {
                text = "https://frm.PriteTra/motu/zh-CN.json";
            }
            return text;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void handler_GetResponseHeaders(object sender, CfxGetResponseHeadersEventArgs e)
        {
            // The length is counted in UTF-8 bytes, the same encoding ReadResponse uses, so the
            // declared length matches the data sent. A missing resource reads as an empty string
            // and gives length 0.
            e.ResponseLength = Encoding.UTF8.GetBytes(this.ReadEmbeddedResource(this.EmbeddedLanguageFile())).Length;
            e.Response.MimeType = "application/json";
            e.Response.Status = 200;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void handler_ReadResponse(object sender, CfxReadResponseEventArgs e)
        {
            // Every request under the frm.PriteTra prefix gets the language file chosen by the
            // current language setting, whatever path the page actually asked for.
            byte[] array = Encoding.UTF8.GetBytes(this.ReadEmbeddedResource(this.EmbeddedLanguageFile()));
            // The whole file is delivered in one read, reporting its full byte count.
            e.BytesRead = array.Length;
            Marshal.Copy(array, 0, e.DataOut, array.Length);
            e.SetReturnValue(true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ReadEmbeddedResource(string url)
        {
            string result = string.Empty;
            // Anything outside the internal scheme yields an empty string rather than an
            // exception, and callers then serve an empty body.
            if (string.IsNullOrEmpty(url) || !url.Contains("https://frm.PriteTra/"))
            {
                Console.WriteLine("RREADERR:" + url);
                return result;
            }
            Uri uri = new Uri(url);
            Assembly assembly = Assembly.GetExecutingAssembly();
            string path = string.Format("{0}{1}", uri.Host, uri.AbsolutePath);
            string resourcePath = string.Format("{0}.{1}", assembly.GetName().Name, path.Replace('/', '.'));
            // The comparison is exact and case-sensitive, so an embedded file whose name differs
            // even in case is reported as RREADERR.
            string resourceName = assembly.GetManifestResourceNames().SingleOrDefault(name => name == resourcePath);
            if (string.IsNullOrEmpty(resourceName) || assembly.GetManifestResourceStream(resourceName) == null)
            {
                Console.WriteLine("RREADERR:" + url);
                return result;
            }
            using (BinaryReader binaryReader = new BinaryReader(assembly.GetManifestResourceStream(resourceName)))
            {
                // The whole stream is read at once using its reported length, then decoded as
                // UTF-8.
                byte[] buffer = binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);
                result = Encoding.UTF8.GetString(buffer);
                binaryReader.Close();
            }
            Console.WriteLine("RREADOK:" + url);
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void StartSeniorSearch(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Argument 0 carries the '|'-separated job parameters. Argument 1 is an optional
                // comma-separated list of integers.
                if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    string text = e.Arguments[0].ToString();
                    if (e.Arguments.Length > 1)
                    {
                        int[] array2 = new int[5];
                        string[] array3 = e.Arguments[1].ToString().Split(new char[]
                        {
                            ','
                        });
                        // No more than five values are kept. "1,2,3,4,5,6,7" becomes [1,2,3,4,5],
                        // while "3,4" stays [3,4]. Exactly five also goes through the else branch,
                        // with the same result.
                        if (array3.Length > 5)
                        {
                            for (int i = 0; i < 5; i++)
                            {
                                array2[i] = int.Parse(array3[i]);
                            }
                        }
                        else
                        {
                            array2 = new int[array3.Length];
                            for (int num = 0; num < array3.Length; num++)
                            {
                                // int.Parse throws on a blank or non-numeric entry such as "1,,2".
                                // The catch then shows a message, and the settings save and worker
                                // start are both skipped.
                                array2[num] = int.Parse(array3[num]);
                            }
                        }
                        // The array is stored as JSON text, for example "[3,4]", and persisted
                        // before ResetWebsite runs, so the reset sees the new values.
                        Properties.Settings.Default.SeniorKeywords = JsonConvert.SerializeObject(array2);
                        Properties.Settings.Default.Save();
                        PublicClass.ResetWebsite(PublicClass.websiteid);
                    }
                    this.SidkindFormat();
                    string[] array = text.Split(new char[]
                    {
                        '|'
                    });
                    // When the worker is busy, the request is dropped after the page is told. Any
                    // keyword settings saved above stay changed even though no search runs.
                    if (this.bgw_analysis.IsBusy)
                    {
                        this.ExecuteJavascript("showBusy();");
                    }
                    else
                    {
                        this.bgw_analysis.RunWorkerAsync(array);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("StartSeniorSearch:" + ex.ToString());
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void StartSynchronization(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    string text = e.Arguments[0].ToString();
                    // Uses the same argument and busy rules as StartSeniorSearch but leaves the
                    // keyword settings untouched. Both methods feed bgw_analysis, so only one of
                    // the two jobs can run at a time.
                    string[] array = text.Split(new char[]
                    {
                        '|'
                    });
                    bool flag = this.bgw_analysis.IsBusy;
                    if (flag)
                    {
                        this.ExecuteJavascript("showBusy();");
                    }
                    else
                    {
                        this.bgw_analysis.RunWorkerAsync(array);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("StartSynchronization:" + ex.ToString());
            }
        }
    }
}
