using EllaTec;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Model.Mod;
using EllaTec.Codes.Pool;
using Xunit;

public class TalkTreeTests
{
    [Fact]
    public void ChatTree_IsRegisteredOnLoad_AndAnswersThePage()
    {
        AsApplication.Init();
        var form = new frmMain();
        form.Show();
        AsApplication.SwtTaskList.Add(new ModSwtPoolSyncItem { ID = "7", UserID = "agent7" });
        Assert.Equal("agent7", form.PageCall("CefAsyncTalkTree.GetLoginPersonName(\"7\")")?.ToString());
        Assert.Equal("12:10", form.PageCall("CefAsyncTalkTree.GetMov_Time(\"11:50\", 20)")?.ToString());
        Assert.Equal("-", form.PageCall("CefAsyncTalkTree.GetMov_Time(\"99:00\", 1)")?.ToString());
        form.Dispose();
    }

    [Fact]
    public void HomeCounts_ListOnlyTheWaitingChatsOfTheServerKindsTheSignInServes()
    {
        AsApplication.Init();
        var form = new frmMain();
        form.Show();
        var site = new ModSwtPoolSyncItem { SiteId = "s1", UserID = "op1" };
        site.SwtLoginResult.ServerKinds = ",1,";
        AsApplication.SwtTaskList.Add(site);
        AsApplication.SystemSettingInfo.SessionFilter_AppID = "a1";
        foreach (var kind in new[] { "1", "2" })
        {
            var chat = new ModChatItem { SessionID = "c" + kind, SiteId = "s1", AppID = "a1", ServerKind = kind, Status = EnumChatState.WaitResponse };
            chat.SwtVisitorInfo.VisitorID = "v" + kind;
            chat.SwtVisitorInfo.CName = "guest";
            AsApplication.ChatList.Add(chat);
        }
        form.PageCall("CefAsyncHome.AsyncMT(\"{\\\"result\\\":2}\")");
        string answer = null;
        for (int i = 0; i < 100 && answer == null; i++, System.Threading.Thread.Sleep(50))
            lock (form.Chromium.ScriptLog) answer = form.Chromium.ScriptLog.Find(l => l.Contains("state_chk_home="));
        Assert.Contains("\"SessionID\":\"c1\"", answer);
        Assert.DoesNotContain("\"c2\"", answer);
        Assert.Contains("\"issuess\":true", answer);
        form.Dispose();
    }
}
