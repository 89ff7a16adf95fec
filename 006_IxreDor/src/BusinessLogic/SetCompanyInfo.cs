/*
 * Makes named functions callable from page script in the embedded Chromium view and hands their
 * work off rather than doing it in the callback: the shown handler copies the first script
 * argument into a queued entry tagged with its function name.
 */
using System.Windows.Forms;
using Chromium.Remote.Event;
using Newtonsoft.Json.Linq;

namespace IxreDor.BusinessLogic
{
    public partial class SetCompanyInfo : Net.HtmlUI.ChromiumCore.JSObject
    {
        internal SetCompanyInfo(frmMain parentForm)
        {
            pForm = parentForm;
            // Each string is the function name page script calls and is tied to the handler of the
            // same name.
            AddFunction("SetCompanyDetailInfo").Execute += SetCompanyDetailInfo;
            AddFunction("InitFrm").Execute += InitFrm;
            AddFunction("SetCompanyDetailInfoYM").Execute += SetCompanyDetailInfoYM;
            AddFunction("InitFrmYM").Execute += InitFrmYM;
            AddFunction("SetCompanyRobotInfo").Execute += SetCompanyRobotInfo;
            AddFunction("InitFrmRobot").Execute += InitFrmRobot;
            AddFunction("SetCompanyTalkorSet").Execute += SetCompanyTalkorSet;
        }

        private void SetCompanyDetailInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string data = string.Empty;
            // Only the first argument is read, as text; a call with no arguments throws here.
            data = ((object[])e.Arguments)[0].ToString();
            ModThreadBack mtb = new ModThreadBack();
            mtb.FuncName = "SetCompanyDetailInfo";
            mtb.Param = data;
            // Returns to script with no result.
            ThreadBackManager.Instance.Queue.Enqueue(mtb);
        }
    }
}
