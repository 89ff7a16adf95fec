using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Chromium.Remote;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;
using ObviNo;
using ObviNo.Codes;
using ObviNo.Codes.Common;
using ObviNo.Codes.Dal;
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

    // A local stand-in of the WeChat API server: answers each request with answer(url), and
    // notes "url body" in seen.
    static string Serve(string reply, List<string> seen = null) => Serve(url => reply, seen);

    static string Serve(Func<string, string> answer, List<string> seen)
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
                string url = HttpUtility.UrlDecode(ctx.Request.RawUrl);
                lock (listener) seen?.Add(url + " " + new StreamReader(ctx.Request.InputStream).ReadToEnd());
                byte[] body = Encoding.UTF8.GetBytes(answer(url));
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return "http://127.0.0.1:" + port;
    }

    // Calls a page function whose name is a hidden string (not a plain identifier for PageCall).
    static object CallHidden(frmMain form, string obj, string name, params object[] args)
    {
        var members = typeof(JSObject).GetField("Members", BindingFlags.Instance | BindingFlags.NonPublic);
        object o = ((Dictionary<string, object>)members.GetValue(form.GlobalObject))[obj];
        object f = ((Dictionary<string, object>)members.GetValue(o))[name];
        var values = args.Select(a => new CfrV8Value(a)).ToArray();
        return f.GetType().GetMethod("Invoke", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { form.Chromium, values, null });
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

    [Fact]
    public void HighMass_crhighmassmsg_posts_to_the_server_and_hands_its_reply_to_the_main_iframe()
    {
        var form = NewForm();
        var seen = new List<string>();
        AsApplication.WechatServerUrl = Serve("{\"code\":0,\"errmsg\":\"SUCCESS\",\"data\":{\"msgid\":\"h1\"}}", seen);
        form.PageCall("HighMassBLL.crhighmassmsg(\"{\\\"title\\\":\\\"t\\\"}\")");
        Assert.Contains("h1", WaitScript(form, "main-iframe> AsyncCrHighMassMsgCallBack("));
        Assert.Contains("action=CrHighMassMsg", seen.Single());
    }

    [Fact]
    public void AutoReply_addAutoMessage_with_an_uploaded_image_id_sends_it_without_a_new_upload()
    {
        var form = NewForm();
        var seen = new List<string>();
        AsApplication.WechatServerUrl = Serve("{\"code\":0,\"data\":{\"id\":\"a3\"}}", seen);
        form.PageCall("QuickReplyMsgBLL.addAutoMessage(\"{\\\"replytype\\\":101,\\\"replymsg\\\":\\\"12\\\"}\")");
        Assert.Contains("a3", WaitScript(form, "mainFrame> document.getElementById('cgi_logs').value+="));
        Assert.Contains("action=新增消息", seen.Single());
        Assert.Contains("\"replymsg\":\"12\"", seen.Single());
    }

    [Fact]
    public void AutoReply_keyword_reload_appends_the_server_reply_to_cgi_logs()
    {
        var form = NewForm();
        var seen = new List<string>();
        AsApplication.WechatServerUrl = Serve("{\"code\":0,\"data\":[{\"keyword\":\"k1\"}]}", seen);
        form.PageCall("QuickReplyMsgBLL.keyword_reload(\"{}\")");
        Assert.Contains("k1", WaitScript(form, "mainFrame> document.getElementById('cgi_logs').value+="));
        Assert.Contains("action=获取关键词列表", seen.Single());
    }

    [Fact]
    public void AutoReply_material_reload_appends_the_material_list_to_cgi_logs()
    {
        var form = NewForm();
        var seen = new List<string>();
        AsApplication.WechatServerUrl = Serve("{\"code\":0,\"data\":[{\"media_id\":\"m5\"}]}", seen);
        form.PageCall("QuickReplyMsgBLL.material_reload(\"{\\\"getmaterialtype\\\":1}\")");
        Assert.Contains("m5", WaitScript(form, "mainFrame> document.getElementById('cgi_logs').value+="));
        Assert.Contains("action=获取素材列表", seen.Single());
    }

    [Fact]
    public void WXBind_getbindwxlist_caches_the_bound_accounts_for_the_bridges()
    {
        var form = NewForm();
        AsApplication.WechatServerUrl = Serve("{\"code\":0,\"data\":[{\"appid\":\"wx9\",\"nickname\":\"Shop\"}]}");
        form.PageCall("WXBindInfoBLL.getbindwxlist()");
        Assert.Contains("wx9", WaitScript(form, "main-iframe> AsyncGetWehchatData("));
        Assert.Equal("Shop", AsApplication.WeChatList.GetWeChatName("wx9"));
        Assert.Contains("\"Shop\"", (string)form.PageCall("ChatScriptBridge.GetWeChatList()"));
    }

    [Fact]
    public void WeChatBridge_GetIcon_posts_the_server_reply_to_the_core_frame()
    {
        var form = NewForm();
        AsApplication.WechatServerUrl = Serve("{\"code\":0,\"data\":{\"icon\":\"i1\"}}");
        form.PageCall("WeChatJsBridge.GetIcon()");
        Assert.Contains("i1", WaitScript(form, "__core_manager__including__> PostNotify('"));
    }

    [Fact]
    public void JsBridgeObject_converts_a_GPS_point_to_Baidu_coordinates()
    {
        var form = NewForm();
        var jo = JObject.Parse((string)CallHidden(form, "JsBridgeObject", "[str:364]", 39.915, 116.404));
        Assert.Equal(39.922700, (double)jo["[str:6140]"], 5);
        Assert.Equal(116.416627, (double)jo["[str:6146]"], 5);
    }

    [Fact]
    public void ChatScriptBridge_GetAllTicks_gives_the_operators_sorted()
    {
        var form = NewForm();
        PublicData.Operators = "[\"zoe\",\"amy\"]";
        Assert.Equal(new[] { "amy", "zoe" }, JArray.Parse((string)form.PageCall("ChatScriptBridge.GetAllTicks()")).Select(t => (string)t));
    }

    [Fact]
    public void Start_database_setup_creates_the_chat_db_where_the_readers_look_and_adds_Ticks()
    {
        PublicData.SiteID = "T" + Guid.NewGuid().ToString("N");
        typeof(frmMain).Assembly.GetType("ObviNo.Program").GetMethod("ExecOtherFunction").Invoke(null, null);
        try
        {
            Assert.True(DaoMaxTicks.GetColumns().Columns.Contains("Ticks"));
            DaoMaxTicks.Add("wx1", "c1", 5, 6, 70);
            DaoMaxTicks.Add("wx1", "c2", 1, 2, 30);
            long chatTicks = 0, msgTicks = 0;
            DaoMaxTicks.GetMaxChatTick("wx1", "c1", ref chatTicks, ref msgTicks);
            Assert.Equal(new long[] { 70, 5, 6 }, new[] { DaoMaxTicks.GetMaxTick("wx1"), chatTicks, msgTicks });
        }
        finally
        {
            Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(PublicClass.GetTordeLioDataPath(PublicData.SiteID, "x").Replace('\\', '/'))), true);
        }
    }
}
