/*
 * Connects JavaScript calls from the embedded Chromium page to the 360 plugin HTTP endpoints. Each
 * V8 handler reads an optional first string argument and queues a worker on the thread pool, so
 * the HTTP round trip runs off the browser callback thread. Each worker builds its own HttpHandler
 * with the app id, client type and an api key, then calls a path under the Zoos_360URL base
 * address. A session error becomes an object with result false and a no_login value; otherwise the
 * response body is parsed as a JSON object. Results and caught exceptions go back to the page
 * through the executeOnRaiseException function, tagged "getData", "setData" or "HttpHandler".
 */
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using System.Reflection;
using Chromium;
using Chromium.WebBrowser;
using Chromium.Event;
using Newtonsoft.Json.Linq;
using NPOI.SS.UserModel;
using System.Security.Cryptography;
using System.Threading;
using System.Web;
using Net.HtmlUI;
using System.Runtime.CompilerServices;
using NPOI.SS.Formula.Functions;

namespace ZalneZo
{
    internal partial class BaiduXYL : JSObject
    {

        #region 360

        /// <summary>
        /// Worker for loading the plugin data: it calls /api/plugin/baidu, adds AuthSessionItem on
        /// success and hands the JSON text to the page under the "getData" tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncGetData_360(Object sender)
        {
            string str_Data = string.Empty;
            // Starts as an empty object so the session-error branch can add its two keys straight
            // away.
            JObject para_objects = new JObject();

            try
            {
                // A new handler is created on every call, so concurrent workers never share
                // request parameters.
                HttpHandler httpHandler = new HttpHandler();
                httpHandler.RequestType = 2;
                httpHandler.DeflateEnabled = true;
                httpHandler.Add("app_id", UserInfo.Current.Client.AppId);
                httpHandler.Add("client_type", UserInfo.Current.Client.ClientType);

                // The api key is derived from the executing assembly, so every request from this
                // class carries the same key.
                httpHandler.Add("apikey", CommFunc.OpenApiKey(Assembly.GetExecutingAssembly()).ToString());

                // The base address comes from the Zoos_360URL parameter, with
                // SystemPara.Zoos_360URL passed as the second argument; the endpoint path is
                // appended with no separator, so the base must not end in a slash.
                string strUrl = (string)SystemPara.GetPara("Zoos_360URL", SystemPara.Zoos_360URL);

                str_Data = (string)httpHandler.Get(strUrl + "/api/plugin/baidu", 30);

                // The session check comes before parsing, so a session error gives result false
                // without the body being read as JSON.
                bool bIsSessionError = httpHandler.IsSessionError();
                if (bIsSessionError)
                {
                    para_objects.Add("result", false);
                    para_objects.Add("no_login", httpHandler.GetHValue(Textes.HTTP_NO_LOGIN));
                }
                else
                {
                    // The explicit cast throws if the body is a JSON array or another non-object.
                    // A null result then fails at Add. In both cases the catch reports the failure
                    // under the "HttpHandler" tag.
                    para_objects = (JObject)(JsonStrHandler.GetFromJsonString(str_Data));
                    // AuthSessionItem is added only on the success path and carries
                    // SystemPara.AuthMaxTime to the page.
                    para_objects.Add("AuthSessionItem", SystemPara.AuthMaxTime);
                }

                ((ChromiumWebBrowser)pForm).GetMainFrame().CallFunction("executeOnRaiseException", "getData", para_objects?.ToString(), "");
            }
            catch (Exception ex)
            {
                // The exception is logged first, then only its message is sent to the page, so the
                // script sees text rather than a stack trace.
                LogHandler.WriteExceptionToLog(ex);
                ((ChromiumWebBrowser)pForm).GetMainFrame().CallFunction("executeOnRaiseException", "HttpHandler", ex.Message, "");
            }
        }

        /// <summary>
        /// V8 entry point for saving plugin data. It takes the first argument as text, or an empty
        /// string if there are no arguments or the first is null or empty, and queues
        /// AsyncSetData_360.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetData_360(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string str_content = string.Empty;
            // Example: with no arguments, str_content stays "" and the worker still sends an empty
            // content field.
            if (((object[])(e.Arguments)).Length > 0 && ((object[])(e.Arguments))[0] != null && !string.IsNullOrEmpty(((object[])(e.Arguments))[0].ToString()))
            {
                str_content = ((object[])(e.Arguments))[0].ToString();
            }
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSetData_360), str_content);
        }

        /// <summary>
        /// Worker that posts the page's content to /api/plugin/save and reports the parsed reply
        /// under the "setData" tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncSetData_360(Object para)
        {
            JObject para_objects = new JObject();
            string str_Data = string.Empty;
            try
            {
                HttpHandler httpHandler = new HttpHandler();
                httpHandler.RequestType = 2;
                httpHandler.DeflateEnabled = true;
                httpHandler.Add("app_id", UserInfo.Current.Client.AppId);
                // The content is URL-encoded before it is added, so "a b" is sent as "a+b". para
                // is never null here because the handler always queues a string.
                httpHandler.Add("content", HttpUtility.UrlEncode(para.ToString()));
                httpHandler.Add("client_type", UserInfo.Current.Client.ClientType);
                httpHandler.Add("apikey", CommFunc.OpenApiKey(Assembly.GetExecutingAssembly()).ToString());
                

                string strUrl = (string)SystemPara.GetPara("Zoos_360URL", SystemPara.Zoos_360URL);
                str_Data = (string)httpHandler.Get(strUrl + "/api/plugin/save", 30);

                bool bIsSessionError = httpHandler.IsSessionError();
                if (bIsSessionError)
                {
                    para_objects.Add("result", false);
                    para_objects.Add("no_login", httpHandler.GetHValue(Textes.HTTP_NO_LOGIN));
                }
                else
                {
                    para_objects = (JObject)(JsonStrHandler.GetFromJsonString(str_Data));
                }

                // The edit is logged after either branch, so a session error is logged too. It is
                // skipped only when an earlier step throws.
                UserOperationLogHandler.AddOperationLog(OperationType.XIUGAI, OperationContent.ZIXUN360, "");

                ((ChromiumWebBrowser)pForm).GetMainFrame().CallFunction("executeOnRaiseException", "setData", para_objects?.ToString(), "");
            }
            catch (Exception ex)
            {
                LogHandler.WriteExceptionToLog(ex);
                ((ChromiumWebBrowser)pForm).GetMainFrame().CallFunction("executeOnRaiseException", "HttpHandler", ex.Message, "");
            }
        }

        /// <summary>
        /// V8 entry point for the 360 script switch setting. It uses the same first-argument rule
        /// as SetData_360 and queues AsyncSet360HuaShuSwitch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Set360HuaShuSwitch(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string str_content = string.Empty;
            if (((object[])(e.Arguments)).Length > 0 && ((object[])(e.Arguments))[0] != null && !string.IsNullOrEmpty(((object[])(e.Arguments))[0].ToString()))
            {
                str_content = ((object[])(e.Arguments))[0].ToString();
            }
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSet360HuaShuSwitch), str_content);
        }

        /// <summary>
        /// Worker that sends the encoded content to /api/savetc_360. It makes no call into the page
        /// after a reply; the page hears from it only when an exception is caught.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncSet360HuaShuSwitch(object param)
        {
            JObject para_objects = new JObject();
            string str_Data = string.Empty;
            try
            {
                HttpHandler httpHandler = new HttpHandler();
                httpHandler.RequestType = 2;
                httpHandler.DeflateEnabled = true;
                httpHandler.Add("app_id", UserInfo.Current.Client.AppId);
                httpHandler.Add("content", HttpUtility.UrlEncode(param.ToString()));
                httpHandler.Add("client_type", UserInfo.Current.Client.ClientType);
                httpHandler.Add("apikey", CommFunc.OpenApiKey(Assembly.GetExecutingAssembly()).ToString());

                string strUrl = (string)SystemPara.GetPara("Zoos_360URL", SystemPara.Zoos_360URL);
                str_Data = (string)httpHandler.Get(strUrl + "/api/savetc_360", 30);

                bool bIsSessionError = httpHandler.IsSessionError();
                if (bIsSessionError)
                {
                    para_objects.Add("result", false);
                    para_objects.Add("no_login", httpHandler.GetHValue(Textes.HTTP_NO_LOGIN));
                }
                else
                {
                    para_objects = (JObject)(JsonStrHandler.GetFromJsonString(str_Data));
                }
            }
            catch (Exception ex)
            {
                LogHandler.WriteExceptionToLog(ex);
                ((ChromiumWebBrowser)pForm).GetMainFrame().CallFunction("executeOnRaiseException", "HttpHandler", ex.Message, "");
            }
        }

        /// <summary>
        /// V8 entry point for adding a 360 script message. It uses the same first-argument rule and
        /// queues AsyncSaveHuaShuMsg_360.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Save360HuaShuMsg(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string str_content = string.Empty;
            if (((object[])(e.Arguments)).Length > 0 && ((object[])(e.Arguments))[0] != null && !string.IsNullOrEmpty(((object[])(e.Arguments))[0].ToString()))
            {
                str_content = ((object[])(e.Arguments))[0].ToString();
            }
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSaveHuaShuMsg_360), str_content);
        }

        /// <summary>
        /// Worker that sends the encoded content to /api/plugin/addtc. Like the switch worker, it
        /// keeps the parsed reply locally and calls the page only from its catch block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncSaveHuaShuMsg_360(object param)
        {
            JObject para_objects = new JObject();
            string str_Data = string.Empty;
            try
            {
                HttpHandler httpHandler = new HttpHandler();
                httpHandler.RequestType = 2;
                httpHandler.DeflateEnabled = true;
                httpHandler.Add("app_id", UserInfo.Current.Client.AppId);
                httpHandler.Add("content", HttpUtility.UrlEncode(param.ToString()));
                httpHandler.Add("client_type", UserInfo.Current.Client.ClientType);
                httpHandler.Add("apikey", CommFunc.OpenApiKey(Assembly.GetExecutingAssembly()).ToString());

                string strUrl = (string)SystemPara.GetPara("Zoos_360URL", SystemPara.Zoos_360URL);
                str_Data = (string)httpHandler.Get(strUrl + "/api/plugin/addtc", 30);

                bool bIsSessionError = httpHandler.IsSessionError();
                if (bIsSessionError)
                {
                    para_objects.Add("result", false);
                    para_objects.Add("no_login", httpHandler.GetHValue(Textes.HTTP_NO_LOGIN));
                }
                else
                {
                    para_objects = (JObject)(JsonStrHandler.GetFromJsonString(str_Data));
                }
            }
            catch (Exception ex)
            {
                LogHandler.WriteExceptionToLog(ex);
                ((ChromiumWebBrowser)pForm).GetMainFrame().CallFunction("executeOnRaiseException", "HttpHandler", ex.Message, "");
            }
        }

        /// <summary>
        /// V8 entry point for the 360 script message configuration. It extracts the first argument
        /// the same way as the other handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Domain360HuaShuMsgConfigData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string str_content = string.Empty;
            if (((object[])(e.Arguments)).Length > 0 && ((object[])(e.Arguments))[0] != null && !string.IsNullOrEmpty(((object[])(e.Arguments))[0].ToString()))
            {
                str_content = ((object[])(e.Arguments))[0].ToString();
            }
            // The extracted string, possibly empty, is queued to AsyncDomain360HuaShuMsgConfigData
            // on the thread pool.
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDomain360HuaShuMsgConfigData), str_content);
        }
        #endregion
    }
}
