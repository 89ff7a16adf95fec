/*
 * Handles the end of a background worker run for the note dialog. It branches on the statusText
 * field, which says which operation ran, and on the runtime type of the worker result. The
 * filter-loading branch reads key/value lines from a MemoryStream into filterTable, turns the
 * stored filter into selectedFilterIndex and keywordList, and then triggers addToolButton. Every
 * other status restores the controls first. It then rebuilds localNotesDs and remoteNotesDs from a
 * NotesDS, applies a string[] to one row or writes an export file, or shows a message. Any
 * exception is logged and swallowed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNoteFrm : Form
    {
        /// <summary>
        /// statusText is only read here and never reset, so it must still hold the value set when
        /// the run started.
        /// </summary>
        private void OnNotesLoadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A cancelled run returns before any control is restored, so the form stays in
                // whatever state it had while the worker ran.
                if (IsCancelled(e))
                    return;

                if (StringEquals(statusText, LookupString(460006)))
                {
                    if (GetAsyncError(e) != null)
                    {
                        // An error in the filter-loading run returns without enabling or clicking
                        // addToolButton, so the follow-up load does not start.
                        ShowMessage(GetExceptionMessage(GetAsyncError(e)));
                        return;
                    }

                    // A null result throws on GetType here, and the outer catch only logs it.
                    if (GetWorkerResult(e).GetType() != typeof(MemoryStream))
                    {
                        LogDebugText(ConcatTwoStrings(LookupString(460404), CheckStringValue(GetWorkerResult(e))));
                        ShowMessage(LoadUserInfo());
                        return;
                    }

                    MemoryStream stream = (MemoryStream)GetWorkerResult(e);
                    // The reader starts at the stream's current position and is not rewound here.
                    StreamReader reader = new StreamReader(stream);
                    char separator = ' ';
                    string line;
                    // Each line is split on single spaces, and only parts[0] and parts[1] are
                    // used. Only keys already present in filterTable are updated, so unknown keys
                    // are ignored. For example, "sort a%20b" stores "a b" under "sort". A known
                    // key with no space on its line makes parts[1] throw, which ends the handler
                    // through the catch.
                    while ((line = (string)ReadTextLine(reader)) != null)
                    {
                        string[] parts = (string[])SplitByChars(line, new char[] { separator });
                        if (HasHashKey(filterTable, parts[0]))
                            SetHashValue(filterTable, parts[0], UrlDecodeText(parts[1]));
                    }

                    // The stored filter has the form keywords@index. For example, "red%7Cblue@2"
                    // gives index 2, and the keywords decode to "red|blue", which splits into red
                    // and blue. Any value that does not yield exactly two non-empty parts resets
                    // the index to 0 and the keyword list to null.
                    if (HasHashEntry(filterTable, filterKey))
                    {
                        string filter = (string)CheckStringValue(GetHashValue(filterTable, filterKey));
                        string[] filterParts = (string[])SplitText(filter, new char[] { '@' }, StringSplitOptions.RemoveEmptyEntries);
                        if (filterParts.Length == 2)
                        {
                            selectedFilterIndex = ParseInt(filterParts[1]);
                            keywordList = (string[])SplitText(UrlDecodeText(CheckStringValue(filterParts[0])), new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        }
                        else
                        {
                            selectedFilterIndex = 0;
                            keywordList = null;
                        }
                    }

                    // This branch ends by triggering the add action instead of reaching the
                    // control restoring and result handling below.
                    SetToolStripItemEnabled(addToolButton, true);
                    ClickToolItem(addToolButton);
                    return;
                }

                // Every status other than the filter load passes through this restore: the status
                // label is reset and the refresh timer is stopped.
                SetToolStripText(statusLabel, LoadSiteInfo());
                if (IsTimerEnabled(refreshTimer))
                    SetTimerEnabled(refreshTimer, false);

                object current = null;
                // The current row comes from the binding source of the visible tab. Any other tab
                // leaves current null, which disables the row buttons.
                if (GetSelectedTab(mainTabs) == (object)notesTab)
                    current = GetBindingCurrent(NoteBindings);
                else if (GetSelectedTab(mainTabs) == (object)detailTab)
                    current = GetBindingCurrent(DetailBindings);

                if (current != null)
                {
                    DataRowView rowView = (DataRowView)current;
                    // Delete, Edit and printButton are each enabled only when their column in the
                    // current row holds a non-empty string. Apply and Save are enabled for any
                    // current row, and PrintButton follows CanEdit. printButton and PrintButton
                    // are separate fields that differ only in case.
                    SetControlEnabled(DeleteButton, IsStringNotEqual(CheckStringValue(GetRowValue(GetDataRowViewRow(rowView), LookupString(16222))), ""));
                    SetControlEnabled(EditButton, !IsStringEqual(CheckStringValue(GetRowValue(GetDataRowViewRow(rowView), LookupString(455076))), string.Empty));
                    SetControlEnabled(printButton, IsStringNotEqual(CheckStringValue(GetRowValue(GetDataRowViewRow(rowView), LookupString(455396))), ""));
                    SetControlEnabled(ApplyButton, true);
                    SetControlEnabled(SaveButton, true);
                    SetControlEnabled(PrintButton, CanEdit);
                    SetToolStripItemEnabled(deleteToolButton, true);
                }
                else
                {
                    SetControlEnabled(ApplyButton, false);
                    SetControlEnabled(printButton, false);
                    SetControlEnabled(PrintButton, false);
                    SetControlEnabled(SaveButton, false);
                    SetControlEnabled(EditButton, false);
                    SetControlEnabled(DeleteButton, false);
                }

                // These controls are re-enabled and the progress bar is hidden before the result
                // is examined, so the error and null-result returns below still leave the form
                // usable.
                SetToolStripItemEnabled(addToolButton, true);
                SetControlEnabled(mainTabs, true);
                SetToolStripItemEnabled(timepickerEnd, true);
                SetToolStripItemEnabled(timepickerStart, true);
                SetToolStripItemEnabled(filterToolButton, true);
                SetControlVisible(progressBar, false);

                if (IsCancelled(e))
                    return;

                if (GetAsyncError(e) != null)
                {
                    ShowMessage(GetExceptionMessage(GetAsyncError(e)));
                    return;
                }

                // A null result shows a message, and the message depends on whether the run was
                // the export status.
                if (GetWorkerResult(e) == null)
                {
                    if (StringEquals(statusText, LookupString(242306)))
                        ShowMessage(LoadConfigValue());
                    else
                        ShowMessage(LoadUserInfo());
                    return;
                }

                if (GetWorkerResult(e).GetType() == typeof(NotesDS))
                {
                    // Every drop-down item of NoteSource except the last two is removed. One item
                    // per selected kind row is then inserted at the top in row order, with its
                    // text from column 0 and its tag from column 1.
                    while (GetArrangedElementCount(GetDropDownItems(NoteSource)) > 2)
                        RemoveToolStripItemAt(GetDropDownItems(NoteSource), 0);

                    DataRow[] kinds = (DataRow[])SelectRows(notekindtb, LookupString(459958), LookupString(459984));
                    int position = 0;
                    foreach (DataRow kind in kinds)
                    {
                        ToolStripMenuItem item = new ToolStripMenuItem((string)CheckStringValue(GetRowItemAt(kind, 0)));
                        SetToolStripItemTag(item, GetRowItemAt(kind, 1));
                        InsertToolStripItem(GetDropDownItems(NoteSource), position, item);
                        position++;
                    }

                    // localNotesDs receives the rows that match the BuildPatternFromFlags filter,
                    // or every row when that pattern is blank. remoteNotesDs receives only the
                    // rows that match BuildOptionsPattern, and it stays empty when that pattern is
                    // blank. Accepting changes afterwards leaves the merged rows unchanged rather
                    // than added.
                    ClearDataSet(localNotesDs);
                    NotesDS notes = (NotesDS)GetWorkerResult(e);
                    string pattern = BuildPatternFromFlags(selectedFilterIndex, keywordList);
                    // Both grids are unbound while the datasets are cleared and refilled, and they
                    // are rebound to their binding sources after the merges.
                    SetGridDataSource(NoteGrid, null);
                    SetGridDataSource(DetailGrid, null);

                    if (!IsNullOrEmptyText(TrimText(pattern)))
                    {
                        // The filter is set on the default view of the worker's own table. That
                        // table is only copied from, never shown.
                        DataView view = (DataView)GetDefaultView(GetNoteFromDataSet(notes));
                        SetRowFilter(view, pattern);
                        MergeDataTable(GetNoteFromDataSet(localNotesDs), ToDataTable(view));
                    }
                    else
                    {
                        MergeDataSet(localNotesDs, notes);
                    }
                    AcceptDataSetChanges(localNotesDs);

                    ClearDataSet(remoteNotesDs);
                    pattern = BuildOptionsPattern(selectedFilterIndex, keywordList);
                    if (!IsNullOrEmptyText(TrimText(pattern)))
                    {
                        DataView view = (DataView)GetDefaultView(GetNoteFromDataSet(notes));
                        SetRowFilter(view, pattern);
                        MergeDataTable(GetNoteFromDataSet(remoteNotesDs), ToDataTable(view));
                    }
                    AcceptDataSetChanges(remoteNotesDs);

                    // The worker's dataset is disposed once both copies are taken. Later code
                    // reads only localNotesDs and remoteNotesDs.
                    DisposeComponent(notes);
                    SetGridDataSource(NoteGrid, NoteBindings);
                    SetGridDataSource(DetailGrid, DetailBindings);

                    // The delete and clear-filter buttons follow the row count of the dataset
                    // behind the visible tab, not both datasets.
                    object shownNotes = GetSelectedTab(mainTabs) == (object)notesTab ? (object)localNotesDs : remoteNotesDs;
                    bool hasRows = GetCollectionCount(GetTableRows(GetNoteFromDataSet(shownNotes))) > 0;
                    SetToolStripItemEnabled(deleteToolButton, hasRows);
                    SetToolStripItemEnabled(clearFilterButton, hasRows);

                    ReleaseMemory();
                }
                else if (GetWorkerResult(e).GetType() == typeof(string[]))
                {
                    // values[0] is the key used to find the row in the visible tab's dataset. Each
                    // status below also requires its own array length, and a mismatch skips the
                    // update and shows no message.
                    string[] values = (string[])GetWorkerResult(e);
                    bool onNotesTab = GetSelectedTab(mainTabs) == (object)notesTab;
                    object notesData = onNotesTab ? (object)localNotesDs : remoteNotesDs;

                    if (StringEquals(statusText, LookupString(455396)) && values.Length == 3)
                    {
                        DataRow row = (DataRow)FindRow(GetTableRows(GetNoteFromDataSet(notesData)), values[0]);
                        if (row != null)
                        {
                            // values[2] fills one column. The flag column becomes 1 when values[1]
                            // equals the looked-up string and 0 otherwise. Changes are accepted in
                            // whichever of the two datasets has them.
                            SetRowValue(row, LookupString(455396), values[2]);
                            SetRowValue(row, LookupString(20290), StringEquals(values[1], LookupString(10860)) ? 1 : 0);
                            if (HasDataSetChanges(localNotesDs))
                                AcceptDataSetChanges(localNotesDs);
                            if (HasDataSetChanges(remoteNotesDs))
                                AcceptDataSetChanges(remoteNotesDs);
                        }
                        ShowMessage(LoadDataSource());
                    }
                    else if (StringEquals(statusText, LookupString(15286)) && values.Length == 3)
                    {
                        DataRow row = (DataRow)FindRow(GetTableRows(GetNoteFromDataSet(notesData)), values[0]);
                        if (row != null)
                        {
                            // This status writes values[1] and values[2] into two columns and
                            // accepts changes only in the visible dataset.
                            SetRowValue(row, LookupString(455396), values[2]);
                            SetRowValue(row, LookupString(101948), values[1]);
                            AcceptDataSetChanges(notesData);
                        }
                        ShowMessage(LoadDataSource());
                    }
                    else if (StringEquals(statusText, LookupString(460102)) && values.Length == 1)
                    {
                        DataRow row = (DataRow)FindRow(GetTableRows(GetNoteFromDataSet(notesData)), values[0]);
                        if (row != null)
                        {
                            // The row is deleted and the changes accepted, so it leaves the table
                            // instead of staying marked Deleted. The count check after it then
                            // sees only the remaining rows.
                            DeleteDataRow(row);
                            AcceptDataSetChanges(notesData);
                            bool hasRows = GetCollectionCount(GetTableRows(GetNoteFromDataSet(notesData))) > 0;
                            SetToolStripItemEnabled(deleteToolButton, hasRows);
                            SetToolStripItemEnabled(clearFilterButton, hasRows);
                        }
                        ShowMessage(LoadSettingValue());
                    }
                    else if (StringEquals(statusText, LookupString(242306)) && values.Length > 2)
                    {
                        // The export folder is built under the user's Personal folder, and any
                        // earlier file of the export name at that level is deleted. A subfolder
                        // named from the current date is then created, and the new file is written
                        // inside it.
                        string exportPath = (string)ConcatFourStrings(GetSpecialFolderPath(Environment.SpecialFolder.Personal), LookupString(37790), GetRootPath(), LookupString(61692));
                        if (!DirectoryExists(exportPath))
                            CreateDirectoryPath(exportPath);
                        DeleteFile(ConcatTwoStrings(exportPath, LookupString(243174)));

                        exportPath = (string)ConcatThreeStrings(exportPath, FormatDateText(GetNow()), LookupString(37790));
                        if (!DirectoryExists(exportPath))
                            CreateDirectoryPath(exportPath);
                        exportPath = (string)ConcatTwoStrings(exportPath, LookupString(243174));

                        StreamWriter writer = (StreamWriter)CreateTextFile(exportPath);
                        // The fonts setting is split on '|', and the body uses indexes 0 to 5.
                        // With five or fewer entries, the file is still created but closed with
                        // nothing written.
                        string[] fonts = (string[])SplitByChars(((PublicData)GetAppSetting()).fonts, new char[] { '|' });
                        if (fonts.Length > 5)
                        {
                            string startupPath = (string)GetStartupPath();
                            // Directory separators in the startup path are replaced with a
                            // looked-up string before the path is embedded twice below.
                            startupPath = (string)ReplaceText(startupPath, Path.DirectorySeparatorChar.ToString(), LookupString(37784));

                            string content = (string)FormatText(LoadAppKey(), new object[]
                            {
                                FormatWithArgument(LoadServerAddress(), (object)GetHistoryDataMonth(GetNow())),
                                values[0], values[1], values[2], values[3],
                                LoadLoginName(), LoadSecretToken(), LoadDbConnection(), LoadFileRoot(), startupPath
                            });

                            // Masking runs in two steps. The first runs when the site id check
                            // passes, and the second runs on a site where IsMrgSite is true and
                            // the operator's k2 right is 0.
                            if (IsValidSiteId())
                                content = (string)MaskOtherChatNumDct(content);
                            if (IsMrgSite() && GetOperatorRight(SetOperatorFrm.operatorkind.k2) == 0L)
                                content = (string)MaskOtherChatNum(content);

                            // The body alternates looked-up fragments with values. First come the
                            // export path, the template path and the startup path twice. Then the
                            // form's font name is paired with the fonts entries in the order 4, 1,
                            // 0, 3, 3, 2, 2, 5, and the filled content comes last.
                            string[] parts = new string[]
                            {
                                (string)LookupString(12612),
                                (string)LoadExportPath(),
                                (string)LookupString(13172),
                                (string)LoadTemplatePath(),
                                (string)LookupString(243200),
                                startupPath,
                                (string)LookupString(244474),
                                startupPath,
                                (string)LookupString(244548),
                                (string)GetFontName(GetFormFont(this)),
                                (string)LookupString(13628),
                                (string)GetFontName(GetFormFont(this)),
                                (string)LookupString(245170),
                                (string)GetFontName(GetFormFont(this)),
                                (string)LookupString(13774),
                                (string)GetFontName(GetFormFont(this)),
                                (string)LookupString(13864),
                                fonts[4],
                                (string)LookupString(13922),
                                (string)GetFontName(GetFormFont(this)),
                                (string)LookupString(13864),
                                fonts[1],
                                (string)LookupString(13992),
                                (string)GetFontName(GetFormFont(this)),
                                (string)LookupString(13864),
                                fonts[0],
                                (string)LookupString(14054),
                                (string)GetFontName(GetFormFont(this)),
                                (string)LookupString(13864),
                                fonts[3],
                                (string)LookupString(14120),
                                (string)GetFontName(GetFormFont(this)),
                                (string)LookupString(14188),
                                fonts[3],
                                (string)LookupString(14242),
                                (string)GetFontName(GetFormFont(this)),
                                (string)LookupString(13864),
                                fonts[2],
                                (string)LookupString(14300),
                                (string)GetFontName(GetFormFont(this)),
                                (string)LookupString(14188),
                                fonts[2],
                                (string)LookupString(14360),
                                (string)GetFontName(GetFormFont(this)),
                                (string)LookupString(14188),
                                fonts[5],
                                (string)LookupString(245318),
                                content,
                                (string)LookupString(101576)
                            };
                            // ConcatStrings joins the parts in array order, and the whole body is
                            // written in one call.
                            WriteText(writer, ConcatStrings(parts));
                        }

                        // The writer is closed whether or not anything was written.
                        // IsDocumentReady is then called on the file path, and its result is
                        // ignored.
                        CloseWriter(writer);
                        IsDocumentReady(exportPath);
                    }
                }
                else if (StringEquals(CheckStringValue(GetWorkerResult(e)), LookupString(180764)))
                {
                    // A string result equal to the looked-up value shows its own message. Any
                    // other result type is logged and reported below.
                    ShowMessage(LoadReportTitle());
                }
                else
                {
                    LogDebugValue(GetWorkerResult(e));
                    ShowMessage(LoadUserInfo());
                }

                // The grids and tabs are re-enabled only on paths that reach this point. The
                // returns above skip it.
                SetControlEnabled(NoteGrid, true);
                SetControlEnabled(DetailGrid, true);
                SetControlEnabled(mainTabs, true);
            }
            catch (Exception ex)
            {
                // The exception is logged with a looked-up prefix, and the controls stay in
                // whatever state the handler had reached.
                LogDebugText(ConcatTwoStrings(LookupString(59008), ex.ToString()));
            }
        }
    }
}
