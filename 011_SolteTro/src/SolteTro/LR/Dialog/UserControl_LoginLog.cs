/*
 * Formats the login log grid's cells and handles its reload, single-cell copy, selection-based
 * event cancellation and export actions. The grid formatting handler rewrites each displayed value
 * by column name, sometimes reading sibling cells in the same row. The export handler collects the
 * date range, filter and search text and starts a background worker with them. Each handler
 * swallows its own exceptions, so a failure leaves the grid or clipboard unchanged instead of
 * surfacing to the user.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class UserControl_LoginLog : UserControl
    {
        private void LogGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                DateTime vDate = DateTime.MinValue;
                int vWeek;
                string week;

                // Columns are matched by name, so renaming a grid column silently disables its
                // formatting here.
                if (logGrid.Columns[e.ColumnIndex].Name == "LASTLOGINDATE")
                {
                    if (e.Value != null && !e.Value.Equals(DBNull.Value))
                    {
                        // Seconds are dropped, so a value of 14:05:37 shows as "yyyy-MM-dd 14:05".
                        e.Value = ((DateTime)e.Value).ToString("yyyy-MM-dd HH:mm");
                    }
                }
                else if (logGrid.Columns[e.ColumnIndex].Name == "CREATEDATETIME")
                {
                    if (e.Value != null && !e.Value.Equals(DBNull.Value))
                    {
                        e.Value = ((DateTime)e.Value).ToString("yyyy-MM-dd HH:mm");
                    }
                }
                else if (logGrid.Columns[e.ColumnIndex].Name == "UPDATEDATETIME")
                {
                    if (e.Value != null && !e.Value.Equals(DBNull.Value))
                    {
                        e.Value = ((DateTime)e.Value).ToString("yyyy-MM-dd HH:mm");
                    }
                    else
                    {
                        // Unlike the other date columns, an empty update time is replaced with
                        // resource text rather than left blank.
                        e.Value = Properties.Resources.UpdateDateEmptyText;
                    }
                }
                else if (logGrid.Columns[e.ColumnIndex].Name == "WDATE")
                {
                    if (e.Value != null && !e.Value.Equals(DBNull.Value))
                    {
                        vDate = (DateTime)e.Value;
                        // Shows the day of the month minus one before the suffix; a date on the
                        // 8th gives "7" plus the suffix, then " (" and the month/day with a
                        // trailing "~".
                        e.Value = vDate.Day - 1 + Properties.Resources.WeekSuffix + " (" + vDate.ToString("MM/dd~");
                    }
                }
                else if (logGrid.Columns[e.ColumnIndex].Name == "WDAY")
                {
                    // A DBNull value makes this conversion throw, which the outer catch logs,
                    // leaving the cell unformatted.
                    vWeek = Convert.ToInt32(e.Value);
                    week = string.Empty;
                    try
                    {
                        // A missing WWEEK column or a null cell throws here; the empty catch keeps
                        // week as an empty string.
                        week = logGrid.Rows[e.RowIndex].Cells["WWEEK"].Value.ToString();
                    }
                    catch
                    { }
                    e.Value = FormatWeekDay(vWeek, week);
                }
                else if (logGrid.Columns[e.ColumnIndex].Name == "WTIME")
                {
                    try
                    {
                        if (e.Value != null && !e.Value.Equals(DBNull.Value))
                        {
                            string timeText = e.Value.ToString();
                            if (!string.IsNullOrEmpty(timeText))
                            {
                                bool hideTime = false;
                                int timeType = Convert.ToInt32(logGrid.Rows[e.RowIndex].Cells["WTYPE"].Value);
                                // Time is blanked for WTYPE 5 whatever the text, and for WTYPE 1
                                // to 3 only when the text is exactly "0"; WTYPE 2 with "8" stays
                                // visible.
                                if ((timeType >= 1 && timeType <= 3 && timeText.Equals("0")) || timeType == 5)
                                {
                                    hideTime = true;
                                }
                                if (hideTime)
                                {
                                    e.Value = string.Empty;
                                }
                            }
                        }
                    }
                    catch
                    { }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("LogGridCellFormatting : " + ex.ToString());
            }
        }

        private void ReloadLogs(object sender, EventArgs e)
        {
            try
            {
                // Any failure during reload is discarded, so the grid keeps its previous contents.
                LoadLoginLogs();
            }
            catch
            { }
        }

        private void CopySelectedCell(object sender, EventArgs e)
        {
            try
            {
                // Copies only when exactly one cell is selected; a null cell value throws and the
                // clipboard is left as it was.
                if (logGrid.SelectedCells.Count == 1)
                {
                    string text = logGrid.SelectedCells[0].Value.ToString();
                    Clipboard.SetText(text);
                }
            }
            catch
            { }
        }

        private void HandleClosing(object sender, CancelEventArgs e)
        {
            try
            {
                // The event is cancelled unless exactly one cell is selected, which matches the
                // condition under which copying does anything.
                if (logGrid.SelectedCells.Count != 1)
                {
                    e.Cancel = true;
                }
            }
            catch
            { }
        }

        private void ExportLog(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1;
            string FileName;
            string querystr;
            string sdata;
            try
            {
                // Skips the request entirely while a previous export is still running, since
                // RunWorkerAsync throws on a busy worker.
                if (!exportWorker.IsBusy)
                {
                    saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Filter = "xlsx (*.xlsx)|*.xlsx";
                    // The default file name embeds both picker dates in the resource-defined
                    // format, joined by "~".
                    saveFileDialog1.FileName = Properties.Resources.LoginLogFilePrefix
                        + startDatePicker.Value.ToString(Properties.Resources.FileDateFormat)
                        + "~"
                        + endDatePicker.Value.ToString(Properties.Resources.FileDateFormat)
                        + ".xlsx";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        FileName = saveFileDialog1.FileName;
                        querystr = filterCombo.Text.Trim();
                        sdata = searchTextBox.Text.Trim();
                        exportPath = "LoginLog";
                        UseWaitCursor = true;
                        ShowProgress();
                        // The argument array carries start date, end date, filter text, search
                        // text and file name in that fixed order, so any reader of it depends on
                        // those positions.
                        exportWorker.RunWorkerAsync(new object[]
                        {
                            startDatePicker.Value,
                            endDatePicker.Value,
                            querystr,
                            sdata,
                            FileName
                        });
                    }
                }
            }
            catch
            { }
        }
    }
}
