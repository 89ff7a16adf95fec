using System.Linq;
using System.Windows.Forms;
using SolteTro.LR;
using Xunit;

// The LR root's jobs (lr1): a reply to a Weibo fan is cut into the texts and images Weibo sends separately; a
// ByteDance lead's awake notice fills the visitor's model; the About window opens as MainFrm opens it;
// the site-settings calls answer an error without the server; the timed post reports a failed request instead of throwing; the live-visitor cache starts empty and refuses a visitor without sid; the chat editor holds and sends the reply.
public class lr1Tests
{
    [Fact]
    public void WeiboReplyIsCutIntoTextsAndImages()
    {
        var parts = WeiboManage.GetSendToVisitorMsgListByContent("<p>Hi &amp; welcome</p><img src='http://x/a.png'/>bye<br/>");
        Assert.Equal(new[] { "text:Hi & welcome", "image:http://x/a.png", "text:bye" }, parts.Select(p => p.MsgType + ":" + p.MsgContent));
        Assert.Empty(WeiboManage.GetSendToVisitorMsgListByContent("<p> </p>"));
    }

    [Fact]
    public void ByteDanceAwakeNoticeFillsTheModel()
    {
        var info = new ModByteDanceTGInfo();
        Assert.True(info.ParseDataToModelFromAwakeParam("{\"AwakeFlag\":1,\"ReVisitIntervalTime\":30,\"SWTCID\":\"c1\"}"));
        Assert.Equal(30, info.ReVisitIntervalTime);
        Assert.Equal("c1", info.SWTCID);
        Assert.False(new ModByteDanceTGInfo().ParseDataToModelFromAwakeParam("{\"AwakeFlag\":0}"));
        Assert.False(new ModByteDanceTGInfo().ParseDataToModelFromAwakeParam("not json"));
    }

    [Fact]
    public void AboutWindowOpens()
    {
        using (var about = new AboutFrm())
        {
            about.Show();
            Application.DoEvents();
            Assert.True(about.Visible);
            Assert.Equal(2, about.Controls.Count);
        }
    }

    // Without the site server the settings calls answer an error the callers read (AppHelper counts no domains).
    [Fact]
    public void SettingsCallsAnswerAnErrorWithoutTheServer()
    {
        var settings = new SettingsManage();
        Assert.Equal(-1, (int)settings.GetSettings(new System.Collections.Generic.List<string> { "CustomerRecvDomainCount" })["ErrorCode"]);
        Assert.False(settings.UpdateBindNames(new System.Collections.Generic.List<string> { "a" }));
        Assert.Equal("", SettingsManage.GetHistoryURL());
    }

    // The chat editor (MainFrm's reply box) keeps the reply, gives its text, hands it on at Send and clears.
    [Fact]
    public void ChatEditorHoldsTheReplyAndSendsIt()
    {
        using (var form = new Form())
        {
            var editor = new HtmlEdit2();
            form.Controls.Add(editor);
            form.Show();
            Application.DoEvents();
            int sent = 0;
            editor.OnSend += (s, e) => sent++;
            editor.Html = "<p>Hi <b>there</b></p>";
            Assert.Equal("Hi there", editor.outerText);
            editor.Send();
            Assert.Equal(1, sent);
            editor.ResetHtml();
            Assert.Equal("", editor.Html);
        }
    }

    [Fact]
    public void TimedPostAnswersFailureWithoutThrowing()
    {
        bool ok = true; string status = "x", error = "";
        string answer = HttpUtil.SendHttpPost("http://127.0.0.1:1/notice", "{}", 2, "", false, true, ref ok, ref status, ref error);
        Assert.Equal("", answer);
        Assert.False(ok);
        Assert.NotEqual("", error);
    }

    [Fact]
    public void VisitorCacheStartsEmptyAndRefusesAVisitorWithoutSid()
    {
        // The full add/find/update/delete round trip waits for Chattb's sessionid column to come first
        // (lr1-needs item 14): AddData puts the sid into the first column.
        Assert.True(VisitorInfoCacheManage.Init());
        Assert.False(VisitorInfoCacheManage.HasChangesData());
        Assert.Null(VisitorInfoCacheManage.GetDataBySID("lr1-unknown-sid"));
        System.Data.DataRow row = new System.Data.DataTable().NewRow();
        Assert.False(VisitorInfoCacheManage.AddData("", ref row));
        Assert.Null(row);
    }
}
