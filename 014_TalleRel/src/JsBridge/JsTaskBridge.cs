/*
 * Exposes six functions to the page's JavaScript through a JSObject, and five of them turn a call
 * into a ModThreadBack queued on PublicData.Instance.InitData.ProcessingTasks for other code to
 * process. Each queued task's TaskName comes from the same string id that named the registered
 * function, so the page function and the task share one name. The request and query handlers pack
 * two values into a JObject, serialize it into RequestPara, and on an exception log it and run a
 * script in a frame of the main form's browser. The error getter instead returns SystemPara.Error
 * straight to the caller without queuing anything.
 */
using System;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote;
using Chromium.Remote.Event;
using Newtonsoft.Json.Linq;
using TalleRel;
using TalleRel.Common;
using TalleRel.Model;

namespace JsBridge
{
    #region 注册Ajax交互
    internal class JsTaskBridge : JSObject
    {
        /// <summary>
        /// Held as object and cast with as HtmlUIForm only inside the catch blocks, so that cast
        /// yields null if the form is not an HtmlUIForm.
        /// </summary>
        private object mainForm;

        /// <summary>
        /// Each AddFunction result's Execute event is wired to one handler, and the ids used here
        /// reappear as TaskName values in those handlers.
        /// </summary>
        internal JsTaskBridge(frmMain form)
        {
            AddFunction((string)ResolveStringId(3306)).Execute += new CfrV8HandlerExecuteEventHandler(HandleTaskSubmit);
            AddFunction((string)ResolveStringId(96)).Execute += new CfrV8HandlerExecuteEventHandler(HandleTaskQuery); ;
            AddFunction((string)ResolveStringId(3280)).Execute += new CfrV8HandlerExecuteEventHandler(HandleTaskRequest);

            AddFunction((string)ResolveStringId(3446)).Execute += new CfrV8HandlerExecuteEventHandler(HandleTaskRefresh);
            AddFunction((string)ResolveStringId(3336)).Execute += new CfrV8HandlerExecuteEventHandler(HandleTaskCancel);
            AddFunction((string)ResolveStringId(3390)).Execute += new CfrV8HandlerExecuteEventHandler(HandleGetError);
            mainForm = form;
        }

        public void HandleTaskRequest(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string tips = string.Empty;
                string detail = string.Empty;
                // With no arguments or an empty first argument, both values fall back to the
                // current time formatted with the id 242 string, and detail also gets the id 520
                // string appended.
                if (e.Arguments == null || e.Arguments.Length == 0 ||
                    string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    tips = DateTime.Now.ToString((string)ResolveStringId(242));
                    detail = DateTime.Now.ToString((string)ResolveStringId(242)) + (string)ResolveStringId(520);
                }
                else
                {
                    tips = e.Arguments[0].ToString();
                    // Reading Arguments[1] expects a second argument, and when it is absent the
                    // exception is handled by the catch block below.
                    detail = e.Arguments[1].ToString() + (string)ResolveStringId(520);
                }
                // The two values are stored under the keys from ids 542 and 564, the same keys
                // HandleTaskQuery uses.
                JObject requestPara = new JObject();
                requestPara.Add((string)ResolveStringId(542), tips);
                requestPara.Add((string)ResolveStringId(564), detail);
                ModThreadBack modThreadBack = new ModThreadBack();
                modThreadBack.TaskName = (string)ResolveStringId(3280);
                modThreadBack.RequestPara = requestPara.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
            }
            catch (Exception ex)
            {
                // Logs the exception, then runs the script from id 3500 in the frame named by id
                // 284; the task is not queued in this case.
                MyDebug.debug((string)ResolveStringId(3472), ex);
                (mainForm as HtmlUIForm).Chromium.Browser.GetFrame((string)ResolveStringId(284)).ExecuteJavaScript((string)ResolveStringId(3500));
            }
        }

        public void HandleTaskQuery(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject requestPara = new JObject();
            ModThreadBack modThreadBack = new ModThreadBack();

            try
            {
                string value = string.Empty;
                string key = string.Empty;

                // There are no argument checks here, so fewer than two arguments throw and reach
                // the catch below.
                value = e.Arguments[0].ToString();
                key = e.Arguments[1].ToString();
                // 以键值对形式保存
                requestPara.Add((string)ResolveStringId(542), value);
                requestPara.Add((string)ResolveStringId(564), key);

                modThreadBack.TaskName = (string)ResolveStringId(96);
                modThreadBack.RequestPara = requestPara.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
            }
            catch (Exception ex)
            {
                MyDebug.debug((string)ResolveStringId(3214), ex);
                (mainForm as HtmlUIForm).Chromium.Browser.GetFrame((string)ResolveStringId(284)).ExecuteJavaScript((string)ResolveStringId(3230));
            }
        }

        public void HandleTaskSubmit(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack modThreadBack = new ModThreadBack();
            modThreadBack.TaskName = (string)ResolveStringId(3306);
            // Only the task name matters here; RequestPara is an empty string.
            modThreadBack.RequestPara = "";
            PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
        }

        public void HandleTaskCancel(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack modThreadBack = new ModThreadBack();
            modThreadBack.TaskName = (string)ResolveStringId(3336);
            modThreadBack.RequestPara = "";
            PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
        }

        private void HandleGetError(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Answers the JavaScript caller synchronously by converting SystemPara.Error through
            // the explicit CfrV8Value cast.
            e.SetReturnValue((CfrV8Value)SystemPara.Error);
        }

        public void HandleTaskRefresh(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack modThreadBack = new ModThreadBack();
            modThreadBack.TaskName = (string)ResolveStringId(3446);
            // RequestPara is null here, unlike the empty string used by submit and cancel.
            modThreadBack.RequestPara = null;
            PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
        }

        internal static object ResolveStringId(int id)
        {
            // Every function name, task name, date format, JSON key, frame name and script in this
            // class is looked up through this call by numeric id.
            return ResourceStrings.StringTable.L8tSUGJeEM(id);
        }
    }
    #endregion
}
