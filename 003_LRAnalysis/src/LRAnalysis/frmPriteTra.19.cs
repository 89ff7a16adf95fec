using System;
using System.Data;
using System.Linq;
using Net.HtmlUI;
using LRAnalysis.Code;
using Chromium.Remote.Event;
using Chromium;
using System.Windows.Forms;
using System.IO;
using Chromium.Event;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;

namespace LRAnalysis
{
    /// <summary>
    /// 彩种分析-开奖报告
    /// </summary>
    public partial class frmPriteTra : HtmlUIForm
    {
        #region  页面创建事件 private void MainForm_Load(object sender, EventArgs e)

        /// <summary>
        /// 加载页面
        /// </summary>

        private void MainForm_Load(object sender, EventArgs e) {
            try {
                // The window caption joins the title, site id and login name with commas; any
                // exception is shown as a warning and loading goes on.
                Text = PublicClass.title + "," + PublicClass.websiteid + "," + PublicClass.loginname;
            }
            catch (Exception ex) {
                MsgBox.Warning("程序运行异常!" + ex.ToString());
                return;
            }
        }
        #endregion
        #region 浏览器完全载入后所执行的事件 private void browser_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        /// <summary>
        /// 浏览器完全载入后所执行的事件
        /// </summary>
        private void browser_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e) {
            try {
                bool IsRef = false;
                bool blnRef = Convert.ToBoolean(e.Frame.IsMain);
                if (!blnRef) {
                    IsRef = blnRef;
                }
                // IsRef is false on both paths above, so loadWebSiteId is called for every frame
                // that finishes loading, not only the main one.
                if (!IsRef) {
                    //调用CallMethods方法来调用JavaScript的loadWebSiteId方法来加载当前采集站点
                    CallMethod("loadWebSiteId", PublicClass.websiteid);
                }
            }
            catch (Exception ex) {
                MsgBox.Warning("程序运行异常!" + ex.ToString());
                return;
            }
        }
        #endregion
        #region 显示网页传来的消息 private void browser_OnShowMessage(object sender, CfrV8HandlerExecuteEventArgs e)
        private void browser_OnShowMessage(object sender, CfrV8HandlerExecuteEventArgs e) {
            // A missing or empty first argument is ignored without any message.
            if (e.Arguments == null || e.Arguments.Length == 0) {
                return;
            }
            if (string.IsNullOrEmpty(e.Arguments[0].ToString())) {
                return;
            }
            string strMessage = e.Arguments[0].ToString();
            MsgBox.Warning("提示：" + strMessage);
        }
        #endregion
        #region 加载查询到的数据 private void browser_OnProtocolExecution(object sender, CfrV8HandlerExecuteEventArgs e)
        private void browser_OnProtocolExecution(object sender, CfrV8HandlerExecuteEventArgs e) {
            try {
                string strAction;
                if (e.Arguments == null || e.Arguments.Length == 0) {
                    return;
                }
                if (string.IsNullOrEmpty(e.Arguments[0].ToString())) {
                    return;
                }
                strAction = e.Arguments[0].ToString();
                // Any second argument counts as a number list, which is saved before the query
                // starts.
                bool isFive = e.Arguments.Length > 1;
                if (isFive) {
                    int[] intFiveArray = new int[5];
                    string[] strTopicArray = e.Arguments[1].ToString().Split(',');
                    // More than five entries keeps only the first five, so "3,8,12,20,25,31" gives
                    // [3,8,12,20,25]. Five or fewer keeps every entry, so "1,2" gives [1,2].
                    bool isTopic = strTopicArray.Length > 5;
                    if (isTopic) {
                        for (int k = 0; k < 5; k++) {
                            // A non-numeric entry makes Convert.ToInt32 throw. The catch below
                            // then shows a warning, so nothing is saved and no query runs.
                            intFiveArray[k] = Convert.ToInt32(strTopicArray[k]);
                        }
                    }
                    else {
                        intFiveArray = new int[strTopicArray.Length];
                        for (int j = 0; j < strTopicArray.Length; j++) {
                            intFiveArray[j] = Convert.ToInt32(strTopicArray[j]);
                        }
                    }
                    // The joined numbers go to the user setting "number" first, and then the
                    // site's config is saved for the current website id.
                    string strVicle = PublicUtils.ArrayInt2String(intFiveArray);
                    Properties.Settings.Default.number = strVicle;
                    Properties.Settings.Default.Save();
                    PublicClass.SaveConfig(PublicClass.websiteid);
                }
                // The report is cleared before the busy check, so it is emptied even when the new
                // query is refused.
                ClearReport();
                string[] arrVolicle = strAction.Split('|');
                // BackgroundWorker can run only one job at a time, so a second request while busy
                // just shows a wait message.
                if (bgWorker.IsBusy) {
                    MessageBox.Show(this, "正在查询，请稍候...");
                    return;
                }
                // The split action parts are passed as the worker argument.
                bgWorker.RunWorkerAsync(arrVolicle);
            }
            catch (Exception ex) {
                MsgBox.Warning("程序运行异常!" + ex.ToString());
                return;
            }
        }
        #endregion
        #region 按号码查询 private void browser_OnNumberQuery(object sender, CfrV8HandlerExecuteEventArgs e)
        private void browser_OnNumberQuery(object sender, CfrV8HandlerExecuteEventArgs e) {
            try {
                if (e.Arguments == null || e.Arguments.Length == 0) {
                    return;
                }
                if (string.IsNullOrEmpty(e.Arguments[0].ToString())) {
                    return;
                }
                string strAction = e.Arguments[0].ToString();
                // Same queuing as the report query, but no numbers are saved and the report is not
                // cleared first.
                string[] arrVolicle = strAction.Split('|');
                if (bgWorker.IsBusy) {
                    MessageBox.Show(this, "正在查询，请稍候...");
                    return;
                }
                bgWorker.RunWorkerAsync(arrVolicle);
            }
            catch (Exception ex) {
                MsgBox.Warning("程序运行异常!" + ex.ToString());
                return;
            }
        }
        #endregion
        #region 获取响应流信息 private void browser_OnGetResourceHandlerEvent(object sender, CfxGetResourceHandlerEventArgs e)
        private void browser_OnGetResourceHandlerEvent(object sender, CfxGetResourceHandlerEventArgs e) {
            try {
                //在网页中输出x://开头则提取本地静态资源
                if (e.Request.Url.StartsWith("x://")) {
                    CfxResourceHandler rh = null;
                    rh = new CfxResourceHandler();

                    // The three callbacks below do the work: accept the request, report the
                    // headers and length, then write the body.
                    rh.ProcessRequest += rh_OnProcessRequestEvent;
                    rh.GetResponseHeaders += rh_OnGetResponseHeadersEvent;
                    rh.ReadResponse += rh_OnReadResponseEvent;

                    e.SetReturnValue(rh);
                }
            }
            catch (Exception ex) {
                MsgBox.Warning("程序运行异常!" + ex.ToString());
                return;
            }
        }

        #endregion

        #region 获取本地静态资源数据 void rh_OnProcessRequestEvent(object sender, CfxProcessRequestEventArgs e)
        void rh_OnProcessRequestEvent(object sender, CfxProcessRequestEventArgs e) {
            // The request is accepted at once, because the content is already in the assembly.
            e.Callback.Continue();
            e.SetReturnValue(true);
        }
        #endregion

        #region 请求资源 void rh_OnGetResponseHeadersEvent(object sender, CfxGetResponseHeadersEventArgs e)
        void rh_OnGetResponseHeadersEvent(object sender, CfxGetResponseHeadersEventArgs e) {
            // Content-Length is taken from the same language-based page and the same encoding as
            // the body read below, so the two sizes agree. The requested URL itself is not used.
            e.ResponseLength = Encoding.Default.GetBytes(GetRequestBody(GetRequestString())).Length;
            e.Response.MimeType = "text/html";
            e.Response.Status = 200;
        }
        #endregion

        #region 请求回应参数 void rh_OnReadResponseEvent(object sender, CfxReadResponseEventArgs e)
        void rh_OnReadResponseEvent(object sender, CfxReadResponseEventArgs e) {
            // The body is rebuilt on each read and the whole page is copied into the output buffer
            // in one call.
            byte[] bodyBytes = Encoding.Default.GetBytes(GetRequestBody(GetRequestString()));
            e.BytesRead = bodyBytes.Length;
            Marshal.Copy(bodyBytes, 0, e.DataOut, bodyBytes.Length);
            e.SetReturnValue(true);
        }
        #endregion

        #region 获取请求资源字符串 string GetRequestString()
        /// <summary>
        /// 按当前语言获取请求资源地址
        /// </summary>
        /// <returns></returns>
        string GetRequestString() {
            string resourcePath = string.Empty;
            // Only the prefix of the language code is checked, so "cn" and "cn-..." pick the same
            // page.
            if (PublicClass.lng.StartsWith("cn")) {
                resourcePath = "x://html/LotteryReport.html";
            }
            else if (PublicClass.lng.StartsWith("tw")) {
                resourcePath = "x://html/LotteryReport_tw.html";
            }
            else if (PublicClass.lng.StartsWith("en")) {
                resourcePath = "x://html/LotteryReport_en.html";
            }
            else if (PublicClass.lng.StartsWith("jp")) {
                resourcePath = "x://html/LotteryReport_jp.html";
            }
            else if (PublicClass.lng.StartsWith("kr")) {
                resourcePath = "x://html/LotteryReport_kr.html";
            }
            else {
                // Any unknown language falls back to the same page as "cn".
                resourcePath = "x://html/LotteryReport.html";
            }
            return resourcePath;
        }
        #endregion

        #region 获取嵌入的请求资源内容 string GetRequestBody(string requestUrl)
        /// <summary>
        /// 获取嵌入到程序集中的请求资源内容
        /// </summary>
        /// <returns></returns>
        string GetRequestBody(string requestUrl) {
            string html = string.Empty;
            if (string.IsNullOrEmpty(requestUrl) || !requestUrl.StartsWith("x://")) {
                Console.WriteLine(string.Format("Loading \"{0}\"", requestUrl));
                return html;
            }
            Uri uri = new Uri(requestUrl);
            Assembly frm = Assembly.GetExecutingAssembly();
            string filepath = string.Format("{0}{1}", uri.Authority, uri.AbsolutePath);
            // Slashes become dots, following the way embedded resource names are built. If the
            // assembly were named LRAnalysis, this gives "LRAnalysis.html.LotteryReport.html".
            string resourcePath = string.Format("{0}.{1}", frm.GetName().Name, filepath.Replace('/', '.'));
            // The name is matched by suffix. SingleOrDefault throws if more than one resource ends
            // with this name, and the caller's catch does not cover that.
            string file = frm.GetManifestResourceNames().SingleOrDefault(name => name.EndsWith(resourcePath));
            if (string.IsNullOrEmpty(file) || frm.GetManifestResourceInfo(file) == null) {
                Console.WriteLine(string.Format("Loading \"{0}\"", requestUrl));
                return html;
            }
            using (BinaryReader sr = new BinaryReader(frm.GetManifestResourceStream(file))) {
                // The whole resource is read at once, and its length is cast to int. The bytes are
                // decoded with Encoding.Default, the same encoding the handlers use to turn the
                // text back into bytes.
                byte[] bytes = sr.ReadBytes((int)sr.BaseStream.Length);
                html = Encoding.Default.GetString(bytes);
                sr.Close();
            }
            Console.WriteLine(string.Format("Loading Resource \"{0}\"", requestUrl));
            return html;
        }
        #endregion
    }
}
