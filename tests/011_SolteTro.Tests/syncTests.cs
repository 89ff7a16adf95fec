using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.MultiSite;
using Xunit;

// The sync helper's jobs: the BiliBili promotion manager (BiliBiliTGManager) and the site manager (frmSiteManage).
public class syncTests
{
    // A visitor row is a BiliBili promotion visitor when its channel column is 20 (either kind: smart-online when the
    // second column is 2, chat otherwise); another channel is not. Column names are hidden strings (markers).
    [Fact]
    public void BiliBiliVisitorIsKnownByItsChannel()
    {
        DataTable table = new DataTable();
        foreach (int id in new[] { 244924, 60192, 523852, 523882 }) table.Columns.Add("[str:" + id + "]");
        DataRow smartOnline = table.Rows.Add("", "", "20", "2"), chat = table.Rows.Add("", "", "20", "7"),
            other = table.Rows.Add("", "", "5", "2");
        Assert.True(BiliBiliTGManager.IsBiliBiliAdvertVisitor_ZNZX(smartOnline));
        Assert.False(BiliBiliTGManager.IsBiliBiliAdvertVisitor_SWTChat(smartOnline));
        Assert.True(BiliBiliTGManager.IsBiliBiliAdvertVisitor(chat));
        Assert.False(BiliBiliTGManager.IsBiliBiliAdvertVisitor(other));
    }

    // The site manager (frmSiteManage) lists the child sites kept in SiteMangeData, each item carrying its site; the
    // remove and toggle buttons work on a selected site only.
    [Fact]
    public void SiteManagerListsTheSitesAndActsOnTheSelectedOne()
    {
        SiteMangeData.AddSite(new SiteData { siteid = "sync1", state = 1 });
        SiteMangeData.AddSite(new SiteData { siteid = "sync2", state = 0 });
        try
        {
            using (frmSiteManage form = new frmSiteManage())
            {
                form.Show();
                const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
                ListView list = (ListView)typeof(frmSiteManage).GetField("lsSite", any).GetValue(form);
                ToolStripItem remove = (ToolStripItem)typeof(frmSiteManage).GetField("btdel", any).GetValue(form),
                    toggle = (ToolStripItem)typeof(frmSiteManage).GetField("btEdit", any).GetValue(form);
                ListViewItem[] items = list.Items.Cast<ListViewItem>().Where(i => i.Text.StartsWith("sync")).OrderBy(i => i.Text).ToArray();
                Assert.Equal(new[] { "sync1", "sync2" }, items.Select(i => i.Text));
                Assert.Equal(new[] { 1, 0 }, items.Select(i => ((SiteData)i.Tag).state));
                Assert.False(remove.Enabled || toggle.Enabled);
                items[1].Selected = true;
                Assert.True(remove.Enabled && toggle.Enabled);
            }
        }
        finally { SiteMangeData.DelSite("sync1"); SiteMangeData.DelSite("sync2"); }
    }
}
