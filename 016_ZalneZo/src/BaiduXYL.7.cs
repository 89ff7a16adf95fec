/*
 * Serves requests from JavaScript in the Chromium page. Each V8 handler reads an optional first
 * argument as text and queues a worker method on the thread pool, so the browser callback returns
 * without waiting on the network. Each worker builds a new HttpHandler and posts the same four
 * parameters to SystemPara.ShenMa_URL: the bound token and user ID, the URL-encoded argument text,
 * and SystemPara.CanSendNotice. A functionName query value picks the server operation, and the
 * worker then parses the reply or records the handler's error. A worker exception is logged and
 * reported to the page by evaluating Qmsg.error in the browser behind pForm.
 */
using System;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote;
using Chromium.Remote.Event;
using Chromium;
using Net.HtmlUI;
using System.Web;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Newtonsoft.Json.Linq;
using Chromium.WebBrowser;
namespace ZalneZo
{
    partial class BaiduXYL : JSObject
    {

        /// <summary>
        /// Worker that posts with functionName=SetShenMaHuaShuSwitch. A null param makes
        /// param.ToString() throw inside the try, so it ends in the catch path rather than sending
        /// a request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncSetShenMaHuaShuSwitch(object param)
        {
            // Starts empty so the failure branch can add its fields to it.
            JObject jObj = new JObject();
            string strContent = string.Empty;
            try
            {
                HttpHandler _httpHandler = new HttpHandler();
                _httpHandler.HTTP_METHOD = "post";
                _httpHandler.HTTP_KEEPALIVE = true;
                // The token and user ID from XYLHelper's binding info are sent with every post to
                // identify the caller.
                _httpHandler._SetParam("PTUID", XYLHelper.GetIDBindingInfo().Token_Pt);
                // UrlEncode turns a space into "+" and "&" into "%26", so the text stays a single
                // parameter value.
                _httpHandler._SetParam("usersWordMsg", HttpUtility.UrlEncode(param.ToString()));
                _httpHandler._SetParam("PTUserID", XYLHelper.GetIDBindingInfo().UserID_Pt);
                // A bool's ToString gives "True" or "False", and that string is what gets sent.
                _httpHandler._SetParam("canSendNotice", SystemPara.CanSendNotice.ToString());
                // With a base URL "B", this gives "B?functionName=SetShenMaHuaShuSwitch", so the
                // base is expected to carry no query string of its own.
                string URL = string.Format("{0}?functionName=SetShenMaHuaShuSwitch", SystemPara.ShenMa_URL);

                // Response blocks until the server replies; this is tolerable only because the
                // method runs on a pool thread.
                strContent = (string)_httpHandler.Response(URL);
                // IsError is read after Response and decides between parsing the body and
                // recording the error.
                bool u = _httpHandler.IsError;

                if (!u)
                {
                    jObj = JsonTools.GetJObject(strContent);
                }
                else
                {
                    // On failure the object holds status false plus the handler's ErrorMsg under
                    // the key used here.
                    jObj.Add("status", false);
                    jObj.Add("xyl_Growth_Level", _httpHandler.ErrorMsg);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged first, then reported to the user.
                ExceptionHelper.WriteException(ex);
                // The script runs in the browser found from the form's browser pointer, so pForm
                // must be a Form1 or the cast throws.
                ChromiumHelper.Eval(ChromiumHelper.GetBrowserFromPtr(((Form1)pForm).browser.Pointer), @"Qmsg.error({msg:""程序异常,操作失败""});");
            }
        }

        /// <summary>
        /// V8 callback. It uses the first argument only when it exists, is non-null and is not
        /// blank; otherwise an empty string is sent. The post then runs on the thread pool through
        /// AsyncSaveHuaShuMsg_ShenMa.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void SaveShenMaHuaShuMsg(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string strJson = string.Empty;

            if (e.Arguments.Length > 0 && e.Arguments[0] != null && !e.Arguments[0].ToString().IsNullOrEmptyOrWhiteSpace())
            {
                strJson = e.Arguments[0].ToString();

            }

            // strJson is fully set before queueing, so the lambda captures its final value.
            ThreadPool.QueueUserWorkItem((a) => AsyncSaveHuaShuMsg_ShenMa(strJson));
        }

        /// <summary>
        /// Same request shape as the other workers, with functionName=SaveUsersWordMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        /// <summary>
        /// 异步保存话术消息
        /// </summary>
        private void AsyncSaveHuaShuMsg_ShenMa(object param)
        {
            JObject jObj = new JObject();
            string strContent = string.Empty;
            try
            {
                HttpHandler _httpHandler = new HttpHandler();
                _httpHandler.HTTP_METHOD = "post";
                _httpHandler.HTTP_KEEPALIVE = true;
                _httpHandler._SetParam("PTUID", XYLHelper.GetIDBindingInfo().Token_Pt);
                _httpHandler._SetParam("usersWordMsg", HttpUtility.UrlEncode(param.ToString()));
                _httpHandler._SetParam("PTUserID", XYLHelper.GetIDBindingInfo().UserID_Pt);
                _httpHandler._SetParam("canSendNotice", SystemPara.CanSendNotice.ToString());
                string URL = string.Format("{0}?functionName=SaveUsersWordMsg", SystemPara.ShenMa_URL);

                strContent = (string)_httpHandler.Response(URL);
                bool u = _httpHandler.IsError;

                if (!u)
                {
                    // A successful reply is parsed, and an error status yields the ErrorMsg fields
                    // below.
                    jObj = JsonTools.GetJObject(strContent);
                }
                else
                {
                    jObj.Add("status", false);
                    jObj.Add("xyl_Growth_Level", _httpHandler.ErrorMsg);
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.WriteException(ex);
                ChromiumHelper.Eval(ChromiumHelper.GetBrowserFromPtr(((Form1)pForm).browser.Pointer), @"Qmsg.error({msg:""程序异常,操作失败""});");
            }
        }

        /// <summary>
        /// V8 callback for the domain configuration data. It applies the same first-argument rule
        /// and hands the text to AsyncDomainShenMaHuaShuMsgConfigData on the thread pool.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 保存话术配置数据 神马
        /// </summary>
        private void DomainShenMaHuaShuMsgConfigData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string strJson = string.Empty;

            if (e.Arguments.Length > 0 && e.Arguments[0] != null && !e.Arguments[0].ToString().IsNullOrEmptyOrWhiteSpace())
            {
                strJson = e.Arguments[0].ToString();
            }
            // Queueing keeps the network call off the thread that runs the JavaScript callback.
            ThreadPool.QueueUserWorkItem((a) => AsyncDomainShenMaHuaShuMsgConfigData(strJson));
        }

        /// <summary>
        /// Worker with functionName=DomainShenMaHuaShuMsgConfigData; the argument text travels in
        /// the usersWordMsg parameter like every other call here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncDomainShenMaHuaShuMsgConfigData(object param)
        {
            JObject jObj = new JObject();
            string strContent = string.Empty;
            try
            {
                HttpHandler _httpHandler = new HttpHandler();
                _httpHandler.HTTP_METHOD = "post";
                _httpHandler.HTTP_KEEPALIVE = true;
                _httpHandler._SetParam("PTUID", XYLHelper.GetIDBindingInfo().Token_Pt);
                _httpHandler._SetParam("usersWordMsg", HttpUtility.UrlEncode(param.ToString()));
                _httpHandler._SetParam("PTUserID", XYLHelper.GetIDBindingInfo().UserID_Pt);
                _httpHandler._SetParam("canSendNotice", SystemPara.CanSendNotice.ToString());
                string URL = string.Format("{0}?functionName=DomainShenMaHuaShuMsgConfigData", SystemPara.ShenMa_URL);

                strContent = (string)_httpHandler.Response(URL);
                bool u = _httpHandler.IsError;

                if (!u)
                {
                    jObj = JsonTools.GetJObject(strContent);
                }
                else
                {
                    jObj.Add("status", false);
                    jObj.Add("xyl_Growth_Level", _httpHandler.ErrorMsg);
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.WriteException(ex);
                // The same error toast is shown whichever operation failed.
                ChromiumHelper.Eval(ChromiumHelper.GetBrowserFromPtr(((Form1)pForm).browser.Pointer), @"Qmsg.error({msg:""程序异常,操作失败""});");
            }

        }

        /// <summary>
        /// V8 callback for deleting domain configuration data; a missing or blank argument still
        /// queues a request carrying an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        /// <summary>
        /// 删除域名 神马 话术配置数据
        /// </summary>
        private void DelDomainShenMaHuaShuMsgConfigData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string strJson = string.Empty;

            if (e.Arguments.Length > 0 && e.Arguments[0] != null && !e.Arguments[0].ToString().IsNullOrEmptyOrWhiteSpace())
            {
                strJson = e.Arguments[0].ToString();

            }

            ThreadPool.QueueUserWorkItem((a) => AsyncDelDomainShenMaHuaShuMsgConfigData(strJson));
        }

        /// <summary>
        /// Worker with functionName=DelDomainShenMaHuaShuMsgConfigData; only the query value
        /// differs from the save worker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        /// <summary>
        /// 删除域名 神马 话术配置数据
        /// </summary>
        private void AsyncDelDomainShenMaHuaShuMsgConfigData(object param)
        {
            JObject jObj = new JObject();
            string strContent = string.Empty;
            try
            {
                HttpHandler _httpHandler = new HttpHandler();
                _httpHandler.HTTP_METHOD = "post";
                _httpHandler.HTTP_KEEPALIVE = true;
                _httpHandler._SetParam("PTUID", XYLHelper.GetIDBindingInfo().Token_Pt);
                _httpHandler._SetParam("usersWordMsg", HttpUtility.UrlEncode(param.ToString()));
                _httpHandler._SetParam("PTUserID", XYLHelper.GetIDBindingInfo().UserID_Pt);
                _httpHandler._SetParam("canSendNotice", SystemPara.CanSendNotice.ToString());
                string URL = string.Format("{0}?functionName=DelDomainShenMaHuaShuMsgConfigData", SystemPara.ShenMa_URL);

                strContent = (string)_httpHandler.Response(URL);
                bool u = _httpHandler.IsError;

                if (!u)
                {
                    jObj = JsonTools.GetJObject(strContent);
                }
                else
                {
                    // The error fields mirror the other workers, so any reader of jObj sees one
                    // shape for every operation.
                    jObj.Add("status", false);
                    jObj.Add("xyl_Growth_Level", _httpHandler.ErrorMsg);
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.WriteException(ex);
                ChromiumHelper.Eval(ChromiumHelper.GetBrowserFromPtr(((Form1)pForm).browser.Pointer), @"Qmsg.error({msg:""程序异常,操作失败""});");
            }

        }

        /// <summary>
        /// V8 callback for keyword HuaShu messages; it applies the same argument rule and queues
        /// AsyncSaveShenMaKeyWordHuaShuMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void SaveShenMaKeyWordHuaShuMsg(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string strJson = string.Empty;
            // For example, an argument of "   " counts as blank, so strJson stays "" and an empty
            // string is queued.
            if (e.Arguments.Length > 0 && e.Arguments[0] != null && !e.Arguments[0].ToString().IsNullOrEmptyOrWhiteSpace())
            {
                strJson = e.Arguments[0].ToString();
            }


            ThreadPool.QueueUserWorkItem((a) => AsyncSaveShenMaKeyWordHuaShuMsg(strJson));
        }
    }
}
