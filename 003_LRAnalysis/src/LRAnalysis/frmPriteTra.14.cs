/*
 * Hosts the analysis page in an embedded Chromium view and connects it to the form's lifecycle and
 * background work. Load sets the window title, Shown and Closed forward to WindowLoadCompleted and
 * WindowClose, and each finished page load runs the page's page_load script and InitReportData.
 * Requests whose URL contains "embed/resource" are answered in memory with a language script
 * chosen from the current language setting and read from the assembly's manifest resources. Two
 * script callbacks split a pipe-delimited task string and start bgw_analysis with it, but only
 * when that worker is idle.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Net.HtmlUI;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using Chromium.Event;
using Newtonsoft.Json;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        private void frmPriteTra_Load(object sender, EventArgs e)
        {
            try
            {
                // The title joins three shared values with " - "; any exception here is logged,
                // not rethrown, so the form still opens.
                this.Text = Code.PublicClass.title + " - " + Code.PublicClass.websiteid + " - " + Code.PublicClass.loginname;
            }
            catch (Exception ex)
            {
                Code.PublicClass.Error("frmPriteTra_Load出错！" + ex.ToString());
            }
        }

        private void frmPriteTra_Shown(object sender, EventArgs e)
        {
            try
            {
                WindowLoadCompleted();
            }
            catch (Exception ex)
            {
                Code.PublicClass.Error("frmPriteTra_Shown出错！" + ex.ToString());
            }
        }

        private void frmPriteTra_Closed(object sender, EventArgs e)
        {
            try
            {
                WindowClose();
            }
            catch (Exception ex)
            {
                Code.PublicClass.Error("frmPriteTra_Closed出错！" + ex.ToString());
            }
        }

        private void LoadHandler_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            try
            {
                bool blnIsMainFrame = (e.Frame.IsMain);
                if (blnIsMainFrame)
                {
                    // page_load is run only when the main frame finishes loading, so sub-frame
                    // loads do not re-run page startup.
                    ExecuteJavascript("page_load();");
                }
                // This runs on every load end, sub-frames included, so a page with several frames
                // calls InitReportData several times.
                InitReportData(Code.PublicClass.websiteid);
            }
            catch (Exception ex)
            {
                Code.PublicClass.Error("LoadHandler_OnLoadEnd出错！" + ex.ToString());
            }
        }

        private void WriteJsError(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The first argument is the message; a missing, empty or blank-string argument is
            // ignored and nothing is logged.
            if (e.Arguments == null) return;
            //2021-12-01 增加返回有值进行捕获异常显示
            if (e.Arguments.Length == 0) return;
            if (string.IsNullOrEmpty(e.Arguments[0].ToString()))
                return;
            string strError = e.Arguments[0].ToString();
            Code.PublicClass.Error("JS Error:" + strError);
        }

        private void RequestHandler_GetResourceHandler(object sender, CfxGetResourceHandlerEventArgs e)
        {
            CfxResourceHandler handler = null;
            try
            {
                // This is a substring test anywhere in the URL; for other requests no return value
                // is set, so they get no custom handler.
                bool bln = e.Request.Url.Contains("embed/resource");
                if (bln)
                {
                    handler = new CfxResourceHandler();
                    handler.ReadResponse += new CfxReadResponseEventHandler(handler_ReadResponse);
                    handler.ProcessRequest += new CfxProcessRequestEventHandler(handler_ProcessRequest);
                    handler.GetResponseHeaders += new CfxGetResponseHeadersEventHandler(handler_GetResponseHeaders);
                    // The handler's three events share one job: ProcessRequest accepts at once,
                    // GetResponseHeaders reports the length, and ReadResponse writes the same
                    // bytes.
                    e.SetReturnValue(handler);
                }
            }
            catch (Exception ex)
            {
                Code.PublicClass.Error("RequestHandler_GetResourceHandler出错！" + ex.ToString());
            }
        }

        /// <summary>
        /// 获取语言包
        /// </summary>
        /// <returns></returns>
        private string EmbeddedLanguageFile()
        {
            string url = string.Empty;
            //简体中文
            if (Code.PublicClass.lng.Contains("zh-cn"))
            {
                url = Properties.Resources.lang_zh;
            }
            //繁体中文
            else if (Code.PublicClass.lng.Contains("zh_tw"))
            {
                url = Properties.Resources.lang_ftzh;
            }
            //英文
            else if (Code.PublicClass.lng.Contains("en"))
            {
                url = Properties.Resources.lang_en;
            }
            //日文
            else if (Code.PublicClass.lng.Contains("ja"))
            {
                url = Properties.Resources.lang_ja;
            }
            //法文
            else if (Code.PublicClass.lng.Contains("fr"))
            {
                url = Properties.Resources.lang_fr;
            }
            else
            {
                url = Properties.Resources.lang_zh;
            }
            return url;
        }


        private void handler_ProcessRequest(object sender, CfxProcessRequestEventArgs e)
        {
            // The content is already in memory, so the request is continued immediately instead of
            // waiting on other work.
            e.Callback.Continue();
            e.SetReturnValue(true);
        }

        private void handler_GetResponseHeaders(object sender, CfxGetResponseHeadersEventArgs e)
        {
            e.Response.MimeType = "text/javascript";
            e.Response.Status = 200;
            // The length is the UTF-8 byte count, not the character count, and it must equal the
            // bytes ReadResponse writes; the resource is read again for each call.
            e.ResponseLength = Encoding.UTF8.GetBytes(ReadEmbeddedResource(EmbeddedLanguageFile())).Length;
        }

        private void handler_ReadResponse(object sender, CfxReadResponseEventArgs e)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(ReadEmbeddedResource(EmbeddedLanguageFile()));
            // The whole buffer is written into DataOut in a single read, and BytesRead reports
            // that same count.
            Marshal.Copy(buffer, 0, e.DataOut, buffer.Length);
            e.BytesRead = buffer.Length;
            e.SetReturnValue(true);
        }


        private string ReadEmbeddedResource(string url)
        {
            string resultStr = string.Empty;
            if (string.IsNullOrEmpty(url) || !url.StartsWith("embed://"))
            {
                Error("Cannot find embedded resource: " + url);
                return resultStr;
            }

            Uri uri = new Uri(url);

            Assembly assembly = Assembly.GetExecutingAssembly();
            string resourceName = string.Concat("embed/resource/", uri.Host, uri.LocalPath);
            string resourcePath = string.Concat("MT.redwood.", assembly.GetName().Name, resourceName.Replace('/', '.'));
            // Only an exact, case-sensitive match counts; when no name matches, the result is null
            // and the next check logs and returns empty.
            string name = assembly.GetManifestResourceNames().SingleOrDefault(x => x == resourcePath);

            if (string.IsNullOrEmpty(name) || assembly.GetManifestResourceInfo(name) == null)
            {
                Error("Cannot find embedded resource: " + url);
                return resultStr;
            }

            using (BinaryReader br = new BinaryReader(assembly.GetManifestResourceStream(name)))
            {
                // The whole stream is read as bytes and decoded as UTF-8.
                byte[] data = br.ReadBytes((int)br.BaseStream.Length);
                resultStr = Encoding.UTF8.GetString(data);
                br.Close();
            }
            Error("Read embedded resource: " + url);
            return resultStr;
        }

        /// <summary>
        /// 启动优先搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartSeniorSearch(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if (e.Arguments == null) return;
                //2021-12-01 增加返回有值进行捕获异常显示
                if (e.Arguments.Length == 0) return;
                if (
                    string.IsNullOrEmpty(e.Arguments[0].ToString())
                )
                    return;
                // The first argument is a pipe-delimited task string; a second argument, if
                // present, is a comma-separated list of integers.
                string task_name = e.Arguments[0].ToString();  // 方法名
                bool hasNum = e.Arguments.Length > 1;
                if (hasNum)
                {
                    int[] rNums = new int[5];
                    string[] args = e.Arguments[1].ToString().Split(',');
                    // More than five values keeps the first five, so "3,1,4,1,5,9" gives
                    // [3,1,4,1,5], while "2,7" gives [2,7]. A non-numeric entry makes int.Parse
                    // throw; that is caught and logged, so the worker is not started.
                    bool ArgumentNum = args.Length > 5;
                    if (ArgumentNum)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            rNums[i] = int.Parse(args[i]);
                        }
                    }
                    else
                    {
                        rNums = new int[args.Length];
                        for (int i = 0; i < args.Length; i++)
                        {
                            rNums[i] = int.Parse(args[i]);
                        }
                    }

                    // The numbers are stored as a JSON array such as "[2,7]" in user settings and
                    // saved before SaveSearchParams runs.
                    string lastRunParams = JsonConvert.SerializeObject(rNums);
                    Properties.Settings.Default.LastRunParams = lastRunParams;
                    Properties.Settings.Default.Save();
                    SaveSearchParams(Code.PublicClass.websiteid);
                }
                SidkindFormat();
                // For example, "a|b" becomes ["a","b"], which is passed to the worker as its
                // argument.
                var findObj = task_name.Split('|');

                // Only one analysis runs at a time; if the worker is busy, this request is dropped
                // and the method returns.
                if (!bgw_analysis.IsBusy)
                {
                    bgw_analysis.RunWorkerAsync(findObj);
                }
                else
                {
                    ExecuteJavascript("页面正忙...");
                    return;
                }
            }
            catch (Exception ex)
            {
                Code.PublicClass.Error("启动优先搜索 出错！" + ex.ToString());
            }
        }

        /// <summary>
        /// 页面和后台同步数据
        /// </summary>
        private void StartSynchronization(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if (e.Arguments == null) return;
                //2021-12-01 增加返回有值进行捕获异常显示
                if (e.Arguments.Length == 0) return;
                if (
                    string.IsNullOrEmpty(e.Arguments[0].ToString())
                )
                    return;
                string task_name = e.Arguments[0].ToString();  // 方法名
                // This is the same start path as StartSeniorSearch, but without parsing or saving
                // the numeric parameters.
                var findObj = task_name.Split('|');

                if (!bgw_analysis.IsBusy)
                {
                    bgw_analysis.RunWorkerAsync(findObj);
                }
                else
                {
                    ExecuteJavascript("页面正忙...");
                    return;
                }
            }
            catch (Exception ex)
            {
                Code.PublicClass.Error("页面和后台同步数据 出错！" + ex.ToString());
            }
        }

    }
}
