/*
 * Event handlers for a notes dialog that cancel a load, delete the selected note, export its text
 * to a file and open it, open a drop-down, refresh, filter by a date range, and save a report.
 * Long work runs on two background workers. Each worker-starting handler first disables the
 * conflicting buttons, shows progress and sets the shared statusText field, then passes its
 * arguments to the worker. Every handler wraps its body in a bare catch, so a failure ends the
 * handler silently with the form left as it was at that point.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNoteFrm : Form
    {
        /// <summary>
        /// Cancels any running load, then waits for the worker to stop before closing the form.
        /// </summary>
        private void CancelLoadClick(object sender, EventArgs e)
        {
            try
            {
                if (IsWorkerBusy(loadWorker))
                {
                    CancelWorker(loadWorker);
                }
                // Pumps pending UI events while waiting, so the form stays responsive and the
                // worker can finish its cancellation. The form closes only once the worker reports
                // it is no longer busy.
                while (IsWorkerBusy(loadWorker))
                {
                    ProcessPendingEvents();
                }
                CloseForm(this);
            }
            catch
            {
            }
        }

        private void ConfirmDeleteClick(object sender, EventArgs e)
        {
            try
            {
                object current = null;
                DataRowView drv;
                string caption, mesg;

                // The record to act on comes from whichever tab is selected. If any other tab is
                // selected, current stays null and the handler returns.
                if (GetSelectedTab(mainTabs) == notesTab)
                {
                    current = GetBindingCurrent(NoteBindings);
                }
                else if (GetSelectedTab(mainTabs) == detailTab)
                {
                    current = GetBindingCurrent(DetailBindings);
                }

                if (current == null)
                {
                    return;
                }

                drv = (DataRowView)current;
                caption = (string)GetPrimaryLookup();
                mesg = (string)GetSecondaryLookup();

                // Button2 makes No the default, so pressing Enter does not confirm the delete. Any
                // answer other than Yes returns before any control changes.
                if (ShowMessageBox(this, mesg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }

                // The progress bar is reset and shown, and the refresh timer is started, before
                // the worker runs.
                SetProgressValue(progressBar, 0);
                SetItemVisible(progressBar, true);
                SetTimerEnabled(refreshTimer, true);
                SetToolStripText(statusLabel, GetItemList());

                SetControlEnabled(PrintButton, false);
                SetToolStripItemEnabled(deleteToolButton, false);
                SetControlEnabled(SaveButton, false);
                SetControlEnabled(EditButton, false);
                SetControlEnabled(DeleteButton, false);
                SetToolStripItemEnabled(addToolButton, false);

                statusText = (string)LookupString(460102);
                // The load worker receives two strings: a key read from the row, and the row's
                // date as DateTime ticks in text form. For example, a value one second after
                // DateTime.MinValue gives "10000000".
                RunWorkerWithArgument(
                    loadWorker,
                    new string[]
                    {
                        (string)CheckStringValue(GetRowValue(GetDataRowViewRow(drv), LookupString(14698))),
                        ParseDateValue(GetRowValue(GetDataRowViewRow(drv), LookupString(454920))).Ticks.ToString()
                    }
                    );
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the selected note's text to a file under the user's Documents folder and opens
        /// it.
        /// </summary>
        private void ExportNotesClick(object sender, EventArgs e)
        {
            try
            {
                object current = null;
                DataRowView drv;
                string text, path;
                StreamWriter writer;
                string[] parts;

                if (GetSelectedTab(mainTabs) == notesTab)
                {
                    current = GetBindingCurrent(NoteBindings);
                }
                else if (GetSelectedTab(mainTabs) == detailTab)
                {
                    current = GetBindingCurrent(DetailBindings);
                }

                if (current == null)
                {
                    return;
                }

                drv = (DataRowView)current;
                text = (string)CheckStringValue(GetRowValue(GetDataRowViewRow(drv), LookupString(455396)));

                // The folder path is joined from six pieces: the Documents folder, three looked-up
                // strings, the root path, and a formatted folder name.
                parts = new string[6];
                parts[0] = (string)GetSpecialFolderPath(Environment.SpecialFolder.MyDocuments);
                parts[1] = (string)LookupString(37790);
                parts[2] = (string)GetRootPath();
                parts[3] = (string)LookupString(61692);
                parts[4] = (string)FormatFolderName(GetFolderSource());
                parts[5] = (string)LookupString(460670);
                path = (string)ConcatStrings(parts);

                // The whole folder path is created when it is missing, so that creating the file
                // below does not fail.
                if (!DirectoryExists(path))
                {
                    CreateDirectoryPath(path);
                }

                // The file name is the folder path, then the row's key value, then a looked-up
                // suffix. Exporting a row with the same key again reuses this name.
                path = (string)ConcatThreeStrings(
                    path,
                    CheckStringValue(GetRowValue(GetDataRowViewRow(drv), LookupString(14698))),
                    LookupString(460692)
                    );

                writer = (StreamWriter)CreateTextFile(path);
                WriteText(writer, text);
                // The writer is flushed and closed before StartProcess, so the opened file already
                // holds the complete text.
                FlushWriter(writer);
                CloseWriter(writer);
                StartProcess(path);
            }
            catch
            {
            }
        }

        private void ShowMenuClick(object sender, EventArgs e)
        {
            try
            {
                // The drop-down is anchored at the top-left of ApplyButton and opens above it to
                // the right.
                ShowDropDown(NoteSource, ApplyButton, new System.Drawing.Point(0, 0), ToolStripDropDownDirection.AboveRight);
            }
            catch
            {
            }
        }

        private void RefreshClick(object sender, EventArgs e)
        {
            try
            {
                RefreshNotes();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reloads notes for the range between the two time pickers.
        /// </summary>
        private void ApplyFilterClick(object sender, EventArgs e)
        {
            DateTime start, finish;
            try
            {
                SetToolStripText(statusLabel, GetStatusOptions());

                SetControlEnabled(ApplyButton, false);
                SetControlEnabled(printButton, false);
                SetControlEnabled(PrintButton, false);
                SetToolStripItemEnabled(deleteToolButton, false);
                SetControlEnabled(SaveButton, false);
                SetControlEnabled(EditButton, false);
                SetControlEnabled(DeleteButton, false);
                SetToolStripItemEnabled(addToolButton, false);
                SetToolStripItemEnabled(clearFilterButton, false);
                // The tabs, grid, pickers and filter buttons are disabled along with the action
                // buttons, so the range cannot change while the load runs.
                SetControlEnabled(mainTabs, false);
                SetToolStripItemEnabled(timepickerEnd, false);
                SetToolStripItemEnabled(timepickerStart, false);
                SetToolStripItemEnabled(filterToolButton, false);

                SetControlEnabled(NoteGrid, false);
                SetProgressValue(progressBar, 0);
                SetItemVisible(progressBar, true);

                start = ConvertToCnDate(GetPickerValue(timepickerStart));
                finish = ConvertToCnDate(GetPickerValue(timepickerEnd));
                statusText = (string)LookupString(36770);
                // Both dates are converted with ConvertToCnDate and then sent as tick strings, in
                // the same way as the date in the delete request.
                RunWorkerWithArgument(
                    loadWorker,
                    new string[] { start.Ticks.ToString(), finish.Ticks.ToString() }
                    );
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves a report through the export worker after the user chooses a file.
        /// </summary>
        private void SaveReportClick(object sender, EventArgs e)
        {
            try
            {
                // Returns at once if an export is already running, so a second export cannot start
                // on the same worker.
                if (IsWorkerBusy(exportWorker))
                {
                    return;
                }

                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                string fileName;
                string[] parts;

                SetFileFilter(saveFileDialog1, GetCachedRecords());

                parts = new string[6];
                parts[0] = (string)GetReportData();
                parts[1] = (string)LookupString(62676);
                // The default file name includes both picker values, each formatted with the
                // format string from GetOptionList.
                parts[2] = GetPickerValue(timepickerStart).ToString((string)GetOptionList());
                parts[3] = (string)LookupString(63364);
                parts[4] = GetPickerValue(timepickerEnd).ToString((string)GetOptionList());
                parts[5] = (string)LookupString(63374);
                SetFileName(saveFileDialog1, ConcatStrings(parts));

                // Cancelling the dialog returns before any control is disabled or any status text
                // is set.
                if (ShowCommonDialog(saveFileDialog1) != DialogResult.OK)
                {
                    return;
                }

                SetToolStripText(statusLabel, GetAccountList());

                SetControlEnabled(ApplyButton, false);
                SetControlEnabled(printButton, false);
                SetControlEnabled(PrintButton, false);
                SetToolStripItemEnabled(deleteToolButton, false);
                SetControlEnabled(SaveButton, false);
                SetControlEnabled(EditButton, false);
                SetControlEnabled(DeleteButton, false);
                SetToolStripItemEnabled(addToolButton, false);

                SetControlEnabled(NoteGrid, false);
                statusText = (string)LookupString(213578);
                fileName = (string)GetFileName(saveFileDialog1);
                SetToolStripItemEnabled(clearFilterButton, false);
                // Only the chosen file name is passed to the export worker.
                RunWorkerWithArgument(exportWorker, new object[] { fileName });
            }
            catch
            {
            }
        }
    }
}
