using System;
using System.Reflection;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using Xunit;

// core: the shared state (PublicData), the site rights (Access.BrowserStartupHelper) and CheckData's checks.
public class coreTests
{
    // Signing out sets the instance to null (MainFrm.16); the next sign-in reads a fresh session with its datasets.
    [Fact]
    public void SignOutLeavesAFreshSessionForTheNextSignIn()
    {
        PublicData.Instance.currentsessionid = "s1";
        PublicData.Instance = null;
        Assert.Null(PublicData.Current.currentsessionid);
        Assert.NotNull(PublicData.Default.ods.Chattb);
        Assert.Same(PublicData.Instance, PublicData.thisMainFrm);
    }

    [Fact]
    public void OperatorRightsAreTheMaskedBitsOfTheSignedInOperator()
    {
        PublicData.Instance.quanxianint = (long)(SetOperatorFrm.operatorkind.k3 | SetOperatorFrm.operatorkind.k5);
        Assert.NotEqual(0L, PublicData.CheckPurview(SetOperatorFrm.operatorkind.k5));
        Assert.Equal(0L, PublicData.CheckRight(SetOperatorFrm.operatorkind.k4));
    }

    // An unset site mask (0) takes the default mask first; any bit of a flag is enough.
    [Fact]
    public void SiteRightsUseTheDefaultMaskWhenTheServerSentNone()
    {
        MethodInfo has = typeof(PublicData).Assembly.GetType("Access.BrowserStartupHelper").GetMethod("HasSiteFlag");
        Type flags = has.GetParameters()[0].ParameterType;
        PublicData.Instance.sitepv = 0;
        Assert.True((bool)has.Invoke(null, new[] { Enum.ToObject(flags, 1L) }));
        Assert.Equal(65467L, PublicData.Instance.sitepv);
        PublicData.Instance.sitepv = 4;
        Assert.False((bool)has.Invoke(null, new[] { Enum.ToObject(flags, 1L) }));
        Assert.True((bool)has.Invoke(null, new[] { Enum.ToObject(flags, 5L) }));
    }

    [Fact]
    public void ChatKindsAreLookedUpByIdAndByImageName()
    {
        var kinds = PublicData.Instance.DSChatKind.chatkindtb;
        kinds.Rows.Add(1005, "Baidu");
        Assert.Equal("chatkind1005", PublicData.Instance.ChatKindImageName("1005"));
        Assert.Equal("Baidu", PublicData.Instance.CheckChatKindText("chatkind1005"));
        Assert.Equal("", PublicData.Instance.ChatKindImageName("7"));
    }

    [Fact]
    public void ReferrersGiveTheirSearchEngineAndWords()
    {
        Assert.Equal("baidu", CheckData.GetSearchEngine("https://www.baidu.com/s?ie=utf-8&wd=%E4%BD%A0%E5%A5%BD"));
        Assert.Equal("你好", CheckData.GetSearchKey("https://www.baidu.com/s?ie=utf-8&wd=%E4%BD%A0%E5%A5%BD"));
        Assert.Equal("", CheckData.GetSearchKey("https://example.com/?wd=x"));
    }

    [Fact]
    public void ValuesFromTheServerAreCheckedBeforeUse()
    {
        Assert.Equal(DateTime.MinValue, CheckData.Check_DateTime("not a date"));
        Assert.Equal(16909060L, CheckData.IpToInt("1.2.3.4"));
        Assert.Equal(0L, CheckData.IpToInt("1.2.3.400"));
        Assert.True(CheckData.IsVisitorMsgContainsContactInfo("call 13800138000"));
        Assert.Equal("a<br>b", CheckData.ClearEndLIBR("a<br>b<br/></li> "));
    }

    // The chat window's HTML: a visitor's track lists its pages, and scripts hidden in onerror attributes are dropped.
    [Fact]
    public void TrackAndMessageHtmlAreBuiltFromTheVisitorsData()
    {
        string track = "2024-01-01 https://a.example/x.html|Home\nhttps://b.example/y.html|Prices";
        string html = CheckData.MakeTrackHtml(track, new DateTime(2024, 1, 1, 10, 5, 0), new DateTime(2024, 1, 1, 10, 0, 0), "stay");
        Assert.Contains("https://a.example/x.html", html);
        Assert.Contains("00:05:00", html);
        Assert.Equal("Prices", CheckData.GetLastTrackTitle(track));
        Assert.Equal("<img src=\"x.png\">", CheckData.ReplaceHtmlOnerror("<img src=\"x.png\" onerror=\"alert(1)\">"));
        Assert.Contains("&lt;b&gt;", CheckData.MakeChatHtml(1, DateTime.Now, "hi", "<b>", null));
    }

    [Fact]
    public void SettingsCacheKeysNameTheirNumbers()
    {
        var cache = new LRSettingsCache();
        cache.Add(10031, "30");
        Assert.Equal("30", cache.GetPara(LrSettings_Key.AutoTransfer_ChatNoReplyAutoTransferedTime));
        Assert.Null(cache.GetLRSettings(10032));
    }

    // The HTTP client posts its keys with the added headers and returns the reply; a server error is told in Error.
    [Fact]
    public void HttpClientPostsKeysAndHeadersAndTellsOfServerErrors()
    {
        string url = "http://localhost:" + new Random().Next(20000, 60000) + "/";
        var listener = new System.Net.HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        string posted = null, header = null;
        var server = new System.Threading.Thread(() =>
        {
            for (int i = 0; i < 2; i++)
            {
                var ctx = listener.GetContext();
                posted = new System.IO.StreamReader(ctx.Request.InputStream).ReadToEnd();
                header = ctx.Request.Headers["X-Site"];
                ctx.Response.StatusCode = i == 0 ? 200 : 500;
                byte[] body = System.Text.Encoding.UTF8.GetBytes(i == 0 ? "<r>ok</r>" : "down");
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }) { IsBackground = true };
        server.Start();
        try
        {
            var http = new Zoos_Http.HttpHandler();
            http.AddHeader("X-Site", "101");
            http.AddPostKey("name", "a b");
            Assert.Equal("<r>ok</r>", http.GetUrl(url));
            Assert.False(http.Error);
            Assert.Equal("name=a+b", posted);
            Assert.Equal("101", header);
            Assert.Equal("down", http.GetUrl(url));
            Assert.True(http.Error);
            Assert.Equal(500, http.HttpStatusCodeNum);
        }
        finally { listener.Stop(); }
    }
}
