using System;
using System.Linq;
using TalleRel;
using TalleRel.Common;
using Xunit;

namespace TalleRel.Tests
{
    // Tests begin behind the start's expiry check: they build frmMain as Main does once it has passed.
    public class TalleRelTests
    {
        private static frmMain NewForm(string error = "")
        {
            SystemPara.Siteid = "t004-" + Guid.NewGuid().ToString("N");
            SystemPara.Error = error;
            PublicData.Instance.InitData = new TalleRel.Model.FastAppInitData();
            return new frmMain();
        }

        private static string Log(frmMain form) => string.Join("\n", form.Chromium.ScriptLog);

        [Fact]
        public void Shell_CopyTextToClient_ReportsCopied()
        {
            var form = NewForm();
            form.PageCall("copyTextToClient(\"hello\")");
            Assert.Contains("复制成功", Log(form));
        }

        /// <summary>The host bridge's functions stand under hidden names: the page reaches them by their markers.</summary>
        [Fact]
        public void HostBridge_MinimizeUnderItsHiddenName_MinimizesTheWindow()
        {
            var form = NewForm();
            form.PageCall("ChromiumHostBridge.[str:13606]()");
            Assert.Equal(System.Windows.Forms.FormWindowState.Minimized, form.WindowState);
        }

        [Fact]
        public void Shell_CaptureImageWithoutUrl_ShowsParameterError()
        {
            var form = NewForm();
            form.PageCall("captureImage()");
            Assert.Contains("AlertParaErrorMsg(\"url为空\")", Log(form));
        }

        [Fact]
        public void History_IFrameParams_AreSavedAndReadBack()
        {
            var form = NewForm();
            form.PageCall("HistoricalRecordBLL.GetIFrameParams()");
            Assert.Contains("main.iFrameParams ='[]'", Log(form));
            form.PageCall("HistoricalRecordBLL.AddIFrameParams(\"[\\\"a\\\"]\")");
            form.PageCall("HistoricalRecordBLL.GetIFrameParams()");
            Assert.Contains("main.iFrameParams ='[\\\"a\\\"]'", Log(form));
        }

        [Fact]
        public void OtherSettings_GetPara_WithoutDatabase_ShowsMessage()
        {
            var form = NewForm();
            form.PageCall("OtherSettings.GetPara()");
            Assert.Contains("showMessage(获取参数信息)", Log(form));
        }

        [Fact]
        public void QueuedJobs_AfterFailedStartCheck_ShowTheStartError()
        {
            var form = NewForm("[expired]");
            foreach (var call in new[] { "HomeDataBLL.IfShowRedFDot()", "RobotBLL.GetRobotAuth()", "SetBindInfoBLL.getGuid()",
                "ReturnVisitRecord.JsPop(\"1\")", "MessageRecordDataBLL.SelMessageRemarks(\"1\")", "SetCompanyInfo.goBack(\"1\")", "ReturnVisitRecord.获取回访步骤(\"1\")", "OtherSettings.GetCompanyAppid()" })
            {
                int before = form.Chromium.ScriptLog.Count;
                form.PageCall(call);
                Assert.Contains(form.Chromium.ScriptLog.Skip(before), l => l.Contains("[expired]"));
            }
        }

        [Fact]
        public void QueuedJobs_BehindThePassedCheck_AreQueuedWithoutError()
        {
            var form = NewForm();
            form.PageCall("HomeDataBLL.IfShowRedFDot()");
            form.PageCall("RobotBLL.GetRobotAuth()");
            Assert.DoesNotContain(form.Chromium.ScriptLog, l => l.StartsWith("mainFrame>"));
        }
        [Fact]
        public void Client_GetUserInfo_SendsSiteAndExpiry()
        {
            var form = NewForm();
            SystemPara.CompanyMsxTime = "2020-01-01";
            form.PageCall("FormScriptBridge.GetUserInfo()");
            Assert.Contains(form.Chromium.ScriptLog, l => l.StartsWith("RenderMenu> GetUserInfo(") && l.Contains(SystemPara.Siteid) && l.Contains("2020-01-01"));
        }

        [Fact]
        public void History_Expression_IsSavedAndShown()
        {
            var form = NewForm();
            form.PageCall("HistoricalRecordBLL.GetUserListByKeywordID(\"[1,2]\")");
            form.PageCall("HistoricalRecordBLL.SetExpression()");
            Assert.Contains("MiddleFrame> ShowHtmlUIWindow([1,2])", Log(form));
        }

        [Fact]
        public void LaunchArguments_RoundTripThroughTorvoNo()
        {
            string key = App.Hashing.CryptoHelper.DecryptString(10056);
            string json = "{\"siteid\":\"1\"}";
            Assert.Equal(json, TorvoNo.DeString(TorvoNo.EnString(json, key), key));
        }
    }
}
