/*
 * Builds hourly traffic figures in a TrafficDS data set from a SQLite database over a date range.
 * Both methods take the same path: enter the history lock, open a connection and one transaction,
 * then walk each day of the range and each of its 24 hourly slots. For each slot they bind its
 * bounds to two reused parameters and run queries whose text comes from GetLocalizedText by
 * numeric id. SaveHourlyTraffic adds counts and per-kind tallies to the caller's time-interval
 * table, while GetHourlyTraffic fills a new interval table from three scalar queries and then
 * derives two more columns per row. Errors are logged, not thrown, and the lock is released in
 * finally.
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
        /// Accumulates into the caller's time-interval rows, one per hourly slot name: values read
        /// from the database are added to whatever the rows already hold, so rows that already
        /// exist keep growing rather than being replaced. If the database path is null or empty the
        /// method returns before the lock, so the data set is left untouched.
        /// </summary>
        public static void SaveHourlyTraffic(DateTime startTime, DateTime endTime, ref TrafficDS traffic)
        {

            string dbPath = null;
            // These hold the fields of the current detail row and are overwritten on every row
            // read, so no value carries meaning from one slot to the next.
            int recordType = 0;
            int recordFlag = 0;
            int recordState = 0;
            int chatKind = 0;

            // Both bounds pass through NormalizeDateTime before any slot arithmetic, so the day
            // count and the range tests below use the adjusted values.
            startTime = NormalizeDateTime(startTime);
            endTime = NormalizeDateTime(endTime);
            // The string cast from WrapBoolean(true) is the database path handed to
            // BuildConnectionString; the empty check stops a connection from being attempted
            // without one.
            dbPath = (string)WrapBoolean(true);
            if (IsNullOrEmptyString(dbPath))
            {
                return;
            }
            try
            {
                EnterHistoryLock();
                using (SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(dbPath)))
                {
                    OpenConnection(connection);
                    // All slot queries run inside this one transaction, which is committed only
                    // after every day is processed; an exception skips the commit and the using
                    // block disposes the transaction.
                    using (SQLiteTransaction transaction = (SQLiteTransaction)BeginConnectionTransaction(connection))
                    {
                        // The command alternates between these two texts within each slot, while
                        // its parameters stay attached and keep the slot bounds.
                        string countSql = (string)GetLocalizedText(617978);
                        string detailSql = (string)GetLocalizedText(618196);
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            // Both parameters are created and added once; only their values change
                            // per slot, so the command never builds up duplicate parameters.
                            SQLiteParameter beginParameter = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                            SQLiteParameter endParameter = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                            SetCommandText(command, countSql);
                            AddParameter(GetCommandParameters(command), beginParameter);
                            AddParameter(GetCommandParameters(command), endParameter);
                            string intervalName = "";
                            // The day count is the span in days rounded up, so a span of 2.5 days
                            // gives 3 passes of 24 slots each.
                            int dayCount = (int)MathCeiling(GetDateDifference(endTime, startTime).TotalDays);
                            // Slots start at midnight of the first day, so hours before startTime
                            // are still visited; they fall to the branch that only ensures an
                            // empty row exists.
                            DateTime slotStart = new DateTime(startTime.Year, startTime.Month, startTime.Day, 0, 0, 0);
                            DateTime slotEnd = DateTime.MaxValue;
                            for (int day = 0; day < dayCount; day++)
                            {
                                for (int hour = 0; hour < 24; hour++)
                                {
                                    // The slot name pairs the zero-padded start and end hours,
                                    // e.g. hour 9 yields "09" and "10", and hour 23 yields "23"
                                    // and "24".
                                    intervalName = (string)FormatText(GetIntervalNameFormat(), PadLeftWith(hour.ToString(), 2, '0'), PadLeftWith((hour + 1).ToString(), 2, '0'));
                                    // Hourly slots end at the next full hour, but the last one
                                    // ends at 23:59:59 of the same day, e.g. 23:00 gives 23:59:59.
                                    if (hour != 23)
                                    {
                                        slotEnd = slotStart.AddHours(1.0);
                                    }
                                    else
                                    {
                                        slotEnd = slotStart.AddMinutes(59.0).AddSeconds(59.0);
                                    }
                                    // The text is reset to the count query each slot because the
                                    // detail step below leaves the command on the other text.
                                    SetCommandText(command, countSql);
                                    SetParameterValue(beginParameter, (object)slotStart);
                                    SetParameterValue(endParameter, (object)slotEnd);
                                    // Only slots passing both range tests are queried; the else
                                    // branch still adds a zero row, so every slot name gets a row.
                                    if (!IsEarlierThan(slotStart, startTime) && GetDateDifference(slotEnd, endTime).Hours <= 1)
                                    {
                                        // A zero row is created before reading, so the lookup
                                        // inside the loop normally finds it and the add at the
                                        // else branch runs only if the row is missing.
                                        DataRow intervalRow = (DataRow)FindTimeIntervalByName(GetTimeInterval(traffic), intervalName);
                                        if (intervalRow == null)
                                        {
                                            AddTimeIntervalEntry(GetTimeInterval(traffic), intervalName, 0, 0, 0, 0, 0, 0, 0);
                                        }
                                        using (SQLiteDataReader countReader = (SQLiteDataReader)ExecuteCommandReader(command))
                                        {
                                            while (ReadNextRow(countReader))
                                            {
                                                DataRow currentRow = (DataRow)FindTimeIntervalByName(GetTimeInterval(traffic), intervalName);
                                                if (currentRow != null)
                                                {
                                                    // Each reader row's values for the two columns are
                                                    // added onto the row's running totals rather than
                                                    // assigned.
                                                    SetRowValue(currentRow, GetLocalizedText(617970), (object)(ReadInt(GetRowValue(currentRow, GetLocalizedText(617970))) + ReadInt(GetReaderValue(countReader, GetLocalizedText(617970)))));
                                                    SetRowValue(currentRow, GetLocalizedText(219818), (object)(ReadInt(GetRowValue(currentRow, GetLocalizedText(219818))) + ReadInt(GetReaderValue(countReader, GetLocalizedText(219818)))));
                                                }
                                                else
                                                {
                                                    AddTimeIntervalEntry(GetTimeInterval(traffic), intervalName, ReadInt(GetReaderValue(countReader, GetLocalizedText(617970))), ReadInt(GetReaderValue(countReader, GetLocalizedText(219818))), 0, 0, 0, 0, 0);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        DataRow emptyRow = (DataRow)FindTimeIntervalByName(GetTimeInterval(traffic), intervalName);
                                        if (emptyRow == null)
                                        {
                                            AddTimeIntervalEntry(GetTimeInterval(traffic), intervalName, 0, 0, 0, 0, 0, 0, 0);
                                        }
                                    }
                                    // Changes are accepted after every slot, marking the added or
                                    // edited rows as unchanged before the detail step.
                                    if (DataSetHasChanges(traffic))
                                    {
                                        AcceptDataSetChanges(traffic);
                                    }
                                    // The detail query reuses the same parameter values, so it
                                    // covers exactly the slot just counted.
                                    SetCommandText(command, detailSql);
                                    if (!IsEarlierThan(slotStart, startTime) && GetDateDifference(slotEnd, endTime).Hours <= 1)
                                    {
                                        using (SQLiteDataReader detailReader = (SQLiteDataReader)ExecuteCommandReader(command))
                                        {
                                            DataRow detailRow = null;
                                            while (ReadNextRow(detailReader))
                                            {
                                                recordType = ReadInt(GetReaderValue(detailReader, GetLocalizedText(45458)));
                                                detailRow = (DataRow)FindTimeIntervalByName(GetTimeInterval(traffic), intervalName);
                                                // Detail rows whose type is at most 1 or at least 8,
                                                // or whose slot row is missing, add nothing; only
                                                // types 2 to 7 are tallied.
                                                if (detailRow == null || recordType <= 1 || recordType >= 8)
                                                {
                                                    continue;
                                                }
                                                // Types 2, 3 and 4 each add one to a single column;
                                                // types 5, 6 and 7 are classified further by
                                                // GetChatKind from the type, flag and state.
                                                if (recordType < 5)
                                                {
                                                    SetRowValue(detailRow, GetLocalizedText(219898), (object)(ReadInt(GetRowValue(detailRow, GetLocalizedText(219898))) + 1));
                                                }
                                                else
                                                {
                                                    recordFlag = ReadInt(GetReaderValue(detailReader, GetLocalizedText(46792)));
                                                    recordState = ReadInt(GetReaderValue(detailReader, GetLocalizedText(46816)));
                                                    chatKind = GetChatKind(recordType, recordFlag, recordState);
                                                    // Kinds 5, 6 and 7 each increment their own column
                                                    // by one; any other kind leaves all three unchanged.
                                                    if (chatKind == 5)
                                                    {
                                                        SetRowValue(detailRow, GetLocalizedText(219916), (object)(ReadInt(GetRowValue(detailRow, GetLocalizedText(219916))) + 1));
                                                    }
                                                    else if (chatKind == 6)
                                                    {
                                                        SetRowValue(detailRow, GetLocalizedText(219932), (object)(ReadInt(GetRowValue(detailRow, GetLocalizedText(219932))) + 1));
                                                    }
                                                    else if (chatKind == 7)
                                                    {
                                                        SetRowValue(detailRow, GetLocalizedText(219944), (object)(ReadInt(GetRowValue(detailRow, GetLocalizedText(219944))) + 1));
                                                    }
                                                }
                                                // The total column is recomputed from the four tally
                                                // columns after each counted row, e.g. tallies 2, 1,
                                                // 0 and 4 give 7; it is rewritten even when the kind
                                                // matched no column.
                                                SetRowValue(detailRow, GetLocalizedText(219966), (object)(ReadInt(GetRowValue(detailRow, GetLocalizedText(219916))) + ReadInt(GetRowValue(detailRow, GetLocalizedText(219932))) + ReadInt(GetRowValue(detailRow, GetLocalizedText(219944))) + ReadInt(GetRowValue(detailRow, GetLocalizedText(219898)))));
                                            }
                                        }
                                        if (DataSetHasChanges(traffic))
                                        {
                                            AcceptDataSetChanges(traffic);
                                        }
                                    }
                                    // The next slot starts at the truncated hour plus one; after
                                    // hour 23 it moves only to 23:59:59, and the per-day step
                                    // below turns that into the next midnight.
                                    if (hour != 23)
                                    {
                                        slotStart = new DateTime(slotStart.Year, slotStart.Month, slotStart.Day, slotStart.Hour, 0, 0).AddHours(1.0);
                                    }
                                    else
                                    {
                                        slotStart = new DateTime(slotStart.Year, slotStart.Month, slotStart.Day, slotStart.Hour, 0, 0).AddMinutes(59.0).AddSeconds(59.0);
                                    }
                                }
                                // Truncating to midnight and adding a day turns 23:59:59 into
                                // 00:00 of the following day, so each day starts on a clean
                                // boundary.
                                slotStart = new DateTime(slotStart.Year, slotStart.Month, slotStart.Day, 0, 0, 0).AddDays(1.0);
                            }
                        }
                        // The commit is reached only if every slot ran without an exception.
                        CommitTransaction(transaction);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller keeps whatever rows were
                // filled before the failure.
                LogDebugMessage(ex.ToString());
            }
            finally
            {
                // Both steps run on success and on failure, releasing the lock and leaving the
                // data set with no pending changes.
                ExitHistoryLock();
                AcceptDataSetChanges(traffic);
            }
        }

        /// <summary>
        /// Always returns a data set: an empty new one when the database path is null or empty, and
        /// a partly filled one if an exception interrupts the slot loop.
        /// </summary>
        public static TrafficDS GetHourlyTraffic(DateTime startTime, DateTime endTime)
        {
            TrafficDS traffic = null;
            string dbPath = null;
            startTime = NormalizeDateTime(startTime);
            endTime = NormalizeDateTime(endTime);
            traffic = new TrafficDS();
            dbPath = (string)WrapBoolean(true);
            if (IsNullOrEmptyString(dbPath))
            {
                return traffic;
            }
            try
            {
                EnterHistoryLock();
                using (SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(dbPath)))
                {
                    OpenConnection(connection);
                    using (SQLiteTransaction transaction = (SQLiteTransaction)BeginConnectionTransaction(connection))
                    {
                        // Three scalar query texts run in this order for every queried slot, all
                        // sharing the same two parameter values.
                        string firstSql = (string)GetLocalizedText(616488);
                        string secondSql = (string)GetLocalizedText(618470);
                        string thirdSql = (string)GetLocalizedText(616670);
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            SQLiteParameter beginParameter = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                            SQLiteParameter endParameter = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                            // No command text is set here; each scalar call below sets its own
                            // text first.
                            AddParameter(GetCommandParameters(command), beginParameter);
                            AddParameter(GetCommandParameters(command), endParameter);
                            string intervalName = "";
                            int dayCount = (int)MathCeiling(GetDateDifference(endTime, startTime).TotalDays);
                            DateTime slotStart = new DateTime(startTime.Year, startTime.Month, startTime.Day, 0, 0, 0);
                            DateTime slotEnd = DateTime.MaxValue;
                            for (int day = 0; day < dayCount; day++)
                            {
                                for (int hour = 0; hour < 24; hour++)
                                {
                                    intervalName = (string)FormatText(GetIntervalNameFormat(), PadLeftWith(hour.ToString(), 2, '0'), PadLeftWith((hour + 1).ToString(), 2, '0'));
                                    if (hour != 23)
                                    {
                                        slotEnd = slotStart.AddHours(1.0);
                                    }
                                    else
                                    {
                                        slotEnd = slotStart.AddMinutes(59.0).AddSeconds(59.0);
                                    }
                                    SetParameterValue(beginParameter, (object)slotStart);
                                    SetParameterValue(endParameter, (object)slotEnd);
                                    // Slots that fail the range tests get a zero row only and run
                                    // no query, matching the rule in SaveHourlyTraffic.
                                    if (!IsEarlierThan(slotStart, startTime) && GetDateDifference(slotEnd, endTime).Hours <= 1)
                                    {
                                        DataRow intervalRow = (DataRow)FindIntervalByName(GetInterval(traffic), intervalName);
                                        if (intervalRow == null)
                                        {
                                            // The row returned by AddIntervalEntry is kept, so the
                                            // sums below write into the new row without a second
                                            // lookup.
                                            intervalRow = (DataRow)AddIntervalEntry(GetInterval(traffic), intervalName, 0, 0, 0, "", 0);
                                        }
                                        SetCommandText(command, firstSql);
                                        object firstValue = (object)ExecuteDbScalar(command);
                                        SetCommandText(command, secondSql);
                                        object secondValue = (object)ExecuteDbScalar(command);
                                        SetCommandText(command, thirdSql);
                                        object thirdValue = (object)ExecuteDbScalar(command);
                                        // Each scalar result is added to the row's current value,
                                        // so a slot name that appears again adds onto the same
                                        // row.
                                        SetRowValue(intervalRow, GetLocalizedText(219810), (object)(ReadInt(GetRowValue(intervalRow, GetLocalizedText(219810))) + ReadInt(firstValue)));
                                        SetRowValue(intervalRow, GetLocalizedText(220492), (object)(ReadInt(GetRowValue(intervalRow, GetLocalizedText(220492))) + ReadInt(secondValue)));
                                        SetRowValue(intervalRow, GetLocalizedText(219818), (object)(ReadInt(GetRowValue(intervalRow, GetLocalizedText(219818))) + ReadInt(thirdValue)));
                                    }
                                    else
                                    {
                                        DataRow emptyRow = (DataRow)FindIntervalByName(GetInterval(traffic), intervalName);
                                        if (emptyRow == null)
                                        {
                                            AddIntervalEntry(GetInterval(traffic), intervalName, 0, 0, 0, "", 0);
                                        }
                                    }
                                    if (DataSetHasChanges(traffic))
                                    {
                                        AcceptDataSetChanges(traffic);
                                    }
                                    // Slot advance follows the same hour and day stepping as in
                                    // SaveHourlyTraffic, so both methods visit identical slot
                                    // names and bounds.
                                    if (hour != 23)
                                    {
                                        slotStart = new DateTime(slotStart.Year, slotStart.Month, slotStart.Day, slotStart.Hour, 0, 0).AddHours(1.0);
                                    }
                                    else
                                    {
                                        slotStart = new DateTime(slotStart.Year, slotStart.Month, slotStart.Day, slotStart.Hour, 0, 0).AddMinutes(59.0).AddSeconds(59.0);
                                    }
                                }
                                slotStart = new DateTime(slotStart.Year, slotStart.Month, slotStart.Day, 0, 0, 0).AddDays(1.0);
                            }
                            // A second pass over every interval row derives two columns from the
                            // summed totals, and only after all slots are done.
                            IEnumerator rows = (IEnumerator)GetDataCollectionEnumerator(GetRows(GetInterval(traffic)));
                            try
                            {
                                while (EnumeratorMoveNext(rows))
                                {
                                    DataRow row = (DataRow)GetEnumeratorCurrent(rows);
                                    // The positive check guards the division; e.g. totals 7 and 2
                                    // give 3.5, rounded up to 4. Rows with a zero divisor keep
                                    // their earlier value in that column.
                                    if (ReadInt(GetRowValue(row, GetLocalizedText(219810))) > 0)
                                    {
                                        SetRowValue(row, GetLocalizedText(220510), (object)MathCeiling(CheckDataDouble(GetRowValue(row, GetLocalizedText(219818))) / CheckDataDouble(GetRowValue(row, GetLocalizedText(219810)))));
                                    }
                                    SetRowValue(row, GetLocalizedText(220500), (object)PassThroughDoublePair(CheckDataDouble(GetRowValue(row, GetLocalizedText(219810))), CheckDataDouble(GetRowValue(row, GetLocalizedText(220492)))));
                                }
                            }
                            finally
                            {
                                // The enumerator is disposed in finally only when it implements
                                // IDisposable, so an exception in the loop still releases it.
                                IDisposable disposable = rows as IDisposable;
                                if (disposable != null)
                                {
                                    DisposeResource(disposable);
                                }
                            }
                            if (DataSetHasChanges(traffic))
                            {
                                AcceptDataSetChanges(traffic);
                            }
                        }
                        // The commit covers the scalar queries as well as the derived-column pass.
                        CommitTransaction(transaction);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logging replaces rethrowing, so the return below still runs with the partly
                // filled data set.
                LogDebugMessage(ex.ToString());
            }
            finally
            {
                ExitHistoryLock();
                // Runs on every path that entered the try, releasing the lock even after an error
                // and accepting any changes left pending.
                AcceptDataSetChanges(traffic);
            }
            return traffic;
        }
    }
}
