using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using Xunit;

// The history records window MainFrm opens (RecordsSqliteFrm): opening it lists the chosen range's first page from the
// local store, and a filter chosen in its filter dialog goes into the next listing and is summed up in the query bar.
// The store's SQL is hidden (markers), so the store gives no rows: the listing is checked by what the grid is bound to.
public class recordsTests
{
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

    static T Property<T>(object o, string name) => (T)o.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    // Pumps the window's messages until its background load has reported back.
    static void WaitForLoad(RecordsSqliteFrm f)
    {
        BackgroundWorker worker = Field<BackgroundWorker>(f, "dataLoadWorker");
        DateTime end = DateTime.Now.AddSeconds(30);
        do Application.DoEvents(); while ((worker.IsBusy || f.loadingdata) && DateTime.Now < end);
        Application.DoEvents();
    }

    static void Clear(Control parent)
    {
        foreach (Control c in parent.Controls)
        {
            if (c is ComboBox) ((ComboBox)c).SelectedIndex = -1;
            else if (c is TextBox) c.Text = "";
            Clear(c);
        }
    }

    [Fact]
    public void OpeningListsTheFirstPageAndTheChosenFilterGoesIntoTheNextListing()
    {
        DataTable languages = new DataTable();
        languages.Columns.Add("lng_code");
        languages.Columns.Add("lng_name");
        PublicData.Instance.LngTb = languages;
        using (ErrorBoxes.Closing()) // its malicious-visit tab shows the error box as it is built
        using (RecordsSqliteFrm f = new RecordsSqliteFrm())
        {
            f.Show();
            WaitForLoad(f);
            Assert.Equal("Chat_ALL", Field<BindingSource>(f, "recordsBindingSource").DataMember);
            Assert.Equal("1", Field<ToolStripTextBox>(f, "searchTextBox").Text);

            ToolStripButton filter = Field<ToolStripButton>(f, "filterButton");
            filter.PerformClick(); // the first click reads the range's filter lists
            WaitForLoad(f);
            EventHandler idle = (s, e) =>
            {
                RecordsFilterFrm dialog = Application.OpenForms.OfType<RecordsFilterFrm>().FirstOrDefault();
                if (dialog == null) return;
                Clear(dialog); // only the name is chosen
                Field<TextBox>(dialog, "textBox_cname").Text = "Ann";
                dialog.DialogResult = DialogResult.OK;
            };
            Application.Idle += idle;
            try { filter.PerformClick(); } // the second opens the filter dialog
            finally { Application.Idle -= idle; }
            WaitForLoad(f);

            Assert.Contains("Ann", Property<ToolStripLabel>(f, "TbTip").Text);
            Assert.True(Property<ToolStripLabel>(f, "lblLeft").Available);
        }
    }
}
