/*
 * Bridges calls from the embedded Chromium page to a backend HTTP API. Each JavaScript-facing
 * handler reads an optional first argument as a string and queues a worker on the thread pool. The
 * worker POSTs that string to a path joined to SystemPara.Tecent_URL. It sends the string in the
 * "paramjson" header, along with the session token and a fresh pkUuid. On a non-success status the
 * worker stops early. Otherwise it parses the reply as a JObject. An exception is logged and, in
 * most workers, reported to the page through a JavaScript alert.
 */
using System;
using Chromium.Remote;
using Newtonsoft.Json.Linq;
using System.Threading;
using System.Runtime.CompilerServices;
using Chromium.Remote.Event;
using System.Windows.Forms;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Data.SQLite;
using Net.HtmlUI;

namespace ZalneZo
{
    partial class BaiduXYL : Net.HtmlUI.ChromiumCore.JSObject
    {


        #region 腾讯 花数 关键词
        /// <summary>
        /// 保存达摩盘策略
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncSaveHuaShuMsg_Tecent(object param)
        {
            // Declared outside the try so the failure branch and the parse step share one result
            // slot; nothing after the try reads these locals.
            JObject oprJObj = null;
            string responseValue1 = string.Empty;
            bool flag = false;
            string URL1 = "";
            try
            {
                // A new HttpHandler per call means headers never carry over between requests, so
                // the Header.Add calls below cannot collide with earlier ones.
                HttpHandler httpHandler = new HttpHandler();
                //此链接是要提交到服务器的链接
                httpHandler.method = HttpMethod.POST;
                // Every request gets a newly created GUID in pkUuid, so two identical saves still
                // differ in this header.
                httpHandler.Header.Add("pkUuid", DESplic.CreateLocalGuid().ToString());
                // The page's argument travels as a header value, not as a request body. An empty
                // string is sent as an empty header when the page passed nothing usable.
                httpHandler.Header.Add("paramjson", param.ToString());
                httpHandler.Header.Add("token", SystemPara.UserData.AccessToken);
                //设置POST数据
                httpHandler.Header.Add(HttpHeader.CONTENT_TYPE, "application/json;charset=UTF-8");
                // The relative API path is joined to the Tecent_URL base by AppendLocalMSG; the
                // result is cast to string before Send.
                URL1 = (string)ClassToJson.AppendLocalMSG("api/huashu/tecentSaveCusHuaShuTag", SystemPara.Tecent_URL);
                responseValue1 = httpHandler.Send(URL1);
                // IsSuccessStatus is read only after Send has returned. A failed status takes the
                // early-return branch instead of the JSON parse.
                flag = httpHandler.IsSuccessStatus;
                oprJObj = new JObject();
                if (flag == false)
                {
                    oprJObj["success"] = false;
                    // On failure the raw response text, decoded as UTF-8, is kept as the message
                    // alongside success=false.
                    oprJObj["message"] = httpHandler.GetResponseTextForUTF8();
                    return;
                }
                // The cast assumes the body is a JSON object. A top-level array yields a JArray,
                // and the cast throws InvalidCastException, which the catch below handles.
                oprJObj = (JObject)JsonConvert.DeserializeObject(responseValue1);

            }
            catch (Exception ex)
            {
                // Errors are logged first, then the page is shown a fixed alert. The alert is
                // issued from this pool thread through the form's Chromium instance.
                ModelDBConnector.WriteErrorMessage(ex);
                ((Formium)pForm).Chromium.ExecuteJavascript("alert('" + "请求失败，请稍后重试" + "');");
            }
        }
        #endregion

        #region 腾讯 花数 人群
        /// <summary>
        /// 保存人群
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DomainTecentHuaShuMsgConfigData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string numIds = string.Empty;
            // All three checks must pass to use the argument. With no arguments, a null first
            // argument, or an empty string, numIds stays empty and the worker still runs with "".
            if (e.Arguments.Length != 0 && e.Arguments[0] != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                numIds = e.Arguments[0].ToString();
            }

            // QueueUserWorkItem returns at once, so the JavaScript call finishes without waiting
            // for the HTTP round trip; numIds becomes the worker's param object.
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDomainTecentHuaShuMsgConfigData), numIds);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncDomainTecentHuaShuMsgConfigData(object param)
        {
            JObject oprJObj = null;
            string responseValue1 = string.Empty;
            bool flag = false;
            string URL1 = "";
            try
            {
                HttpHandler httpHandler = new HttpHandler();
                //此链接是要提交到服务器的链接
                httpHandler.method = HttpMethod.POST;
                httpHandler.Header.Add("pkUuid", DESplic.CreateLocalGuid().ToString());
                httpHandler.Header.Add("paramjson", param.ToString());
                httpHandler.Header.Add("token", SystemPara.UserData.AccessToken);
                //设置POST数据
                httpHandler.Header.Add(HttpHeader.CONTENT_TYPE, "application/json;charset=UTF-8");
                // Posts to the same tecentSaveCusHuaShuTag endpoint as AsyncSaveHuaShuMsg_Tecent,
                // with the same headers; only the entry handler differs.
                URL1 = (string)ClassToJson.AppendLocalMSG("api/huashu/tecentSaveCusHuaShuTag", SystemPara.Tecent_URL);
                responseValue1 = httpHandler.Send(URL1);
                flag = httpHandler.IsSuccessStatus;
                oprJObj = new JObject();
                if (flag == false)
                {
                    oprJObj["success"] = false;
                    oprJObj["message"] = httpHandler.GetResponseTextForUTF8();
                    return;
                }

                oprJObj = (JObject)JsonConvert.DeserializeObject(responseValue1);
                
            }
            catch (Exception ex)
            {
                ModelDBConnector.WriteErrorMessage(ex);
                ((Formium)pForm).Chromium.ExecuteJavascript("alert('" + "请求失败，请稍后重试" + "');");
            }
        }
        #endregion

        #region 腾讯 花数 删除人群
        /// <summary>
        /// 删除人群
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DelDomainTecentHuaShuMsgConfigData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string numIds = string.Empty;
            // Same argument guard as the save handler: anything missing or empty falls back to an
            // empty string rather than aborting.
            if (e.Arguments.Length != 0 && e.Arguments[0] != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                numIds = e.Arguments[0].ToString();
            }

            // Hands the delete off to the thread pool so the page is not blocked while the request
            // runs.
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDelDomainTecentHuaShuMsgConfigData), numIds);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncDelDomainTecentHuaShuMsgConfigData(object param)
        {
            JObject oprJObj = null;
            string responseValue1 = string.Empty;
            bool flag = false;
            string URL1 = "";
            try
            {
                HttpHandler httpHandler = new HttpHandler();
                //此链接是要提交到服务器的链接
                httpHandler.method = HttpMethod.POST;
                // Here the content type carries no charset, unlike the save workers above. The
                // headers are added in a different order, which does not change what is sent.
                httpHandler.Header.Add(HttpHeader.CONTENT_TYPE, "application/json");
                httpHandler.Header.Add("paramjson", param.ToString());
                httpHandler.Header.Add("token", SystemPara.UserData.AccessToken);
                httpHandler.Header.Add("pkUuid", DESplic.CreateLocalGuid().ToString());
                // Only the endpoint path differs from the save workers; a successful reply is
                // parsed the same way.
                URL1 = (string)ClassToJson.AppendLocalMSG("api/huashu/tecentDelCusHuaShuTag", SystemPara.Tecent_URL);
                responseValue1 = httpHandler.Send(URL1);
                flag = httpHandler.IsSuccessStatus;
                oprJObj = new JObject();
                if (flag == false)
                {
                    oprJObj["success"] = false;
                    oprJObj["message"] = httpHandler.GetResponseTextForUTF8();
                    return;
                }
                oprJObj = (JObject)JsonConvert.DeserializeObject(responseValue1);
            }
            catch (Exception ex)
            {
                ModelDBConnector.WriteErrorMessage(ex);
                ((Formium)pForm).Chromium.ExecuteJavascript("alert('" + "请求失败，请稍后重试" + "');");
            }
        }
        #endregion

        #region 腾讯 花数 关键词

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveTecentKeyWordHuaShuMsg(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string numIds = string.Empty;
            if (e.Arguments.Length != 0 && e.Arguments[0] != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                numIds = e.Arguments[0].ToString();
            }

            // Queues the keyword save worker with the same empty-string fallback for a missing
            // argument.
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSaveTecentKeyWordHuaShuMsg), numIds);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncSaveTecentKeyWordHuaShuMsg(object param)
        {

            JObject oprJObj = null;
            string responseValue1 = string.Empty;
            bool flag = false;
            string URL1 = "";
            try
            {
                HttpHandler httpHandler = new HttpHandler();
                //此链接是要提交到服务器的链接
                httpHandler.method = HttpMethod.POST;
                // Uses the plain application/json content type, matching the delete worker rather
                // than the other save workers.
                httpHandler.Header.Add(HttpHeader.CONTENT_TYPE, "application/json");
                httpHandler.Header.Add("paramjson", param.ToString());
                httpHandler.Header.Add("token", SystemPara.UserData.AccessToken);
                httpHandler.Header.Add("pkUuid", DESplic.CreateLocalGuid().ToString());
                // Posts to the same tecentSaveCusHuaShuTag path as the other save workers.
                URL1 = (string)ClassToJson.AppendLocalMSG("api/huashu/tecentSaveCusHuaShuTag", SystemPara.Tecent_URL);
                responseValue1 = httpHandler.Send(URL1);
                flag = httpHandler.IsSuccessStatus;
                oprJObj = new JObject();
                if (flag == false)
                {
                    oprJObj["success"] = false;
                    oprJObj["message"] = httpHandler.GetResponseTextForUTF8();
                    return;
                }
                oprJObj = (JObject)JsonConvert.DeserializeObject(responseValue1);
            }
            catch (Exception ex)
            {
                // Unlike the other workers, this catch only logs; the page gets no alert when the
                // keyword save throws.
                ModelDBConnector.WriteErrorMessage(ex);
            }
        }

        /// <summary>
        /// 删除人群
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteTecentKeyWordHuaShuMsg(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string numIds = string.Empty;
            // Same guard as the other handlers: a missing, null or empty first argument leaves
            // numIds as "".
            if (e.Arguments.Length != 0 && e.Arguments[0] != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                numIds = e.Arguments[0].ToString();
            }

            // Queues AsyncDeleteTecentKeyWordHuaShuMsg with numIds as its state, returning to the
            // page immediately.
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDeleteTecentKeyWordHuaShuMsg), numIds);
        }

        #endregion

       

    }
}
