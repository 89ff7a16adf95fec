using System;
using System.Data.SQLite;
using System.IO;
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

        [Fact]
        public void RedPacketReply_InitRedPacketInfoFrm_ServerDown_CallsBackEmpty()
        {
            using (var form = NewForm())
            {
                PublicClass.isAdmin = "0";
                form.PageCall("RedPacketReply.InitRedPacketInfoFrm()");
                Assert.True(WaitFor(form, "executePendingJSCallback({\"task\":\"InitRedPacketInfoFrm\",\"result\":\"\"}"));
            }
        }

        [Fact]
        public void RemarkBLL_downLoadFile_ExistingFile_ReportsExists()
        {
            using (var form = NewForm())
            {
                // The page's file goes to "download" under the working directory: a temp one here.
                string cwd = Environment.CurrentDirectory, dir = Path.Combine(Path.GetTempPath(), "ixredor-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(dir, "download"));
                File.WriteAllText(Path.Combine(dir, "download", "a.txt"), "x");
                Environment.CurrentDirectory = dir;
                try
                {
                    form.PageCall("RemarkBLL.downLoadFile(\"http://127.0.0.1:9/f\", \"a.txt\")");
                    Assert.Contains(form.Chromium.ScriptLog, l => l.Contains("updateBindStatus('\"exists\"')"));
                }
                finally { Environment.CurrentDirectory = cwd; Directory.Delete(dir, true); }
            }
        }

        [Fact]
        public void SetEnvironmentPictures_InitFrm_ServerDown_ClosesLoadingWithoutScreen()
        {
            using (var form = NewForm())
            {
                form.PageCall("SetEnvironmentPictures.InitFrm()");
                Assert.Contains(form.Chromium.ScriptLog, l => l.Contains("loading_close();"));
                Assert.DoesNotContain(form.Chromium.ScriptLog, l => l.Contains("setEditScreen"));
            }
        }

        // The start-up visit sync (ClientVisitBLL.AutoSycnAllVisitDataSub) splits each page of records into new
        // and already-stored ones by the local huifangrecord table.
        [Fact]
        public void ClientVisitBLL_GetAddOrEdit_SplitsByLocalVisitRecords()
        {
            string db = Path.Combine(Path.GetTempPath(), "ixredor-" + Guid.NewGuid().ToString("N") + ".db");
            using (var conn = new SQLiteConnection("Data Source=" + db))
            {
                conn.Open();
                new SQLiteCommand("create table huifangrecord(id text, massid text); insert into huifangrecord values('5','5');", conn).ExecuteNonQuery();
            }
            var rows = Newtonsoft.Json.Linq.JArray.Parse("[{id:'5',massid:'5',cid:'c',isopen:'1',opentime:'t',ticks:'1',huifangtime:''},{id:'6',massid:'6',cid:'d',isopen:'1',opentime:'t',ticks:'2',huifangtime:''}]");
            var split = IxreDor.BusinessLogic.ClientVisitBLL.GetAddOrEdit(rows, db);
            Assert.Equal("5", split["Opened"].Single().id);
            Assert.Equal("6", split["noOpened"].Single().id);
        }

        [Fact]
        public void ArchiveBLL_GetArchiveWithPaging_ReadsPageFromClientsDb()
        {
            using (var form = NewForm())
            {
                TalleRel.Common.SystemPara.ErrorPath = Path.Combine(Path.GetTempPath(), "ixredor-" + Guid.NewGuid().ToString("N"));
                PublicClass.currentSiteId = "t1";
                PublicClass.clientsDbFileName = PublicString.clientsDbFileName;
                string db = PublicClass.GetTordeLioDataPath("t1\\", PublicClass.clientsDbFileName);
                Directory.CreateDirectory(Path.GetDirectoryName(db));
                string cols = "assayid,remarkname,age,bisval,cid,createtime,devbrand,devcode,devfactor,devmac,devver,groupid,mobile,positionx,qq,remark,rpname,rpver,screenheight,screenwidth,sex,sysarea,syslng,sysname,sysver,tagval,tick,wechatcode,oldname,rpid";
                using (var conn = new SQLiteConnection("Data Source=" + db))
                {
                    conn.Open();
                    new SQLiteCommand("create table T_Assay(" + cols + ");" +
                        "insert into T_Assay(assayid,remarkname,createtime) values('a1','Ann','2024-01-05 10:00:00'),('a2','Bob','2024-01-06 10:00:00'),('a3','Cy','2024-03-01 10:00:00');", conn).ExecuteNonQuery();
                }
                form.PageCall("ArchiveBLL.GetArchiveWithPaging(\"2024-01-01\",\"2024-01-31\",\"1\",\"1\",\"\",\"\",\"\",\"\")");
                var line = form.Chromium.ScriptLog.Single(l => l.Contains("setTableDataFromCShape"));
                Assert.Contains("a2", line);
                Assert.DoesNotContain("a1", line);
                Assert.Contains("','2',", line);
            }
        }

        [Fact]
        public void SetBindInfoBLL_getGuid_SendsGuidToFastPubFrame()
        {
            using (var form = NewForm())
            {
                form.PageCall("SetBindInfoBLL.getGuid()");
                Assert.Contains(form.Chromium.ScriptLog, l => System.Text.RegularExpressions.Regex.IsMatch(l, "^FastPub> ResultSuccess\\(\"[0-9a-f-]{36}\"\\)$"));
            }
        }

        [Fact]
        public void Setting_Setbetting_ServerDown_CallsBackFalse()
        {
            using (var form = NewForm())
            {
                form.PageCall("Setting.Setbetting(\"{}\")");
                Assert.True(WaitFor(form, "executePendingJSCallback({\"task\":\"Setbetting\",\"result\":\"false\"}"));
            }
        }

        [Fact]
        public void ClientVisitBLL_GetCustomsMassSubDetial_SendsPageOfLocalVisitsAndTotal()
        {
            using (var form = NewForm())
            {
                TalleRel.Common.SystemPara.ErrorPath = Path.Combine(Path.GetTempPath(), "ixredor-" + Guid.NewGuid().ToString("N"));
                PublicClass.currentSiteId = "t1";
                PublicClass.customsMassDbFileName = PublicString.customsMassDbFileName;
                string db = PublicClass.GetTordeLioDataPath("t1checkdata", PublicClass.customsMassDbFileName);
                Directory.CreateDirectory(Path.GetDirectoryName(db));
                using (var conn = new SQLiteConnection("Data Source=" + db))
                {
                    conn.Open();
                    new SQLiteCommand("create table huifangrecord(id text, massid text, cid text, isopen text, opentime text, huifangtime text);" +
                        "insert into huifangrecord values('h1','m1','c1','1','2024-01-02',''),('h2','m1','c2','1','2024-01-01',''),('h3','m2','c3','1','2024-01-03','');", conn).ExecuteNonQuery();
                }
                form.PageCall("ClientVisitBLL.GetCustomsMassSubDetial(\"{visitID:'m1',rows:1,SChpage:2}\")");
                var line = form.Chromium.ScriptLog.Single(l => l.Contains("loadClentReportCount3("));
                Assert.Contains("h2", line);
                Assert.DoesNotContain("h1", line);
                Assert.Contains("hhgjtatal, 2,hhhsow", line);
            }
        }

        [Fact]
        public void ClientVisitBLL_SaveBlackMenu_PostsSiteBlacklistAndCallsBack()
        {
            var port = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            port.Start();
            int n = ((System.Net.IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            using (var http = new System.Net.HttpListener())
            using (var form = NewForm())
            {
                http.Prefixes.Add("http://127.0.0.1:" + n + "/");
                http.Start();
                string body = null, path = null;
                http.BeginGetContext(ar =>
                {
                    var c = http.EndGetContext(ar);
                    path = c.Request.Url.AbsolutePath;
                    body = new StreamReader(c.Request.InputStream).ReadToEnd();
                    var reply = System.Text.Encoding.UTF8.GetBytes("{\"success\":true}");
                    c.Response.OutputStream.Write(reply, 0, reply.Length);
                    c.Response.Close();
                }, null);
                PublicData.Instance.InitData.QuickApp_Server_URL = "http://127.0.0.1:" + n;
                PublicClass.currentSiteId = "t1";
                form.PageCall("ClientVisitBLL.SaveBlackMenu(\"{delay:'3',remark:'spam'}\")");
                Assert.True(WaitFor(form, "executePendingJSCallback({\"task\":\"set_linkman_black_list\",\"result\":\"{\\\"success\\\":true"));
                Assert.EndsWith("setBlackLists.action", path);
                Assert.Equal("{\"site_id\":\"t1\",\"delay\":\"3\",\"remark\":\"spam\"}", body);
            }
        }

        [Fact]
        public void ClientVisitBLL_CheckSendTime_TipsOnlyWithinHalfHourOfLastSend()
        {
            using (var form = NewForm())
            {
                PublicClass.sendTime = DateTime.Now.AddMinutes(-40).ToString("yyyy-MM-dd HH:mm:ss");
                form.PageCall("ClientVisitBLL.CheckSendTime()");
                Assert.DoesNotContain(form.Chromium.ScriptLog, l => l.Contains("ShowAllowMassTips"));
                PublicClass.sendTime = DateTime.Now.AddMinutes(-10).ToString("yyyy-MM-dd HH:mm:ss");
                form.PageCall("ClientVisitBLL.CheckSendTime()");
                Assert.Contains(form.Chromium.ScriptLog, l => l.Contains("ShowAllowMassTips('请在"));
            }
        }

        // GetChatBLL's databases are named relative to the working directory: each test runs in its own temp dir.
        static T InTempDir<T>(Func<string, T> run)
        {
            string old = Environment.CurrentDirectory, dir = Path.Combine(Path.GetTempPath(), "ixredor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            try { return run(dir); } finally { Environment.CurrentDirectory = old; }
        }

        static void Sql(string file, string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                new SQLiteCommand(sql, conn).ExecuteNonQuery();
            }
        }

        [Fact]
        public void GetChatBLL_UpdateCustomerArchive_WritesPageFieldsToTheCidRow()
        {
            object province = InTempDir(dir =>
            {
                using (var form = NewForm())
                {
                    string cols = "Address,Age,AccountName,Aliwangwang,SocietyNum,Birthday,Wxq,Sex,City,Name,Makesure,Scrname,Email,Province,Profession,Qq,Recvdate,Remark,SchoolDept,Searchword,Backup,Skype,DeladdressNow,Tel,Wechat,Vip,sourceurl,sourceurlname,Ordernum,visitnum";
                    Sql("t1\\UserInfo.db", "create table tb_IMclients(cid," + cols + "); insert into tb_IMclients(cid,Name) values('c1','old'),('c2','other');");
                    Assert.Equal(true, form.PageCall("GetChatBLL.UpdateCustomerArchive(\"UpdateArchive\",{\"CId\":\"c1\",\"Name\":\"Ann\",\"Provice\":\"Zhejiang\"})"));
                    using (var conn = new SQLiteConnection("Data Source=t1\\UserInfo.db"))
                    {
                        conn.Open();
                        Assert.Equal("other", new SQLiteCommand("select Name from tb_IMclients where cid='c2'", conn).ExecuteScalar());
                        Assert.Equal("Ann", new SQLiteCommand("select Name from tb_IMclients where cid='c1'", conn).ExecuteScalar());
                        return new SQLiteCommand("select Province from tb_IMclients where cid='c1'", conn).ExecuteScalar();
                    }
                }
            });
            Assert.Equal("Zhejiang", province);
        }

        [Fact]
        public void GetChatBLL_GetStatisticData_NoPermissionPageOrQueuedStatistics()
        {
            using (var form = NewForm())
            {
                PublicClass.isSitePastDue = false;
                PublicClass.isAdmin = "0";
                form.PageCall("GetChatBLL.GetStatisticData(\"{btime:'2024-01-01',etime:'2024-01-02'}\")");
                Assert.Contains(form.Chromium.ScriptLog, l => l.Contains("showNoPermission()"));
                PublicClass.isAdmin = "1";
                form.PageCall("GetChatBLL.GetStatisticData(\"{btime:'2024-01-01',etime:'2024-01-02'}\")");
                Assert.True(WaitFor(form, "executePendingJSCallback({\"task\":\"GetStatisticData\""));
            }
        }

        [Fact]
        public void GetChatBLL_talkexcelall_ExportTaskWritesTheWorkbook()
        {
            string file = InTempDir(dir =>
            {
                using (var form = NewForm())
                {
                    PublicClass.chatAndMsgDbFileName = PublicString.chatAndMsgDbFileName;
                    Sql(PublicClass.chatAndMsgDbFileName, "create table lr_visit_info(id, starttime); create table lr_total_chat(chatId, msg_num, kehuid); create table lr_kehu_info(id);");
                    string xls = Path.Combine(dir, "out.xls");
                    PublicData.Instance._SystemBackgroundThread.AddTask(new ModThreadBack { Uri = "/talkexcelall", Content = "{starttime:'2024-01-01'}", SavePath = xls });
                    Assert.True(WaitFor(form, "executePendingJSCallback({\"task\":\"/talkexcelall\",\"result\":\"成功\"})"));
                    return xls;
                }
            });
            using (var fs = File.OpenRead(file))
                Assert.Equal("留言数据统计信息", new NPOI.HSSF.UserModel.HSSFWorkbook(fs).GetSheet("sheet1").GetRow(0).GetCell(0).StringCellValue);
        }

        [Fact]
        public void GetChatBLL_GetPhoneWakeStatisticData_ReadsTheSitesChatDb()
        {
            using (var form = NewForm())
            {
                TalleRel.Common.SystemPara.ErrorPath = Path.Combine(Path.GetTempPath(), "ixredor-" + Guid.NewGuid().ToString("N"));
                PublicClass.currentSiteId = "t1";
                PublicClass.isSitePastDue = false;
                PublicClass.isAdmin = "0";
                PublicClass.chatAndMsgDbFileName = PublicString.chatAndMsgDbFileName;
                string db = PublicClass.GetTordeLioDataPath("t1\\", PublicClass.chatAndMsgDbFileName);
                Directory.CreateDirectory(Path.GetDirectoryName(db));
                Sql(db, "create table selflrwindow(date, awakestranger, time); insert into selflrwindow values('2024-01-05','7','10'),('2024-02-05','9','11');");
                form.PageCall("GetChatBLL.GetPhoneWakeStatisticData(\"{begintime:'2024-01-01',endtime:'2024-01-31'}\")");
                Assert.True(WaitFor(form, "executePendingJSCallback({\"task\":\"GetPhoneWakeStatisticData\",\"result\":\"[{\\\"date\\\":\\\"2024-01-05\\\",\\\"awakestranger\\\":\\\"7\\\""));
            }
        }

        [Fact]
        public void SetCompanyInfo_SetCompanyTalkorSet_PostsTheFeatureAsWebsiteConfig()
        {
            var port = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            port.Start();
            int n = ((System.Net.IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            using (var http = new System.Net.HttpListener())
            using (var form = NewForm())
            {
                http.Prefixes.Add("http://127.0.0.1:" + n + "/");
                http.Start();
                string body = null;
                http.BeginGetContext(ar =>
                {
                    var c = http.EndGetContext(ar);
                    body = new StreamReader(c.Request.InputStream).ReadToEnd();
                    var reply = System.Text.Encoding.UTF8.GetBytes("{\"success\":true}");
                    c.Response.OutputStream.Write(reply, 0, reply.Length);
                    c.Response.Close();
                }, null);
                PublicData.Instance.InitData.QuickApp_Server_URL = "http://127.0.0.1:" + n;
                form.PageCall("SetCompanyInfo.SetCompanyTalkorSet(\"{Feature:'f1'}\")");
                Assert.True(WaitFor(form, "executePendingJSCallback({\"task\":\"SetCompanyTalkorSet\",\"result\":\"{\\\"success\\\":true"));
                Assert.Contains("\"siteid\":\"t1\",\"settings\":[{\"key\":\"website_config\",\"value\":\"f1\"}]", body);
            }
        }
    }
}
