using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenteTo;
using ZenteTo.Common;

public class FrmMainTests
{
    static FrmMainTests()
    {
        PublicData.LrDataPath = Path.Combine(Path.GetTempPath(), "zenteto-test-" + Guid.NewGuid().ToString("N"));
        PublicData.LrID = "T1";
        var db = new DataAccessSqlite();
        db.ExecuteSql("CREATE TABLE content_follow_type (TypeName TEXT); INSERT INTO content_follow_type VALUES ('vip');" +
                      "CREATE TABLE WeiboUser (CompanyID TEXT, SimpleName TEXT, ids TEXT, NickName TEXT); INSERT INTO WeiboUser VALUES ('c1', 'old', 'u1', 'Nick');" +
                      "CREATE TABLE Task (ID TEXT, UserID TEXT, ReqID TEXT, Status INTEGER, InsertTime TEXT, EditTime TEXT);" +
                      "INSERT INTO Task VALUES ('t1', 'u1', 'r1', 2, '2026-01-02 10:00:00', NULL), ('t2', 'u2', 'r2', 1, '2026-01-02 11:00:00', NULL), ('t3', 'u1', 'r3', 3, '2025-06-01 10:00:00', NULL);");
    }

    static List<string> Args(string name, string json) => new List<string> { name, json };

    /// <summary>Calls GetDataNew on the page and returns the data of the answer the page then receives (vuehub.$emit).</summary>
    static string PageData(frmMain form, string name, string json)
    {
        form.PageCall("FrmJavaScriptFun.GetDataNew(" + JsonConvert.ToString(name) + "," + JsonConvert.ToString(json) + ")");
        string script = WaitForScript(form, "vuehub.$emit('" + name + "_CallBack'");
        lock (form.Chromium.ScriptLog) form.Chromium.ScriptLog.Clear();
        int i = script.IndexOf("','");
        return (string)JToken.Parse(script.Substring(i + 2, script.Length - i - 4));
    }

    static string WaitForScript(frmMain form, string part)
    {
        for (int i = 0; i < 100; i++)
        {
            Application.DoEvents();
            lock (form.Chromium.ScriptLog) { var s = form.Chromium.ScriptLog.FirstOrDefault(l => l.Contains(part)); if (s != null) return s; }
            Thread.Sleep(50);
        }
        return null;
    }

    [Fact]
    public void PageObjectIsRegisteredAndConfigShowsNoPermissionWithoutLicence()
    {
        PublicData.Permission = false;
        using (var form = new frmMain())
        {
            var info = JObject.Parse((string)form.PageCall("FrmJavaScriptFun.GetConfigInfo()"));
            Assert.False((bool)info["Permission"]);
            Assert.True((bool)info["IsVailwx"]);
        }
    }

    [Fact]
    public void GetDataNewDispatchesSetAppInfoToThePage()
    {
        PublicData.LoginName = "op1";
        using (var form = new frmMain())
        {
            form.PageCall("FrmJavaScriptFun.GetDataNew(\"SetAppInfo\",\"{}\")");
            string script = WaitForScript(form, "fMapMethodCallInvoke(");
            Assert.NotNull(script);
            Assert.Contains("\"LoginName\": \"op1\"", script);
        }
    }

    [Fact]
    public void ApplyTestUseNeedsTwoArguments()
    {
        using (var form = new frmMain())
            Assert.Equal("", form.PageCall("FrmJavaScriptFun.ApplyTestUse(\"1\")"));
    }

    [Fact]
    public void FansTypesComeFromTheLocalDatabase()
    {
        using (var form = new frmMain())
            Assert.Equal("vip", (string)JObject.Parse(PageData(form, "GetFensiTypeInfoNew", "{}"))["data"][0]["TypeName"]);
    }

    [Fact]
    public void SimpleNameIsStoredForTheCompany()
    {
        using (var form = new frmMain())
            PageData(form, "GetSimpleName", "{\"companyId\":\"c1\",\"simpleName\":\"new'name\"}");
        var table = new DataAccessSqlite().Query("SELECT SimpleName FROM WeiboUser WHERE CompanyID = 'c1'").Tables[0];
        Assert.Equal("new'name", table.Rows[0][0]);
    }

    [Fact]
    public void PublishStatusIsFilteredByUserAndTimeAndCounted()
    {
        using (var form = new frmMain())
        {
            var result = JObject.Parse(PageData(form, "GetStatisticsStatusData", "{\"userid\":\"u1\",\"start\":\"2026-01-01\",\"end\":\"2026-02-01\",\"number\":1,\"size\":10}"));
            Assert.Equal(1L, (long)result["total"]);
            Assert.Equal("t1", (string)result["data"][0]["taskid"]);
            Assert.Equal("发布成功", (string)result["data"][0]["statusText"]);
            Assert.Equal("Nick", (string)result["data"][0]["usernickname"]);
            Assert.Equal("1", (string)JObject.Parse(PageData(form, "GetStatisticsStatusData", "{\"userid\":\"\",\"start\":\"\",\"end\":\"\",\"number\":1,\"size\":10}"))["code"]);
        }
    }

    [Fact]
    public void ChatKindsAreHandedToThePage()
    {
        PublicData.Chatkind = "1,%e5%94%ae,100|";
        var body = JObject.Parse((string)((JObject)new FrmJavaScriptAPI().GetChatKindInfo(Args("GetChatKindInfo", "{}")))["body"]);
        Assert.Equal("1,%e5%94%ae,100|", (string)body["fail"]);
    }

    [Fact]
    public void ServerJobsRefuseBeforeInitialisation()
    {
        PublicData.Initcomplete = false;
        var api = new FrmJavaScriptAPI();
        Assert.Equal("fail", (string)JObject.Parse((string)api.GetWeiboList()["data"])["status"]);
        Assert.Equal("NOINIT", (string)JObject.Parse((string)((JObject)api.GetStatisticsData(Args("GetStatisticsData", "{}")))["_value"])["name"]);
        Assert.Equal("Error", (string)JObject.Parse((string)((JObject)api.ExportHtmlHistoryData(Args("ExportHtmlHistoryData", "{}")))["Data"])["MsgType"]);
    }

    [Fact]
    public void ServerJobsShowTheirErrorWithoutTheServer()
    {
        PublicData.Initcomplete = true;
        try { Assert.Equal("绑定失败！", (string)JObject.Parse((string)new FrmJavaScriptAPI().GetWeiboList()["data"])["msg"]); }
        finally { PublicData.Initcomplete = false; }
    }

    [Fact]
    public void JobsWithNoBodyAnswerWithAnError()
    {
        using (var form = new frmMain())
            Assert.Equal("0", (string)JObject.Parse(PageData(form, "SendMsg", "{}"))["suc"]);
    }
}
