/*
 * Exposes four keyword-reply functions (set, list, delete, single lookup) to JavaScript in the
 * embedded Chromium page. Each handler takes the first JS argument as a string and queues the
 * matching DaoKeyword call on the thread pool. When that call finishes, the worker runs a fixed
 * global callback in the "main-iframe" frame, passing the result as an argument. JS calls
 * therefore return at once and get their answer only through that callback.
 */
using Chromium.Remote.Event;
using MivoLia.Codes.Common;
using MivoLia.Codes.Dal;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Threading;

namespace MivoLia.Codes.Bal
{
    /// <summary>
    /// 实现关键词回复
    /// </summary>
    public partial class CefAsyncKeyword : JSObject
    {
        /// <summary>
        /// Each name passed to AddFunction is what page script calls; its Execute event is routed
        /// to the matching handler below. The form is kept so worker threads can reach its browser
        /// later.
        /// </summary>
        public CefAsyncKeyword(frmMain parentForm)
        {
            AddFunction("SetKeyword").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(SetKeyword);

            AddFunction("GetKeyword").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(GetKeyword);

            AddFunction("DelKeyword").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(DelKeyword);

            AddFunction("GetKeywordSingle").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(GetKeywordSingle);


            m_ParentForm = parentForm;
        }

        private void SetKeyword(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string tempStr;
            // Only the first argument is read. A call with no arguments or a null StringValue
            // queues nothing, so the page never gets a callback.
            if(e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {
                tempStr = e.Arguments[0].StringValue.ToString();
                // Hands the DAO work to a pool thread so the V8 handler returns without waiting.
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSetKeywordFunc), tempStr);
            }
        }

        private void AsyncSetKeywordFunc(object para)
        {
            string result="";
            try
            {
                // The returned string is inserted as-is into the JS call text, so it must already
                // be a valid JS expression.
                result = (string)DaoKeyword.SetKeyword(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("设置关键词回复：" + ex.Message);
            }
            // Runs even when the DAO call threw. result is then still "", giving
            // "AsyncSetKeywordFuncCallBack()", so the page receives undefined.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSetKeywordFuncCallBack(" + result + ")");
        }


        private void GetKeyword(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string para;
            // Same guard as SetKeyword: a missing or null first argument means no work and no
            // callback.
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
            {//必须加参数   
            }
            else
            {
                para = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetKeywordFunc), para);
            }
        }
        private void AsyncGetKeywordFunc(object para)
        {
            string result = "";
            try
            {
                result = (string)DaoKeyword.GetKeyword(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取关键词回复：" + ex.Message);
            }
            // As with set, a failed lookup leaves result empty, and the callback runs with no
            // argument.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetKeywordFuncCallBack(" + result + ")");
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void DelKeyword(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string para;
            // A missing or null first argument is ignored silently.
            if(e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
            {//必须加参数
            }
            else
            {
                para = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDelKeywordFunc), para);
            }
        }
        private void AsyncDelKeywordFunc(object para)
        {
            string result = "";
            try
            {
                result = (string)DaoKeyword.DelKeyword(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("删除关键词回复：" + ex.Message);
            }
            // The page learns the delete outcome only through this callback.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncDelKeywordFuncCallBack(" + result + ")");
        }

        /// <summary>
        /// 单条
        /// </summary>
        private void GetKeywordSingle(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string para="";
            // Same first-argument guard as the other handlers.
            if(e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
            {//必须加参数
            }
            else
            {
                para = e.Arguments[0].StringValue.ToString();
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetKeywordSingleFunc), para);
            }
        }
        private void AsyncGetKeywordSingleFunc(object para)
        {
            string result = "";
            try
            {
                result = (string)DaoKeyword.GetKeywordSingle(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取关键词回复单条：" + ex.Message);
            }
            // Targets the same "main-iframe" frame. If it fails, the callback is called with no
            // argument.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetKeywordSingleFuncCallBack(" + result + ")");
        }
    }
}
