/*
 * Exports the rows of the grid pqd60Fyuqvw to a spreadsheet file on a background worker, and
 * starts data loading or closes the form. The click handlers disable the form's controls, store a
 * mode string in DJv6mO7jSLi and then start a worker with its arguments. The export DoWork handler
 * checks that mode before doing anything. It splits the output across numbered sheets and reports
 * its outcome only through e.Result or e.Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote_FW : Form
    {
        /// <summary>
        /// e.Result receives a plain message string when the grid has no rows, a pair of a final
        /// marker and the file name on success, or a pair of a stop marker and the exception
        /// message on failure. e.Cancel is set only when cancellation is already pending on entry.
        /// </summary>
        private void bwExportToXls_DoWork(object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            object[] dt;
            try
            {
                if (bw.CancellationPending != true)
                {
                    // Any mode other than the export mode returns at once, leaving e.Result null.
                    if (DJv6mO7jSLi != "ExportToXls")
                        return;

                    // The argument is an object array whose first element is the chosen file name.
                    dt = (object[])e.Argument;

                    #region DataPumping

                    var maxRows = pqd60Fyuqvw.Rows.Count;
                    var maxCol = pqd60Fyuqvw.Columns.Count;
                    if (maxRows <= 0)
                    {
                        e.Result = "Немає даних для збереження";
                        return;
                    }

                    var fileName = dt[0].ToString();

                    var objXLs = new NPOIHelper();
                    objXLs.FileName = fileName;

                    var sheetIndex = 0;
                    var sheetRow = 0;
                    for (var row = 0; row < maxRows; row++)
                    {
                        // Each sheet holds a header row plus up to 60000 data rows at sheetRow +
                        // 1. For example, 130000 rows give sheet 1 and sheet 2 with 60000 rows
                        // each and sheet 3 with 10000.
                        if (sheetRow == 0 || sheetRow == 60000)
                        {
                            sheetRow = 0;
                            sheetIndex++;

                            var headerCol = 0;
                            for (var col = 0; col < maxCol; col++)
                            {
                                var column = pqd60Fyuqvw.Columns[col];
                                // The header loop and the data loop use the same inclusion test,
                                // so header positions and cell positions stay aligned.
                                if (column.Visible || string.Compare((string)column.Tag, "Export") == 0)
                                {
                                    objXLs.SetCellValue("Аркуш" + sheetIndex.ToString(), 0, headerCol, column.HeaderText);
                                    headerCol++;
                                }
                            }

                            objXLs.SetColumnWidth("Аркуш" + sheetIndex.ToString(), 15);
                        }

                        var cellCol = 0;
                        for (var col = 0; col < maxCol; col++)
                        {
                            var column = pqd60Fyuqvw.Columns[col];
                            if (column.Visible || string.Compare((string)column.Tag, "Export") == 0)
                            {
                                var tag = (string)column.Tag;
                                // A column whose Tag is an empty string keeps its header and its
                                // position, but its cells are left blank.
                                if (tag != "")
                                {
                                    var value = pqd60Fyuqvw.Rows[row].Cells[col].Value.ToString();
                                    objXLs.SetCellValue("Аркуш" + sheetIndex.ToString(), sheetRow + 1, cellCol, value);
                                }
                                cellCol++;
                            }
                        }

                        sheetRow++;
                    }

                    // Dispose is reached only after every row is written, because an exception
                    // jumps straight to the catch.
                    objXLs.Dispose();
                    #endregion

                    e.Result = new[] { "Фінал", dt[0].ToString() };
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                e.Result = new object[] { "Зупиняюсь. Помилка...", ex.Message };
            }
        }

        /// <summary>
        /// Disables the inputs, shows the progress bar at zero and starts the loading worker with
        /// both dates as tick strings.
        /// </summary>
        private void btnLoadNewListClick(object sender, EventArgs e)
        {
            xYv60GGlHJL.Text = "Заантаження даних ...";

            gOO60wJRIkN.Enabled = false;
            vGK60OiFZZa.Enabled = false;
            Vg760Clv46S.Enabled = false;
            bkg6mT4rdfo.Enabled = false;
            z0L60brBMM5.Enabled = false;
            EuS602Xjpg7.Enabled = false;
            FJA60AZ6aIV.Enabled = false;
            COs6mZliXCh.Enabled = false;
            YSM6mPfeGYe.Enabled = false;
            a6N6mS6i6XI.Enabled = false;
            timepickerEnd.Enabled = false;
            timepickerStart.Enabled = false;
            lnL6mjvpAnE.Enabled = false;

            pqd60Fyuqvw.Enabled = false;
            PEb60aIXuZk.Value = 0;
            PEb60aIXuZk.Visible = true;

            // Date drops the time of day, so the range passed on covers whole days.
            var dateStart = timepickerStart.Value.Date;
            var dateEnd = timepickerEnd.Value.Date;

            DJv6mO7jSLi = "LoadData";
            XXj60ubh7Bv.RunWorkerAsync(new[] { dateStart.Ticks.ToString(), dateEnd.Ticks.ToString() });
        }

        private void btnTabPageClose_Click(object sender, EventArgs e)
        {
            if (XXj60ubh7Bv.IsBusy)
            {
                // CancelAsync only requests a stop. The loop below keeps processing UI messages
                // until the worker has actually finished, and only then is the form closed.
                XXj60ubh7Bv.CancelAsync();
            }

            while (XXj60ubh7Bv.IsBusy)
            {
                Application.DoEvents();
            }

            Close();
        }

        private void btnExportToXls_Click(object sender, EventArgs e)
        {
            string file;
            DialogResult result;

            // A second click is ignored while the export worker is still running.
            if (TwE6mRcgvaW.IsBusy)
                return;

            var saveXls = new SaveFileDialog();
            saveXls.Filter = @"Excel files x86(*.xls)|*.xls|" + @"Excel files x64(*.xlsx)|*.xlsx";
            // The default name is built from both picker dates in dd.MM.yyyy form and always ends
            // in .xls, whichever filter is selected.
            saveXls.FileName = "Повідомлення" + "_" + timepickerStart.Value.ToString("dd.MM.yyyy") + "_" + timepickerEnd.Value.ToString("dd.MM.yyyy") + ".xls";
            result = saveXls.ShowDialog();
            if (result != DialogResult.OK)
            {
                return;
            }

            xYv60GGlHJL.Text = "Збереження даних ...";

            gOO60wJRIkN.Enabled = false;
            vGK60OiFZZa.Enabled = false;
            Vg760Clv46S.Enabled = false;
            bkg6mT4rdfo.Enabled = false;
            z0L60brBMM5.Enabled = false;
            EuS602Xjpg7.Enabled = false;
            FJA60AZ6aIV.Enabled = false;
            COs6mZliXCh.Enabled = false;

            pqd60Fyuqvw.Enabled = false;
            // The mode must be set before RunWorkerAsync, because the export DoWork handler
            // returns without doing anything unless it sees this value.
            DJv6mO7jSLi = "ExportToXls";
            file = saveXls.FileName;
            YSM6mPfeGYe.Enabled = false;
            TwE6mRcgvaW.RunWorkerAsync(new object[] { file });
        }
    }
}
