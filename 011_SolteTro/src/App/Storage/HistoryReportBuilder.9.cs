/*
 * Builds a per-patient history report string from a SQLite database in two passes that share one
 * connection and one transaction, all under a history lock. The first query loads the patient's
 * rows into a table of the history dataset. The second query runs once for each of those rows and
 * turns each result row into one report entry. Each entry is built from a level-marked result
 * value, the order items from RenderOrderItems, and a block of optional detail lines, all joined
 * into a StringBuilder through entryTemplate. The lock is released in the outermost finally. Any
 * exception is logged, and the text built so far is returned.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Text;

namespace App.Storage
{
    internal partial class HistoryReportBuilder
    {
        /// <summary>
        /// Stops the JIT from inlining this method, so it keeps its own stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string BuildHistoryReport(object patientId, DateTime startTime, DateTime endTime, bool compactLayout, bool showDetails)
        {
            // Runs before any database work: a setting is read from the context source, turned
            // into a value, and handed to the context target.
            PrepareContext(GetContextTarget(), CreateContextValue(ReadContextSetting(GetContextSource())));
            StringBuilder report = new StringBuilder();
            // Built from three pieces. It is later passed to FormatPair with two arguments, the
            // entry number text and the combined entry body, so it must hold places for both.
            string entryTemplate = (string)ConcatThree(GetResourceString(447666), GetTemplateCore(), GetResourceString(447964));
            // Tracks whether every row of the second query shares the same column-15248 value. It
            // starts null, takes the first row's value, and becomes the resource-10860 text once a
            // different value appears. For example, values A, A, B give A, then A, then the 10860
            // text, and it no longer changes after that.
            string commonValue = null;
            // Holds the rows from the first query so the second query can be run once for each of
            // them.
            SolteTro.LR.DS.HistoryDS history = new SolteTro.LR.DS.HistoryDS();
            // The key from ResolveFlag(true) is only turned into a connection string, just below.
            string connectionKey = (string)ResolveFlag(true);

            try
            {
                try
                {
                    // The lock is taken inside the try whose finally calls ExitHistoryLock, so the
                    // lock is released on every way out, including the early return in the catch.
                    EnterHistoryLock();
                    // The connection is disposed in its own finally, after the transaction's
                    // finally has run.
                    SQLiteConnection connection = new SQLiteConnection((string)ResolveConnectionString(connectionKey));
                    try
                    {
                        // The connection must be open before a transaction can be started on it.
                        OpenConnection(connection);
                        // Both queries run inside this transaction. CommitTransaction is reached
                        // only after both passes finish without an exception. Otherwise the
                        // transaction is disposed without a commit.
                        SQLiteTransaction transaction = (SQLiteTransaction)BeginTransactionOn(connection);
                        try
                        {
                            SQLiteCommand command = new SQLiteCommand(connection);
                            try
                            {
                                // The first query text is joined from three pieces in a fixed
                                // order: base, an optional fragment, then the tail.
                                string collectSql = (string)GetResourceString(448210);
                                // Admin users, and operators whose purview for kind k33 is
                                // nonzero, get the base query without the extra fragment. Everyone
                                // else gets resource 31996 added before the tail. The second query
                                // applies the same rule.
                                bool seesAll = IsAdminUser(GetPublicData()) ||
                                               GetOperatorPurview(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k33) != 0L;
                                if (!seesAll)
                                {
                                    collectSql = (string)Concat(collectSql, GetResourceString(31996));
                                }

                                // The tail is added after the optional fragment, so it ends the
                                // query whichever branch was taken.
                                collectSql = (string)Concat(collectSql, GetResourceString(448314));

                                // This is the only parameter of the first query. It is typed as a
                                // string and bound directly to patientId.
                                SQLiteParameter patientParameter = new SQLiteParameter((string)GetResourceString(30870), DbType.String);
                                AddParameter(GetParameters(command), patientParameter);
                                SetParameterValue(patientParameter, patientId);
                                SetCommandText(command, collectSql);
                                // Makes sure the command uses the same connection that owns the
                                // transaction.
                                AttachConnection(command, connection);
                                // This reader is read to the end and disposed before the second
                                // command is created.
                                SQLiteDataReader reader = (SQLiteDataReader)ExecuteReaderOf(command);
                                try
                                {
                                    while (ReadNext(reader))
                                    {
                                        // Each new row copies two columns from the reader. Column
                                        // 14698 later supplies the second query's parameter value,
                                        // once per row.
                                        DataRow row = (DataRow)NewDataRow(GetHistoryVidCid(history));
                                        SetRowValue(row, GetResourceString(14698), GetReaderValue(reader, GetResourceString(14698)));
                                        SetRowValue(row, GetResourceString(15272), GetReaderValue(reader, GetResourceString(15272)));
                                        // The row is only added after both values are set, so the
                                        // table never holds a half-filled row.
                                        AddRow(GetRows(GetHistoryVidCid(history)), row);
                                    }
                                }
                                finally
                                {
                                    if (reader != null)
                                        DisposeObject(reader);
                                }

                                // Runs after all rows are added and before the table is enumerated
                                // in the second pass.
                                AcceptTableChanges(GetHistoryVidCid(history));
                            }
                            finally
                            {
                                if (command != null)
                                    DisposeObject(command);
                            }

                            // Reusing the variable means the finally below disposes this second
                            // command. The first one was already disposed above.
                            command = new SQLiteCommand(connection);
                            try
                            {
                                // The second query is built the same way: base, the same optional
                                // fragment 31996 under the same purview check, then the
                                // resource-32056 tail.
                                string orderSql = (string)GetResourceString(449370);
                                bool seesAll = IsAdminUser(GetPublicData()) ||
                                               GetOperatorPurview(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k33) != 0L;
                                if (!seesAll)
                                {
                                    orderSql = (string)Concat(orderSql, GetResourceString(31996));
                                }

                                orderSql = (string)Concat(orderSql, GetResourceString(32056));

                                // One Int32 parameter is created once. Its value is replaced for
                                // each collected row, and the same command is run again each time.
                                SQLiteParameter orderParameter = new SQLiteParameter((string)GetResourceString(32090), DbType.Int32);
                                AddParameter(GetParameters(command), orderParameter);
                                SetCommandText(command, orderSql);
                                AttachConnection(command, connection);

                                // The table is enumerated while this pass runs. Nothing in the
                                // loop adds or removes rows from it.
                                IEnumerator rows = (IEnumerator)GetCollectionEnumerator(GetRows(GetHistoryVidCid(history)));
                                try
                                {
                                    while (MoveEnumeratorNext(rows))
                                    {
                                        DataRow collectRow = (DataRow)GetEnumeratorCurrent(rows);
                                        // The collected row's column-14698 value is passed as text
                                        // to the Int32 parameter for this run.
                                        SetParameterValue(orderParameter, ToText(GetRowValue(collectRow, GetResourceString(14698))));
                                        // A new reader is opened for each collected row. It is
                                        // disposed in its finally before the command runs again
                                        // for the next row.
                                        SQLiteDataReader reader = (SQLiteDataReader)ExecuteReaderOf(command);
                                        try
                                        {
                                            while (ReadNext(reader))
                                            {
                                                // controlId and controlNo stay null when their
                                                // column is DBNull. The other columns are converted
                                                // straight to text.
                                                string controlId = null;
                                                if (!GetReaderValue(reader, GetResourceString(32100)).Equals(DBNull.Value))
                                                {
                                                    controlId = (string)ToText(GetReaderValue(reader, GetResourceString(32100)));
                                                }

                                                string controlNo = null;
                                                if (!GetReaderValue(reader, GetResourceString(32166)).Equals(DBNull.Value))
                                                {
                                                    controlNo = (string)ToText(GetReaderValue(reader, GetResourceString(32166)));
                                                }

                                                // The report time is reformatted here before it is
                                                // stored in slot 9 of the order info.
                                                string reportTime = (string)FormatDateText(ToText(GetReaderValue(reader, GetResourceString(32188))));

                                                // This positional array is handed to
                                                // RenderOrderItems. Slots 4 to 6 are set to empty
                                                // strings, and each other assigned slot holds one
                                                // column or one derived value.
                                                string[] orderInfo = new string[18];
                                                orderInfo[0] = (string)ToText(GetReaderValue(reader, GetResourceString(15248)));
                                                orderInfo[1] = (string)ToText(GetReaderValue(reader, GetResourceString(15256)));
                                                orderInfo[2] = (string)ToText(GetReaderValue(reader, GetResourceString(32198)));
                                                orderInfo[4] = "";
                                                orderInfo[5] = "";
                                                orderInfo[6] = "";
                                                orderInfo[7] = (string)ToText(GetReaderValue(reader, GetResourceString(32216)));
                                                orderInfo[8] = (string)ToText(GetReaderValue(reader, GetResourceString(32240)));
                                                orderInfo[9] = reportTime;
                                                orderInfo[10] = (string)ToText(GetReaderValue(reader, GetResourceString(32258)));
                                                orderInfo[11] = (string)ToText(GetReaderValue(reader, GetResourceString(32278)));
                                                orderInfo[12] = (string)ToText(GetReaderValue(reader, GetResourceString(32286)));
                                                orderInfo[13] = controlId;
                                                orderInfo[14] = (string)ToText(GetReaderValue(reader, GetResourceString(32304)));
                                                orderInfo[15] = (string)ToText(GetReaderValue(reader, GetResourceString(32328)));
                                                orderInfo[16] = controlNo;
                                                orderInfo[17] = (string)ToText(GetReaderValue(reader, GetResourceString(32346)));

                                                // The entry body starts empty. hasSeparator stays
                                                // false unless a non-empty result is processed
                                                // below, and it is later passed to FormatNote.
                                                string profileHtml = "";
                                                bool hasSeparator = false;
                                                // The result column is only marked and wrapped when
                                                // its text is not empty. An empty result adds
                                                // nothing before the order items.
                                                string result = (string)ToText(GetReaderValue(reader, GetResourceString(32368)));
                                                if (!IsEmptyText(result))
                                                {
                                                    // Any exception in the marking steps is discarded.
                                                    // result keeps the value of its last completed
                                                    // assignment, and the separator and wrapper logic
                                                    // below still runs on it.
                                                    try
                                                    {
                                                        string reportFlag = (string)ToText(GetReaderValue(reader, GetResourceString(32386)));
                                                        // These two values, from columns 32452 and 32462,
                                                        // feed the Matches checks here and are read again
                                                        // later for the value lines of the detail block.
                                                        object firstValue = ToText(GetReaderValue(reader, GetResourceString(32452)));
                                                        object secondValue = ToText(GetReaderValue(reader, GetResourceString(32462)));

                                                        // The branches are checked in order, and the first
                                                        // match picks the one marking applied. For example,
                                                        // if column 32414 is empty and reportFlag equals the
                                                        // resource-32472 text, the third level is used only
                                                        // when the earlier flag tests fail and
                                                        // MatchesSecondLevel returns false. If no branch
                                                        // matches, result is left unmarked.
                                                        if (!IsEmptyText(ToText(GetReaderValue(reader, GetResourceString(32414)))) ||
                                                            TextEquals(reportFlag, GetResourceString(32430)) ||
                                                            TextEquals(reportFlag, GetResourceString(32438)))
                                                        {
                                                            result = (string)MarkFirstLevel(result);
                                                        }
                                                        else if (TextEquals(reportFlag, GetResourceString(10860)) ||
                                                                 TextEquals(reportFlag, GetResourceString(32446)) ||
                                                                 MatchesSecondLevel(firstValue, secondValue))
                                                        {
                                                            result = (string)MarkSecondLevel(result);
                                                        }
                                                        else if (TextEquals(reportFlag, GetResourceString(32472)) ||
                                                                 MatchesThirdLevel(firstValue, secondValue))
                                                        {
                                                            result = (string)MarkThirdLevel(result);
                                                        }
                                                        else if (TextEquals(reportFlag, GetResourceString(32478)) ||
                                                                 TextEquals(reportFlag, GetResourceString(32484)) ||
                                                                 MatchesFourthLevel(firstValue, secondValue))
                                                        {
                                                            result = (string)MarkFourthLevel(result);
                                                        }
                                                        else if (TextEquals(reportFlag, GetResourceString(32490)) ||
                                                                 TextEquals(reportFlag, GetResourceString(32498)) ||
                                                                 MatchesFifthLevel(firstValue, secondValue))
                                                        {
                                                            result = (string)MarkFifthLevel(result);
                                                        }
                                                        else if (TextEquals(reportFlag, GetResourceString(32506)) ||
                                                                 MatchesSixthLevel(firstValue, secondValue))
                                                        {
                                                            result = (string)MarkSixthLevel(result);
                                                        }
                                                        else if (TextEquals(reportFlag, GetResourceString(32512)) ||
                                                                 MatchesSeventhLevel(firstValue, secondValue))
                                                        {
                                                            result = (string)MarkSeventhLevel(result);
                                                        }

                                                        // FinishMarkup and then EncodeMarkup run on every
                                                        // non-empty result, whichever level was applied, and
                                                        // always after the marking.
                                                        result = (string)FinishMarkup(result);
                                                        result = (string)EncodeMarkup(result);
                                                    }
                                                    catch
                                                    {
                                                    }

                                                    // The separator check uses the processed result, and
                                                    // its outcome only affects how the note is formatted
                                                    // later.
                                                    hasSeparator = ContainsText(result, GetResourceString(32518));
                                                    // When either marker appears, in any letter case,
                                                    // the result is made to start with the
                                                    // resource-32536 marker. All of those markers are
                                                    // then replaced with the resource-32548 one. For
                                                    // example, a result that contains only the 32548
                                                    // marker first gets 32536 put in front of it, and
                                                    // that 32536 then becomes 32548 too.
                                                    if (IndexOfText(result, GetResourceString(32536), StringComparison.OrdinalIgnoreCase) > -1 ||
                                                        IndexOfText(result, GetResourceString(32548), StringComparison.OrdinalIgnoreCase) > -1)
                                                    {
                                                        if (!StartsWithText(result, GetResourceString(32536), StringComparison.OrdinalIgnoreCase))
                                                        {
                                                            result = (string)Concat(GetResourceString(32536), result);
                                                        }

                                                        result = (string)ReplaceText(result, GetResourceString(32536), GetResourceString(32548));
                                                        // Both branches start with resource 32616 and the
                                                        // start label. They differ only in the pieces that
                                                        // wrap result: 32688 and 32898 here, 32912 and 33030
                                                        // in the other branch.
                                                        profileHtml = (string)ConcatAll(new string[]
                                                        {
                                                            profileHtml,
                                                            (string)GetResourceString(32616),
                                                            (string)GetStartLabel(),
                                                            (string)GetResourceString(32688),
                                                            result,
                                                            (string)GetResourceString(32898)
                                                        });
                                                    }
                                                    else
                                                    {
                                                        profileHtml = (string)ConcatAll(new string[]
                                                        {
                                                            profileHtml,
                                                            (string)GetResourceString(32616),
                                                            (string)GetStartLabel(),
                                                            (string)GetResourceString(32912),
                                                            result,
                                                            (string)GetResourceString(33030)
                                                        });
                                                    }
                                                }

                                                // batchName stays empty if reading its column
                                                // throws. In either case it is still passed to
                                                // RenderOrderItems.
                                                string batchName = string.Empty;
                                                try
                                                {
                                                    batchName = (string)ToText(GetReaderValue(reader, GetResourceString(33064)));
                                                }
                                                catch
                                                {
                                                }

                                                // The order items are added after the result
                                                // fragment, so the result comes first in the entry
                                                // body.
                                                profileHtml = (string)Concat(profileHtml,
                                                    RenderOrderItems(orderInfo, true, "", "", batchName, compactLayout, showDetails));

                                                // The batch number only produces a detail line when
                                                // it is greater than zero.
                                                int batchNo = ToInt(GetReaderValue(reader, GetResourceString(33076)));

                                                // Once commonValue holds the 10860 text, this block
                                                // is skipped for the remaining rows.
                                                if (TextDiffers(commonValue, GetResourceString(10860)))
                                                {
                                                    if (IsEmptyText(commonValue))
                                                    {
                                                        commonValue = (string)ToText(GetReaderValue(reader, GetResourceString(15248)));
                                                    }
                                                    else if (TextDiffers(commonValue, ToText(GetReaderValue(reader, GetResourceString(15248)))))
                                                    {
                                                        commonValue = (string)GetResourceString(10860);
                                                    }
                                                }

                                                // Each count adds its detail line only when it is
                                                // greater than zero. Zero or negative values add
                                                // nothing.
                                                int acceptCount = ToInt(GetReaderValue(reader, GetResourceString(33096)));
                                                int rejectCount = ToInt(GetReaderValue(reader, GetResourceString(33118)));

                                                string detailHtml = "";
                                                string reviewTime = (string)ToText(GetReaderValue(reader, GetResourceString(33198)));
                                                string note = (string)ToText(GetReaderValue(reader, GetResourceString(33212)));
                                                // The note, when present, goes first in the detail
                                                // block. It is formatted using hasSeparator from
                                                // this row's result.
                                                if (!IsEmptyText(note))
                                                {
                                                    detailHtml = (string)Concat(detailHtml, FormatNote(note, hasSeparator));
                                                }

                                                // Both layouts show the same two values, from
                                                // columns 32452 and 32462. The compact layout uses
                                                // FormatString and FormatPair with fewer parts. The
                                                // full layout adds resources 33476 and 33748 and the
                                                // cell suffix.
                                                if (compactLayout)
                                                {
                                                    detailHtml = (string)Concat(detailHtml,
                                                        FormatString(GetResourceString(450332), GetFirstOffset(),
                                                            ToText(GetReaderValue(reader, GetResourceString(32452))), GetRowSuffix()));
                                                    detailHtml = (string)Concat(detailHtml,
                                                        FormatPair(GetResourceString(450502), GetSecondOffset(),
                                                            ToText(GetReaderValue(reader, GetResourceString(32462)))));
                                                }
                                                else
                                                {
                                                    detailHtml = (string)Concat(detailHtml,
                                                        FormatArgs(GetResourceString(33236), new object[]
                                                        {
                                                            GetFirstOffset(),
                                                            ToText(GetReaderValue(reader, GetResourceString(32452))),
                                                            GetResourceString(33476),
                                                            GetCellSuffix(),
                                                            GetRowSuffix()
                                                        }));
                                                    detailHtml = (string)Concat(detailHtml,
                                                        FormatArgs(GetResourceString(33514), new object[]
                                                        {
                                                            GetSecondOffset(),
                                                            ToText(GetReaderValue(reader, GetResourceString(32462))),
                                                            GetResourceString(33748),
                                                            GetCellSuffix()
                                                        }));
                                                }

                                                // The batch, count, reviewer and review-time lines
                                                // share one pattern: resource 32616, a label,
                                                // resource 33786, the value, then resource 450666.
                                                if (batchNo > 0)
                                                {
                                                    detailHtml = (string)ConcatAll(new string[]
                                                    {
                                                        detailHtml,
                                                        (string)GetResourceString(32616),
                                                        (string)GetBatchLabel(),
                                                        (string)GetResourceString(33786),
                                                        (string)FormatBatchNo(batchNo),
                                                        (string)GetResourceString(450666)
                                                    });
                                                }

                                                if (acceptCount > 0)
                                                {
                                                    detailHtml = (string)ConcatAll(new string[]
                                                    {
                                                        detailHtml,
                                                        (string)GetResourceString(32616),
                                                        (string)GetAcceptFirstCheckLabel(),
                                                        (string)GetResourceString(33786),
                                                        (string)FormatAcceptCount(acceptCount),
                                                        (string)GetResourceString(450666)
                                                    });
                                                }

                                                if (rejectCount > 0)
                                                {
                                                    detailHtml = (string)ConcatAll(new string[]
                                                    {
                                                        detailHtml,
                                                        (string)GetResourceString(32616),
                                                        (string)GetRejectFirstCheckLabel(),
                                                        (string)GetResourceString(33786),
                                                        (string)FormatRejectCount(rejectCount),
                                                        (string)GetResourceString(450666)
                                                    });
                                                }

                                                if (!IsEmptyText(ToText(GetReaderValue(reader, GetResourceString(33874)))))
                                                {
                                                    detailHtml = (string)ConcatAll(new string[]
                                                    {
                                                        detailHtml,
                                                        (string)GetResourceString(32616),
                                                        (string)GetReviewerLabel(),
                                                        (string)GetResourceString(33786),
                                                        (string)ToText(GetReaderValue(reader, GetResourceString(33874))),
                                                        (string)GetResourceString(450666)
                                                    });
                                                }

                                                if (!IsEmptyText(reviewTime))
                                                {
                                                    detailHtml = (string)ConcatAll(new string[]
                                                    {
                                                        detailHtml,
                                                        (string)GetResourceString(32616),
                                                        (string)GetReviewTimeLabel(),
                                                        (string)GetResourceString(33786),
                                                        reviewTime,
                                                        (string)GetResourceString(450666)
                                                    });
                                                }

                                                // The second-checker and second-review-content lines
                                                // start with resource 34038 instead of 32616. The
                                                // content line also uses its own separator, 90872,
                                                // and end piece, 450694.
                                                if (!IsEmptyText(ToText(GetReaderValue(reader, GetResourceString(34018)))))
                                                {
                                                    detailHtml = (string)ConcatAll(new string[]
                                                    {
                                                        detailHtml,
                                                        (string)GetResourceString(34038),
                                                        (string)GetSecondCheckerLabel(),
                                                        (string)GetResourceString(34108),
                                                        (string)ToText(GetReaderValue(reader, GetResourceString(34018))),
                                                        (string)GetResourceString(450666)
                                                    });
                                                }

                                                if (!IsEmptyText(ToText(GetReaderValue(reader, GetResourceString(34176)))))
                                                {
                                                    detailHtml = (string)ConcatAll(new string[]
                                                    {
                                                        detailHtml,
                                                        (string)GetResourceString(34038),
                                                        (string)GetSecondReviewContentLabel(),
                                                        (string)GetResourceString(90872),
                                                        (string)FormatReviewContent(ToText(GetReaderValue(reader, GetResourceString(34176)))),
                                                        (string)GetResourceString(450694)
                                                    });
                                                }

                                                // The method text goes through FormatMethodText and
                                                // is wrapped with resources 34390 and 450694.
                                                if (!IsEmptyText(ToText(GetReaderValue(reader, GetResourceString(34368)))))
                                                {
                                                    detailHtml = (string)ConcatAll(new string[]
                                                    {
                                                        detailHtml,
                                                        (string)GetResourceString(32616),
                                                        (string)GetMethodLabel(),
                                                        (string)GetResourceString(34390),
                                                        (string)FormatMethodText(ToText(GetReaderValue(reader, GetResourceString(34368)))),
                                                        (string)GetResourceString(450694)
                                                    });
                                                }

                                                // A result-note line is considered only when column
                                                // 34550 is non-empty. The column-34566 text is used
                                                // first when present. Otherwise the 34550 value is
                                                // looked up as a color key.
                                                if (!IsEmptyText(ToText(GetReaderValue(reader, GetResourceString(34550)))))
                                                {
                                                    if (!IsEmptyText(ToText(GetReaderValue(reader, GetResourceString(34566)))))
                                                    {
                                                        detailHtml = (string)ConcatAll(new string[]
                                                        {
                                                            detailHtml,
                                                            (string)GetResourceString(32616),
                                                            (string)GetResultNoteLabel(),
                                                            (string)GetResourceString(34590),
                                                            (string)ToText(GetReaderValue(reader, GetResourceString(34566))),
                                                            (string)GetResourceString(450666)
                                                        });
                                                    }
                                                    else
                                                    {
                                                        string colorKey = (string)ToText(GetReaderValue(reader, GetResourceString(34550)));
                                                        // The key must be non-empty, numeric and not
                                                        // negative before any lookup. Keys such as "-1" or
                                                        // non-numeric text add no line.
                                                        if (!IsEmptyText(colorKey) && IsNumericText(colorKey) && ToInt(colorKey) >= 0)
                                                        {
                                                            SolteTro.LR.PublicData publicData = (SolteTro.LR.PublicData)GetPublicData();
                                                            if (publicData.colorkinds0 != null && publicData.colorkinds0.Length > 0)
                                                            {
                                                                // colorkinds0 and colorkinds1 are used as parallel
                                                                // arrays: the key's position in the first picks the
                                                                // text in the second. For example, with key "2",
                                                                // colorkinds0 {"0","1","2"} and colorkinds1 of
                                                                // length 3, slot 2 of colorkinds1 is shown. If
                                                                // colorkinds1 had only 2 items, no line would be
                                                                // added.
                                                                int colorIndex = Array.IndexOf<string>(publicData.colorkinds0, colorKey);
                                                                if (colorIndex > -1)
                                                                {
                                                                    if (publicData.colorkinds1 != null && publicData.colorkinds1.Length > 0)
                                                                    {
                                                                        if (publicData.colorkinds1.Length > colorIndex)
                                                                        {
                                                                            // An empty mapped text adds nothing. A non-empty one
                                                                            // is encoded before it is added.
                                                                            string colorText = publicData.colorkinds1[colorIndex];
                                                                            if (!IsEmptyText(colorText))
                                                                            {
                                                                                detailHtml = (string)ConcatAll(new string[]
                                                                                {
                                                                                    detailHtml,
                                                                                    (string)GetResourceString(32616),
                                                                                    (string)GetResultNoteLabel(),
                                                                                    (string)GetResourceString(34590),
                                                                                    (string)EncodeMarkup(colorText),
                                                                                    (string)GetResourceString(450666)
                                                                                });
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // The detail block is put in front of the result and
                                                // order-item text. The entry is only written when
                                                // the combined body is not empty.
                                                profileHtml = (string)Concat(detailHtml, profileHtml);
                                                if (!IsEmptyText(profileHtml))
                                                {
                                                    // The entry number comes from the second query's
                                                    // column 15272, converted to long and then to text,
                                                    // with resource 34662 added. For example, a value of
                                                    // 3 becomes "3" followed by that suffix, and it
                                                    // fills the first slot of entryTemplate.
                                                    AppendToBuilder(report,
                                                        FormatPair(entryTemplate,
                                                            AppendSuffix(LongToText(ToLong(GetReaderValue(reader, GetResourceString(15272)))),
                                                                GetResourceString(34662)),
                                                            profileHtml));
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            // Disposing here closes this row's reader before the
                                            // next collected row runs the command again.
                                            if (reader != null)
                                                DisposeObject(reader);
                                        }
                                    }
                                }
                                finally
                                {
                                    // The table enumerator is disposed only if it implements
                                    // IDisposable.
                                    IDisposable disposable = rows as IDisposable;
                                    if (disposable != null)
                                        DisposeObject(disposable);
                                }
                            }
                            finally
                            {
                                if (command != null)
                                    DisposeObject(command);
                            }

                            // The commit comes after both passes, so it is skipped when any
                            // earlier step throws.
                            CommitTransaction(transaction);
                        }
                        finally
                        {
                            if (transaction != null)
                                DisposeObject(transaction);
                        }
                    }
                    finally
                    {
                        if (connection != null)
                            DisposeObject(connection);
                    }
                }
                catch (Exception ex)
                {
                    // The error text is logged and the entries finished before the failure are
                    // returned. The outer finally still releases the lock.
                    LogError(ex.ToString());
                    return report.ToString();
                }
            }
            finally
            {
                ExitHistoryLock();
            }

            // Reached only when both passes and the commit succeed. It returns all entries in the
            // order the queries produced them.
            return report.ToString();
        }
    }
}
