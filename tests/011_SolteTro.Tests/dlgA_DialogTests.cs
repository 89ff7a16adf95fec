using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using Xunit;

// The canned-reply, auto-answer and chat-kind dialogs the main window opens, run as MainFrm.7/.24/.27 open them.
public class dlgA_DialogTests
{
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

    static string NewSite(out string folder)
    {
        string site = "dlgA" + Guid.NewGuid().ToString("N").Substring(0, 8);
        folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName, site);
        Settings.Default.websiteid = site;
        return site;
    }

    // The dialogs keep their lists under My Documents in the site's folder: the test's site is removed afterwards.
    static void Cleanup(string site)
    {
        string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal), app = Path.Combine(home, Application.ProductName);
        var entries = new System.Collections.Generic.List<string>(Directory.GetFileSystemEntries(home));
        if (Directory.Exists(app)) entries.AddRange(Directory.GetFileSystemEntries(app, "*", SearchOption.AllDirectories));
        foreach (string p in entries)
            if (p.Contains(site) && Directory.Exists(p)) Directory.Delete(p, true);
            else if (p.Contains(site) && File.Exists(p)) File.Delete(p);
    }

    // MainFrm.7: the hide-auto-messages option is written to the settings and the site's user-sets file on OK.
    [Fact]
    public void HideAutoMsgSavesTheOptionForTheSite()
    {
        NewSite(out string folder);
        Settings.Default.hideautomsg = false;
        try
        {
            using (var f = new HideAutoMsgFrm())
            {
                f.Show();
                Field<CheckBox>(f, "chHideAutoMsg").Checked = true;
                Field<Button>(f, "Button1").PerformClick();
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            Assert.True(Settings.Default.hideautomsg);
            Assert.Contains("<hideautomsg>True</hideautomsg>", File.ReadAllText(Path.Combine(folder, "usersets.xml")));
        }
        finally
        {
            Settings.Default.hideautomsg = false;
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }

    // MainFrm.27 (URL settings): with the plain-address option the chosen row's address is returned; the list is
    // saved on close and read again by the next dialog.
    [Fact]
    public void CannUrlExtReturnsTheChosenAddressAndKeepsTheList()
    {
        string site = NewSite(out _);
        try
        {
            using (var f = new CannUrlFrm_Ext())
            {
                Field<TextDS>(f, "textDS").texts.AddtextsRow("home", "http://example.test/a");
                f.radioButton1.Checked = true;
                f.Show();
                Field<Button>(f, "confirmButton").PerformClick();
                Assert.Equal(DialogResult.OK, f.DialogResult);
                Assert.Equal("http://example.test/a", f.url);
                f.Close();
            }
            using (var again = new CannUrlFrm_Ext())
                Assert.NotNull(Field<TextDS>(again, "textDS").texts.FindByname("home"));
        }
        finally { Cleanup(site); }
    }

    // MainFrm.27 (canned URLs): opened to edit, the dialog saves its list with OK, and the next one reads it again.
    [Fact]
    public void CannUrlSavesTheListForTheSite()
    {
        string site = NewSite(out _);
        try
        {
            using (var f = new CannUrlFrm())
            {
                f.CanSend = false;
                Field<TextDS>(f, "textDS1").texts.AddtextsRow("docs", "https://example.test/docs");
                f.Show();
                Field<Button>(f, "okbutton").PerformClick();
            }
            using (var again = new CannUrlFrm())
                Assert.Equal("https://example.test/docs", Field<TextDS>(again, "textDS1").texts.FindByname("docs")[1]);
        }
        finally { Cleanup(site); }
    }

    // MainFrm.24: the dialog starts on the chat's kind and returns the kind chosen in its list.
    [Fact]
    public void SetChatKindReturnsTheChosenKind()
    {
        var kinds = PublicData.Instance.DSChatKind.chatkindtb;
        kinds.Clear();
        kinds.Rows.Add(1, "new");
        kinds.Rows.Add(2, "deal");
        using (var f = new SetChatKindFrm { chatkindStr = "1" })
        {
            f.Show();
            ListBox list = Field<ListBox>(f, "kindList");
            Assert.Equal(1, list.SelectedValue);
            list.SelectedIndex = 1;
            ((Button)f.AcceptButton).PerformClick();
            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.Equal("2", f.chatkindStr);
        }
    }

    // RecordsSqliteFrm.6 (column chooser): the saved statistic columns are listed and written back on close; a saved
    // "name,value" entry comes back with "CC" added to its value.
    [Fact]
    public void RecordsColumnKeepsTheSavedColumns()
    {
        string site = NewSite(out _);
        Settings.Default.StatCols = new System.Collections.Specialized.StringCollection { "Sales,Text1", "Owner,Text2,3" };
        try
        {
            using (var f = new RecordsColumnFrm())
            {
                f.Show();
                f.Close();
            }
            Assert.Equal(new[] { "Sales,Text1CC", "Owner,Text2,3" }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<string>(Settings.Default.StatCols)));
        }
        finally { Settings.Default.StatCols = null; Cleanup(site); }
    }
}
