/*
 * Builds a per-hour summary for one day into the time-interval table of an EffectDS. Under the
 * history lock it opens a SQLite connection and transaction, then runs a row query for each of 24
 * hourly windows. For every row returned it adds to counters on the table row for that hour's
 * label, and runs a second, scalar query keyed by a column of the current row. A final pass over
 * all table rows derives five values from those counters, and any exception is logged rather than
 * passed to the caller.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using SolteTro.LR.DS;

namespace orlt7vXVYIO8asLrOst
{
    internal partial class ReportDataHost
    {
        /// <summary>
        /// Fills effectData in place and returns nothing; after an exception the caller gets
        /// whatever rows were added before it. Both filters are added to the SQL as text, while the
        /// window bounds and the per-row key are bound parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LoadHourlyRows(DateTime startTime, DateTime endTime, ref EffectDS effectData, object callFilter, object detailFilter)
        {
            startTime = NormalizeDateTime(startTime);
            endTime = NormalizeDateTime(endTime);
            // A null or empty database name ends the call before the lock or the data set is
            // touched.
            string databaseName = (string)WrapBoolean(true);
            if (IsNullOrEmptyString(databaseName))
                return;

            // The outer finally releases the history lock and accepts data-set changes on every
            // path past the name check, including after a logged exception.
            try
            {
                try
                {
                    EnterHistoryLock();
                    SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(databaseName));
                    try
                    {
                        OpenConnection(connection);
                        // Commit happens only after both commands finish without throwing; on an
                        // exception the transaction is disposed without it.
                        SQLiteTransaction transaction = (SQLiteTransaction)BeginConnectionTransaction(connection);
                        try
                        {
                            string rowQuery = "";
                            // The detail filter, when present, is placed between two fixed text
                            // pieces; otherwise the base scalar query runs unfiltered.
                            string sumQuery = (string)ConcatStrings(GetLocalizedText(619700), IsNullOrEmptyString(detailFilter) ? "" : ConcatThreeStrings(GetLocalizedText(616846), detailFilter, GetLocalizedText(111492)));
                            SQLiteCommand sumCommand = new SQLiteCommand(connection);
                            try
                            {
                                SQLiteCommand rowCommand = new SQLiteCommand(connection);
                                try
                                {
                                    // The same start and end parameter objects are added to both
                                    // commands, so setting their values once per hour applies to
                                    // both queries. The key parameter belongs only to the scalar
                                    // command.
                                    SQLiteParameter startParameter = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                                    SQLiteParameter endParameter = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                                    SQLiteParameter keyParameter = new SQLiteParameter((string)GetLocalizedText(383388), DbType.Int64);
                                    AddParameter(GetCommandParameters(rowCommand), startParameter);
                                    AddParameter(GetCommandParameters(rowCommand), endParameter);
                                    AddParameter(GetCommandParameters(sumCommand), startParameter);
                                    AddParameter(GetCommandParameters(sumCommand), endParameter);
                                    AddParameter(GetCommandParameters(sumCommand), keyParameter);
                                    rowQuery = (string)ConcatStrings(GetLocalizedText(622954), IsNullOrEmptyString(callFilter) ? "" : ConcatStrings(GetLocalizedText(193876), callFilter));
                                    SetCommandText(rowCommand, rowQuery);
                                    SetCommandText(sumCommand, sumQuery);

                                    string hourLabel = string.Empty;
                                    DateTime hourStart = startTime;
                                    DateTime hourEnd;
                                    // Exactly 24 windows, each one hour wide from hourStart,
                                    // except the last, which spans 59 minutes 59 seconds. With a
                                    // start of 00:00, hour 0 covers 00:00 to 01:00 and hour 23
                                    // covers 23:00 to 23:59:59.
                                    for (int hour = 0; hour < 24; hour++)
                                    {
                                        // Hour and hour + 1 are zero-padded to two digits, so hour
                                        // 9 passes "09" and "10" to the label format. The label is
                                        // the key for finding this hour's table row.
                                        hourLabel = (string)FormatText(GetHourLabelFormat(), PadLeftWith(hour.ToString(), 2, '0'), PadLeftWith((hour + 1).ToString(), 2, '0'));
                                        if (hour == 23)
                                            hourEnd = hourStart.AddMinutes(59d).AddSeconds(59d);
                                        else
                                            hourEnd = hourStart.AddHours(1d);
                                        SetParameterValue(startParameter, hourStart);
                                        SetParameterValue(endParameter, hourEnd);

                                        SQLiteDataReader reader = (SQLiteDataReader)ExecuteCommandReader(rowCommand);
                                        try
                                        {
                                            DataRow row = null;
                                            while (ReadNextRow(reader))
                                            {
                                                int score = ReadInt(GetReaderValue(reader, GetLocalizedText(45458)));
                                                int kind = ReadInt(GetReaderValue(reader, GetLocalizedText(45478)));
                                                // A row is created only when the hour returns at
                                                // least one result, so hours with no results get no
                                                // table row. New rows start with zero counters and
                                                // the same default text in the five text columns.
                                                row = (DataRow)FindDateEffectTimeIntervalByName(GetDateEffectTimeInterval(effectData), hourLabel);
                                                if (row == null)
                                                    row = (DataRow)AddDateEffectTimeIntervalRow(GetDateEffectTimeInterval(effectData), hourLabel, 0, 0, 0, 0, 0, GetLocalizedText(202350), GetLocalizedText(202350), GetLocalizedText(202350), GetLocalizedText(202350), GetLocalizedText(202350));
                                                // Kinds 1 and 2 each have their own counter; any
                                                // other kind adds only to the total counter below.
                                                if (kind == 1)
                                                    SetRowValue(row, GetLocalizedText(623234), ReadInt(GetRowValue(row, GetLocalizedText(623234))) + 1);
                                                if (kind == 2)
                                                    SetRowValue(row, GetLocalizedText(623252), ReadInt(GetRowValue(row, GetLocalizedText(623252))) + 1);
                                                // Scores from 5 to 7 inclusive are counted, so 4 and
                                                // 8 are not.
                                                if (score >= 5 && score <= 7)
                                                    SetRowValue(row, GetLocalizedText(272072), ReadInt(GetRowValue(row, GetLocalizedText(272072))) + 1);
                                                SetRowValue(row, GetLocalizedText(623268), ReadInt(GetRowValue(row, GetLocalizedText(623268))) + 1);
                                                // The scalar command runs once per reader row, keyed
                                                // by that row's value, while the reader is still
                                                // open on the same connection. Its result is added
                                                // to a running sum on the hour's row.
                                                SetParameterValue(keyParameter, CheckLongValue(GetReaderValue(reader, GetLocalizedText(14698))));
                                                SetRowValue(row, GetLocalizedText(623282), ReadInt(GetRowValue(row, GetLocalizedText(623282))) + ReadInt(ExecuteDbScalar(sumCommand)));
                                            }
                                            // Accepting after each hour clears the table's pending
                                            // changes, so the next hour starts from a clean change
                                            // state.
                                            if (DataSetHasChanges(effectData))
                                                AcceptDataSetChanges(effectData);
                                        }
                                        finally
                                        {
                                            if (reader != null)
                                                DisposeResource(reader);
                                        }

                                        // The next window starts from the current start truncated
                                        // to the whole hour. A start of 00:30 gives a first window
                                        // of 00:30 to 01:30, and the second window then begins at
                                        // 01:00.
                                        DateTime hourFloor = new DateTime(hourStart.Year, hourStart.Month, hourStart.Day, hourStart.Hour, 0, 0);
                                        if (hour != 23)
                                            hourStart = hourFloor.AddHours(1d);
                                        else
                                            hourStart = hourFloor.AddMinutes(59d).AddSeconds(59d);
                                    }

                                    // This pass covers every row in the table, including any that
                                    // were already in effectData before the call, not only the
                                    // hours filled above.
                                    IEnumerator rowEnumerator = (IEnumerator)GetDataCollectionEnumerator(GetRows(GetDateEffectTimeInterval(effectData)));
                                    try
                                    {
                                        while (EnumeratorMoveNext(rowEnumerator))
                                        {
                                            DataRow row = (DataRow)GetEnumeratorCurrent(rowEnumerator);
                                            int totalCount = ReadInt(GetRowValue(row, GetLocalizedText(623268)));
                                            int scalarTotal = ReadInt(GetRowValue(row, GetLocalizedText(623282)));
                                            int kindOneCount = ReadInt(GetRowValue(row, GetLocalizedText(623234)));
                                            int midScoreCount = ReadInt(GetRowValue(row, GetLocalizedText(272072)));
                                            int kindTwoCount = ReadInt(GetRowValue(row, GetLocalizedText(623252)));
                                            // Each derived column gets the result of
                                            // PassThroughDoublePair on two counters: kind-one
                                            // count with the scalar sum, mid-score count with
                                            // kind-one count, and kind-two, kind-one and mid-score
                                            // counts each with the total count.
                                            SetRowValue(row, GetLocalizedText(613570), PassThroughDoublePair(kindOneCount, scalarTotal));
                                            SetRowValue(row, GetLocalizedText(623296), PassThroughDoublePair(midScoreCount, kindOneCount));
                                            SetRowValue(row, GetLocalizedText(623322), PassThroughDoublePair(kindTwoCount, totalCount));
                                            SetRowValue(row, GetLocalizedText(623346), PassThroughDoublePair(kindOneCount, totalCount));
                                            SetRowValue(row, GetLocalizedText(623372), PassThroughDoublePair(midScoreCount, totalCount));
                                        }
                                    }
                                    finally
                                    {
                                        IDisposable disposable = rowEnumerator as IDisposable;
                                        if (disposable != null)
                                            DisposeResource(disposable);
                                    }
                                    if (DataSetHasChanges(effectData))
                                        AcceptDataSetChanges(effectData);
                                }
                                finally
                                {
                                    if (rowCommand != null)
                                        DisposeResource(rowCommand);
                                }
                            }
                            finally
                            {
                                if (sumCommand != null)
                                    DisposeResource(sumCommand);
                            }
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
                    // The exception is written to the debug log and not rethrown; the finally
                    // below still runs.
                    LogDebugMessage(ex.ToString());
                }
            }
            finally
            {
                ExitHistoryLock();
                // Runs even after a logged exception, so rows added before the failure are kept as
                // accepted data.
                AcceptDataSetChanges(effectData);
            }
        }
    }
}
