/*
 * Builds a multi-section history report for one key over a time range, reading from a SQLite
 * store. A first query collects the matching codes, and the method returns null when there are
 * none. Five later passes re-run queries per code through one reused command and parameter,
 * building message records, delivery groups, material records, per-item status rows and a set of
 * counters. All reads share one connection and one transaction, bracketed by EnterHistoryLock and
 * ExitHistoryLock. Any exception that reaches the outer handler is logged and yields null;
 * otherwise the sections come back in a seven-element array together with the range bounds.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using Newtonsoft.Json;

namespace App.Storage
{
    internal partial class HistoryReportBuilder
    {
        /// <summary>
        /// The query key is overrideKey when it is non-empty, and defaultKey otherwise. The
        /// presence of overrideKey also selects a different first query. The result is null when no
        /// codes match or when an exception reaches the outer catch. Otherwise it is a
        /// seven-element array of section texts plus the two bounds. NoInlining keeps this method
        /// as its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] BuildReport(object defaultKey, object overrideKey, object reserved, DateTime beginTime, DateTime endTime)
        {
            // This runs before the lock is taken and before any database work. The current
            // operator's info is looked up, formatted and handed to the status owner, so this step
            // takes effect even when the method later returns null.
            ApplyOperatorInfo(GetStatusOwner(), FormatOperatorInfo(GetOperatorInfo(GetCurrentOperator())));
            // Null and empty both count as absent here. When an override key is present, it
            // changes which code query runs and supplies the parameter value in place of
            // defaultKey.
            bool hasOverrideKey = !IsNullOrEmpty(overrideKey);
            // These tallies are shared by the delivery, detail and statistics passes and are read
            // when the summary table is written. Roles by index: 3 codes without status, 4 rows
            // with status, 5 codes whose last status matched, 6 statistics rows, 7 detail rows, 9
            // and 10 max and min of one field, 11 to 13 target and reply counts, 14 and 16 to 18
            // sum, max, min and positive count of another field, 19 to 23 send-type buckets, and
            // 24 delivery groups written so far.
            int[] counters = new int[25];
            // Slots 5 and 6 collect the two kinds of per-item status rows from the detail pass.
            // Both start null and grow through JoinParts. The summary table tests them for
            // emptiness to decide its span and its extra rows.
            string[] detailRows = new string[7];
            // Each section has its own buffer. stringBuilder3 collects material records (returned
            // at index 0), stringBuilder collects message records (index 1), stringBuilder2
            // collects delivery groups (index 2), and stringBuilder4 collects the summary table
            // (index 3).
            StringBuilder stringBuilder3 = new StringBuilder();
            StringBuilder stringBuilder = new StringBuilder();
            StringBuilder stringBuilder2 = new StringBuilder();
            StringBuilder stringBuilder4 = new StringBuilder();
            StringBuilder stringBuilder5 = new StringBuilder();
            // The record template is composed once, with the record style between two fixed
            // pieces. FormatRecord shares it for both message and material records, so a change
            // here alters both sections.
            string recordTemplate = (string)Concat3(GetResourceString(28958), GetRecordStyle(), GetResourceString(422956));
            // A nonzero k2 purview cancels the material restriction and forces showSenderDetail to
            // true, through the two expressions that follow.
            bool hasFullPurview = GetOperatorPurview(SetOperatorFrm.operatorkind.k2) != 0L;
            // The material restriction applies only when k2 is zero and k16 is positive. When it
            // is on, a code's materials are replaced by a notice unless the current operator's id
            // appears among that code's sender keys or its owner key.
            bool restrictMaterials = !hasFullPurview && GetOperatorPurview(SetOperatorFrm.operatorkind.k16) > 0L;
            // Per-item status rows are built when at least one of three conditions holds: the
            // SenderDetail flag is not set, the operator has k2 purview, or the k27 purview is
            // zero. Example: with the flag set, k2 zero and k27 equal to 1, the result is false,
            // so the detail pass only counts rows.
            bool showSenderDetail = !HasOperationFlag(BrowserLaunch.AppHelper.OperationFlag.SenderDetail)
                || hasFullPurview
                || GetOperatorPurview(SetOperatorFrm.operatorkind.k27) == 0L;
            string senderName = null;
            // The resolved key is turned into the actual connection string when the connection is
            // created below.
            string connectionKey = (string)ResolveFlag(true);
            // The first query fills this collection. Every later pass walks it from the start in
            // the same order, so each section lists codes in the order the first query returned
            // them. StringCollection keeps duplicates, so a repeated code is processed once per
            // occurrence.
            StringCollection codes = new StringCollection();
            try
            {
                // This call sits inside the try, so the finally block runs ExitHistoryLock on
                // every exit path. That includes the early null return and the logged-exception
                // return.
                EnterHistoryLock();

                // One connection serves all six queries. The using block disposes it on every
                // exit, including the return when no codes are found.
                using (SQLiteConnection sqliteConnection = new SQLiteConnection((string)ResolveConnectionString(connectionKey)))
                {
                    // The connection must be open before the transaction starts, because
                    // BeginTransactionOn works on an open connection.
                    OpenConnection(sqliteConnection);
                    // All queries run inside this one transaction. It is committed only after the
                    // summary table is complete. Leaving the block any earlier disposes it
                    // uncommitted, and the ADO.NET SQLite provider rolls back an uncommitted
                    // transaction on dispose.
                    using (SQLiteTransaction sqliteTransaction = (SQLiteTransaction)BeginTransactionOn(sqliteConnection))
                    {
                        using (SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection))
                        {
                            // hasOverrideKey chooses the first query. Both branches bind the same
                            // parameter name, so both query texts have to reference it.
                            string strSQL = (string)GetResourceString(443088);
                            if (hasOverrideKey)
                            {
                                strSQL = (string)GetResourceString(443278);
                            }
                            // The extra clause is appended only for operators who are neither
                            // admin users nor holders of the k33 purview. It goes before the
                            // trailing clause added next, so its text has to fit between the base
                            // query and that clause. The message and material queries repeat the
                            // same check.
                            if (!(IsAdminUser(GetPublicData()) || GetOperatorPurview(SetOperatorFrm.operatorkind.k33) != 0L))
                            {
                                strSQL = (string)Concat(strSQL, GetResourceString(31996));
                            }
                            // The trailing clause is appended in every case, after the optional
                            // filter.
                            strSQL = (string)Concat(strSQL, GetResourceString(30838));
                            // This is the key parameter of the first query. It receives
                            // overrideKey or defaultKey exactly as the caller passed it.
                            SQLiteParameter sqliteParameter = new SQLiteParameter((string)GetResourceString(30870), DbType.String);
                            AddParameter(GetParameters(sqliteCommand), sqliteParameter);
                            // The parameter value follows the same test as the query choice above,
                            // so the override query always receives the override key.
                            if (hasOverrideKey)
                            {
                                SetParameterValue(sqliteParameter, overrideKey);
                            }
                            else
                            {
                                SetParameterValue(sqliteParameter, defaultKey);
                            }
                            // Both bounds are bound as DbType.DateTime. The query text decides
                            // whether the comparison against them is inclusive or exclusive.
                            SQLiteParameter sqliteParameter2 = new SQLiteParameter((string)GetResourceString(30882), DbType.DateTime);
                            SQLiteParameter sqliteParameter3 = new SQLiteParameter((string)GetResourceString(30906), DbType.DateTime);
                            AddParameter(GetParameters(sqliteCommand), sqliteParameter2);
                            AddParameter(GetParameters(sqliteCommand), sqliteParameter3);
                            SetParameterValue(sqliteParameter2, beginTime);
                            SetParameterValue(sqliteParameter3, endTime);
                            // The command text and connection are set only after all three
                            // parameters are attached, so the reader runs with the full binding.
                            SetCommandText(sqliteCommand, strSQL);
                            SetConnection(sqliteCommand, sqliteConnection);
                            // The first reader is disposed before the second command is built. The
                            // code list is complete before any per-code pass begins.
                            using (SQLiteDataReader sqliteDataReader = (SQLiteDataReader)ExecuteReaderOf(sqliteCommand))
                            {
                                while (ReadNext(sqliteDataReader))
                                {
                                    // Each row contributes one column, converted through ToText,
                                    // to the code list.
                                    AddToCollection(codes, ToText(GetField(sqliteDataReader, GetResourceString(14698))));
                                }
                            }
                        }

                        // With no codes there is nothing to report. Null is returned, the finally
                        // block still releases the lock, and the transaction is discarded without
                        // a commit.
                        if (GetCount(codes) == 0)
                        {
                            return null;
                        }

                        // All five remaining passes reuse this command. Its single parameter is
                        // added once and stays attached while the command text changes, so every
                        // later query must reference that parameter's name.
                        using (SQLiteCommand sqliteCommand2 = new SQLiteCommand(sqliteConnection))
                        {
                            // Message query for the first pass, filtered per operator with the
                            // same rule as the code query.
                            string strSQL2 = (string)GetResourceString(443466);
                            if (!(IsAdminUser(GetPublicData()) || GetOperatorPurview(SetOperatorFrm.operatorkind.k33) != 0L))
                            {
                                strSQL2 = (string)Concat(strSQL2, GetResourceString(31996));
                            }
                            strSQL2 = (string)Concat(strSQL2, GetResourceString(30838));
                            // The parameter is set to each code in turn before every execution, in
                            // every pass below.
                            SQLiteParameter sqliteParameter4 = new SQLiteParameter((string)GetResourceString(32090), DbType.Int32);
                            AddParameter(GetParameters(sqliteCommand2), sqliteParameter4);
                            SetCommandText(sqliteCommand2, strSQL2);
                            SetConnection(sqliteCommand2, sqliteConnection);

                            // These three are declared outside the loops because the statistics
                            // pass at the end reuses them for its own rows.
                            int sendType;
                            int targetType;
                            int replyType;

                            // First pass, message records. The query runs once per code, and every
                            // row it returns becomes at most one dated record in stringBuilder.
                            StringEnumerator enumerator = (StringEnumerator)GetEnumeratorOf(codes);
                            while (MoveNext(enumerator))
                            {
                                string strCode = (string)GetCurrent(enumerator);
                                SetParameterValue(sqliteParameter4, strCode);
                                using (SQLiteDataReader sqliteDataReader2 = (SQLiteDataReader)ExecuteReaderOf(sqliteCommand2))
                                {
                                    while (ReadNext(sqliteDataReader2))
                                    {
                                        // A row that throws anywhere inside this try is dropped
                                        // silently. None of its text reaches stringBuilder,
                                        // because the append is the last step of the block.
                                        try
                                        {
                                            // The two nullable columns are compared with DBNull
                                            // before conversion. A null column therefore leaves
                                            // messageFields 13 or 16 null instead of holding
                                            // converted DBNull text.
                                            string value13 = null;
                                            if (!GetField(sqliteDataReader2, GetResourceString(32100)).Equals(DBNull.Value))
                                            {
                                                value13 = (string)ToText(GetField(sqliteDataReader2, GetResourceString(32100)));
                                            }
                                            string value16 = null;
                                            if (!GetField(sqliteDataReader2, GetResourceString(32166)).Equals(DBNull.Value))
                                            {
                                                value16 = (string)ToText(GetField(sqliteDataReader2, GetResourceString(32166)));
                                            }
                                            // The normalized text is stored in messageFields slot
                                            // 9 for BuildMessageRow.
                                            string normalizedText = (string)NormalizeText(ToText(GetField(sqliteDataReader2, GetResourceString(32188))));
                                            // This eighteen-slot row is handed to BuildMessageRow.
                                            // Slots 4 to 6 are set to empty strings and slot 3
                                            // stays null. Every other slot comes from a column of
                                            // the current row.
                                            string[] messageFields = new string[18];
                                            messageFields[0] = (string)ToText(GetField(sqliteDataReader2, GetResourceString(15248)));
                                            messageFields[1] = (string)ToText(GetField(sqliteDataReader2, GetResourceString(15256)));
                                            messageFields[2] = (string)ToText(GetField(sqliteDataReader2, GetResourceString(32198)));
                                            messageFields[4] = "";
                                            messageFields[5] = "";
                                            messageFields[6] = "";
                                            messageFields[7] = (string)ToText(GetField(sqliteDataReader2, GetResourceString(32216)));
                                            messageFields[8] = (string)ToText(GetField(sqliteDataReader2, GetResourceString(32240)));
                                            messageFields[9] = normalizedText;
                                            messageFields[10] = (string)ToText(GetField(sqliteDataReader2, GetResourceString(32258)));
                                            messageFields[11] = (string)ToText(GetField(sqliteDataReader2, GetResourceString(32278)));
                                            messageFields[12] = (string)ToText(GetField(sqliteDataReader2, GetResourceString(32286)));
                                            messageFields[13] = value13;
                                            messageFields[14] = (string)ToText(GetField(sqliteDataReader2, GetResourceString(32304)));
                                            messageFields[15] = (string)ToText(GetField(sqliteDataReader2, GetResourceString(32328)));
                                            messageFields[16] = value16;
                                            messageFields[17] = (string)ToText(GetField(sqliteDataReader2, GetResourceString(32346)));
                                            // messageText starts empty. The wrapped content block,
                                            // when there is content, comes first, the message row
                                            // follows, and the detail block is later placed in
                                            // front of both.
                                            string messageText = "";
                                            // An empty content column skips the whole transform
                                            // and wrapping step. In that case messageText holds
                                            // only the message row before the detail block is
                                            // prepended.
                                            string content = (string)ToText(GetField(sqliteDataReader2, GetResourceString(32368)));
                                            // The flag is set from the final content and later
                                            // passed to BuildAttachmentText.
                                            bool hasLinkMarker = false;
                                            if (!IsNullOrEmpty(content))
                                            {
                                                // The content passes through a transform chain. The
                                                // first branch whose content-type or field-pair test
                                                // matches applies exactly one TransformContent step,
                                                // and no match leaves the content untouched.
                                                // FinishContent and DecodeText then run in every
                                                // case. An exception stops the chain, and content
                                                // keeps the last value assigned before it.
                                                try
                                                {
                                                    // The content type is read once and compared by
                                                    // TextEquals against fixed resource names in each
                                                    // branch.
                                                    string contentType = (string)ToText(GetField(sqliteDataReader2, GetResourceString(32386)));
                                                    // The first branch also fires whenever the column
                                                    // read here is non-empty, regardless of the content
                                                    // type.
                                                    if (!IsNullOrEmpty(ToText(GetField(sqliteDataReader2, GetResourceString(32414))))
                                                        || TextEquals(contentType, GetResourceString(32430))
                                                        || TextEquals(contentType, GetResourceString(32438)))
                                                    {
                                                        content = (string)TransformContent1(content);
                                                    }
                                                    else if (TextEquals(contentType, GetResourceString(10860))
                                                        || TextEquals(contentType, GetResourceString(32446))
                                                        || MatchesPair1(ToText(GetField(sqliteDataReader2, GetResourceString(32452))), ToText(GetField(sqliteDataReader2, GetResourceString(32462)))))
                                                    {
                                                        // Besides the content-type names, branches two to
                                                        // six test the pair of columns that the detail block
                                                        // shows as sender and receiver. Each branch uses its
                                                        // own matcher, MatchesPair1 to MatchesPair6.
                                                        content = (string)TransformContent2(content);
                                                    }
                                                    else if (TextEquals(contentType, GetResourceString(32472))
                                                        || MatchesPair2(ToText(GetField(sqliteDataReader2, GetResourceString(32452))), ToText(GetField(sqliteDataReader2, GetResourceString(32462)))))
                                                    {
                                                        // The branches are tested strictly in order. A row
                                                        // that satisfies several tests gets only the
                                                        // transform of the first one.
                                                        content = (string)TransformContent3(content);
                                                    }
                                                    else if (TextEquals(contentType, GetResourceString(32478))
                                                        || TextEquals(contentType, GetResourceString(32484))
                                                        || MatchesPair3(ToText(GetField(sqliteDataReader2, GetResourceString(32452))), ToText(GetField(sqliteDataReader2, GetResourceString(32462)))))
                                                    {
                                                        content = (string)TransformContent4(content);
                                                    }
                                                    else if (TextEquals(contentType, GetResourceString(32490))
                                                        || TextEquals(contentType, GetResourceString(32498))
                                                        || MatchesPair4(ToText(GetField(sqliteDataReader2, GetResourceString(32452))), ToText(GetField(sqliteDataReader2, GetResourceString(32462)))))
                                                    {
                                                        content = (string)TransformContent5(content);
                                                    }
                                                    else if (TextEquals(contentType, GetResourceString(32506))
                                                        || MatchesPair5(ToText(GetField(sqliteDataReader2, GetResourceString(32452))), ToText(GetField(sqliteDataReader2, GetResourceString(32462)))))
                                                    {
                                                        content = (string)TransformContent6(content);
                                                    }
                                                    else if (TextEquals(contentType, GetResourceString(32512))
                                                        || MatchesPair6(ToText(GetField(sqliteDataReader2, GetResourceString(32452))), ToText(GetField(sqliteDataReader2, GetResourceString(32462)))))
                                                    {
                                                        // The last branch. When none of the seven branches
                                                        // matches, the content reaches FinishContent
                                                        // unchanged.
                                                        content = (string)TransformContent7(content);
                                                    }
                                                    // FinishContent runs after whichever branch ran,
                                                    // including when none matched, and DecodeText
                                                    // follows it.
                                                    content = (string)FinishContent(content);
                                                    content = (string)DecodeText(content);
                                                }
                                                catch
                                                {
                                                }
                                                // The marker is checked after the transforms, so a
                                                // marker produced by a transform counts. The flag
                                                // only affects how the attachment text is built.
                                                hasLinkMarker = ContainsText(content, GetResourceString(32518));
                                                // A case-insensitive search for either of two
                                                // markers picks the wrapper. Content with either
                                                // marker gets the marker wrapper, and all other
                                                // content gets the plain one.
                                                if (IndexOfText(content, GetResourceString(32536), StringComparison.OrdinalIgnoreCase) > -1
                                                    || IndexOfText(content, GetResourceString(32548), StringComparison.OrdinalIgnoreCase) > -1)
                                                {
                                                    // Content that lacks the first marker at its start
                                                    // gets it prefixed. Every occurrence of the first
                                                    // marker is then passed through ReplaceText with the
                                                    // second marker, so the content always begins with a
                                                    // marker before the replacement.
                                                    if (!StartsWithText(content, GetResourceString(32536), StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        content = (string)Concat(GetResourceString(32536), content);
                                                    }
                                                    content = (string)ReplaceText(content, GetResourceString(32536), GetResourceString(32548));
                                                    // The marker wrapper puts the GetContentColor value
                                                    // and an opening piece before the content and a
                                                    // closing piece after it. The first argument is the
                                                    // still-empty messageText.
                                                    messageText = (string)JoinParts(new string[]
                                                    {
                                                        messageText,
                                                        (string)GetResourceString(32616),
                                                        (string)GetContentColor(),
                                                        (string)GetResourceString(32688),
                                                        content,
                                                        (string)GetResourceString(32898)
                                                    });
                                                }
                                                else
                                                {
                                                    // The plain wrapper uses the same color with
                                                    // different opening and closing pieces around the
                                                    // content.
                                                    messageText = (string)JoinParts(new string[]
                                                    {
                                                        messageText,
                                                        (string)GetResourceString(32616),
                                                        (string)GetContentColor(),
                                                        (string)GetResourceString(32912),
                                                        content,
                                                        (string)GetResourceString(33030)
                                                    });
                                                }
                                            }
                                            // The attachment URL is read in its own try. A missing
                                            // or unreadable column then yields an empty URL
                                            // instead of dropping the whole row.
                                            string attachmentUrl = string.Empty;
                                            try
                                            {
                                                attachmentUrl = (string)ToText(GetField(sqliteDataReader2, GetResourceString(33064)));
                                            }
                                            catch
                                            {
                                            }
                                            // The message row is built from the eighteen fields
                                            // and the attachment URL. It is appended after the
                                            // content block.
                                            messageText = (string)Concat(messageText, BuildMessageRow(messageFields, true, "", "", attachmentUrl, false, true));
                                            // sendType feeds one optional count line below. The
                                            // statistics pass reuses the same variable later.
                                            sendType = ToInt(GetField(sqliteDataReader2, GetResourceString(33076)));
                                            if (DiffersFrom(senderName, GetResourceString(10860)))
                                            {
                                                if (hasOverrideKey)
                                                {
                                                    if (IsNullOrEmpty(senderName))
                                                    {
                                                        senderName = (string)ToText(GetField(sqliteDataReader2, GetResourceString(32452)));
                                                    }
                                                    else if (DiffersFrom(senderName, ToText(GetField(sqliteDataReader2, GetResourceString(32452)))))
                                                    {
                                                        senderName = (string)GetResourceString(10860);
                                                    }
                                                }
                                                else
                                                {
                                                    if (IsNullOrEmpty(senderName))
                                                    {
                                                        senderName = (string)ToText(GetField(sqliteDataReader2, GetResourceString(15248)));
                                                    }
                                                    else if (DiffersFrom(senderName, ToText(GetField(sqliteDataReader2, GetResourceString(15248)))))
                                                    {
                                                        senderName = (string)GetResourceString(10860);
                                                    }
                                                }
                                            }
                                            // Like sendType, these two values add a line to the
                                            // detail block only when they are greater than zero.
                                            targetType = ToInt(GetField(sqliteDataReader2, GetResourceString(33096)));
                                            replyType = ToInt(GetField(sqliteDataReader2, GetResourceString(33118)));
                                            // The detail block is assembled in a fixed order:
                                            // attachment, sender, receiver, the three counts,
                                            // amount, name, remark, fee, refund and color. It is
                                            // then placed in front of messageText.
                                            string detailText = "";
                                            string nameText = (string)ToText(GetField(sqliteDataReader2, GetResourceString(33198)));
                                            string attachmentText = (string)ToText(GetField(sqliteDataReader2, GetResourceString(33212)));
                                            // The attachment text is rendered with the link-marker
                                            // flag found in the content above.
                                            if (!IsNullOrEmpty(attachmentText))
                                            {
                                                detailText = (string)Concat(detailText, BuildAttachmentText(attachmentText, hasLinkMarker));
                                            }
                                            // The sender line is always added, even when its
                                            // column is empty. It uses the same column as the
                                            // field-pair tests in the transform chain.
                                            detailText = (string)Concat(detailText, FormatText(GetResourceString(33236), new object[]
                                            {
                                                GetSenderCaption(),
                                                ToText(GetField(sqliteDataReader2, GetResourceString(32452))),
                                                GetResourceString(33476),
                                                GetLineEnd(),
                                                GetSenderNote()
                                            }));
                                            // The receiver line is always added too, built from
                                            // the second column of that pair.
                                            detailText = (string)Concat(detailText, FormatText(GetResourceString(33514), new object[]
                                            {
                                                GetReceiverCaption(),
                                                ToText(GetField(sqliteDataReader2, GetResourceString(32462))),
                                                GetResourceString(33748),
                                                GetLineEnd()
                                            }));
                                            // Each optional line places a caption and a value in
                                            // the same frame, and a line appears only for values
                                            // above zero. Example: sendType 0 with targetType 3
                                            // produces a single line holding FormatCount2(3).
                                            if (sendType > 0)
                                            {
                                                detailText = (string)JoinParts(new string[]
                                                {
                                                    detailText,
                                                    (string)GetResourceString(32616),
                                                    (string)GetCountCaption1(),
                                                    (string)GetResourceString(33786),
                                                    (string)FormatCount1(sendType),
                                                    (string)GetResourceString(33856)
                                                });
                                            }
                                            // The targetType line uses its own caption and
                                            // formatter, FormatCount2.
                                            if (targetType > 0)
                                            {
                                                detailText = (string)JoinParts(new string[]
                                                {
                                                    detailText,
                                                    (string)GetResourceString(32616),
                                                    (string)GetCountCaption2(),
                                                    (string)GetResourceString(33786),
                                                    (string)FormatCount2(targetType),
                                                    (string)GetResourceString(33856)
                                                });
                                            }
                                            // The replyType line uses FormatCount3.
                                            if (replyType > 0)
                                            {
                                                detailText = (string)JoinParts(new string[]
                                                {
                                                    detailText,
                                                    (string)GetResourceString(32616),
                                                    (string)GetCountCaption3(),
                                                    (string)GetResourceString(33786),
                                                    (string)FormatCount3(replyType),
                                                    (string)GetResourceString(33856)
                                                });
                                            }
                                            // The amount line uses the raw column text, with no
                                            // formatting step.
                                            if (!IsNullOrEmpty(ToText(GetField(sqliteDataReader2, GetResourceString(33874)))))
                                            {
                                                detailText = (string)JoinParts(new string[]
                                                {
                                                    detailText,
                                                    (string)GetResourceString(32616),
                                                    (string)GetAmountCaption(),
                                                    (string)GetResourceString(33786),
                                                    (string)ToText(GetField(sqliteDataReader2, GetResourceString(33874))),
                                                    (string)GetResourceString(33856)
                                                });
                                            }
                                            // The name line uses the column text read earlier into
                                            // nameText.
                                            if (!IsNullOrEmpty(nameText))
                                            {
                                                detailText = (string)JoinParts(new string[]
                                                {
                                                    detailText,
                                                    (string)GetResourceString(32616),
                                                    (string)GetNameCaption(),
                                                    (string)GetResourceString(33786),
                                                    nameText,
                                                    (string)GetResourceString(33856)
                                                });
                                            }
                                            // The remark and fee lines use a different opening
                                            // piece from the other optional lines. Fee and refund
                                            // also use their own closing piece and pass the text
                                            // through FormatFee or FormatRefund.
                                            if (!IsNullOrEmpty(ToText(GetField(sqliteDataReader2, GetResourceString(34018)))))
                                            {
                                                detailText = (string)JoinParts(new string[]
                                                {
                                                    detailText,
                                                    (string)GetResourceString(34038),
                                                    (string)GetRemarkCaption(),
                                                    (string)GetResourceString(34108),
                                                    (string)ToText(GetField(sqliteDataReader2, GetResourceString(34018))),
                                                    (string)GetResourceString(33856)
                                                });
                                            }
                                            if (!IsNullOrEmpty(ToText(GetField(sqliteDataReader2, GetResourceString(34176)))))
                                            {
                                                detailText = (string)JoinParts(new string[]
                                                {
                                                    detailText,
                                                    (string)GetResourceString(34038),
                                                    (string)GetFeeCaption(),
                                                    (string)GetResourceString(90872),
                                                    (string)FormatFee(ToText(GetField(sqliteDataReader2, GetResourceString(34176)))),
                                                    (string)GetResourceString(34354)
                                                });
                                            }
                                            if (!IsNullOrEmpty(ToText(GetField(sqliteDataReader2, GetResourceString(34368)))))
                                            {
                                                detailText = (string)JoinParts(new string[]
                                                {
                                                    detailText,
                                                    (string)GetResourceString(32616),
                                                    (string)GetRefundCaption(),
                                                    (string)GetResourceString(34390),
                                                    (string)FormatRefund(ToText(GetField(sqliteDataReader2, GetResourceString(34368)))),
                                                    (string)GetResourceString(34354)
                                                });
                                            }
                                            // For the color line, an explicit color column wins.
                                            // Otherwise the key column is mapped through the
                                            // parallel arrays colorkinds0 and colorkinds1 in
                                            // PublicData.
                                            if (!IsNullOrEmpty(ToText(GetField(sqliteDataReader2, GetResourceString(34550)))))
                                            {
                                                if (!IsNullOrEmpty(ToText(GetField(sqliteDataReader2, GetResourceString(34566)))))
                                                {
                                                    detailText = (string)JoinParts(new string[]
                                                    {
                                                        detailText,
                                                        (string)GetResourceString(32616),
                                                        (string)GetColorCaption(),
                                                        (string)GetResourceString(34590),
                                                        (string)ToText(GetField(sqliteDataReader2, GetResourceString(34566))),
                                                        (string)GetResourceString(33856)
                                                    });
                                                }
                                                else
                                                {
                                                    string colorKey = (string)ToText(GetField(sqliteDataReader2, GetResourceString(34550)));
                                                    // The key must be non-empty, numeric and
                                                    // non-negative before any lookup. A key such as "-1"
                                                    // or "abc" adds no color line.
                                                    if (!IsNullOrEmpty(colorKey) && IsNumeric(colorKey) && ToInt(colorKey) >= 0)
                                                    {
                                                        // Both arrays are checked for null and emptiness
                                                        // before use, so PublicData without color kinds
                                                        // simply produces no color line.
                                                        if (((PublicData)GetPublicData()).colorkinds0 != null
                                                            && ((PublicData)GetPublicData()).colorkinds0.Length > 0)
                                                        {
                                                            // Example: a key "3" found at index 2 of colorkinds0
                                                            // yields colorkinds1[2]. A key that is absent, or a
                                                            // colorkinds1 with three or fewer entries (which
                                                            // leaves index 2 out of range), writes no color
                                                            // line.
                                                            int colorIndex = Array.IndexOf<string>(((PublicData)GetPublicData()).colorkinds0, colorKey);
                                                            if (colorIndex > -1
                                                                && ((PublicData)GetPublicData()).colorkinds1 != null
                                                                && ((PublicData)GetPublicData()).colorkinds1.Length > 0
                                                                && ((PublicData)GetPublicData()).colorkinds1.Length > colorIndex)
                                                            {
                                                                string colorName = ((PublicData)GetPublicData()).colorkinds1[colorIndex];
                                                                // An empty mapped name is skipped. Otherwise the
                                                                // name is decoded before being placed in the frame.
                                                                if (!IsNullOrEmpty(colorName))
                                                                {
                                                                    detailText = (string)JoinParts(new string[]
                                                                    {
                                                                        detailText,
                                                                        (string)GetResourceString(32616),
                                                                        (string)GetColorCaption(),
                                                                        (string)GetResourceString(34590),
                                                                        (string)DecodeText(colorName),
                                                                        (string)GetResourceString(33856)
                                                                    });
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // Detail lines precede the content block and the
                                            // message row in the final record.
                                            messageText = (string)Concat(detailText, messageText);
                                            if (!IsNullOrEmpty(messageText))
                                            {
                                                // The record is stamped with the row's time column,
                                                // formatted with one shared date format. Both the
                                                // date and the text are passed to FormatRecord with
                                                // the shared template.
                                                AppendText(stringBuilder, FormatRecord(recordTemplate, FormatDate(ToDateTime(GetField(sqliteDataReader2, GetResourceString(15272))), GetResourceString(34662)), messageText));
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                            // When no message record was written, the section gets a placeholder
                            // of four resource strings, the second one joined with
                            // GetMessageTitle. The delivery and material sections use the same
                            // placeholder shape with their own titles.
                            if (IsNullOrEmpty(stringBuilder.ToString()))
                            {
                                AppendText(stringBuilder, GetResourceString(35168));
                                AppendText(stringBuilder, Concat(GetResourceString(35514), GetMessageTitle()));
                                AppendText(stringBuilder, GetResourceString(35532));
                                AppendText(stringBuilder, GetResourceString(35572));
                            }

                            // Second pass, delivery rows per code. The same query text serves the
                            // detail pass further down.
                            string strSQL3 = (string)GetResourceString(35804);
                            SetCommandText(sqliteCommand2, strSQL3);
                            SetConnection(sqliteCommand2, sqliteConnection);
                            // Every pass takes a fresh enumerator, because the previous one is
                            // already exhausted.
                            enumerator = (StringEnumerator)GetEnumeratorOf(codes);
                            while (MoveNext(enumerator))
                            {
                                string strCode = (string)GetCurrent(enumerator);
                                // A fresh builder is created for each code. It holds that code's
                                // rows, so the group wrapper is written only for codes that return
                                // rows.
                                StringBuilder itemBuilder = new StringBuilder();
                                SetParameterValue(sqliteParameter4, strCode);
                                using (SQLiteDataReader sqliteDataReader3 = (SQLiteDataReader)ExecuteReaderOf(sqliteCommand2))
                                {
                                    // State is reset for each code. status ends up holding the
                                    // code's last non-empty status, and previousTime links each
                                    // row to the row before it.
                                    int deliveryState = 0;
                                    string status = null;
                                    DateTime previousTime = DateTime.MinValue;
                                    while (ReadNext(sqliteDataReader3))
                                    {
                                        // Every row with a non-empty status increments
                                        // counters[4]. The count runs across all codes, not per
                                        // code.
                                        if (!IsNullOrEmpty(ToText(GetField(sqliteDataReader3, GetResourceString(33176)))))
                                        {
                                            status = (string)ToText(GetField(sqliteDataReader3, GetResourceString(33176)));
                                            counters[4]++;
                                        }
                                        // Each row is formatted together with the previous row's
                                        // time. The first row of a code is paired with
                                        // DateTime.MinValue.
                                        DateTime currentTime = ToDateTime(GetField(sqliteDataReader3, GetResourceString(15272)));
                                        string quantityText = (string)FormatQuantity(ToText(GetField(sqliteDataReader3, GetResourceString(33176))));
                                        // Slots 4 and 5 stay null. Slot 6 repeats the formatted
                                        // status quantity that is also passed as the last
                                        // argument.
                                        string[] rowFields = new string[7];
                                        rowFields[0] = (string)ToText(GetField(sqliteDataReader3, GetResourceString(21926)));
                                        rowFields[1] = (string)FormatQuantity(ToText(GetField(sqliteDataReader3, GetResourceString(34880))));
                                        rowFields[2] = (string)ToText(GetField(sqliteDataReader3, GetResourceString(36010)));
                                        rowFields[3] = (string)ToText(GetField(sqliteDataReader3, GetResourceString(36026)));
                                        rowFields[6] = quantityText;
                                        AppendText(itemBuilder, BuildDeliveryRow(rowFields, currentTime, previousTime, quantityText));
                                        // Rows are linked in the order the reader returns them, so
                                        // the query's ordering determines which time counts as
                                        // previous.
                                        previousTime = currentTime;
                                    }
                                    if (!IsNullOrEmpty(itemBuilder.ToString()))
                                    {
                                        // Every group after the first is preceded by a separator.
                                        // counters[24] counts the groups already written.
                                        if (counters[24] > 0)
                                        {
                                            AppendText(stringBuilder2, GetResourceString(36042));
                                        }
                                        // The parity of the group count adds an extra piece to the
                                        // opening tag of odd-numbered groups. Example: three codes
                                        // with rows produce groups 0, 1 and 2, with separators
                                        // before groups 1 and 2, and only group 1 gets the extra
                                        // piece.
                                        int parity;
                                        Math.DivRem(counters[24], 2, out parity);
                                        AppendText(stringBuilder2, Concat3(GetResourceString(36140), parity == 1 ? GetResourceString(36160) : "", GetResourceString(36198)));
                                        AppendText(stringBuilder2, itemBuilder.ToString());
                                        AppendText(stringBuilder2, GetResourceString(36266));
                                        // The counter is incremented only after a group is
                                        // written, so codes without rows affect neither the
                                        // separators nor the parity.
                                        counters[24]++;
                                    }
                                    // The code is classified by its last status. A status equal to
                                    // the compared value gives state 2 and increments counters[5].
                                    // Any other non-empty status gives state 1 and no tally. No
                                    // status at all gives state 0 and increments counters[3].
                                    if (!IsNullOrEmpty(status))
                                    {
                                        if (TextEquals(status, GetResourceString(34906)))
                                        {
                                            if (deliveryState == 0)
                                            {
                                                deliveryState = 2;
                                            }
                                        }
                                        else if (deliveryState == 0)
                                        {
                                            deliveryState = 1;
                                        }
                                    }
                                    if (deliveryState == 0)
                                    {
                                        counters[3]++;
                                    }
                                    else if (deliveryState != 1)
                                    {
                                        counters[5]++;
                                    }
                                }
                            }
                            // An empty section gets the placeholder. Otherwise a header is
                            // inserted at the very start and a closing piece appended, the same
                            // closing piece that ends the summary table.
                            if (IsNullOrEmpty(stringBuilder2.ToString()))
                            {
                                AppendText(stringBuilder2, GetResourceString(35168));
                                AppendText(stringBuilder2, Concat(GetResourceString(35514), GetDeliveryTitle()));
                                AppendText(stringBuilder2, GetResourceString(35532));
                                AppendText(stringBuilder2, GetResourceString(35572));
                            }
                            else
                            {
                                InsertText(stringBuilder2, 0, GetResourceString(36300));
                                AppendText(stringBuilder2, GetResourceString(36926));
                            }

                            // Third pass, materials. It applies the same admin and k33 filter as
                            // the message query, followed by a different trailing clause.
                            string strSQL4 = (string)GetResourceString(444426);
                            if (!(IsAdminUser(GetPublicData()) || GetOperatorPurview(SetOperatorFrm.operatorkind.k33) != 0L))
                            {
                                strSQL4 = (string)Concat(strSQL4, GetResourceString(31996));
                            }
                            strSQL4 = (string)Concat(strSQL4, GetResourceString(38118));
                            SetCommandText(sqliteCommand2, strSQL4);
                            SetConnection(sqliteCommand2, sqliteConnection);
                            enumerator = (StringEnumerator)GetEnumeratorOf(codes);
                            while (MoveNext(enumerator))
                            {
                                string strCode = (string)GetCurrent(enumerator);
                                SetParameterValue(sqliteParameter4, strCode);
                                // firstTime takes the send time of the code's first row and dates
                                // the code's material record. A code without rows keeps
                                // DateTime.MinValue but writes no record.
                                DateTime firstTime = DateTime.MinValue;
                                using (SQLiteDataReader sqliteDataReader4 = (SQLiteDataReader)ExecuteReaderOf(sqliteCommand2))
                                {
                                    int rowCount = 0;
                                    string materialText = "";
                                    StringBuilder itemBuilder = new StringBuilder();
                                    // senderKeys starts with the delimiter, and each row adds its
                                    // id followed by the delimiter, so every id has a delimiter on
                                    // both sides. Writing the delimiter as D, ids A and B give
                                    // DADBD. A search for DBD finds B, while DABD finds nothing,
                                    // so only whole ids match.
                                    string senderKeys = (string)GetResourceString(28296);
                                    // ownerKey holds the result from the last row whose JoinKey
                                    // call succeeded.
                                    string ownerKey = string.Empty;
                                    while (ReadNext(sqliteDataReader4))
                                    {
                                        // A failure while building the owner key is ignored and
                                        // leaves the value from an earlier row.
                                        try
                                        {
                                            ownerKey = (string)JoinKey(GetResourceString(38158), ToText(GetField(sqliteDataReader4, GetResourceString(38172))));
                                        }
                                        catch
                                        {
                                        }
                                        string materialNote = (string)ToText(GetField(sqliteDataReader4, GetResourceString(38224)));
                                        // The raw sender id is appended to senderKeys. The decoded
                                        // form is read separately below for display.
                                        senderKeys = (string)Concat3(senderKeys, ToText(GetField(sqliteDataReader4, GetResourceString(16080))), GetResourceString(28296));
                                        rowCount++;
                                        string materialType = (string)ToText(GetField(sqliteDataReader4, GetResourceString(38256)));
                                        // This is a direct cast, so the column must come back as a
                                        // DateTime. Any other type throws past this pass to the
                                        // outer handler, which logs the exception and returns null
                                        // for the whole report.
                                        DateTime sendTime = (DateTime)GetField(sqliteDataReader4, GetResourceString(38268));
                                        // DatesEqual against MinValue means that only the first
                                        // row of the code sets firstTime.
                                        if (DatesEqual(firstTime, DateTime.MinValue))
                                        {
                                            firstTime = sendTime;
                                        }
                                        string senderText = (string)DecodeText(ToText(GetField(sqliteDataReader4, GetResourceString(16080))));
                                        string materialCode = (string)ToText(GetField(sqliteDataReader4, GetResourceString(38290)));
                                        string extraText1 = (string)ToText(GetField(sqliteDataReader4, GetResourceString(38302)));
                                        string extraText2 = (string)ToText(GetField(sqliteDataReader4, GetResourceString(38344)));
                                        string extraText3 = (string)ToText(GetField(sqliteDataReader4, GetResourceString(38384)));
                                        // A code that lacks one marker is first passed through
                                        // AdjustPrefix with 1, before the prefix checks below.
                                        if (!ContainsText(materialCode, GetResourceString(38598)))
                                        {
                                            materialCode = (string)AdjustPrefix(materialCode, 1);
                                        }
                                        // Material codes are dispatched by prefix, tested in
                                        // order: voice package, URL, applet, then a fallback that
                                        // may unwrap a three-part code. Voice and applet codes are
                                        // split on '|', with the kind in part 1 and the payload in
                                        // part 2.
                                        if (StartsWithKey(materialCode, GetResourceString(38678)))
                                        {
                                            string[] parts = (string[])SplitText(materialCode, new char[] { '|' });
                                            // Part 1 selects between service and visitor voice
                                            // items. Two different part-1 values both produce a
                                            // service item, and a value matching none of the three
                                            // adds nothing.
                                            if (SameText(parts[1], GetResourceString(38702)))
                                            {
                                                string voiceUrl = parts[2].ToString();
                                                AppendText(itemBuilder, BuildServiceVoiceItem(voiceUrl, senderText, FormatTime(sendTime), CommonEnum.AudioType.voicePackageService, false));
                                            }
                                            else if (SameText(parts[1], GetResourceString(6962)))
                                            {
                                                string configFile = string.Empty;
                                                string voiceUrl = parts[2].ToString();
                                                // A fourth part, when present, is passed as the
                                                // config file, and configFile stays empty otherwise.
                                                // Apart from that, both calls are the same.
                                                if (parts.Length > 3)
                                                {
                                                    configFile = parts[3];
                                                    AppendText(itemBuilder, BuildVisitorVoiceItem(voiceUrl, "", ToText(GetField(sqliteDataReader4, GetResourceString(38664))), CommonEnum.AudioType.voicePackageVisitor, FormatTime(sendTime), materialNote, false, configFile));
                                                }
                                                else
                                                {
                                                    AppendText(itemBuilder, BuildVisitorVoiceItem(voiceUrl, "", ToText(GetField(sqliteDataReader4, GetResourceString(38664))), CommonEnum.AudioType.voicePackageVisitor, FormatTime(sendTime), materialNote, false, configFile));
                                                }
                                            }
                                            else if (SameText(parts[1], GetResourceString(10860)))
                                            {
                                                string voiceUrl = parts[2].ToString();
                                                AppendText(itemBuilder, BuildServiceVoiceItem(voiceUrl, senderText, FormatTime(sendTime), CommonEnum.AudioType.voicePackageService, false));
                                            }
                                        }
                                        else if (StartsWithKey(materialCode, GetResourceString(38424)))
                                        {
                                            string materialUrl = materialCode;
                                            // The URL branch first removes every occurrence of one
                                            // string. It then requires the prefix to still be
                                            // present before resolving the URL.
                                            materialUrl = (string)ReplaceAll(materialUrl, GetResourceString(38708), "");
                                            if (StartsWithKey(materialUrl, GetResourceString(38424)))
                                            {
                                                try
                                                {
                                                    string materialExtra = string.Empty;
                                                    // ResolveMaterialUrl may rewrite the URL and returns
                                                    // extra text through the ref argument. A failure in
                                                    // this step or in rendering is logged with a prefix,
                                                    // and the item is skipped while the code's remaining
                                                    // rows continue.
                                                    materialUrl = BrowserLaunch.AppHelper.ResolveMaterialUrl(ToInt(materialType), materialUrl, ref materialExtra);
                                                    AppendText(itemBuilder, BuildMaterialItem(ToInt(materialType), FormatTime(sendTime), materialUrl, senderText, ToText(GetField(sqliteDataReader4, GetResourceString(38664))), true, "", extraText1, extraText2, extraText3));
                                                }
                                                catch (Exception ex)
                                                {
                                                    LogError(Concat(GetResourceString(38764), ex.ToString()));
                                                }
                                            }
                                        }
                                        else if (StartsWithKey(materialCode, GetResourceString(38784)))
                                        {
                                            // An applet code needs at least three parts. Part 1
                                            // selects one of three applet data types, and part 2
                                            // is decoded twice before JSON parsing with Json.NET.
                                            string[] appletParts = (string[])SplitText(materialCode, new char[] { '|' });
                                            if (appletParts != null && appletParts.Length > 2)
                                            {
                                                string appletType = appletParts[1];
                                                if (TextEquals(appletType, GetResourceString(10860)))
                                                {
                                                    string appletJson = (string)DecodeText(DecodeText(appletParts[2]));
                                                    if (!IsNullOrEmpty(appletJson))
                                                    {
                                                        BaiduNM_ProductData productData = null;
                                                        // A parse failure leaves productData null. Parsed
                                                        // data whose key getter returns empty is skipped as
                                                        // well, so only applets that carry a key are
                                                        // rendered.
                                                        try
                                                        {
                                                            productData = JsonConvert.DeserializeObject<BaiduNM_ProductData>(appletJson);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        if (productData != null && !IsNullOrEmpty(GetProductKey(productData)))
                                                        {
                                                            AppendText(itemBuilder, BuildAppletItem(ToInt(materialType), FormatTime(sendTime), senderText, appletType, productData));
                                                        }
                                                    }
                                                }
                                                else if (TextEquals(appletType, GetResourceString(38702)))
                                                {
                                                    // The other two applet kinds follow the same
                                                    // pattern, each checked by its own key getter. Any
                                                    // other part-1 value adds nothing.
                                                    string appletJson = (string)DecodeText(DecodeText(appletParts[2]));
                                                    if (!IsNullOrEmpty(appletJson))
                                                    {
                                                        BaiduNM_CouponData couponData = null;
                                                        try
                                                        {
                                                            couponData = JsonConvert.DeserializeObject<BaiduNM_CouponData>(appletJson);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        if (couponData != null && !IsNullOrEmpty(GetCouponKey(couponData)))
                                                        {
                                                            AppendText(itemBuilder, BuildAppletItem(ToInt(materialType), FormatTime(sendTime), senderText, appletType, couponData));
                                                        }
                                                    }
                                                }
                                                else if (TextEquals(appletType, GetResourceString(38820)))
                                                {
                                                    string appletJson = (string)DecodeText(DecodeText(appletParts[2]));
                                                    if (!IsNullOrEmpty(appletJson))
                                                    {
                                                        BaiduNM_DiaryBookData diaryData = null;
                                                        try
                                                        {
                                                            diaryData = JsonConvert.DeserializeObject<BaiduNM_DiaryBookData>(appletJson);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        if (diaryData != null && !IsNullOrEmpty(GetDiaryKey(diaryData)))
                                                        {
                                                            AppendText(itemBuilder, BuildAppletItem(ToInt(materialType), FormatTime(sendTime), senderText, appletType, diaryData));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // In the fallback, a code with this prefix and exactly
                                            // three '|' parts is replaced by its decoded third
                                            // part. Any other shape, or a failure while decoding,
                                            // keeps the code unchanged. The result is rendered as
                                            // a generic material item.
                                            if (StartsWithKey(materialCode, GetResourceString(38826)))
                                            {
                                                try
                                                {
                                                    if (((string[])SplitText(materialCode, new char[] { '|' })).Length == 3)
                                                    {
                                                        materialCode = (string)DecodeText(((string[])SplitText(materialCode, new char[] { '|' }))[2]);
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                            AppendText(itemBuilder, BuildMaterialItem(ToInt(materialType), FormatTime(sendTime), materialCode, senderText, ToText(GetField(sqliteDataReader4, GetResourceString(38664))), true, "", extraText1, extraText2, extraText3));
                                        }
                                    }
                                    // A code with no rows produces no record. Otherwise its items
                                    // are shown, unless restrictMaterials is on and the operator's
                                    // id appears in neither senderKeys nor ownerKey. In that case
                                    // a restricted notice replaces the items.
                                    if (rowCount > 0)
                                    {
                                        // Both searches are case-insensitive and wrap the operator
                                        // id in the delimiter, so a partial id does not match.
                                        // ownerKey must use the same delimiter for its search to
                                        // succeed.
                                        if (restrictMaterials
                                            && IndexOfText(senderKeys, Concat3(GetResourceString(28296), GetOperatorId(GetCurrentOperator()), GetResourceString(28296)), StringComparison.OrdinalIgnoreCase) == -1
                                            && IndexOfText(ownerKey, Concat3(GetResourceString(28296), GetOperatorId(GetCurrentOperator()), GetResourceString(28296)), StringComparison.OrdinalIgnoreCase) == -1)
                                        {
                                            materialText = (string)GetRestrictedNotice();
                                        }
                                        else
                                        {
                                            materialText = itemBuilder.ToString();
                                        }
                                    }
                                    // A record is written only when there is text. A code with
                                    // rows whose items all rendered empty gives no record.
                                    if (!IsNullOrEmpty(materialText))
                                    {
                                        AppendText(stringBuilder3, FormatRecord(recordTemplate, FormatDate(firstTime, GetResourceString(34662)), materialText));
                                    }
                                }
                            }
                            // The material placeholder follows the same four-part shape, with
                            // GetMaterialTitle.
                            if (IsNullOrEmpty(stringBuilder3.ToString()))
                            {
                                AppendText(stringBuilder3, GetResourceString(35168));
                                AppendText(stringBuilder3, Concat(GetResourceString(35514), GetMaterialTitle()));
                                AppendText(stringBuilder3, GetResourceString(35532));
                                AppendText(stringBuilder3, GetResourceString(35572));
                            }

                            int value = 0;
                            // The fourth pass reuses the delivery query text. Every row increments
                            // counters[7], and per-item status rows are built only when
                            // showSenderDetail is true.
                            string strSQL5 = (string)GetResourceString(35804);
                            SetCommandText(sqliteCommand2, strSQL5);
                            SetConnection(sqliteCommand2, sqliteConnection);
                            enumerator = (StringEnumerator)GetEnumeratorOf(codes);
                            while (MoveNext(enumerator))
                            {
                                string strCode = (string)GetCurrent(enumerator);
                                SetParameterValue(sqliteParameter4, strCode);
                                using (SQLiteDataReader sqliteDataReader5 = (SQLiteDataReader)ExecuteReaderOf(sqliteCommand2))
                                {
                                    while (ReadNext(sqliteDataReader5))
                                    {
                                        value = 0;
                                        counters[7]++;
                                        if (showSenderDetail)
                                        {
                                            string status = (string)ToText(GetField(sqliteDataReader5, GetResourceString(33176)));
                                            string itemCode = (string)ToText(GetField(sqliteDataReader5, GetResourceString(34880)));
                                            // A row with an empty status adds nothing beyond the
                                            // count.
                                            if (!IsNullOrEmpty(status))
                                            {
                                                string itemName = (string)ToText(GetField(sqliteDataReader5, GetResourceString(36026)));
                                                // A non-matching status goes to detailRows[5] with
                                                // the status text included. A matching one goes to
                                                // detailRows[6] with a different middle piece and no
                                                // status. In both cases an empty name falls back to
                                                // GetDefaultName(itemCode), and itemCode appears
                                                // twice in the row.
                                                if (!TextEquals(status, GetResourceString(34906)))
                                                {
                                                    // The row is dated from the time column through
                                                    // FormatDateField, using the same date format as the
                                                    // records.
                                                    detailRows[5] = (string)JoinParts(new string[]
                                                    {
                                                        detailRows[5],
                                                        (string)GetResourceString(34958),
                                                        (string)FormatDateField(GetField(sqliteDataReader5, GetResourceString(15272)), GetResourceString(34662)),
                                                        (string)GetResourceString(35018),
                                                        itemCode,
                                                        (string)GetResourceString(35042),
                                                        itemCode,
                                                        (string)GetResourceString(35066),
                                                        status,
                                                        (string)GetResourceString(35076),
                                                        (string)(IsNullOrEmpty(itemName) ? GetDefaultName(itemCode) : itemName),
                                                        (string)GetResourceString(35082)
                                                    });
                                                }
                                                else
                                                {
                                                    detailRows[6] = (string)JoinParts(new string[]
                                                    {
                                                        detailRows[6],
                                                        (string)GetResourceString(34958),
                                                        (string)FormatDateField(GetField(sqliteDataReader5, GetResourceString(15272)), GetResourceString(34662)),
                                                        (string)GetResourceString(35018),
                                                        itemCode,
                                                        (string)GetResourceString(35042),
                                                        itemCode,
                                                        (string)GetResourceString(33998),
                                                        (string)(IsNullOrEmpty(itemName) ? GetDefaultName(itemCode) : itemName),
                                                        (string)GetResourceString(35082)
                                                    });
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Fifth pass, statistics. The query text and connection are set for
                            // each code inside the loop.
                            string strSQL6 = (string)GetResourceString(445412);
                            enumerator = (StringEnumerator)GetEnumeratorOf(codes);
                            while (MoveNext(enumerator))
                            {
                                string strCode = (string)GetCurrent(enumerator);
                                SetParameterValue(sqliteParameter4, strCode);
                                SetCommandText(sqliteCommand2, strSQL6);
                                SetConnection(sqliteCommand2, sqliteConnection);
                                using (SQLiteDataReader sqliteDataReader6 = (SQLiteDataReader)ExecuteReaderOf(sqliteCommand2))
                                {
                                    while (ReadNext(sqliteDataReader6))
                                    {
                                        // The three type fields are read with direct int casts
                                        // here, rather than ToInt. A column that is not boxed as
                                        // int throws out to the outer handler, and the report
                                        // becomes null.
                                        targetType = (int)GetField(sqliteDataReader6, GetResourceString(33096));
                                        sendType = (int)GetField(sqliteDataReader6, GetResourceString(33076));
                                        replyType = (int)GetField(sqliteDataReader6, GetResourceString(33118));
                                        // counters[6] counts every statistics row and later serves
                                        // as the divisor of one average.
                                        counters[6]++;
                                        // counters[9] keeps the maximum of this field, starting
                                        // from 0. counters[10] keeps the minimum, with 0 meaning
                                        // not yet set, so a zero value lets the next row's value
                                        // replace it. Example: values 5, 0, 3 give a maximum of 5
                                        // and a minimum of 3.
                                        value = ToInt(GetField(sqliteDataReader6, GetResourceString(35108)));
                                        counters[9] = MaxOf(counters[9], value);
                                        if (counters[10] != 0)
                                        {
                                            counters[10] = MinOf(counters[10], value);
                                        }
                                        else
                                        {
                                            counters[10] = value;
                                        }
                                        // targetType 2 counts in counters[11]. Only when
                                        // targetType is not 2 does replyType 1 count in
                                        // counters[12]. targetType 1 is tallied on its own in
                                        // counters[13].
                                        if (targetType == 2)
                                        {
                                            counters[11]++;
                                        }
                                        else if (replyType == 1)
                                        {
                                            counters[12]++;
                                        }
                                        if (targetType == 1)
                                        {
                                            counters[13]++;
                                        }
                                        // Every row lands in exactly one send-type bucket: 1, 5, 6
                                        // or 7, with any other value going to counters[23].
                                        if (sendType == 1)
                                        {
                                            counters[19]++;
                                        }
                                        else if (sendType == 5)
                                        {
                                            counters[20]++;
                                        }
                                        else if (sendType == 6)
                                        {
                                            counters[21]++;
                                        }
                                        else if (sendType == 7)
                                        {
                                            counters[22]++;
                                        }
                                        else
                                        {
                                            counters[23]++;
                                        }
                                        // The second field is summed in counters[14], with its
                                        // maximum in counters[16] and its minimum in counters[17].
                                        // counters[18] counts the rows where it is positive.
                                        // Example: values 4, 0, 2 give a sum of 6, a maximum of 4
                                        // and a positive count of 2.
                                        value = ToInt(GetField(sqliteDataReader6, GetResourceString(35118)));
                                        counters[14] += value;
                                        counters[16] = MaxOf(counters[16], value);
                                        counters[17] = MinOf(counters[17], value);
                                        if (value > 0)
                                        {
                                            counters[18]++;
                                        }
                                    }
                                }
                            }

                            // The summary table opens with a title row and header slots GetSlot01
                            // to GetSlot03. Each line that follows frames a label and one counter
                            // value.
                            AppendText(stringBuilder4, JoinParts(new string[]
                            {
                                (string)GetResourceString(39198),
                                (string)GetReportTitle(),
                                (string)GetResourceString(39956),
                                (string)GetSlot01(),
                                (string)GetResourceString(40150),
                                (string)GetSlot02(),
                                (string)GetResourceString(40342),
                                (string)GetSlot03(),
                                (string)GetResourceString(40478)
                            }));
                            // The span written into the first row starts at 3 and grows by one for
                            // each non-empty block of status rows. Example: with both blocks
                            // filled, the span is 5.
                            int columnCount = 3;
                            if (!IsNullOrEmpty(detailRows[5]))
                            {
                                columnCount++;
                            }
                            if (!IsNullOrEmpty(detailRows[6]))
                            {
                                columnCount++;
                            }
                            // The first data row carries the span, two labels and counters[3], the
                            // codes without any status.
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(40502), columnCount.ToString(), GetResourceString(40540), GetSlot04(),
                                GetResourceString(40614), GetSlot05(), GetResourceString(40684), counters[3], GetResourceString(40776)
                            }));
                            // This line shows counters[4], the rows with a status across all
                            // codes.
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(40818), GetSlot06(), GetResourceString(40684), counters[4], GetResourceString(40776)
                            }));
                            // Non-matching status rows are inserted after the line that counts
                            // rows with status. Matching ones are inserted after the line that
                            // counts matched codes.
                            if (!IsNullOrEmpty(detailRows[5]))
                            {
                                AppendText(stringBuilder4, Concat3(GetResourceString(40886), detailRows[5], GetResourceString(40478)));
                            }
                            // This line shows counters[5], the codes whose last status matched.
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(40818), GetSlot07(), GetResourceString(40684), counters[5],
                                GetResourceString(40970), GetSlot08(), GetResourceString(40478)
                            }));
                            if (!IsNullOrEmpty(detailRows[6]))
                            {
                                AppendText(stringBuilder4, Concat3(GetResourceString(40886), detailRows[6], GetResourceString(40478)));
                            }
                            // The send-type lines appear in this order: bucket 1, then other
                            // values, then 5, 6 and 7.
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(40992), GetSlot09(), GetResourceString(40614), GetSlot10(),
                                GetResourceString(40684), counters[19], GetResourceString(40776)
                            }));
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(41138), GetSlot11(), GetResourceString(40684), counters[23], GetResourceString(40776)
                            }));
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(41138), GetSlot12(), GetResourceString(40684), counters[20], GetResourceString(40776)
                            }));
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(41138), GetSlot13(), GetResourceString(40684), counters[21], GetResourceString(40776)
                            }));
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(41138), GetSlot14(), GetResourceString(40684), counters[22], GetResourceString(40776)
                            }));
                            // forwardTotal adds buckets 5, 6 and 7 and is the divisor of the
                            // average below.
                            int forwardTotal = counters[20] + counters[21] + counters[22];
                            // This line shows counters[13], the rows with targetType 1, framed by
                            // GetSlot15 to GetSlot17.
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(41242), GetSlot15(), GetResourceString(40614), GetSlot16(),
                                GetResourceString(40684), counters[13], GetResourceString(40970), GetSlot17(), GetResourceString(40478)
                            }));
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(40818), GetSlot18(), GetResourceString(40684), counters[14], GetResourceString(40776)
                            }));
                            // The integer division happens before the conversion, so the decimal
                            // is already whole. Example: counters[14] of 7 and forwardTotal of 2
                            // give 3, and a zero divisor gives 0.
                            AppendText(stringBuilder4, JoinParts(new string[]
                            {
                                (string)GetResourceString(40818),
                                (string)GetSlot19(),
                                (string)GetResourceString(40684),
                                FloorDecimal(ConvertIntToDecimal(forwardTotal == 0 ? 0 : counters[14] / forwardTotal)).ToString(),
                                (string)GetResourceString(40776)
                            }));
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(40818), GetSlot20(), GetResourceString(40684), counters[16], GetResourceString(40776)
                            }));
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(40818), GetSlot21(), GetResourceString(40684), counters[17], GetResourceString(40776)
                            }));
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(40818), GetSlot22(), GetResourceString(40684), counters[18], GetResourceString(40776)
                            }));
                            // The target and reply lines show counters[11] and counters[12], each
                            // closed with its own trailing slot.
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(41352), GetSlot23(), GetResourceString(40614), GetSlot24(),
                                GetResourceString(40684), counters[11], GetResourceString(40970), GetSlot25(), GetResourceString(40478)
                            }));
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(41138), GetSlot26(), GetResourceString(40684), counters[12],
                                GetResourceString(40970), GetSlot27(), GetResourceString(40478)
                            }));
                            // The statistics block starts with counters[6], the statistics rows,
                            // followed by counters[7], the detail rows.
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(41498), GetSlot28(), GetResourceString(40614), GetSlot29(),
                                GetResourceString(40684), counters[6], GetResourceString(40776)
                            }));
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(40818), GetSlot30(), GetResourceString(40684), counters[7], GetResourceString(40776)
                            }));
                            // The same averaging pattern divides counters[7] detail rows by
                            // counters[6] statistics rows, giving 0 when there are no statistics
                            // rows. Example: 10 over 4 gives 2.
                            AppendText(stringBuilder4, JoinParts(new string[]
                            {
                                (string)GetResourceString(40818),
                                (string)GetSlot31(),
                                (string)GetResourceString(40684),
                                FloorDecimal(ConvertIntToDecimal(counters[6] == 0 ? 0 : counters[7] / counters[6])).ToString(),
                                (string)GetResourceString(40776)
                            }));
                            // The last two lines show the maximum and minimum of the first
                            // statistics field.
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(40818), GetSlot32(), GetResourceString(40684), counters[9], GetResourceString(40776)
                            }));
                            AppendText(stringBuilder4, ConcatStrings(new object[]
                            {
                                GetResourceString(40818), GetSlot33(), GetResourceString(40684), counters[10], GetResourceString(40776)
                            }));
                            // The closing piece is the same one that ends the delivery section.
                            AppendText(stringBuilder4, GetResourceString(36926));
                        }
                        // The commit happens only after every pass has finished. An earlier exit
                        // leaves the transaction uncommitted.
                        CommitTransaction(sqliteTransaction);
                    }
                }
            }
            catch (Exception ex2)
            {
                // Any exception not swallowed by an inner catch ends up here. It is logged, the
                // partial sections are discarded, and the whole report is null.
                LogError(ex2.ToString());
                return null;
            }
            finally
            {
                // The lock is released on every path out of the try, including both null returns.
                ExitHistoryLock();
            }
            // Result layout: 0 materials, 1 messages, 2 delivery, 3 summary, 4 the contents of
            // stringBuilder5. Slots 5 and 6 hold the range bounds formatted by DateTime.ToString,
            // which follows the current culture.
            string[] array = new string[7];
            array[0] = stringBuilder3.ToString();
            array[1] = stringBuilder.ToString();
            array[2] = stringBuilder2.ToString();
            array[3] = stringBuilder4.ToString();
            array[4] = stringBuilder5.ToString();
            array[5] = beginTime.ToString();
            array[6] = endTime.ToString();
            return array;
        }
    }
}
