/*
 * Registers six JavaScript-callable functions on this JSObject and turns each call into a
 * ModThreadBack on the shared PublicData processing queue, with TaskName naming the job and
 * RequestPara holding the first script argument as a string. AddLocalReturnVisitFunctions must run
 * before the page calls any of them, since it both stores parentForm and attaches every handler.
 * No handler sets a return value, so the page gets no result from the call itself. If building or
 * queueing the task throws, the handler logs the exception and shows a toast in the
 * ReturnVisitRecord frame instead.
 */
using System;
using Net.HtmlUI;
using TalleRel.Common;
using System.Runtime.CompilerServices;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote.Event;
using TalleRel.Model;
using Newtonsoft.Json;

namespace TalleRel.BusinessLogic
{
    public partial class ReturnVisitRecord : JSObject
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>The functions of this version; called from the constructor.</summary>
        private void AddLocalReturnVisitFunctions(frmMain parentForm)
        {
            // Every handler's catch block reaches the browser through parentForm, so if it is null
            // when an error occurs, the toast call itself throws out of the handler.
            this.parentForm = parentForm;

            // The registered script name and the queued TaskName differ here ("获取列表数据(任务id)"
            // against "获取数据列表()"), so whatever reads the queue has to match on the TaskName, not
            // on the script name.
            AddFunction("获取列表数据(任务id)").Execute += new CfrV8HandlerExecuteEventHandler(GetListData);

            AddFunction("获取本地历史回访记录").Execute += new CfrV8HandlerExecuteEventHandler(GetHistoryRecords);

            AddFunction("获取回访步骤").Execute += new CfrV8HandlerExecuteEventHandler(GetReturnVisitSteps);

            AddFunction("保存截屏请求参数").Execute += new CfrV8HandlerExecuteEventHandler(SaveScreenshotParams);

            AddFunction("执行回访()").Execute += new CfrV8HandlerExecuteEventHandler(ExecuteReturnVisit);

            AddFunction("获取回访任务列表()").Execute += new CfrV8HandlerExecuteEventHandler(GetReturnVisitTaskList);
        }

       
        
        /// <summary>
        /// 获取历史回访记录
        /// </summary>
        private void GetHistoryRecords(object e, CfrV8HandlerExecuteEventArgs m)
        {
            try
            {
                ModThreadBack threadBack = new ModThreadBack();
                threadBack.TaskName = "获取本地历史回访记录";
                // Indexing throws when the script passes no arguments, which lands in the catch
                // below, and no task is queued.
                threadBack.RequestPara = m.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(threadBack);

            }
            catch (Exception ex)
            {
                MyDebug.debug("获取执行步骤(自动化回访步骤)", ex);
                // SerializeObject turns the message into a quoted, escaped JavaScript string
                // literal, so a message such as bad "x" yields toast("解析失败:bad \"x\""); without
                // breaking the script.
                parentForm.Chromium.Browser.GetFrame("ReturnVisitRecord").ExecuteJavaScript("toast(" + JsonConvert.SerializeObject("解析失败:" + ex.Message) + ");");

            }
           
          
        }


        /// <summary>
        /// 获取回访步骤列表
        /// </summary>
        private void GetReturnVisitSteps(object e, CfrV8HandlerExecuteEventArgs m)
        {
            try
            {
                ModThreadBack threadBack = new ModThreadBack();
                threadBack.TaskName = "获取回访步骤";
                threadBack.RequestPara = m.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(threadBack);

                
            }
            catch (Exception ex)
            {
                // Logged under the same tag as GetHistoryRecords, so the log text alone does not
                // tell these two handlers apart.
                MyDebug.debug("获取执行步骤(自动化回访步骤)", ex);
                parentForm.Chromium.Browser.GetFrame("ReturnVisitRecord").ExecuteJavaScript("toast(" + JsonConvert.SerializeObject("解析失败:"+ex.Message) + ");");

            }          

        }

        /// <summary>
        /// 查询数据列表
        /// </summary>
        private void GetListData(object e, CfrV8HandlerExecuteEventArgs m)
        {
            try
            {
                ModThreadBack threadBack = new ModThreadBack();
                threadBack.TaskName = "获取数据列表()";
                threadBack.RequestPara = m.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(threadBack);

                
            }
            catch (Exception ex)
            {
                MyDebug.debug("获取数据列表(执行回访)", ex);
                parentForm.Chromium.Browser.GetFrame("ReturnVisitRecord").ExecuteJavaScript("toast(" + JsonConvert.SerializeObject("解析失败:" + ex.Message) + ");");

            }           

        }


        /// <summary>
        /// 执行回访任务
        /// </summary>
        private void ExecuteReturnVisit(object e, CfrV8HandlerExecuteEventArgs m)
        {
           
            try
            {
                ModThreadBack threadBack = new ModThreadBack();
                threadBack.TaskName = "执行回访()";
                // Passed through as a string without parsing; this handler does no validation of
                // the request.
                threadBack.RequestPara = m.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(threadBack);

                
            }
            catch (Exception ex)
            {
                MyDebug.debug("执行回访(执行回访)", ex);
                parentForm.Chromium.Browser.GetFrame("ReturnVisitRecord").ExecuteJavaScript("toast(" + JsonConvert.SerializeObject("解析失败:" + ex.Message) + ");");

            }           

        }

        private void SaveScreenshotParams(object e, CfrV8HandlerExecuteEventArgs m)
        {
            try
            {
                ModThreadBack threadBack = new ModThreadBack();
                threadBack.TaskName = "保存截屏请求参数";
                // Follows the same pattern as the other handlers: one argument is required, and a
                // missing one ends in the toast rather than in a queued task.
                threadBack.RequestPara = m.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(threadBack);


            }
            catch (Exception ex)
            {
                MyDebug.debug("截屏(执行回访)", ex);
                parentForm.Chromium.Browser.GetFrame("ReturnVisitRecord").ExecuteJavaScript("toast(" + JsonConvert.SerializeObject("解析失败:" + ex.Message) + ");");

            }

        }     
        /// <summary>
        /// 获取回访任务列表
        /// </summary>
        private void GetReturnVisitTaskList(object e, CfrV8HandlerExecuteEventArgs m)
        {
            
            try
            {
                ModThreadBack threadBack = new ModThreadBack();
                threadBack.TaskName = "获取回访任务列表()";
                // Only the task name and the log tag set this handler apart from the others; the
                // queue and toast path is the same.
                threadBack.RequestPara = m.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(threadBack);

            }
            catch (Exception ex)
            {
                MyDebug.debug("获取回访任务列表失败(获取回访任务列表)", ex);
                parentForm.Chromium.Browser.GetFrame("ReturnVisitRecord").ExecuteJavaScript("toast(" + JsonConvert.SerializeObject("解析失败:" + ex.Message) + ");");

            }

        }
    }
}
