/*
 * Builds a multi-section text report from a SQLite history store for every visitor that matches a
 * branch and a time window, and returns the sections as a seven-element string array. It first
 * collects visitor ids and returns null when there are none. It then reuses one command with one
 * id parameter across five passes over those ids: detailed records, session rows, message
 * conversations, visit status lines, and duration and kind statistics. Counters and visit lines
 * filled by the later passes feed a final summary block. All database work runs under a history
 * lock and one transaction, and any uncaught exception is logged and turns the result into null.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Text.RegularExpressions;
using SolteTro.LR.Dialog;

namespace App.Storage {
    internal partial class HistoryReportBuilder {
        /// <summary>
        /// Returns null in two cases: the visitor query yields no ids, or any exception escapes the
        /// per-row handlers. Otherwise slot 0 holds messages, 1 records, 2 sessions, 3 the summary,
        /// 4 the contents of reservedBuilder, and 5 and 6 the start and end times as text. branchId
        /// binds the branch parameter only when selectedBranchId is null or empty text. labelMap is
        /// read as a table keyed by visitor id, whose values are '|'-separated labels for that
        /// visitor's conversation pieces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string[] BuildReportRows(object branchId, object selectedBranchId, object options, DateTime startTime, DateTime endTime, object labelMap) {
            // This runs first, before any query, so the current operator's converted setting is
            // applied to the target before the report is built.
            ApplySetting(GetSettingTarget(), ConvertSetting(GetOperatorSetting(GetCurrentOperator())));
            // This flag has three effects: it picks the visitor query variant at 51, it decides
            // which id is bound to the branch parameter, and it picks the column that the
            // firstSpeaker tracking at 227 compares against.
            bool hasSelectedBranch = !IsNullOrEmptyText(selectedBranchId);
            // These are shared tallies filled by the session and statistics passes and printed in
            // the summary. Slot 3 counts visitors with no status, 4 counts rows with a status, 5
            // counts visitors whose last status matches resource 34906, and 6 and 7 count
            // statistics rows and visit rows. Slots 9 and 10 hold the max and min of one duration,
            // 11 to 13 count mode and state cases, 14 and 16 to 18 hold the sum, max, min and
            // positive count of a second duration, 19 to 23 count kinds, and 24 numbers the
            // session blocks.
            int[] counters = new int[25];
            // Only slots 5 and 6 are written, by the visit pass at 788 and 804. Slot 5 collects
            // visits whose status differs from resource 34906, and slot 6 collects visits whose
            // status equals it. The summary counts and prints each slot only when it is non-empty.
            string[] visitLines = new string[7];
            StringBuilder messageBuilder = new StringBuilder();
            StringBuilder recordBuilder = new StringBuilder();
            StringBuilder sessionBuilder = new StringBuilder();
            StringBuilder summaryBuilder = new StringBuilder();
            StringBuilder reservedBuilder = new StringBuilder();
            // The row template is built once and shared by the record pass (352) and the message
            // pass (738). FormatTemplate fills it with a formatted date and the row text for each
            // entry.
            string rowTemplate = (string)ConcatTriple(GetResourceString(28958), GetRowTemplateBody(), GetResourceString(422956));
            // A non-zero k2 purview sets limitedPurview. In that case restrictContent is forced
            // false and visit lines are always included, whatever k16 and k27 say.
            bool limitedPurview = GetOperatorPurview(SetOperatorFrm.operatorkind.k2) != 0L;
            // When true, the message pass at 725 replaces a visitor's conversation with the
            // hidden-content text, unless the current operator's name appears among that
            // conversation's speakers or in its extracted operator text.
            bool restrictContent = !limitedPurview && GetOperatorPurview(SetOperatorFrm.operatorkind.k16) > 0L;
            bool includeVisitLines;
            // Visit lines are left out only when all three conditions hold: the ViewVisitDetails
            // operation flag is set, the k2 purview is zero, and the k27 purview is non-zero. In
            // every other case they are included. Even when they are left out, the visit pass
            // still counts rows into counters[7].
            if (!HasOperationFlag(BrowserLaunch.AppHelper.OperationFlag.ViewVisitDetails))
                includeVisitLines = true;
            else if (limitedPurview)
                includeVisitLines = true;
            else
                includeVisitLines = GetOperatorPurview(SetOperatorFrm.operatorkind.k27) == 0L;
            // Starts as null. It is updated only inside the block at 227, and only while
            // ValuesEqual reports that it matches the text from resource 10860.
            string firstSpeaker = null;
            string connectionKey = (string)ResolveFlag(true);
            // A StringCollection keeps both duplicates and query order. If the visitor query
            // returns the same id twice, that visitor is processed twice in every pass and counted
            // twice in the tallies.
            StringCollection visitorIds = new StringCollection();

            // The outer finally releases the history lock on every exit. That includes the early
            // null return at 91, the catch at 932 and a normal finish. The inner catch turns any
            // exception that escapes the nested blocks into a logged error and a null result.
            try {
                try {
                    EnterHistoryLock();
                    // The connection string comes from a key resolved at 34. The connection, the
                    // transaction and each command or reader are disposed in their own finally
                    // blocks, innermost first, so nothing stays open after an early return or an
                    // exception.
                    SQLiteConnection connection = new SQLiteConnection((string)ResolveConnectionString(connectionKey));
                    try {
                        OpenConnection(connection);
                        // A single transaction wraps every read in the report. It is committed at
                        // 923 only after all passes and the summary are done. On the empty-id
                        // return or on an exception it is disposed without a commit.
                        SQLiteTransaction transaction = (SQLiteTransaction)BeginTransactionOn(connection);
                        try {
                            SQLiteDataReader reader;
                            // This first command is used only for the visitor-id query and is
                            // disposed at 85. The command created at 94 then serves all remaining
                            // passes.
                            SQLiteCommand command = new SQLiteCommand(connection);
                            try {
                                // The query is assembled in three steps. The base text is replaced
                                // by the selected-branch variant when a branch is selected. A
                                // restriction fragment is appended for users who are neither admin
                                // nor hold k33 purview. The suffix from resource 30838 is appended
                                // in every case.
                                string visitorQuery = (string)GetResourceString(443088);
                                if (hasSelectedBranch)
                                {
                                    visitorQuery = (string)GetResourceString(443278);
                                }

                                if (!(IsAdminUser(GetPublicData()) || GetOperatorPurview(SetOperatorFrm.operatorkind.k33) != 0L))
                                {
                                    visitorQuery = (string)ConcatPair(visitorQuery, GetResourceString(445652));
                                }

                                visitorQuery = (string)ConcatPair(visitorQuery, GetResourceString(30838));
                                // The branch parameter is typed as a string and bound once. It
                                // takes selectedBranchId when that is non-empty text and branchId
                                // otherwise. The start and end parameters below carry the time
                                // window.
                                SQLiteParameter branchParameter = new SQLiteParameter((string)GetResourceString(30870), DbType.String);
                                AddParameter(GetParameters(command), branchParameter);
                                if (hasSelectedBranch)
                                    SetParameterValue(branchParameter, selectedBranchId);
                                else
                                    SetParameterValue(branchParameter, branchId);
                                SQLiteParameter startParameter = new SQLiteParameter((string)GetResourceString(30882), DbType.DateTime);
                                SQLiteParameter endParameter = new SQLiteParameter((string)GetResourceString(30906), DbType.DateTime);
                                AddParameter(GetParameters(command), startParameter);
                                AddParameter(GetParameters(command), endParameter);
                                SetParameterValue(startParameter, (object)startTime);
                                SetParameterValue(endParameter, (object)endTime);
                                SetCommandText(command, visitorQuery);
                                SetCommandConnection(command, connection);
                                // Each row contributes the text of column 14698 as one visitor id.
                                // The reader is disposed in the finally below even if reading
                                // throws.
                                reader = (SQLiteDataReader)ExecuteReaderOf(command);
                                try {
                                    while (ReadNext(reader))
                                    {
                                        AddToCollection(visitorIds, ToText(GetFieldValue(reader, GetResourceString(14698))));
                                    }
                                } finally {
                                    if (reader != null)
                                        DisposeObject(reader);
                                }
                            } finally {
                                if (command != null)
                                    DisposeObject(command);
                            }

                            // With no matching visitors, null is returned instead of an array of
                            // placeholder sections. The enclosing finally blocks still dispose the
                            // transaction and connection and release the lock, so callers must
                            // treat null as "nothing to report".
                            if (GetCollectionCount(visitorIds) == 0)
                            {
                                return null;
                            }

                            // The new command and its single Int32 id parameter, added at 104, are
                            // reused by the record, session, message, visit and statistics passes.
                            // Later passes change only the command text and rebind the same
                            // parameter to each visitor id, so every later query must bind its
                            // visitor through this one parameter name.
                            command = new SQLiteCommand(connection);
                            try {
                                // The record query follows the same pattern as the visitor query.
                                // A restriction fragment, here from resource 31996, is added for
                                // non-admin users without k33 purview, and the suffix from
                                // resource 30838 is always appended.
                                string recordQuery = (string)GetResourceString(445714);
                                if (!(IsAdminUser(GetPublicData()) || GetOperatorPurview(SetOperatorFrm.operatorkind.k33) != 0L))
                                {
                                    recordQuery = (string)ConcatPair(recordQuery, GetResourceString(31996));
                                }

                                recordQuery = (string)ConcatPair(recordQuery, GetResourceString(30838));
                                SQLiteParameter idParameter = new SQLiteParameter((string)GetResourceString(32090), DbType.Int32);
                                AddParameter(GetParameters(command), idParameter);
                                SetCommandText(command, recordQuery);
                                SetCommandConnection(command, connection);
                                // This is the first of five walks over visitorIds. Each walk takes
                                // a fresh enumerator and disposes it through an IDisposable check
                                // in its finally block.
                                StringEnumerator ids = (StringEnumerator)GetCollectionEnumerator(visitorIds);
                                try {
                                    while (MoveNextItem(ids))
                                    {
                                        string visitorId = (string)GetCurrentItem(ids);
                                        SetParameterValue(idParameter, visitorId);
                                        // The command is re-executed once per visitor. The
                                        // previous reader is disposed in the finally at 358 before
                                        // the next call runs, so only one reader is open on the
                                        // command at a time.
                                        reader = (SQLiteDataReader)ExecuteReaderOf(command);
                                        try {
                                            while (ReadNext(reader))
                                            {
                                                // This per-row try with an empty catch drops only
                                                // the row that failed. The loop goes on with the
                                                // next row, and the report still succeeds.
                                                try {
                                                    // The sender name stays null when the column holds
                                                    // DBNull and becomes text otherwise. The receiver
                                                    // name below follows the same rule. Both go into
                                                    // fields 13 and 16, while the other fields use
                                                    // ToText directly.
                                                    string sendName = null;
                                                    if (!GetFieldValue(reader, GetResourceString(32100)).Equals((object)DBNull.Value))
                                                    {
                                                        sendName = (string)ToText(GetFieldValue(reader, GetResourceString(32100)));
                                                    }

                                                    string receiveName = null;
                                                    if (!GetFieldValue(reader, GetResourceString(32166)).Equals((object)DBNull.Value))
                                                    {
                                                        receiveName = (string)ToText(GetFieldValue(reader, GetResourceString(32166)));
                                                    }

                                                    string identifier = (string)FormatIdentifier(ToText(GetFieldValue(reader, GetResourceString(32188))));
                                                    // Eighteen slots are passed to BuildRowText. Slot 3
                                                    // is left null, slots 4 to 6 are empty strings, and
                                                    // slot 9 holds the identifier after
                                                    // FormatIdentifier.
                                                    string[] fields = new string[18];
                                                    fields[0] = (string)ToText(GetFieldValue(reader, GetResourceString(15248)));
                                                    fields[1] = (string)ToText(GetFieldValue(reader, GetResourceString(15256)));
                                                    fields[2] = (string)ToText(GetFieldValue(reader, GetResourceString(32198)));
                                                    fields[4] = "";
                                                    fields[5] = "";
                                                    fields[6] = "";
                                                    fields[7] = (string)ToText(GetFieldValue(reader, GetResourceString(32216)));
                                                    fields[8] = (string)ToText(GetFieldValue(reader, GetResourceString(32240)));
                                                    fields[9] = identifier;
                                                    fields[10] = (string)ToText(GetFieldValue(reader, GetResourceString(32258)));
                                                    fields[11] = (string)ToText(GetFieldValue(reader, GetResourceString(32278)));
                                                    fields[12] = (string)ToText(GetFieldValue(reader, GetResourceString(32286)));
                                                    fields[13] = sendName;
                                                    fields[14] = (string)ToText(GetFieldValue(reader, GetResourceString(32304)));
                                                    fields[15] = (string)ToText(GetFieldValue(reader, GetResourceString(32328)));
                                                    fields[16] = receiveName;
                                                    fields[17] = (string)ToText(GetFieldValue(reader, GetResourceString(32346)));
                                                    string rowText = "";
                                                    bool headerFlag = false;
                                                    // Only non-empty content produces a content cell.
                                                    // That cell is placed in rowText ahead of the
                                                    // BuildRowText output appended at 225.
                                                    string content = (string)ToText(GetFieldValue(reader, GetResourceString(32368)));
                                                    if (!IsNullOrEmptyText(content))
                                                    {
                                                        try {
                                                            // At most one of the seven styles is applied, and
                                                            // the first matching branch wins, so the order of
                                                            // the branches matters. A non-empty column 32414, or
                                                            // a content kind equal to resource 32430 or 32438,
                                                            // beats every other test. The later branches combine
                                                            // kind comparisons with speaker rules applied to
                                                            // columns 32452 and 32462. If nothing matches, the
                                                            // content is left unstyled but is still normalized
                                                            // at 196.
                                                            string contentKind = (string)ToText(GetFieldValue(reader, GetResourceString(32386)));
                                                            if (!IsNullOrEmptyText(ToText(GetFieldValue(reader, GetResourceString(32414))))
                                                                || TextEquals(contentKind, GetResourceString(32430))
                                                                || TextEquals(contentKind, GetResourceString(32438)))
                                                            {
                                                                content = (string)ApplyContentStyle1(content);
                                                            }
                                                            else if (TextEquals(contentKind, GetResourceString(10860))
                                                                || TextEquals(contentKind, GetResourceString(32446))
                                                                || MatchesSpeakerRule1(ToText(GetFieldValue(reader, GetResourceString(32452))), ToText(GetFieldValue(reader, GetResourceString(32462)))))
                                                            {
                                                                content = (string)ApplyContentStyle2(content);
                                                            }
                                                            else if (TextEquals(contentKind, GetResourceString(32472))
                                                                || MatchesSpeakerRule2(ToText(GetFieldValue(reader, GetResourceString(32452))), ToText(GetFieldValue(reader, GetResourceString(32462)))))
                                                            {
                                                                content = (string)ApplyContentStyle3(content);
                                                            }
                                                            else if (TextEquals(contentKind, GetResourceString(32478))
                                                                || TextEquals(contentKind, GetResourceString(32484))
                                                                || MatchesSpeakerRule3(ToText(GetFieldValue(reader, GetResourceString(32452))), ToText(GetFieldValue(reader, GetResourceString(32462)))))
                                                            {
                                                                content = (string)ApplyContentStyle4(content);
                                                            }
                                                            else if (TextEquals(contentKind, GetResourceString(32490))
                                                                || TextEquals(contentKind, GetResourceString(32498))
                                                                || MatchesSpeakerRule4(ToText(GetFieldValue(reader, GetResourceString(32452))), ToText(GetFieldValue(reader, GetResourceString(32462)))))
                                                            {
                                                                content = (string)ApplyContentStyle5(content);
                                                            }
                                                            else if (TextEquals(contentKind, GetResourceString(32506))
                                                                || MatchesSpeakerRule5(ToText(GetFieldValue(reader, GetResourceString(32452))), ToText(GetFieldValue(reader, GetResourceString(32462)))))
                                                            {
                                                                content = (string)ApplyContentStyle6(content);
                                                            }
                                                            else if (TextEquals(contentKind, GetResourceString(32512))
                                                                || MatchesSpeakerRule6(ToText(GetFieldValue(reader, GetResourceString(32452))), ToText(GetFieldValue(reader, GetResourceString(32462)))))
                                                            {
                                                                content = (string)ApplyContentStyle7(content);
                                                            }

                                                            // Normalization and cleaning run for styled and
                                                            // unstyled content alike. They sit inside the same
                                                            // try as the styling, so if a style call throws,
                                                            // both are skipped. In that case content keeps the
                                                            // last value it was assigned, and the row is still
                                                            // built.
                                                            content = (string)NormalizeContent(content);
                                                            content = (string)CleanText(content);
                                                        } catch {
                                                        }

                                                        // headerFlag is computed from the processed content
                                                        // and is used only later, when FormatHeader renders
                                                        // the header column at 252.
                                                        headerFlag = StartsWithText(content, GetResourceString(32518));
                                                        // This test is case-insensitive on both markers. If
                                                        // either marker appears, the text is made to start
                                                        // with the resource 32536 marker (it is prepended
                                                        // when missing), and then every 32536 occurrence is
                                                        // replaced by the 32548 marker. For example, content
                                                        // that contains only the 32548 marker gains a
                                                        // leading 32536 marker, which the replacement then
                                                        // turns into a 32548 marker. The two outcomes also
                                                        // use different wrappers: 32688 and 32898 here,
                                                        // 32912 and 33030 otherwise.
                                                        if (IndexOfText(content, GetResourceString(32536), StringComparison.OrdinalIgnoreCase) > -1
                                                            || IndexOfText(content, GetResourceString(32548), StringComparison.OrdinalIgnoreCase) > -1)
                                                        {
                                                            if (!StartsWithComparison(content, GetResourceString(32536), StringComparison.OrdinalIgnoreCase))
                                                            {
                                                                content = (string)ConcatPair(GetResourceString(32536), content);
                                                            }

                                                            content = (string)ReplaceText(content, GetResourceString(32536), GetResourceString(32548));
                                                            rowText = (string)JoinParts(new string[] { rowText, (string)GetResourceString(32616), (string)GetContentLabel(), (string)GetResourceString(32688), content, (string)GetResourceString(32898) });
                                                        }
                                                        else
                                                        {
                                                            rowText = (string)JoinParts(new string[] { rowText, (string)GetResourceString(32616), (string)GetContentLabel(), (string)GetResourceString(32912), content, (string)GetResourceString(33030) });
                                                        }
                                                    }

                                                    // The remark defaults to empty. It is read inside
                                                    // its own try, so if that column cannot be read, the
                                                    // row is still built with an empty remark instead of
                                                    // being dropped.
                                                    string remark = string.Empty;
                                                    try {
                                                        remark = (string)ToText(GetFieldValue(reader, GetResourceString(33064)));
                                                    } catch {
                                                    }

                                                    rowText = (string)ConcatPair(rowText, BuildRowText(fields, true, "", "", remark, false, true));
                                                    int kind = ToInt(GetFieldValue(reader, GetResourceString(33076)));
                                                    // This block changes firstSpeaker only while it
                                                    // matches the text from resource 10860. Within it,
                                                    // an empty value takes the current speaker column
                                                    // (32452 with a selected branch, 15248 without). A
                                                    // value equal to that column is set back to the
                                                    // resource 10860 text.
                                                    if (ValuesEqual(firstSpeaker, GetResourceString(10860)))
                                                    {
                                                        if (hasSelectedBranch)
                                                        {
                                                            if (IsNullOrEmptyText(firstSpeaker))
                                                                firstSpeaker = (string)ToText(GetFieldValue(reader, GetResourceString(32452)));
                                                            else if (ValuesEqual(firstSpeaker, ToText(GetFieldValue(reader, GetResourceString(32452)))))
                                                                firstSpeaker = (string)GetResourceString(10860);
                                                        }
                                                        else
                                                        {
                                                            if (IsNullOrEmptyText(firstSpeaker))
                                                                firstSpeaker = (string)ToText(GetFieldValue(reader, GetResourceString(15248)));
                                                            else if (ValuesEqual(firstSpeaker, ToText(GetFieldValue(reader, GetResourceString(15248)))))
                                                                firstSpeaker = (string)GetResourceString(10860);
                                                        }
                                                    }

                                                    // Kind, mode and state are read as integers. The
                                                    // detail lines for them at 257 to 269 appear only
                                                    // when the value is greater than zero, so zero or
                                                    // negative values add nothing.
                                                    int mode = ToInt(GetFieldValue(reader, GetResourceString(33096)));
                                                    int state = ToInt(GetFieldValue(reader, GetResourceString(33118)));
                                                    string details = "";
                                                    string attachment = (string)ToText(GetFieldValue(reader, GetResourceString(33198)));
                                                    string header = (string)ToText(GetFieldValue(reader, GetResourceString(33212)));
                                                    if (!IsNullOrEmptyText(header))
                                                    {
                                                        details = (string)ConcatPair(details, FormatHeader(header, headerFlag));
                                                    }

                                                    // The sender and receiver lines are added for every
                                                    // record. They read the same columns 32452 and 32462
                                                    // that the speaker rules test at 164 to 192.
                                                    details = (string)ConcatPair(details, FormatText(GetResourceString(33236), new object[] { GetSenderLabel(), ToText(GetFieldValue(reader, GetResourceString(32452))), GetResourceString(33476), GetCellEnd(), GetLineBreak() }));
                                                    details = (string)ConcatPair(details, FormatText(GetResourceString(33514), new object[] { GetReceiverLabel(), ToText(GetFieldValue(reader, GetResourceString(32462))), GetResourceString(33748), GetCellEnd() }));
                                                    if (kind > 0)
                                                    {
                                                        details = (string)JoinParts(new string[] { details, (string)GetResourceString(32616), (string)GetKindLabel(), (string)GetResourceString(33786), (string)DescribeKind(kind), (string)GetResourceString(33856) });
                                                    }

                                                    if (mode > 0)
                                                    {
                                                        details = (string)JoinParts(new string[] { details, (string)GetResourceString(32616), (string)GetModeLabel(), (string)GetResourceString(33786), (string)DescribeMode(mode), (string)GetResourceString(33856) });
                                                    }

                                                    if (state > 0)
                                                    {
                                                        details = (string)JoinParts(new string[] { details, (string)GetResourceString(32616), (string)GetStateLabel(), (string)GetResourceString(33786), (string)DescribeState(state), (string)GetResourceString(33856) });
                                                    }

                                                    if (!IsNullOrEmptyText(ToText(GetFieldValue(reader, GetResourceString(33874)))))
                                                    {
                                                        details = (string)JoinParts(new string[] { details, (string)GetResourceString(32616), (string)GetRemarkLabel(), (string)GetResourceString(33786), (string)ToText(GetFieldValue(reader, GetResourceString(33874))), (string)GetResourceString(33856) });
                                                    }

                                                    // The file-name rewrite takes its name from the
                                                    // first regex match only. It then replaces every
                                                    // match with one string built from the visitor id,
                                                    // that name and the stored value. For example, an
                                                    // attachment with two matches gets both replaced,
                                                    // each using the first match's name. The media field
                                                    // at 300 goes through the same rewrite.
                                                    if (!IsNullOrEmptyText(attachment))
                                                    {
                                                        Regex filePattern = new Regex((string)GetResourceString(33892));
                                                        MatchCollection matches = (MatchCollection)GetMatches(filePattern, attachment);
                                                        if (GetMatchCount(matches) > 0)
                                                        {
                                                            string fileName = (string)GetCaptureValue(GetMatchAt(matches, 0));
                                                            attachment = (string)RegexReplace(attachment, GetResourceString(33892), JoinParts(new string[] { (string)GetResourceString(33930), visitorId, (string)GetResourceString(33992), fileName, (string)GetResourceString(33998), (string)GetStoredValue(), (string)GetResourceString(34006) }));
                                                        }

                                                        details = (string)JoinParts(new string[] { details, (string)GetResourceString(32616), (string)GetAttachmentLabel(), (string)GetResourceString(33786), attachment, (string)GetResourceString(33856) });
                                                    }

                                                    // The link and address lines use the 34038 opening
                                                    // rather than the 32616 opening used by the other
                                                    // detail lines. The address value is also passed
                                                    // through FormatAddress.
                                                    if (!IsNullOrEmptyText(ToText(GetFieldValue(reader, GetResourceString(34018)))))
                                                    {
                                                        details = (string)JoinParts(new string[] { details, (string)GetResourceString(34038), (string)GetLinkLabel(), (string)GetResourceString(34108), (string)ToText(GetFieldValue(reader, GetResourceString(34018))), (string)GetResourceString(33856) });
                                                    }

                                                    if (!IsNullOrEmptyText(ToText(GetFieldValue(reader, GetResourceString(34176)))))
                                                    {
                                                        details = (string)JoinParts(new string[] { details, (string)GetResourceString(34038), (string)GetAddressLabel(), (string)GetResourceString(90872), (string)FormatAddress(ToText(GetFieldValue(reader, GetResourceString(34176)))), (string)GetResourceString(34354) });
                                                    }

                                                    if (!IsNullOrEmptyText(ToText(GetFieldValue(reader, GetResourceString(34368)))))
                                                    {
                                                        // The column is read a second time here, and the
                                                        // emptiness check below repeats the one at 300. The
                                                        // result goes through the same file-name rewrite as
                                                        // the attachment before FormatMedia renders it.
                                                        string media = (string)ToText(GetFieldValue(reader, GetResourceString(34368)));
                                                        if (!IsNullOrEmptyText(media))
                                                        {
                                                            Regex filePattern = new Regex((string)GetResourceString(33892));
                                                            MatchCollection matches = (MatchCollection)GetMatches(filePattern, media);
                                                            if (GetMatchCount(matches) > 0)
                                                            {
                                                                string fileName = (string)GetCaptureValue(GetMatchAt(matches, 0));
                                                                media = (string)RegexReplace(media, GetResourceString(33892), JoinParts(new string[] { (string)GetResourceString(33930), visitorId, (string)GetResourceString(33992), fileName, (string)GetResourceString(33998), (string)GetStoredValue(), (string)GetResourceString(34006) }));
                                                            }
                                                        }

                                                        details = (string)JoinParts(new string[] { details, (string)GetResourceString(32616), (string)GetMediaLabel(), (string)GetResourceString(34390), (string)FormatMedia(media), (string)GetResourceString(34354) });
                                                    }

                                                    // A colour line is emitted only when column 34550 is
                                                    // non-empty. A non-empty column 34566 is shown as it
                                                    // is. Otherwise a non-negative numeric key is looked
                                                    // up in colorkinds0, and the entry at the same index
                                                    // in colorkinds1 is used. For example, with
                                                    // colorkinds0 {"0","3","7"} and key "3", the index
                                                    // is 1 and colorkinds1[1] is shown after CleanText.
                                                    // If the key is missing, colorkinds1 is too short or
                                                    // the name is empty, no colour line is added.
                                                    if (!IsNullOrEmptyText(ToText(GetFieldValue(reader, GetResourceString(34550)))))
                                                    {
                                                        if (!IsNullOrEmptyText(ToText(GetFieldValue(reader, GetResourceString(34566)))))
                                                        {
                                                            details = (string)JoinParts(new string[] { details, (string)GetResourceString(32616), (string)GetColorLabel(), (string)GetResourceString(34590), (string)ToText(GetFieldValue(reader, GetResourceString(34566))), (string)GetResourceString(33856) });
                                                        }
                                                        else
                                                        {
                                                            string colorKey = (string)ToText(GetFieldValue(reader, GetResourceString(34550)));
                                                            if (!IsNullOrEmptyText(colorKey) && IsNumericText(colorKey) && ToInt(colorKey) >= 0)
                                                            {
                                                                SolteTro.LR.PublicData publicData = (SolteTro.LR.PublicData)GetPublicData();
                                                                if (publicData.colorkinds0 != null && publicData.colorkinds0.Length > 0)
                                                                {
                                                                    int colorIndex = Array.IndexOf<string>(((SolteTro.LR.PublicData)GetPublicData()).colorkinds0, colorKey);
                                                                    if (colorIndex > -1)
                                                                    {
                                                                        if (((SolteTro.LR.PublicData)GetPublicData()).colorkinds1 != null && ((SolteTro.LR.PublicData)GetPublicData()).colorkinds1.Length > 0)
                                                                        {
                                                                            if (((SolteTro.LR.PublicData)GetPublicData()).colorkinds1.Length > colorIndex)
                                                                            {
                                                                                string colorName = ((SolteTro.LR.PublicData)GetPublicData()).colorkinds1[colorIndex];
                                                                                if (!IsNullOrEmptyText(colorName))
                                                                                {
                                                                                    details = (string)JoinParts(new string[] { details, (string)GetResourceString(32616), (string)GetColorLabel(), (string)GetResourceString(34590), (string)CleanText(colorName), (string)GetResourceString(33856) });
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The detail lines are placed before the content and
                                                    // row cells. The combined text is dated from column
                                                    // 15272, formatted with the resource 34662 pattern,
                                                    // and appended only when it is non-empty.
                                                    rowText = (string)ConcatPair(details, rowText);
                                                    if (!IsNullOrEmptyText(rowText))
                                                        AppendText(recordBuilder, FormatTemplate(rowTemplate, FormatDate(ToDateTime(GetFieldValue(reader, GetResourceString(15272))), GetResourceString(34662)), rowText));
                                                } catch {
                                                }
                                            }
                                        } finally {
                                            if (reader != null)
                                                DisposeObject(reader);
                                        }
                                    }
                                } finally {
                                    IDisposable disposable = (object)ids as IDisposable;
                                    if (disposable != null)
                                        DisposeObject(disposable);
                                }

                                // When no visitor produced a record row, the records section gets
                                // a four-part placeholder whose second line carries the
                                // empty-records text. The session and message sections use the
                                // same four-part pattern with their own texts.
                                if (IsNullOrEmptyText(recordBuilder.ToString())) {
                                    AppendText(recordBuilder, GetResourceString(35168));
                                    AppendText(recordBuilder, ConcatPair(GetResourceString(35514), GetEmptyRecordsText()));
                                    AppendText(recordBuilder, GetResourceString(35532));
                                    AppendText(recordBuilder, GetResourceString(35572));
                                }

                                // The session query takes no restriction fragment. The visit pass
                                // at 758 reuses the same resource text, so both passes read the
                                // same rows for each visitor.
                                string sessionQuery = (string)GetResourceString(35804);
                                SetCommandText(command, sessionQuery);
                                SetCommandConnection(command, connection);
                                ids = (StringEnumerator)GetCollectionEnumerator(visitorIds);
                                try {
                                    while (MoveNextItem(ids))
                                    {
                                        string visitorId = (string)GetCurrentItem(ids);
                                        StringBuilder sessionItems = new StringBuilder();
                                        SetParameterValue(idParameter, visitorId);
                                        reader = (SQLiteDataReader)ExecuteReaderOf(command);
                                        try {
                                            // These values are reset for each visitor. status ends
                                            // as that visitor's last non-empty status.
                                            // previousTime starts at DateTime.MinValue, so
                                            // BuildSessionRow receives MinValue as the previous
                                            // time for the first row.
                                            int statusKind = 0;
                                            string status = null;
                                            DateTime previousTime = DateTime.MinValue;
                                            while (ReadNext(reader))
                                            {
                                                // counters[4] grows once for every row with a
                                                // non-empty status, across all visitors. It is not a
                                                // per-visitor count.
                                                if (!IsNullOrEmptyText(ToText(GetFieldValue(reader, GetResourceString(33176)))))
                                                {
                                                    status = (string)ToText(GetFieldValue(reader, GetResourceString(33176)));
                                                    counters[4]++;
                                                }

                                                DateTime recordTime = ToDateTime(GetFieldValue(reader, GetResourceString(15272)));
                                                string statusText = (string)FormatDisplayText(ToText(GetFieldValue(reader, GetResourceString(33176))));
                                                // The seven session cells leave slots 4 and 5 null.
                                                // Slot 1 and slot 6 pass through FormatDisplayText,
                                                // while slots 0, 2 and 3 are raw text.
                                                string[] row = new string[7];
                                                row[0] = (string)ToText(GetFieldValue(reader, GetResourceString(21926)));
                                                row[1] = (string)FormatDisplayText(ToText(GetFieldValue(reader, GetResourceString(34880))));
                                                row[2] = (string)ToText(GetFieldValue(reader, GetResourceString(36010)));
                                                row[3] = (string)ToText(GetFieldValue(reader, GetResourceString(36026)));
                                                row[6] = statusText;
                                                string sessionRow = (string)BuildSessionRow(row, recordTime, previousTime, statusText);
                                                if (!IsNullOrEmptyText(sessionRow))
                                                {
                                                    AppendText(sessionItems, sessionRow);
                                                }

                                                // previousTime moves forward even when
                                                // BuildSessionRow returned nothing. The next row is
                                                // therefore compared with the row just read, not
                                                // with the last row that was printed.
                                                previousTime = recordTime;
                                            }

                                            // A visitor's block is added only when it produced
                                            // session rows. A separator comes before every block
                                            // except the first. Odd-numbered blocks get the extra
                                            // resource 36160 fragment in their opening, so blocks
                                            // 0, 1 and 2 get parity 0, 1 and 0. counters[24] grows
                                            // only for visitors that actually produced a block.
                                            if (!IsNullOrEmptyText(sessionItems.ToString()))
                                            {
                                                if (counters[24] > 0)
                                                {
                                                    AppendText(sessionBuilder, GetResourceString(36042));
                                                }

                                                int parity;
                                                Math.DivRem(counters[24], 2, out parity);
                                                AppendText(sessionBuilder, ConcatTriple(GetResourceString(36140), parity == 1 ? GetResourceString(36160) : "", GetResourceString(36198)));
                                                AppendText(sessionBuilder, sessionItems.ToString());
                                                AppendText(sessionBuilder, GetResourceString(36266));
                                                counters[24]++;
                                            }

                                            // The visitor is classified by its last non-empty
                                            // status: 0 for none, 2 when it equals the resource
                                            // 34906 text, 1 otherwise. Only kinds 0 and 2 are
                                            // counted, into counters[3] and counters[5]. For
                                            // example, statuses "", X, "" with X different from
                                            // 34906 give kind 1 and change neither counter.
                                            if (!IsNullOrEmptyText(status))
                                            {
                                                if (TextEquals(status, GetResourceString(34906)))
                                                {
                                                    if (statusKind == 0)
                                                        statusKind = 2;
                                                }
                                                else
                                                {
                                                    if (statusKind == 0)
                                                        statusKind = 1;
                                                }
                                            }

                                            if (statusKind == 0)
                                                counters[3]++;
                                            else if (statusKind == 2)
                                                counters[5]++;
                                        } finally {
                                            if (reader != null)
                                                DisposeObject(reader);
                                        }
                                    }
                                } finally {
                                    IDisposable disposable = (object)ids as IDisposable;
                                    if (disposable != null)
                                        DisposeObject(disposable);
                                }

                                // An empty session section gets the placeholder. Otherwise the
                                // header is inserted at position 0 and the resource 36926 footer
                                // is appended, the same footer that closes the summary at 917.
                                if (IsNullOrEmptyText(sessionBuilder.ToString())) {
                                    AppendText(sessionBuilder, GetResourceString(35168));
                                    AppendText(sessionBuilder, ConcatPair(GetResourceString(35514), GetEmptySessionsText()));
                                    AppendText(sessionBuilder, GetResourceString(35532));
                                    AppendText(sessionBuilder, GetResourceString(35572));
                                } else {
                                    InsertText(sessionBuilder, 0, GetResourceString(36300));
                                    AppendText(sessionBuilder, GetResourceString(36926));
                                }

                                // The message query adds the same 31996 restriction as the record
                                // query, but ends with suffix 38118 instead of 30838.
                                string messageQuery = (string)GetResourceString(446676);
                                if (!(IsAdminUser(GetPublicData()) || GetOperatorPurview(SetOperatorFrm.operatorkind.k33) != 0L))
                                {
                                    messageQuery = (string)ConcatPair(messageQuery, GetResourceString(31996));
                                }

                                messageQuery = (string)ConcatPair(messageQuery, GetResourceString(38118));
                                SetCommandText(command, messageQuery);
                                SetCommandConnection(command, connection);
                                // The marker is declared outside the visitor loop, but a new GUID
                                // string is assigned to it for each visitor whose items are
                                // post-processed at 675.
                                string marker = "";
                                ids = (StringEnumerator)GetCollectionEnumerator(visitorIds);
                                try {
                                    while (MoveNextItem(ids))
                                    {
                                        string visitorId = (string)GetCurrentItem(ids);
                                        SetParameterValue(idParameter, visitorId);
                                        // firstTime is set from the first message row at 506 and
                                        // dates the whole conversation row at 738.
                                        DateTime firstTime = DateTime.MinValue;
                                        reader = (SQLiteDataReader)ExecuteReaderOf(command);
                                        try {
                                            int rowCount = 0;
                                            string conversation = "";
                                            StringBuilder items = new StringBuilder();
                                            // The speaker list starts with the separator, and each
                                            // speaker is appended followed by it. For speakers
                                            // "Ann" and "Bo" the list reads S Ann S Bo S. The
                                            // check at 725 searches for S name S, so only whole
                                            // names match: "B" is not found inside "Bo".
                                            string speakerList = (string)GetResourceString(28296);
                                            string operatorText = string.Empty;
                                            string mediaKey = "";
                                            while (ReadNext(reader))
                                            {
                                                try {
                                                    // operatorText is overwritten on every row with
                                                    // whatever ExtractText finds in column 38172. If
                                                    // extraction throws, the previous value is kept.
                                                    // Only the final value takes part in the check at
                                                    // 725.
                                                    operatorText = (string)ExtractText(GetResourceString(38158), ToText(GetFieldValue(reader, GetResourceString(38172))));
                                                } catch {
                                                }

                                                string senderId = (string)ToText(GetFieldValue(reader, GetResourceString(38224)));
                                                speakerList = (string)ConcatTriple(speakerList, ToText(GetFieldValue(reader, GetResourceString(16080))), GetResourceString(28296));
                                                rowCount++;
                                                string messageType = (string)ToText(GetFieldValue(reader, GetResourceString(38256)));
                                                // This is a direct unboxing cast. A value that is
                                                // not a boxed DateTime throws InvalidCastException
                                                // outside any per-row try, which ends the whole
                                                // report in the outer catch with a null result.
                                                DateTime sentTime = (DateTime)GetFieldValue(reader, GetResourceString(38268));
                                                if (DatesEqual(firstTime, DateTime.MinValue))
                                                    firstTime = sentTime;
                                                string speaker = (string)CleanText(ToText(GetFieldValue(reader, GetResourceString(16080))));
                                                string body = (string)ToText(GetFieldValue(reader, GetResourceString(38290)));
                                                string detail1 = (string)ToText(GetFieldValue(reader, GetResourceString(38302)));
                                                string detail2 = (string)ToText(GetFieldValue(reader, GetResourceString(38344)));
                                                string detail3 = (string)ToText(GetFieldValue(reader, GetResourceString(38384)));
                                                // When the body does not start with the resource
                                                // 38598 text, its first character is dropped before
                                                // the kind tests below.
                                                if (!StartsWithText(body, GetResourceString(38598)))
                                                {
                                                    body = (string)SubstringFrom(body, 1);
                                                }

                                                // The media key is captured at most once per
                                                // visitor. This happens only when the message type
                                                // differs from the resource 10860 text, no key has
                                                // been found yet, and the body lacks the resource
                                                // 38424 text. A first regex capture longer than 50
                                                // characters is cut to 36 characters starting 12
                                                // past the resource 38570 text. For example, if that
                                                // text is found at index 20, the cut starts at index
                                                // 32. Shorter captures are ignored, so later rows
                                                // can still try.
                                                if (CompareStrings(messageType, GetResourceString(10860)) != 0 && IsNullOrEmptyText(mediaKey) && !ContainsText(body, GetResourceString(38424)))
                                                {
                                                    Regex keyPattern = new Regex((string)GetResourceString(38444));
                                                    MatchCollection keyMatches = (MatchCollection)GetMatches(keyPattern, body);
                                                    if (GetMatchCount(keyMatches) > 0)
                                                    {
                                                        string key = (string)GetCaptureValue(GetMatchAt(keyMatches, 0));
                                                        if (GetStringLength(key) > 50)
                                                        {
                                                            key = (string)SubstringRange(key, IndexOfPlain(key, GetResourceString(38570)) + 12, 36);
                                                            mediaKey = key;
                                                        }
                                                    }
                                                }

                                                string attachment = null;
                                                // This checks against null, not against DBNull.Value
                                                // as at 119, so a DBNull column still goes through
                                                // ToText and the file-name rewrite.
                                                if (GetFieldValue(reader, GetResourceString(38664)) != null)
                                                {
                                                    attachment = (string)ToText(GetFieldValue(reader, GetResourceString(38664)));
                                                    Regex filePattern = new Regex((string)GetResourceString(33892));
                                                    MatchCollection matches = (MatchCollection)GetMatches(filePattern, attachment);
                                                    if (GetMatchCount(matches) > 0)
                                                    {
                                                        string fileName = (string)GetCaptureValue(GetMatchAt(matches, 0));
                                                        attachment = (string)RegexReplace(attachment, GetResourceString(33892), JoinParts(new string[] { (string)GetResourceString(33930), visitorId, (string)GetResourceString(33992), fileName, (string)GetResourceString(33998), (string)GetStoredValue(), (string)GetResourceString(34006) }));
                                                    }
                                                }

                                                // Audio bodies are split on '|'. parts[1] selects
                                                // the service, visitor or resource 10860 variant,
                                                // and parts[2] is the audio id. The visitor variant
                                                // also passes parts[3] as an extra value when it
                                                // exists. This block has no per-row try, so a body
                                                // with fewer than three parts throws into the outer
                                                // catch and the method returns null.
                                                if (ContainsText(body, GetResourceString(38678)))
                                                {
                                                    string[] parts = (string[])SplitByChars(body, new char[] { '|' });
                                                    if (PartEquals(parts[1], GetResourceString(38702)))
                                                    {
                                                        string audioId = parts[2].ToString();
                                                        AppendText(items, BuildServiceAudioItem(audioId, speaker, ConvertTime(sentTime), SolteTro.LR.CommonEnum.AudioType.voicePackageService, false));
                                                    }
                                                    else if (PartEquals(parts[1], GetResourceString(6962)))
                                                    {
                                                        string audioExtra = string.Empty;
                                                        string audioId = parts[2].ToString();
                                                        if (parts.Length > 3)
                                                        {
                                                            audioExtra = parts[3];
                                                            AppendText(items, BuildVisitorAudioItem(audioId, "", attachment, SolteTro.LR.CommonEnum.AudioType.voicePackageVisitor, ConvertTime(sentTime), senderId, false, audioExtra));
                                                        }
                                                        else
                                                        {
                                                            AppendText(items, BuildVisitorAudioItem(audioId, "", attachment, SolteTro.LR.CommonEnum.AudioType.voicePackageVisitor, ConvertTime(sentTime), senderId, false, audioExtra));
                                                        }
                                                    }
                                                    else if (PartEquals(parts[1], GetResourceString(10860)))
                                                    {
                                                        string audioId = parts[2].ToString();
                                                        AppendText(items, BuildServiceAudioItem(audioId, speaker, ConvertTime(sentTime), SolteTro.LR.CommonEnum.AudioType.voicePackageService, false));
                                                    }
                                                }
                                                else if (ContainsText(body, GetResourceString(38424)))
                                                {
                                                    // Matches of the resource 38708 pattern are removed
                                                    // first. The content is expanded and emitted only if
                                                    // the resource 38424 text survives that removal. If
                                                    // expansion or building fails, the message with its
                                                    // resource 38764 prefix is logged and the item is
                                                    // skipped, while the rest of the conversation
                                                    // continues.
                                                    string expanded = body;
                                                    expanded = (string)RegexReplace(expanded, GetResourceString(38708), "");
                                                    if (ContainsText(expanded, GetResourceString(38424)))
                                                    {
                                                        try {
                                                            string expandInfo = string.Empty;
                                                            expanded = BrowserLaunch.AppHelper.ExpandContent(ToInt(messageType), expanded, ref expandInfo);
                                                            AppendText(items, BuildMessageItem(ToInt(messageType), (object)ConvertTime(sentTime), expanded, speaker, attachment, true, "", detail1, detail2, detail3));
                                                        } catch (Exception error) {
                                                            LogError(ConcatPair(GetResourceString(38764), error.ToString()));
                                                        }
                                                    }
                                                }
                                                else if (ContainsText(body, GetResourceString(38784)))
                                                {
                                                    // Card bodies need at least three '|' parts.
                                                    // parts[1] picks the product, coupon or diary-book
                                                    // data type, and parts[2] is cleaned twice before it
                                                    // is deserialized as JSON. A parse failure is
                                                    // swallowed. A card item is added only when an
                                                    // object was produced and its key text is non-empty.
                                                    string[] parts = (string[])SplitByChars(body, new char[] { '|' });
                                                    if (parts != null && parts.Length > 2)
                                                    {
                                                        string cardKind = parts[1];
                                                        if (TextEquals(cardKind, GetResourceString(10860)))
                                                        {
                                                            string json = (string)CleanText(CleanText(parts[2]));
                                                            if (!IsNullOrEmptyText(json))
                                                            {
                                                                SolteTro.LR.BaiduNM_ProductData product = null;
                                                                try {
                                                                    product = Newtonsoft.Json.JsonConvert.DeserializeObject<SolteTro.LR.BaiduNM_ProductData>(json);
                                                                } catch {
                                                                }

                                                                if (product != null && !IsNullOrEmptyText(GetProductKey(product)))
                                                                {
                                                                    AppendText(items, BuildCardItem(ToInt(messageType), (object)ConvertTime(sentTime), speaker, cardKind, product));
                                                                }
                                                            }
                                                        }
                                                        else if (TextEquals(cardKind, GetResourceString(38702)))
                                                        {
                                                            string json = (string)CleanText(CleanText(parts[2]));
                                                            if (!IsNullOrEmptyText(json))
                                                            {
                                                                SolteTro.LR.BaiduNM_CouponData coupon = null;
                                                                try {
                                                                    coupon = Newtonsoft.Json.JsonConvert.DeserializeObject<SolteTro.LR.BaiduNM_CouponData>(json);
                                                                } catch {
                                                                }

                                                                if (coupon != null && !IsNullOrEmptyText(GetCouponKey(coupon)))
                                                                {
                                                                    AppendText(items, BuildCardItem(ToInt(messageType), (object)ConvertTime(sentTime), speaker, cardKind, coupon));
                                                                }
                                                            }
                                                        }
                                                        else if (TextEquals(cardKind, GetResourceString(38820)))
                                                        {
                                                            string json = (string)CleanText(CleanText(parts[2]));
                                                            if (!IsNullOrEmptyText(json))
                                                            {
                                                                SolteTro.LR.BaiduNM_DiaryBookData diaryBook = null;
                                                                try {
                                                                    diaryBook = Newtonsoft.Json.JsonConvert.DeserializeObject<SolteTro.LR.BaiduNM_DiaryBookData>(json);
                                                                } catch {
                                                                }

                                                                if (diaryBook != null && !IsNullOrEmptyText(GetDiaryBookKey(diaryBook)))
                                                                {
                                                                    AppendText(items, BuildCardItem(ToInt(messageType), (object)ConvertTime(sentTime), speaker, cardKind, diaryBook));
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // For a plain message containing the resource 38826
                                                    // text, the body is replaced by the cleaned third
                                                    // part, but only when splitting on '|' gives exactly
                                                    // three parts. Any other body is passed on unchanged
                                                    // to BuildMessageItem.
                                                    if (ContainsText(body, GetResourceString(38826)))
                                                    {
                                                        try {
                                                            if (((Array)SplitByChars(body, new char[] { '|' })).Length == 3)
                                                            {
                                                                body = (string)CleanText(((string[])SplitByChars(body, new char[] { '|' }))[2]);
                                                            }
                                                        } catch (Exception) {
                                                        }
                                                    }

                                                    AppendText(items, BuildMessageItem(ToInt(messageType), (object)ConvertTime(sentTime), body, speaker, attachment, true, "", detail1, detail2, detail3));
                                                }
                                            }

                                            // Every match of the resource 38444 pattern in the
                                            // joined items is replaced by a fresh GUID marker, the
                                            // text is wrapped in the 5656 and 35076 texts, and it
                                            // is split on the marker. For example, "A m B m C"
                                            // becomes the pieces [5656A, B, C35076]. With two
                                            // labels, the first two pieces get labels 0 and 1.
                                            // Without labels, every piece except the last gets a
                                            // link suffix built from the visitor id, the media key
                                            // and the stored value.
                                            if (GetBuilderLength(items) > 0)
                                            {
                                                string itemText = items.ToString();
                                                string[] labels = null;
                                                if (labelMap != null && HashtableContains(labelMap, visitorId))
                                                {
                                                    object labelText = ToText(GetHashtableItem(labelMap, visitorId));
                                                    labels = (string[])SplitByCharsWithOptions(labelText, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                                }

                                                marker = NewGuid().ToString();
                                                itemText = (string)RegexReplace(itemText, GetResourceString(38444), marker);
                                                itemText = (string)ConcatTriple(GetResourceString(5656), itemText, GetResourceString(35076));
                                                string[] pieces = (string[])SplitByStringsWithOptions(itemText, new string[] { marker }, StringSplitOptions.RemoveEmptyEntries);
                                                if (pieces.Length > 0)
                                                {
                                                    StringBuilder joined = new StringBuilder();
                                                    int position = 0;
                                                    foreach (string piece in pieces)
                                                    {
                                                        // A piece that is exactly one of the wrapper texts
                                                        // adds nothing, but it still advances position. This
                                                        // keeps the label and link indexes in step with the
                                                        // marker positions when a match sat right against
                                                        // the start or end.
                                                        if (CompareStrings(piece, GetResourceString(35076)) == 0 || CompareStrings(piece, GetResourceString(5656)) == 0)
                                                        {
                                                            position++;
                                                        }
                                                        else
                                                        {
                                                            // Labels are used only when their count equals the
                                                            // number of pieces minus one, one label per marker.
                                                            // With any other count, or with no entry in
                                                            // labelMap, the code falls back to link suffixes.
                                                            if (labels != null && labels.Length == pieces.Length - 1)
                                                            {
                                                                if (position < labels.Length)
                                                                {
                                                                    AppendString(joined, ConcatPair(piece, labels[position]));
                                                                }
                                                                else
                                                                {
                                                                    AppendString(joined, piece);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (position < pieces.Length - 1)
                                                                {
                                                                    AppendString(joined, JoinParts(new string[] { piece, (string)GetResourceString(38856), visitorId, (string)GetResourceString(33992), mediaKey, (string)GetResourceString(33998), (string)GetStoredValue(), (string)GetResourceString(34006) }));
                                                                }
                                                                else
                                                                    AppendString(joined, piece);
                                                            }

                                                            position++;
                                                        }
                                                    }

                                                    // The rebuilt text replaces the items. It is
                                                    // trimmed, then every leading '[' and trailing ']'
                                                    // character is stripped.
                                                    RemoveBuilderRange(items, 0, GetBuilderLength(items));
                                                    string trimmed = (string)TrimStartChars(TrimString(joined.ToString()), new char[] { '[' });
                                                    trimmed = (string)TrimEndChars(trimmed, new char[] { ']' });
                                                    AppendString(items, trimmed);
                                                }
                                            }

                                            if (rowCount > 0)
                                            {
                                                // When restrictContent is set, a conversation is
                                                // hidden unless the current operator's name, wrapped
                                                // in separators and compared case-insensitively,
                                                // appears in the speaker list or in operatorText. If
                                                // rows exist but produced no items, conversation
                                                // stays empty and no row is written.
                                                if (restrictContent
                                                    && IndexOfText(speakerList, ConcatTriple(GetResourceString(28296), GetOperatorName(GetCurrentOperator()), GetResourceString(28296)), StringComparison.OrdinalIgnoreCase) == -1
                                                    && IndexOfText(operatorText, ConcatTriple(GetResourceString(28296), GetOperatorName(GetCurrentOperator()), GetResourceString(28296)), StringComparison.OrdinalIgnoreCase) == -1)
                                                {
                                                    conversation = (string)GetHiddenContentText();
                                                }
                                                else
                                                {
                                                    conversation = items.ToString();
                                                }
                                            }

                                            if (!IsNullOrEmptyText(conversation))
                                                AppendText(messageBuilder, FormatTemplate(rowTemplate, FormatDate(firstTime, GetResourceString(34662)), conversation));
                                        } finally {
                                            if (reader != null)
                                                DisposeObject(reader);
                                        }
                                    }
                                } finally {
                                    IDisposable disposable = (object)ids as IDisposable;
                                    if (disposable != null)
                                        DisposeObject(disposable);
                                }

                                if (IsNullOrEmptyText(messageBuilder.ToString())) {
                                    AppendText(messageBuilder, GetResourceString(35168));
                                    AppendText(messageBuilder, ConcatPair(GetResourceString(35514), GetEmptyMessagesText()));
                                    AppendText(messageBuilder, GetResourceString(35532));
                                    AppendText(messageBuilder, GetResourceString(35572));
                                }

                                // duration is shared between the visit pass, which only resets it,
                                // and the statistics pass, which reuses it for two different
                                // columns on each row.
                                int duration = 0;
                                string visitQuery = (string)GetResourceString(35804);
                                SetCommandText(command, visitQuery);
                                SetCommandConnection(command, connection);
                                ids = (StringEnumerator)GetCollectionEnumerator(visitorIds);
                                try {
                                    while (MoveNextItem(ids))
                                    {
                                        string visitorId = (string)GetCurrentItem(ids);
                                        SetParameterValue(idParameter, visitorId);
                                        reader = (SQLiteDataReader)ExecuteReaderOf(command);
                                        try {
                                            while (ReadNext(reader))
                                            {
                                                // Every visit row is counted in counters[7] before
                                                // the include check. The summary's
                                                // visits-per-statistics average at 914 therefore
                                                // counts rows even when visit lines are suppressed.
                                                duration = 0;
                                                counters[7]++;
                                                if (!includeVisitLines)
                                                {
                                                    continue;
                                                }

                                                string status = (string)ToText(GetFieldValue(reader, GetResourceString(33176)));
                                                string handlerName = (string)ToText(GetFieldValue(reader, GetResourceString(34880)));
                                                // Rows with an empty status are counted but add no
                                                // line. The status is compared with the resource
                                                // 34906 text to choose between slot 5, which
                                                // includes the status, and slot 6, which omits it.
                                                // When the handler label is empty,
                                                // DescribeHandler(handlerName) is used in its place.
                                                if (IsNullOrEmptyText(status))
                                                {
                                                    continue;
                                                }

                                                string handlerLabel = (string)ToText(GetFieldValue(reader, GetResourceString(36026)));
                                                if (!TextEquals(status, GetResourceString(34906)))
                                                {
                                                    visitLines[5] = (string)JoinParts(new string[] {
                                                        visitLines[5],
                                                        (string)GetResourceString(34958),
                                                        (string)FormatDateValue(GetFieldValue(reader, GetResourceString(15272)), GetResourceString(34662)),
                                                        (string)GetResourceString(35018),
                                                        handlerName,
                                                        (string)GetResourceString(35042),
                                                        handlerName,
                                                        (string)GetResourceString(35066),
                                                        status,
                                                        (string)GetResourceString(35076),
                                                        (string)(IsNullOrEmptyText(handlerLabel) ? DescribeHandler(handlerName) : handlerLabel),
                                                        (string)GetResourceString(35082) });
                                                }
                                                else
                                                {
                                                    visitLines[6] = (string)JoinParts(new string[] {
                                                        visitLines[6],
                                                        (string)GetResourceString(34958),
                                                        (string)FormatDateValue(GetFieldValue(reader, GetResourceString(15272)), GetResourceString(34662)),
                                                        (string)GetResourceString(35018),
                                                        handlerName,
                                                        (string)GetResourceString(35042),
                                                        handlerName,
                                                        (string)GetResourceString(33998),
                                                        (string)(IsNullOrEmptyText(handlerLabel) ? DescribeHandler(handlerName) : handlerLabel),
                                                        (string)GetResourceString(35082) });
                                                }
                                            }
                                        } finally {
                                            if (reader != null)
                                                DisposeObject(reader);
                                        }
                                    }
                                } finally {
                                    IDisposable disposable = (object)ids as IDisposable;
                                    if (disposable != null)
                                        DisposeObject(disposable);
                                }

                                // The statistics query is set again for every visitor, along with
                                // the connection, before execution. Only the id parameter's value
                                // changes between runs.
                                string statisticsQuery = (string)GetResourceString(445412);
                                ids = (StringEnumerator)GetCollectionEnumerator(visitorIds);
                                try {
                                    while (MoveNextItem(ids))
                                    {
                                        string visitorId = (string)GetCurrentItem(ids);
                                        SetParameterValue(idParameter, visitorId);
                                        SetCommandText(command, statisticsQuery);
                                        SetCommandConnection(command, connection);
                                        reader = (SQLiteDataReader)ExecuteReaderOf(command);
                                        try {
                                            while (ReadNext(reader))
                                            {
                                                // These are direct unboxing casts, so each column
                                                // value must be a boxed Int32. Any other type throws
                                                // InvalidCastException, which reaches the outer
                                                // catch and makes the whole method return null.
                                                int mode = (int)GetFieldValue(reader, GetResourceString(33096));
                                                int kind = (int)GetFieldValue(reader, GetResourceString(33076));
                                                int state = (int)GetFieldValue(reader, GetResourceString(33118));
                                                counters[6]++;
                                                duration = ToInt(GetFieldValue(reader, GetResourceString(35108)));
                                                // counters[10] keeps a running minimum, but a stored
                                                // zero is treated as unset and is replaced by the
                                                // next reading. For durations 5, 0 and 3 it goes 5,
                                                // then min(5,0)=0, then 3. counters[9] is a plain
                                                // running maximum.
                                                counters[9] = MaxOf(counters[9], duration);
                                                if (counters[10] == 0)
                                                    counters[10] = duration;
                                                else
                                                    counters[10] = MinOf(counters[10], duration);
                                                // Mode 2 takes precedence over state 1 in the first
                                                // pair, so a row counts toward counters[12] only
                                                // when its mode is not 2. counters[13] is tested
                                                // independently and counts every mode-1 row.
                                                if (mode == 2)
                                                    counters[11]++;
                                                else if (state == 1)
                                                    counters[12]++;
                                                if (mode == 1)
                                                    counters[13]++;
                                                // Kinds 1, 5, 6 and 7 each have their own counter,
                                                // and every other kind value, including zero, falls
                                                // into counters[23].
                                                if (kind == 1)
                                                    counters[19]++;
                                                else if (kind == 5)
                                                    counters[20]++;
                                                else if (kind == 6)
                                                    counters[21]++;
                                                else if (kind == 7)
                                                    counters[22]++;
                                                else
                                                    counters[23]++;
                                                // The second duration column feeds the running sum
                                                // (14), max (16) and min (17), and counters[18]
                                                // counts only readings above zero.
                                                duration = ToInt(GetFieldValue(reader, GetResourceString(35118)));
                                                counters[14] += duration;
                                                counters[16] = MaxOf(counters[16], duration);
                                                counters[17] = MinOf(counters[17], duration);
                                                if (duration > 0)
                                                    counters[18]++;
                                            }
                                        } finally {
                                            if (reader != null)
                                                DisposeObject(reader);
                                        }
                                    }
                                } finally {
                                    IDisposable disposable = (object)ids as IDisposable;
                                    if (disposable != null)
                                        DisposeObject(disposable);
                                }

                                AppendText(summaryBuilder, JoinParts(new string[] { (string)GetResourceString(39198), (string)GetSummaryTitle(), (string)GetResourceString(39956), (string)GetSlot01(), (string)GetResourceString(40150), (string)GetSlot02(), (string)GetResourceString(40342), (string)GetSlot03(), (string)GetResourceString(40478) }));
                                // count starts at 3 and grows by one for each non-empty visit-line
                                // slot. It goes into the first data row at 891 and is then reused
                                // at 903 as a divisor.
                                int count = 3;
                                if (!IsNullOrEmptyText(visitLines[5]))
                                    count++;
                                if (!IsNullOrEmptyText(visitLines[6]))
                                    count++;
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(40502), count.ToString(), GetResourceString(40540), GetSlot04(), GetResourceString(40614), GetSlot05(), GetResourceString(40684), counters[3], GetResourceString(40776) }));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(40818), GetSlot06(), GetResourceString(40684), counters[4], GetResourceString(40776) }));
                                if (!IsNullOrEmptyText(visitLines[5]))
                                    AppendText(summaryBuilder, ConcatTriple(GetResourceString(40886), visitLines[5], GetResourceString(40478)));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(40818), GetSlot07(), GetResourceString(40684), counters[5], GetResourceString(40970), GetSlot08(), GetResourceString(40478) }));
                                if (!IsNullOrEmptyText(visitLines[6]))
                                    AppendText(summaryBuilder, ConcatTriple(GetResourceString(40886), visitLines[6], GetResourceString(40478)));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(40992), GetSlot09(), GetResourceString(40614), GetSlot10(), GetResourceString(40684), counters[19], GetResourceString(40776) }));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(41138), GetSlot11(), GetResourceString(40684), counters[23], GetResourceString(40776) }));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(41138), GetSlot12(), GetResourceString(40684), counters[20], GetResourceString(40776) }));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(41138), GetSlot13(), GetResourceString(40684), counters[21], GetResourceString(40776) }));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(41138), GetSlot14(), GetResourceString(40684), counters[22], GetResourceString(40776) }));
                                // count now holds the number of kind 5, 6 and 7 rows, and it is
                                // the divisor for the average at 906.
                                count = counters[20] + counters[21] + counters[22];
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(41242), GetSlot15(), GetResourceString(40614), GetSlot16(), GetResourceString(40684), counters[13], GetResourceString(40970), GetSlot17(), GetResourceString(40478) }));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(40818), GetSlot18(), GetResourceString(40684), counters[14], GetResourceString(40776) }));
                                // The average uses integer division before the decimal conversion,
                                // so FloorDecimal receives a value that is already whole. A sum of
                                // 10 over 4 rows prints 2. A zero divisor prints 0 instead of
                                // throwing.
                                AppendText(summaryBuilder, JoinParts(new string[] { (string)GetResourceString(40818), (string)GetSlot19(), (string)GetResourceString(40684), FloorDecimal(ConvertIntToDecimal(count == 0 ? 0 : counters[14] / count)).ToString(), (string)GetResourceString(40776) }));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(40818), GetSlot20(), GetResourceString(40684), counters[16], GetResourceString(40776) }));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(40818), GetSlot21(), GetResourceString(40684), counters[17], GetResourceString(40776) }));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(40818), GetSlot22(), GetResourceString(40684), counters[18], GetResourceString(40776) }));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(41352), GetSlot23(), GetResourceString(40614), GetSlot24(), GetResourceString(40684), counters[11], GetResourceString(40970), GetSlot25(), GetResourceString(40478) }));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(41138), GetSlot26(), GetResourceString(40684), counters[12], GetResourceString(40970), GetSlot27(), GetResourceString(40478) }));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(41498), GetSlot28(), GetResourceString(40614), GetSlot29(), GetResourceString(40684), counters[6], GetResourceString(40776) }));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(40818), GetSlot30(), GetResourceString(40684), counters[7], GetResourceString(40776) }));
                                // This is the same truncating average, visit rows per statistics
                                // row. For example, 7 visit rows over 3 statistics rows prints 2,
                                // and zero statistics rows prints 0.
                                AppendText(summaryBuilder, JoinParts(new string[] { (string)GetResourceString(40818), (string)GetSlot31(), (string)GetResourceString(40684), FloorDecimal(ConvertIntToDecimal(counters[6] == 0 ? 0 : counters[7] / counters[6])).ToString(), (string)GetResourceString(40776) }));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(40818), GetSlot32(), GetResourceString(40684), counters[9], GetResourceString(40776) }));
                                AppendText(summaryBuilder, ConcatStrings(new object[] { GetResourceString(40818), GetSlot33(), GetResourceString(40684), counters[10], GetResourceString(40776) }));
                                AppendText(summaryBuilder, GetResourceString(36926));
                            } finally {
                                if (command != null)
                                    DisposeObject(command);
                            }

                            // The commit runs only after the command from 94 has been disposed and
                            // every pass and the summary have finished without escaping to the
                            // catch.
                            CommitTransaction(transaction);
                        } finally {
                            if (transaction != null)
                                DisposeObject(transaction);
                        }
                    } finally {
                        if (connection != null)
                            DisposeObject(connection);
                    }
                } catch (Exception error) {
                    // The full exception text is logged, and null replaces the partly built
                    // sections. The finally at 936 still releases the history lock.
                    LogError(error.ToString());
                    return null;
                }
            } finally {
                ExitHistoryLock();
            }

            // The sections are read from their builders only on the success path, after the lock
            // is released. The window bounds are written with DateTime.ToString(), so their format
            // follows the current culture.
            string[] result = new string[7];
            result[0] = messageBuilder.ToString();
            result[1] = recordBuilder.ToString();
            result[2] = sessionBuilder.ToString();
            result[3] = summaryBuilder.ToString();
            result[4] = reservedBuilder.ToString();
            result[5] = startTime.ToString();
            result[6] = endTime.ToString();
            return result;
        }
    }
}
