/*
 * Builds a filtered query from a search dialog's text and option plus the range of two date
 * pickers, then hands it to the background worker NCYSccpugSs while the form shows a search in
 * progress. The same worker's IsBusy flag stops a new query or an edit from starting while a run
 * is under way, and closing the form cancels the worker and waits for it. The tab-like index
 * qhwScy7GXyX.SelectedIndex picks between two variants both in query building and in editing.
 * Editing opens a gongji dialog on the current row and passes the edited values to updategongji.
 */
using C1.Win.C1FlexGrid;
using ICSharpCode.SharpZipLib.Zip;
using SolteTro;
using SolteTro.LR.feydj;
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using Newtonsoft.Json.Linq;
using SHDocVw;
using System;
using System.Data;
using System.Data.SQLite;
using System.Management;
using System.Windows.Forms;

namespace SolteTro.LR.feydj
{
    public partial class frmMaliciousVisitors : Form
    {
        private void QueryVisitLogs(string filter, string option)
        {
            try
            {
                string optionValue = "";
                string condition;
                string sql;
                string[] parts;
                // Quotes are doubled before the values are spliced into SQL literals, so O'Brien
                // becomes O''Brien; a null value stays null.
                filter = EscapeSqlText(filter);
                option = EscapeSqlText(option);
                // The option is compared after escaping, so the four known option texts are
                // matched in their escaped form.
                if (option == option1Text())
                {
                    option = "";
                }
                else if (option == option2Text())
                {
                    option = "";
                    optionValue = "";
                }
                else if (option == option3Text())
                {
                    option = "";
                    optionValue = "";
                }
                else if (option == option4Text())
                {
                    option = "";
                    optionValue = "";
                }
                condition = "";
                // The condition depends on which of filter, option and optionValue are non-empty,
                // checked from the most complete combination down to the option alone.
                if (!string.IsNullOrEmpty(filter) && !string.IsNullOrEmpty(option) && !string.IsNullOrEmpty(optionValue))
                {
                    parts = new string[6];
                    // Index 1 and any other index pick different fragment sets around the same
                    // values.
                    if (this.qhwScy7GXyX.SelectedIndex == 1)
                    {
                        parts[0] = "";
                        parts[1] = filter;
                        parts[2] = "";
                        parts[3] = option;
                        parts[4] = "";
                        parts[5] = optionValue;
                    }
                    else
                    {
                        parts[0] = "";
                        parts[1] = filter;
                        parts[2] = "";
                        parts[3] = option;
                        parts[4] = "";
                        parts[5] = optionValue;
                    }
                    condition = string.Concat(parts);
                }
                else if (!string.IsNullOrEmpty(filter))
                {
                    if (!string.IsNullOrEmpty(option))
                    {
                        parts = new string[5];
                        if (this.qhwScy7GXyX.SelectedIndex == 1)
                        {
                            parts[0] = "";
                        }
                        else
                        {
                            parts[0] = "";
                        }
                        parts[1] = filter;
                        parts[2] = "";
                        parts[3] = option;
                        parts[4] = "";
                        condition = string.Concat(parts);
                    }
                    else if (this.qhwScy7GXyX.SelectedIndex == 1)
                    {
                        condition = string.Concat("", filter, "");
                    }
                    else
                    {
                        condition = string.Concat("", filter, "");
                    }
                }
                else if (!string.IsNullOrEmpty(option))
                {
                    if (!string.IsNullOrEmpty(optionValue))
                    {
                        condition = string.Concat("", option, "", optionValue);
                    }
                    else if (this.qhwScy7GXyX.SelectedIndex == 1)
                    {
                        condition = string.Concat("", option, "");
                    }
                    else
                    {
                        condition = string.Concat("", option, "");
                    }
                }
                else
                {
                    // With neither filter nor option there is nothing to filter on, so no query
                    // starts and the controls are left as they are.
                    return;
                }
                // Index 0 picks one base query and any other index picks the other, with the
                // condition appended to it.
                if (this.qhwScy7GXyX.SelectedIndex == 0)
                {
                    sql = string.Concat("", condition);
                }
                else
                {
                    sql = string.Concat("", condition);
                }
                // string.Format fills the {0} and {1} placeholders with the two picker dates. A
                // literal brace in the filter text would make Format throw, and the catch below
                // would then log it.
                sql = string.Format(sql, new string[] { this.dateTimePicker1.Value.ToString(""), this.dateTimePicker2.Value.ToString("") });
                // This check comes after the SQL is built, so a search requested during a run is
                // dropped without notice.
                if (this.NCYSccpugSs.IsBusy)
                {
                    return;
                }
                // Buttons are disabled, and the progress bar is reset to 0 and shown, before the
                // worker starts, so the UI reflects the running search.
                this.CgsScmYuMCq.Enabled = false;
                this.edWSckLrFJq.Enabled = false;
                this.bxJSc0S6lcW.Enabled = false;
                this.a4uSMzfIH1v.Enabled = false;
                this.mP5ScYbn5ul.Enabled = false;
                this.MSfSMvqm8Mb.Value = 0;
                this.MSfSMvqm8Mb.Visible = true;
                this.gvPScgleAUx.Enabled = true;
                this.UpFSMfy6wVY.Text = searchingText();
                this.dl5ScuVCVHU = "";
                this.UseWaitCursor = true;
                // The finished SQL goes to the worker as its argument.
                this.NCYSccpugSs.RunWorkerAsync(sql);
            }
            catch (Exception exception)
            {
                // Any failure is only logged. If it happens before the controls are disabled, the
                // form stays usable.
                writeLog(exception.ToString());
            }
        }

        /// <summary>
        /// Returns the text with each single quote doubled for use inside a quoted SQL literal, or
        /// null for null input.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void DataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Every grid data error is cancelled here, and nothing is shown or logged.
            e.Cancel = true;
        }

        private void frmMaliciousVisitors_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancellation is only requested. The loop then pumps messages until the worker
            // reports it is no longer busy, so the form does not finish closing while it runs.
            if (this.NCYSccpugSs.IsBusy)
            {
                this.NCYSccpugSs.CancelAsync();
            }
            while (this.NCYSccpugSs.IsBusy)
            {
                Application.DoEvents();
            }
        }

        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            this.searchmalicious();
        }

        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            Frm_SeaarchGongji frmSeaarchGongj = new Frm_SeaarchGongji();
            // The dialog's label depends on the current mode. Cancelling the dialog ends without
            // running a query.
            if (this.qhwScy7GXyX.SelectedIndex == 1)
            {
                frmSeaarchGongj.label1.Text = labelok1();
            }
            else
            {
                frmSeaarchGongj.label1.Text = labelok0();
            }
            if (frmSeaarchGongj.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            this.QueryVisitLogs(frmSeaarchGongj.textBox1.Text, frmSeaarchGongj.comboBox1.Text);
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            // Editing is refused while a search runs, and also when no row is current.
            if (this.NCYSccpugSs.IsBusy)
            {
                return;
            }
            object current = this.caqSc84gO59.Current;
            if (current == null)
            {
                return;
            }
            // The cast requires the binding source's items to be DataRowView.
            DataRowView dataRowView = (DataRowView)current;
            gongji _gongji = new gongji();
            _gongji.ClientIP = dataRowView[""].ToString();
            _gongji.Title = dataRowView[""].ToString();
            _gongji.Account = dataRowView[""].ToString();
            _gongji.LoadData();
            _gongji.ShowInTaskbar = false;
            string str = "";
            string str1 = "";
            string str2 = dataRowView[""].ToString();
            // Only one of str and str1 is read from the row, chosen by mode. The other stays empty
            // when both are passed to updategongji.
            if (this.qhwScy7GXyX.SelectedIndex == 0)
            {
                str = dataRowView[""].ToString();
            }
            else
            {
                str1 = dataRowView[""].ToString();
            }
            // Only OK applies the edited IP, title and account. Any other result discards them.
            if (_gongji.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            updategongji(str, str1, _gongji.ClientIP, _gongji.Title, _gongji.Account, str2);
        }
    }
}
