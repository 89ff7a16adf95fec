/*
 * Gives page JavaScript a single function, GetRobotAuth. Calling it queues a ModThreadBack named
 * "GetRobotAuth" on the shared PublicData task list and returns at once.
 */
using Net.HtmlUI.ChromiumCore;
using TalleRel.Common;
using Chromium;
using Chromium.Remote.Event;
using System.Windows.Forms;

namespace TalleRel.BusinessLogic
{
    class RobotBLL : JSObject
    {
        private frmMain pForm;

        /// <summary>
        /// 初始化挂在到html页面全局变量中的 js对象 名称，以及c#代码中的实现
        /// </summary>
        /// <param name="parentForm"></param>
        internal RobotBLL(frmMain parentForm)
        {
            AddFunction("GetRobotAuth").Execute += new CfrV8HandlerExecuteEventHandler(GetRobotAuth);
            this.pForm = parentForm;
        }
        public void GetRobotAuth(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            Model.ModThreadBack back = new Model.ModThreadBack();

            back.TaskName = "GetRobotAuth";

            // Null here, where the parameterless handler in OtherSettings queues an empty string.
            back.RequestPara = null;

            // There is no try/catch here, so an exception from AddTask is not logged or shown in
            // the page.
            PublicData.Instance.InitData.ProcessingTasks.AddTask(back);
        }
    }
}
