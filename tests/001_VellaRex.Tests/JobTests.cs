using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using VellaRex.Codes;
using VellaRex.Codes.Common;
using VellaRex.Codes.Pool;
using Xunit;

namespace VellaRex.Tests
{
    /// <summary>frmMain as Main starts it, behind the licence check (state "5": feature not opened).</summary>
    class HostedForm : frmMain
    {
        public static readonly string Site = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);

        static HostedForm()
        {
            AsApplication.Siteid = Site;
            AsApplication.Userid = "kf001";
            AsApplication.SendAppid = "0";
            AsApplication.MaxCount = 5;
            AsApplication.state = "5";
            AsApplication.IsSuccessOpenFunction = "0";
            AsApplication.Operators = JArray.Parse("['kf-a','kf-b']");
            AsApplication.Init();
            // The site's database, copied from the template the part ships (the runner's own folder has none).
            Directory.CreateDirectory(AsApplication.LocalDataPath + Site);
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(HostedForm).Assembly.Location), "data", "xiaohongshudb.config"),
                AsApplication.LocalDataPath + Site + "\\" + "xiaohongshudbnewbyne.config");
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Directory.Delete(AsApplication.LocalDataPath + Site, true);
        }

        /// <summary>Waits for the page callback a worker thread runs in main-iframe; returns its argument.</summary>
        public string Callback(string function)
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < 60)
            {
                string line;
                lock (Chromium.ScriptLog) line = Chromium.ScriptLog.FirstOrDefault(l => l.StartsWith("main-iframe> " + function + "("));
                if (line != null) return line.Substring(("main-iframe> " + function + "(").Length).TrimEnd(')');
                Thread.Sleep(50);
            }
            throw new TimeoutException(function);
        }

        /// <summary>A host message as WM_COPYDATA, encrypted as the host sends it.</summary>
        public void Receive(string action, string text)
        {
            var msg = new JObject { ["msgtype"] = "LR", ["msgtext"] = new JObject { ["action"] = action, ["text"] = text }.ToString(), ["sendid"] = "1", ["callbackfunction"] = "" };
            string lpData = TorvoNo.EnString(HttpUtility.UrlEncode(msg.ToString()), "YOUR_POINT_KEY");
            var st = new ImportFromDLL.COPYDATASTRUCT { lpData = lpData, cbData = lpData.Length };
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(st));
            try
            {
                Marshal.StructureToPtr(st, p, false);
                var m = Message.Create(IntPtr.Zero, ImportFromDLL.WM_COPYDATA, IntPtr.Zero, p);
                WndProc(ref m);
            }
            finally { Marshal.FreeHGlobal(p); }
        }
    }

    public class JobTests
    {
        [Fact]
        public void Start_LaunchJson_FeatureNotOpened_ShowsFrmMain()
        {
            string dir = Path.GetDirectoryName(typeof(frmMain).Assembly.Location), calls = Path.GetTempFileName();
            File.WriteAllText(calls, "GetConmmpanyBisOpen()\n");
            string json = "{\"sendappid\":\"0\",\"siteid\":\"" + HostedForm.Site + "\",\"userid\":\"kf001\",\"isadmin\":\"1\",\"userpurviewnew\":\"\",\"issuccessopenfunction\":\"0\",\"swtfunctionauth\":\"{\\\"authcount\\\":5,\\\"isopen\\\":0}\"}";
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "VellaRex.exe") + "\" lr " + TorvoNo.EnString(json, "VellaRex"))
            { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["HTMLUI_SCRIPT"] = calls;
            using (var process = Process.Start(start))
            {
                bool exited = process.WaitForExit(60000);
                if (!exited) process.Kill();
                Assert.True(exited);
                Assert.Contains("page> return \"0\"", process.StandardOutput.ReadToEnd());
            }
            File.Delete(calls);
        }

        [Fact]
        public void Host_SetWindowState_TogglesMaximized()
        {
            var form = new HostedForm();
            Assert.Equal(0, form.PageCall("CefAsyncHost.GetWindowState()"));
            form.PageCall("CefAsyncHost.SetWindowState()");
            Assert.Equal(1, form.PageCall("CefAsyncHost.GetWindowState()"));
        }

        [Fact]
        public void Frame_SendOpenFunction_OneArgument_AnswersIncomplete()
        {
            Assert.Equal("参数不全", new HostedForm().PageCall("SendOpenFunction(\"kf\")"));
        }

        [Fact]
        public void HostMessage_SendOpenFunctionCallback_OpensFeature()
        {
            var form = new HostedForm();
            form.Receive("sendopenfunctionmsg_callback", "{\"success\":true}");
            Assert.Contains(form.Chromium.ScriptLog, l => l.StartsWith("main> AsyncSendOpenFunctionMsgCallBack("));
            Assert.Equal("1", form.PageCall("GetConmmpanyBisOpen()"));
            Assert.Equal("4", AsApplication.state);
            AsApplication.state = "5";
            AsApplication.IsSuccessOpenFunction = "0";
        }

        [Fact]
        public void Home_GetXiaoHSInfoback_ServerDown_ReportsTimeout()
        {
            var form = new HostedForm();
            form.PageCall("CefAsyncHome.GetXiaoHSInfoback()");
            var back = JObject.Parse(form.Callback("AsyncGetXiaoHSInfobackFuncCallBack"));
            Assert.False((bool)back["success"]);
            Assert.Equal("获取账号信息超时", (string)back["error"]);
        }

        [Fact]
        public void Home_GetXiaoHSQRCodeback_AtMaxCount_RefusesBeforeServer()
        {
            var form = new HostedForm();
            AsApplication.MaxCount = 0;
            try
            {
                form.PageCall("CefAsyncHome.GetXiaoHSQRCodeback()");
                Assert.Equal("当前企业注册数量已达到最大值！", (string)JObject.Parse(form.Callback("AsyncGetXiaoHSQRCodebackFuncCallBack"))["error"]);
            }
            finally { AsApplication.MaxCount = 5; }
        }

        [Fact]
        public void Settings_GetKosList_AndOperators_FollowAccountPool()
        {
            var form = new HostedForm();
            Assert.Equal("[]", form.PageCall("CefAsynSettings.GetOperatorsList()"));
            var account = new PoolXiaoHSItem { UserId = "x9", NickName = "店铺" };
            account.KosList.Set(new PoolKosItem { KosUserId = "k1", KosNickName = "小李" });
            AsApplication.poolXiaoHSList.Add(account);
            try
            {
                Assert.Equal("小李", (string)JArray.Parse((string)form.PageCall("CefAsynSettings.GetKosList(\"{\\\"xiaohsid\\\":\\\"x9\\\"}\")"))[0]["kosnickname"]);
                Assert.Equal("[]", form.PageCall("CefAsynSettings.GetKosList(\"{\\\"xiaohsid\\\":\\\"none\\\"}\")"));
                Assert.Equal(new[] { "kf-a", "kf-b" }, JArray.Parse((string)form.PageCall("CefAsynSettings.GetOperatorsList()")).Select(t => (string)t));
            }
            finally { AsApplication.poolXiaoHSList.Clear(); }
        }

        [Fact]
        public void Fans_GetFans_AnswersPageCallback()
        {
            var form = new HostedForm();
            form.PageCall("CefAsyncFans.GetFans(\"{\\\"xiaohsid\\\":\\\"x1\\\",\\\"pIndex\\\":1,\\\"pSize\\\":10}\")");
            Assert.IsType<JArray>(JObject.Parse(form.Callback("AsyncSyncFansCallBack"))["data"]);
        }

        [Fact]
        public void FollowUp_GetFollowUp_ServerDown_AnswersEmpty()
        {
            var form = new HostedForm();
            form.PageCall("CefAsyncFollowUp.GetFollowUp(\"{}\")");
            Assert.Equal("\"\"", form.Callback("AsyncGetFollowUpCallBack"));
        }

        [Fact]
        public void Pushcomment_GetPushcomment_ServerDown_AnswersEmpty()
        {
            var form = new HostedForm();
            form.PageCall("CefAsyncPushcomment.GetPushcomment(\"u1\")");
            Assert.Equal("\"\"", form.Callback("AsyncSyncPushCommentCallBack"));
        }

        [Fact]
        public void PushcommentNew_SynPushcommentDataByTime_BadRange_NoCallback()
        {
            var form = new HostedForm();
            form.PageCall("CefAsyncPushcommentnew.SynPushcommentDataByTime(\"{\\\"times\\\":\\\"2026-12-01\\\"}\")");
            Thread.Sleep(500);
            Assert.DoesNotContain(form.Chromium.ScriptLog, l => l.Contains("AsyncSynchroDataFuncCallBack"));
            form.PageCall("CefAsyncPushcommentnew.SynPushcommentDataByTime(\"{\\\"times\\\":\\\"2026-12-01 - 2026-12-02\\\"}\")");
            Assert.True((bool)JObject.Parse(form.Callback("AsyncSynchroDataFuncCallBack"))["success"]);
        }
    }
}
