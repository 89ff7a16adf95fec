using Access;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class RENTEVAN_RecordsSqlite : Form
    {
        /// <summary>
        /// Reruns the selected record's search with keywords the operator edits first; nothing
        /// happens when no row is selected, the record id is empty or the keyword dialog is not
        /// confirmed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartSearch()
        {
            try
            {
                object current = this.recordsBindingSource.Current;
                bool flag = current == null;
                if (flag)
                {
                    return;
                }
                DataRowView dataRowView = (DataRowView)current;
                string keywords = dataRowView["keywords"].ToString();
                string value = dataRowView["id"].ToString();
                // The creation time goes to the worker as a tick count in string form, because the
                // worker argument is a string array.
                DateTime createTime = Convert.ToDateTime(dataRowView[(string)LookupString(15272)]);
                string ticks = createTime.Ticks.ToString();
                // The tick string is built before this check, so a missing id still costs the date
                // conversion, and a bad date ends the method silently through the empty catch.
                bool flag2 = string.IsNullOrEmpty(value);
                if (flag2)
                {
                    ShowMessage(LookupString(799590));
                    return;
                }
                RENTEVAN_KeyWordEdit rentevan_KeyWordEdit = new RENTEVAN_KeyWordEdit(keywords);
                if (rentevan_KeyWordEdit.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Progress, timer, status text and wait state are set only after the operator
                // confirms, so cancelling leaves the view untouched.
                this.progressBar.Value = 0;
                this.progressBar.Visible = true;
                this.refreshTimer.Enabled = true;
                this.statusLabel.Text = (string)FetchRecordCount();
                this.ResetRecordView();
                this.statusMessage = (string)LookupString(100266);
                SetWaitState(this, true);
                // The edited keywords and the original keywords both travel in this one string,
                // joined by the shared separator; the original value is appended last and is not
                // encoded, unlike the first two fields.
                string text = string.Concat(new object[]
                {
                    EncodeValue(dataRowView[(string)LookupString(17178)].ToString()),
                    BrowserStartupHelper.SeparatorChar,
                    EncodeValue(rentevan_KeyWordEdit._keywords),
                    BrowserStartupHelper.SeparatorChar,
                    (string)LookupString(799570),
                    BrowserStartupHelper.SeparatorChar,
                    keywords
                });
                // The worker expects this order: combined search text, record id, creation ticks.
                string[] para = new string[]
                {
                    text,
                    value,
                    ticks
                };
                this.loadWorker.RunWorkerAsync(para);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the selected record after a Yes/No warning whose default button is No, so
        /// pressing Enter does not start the rebuild.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnConfirmClick(object sender, EventArgs e)
        {
            try
            {
                object current = this.recordsBindingSource.Current;
                bool flag = current == null;
                if (flag)
                {
                    return;
                }
                DataRowView dataRowView = (DataRowView)current;
                string caption = (string)LoadStartDate();
                string text = (string)LoadEndDate();
                DialogResult dialogResult = MessageBox.Show(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (dialogResult != DialogResult.Yes)
                {
                    return;
                }
                this.progressBar.Value = 0;
                this.progressBar.Visible = true;
                this.refreshTimer.Enabled = true;
                this.statusLabel.Text = (string)LoadStatusFilter();
                this.ResetRecordView();
                this.statusMessage = (string)LookupString(36802);
                SetWaitState(this, true);
                DateTime createTime = Convert.ToDateTime(dataRowView.Row[(string)LookupString(15272)]);
                string ticks = createTime.Ticks.ToString();
                // This call passes two strings, id then ticks, while the search passes three, so
                // the worker can tell the two requests apart by the array length.
                this.loadWorker.RunWorkerAsync(new string[]
                {
                    dataRowView.Row["id"].ToString(),
                    ticks
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Offers only data columns: columns whose name contains the prefix and columns whose data
        /// property is excluded are left out of the chooser.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSetColumnsClick(object sender, EventArgs e)
        {
            try
            {
                RecordsColumnFrm recordsColumnFrm = new RecordsColumnFrm();
                recordsColumnFrm.issetcol = true;
                foreach (object obj in this.recordsGrid.Columns)
                {
                    DataGridViewColumn dataGridViewColumn = (DataGridViewColumn)obj;
                    bool flag = !dataGridViewColumn.Name.Contains(this.columnPrefix);
                    if (flag)
                    {
                        bool flag2 = Array.IndexOf<string>(this.excludedColumns, dataGridViewColumn.DataPropertyName) == -1;
                        if (flag2)
                        {
                            // The header text is the key here, so two offered columns with the
                            // same header make Add throw, and the error is shown by the catch
                            // below.
                            recordsColumnFrm.allcols.Add(dataGridViewColumn.HeaderText, dataGridViewColumn.DataPropertyName);
                        }
                    }
                }
                bool flag4 = recordsColumnFrm.ShowDialog(this) == DialogResult.OK;
                if (flag4)
                {
                    // The menu is rebuilt only when the column dialog returns OK.
                    this.buildstatemenu();
                }
            }
            catch (Exception ex)
            {
                this.showerr(ex.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks come in with a negative index and are ignored.
                bool flag = e.RowIndex < 0 || e.ColumnIndex < 0;
                if (flag)
                {
                    return;
                }
                DataGridViewColumn dataGridViewColumn = this.recordsGrid.Columns[e.ColumnIndex];
                bool flag2 = dataGridViewColumn == null;
                if (flag2)
                {
                    return;
                }
                bool flag3 = dataGridViewColumn.Name.Contains(this.columnPrefix);
                if (flag3)
                {
                    return;
                }
                string text = dataGridViewColumn.DataPropertyName;
                switch (text)
                {
                    case "uri":
                    case "title":
                    case "intercepturltxt":
                    case "keywords":
                    case "keepopentxt":
                    case "isbykefuportstr":
                    {
                        object current = this.recordsBindingSource.Current;
                        bool flag4 = current == null;
                        if (flag4)
                        {
                            return;
                        }
                        DataRowView dataRowView = (DataRowView)current;
                        // These text columns open their value only when it is non-empty.
                        string value = (string)CheckString(dataRowView.Row[dataGridViewColumn.DataPropertyName]);
                        bool flag5 = !string.IsNullOrEmpty(value);
                        if (flag5)
                        {
                            IsValidFormData(value);
                        }
                        return;
                    }
                    case "pgzjh":
                    case "pgzjo":
                    {
                        // The displayed cell text only decides whether to act; the note itself
                        // comes from the underlying row value.
                        string cellText = (string)this.recordsGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                        bool flag6 = string.IsNullOrEmpty(cellText);
                        if (flag6)
                        {
                            return;
                        }
                        object current = this.recordsBindingSource.Current;
                        bool flag7 = current == null;
                        if (flag7)
                        {
                            return;
                        }
                        DataRowView dataRowView = (DataRowView)current;
                        string input = dataRowView[text].ToString();
                        Regex regex = new Regex((string)LookupString(45688));
                        MatchCollection matches = regex.Matches(input);
                        // With no match there is nothing to open, so the permission check is never
                        // reached.
                        bool flag8 = matches.Count <= 0;
                        if (flag8)
                        {
                            return;
                        }
                        SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)((PublicData)GetCurrentUserData()).quanxianint;
                        // Administrators, or operators whose permission flags include k54, may
                        // open the note; everyone else gets a message instead.
                        bool allowed = GetPublicDataIsAdmin(GetCurrentUserData()) || (operatorkind & SetOperatorFrm.operatorkind.k54) != 0;
                        if (!allowed)
                        {
                            ShowMessage(LoadRemarkList());
                            return;
                        }
                        // Only the first match is used when the value contains several.
                        string note = matches[0].Value;
                        this.EditViewNote(Convert.ToInt32(dataRowView.Row[(string)LookupString(14698)]), note);
                        return;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
