/*
 * Exposes GetRobotAuth to page script, which queues a GetRobotAuth ModThreadBack with a null
 * request on the shared ProcessingTasks collection.
 */
namespace TalleRel.BusinessLogic;

using Chromium.Remote.Event;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;

internal class RobotBLL: JSObject
{
    private frmMain pForm = null;
    internal RobotBLL(frmMain parentForm)
    {
        this.pForm = parentForm;
        
        this.AddFunction("GetRobotAuth").Execute += GetRobotAuth;
    }
    public void GetRobotAuth(object sender, CfrV8HandlerExecuteEventArgs e)
    {
        // Unlike the settings handlers, this has no try/catch, so an exception from building or
        // queuing the task is not reported to the page.
        TalleRel.Model.ModThreadBack task = new TalleRel.Model.ModThreadBack();
        task.TaskName = "GetRobotAuth";
        task.RequestPara = null;
        TalleRel.Common.PublicData.Instance.InitData.ProcessingTasks.AddTask(task);
    }
}
