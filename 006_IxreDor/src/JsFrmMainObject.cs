/*
 * Bridges the main window's HTML page to the desktop form by registering named functions that page
 * scripts can call, with each handler acting on the form passed to the constructor. The window
 * handlers cast the stored form to frmMain, while the dev-tools and ID handlers cast it to
 * HtmlUIForm. The two ID handlers answer by running a script function in the page rather than by
 * returning a value.
 */
using System.Windows.Forms;
using IxreDor.Common;
using Net.HtmlUI;

using Newtonsoft.Json;
namespace IxreDor
{
    class JsFrmMainObject : Net.HtmlUI.ChromiumCore.JSObject
    {
        /// <summary>
        /// The form is held as object and cast inside each handler, and the window handlers return
        /// early when it is null.
        /// </summary>
        object pForm;
        internal  JsFrmMainObject(frmMain parentForm)
        {

         

            // Each string is the name that page script uses to reach the matching handler.
            AddFunction("ShowDevTools").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(ShowDevTools);

            AddFunction("showEditionid").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(showEditionid);


            AddFunction("showRobotid").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(showRobotid);


            AddFunction("minWindow").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(minWindow);
            AddFunction("maxWindow").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(maxWindow);
            AddFunction("closeWindow").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(closeWindow);
            pForm = parentForm;

        }




        /// <summary>
        /// 调试工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void ShowDevTools(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            if (pForm == null) return; 
            ((HtmlUIForm)pForm).ShowDevTools();
        }


        /// <summary>
        /// The values are spliced into the script inside single quotes, so an edition of 3, a
        /// message count of 5 and a robot of 7 give getEditionid('3','5','7').
        /// </summary>
        private void showEditionid(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            ((HtmlUIForm)pForm).GlobalObject.Browser.ExecuteJavascript("getEditionid('" + PublicClass.editionid + "','" + PublicData.Instance.InitData.leavingmessagecount + "','" + PublicClass.robotid + "')");
        }
        private void showRobotid(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            ((HtmlUIForm)pForm).GlobalObject.Browser.ExecuteJavascript("getRobotid('" + PublicClass.robotid + "')");
        }


        /// <summary>
        /// 最大化窗口事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void maxWindow(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            if (pForm == null) return;

            // The handler toggles: a maximized window returns to normal, and any other state,
            // including minimized, becomes maximized.
            bool isMax = ((frmMain)pForm).WindowState == FormWindowState.Maximized;

            if (isMax)
            {
                ((frmMain)pForm).WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            else 
            {
                ((frmMain)pForm).WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }

        }


        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeWindow(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            if (pForm == null) return;
            // The companion app is told to hide the main window, and the background thread is
            // stopped before the form closes.
            AppSendParaUtil.SendToLRAppPara("hideMain");
            PublicData.Instance._SystemBackgroundThread.EndThread();
            ((frmMain)pForm).Close();
             
        }


        private void minWindow(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            if (pForm == null) return;
            ((frmMain)pForm).WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }

    }



}
