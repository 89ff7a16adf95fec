/*
 * Builds report rows for operator logins and for monthly and daily traffic by running SQLite
 * queries against a history database and writing the results into typed report datasets. Each fill
 * method follows the same pattern: it resolves a database path and returns early if the path is
 * empty, then takes the history lock and opens a connection and transaction. It runs its queries
 * with from/to DateTime parameters, adds or updates dataset rows, and commits. Any exception is
 * logged and swallowed, and the finally block always releases the lock and calls
 * AcceptDataSetChanges, so callers receive whatever rows were added before a failure, marked as
 * unchanged.
 */
using System;
using System.Data;
using System.Data.SQLite;
using SolteTro.LR.DS;

namespace orlt7vXVYIO8asLrOst
{
    internal partial class ReportData
    {
        /// <summary>
        /// Counts logins per row of the operator-login table that cRptDS already holds. The method
        /// only increments a counter column on existing rows and never adds rows, so the table must
        /// be filled before this call.
        /// </summary>
        public static void FillOperatorLogins(DateTime DateFrom, DateTime DateTo, object UID, ref OperatorLoginDS cRptDS)
        {
            string dbPath;
            int ContractorCount;
            DataRow[] R;
            DateFrom = NormalizeDateTime(DateFrom);
            DateTo = NormalizeDateTime(DateTo);
            // The path comes from WrapBoolean(true) cast to string. An empty or null result means
            // there is no database to read, and the method exits before taking the lock.
            dbPath = (string)WrapBoolean(true);
            if (IsNullOrEmptyString(dbPath))
            {
                return;
            }
            try
            {
                // The lock is taken inside try so that the finally block pairs every
                // ExitHistoryLock with this call, even when opening the connection or running a
                // query throws.
                EnterHistoryLock();
                using (SQLiteConnection cConn = new SQLiteConnection((string)BuildConnectionString(dbPath)))
                {
                    OpenConnection(cConn);
                    using (SQLiteTransaction cTrans = (SQLiteTransaction)BeginConnectionTransaction(cConn))
                    {
                        string SQLBulkVisits;
                        SQLBulkVisits = (string)GetLocalizedText(616152);
                        using (SQLiteCommand cmdBulk = new SQLiteCommand(cConn))
                        {
                        SQLiteParameter pFromBulk = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                        SQLiteParameter pToBulk = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                        SQLiteParameter pUidBulk = new SQLiteParameter((string)GetLocalizedText(616398), DbType.String);
                        _ = cmdBulk.Parameters.Add(pFromBulk);
                        _ = cmdBulk.Parameters.Add(pToBulk);
                        _ = cmdBulk.Parameters.Add(pUidBulk);
                        pFromBulk.Value = DateFrom;
                        pToBulk.Value = DateTo;
                        pUidBulk.Value = ConcatThreeStrings(GetLocalizedText(379812), UID, GetLocalizedText(379812));
                            cmdBulk.CommandText = SQLBulkVisits;
                            SQLiteDataReader bulkReader;
                            bulkReader = (SQLiteDataReader)cmdBulk.ExecuteReader();
                            using (bulkReader)
                            {
                            while (bulkReader.Read())
                            {
                                ContractorCount = ReadInt(GetReaderValue(bulkReader, GetLocalizedText(45458)));
                                // Only reader rows whose count value is between 2 and 7 inclusive
                                // are tallied. For example, 1 and 8 are skipped, while 2 and 7 are
                                // counted.
                                if (ContractorCount <= 1 || ContractorCount >= 8)
                                {
                                    continue;
                                }
                                // The row filter is assembled from fixed text and the reader's
                                // date, with that date formatted twice using the same format
                                // string. As a result, the date from each database row selects the
                                // matching report row.
                                R = (DataRow[])SelectRows(GetOperatorLoginTable(cRptDS), string.Concat(new string[]
                                {
                                    (string)GetLocalizedText(616422),
                                    ((DateTime)GetReaderValue(bulkReader, GetLocalizedText(15272))).ToString((string)GetLocalizedText(44612)),
                                    (string)GetLocalizedText(616448),
                                    ((DateTime)GetReaderValue(bulkReader, GetLocalizedText(15272))).ToString((string)GetLocalizedText(44612)),
                                    (string)GetLocalizedText(102638)
                                }));
                                // If no report row matches the date, the database row is ignored
                                // rather than creating a new report row.
                                if (R.Length <= 0)
                                {
                                    continue;
                                }
                                // Only the first matching row is updated. Its counter is read,
                                // incremented by one, and written back. For example, a row holding
                                // 3 becomes 4 after one qualifying login.
                                SetRowValue(R[0], GetLocalizedText(170474), (object)(ReadInt(GetRowValue(R[0], GetLocalizedText(170474))) + 1));
                            }
                            }
                        }
                        cTrans.Commit();
                    }
                }
            }
            catch (Exception err)
            {
                LogDebugMessage(err.ToString());
            }
            finally
            {
                ExitHistoryLock();
                // Runs even after an exception, so partial increments are committed to the dataset
                // as accepted values.
                AcceptDataSetChanges(cRptDS);
            }
        }

        /// <summary>
        /// Produces one detail row per calendar month in the range. Each row holds five scalar
        /// query results, a combined text value and a rounded-up ratio. The optional device and
        /// door selections narrow the queries when they are not empty.
        /// </summary>
        public static void FillMonthlyTrafficDetail(DateTime Fromdate, DateTime ToDate, ref TrafficDS cRptDS, object SelDevice, object SelDoor)
        {
            string dbPath;
            Fromdate = NormalizeDateTime(Fromdate);
            ToDate = NormalizeDateTime(ToDate);
            dbPath = (string)WrapBoolean(true);
            if (IsNullOrEmptyString(dbPath))
            {
                return;
            }
            try
            {
                EnterHistoryLock();
                using (SQLiteConnection cn = new SQLiteConnection((string)BuildConnectionString(dbPath)))
                {
                OpenConnection(cn);
                int monthSpan;
                // The count of whole calendar months between the two dates ignores the day of the
                // month. For example, from November to February of the next year gives 2 - 11 +
                // 1*12 = 3, so k runs from 0 to 3 and covers four months.
                monthSpan = ToDate.Month - Fromdate.Month + (ToDate.Year - Fromdate.Year) * 12;
                for (int k = 0; k <= monthSpan; k++)
                {
                        bool monthHasData;
                        monthHasData = false;
                        DateTime monthBase;
                        DateTime monthStart;
                        DateTime monthEnd;
                        monthBase = Fromdate.AddMonths(k);
                        // The month starts one millisecond after midnight on the 1st.
                        monthStart = new DateTime(monthBase.Year, monthBase.Month, 1, 0, 0, 0, 1);
                        // Adding one month and subtracting 2 ms lands on the last millisecond of
                        // the month. For example, the 1st of January at 00:00:00.001 plus one
                        // month is the 1st of February at 00:00:00.001, and minus 2 ms gives the
                        // 31st of January at 23:59:59.999.
                        monthEnd = monthStart.AddMonths(1).AddMilliseconds(-2);
                        using (SQLiteTransaction cTrans = (SQLiteTransaction)BeginConnectionTransaction(cn))
                        {
                        string serialFilter;
                        string doorFilter;
                        string guestFilter;
                        string SQLTrafficCntOnce;
                        string SQLTrafficCntOpen;
                        // Each SQL text is a fixed prefix plus an optional clause containing the
                        // selected device or door. An empty selection adds nothing, so that query
                        // covers all devices or doors.
                        serialFilter = (string)ConcatStrings(GetLocalizedText(616488), IsNullOrEmptyString(SelDevice) ? "" : ConcatStrings(GetLocalizedText(193876), SelDevice));
                        // Unlike the other four statements, the door statement appends the door
                        // value wrapped between two text pieces, rather than the device value.
                        doorFilter = (string)ConcatStrings(GetLocalizedText(616670), IsNullOrEmptyString(SelDoor) ? "" : ConcatThreeStrings(GetLocalizedText(616846), SelDoor, GetLocalizedText(111492)));
                        guestFilter = (string)ConcatThreeStrings(GetLocalizedText(616884), IsNullOrEmptyString(SelDevice) ? "" : ConcatStrings(GetLocalizedText(193876), SelDevice), GetLocalizedText(11560));
                        SQLTrafficCntOnce = (string)ConcatThreeStrings(GetLocalizedText(617138), IsNullOrEmptyString(SelDevice) ? "" : ConcatStrings(GetLocalizedText(193876), SelDevice), GetLocalizedText(11560));
                        SQLTrafficCntOpen = (string)ConcatThreeStrings(GetLocalizedText(617384), IsNullOrEmptyString(SelDevice) ? "" : ConcatStrings(GetLocalizedText(193876), SelDevice), GetLocalizedText(617642));
                        using (SQLiteCommand cmd = new SQLiteCommand(cn))
                        {
                            SQLiteParameter pFrom; SQLiteParameter pTo;
                            pFrom = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                            pTo = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                            _ = cmd.Parameters.Add(pFrom); _ = cmd.Parameters.Add(pTo);
                            // The same two parameters serve all five statements. They are bound
                            // once per month, and only CommandText changes between executions, so
                            // every scalar covers the same month.
                            pFrom.Value = monthStart; pTo.Value = monthEnd;
                            object serialRes, doorRes, guestRes, onceRes, openRes;
                            string dTemp;
                            int avgPct;
                            cmd.CommandText = serialFilter;
                            serialRes = ExecuteDbScalar(cmd);
                            cmd.CommandText = doorFilter;
                            doorRes = ExecuteDbScalar(cmd);
                            cmd.CommandText = guestFilter;
                            guestRes = ExecuteDbScalar(cmd);
                            cmd.CommandText = SQLTrafficCntOnce;
                            onceRes = ExecuteDbScalar(cmd);
                            cmd.CommandText = SQLTrafficCntOpen;
                            openRes = ExecuteDbScalar(cmd);
                            dTemp = (string)PassThroughDoublePair(CheckDataDouble(openRes), CheckDataDouble(guestRes));
                            // When the serial count is zero, the ratio is set to 0 instead of
                            // dividing by zero.
                            if (ReadInt(serialRes) == 0)
                            {
                                avgPct = 0;
                            }
                            else
                            {
                                // The ratio is rounded up. For example, a door result of 7 and a
                                // serial result of 2 gives 3.5, which becomes 4.
                                avgPct = (int)MathCeiling(CheckDataDouble(doorRes) / CheckDataDouble(serialRes));
                            }
                            // The month label comes from monthBase converted to local time.
                            // monthBase keeps the day and time of Fromdate, whereas the query
                            // range uses monthStart and monthEnd.
                            AddMonthTableNewRow(GetMonthTableNew(cRptDS), ConvertToLocalDateTime(monthBase), ReadInt(serialRes), ReadInt(doorRes), ReadInt(guestRes), ReadInt(onceRes), dTemp, avgPct);
                            monthHasData = true;
                        }
                        cTrans.Commit();
                        }
                        if (!monthHasData) { AddMonthTableNewRow(GetMonthTableNew(cRptDS), ConvertToLocalDateTime(monthBase), 0, 0L, 0L, 0L, "", 0); }
                    }
                }
            }
            catch (Exception ex) { LogDebugMessage(ex.ToString()); }
            finally { ExitHistoryLock(); AcceptDataSetChanges(cRptDS); }
        }

        /// <summary>
        /// Adds one row per calendar month with two counts read from the query. Unlike the detail
        /// variant, it normalizes each month's bounds instead of the input dates.
        /// </summary>
        public static void FillMonthlyTraffic(DateTime FromDate, DateTime ToDate, ref TrafficDS cRptDS)
        {
            string dbPath;
            dbPath = (string)WrapBoolean(true);
            if (IsNullOrEmptyString(dbPath))
            {
                return;
            }
            try
            {
                EnterHistoryLock();
                using (SQLiteConnection cn = new SQLiteConnection((string)BuildConnectionString(dbPath)))
                {
                OpenConnection(cn);
                int monthSpan;
                // Uses the same month-span arithmetic as FillMonthlyTrafficDetail. The loop is
                // inclusive, so a range within a single month still produces one iteration.
                monthSpan = ToDate.Month - FromDate.Month + (ToDate.Year - FromDate.Year) * 12;
                for (int k = 0; k <= monthSpan; k++)
                {
                        bool monthHasData;
                        monthHasData = false;
                            DateTime monthBase;
                            DateTime monthStart, monthEnd;
                            monthBase = FromDate.AddMonths(k);
                            monthStart = new DateTime(monthBase.Year, monthBase.Month, 1, 0, 0, 0, 1);
                            monthEnd = monthStart.AddMonths(1).AddMilliseconds(-2);
                            // Normalization is applied after the bounds are built, so the bound
                            // values are the normalized forms of the 1st at 00:00:00.001 and the
                            // last millisecond of the month.
                            monthStart = NormalizeDateTime(monthStart);
                            monthEnd = NormalizeDateTime(monthEnd);
                            using (SQLiteTransaction cTrans = (SQLiteTransaction)BeginConnectionTransaction(cn))
                            {
                                string SQLCnt = (string)GetLocalizedText(617744);
                                using (SQLiteCommand cmd = new SQLiteCommand(cn))
                                {
                                    SQLiteParameter pFrom = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                                    SQLiteParameter pTo = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                                    _ = cmd.Parameters.Add(pFrom);
                                    _ = cmd.Parameters.Add(pTo);
                                    pFrom.Value = monthStart;
                                    pTo.Value = monthEnd;
                                    cmd.CommandText = SQLCnt;
                                    SQLiteDataReader dataReader = (SQLiteDataReader)cmd.ExecuteReader();
                                    using (dataReader)
                                    {
                                        // Every row the reader returns adds its own month-table
                                        // row, so a query that yields several rows adds several
                                        // entries labelled with the same month.
                                        while (dataReader.Read())
                                        {
                                            // The two counts are read by column name. Their second
                                            // column name differs from the one used in
                                            // FillDailyTraffic.
                                            int ignCountY = ReadInt(GetReaderValue(dataReader, GetLocalizedText(617970)));
                                            int ignCoutN = ReadInt(GetReaderValue(dataReader, GetLocalizedText(219580)));
                                            AddMonthTableRow(GetMonthTable(cRptDS), ConvertToLocalDateTime(monthBase), ignCountY, ignCoutN);
                                            monthHasData = true;
                                        }
                                    }
                                }
                                cTrans.Commit();
                            }
                            // When the query returns no rows, a zero-count row is still added.
                            // This keeps each month in the range present in the table.
                            if (!monthHasData) { AddMonthTableRow(GetMonthTable(cRptDS), ConvertToLocalDateTime(monthBase), 0, 0L); }
                    }
                }
            }
            catch (Exception ex) { LogDebugMessage(ex.ToString()); }
            finally { ExitHistoryLock(); AcceptDataSetChanges(cRptDS); }
        }

        /// <summary>
        /// Runs a single query once per day inside one transaction, reusing the same command and
        /// parameters, and adds a day-table row for each result row.
        /// </summary>
        public static void FillDailyTraffic(DateTime FromDate, DateTime ToDate, ref TrafficDS cRptDS)
        {
            string dbPath = (string)WrapBoolean(true);
            if (IsNullOrEmptyString(dbPath))
            {
                return;
            }
            try
            {
                EnterHistoryLock();
                using (SQLiteConnection cn = new SQLiteConnection((string)BuildConnectionString(dbPath)))
                {
                    OpenConnection(cn);
                    using (SQLiteTransaction cTrans = (SQLiteTransaction)BeginConnectionTransaction(cn))
                    {
                        string sql = (string)GetLocalizedText(617978);
                        using (SQLiteCommand cmd = new SQLiteCommand(cn))
                        {
                            SQLiteParameter pFrom = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                            SQLiteParameter pTo = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                            cmd.CommandText = sql;
                            _ = cmd.Parameters.Add(pFrom);
                            _ = cmd.Parameters.Add(pTo);
                            // The loop count comes from ToDate.Day, and the days are counted
                            // forward from FromDate.
                            for (int i = 0; i < ToDate.Day; i++)
                            {
                                DateTime d = FromDate.AddDays(i);
                                DateTime next = d.AddDays(1);
                                // Each iteration rebinds the parameter values to a one-day window,
                                // from the normalized day to the normalized next day, before
                                // re-executing the same command.
                                pFrom.Value = NormalizeDateTime(d);
                                pTo.Value = NormalizeDateTime(next);
                                SQLiteDataReader dataReader = (SQLiteDataReader)cmd.ExecuteReader();
                                // The reader is disposed before the next iteration calls
                                // ExecuteReader on the same command and connection.
                                using (dataReader)
                                {
                                    while (dataReader.Read())
                                    {
                                        int ignCountY = ReadInt(GetReaderValue(dataReader, GetLocalizedText(617970)));
                                        int ignCoutN = ReadInt(GetReaderValue(dataReader, GetLocalizedText(219818)));
                                        // The row date takes its year and month from ToDate and
                                        // its day from the queried day. The five trailing columns
                                        // are always written as zero.
                                        AddDayTableRow(GetDayTable(cRptDS), new DateTime(ToDate.Year, ToDate.Month, d.Day), ignCountY, ignCoutN,0,0,0,0,0);
                                    }
                                }
                            }
                            // Accepts the rows added so far before the commit. The finally block
                            // calls AcceptDataSetChanges again regardless of outcome.
                            if (DataSetHasChanges(cRptDS)) { AcceptDataSetChanges(cRptDS); }
                        }
                        cTrans.Commit();
                    }
                }
            }
            catch (Exception ex) { LogDebugMessage(ex.ToString()); }
            finally { ExitHistoryLock(); AcceptDataSetChanges(cRptDS); }
        }
    }
}
