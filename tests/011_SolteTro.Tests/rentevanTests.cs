using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using Xunit;

// The RENTEVAN sites' history records window MainFrm opens (RENTEVAN_RecordsSqlite, MainFrm.29 ShowRecordsDialog).
public class rentevanTests
{
    static T Field<T>(object o, string name) => (T)typeof(RENTEVAN_RecordsSqlite).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    // Opening lists the column views saved in the settings ("name,columns", as the column chooser saves them) ahead of
    // the chooser's two items, the saved one ticked; picking another remembers it and shows only its columns.
    [Fact]
    public void PickingAColumnViewRemembersItAndShowsOnlyItsColumns()
    {
        StringCollection views = Settings.Default.StatCols;
        string view = Settings.Default.Statname;
        // The malice-visit panel reports its missing site list (a hidden text) in a message box: it is dismissed.
        EventHandler idle = (s, e) =>
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().Where(o => !(o is RENTEVAN_RecordsSqlite)).ToList()) open.Close();
        };
        Application.Idle += idle;
        try
        {
            Settings.Default.StatCols = new StringCollection { "Short,vtime|ip", "Long,vtime|ip|pageurl" };
            Settings.Default.Statname = "Long";
            using (RENTEVAN_RecordsSqlite f = new RENTEVAN_RecordsSqlite(new List<ChatType>()))
            {
                f.Show();
                var records = Field<SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite>(f, "viewDSSqlite1").Chat_ALL;
                DataRow row = records.NewRow();
                row["RowID"] = 1;
                row["vtime"] = "2026-12-01";
                row["ip"] = "10.0.0.1";
                row["pageurl"] = "http://a.example/";
                records.Rows.Add(row);
                DataGridView grid = Field<DataGridView>(f, "recordsGrid");
                ContextMenuStrip menu = Field<ContextMenuStrip>(f, "columnStore");
                Assert.Equal(4, menu.Items.Count);
                ToolStripMenuItem shortView = (ToolStripMenuItem)menu.Items[0], longView = (ToolStripMenuItem)menu.Items[1];
                Assert.True(longView.Checked);
                Assert.False(shortView.Checked);

                shortView.PerformClick();
                Assert.Equal("Short", Settings.Default.Statname);
                Assert.True(shortView.Checked);
                Assert.False(longView.Checked);
                Assert.True(grid.Columns["ip"].Visible);
                Assert.False(grid.Columns["pageurl"].Visible);

                longView.PerformClick();
                Assert.True(grid.Columns["pageurl"].Visible);
            }
        }
        finally
        {
            Application.Idle -= idle;
            Settings.Default.StatCols = views;
            Settings.Default.Statname = view;
        }
    }
}
