/*
 * Handles browser events for this form and for calls coming from the page. The load handlers set
 * the window title and, once the main frame has loaded, run a script method for the current
 * website id. Requests whose URL contains a marker are answered from a resource embedded in the
 * assembly, picked from the language setting in PublicClass. Each handler callback loads that
 * resource again on its own. The script-callable methods read string arguments from the page,
 * split them on '|', and open a book list through Utils unless Utils.IsWebIndexBook reports true;
 * shared state comes from PublicClass, gLrPeizhiBLL and the user settings.
 */
using System;
using System.Windows.Forms;
using Net.HtmlUI;
using Chromium;
using Chromium.Event;
using System.Text;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Data;
using LRAnalysis.Code;
using Chromium.Remote;
using Chromium.Remote.Event;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Newtonsoft.Json;


namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmPriteTra_Load(object sender, EventArgs e)
        {
            try
            {
                // The title joins the title, website id and login name, with the same separator
                // literal between each pair; string.Concat turns a null element into an empty
                // string rather than failing.
                this.Text = string.Concat(new string[] { PublicClass.title, "1250", PublicClass.websiteid, "1250", PublicClass.loginname });
            }
            catch (Exception ex)
            {
                MsgTip.ShowMsgError("1256" + ex.ToString());
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            try
            {
                var isMainFrame = e.Frame.IsMain;
                // OnLoadEnd fires once for every frame, including child frames, so this check
                // keeps the script method from running more than once per page load.
                if (isMainFrame)////页面加载完执行一次
                {
                    Utils.RunJsMethod(PublicClass.websiteid);
                }
            }
            catch (Exception ex)
            {
                MsgTip.ShowMsgError("1294" + ex.ToString());
            }
        }
        /// <summary>
        /// 页面交互方法(保存)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveForm(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string msg = "";
            // Returns silently when the page passes no argument or an empty first argument;
            // otherwise the text is only shown in an error tip and nothing is stored here.
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                msg = e.Arguments[0].ToString();
            }
            else
            {
                return;
            }
            MsgTip.ShowMsgError("1342" + msg);
        }
      
        /// <summary>
        /// 拦截URL并自行处理,该方法用来方法资源,注射html页面或者url加载js,css
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmPriteTra_GetResourceHandler(object sender, CfxGetResourceHandlerEventArgs e)
        {
            try
            {
                // Only URLs containing the marker get a custom handler; for all other requests
                // e.Handler stays unset and the browser loads them normally.
                var isLocal = e.Request.Url.Contains("1364");
                if (isLocal)
                {
                    CfxResourceHandler handler = new CfxResourceHandler();
                    // The browser calls ProcessRequest first, then GetResponseHeaders, then
                    // ReadResponse, so the headers handler must report the same byte length that
                    // ReadResponse writes.
                    handler.ProcessRequest += new CfxProcessRequestEventHandler(Handler_ProcessRequest);
                    handler.ReadResponse += new CfxReadResponseEventHandler(Handler_ReadResponse);

                    handler.GetResponseHeaders += new CfxGetResponseHeadersEventHandler(Handler_GetResponseHeaders);
                    e.Handler = handler;
                }
            }
            catch (Exception ex)
            {
                MsgTip.ShowMsgError("1434" + ex.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Handler_ProcessRequest(object sender, CfxProcessRequestEventArgs e)
        {
            // Continue tells the browser the response is ready at once, and Result = true accepts
            // the request instead of cancelling it.
            e.Callback.Continue();
            e.Result = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetResourceOrExternalFile() {
        string r = "";
            // The markers are tested in order and the first one found in lng wins, so a value that
            // matches several markers takes the earliest branch; with no match, the first branch's
            // value is used as the default.
            if (PublicClass.lng.Contains("1468"))
            {
                r = "1476";
            }
            else if (PublicClass.lng.Contains("1548"))
            {
                r = "1560";
            }
            else if (PublicClass.lng.Contains("1634"))
            {
                r = "1642";
            }
            else if (PublicClass.lng.Contains("1710"))
            {
                r = "1718";
            }
            else if (PublicClass.lng.Contains("1786"))
            {
                r = "1794";
            }
            else
            {
                r = "1476";
            }
            return r;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetEmbeddedResource(string webUrl)
        {
            string r = string.Empty;
            // Null, empty or wrongly prefixed URLs give an empty string, which callers serve as a
            // zero-length body.
            if (string.IsNullOrEmpty(webUrl) || !webUrl.StartsWith("1918"))
            {
                Console.WriteLine("1940" + webUrl);
                return r;
            }
            Uri uri = new Uri(webUrl);
            Assembly assembly = Assembly.GetExecutingAssembly();
            string urlFilePath = string.Format("1964", uri.Host, uri.AbsolutePath);
            // Slashes become dots to match the way manifest resource names are formed, for example
            // "/a/b.html" becomes ".a.b.html", and the assembly name is added in front.
            string resourcePath = string.Format("1980", assembly.GetName().Name, urlFilePath.Replace('/', '.'));
            // Matching is a substring test, and SingleOrDefault throws InvalidOperationException
            // if more than one resource name contains the path.
            string resourceName = assembly.GetManifestResourceNames().SingleOrDefault(name => name.Contains(resourcePath));
            if (!string.IsNullOrEmpty(resourceName) && assembly.GetManifestResourceInfo(resourceName) != null)
            {
                using (BinaryReader sr = new BinaryReader(assembly.GetManifestResourceStream(resourceName)))
                {
                    // The whole stream is read into memory in one call, with its length cast to
                    // int.
                    byte[] bytes = sr.ReadBytes((int)sr.BaseStream.Length);
                    r = Encoding.UTF8.GetString(bytes);
                    sr.Close();
                }
                Console.WriteLine("1998" + webUrl);
            }
            else
            {
                Console.WriteLine("1940" + webUrl);//没有内嵌资源
            }
            return r;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Handler_GetResponseHeaders(object sender, CfxGetResponseHeadersEventArgs e)
        { 
            // Status 200 and text/html are sent even when no resource was found; in that case the
            // body is empty and its length is 0.
            e.Response.Status = 200;
            //设置返回类型
            e.Response.MimeType = "text/html";

            string str = GetEmbeddedResource(GetResourceOrExternalFile());
            // The length is the UTF-8 byte count of the same string that ReadResponse encodes, not
            // its character count, so multi-byte text is measured correctly.
            e.ResponseLength = Encoding.UTF8.GetBytes(str).Length;

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Handler_ReadResponse(object sender, CfxReadResponseEventArgs e)
        { 
            string str = GetEmbeddedResource(GetResourceOrExternalFile());
            byte[] buffer = (byte[])Encoding.UTF8.GetBytes(str);
            e.BytesRead = buffer.Length;
            // Copies the whole encoded body into the native output buffer in one step and reports
            // its byte count as the bytes read.
            Marshal.Copy(buffer, 0, e.DataOut, buffer.Length);
            e.Result = true;
        }

        /// <summary>  
        ///  页面交互方法
        /// </summary> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenTherapyOptionsForm(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string msg = "";
                bool bMsContainPoint = false;
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    msg = e.Arguments[0].ToString();
                    // A second argument, if present, carries comma-separated point values.
                    bMsContainPoint = e.Arguments.Length>1?true:false;
                }
                else
                {
                    return;
                }
                if (bMsContainPoint)
                {
                    int[] iTemp = new int[5];
                    var strArr = e.Arguments[1].ToString().Split(',');
                    // If there are more than five values, only the first five are kept
                    // ("1,2,3,4,5,6" becomes [1,2,3,4,5]); otherwise all are kept ("1,2" becomes
                    // [1,2]). A non-numeric value makes Convert.ToInt32 throw, which the catch
                    // below reports.
                    var bMbLx = strArr.Length > 5;
                    if (bMbLx)
                    {
                        for (int index = 0; index < 5; index++)
                        {
                            iTemp[index] = Convert.ToInt32(strArr[index]);
                        }
                    }
                    else
                    {
                        iTemp = new int[strArr.Length];
                        for (int index = 0; index < strArr.Length; index++)
                        {
                            iTemp[index] = Convert.ToInt32(strArr[index]);
                        }
                    }
                    // The points are saved as a JSON array in the user settings and written to
                    // disk before Utils.ChangeState runs.
                    string points = JsonConvert.SerializeObject(iTemp);
                    Properties.Settings.Default.PointValues = points;
                    Properties.Settings.Default.Save();
                    Utils.ChangeState(PublicClass.websiteid);
                }
                // UpdateView runs whether or not point values were sent.
                UpdateView();
                string[] body = msg.Split('|');
                // If Utils.IsWebIndexBook returns true, a message box is shown and the
                // '|'-separated parts of the first argument are never passed on to open a book
                // list.
                if (Utils.IsWebIndexBook(gLrPeizhiBLL))
                {
                    MessageBox.Show(this, "2020");
                    return;
                }
                Utils.OpenBookList(gLrPeizhiBLL, body);
            }
            catch (Exception ex)
            {
                MsgTip.ShowMsgError("2046" + ex.ToString());
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenSingleBook(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string msg = "";
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    msg = e.Arguments[0].ToString();
                }
                else
                {
                    return;
                }
                // Same flow as OpenTherapyOptionsForm, but without any handling of point values or
                // a view refresh.
                string[] str = msg.Split('|');
                if (Utils.IsWebIndexBook(gLrPeizhiBLL))
                {
                    MessageBox.Show(this, "2020");
                    return;
                }
                Utils.OpenBookList(gLrPeizhiBLL, str);
            }
            catch (Exception ex)
            {
                MsgTip.ShowMsgError("2078" + ex.ToString());
            }
        }
    }
}
