/*
 * Exposes seven named functions to script running in the parent form's embedded Chromium browser,
 * plus whatever AddLocalReturnVisitFunctions registers. Each handler does no work itself: it packs
 * a fixed task name and the string form of the first script argument into a ModThreadBack, adds it
 * to the shared PublicData.Instance.InitData.ProcessingTasks collection, and returns without
 * setting a value for the script. On any exception the handler logs it and calls
 * ShowMessage('Error', ...) in the browser frame named "main".
 */
using System;
using Net.HtmlUI;
using System.Windows.Forms;
using TalleRel.Common;
using Net.HtmlUI.ChromiumCore;
using Chromium;
using Chromium.Remote.Event;
using Newtonsoft.Json;
using TalleRel.Model;

namespace TalleRel.BusinessLogic
{
    /// <summary>
    /// 回访js交互控制器
    /// </summary>
    public partial class ReturnVisitRecord : JSObject
    {
        /// <summary>
        /// Form whose Chromium browser receives error messages. It is set once in the constructor
        /// and read only in the catch blocks.
        /// </summary>
        private frmMain parentForm;

        /// <summary>
        /// 构造函数
        /// </summary>
        internal ReturnVisitRecord(frmMain parentForm)
        {
            this.parentForm = parentForm;
            // Each string is the function name page script calls, and the handler attached to it
            // fixes the TaskName that gets queued. Changing a string here breaks any page script
            // that calls the old name.
            this.AddFunction("JsPop").Execute += new CfrV8HandlerExecuteEventHandler(JsPop);
            this.AddFunction("JsReturnProcessTask").Execute += new CfrV8HandlerExecuteEventHandler(JsReturnProcessTask);
            this.AddFunction("JsProcessTask").Execute += new CfrV8HandlerExecuteEventHandler(JsProcessTask);
            this.AddFunction("JsListTask").Execute += new CfrV8HandlerExecuteEventHandler(JsListTask);
            this.AddFunction("JsReturnListTask").Execute += new CfrV8HandlerExecuteEventHandler(JsReturnListTask);
            this.AddFunction("JsForward").Execute += new CfrV8HandlerExecuteEventHandler(JsForward);
            this.AddFunction("JsReturnReturnListTask").Execute += new CfrV8HandlerExecuteEventHandler(JsReturnReturnListTask);
            // Runs after the seven registrations above and receives the same form.
            AddLocalReturnVisitFunctions(parentForm);
        }

        /// <summary>
        /// 接收弹窗调用
        /// </summary>
        private void JsPop(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var modThreadBack = new TalleRel.Model.ModThreadBack();
                modThreadBack.TaskName = "JsPop";
                // An empty argument list makes this indexing throw. The catch below then reports
                // the error to the page instead of queuing a task.
                modThreadBack.RequestPara = e.Arguments[0].ToString();
                // Only queues the request. The handler sets no return value, so the calling script
                // gets nothing back from this call.
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
            }
            catch (Exception ex)
            {
                MyDebug.debug("JsPop", ex);
                // SerializeObject turns the prefixed message into a quoted, escaped JSON string,
                // which is also a valid JavaScript string literal. For example, a message x"y
                // becomes "JsPop:x\"y", so quotes in ex.Message cannot break the injected call.
                parentForm.Chromium.Browser.GetFrame("main").ExecuteJavaScript("ShowMessage('Error'," + JsonConvert.SerializeObject("JsPop:" + ex.Message) + ")");
            }
        }

        /// <summary>
        /// 接收任务调用
        /// </summary>
        private void JsReturnProcessTask(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var modThreadBack = new TalleRel.Model.ModThreadBack();
                // The task name matches the registered function name, so whatever reads the queue
                // can tell which script call produced the entry.
                modThreadBack.TaskName = "JsReturnProcessTask";
                modThreadBack.RequestPara = e.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
            }
            catch (Exception ex)
            {
                MyDebug.debug("JsReturnProcessTask", ex);
                parentForm.Chromium.Browser.GetFrame("main").ExecuteJavaScript("ShowMessage('Error'," + JsonConvert.SerializeObject("JsReturnProcessTask:" + ex.Message) + ")");
            }
        }

        /// <summary>
        /// 接收任务调用
        /// </summary>
        private void JsProcessTask(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var modThreadBack = new TalleRel.Model.ModThreadBack();
                modThreadBack.TaskName = "JsProcessTask";
                modThreadBack.RequestPara = e.Arguments[0].ToString();
                // Same queuing path as JsPop; only the TaskName differs.
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
            }
            catch (Exception ex)
            {
                MyDebug.debug("JsProcessTask", ex);
                parentForm.Chromium.Browser.GetFrame("main").ExecuteJavaScript("ShowMessage('Error'," + JsonConvert.SerializeObject("JsProcessTask:" + ex.Message) + ")");
            }
        }

        /// <summary>
        /// 接收任务调用
        /// </summary>
        private void JsListTask(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var modThreadBack = new TalleRel.Model.ModThreadBack();
                modThreadBack.TaskName = "JsListTask";
                // The first argument's string form is stored unchanged, so any parsing of it
                // happens wherever ProcessingTasks entries are handled.
                modThreadBack.RequestPara = e.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
            }
            catch (Exception ex)
            {
                MyDebug.debug("JsProcessTask", ex);
                parentForm.Chromium.Browser.GetFrame("main").ExecuteJavaScript("ShowMessage('Error'," + JsonConvert.SerializeObject("JsListTask:" + ex.Message) + ")");
            }
        }

        /// <summary>
        /// 接收任务调用
        /// </summary>
        private void JsReturnListTask(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var modThreadBack = new TalleRel.Model.ModThreadBack();
                // Setting RequestPara before TaskName has no effect on the result, because the
                // task is only added to the queue after both are set.
                modThreadBack.RequestPara = e.Arguments[0].ToString();
                modThreadBack.TaskName = "JsReturnListTask";
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
            }
            catch (Exception ex)
            {
                MyDebug.debug("JsReturnListTask", ex);
                parentForm.Chromium.Browser.GetFrame("main").ExecuteJavaScript("ShowMessage('Error'," + JsonConvert.SerializeObject("JsReturnListTask:" + ex.Message) + ")");
            }
        }

        /// <summary>
        /// 接收任务调用
        /// </summary>
        private void JsForward(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var modThreadBack = new TalleRel.Model.ModThreadBack();
                modThreadBack.TaskName = "JsForward";
                modThreadBack.RequestPara = e.Arguments[0].ToString();
                // Like the other handlers, this only enqueues the request and does not act on it
                // here.
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
            }
            catch (Exception ex)
            {
                MyDebug.debug("JsForward", ex);
                parentForm.Chromium.Browser.GetFrame("main").ExecuteJavaScript("ShowMessage('Error'," + JsonConvert.SerializeObject("JsForward:" + ex.Message) + ")");
            }
        }

        /// <summary>
        /// 接收任务调用
        /// </summary>
        private void JsReturnReturnListTask(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                var modThreadBack = new TalleRel.Model.ModThreadBack();
                modThreadBack.TaskName = "JsReturnReturnListTask";
                modThreadBack.RequestPara = e.Arguments[0].ToString();
                // Adding to ProcessingTasks is the last step, so a failure in the lines before it
                // leaves nothing queued.
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
            }
            catch (Exception ex)
            {
                MyDebug.debug("JsReturnReturnListTask", ex);
                // The error prefix names this handler, so the message shown on the page identifies
                // which script call failed.
                parentForm.Chromium.Browser.GetFrame("main").ExecuteJavaScript("ShowMessage('Error'," + JsonConvert.SerializeObject("JsReturnReturnListTask:" + ex.Message) + ")");
            }
        }
    }
}
