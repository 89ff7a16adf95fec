/*
 * Hosts this form's page in an embedded Chromium browser and routes browser events back into C#.
 * Loading navigates to a string built from shared PublicClass values, and when the main frame
 * finishes loading, search options are set for the current site. A request whose URL is exactly
 * "?html/" is answered in-process with an embedded assembly resource chosen by the PublicClass.lng
 * setting. JavaScript calls arrive through V8 handler events that split a '|'-separated argument
 * and either store it in HeaderSeggestions or, if values are already present, fire the search
 * button handler.
 */
using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Net.HtmlUI;
using System.Diagnostics;
using System.Reflection;
using LRAnalysis.Code;
using System.IO;
using System.Runtime.InteropServices;
using Chromium;
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using Microsoft.Win32;
using C1.C1Zip;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        private void OnLoad_(object sender, EventArgs e)
        {
            try
            {
                // The three PublicClass values are joined with the literal ":1250" between each
                // pair; any exception from the navigation is shown in an alert instead of being
                // thrown.
                NavigateTo(PublicClass.title + ":1250" + PublicClass.websiteid + ":1250" + PublicClass.loginname);
            }
            catch (Exception ex)
            {
                alert("Excel获取异常：" + ex.ToString());
            }
        }
        private void frmPriteTra_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            try
            { if (e.Frame.IsMain)
                { SetSearchOption(PublicClass.websiteid);
                }
            }
            catch (Exception ex)
            {
                alert("加载成功事件异常：" + ex.ToString());
            }
        }
        private void frmPriteTra_OnV8HandlerExecute_String(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string strParameters = null;

            // A missing or empty first argument leaves strParameters null and shows no alert.
            if (e.Parameters != null && e.Parameters.Length > 0)
            {
                if (!string.IsNullOrEmpty(e.Parameters[0].ToString()))
                {
                    strParameters = e.Parameters[0].ToString();
                    alert("JS给C#传值：" + strParameters);
                }
            }
        }
        private void frmPriteTra_OnGetResourceHandler(object sender, CfxGetResourceHandlerEventArgs e)
        {
            try
            {
                // Only a request whose URL equals "?html/" exactly gets a custom handler; for any
                // other URL no return value is set.
                bool IsDir = (e.Request.Url == @"?html/");

                if (IsDir)
                {
                    // The three events are served together: headers report the length, and the
                    // read returns the body, both computed from the same GetContent call.
                    CfxResourceHandler response = new CfxResourceHandler();
                    response.OnProcessRequest += ResponseFilter_OnProcessRequest;
                    response.OnGetResponseHeaders += ResponseFilter_OnGetResponseHeaders;
                    response.OnReadResponse += ResponseFilter_OnReadResponse;
                    e.SetReturnValue(response);
                }
            }
            catch (Exception ex)
            {
                alert("响应资源文件异常：" + ex.ToString());
            }
        }
        private void ResponseFilter_OnProcessRequest(object sender, CfxProcessRequestEventArgs e)
        {
            // The response is built in memory, so the request is marked ready at once rather than
            // waiting for other work.
            e.Callback.Continue();
            e.SetReturnValue(true);
        }
        private void ResponseFilter_OnReadResponse(object sender, CfxReadResponseEventArgs e)
        {
            byte[] arr = null;
            // All bytes are copied into DataOut in one call, and BytesRead reports that full
            // count.
            arr = System.Text.Encoding.UTF8.GetBytes(GetResourceContent(GetContent()));
            e.BytesRead = arr.Length;
            Marshal.Copy(arr, 0, e.DataOut, arr.Length);
            e.SetReturnValue(true);
        }
        private void ResponseFilter_OnGetResponseHeaders(object sender, CfxGetResponseHeadersEventArgs e)
        {
            // The length is taken from the UTF-8 byte count, not the character count, so it
            // matches what the read writes out; both calls must produce the same content for the
            // length to be correct.
            e.ResponseLength = System.Text.Encoding.UTF8.GetBytes(GetResourceContent(GetContent())).Length;
            e.Response.MimeType = @"text/html";
            e.Response.Status = 200;
        }
        private string GetContent()
        { string strContent = string.Empty;

            // The branch is chosen by comparing PublicClass.lng with fixed language names; any
            // value that matches none of them falls through to the final else.
            if (PublicClass.lng == "汉语")
            {
                strContent = @"";
            }
            else if (PublicClass.lng == "蒙古语")
            {
                strContent = @"";
            }
            else if (PublicClass.lng == "藏语")
            {
                strContent = @"";
            }
            else if (PublicClass.lng == "彝语")
            {
                strContent = @"";
            }
            else if (PublicClass.lng == "维语")
            {
                strContent = @"";
            }
            else
            {
                strContent = @"";
            }
            return strContent;
        }
        private string GetResourceContent(string strUrl)
        { string strContent = string.Empty;
            if (string.IsNullOrEmpty(strUrl) || !strUrl.Contains("http://"))
            { Debug.WriteLine("四大语种HTML文件读取失败：" + strUrl);
                return strContent;
            }
            var uri = new Uri(strUrl);
            Assembly asm = Assembly.GetExecutingAssembly();
            string strPath = string.Format(@"{0}{1}", uri.Host, uri.AbsolutePath);
            string strResourcePath = string.Format(@"{0}.{1}", asm.GetName().Name, strPath.Replace('/', '.'));
            // The name is matched by suffix; SingleOrDefault throws if more than one resource ends
            // with it, and returns null if none does.
            string resname = asm.GetManifestResourceNames().SingleOrDefault(name => name.EndsWith(strResourcePath));
            if (string.IsNullOrEmpty(resname) || asm.GetManifestResourceInfo(resname) == null)
            {
                Debug.WriteLine("四大语种HTML文件读取失败：" + strUrl);
                return strContent;
            }
            using (BinaryReader reader = new BinaryReader(asm.GetManifestResourceStream(resname)))
            {
                // The whole resource is read in one call and decoded as UTF-8.
                byte[] bytes = reader.ReadBytes((int)reader.BaseStream.Length);
                strContent = System.Text.Encoding.UTF8.GetString(bytes);
                reader.Close();
            }
            Debug.WriteLine("文件内容：" + strUrl);
            return strContent;
        }
        private void run(object sender, CfrV8HandlerExecuteEventArgs e) // Called when the CefV8Handler gets executed.
        {
            try
            {
                if (e.Parameters != null && e.Parameters.Length > 0 && !string.IsNullOrEmpty(e.Parameters[0].ToString()))
                {
                    var strParameters = e.Parameters[0].ToString();
                    string[] strHidParams;
                    // A second argument means a comma-separated height list was passed along with
                    // the '|'-separated values.
                    bool jDirection = e.Parameters.Length > 1;
                    if (jDirection)
                    {
                        int[] iHeights = new int[5];
                        string[] strHeights = e.Parameters[1].ToString().Split(',');
                        // At most five heights are kept. For example, "10,20,30,40,50,60" keeps 10
                        // to 50, while "10,20" gives a two-item array. A non-numeric item makes
                        // Convert.ToInt32 throw, which the catch below reports.
                        if (strHeights.Length > 5)
                        {
                            for (int i = 0; i < 5; i++)
                            {
                                iHeights[i] = Convert.ToInt32(strHeights[i]);
                            }
                        }
                        else
                        {
                            iHeights = new int[strHeights.Length];
                            for (int j = 0; j < strHeights.Length; j++)
                            {
                                iHeights[j] = Convert.ToInt32(strHeights[j]);
                            }
                        }
                        // The heights are encoded into script text, then evaluated on
                        // EditorClass.Instance before it is refreshed and the search suggestions
                        // are set.
                        string strScript = (string)EncodeObject(iHeights);
                        EditorClass.Instance.Evaluate(strScript);
                        EditorClass.Instance.Refresh();
                        SetSearchSeggestion(PublicClass.websiteid);
                    }
                    ClearHeaderSeggestions();
                    strHidParams = strParameters.Split('|');
                    // If values are already present, the new values are not stored and the search
                    // button handler runs instead.
                    if (HeaderSeggestions.HasValues)
                    {
                        OnBtnSearch(this, "点搜索按钮！");
                        return;
                    }
                    HeaderSeggestions.SetValues(strHidParams);
                }
            }
            catch (Exception ex)
            { alert("发生异常：" + ex.ToString());
            }
        }
        private void frmPriteTra_OnV8HandlerExecute_Search(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // This handles the same input as the second half of run, without the height list
                // or the clearing step.
                if (e.Parameters != null && e.Parameters.Length > 0 && !string.IsNullOrEmpty(e.Parameters[0].ToString()))
                {
                    string strParameters = e.Parameters[0].ToString();
                    string[] strHidParams = strParameters.Split('|');
                    if (HeaderSeggestions.HasValues)
                    {
                        OnBtnSearch(this, "点搜索按钮！");
                        return;
                    }
                    HeaderSeggestions.SetValues(strHidParams);
                }
            }
            catch (Exception ex)
            {
                alert("搜索条件传值异常：" + ex.ToString());
            }
        }
    }
}
