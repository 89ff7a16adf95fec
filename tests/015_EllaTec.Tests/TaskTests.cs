using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using EllaTec.Codes.Common;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Model.Mod;
using EllaTec.Codes.Pool;
using Xunit;

public class TaskTests
{
    public TaskTests() => ErrorLog.LogFile = Path.Combine(Path.GetTempPath(), "015_EllaTec.Tests.log");

    /// <summary>Connects the agent socket to a local chat-server stand-in; the task gives its first line.</summary>
    static Task<string> ChatServer()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        AsApplication.Init();
        AsApplication.AgentSock = new AgentSock("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        Assert.True(AsApplication.AgentSock.Connect());
        return Task.Run(() => { using (var c = listener.AcceptTcpClient()) { listener.Stop(); return new StreamReader(c.GetStream()).ReadLine(); } });
    }

    static bool Logged(EllaTec.frmMain form, string text) { lock (form.Chromium.ScriptLog) return form.Chromium.ScriptLog.Exists(s => s.Contains(text)); }

    static ModSwtPoolSyncItem Site()
    {
        var site = new ModSwtPoolSyncItem { SiteId = "s1", UserID = "op1" };
        AsApplication.SwtTaskList.Add(site);
        return site;
    }

    [Fact]
    public void InitTask_WaitingVisitorGetsTheKeywordAutoReply()
    {
        var line = ChatServer();
        var site = Site();
        site.SwtSettingInfo.Values[EnumSwtSettingParaKey.AutoAnswer3] = "Hi|||Looking for $strword$?";
        site.SwtSettingInfo.Values[EnumSwtSettingParaKey.AutoAnswer3_Time] = "30";
        AsApplication.SystemSettingInfo.SystemParaSetting_GuestsWaitTimeoutAutoReply = "{\"WeiBo\":true}";
        var chat = new ModChatItem { SessionID = "c1", SiteId = "s1", Operator = "op1", AppType = EnumAppType.WeiBo, Status = EnumChatState.Chating };
        chat.SwtVisitorInfo.SearchKey = "tents";
        chat.MsgList.Add(new ModChatMsgItem { MsgID = "m1", MsgSource = EnumMsgSource.Visitor, ClientSideTime = DateTime.Now.AddMinutes(-1) });
        AsApplication.ChatList.Add(chat);
        CommonTask.InitTask(null);
        try
        {
            Assert.True(line.Wait(15000));
            Assert.Contains("Looking for tents?", line.Result);
            Assert.Contains("\\\"sessionid\\\":\\\"c1\\\"", line.Result);
        }
        finally { CommonTask.IsStart = false; }
    }

    [Fact]
    public void SendMsgToSwtTask_SendsToTheChatAndForwardsToThePlatform()
    {
        var line = ChatServer();
        var site = Site();
        string posted = null;
        SystemPara.SWT_TG_SERVER_HOST = EllaTecTests.Serve("{}", b => posted = b);
        var chat = new ModChatItem { SessionID = "c2", SiteId = "s1", AppType = EnumAppType.LKB };
        chat.RobotHuaShuInfo.PhoneNumber = "138";
        CommonTask.SendMsgToSwtTask(new ModMsgChatItem { chatItem = chat, swtItem = site, msg = "call key_433610" });
        Assert.Contains("call 138", line.Result);
        Assert.Contains("\"key_16292\":\"call 138\"", posted);
        Assert.Equal(DateTime.MaxValue, chat.ChatTransferTime);
        Assert.False(chat.RobotHuaShuInfo.IsInputingSendMsg);
    }

    [Fact]
    public void CommonTick_IdleAgentIsSetToLeaveAndTheServiceCentreNotified()
    {
        var line = ChatServer();
        var site = Site();
        site.SwtKey = "s1";
        site.M_IsLoginInitChat = true;
        site.State = (int)EnumOperatorState.Free;
        site.ServiceCenterNoticeInfoList.Add(new ModServiceCenterNoticeInfoItem { ID = "OperatorLeave", ReceiveOperator = "boss", SendWhere = "{\"lx\":\"1\"}" });
        AsApplication.SystemSettingInfo.SystemParaSetting_CheckLeave = true;
        AsApplication.SystemSettingInfo.SystemParaSetting_LeaveTime = 0;
        string posted = null;
        var proxy = WebRequest.DefaultWebProxy;
        WebRequest.DefaultWebProxy = new WebProxy(EllaTecTests.Serve("{\"code\":0}", b => posted = b));
        var form = new EllaTec.frmMain();
        CommonTask.InitTask(form);
        try
        {
            Assert.True(line.Wait(15000));
            Assert.Contains("SetOperatorState", line.Result);
            for (int i = 0; i < 100 && !Logged(form, "\"elementData\""); i++) System.Threading.Thread.Sleep(100);
            Assert.Contains("\"notiTempleteKey\":\"OperatorLeave\"", posted);
            Assert.Contains("已超过0分钟无操作", posted);
            Assert.Equal((int)EnumOperatorState.LeaveMsg, site.State);
            Assert.True(site.IsAutoLevelState);
        }
        finally { CommonTask.IsStart = false; WebRequest.DefaultWebProxy = proxy; }
    }
}
