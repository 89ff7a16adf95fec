using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WeiXin;
using WeiXin.Manager;
using WeiXin.Models;
using Xunit;

// The WeChat history viewer (WeiXinHistoryMessageView): it opens, and picking an account reloads that account's lists.
// Its history query is built from hidden strings, so no stored row reaches its grid (README).
public class wxviewTests
{
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

    static Timer BoxCloser() => ErrorBoxes.StartTimer();

    // Picking an account in the account box makes it the current one, loads its QR-code and group lists (each headed by
    // its "all" entry) and clears the search typed for the previous account; a query for one account hides the grid's
    // account column.
    [Fact]
    public void PickingAnAccountReloadsItsListsAndItsQueryHidesTheAccountColumn()
    {
        DataEntitysManage.WeiXinDataBaseFile = Path.Combine(Path.GetTempPath(), "wxview" + Guid.NewGuid().ToString("N") + ".db");
        using (WeiXinDBContext db = DataEntitysManage.CacheWeiXinDbContext)
        {
            db.MessageModel.Add(new WeiXin.Models.Message { ID = "m1", CreateTime = new DateTime(2026, 1, 2), Content = "hello" });
            db.SaveChanges();
        }
        Timer closer = BoxCloser();
        var view = new WeiXinHistoryMessageView();
        view.Show();
        Field<TextBox>(view, "SearchBox").Text = "old search";
        ToolStripComboBox accounts = Field<ToolStripComboBox>(view, "FilterComboBox");
        accounts.Items.Add(new WeiXinGlobal { WeiXinCode = "wx1", WeiXinName = "Shop" });
        accounts.SelectedIndex = 0;
        Assert.Equal("wx1", view.CurrentWeiXinCode);
        Assert.Equal("Shop", view.CurrentWeiXinName);
        Assert.Equal(2, Field<ToolStripComboBox>(view, "qrcodeComboBox").ComboBox.Items.Count);
        Assert.Equal(1, Field<ToolStripComboBox>(view, "GroupComboBox").ComboBox.Items.Count);
        Assert.Equal("", Field<TextBox>(view, "SearchBox").Text);
        Field<Button>(view, "QueryButton").PerformClick();
        Assert.False(Field<DataGridViewTextBoxColumn>(view, "column4").Visible);
        view.Close();
        closer.Stop();
    }
}
