/*
 * Hosts the Chromium-based window's page-side behaviour: it sets the window title on load and
 * initializes investment values once the page finishes loading. It also answers the custom
 * "dyimageFile" request from a UTF-8 resource embedded in the assembly, chosen by the current
 * language. JavaScript-bound handlers show page messages or start module runs on the shared
 * backgroundWorker. Both run handlers split the module string on '|' and refuse to start while the
 * worker is busy, so only one run executes at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LRAnalysis.Code;
using Net.HtmlUI;
using Chromium;
using Chromium.Remote.Event;
using Chromium.Event;
using Newtonsoft.Json;
using System.Text;

namespace LRAnalysis
{
    public partial class frmPriteTra : Net.HtmlUI.HtmlUIForm
    {
        #region 窗体

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void frmPriteTra_Load(object sender, EventArgs e)
        {
            try
            {
                // The title joins three PublicClass values with " - ", so a title, site id and
                // login name give "title - site - login".
                this.Text = PublicClass.title + " - " + PublicClass.websiteid + " - " + PublicClass.loginname;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resource.msg_10025 + ex.ToString());
            }
        }

        /// <summary>
        /// 页面加载结果
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void frmPriteTra_wbOnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            try
            {
                // Runs after every page load end, so the investment values for the current website
                // id are re-initialized each time the page reloads.
                PublicClass.initInvestValue(PublicClass.websiteid);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resource.msg_10026 + ex.ToString());
            }
        }

        #endregion

        #region 处理URI方法

        /// <summary>
        /// 拦截处理回调函数
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void webContext_OnGetResourceHandler(object sender, CfxGetResourceHandlerEventArgs e)
        {
            try
            {
                // Only a request whose URL is exactly "dyimageFile" is intercepted; for any other
                // URL no return value is set and the browser handles it normally.
                if (e.Request.Url == "dyimageFile")
                {
                    // A new handler is built per matching request, wiring the three steps Chromium
                    // calls in order: process the request, get the headers, read the body.
                    CfxResourceHandler resourceHandler = new CfxResourceHandler();

                    resourceHandler.OnProcessRequest += new CfxProcessRequestEventHandler(resourceHandler_Click);
                    resourceHandler.OnGetResponseHeaders += new CfxGetResponseHeadersEventHandler(resourceHandler_OnGetResponseHeaders);
                    resourceHandler.OnReadResponse += new CfxReadResponseEventHandler(resourceHandler_OnReadResponse);
                    e.SetReturnValue(resourceHandler);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resource.msg_10027 + ex.ToString());
            }
        }

        /// <summary>
        /// 处理请求
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">请求参数</param>
        private void resourceHandler_Click(object sender, CfxProcessRequestEventArgs e)
        {
            // Continues at once and returns true, so the request counts as handled and Chromium
            // moves straight on to asking for headers.
            e.Callback.Continue();
            e.SetReturnValue(true);
        }

        /// <summary>
        /// 获取当前语言的页面地址
        /// </summary>
        private string GetPageUrl()
        {
            string msg;
            // Picks a resource address by the language code in PublicClass.lng; an unrecognized or
            // null code falls back to the same address as "zh-CN".
            if (PublicClass.lng == "zh-CN")
            {
                msg = LRAnalysisResource.msg_10028;
            }
            else if (PublicClass.lng == "en-US")
            {
                msg = LRAnalysisResource.msg_10029;
            }
            else if (PublicClass.lng == "en-TW")
            {
                msg = LRAnalysisResource.msg_10030;
            }
            else if (PublicClass.lng == "en-TH")
            {
                msg = LRAnalysisResource.msg_10031;
            }
            else if (PublicClass.lng == "en-VI")
            {
                msg = LRAnalysisResource.msg_10032;
            }
            else
            {
                msg = LRAnalysisResource.msg_10028;
            }
            return msg;
        }

        /// <summary>
        /// 获取响应头设置
        /// </summary>
        /// <param name="sender">发送对象</param>
        /// <param name="e">请求参数</param>
        private void resourceHandler_OnGetResponseHeaders(object sender, CfxGetResponseHeadersEventArgs e)
        {
            //设置字节流返回
            byte[] responseData = Encoding.UTF8.GetBytes(ReadEmbeddedResource(GetPageUrl()));

            // The declared length must match the byte count that resourceHandler_OnReadResponse
            // later writes. Both methods rebuild the bytes from the same resource and language, so
            // they agree while neither changes between the two calls.
            e.ResponseLength = responseData.Length;

            //设置响应头
            e.Response.MimeType = "audio/mp3";
            e.Response.Status = 200;
        }

        /// <summary>
        /// 读取响应
        /// </summary>
        /// <param name="sender">发送对象</param>
        /// <param name="e">请求参数</param>
        private void resourceHandler_OnReadResponse(object sender, CfxReadResponseEventArgs e)
        {
            // Copies the whole encoded resource into the output pointer in a single call and
            // reports it as fully read.
            byte[] responseData = Encoding.UTF8.GetBytes(ReadEmbeddedResource(GetPageUrl()));
            e.BytesRead = responseData.Length;
            Marshal.Copy(responseData, 0, e.DataOut, responseData.Length);
            e.SetReturnValue(true);
        }

        /// <summary>
        /// 读取程序集内嵌资源内容
        /// </summary>
        /// <param name="url">资源地址</param>
        /// <returns>资源内容</returns>
        private string ReadEmbeddedResource(string url)
        {
            string content = string.Empty;

            if (string.IsNullOrEmpty(url) || !url.StartsWith("http://"))
            {
                Console.WriteLine("未找到资源：" + url);
                return content;
            }

            Uri uri = new Uri(url);
            Assembly assembly = Assembly.GetExecutingAssembly();
            string path = string.Format("{0}{1}", uri.Host, uri.AbsolutePath);
            string resourcePath = string.Format("{0}.{1}", assembly.GetName().Name, path.Replace('/', '.'));
            // Matching ignores case. SingleOrDefault returns null when nothing matches and throws
            // if two resource names differ only by case.
            string resourceName = assembly.GetManifestResourceNames().SingleOrDefault(name => string.Equals(name, resourcePath, StringComparison.OrdinalIgnoreCase));

            if (string.IsNullOrEmpty(resourceName) || assembly.GetManifestResourceInfo(resourceName) == null)
            {
                Console.WriteLine("未找到资源：" + url);
                return content;
            }

            using (BinaryReader reader = new BinaryReader(assembly.GetManifestResourceStream(resourceName)))
            {
                // Reads the whole stream in one call; the cast to int limits this to resources
                // under 2 GB.
                byte[] data = reader.ReadBytes((int)reader.BaseStream.Length);
                content = Encoding.UTF8.GetString(data);
                reader.Close();
            }

            Console.WriteLine("已加载资源：" + url);
            return content;
        }

        #endregion

        #region js绑定事件

        /// <summary>
        /// 显示页面消息
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void ShowJsMessage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string message = string.Empty;
            // Only the first JS argument is used; a missing or empty first argument shows nothing.
            if (e.Arguments != null && e.Arguments.Length != 0)
            {
                if (!String.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    message = e.Arguments[0].ToString();

                    MessageBox.Show("页面消息：" + message);
                }
            }
        }

        /// <summary>
        /// 运行EvtInvestment模块函数
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void RunEvtInvestModule(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string moduleName = string.Empty;
            bool isinvest = false;

            try
            {
                if (e.Arguments != null && e.Arguments.Length != 0)
                {
                    if (!String.IsNullOrEmpty(e.Arguments[0].ToString()))
                    {
                        moduleName = e.Arguments[0].ToString();

                        if (e.Arguments.Length > 1)
                        {
                            // The second JS argument is a comma list of integers. With more than
                            // five values only the first five are kept, so "1,2,3,4,5,6" gives
                            // [1,2,3,4,5]. With five or fewer all are kept, so "1,2,3" gives
                            // [1,2,3]. A non-numeric entry throws FormatException, which reaches
                            // the outer catch.
                            int[] intArr = new int[5];

                            string[] valueArry = e.Arguments[1].ToString().Split(',');

                            isinvest = valueArry.Length > 5;

                            if (isinvest)
                            {
                                for (int i = 0; i < 5; i++)
                                {
                                    intArr[i] = Convert.ToInt32(valueArry[i]);
                                }
                            }
                            else
                            {
                                intArr = new int[valueArry.Length];

                                for (int i = 0; i < valueArry.Length; i++)
                                {
                                    intArr[i] = Convert.ToInt32(valueArry[i]);
                                }
                            }

                            // The values are stored as a JSON array in user settings and saved
                            // before PublicClass.updateInvestValue reads them for the current
                            // site. The save happens even if the run is later refused because the
                            // worker is busy.
                            Properties.Settings.Default.InvestValue = JsonConvert.SerializeObject(intArr);
                            Properties.Settings.Default.Save();

                            PublicClass.updateInvestValue(PublicClass.websiteid);
                        }

                        // The report state is reset before the busy check, so it is cleared even
                        // when this run is refused.
                        ResetReportState();

                        // The module string is split on '|' and the parts become the worker
                        // argument; for example, "A|B" gives ["A","B"].
                        string[] strArry = moduleName.Split('|');

                        if (backgroundWorker.IsBusy)
                        {
                            MessageBox.Show(this, "正在执行，请稍候...");
                            return;
                        }

                        backgroundWorker.RunWorkerAsync(strArry);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resource.msg_10040 + ex.ToString());
            }
        }

        /// <summary>
        /// 运行LRAnalysis模块函数
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void RunLRAnalysisModule(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string moduleName = string.Empty;
            try
            {
                if (e.Arguments != null && e.Arguments.Length != 0)
                {
                    if (!String.IsNullOrEmpty(e.Arguments[0].ToString()))
                    {
                        moduleName = e.Arguments[0].ToString();

                        // Same split and busy check as RunEvtInvestModule, but no investment
                        // settings are changed before the worker starts.
                        string[] strArry = moduleName.Split('|');

                        if (backgroundWorker.IsBusy)
                        {
                            MessageBox.Show(this, "正在执行，请稍候...");
                            return;
                        }

                        backgroundWorker.RunWorkerAsync(strArry);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resource.msg_10038 + ex.ToString());
            }
        }

        #endregion
    }
}
