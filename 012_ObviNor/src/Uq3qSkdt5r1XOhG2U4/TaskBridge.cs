using ObviNor;
using Net.HtmlUI.ChromiumCore;
using System;

namespace Uq3qSkdt5r1XOhG2U4
{
    class TaskBridge : JSObject
    {
        private object mainForm;

        internal TaskBridge(frmMain e)
        {
            // Runs before the first string-table lookup below, so keep it first in the
            // constructor.
            RefreshAppData();
            this.mainForm = e;

            // Function names exposed to pages come from the string table; keys 96 and 150 are
            // reused as task names in the handlers.
            AddFunction(GetStringResource(0)).Execute += this.ReturnDateOneWeekAgo;
            AddFunction(GetStringResource(26)).Execute += this.ReturnCurrentDateLong;
            AddFunction(GetStringResource(60)).Execute += this.ReturnDateOneMonthAgo;
            AddFunction(GetStringResource(96)).Execute += this.HandleAddTask;
            AddFunction(GetStringResource(150)).Execute += this.HandleTaskRequest;
        }

        public void HandleAddTask(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs l)
        {
            // A missing argument list, an empty one, or a first argument whose text is empty
            // queues nothing and returns no value to the page.
            if (l.Arguments == null || l.Arguments.Length == 0 || string.IsNullOrEmpty(l.Arguments[0].ToString()))
            {
                return;
            }
            ObviNor.Model.ModThreadBack modThreadBack = new ObviNor.Model.ModThreadBack();
            // The task name uses the same key as the function registered for this handler, so the
            // queued job carries the name the page called.
            modThreadBack.TaskName = GetStringResource(96);
            modThreadBack.RequestPara = l.Arguments[0].ToString();
            ObviNor.Common.PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
        }

        public void HandleTaskRequest(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs l)
        {
            if (l.Arguments == null || l.Arguments.Length == 0 || string.IsNullOrEmpty(l.Arguments[0].ToString()))
            {
                return;
            }
            ObviNor.Model.ModThreadBack modThreadBack = new ObviNor.Model.ModThreadBack();
            modThreadBack.TaskName = GetStringResource(150);
            modThreadBack.RequestPara = l.Arguments[0].ToString();
            ObviNor.Common.PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
        }

        public void ReturnCurrentDateTime(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs l)
        {
            l.SetReturnValue(DateTime.Now.ToString(GetStringResource(190)));
        }

        public void ReturnDateOneWeekAgo(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs l)
        {
            // Keeps the current time of day; only the date moves back seven days.
            l.SetReturnValue(DateTime.Now.AddDays(-7.0).ToString(GetStringResource(190)));
        }

        public void ReturnCurrentDateLong(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs l)
        {
            l.SetReturnValue(DateTime.Now.ToString(GetStringResource(214)));
        }

        public void ReturnDateOneMonthAgo(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs l)
        {
            // AddMonths clamps to the last valid day, so on 31 March this gives 28 or 29 February.
            l.SetReturnValue(DateTime.Now.AddMonths(-1).ToString(GetStringResource(214)));
        }

        internal static void RefreshAppData()
        {
            Bootstrap.Bootstrapper.LboFbCvzWmwnq();
        }

        internal static string GetStringResource(int e)
        {
            return (string)ResourceLookup.StringTable.DPSMuvOn1G(e);
        }
    }
}
