/*
 * Receives calls from the page's JavaScript through the embedded Chromium V8 handler for adding or
 * deleting ShenMa blocked words and adding or deleting ShenMa encyclopedia entries and entry data.
 * Each V8 handler takes the first argument as a string and queues a matching worker on the thread
 * pool. Each worker POSTs form fields to SystemPara.ShenMa_URL plus a PostURLs path. The account
 * info is encrypted with RegeditConn.encryptString and then Base64-encoded before sending. The
 * workers build a result JObject from either the decoded reply or the handler status, and most of
 * them report exceptions back to the page.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Threading;
using Chromium.Remote.Event;
using System.Net.Sockets;
using Net.HtmlUI.ChromiumCore;
using System.Web;
using System.Runtime.CompilerServices;

namespace ZalneZo    
{
    partial class BaiduXYL : JSObject
    {

        #region 神马屏蔽词
        //增加屏蔽词
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncSaveShenMaKeyWordHuaShuMsg(object param)
        {
            JObject resultJsonObj = new JObject();
            string resultMsg = string.Empty;
            // The endpoint is the plain concatenation of the ShenMa base URL and the per-operation
            // path, so the base must supply any needed trailing separator.
            string url2 = SystemPara.ShenMa_URL + PostURLs.SaveShenMaKeyWordHuaShuMsg;

            // Any exception here is swallowed without a report, whereas the delete and entry
            // workers below send an error message to the page.
            try
            {                       
                HttpHandler httpHandler = new HttpHandler();
                // The save and delete workers send the same three extra fields and differ only in
                // deleteHistory, which is "false" here and "true" in the delete worker.
                httpHandler.AddParameter("keyWordHuaByte", RegeditConn.encryptString(SystemPara.notHuaCiShi_ShenMa));
                httpHandler.AddParameter("deleteHistory", "false");
                // When this worker is queued from a handler here, param is at worst an empty
                // string and never null, so ToString does not throw.
                httpHandler.AddParameter("keyword", param.ToString());
                // The account info is encrypted first and the ciphertext is then Base64-encoded,
                // which keeps it safe to send as a form value.
                httpHandler.AddParameter("multiUserInfo", StringUtils.toBase64(RegeditConn.encryptString(SystemPara.multiUserInfo)));
                resultMsg = httpHandler.doPost(url2);
                bool Complete = httpHandler.isComplete();
                // When isComplete reports false, the body is decoded with Base64.base642China and
                // deserialized, and the explicit cast to JObject throws if the top-level value is
                // not an object. Otherwise the handler status is recorded with Success false.
                if (!Complete)
                {
                    resultJsonObj = (JObject)JSON.Deserialize(Base64.base642China(resultMsg));
                }
                else
                {
                    resultJsonObj.Add("Success", false);
                    resultJsonObj.Add("Status", httpHandler.getStatus());
                }
            }
            catch (Exception ex)
            {

            }
        }        
        //删除屏蔽词
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteShenMaKeyWordHuaShuMsg(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string keyword = string.Empty;

                // The argument is used only if at least one exists, it is non-null and its string
                // form is non-empty. In every other case the empty keyword is still queued, so the
                // server request is made anyway.
                if (e.Arguments.Length > 0 && e.Arguments[0] != null && !Convert.ToString(e.Arguments[0]).Equals(""))
                {
                    keyword = e.Arguments[0].ToString();
                }
                // The POST runs on a pool thread, so the V8 callback returns at once instead of
                // blocking the browser while the request is in flight.
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDeleteShenMaKeyWordHuaShuMsg), keyword);
            }
            catch
            {
            }
        }

        //异步删除屏蔽词
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncDeleteShenMaKeyWordHuaShuMsg(object param)
        {

            JObject resultJsonObj = new JObject();
            string resultMsg = string.Empty;
            string url2 = SystemPara.ShenMa_URL + PostURLs.DeleteShenMaKeyWordHuaShuMsg;

            // Exceptions in this worker are sent to the page by calling
            // CallMethodInvoker_ErrMessageTo_Js on the main frame of webView2's browser, with a
            // fixed message and the "Exception" classification, from the pool thread.
            try
            {
                HttpHandler httpHandler = new HttpHandler();
                httpHandler.AddParameter("keyWordHuaByte", RegeditConn.encryptString(SystemPara.notHuaCiShi_ShenMa));
                // Setting deleteHistory to "true" is the only field that separates a delete
                // request from the save request.
                httpHandler.AddParameter("deleteHistory", "true");
                httpHandler.AddParameter("keyword", param.ToString());
                httpHandler.AddParameter("multiUserInfo", StringUtils.toBase64(RegeditConn.encryptString(SystemPara.multiUserInfo)));
                resultMsg = httpHandler.doPost(url2);
                bool Complete = httpHandler.isComplete();
                if (!Complete)
                {
                    resultJsonObj = (JObject)JSON.Deserialize(Base64.base642China(resultMsg));
                }
                else
                {
                    resultJsonObj.Add("Success", false);
                    resultJsonObj.Add("Status", httpHandler.getStatus());
                }
            }
            catch (Exception ex)
            {
                ((FormBaiDuMain)this.pForm).CallMethodInvoker(((FormBaiDuMain)this.pForm).webView2.WebView.GetBrowser().MainFrame, "CallMethodInvoker_ErrMessageTo_Js", (object)"百度FoxJS异步删除神马词时调用方法失败", "Exception", "CxeptionClassification");
            }
        }
        #endregion

        #region 神马百科
        //增加词条
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCategoriesSpeech_ShenMa(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string keyword = string.Empty;
                if (e.Arguments.Length > 0 && e.Arguments[0] != null && !Convert.ToString(e.Arguments[0]).Equals(""))
                {
                    keyword = e.Arguments[0].ToString();
                }
                // This handler uses the same empty-argument fallback as the others, so an empty
                // keyword is still posted.
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSetCategoriesSpeech_ShenMa), keyword);
            }
            catch { }
        }

        //异步增加词条
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncSetCategoriesSpeech_ShenMa(object param)
        {
            JObject resultJsonObj = new JObject();
            string resultMsg = string.Empty;

            string url2 = SystemPara.ShenMa_URL + PostURLs.SetCategoriesSpeech_ShenMa;

            try
            {
                HttpHandler httpHandler = new HttpHandler();
                // Entry requests carry only the keyword and the encrypted account info, without
                // the keyWordHuaByte and deleteHistory fields that the blocked-word requests send.
                httpHandler.AddParameter("keyword", param.ToString());
                httpHandler.AddParameter("multiUserInfo", StringUtils.toBase64(RegeditConn.encryptString(SystemPara.multiUserInfo)));
                resultMsg = httpHandler.doPost(url2);
                bool Complete = httpHandler.isComplete();
                if (!Complete)
                {
                    // The reply is decoded, deserialized and cast in the same way as in the
                    // blocked-word workers, and any failure here goes to the catch, which reports
                    // to the page.
                    resultJsonObj = (JObject)JSON.Deserialize(Base64.base642China(resultMsg));
                }
                else
                {
                    resultJsonObj.Add("Success", false);
                    resultJsonObj.Add("Status", httpHandler.getStatus());
                }
            }
            catch (Exception ex)
            {
                ((FormBaiDuMain)this.pForm).CallMethodInvoker(((FormBaiDuMain)this.pForm).webView2.WebView.GetBrowser().MainFrame, "CallMethodInvoker_ErrMessageTo_Js", (object)"百度FoxJS异步增加神马行业词条时调用方法失败", "Exception", "CxeptionClassification");
            }
        }


        //增加词条数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCategoriesData_ShenMa(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string speechDataPack = string.Empty;

                if (e.Arguments.Length > 0 && e.Arguments[0] != null && !Convert.ToString(e.Arguments[0]).Equals(""))
                {

                    // The whole first argument is kept unchanged as one string, and the worker
                    // forwards it as-is.
                    speechDataPack = e.Arguments[0].ToString();

                }
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSetCategoriesData_ShenMa), speechDataPack);
            }
            catch
            {

            }
        }

        //异步增加词条数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncSetCategoriesData_ShenMa(object param)
        {
            JObject resultJsonObj = new JObject();
            string resultMsg = string.Empty;

            string url2 = SystemPara.ShenMa_URL + PostURLs.SetCategoriesData_ShenMa;

            try
            {
                HttpHandler httpHandler = new HttpHandler();
                // The data pack is posted under the form name "keyword", the same field name the
                // entry worker uses for a single keyword.
                httpHandler.AddParameter("keyword", param.ToString());
                httpHandler.AddParameter("multiUserInfo", StringUtils.toBase64(RegeditConn.encryptString(SystemPara.multiUserInfo)));
                resultMsg = httpHandler.doPost(url2);
                bool Complete = httpHandler.isComplete();
                if (!Complete)
                {
                    resultJsonObj = (JObject)JSON.Deserialize(Base64.base642China(resultMsg));
                }
                else
                {
                    resultJsonObj.Add("Success", false);
                    // The status branch stores the handler's status under "Status" alongside
                    // Success false, and it is the only place the status value is captured.
                    resultJsonObj.Add("Status", httpHandler.getStatus());
                }
            }
            catch (Exception ex)
            {
                ((FormBaiDuMain)this.pForm).CallMethodInvoker(((FormBaiDuMain)this.pForm).webView2.WebView.GetBrowser().MainFrame, "CallMethodInvoker_ErrMessageTo_Js", (object)"百度FoxJS异步增加神马行业词条数据时调用方法失败", "Exception", "CxeptionClassification");
            }
        }

        //删除词条
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DelCategoriesSpeech_ShenMa(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string value = string.Empty;
                // The same first-argument rule applies, so a missing or empty value becomes an
                // empty string rather than aborting the call.
                if (e.Arguments.Length > 0 && e.Arguments[0] != null && !Convert.ToString(e.Arguments[0]).Equals(""))
                {
                    value = e.Arguments[0].ToString();
                }
                // The delete-entry work is handed to AsyncDelCategoriesSpeech_ShenMa on the thread
                // pool, following the same queue-and-return pattern.
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDelCategoriesSpeech_ShenMa), value);
            }
            catch { }
        }

        #endregion



    }
}
