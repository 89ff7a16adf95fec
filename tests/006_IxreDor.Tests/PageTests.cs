using System;
using System.Linq;
using System.Threading;
using IxreDor;
using IxreDor.Common;
using IxreDor.Model;
using Xunit;

namespace IxreDor.Tests
{
    // frmMain is created as Program.Main creates it; frmMain_Load (CheckLRIDIsQickApp) is not run.
    public class PageTests
    {
        static frmMain NewForm()
        {
            PublicData.Instance.InitData = new FastAppInitData { WebSiteID = "t1", LoginName = "u1", QuickApp_Server_URL = "http://127.0.0.1:9", IsDebug = false };
            return new frmMain();
        }

        static bool WaitFor(frmMain form, string text)
        {
            for (int i = 0; i < 100; i++)
            {
                lock (form.Chromium.ScriptLog) if (form.Chromium.ScriptLog.Any(l => l.Contains(text))) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        [Fact]
        public void FrmMain_IsDebug_And_SendOpenFunction_RejectsWrongArguments()
        {
            using (var form = NewForm())
            {
                Assert.Equal(false, form.PageCall("IsDebug()"));
                Assert.Equal("数据格式错误", form.PageCall("SendOpenFunction(\"only-one\")"));
            }
        }

        [Fact]
        public void SetCompanyFristMsg_getfristMsg_RunsOnTaskQueueAndCallsBack()
        {
            using (var form = NewForm())
            {
                form.PageCall("SetCompanyFristMsg.getfristMsg()");
                Assert.True(WaitFor(form, "executePendingJSCallback({\"task\":\"getfristMsg\""));
            }
        }

        [Fact]
        public void IconBLL_PublicAddInfo_WithoutTagname_CallsBackNull()
        {
            using (var form = NewForm())
            {
                form.PageCall("IconBLL.PublicAddInfo(\"{}\")");
                Assert.True(WaitFor(form, "executePendingJSCallback({\"task\":\"PublicAddInfo\",\"result\":\"null\"}"));
            }
        }

        [Fact]
        public void JsFrmMainObject_showRobotid_SendsRobotIdToPage()
        {
            using (var form = NewForm())
            {
                PublicClass.robotid = "0";
                form.PageCall("JsFrmMainObject.showRobotid()");
                Assert.True(WaitFor(form, "getRobotid('0')"));
            }
        }

        [Fact]
        public void AsycDataBLL_GetHistoryData_StartsSyncAndReturnsTrue()
        {
            using (var form = NewForm())
            {
                Assert.Equal(true, form.PageCall("AsycDataBLL.GetHistoryData()"));
            }
        }
    }
}
