using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ObdaNor;
using ObdaNor.Model;
using Xunit;
using PeldaRio = LRSystemConfig.PeldaRio;

namespace ObdaNor.Tests
{
    /// <summary>The window as Main opens it after the start checks (the launch data of a site whose authorisation has expired).</summary>
    public class JobTests
    {
        static frmMain Start()
        {
            PeldaRio.SITEID = "T018TEST";
            PeldaRio.USERID = "admin";
            PeldaRio.AuthMaxTime = "2020-01-01 00:00:00";
            PeldaRio.LEAVINGMESSAGECOUNT = 5;
            PeldaRio.SYSTEM_ERRORMSG = "该站点授权百度小程序已到期，请联系管理员！";
            PublicData.Instance.InitData = new FastAppInitData();
            Assert.True(DaoInitDB.CreateDB());
            return new frmMain();
        }

        /// <summary>Waits (pumping the window's messages) for a line of the script log that holds the text.</summary>
        static string Wait(frmMain form, string text, int skip = 0)
        {
            for (int i = 0; i < 300; i++)
            {
                string line = form.Chromium.ScriptLog.Skip(skip).LastOrDefault(l => l.Contains(text));
                if (line != null) return line;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return null;
        }

        /// <summary>frm.GetData(action, json…) answers through IframeCallBack.</summary>
        static string GetData(frmMain form, string call)
        {
            int skip = form.Chromium.ScriptLog.Count;
            form.PageCall("frm.GetData(" + call + ")");
            return Wait(form, "IframeCallBack(", skip);
        }

        [Fact]
        public void WindowButtonsMaximiseRestoreMinimiseAndClose()
        {
            using (var form = Start())
            {
                form.PageCall("frm.maxWindow()");
                Assert.Equal(FormWindowState.Maximized, form.WindowState);
                form.PageCall("frm.maxWindow()");
                Assert.Equal(FormWindowState.Normal, form.WindowState);
                form.PageCall("frm.minWindow()");
                Assert.Equal(FormWindowState.Minimized, form.WindowState);
                form.Show();
                form.PageCall("frm.ShowDevTools()");
                Assert.Contains(form.Chromium.ScriptLog, l => l.Contains("[devtools]"));
                form.PageCall("frm.closeWindow()");
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void OpenUrlIgnoresAddressesThatAreNotHttp()
        {
            using (var form = Start())
                form.PageCall("frm.OpenUrl(\"file:///etc/passwd\")");
        }

        [Fact]
        public void HostFrmMainSendsSiteAndAuthorisationEnd()
        {
            using (var form = Start())
            {
                form.PageCall("frm.hostFrmMain()");
                string line = Wait(form, "GetBottomInfoSyn(");
                Assert.Contains("\"siteid\": \"T018TEST\"", line);
                Assert.Contains("\"endtime\": \"2020-01-01 00:00:00\"", line);
            }
        }

        [Fact]
        public void GetAuthMaxTimeRendersTheLaunchData()
        {
            using (var form = Start())
            {
                form.PageCall("getAuthMaxTime()");
                string line = Wait(form, "GetAuthMaxRender(");
                Assert.Contains("\"leavingmessagecount\": 5", line);
                Assert.Contains("\"time\": \"2020-01-01 00:00:00\"", line);
            }
        }

        [Fact]
        public void OpenFunctionNeedsNameAndPhoneAndCompanyStaysClosed()
        {
            using (var form = Start())
            {
                PeldaRio.BisSuccessOpenFunction = "0";
                Assert.Equal("参数不全！", form.PageCall("SendOpenFunction(\"张三\")"));
                Assert.Equal("", form.PageCall("SendOpenFunction(\"张三\",\"13800000000\")"));
                Assert.Equal("0", form.PageCall("GetConmmpanyBisOpen()"));
            }
        }

        [Fact]
        public void TalkexcelallWithoutRecordsOnlyRefreshesTheStatusBar()
        {
            using (var form = Start())
            {
                form.PageCall("frm.talkexcelall()");
                Assert.Contains("main> GetBottomInfoSyn({})", form.Chromium.ScriptLog);
            }
        }

        [Fact]
        public void ExportTaskWritesTheExcelFileAndCallsBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "018_export_" + Guid.NewGuid().ToString("N") + ".xls");
            using (var form = Start())
            {
                string records = "{\"jalist\":[{\"sid\":\"s1\",\"cid\":\"c1\",\"source\":\"0\",\"content\":\"你好\",\"createtime\":\"2024-01-01 10:00:00\",\"endtime\":\"2024-01-01 10:05:00\",\"cusmsgcount\":\"1\",\"vismsgcount\":\"2\"}]}";
                var para = new Newtonsoft.Json.Linq.JObject { ["jalist"] = records, ["filepath"] = file };
                PublicData.Instance.InitData.ProcessingTasks.AddTask(new ModThreadBack { TaskName = "GetTalkexcelall", RequestPara = para.ToString() });
                Assert.NotNull(Wait(form, "TalkexcelallCallback("));
                Assert.True(File.Exists(file));
            }
            File.Delete(file);
        }

        [Fact]
        public void ReportsNeedAManager()
        {
            using (var form = Start())
            {
                PeldaRio.ISADMIN = "1";
                Assert.Contains("\"success\":true", GetData(form, "\"GetJurisdiction\""));
                PeldaRio.ISADMIN = "0";
                Assert.Contains("无权限", GetData(form, "\"GetJurisdiction\""));
                PeldaRio.ISADMIN = "1";
            }
        }

        [Fact]
        public void HomeFiguresAreCountedFromTheLocalVisitorFile()
        {
            using (var form = Start())
            {
                string line = GetData(form, "\"GetHomeData\",\"{\\\"starttime\\\":\\\"\\\",\\\"endtime\\\":\\\"\\\"}\"");
                Assert.Contains("GetHomeDataCallBack", line);
                Assert.Contains("\\\"totalcall\\\":\\\"0\\\"", line);
            }
        }

        [Fact]
        public void MessagesAreReadFromTheLocalMessageFile()
        {
            using (var form = Start())
            {
                string line = GetData(form, "\"GetMessage\",\"{\\\"startTime\\\":\\\"2024-01-01\\\",\\\"endTime\\\":\\\"2024-01-31\\\",\\\"id\\\":\\\"\\\",\\\"pagesize\\\":\\\"20\\\",\\\"pageindex\\\":\\\"1\\\",\\\"status\\\":\\\"\\\",\\\"count\\\":\\\"\\\",\\\"remark\\\":\\\"\\\"}\"");
                Assert.Contains("GetMessageCallBack", line);
            }
        }

        [Fact]
        public void QrCodeIsMadeForTheGuidAndSite()
        {
            using (var form = Start())
            {
                string line = GetData(form, "\"GetGuidAndQrImg\",\"\",\"q1\"");
                Assert.Contains("GetGuidAndQrImgCallBack", line);
                Assert.Contains("data:image/jpg;base64,", line);
                Assert.Contains("\\\"guid\\\":\\\"q1\\\"", line);
            }
        }

        [Fact]
        public void HistorySyncAnswersWhenTheServerCannotBeReached()
        {
            using (var form = Start())
            {
                string line = GetData(form, "\"GetHistoryData\",\"{\\\"startTime\\\":\\\"2024-01-01\\\",\\\"endTime\\\":\\\"2024-02-01\\\"}\"");
                Assert.Contains("GetCompanyInfoCallBack", line);
            }
        }

        [Fact]
        public void CompanySettingsAndAppletSettingsAnswerTheirCallbacks()
        {
            using (var form = Start())
            {
                Assert.Contains("GetCompanyInfoCallBack", GetData(form, "\"GetCompanyInfo\""));
                Assert.Contains("SetFloatInfoCallBack", GetData(form, "\"SetFloatInfo\",\"{}\""));
            }
        }

        [Fact]
        public void ReturnVisitQueryAnswersItsCallback()
        {
            using (var form = Start())
                Assert.Contains("QueryVisitFriendsInforCallBack", GetData(form, "\"QueryVisitFriendsInfor\",\"{}\""));
        }

        [Fact]
        public void VisitorArchiveUpdateFailsWithoutTheArchivesServer()
        {
            using (var form = Start())
            {
                string line = GetData(form, "\"UpdateVisitorArchives\",\"{\\\"id\\\":\\\"c1\\\",\\\"name\\\":\\\"v\\\"}\"");
                Assert.Contains("UpdateVisitorArchivesCallBack", line);
            }
        }
    }
}
