using System.Linq;
using SolteTro.LR;
using Xunit;

// The LR root's jobs (lr1): a reply to a Weibo fan is cut into the texts and images Weibo sends separately; a
// ByteDance lead's awake notice fills the visitor's model.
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
}
