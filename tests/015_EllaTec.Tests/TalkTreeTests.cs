using EllaTec;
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
}
