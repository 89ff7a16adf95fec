/*
 * Handles edits launched from the current row of recordsBindingSource: changing a customer's
 * visitor name and note, entering a score, and reloading, plus a name and note viewer for a given
 * row id. Each edit path reads the selected DataRowView, fills a dialog, and only after an OK
 * result shows the progress bar, enables refreshTimer, sets statusMessage and passes a four-string
 * array to loadWorker. The last element of each array is the row's date as Ticks text, read before
 * the dialog opens. The customer edit checks operator permission flags only when a pattern is
 * found in the name or note. Each handler catches all exceptions and returns.
 */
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
        /// Fills a ChangeCname dialog from the selected row and queues a background update only
        /// when the name or note was really changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditCustomerRecord(object a, EventArgs b)
        {
            try
            {
                object current = GetCurrentItem(recordsBindingSource);
                // With no current row, the method returns before any dialog is built.
                if (current == null)
                {
                    return;
                }
                DataRowView dataRowView = (DataRowView)current;
                ChangeCname editCustomerNameFrm = new ChangeCname();
                editCustomerNameFrm.HistoryRow = dataRowView;
                editCustomerNameFrm.Cid = GetDataRowViewValue(dataRowView, LookupString(16222)).ToString();
                SetCustomerVisitorName(editCustomerNameFrm, GetRowValue(GetRow(dataRowView), LookupString(16186)).ToString());
                SetCustomerVisitorNote(editCustomerNameFrm, GetRowValue(GetRow(dataRowView), LookupString(16200)).ToString());
                string text = GetRowValue(GetRow(dataRowView), LookupString(16556)).ToString();
                editCustomerNameFrm.Operators = text;
                // The same pattern is matched against both the name and the note, and its first
                // capture becomes the dialog's guid.
                Regex regex = new Regex((string)LookupString(45688));
                MatchCollection nameMatches = (MatchCollection)MatchRegexes(regex, GetRowValue(GetRow(dataRowView), LookupString(16186)).ToString());
                MatchCollection noteMatches = (MatchCollection)MatchRegexes(regex, GetRowValue(GetRow(dataRowView), LookupString(16200)).ToString());
                // The permission checks and the rowid and guid assignments run only when the name
                // or the note matches, so unmatched rows open the dialog without them.
                if (GetMatchCount(nameMatches) > 0 || GetMatchCount(noteMatches) > 0)
                {
                    bool canEditAll = CheckOperatorPurview(SetOperatorFrm.operatorkind.k2) != 0;
                    SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                    // The user is refused unless CheckOperatorPurview(k2) returns nonzero or the
                    // k54 flag is set in quanxianint.
                    if (!canEditAll && (operatorkind & SetOperatorFrm.operatorkind.k54) == 0)
                    {
                        ShowMessage(LoadRemarkList());
                        return;
                    }
                    // When bit 32768 is set, the current user's name must appear in the row's
                    // Operators text, compared case-insensitively. Both strings are wrapped in the
                    // same separator, so when Operators lists names split by that separator, a
                    // name must match a whole entry and not just part of a longer name.
                    if (((long)operatorkind & 32768L) > 0L
                        && IndexOfText(ConcatText(LookupString(40784), text, LookupString(40784)), ConcatText(LookupString(40784), GetUserName(GetCurrentUser()), LookupString(40784)), StringComparison.OrdinalIgnoreCase) == -1)
                    {
                        ShowMessage(LoadPreviousList());
                        return;
                    }
                    editCustomerNameFrm.rowid = ToInt32Value(GetRowValue(GetRow(dataRowView), LookupString(14698)));
                    if (GetMatchCount(nameMatches) > 0)
                    {
                        editCustomerNameFrm.guid = (string)GetCaptureValue(GetMatchAt(nameMatches, 0));
                    }
                    // The guid from the name takes priority, and the note's first match is used
                    // only when the name gave an empty guid.
                    if (IsEmptyText(editCustomerNameFrm.guid) && GetMatchCount(noteMatches) > 0)
                    {
                        editCustomerNameFrm.guid = (string)GetCaptureValue(GetMatchAt(noteMatches, 0));
                    }
                }
                // The ticks are taken before the dialog opens, so they come from the row as it was
                // when it was selected.
                DateTime dateTime = ConvertToDateTime(GetRowValue(GetRow(dataRowView), LookupString(15272)));
                long num = dateTime.Ticks;
                string ticksText = num.ToString();
                if (ShowFormDialog(editCustomerNameFrm, this) != DialogResult.OK)
                {
                    return;
                }
                bool changed;
                // When the dialog's OVisitorName and OVisitorNote are both empty, the new values
                // are compared with the row. Otherwise they are compared with those original
                // values.
                if (IsEmptyText(editCustomerNameFrm.OVisitorNote) && IsEmptyText(editCustomerNameFrm.OVisitorName))
                {
                    changed = CompareStrings(GetCustomerVisitorName(editCustomerNameFrm), GetRowValue(GetRow(dataRowView), LookupString(16186)).ToString()) != 0
                        || CompareStrings(GetCustomerVisitorNote(editCustomerNameFrm), GetRowValue(GetRow(dataRowView), LookupString(16200)).ToString()) != 0;
                }
                else
                {
                    changed = CompareStrings(GetCustomerVisitorName(editCustomerNameFrm), editCustomerNameFrm.OVisitorName) != 0
                        || CompareStrings(GetCustomerVisitorNote(editCustomerNameFrm), editCustomerNameFrm.OVisitorNote) != 0;
                }
                // If nothing changed, no progress UI is shown and no work is started.
                if (!changed)
                {
                    return;
                }
                SetProgressValue(progressBar, 0);
                SetItemVisible(progressBar, true);
                SetTimerEnabled(refreshTimer, true);
                SetItemText(statusLabel, LoadCustomerList());
                PrepareStatus();
                statusMessage = (string)LookupString(100136);
                SetWaitState(this, true);
                // Element order is new name, new note, the id column, then the ticks text.
                StartBackgroundWork(loadWorker, new string[]
                {
                    (string)GetCustomerVisitorName(editCustomerNameFrm),
                    (string)GetCustomerVisitorNote(editCustomerNameFrm),
                    GetRowValue(GetRow(dataRowView), LookupString(16222)).ToString(),
                    ticksText
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Looks up a three-element array for the row id a, holding Cid, name and note at indexes 0
        /// to 2, and shows it with guid b. A null array shows nothing, and the dialog result is
        /// ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditViewNote(int a, string b)
        {
            try
            {
                string[] array = (string[])GetLocalizedLabel(a);
                if (array != null)
                {
                    ViewNameNoteFrm viewNameNoteFrm = new ViewNameNoteFrm();
                    viewNameNoteFrm.rowid = a;
                    viewNameNoteFrm.Cid = array[0];
                    SetViewVisitorName(viewNameNoteFrm, array[1]);
                    SetViewVisitorNote(viewNameNoteFrm, array[2]);
                    viewNameNoteFrm.guid = b;
                    ShowFormDialog(viewNameNoteFrm, this);
                    return;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hands off to ProcessScoreRecords, so a click and a direct call behave the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRefreshClick(object a, EventArgs b)
        {
            try
            {
                ProcessScoreRecords();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens one of two score dialogs for the selected row, depending on IsSiteIdValid, and
        /// queues the result through loadWorker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessScoreRecords()
        {
            try
            {
                object current = GetCurrentItem(recordsBindingSource);
                if (current == null)
                {
                    return;
                }
                DataRowView dataRowView = (DataRowView)current;
                // When IsSiteIdValid is false, the plain ScoreFrm is used with a numeric score and
                // a text box.
                if (!IsSiteIdValid())
                {
                    ScoreFrm scoreFrm = new ScoreFrm();
                    SetControlText(scoreFrm.textBox1, GetRowValue(GetRow(dataRowView), LookupString(67732)).ToString());
                    int score = 0;
                    // A non-numeric score value leaves score at 0. For example, "abc" shows 0 in
                    // numericUpDown1.
                    int.TryParse(GetRowValue(GetRow(dataRowView), LookupString(67692)).ToString(), out score);
                    SetNumericValue(scoreFrm.numericUpDown1, ToDecimal(score));
                    DateTime dateTime = ConvertToDateTime(GetRowValue(GetRow(dataRowView), LookupString(15272)));
                    long num = dateTime.Ticks;
                    string ticksText = num.ToString();
                    if (ShowFormDialog(scoreFrm, this) != DialogResult.OK)
                    {
                        return;
                    }
                    SetProgressValue(progressBar, 0);
                    SetItemVisible(progressBar, true);
                    SetTimerEnabled(refreshTimer, true);
                    SetItemText(statusLabel, FetchRecordCount());
                    PrepareStatus();
                    statusMessage = (string)LookupString(67692);
                    SetWaitState(this, true);
                    // Element order is the numeric score, the text box contents, the id column,
                    // then the ticks text.
                    StartBackgroundWork(loadWorker, new string[]
                    {
                        GetNumericValue(scoreFrm.numericUpDown1).ToString(),
                        (string)GetControlText(scoreFrm.textBox1),
                        GetRowValue(GetRow(dataRowView), LookupString(66418)).ToString(),
                        ticksText
                    });
                    return;
                }
                // Builds a list of chat type ids from the score column, which holds entries
                // separated by ';'. For example, "x;y" gives two entries to look up.
                string text = string.Empty;
                string[] array = (string[])SplitText(GetRowValue(GetRow(dataRowView), LookupString(67692)).ToString(), new char[]
                {
                    ';'
                });
                RENTEVAN_RecordsSqlite.ChatTypeMatcher matcher = new RENTEVAN_RecordsSqlite.ChatTypeMatcher();
                int num2 = 0;
                while (num2 < array.Length)
                {
                    matcher.idName = array[num2];
                    // The same matcher.idName is used twice. MatchesIdName tests whether an entry
                    // exists, and MatchesChatType picks the item whose id is appended, followed by
                    // a separator.
                    if (_chatTypeList.Find(matcher.MatchesIdName) != null)
                    {
                        text = (string)ConcatThreeObjects(text, (object)GetChatTypeId(_chatTypeList.Find(matcher.MatchesChatType)), LookupString(40784));
                    }
                    num2++;
                }
                // A null remark becomes an empty string, so the concatenation below never receives
                // null.
                string remark = GetRowValue(GetRow(dataRowView), LookupString(67732)) == null
                    ? string.Empty
                    : GetRowValue(GetRow(dataRowView), LookupString(67732)).ToString();
                // If no ids matched, the dialog starts with the remark alone. Otherwise trailing
                // '|' characters are trimmed from the id list, so "3|5|" becomes "3|5", and a
                // separator and the remark are added after it.
                string scoreText = IsEmptyText(text)
                    ? remark
                    : (string)ConcatText(TrimTextEnd(text, new char[] { '|' }), LookupString(573342), remark);
                RENTEVAN_FrmScore renteVan_FrmScore = new RENTEVAN_FrmScore(scoreText, _chatTypeList);
                DateTime scoreDate = ConvertToDateTime(GetRowValue(GetRow(dataRowView), LookupString(15272)));
                long ticks = scoreDate.Ticks;
                string scoreTicksText = ticks.ToString();
                if (ShowFormDialog(renteVan_FrmScore, this) != DialogResult.OK)
                {
                    return;
                }
                SetProgressValue(progressBar, 0);
                SetItemVisible(progressBar, true);
                SetTimerEnabled(refreshTimer, true);
                SetItemText(statusLabel, FetchRecordCount());
                PrepareStatus();
                statusMessage = (string)LookupString(67692);
                SetWaitState(this, true);
                // Unlike the ScoreFrm path, the first element is a fixed lookup string and the
                // second is the dialog's result mark.
                StartBackgroundWork(loadWorker, new string[]
                {
                    (string)LookupString(6962),
                    (string)GetResultMark(renteVan_FrmScore),
                    GetRowValue(GetRow(dataRowView), LookupString(66418)).ToString(),
                    scoreTicksText
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs StartSearch to reload the records.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnReloadClick(object a, EventArgs b)
        {
            try
            {
                StartSearch();
            }
            catch
            {
            }
        }
    }
}
