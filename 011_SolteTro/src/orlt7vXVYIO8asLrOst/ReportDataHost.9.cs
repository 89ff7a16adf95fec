/*
 * Builds traffic report data from a SQLite history database into a TrafficDS dataset.
 * LoadTrafficData reads rows in a date range, stores each with only its time of day, and groups
 * them into hourly interval rows whose counts, totals and rounded-up averages come from further
 * queries and filtered views. FillTrafficData reads link rows in the same range, trims each URL
 * down to its host part and counts hits per trimmed URL in the caller's dataset. Both methods hold
 * the history lock while the connection is open, log failures instead of throwing, and always
 * accept dataset changes on exit, so callers may get partly filled data.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace orlt7vXVYIO8asLrOst
{
    internal partial class ReportDataHost
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.TrafficDS LoadTrafficData(DateTime parFrom, DateTime parTo, object ParMoneyTransCode, object ParClassCode)
        {
            // Both bounds are normalized before they become query parameters, so every command
            // built below filters on the same adjusted range.
            parFrom = NormalizeDateTime(parFrom);
            parTo = NormalizeDateTime(parTo);
            SolteTro.LR.DS.TrafficDS dsReturn = new SolteTro.LR.DS.TrafficDS();
            string strPathSQLite = (string)WrapBoolean(true);
            // Returning here, before the try, means ExitHistoryLock in the finally is never
            // reached without a matching EnterHistoryLock.
            if (IsNullOrEmptyString(strPathSQLite))
            {
                return dsReturn;
            }
            try
            {
                try
                {
                    // The lock is held across the whole connection, transaction and read sequence
                    // and is released only in the outer finally.
                    EnterHistoryLock();
                    using (SQLiteConnection cnSqlLite = new SQLiteConnection((string)BuildConnectionString(strPathSQLite)))
                    {
                        OpenConnection(cnSqlLite);
                        using (SQLiteTransaction TS = (SQLiteTransaction)BeginConnectionTransaction(cnSqlLite))
                        {
                            // Each SQL text is a fixed base string, with a filter fragment and the
                            // raw code value appended only when that code is not null or empty; an
                            // empty code leaves the base query unfiltered.
                            string strAddNote1SQL = (string)ConcatStrings(GetLocalizedText(619518), IsNullOrEmptyString(ParMoneyTransCode) ? "" : ConcatStrings(GetLocalizedText(193876), ParMoneyTransCode));
                            string strOwnTRXCodeSQL = (string)ConcatStrings(GetLocalizedText(619700), IsNullOrEmptyString(ParClassCode) ? "" : ConcatThreeStrings(GetLocalizedText(616846), ParClassCode, GetLocalizedText(111492)));
                            string strOwnClassCodeSQL = (string)ConcatThreeStrings(GetLocalizedText(617384), IsNullOrEmptyString(ParMoneyTransCode) ? "" : ConcatStrings(GetLocalizedText(193876), ParMoneyTransCode), GetLocalizedText(617642));
                            using (SQLiteCommand cmda1 = new SQLiteCommand(cnSqlLite))
                            {
                                using (SQLiteCommand cmda2 = new SQLiteCommand(cnSqlLite))
                                {
                                    using (SQLiteCommand cmda3 = new SQLiteCommand(cnSqlLite))
                                    {
                                        using (SQLiteCommand cmda4 = new SQLiteCommand(cnSqlLite))
                                        {
                                            // The two date parameter objects are shared by several
                                            // commands, so the single SetParameterValue calls
                                            // below set the range for all of them at once.
                                            SQLiteParameter pm1a1 = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                                            SQLiteParameter pmta2 = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                                            // This parameter belongs to cmda2 alone and is reset
                                            // for every row of the second reader before cmda2
                                            // runs.
                                            SQLiteParameter pm1a2 = new SQLiteParameter((string)GetLocalizedText(383388), DbType.Int64);
                                            AddParameter(GetCommandParameters(cmda3), pm1a1);
                                            AddParameter(GetCommandParameters(cmda3), pmta2);
                                            AddParameter(GetCommandParameters(cmda1), pm1a1);
                                            AddParameter(GetCommandParameters(cmda1), pmta2);
                                            AddParameter(GetCommandParameters(cmda2), pm1a1);
                                            AddParameter(GetCommandParameters(cmda2), pmta2);
                                            AddParameter(GetCommandParameters(cmda2), pm1a2);
                                            AddParameter(GetCommandParameters(cmda4), pm1a1);
                                            AddParameter(GetCommandParameters(cmda4), pmta2);
                                            SetCommandText(cmda3, strAddNote1SQL);
                                            // cmda1 and cmda3 get the same SQL text and date
                                            // parameters, so both readers walk the same result
                                            // rows.
                                            SetCommandText(cmda1, strAddNote1SQL);
                                            SetCommandText(cmda2, strOwnTRXCodeSQL);
                                            SetCommandText(cmda4, strOwnClassCodeSQL);
                                            SetParameterValue(pm1a1, parFrom);
                                            SetParameterValue(pmta2, parTo);
                                            DateTime dtNextStart = DateTime.MinValue;
                                            using (SQLiteDataReader dr = (SQLiteDataReader)ExecuteCommandReader(cmda1))
                                            {
                                                while (ReadNextRow(dr))
                                                {
                                                    // Only the hour, minute and second are kept, on day
                                                    // 1/1/1, so rows from different dates fall into the
                                                    // same time-of-day windows used by the hourly filter
                                                    // below.
                                                    dtNextStart = CheckDateTimeValue(GetReaderValue(dr, GetLocalizedText(15272)));
                                                    dtNextStart = new DateTime(1, 1, 1, dtNextStart.Hour, dtNextStart.Minute, dtNextStart.Second);
                                                    AddUvPiNewRow(GetUvPiNew(dsReturn), CheckLongValue(GetReaderValue(dr, GetLocalizedText(14698))), dtNextStart, GetReaderValue(dr, GetLocalizedText(16222)).ToString(), GetReaderValue(dr, GetLocalizedText(15248)).ToString());
                                                }
                                            }
                                            dtNextStart = DateTime.MinValue;
                                            using (SQLiteDataReader dr = (SQLiteDataReader)ExecuteCommandReader(cmda3))
                                            {
                                                while (ReadNextRow(dr))
                                                {
                                                    dtNextStart = CheckDateTimeValue(GetReaderValue(dr, GetLocalizedText(15272)));
                                                    // The label pairs the zero-padded hour with the next
                                                    // hour; hour 9 gives "09" and "10", and hour 23
                                                    // gives "23" and "24".
                                                    string str2 = (string)FormatText(GetHourRangeFormat(), PadLeftWith(dtNextStart.Hour.ToString(), 2, '0'), PadLeftWith((dtNextStart.Hour + 1).ToString(), 2, '0'));
                                                    // Interval rows are keyed by this label, so all rows
                                                    // in one hour share one interval row and the setup
                                                    // block runs once per hour.
                                                    DataRow rw = (DataRow)FindIntervalNewByName(GetIntervalNew(dsReturn), str2);
                                                    if (rw == null)
                                                    {
                                                        // A new interval row starts with zeroed numeric
                                                        // columns; the two view-based values are filled
                                                        // once, while the counter and sum below build up per
                                                        // reader row.
                                                        rw = (DataRow)AddIntervalNewRow(GetIntervalNew(dsReturn), str2, 0, 0, 0L, 0, "", 0);
                                                        DataView dv = (DataView)GetDataTableDefaultView(GetUvPiNew(dsReturn));
                                                        DateTime hourEnd;
                                                        // For hours 0 to 22 the window ends at the next full
                                                        // hour, while hour 23 ends at 23:59:59 because hour
                                                        // 24 cannot be built as a DateTime.
                                                        if (dtNextStart.Hour < 23)
                                                        {
                                                            hourEnd = new DateTime(1, 1, 1, dtNextStart.Hour + 1, 0, 0);
                                                        }
                                                        else
                                                        {
                                                            hourEnd = new DateTime(1, 1, 1, 23, 59, 59);
                                                        }
                                                        // The filter is built from DateTime.ToString of the
                                                        // hour start and end, so it matches the time-only
                                                        // values stored in the first loop.
                                                        SetRowFilter(dv, ConcatStringArray(new string[] { (string)GetLocalizedText(619462), new DateTime(1, 1, 1, dtNextStart.Hour, 0, 0).ToString(), (string)GetLocalizedText(619484), hourEnd.ToString(), (string)GetLocalizedText(64904) }));
                                                        int cnt = CompareValues(dv, GetLocalizedText(16222));
                                                        SetRowValue(rw, GetLocalizedText(220492), cnt);
                                                        int amt = CompareValues(dv, GetLocalizedText(15248));
                                                        SetRowValue(rw, GetLocalizedText(220658), amt);
                                                    }
                                                    // Counts the reader rows that fell into this hour;
                                                    // the later average divides by this number.
                                                    SetRowValue(rw, GetLocalizedText(219810), ReadInt(GetRowValue(rw, GetLocalizedText(219810))) + 1);
                                                    SetParameterValue(pm1a2, ReadInt(GetReaderValue(dr, GetLocalizedText(14698))));
                                                    // cmda2 runs once per reader row with that row's
                                                    // value as its extra parameter, and the scalar
                                                    // result is added to the hour's running total.
                                                    SetRowValue(rw, GetLocalizedText(219818), ReadInt(GetRowValue(rw, GetLocalizedText(219818))) + ReadInt(ExecuteDbScalar(cmda2)));
                                                }
                                            }
                                            if (DataSetHasChanges(dsReturn))
                                            {
                                                AcceptDataSetChanges(dsReturn);
                                            }
                                        }
                                    }
                                }
                            }
                            // Commit is reached only if every read above succeeds; an exception
                            // skips it and the using block disposes the transaction.
                            CommitTransaction(TS);
                        }
                    }
                }
                catch (Exception exc0)
                {
                    // Errors are only logged, so the method goes on to return whatever rows were
                    // added before the failure.
                    LogDebugMessage(exc0.ToString());
                }
            }
            finally
            {
                ExitHistoryLock();
                // Runs even after a failure, so the returned dataset never reports pending
                // changes.
                AcceptDataSetChanges(dsReturn);
            }
            // Second pass over the interval rows, done after the lock is released because it uses
            // only in-memory data.
            try
            {
                IEnumerator enmRows = (IEnumerator)GetDataCollectionEnumerator(GetRows(GetIntervalNew(dsReturn)));
                try
                {
                    while (EnumeratorMoveNext(enmRows))
                    {
                        DataRow rw2 = (DataRow)GetEnumeratorCurrent(enmRows);
                        // Rows with a zero counter are skipped, which avoids dividing by zero and
                        // leaves their average at the 0 set when the row was created.
                        if (ReadInt(GetRowValue(rw2, GetLocalizedText(219810))) > 0)
                        {
                            // Average is the total divided by the counter, rounded up; a total of
                            // 7 over 2 rows gives 3.5, stored as 4.
                            SetRowValue(rw2, GetLocalizedText(220510), MathCeiling(CheckDataDouble(GetRowValue(rw2, GetLocalizedText(219818))) / CheckDataDouble(GetRowValue(rw2, GetLocalizedText(219810)))));
                        }
                    }
                }
                finally
                {
                    // Standard foreach-style cleanup: the enumerator is disposed only if it
                    // implements IDisposable.
                    IDisposable disposable = enmRows as IDisposable;
                    if (disposable != null)
                    {
                        DisposeResource(disposable);
                    }
                }
            }
            catch (Exception excda)
            {
                LogDebugMessage(excda.ToString());
            }
            return dsReturn;
        }

        /// <summary>
        /// Counts distinct values of one column across the rows of a view, comparing them by their
        /// string form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int CountDistinctValues(object view, object column)
        {
            int icnt1 = 0;
            ArrayList lstRel = new ArrayList();
            IEnumerator enmItem = (IEnumerator)GetRowEnumerator(view);
            try
            {
                while (EnumeratorMoveNext(enmItem))
                {
                    DataRowView rwItem = (DataRowView)GetEnumeratorCurrent(enmItem);
                    // Lookup is a linear IndexOf on the list, so the cost grows with the number of
                    // distinct values times the number of rows; for values "a", "b", "a" the list
                    // ends as "a", "b" and the result is 2.
                    if (ArrayListIndexOf(lstRel, GetRowValue2(rwItem, column).ToString()) == -1)
                    {
                        AddToArrayList(lstRel, GetRowValue2(rwItem, column).ToString());
                    }
                }
            }
            finally
            {
                IDisposable disposable = enmItem as IDisposable;
                if (disposable != null)
                {
                    DisposeResource(disposable);
                }
            }
            // An empty view leaves the list empty, so the result is 0.
            icnt1 = ArrayListCount(lstRel);
            return icnt1;
        }

        /// <summary>
        /// Adds hit counts per trimmed URL into the caller's dataset instead of creating a new one,
        /// so repeated calls over several ranges keep adding to the same rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillTrafficData(DateTime parFrom, DateTime parTo, ref SolteTro.LR.DS.TrafficDS dsTraffic, object ParMoneyTransCode)
        {
            parFrom = NormalizeDateTime(parFrom);
            parTo = NormalizeDateTime(parTo);
            // An empty path returns before the lock is taken and leaves dsTraffic untouched.
            string strPathSQLite = (string)WrapBoolean(true);
            if (IsNullOrEmptyString(strPathSQLite))
            {
                return;
            }
            try
            {
                try
                {
                    EnterHistoryLock();
                    using (SQLiteConnection cnSqlLite = new SQLiteConnection((string)BuildConnectionString(strPathSQLite)))
                    {
                        OpenConnection(cnSqlLite);
                        using (SQLiteTransaction TS = (SQLiteTransaction)BeginConnectionTransaction(cnSqlLite))
                        {
                            // Same pattern as LoadTrafficData: the filter fragment and code are
                            // appended only when the code is not null or empty.
                            string strLinkSQL = (string)ConcatStrings(GetLocalizedText(619902), IsNullOrEmptyString(ParMoneyTransCode) ? "" : ConcatStrings(GetLocalizedText(193876), ParMoneyTransCode));
                            using (SQLiteCommand cmdLink = new SQLiteCommand(cnSqlLite))
                            {
                                SQLiteParameter pm1a1 = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                                SQLiteParameter pmta2 = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                                AddParameter(GetCommandParameters(cmdLink), pm1a1);
                                AddParameter(GetCommandParameters(cmdLink), pmta2);
                                SetParameterValue(pm1a1, parFrom);
                                SetParameterValue(pmta2, parTo);
                                SetCommandText(cmdLink, strLinkSQL);
                                using (SQLiteDataReader dr = (SQLiteDataReader)ExecuteCommandReader(cmdLink))
                                {
                                    while (ReadNextRow(dr))
                                    {
                                        string strUrl = GetReaderValue(dr, GetLocalizedText(46582)).ToString();
                                        // When the marker is found, everything up to and including
                                        // it and the two characters after it (idx + 3) is removed,
                                        // keeping only the text that follows.
                                        int idx = StringIndexOf(strUrl, GetLocalizedText(611126));
                                        if (idx > -1)
                                        {
                                            strUrl = (string)StringRemove(strUrl, 0, idx + 3);
                                        }
                                        // The search for '/' or '?' starts at index 8, so
                                        // separators in the first eight characters are ignored; if
                                        // the first one at or after 8 is at index 12, only
                                        // characters 0 to 11 are kept.
                                        idx = StringIndexOfAny(strUrl, new char[] { '/', '?' }, 8);
                                        // idx is either -1 or at least 8 here, so a URL with no
                                        // later separator is kept whole.
                                        if (idx > 0)
                                        {
                                            strUrl = (string)SubstringRange(strUrl, 0, idx);
                                        }
                                        // Rows are matched on the trimmed URL, so different paths
                                        // or query strings on one host add to a single row.
                                        DataRow rwLink = (DataRow)FindSearchLinkByUrl(GetSearchLinkTable(dsTraffic), strUrl);
                                        if (rwLink != null)
                                        {
                                            // Unboxing with (int) needs that column to hold an
                                            // int; a matched row gains one hit per reader row.
                                            SetRowValue(rwLink, GetLocalizedText(219818), (int)GetRowValue(rwLink, GetLocalizedText(219818)) + 1);
                                        }
                                        else
                                        {
                                            // The first time a trimmed URL is seen it gets a new
                                            // row starting at 1 hit.
                                            rwLink = (DataRow)AddSearchLinkRow(GetSearchLinkTable(dsTraffic), strUrl, 1);
                                        }
                                    }
                                }
                            }
                            CommitTransaction(TS);
                        }
                    }
                }
                catch (Exception exc0)
                {
                    // Failures are logged and not rethrown, so the caller's dataset may hold
                    // counts from only part of the range.
                    LogDebugMessage(exc0.ToString());
                }
            }
            finally
            {
                ExitHistoryLock();
                // Accepting changes in the finally clears the row states of dsTraffic on both
                // success and failure, including rows that were already there before this call.
                AcceptDataSetChanges(dsTraffic);
            }
        }
    }
}
