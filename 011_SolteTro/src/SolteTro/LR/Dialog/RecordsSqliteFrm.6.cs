/*
 * Handlers for the records form that act on the grid's current row: editing the name and note,
 * editing the score, a confirmed row action, viewing name and note, and picking columns. The edit,
 * score and confirm handlers share one path. Each reads the selected DataRowView, gets the user's
 * answer from a modal dialog, then shows the progress bar, starts busyTimer and calls
 * PrepareBackgroundWork. It then sets currentQuery to a key for the operation just before
 * dataLoadWorker.RunWorkerAsync gets a string array. That array always ends with the row id and
 * the "抓拍时间" value as DateTime ticks.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Data.SQLite;
using Microsoft.Win32;
using System.Web.Configuration;
using Newtonsoft.Json;
using System.Web;
using System.Management;
namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm : Form
    {
        /// <summary>
        /// Fills ChangeCname from the current row. Extra permission checks, rowid and guid apply
        /// only when the name or note matches the id pattern. The save is queued only after OK and
        /// a real change.
        /// </summary>
        private void EditRecordClick(object sender, EventArgs e)
        {
            String Operators;
            Regex reg;
            MatchCollection matches, matches2;
            bool vipquan, changed;
            SetOperatorFrm.operatorkind quanxian;
            try
            {
                object obj = recordsBindingSource.Current;
                if (obj != null)
                {
                    DataRowView dr = (DataRowView)obj;
                    ChangeCname ecnf = new ChangeCname();
                    ecnf.HistoryRow = dr;
                    ecnf.Cid = dr["id"].ToString();
                    ecnf.visitorname = dr[GetString(16186)].ToString();
                    ecnf.visitornote = dr[GetString(16200)].ToString();
                    Operators = dr["操作人"].ToString();
                    ecnf.Operators = Operators;
                    // Anchored at the start: an optional "c", then "id", then one or more digits.
                    // "cid42x" yields "cid42"; "xid42" does not match. The whole match, prefix
                    // included, later becomes guid.
                    reg = new Regex("^c?id([0-9]{1,})");
                    matches = reg.Matches(dr[GetString(16186)].ToString());
                    matches2 = reg.Matches(dr[GetString(16200)].ToString());
                    if (matches.Count > 0 || matches2.Count > 0)
                    {
                        // Access is granted if the k2 purview is nonzero or the k54 bit is set in
                        // quanxianint; otherwise a message is shown and nothing opens.
                        vipquan = GetOperatorPurview(SetOperatorFrm.operatorkind.k2) != 0;
                        quanxian = (SetOperatorFrm.operatorkind)((PublicData)PublicData.getInstance()).quanxianint;
                        vipquan = vipquan || (quanxian & SetOperatorFrm.operatorkind.k54) != 0;
                        if (!vipquan)
                        {
                            ShowMessage3(GetSyncStatus());
                            return;
                        }
                        string separator = GetString(40784);
                        // Only when the k15 bit is set, the login name must be a whole entry of
                        // Operators. Both sides are wrapped in the separator, so with "," the list
                        // "ann,bob" becomes ",ann,bob,", which contains ",bob," but not ",bo,".
                        // The match ignores case.
                        if ((quanxian & SetOperatorFrm.operatorkind.k15) != 0
                            && string.Concat(separator, Operators, separator).IndexOf(string.Concat(separator, GetLoginName(GetSettingsDefault()), separator), StringComparison.OrdinalIgnoreCase) == -1)
                        {
                            ShowMessage3(GetVisitorCount());
                            return;
                        }
                        ecnf.rowid = Convert.ToInt32(dr["id"]);
                        // A match in the name wins; the note's match fills guid only while guid is
                        // still empty.
                        if (matches.Count > 0)
                        {
                            ecnf.guid = matches[0].Value;
                        }
                        if (string.IsNullOrEmpty(ecnf.guid) && matches2.Count > 0)
                        {
                            ecnf.guid = matches2[0].Value;
                        }
                    }
                    // Read before the dialog opens. A value that cannot convert to DateTime
                    // throws, and the empty catch ends the handler without showing anything.
                    String time = Convert.ToDateTime(dr["抓拍时间"]).Ticks.ToString();
                    if (ecnf.ShowDialog(this) != DialogResult.OK) return;
                    // The baseline is the row's current text unless the dialog supplied an
                    // original name or note. string.Compare here is culture-sensitive and
                    // case-sensitive.
                    if (string.IsNullOrEmpty(ecnf.OVisitorNote) && string.IsNullOrEmpty(ecnf.OVisitorName))
                    {
                        changed = string.Compare(ecnf.visitorname, dr[GetString(16186)].ToString()) != 0
                            || string.Compare(ecnf.visitornote, dr[GetString(16200)].ToString()) != 0;
                    }
                    else
                    {
                        changed = string.Compare(ecnf.visitorname, ecnf.OVisitorName) != 0
                            || string.Compare(ecnf.visitornote, ecnf.OVisitorNote) != 0;
                    }
                    if (!changed) return;
                    progressBar.Value = 0;
                    progressBar.Visible = true;
                    busyTimer.Enabled = true;
                    statusLabel.Text = PublicData.getInstance().getmsg(ECMSG.保存中_数据qq48x);
                    PrepareBackgroundWork();
                    currentQuery = GetString(100136);
                    UseWaitCursor = true;
                    // Argument order is name, note, id, ticks.
                    dataLoadWorker.RunWorkerAsync(new string[] { ecnf.visitorname, ecnf.visitornote, dr["id"].ToString(), time });
                }
            }
            catch { }

        }
        /// <summary>
        /// The lookup result must be a string[] with Cid, name and note at indexes 0 to 2. A null
        /// result shows nothing, and a bad cast or shorter array throws into the empty catch.
        /// </summary>
        private void OpenViewNoteDialog(int rowid, string guid)
        {
            try
            {
                string[] paraobject = (string[])GetRecordNameByIndex(rowid);
                if (paraobject != null)
                {
                    ViewNameNoteFrm ecnf = new ViewNameNoteFrm();
                    ecnf.rowid = rowid;
                    ecnf.Cid = paraobject[0];
                    SetViewNameNoteVisitorName(ecnf, paraobject[1]);
                    SetViewNameNoteVisitorNote(ecnf, paraobject[2]);
                    ecnf.guid = guid;
                    ecnf.ShowDialog(this);
                }
            }
            catch { }
        }
        //修改评分
        private void OpenScoreDialog(object sender, EventArgs e)
        {
            try
            {
                object obj = recordsBindingSource.Current;
                if (obj != null)
                {
                    DataRowView dr = (DataRowView)obj;
                    ScoreFrm ecnf = new ScoreFrm();
                    ecnf.textBox1.Text = dr["录制时间"].ToString();
                    int score = 0;
                    // An empty or non-numeric cell leaves score at 0. A value outside the
                    // NumericUpDown range throws on assignment and is swallowed.
                    int.TryParse(dr[GetString(67692)].ToString(), out score);
                    ecnf.numericUpDown1.Value = score;
                    String time = Convert.ToDateTime(dr["抓拍时间"]).Ticks.ToString();
                    if (ecnf.ShowDialog(this) == DialogResult.OK)
                    {
                        progressBar.Value = 0;
                        progressBar.Visible = true;
                        busyTimer.Enabled = true;
                        statusLabel.Text = PublicData.getInstance().getmsg(ECMSG.保存中_数据qq48x);
                        PrepareBackgroundWork();
                        // The same GetString(67692) key serves as the score column name and as the
                        // operation key.
                        currentQuery = GetString(67692);
                        UseWaitCursor = true;
                        // Sends the score, the possibly edited textBox1 text prefilled from
                        // "录制时间", the id and the ticks.
                        dataLoadWorker.RunWorkerAsync(new string[] { ecnf.numericUpDown1.Value.ToString(), ecnf.textBox1.Text, dr["id"].ToString(), time });
                    }
                }
            }
            catch { }

        }
        private void NoOpClick(object sender, EventArgs e)
        {
        }
        private void ConfirmAndExport(object sender, EventArgs e)
        {
            string tipTitle, tipMsg,time;
            DialogResult rsult;
            try
            {
                object obj = recordsBindingSource.Current;
                if (obj != null)
                {
                    DataRowView dr = (DataRowView)obj;
                    tipTitle = "警告信息";
                    tipMsg = PublicData.getInstance().getmsg(ECMSG.确定要删除此行数据EG31);
                    // Button2 is the default, so pressing Enter answers No. Only an explicit Yes
                    // continues.
                    rsult = MessageBox.Show(this, tipMsg, tipTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    if (rsult != DialogResult.Yes) return;
                    progressBar.Value = 0;
                    progressBar.Visible = true;
                    busyTimer.Enabled = true;
                    statusLabel.Text = PublicData.getInstance().getmsg(ECMSG.保存中_数据qq48x);
                    PrepareBackgroundWork();
                    currentQuery = GetString(36802);
                    UseWaitCursor = true;
                    time = Convert.ToDateTime(dr["抓拍时间"]).Ticks.ToString();
                    // Unlike the edit handlers, only two elements are passed: id and ticks.
                    dataLoadWorker.RunWorkerAsync(new String[] { dr["id"].ToString(), time });


                }
            }
            catch { }

        }
        /// <summary>
        /// Offers every grid column except the one named columnFilter and those whose
        /// DataPropertyName is in excludedColumns. The menu is rebuilt only after OK.
        /// </summary>
        private void ConfigureColumns(object sender, EventArgs e)
        {
            try
            {
                RecordsColumnFrm rscf = new RecordsColumnFrm();
                rscf.issetcol = true;
                foreach (DataGridViewColumn col in recordsGrid.Columns)
                {
                    if (col.Name != columnFilter && Array.IndexOf(excludedColumns, col.DataPropertyName) == -1)
                    {
                        rscf.allcols.Add(col.HeaderText, col.DataPropertyName);
                    }
                }
                if (rscf.ShowDialog(this) == DialogResult.OK)
                {
                    buildstatemenu();
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, failures here are written to the debug log instead of
                // being dropped silently.
                WriteDebugMessage(ex.ToString());
            }
        }
    }
}
