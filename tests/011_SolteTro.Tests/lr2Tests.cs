using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.CustomMade;
using SolteTro.LR.HistoryData;
using SolteTro.LR.IPManager;
using SolteTro.LR.MaliceVisit;
using SolteTro.LR.MultiSite;
using SolteTro.LR.PriteTra;
using SolteTro.LR.Properties;
using Xunit;

// The LR subfolders' jobs (lr2): site gating, chat-word cache, IP locations, multi-site list, attack-rule dialog,
// traffic-analysis version choice.
public class lr2Tests : IDisposable
{
    readonly string site = "tst" + new Random().Next(10000000, 99999999);
    readonly string oldSite = Settings.Default.websiteid;
    string Folder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName, site);

    public lr2Tests() { Settings.Default.websiteid = site; }

    public void Dispose()
    {
        Settings.Default.websiteid = oldSite;
        if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
    }

    static T Find<T>(Control parent, Func<T, bool> match) where T : Control =>
        parent.Controls.Cast<Control>().SelectMany(c => new[] { c as T, Find(c, match) }).FirstOrDefault(c => c != null && match(c));

    static void Click(Control control) => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

    // The custom-made customers' rules (MRR departments, masked numbers...) stay off for an ordinary site.
    [Fact]
    public void CustomMadeChecksStayOffForAnOrdinarySite()
    {
        Assert.False(CustomMadeMethod.JudgeSiteId_MRR());
        Assert.False(CustomMadeMethod.JudgeMrrHistoryRight("op"));
        Assert.Equal("tel ******* ok", CustomMadeMethod.HideOtherChatNum("tel 1234567 ok"));
    }

    // MainFrm saves the chats' words on a background thread; frmMsgManage_ lists them, one item per session.
    [Fact]
    public void ChatWordsCacheKeepsTheLatestWordsOfEachSession()
    {
        TmpHistory.SaveTmpWords(new List<TmpHistoryItem> { new TmpHistoryItem { sessionid = "s1", words = "hello" }, new TmpHistoryItem { sessionid = "s2", words = "hi" } });
        TmpHistory.SaveTmpWords(new List<TmpHistoryItem> { new TmpHistoryItem { sessionid = "s1", words = "hello again" } });
        List<TmpHistoryItem> list = TmpHistory.GetTmpList();
        Assert.Equal(2, list.Count);
        Assert.Equal("hello again", list.Single(x => x.sessionid == "s1").words);
    }

    // The site's own IP ranges give a visitor's location; an address outside them or not an address gives none.
    [Fact]
    public void IPManagerFindsTheLocationOfAnAddressInTheSiteRanges()
    {
        IPManageData data = new IPManageData { FullSiteID = site };
        data.Records.Rows.Add("10.0.0.1", "10.0.0.255", "Office", " A", "");
        Directory.CreateDirectory(Folder);
        data.Records.WriteXml(Path.Combine(Folder, "customip.xml"), System.Data.XmlWriteMode.WriteSchema);
        data.Load();
        Assert.Equal("Office A", data.SearchIPLocation("10.0.0.7", "zh"));
        Assert.Equal("", data.SearchIPLocation("10.0.1.7", "zh"));
        Assert.Equal("", data.SearchIPLocation("not an ip", "zh"));
    }

    // frmSiteManage keeps the child sites; the main window asks the server about the active ones only.
    [Fact]
    public void MultiSiteListsOnlyActiveChildSites()
    {
        SiteMangeData.AddSite(new SiteData { siteid = "a1", state = 1 });
        SiteMangeData.AddSite(new SiteData { siteid = "b2", state = 0 });
        Assert.Contains("a1", SiteMangeData.GetActiveSiteIDs());
        Assert.DoesNotContain("b2", SiteMangeData.GetActiveSiteIDs());
        SiteMangeData.DelSite("a1");
        Assert.False(SiteMangeData.IsActive("a1"));
        SiteMangeData.DelSite("b2");
    }

    // The attack-rule dialog shows the rule to edit and hands back what the operator set.
    [Fact]
    public void AttackDialogReturnsTheEditedRule()
    {
        using (AttackFrm form = new AttackFrm { gongji_Kind = "2", gongji_Url = "http://a.example/", gongji_Alert = "bye" })
        {
            form.EditGongjiInfo();
            Find<TextBox>(form, t => t.Text == "bye").Text = "go away";
            Click(Find<Button>(form, b => b.Text == "OK"));
            Assert.Equal("go away", form.gongji_Alert);
            Assert.Equal("http://a.example/", form.gongji_Url);
            Assert.Equal("2", form.gongji_Kind);
        }
    }

    // MainFrm.31 asks which traffic analysis to open: the second choice opens the report form.
    [Fact]
    public void AnalysisVersionChoiceReturnsTheChosenOption()
    {
        using (frmAnalysisVersionOption form = new frmAnalysisVersionOption())
        {
            Click((Control)typeof(frmAnalysisVersionOption).GetField("lbTFalse", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
            Assert.Equal(2, form.nStartOption);
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
    }

    // The main window's malicious-visit panel: its attack button hands the visitor id typed in to the main window.
    // (Its constructor's default search-site list is a hidden resource: the error box it shows is closed when idle.)
    [Fact]
    public void MaliceVisitPanelRaisesAttackForTheTypedVisitor()
    {
        EventHandler idle = (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) f.Close(); };
        Application.Idle += idle;
        try
        {
            MaliceVisitAnalysis panel = new MaliceVisitAnalysis();
            string cid = null;
            panel.OnGongJj += (sender, e) => cid = e.strCID;
            panel.rbCIDChecked = true;
            panel.txbCIDOrIPText = "visitor-7";
            Click((Control)typeof(SolteTro.LR.feydj.Realtimefeydj).GetField("btnCommand4", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel));
            Assert.Equal("visitor-7", cid);
        }
        finally { Application.Idle -= idle; }
    }

    // A rule set on a visitor (MaliceVisitorFrm's local rules database) is found by its id and shown, then lifted.
    [Fact]
    public void VisitorRuleIsKeptFoundAndLiftedInTheLocalDatabase()
    {
        Assert.Equal("", MaliceVisitorFrm.InsertDatesToLocalDB("cid9", "", "2", "go away", "http://b.example/"));
        string[] rule = MaliceVisitorFrm.GuestIsExistcid("cid9");
        Assert.Equal(new[] { "cid9", "", "2", "go away", "http://b.example/" }, rule.Skip(1).Take(5));
        Assert.Contains("go away", MaliceVisitorFrm.MakeEydjInfo("cid9", true));
        MaliceVisitorFrm.DeleteCid("cid9");
        Assert.Null(MaliceVisitorFrm.GuestIsExistcid("cid9"));
    }
}
