/*
 * Aggregates per-link statistics for a date range from a SQLite database into the links-effect
 * table of the EffectDS passed in. Under the history lock it opens a connection and transaction
 * and runs a main query. It reduces each result row to a link key, finds or adds a table row for
 * that key, and bumps counters by the row's type and status. It also adds the scalar result of a
 * second query keyed by the row's tab value. A second pass over every table row then sets five
 * derived columns from pairs of those counters. Exceptions are logged rather than thrown.
 */
using SolteTro.LR.DS;
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;

namespace ReportDataHost
{
    internal partial class ReportData
    {
        /// <summary>
        /// The period runs from a to b, and c is filled in place. When d or e is not empty, it is
        /// appended to the main query or the count query text. Counters add onto rows already in c
        /// rather than starting from zero, so calling this twice over the same range doubles them.
        /// </summary>
        public static void LoadLinksEffect(DateTime a, DateTime b, ref EffectDS c, object d, object e)
        {
            // When no path is obtained, the method returns before taking the lock, so c is left
            // untouched and AcceptDataSetChanges is not reached.
            string dbPath = (string)WrapBoolean(true);
            if (IsNullOrEmptyString(dbPath))
                return;
            // Both bounds are normalized here and later bound as parameter values.
            a = NormalizeDateTime(a);
            b = NormalizeDateTime(b);
            try
            {
                try
                {
                    // The lock is taken inside the outer try, so the finally block releases it on
                    // every path, including when an exception is thrown.
                    EnterHistoryLock();
                    SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(dbPath));
                    try
                    {
                        OpenConnection(connection);
                        SQLiteTransaction sResultSetActivityInfo = (SQLiteTransaction)BeginConnectionTransaction(connection);
                        try
                        {
                            // The main query is a base text, plus a second fragment followed by d
                            // when d is not empty.
                            string query = (string)ConcatStrings(GetLocalizedText(624212), IsNullOrEmptyString(d) ? "" : ConcatStrings(GetLocalizedText(193876), d));
                            // The count query wraps e between two fragments, and only when e is
                            // not empty.
                            string countQuery = (string)ConcatStrings(GetLocalizedText(619700), IsNullOrEmptyString(e) ? "" : ConcatThreeStrings(GetLocalizedText(616846), e, GetLocalizedText(111492)));
                            SQLiteCommand command = new SQLiteCommand(connection);
                            try
                            {
                                // The from and to parameter objects are shared by both commands,
                                // so setting their values once serves both queries. The tab
                                // parameter belongs only to mCmd and is reassigned for each row.
                                SQLiteParameter from = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                                SQLiteParameter to = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                                SQLiteParameter tab = new SQLiteParameter((string)GetLocalizedText(383388), DbType.Int64);
                                command.Parameters.Add(from);
                                command.Parameters.Add(to);
                                SQLiteCommand mCmd = new SQLiteCommand(connection);
                                SQLiteDataReader reader;
                                try
                                {
                                    command.Parameters.Add(from);
                                    command.Parameters.Add(to);
                                    mCmd.Parameters.Add(from);
                                    mCmd.Parameters.Add(to);
                                    mCmd.Parameters.Add(tab);
                                    command.CommandText = query;
                                    mCmd.CommandText = countQuery;
                                    from.Value = a;
                                    to.Value = b;
                                    // mCmd is executed on the same connection while this reader is
                                    // still open.
                                    reader = command.ExecuteReader();
                                    try
                                    {
                                        while (reader.Read())
                                        {
                                            DataRow dataRow;
                                            // The key is the column text, with everything up to
                                            // the marker removed: a marker found at index 4 drops
                                            // characters 0 through 6.
                                            string serlizedData = GetReaderValue(reader, GetLocalizedText(46582)).ToString();
                                            int size = StringIndexOf(serlizedData, GetLocalizedText(611126));
                                            if (size > -1)
                                                serlizedData = (string)StringRemove(serlizedData, 0, size + 3);
                                            // Keys of four characters or fewer skip trimming. The
                                            // search for '/' or '?' starts at index 4, so a
                                            // separator within the first four characters is kept.
                                            // For example, "abcde/x" is cut at index 5.
                                            if (StringLength(serlizedData) > 4)
                                            {
                                                size = StringIndexOfAny(serlizedData, new char[] { '/', '?' }, 4);
                                                if (size > 0)
                                                    serlizedData = (string)SubstringRange(serlizedData, 0, size);
                                            }
                                            int status = ReadInt(GetReaderValue(reader, GetLocalizedText(45458)));
                                            int type = ReadInt(GetReaderValue(reader, GetLocalizedText(45478)));
                                            // Result rows that reduce to the same key accumulate
                                            // into one table row. A new row starts with five zero
                                            // counters and five text fields.
                                            dataRow = (DataRow)FindLinksEffectByLinks(GetLinksEffect(c), serlizedData);
                                            if (dataRow == null)
                                            {
                                                dataRow = (DataRow)AddLinksEffectRow(GetLinksEffect(c), serlizedData, 0, 0, 0, 0, 0, GetLocalizedText(202350), GetLocalizedText(202350), GetLocalizedText(202350), GetLocalizedText(202350), GetLocalizedText(202350));
                                            }
                                            // Type 1 feeds the column later read as noOfClient,
                                            // and type 2 the one read as noOfPsp. Other types only
                                            // raise the total.
                                            if (type == 1)
                                            {
                                                SetRowValue(dataRow, GetLocalizedText(623234), ReadInt(GetRowValue(dataRow, GetLocalizedText(623234))) + 1);
                                            }
                                            if (type == 2)
                                            {
                                                SetRowValue(dataRow, GetLocalizedText(623252), ReadInt(GetRowValue(dataRow, GetLocalizedText(623252))) + 1);
                                            }
                                            // Statuses 5, 6 and 7 inclusive count toward
                                            // statusCount.
                                            if (status >= 5 && status <= 7)
                                            {
                                                SetRowValue(dataRow, GetLocalizedText(272072), ReadInt(GetRowValue(dataRow, GetLocalizedText(272072))) + 1);
                                            }
                                            // Every result row increments the total-visits column,
                                            // whatever its type or status.
                                            SetRowValue(dataRow, GetLocalizedText(623268), ReadInt(GetRowValue(dataRow, GetLocalizedText(623268))) + 1);
                                            // The count query runs once per result row, with tab
                                            // taken from that row. Its scalar is added to the
                                            // column later read as noOfLogin.
                                            tab.Value = CheckLongValue(GetReaderValue(reader, GetLocalizedText(14698)).ToString());
                                            SetRowValue(dataRow, GetLocalizedText(623282), ReadInt(GetRowValue(dataRow, GetLocalizedText(623282))) + ReadInt(mCmd.ExecuteScalar()));
                                        }
                                    }
                                    finally
                                    {
                                        if (reader != null)
                                            DisposeResource(reader);
                                    }
                                }
                                finally
                                {
                                    if (mCmd != null)
                                        DisposeResource(mCmd);
                                }
                                // This pass covers every row in the table, including rows that
                                // existed before this call and were not touched by the query.
                                IEnumerator dataRowsEnumerator = (IEnumerator)GetDataCollectionEnumerator(GetRows(GetLinksEffect(c)));
                                try
                                {
                                    while (dataRowsEnumerator.MoveNext())
                                    {
                                        DataRow dataRow = (DataRow)dataRowsEnumerator.Current;
                                        int totalVisists = ReadInt(GetRowValue(dataRow, GetLocalizedText(623268)));
                                        int noOfLogin = ReadInt(GetRowValue(dataRow, GetLocalizedText(623282)));
                                        int noOfClient = ReadInt(GetRowValue(dataRow, GetLocalizedText(623234)));
                                        int statusCount = ReadInt(GetRowValue(dataRow, GetLocalizedText(272072)));
                                        int noOfPsp = ReadInt(GetRowValue(dataRow, GetLocalizedText(623252)));
                                        // Each derived column is the PassThroughDoublePair result
                                        // of a counter pair, in the argument order shown. For
                                        // example, the first pair is noOfClient with noOfLogin.
                                        SetRowValue(dataRow, GetLocalizedText(613570), PassThroughDoublePair(noOfClient, noOfLogin));
                                        SetRowValue(dataRow, GetLocalizedText(623296), PassThroughDoublePair(statusCount, noOfClient));
                                        SetRowValue(dataRow, GetLocalizedText(623322), PassThroughDoublePair(noOfPsp, totalVisists));
                                        SetRowValue(dataRow, GetLocalizedText(623346), PassThroughDoublePair(noOfClient, totalVisists));
                                        SetRowValue(dataRow, GetLocalizedText(623372), PassThroughDoublePair(statusCount, totalVisists));
                                    }
                                }
                                finally
                                {
                                    IDisposable disposable = dataRowsEnumerator as IDisposable;
                                    if (disposable != null) DisposeResource(disposable);
                                }
                                // Changes are accepted here only if any exist. The finally block
                                // at the end accepts them again on every path.
                                if (DataSetHasChanges(c))
                                    AcceptDataSetChanges(c);
                            }
                            finally
                            {
                                if (command != null)
                                    DisposeResource(command);
                            }
                            // The commit is reached only when no step above threw. On an
                            // exception, the transaction is disposed without a commit.
                            CommitTransaction(sResultSetActivityInfo);
                        }
                        finally
                        {
                            if (sResultSetActivityInfo != null)
                                DisposeResource(sResultSetActivityInfo);
                        }
                    }
                    finally
                    {
                        if (connection != null)
                            DisposeResource(connection);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged, so the caller cannot tell them apart from success.
                    // c may hold counts from rows read before the failure.
                    LogDebugMessage(ex.ToString());
                }
            }
            finally
            {
                ExitHistoryLock();
                // Changes are accepted even after an exception, which makes any partial counts in
                // c permanent.
                AcceptDataSetChanges(c);
            }
        }

    }
}
