/*
 * Exposes four statistics functions to a page hosted in the Chromium browser control and answers
 * each one asynchronously. When the page calls a function, its handler takes the first argument as
 * a string and queues a worker on the thread pool. The worker checks that the string parses as
 * JSON, passes the raw string to the matching DaoStatistics method, and parses the reply as a JSON
 * object. It then calls a per-function JavaScript callback in the "main-iframe" frame of the
 * parent form's browser. If any step throws, the error is logged and the callback receives an
 * empty object instead.
 */
using System;
using System.Windows.Forms;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote.Event;
using Newtonsoft.Json.Linq;
using MivoLia.Dal;
using MivoLia.Codes.Common;
using System.Threading;

namespace MivoLia.Codes.Bal
{
    public partial class CefAsyncStatistics : JSObject
    {
        /// <summary>
        /// The form is kept so that workers can reach its browser later; each AddFunction name is
        /// what page script calls, and the handler attached here runs on that call.
        /// </summary>
        public CefAsyncStatistics(frmMain parentForm)
            :base()
        {
            this.m_ParentForm = parentForm;
            AddFunction("GetBisidTalkByTime").Execute += new CfrV8HandlerExecuteEventHandler(GetBisidTalkByTime);
            AddFunction("GetBisidCommentByTime").Execute += new CfrV8HandlerExecuteEventHandler(GetBisidCommentByTime);
            AddFunction("GetBisidVideoByTime").Execute += new CfrV8HandlerExecuteEventHandler(GetBisidVideoByTime);
            AddFunction("GetBisidFansByTime").Execute += new CfrV8HandlerExecuteEventHandler(GetBisidFansByTime);
        }

        void GetBisidTalkByTime(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            String parameters = "";
            // With no argument, or when the first argument's StringValue is null, nothing is
            // queued, so the page's callback never fires for that call.
            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {
                parameters = ((String)e.Arguments[0].StringValue).ToString();
                // Queuing lets the handler return to script at once; the data reaches the page
                // later through a callback rather than as a return value.
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetBisidTalkByTimeDataFunc), parameters);
            }
        }

        /// <summary>
        /// 异步加载数据
        /// </summary>
        /// <param name="para"></param>
        private void AsyncGetBisidTalkByTimeDataFunc(Object para)
        {
            String retCode = "";
            JObject retObj = new JObject();
            try
            {
                // If the argument is not valid JSON this throws, so the data-access call is
                // skipped and the callback gets an empty object.
                JObject paraObj = (JObject)JObject.Parse(para.ToString());

                retCode = (String)(DaoStatistics.GetTalkBData(para.ToString()));
                // JObject.Parse throws when the reply is not a single JSON object, for example an
                // array; retObj then keeps its empty initial value.
                retObj = (JObject)JObject.Parse(retCode);
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取企业对话信息：" + ex.Message);
            }

            // Runs after the try block whether or not it failed, so the page always gets exactly
            // one callback per queued call, with "{}" on failure; retObj's JSON text is inserted
            // directly as the call's argument literal.
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetTalkDataFuncCallBack(" + retObj + ")");
        }

        void GetBisidCommentByTime(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            String parameters = "";
            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {
                parameters = ((String)e.Arguments[0].StringValue).ToString();
                // Same flow as the talk handler; only the data-access method and the callback name
                // differ.
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetBisidCommentByTimeDataFunc), parameters);
            }
        }

        /// <summary>
        /// 异步加载数据
        /// </summary>
        /// <param name="para"></param>
        private  void AsyncGetBisidCommentByTimeDataFunc(Object para)
        {
            String retCode = "";
            JObject retObj = new JObject();
            try
            {
                JObject paraObj = (JObject)JObject.Parse(para.ToString());

                retCode = (String)(DaoStatistics.GetCommentBData(para.ToString()));
                retObj = (JObject)JObject.Parse(retCode);
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取企业新增评论信息：" + ex.Message);
            }

            // The callback name here does not follow the Bisid-prefixed form used by the video and
            // fans workers, so page script must define it under this exact name.
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetCommentDataFuncCallBack(" + retObj + ")");
        }

        void GetBisidVideoByTime(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            String parameters = "";
            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {
                parameters = ((String)e.Arguments[0].StringValue).ToString();
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetBisidVideoByTimeDataFunc), parameters);
            }
        }

        /// <summary>
        /// 异步加载数据
        /// </summary>
        /// <param name="para"></param>
        private void AsyncGetBisidVideoByTimeDataFunc(Object para)
        {
            String retCode = "";
            JObject retObj = new JObject();
            try
            {
                JObject paraObj = (JObject)JObject.Parse(para.ToString());

                retCode = (String)(DaoStatistics.GetVideoBData(para.ToString()));
                retObj = (JObject)JObject.Parse(retCode);
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取企业新增视频信息：" + ex.Message);
            }

            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetBisidVideoByTimeDataFuncCallBack(" + retObj + ")");
        }

        void GetBisidFansByTime(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            String parameters = "";
            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {
                parameters = ((String)e.Arguments[0].StringValue).ToString();
                // Fans requests are handled the same way; a missing or non-string first argument
                // again produces no callback.
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetBisidFansByTimeDataFunc), parameters);
            }
        }

        /// <summary>
        /// 异步加载数据
        /// </summary>
        /// <param name="para"></param>
        private void AsyncGetBisidFansByTimeDataFunc(Object para)
        {
            String retCode = "";
            JObject retObj = new JObject();
            try
            {
                JObject paraObj = (JObject)JObject.Parse(para.ToString());

                retCode = (String)(DaoStatistics.GetFansBData(para.ToString()));
                retObj = (JObject)JObject.Parse(retCode);
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取企业新增粉丝信息：" + ex.Message);
            }

            // As in the other workers, a failed query or parse still calls the callback, with an
            // empty object.
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetBisidFansByTimeDataFuncCallBack(" + retObj + ")");
        }
    }
}
