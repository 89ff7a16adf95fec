/*
 * Handles three actions of the note dialog: showing the log for the current record, opening an
 * attachment from a clicked file_name cell, and recording a sent SMS. The SMS path appends to the
 * note's c_log, locks the controls, then starts a background worker with the updated row.
 */
#region Using Directives
using System;
using System.Data;
using System.Windows.Forms;

using SolteTro;
using SolteTro.LR;

using C1.Win.C1FlexGrid;
using Microsoft.Win32;
#endregion

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote_FW : Form
    {
        #region Button
        void BtnViewLog_Click(object sender, EventArgs e)
        {
            // The log is shown only while LNQ6mEg5me4 is the selected tab; on other tabs the click
            // does nothing.
            if (a6N6mS6i6XI.SelectedTab != LNQ6mEg5me4)
                return;

            SetStatus("");
            object current = eAp60LCpQ7V.Current;
            ShowLog(current);
        }
        #endregion

        #region Cell Event
        void GrdMain_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report RowIndex -1, so they are skipped.
            if (e.RowIndex < 0)
                return;

            if (pqd60Fyuqvw.Columns[e.ColumnIndex].DataPropertyName != "file_name")
                return;

            string path = pqd60Fyuqvw[e.ColumnIndex, e.RowIndex].Value.ToString();
            if (!string.IsNullOrEmpty(path))
            {
                // The path is only checked for emptiness here; OpenAttachment receives no
                // argument.
                OpenAttachment();
            }
        }
        #endregion

        public void AfterSendEmail(int noteid, string note, int kind)
        {
            // kind is used directly as a tab index, so it decides which Notes table is searched
            // below.
            a6N6mS6i6XI.SelectedIndex = kind;

            DataRow row;
            if (a6N6mS6i6XI.SelectedTab == LNQ6mEg5me4)
            {
                // Find searches by the table's primary key; an unknown noteid ends the method with
                // nothing changed.
                row = GFZ6m0WqGRi.Notes.Rows.Find(noteid);
            }
            else
            {
                row = hjy6mm4DCl3.Notes.Rows.Find(noteid);
            }

            if (row == null)
                return;

            // Entries are joined with "&&" and closed with "***", so each new line follows the
            // existing log text.
            row["c_log"] = row["c_log"].ToString() + "&&" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "   SMS 보냄. - " + note + "***";

            PEb60aIXuZk.Value = 0;
            PEb60aIXuZk.Visible = true;
            DLQ60WmrpRb.Enabled = true;
            xYv60GGlHJL.Text = "신규 SMS 확인중 등등.....";

            // Disabling happens before RunWorkerAsync so the grid and tabs cannot change while the
            // worker runs.
            COs6mZliXCh.Enabled = FJA60AZ6aIV.Enabled = EuS602Xjpg7.Enabled = z0L60brBMM5.Enabled = bkg6mT4rdfo.Enabled = Vg760Clv46S.Enabled = vGK60OiFZZa.Enabled = gOO60wJRIkN.Enabled = false;
            pqd60Fyuqvw.Enabled = Yu56mcKSWU2.Enabled = a6N6mS6i6XI.Enabled = false;

            DJv6mO7jSLi = "c_log";

            // The argument order is c_no, c_date as ticks, "0", then the updated log.
            XXj60ubh7Bv.RunWorkerAsync(new string[]
            {
                row["c_no"].ToString(),
                Convert.ToDateTime(row["c_date"]).Ticks.ToString(),
                "0",
                row["c_log"].ToString()
            });
        }
    }
}
