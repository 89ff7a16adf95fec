using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using LRServiceCenterClient;
using LRServiceCenterClient.Code;
using Newtonsoft.Json.Linq;
using Xunit;

// Jobs of frmMain and CefAsyncHome (page names are CefAscxDefine's markers), against a service-center
// server on this machine.
public class ServiceCenterTests : IDisposable
{
    readonly HttpListener server = new HttpListener();
    string reply = "{}", lastBody;
    readonly frmMain form;

    public ServiceCenterTests()
    {
        var l = new TcpListener(IPAddress.Loopback, 0); l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
        server.Prefixes.Add("http://localhost:" + port + "/");
        server.Start();
        new Thread(() =>
        {
            while (server.IsListening)
            {
                try
                {
                    var c = server.GetContext();
                    lastBody = c.Request.Url.AbsolutePath + " " + new StreamReader(c.Request.InputStream).ReadToEnd();
                    var b = Encoding.UTF8.GetBytes(reply);
                    c.Response.OutputStream.Write(b, 0, b.Length);
                    c.Response.Close();
                }
                catch { }
            }
        }) { IsBackground = true }.Start();
        ServiceCenterServer.Host = "http://localhost:" + port + "/";
        AsApplication.SiteID = "S1"; AsApplication.UserID = "u1"; AsApplication.SN = "sn"; AsApplication.SendAppid = "0";
        AsApplication.CacheOperatorList.Clear();
        AsApplication.CacheQrcodeStateList.Clear();
        form = new frmMain();
    }

    public void Dispose() { server.Stop(); form.Dispose(); }

    static void Cache(string oname, string id = "", string openId = "") =>
        AsApplication.CacheOperatorList.Add(new CacheOperatorItem { Oname = oname, ID = id, OpenId = openId });

    string Callback(string prefix)
    {
        for (int i = 0; i < 100; i++, Thread.Sleep(50))
            lock (form.Chromium.ScriptLog)
            {
                var line = form.Chromium.ScriptLog.FirstOrDefault(s => s.Contains("contentWindow.CefAscxDefine$" + prefix));
                if (line != null) return line;
            }
        throw new TimeoutException(prefix);
    }

    void CopyData(string json)
    {
        var cds = new frmMain.COPYDATASTRUCT { lpData = TorvoNo.EnString(HttpUtility.UrlEncode(json), "LrSecretKey") };
        IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
        Marshal.StructureToPtr(cds, p, false);
        var args = new object[] { Message.Create(IntPtr.Zero, 0x4a, IntPtr.Zero, p) };
        typeof(frmMain).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, args);
        Marshal.FreeHGlobal(p);
    }

    [Fact]
    public void IsAdminFlagReachesPage()
    {
        AsApplication.IsAdmin = true;
        Assert.Equal(true, form.PageCall("CefAsyncHome.CefAscxDefine$BLEATBLEAT_CATTLE()"));
    }

    [Fact]
    public void WindowFunctions()
    {
        Assert.Equal(1, form.PageCall("ToggleMaximize()"));
        Assert.Equal(0, form.PageCall("ToggleMaximize()"));
        form.PageCall("Minimize()");
        Assert.Equal(FormWindowState.Minimized, form.WindowState);
    }

    [Fact]
    public void DeptListReplyFillsOperatorCache()
    {
        Cache("old");
        CopyData("{\"CallAction\":\"x\",\"data\":{\"FromAppId\":\"TO_SERVICECENTER_GETDEPTLIST\",\"FromSender\":\"{\\\"result\\\":true,\\\"json\\\":\\\"[\\\\\\\"b\\\\\\\",\\\\\\\"\\\\\\\",\\\\\\\"a\\\\\\\"]\\\"}\"}}");
        Assert.Equal(new[] { "b", "a" }, AsApplication.CacheOperatorList.GetList().Select(o => o.Oname));
    }

    [Fact]
    public void DeptListFailureKeepsCache()
    {
        Cache("old");
        CopyData("{\"data\":{\"FromAppId\":\"TO_SERVICECENTER_GETDEPTLIST\",\"FromSender\":\"{\\\"result\\\":false}\"}}");
        Assert.Equal("old", AsApplication.CacheOperatorList.GetList().Single().Oname);
    }

    [Fact]
    public void ActivateUpdatesCachedOperatorsOnly()
    {
        Cache("b"); Cache("a");
        reply = "{\"Success\":true,\"Data\":[{\"Name\":\"a\",\"ID\":\"7\",\"OpenId\":\"o7\",\"Subscribe\":1},{\"Name\":\"zz\",\"ID\":\"8\"}]}";
        form.PageCall("CefAsyncHome.CefAscxDefine$RtuFKCNu4()");
        string line = Callback("YyCQQ7SyG");
        Assert.StartsWith("/Operator/OperatorList", lastBody);
        Assert.Contains("{\"Success\":true,\"Message\":\"\"}", line);
        var ops = JArray.Parse(line.Substring(line.LastIndexOf("('") + 2).TrimEnd(';', ')', '\'').Replace("\\\"", "\""));
        Assert.Equal(new[] { "a", "b" }, ops.Select(o => (string)o["oname"]));
        Assert.Equal("o7", (string)ops[0]["openId"]);
        Assert.True((bool)ops[1]["IsUnbind"]);
    }

    [Fact]
    public void ServerUnreachableStillCallsBack()
    {
        ServiceCenterServer.Host = "http://localhost:1/";
        form.PageCall("CefAsyncHome.CefAscxDefine$RtuFKCNu4()");
        Assert.Contains("\"Success\":false", Callback("YyCQQ7SyG"));
    }

    [Fact]
    public void OperatorListGivesBoundOnesSorted()
    {
        Cache("c", "3", "o3"); Cache("free"); Cache("a", "1", "o1");
        var list = JArray.Parse((string)form.PageCall("CefAsyncHome.CefAscxDefine$getOperatorList()"));
        Assert.Equal(new[] { "a", "c" }, list.Select(o => (string)o["oname"]));
    }

    [Fact]
    public void UnbindClearsBinding()
    {
        Cache("a", "1", "o1");
        reply = "{\"Success\":true}";
        form.PageCall("CefAsyncHome.CefAscxDefine$bindOnameHoney(\"1\")");
        Assert.Contains("{\"Success\":true,", Callback("QbIhKdIkntfaK4jac"));
        Assert.EndsWith("{\"id\":\"1\"}", lastBody);
        var a = AsApplication.CacheOperatorList.GetList().Single();
        Assert.Equal("a", a.Oname);
        Assert.Equal("", a.OpenId);
    }

    [Fact]
    public void UnbindWithoutIdDoesNothing()
    {
        form.PageCall("CefAsyncHome.CefAscxDefine$bindOnameHoney(\"\")");
        Thread.Sleep(300);
        Assert.Null(lastBody);
        Assert.DoesNotContain(form.Chromium.ScriptLog, s => s.Contains("contentWindow"));
    }

    [Fact]
    public void QrcodeStateIsCached()
    {
        reply = "{\"Success\":true,\"Data\":{\"ID\":\"q1\",\"State\":2}}";
        form.PageCall("CefAsyncHome.CefAscxDefine$getQrcodeState(\"q1\")");
        Assert.Contains("q1", Callback("rzqyBPJb"));
        var s = AsApplication.CacheQrcodeStateList.GetList().Single();
        Assert.Equal(2, s.State);
    }

    [Fact]
    public void PermissionListMapsNamesToCachedOperators()
    {
        Cache("a", "1", "o1");
        reply = "{\"Success\":true,\"Data\":{\"CefAscxDefine$P45FJmRPQMVsYL\":\"a,x\"}}";
        form.PageCall("CefAsyncHome.CefAscxDefine$unbind(\"n1\")");
        string line = Callback("a0S37lBjkIxHn");
        Assert.EndsWith("{\"OName\":\"n1\"}", lastBody);
        Assert.Contains("Operators12", line);
        Assert.Contains("oname", line);
        Assert.DoesNotContain("\\\"x\\\"", line);
    }

    [Fact]
    public void ChangePermissionReportsServerMessage()
    {
        reply = "{\"Success\":false,\"Message\":\"denied\"}";
        form.PageCall("CefAsyncHome.CefAscxDefine$changePermi(\"n1\",\"a,b\",\"1\")");
        Assert.Contains("{\"Success\":false,\"Message\":\"denied\"}", Callback("v7gocn4NI"));
        Assert.Contains("\"Operators\":\"a,b\"", lastBody);
    }

    [Fact]
    public void SendOnameParaSendsToMainClient()
    {
        string dir = Path.Combine(Path.GetTempPath(), "021t" + Guid.NewGuid().ToString("N"));
        ErrorLog.FilePath = dir;
        AsApplication.SendAppid = "no-window";
        form.PageCall("CefAsyncHome.CefAscxDefine$getUerAgreeType(\"a\")");
        form.PageCall("CefAsyncHome.CefAscxDefine$getUerAgreeType(\"a\",\"o1\")");
        string log = File.ReadAllText(Directory.GetFiles(dir).Single());
        ErrorLog.FilePath = null;
        Directory.Delete(dir, true);
        Assert.Single(log.Split('\n').Where(l => l.Contains("SendToLRAppPara CefAscxDefine$tv91bqx21S error")));
    }
}
