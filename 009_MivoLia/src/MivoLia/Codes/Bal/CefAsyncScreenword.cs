  /*
   * Exposes four screenword operations to page script in the embedded Chromium browser, and runs
   * each one off the browser's handler thread. A script call lands in a handler that takes the
   * first argument as a string and queues it to the thread pool. The worker passes that string to
   * the matching DaoScreenword method, then calls a fixed global function in the frame named
   * "main-iframe" with the result. Script gets no return value from the call itself, so it must
   * define the callback functions beforehand. Failures are logged and still trigger the callback.
   */
  using System;
  using Chromium;
  using Chromium.Remote.Event;
  using Net.HtmlUI.ChromiumCore;
  using Newtonsoft.Json.Linq;
  using MivoLia.Codes.Common;
  using MivoLia.Codes.Dal;
  using System.Threading;
  	using System.Runtime.CompilerServices;
  
  namespace MivoLia.Codes.Bal
  {
      public partial class CefAsyncScreenword : JSObject
      {
          /// <summary>
          /// Binds each script-visible name to its handler; page script calls these exact names, so
          /// renaming one breaks existing pages. m_ParentForm is kept so worker threads can reach
          /// the browser to deliver callbacks.
          /// </summary>
          [MethodImpl(MethodImplOptions.NoInlining)]
  public CefAsyncScreenword(frmMain parentForm)
          {
              m_ParentForm = parentForm;
              AddFunction("SetScreenword").Execute += new CfrV8HandlerExecuteEventHandler(SetScreenword);
              AddFunction("GetScreenword").Execute += new CfrV8HandlerExecuteEventHandler(GetScreenword);
              AddFunction("DelScreenword").Execute += new CfrV8HandlerExecuteEventHandler(DelScreenword);
              AddFunction("GetScreenwordSingle").Execute += new CfrV8HandlerExecuteEventHandler(GetScreenwordSingle);
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
  private void SetScreenword(object sender, CfrV8HandlerExecuteEventArgs e)
          {
              // With no arguments, or a first argument without a string value, the call is dropped
              // silently and no callback ever fires, so script waiting on it hears nothing back.
              if (e.Arguments.Length == 0 || ((e.Arguments)[0]).StringValue == null)
              {
                  return;
              }
              string para = ((e.Arguments)[0]).StringValue.ToString();
              // Queueing returns control to script at once; the outcome arrives later through
              // AsyncSetScreenwordFuncCallBack.
              ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSetScreenwordFunc), para);
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
  private void AsyncSetScreenwordFunc(object para)
          {
              // Stays empty if the data call throws, so the script text becomes
              // "AsyncSetScreenwordFuncCallBack()" and the callback receives undefined.
              string result = "";
              try
              {
                  // The value is spliced unquoted into script text, so it must already be a valid
                  // JavaScript expression such as JSON text.
                  result = (String)DaoScreenword.SetScreenWord(para.ToString());
              }
              catch(Exception excp)
              {
                  ErrorLog.AddLog("设置屏蔽关键词：" + excp.Message);
              }
              // 触发回调 设置屏蔽词
              m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSetScreenwordFuncCallBack(" + result + ")");
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
  private void GetScreenword(object sender, CfrV8HandlerExecuteEventArgs e)
          {
              if (e.Arguments.Length == 0 || ((e.Arguments)[0]).StringValue == null)
              {
                  return;
              }
              string para = ((e.Arguments)[0]).StringValue.ToString();
              ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetScreenwordFunc), para);
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
  private void AsyncGetScreenwordFunc(object para)
          {
              string result = "";
              try
              {
                  // The argument string goes straight to the data layer; the callback invoked
                  // below is spelled AsyncGetScreenwordFuncFuncCallBack, and page script must
                  // define that exact name.
                  result = (String)DaoScreenword.GetScreenWord(para.ToString());
              }
              catch (Exception excp)
              {
                  ErrorLog.AddLog("获取屏蔽关键词：" + excp.Message);
              }
              // 触发回调 获取屏蔽词
              m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetScreenwordFuncFuncCallBack(" + result + ")");
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
  private void DelScreenword(object sender, CfrV8HandlerExecuteEventArgs e)
          {
              if (e.Arguments.Length == 0 || ((e.Arguments)[0]).StringValue == null)
              {
                  return;
              }
              string para = ((e.Arguments)[0]).StringValue.ToString();
              ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDelScreenwordFunc), para);
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
  private void AsyncDelScreenwordFunc(object para)
          {
              // As in the other workers, an exception leaves this empty, so the delete callback is
              // called with no argument.
              string result = "";
              try
              {
                  result = (String)DaoScreenword.DelScreenWord(para.ToString());
              }
              catch (Exception excp)
              {
                  // Logging happens before the callback runs, and the page learns of the failure
                  // only through the empty argument.
                  ErrorLog.AddLog("删除关键词回复：" + excp.Message);
              }
              // 触发回调 删除屏蔽词
              m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncDelScreenwordFuncCallBack(" + result + ")");
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
  private void GetScreenwordSingle(object sender, CfrV8HandlerExecuteEventArgs e)
          {
              if (e.Arguments.Length == 0 || ((e.Arguments)[0]).StringValue == null)
              {
                  return;
              }
              string para = ((e.Arguments)[0]).StringValue.ToString();
              // Follows the same queued path as the other handlers; the result is delivered to
              // AsyncGetScreenwordSingleFuncCallBack.
              ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetScreenwordSingleFunc), para);
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
  private void AsyncGetScreenwordSingleFunc(object para)
          {
              string result = "";
              try
              {
                  result = (String)DaoScreenword.GetScreenWordSingle(para.ToString());
              }
              catch (Exception excp)
              {
                  // Execution continues after logging, so the single-item callback fires whether
                  // or not the lookup succeeded.
                  ErrorLog.AddLog("获取屏蔽词单条：" + excp.Message);
              }
              // 触发回调
              m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetScreenwordSingleFuncCallBack(" + result + ")");
          }
      }
  }
