using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using Xunit;

// The article pickers (KSArticleFrm, XHSArticleFrm): the page's script hands the chosen article to SendArticle, which
// queues it for the current session's visitor on MainFrm.TaskList and closes the picker. The visitor cache has no
// columns for the fan's platform ids (appopenid/openid, vusercode/userid), so these tests add them to their own row.
public class articlesTests
{
    static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);

    static MainFrm NewMainFrm()
    {
        EventHandler close = (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) f.Close();
        };
        Application.Idle += close;
        try { return new MainFrm(); }
        finally { Application.Idle -= close; }
    }

    // The current session's visitor, with the platform id columns the job reads.
    static void Visitor(string sid, params string[] ids)
    {
        Assert.True(VisitorInfoCacheManage.Init());
        DataTable t = VisitorInfoCacheManage.visitorChatData.Chattb;
        DataRow r = t.NewRow();
        r["sessionid"] = sid;
        for (int i = 0; i < ids.Length; i += 2)
        {
            t.Columns.Add(ids[i], typeof(string));
            r[ids[i]] = ids[i + 1];
        }
        t.Rows.Add(r);
        PublicData.Instance.currentsessionid = sid;
        Settings.Default.loginname = "articles_op";
    }

    // Opens the picker modally and lets its page "send" once it is shown; a timer closes any box (and, after ten
    // seconds, every window, so a picker that stays open fails the test).
    static void Run(Form picker, Action send)
    {
        int ticks = 0;
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" || ticks > 100).ToList()) f.Close();
            ticks++;
        };
        picker.Shown += (s, e) => send();
        timer.Start();
        try { picker.ShowDialog(); }
        finally { timer.Stop(); }
        Assert.True(ticks <= 100, "the picker stayed open");
    }

    [Fact]
    public void KuaishouPickerQueuesTheArticleAndItsRecord()
    {
        Visitor("articles-ks", "appopenid", "ks_app", "openid", "ks_fan");
        try
        {
            using (var m = NewMainFrm())
            using (var f = new KSArticleFrm(m))
            {
                Run(f, () => f.SendArticle("{\"msgtype\":10000,\"content\":\"{\\\"title\\\": \\\"t1\\\"}\"}"));
                object[] tasks = m.TaskList.Cast<object>().ToArray();
                Assert.Equal(2, tasks.Length);
                Assert.Equal("kuaishousendarticle", Field(tasks[0], "cmd"));
                Assert.Equal("articles-ks", Field(tasks[0], "sid"));
                var req = Assert.IsType<KuaiShouAppSendMsgRequest>(Field(tasks[0], "otherdata"));
                Assert.Equal(new object[] { "ks_app", "ks_fan", "articles_op", 10000, "{\"title\":\"t1\"}" },
                    new object[] { req.openid, req.to_openid, req.oname, req.msgtype, req.content });
                Assert.Equal("kuaishousendmsgrecord", Field(tasks[1], "cmd"));
                Assert.Equal("kuaishouarticle:{\"title\":\"t1\"}", Field(tasks[1], "otherdata"));
            }
        }
        finally { VisitorInfoCacheManage.Init(); }
    }

    [Fact]
    public void XiaohongshuPickerQueuesTheCardAndItsChatText()
    {
        Visitor("articles-xhs", "vusercode", "xhs_me", "userid", "xhs_fan");
        try
        {
            using (var m = NewMainFrm())
            using (var f = new XHSArticleFrm(m))
            {
                Run(f, () => f.SendArticle("{\"msgtype\":3001,\"id\":\"c7\",\"content\":\"{\\\"data\\\":\\\"{\\\\\\\"a\\\\\\\":1}\\\"}\"}"));
                object[] tasks = m.TaskList.Cast<object>().ToArray();
                Assert.Equal(2, tasks.Length);
                Assert.Equal("liveapi/xiaoh/SendMsg", Field(tasks[0], "cmd"));
                var req = Assert.IsType<XiaoHSAppSendMsgRequest>(Field(tasks[0], "otherdata"));
                Assert.Equal(new object[] { "xhs_me", "xhs_fan", "articles_op", 3001, "c7" },
                    new object[] { req.userid, req.to_userid, req.oname, req.MessageType, req.cardid });
                Assert.Equal("sendmsg", Field(tasks[1], "cmd"));
                Assert.Equal("card:{\"data\":{\"a\":1}}", Field(tasks[1], "otherdata"));
            }
        }
        finally { VisitorInfoCacheManage.Init(); }
    }
}
