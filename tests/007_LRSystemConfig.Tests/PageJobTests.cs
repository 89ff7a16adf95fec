using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LRSystemConfig;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The page's jobs as the page calls them: FrmJavaScriptFun (registered by frmMain) queues each GetData call and
// answers with IframeCallBack('<method>', data).
public class PageJobTests
{
    // Pumps the window's messages until a script containing needle has run.
    static string WaitFor(frmMain form, string needle)
    {
        for (var end = DateTime.Now.AddSeconds(20); DateTime.Now < end; Thread.Sleep(20))
        {
            Application.DoEvents();
            string hit = form.Chromium.ScriptLog.FirstOrDefault(s => s.Contains(needle));
            if (hit != null) return hit;
        }
        throw new Exception("no script with " + needle + ":\n" + string.Join("\n", form.Chromium.ScriptLog));
    }

    // A local server answering every request with respond; returns its base address.
    static string Serve(Action<HttpListenerContext> respond)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0); probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop();
        string url = "http://127.0.0.1:" + port + "/";
        var listener = new HttpListener(); listener.Prefixes.Add(url); listener.Start();
        new Thread(() => { while (listener.IsListening) { var c = listener.GetContext(); respond(c); c.Response.Close(); } }) { IsBackground = true }.Start();
        return url;
    }

    static void Write(HttpListenerContext c, byte[] body) => c.Response.OutputStream.Write(body, 0, body.Length);

    [Fact]
    public void GetAllConfig_AnswersWithTheSiteSettings()
    {
        PeldaRio.SITEID = "lrt123"; PeldaRio.LNG = "cn";
        using (var form = new frmMain())
        {
            form.PageCall("FrmJavaScriptFun.GetData(\"GetAllConfig\")");
            Assert.Contains("\"lng\":\"cn\"", WaitFor(form, "GetAllConfigCallBack"));
        }
    }

    [Fact]
    public void SysConfigAddressJurisdiction_FollowsSitePurviewBit36()
    {
        using (var form = new frmMain())
        {
            PeldaRio.SITEPV = (long)SitePurview.k36;
            form.PageCall("FrmJavaScriptFun.GetData(\"Sys_GetConfigAddress_Jurisdiction\")");
            Assert.Contains("\"permission\":\"true\"", WaitFor(form, "SysGetPermissionOneCallBack"));
            form.Chromium.ScriptLog.Clear();
            PeldaRio.SITEPV = (long)SitePurview.k35;
            form.PageCall("FrmJavaScriptFun.GetData(\"Sys_GetConfigAddress_Jurisdiction\")");
            Assert.Contains("\"permission\":\"false\"", WaitFor(form, "SysGetPermissionOneCallBack"));
        }
    }

    [Fact]
    public void ParaGetPageTitle_ReadsTheZippedTitleListBehindLoadOk()
    {
        PeldaRio.SWT_SERVER_HOST = Serve(c =>
        {
            c.Response.Headers["r"] = "load ok";
            var zipped = new MemoryStream();
            HistoryRecord.Common.ZipClass.CompressStream(new MemoryStream(Encoding.UTF8.GetBytes("1 2 http://a.example/ Home\nx\n")), zipped);
            Write(c, zipped.ToArray());
        });
        using (var form = new frmMain())
        {
            form.PageCall("FrmJavaScriptFun.GetData(\"Para_GetPageTitle\")");
            string hit = WaitFor(form, "ParaGetPageTitleCallBack");
            Assert.Contains("{\"url\":\"http://a.example/\",\"name\":\"Home\"}]", hit);
        }
    }

    [Fact]
    public void SelfEditPass_SucceedsOnlyOnHeaderOk()
    {
        string r = "ok";
        var publicData = typeof(frmMain).Assembly.GetType("LRSystemConfig.PublicData");
        publicData.GetField("ServerUrl").SetValue(null, Serve(c => { c.Response.Headers["r"] = r; Write(c, new byte[0]); }));
        using (var form = new frmMain())
        {
            form.PageCall("FrmJavaScriptFun.GetData(\"Self_EditPass\",\"newpw\")");
            Assert.Contains("\"success\":\"true\"", WaitFor(form, "SelfEditPassCallBack"));
            form.Chromium.ScriptLog.Clear();
            r = "bad";
            form.PageCall("FrmJavaScriptFun.GetData(\"Self_EditPass\",\"newpw\")");
            Assert.Contains("\"errormsg\":\"bad\"", WaitFor(form, "SelfEditPassCallBack"));
        }
    }

    [Fact]
    public void DialogGetLandingPageInfo_PassesTheStoredPageOn()
    {
        PeldaRio.SWT_SERVER_HOST = Serve(c => Write(c, Encoding.UTF8.GetBytes("{\"code\":1,\"data\":\"{\\\"title\\\":\\\"T1\\\"}\"}")));
        using (var form = new frmMain())
        {
            form.PageCall("FrmJavaScriptFun.GetData(\"dialog_GetLandingPageInfo\")");
            Assert.Contains("T1", WaitFor(form, "CallBack"));
        }
    }

    [Fact]
    public void DmGetMakecode_ListsTheOperatorTable()
    {
        using (var form = new frmMain())
        {
            form.PageCall("FrmJavaScriptFun.GetData(\"DmGetMakecode\")");
            Assert.Contains("\"name\":\"111\"", WaitFor(form, "SysGetMakecodeCallBack"));
        }
    }

    [Fact]
    public void SysGetLogdenglu_BadDatesAnswerTheMainFrameEmpty()
    {
        using (var form = new frmMain())
        {
            form.PageCall("FrmJavaScriptFun.Sys_Getlogdenglu(\"{\\\"dtBegin\\\":\\\"x\\\",\\\"dtEnd\\\":\\\"y\\\"}\")");
            Assert.StartsWith("main-iframe> GetUse_logdlCallBack({})", WaitFor(form, "GetUse_logdlCallBack"));
        }
    }

    [Fact]
    public void MaxWindow_TogglesMaximized()
    {
        using (var form = new frmMain())
        {
            form.PageCall("FrmJavaScriptFun.maxWindow()");
            Assert.Equal(FormWindowState.Maximized, form.WindowState);
            form.PageCall("FrmJavaScriptFun.maxWindow()");
            Assert.Equal(FormWindowState.Normal, form.WindowState);
        }
    }
}
