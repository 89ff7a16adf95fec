/*
 * Looks up a guest record by client id or by IP in a SQLite database, formats two grid columns
 * into display text, and lets the user edit a record through a gongji dialog. GuestIsExistcid and
 * GuestIsExistip run the same single-parameter query pattern and return either the first row's
 * eight column values as strings, or null when the input is empty, no row matches, or any
 * exception occurs. OpenGongjiClick seeds the dialog from the current bound row, writes the
 * dialog's three results back into that row, and passes them to updategongji. updategongji updates
 * the progress and status controls and hands the values to the WhdAy5g6pd background worker.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Web;
using System.Web.Services;
using System.Windows.Forms;
using LiveReception.Function;

namespace SolteTro.LR.feydj{
public partial class Frm_MaliciousVisitors : Form{

/// <summary>
/// Null or empty cid returns null before any database work, so callers get null for bad input, no
/// match and failure alike.
/// </summary>
public static string[] GuestIsExistcid(string cid){
    if (string.IsNullOrEmpty(cid))
    {
        return null;
    }
    string[] array = null;
    string connectionString = (string)idY6SphgJfLgWnoE0L4j(true);
    try
    {
        // Ro64TFhguimfneZdOvfH is paired with uiAiMHhg4n5hBEH3HIcc in the finally block, so the
        // closing call runs after every exit from the try, including the early return from the
        // catch.
        Ro64TFhguimfneZdOvfH();
        using (SQLiteConnection connection = new SQLiteConnection((string)wxmFlKhgxGsTOid8Xo8t(connectionString)))
        {
            connection.Open();
            using (SQLiteTransaction transaction = connection.BeginTransaction())
            {
                using (SQLiteCommand command = new SQLiteCommand(connection))
                {
                    string commandText = (string)OcxnTyhKrYx6FWlwUe3D(118318);
                    SQLiteParameter parameter = new SQLiteParameter((string)OcxnTyhKrYx6FWlwUe3D(50840), DbType.String);
                    command.Parameters.Add(parameter);
                    parameter.Value = cid;
                    command.CommandText = commandText;
                    command.Connection = connection;
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        // Only the first matching row is read. The result needs at least eight
                        // columns; a missing index makes GetValue throw, and the catch turns that
                        // into null.
                        if (reader.Read())
                        {
                            array = new string[8];
                            for (int i = 0; i < 8; i++)
                            {
                                array[i] = reader.GetValue(i).ToString();
                            }
                        }
                    }
                }
                // Commit runs only after the reader has been disposed, and only when no exception
                // was thrown.
                transaction.Commit();
            }
        }
    }
    catch (Exception exception)
    {
        // The failure is passed to Otiberhknwa5eNql3JoM and swallowed, so the caller sees null,
        // not the exception.
        Otiberhknwa5eNql3JoM(RuGbdnhkNJPECfOc5bVa(OcxnTyhKrYx6FWlwUe3D(118500), exception.ToString()));
        return null;
    }
    finally
    {
        uiAiMHhg4n5hBEH3HIcc();
    }
    return array;
}

/// <summary>
/// Same flow as GuestIsExistcid, but keyed on ip with its own command text and parameter name; the
/// error text passed on failure is the same.
/// </summary>
public static string[] GuestIsExistip(string ip){
    if (string.IsNullOrEmpty(ip))
    {
        return null;
    }
    string[] array = null;
    string connectionString = (string)idY6SphgJfLgWnoE0L4j(true);
    try
    {
        Ro64TFhguimfneZdOvfH();
        using (SQLiteConnection connection = new SQLiteConnection((string)wxmFlKhgxGsTOid8Xo8t(connectionString)))
        {
            connection.Open();
            using (SQLiteTransaction transaction = connection.BeginTransaction())
            {
                using (SQLiteCommand command = new SQLiteCommand(connection))
                {
                    string commandText = (string)OcxnTyhKrYx6FWlwUe3D(118570);
                    SQLiteParameter parameter = new SQLiteParameter((string)OcxnTyhKrYx6FWlwUe3D(114910), DbType.String);
                    command.Parameters.Add(parameter);
                    parameter.Value = ip;
                    command.CommandText = commandText;
                    command.Connection = connection;
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            array = new string[8];
                            for (int i = 0; i < 8; i++)
                            {
                                array[i] = reader.GetValue(i).ToString();
                            }
                        }
                    }
                }
                transaction.Commit();
            }
        }
    }
    catch (Exception exception)
    {
        Otiberhknwa5eNql3JoM(RuGbdnhkNJPECfOc5bVa(OcxnTyhKrYx6FWlwUe3D(118500), exception.ToString()));
        return null;
    }
    finally
    {
        uiAiMHhg4n5hBEH3HIcc();
    }
    return array;
}

private void BrowserTabChanged(object sender,EventArgs e){
    // Assumes RRGAm43dAM currently sits directly on a TabPage; the cast throws otherwise. The
    // control is detached first so it has only one parent when added to the newly selected tab.
    TabPage tabPage = (TabPage)RRGAm43dAM.Parent;
    tabPage.Controls.Remove(RRGAm43dAM);
    v2ZAkVTJbW.SelectedTab.Controls.Add(RRGAm43dAM);
    FpN2liWuAg();
}

private void GridCellFormatting(object sender,DataGridViewCellFormattingEventArgs args){
    string columnName = (string)LFV9ULh2i2rXi6lSmQs7(G26Axl9UXX.Columns[args.ColumnIndex]);
    // This column key is the same one OpenGongjiClick fills from zQqvWsh2XKI7TVDhKxaW, the value
    // passed to updategongji as Kind.
    if (columnName == (string)OcxnTyhKrYx6FWlwUe3D(25808))
    {
        // Values that are null, or that dbwic0h2jAS8hTZydLbK maps to zero or less, keep their raw
        // display.
        if (args.Value == null || dbwic0h2jAS8hTZydLbK(args.Value.ToString()) <= 0)
        {
            return;
        }
        if (args.Value.ToString() == (string)OcxnTyhKrYx6FWlwUe3D(16558))
        {
            args.Value = h8GmV9hgBuHQI84jBft4();
        }
        else if (args.Value.ToString() == (string)OcxnTyhKrYx6FWlwUe3D(65790))
        {
            args.Value = MSkdMOhgtpB3drekB78t();
        }
        else if (args.Value.ToString() == (string)OcxnTyhKrYx6FWlwUe3D(65796))
        {
            DataGridView grid = sender as DataGridView;
            // For this code the display text depends on another cell in the same row. The
            // comparison uses object Equals against the key's string, so for a string cell it
            // matches by content.
            if (!grid.Rows[args.RowIndex].Cells[(string)OcxnTyhKrYx6FWlwUe3D(113122)].Value.Equals(OcxnTyhKrYx6FWlwUe3D(117446)))
            {
                args.Value = JPU8G0hgQr0bJ4rTEM0d();
            }
            else
            {
                args.Value = kcxGuVhgHlRpgfKS5UIR();
            }
        }
    }
    else if (columnName == (string)OcxnTyhKrYx6FWlwUe3D(24460))
    {
        if (args.Value == null || dbwic0h2jAS8hTZydLbK(args.Value.ToString()) <= 0)
        {
            return;
        }
        if (args.Value.ToString() == (string)OcxnTyhKrYx6FWlwUe3D(117446))
        {
            args.Value = hviGZ1hgaqMPgEBhmOKK();
        }
    }
}

private void OpenGongjiClick(object sender,EventArgs e){
    // Leaving while the worker is busy prevents RunWorkerAsync in updategongji from being called
    // again on a running worker.
    if (WhdAy5g6pd.IsBusy)
    {
        return;
    }
    object current = tCNAeMy4N5.Current;
    if (current == null)
    {
        return;
    }
    DataRowView row = (DataRowView)current;
    gongji form = null;
    for (int i = 0; i < Application.OpenForms.Count; i++)
    {
        // If a form with this name is already open, it is passed to three helpers and the method
        // returns without editing the row.
        if (Application.OpenForms[i].Name == (string)OcxnTyhKrYx6FWlwUe3D(118748))
        {
            form = Application.OpenForms[i] as gongji;
            Qjcy1Sh22N2pe0yuKE2k(form);
            egqcIuh2ZKQYwXpvy5XW(form);
            XlbGAxh2vZ3uAn1p5pfQ(form);
            return;
        }
    }
    form = new gongji();
    WcAomKh29C54CCY0xLZP(form, row[(string)OcxnTyhKrYx6FWlwUe3D(25808)].ToString());
    y8nsYOh20ncSpvN0a6o4(form, row[(string)OcxnTyhKrYx6FWlwUe3D(24460)].ToString());
    vV3OjGh2SpSwHNiOFMil(form);
    UwsrnCh23CTKaKxAEis1(form, false);
    string cid = "";
    string ip = "";
    // The checkbox chooses which identifier goes to updategongji. The other one stays an empty
    // string, so only one of cid and ip is ever filled.
    if (SWvAcsTBTT.Checked)
    {
        cid = row[(string)OcxnTyhKrYx6FWlwUe3D(33538)].ToString();
    }
    else
    {
        ip = row[(string)OcxnTyhKrYx6FWlwUe3D(33760)].ToString();
    }
    if (form.ShowDialog() != DialogResult.OK)
    {
        return;
    }
    // The row is written only after OK. Column 113044 gets ewbXi8h28PDd7qmq0Eo7, 24460 gets
    // BVBReeh2p4xDXQ4Ragps and 25808 gets zQqvWsh2XKI7TVDhKxaW, matching tishi, url and Kind in
    // the call below.
    row[(string)OcxnTyhKrYx6FWlwUe3D(25808)] = zQqvWsh2XKI7TVDhKxaW(form);
    row[(string)OcxnTyhKrYx6FWlwUe3D(113044)] = ewbXi8h28PDd7qmq0Eo7(form);
    row[(string)OcxnTyhKrYx6FWlwUe3D(24460)] = BVBReeh2p4xDXQ4Ragps(form);
    updategongji(cid, ip, (string)ewbXi8h28PDd7qmq0Eo7(form), (string)BVBReeh2p4xDXQ4Ragps(form), (string)zQqvWsh2XKI7TVDhKxaW(form));
}

/// <summary>
/// Public, with no IsBusy check, so a caller must make sure WhdAy5g6pd is idle; RunWorkerAsync
/// throws InvalidOperationException on a busy worker.
/// </summary>
public void updategongji(string cid,string ip,string tishi,string url,string Kind){
    TCQAEECr0j.Value = 0;
    TCQAEECr0j.Visible = true;
    KrCAXsY7eF.Enabled = true;
    S4gKoahky0tkJh3bEuuf(vZ8ASwWDaM, jGm3iBh2VwEHAhpBsw9F());
    qg2ABqsHki = (string)OcxnTyhKrYx6FWlwUe3D(114592);
    PagXpihkEuDpTD8Hka3I(this, true);
    // The worker's handler reads this array by position: index 0 siteid, 1 and 7 values derived
    // from sfX7wvhoRlM78L8BFnfB, 2 cid, 3 ip, 4 Kind, 5 tishi, 6 url. Kind is placed ahead of
    // tishi and url, unlike the parameter order.
    WhdAy5g6pd.RunWorkerAsync(new string[]
    {
        PublicData.siteid,
        (string)eybfrYhkrRINoH3ilihZ(sfX7wvhoRlM78L8BFnfB()),
        cid,
        ip,
        Kind,
        tishi,
        url,
        (string)Qfdb1whoQJr3awAB1AA4(sfX7wvhoRlM78L8BFnfB())
    });
}
}
}
