using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Net.HtmlUI;
using Xunit;
using ZalneZo;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The library's example: its objects created on a page form, as a host program adds them, and called
// from the page. Answers come back as scripts run in the page (form.Chromium.ScriptLog).
public class PageJobTests
{
    static string WaitFor(HtmlUIForm form, string needle)
    {
        for (var end = DateTime.Now.AddSeconds(20); DateTime.Now < end; Thread.Sleep(20))
        {
            Application.DoEvents();
            string hit = form.Chromium.ScriptLog.ToArray().FirstOrDefault(s => s.Contains(needle));
            if (hit != null) return hit;
        }
        throw new Exception("no script with " + needle + ":\n" + string.Join("\n", form.Chromium.ScriptLog));
    }

    // A local server answering every request with reply(path, body); returns its base address.
    static string Serve(Func<string, string, string> reply)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0); probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop();
        string url = "http://127.0.0.1:" + port + "/";
        var listener = new HttpListener(); listener.Prefixes.Add(url); listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                var c = listener.GetContext();
                string body = new System.IO.StreamReader(c.Request.InputStream).ReadToEnd();
                byte[] answer = Encoding.UTF8.GetBytes(reply(c.Request.Url.AbsolutePath, body));
                c.Response.OutputStream.Write(answer, 0, answer.Length);
                c.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return url;
    }

    static HtmlUIForm Host(out Keyword keyword)
    {
        var form = new HtmlUIForm();
        form.GlobalObject.Add("Keyword", keyword = new Keyword(form));
        return form;
    }

    [Fact]
    public void GetKeywordLog_AnswersTheMainFrameWithTheServiceRecords()
    {
        string sent = null;
        SystemPara.WTBotUrl = Serve((path, body) => { sent = path + " " + body; return "{\"flag\":true,\"data\":[{\"k\":\"a\"}],\"zsbzok\":\"7\"}"; });
        using (var form = Host(out _))
        {
            form.PageCall("Keyword.GetKeywordLog(\"{\\\"Q1vtbm1xyY\\\":\\\"s1\\\",\\\"key\\\":\\\"k\\\",\\\"totalCount\\\":20,\\\"ltV2JrUiyk\\\":10}\")");
            string script = WaitFor(form, "ajaxToGetMyKeywordLogSuccessed");
            Assert.StartsWith("mainFrame> ", script);
            Assert.Contains("\"zsbzok\": \"7\"", script);
            Assert.Contains("/api/WTBot/GetKeywordLog", sent);
            Assert.Contains("\"totalCount\":19", sent);
        }
    }

    // The page must echo the pass the host holds; without it nothing is sent and the page is told to refresh.
    [Fact]
    public void UpdatePubCategories_RefusesAPassOtherThanTheHostsAndSendsNothing()
    {
        bool called = false;
        SystemPara.WTBotUrl = Serve((path, body) => { called = true; return "{\"success\":true}"; });
        AppConstants.USER_AUTH_LOCAL = "p1";
        using (var form = Host(out _))
        {
            form.PageCall("Keyword.UpdatePubCategories(\"{\\\"click_brand_pass\\\":\\\"p2\\\"}\")");
            string script = WaitFor(form, "commuResult(");
            Assert.Contains("请刷新页面重试", script);
            Assert.False(called);
        }
    }

    [Fact]
    public void UpdatePubCategories_MapsTheServersExistAnswerToItsOwnMessage()
    {
        SystemPara.WTBotUrl = Serve((path, body) => "{\"success\":false,\"message\":\"exist\"}");
        AppConstants.USER_AUTH_LOCAL = "p1";
        using (var form = Host(out _))
        {
            form.PageCall("Keyword.UpdatePubCategories(\"{\\\"click_brand_pass\\\":\\\"p1\\\",\\\"siteInfo\\\":\\\"s\\\",\\\"categoryInfo\\\":\\\"c\\\",\\\"scoreInfo\\\":\\\"3\\\"}\")");
            Assert.Contains("已经存在此任务", WaitFor(form, "main> commuResult("));
        }
    }

    static HtmlUIForm OperationLogHost()
    {
        var form = new HtmlUIForm();
        form.GlobalObject.Add("GetOperationLog", new GetOperationLog(form));
        return form;
    }

    const string LogQuery = "GetOperationLog.GetOperationLogData(\"{\\\"registationcode\\\":\\\"r\\\",\\\"compancode\\\":\\\"c\\\",\\\"modulecode\\\":\\\"m\\\",\\\"itemcode\\\":\\\"i\\\",\\\"buyeraccountid\\\":\\\"b\\\",\\\"begdate\\\":\\\"2024-01-01\\\",\\\"enddate\\\":\\\"2024-01-31\\\"}\")";

    [Fact]
    public void GetOperationLogData_AnswersWithTheServiceTable()
    {
        string sent = null;
        PublicData.Instance.InitData.Siteid = "site9";
        SystemPara.WTBotUrl = Serve((path, body) => { sent = path + " " + body; return "{\"IsSuccess\":true,\"retMest\":\"\",\"retTableName\":\"t\",\"retTable\":[{\"a\":1}]}"; });
        using (var form = OperationLogHost())
        {
            form.PageCall(LogQuery);
            string script = WaitFor(form, "Robot_GetOptionLog_Result(");
            Assert.Contains("\"IsSuccess\": true", script);
            Assert.Contains("\"a\": 1", script);
            Assert.Contains("/FY_log/V1/GetOperationLog", sent);
            Assert.Contains("\"siteid\":\"site9\"", sent);
        }
    }

    // "nodata" reaches the page as it is, any other refusal as a generic message, and no answer as a remote failure.
    [Fact]
    public void GetOperationLogData_TellsNoDataFromFailure()
    {
        string answer = "{\"IsSuccess\":false,\"retMest\":\"nodata\"}";
        SystemPara.WTBotUrl = Serve((path, body) => answer);
        using (var form = OperationLogHost())
        {
            form.PageCall(LogQuery);
            Assert.Contains("\"retMest\": \"nodata\"", WaitFor(form, "Robot_GetOptionLog_Result("));
            form.Chromium.ScriptLog.Clear();
            answer = "{\"IsSuccess\":false,\"retMest\":\"boom\"}";
            form.PageCall(LogQuery);
            Assert.Contains("执行程序出现意外异常", WaitFor(form, "Robot_GetOptionLog_Result("));
            form.Chromium.ScriptLog.Clear();
            SystemPara.WTBotUrl = "";
            form.PageCall(LogQuery);
            Assert.Contains("远程访问数据异常", WaitFor(form, "Robot_GetOptionLog_Result("));
        }
    }

    // A query without its fields is not sent: the page gets the bare error string.
    [Fact]
    public void GetOperationLogData_WithMissingFieldsAnswersTheErrorString()
    {
        using (var form = OperationLogHost())
        {
            form.PageCall("GetOperationLog.GetOperationLogData(\"{}\")");
            Assert.Contains("Robot_GetOptionLog_Result(\"执行程序出现异常\");", WaitFor(form, "Robot_GetOptionLog_Result("));
        }
    }
}
