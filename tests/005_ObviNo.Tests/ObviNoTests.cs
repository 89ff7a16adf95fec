using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ObviNo;
using ObviNo.Codes;
using ObviNo.Codes.Common;
using Xunit;

public class ObviNoTests
{
    // Main fills PublicData from the launch arguments, then creates frmMain.
    static frmMain NewForm()
    {
        PublicData.SiteID = "LR005SITE";
        PublicData.UserID = "u1";
        PublicData.SendAppid = "0";
        PublicData.IsAdmin = true;
        PublicData.JoAuthInfo = new JObject();
        PublicData.isSitePastDue = false;
        return new frmMain();
    }

    static string WaitScript(frmMain form, string part)
    {
        for (int i = 0; i < 200; i++)
        {
            string line = form.Chromium.ScriptLog.ToArray().FirstOrDefault(l => l.Contains(part));
            if (line != null) return line;
            Thread.Sleep(50);
        }
        return null;
    }

    // A local stand-in of the WeChat API server that answers every request with reply.
    static string Serve(string reply)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                var ctx = listener.GetContext();
                byte[] body = Encoding.UTF8.GetBytes(reply);
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return "http://127.0.0.1:" + port;
    }

    [Fact]
    public void Host_GetDateTimeString_gives_date_and_time_to_the_second()
    {
        var form = NewForm();
        var text = (string)form.PageCall("JsFrmMainObject.GetDateTimeString()");
        Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$", text);
    }

    [Fact]
    public void GetAuthMaxTime_without_an_expiry_date_reports_the_site_past_due()
    {
        var form = NewForm();
        form.PageCall("GetAuthMaxTime()");
        Assert.True(PublicData.isSitePastDue);
        Assert.Contains("商务通站点已过期", WaitScript(form, "GetAuthMaxRender("));
    }

    [Fact]
    public void Menu_getMenu_hands_the_server_reply_to_the_callback_frame()
    {
        var form = NewForm();
        AsApplication.WechatServerUrl = Serve("{\"code\":0,\"errmsg\":\"SUCCESS\",\"data\":{\"button\":[\"m1\"]}}");
        form.PageCall("MenuBLL.getMenu(\"{}\")");
        var line = WaitScript(form, "calllbackFrame> getMenu(");
        Assert.StartsWith("calllbackFrame>", line);
        Assert.Contains("m1", line);
    }

    [Fact]
    public void Menu_getMenu_with_a_non_json_argument_answers_with_the_error()
    {
        var form = NewForm();
        form.PageCall("MenuBLL.getMenu(\"not json\")");
        var line = WaitScript(form, "calllbackFrame> getMenu(");
        Assert.Contains("\"code\": -1", line);
        Assert.DoesNotContain("SUCCESS", line);
    }

    [Fact]
    public void Templates_gettemplata_hands_the_template_list_to_the_main_iframe()
    {
        var form = NewForm();
        AsApplication.WechatServerUrl = Serve("{\"code\":0,\"errmsg\":\"SUCCESS\",\"data\":[{\"template_id\":\"t1\"}]}");
        form.PageCall("TemplataBLL.gettemplata(\"{}\")");
        var line = WaitScript(form, "main-iframe> AsyncGetTemplataCallBack(");
        Assert.StartsWith("main-iframe>", line);
        Assert.Contains("t1", line);
    }

    [Fact]
    public void WebBridge_getJSON_reports_a_past_due_site()
    {
        var form = NewForm();
        PublicData.isSitePastDue = true;
        var jo = JObject.Parse((string)form.PageCall("JsBridge.getJSON()"));
        Assert.Equal(1, (int)jo["isSitePastDue"]);
    }

    [Fact]
    public void Host_message_getoperators_callback_stores_the_operators()
    {
        var form = NewForm();
        var msg = new JObject { ["msgtype"] = "EllaTec", ["msgtext"] = new JObject { ["action"] = "getoperators_callback", ["text"] = "{\"operators\":\"op1,op2\"}" }.ToString() };
        var cds = new frmMain.COPYDATASTRUCT { lpData = TorvoNo.EnString(HttpUtility.UrlEncode(msg.ToString()), "YOUR_DESTRING_KEY", 0) };
        IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
        Marshal.StructureToPtr(cds, p, false);
        var m = Message.Create(form.Handle, ImportFromDLL.WM_COPYDATA, IntPtr.Zero, p);
        typeof(frmMain).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { m });
        Marshal.FreeHGlobal(p);
        Assert.Equal("op1,op2", PublicData.Operators);
    }
}
