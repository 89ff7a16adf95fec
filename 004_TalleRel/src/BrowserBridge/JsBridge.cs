/*
 * Exposes seven functions to page script through a JSObject and turns each call into a
 * ModThreadBack work item added to PublicData.Instance.InitData.ProcessingTasks. The constructor
 * registers each function under a name returned by GetStringResource, and the matching handler
 * sets the work item's TaskName to that same name, so a queued item records which function the
 * page called. Five handlers pass the first argument's text as RequestPara and HandleEmptyRequest
 * passes an empty string, while HandleResultRequest fills in defaults for blank arguments and
 * packs seven values into a JSON object. None of the handlers sets a return value on the event
 * arguments.
 */
using System;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;
using TalleRel;
using TalleRel.Model;
using TalleRel.BusinessLogic;
using TalleRel.Common;
using App.Hashing;

namespace BrowserBridge
{
    partial class JsBridge : JSObject
    {
        object aaa;
        ///<summary>
        /// 网页有交互task的时候调用，二话不说直接放到工作队列里执行
        /// </summary>
        internal JsBridge(frmMain main)
        {
            InitializeObject(this);
            // Each id used to register a function here is the same id its handler writes into
            // TaskName, so changing one without the other breaks that pairing.
            this.AddFunction(GetStringResource(5530)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(HandleArgumentRequest);
            this.AddFunction(GetStringResource(5574)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(HandleResultRequest);
            this.AddFunction(GetStringResource(5618)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(HandleNamedTaskRequest);
            this.AddFunction(GetStringResource(5660)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(HandleQueuedRequest);
            this.AddFunction(GetStringResource(5712)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(HandleEmptyRequest);
            this.AddFunction(GetStringResource(5766)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(HandleNamedTaskQueue);
            this.AddFunction(GetStringResource(5818)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(HandleTaskNameQueue);
        }

       public void HandleTaskNameQueue(Object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack tmp;
            {
                tmp = new ModThreadBack();
                tmp.TaskName = GetStringResource(5818);
                // Only Arguments[0] is read, so a call with no arguments throws here before
                // anything is queued; the same holds for the other handlers that read the first
                // argument.
                tmp.RequestPara = e.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(tmp);
            }
        }

       public void HandleNamedTaskQueue(Object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack tmp;
            {
                tmp = new ModThreadBack();
                tmp.TaskName = GetStringResource(5766);
                tmp.RequestPara = e.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(tmp);
            }
        }

        public void HandleQueuedRequest(Object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack tmp;
            {
                tmp = new ModThreadBack();
                tmp.TaskName = GetStringResource(5660);
                tmp.RequestPara = e.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(tmp);
            }
        }

        public void HandleNamedTaskRequest(Object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack tmp;
            {
                tmp = new ModThreadBack();
                tmp.TaskName = GetStringResource(5618);
                tmp.RequestPara = e.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(tmp);
            }
        }

        public void HandleArgumentRequest(Object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack tmp;
            {
                tmp = new ModThreadBack();
                tmp.TaskName = GetStringResource(5530);
                tmp.RequestPara = e.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(tmp);
            }
        }

        public void HandleEmptyRequest(Object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack tmp;
            {
                tmp = new ModThreadBack();
                tmp.TaskName = GetStringResource(5712);
                // Any arguments the page passes are ignored and RequestPara is always empty.
                tmp.RequestPara = "";
                PublicData.Instance.InitData.ProcessingTasks.AddTask(tmp);
            }
        }

        /// <summary>
        /// 端上任务回调处理总pipe
        /// 参数为空时按当天日期和默认值补齐
        /// </summary>
        public void HandleResultRequest(Object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string param = string.Empty;
            string taskId = string.Empty;
            string taskPara = string.Empty;
            string taskLevel = string.Empty;
            string quickBack = string.Empty;
            string taskName = string.Empty;
            string retType = string.Empty;
            ModThreadBack tmp;
            JObject ret;
            bool hJudge;
            // Only a null or empty argument list takes the default branch; any other call must
            // supply at least seven arguments, because indices 0 to 6 are read without further
            // checks.
            if (e.Arguments == null || e.Arguments.Length <= 0) hJudge = true;
            else hJudge = false;
            if (hJudge)
            {
                // In this branch param and taskId are both built from the current date, formatted
                // with resource 362, plus a fixed suffix; quickBack is empty and taskName and
                // retType keep their initial empty strings.
                param = DateTime.Now.ToString(GetStringResource(362)) + GetStringResource(3418);
                taskId = DateTime.Now.ToString(GetStringResource(362)) + GetStringResource(5856);
                taskPara = GetStringResource(3378);
                taskLevel = GetStringResource(5878);
                quickBack = "";
            }
            else
            {
                // Example: arguments ("", "", "", "", q, n, r) give param and taskId built from
                // today's date plus their suffixes, taskPara and taskLevel from their defaults,
                // and q, n, r copied as given; a non-empty first or second argument replaces the
                // date but still gets the suffix.
                if (e.Arguments[0].ToString().Length == 0)
                    param = DateTime.Now.ToString(GetStringResource(362)) + GetStringResource(3418);
                else
                    param = e.Arguments[0].ToString() + GetStringResource(3418);
                if (e.Arguments[1].ToString().Length != 0)
                    taskId = e.Arguments[1].ToString() + GetStringResource(5856);
                else
                    taskId = DateTime.Now.ToString(GetStringResource(362)) + GetStringResource(5856);
                if (e.Arguments[2].ToString().Length == 0)
                    taskPara = GetStringResource(3378);
                else
                    taskPara = e.Arguments[2].ToString();
                if (e.Arguments[3].ToString().Length == 0)
                    taskLevel = GetStringResource(5878);
                else
                    taskLevel = e.Arguments[3].ToString();
                // These last three values are copied without defaults, so blank input stays blank.
                quickBack = e.Arguments[4].ToString();
                taskName = e.Arguments[5].ToString();
                retType = e.Arguments[6].ToString();
            }
            // Each value goes under its own key from GetStringResource, and the serialized object
            // text becomes RequestPara of the queued item.
            ret = new JObject();
            ret.Add(GetStringResource(386), param);
            ret.Add(GetStringResource(408), taskId);
            ret.Add(GetStringResource(5886), taskPara);
            ret.Add(GetStringResource(5904), taskLevel);
            ret.Add(GetStringResource(5924), quickBack);
            ret.Add(GetStringResource(5954), taskName);
            ret.Add(GetStringResource(5998), retType);
            tmp = new ModThreadBack();
            // Queued under the same name this handler was registered with in the constructor.
            tmp.TaskName = GetStringResource(5574);
            tmp.RequestPara = ret.ToString();
            PublicData.Instance.InitData.ProcessingTasks.AddTask(tmp);
        }

        /// <summary>
        /// Returns whatever CryptoHelper.DecryptString yields for id, cast to string; every
        /// resource id in this class, whether function name, JSON key, default value or date
        /// format, is resolved through this method.
        /// </summary>
        internal static string GetStringResource(int id)
        {
            return (string)CryptoHelper.DecryptString(id);
        }
    }
}
