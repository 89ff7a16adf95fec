/*
 * Exposes seven functions to page script in the embedded Chromium browser, each of which reads a
 * string argument and hands it to a DaoVideoCollect method on a thread-pool thread. The
 * constructor registers every function by name and wires it to a handler. Each handler checks its
 * first argument and queues a worker, then returns at once. The worker calls the matching
 * DaoVideoCollect method, logs any exception, and sends the result back by running a named
 * JavaScript callback in the "main-iframe" frame of the parent form's browser.
 */
using MivoLia.Codes.Common;
using MivoLia.Codes.Dal;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Threading;

namespace MivoLia.Codes.Bal
{
    /// <summary>
    /// 视频采集页面的异步功能
    /// </summary>
    public class CefAsyncVideoCollect : JSObject
    {
        /// <summary>
        /// The form whose Chromium browser receives every callback; it is set once in the
        /// constructor and then read from thread-pool threads.
        /// </summary>
        private frmMain m_ParentForm;

        /// <summary>
        /// The strings passed to AddFunction are the names page script calls; each one is bound to
        /// the handler of the same name, so renaming either side breaks the link.
        /// </summary>
        public CefAsyncVideoCollect(frmMain parentForm)
            : base()
        {
            m_ParentForm = parentForm;

            //获取视频采集数据
            this.AddFunction("GetVideoCollectData").Execute += GetVideoCollectData;

            //获取视频采集明细
            this.AddFunction("GetVideoCollectInfo").Execute += GetVideoCollectInfo;

            //回复视频评论
            this.AddFunction("ReplayFit").Execute += ReplayFit;

            //忽略指定视频评论
            this.AddFunction("ReplayIgnore").Execute += ReplayIgnore;

            //回复全部视频评论
            this.AddFunction("ReplayFitALL").Execute += ReplayFitALL;

            //获取评论历史记录
            this.AddFunction("GetCommentManage").Execute += GetCommentManage;

            //获取视频id标题
            this.AddFunction("GetVideoIdTitle").Execute += GetVideoIdTitle;
        }

        /// <summary>
        /// 获取视频采集数据
        /// </summary>
        private void GetVideoCollectData(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // With no argument, or a first argument whose StringValue is null, nothing is queued,
            // so the page never gets a callback for this call.
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
            {
                return;
            }

            string strPara = e.Arguments[0].StringValue.ToString();
            // Queuing lets the V8 handler return at once; the result reaches the page later
            // through a callback, and overlapping requests may finish in any order.
            ThreadPool.QueueUserWorkItem(AsyncGetVideoCollectDataFunc, strPara);
        }

        // 异步读取视频采集数据
        // objectPara, 视频参数
        private void AsyncGetVideoCollectDataFunc(object objectPara)
        {
            string strReturn = "";
            try
            {
                // The returned string is spliced verbatim into script source, so it must already
                // be a valid JavaScript expression, such as a JSON literal.
                strReturn = DaoVideoCollect.GetVideoCollectData(objectPara.ToString());
            }
            catch (Exception ex)
            {
                // After an exception strReturn is still "", so the callback still runs but with no
                // argument, as in "AsyncGetVideoCollectDataFunc()", and the page sees undefined.
                ErrorLog.AddLog("获取视频信息表格：" + ex.Message);
            }
            // The callback has the same name as this worker and runs in the frame named
            // "main-iframe", so the page script must define it there.
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetVideoCollectDataFunc(" + strReturn + ")");
        }

        /// <summary>
        /// 获取视频采集明细
        /// </summary>
        private void GetVideoCollectInfo(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
            {
                return;
            }

            string strPara = e.Arguments[0].StringValue.ToString();
            // Same pattern as the data request: a missing or null argument gives no callback;
            // otherwise the detail lookup runs off the calling thread.
            ThreadPool.QueueUserWorkItem(AsyncGetVideoCollectInfoFunc, strPara);
        }

        // 异步读取视频明细行
        // objectPara, 视频参数
        private void AsyncGetVideoCollectInfoFunc(object objectPara)
        {
            string strReturn = "";
            try
            {
                // The detail result is also embedded raw in the callback script, so it must be a
                // valid script expression.
                strReturn = DaoVideoCollect.GetVideoCollectInfo(objectPara.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取视频明细：" + ex.Message);
            }
            // On failure this runs as "AsyncGetVideoCollectInfoFunc()" with no argument.
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetVideoCollectInfoFunc(" + strReturn + ")");
        }

        /// <summary>
        /// 回复视频评论
        /// </summary>
        private void ReplayFit(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
            {
                return;
            }
            string strPara = e.Arguments[0].StringValue.ToString();
            // The reply work runs on the thread pool, so several replies sent quickly may finish
            // in any order.
            ThreadPool.QueueUserWorkItem(AsyncReplayFitFunc, strPara);
        }

        // 异步回复视频评论
        // objectPara, 视频参数
        private void AsyncReplayFitFunc(object objectPara)
        {
            string strReturn = "";
            try
            {
                strReturn = DaoVideoCollect.ReplayFit(objectPara.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取回复视频评论：" + ex.Message);
            }
            // The page receives the reply result, or undefined after an exception, through
            // AsyncReplayFitFunc.
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncReplayFitFunc(" + strReturn + ")");
        }

        /// <summary>
        /// 忽略指定视频评论
        /// </summary>
        private void ReplayIgnore(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
            {
                return;
            }
            string strPara = e.Arguments[0].StringValue.ToString();
            // The trailing return changes nothing; this handler behaves like the others.
            ThreadPool.QueueUserWorkItem(AsyncReplayIgnoreFunc, strPara);
            return;
        }

        // 异步忽略指定视频评论
        // objectPara, 视频参数
        private void AsyncReplayIgnoreFunc(object objectPara)
        {
            string strReturn = "";
            try
            {
                strReturn = DaoVideoCollect.ReplayIgnore(objectPara.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取忽略视频评论：" + ex.Message);
            }
            // The ignore result, or undefined on failure, goes to AsyncReplayIgnoreFunc in
            // main-iframe.
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncReplayIgnoreFunc(" + strReturn + ")");
        }

        /// <summary>
        /// 回复全部视频评论
        /// </summary>
        private void ReplayFitALL(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
            {
                return;
            }
            string strPara = e.Arguments[0].StringValue.ToString();
            // The bulk reply takes the same single string argument as the single reply and is
            // queued the same way.
            ThreadPool.QueueUserWorkItem(AsyncReplayFitALLFunc, strPara);
        }

        // 异步回复全部视频评论
        // objectPara, 视频参数
        private void AsyncReplayFitALLFunc(object objectPara)
        {
            string strReturn = "";
            try
            {
                strReturn = DaoVideoCollect.ReplayFitALL(objectPara.ToString());
            }
            catch (Exception ex)
            {
                // This log text matches the one used for the single reply, so the log alone does
                // not tell which of the two failed.
                ErrorLog.AddLog("获取回复视频评论：" + ex.Message);
            }
            // The result goes to AsyncReplayFitALLFunc, a different callback from the single
            // reply.
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncReplayFitALLFunc(" + strReturn + ")");
        }

        /// <summary>
        /// 获取评论历史记录
        /// </summary>
        private void GetCommentManage(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
            {
                return;
            }
            string strPara = e.Arguments[0].StringValue.ToString();
            // The history lookup is queued like the others, with the argument passed through
            // unchanged.
            ThreadPool.QueueUserWorkItem(AsyncGetCommentManageFunc, strPara);
        }

        // 异步获取评论历史记录
        // objectPara, 视频参数
        private void AsyncGetCommentManageFunc(object objectPara)
        {
            string strReturn = "";
            try
            {
                strReturn = DaoVideoCollect.GetCommentManage(objectPara.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取评论历史记录：" + ex.Message);
            }
            // Unlike the other workers, the callback name adds a "CallBack" suffix to the worker
            // name, so page script must define AsyncGetCommentManageFuncCallBack.
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetCommentManageFuncCallBack(" + strReturn + ")");
        }

        /// <summary>
        /// 获取视频id和标题
        /// </summary>
        private void GetVideoIdTitle(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
            {
                return;
            }
            string strPara = e.Arguments[0].StringValue.ToString();
            // The id and title lookup follows the same guard and queue steps as every other
            // handler.
            ThreadPool.QueueUserWorkItem(AsyncGetVideoIdTitleFunc, strPara);
        }

        // 异步获取视频id和标题
        // objectPara, 视频参数
        private void AsyncGetVideoIdTitleFunc(object objectPara)
        {
            string strReturn = "";
            try
            {
                strReturn = DaoVideoCollect.GetVideoIdTitle(objectPara.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取视频id title：" + ex.Message);
            }
            // The result, or undefined after an exception, goes to AsyncGetVideoIdTitleFunc in
            // main-iframe.
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetVideoIdTitleFunc(" + strReturn + ")");
        }
    }
}
