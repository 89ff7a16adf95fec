/*
 * Exposes six JavaScript-callable functions to a Chromium page and answers each one
 * asynchronously. Each handler reads the page's first argument as a string, queues a thread-pool
 * work item and returns at once without a value. The worker calls a DaoReturnVisit method, then
 * runs a named script function in the "main-iframe" frame of the parent form's browser, splicing
 * the result text in as that function's argument. The parent form given to the constructor is the
 * only shared state, and every worker reads it to reach the browser. Failures are written to
 * ErrorLog, and the script function is still called afterwards.
 */
using System;
using System.Threading;
using Chromium.Remote;
using Chromium.Remote.Event;
using MivoLia.Codes.Common;
using MivoLia.Codes.Dal;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;

namespace MivoLia.Codes.Bal
{
    /// <summary>
    /// cef异步回访js交互对象类
    /// </summary>
    public class CefAsyncReturnVisit : JSObject
    {
        /// <summary>
        /// 窗口父对象
        /// </summary>
        private frmMain m_ParentForm;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parentForm">窗口父对象</param>
        public CefAsyncReturnVisit(frmMain parentForm)
        {
            // Each string is the name the page uses to call a function on this object; the
            // attached handler runs when the page makes that call.
            this.AddFunction("GetReturnVisitData").Execute += GetReturnVisitData;
            this.AddFunction("CreateReturnVisitTask").Execute += CreateReturnVisitTask;
            this.AddFunction("GetFansNum").Execute += GetFansNum;
            this.AddFunction("GetReturnVisitDetails").Execute += GetReturnVisitDetails;
            this.AddFunction("GetGuid").Execute += GetGuid;
            this.AddFunction("CancelSend").Execute += CancelSend;
            // Workers read this field only after a page call has queued them, which happens after
            // construction has finished.
            m_ParentForm = parentForm;
        }

        /// <summary>
        /// 获取回访任务列表 
        /// </summary>
        private void GetReturnVisitData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // A call with no arguments, or whose first argument has a null StringValue, queues
            // nothing, so no callback ever reaches the page.
            if(e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {
                var filter = e.Arguments[0].StringValue.ToString();
                // Queuing lets the handler return immediately; the page gets its answer later
                // through the callback, not as this function's return value.
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetReturnVisitDataFunc), filter);
            }
            return;
        }

        /// <summary>
        /// 异步回访任务列表 
        /// </summary>
        private void AsyncGetReturnVisitDataFunc(object para)
        {
            string jsonString = "";
            try
            {
                // The DAO result is cast to string and spliced into the script unquoted, so it
                // must already be valid JavaScript expression text such as a JSON object.
                jsonString = (string)DaoReturnVisit.GetReturnVisitData(para.ToString());
            }
            catch(Exception ex)
            {
                // Only the message is logged, and jsonString stays empty.
                ErrorLog.AddLog("获取回访信息表格：" + ex.Message);
            }
            // With an empty result the script is "AsyncGetReturnVisitDataFuncCallBack()", so the
            // page function receives undefined; this call is made from the pool thread.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetReturnVisitDataFuncCallBack(" + jsonString + ")");
        }

        /// <summary>
        /// 新建回访任务
        /// </summary>
        private void CreateReturnVisitTask(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if(e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {
                var filter = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncCreateReturnVisitTaskFunc), filter);
            }
            return;
        }
        /// <summary>
        /// 异步新建回访任务
        /// </summary>
        private void AsyncCreateReturnVisitTaskFunc(object para)
        {
            string jsonString = "";
            try
            {
                jsonString = (string)DaoReturnVisit.CreateReturnVisitTask(para.ToString());
            }
            catch(Exception ex)
            {
                ErrorLog.AddLog("新建回访任务：" + ex.Message);
            }
            // The creation result reaches the page through the same function name that
            // AsyncGetReturnVisitDetailsFunc calls.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetReturnVisitDetailsFuncCallBack(" + jsonString + ")");
        }


        /// <summary>
        /// 获取粉丝数量
        /// </summary>
        private void GetFansNum(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if(e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {
                var filter = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetFansNumFunc), filter);
            }
            return;
        }

        /// <summary>
        /// 异步获取粉丝数量
        /// </summary>
        private void AsyncGetFansNumFunc(object para)
        {
            string jsonString = "";
            try
            {
                jsonString = (string)DaoReturnVisit.GetFansNum(para.ToString());
            }
            catch(Exception ex)
            {
                ErrorLog.AddLog("获取粉丝数量：" + ex.Message);
            }
            // The page function called here has the same name as this method, with no CallBack
            // suffix, so the page must define AsyncGetFansNumFunc.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetFansNumFunc(" + jsonString + ")");
        }

        /// <summary>
        /// 获取回访任务详情
        /// </summary>
        private void GetReturnVisitDetails(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if(e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {
                var filter = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetReturnVisitDetailsFunc), filter);
            }
            return;
        }

        /// <summary>
        /// 异步回访任务详情
        /// </summary>
        private void AsyncGetReturnVisitDetailsFunc(object para)
        {
            string jsonString = "";
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetReturnVisitDetailsFuncCallBack(" + jsonString + ")");
        }

        /// <summary>
        /// 生成Guid
        /// </summary>
        private void GetGuid(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Any arguments from the page are ignored, and the worker's state parameter is null.
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetGuidFunc));
        }

        /// <summary>
        /// 异步生成Guid
        /// </summary>
        private void AsyncGetGuidFunc(object val)
        {
            string guid = string.Empty;
            string error = "";
            bool isSuccess = false;
            // The reply always has the shape {"success":…,"error":…,"guid":…}; on success, for
            // example, it is {"success":true,"error":"","guid":"<new id>"}.
            JObject json = new JObject();
            try
            {
                guid = StringUtil.GetNewGuid();
                isSuccess = true; 
            }
            catch(Exception ex)
            {
                // On failure, success stays false and guid stays empty, so the page can tell from
                // the object whether a value was produced.
                error = ex.Message;
                ErrorLog.AddLog("获取guid：" + ex.Message);
            }
            json.Add("success", isSuccess);
            json.Add("error", error);
            json.Add("guid", guid);
            // Formatting.None serialises the object without indentation or line breaks before it
            // is spliced into the script.
            string str = json.ToString(Newtonsoft.Json.Formatting.None);
            // Unlike the other workers, this one always passes an object, even after a failure.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetGuidFuncCallBack(" + str + ")");
        }


        /// <summary>
        /// 取消发送 
        /// </summary>
        private void CancelSend(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if(e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {
                var filter = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncCancelSendFunc), filter);
            }
            return;
        }

        /// <summary>
        /// 异步取消发送 
        /// </summary>
        private void AsyncCancelSendFunc(object para)
        {
            string jsonString = "";
            try
            {
                // As with the other DAO calls, the returned text is passed to the page unchanged,
                // so its format is whatever CancelSend produces.
                jsonString = (string)DaoReturnVisit.CancelSend(para.ToString());
            }
            catch(Exception ex)
            {
                ErrorLog.AddLog("取消发送：" + ex.Message);
            }
            // The page function is named like this method, without a CallBack suffix, and receives
            // undefined if the DAO call threw.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncCancelSendFunc(" + jsonString + ")");
        }
    }
}
