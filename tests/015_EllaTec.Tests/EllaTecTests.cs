using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EllaTec;
using EllaTec.Codes.Common;
using EllaTec.Codes.Dal;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Model.Mod;
using Chromium.Event;
using Net.HtmlUI;
using EllaTec.Codes.Pool;
using Xunit;

public class EllaTecTests
{
    public EllaTecTests() => ErrorLog.LogFile = Path.Combine(Path.GetTempPath(), "015_EllaTec.Tests.log");

    /// <summary>Answers one request on a free localhost port with the given body; returns the base URL.</summary>
    internal static string Serve(string answer, Action<string> received = null)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://+:" + port + "/");
        listener.Start();
        new Thread(() =>
        {
            var ctx = listener.GetContext();
            received?.Invoke(new StreamReader(ctx.Request.InputStream).ReadToEnd());
            var bytes = Encoding.UTF8.GetBytes(answer);
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
            listener.Stop();
        }) { IsBackground = true }.Start();
        return "http://localhost:" + port;
    }

    [Fact]
    public void SignIn_IsRefusedByTheServiceStandIn_AndNeedsBothFields()
    {
        AsApplication.Init();
        var login = new frmLogin("", "");
        login.DoLogin();
        Assert.Equal("Account and password are required", login.Message);
        login = new frmLogin("alice", "secret");
        login.DoLogin();
        Assert.Equal(DaoLoginServer.RefusedMessage, login.Message);
        Assert.Equal("", AsApplication.UserInfo.AccountUserID);
    }

    [Fact]
    public void TrayModeItem_SwitchesModeAndDisablesOnlyThatItem()
    {
        AsApplication.Init();
        var form = new frmMain();
        ToolStripMenuItem Item(string name) => (ToolStripMenuItem)typeof(frmMain).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        form.SetTrayMenuCurrentState(1);
        Assert.False(Item("systemSettingMen").Enabled);
        Item("visableInterchatMen").PerformClick();
        Assert.Equal(2, AsApplication.UserInfo.LoginStatus);
        Assert.False(Item("visableInterchatMen").Enabled);
        Assert.True(Item("systemSettingMen").Enabled && Item("RefreshMenu").Enabled);
        Assert.Contains(form.Chromium.ScriptLog, s => s.EndsWith("[str:17580]2[str:3346]"));
    }

    [Fact]
    public void WxBizSendMessage_PostsToTheServiceAndReadsItsResult()
    {
        string body = null;
        SystemPara.SWT_WXBIZ_SERVER_HOST = Serve("{\"Result\":0,\"IsError\":\"false\"}", b => body = b);
        Assert.True(DaoWxbizServer.SendMessage("s1", "op", "sn", "open1", "hello", 0, "app1", out string err));
        Assert.Equal("false", err);
        Assert.Contains("\"OpenId\":\"open1\"", body);

        SystemPara.SWT_WXBIZ_SERVER_HOST = Serve("{\"Result\":3}");
        Assert.False(DaoWxbizServer.SendMessage("s1", "op", "sn", "open1", "hello", 0, "app1", out err));
        Assert.Equal("IsError", err);
    }

    [Fact]
    public void VerifyNeedUpdate_TrueOnlyForANewerServerVersion()
    {
        SystemPara.UPDATE_SERVER_HOST = Serve("99.0.0.0");
        Assert.True(VersionUpdateUtil.VerifyNeedUpdate());
        SystemPara.UPDATE_SERVER_HOST = Serve(typeof(VersionUpdateUtil).Assembly.GetName().Version.ToString());
        Assert.False(VersionUpdateUtil.VerifyNeedUpdate());
    }

    static void MenuCommand(frmMain form, EnumContextMenuType type)
    {
        var handler = (Delegate)typeof(ContextMenuHandler).GetField("OnContextMenuCommand", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form.ContextMenuHandler);
        handler.DynamicInvoke(form, new CfxOnContextMenuCommandEventArgs { CommandId = (int)type });
    }

    [Fact]
    public void ChatMenu_DirectChatWaitsForTheInviteInterval()
    {
        AsApplication.Init();
        var chat = new ModChatItem { VisitorNo = "v1", SwtGroupCode = "g", LastInviteTime = DateTime.Now };
        AsApplication.ChatList.Add(chat);
        var task = new ModSwtPoolSyncItem { SwtGroupCode = "g", SwtServiceCode = "s" };
        task.SwtLoginResult.InviteInterval = 60;
        AsApplication.SwtTaskList.Add(task);
        AsApplication.Menu_SystemDataInfo = "{\"visitorNo\":\"v1\",\"swtServiceCode\":\"s\"}";
        var form = new frmMain();
        MenuCommand(form, EnumContextMenuType.DirectChat);
        Assert.Contains("TipMessage", form.Chromium.ScriptLog[form.Chromium.ScriptLog.Count - 1]);
        chat.LastInviteTime = DateTime.Now.AddMinutes(-2);
        MenuCommand(form, EnumContextMenuType.DirectChat);
        Assert.EndsWith("javascript:Request_DirectChat('v1','s');", form.Chromium.ScriptLog[form.Chromium.ScriptLog.Count - 1]);
    }

    [Fact]
    public void ServiceCenterNotice_NeedsIdOperatorAndSendWay()
    {
        var task = new ModSwtPoolSyncItem();
        task.ServiceCenterNoticeInfoList.Add(new ModServiceCenterNoticeInfoItem { ID = DaoServiceCenter.ChatTimeOut, ReceiveOperator = "op", SendWhere = "{\"lx\":\"1\"}" });
        task.ServiceCenterNoticeInfoList.Add(new ModServiceCenterNoticeInfoItem { ID = DaoServiceCenter.LeaveMsg, ReceiveOperator = "op", SendWhere = "{}" });
        Assert.NotNull(DaoServiceCenter.GetModServiceCenterNotice(task, DaoServiceCenter.ChatTimeOut));
        Assert.Null(DaoServiceCenter.GetModServiceCenterNotice(task, DaoServiceCenter.LeaveMsg));
        Assert.Null(DaoServiceCenter.GetModServiceCenterNotice(task, DaoServiceCenter.ShieldChat));
    }
}
