using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ObdaRa.Code;
using Xunit;

namespace ObdaRa.Tests
{
    /// <summary>frmMain as Main creates it (no authorisation: Config.IsAuth stays false); messages go into its own WndProc.</summary>
    class HostedForm : frmMain
    {
        public HostedForm() { var handle = Handle; }

        /// <summary>A WM_COPYDATA from the relay: msg is the reply tag, error the reply body.</summary>
        public void Receive(string msg, string error)
        {
            var para = new JObject { ["msg"] = msg };
            if (error != null) para["error"] = error;
            string text = HttpUtility.UrlEncode(new JObject { ["action"] = "reply", ["para"] = para.ToString() }.ToString());
            var st = new ImportFromDLL.COPYDATASTRUCT { lpData = text, cbData = text.Length };
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(st));
            Marshal.StructureToPtr(st, p, false);
            var m = Message.Create(Handle, ImportFromDLL.WM_COPYDATA, IntPtr.Zero, p);
            try { WndProc(ref m); } finally { Marshal.FreeHGlobal(p); }
        }

        public string Last(string frame) => Chromium.ScriptLog.Last(l => l.StartsWith(frame + "> "));
    }

    public class JobTests
    {
        [Fact]
        public void GetPersonalAppConfigMessageStoresTheOperators()
        {
            using (var form = new HostedForm())
            {
                form.Receive("GetPersonalAppConfig", "{\"Operators\":\"[{\\\"id\\\":\\\"kf01\\\"}]\"}");
                Assert.Equal("kf01", (string)AsApplication.Config.Operators[0]["id"]);
                Assert.Contains("kf01", (string)form.PageCall("DALDELIO.GetOperators()"));
            }
        }

        [Fact]
        public void SendTextMessageReplyReachesThePage()
        {
            using (var form = new HostedForm())
            {
                form.Receive("SendTextMessage", "{\"success\":true,\"msgid\":7}");
                Assert.Contains("SendTextMessageCallBack(", form.Last("main"));
                Assert.Contains("\"msgid\": 7", form.Last("main"));
            }
        }

        [Fact]
        public void FailedFileAndHandleRepliesAreLogged()
        {
            using (var form = new HostedForm())
            {
                string mark = Guid.NewGuid().ToString("N");
                form.Receive("SendFileMessages", "{\"success\":false,\"m\":\"f" + mark + "\"}");
                form.Receive("retSendHandle", "{\"success\":false,\"m\":\"h" + mark + "\"}");
                form.Receive("retSendHandle", "{\"success\":true,\"m\":\"ok" + mark + "\"}");
                string log = File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\CyveTo\\log.txt");
                Assert.Contains("f" + mark, log);
                Assert.Contains("h" + mark, log);
                Assert.DoesNotContain("ok" + mark, log);
            }
        }

        [Fact]
        public void MessageWithoutReplyTagRunsNothing()
        {
            using (var form = new HostedForm())
            {
                int before = form.Chromium.ScriptLog.Count;
                form.Receive("SendTextMessage", null);
                Assert.Equal(before, form.Chromium.ScriptLog.Count);
            }
        }

        [Fact]
        public void WindowFunctionsAnswerThePage()
        {
            using (var form = new HostedForm())
            {
                Assert.Equal(DateTime.Now.ToString("yyyy"), form.PageCall("DALDELIO.GetNowTime(\"yyyy\")"));
                Assert.Null(form.PageCall("DALDELIO.GetNowTime(\"\")"));
                Assert.Equal(false, form.PageCall("DALDELIO.GetIsAuth()"));
                Assert.Equal("{\"Accounts\":[],\"AccountUrls\":[]}", form.PageCall("DALDELIO.GetAccounts()"));
                Assert.Null(form.PageCall("DALDELIO.OpenUrl(\"\")"));
            }
        }

        [Fact]
        public void AddTwoDaysFormatsTheDateTwoDaysLater()
        {
            using (var form = new HostedForm())
            {
                Assert.StartsWith("2024-03-07  ", (string)form.PageCall("CefAsyncSetting.AddTwoDays(\"2024-03-05 14:30:00\")"));
                Assert.Null(form.PageCall("CefAsyncSetting.AddTwoDays(\"\")"));
            }
        }

        [Fact]
        public void AuthCheckAndAccountListAreRefusedWithoutAuthorisation()
        {
            using (var form = new HostedForm())
            {
                form.PageCall("CefAsyncSetting.IsAuthOK(\"token\")");
                Assert.Equal("cmd> IsAuthOKResult({\"isPass\":false,\"isClientErr\":false,\"msg\":\"没有授权，无法提交\"})", form.Last("cmd"));
                form.PageCall("CefAsyncSetting.GetKFAccountList()");
                Assert.Equal("cmd> GetKFAccountListResult({\"isPass\":false,\"msg\":\"没有授权，无法提交\"})", form.Last("cmd"));
                form.PageCall("CefAsyncSetting.DeleteKFAccount(\"{\\\"id\\\":1}\")");
                Assert.Contains("DeleteKFAccountResult({\"isPass\":false", form.Last("cmd"));
            }
        }

        /// <summary>A local data server answering every request with the given reply.</summary>
        static string Serve(string reply, Action call)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var served = Task.Factory.StartNew(() =>
            {
                var ctx = listener.GetContext();
                string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
                return ctx.Request.Url.PathAndQuery + "|" + body;
            }, TaskCreationOptions.LongRunning);
            AsApplication.Config.MainServerHost = "http://127.0.0.1:" + port;
            try { call(); return served.Result; }
            finally { listener.Close(); AsApplication.Config.MainServerHost = ""; }
        }

        [Fact]
        public void AddAndUpdateAccountPostToTheDataServerAndShowItsAnswer()
        {
            using (var form = new HostedForm())
            {
                string request = Serve("{\"code\":-2,\"info\":\"expired\"}", () => form.PageCall("CefAsyncSetting.AddKFAccount(\"{\\\"platform\\\":\\\"wx\\\",\\\"KFAccount\\\":\\\"kf9\\\"}\")"));
                Assert.StartsWith("/ClientAPI.aspx?act=addKFAccount|", request);
                Assert.Contains("kf9", request);
                Assert.Equal("cmd> AddKFAccountResult({\"isPass\":false,\"msg\":\"登录已失效，请重新登录\"})", form.Last("cmd"));
                Serve("{\"code\":-2,\"info\":\"expired\"}", () => form.PageCall("CefAsyncSetting.UpdateKFAccount(\"{\\\"id\\\":\\\"3\\\"}\")"));
                Assert.Equal("cmd> UpdateKFAccountResult({\"isPass\":false,\"msg\":\"expired\"})", form.Last("cmd"));
            }
        }

        [Fact]
        public void AccountCallWithoutDataServerShowsTheClientError()
        {
            using (var form = new HostedForm())
            {
                form.PageCall("CefAsyncSetting.AddKFAccount(\"{}\")");
                Assert.Equal("cmd> AddKFAccountResult({\"isPass\":false,\"msg\":\"客户端验证异常，退出程序\"})", form.Last("cmd"));
            }
        }

        [Fact]
        public void GreetingAndReturnVisitsShowTheServersRefusal()
        {
            using (var form = new HostedForm())
            {
                form.PageCall("CefAsyncSetting.UpdateKaiChangBai(\"{}\")");
                Assert.Equal("main> AsyncWxCallback({\"result\":false,\"info\":\"没有授权，无法提交\"},\"updatekaichangbai\")", form.Last("main"));
                form.PageCall("CefAsyncSetting.HuiFangBatch(\"{}\")");
                Assert.Equal("main> AsyncWxCallback({\"result\":false,\"info\":\"没有授权，无法提交\"},\"huifang\")", form.Last("main"));
            }
        }

        [Fact]
        public void ReturnVisitRecordsNeedTheGreetingOnlyWithCcids()
        {
            using (var form = new HostedForm())
            {
                form.PageCall("CefAsyncSetting.HuiFangRecord(\"{}\")");
                Assert.Equal("main> AsyncWxCallback({\"result\":true,\"data\":[],\"page\":\"\",\"info\":\"\"},\"huifangrecord\")", form.Last("main"));
                form.PageCall("CefAsyncSetting.HuiFangRecord(\"{\\\"ccids\\\":\\\"1,2\\\"}\")");
                Assert.Contains("\"result\":false", form.Last("main"));
                Assert.Contains("数据处理时遇到错误", form.Last("main"));
                form.PageCall("CefAsyncSetting.HuiFangTerm(\"{}\")");
                Assert.Contains("\"result\":false", form.Last("main"));
            }
        }
   
        [Fact]
        public void CustomerListNeedsAnAccountAndSyncNeedsTheWeChatClient()
        {
            using (var form = new HostedForm())
            {
                form.PageCall("CefAsyncSetting.GetCustomerList(\"{}\")");
                Assert.Contains("\\\"m\\\":\\\"没有可查询的账号\\\"", form.Last("main"));
                form.PageCall("CefAsyncSetting.GetCustomerList(\"{\\\"ParentPid\\\":\\\"p1\\\",\\\"QueryOnline\\\":true}\")");
                Assert.Contains("setSyncDataTaskState(\"0\",\"同步完成\",\"1\")", string.Join("\n", form.Chromium.ScriptLog));
                Assert.Contains("当前无法同步数据", form.Last("main"));
                form.PageCall("CefAsyncSetting.GetCustomerList(\"{\\\"ParentPid\\\":\\\"p1\\\"}\")");
                Assert.Contains("\\\"t\\\":\\\"0\\\",\\\"m\\\":\\\"\\\",\\\"Suc\\\":\\\"True\\\"", form.Last("main"));
            }
        }

        [Fact]
        public void HistoryAndCustomerChatsAnswerThePage()
        {
            using (var form = new HostedForm())
            {
                form.PageCall("CefAsyncSetting.GetHistoryList(\"{}\")");
                Assert.Equal("main> jsobj.OnJsMessage({\"IsSuccess\":false,\"Message\":\"没有登录的账号哦！\"});", form.Last("main"));
                form.PageCall("CefAsyncSetting.GetCustomerChatTab(\"{\\\"customerId\\\":\\\"c1\\\"}\")");
                Assert.Equal("main> jsobj.OnJsMessage({\"pageData\":\"[]\",\"TransData\":\"c1\",\"IsSuccess\":true,\"Message\":\"\"});", form.Last("main"));
                form.PageCall("CefAsyncSetting.UpdateCustomerInfo(\"{\\\"customerId\\\":\\\"c1\\\"}\")");
                Assert.Equal("main> jsobj.OnJsMessage({\"IsSuccess\":false,\"Message\":\"更新访客档案失败:网络连接错误!\"});", form.Last("main"));
            }
        }

        [Fact]
        public void GreetingAndAppListShowTheServersState()
        {
            using (var form = new HostedForm())
            {
                form.PageCall("CefAsyncSetting.ShowKaiChangBai()");
                Assert.Equal("main> jsobj.OnJsMessage({\"IsSuccess\":false,\"Message\":\"没有授权，无法提交\"});", form.Last("main"));
                form.PageCall("CefAsyncSetting.DeleteApp(\"{\\\"appId\\\":\\\"a\\\"}\")");
                Assert.Equal("main> SetAppList([])", form.Last("main"));
            }
        }

        [Fact]
        public void DemoDataIsPostedToTheMainServer()
        {
            using (var form = new HostedForm())
            {
                string request = Serve("ok", () => form.PageCall("CefAsyncSetting.GetOrPostDemo(\"{\\\"status\\\":\\\"save_demo\\\",\\\"data\\\":\\\"d1\\\"}\")"));
                Assert.Equal("/kefu/user/set.html|status=SAVE_DEMO&data=d1", request);
            }
        }

        /// <summary>A page call of a service-account job, then the window's queue, where the job runs.</summary>
        static void Call(HostedForm form, string call)
        {
            form.PageCall("CefAsyncSetting." + call);
            Application.DoEvents();
        }

        [Fact]
        public void ServiceAccountJobsShowTheServersRefusal()
        {
            using (var form = new HostedForm())
            {
                foreach (var job in new[] { "KfAccountSetTop", "KfAccountRemove", "KfAccountBackup", "KfAccountshowHistory", "GetBaseInfo" })
                {
                    Call(form, job + "(\"{\\\"id\\\":1}\")");
                    Assert.Equal("cmd> " + job + "Result({\"isPass\":false,\"msg\":\"没有授权，无法提交\"})", form.Last("cmd"));
                }
                Call(form, "GetAuthState()");
                Assert.Equal("cmd> GetAuthPageResult({\"isPass\":false,\"msg\":\"没有授权，无法提交\"})", form.Last("cmd"));
                Call(form, "GetKfAccountList()");
                Assert.Contains("GetKFAccountListResult(", form.Last("cmd"));
            }
        }

        [Fact]
        public void AccountPagesTokenAndCountShowTheRefusal()
        {
            using (var form = new HostedForm())
            {
                Call(form, "SetToken(\"t1\")");
                Assert.Equal("t1", AppSetting.userInfo_0.LoginKey);
                Call(form, "OpenKfLoginPage(\"{\\\"id\\\":1}\")");
                Call(form, "KfOpenHistoryPage(\"{\\\"id\\\":1}\")");
                Call(form, "GetAddKfAccountUrl(\"{\\\"platform\\\":\\\"wx\\\"}\")");
                Call(form, "UpadteKfAccountSusCount(\"{\\\"todayCount\\\":3}\")");
                Assert.Equal(5, form.Chromium.ScriptLog.Count(l => l == "main> DALDELIO.Alert('没有授权，无法提交');"));
            }
        }

        [Fact]
        public void AuthInfoAndAppIdAreRecordedWithoutGrantingAuthorisation()
        {
            using (var form = new HostedForm())
            {
                Call(form, "SetAuthInfo(\"{\\\"CorpId\\\":\\\"corp1\\\",\\\"AuthMaxTime\\\":\\\"2099-01-01\\\"}\")");
                Call(form, "SetAppId(\"4242\")");
                try
                {
                    Assert.Equal("corp1", AsApplication.Config.CorpId);
                    Assert.Equal("4242", AsApplication.Config.SendAppid);
                    Assert.Equal(false, form.PageCall("DALDELIO.GetIsAuth()"));
                }
                finally { AsApplication.Config.SendAppid = ""; }
            }
        }

        [Fact]
        public void BlankOrMalformedAccountInputSchedulesNothing()
        {
            using (var form = new HostedForm())
            {
                Call(form, "KfAccountSetTop(\" \")");
                Call(form, "KfAccountRemove(\"no json\")");
                Assert.DoesNotContain(form.Chromium.ScriptLog, l => l.StartsWith("cmd> "));
            }
        }
    }
}
