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

    /// <summary>Connects the agent socket to a local chat-server stand-in; the task gives its first line (containing text).</summary>
    static Task<string> ChatServer(string text = "")
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        AsApplication.Init();
        AsApplication.AgentSock = new AgentSock("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        Assert.True(AsApplication.AgentSock.Connect());
        return Task.Factory.StartNew(() => { using (var c = listener.AcceptTcpClient()) { listener.Stop(); var r = new StreamReader(c.GetStream()); string l; while (!(l = r.ReadLine()).Contains(text)) { } return l; } }, TaskCreationOptions.LongRunning);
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

    /// <summary>A robot-hosted site's chat whose visitor has waited a minute for an answer; InitTask starts the loops.</summary>
    static ModChatItem UnansweredRobotChat(string sessionId)
    {
        var site = Site();
        site.SwtFunctionAuthList.Add(EnumSwtFunctionAuth.Robot);
        site.RobotSettingInfo[EnumRobotSettingKey.RobotGlobalTrusteeship] = "1";
        site.RobotSettingInfo[EnumRobotSettingKey.ToTrusteeshipKeFuNoAnswer] = "5";
        site.RobotSettingInfo[EnumRobotSettingKey.NoAnswerRecv] = "An agent will answer soon";
        var chat = new ModChatItem { SessionID = sessionId, SiteId = "s1", AppID = "s1", Operator = "op1", Status = EnumChatState.Chating };
        chat.RobotHuaShuInfo.IsXiaoneng_MobileChange = true;
        chat.MsgList.Add(new ModChatMsgItem { MsgID = "m3", MsgContent = "<b>When?</b>", MsgSource = EnumMsgSource.Visitor, MsgTime = DateTime.Now.AddMinutes(-1) });
        AsApplication.ChatList.Add(chat);
        CommonTask.InitTask(null);
        return chat;
    }

    [Fact]
    public void TuoguanRobot_UnansweredVisitorIsHandedToTheRobotAndGetsItsAnswer()
    {
        var line = ChatServer("We open at 9");
        string asked = null;
        SystemPara.SWT_TG_SERVER_HOST = EllaTecTests.Serve("{\"answers\":[{\"answer\":\"We open at 9\"}]}", b => asked = b);
        var chat = UnansweredRobotChat("c3");
        try
        {
            Assert.True(line.Wait(15000));
            Assert.Contains("\\\"sessionid\\\":\\\"c3\\\"", line.Result);
            Assert.Contains("\"text\":\"When?\"", asked);
            Assert.True(chat.IsTuoGuanRobot);
        }
        finally { CommonTask.IsStart = false; }
    }

    [Fact]
    public void TuoguanRobot_WithoutTheRobotServiceTheNoAnswerReplyIsSent()
    {
        var line = ChatServer("SendMsg");
        SystemPara.SWT_TG_SERVER_HOST = "http://localhost:1";
        UnansweredRobotChat("c4");
        try
        {
            Assert.True(line.Wait(15000));
            Assert.Contains("An agent will answer soon", line.Result);
        }
        finally { CommonTask.IsStart = false; }
    }
}
