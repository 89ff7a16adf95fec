using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ObviNor;
using ObviNor.Common;
using ObviNor.Model;
using Xunit;

namespace ObviNor.Tests
{
    /// <summary>The window as Main opens it after the start checks (launch data of a non-admin account whose
    /// form system has expired: the admin error stays set).</summary>
    public class JobTests
    {
        static frmMain Start()
        {
            SystemPara.Siteid = "T012TEST";
            SystemPara.Error = "请使用管理员账号打开此程序！";
            SystemPara.BisSuccessOpenFunction = "0";
            PublicData.Instance.InitData = new FastAppInitData();
            return new frmMain();
        }

        /// <summary>Waits (pumping the window's messages) for a line of the script log that holds the text.</summary>
        static string Wait(frmMain form, string text, int skip = 0)
        {
            for (int i = 0; i < 200; i++)
            {
                string line = form.Chromium.ScriptLog.Skip(skip).LastOrDefault(l => l.Contains(text));
                if (line != null) return line;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return null;
        }

        [Fact]
        public void WindowCopyWithoutTextAsksForItAndDevToolsOpen()
        {
            using (var form = Start())
            {
                form.PageCall("main-iframe:CopentyCont()");
                Assert.Contains(form.Chromium.ScriptLog, l => l.EndsWith("AlertParaErrorMsg(\"url为空\")"));
                form.PageCall("main-iframe:SaveqQrImage(\"http://x\")");
                Assert.Equal(2, form.Chromium.ScriptLog.Count(l => l.Contains("AlertParaErrorMsg")));
                form.PageCall("showDevTools()");
                Assert.Contains(form.Chromium.ScriptLog, l => l.Contains("[devtools]"));
            }
        }

        [Fact]
        public void HostObjectGivesTheOpenFunctionResult()
        {
            using (var form = Start())
            {
                SystemPara.BisSuccessOpenFunction = "1";
                Assert.Equal("1", form.PageCall("hostFrmMain.[str:8740]()"));
            }
        }

        [Fact]
        public void HistoryExportListAnswersTheStartError()
        {
            using (var form = Start())
                Assert.Equal("请使用管理员账号打开此程序！", form.PageCall("main-iframe:HistoricalRecord.DeleteExportList()"));
        }

        [Fact]
        public void VisitorArchiveRequestRunsOnTheTaskThread()
        {
            using (var form = Start())
            {
                form.PageCall("main-iframe:VisitorArchives.GetVisitorArchives(\"{\\\"cid\\\":\\\"1\\\"}\")");
                string line = Wait(form, "[str:4290]");
                Assert.NotNull(line);
                Assert.Contains("\"archive\":\"\"", line);
            }
        }

        [Fact]
        public void SettingsComputerCodeWithoutServerAnswersFailure()
        {
            using (var form = Start())
            {
                form.PageCall("main-iframe:Settings.checkComputerCode(\"x\")");
                string line = Wait(form, "[str:6062]");
                Assert.Contains("\"[str:862]\": false", line);
            }
        }

        [Fact]
        public void ChannelListWithoutServerReportsTheError()
        {
            using (var form = Start())
            {
                form.PageCall("main-iframe:ChannelSetting.loadAllChannel(\"\")");
                Assert.NotNull(Wait(form, "[str:1024]"));
            }
        }

        [Fact]
        public void TaskBridgeGivesTodaysDate()
        {
            using (var form = Start())
            {
                string before = DateTime.Now.ToString("[str:214]");
                string value = (string)form.PageCall("main-iframe:TaskBridge.[str:26]()");
                Assert.Contains(value, new[] { before, DateTime.Now.ToString("[str:214]") });
            }
        }
    }
}
