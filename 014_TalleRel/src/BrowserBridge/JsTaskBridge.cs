/*
 * Exposes one JavaScript-callable function, "截屏". Its handler queues a ModThreadBack task of that
 * name on the shared PublicData processing queue and returns nothing to the script.
 */
using Chromium.Remote.Event;
using TalleRel;
using TalleRel.Common;
using TalleRel.Model;
using Net.HtmlUI.ChromiumCore;

namespace BrowserBridge
{
    internal class JsTaskBridge : JSObject
    {
        private frmMain parentForm;

        internal JsTaskBridge(frmMain e)
        {
            parentForm = e;

            AddFunction("截屏").Execute += new CfrV8HandlerExecuteEventHandler(HandleTaskRequest);
        }

        public void HandleTaskRequest(object e, CfrV8HandlerExecuteEventArgs m)
        {
            ModThreadBack threadBack = new ModThreadBack();
            threadBack.TaskName = "截屏";
            // Null because the handler never reads m, so any arguments the script passes are
            // ignored.
            threadBack.RequestPara =null;
            PublicData.Instance.InitData.ProcessingTasks.AddTask(threadBack);
        }
    }
}
