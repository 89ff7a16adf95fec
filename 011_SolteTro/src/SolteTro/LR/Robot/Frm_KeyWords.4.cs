/*
 * Handles the end of the form's background work. It reads currentOperation and the worker's result
 * to decide what finished. For a keyword download it parses the returned stream into the kind and
 * kind-date datasets and rebuilds the paging bar. For other operations it matches the result
 * string, turns the form's controls back on and shows the matching message. The finally block then
 * reloads data or adjusts paging after certain results, and ends with SetButtonState, so the
 * enabled state it sets is the last word on the buttons.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Web;
using System.Windows.Forms;

namespace SolteTro.LR.Robot
{
    public partial class Frm_KeyWords : Form
    {

        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Holds the remainder from Math.DivRem and is reused by both page-count calculations
            // below.
            int rem;

            // This return happens before the try, so a cancelled run skips the finally block and
            // SetButtonState: no control is re-enabled and no reload happens here.
            if (e.Cancelled == true)
            {
                return;
            }

            try
            {
                try
                {
                    // Error is checked before Result is touched, because BackgroundWorker throws
                    // when Result is read on a failed run. The return still runs the finally,
                    // which skips its reload branches because Error is non-null.
                    if (e.Error != null)
                    {
                        MessageBox.Show(e.Error.Message);
                        return;
                    }

                    if (null == e.Result)
                    {
                        MessageBox.Show(Properties.Resources.KeyWord_NoResult);
                        return;
                    }

                    // The first three branches test currentOperation, and the later ones test the
                    // result string whatever the operation was. For this reason the
                    // "shifting_chang" result gets one handling inside "specification_load" and a
                    // different one further down.
                    if (this.currentOperation == "GetKeyWord")
                    {
                        // The download branch needs a MemoryStream result. Any other result type
                        // leaves the controls as they are in this block, and only the finally
                        // block runs.
                        if (e.Result.GetType() == typeof(MemoryStream))
                        {
                            var mstream = (MemoryStream)e.Result;
                            var stream = new StreamReader(mstream);
                            var delimiter = ' ';
                            // Only the first line of the stream is read, so the whole payload must
                            // arrive as one line. A null line, from an empty stream, skips parsing
                            // entirely.
                            var str = stream.ReadLine();
                            if (str != null)
                            {
                                // The payload has two sections separated by "#%#": the kind rows
                                // and the kind-date rows. Anything other than exactly two parts,
                                // such as a missing separator giving one part, loads neither
                                // table.
                                var buffers = str.Split(new[] { "#%#" }, StringSplitOptions.None);

                                if (buffers.Length == 2)
                                {
                                    //首次下载文件
                                    if (!string.IsNullOrEmpty(buffers[0]) && this.FirstDownLoadFile)
                                    {
                                        this.dsKeyWordKind.Clear();

                                        // Rows are separated by "*$*" and cells within a row by a
                                        // single space. Each cell is URL-decoded, so spaces inside
                                        // values must arrive encoded.
                                        var rows = buffers[0].Split(new[] { "*$*" }, StringSplitOptions.None);
                                        foreach (var item in rows)
                                        {
                                            var cells = item.Split(delimiter);
                                            // Rows with fewer than three cells are dropped
                                            // quietly. Cells are copied by column index, so a kept
                                            // row still needs at least as many cells as the table
                                            // has columns. A shorter row throws and ends in the
                                            // catch below.
                                            if (cells.Length >= 3)
                                            {
                                                var dataRow = this.dsKeyWordKind.Tables[0].NewRow();
                                                for (var i = 0; i < this.dsKeyWordKind.Tables[0].Columns.Count; i++)
                                                {
                                                    dataRow[i] = HttpUtility.UrlDecode(cells[i]);
                                                }

                                                this.dsKeyWordKind.Tables[0].Rows.Add(dataRow);
                                            }
                                        }

                                        // AcceptChanges marks the rebuilt rows as unchanged, so
                                        // they don't look like pending edits. addDefaultKeyword
                                        // runs after that, on the finished table.
                                        this.dsKeyWordKind.AcceptChanges();
                                        this.addDefaultKeyword();
                                    }

                                    if (!string.IsNullOrEmpty(buffers[1]))
                                    {
                                        this.dsKeyWordKindDate.Clear();
                                        // The kind-date table is cleared and refilled each time
                                        // the second section is non-empty. An empty second section
                                        // keeps the previous rows on screen.
                                        var rows = buffers[1].Split(new[] { "*$*" }, StringSplitOptions.None);
                                        foreach (var item in rows)
                                        {
                                            var cells = item.Split(delimiter);
                                            // Date rows need at least four cells. As above, cells
                                            // map to columns by position.
                                            if (cells.Length >= 4)
                                            {
                                                var dataRow = this.dsKeyWordKindDate.Tables[0].NewRow();
                                                for (var i = 0; i < this.dsKeyWordKindDate.Tables[0].Columns.Count; i++)
                                                {
                                                    var columnName = this.dsKeyWordKindDate.Tables[0].Columns[i].ColumnName;
                                                    // Columns named "1" and "2" hold DateTime values
                                                    // sent as a tick count, for example "0" decodes to
                                                    // DateTime.MinValue. A non-numeric cell makes
                                                    // long.Parse throw, which the catch below handles.
                                                    if (columnName == "1" || columnName == "2")
                                                    {
                                                        dataRow[i] = new DateTime(long.Parse(HttpUtility.UrlDecode(cells[i])));
                                                    }
                                                    else
                                                    {
                                                        dataRow[i] = HttpUtility.UrlDecode(cells[i]);
                                                    }
                                                }

                                                this.dsKeyWordKindDate.Tables[0].Rows.Add(dataRow);
                                            }
                                        }

                                        this.dsKeyWordKindDate.AcceptChanges();
                                    }
                                }
                            }

                            // The reader is closed first and then the memory stream. Both are
                            // closed only when parsing got this far without throwing.
                            stream.Close();
                            mstream.Close();

                            this.dgvKeyWord.Enabled = true;
                            // DoEvents lets the grid repaint with the new rows before the paging
                            // controls are updated.
                            Application.DoEvents();

                            // This is a ceiling division of the record count by the page size. For
                            // example, 45 records at 20 per page gives 2 with remainder 5, so the
                            // result is 3 pages. Zero records gives 0 pages, and a page size of 0
                            // would throw DivideByZeroException.
                            this.PageCountTotal = Math.DivRem(this.RecordCountTotal, this.C_numRecord, out rem);
                            if (rem != 0)
                                this.PageCountTotal++;

                            // Placeholders are replaced with string.Replace rather than
                            // string.Format, so any other braces in the resource text are left as
                            // they are.
                            this.lbl_TotalPage.Text = Properties.Resources.KeyWord_PageInfo
                                .Replace("{0}", this.RecordCountTotal.ToString())
                                .Replace("{1}", this.PageCountTotal.ToString());
                            // The page-number box is shown only when there is at least one page.
                            if (this.PageCountTotal > 0)
                            {
                                this.ts_num_page.Visible = true;
                            }
                            else
                            {
                                this.ts_num_page.Visible = false;
                            }

                            //上，下页
                            this.tslk_FirstPage.Visible = this.RecordCountPageCurrent > 1;
                            // First/previous links show only when the current page is past page 1.
                            // Next/last links show only when pages remain after it. For example,
                            // on page 1 of 3 only next and last are visible.
                            this.tslk_PrevPage.Visible = this.tslk_FirstPage.Visible;
                            this.tslk_NextPage.Visible = this.PageCountTotal > this.RecordCountPageCurrent;
                            this.tslk_EndPage.Visible = this.tslk_NextPage.Visible;

                            // The jump box is hidden after every load, whatever the page count.
                            this.ts_num_jump.Visible = false;

                            this.btnClose.Enabled = true;
                            this.btnExport.Enabled = true;
                            this.btnImport.Enabled = true;
                            this.dgvKeyWord.Enabled = true;
                            this.cmbState.Enabled = true;
                            this.cmbKind.Enabled = true;
                            this.groupBox2.Enabled = true;
                            this.groupBox1.Enabled = true;
                            this.btnSearch.Enabled = true;
                            this.txtKeyWord.Enabled = true;
                            this.panelTop.Enabled = true;
                            this.toolStrip1.Enabled = true;
                            // The progress bar is filled and then hidden, and progressValue is
                            // reset to 0 so the next run's timer starts from the beginning.
                            this.progressBar1.Value = 100;
                            this.progressValue = 0d;
                            this.progressBar1.Visible = false;
                            this.tsl_Status.Text = Properties.Resources.KeyWord_Ready;
                            this.timerProgress.Enabled = false;
                            this.UseWaitCursor = false;
                        }
                    }
                    else if (this.currentOperation == "export_excel")
                    {
                        this.btnClose.Enabled = true;
                        this.btnExport.Enabled = true;
                        this.btnImport.Enabled = true;
                        this.dgvKeyWord.Enabled = true;
                        this.cmbState.Enabled = true;
                        this.cmbKind.Enabled = true;
                        this.groupBox2.Enabled = true;
                        this.groupBox1.Enabled = true;
                        this.btnSearch.Enabled = true;
                        this.txtKeyWord.Enabled = true;
                        this.panelTop.Enabled = true;
                        this.toolStrip1.Enabled = true;
                        this.progressBar1.Value = 100;
                        this.progressValue = 0d;
                        this.progressBar1.Visible = false;
                        this.tsl_Status.Text = Properties.Resources.KeyWord_Ready;
                        this.timerProgress.Enabled = false;
                        this.UseWaitCursor = false;
                        MessageBox.Show(Properties.Resources.KeyWord_ExportDone);
                    }
                    else if (this.currentOperation == "specification_load")
                    {
                        this.btnClose.Enabled = true;
                        this.btnExport.Enabled = true;
                        this.btnImport.Enabled = true;
                        this.dgvKeyWord.Enabled = true;
                        this.cmbState.Enabled = true;
                        this.cmbKind.Enabled = true;
                        this.groupBox2.Enabled = true;
                        this.groupBox1.Enabled = true;
                        this.btnSearch.Enabled = true;
                        this.txtKeyWord.Enabled = true;
                        this.panelTop.Enabled = true;
                        this.toolStrip1.Enabled = true;
                        this.progressBar1.Value = 100;
                        this.progressValue = 0d;
                        this.progressBar1.Visible = false;
                        this.tsl_Status.Text = Properties.Resources.KeyWord_Ready;
                        this.timerProgress.Enabled = false;
                        this.UseWaitCursor = false;

                        // In this operation, "shifting_chang" is the result that counts as a
                        // completed import. Any other result string is reported as a failed
                        // import.
                        if (e.Result.ToString() == "shifting_chang")
                        {
                            // importErrorKeyWords collects keywords that failed to import. An
                            // empty value means nothing was rejected, and a non-empty value is
                            // formatted into the error message.
                            if (this.importErrorKeyWords == "")
                            {
                                MessageBox.Show("执行时无结果");
                            }
                            else
                            {
                                MessageBox.Show(string.Format(Properties.Resources.KeyWord_ImportErrors, this.importErrorKeyWords));
                            }
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.KeyWord_ImportFailed);
                        }
                    }
                    else if (e.Result.ToString() == "district_chang")
                    {
                        this.btnClose.Enabled = true;
                        this.btnExport.Enabled = true;
                        this.btnImport.Enabled = true;
                        this.dgvKeyWord.Enabled = true;
                        this.cmbState.Enabled = true;
                        this.cmbKind.Enabled = true;
                        this.groupBox2.Enabled = true;
                        this.groupBox1.Enabled = true;
                        this.btnSearch.Enabled = true;
                        this.txtKeyWord.Enabled = true;
                        this.panelTop.Enabled = true;
                        this.toolStrip1.Enabled = true;
                        this.progressBar1.Value = 100;
                        this.progressValue = 0d;
                        this.progressBar1.Visible = false;
                        this.tsl_Status.Text = Properties.Resources.KeyWord_Ready;
                        this.timerProgress.Enabled = false;
                        this.UseWaitCursor = false;
                        MessageBox.Show(Properties.Resources.KeyWord_DistrictDone, Properties.Resources.KeyWord_Caption);
                    }
                    else if (e.Result.ToString() == "shifting_chang2")
                    {
                        // Committing the date table here marks the saved edits as unchanged, so
                        // the same rows aren't treated as modified again.
                        this.dsKeyWordKindDate.AcceptChanges();
                        this.btnClose.Enabled = true;
                        this.btnExport.Enabled = true;
                        this.btnImport.Enabled = true;
                        this.dgvKeyWord.Enabled = true;
                        this.cmbState.Enabled = true;
                        this.cmbKind.Enabled = true;
                        this.groupBox2.Enabled = true;
                        this.groupBox1.Enabled = true;
                        this.btnSearch.Enabled = true;
                        this.txtKeyWord.Enabled = true;
                        this.panelTop.Enabled = true;
                        this.toolStrip1.Enabled = true;
                        this.progressBar1.Value = 100;
                        this.progressValue = 0d;
                        this.progressBar1.Visible = false;
                        this.tsl_Status.Text = Properties.Resources.KeyWord_Ready;
                        this.timerProgress.Enabled = false;
                        this.UseWaitCursor = false;
                        MessageBox.Show(Properties.Resources.KeyWord_SaveDone);
                    }
                    else if (e.Result.ToString() == "displayWaterReceptionBase_chang_up")
                    {
                        this.btnClose.Enabled = true;
                        this.btnExport.Enabled = true;
                        this.btnImport.Enabled = true;
                        this.dgvKeyWord.Enabled = true;
                        this.cmbState.Enabled = true;
                        this.cmbKind.Enabled = true;
                        this.groupBox2.Enabled = true;
                        this.groupBox1.Enabled = true;
                        this.btnSearch.Enabled = true;
                        this.txtKeyWord.Enabled = true;
                        this.panelTop.Enabled = true;
                        this.toolStrip1.Enabled = true;
                        // This branch is the only one that also calls SetButtonState before the
                        // message box. The paging update for this result happens in the finally
                        // block below.
                        this.SetButtonState();
                        this.progressBar1.Value = 100;
                        this.progressValue = 0d;
                        this.progressBar1.Visible = false;
                        this.tsl_Status.Text = Properties.Resources.KeyWord_Ready;
                        this.timerProgress.Enabled = false;
                        this.UseWaitCursor = false;
                        MessageBox.Show(Properties.Resources.KeyWord_DeleteDone, Properties.Resources.KeyWord_Caption);
                    }
                    else if (e.Result.ToString() == "shifting_chang")
                    {
                        this.btnClose.Enabled = true;
                        this.btnExport.Enabled = true;
                        this.btnImport.Enabled = true;
                        this.dgvKeyWord.Enabled = true;
                        this.cmbState.Enabled = true;
                        this.cmbKind.Enabled = true;
                        this.groupBox2.Enabled = true;
                        this.groupBox1.Enabled = true;
                        this.btnSearch.Enabled = true;
                        this.txtKeyWord.Enabled = true;
                        this.panelTop.Enabled = true;
                        this.toolStrip1.Enabled = true;
                        this.progressBar1.Value = 100;
                        this.progressValue = 0d;
                        this.progressBar1.Visible = false;
                        this.tsl_Status.Text = Properties.Resources.KeyWord_Ready;
                        this.timerProgress.Enabled = false;
                        this.UseWaitCursor = false;
                        MessageBox.Show(Properties.Resources.KeyWord_UpdateDone, Properties.Resources.KeyWord_Caption);
                    }
                    else if (e.Result.ToString() == "displayWaterReceptionBase_chang2_up")
                    {
                        this.btnClose.Enabled = true;
                        this.btnExport.Enabled = true;
                        this.btnImport.Enabled = true;
                        this.dgvKeyWord.Enabled = true;
                        this.cmbState.Enabled = true;
                        this.cmbKind.Enabled = true;
                        this.groupBox2.Enabled = true;
                        this.groupBox1.Enabled = true;
                        this.btnSearch.Enabled = true;
                        this.txtKeyWord.Enabled = true;
                        this.panelTop.Enabled = true;
                        this.toolStrip1.Enabled = true;
                        this.progressBar1.Value = 100;
                        this.progressValue = 0d;
                        this.progressBar1.Visible = false;
                        this.tsl_Status.Text = Properties.Resources.KeyWord_Ready;
                        this.timerProgress.Enabled = false;
                        this.UseWaitCursor = false;
                        MessageBox.Show(Properties.Resources.KeyWord_StateDone, Properties.Resources.KeyWord_Caption);
                    }
                    else
                    {
                        this.btnClose.Enabled = true;
                        this.btnExport.Enabled = true;
                        this.btnImport.Enabled = true;
                        this.dgvKeyWord.Enabled = true;
                        this.cmbState.Enabled = true;
                        this.cmbKind.Enabled = true;
                        this.groupBox2.Enabled = true;
                        this.groupBox1.Enabled = true;
                        this.btnSearch.Enabled = true;
                        this.txtKeyWord.Enabled = true;
                        this.panelTop.Enabled = true;
                        this.toolStrip1.Enabled = true;
                        this.progressBar1.Value = 100;
                        this.progressValue = 0d;
                        this.progressBar1.Visible = false;
                        this.tsl_Status.Text = Properties.Resources.KeyWord_Ready;
                        this.timerProgress.Enabled = false;
                        this.UseWaitCursor = false;
                        Record_log.LogError(e.Result.ToString());
                        MessageBox.Show(Properties.Resources.KeyWord_NoResult);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is only logged. Controls that had not yet been re-enabled stay
                    // as they were, but the finally block still runs.
                    Record_log.LogError("加载品种发生异常" + ex.ToString());
                }
            }
            finally
            {
                // The short-circuit keeps Result from being read when Error is set, which would
                // throw. These follow-ups run even if the try block logged an exception.
                if (e.Error == null && e.Result != null)
                {
                    // After "shifting_chang", FirstDownLoadFile is set so the reload rebuilds the
                    // kind table as well as the current page.
                    if (e.Result.ToString() == "shifting_chang")
                    {
                        this.FirstDownLoadFile = true;
                        this.LoadKeyWordData();
                    }
                    else if (e.Result.ToString() == "displayWaterReceptionBase_chang_up")
                    {
                        // On the last page, the outcome depends on whether rows remain in the date
                        // table. Rows left means the count is adjusted locally without a reload.
                        // An empty table means the view steps back a page and reloads.
                        if (this.RecordCountPageCurrent == this.PageCountTotal)
                        {
                            if (this.dsKeyWordKindDate.Tables[0].Rows.Count > 0)
                            {
                                // Dropping the total by one and recomputing works like this: 41
                                // records at 20 per page becomes 40, which is 2 remainder 0, so 2
                                // pages. On page 3 the next and last links then hide, and first
                                // and previous stay visible.
                                this.RecordCountTotal--;
                                this.PageCountTotal = Math.DivRem(this.RecordCountTotal, this.C_numRecord, out rem);
                                if (rem != 0)
                                    this.PageCountTotal++;

                                this.lbl_TotalPage.Text = Properties.Resources.KeyWord_PageInfo
                                    .Replace("{0}", this.RecordCountTotal.ToString())
                                    .Replace("{1}", this.PageCountTotal.ToString());

                                //上，下页
                                this.tslk_FirstPage.Visible = this.RecordCountPageCurrent > 1;
                                this.tslk_PrevPage.Visible = this.tslk_FirstPage.Visible;
                                this.tslk_NextPage.Visible = this.PageCountTotal > this.RecordCountPageCurrent;
                                this.tslk_EndPage.Visible = this.tslk_NextPage.Visible;

                                this.ts_num_jump.Visible = false;
                            }
                            else
                            {
                                // The current page is read from the page box text, so that text
                                // must parse as an integer or this throws. Page 1 is never stepped
                                // below.
                                if (int.Parse(this.ts_num_page.Text) > 1)
                                {
                                    this.RecordCountPageCurrent--;
                                    this.ts_num_page.Text = this.RecordCountPageCurrent.ToString();
                                }

                                this.FirstDownLoadFile = true;
                                this.LoadKeyWordData();
                            }
                        }
                        else
                        {
                            // Off the last page, a reload is always needed so that later rows move
                            // up to fill the gap on the current page.
                            this.FirstDownLoadFile = true;
                            this.LoadKeyWordData();
                        }
                    }
                    else if (this.currentOperation == "GetKeyWord")
                    {
                        // A MemoryStream result never matches the strings above, so a finished
                        // download reaches this branch. It warns only when the total record count
                        // is zero or less.
                        if (this.RecordCountTotal <= 0)
                        {
                            MessageBox.Show(Properties.Resources.KeyWord_NoKeyWord, Properties.Resources.KeyWord_Caption);
                        }
                    }
                }

                // This runs after every non-cancelled completion, including errors and logged
                // exceptions. Button state therefore ends up decided by SetButtonState rather than
                // by the enabling done above.
                this.SetButtonState();
            }
        }
    }
}
