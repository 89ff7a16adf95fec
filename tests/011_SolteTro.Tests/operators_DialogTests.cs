using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR.Dialog;
using Xunit;

// The operators' area, run as the main window opens it (MainFrm.2: the login-log page).
public class operators_DialogTests
{
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    // The login-log page shows the server's rows by its rules: dates to the minute, the time of a type-5 entry and a
    // "0" time of types 1-3 left blank, other times as they are.
    [Fact]
    public void LoginLogShowsRowsByItsRules()
    {
        using (var form = new Form())
        {
            var log = new UserControl_LoginLog { Dock = DockStyle.Fill };
            form.Controls.Add(log);
            form.Show();
            var t = new DataTable();
            t.Columns.Add("WTYPE", typeof(int));
            t.Columns.Add("WTIME");
            t.Columns.Add("LASTLOGINDATE", typeof(DateTime));
            t.Rows.Add(5, "12", new DateTime(2026, 1, 2, 3, 4, 5));
            t.Rows.Add(2, "0", DBNull.Value);
            t.Rows.Add(4, "0", DBNull.Value);
            var grid = Field<DataGridView>(log, "logGrid");
            grid.DataSource = t;
            Assert.Equal("", grid.Rows[0].Cells["WTIME"].FormattedValue);
            Assert.Equal("2026-01-02 03:04", grid.Rows[0].Cells["LASTLOGINDATE"].FormattedValue);
            Assert.Equal("", grid.Rows[1].Cells["WTIME"].FormattedValue);
            Assert.Equal("0", grid.Rows[2].Cells["WTIME"].FormattedValue);
        }
    }
}
