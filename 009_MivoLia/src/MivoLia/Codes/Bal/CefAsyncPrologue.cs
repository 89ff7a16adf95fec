/*
 * Exposes two JavaScript-callable functions, SetPrologue and GetPrologue, to the embedded Chromium
 * page. Each handler reads the first string argument, queues it to a thread-pool work item and
 * returns at once, so the page does not wait for the data layer. The work item calls DaoPrologue,
 * logs any exception and falls back to an empty result. It then runs a named callback in the
 * "main-iframe" frame, with the result spliced into the script text. The parent form given to the
 * constructor is used only to reach that browser frame.
 */
using Chromium.Remote.Event;
using MivoLia.Codes.Common;
using MivoLia.Codes.Dal;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Runtime.CompilerServices;
using System.Threading;


namespace MivoLia.Codes.Bal
{
    /// <summary>
    /// 绑定界面高运行效率方法
    /// </summary>
    public partial class CefAsyncPrologue : JSObject
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CefAsyncPrologue(frmMain parentForm)
        {
            this.m_ParentForm = parentForm;

            // The page must call these exact names, and each one is bound to its handler below.
            JSFunction Fun = this.AddFunction("SetPrologue");
            Fun.Execute += new CfrV8HandlerExecuteEventHandler(SetPrologue);
            Fun = this.AddFunction("GetPrologue");
            Fun.Execute += new CfrV8HandlerExecuteEventHandler(GetPrologue);
        }

        /// <summary>
        /// JS以异步方式调用,设置开场白
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPrologue(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // With no argument or a non-string argument, the call is dropped and no callback ever
            // runs, so the page gets no reply.
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
            {
                return;
            }
            string prologue = e.Arguments[0].StringValue.ToString();
            // The string travels as the work item's state object.
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSetPrologueFunc), prologue);
        }
        
        /// <summary>
        /// 异步方式执行设置开场白
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncSetPrologueFunc(object para)
        {
            string Result;
            try
            {
                Result = DaoPrologue.SetPrologue(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("设置开场白：" + ex.Message);
                // An empty result makes the script "AsyncSetPrologueFuncCallBack()", so the
                // callback receives undefined.
                Result = "";
            }
            // Result is inserted without quotes, so it must already be a valid JavaScript
            // expression.
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSetPrologueFuncCallBack(" + Result + ")");
        }

        /// <summary>
        /// JS异步获取开场白
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetPrologue(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
            {
                return;
            }
            string xpath = e.Arguments[0].StringValue.ToString();
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetPrologueFunc), xpath);
        }


        /// <summary>
        /// 异步方式获取开场白
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncGetPrologueFunc(object para)
        {
            string ResultMsg;
            try
            {
                ResultMsg = DaoPrologue.GetPrologue(para.ToString());
            }

            catch (Exception ex)
            {
                ErrorLog.AddLog("获取开场白：" + ex.Message);
                // As in the set path, an empty result calls the callback with no argument.
                ResultMsg = "";
            }
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetPrologueFuncCallBack(" + ResultMsg + ")");
        }
    }
}
