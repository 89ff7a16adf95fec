/*
 * Exposes four functions to page JavaScript and turns each call into a queued background task. The
 * constructor registers each function under a name from GetResourceText and binds it to a handler.
 * Each handler builds a ModThreadBack with a task name and, except for AddEmptyTask, a JSON
 * request that includes SystemPara.Siteid. It then hands the task to the shared ProcessingTasks
 * collection on PublicData.Instance. Three handlers catch exceptions, log them through MyDebug and
 * run a script in the "frmMain" frame of the form's browser.
 */
using System;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using App.Hashing;
using TalleRel;
using TalleRel.BusinessLogic;
using TalleRel.Model;
using TalleRel.Common;

namespace ChromiumJsBridge
{
    /// <summary>
    /// js调用csharp
    /// </summary>
    class PageScriptBridge : Net.HtmlUI.ChromiumCore.JSObject
    {
        /// <summary>
        /// Held as object and cast to HtmlUIForm only in the catch blocks. It must therefore be a
        /// form deriving from HtmlUIForm, or the error path itself throws.
        /// </summary>
        private object form;
        internal PageScriptBridge(frmMain _form)
        {
            form = _form;

            // Each function's script name comes from GetResourceText. A change to a resource id
            // renames what the page must call.
            JSFunction addnewtask = this.AddFunction(GetResourceText(6950));
            addnewtask.Execute += new CfrV8HandlerExecuteEventHandler(Addnewtask);

            JSFunction adddetailedtask = this.AddFunction(GetResourceText(9710));
            adddetailedtask.Execute += new CfrV8HandlerExecuteEventHandler(AddDetailedTask);

            JSFunction addsinglevaluetask = this.AddFunction(GetResourceText(9736));
            addsinglevaluetask.Execute += new CfrV8HandlerExecuteEventHandler(AddSingleValueTask);

            JSFunction addemptytask = this.AddFunction(GetResourceText(9768));
            addemptytask.Execute += new CfrV8HandlerExecuteEventHandler(AddEmptyTask);
        }
        /// <summary>
        /// 增加任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Addnewtask(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string first = string.Empty;
                string second = string.Empty,
                       third = string.Empty,
                       fourth = string.Empty,
                       fifth = string.Empty,
                       sixth = string.Empty;

                // Any non-empty argument list reads six positions. With fewer than six, indexing
                // throws and control goes to the catch below. With no arguments, every field stays
                // string.Empty.
                if (e.Arguments.Length > 0 && e.Arguments != null)
                {
                    first = e.Arguments[0].ToString();
                    second = e.Arguments[1].ToString();
                    third = e.Arguments[2].ToString();
                    fourth = e.Arguments[3].ToString();
                    fifth = e.Arguments[4].ToString();
                    sixth = e.Arguments[5].ToString();
                }

                // Each value goes under the key for its position, so the first argument maps to
                // key 9870 and the sixth to key 5904. Besides these six keys, the JSON carries
                // "siteid".
                JObject jo = new JObject();
                jo.Add("siteid", TalleRel.Common.SystemPara.Siteid);
                jo.Add(GetResourceText(9870), first);
                jo.Add(GetResourceText(9798), second);
                jo.Add(GetResourceText(1452), third);
                jo.Add(GetResourceText(9810), fourth);
                jo.Add(GetResourceText(5886), fifth);
                jo.Add(GetResourceText(5904), sixth);

                ModThreadBack mtb = new ModThreadBack();
                // Uses the same resource id as the registered function name, so the queued task is
                // named like the JavaScript entry point.
                mtb.TaskName = GetResourceText(6950);
                mtb.RequestPara = jo.ToString();

                // Queuing is the only result. No value is returned to the calling script.
                TalleRel.Common.PublicData.Instance.InitData.ProcessingTasks.AddTask(mtb);
            }
            catch (Exception ex)
            {
                // Logs the exception and runs script text from resource 5420 in the "frmMain"
                // frame to report the failure to the page.
                MyDebug.debug(GetResourceText(9884), ex);
                ((HtmlUIForm)form).Chromium.Browser.GetFrame("frmMain").ExecuteJavaScript(GetResourceText(5420));
            }
        }
        /// <summary>
        /// 增加任务（第一个参数不为空时读取全部参数）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AddDetailedTask(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string first = string.Empty;
                string second = string.Empty,
                       third = string.Empty,
                       fourth = string.Empty,
                       fifth = "",
                       sixth = "";

                // An empty or null-text first argument skips all reads, so all six fields stay
                // empty. The JSON is still built and the task is still queued.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    first = e.Arguments[0].ToString();
                    second = e.Arguments[1].ToString();
                    third = e.Arguments[2].ToString();
                    fourth = e.Arguments[3].ToString();
                    fifth = e.Arguments[4].ToString();
                    sixth = e.Arguments[5].ToString();
                }

                // Positions are reordered when mapped to keys. The third argument goes under 9786,
                // the second under 1452 and the first under 9798. The fourth, fifth and sixth
                // arguments keep their order under 9810, 9828 and 9844.
                JObject jo = new JObject();
                jo.Add("siteid", TalleRel.Common.SystemPara.Siteid);
                jo.Add(GetResourceText(9786), third);
                jo.Add(GetResourceText(1452), second);
                jo.Add(GetResourceText(9798), first);
                jo.Add(GetResourceText(9810), fourth);
                jo.Add(GetResourceText(9828), fifth);
                jo.Add(GetResourceText(9844), sixth);

                ModThreadBack mtb = new ModThreadBack();
                mtb.TaskName = GetResourceText(6984);
                mtb.RequestPara = jo.ToString();

                TalleRel.Common.PublicData.Instance.InitData.ProcessingTasks.AddTask(mtb);
            }
            catch (Exception ex)
            {
                MyDebug.debug(GetResourceText(9448), ex);
                ((HtmlUIForm)form).Chromium.Browser.GetFrame("frmMain").ExecuteJavaScript(GetResourceText(9478) + JsonConvert.SerializeObject(GetResourceText(9858)) + GetResourceText(164));
            }
        }
        /// <summary>
        /// 增加任务（单个参数）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AddSingleValueTask(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string value = string.Empty;

                // Only the first argument is read, and any extra arguments are ignored. An empty
                // first argument yields an empty value that is still queued.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    value = e.Arguments[0].ToString();
                }

                JObject jo = new JObject();
                jo.Add(GetResourceText(9786), value);
                jo.Add("siteid", TalleRel.Common.SystemPara.Siteid);

                ModThreadBack mtb = new ModThreadBack();
                mtb.TaskName = GetResourceText(7010);
                mtb.RequestPara = jo.ToString();

                TalleRel.Common.PublicData.Instance.InitData.ProcessingTasks.AddTask(mtb);
            }
            catch (Exception ex)
            {
                MyDebug.debug(GetResourceText(9920), ex);
                ((HtmlUIForm)form).Chromium.Browser.GetFrame("frmMain").ExecuteJavaScript(GetResourceText(9950));
            }
        }
        /// <summary>
        /// 增加任务（无参数）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AddEmptyTask(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Has no try/catch, so an exception from AddTask reaches the V8 handler's caller
            // rather than the page script.
            ModThreadBack mtb = new ModThreadBack();
            mtb.TaskName = GetResourceText(7042);
            // An empty string rather than JSON is used, so the task consumer receives no siteid.
            mtb.RequestPara = "";

            TalleRel.Common.PublicData.Instance.InitData.ProcessingTasks.AddTask(mtb);
        }

        /// <summary>
        /// Every script name, JSON key, task name and script snippet used above comes from here by
        /// numeric id. The text is the result of CryptoHelper.DecryptString for that id.
        /// </summary>
        internal static string GetResourceText(int id)
        {
            return CryptoHelper.DecryptString(id);
        }
    }
}
