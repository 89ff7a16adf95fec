/*
 * Handlers for one part of the RecordsSqlite form: deleting the current record, setting up the
 * form on load, choosing grid columns and acting on double-clicked grid cells. Each handler that
 * needs a record reads it from w5Gq4Njmtv5.Current as a DataRowView and returns early when nothing
 * is selected. Deletion confirms first, then prepares the progress controls and hands the row id
 * and a tick string to the nGjq4ipht6G background worker. The report name is kept both in
 * currentName and in the shared PublicData instance's currentreport; ViewWELDELIAReport and the
 * load handler read these values.
 */
using SolteTro.LR;
using SolteTro.LR.Controls;
using SolteTro.LR.Resources.Customize;
using SolteTro.LR.View;
using SolteTro.LR.Util;
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class RecordsSqlite : Form
	{
        private void button2_Click(object sender, EventArgs e)
        {
            object selobj;
            DataRowView drrs;
            string cmdTextfive = null;
            string titleit;
            MessageBoxButtons messgerBoxBtnit = MessageBoxButtons.YesNo;
            // The current item is captured once here, so the row that is confirmed is the same row
            // passed to the worker.
            bool foolregister = (null != (selobj = w5Gq4Njmtv5.Current));
            if (foolregister)
            {
                drrs = (DataRowView)selobj;
                titleit = ResManager.GetString("message_common_confirm_sys");
                messgerBoxBtnit = MessageBoxButtons.YesNo;
            
                // Button2 is the default button, so pressing Enter answers No and nothing is
                // deleted.
                DialogResult result = MessageBox.Show(this, titleit, "tips", messgerBoxBtnit, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes)
                {
                    // The progress bar is reset and shown before the worker starts, so its
                    // progress begins from zero.
                    dUoq4PC1P4Z.Value = 0;
                    dUoq4PC1P4Z.Visible = true;
                    ORwq47n1pKk.Enabled = true;
                    Fovq4xlpdJV.Text = ResManager.GetString("message_base_sqlitedeletemoment");
                    BeginDelete();
                    c2pqHWtxxQF = "99";
                    this.UseWaitCursor = true;
                    // The date value is sent as its tick count; for example, one second past
                    // 0001-01-01 00:00 gives "10000000". This throws if the column can't be
                    // converted to a date.
                    cmdTextfive = Convert.ToDateTime(drrs.Row["deskgoodsid"]).Ticks.ToString();
                    // The worker gets a two-element string array: index 0 is the row id and index
                    // 1 is the tick string.
                    this.nGjq4ipht6G.RunWorkerAsync(new string[] { drrs.Row["recordsqlitedataid"].ToString(), cmdTextfive });
                }
            }
        }

        public bool ViewWELDELIAReport()
        {
            // A string.Compare result of 0 means currentName equals the resource name exactly,
            // case included.
            return string.Compare(currentName, ResManager.GetString("yatpresentreceiptreport")) == 0;
        }

        private void RecordsSqlite_Load(object sender, EventArgs e)
        {
            // currentreport is set here before it is read further down, so the default report
            // decides the prefix check.
            if (deafultWELDELIA)
            {
                string reportname = ResManager.GetString("yatpresentreceiptreport");
                currentName = reportname;
                ((PublicData)PublicData.GetCouterInstance()).currentreport = reportname;
                radiokind = 14;
                buildstatemenu();
            }
            odJqhcrmxJU.Visible = false;
            // The control keeps a 650-pixel margin; for a 1000-pixel-wide form it gets 350.
            UhAq4jTGiiJ.Width = this.Size.Width - 650;
            // Simulates a click so that button's handler runs once when the form loads.
            PhBq4a7O0BQ.PerformClick();
            string reportprefix = ((PublicData)PublicData.GetCouterInstance()).currentreport.Substring(0, 3).ToLower();
            if (reportprefix == "weldelia" || reportprefix == "rec")
            {
                MlqqnMjOesL.Visible = true;
            }
            else
            {
                MlqqnMjOesL.Visible = false;
            }
        }

        private void toolStripMenuItemcolsset_Click(object sender, EventArgs e)
        {
            try
            {
                RecordsColumn frmcol = new RecordsColumn();
                frmcol.issetcol = true;
                foreach (DataGridViewColumn tscd in h3Pq4TPJIXP.Columns)
                {
                    // Columns named in A3XqHOd8TmY are kept out of the list offered in the column
                    // dialog.
                    if (Array.IndexOf<string>(A3XqHOd8TmY, tscd.Name) == -1)
                    {
                        frmcol.allcols.Add(tscd.HeaderText, tscd.Name);
                    }
                }
                if (frmcol.ShowDialog(this) == DialogResult.OK)
                {
                    // The menu is rebuilt only when the dialog returns OK.
                    buildstatemenu();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewColumn sender2222we;
            object selobj;
            string strcontent = string.Empty;
            DataRowView drrs;
            bool regexflag;
            string temphdrs;
            Regex regexs;
            MatchCollection matchs;
            SetOperatorFrm.operatorkind Pscoo;
            string columnName;

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            sender2222we = h3Pq4TPJIXP.Columns[e.ColumnIndex];
            columnName = sender2222we.Name;

            // These four columns only copy the raw cell text to the clipboard. Empty values are
            // skipped because Clipboard.SetText rejects an empty string.
            if (columnName == "nkouling" || columnName == "nbrands" || columnName == "nsymbols" || columnName == "nwholesalers")
            {
                selobj = this.w5Gq4Njmtv5.Current;
                if (null == selobj)
                {
                    return;
                }
                drrs = (DataRowView)selobj;
                strcontent = drrs.Row[columnName].ToString();
                if (strcontent != "")
                {
                    Clipboard.SetText(strcontent);
                }
                return;
            }

            if (string.Compare(columnName, "npaid") != 0 && string.Compare(columnName, "ntotal") != 0)
            {
                return;
            }

            strcontent = (string)h3Pq4TPJIXP.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue;
            if (string.IsNullOrEmpty(strcontent))
            {
                return;
            }

            selobj = this.w5Gq4Njmtv5.Current;
            if (null == selobj)
            {
                return;
            }
            drrs = (DataRowView)selobj;
            temphdrs = drrs[columnName].ToString();
            // Takes the first run of 5 to 30 digits. "ref 12345678" yields "12345678", while
            // "1234" has no match and the handler returns.
            regexs = new Regex("[0-9]{5,30}");
            matchs = regexs.Matches(temphdrs);
            if (matchs.Count <= 0)
            {
                return;
            }

            Pscoo = (SetOperatorFrm.operatorkind)((PublicData)PublicData.GetCouterInstance()).quanxianint;
            // An admin can always open the linked record; any other user needs the k54 bit set in
            // their permission value.
            regexflag = ((PublicData)PublicData.GetCouterInstance()).isadmin || ((Pscoo & SetOperatorFrm.operatorkind.k54) != 0);
            if (regexflag)
            {
                ShowLinkedRecord(Convert.ToInt64(drrs.Row["recordsqlitedataid"]), matchs[0].Value);
            }
            else
            {
                MessageBox.Show(ResManager.GetString("message_common_nopermission"));
            }
        }
    }
}
