using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using MivoLia;
using MivoLia.Codes.Common;
using MivoLia.Common;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MivoLia.Tests
{
    /// <summary>frmMain as Main starts it, behind the licence check (state "5": feature not opened).</summary>
    class HostedForm : frmMain
    {
        static readonly Type App = typeof(frmMain).Assembly.GetType("MivoLia.Codes.AsApplication");
        public static readonly string Site = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);

        static HostedForm()
        {
            App.GetProperty("Siteid").SetValue(null, Site);
            App.GetProperty("Userid").SetValue(null, "kf001");
            App.GetProperty("SendAppid").SetValue(null, "0");
            App.GetProperty("MaxCount").SetValue(null, 5);
            App.GetField("state").SetValue(null, "5");
            App.GetMethod("Init").Invoke(null, null);
            // The site's database, made from the schema the part ships (the template beside the runner is absent).
            string db = Get("LocalDataPath") + Site + "\\DouyinClient\\";
            Directory.CreateDirectory(db);
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Directory.Delete(Get("LocalDataPath") + Site, true);
            PublicClass.CreateDbFile(db += PublicClass.DouYinDBname);
            PublicClass.NewTable(db, File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(HostedForm).Assembly.Location), "data", "douyin_db.sql")));
        }

        public static object Get(string name) => (object)App.GetProperty(name)?.GetValue(null) ?? App.GetField(name).GetValue(null);

        /// <summary>Waits for the page callback a pool thread runs in main-iframe.</summary>
        public string Callback(string function)
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < 30)
            {
                string line;
                lock (Chromium.ScriptLog) line = Chromium.ScriptLog.FirstOrDefault(l => l.StartsWith("main-iframe> " + function + "("));
                if (line != null) return line.Substring(("main-iframe> " + function).Length);
                Thread.Sleep(50);
            }
            throw new TimeoutException(function);
        }

        public void Receive(string action, string text)
        {
            var msg = new JObject { ["msgtype"] = "LR", ["msgtext"] = new JObject { ["action"] = action, ["text"] = text }.ToString(), ["sendid"] = "1", ["callbackfunction"] = "" };
            string lpData = TorvoNo.EnString(HttpUtility.UrlEncode(msg.ToString()), "IPC_KEY_PLACEHOLDER");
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

        /// <summary>Runs SQL on the site's local database (created from data/douyin_db.sql on first use).</summary>
        public static void Sql(string sql)
        {
            using (var con = new SQLiteConnection("data source=" + PublicClass.GetTordeLioDataPath(Site, PublicClass.DouYinDBname)))
            {
                con.Open();
                new SQLiteCommand(sql, con).ExecuteNonQuery();
            }
        }
    }

    public class JobTests
    {
        const string Page = "\"PageSize\":10,\"PageIndex\":1";

        [Fact]
        public void Host_GetBottomInfo_SendsSiteid()
        {
            var form = new HostedForm();
            form.PageCall("CefAsyncHost.GetBottomInfo()");
            Assert.Contains(form.Chromium.ScriptLog, l => l.StartsWith("main> GetBottomInfoSyn(") && l.Contains(HostedForm.Site));
        }

        [Fact]
        public void Frame_CheckCompany_ReturnsLicenceState()
        {
            Assert.Equal("5", new HostedForm().PageCall("CheckCompany()"));
        }

        [Fact]
        public void Frame_SendOpenFunction_OneArgument_AnswersIncomplete()
        {
            Assert.Equal("参数不全", new HostedForm().PageCall("SendOpenFunction(\"kf\")"));
        }

        [Fact]
        public void HostMessage_GetOperatorsCallback_FeedsGetoperators()
        {
            var form = new HostedForm();
            form.Receive("getoperators_callback", "{\"operators\":[\"kf-a\",\"kf-b\"]}");
            Assert.Equal(new[] { "kf-a", "kf-b" }, JArray.Parse((string)form.PageCall("CefAsyncHistory.getoperators()")).Select(t => (string)t));
        }

        [Fact]
        public void Home_DyIdAuthInfoback_ServerDown_ReportsTimeout()
        {
            var form = new HostedForm();
            form.PageCall("CefAsyncHome.DyIdAuthInfoback(\"{}\")");
            var back = JObject.Parse(form.Callback("AsyncDyIdAuthInfobackFuncCallBack").Trim('(', ')'));
            Assert.False((bool)back["success"]);
            Assert.Equal("获取账号信息超时", (string)back["error"]);
        }

        [Fact]
        public void Talk_SendMsgData_ServerDown_ReportsFailure()
        {
            var form = new HostedForm();
            form.PageCall("CefAsyncTalk.SendMsgData(\"{\\\"openid\\\":\\\"o1\\\",\\\"content\\\":\\\"hi\\\"}\")");
            Assert.False((bool)JObject.Parse(form.Callback("AsyncSendMsgDataFunc").Trim('(', ')'))["success"]);
        }

        [Fact]
        public void History_GetHisTalkData_JoinsFansAndRatesTalk()
        {
            HostedForm.Sql("insert into tb_fans(open_id,nickname,s_mobile) values('h1','小鱼','13800000001');"
                + "insert into tb_chat(sid,cid,dyid,starttime,cmsgcount,vmsgcount) values('s1','h1','d1','2026-12-01 10:00:00','10','1')");
            var form = new HostedForm();
            form.PageCall("CefAsyncHistory.GetHisTalkData(\"{\\\"starttime\\\":\\\"\\\",\\\"endtime\\\":\\\"\\\",\\\"cid\\\":\\\"\\\",\\\"dyid\\\":\\\"d1\\\",\\\"talktype\\\":\\\"\\\",\\\"wechat\\\":\\\"\\\",\\\"mobile\\\":\\\"13800000001\\\",\\\"remark\\\":\\\"\\\"," + Page.Replace("\"", "\\\"") + "}\")");
            var row = JObject.Parse(form.Callback("AsyncGetHisTalkDataFuncCallBack").Trim('(', ')'))["list"].Single();
            Assert.Equal("小鱼", (string)row["nickname"]);
            Assert.Equal("极佳", (string)row["talktype"]);
        }

        [Fact]
        public void Client_GetClientData_FiltersByCustomer()
        {
            HostedForm.Sql("insert into tb_fans(open_id,dy_open_id,nickname,s_customer) values('c1','d2','甲','kf-a'),('c2','d2','乙','kf-b')");
            var form = new HostedForm();
            form.PageCall("CefAsyncClient.GetClientData(\"{\\\"dyid\\\":\\\"d2\\\",\\\"customer\\\":\\\"kf-b\\\",\\\"wechat\\\":\\\"\\\",\\\"mobile\\\":\\\"\\\",\\\"remark\\\":\\\"\\\"," + Page.Replace("\"", "\\\"") + "}\")");
            var back = JObject.Parse(form.Callback("AsyncGetClientDataFuncCallBack").Trim('(', ')'));
            Assert.Equal("1", (string)back["total"]);
            Assert.Equal("乙", (string)back["list"].Single()["nickname"]);
        }

        [Fact]
        public void LocalDb_TemplateFromSchema_HasAllTables()
        {
            Assert.True(UpdateLocalTempDBStructure.UpdateFastAppDB(PublicClass.GetTordeLioDataPath(HostedForm.Site, PublicClass.DouYinDBname)));
        }

        [Fact]
        public void Video_GetVideoData_ServerDown_ReportsFailure()
        {
            var form = new HostedForm();
            form.PageCall("CefAsyncVideo.GetVideoData(\"{}\")");
            Assert.False((bool)JObject.Parse(form.Callback("AsyncGetVideoDataFunc").Trim('(', ')'))["success"]);
        }

        [Fact]
        public void Card_GetSuCai_ServerDown_ReturnsEmptyList()
        {
            var form = new HostedForm();
            form.PageCall("CefAsyncCard.GetSuCai(\"{}\")");
            Assert.Equal("([])", form.Callback("AsyncGetSuCaiFuncCallBack"));
        }

        [Fact]
        public void AutoReply_GetKeyword_ServerDown_ReportsFailure()
        {
            var form = new HostedForm();
            form.PageCall("CefAsyncKeyword.GetKeyword(\"{}\")");
            Assert.False((bool)JObject.Parse(form.Callback("AsyncGetKeywordFuncCallBack").Trim('(', ')'))["success"]);
        }

        [Fact]
        public void ReturnVisit_GetGuid_AnswersNewGuid()
        {
            var form = new HostedForm();
            form.PageCall("CefAsyncReturnVisit.GetGuid(\"\")");
            Assert.Matches("^[0-9a-f]{32}$", (string)JObject.Parse(form.Callback("AsyncGetGuidFuncCallBack").Trim('(', ')'))["guid"]);
        }

        [Fact]
        public void Statistics_GetBisidTalkByTime_ServerDown_ReportsFailure()
        {
            var form = new HostedForm();
            form.PageCall("CefAsyncStatistics.GetBisidTalkByTime(\"{}\")");
            Assert.False((bool)JObject.Parse(form.Callback("AsyncGetTalkDataFuncCallBack").Trim('(', ')'))["success"]);
        }

        [Fact]
        public void Settings_SettingSound_IsReadBackByGetSettingSound()
        {
            var form = new HostedForm();
            form.PageCall("CefAsyncSettings.SettingSound(\"{\\\"tipflag\\\":\\\"true\\\"}\")");
            form.Callback("AsyncSettingSoundBackFunc");
            form.PageCall("CefAsyncSettings.GetSettingSound(\"x\")");
            Assert.Equal("true", (string)JObject.Parse(form.Callback("AsyncGetSettingSoundFunc").Trim('(', ')'))["tipflag"]);
        }
    }
}
