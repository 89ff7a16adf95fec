/*
 * Fills a typed traffic data set from a SQLite history database, one day at a time. Both methods
 * get a database path, return early when it is null or empty, and otherwise call EnterHistoryLock,
 * with ExitHistoryLock and AcceptDataSetChanges in an outer finally that runs even after an error.
 * Each method opens one connection and one transaction and reuses one command whose two DateTime
 * parameters are rebound for every day. ImportDailyTraffic adds day rows from one query and then
 * tallies status counts into them from a second query. ImportFilteredTraffic builds one row per
 * day from three scalar queries and then derives two columns on every row.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace orlt7vXVYIO8asLrOst
{
    internal partial class P716HEXLFL71u3EJHXB
    {
        /// <summary>
        /// 歴史流量データベースから指定条件の日別流量一覧を取得する。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ImportDailyTraffic(DateTime startDate, DateTime endDate, ref SolteTro.LR.DS.TrafficDS traffic)
        {
            // The path comes from WrapBoolean(true). On a null or empty path the method returns
            // before the lock and before the try, so the finally block does not run and traffic is
            // left untouched.
            string databasePath = (string)WrapBoolean(true);
            if (IsNullOrEmptyString(databasePath))
                return;
            try
            {
                try
                {
                    // The lock is entered inside the try whose finally calls ExitHistoryLock. If
                    // EnterHistoryLock itself throws, the exception is logged and ExitHistoryLock
                    // is still called.
                    EnterHistoryLock();
                    SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(databasePath));
                    try
                    {
                        OpenConnection(connection);
                        // All reads in both passes share this transaction. It is committed only
                        // after the command has been disposed and every pass has finished.
                        SQLiteTransaction transaction = (SQLiteTransaction)BeginConnectionTransaction(connection);
                        try
                        {
                            string sql = (string)GetLocalizedText(617978);
                            SQLiteCommand command = new SQLiteCommand(connection);
                            try
                            {
                                // Both parameters are created and added to the command once. The
                                // second pass only swaps the SQL text and rebinds values, so its
                                // SQL must use the same parameter names.
                                SQLiteParameter fromParameter = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                                SQLiteParameter toParameter = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                                SetCommandText(command, sql);
                                AddParameter(GetCommandParameters(command), fromParameter);
                                AddParameter(GetCommandParameters(command), toParameter);
                                // The loop runs endDate.Day times, counting from startDate. For
                                // example, startDate 1 March and endDate 31 March give 31
                                // iterations: dayStart runs from 1 March to 31 March, and each
                                // dayEnd is the next midnight.
                                for (int day = 0; day < endDate.Day; day++)
                                {
                                    DateTime dayStart = startDate.AddDays(day);
                                    DateTime dayEnd = dayStart.AddDays(1d);
                                    // Here NormalizeDateTime is applied to each bound value.
                                    // ImportFilteredTraffic instead normalizes its two arguments
                                    // once and binds the raw per-day dates.
                                    SetParameterValue(fromParameter, NormalizeDateTime(dayStart));
                                    SetParameterValue(toParameter, NormalizeDateTime(dayEnd));
                                    SQLiteDataReader reader = (SQLiteDataReader)ExecuteCommandReader(command);
                                    try
                                    {
                                        while (ReadNextRow(reader))
                                        {
                                            // One row is added for every reader row, so a day may
                                            // get several rows or none. The row date takes the
                                            // year and month from endDate and the day from
                                            // dayStart. This is the same key that FindDayTableRow
                                            // uses below.
                                            AddDayTableRow(GetDayTable(traffic), new DateTime(endDate.Year, endDate.Month, dayStart.Day), ReadInt(GetReaderValue(reader, GetLocalizedText(617970))), ReadInt(GetReaderValue(reader, GetLocalizedText(219818))), 0, 0, 0, 0, 0);
                                        }
                                    }
                                    finally
                                    {
                                        if (reader != null)
                                            DisposeResource(reader);
                                    }
                                }

                                // Changes are accepted between the passes, and again after each
                                // day in the second pass.
                                if (DataSetHasChanges(traffic))
                                    AcceptDataSetChanges(traffic);
                                sql = (string)GetLocalizedText(618196);
                                SetCommandText(command, sql);
                                for (int day = 0; day < endDate.Day; day++)
                                {
                                    DateTime dayStart = startDate.AddDays(day);
                                    DateTime dayEnd = dayStart.AddDays(1d);
                                    SetParameterValue(fromParameter, NormalizeDateTime(dayStart));
                                    SetParameterValue(toParameter, NormalizeDateTime(dayEnd));
                                    SQLiteDataReader reader = (SQLiteDataReader)ExecuteCommandReader(command);
                                    try
                                    {
                                        DataRow row = null;
                                        while (ReadNextRow(reader))
                                        {
                                            int status = ReadInt(GetReaderValue(reader, GetLocalizedText(45458)));
                                            // The lookup uses the same date key that was built in
                                            // the first pass. It returns null when that pass added
                                            // no row for the day, and such records are skipped.
                                            row = (DataRow)FindDayTableRow(GetDayTable(traffic), new DateTime(endDate.Year, endDate.Month, dayStart.Day));
                                            // Only statuses 2 through 7 are counted. A status of 1
                                            // or less, or 8 or more, is ignored.
                                            if (status <= 1 || status >= 8 || row == null)
                                                continue;

                                            // Statuses 2–4 increment the counter column for text
                                            // 219898. Statuses 5–7 are classified by GetChatKind
                                            // from the status and two reader fields, and only
                                            // kinds 5, 6 and 7 increment a column. Any other kind
                                            // leaves the counters as they are, but the total below
                                            // is still rewritten.
                                            if (status < 5)
                                            {
                                                SetRowValue(row, GetLocalizedText(219898), ReadInt(GetRowValue(row, GetLocalizedText(219898))) + 1);
                                            }
                                            else
                                            {
                                                int detailA = ReadInt(GetReaderValue(reader, GetLocalizedText(46792)));
                                                int detailB = ReadInt(GetReaderValue(reader, GetLocalizedText(46816)));
                                                int chatKind = GetChatKind(status, detailA, detailB);
                                                if (chatKind == 5)
                                                    SetRowValue(row, GetLocalizedText(219916), ReadInt(GetRowValue(row, GetLocalizedText(219916))) + 1);
                                                else if (chatKind == 6)
                                                    SetRowValue(row, GetLocalizedText(219932), ReadInt(GetRowValue(row, GetLocalizedText(219932))) + 1);
                                                else if (chatKind == 7)
                                                    SetRowValue(row, GetLocalizedText(219944), ReadInt(GetRowValue(row, GetLocalizedText(219944))) + 1);
                                            }

                                            // The total is recomputed from the four counter
                                            // columns after each record rather than incremented,
                                            // so it always equals their sum. For example, counters
                                            // of 2, 1, 0 and 3 give a total of 6.
                                            SetRowValue(row, GetLocalizedText(219966), ReadInt(GetRowValue(row, GetLocalizedText(219916))) + ReadInt(GetRowValue(row, GetLocalizedText(219932))) + ReadInt(GetRowValue(row, GetLocalizedText(219944))) + ReadInt(GetRowValue(row, GetLocalizedText(219898))));
                                        }

                                        if (DataSetHasChanges(traffic))
                                            AcceptDataSetChanges(traffic);
                                    }
                                    finally
                                    {
                                        if (reader != null)
                                            DisposeResource(reader);
                                    }
                                }
                            }
                            finally
                            {
                                if (command != null)
                                    DisposeResource(command);
                            }

                            // The commit is skipped if anything above throws. The transaction is
                            // then disposed without a commit and the exception is logged below.
                            CommitTransaction(transaction);
                        }
                        finally
                        {
                            if (transaction != null)
                                DisposeResource(transaction);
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
                    // The exception is logged and swallowed, so the caller gets no error. Day rows
                    // added before the failure stay in traffic and are accepted in the finally
                    // block.
                    LogDebugMessage(ex.ToString());
                }
            }
            finally
            {
                ExitHistoryLock();
                AcceptDataSetChanges(traffic);
            }
        }

        /// <summary>
        /// 歴史流量データベースから指定条件で絞り込んだ日別流量を集計する。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ImportFilteredTraffic(DateTime startDate, DateTime endDate, ref SolteTro.LR.DS.TrafficDS traffic, object primaryFilter, object detailFilter)
        {
            // Both bounds are normalized once, so every per-day window and the loop count are
            // derived from the normalized values.
            startDate = NormalizeDateTime(startDate);
            endDate = NormalizeDateTime(endDate);
            string databasePath = (string)WrapBoolean(true);
            if (IsNullOrEmptyString(databasePath))
                return;
            try
            {
                try
                {
                    EnterHistoryLock();
                    SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(databasePath));
                    try
                    {
                        OpenConnection(connection);
                        SQLiteTransaction transaction = (SQLiteTransaction)BeginConnectionTransaction(connection);
                        try
                        {
                            // Filter text is concatenated into the SQL text only when it is
                            // non-empty. The first two queries share primaryFilter after the same
                            // joining text. The third query wraps detailFilter between two texts.
                            string firstSql = (string)ConcatStrings(GetLocalizedText(616488), IsNullOrEmptyString(primaryFilter) ? "" : ConcatStrings(GetLocalizedText(193876), primaryFilter));
                            string secondSql = (string)ConcatStrings(GetLocalizedText(618470), IsNullOrEmptyString(primaryFilter) ? "" : ConcatStrings(GetLocalizedText(193876), primaryFilter));
                            string thirdSql = (string)ConcatStrings(GetLocalizedText(616670), IsNullOrEmptyString(detailFilter) ? "" : ConcatThreeStrings(GetLocalizedText(616846), detailFilter, GetLocalizedText(111492)));
                            SQLiteCommand command = new SQLiteCommand(connection);
                            try
                            {
                                SQLiteParameter fromParameter = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                                SQLiteParameter toParameter = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                                // No SQL text is set here. The loop sets each of the three texts
                                // in turn before running it.
                                AddParameter(GetCommandParameters(command), fromParameter);
                                AddParameter(GetCommandParameters(command), toParameter);
                                for (int day = 0; day < endDate.Day; day++)
                                {
                                    DateTime dayStart = startDate.AddDays(day);
                                    DateTime dayEnd = dayStart.AddDays(1d);
                                    SetParameterValue(fromParameter, dayStart);
                                    SetParameterValue(toParameter, dayEnd);
                                    SetCommandText(command, firstSql);
                                    // Each query returns one scalar for the day. ReadInt converts
                                    // each scalar into the three count arguments of the new daily
                                    // row, and the row's remaining two arguments are "" and 0.
                                    object firstValue = ExecuteDbScalar(command);
                                    SetCommandText(command, secondSql);
                                    object secondValue = ExecuteDbScalar(command);
                                    SetCommandText(command, thirdSql);
                                    object thirdValue = ExecuteDbScalar(command);
                                    AddDailyRow(GetDaily(traffic), new DateTime(endDate.Year, endDate.Month, dayStart.Day), ReadInt(firstValue), ReadInt(secondValue), ReadInt(thirdValue), "", 0);
                                }

                                if (DataSetHasChanges(traffic))
                                    AcceptDataSetChanges(traffic);
                                // This pass walks every row in the daily table, including any rows
                                // that were there before this call.
                                IEnumerator rows = (IEnumerator)GetDataCollectionEnumerator(GetRows(GetDaily(traffic)));
                                try
                                {
                                    while (EnumeratorMoveNext(rows))
                                    {
                                        DataRow row = (DataRow)GetEnumeratorCurrent(rows);
                                        // The column for text 220510 is set only when the divisor
                                        // column 219810 is positive, which avoids dividing by
                                        // zero. It holds the rounded-up ratio, so 7 / 2 = 3.5
                                        // becomes 4.
                                        if (ReadInt(GetRowValue(row, GetLocalizedText(219810))) > 0)
                                            SetRowValue(row, GetLocalizedText(220510), (object)MathCeiling(CheckDataDouble(GetRowValue(row, GetLocalizedText(219818))) / CheckDataDouble(GetRowValue(row, GetLocalizedText(219810)))));
                                        // This column is written on every row, including rows
                                        // where the 219810 value is zero, from the 219810 and
                                        // 220492 values.
                                        SetRowValue(row, GetLocalizedText(220500), PassThroughDoublePair(CheckDataDouble(GetRowValue(row, GetLocalizedText(219810))), CheckDataDouble(GetRowValue(row, GetLocalizedText(220492)))));
                                    }
                                }
                                finally
                                {
                                    // The enumerator is disposed only if it implements
                                    // IDisposable.
                                    IDisposable disposable = rows as IDisposable;
                                    if (disposable != null)
                                        DisposeResource(disposable);
                                }

                                if (DataSetHasChanges(traffic))
                                    AcceptDataSetChanges(traffic);
                            }
                            finally
                            {
                                if (command != null)
                                    DisposeResource(command);
                            }

                            // As in ImportDailyTraffic, the commit runs only when no step has
                            // thrown.
                            CommitTransaction(transaction);
                        }
                        finally
                        {
                            if (transaction != null)
                                DisposeResource(transaction);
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
                    // Errors are logged and not rethrown. Daily rows added before a failure remain
                    // and are accepted by the finally block.
                    LogDebugMessage(ex.ToString());
                }
            }
            finally
            {
                ExitHistoryLock();
                // AcceptDataSetChanges runs whenever the try was entered, whether or not it
                // succeeded.
                AcceptDataSetChanges(traffic);
            }
        }
    }
}
