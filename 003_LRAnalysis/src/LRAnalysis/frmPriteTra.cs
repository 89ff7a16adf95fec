/*
 * Hosts an HTML page in a Chromium-based form and connects it to a background analysis worker. The
 * Load, Shown and Closed events pass on to window lifecycle helpers, and each catches errors and
 * shows them in a message box. When the main frame finishes loading, the analysis start is
 * triggered and the site id is stored. One intercepted URL is served by a custom resource handler
 * that returns a language script chosen by PublicClass.lng. Two handlers called from JavaScript
 * split a '|'-separated argument and start bgw_analysis, or tell the page it is busy instead of
 * starting a second run.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Net.HtmlUI;
using Chromium;
using System.Data;
using LRAnalysis.Code;
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using System.Reflection;
using System.Text.RegularExpressions;
using System.IO;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        #region 页面加载时触发
        private void frmPriteTra_Load(object sender, EventArgs e)
        {
            try
            {
                // The literal "loginname" is the separator between title, websiteid and loginname,
                // so WindowLoad receives them as one combined string.
                WindowLoad(PublicClass.title + "loginname" + PublicClass.websiteid + "loginname" + PublicClass.loginname);
            }
            catch (Exception ex)
            {
                MessageBox.Show(EnumXxljsglHtml.JsErrors + ex.ToString());
            }
        }
        #endregion

        #region Window 窗口打开事件
        private void frmPriteTra_Shown(object sender, EventArgs e)
        {
            try
            {
                // Runs after the form first becomes visible, so this completion work happens once
                // the window is on screen rather than during Load.
                WindowLoadCompleted();
            }
            catch (Exception ex)
            {
                MessageBox.Show(EnumXxljsglHtml.JsErrors + ex.ToString());
            }
        }
        #endregion

        #region Window 窗口关闭事件
        private void frmPriteTra_Closed(object sender, EventArgs e)
        {
            try
            {
                WindowClose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(EnumXxljsglHtml.JsErrors + ex.ToString());
            }
        }
        #endregion

        #region 文档加载完成事件
        private void LoadHandler_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            try
            {
                // Only the main frame triggers the start, so a sub-frame finishing its load does
                // not start it again. ws_websiteid is still set on every load end, whichever frame
                // finished.
                if (e.Frame.IsMain == true)
                {
                    StartSenior("bgw_analysis");
                }
                ws_websiteid = PublicClass.websiteid;
            }
            catch (Exception ex)
            {
                MessageBox.Show(EnumXxljsglHtml.JsErrors_OnLoadEnd + ex.ToString());
            }
        }
        #endregion

        #region 输出JS报错信息
        private void WriteJsError(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string jsmsg = null;
            // Nothing is shown when no argument is passed or the first argument is empty.
            if (e.Arguments != null && e.Arguments.Length > 0 && string.IsNullOrEmpty((e.Arguments)[0].ToString()) == false)
            {
                jsmsg = (e.Arguments)[0].ToString();
                MessageBox.Show(EnumXxljsglHtml.UpdateError + jsmsg);
            }
        }
        #endregion


        #region ResourceHandler
        private void RequestHandler_GetResourceHandler(object sender, CfxGetResourceHandlerEventArgs e)
        {
            try
            {
                // Only this one exact URL is intercepted. For any other request no handler is set,
                // so it gets the default handling.
                if (e.Request.Url == "http://resource.example/")
                {
                    var resourceHandler = new CfxResourceHandler();
                    // Chromium calls these three callbacks in sequence: ProcessRequest, then
                    // GetResponseHeaders, then ReadResponse.
                    resourceHandler.GetResponseHeaders += new CfxGetResponseHeadersEventHandler(handler_GetResponseHeaders);
                    resourceHandler.ProcessRequest += new CfxProcessRequestEventHandler(handler_ProcessRequest);
                    resourceHandler.ReadResponse += new CfxReadResponseEventHandler(handler_ReadResponse);
 
                    e.SetReturnValue(resourceHandler);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(EnumXxljsglHtml.RequestHandler + ex.ToString());
            }
        }
        #endregion

        #region 响应进程处理程序
        void handler_ProcessRequest(object sender, CfxProcessRequestEventArgs e)
        {
            // Continues at once because the content comes straight from the assembly. Returning
            // true tells Chromium the request is handled.
            e.Callback.Continue();
            e.SetReturnValue(true);
        }
        #endregion


        #region 返回转换后并编码后的语言文件
        /// <summary>
        /// Maps PublicClass.lng to an embedded script name. "ar" and any unrecognised or null value
        /// fall back to LANG.js; for example "fa" gives LANGPERSIAN.js and "de" gives LANG.js.
        /// </summary>
        private string EmbeddedLanguageFile()
        {
            string res = null;
            if (PublicClass.lng == "ar")
            {
                res = "Assets.LanguageFile.LANG.js";
            }
            else
            {
                if (PublicClass.lng == "en")
                {
                    res = "Assets.LanguageFile.LANGENGLISH.js";
                }
                else
                {
                    if (PublicClass.lng == "fa")
                    {
                        res = "Assets.LanguageFile.LANGPERSIAN.js";
                    }
                    else
                    {
                        if (PublicClass.lng == "out_en")
                        {
                            res = "Assets.LanguageFile.LANGOUTENGLISH.js";
                        }
                        else
                        {
                            if (PublicClass.lng == "out_ar")
                            {
                                res = "Assets.LanguageFile.LANGOUTARABIC.js";
                            }
                            else
                            {
                                res = "Assets.LanguageFile.LANG.js";
                            }
                        }
                    }
                }
                
            }
            return res;
        }
        #endregion
       

        #region 响应页头处理程序
        void handler_GetResponseHeaders(object sender, CfxGetResponseHeadersEventArgs e)
        {
            // The length must be the UTF-8 byte count, not the character count, because
            // ReadResponse writes UTF-8 bytes. Arabic or Persian text takes more than one byte per
            // character.
            e.ResponseLength = System.Text.Encoding.UTF8.GetBytes(ReadEmbeddedResource(EmbeddedLanguageFile())).Length;
            e.Response.MimeType = "text/javascript";
            e.Response.Status = 200;
        }
        #endregion

        #region 读响应处理程序
        void handler_ReadResponse(object sender, CfxReadResponseEventArgs e)
        {
            // The resource is read and encoded again here, so this buffer has the same byte count
            // that the headers reported.
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(ReadEmbeddedResource(EmbeddedLanguageFile())); //获取响应流中的数据
            e.BytesRead = buffer.Length;
            // The whole buffer is copied in one call and reported as read in full.
            Marshal.Copy(buffer, 0, e.DataOut, buffer.Length);
            e.SetReturnValue(true);
        }
        #endregion

        #region 获取资源文件
        private string ReadEmbeddedResource(string url)
        {
            var res = string.Empty;

            //判断资源是否为链接
            if (string.IsNullOrEmpty(url) || !Regex.IsMatch(url, "^(https?|ftps?):"))
            {
                Console.WriteLine(EnumXxljsglHtml.ReadResource + url);
                return res;
            }

            var uri = new Uri(url);
            Assembly assembly = Assembly.GetExecutingAssembly();

            string relativeFile = "." + uri.Host + uri.AbsolutePath;
            string resourcePath = "Net.HtmlUI.Chromium" +
                                  assembly.GetName().Name +
                                  relativeFile.Replace('/', '.');

            // Contains matches any resource name that includes the path. SingleOrDefault throws
            // when more than one name matches, and that exception goes back to the caller.
            string resourceName = assembly.GetManifestResourceNames().SingleOrDefault(n => n.Contains(resourcePath));

            if (string.IsNullOrEmpty(resourceName) || assembly.GetManifestResourceInfo(resourceName) == null)
            {
                Console.WriteLine(EnumXxljsglHtml.ReadResource + url);
                return res;
            }

            BinaryReader br = null;
            try
            {
                Stream stream = assembly.GetManifestResourceStream(resourceName);
                br = new BinaryReader(stream);
                // The full stream is read in one call and then decoded as UTF-8.
                byte[] buffer = br.ReadBytes((int)br.BaseStream.Length);
                res = System.Text.Encoding.UTF8.GetString(buffer);
            }
            finally
            {
                // Closing the reader also closes the underlying resource stream.
                if (br != null)
                    br.Close();
            }

            Console.WriteLine(EnumXxljsglHtml.ReadResource + url);
            return res;
        }
        #endregion


        /// <summary>
        /// Called from JavaScript. The first argument is a '|'-separated list passed to
        /// bgw_analysis. An optional second argument is a comma-separated id list, which is saved
        /// to settings before the worker starts.
        /// </summary>
        private void StartSeniorSearch(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if (e.Arguments != null && e.Arguments.Length > 0 && string.IsNullOrEmpty((e.Arguments)[0].ToString()) == false)
                {
                    string mark = (e.Arguments)[0].ToString();
                    bool MoreMayorSeIsActivated = e.Arguments.Length > 1;

                    if (MoreMayorSeIsActivated != false)
                    {
                        int[] is_mork = new int[5];
                        string[] idArray = (e.Arguments)[1].ToString().Split(',');
                        // At most five ids are kept. With more than five, only the first five fill
                        // the fixed array; otherwise the array is sized to the count. For example,
                        // "1,2,3,4,5,6" stores [1,2,3,4,5] and "7,8" stores [7,8]. A non-numeric
                        // id throws, and the catch reports it, so nothing after it runs.
                        if (idArray.Length > 5)
                        {
                            for (int a = 0; a < 5; a++)
                            {
                                is_mork[a] = Convert.ToInt32(idArray[a]);
                            }
                        }
                        else
                        {
                            is_mork = new int[idArray.Length];
                            for (int j = 0; j < idArray.Length; j++)
                            {
                                is_mork[j] = Convert.ToInt32(idArray[j]);
                            }
                        }
                        // The ids are stored as a JSON array string in the sidkind user setting
                        // and saved before WorkTraining runs.
                        var value = JsonConvert.SerializeObject(is_mork);
                        Properties.Settings.Default.sidkind = value;
                        Properties.Settings.Default.Save();
                        WorkTraining(PublicClass.websiteid);
                    }

                    // Runs whether or not new ids were saved.
                    SidkindFormat();

                    string[] stringArray = mark.Split('|');
                    // BackgroundWorker throws if RunWorkerAsync is called while it is busy. Here a
                    // busy worker instead signals the page, and the request is dropped.
                    if (bgw_analysis.IsBusy)
                    {
                        StartSenior("bgw_analysis_busy");
                        return;
                    }
                    bgw_analysis.RunWorkerAsync(stringArray);
                }
            }
            catch (Exception r)
            {
                MessageBox.Show(EnumXxljsglHtml.JsErrors + r.ToString());
            }
        }


        /// <summary>
        /// Follows the same start sequence as StartSeniorSearch but without the id handling, and
        /// errors show the Synchronization message.
        /// </summary>
        private void StartSynchronization(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string mark = string.Empty;
            try
            {
                if (e.Arguments != null && e.Arguments.Length > 0 && string.IsNullOrEmpty((e.Arguments)[0].ToString()) == false)
                {
                    mark = (e.Arguments)[0].ToString();
                    string[] stringArray = mark.Split('|');
                    if (bgw_analysis.IsBusy)
                    {
                        StartSenior("bgw_analysis_busy");
                        return;
                    }
                    bgw_analysis.RunWorkerAsync(stringArray);
                }
            }
            catch (Exception r)
            {
                MessageBox.Show(EnumXxljsglHtml.Synchronization + r.ToString());
            }
        }

    }
}
