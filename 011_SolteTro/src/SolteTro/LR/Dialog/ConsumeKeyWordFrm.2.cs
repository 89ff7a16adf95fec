/*
 * Dialog for keeping a list of keywords in the "List" table of KeywordDataSet, with add, edit and
 * delete handlers and a progress bar. Add and edit pass a row and its table to a ConsumeKeyEditFrm
 * dialog and act only when it returns OK. After each accepted change the handler rebuilds
 * SourceTable["condition"] from every row left in the table. When the form is shown, the progress
 * bar moves forward by one step.
 */
namespace SolteTro.LR.Dialog
{
    using SolteTro.LR.DS;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class ConsumeKeyWordFrm : Form
    {
        /// <summary>
        /// Adds to the double progressValue a step that shrinks as the bar fills: 5.2 below 65, 1.6
        /// below 85, 0.2 below 95, then 0.04 below 100. For example, a bar and counter at 60 go to
        /// 65.2, shown as 65, and the next call adds 1.6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdvanceProgress()
        {
            if (this.ProgressBar.Value < 65)
            {
                this.progressValue += 5.2;
            }
            else if (this.ProgressBar.Value < 85)
            {
                this.progressValue += 1.6;
            }
            else if (this.ProgressBar.Value < 95)
            {
                this.progressValue += 0.2;
            }
            else if (this.ProgressBar.Value < 100)
            {
                this.progressValue += 0.04;
            }
            else
            {
                // Once the bar shows 100 or more, the counter stops growing.
                return;
            }
            // This keeps the bar from being set above 100 when the last step overshoots.
            // Convert.ToInt32 rounds to nearest, so 62.4 shows as 62.
            if (this.progressValue <= 100.0)
            {
                this.ProgressBar.Value = Convert.ToInt32(this.progressValue);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleShown(object sender, EventArgs e)
        {
            this.AdvanceProgress();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleAddClick(object sender, EventArgs e)
        {
            ConsumeKeyEditFrm frm = new ConsumeKeyEditFrm(false);
            frm.Text = ResourceStrings.AddKeywordTitle();
            // The new row is built from the table's schema but stays out of the table until the
            // dialog returns OK, so a cancel leaves no trace.
            DataRow target = this.KeywordDataSet.Tables["List"].NewRow();
            frm.setcable(target);
            DataTable table = this.KeywordDataSet.Tables["List"];
            frm.setTable(table);
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            table.Rows.Add(target);
            char ch = ' ';
            string text = "";
            // Each row is flattened by skipping column 0 and joining the trimmed values of the
            // other columns with single spaces. Rows [1,"a"," b "] and [2,"c",""] give "a b c  ",
            // and the trailing space is then cut, leaving "a b c ".
            foreach (DataRow row in this.KeywordDataSet.Tables["List"].Rows)
            {
                object[] itemArray = row.ItemArray;
                int index = 1;
                while (index < itemArray.Length)
                {
                    text = text + itemArray[index].ToString().Trim() + ch;
                    index++;
                }
            }
            if (text != "")
            {
                this.SourceTable["condition"] = text.Substring(0, text.Length - 1);
            }
            else
            {
                this.SourceTable["condition"] = text;
            }
            // The binding source moves to the new row by looking up its ID value as a string.
            int position = this.KeywordBindingSource.Find("ID", target["ID"].ToString());
            this.KeywordBindingSource.Position = position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleEditClick(object sender, EventArgs e)
        {
            if (this.KeywordBindingSource.Current == null)
            {
                return;
            }
            // The value in the first cell of the first selected grid row is used as the row index
            // into the "List" table.
            int rowIndex = Convert.ToInt32(this.ResultsGrid.SelectedRows[0].Cells[0].Value.ToString());
            ConsumeKeyEditFrm frm = new ConsumeKeyEditFrm(true);
            frm.Text = ResourceStrings.EditKeywordTitle();
            DataRow target = this.KeywordDataSet.Tables["List"].Rows[rowIndex];
            frm.setcable(target);
            DataTable table = this.KeywordDataSet.Tables["List"];
            frm.setTable(table);
            // The row is already in the table, so no Add is needed. Only the condition string is
            // rebuilt.
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            char ch = ' ';
            string text = "";
            foreach (DataRow row in this.KeywordDataSet.Tables["List"].Rows)
            {
                object[] itemArray = row.ItemArray;
                int index = 1;
                while (index < itemArray.Length)
                {
                    text = text + itemArray[index].ToString().Trim() + ch;
                    index++;
                }
            }
            if (text != "")
            {
                this.SourceTable["condition"] = text.Substring(0, text.Length - 1);
            }
            else
            {
                this.SourceTable["condition"] = text;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleDeleteClick(object sender, EventArgs e)
        {
            try
            {
                if (this.KeywordBindingSource.Current != null)
                {
                    DialogResult result = MessageBox.Show(ResourceStrings.DeleteConfirmText(), ResourceStrings.DeleteConfirmCaption(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)
                    {
                        int rowIndex = 0;
                        foreach (DataGridViewRow gridRow in this.ResultsGrid.SelectedRows)
                        {
                            // Each selected grid row's first cell gives the index of the table row
                            // to delete.
                            rowIndex = Convert.ToInt32(gridRow.Cells[0].Value.ToString());
                            this.KeywordDataSet.Tables["List"].Rows[rowIndex].Delete();
                        }
                        // AcceptChanges removes the rows marked deleted. Without it, the loop
                        // below would read ItemArray on deleted rows, which throws.
                        this.KeywordDataSet.AcceptChanges();
                        char ch = ' ';
                        string text = "";
                        foreach (DataRow row in this.KeywordDataSet.Tables["List"].Rows)
                        {
                            object[] itemArray = row.ItemArray;
                            int index = 1;
                            while (index < itemArray.Length)
                            {
                                text = text + itemArray[index].ToString().Trim() + ch;
                                index++;
                            }
                        }
                        if (text != "")
                        {
                            this.SourceTable["condition"] = text.Substring(0, text.Length - 1);
                        }
                        else
                        {
                            this.SourceTable["condition"] = text;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure during deletion or the rebuild is shown as a plain message box
                // instead of propagating.
                MessageBox.Show(exception.Message);
            }
        }
    }
}
