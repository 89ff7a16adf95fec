/*
 * Turns the outcome of a background job into form updates once the worker finishes, branching on
 * the action name held in currentStatus. An export writes an RTF document into a folder under My
 * Documents and opens it. Its content comes from four result strings, the font sizes in
 * PublicData.Instance.fonts and a background image. A query replaces the rows in contactsData and
 * recomputes the page count from totalNum and expectedLength. The other actions restore the paging
 * buttons, progress bar and wait dialog, then report success or failure by matching the result
 * string against a known code. currentStatus must hold the action's name before the worker starts,
 * because this handler only reads it.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SolteTro.LR.DS;
using C1.Win.C1FlexGrid;
using System.Drawing.Imaging;
using System.Data.OleDb;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    public partial class ContactsFrm : Form
    {
        #region 背景传递数据
        /// <summary>
        /// RunWorkerCompleted handler. A cancelled job returns before the try block, so neither the
        /// control reset nor the finally block runs, and a cancelled refresh leaves its controls as
        /// they were.
        /// </summary>
        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            try
            {
                // A worker exception is shown and the handler returns. The finally block still
                // runs, so only a refresh gets its controls back.
                if (e.Error != null)
                {
                    ToolFun.ShowErrorMsg(e.Error.Message);
                    return;
                }
                // Export is tested before the general null-result check because a null export
                // result needs its own message and a full control reset.
                if (string.Equals(currentStatus, ACTION_EXPORT))
                {
                    if (e.Result == null)
                    {
                        ToolFun.ShowErrorMsg(Message_ExportError);
                        // Control reset used after every action. countTextBox is enabled only when
                        // there is at least one page. First and previous need pageIndex above 1,
                        // and next and export-all need pages left after the current one. With
                        // limit 3 and pageIndex 1, first and previous are off and next is on.
                        if (limit <= 0)
                            countTextBox.Enabled = false;
                        else
                            countTextBox.Enabled = true;
                        firstPageICTbar1.Enabled = pageIndex > 1;
                        prevPageICTbar1.Enabled = pageIndex > 1;
                        nextPageICTbar1.Enabled = limit > pageIndex;
                        exportAllICTbar1.Enabled = limit > pageIndex;
                        stopICTbar1.Enabled = false;
                        contactsGrid.Enabled = true;
                        toolStrip.Enabled = true;
                        progressBar.Maximum = 100;
                        progressBarNow = 0.0;
                        progressBar.Visible = false;
                        statusLabel.Text = Message_Ready;
                        refreshTimer.Enabled = false;
                        PublicMiscCls.SetWaitDialogVisable(this, false);
                        return;
                    }

                    // The cast expects a string array. Indices 0 to 3 are read only when the fonts
                    // list has more than five entries.
                    string[] arrResult = (String[])e.Result;
                    // Base export folder: the My Documents path, a backslash, the product name and
                    // EXPORT_FOLDER, created when missing.
                    string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\" + Application.ProductName + EXPORT_FOLDER;
                    string CheckoutDatafilepath;
                    if (!Directory.Exists(folderPath))
                    {
                        Directory.CreateDirectory(folderPath);
                    }
                    // File.Delete does not throw when the file is absent, but it needs the folder
                    // to exist, which the step above guarantees. This removes the export file at
                    // the base level, not in the subfolder.
                    File.Delete(folderPath + EXPORT_FILE_NAME);
                    // Settings.Default.ExportPath adds a subfolder below the base folder, and the
                    // file is written there.
                    folderPath = folderPath + Settings.Default.ExportPath + "\\";
                    if (!Directory.Exists(folderPath))
                    {
                        Directory.CreateDirectory(folderPath);
                    }

                    CheckoutDatafilepath = folderPath + EXPORT_FILE_NAME;
                    // The StreamWriter replaces any existing file at that path.
                    StreamWriter srcontact = new StreamWriter(CheckoutDatafilepath);
                    // The fonts string is split on '|', and indices 0 to 5 are used below. With
                    // six or fewer entries the block is skipped and an empty file is written and
                    // opened.
                    string[] fonts = PublicData.Instance.fonts.Split('|');
                    if (fonts.Length > 5)
                    {
                        // The image path starts from the process's current directory, not from the
                        // executable's folder.
                        string imgName = Directory.GetCurrentDirectory();
                        imgName = imgName + System.IO.Path.DirectorySeparatorChar + @"\Report\ContactTerminalBg.jpg";
                        // Template arguments in order: the history-month text, the four result
                        // strings, four fixed label texts and the image path.
                        string contactInfo = string.Format(Message_ContactTemplate, new object[] {
                            string.Format(Message_HistoryMonthFormat, Settings.Default.HistoryDataMonth),
                            arrResult[0], arrResult[1], arrResult[2], arrResult[3],
                            Message_ContactText1, Message_ContactText2, Message_ContactText3, Message_ContactText4,
                            imgName });
                        // Builds the RTF document. It starts with the header, font table and color
                        // table, then a picture reference that uses the image path twice. Font
                        // entries follow, each naming the form's font. Each line then takes its
                        // size from fonts in the order 4, 1, 0, 3, 3, 2, 2 and 5, and the
                        // formatted contact text comes before the closing part.
                        string ContactContent = string.Concat(new string[] {
                            RTF_HEADER, RtfDefaultFont, RTF_FONT_TABLE, RtfColorTable,
                            RTF_PICTURE_BEGIN, imgName, RTF_PICTURE_NEXT, imgName, RTF_PICTURE_END,
                            this.Font.Name, RTF_FONT_ENTRY_1, this.Font.Name, RTF_FONT_ENTRY_2, this.Font.Name, RTF_FONT_ENTRY_3, this.Font.Name,
                            RTF_FONT_SIZE, fonts[4], RTF_LINE_1, this.Font.Name,
                            RTF_FONT_SIZE, fonts[1], RTF_LINE_2, this.Font.Name,
                            RTF_FONT_SIZE, fonts[0], RTF_LINE_3, this.Font.Name,
                            RTF_FONT_SIZE, fonts[3], RTF_LINE_4, this.Font.Name,
                            RTF_PARAGRAPH_FONT_SIZE, fonts[3], RTF_LINE_5, this.Font.Name,
                            RTF_FONT_SIZE, fonts[2], RTF_LINE_6, this.Font.Name,
                            RTF_PARAGRAPH_FONT_SIZE, fonts[2], RTF_LINE_7, this.Font.Name,
                            RTF_PARAGRAPH_FONT_SIZE, fonts[5], RTF_CONTENT_BEGIN, contactInfo, RTF_END });
                        srcontact.Write(ContactContent);

                    }
                    // The writer is closed before the file is opened, so all content is flushed to
                    // disk first.
                    srcontact.Close();

                    if (limit <= 0)
                        countTextBox.Enabled = false;
                    else
                        countTextBox.Enabled = true;
                    firstPageICTbar1.Enabled = pageIndex > 1;
                    prevPageICTbar1.Enabled = pageIndex > 1;
                    nextPageICTbar1.Enabled = limit > pageIndex;
                    exportAllICTbar1.Enabled = limit > pageIndex;
                    stopICTbar1.Enabled = false;
                    contactsGrid.Enabled = true;
                    toolStrip.Enabled = true;
                    progressBar.Maximum = 100;
                    progressBarNow = 0.0;
                    progressBar.Visible = false;
                    statusLabel.Text = Message_Ready;
                    refreshTimer.Enabled = false;
                    PublicMiscCls.SetWaitDialogVisable(this, false);
                    // Process.Start on a document path opens it with the program the shell
                    // associates with its extension.
                    System.Diagnostics.Process.Start(CheckoutDatafilepath);
                }
                else if (e.Result == null)
                {
                    // For every action except export, a null result is reported as a network
                    // error. The handler returns without the control reset, and only the finally
                    // block acts, for a refresh.
                    ToolFun.ShowErrorMsg(Message_NetError);
                    return;
                }
                else if (string.Equals(currentStatus, ACTION_REFRESH))
                {
                    // A refresh only updates the status text here. Its controls are re-enabled by
                    // the finally block.
                    if (string.Equals(e.Result.ToString(), RES_REFRESH_SUCC))
                        statusLabel.Text = Message_RefreshSucc;
                    else
                        statusLabel.Text = Message_RefreshFailure;
                }
                else if (string.Equals(currentStatus, ACTION_QUERY))
                {
                    // Only a ContactsDS result updates the form. Any other type leaves the grid
                    // and controls as they were.
                    if (e.Result.GetType() == typeof(ContactsDS))
                    {
                        // Clearing before merging replaces the previous page's rows instead of
                        // adding to them.
                        contactsData.Clear();
                        contactsData.Merge((ContactsDS)e.Result);
                        contactsGrid.Enabled = true;
                        // Processes pending messages so the grid can redraw with the new rows
                        // before the page math and label update.
                        Application.DoEvents();
                        int remainder;
                        // Rounds the page count up. For example, 45 records at 20 per page gives 2
                        // with remainder 5, so limit becomes 3. Zero records gives limit 0, which
                        // disables countTextBox. An expectedLength of 0 throws, and the catch
                        // block logs the exception.
                        limit = Math.DivRem(totalNum, expectedLength, out remainder);
                        if (remainder != 0)
                            limit++;
                        // Page label: the total-count caption, the record unit, the record total,
                        // the page unit and the page count.
                        pageCountText.Text = Message_TotalCount + TEXT_RECORD_UNIT + totalNum.ToString() + TEXT_PAGE_UNIT + limit.ToString();
                        if (limit <= 0)
                            countTextBox.Enabled = false;
                        else
                            countTextBox.Enabled = true;
                        firstPageICTbar1.Enabled = pageIndex > 1;
                        prevPageICTbar1.Enabled = pageIndex > 1;
                        nextPageICTbar1.Enabled = limit > pageIndex;
                        exportAllICTbar1.Enabled = limit > pageIndex;
                        stopICTbar1.Enabled = false;
                        contactsGrid.Enabled = true;
                        toolStrip.Enabled = true;
                        progressBar.Maximum = 100;
                        progressBarNow = 0.0;
                        progressBar.Visible = false;
                        statusLabel.Text = Message_Ready;
                        refreshTimer.Enabled = false;
                        PublicMiscCls.SetWaitDialogVisable(this, false);
                    }
                }
                else if (string.Equals(currentStatus, ACTION_CHECK))
                {
                    // For a check, the controls are reset first, then the result picks one of two
                    // messages. Both messages go through ShowErrorMsg.
                    if (limit <= 0)
                        countTextBox.Enabled = false;
                    else
                        countTextBox.Enabled = true;
                    firstPageICTbar1.Enabled = pageIndex > 1;
                    prevPageICTbar1.Enabled = pageIndex > 1;
                    nextPageICTbar1.Enabled = limit > pageIndex;
                    exportAllICTbar1.Enabled = limit > pageIndex;
                    stopICTbar1.Enabled = false;
                    contactsGrid.Enabled = true;
                    toolStrip.Enabled = true;
                    progressBar.Maximum = 100;
                    progressBarNow = 0.0;
                    progressBar.Visible = false;
                    statusLabel.Text = Message_Ready;
                    refreshTimer.Enabled = false;
                    PublicMiscCls.SetWaitDialogVisable(this, false);
                    if (string.Equals(e.Result.ToString(), RES_CHECK_FAILED))
                        ToolFun.ShowErrorMsg(Message_CheckFailed);
                    else
                        ToolFun.ShowErrorMsg(Message_CheckError);
                }
                else if (string.Equals(currentStatus, ACTION_SAVE))
                {
                    // For a save, the controls are reset, then a message box shows success when
                    // the result equals RES_SAVE_SUCC.
                    if (limit <= 0)
                        countTextBox.Enabled = false;
                    else
                        countTextBox.Enabled = true;
                    firstPageICTbar1.Enabled = pageIndex > 1;
                    prevPageICTbar1.Enabled = pageIndex > 1;
                    nextPageICTbar1.Enabled = limit > pageIndex;
                    exportAllICTbar1.Enabled = limit > pageIndex;
                    stopICTbar1.Enabled = false;
                    contactsGrid.Enabled = true;
                    toolStrip.Enabled = true;
                    progressBar.Maximum = 100;
                    progressBarNow = 0.0;
                    progressBar.Visible = false;
                    statusLabel.Text = Message_Ready;
                    refreshTimer.Enabled = false;
                    PublicMiscCls.SetWaitDialogVisable(this, false);
                    if (string.Equals(e.Result.ToString(), RES_SAVE_SUCC))
                        MessageBox.Show(this, Message_SaveSucc);
                    else
                        MessageBox.Show(this, Message_SaveFailure);
                }
                else if (string.Equals(currentStatus, ACTION_ADD_CONTACT))
                {
                    // For adding a contact, the controls are reset first, then a result equal to
                    // RES_CONTACT_ADD_SUCC shows the success message.
                    if (limit <= 0)
                        countTextBox.Enabled = false;
                    else
                        countTextBox.Enabled = true;
                    firstPageICTbar1.Enabled = pageIndex > 1;
                    prevPageICTbar1.Enabled = pageIndex > 1;
                    nextPageICTbar1.Enabled = limit > pageIndex;
                    exportAllICTbar1.Enabled = limit > pageIndex;
                    stopICTbar1.Enabled = false;
                    contactsGrid.Enabled = true;
                    toolStrip.Enabled = true;
                    progressBar.Maximum = 100;
                    progressBarNow = 0.0;
                    progressBar.Visible = false;
                    statusLabel.Text = Message_Ready;
                    refreshTimer.Enabled = false;
                    PublicMiscCls.SetWaitDialogVisable(this, false);
                    if (string.Equals(e.Result.ToString(), RES_CONTACT_ADD_SUCC))
                        MessageBox.Show(this, Message_NewContactOperateSucc);
                    else
                        MessageBox.Show(this, Message_NewContactOperateFailure);
                }
                else if (string.Equals(currentStatus, ACTION_UPDATE_CONTACT))
                {
                    // For updating a contact, RES_CONTACT_UPDATE_SUCC selects the success message
                    // after the controls are reset.
                    if (limit <= 0)
                        countTextBox.Enabled = false;
                    else
                        countTextBox.Enabled = true;
                    firstPageICTbar1.Enabled = pageIndex > 1;
                    prevPageICTbar1.Enabled = pageIndex > 1;
                    nextPageICTbar1.Enabled = limit > pageIndex;
                    exportAllICTbar1.Enabled = limit > pageIndex;
                    stopICTbar1.Enabled = false;
                    contactsGrid.Enabled = true;
                    toolStrip.Enabled = true;
                    progressBar.Maximum = 100;
                    progressBarNow = 0.0;
                    progressBar.Visible = false;
                    statusLabel.Text = Message_Ready;
                    refreshTimer.Enabled = false;
                    PublicMiscCls.SetWaitDialogVisable(this, false);
                    if (string.Equals(e.Result.ToString(), RES_CONTACT_UPDATE_SUCC))
                        MessageBox.Show(this, Message_UPDATEContactSUCC);
                    else
                        MessageBox.Show(this, Message_UpdateContactOperateFailure);
                }
                else if (string.Equals(currentStatus, ACTION_DELETE_CONTACT))
                {
                    // For deleting a contact there are three outcomes: success, a
                    // RES_CONTACT_RELATED result with its own message, or failure.
                    if (limit <= 0)
                        countTextBox.Enabled = false;
                    else
                        countTextBox.Enabled = true;
                    firstPageICTbar1.Enabled = pageIndex > 1;
                    prevPageICTbar1.Enabled = pageIndex > 1;
                    nextPageICTbar1.Enabled = limit > pageIndex;
                    exportAllICTbar1.Enabled = limit > pageIndex;
                    stopICTbar1.Enabled = false;
                    contactsGrid.Enabled = true;
                    toolStrip.Enabled = true;
                    progressBar.Maximum = 100;
                    progressBarNow = 0.0;
                    progressBar.Visible = false;
                    statusLabel.Text = Message_Ready;
                    refreshTimer.Enabled = false;
                    PublicMiscCls.SetWaitDialogVisable(this, false);
                    if (string.Equals(e.Result.ToString(), RES_CONTACT_DELETE_SUCC))
                        MessageBox.Show(this, Message_DELETEContactSUCC);
                    else if (string.Equals(e.Result.ToString(), RES_CONTACT_RELATED))
                        MessageBox.Show(this, Message_ContactRelated);
                    else
                        MessageBox.Show(this, Message_DELETEContactOperateFailure);
                }
                else if (string.Equals(currentStatus, ACTION_ADD_SAMPLE))
                {
                    // Sample actions compare against the same RES_CONTACT_* codes as contact
                    // actions but show the sample messages.
                    if (limit <= 0)
                        countTextBox.Enabled = false;
                    else
                        countTextBox.Enabled = true;
                    firstPageICTbar1.Enabled = pageIndex > 1;
                    prevPageICTbar1.Enabled = pageIndex > 1;
                    nextPageICTbar1.Enabled = limit > pageIndex;
                    exportAllICTbar1.Enabled = limit > pageIndex;
                    stopICTbar1.Enabled = false;
                    contactsGrid.Enabled = true;
                    toolStrip.Enabled = true;
                    progressBar.Maximum = 100;
                    progressBarNow = 0.0;
                    progressBar.Visible = false;
                    statusLabel.Text = Message_Ready;
                    refreshTimer.Enabled = false;
                    PublicMiscCls.SetWaitDialogVisable(this, false);
                    if (string.Equals(e.Result.ToString(), RES_CONTACT_ADD_SUCC))
                        MessageBox.Show(this, Message_NewSampleOperateSucc);
                    else
                        MessageBox.Show(this, Message_NewSampleOperateFailure);
                }
                else if (string.Equals(currentStatus, ACTION_UPDATE_SAMPLE))
                {
                    if (limit <= 0)
                        countTextBox.Enabled = false;
                    else
                        countTextBox.Enabled = true;
                    firstPageICTbar1.Enabled = pageIndex > 1;
                    prevPageICTbar1.Enabled = pageIndex > 1;
                    nextPageICTbar1.Enabled = limit > pageIndex;
                    exportAllICTbar1.Enabled = limit > pageIndex;
                    stopICTbar1.Enabled = false;
                    contactsGrid.Enabled = true;
                    toolStrip.Enabled = true;
                    progressBar.Maximum = 100;
                    progressBarNow = 0.0;
                    progressBar.Visible = false;
                    statusLabel.Text = Message_Ready;
                    refreshTimer.Enabled = false;
                    PublicMiscCls.SetWaitDialogVisable(this, false);
                    if (string.Equals(e.Result.ToString(), RES_CONTACT_UPDATE_SUCC))
                        MessageBox.Show(this, Message_UPDATESampleSUCC);
                    else
                        MessageBox.Show(this, Message_UpdateSampleOperateFailure);
                }
                else if (string.Equals(currentStatus, ACTION_DELETE_SAMPLE))
                {
                    // For deleting a sample, the three-way outcome matches contact deletion:
                    // success, a related result, or failure.
                    if (limit <= 0)
                        countTextBox.Enabled = false;
                    else
                        countTextBox.Enabled = true;
                    firstPageICTbar1.Enabled = pageIndex > 1;
                    prevPageICTbar1.Enabled = pageIndex > 1;
                    nextPageICTbar1.Enabled = limit > pageIndex;
                    exportAllICTbar1.Enabled = limit > pageIndex;
                    stopICTbar1.Enabled = false;
                    contactsGrid.Enabled = true;
                    toolStrip.Enabled = true;
                    progressBar.Maximum = 100;
                    progressBarNow = 0.0;
                    progressBar.Visible = false;
                    statusLabel.Text = Message_Ready;
                    refreshTimer.Enabled = false;
                    PublicMiscCls.SetWaitDialogVisable(this, false);
                    if (string.Equals(e.Result.ToString(), RES_CONTACT_DELETE_SUCC))
                        MessageBox.Show(this, Message_DELETESampleSUCC);
                    else if (string.Equals(e.Result.ToString(), RES_CONTACT_RELATED))
                        MessageBox.Show(this, Message_SampleRelated);
                    else
                        MessageBox.Show(this, Message_DELETESampleOperateFailure);
                }
                else if (string.Equals(currentStatus, ACTION_SEND))
                {
                    // For a send, the result must be a string array whose first element is a
                    // status code. Any other result type is reported as failure.
                    if (e.Result.GetType() == typeof(string[]))
                    {
                        string[] result = (string[])e.Result;
                        if (string.Equals(result[0], RES_SEND_SUCC))
                        {
                            MessageBox.Show(this, Message_SendSucc);
                        }
                        else if (string.Equals(result[0], RES_SEND_ERROR))
                        {
                            // With an error code and exactly two elements, the second element is
                            // shown as the message. Any other length falls back to the generic
                            // failure text.
                            MessageBox.Show(this, result.Length == 2 ? result[1] : Message_SendFailure);
                        }
                        else
                        {
                            MessageBox.Show(this, Message_SendFailure);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, Message_SendFailure);
                    }
                    // For a send, the message box comes before the control reset. Controls stay
                    // disabled until the user dismisses it.
                    if (limit <= 0)
                        countTextBox.Enabled = false;
                    else
                        countTextBox.Enabled = true;
                    firstPageICTbar1.Enabled = pageIndex > 1;
                    prevPageICTbar1.Enabled = pageIndex > 1;
                    nextPageICTbar1.Enabled = limit > pageIndex;
                    exportAllICTbar1.Enabled = limit > pageIndex;
                    stopICTbar1.Enabled = false;
                    contactsGrid.Enabled = true;
                    toolStrip.Enabled = true;
                    progressBar.Maximum = 100;
                    progressBarNow = 0.0;
                    progressBar.Visible = false;
                    statusLabel.Text = Message_Ready;
                    refreshTimer.Enabled = false;
                    PublicMiscCls.SetWaitDialogVisable(this, false);
                }
                else if (string.Equals(currentStatus, ACTION_CLEAR))
                {
                    // For a clear, the controls are reset, then a message box shows success when
                    // the result equals RES_CLEAR_SUCC.
                    if (limit <= 0)
                        countTextBox.Enabled = false;
                    else
                        countTextBox.Enabled = true;
                    firstPageICTbar1.Enabled = pageIndex > 1;
                    prevPageICTbar1.Enabled = pageIndex > 1;
                    nextPageICTbar1.Enabled = limit > pageIndex;
                    exportAllICTbar1.Enabled = limit > pageIndex;
                    stopICTbar1.Enabled = false;
                    contactsGrid.Enabled = true;
                    toolStrip.Enabled = true;
                    progressBar.Maximum = 100;
                    progressBarNow = 0.0;
                    progressBar.Visible = false;
                    statusLabel.Text = Message_Ready;
                    refreshTimer.Enabled = false;
                    PublicMiscCls.SetWaitDialogVisable(this, false);
                    if (string.Equals(e.Result.ToString(), RES_CLEAR_SUCC))
                        MessageBox.Show(this, Message_ClearSucc);
                    else
                        MessageBox.Show(this, Message_ClearFailure);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any branch, including file and directory errors during export,
                // are only logged. The controls may then stay in their busy state.
                LogHelper.Debug(LOG_WORKER_COMPLETED_ERROR + ex.ToString());
            }
            finally
            {
                // Runs on every exit from the try block, including the early returns after an
                // error or a null result. Only a refresh gets its controls re-enabled here.
                if (string.Equals(currentStatus, ACTION_REFRESH))
                {
                    EnableControls(true);
                }
            }
        }
        #endregion
    }
}
