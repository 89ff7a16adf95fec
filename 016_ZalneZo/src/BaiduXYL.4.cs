/*
 * Lets a Chromium-hosted page trigger background HTTP calls for keyword "huashu" configuration and
 * save or delete operations against the address in SystemPara.Zoos_360URL. Each V8 handler reads
 * its first JavaScript argument as a string, or an empty string if that argument is absent or
 * blank, and queues a matching Async worker on the thread pool. Each worker builds its own
 * HttpHandler, adds the same four headers, posts to an endpoint path, and turns the reply or the
 * handler's error into a JObject. Exceptions are logged, and most workers then run a JavaScript
 * alert through pForm's initScriptMsg method.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote.Event;
using Chromium.Remote;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace ZalneZo
{
    partial class BaiduXYL : JSObject
    {
        #region 360关键词管理华数
        /// <summary>
        /// Posts to keyword/huashu/config; no V8 handler in this file queues it, so it receives its
        /// string param from elsewhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AsyncDomain360HuaShuMsgConfigData(object param){
            // Starts as an empty object, so the error branch can add result and msg without first
            // checking for null.
            JObject jobj = new JObject();
            string js = string.Empty;
            try
            {
                // A new handler per call means concurrent thread-pool workers never share headers
                // or error state.
                HttpHandler _http = new HttpHandler();
                _http.Asn = 2;
                _http.initHandlerWithOutProxy(true);
                string WeiZhi="";
                _http.AddHeard("Content-Type", RequestProfile.Current.Headers.ContentType);
                // The Content-Length value is computed from param, so param must not be null; the
                // V8 handlers always pass a string, at worst an empty one.
                _http.AddHeard("Content-Length", CommonHandler.GetContentLength(param.ToString()));
                _http.AddHeard("User-Agent", RequestProfile.Current.Headers.UserAgent);
                // The timestamp comes from the current UTC time, so the value does not depend on
                // the machine's time zone.
                _http.AddHeard("Timestamp", CommonHandler.GetTimeStamp(DateTime.Now.ToUniversalTime()).ToString());
                WeiZhi = string.Format("{0}/keyword/huashu/config", SystemPara.Zoos_360URL);
                js = _http.PostResponseString(WeiZhi);
                // IsError is checked before parsing, so a failed request becomes {"result": false,
                // "msg": ErrorMsg} instead of an attempt to parse the error body.
                bool isError = _http.IsError;
                if (!isError)
                {
                    // The cast to JObject throws if the reply's top level is a JSON array or a
                    // primitive, and that exception goes to the catch block below.
                    jobj = (JObject)JsonConvert.DeserializeObject(js.Trim());
                }
                else {
                    jobj.Add("result", false);
                    jobj.Add("msg", _http.ErrorMsg);
                }
            }
            catch (Exception ex)
            {
                CommonHandler.LogError(ex);
                // pForm's initScriptMsg is looked up and called by reflection with one script
                // string. JavaScriptStringEncode escapes the message so it fits inside the
                // single-quoted alert literal.
                pForm.GetType().GetMethod("initScriptMsg").Invoke(pForm, new object[] { string.Concat("alert('", HttpUtility.JavaScriptStringEncode("后台获取360关键词添加默认数据出现异常！"), "')") });
            }
        }
        /// <summary>
        /// Runs as a V8 callback and only queues the work, so the page's call returns before the
        /// HTTP request finishes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DelDomain360HuaShuMsgConfigData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string param;
            // Only a non-null, non-whitespace first argument is forwarded. A missing argument or
            // one such as "  " becomes an empty string.
            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null && !string.IsNullOrWhiteSpace(e.Arguments[0].ToString()))
                param = e.Arguments[0].StringValue;
            else
                param = string.Empty;
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDelDomain360HuaShuMsgConfigData), param);
        }
        /// <summary>
        /// Same request sequence as the config fetch, but it targets the config/delete path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AsyncDelDomain360HuaShuMsgConfigData(object param){
            JObject jobj = new JObject();
            string js = string.Empty;
            try
            {
                HttpHandler _http = new HttpHandler();
                _http.Asn = 2;
                _http.initHandlerWithOutProxy(true);
                string WeiZhi="";
                _http.AddHeard("Content-Type", RequestProfile.Current.Headers.ContentType);
                _http.AddHeard("Content-Length", CommonHandler.GetContentLength(param.ToString()));
                _http.AddHeard("User-Agent", RequestProfile.Current.Headers.UserAgent);
                _http.AddHeard("Timestamp", CommonHandler.GetTimeStamp(DateTime.Now.ToUniversalTime()).ToString());
                WeiZhi = string.Format("{0}/keyword/huashu/config/delete", SystemPara.Zoos_360URL);
                js = _http.PostResponseString(WeiZhi);
                bool isError = _http.IsError;
                if (!isError)
                {
                    jobj = (JObject)JsonConvert.DeserializeObject(js.Trim());
                }
                else
                {
                    jobj.Add("result", false);
                    jobj.Add("msg", _http.ErrorMsg);
                }
            }
            catch (Exception ex)
            {
                CommonHandler.LogError(ex);
                pForm.GetType().GetMethod("initScriptMsg").Invoke(pForm, new object[] { string.Concat("alert('", HttpUtility.JavaScriptStringEncode("后台获取360关键词添加默认数据出现异常！"), "')") });
            }
        }
        /// <summary>
        /// V8 entry point that hands the page's first argument to AsyncSave360KeyWordHuaShuMsg on a
        /// pool thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Save360KeyWordHuaShuMsg(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string param;
            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null && !string.IsNullOrWhiteSpace(e.Arguments[0].ToString()))
                param = e.Arguments[0].StringValue;
            else
                param = string.Empty;
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSave360KeyWordHuaShuMsg), param);
        }
        /// <summary>
        /// Posts to keyword/huashu/save.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AsyncSave360KeyWordHuaShuMsg(object param){
            JObject jobj = new JObject();
            string js = string.Empty;
            try
            {
                HttpHandler _http = new HttpHandler();
                _http.Asn = 2;
                _http.initHandlerWithOutProxy(true);
                string WeiZhi="";
                _http.AddHeard("Content-Type", RequestProfile.Current.Headers.ContentType);
                _http.AddHeard("Content-Length", CommonHandler.GetContentLength(param.ToString()));
                _http.AddHeard("User-Agent", RequestProfile.Current.Headers.UserAgent);
                _http.AddHeard("Timestamp", CommonHandler.GetTimeStamp(DateTime.Now.ToUniversalTime()).ToString());
                WeiZhi = string.Format("{0}/keyword/huashu/save", SystemPara.Zoos_360URL);
                js = _http.PostResponseString(WeiZhi);
                bool isError = _http.IsError;
                if (!isError)
                {
                    jobj = (JObject)JsonConvert.DeserializeObject(js.Trim());
                }
                else
                {
                    jobj.Add("result", false);
                    jobj.Add("msg", _http.ErrorMsg);
                }
            }catch (Exception ex)
            {
                CommonHandler.LogError(ex);
            }
        }
        /// <summary>
        /// V8 entry point for deleting a keyword entry; it uses the same argument check and queues
        /// AsyncDelete360KeyWordHuaShuMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Delete360KeyWordHuaShuMsg(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string param;
            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null && !string.IsNullOrWhiteSpace(e.Arguments[0].ToString()))
                param = e.Arguments[0].StringValue;
            else
                param = string.Empty;
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDelete360KeyWordHuaShuMsg), param);
        }
        /// <summary>
        /// Posts to keyword/huashu/delete, which is a different path from config/delete used by
        /// AsyncDelDomain360HuaShuMsgConfigData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AsyncDelete360KeyWordHuaShuMsg(object param){
            JObject jobj = new JObject();
            string js = string.Empty;
            try
            {
                HttpHandler _http = new HttpHandler();
                _http.Asn = 2;
                _http.initHandlerWithOutProxy(true);
                _http.AddHeard("Content-Type", RequestProfile.Current.Headers.ContentType);
                _http.AddHeard("Content-Length", CommonHandler.GetContentLength(param.ToString()));
                _http.AddHeard("User-Agent", RequestProfile.Current.Headers.UserAgent);
                _http.AddHeard("Timestamp", CommonHandler.GetTimeStamp(DateTime.Now.ToUniversalTime()).ToString());
                string WeiZhi = string.Format("{0}/keyword/huashu/delete", SystemPara.Zoos_360URL);
                js = _http.PostResponseString(WeiZhi);
                bool isError = _http.IsError;
                if (!isError)
                {
                    jobj = (JObject)JsonConvert.DeserializeObject(js.Trim());
                }
                else
                {
                    jobj.Add("result", false);
                    jobj.Add("msg", _http.ErrorMsg);
                }
            }
            catch (Exception ex)
            {//添加日志写入，获取类型通过反射
                CommonHandler.LogError(ex);
                // The alert text here is specific to the delete operation, while the two config
                // workers share one message.
                pForm.GetType().GetMethod("initScriptMsg").Invoke(pForm, new object[] { string.Concat("alert('", HttpUtility.JavaScriptStringEncode("删除360关键词库华数专区默认数据出错！"), "')") });
            }
        }
        #endregion  360关键词管理华数
        #region 360设置华数大采集语音提醒开启声音
        /// <summary>
        /// Uses the same argument check and queues AsyncSetCategoriesSpeech_360 on the thread pool.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCategoriesSpeech_360(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string param; if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null && !string.IsNullOrWhiteSpace(e.Arguments[0].ToString()))
                param = e.Arguments[0].StringValue;
            else
                param = string.Empty;
            // Because the work is queued, any result or alert reaches the page later through the
            // worker, not as this handler's return value.
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSetCategoriesSpeech_360), param);
        }
        #endregion 360设置华数大采集语音提醒开启
    }
}
