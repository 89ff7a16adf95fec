/*
 * Fills the daily tables of a TrafficDS dataset from a SQLite database file, adding at most one
 * row per day of a requested period. Both public methods follow the same path: resolve the
 * database file, take the history lock, open a connection and transaction, and bind two DateTime
 * parameters once. For each day they then move those parameters to a one-day window and run count
 * queries, handing the counts to AddDailyNewRow or AddDailyRow. Query text is built from
 * GetLocalizedText pieces plus the caller's text fragments d and e. Errors are logged rather than
 * thrown, and once the lock is taken it is released and the dataset's changes accepted on every
 * exit.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;

namespace orlt7vXVYIO8asLrOst
{
    internal partial class TrafficStatistics
    {
        /// <summary>
        /// Adds one row per day to GetDaily... no, to GetDailyNew(c), for days 1 through b.Day of
        /// a's month; for example, b on the 15th gives 15 days starting on the first. Each row
        /// holds four counts from the combined query, a per-day count taken from an in-memory
        /// table, and two derived values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LoadMonthlyTraffic(DateTime a, DateTime b, ref SolteTro.LR.DS.TrafficDS c, object d, object e) 
        {
            // WrapBoolean(true) supplies the database file path; an empty or null result returns
            // before the lock is taken, leaving c untouched.
            string dbfile = (string)WrapBoolean(true); 
            if (string.IsNullOrEmpty(dbfile)) 
            {
                return;
            }
            try 
            {
                // The lock is held for the whole database session and released only in the outer
                // finally, so every exit path after this point releases it.
                EnterHistoryLock();
                SQLiteConnection sqlConn = new SQLiteConnection((string)BuildConnectionString(dbfile)); 
                try 
                {
                    sqlConn.Open(); 
                    // Every query runs inside this one transaction; it is committed only after all
                    // days are processed, and disposing it without a commit skips the commit.
                    SQLiteTransaction trans = sqlConn.BeginTransaction(); 
                    try 
                    {
                        // The caller's fragments d and e are appended as raw text after a fixed
                        // prefix, and empty or null fragments add nothing; d feeds the four count
                        // queries and e feeds the first lookup query.
                        string dataWhere = string.IsNullOrEmpty((string)d) ? "" : (string)GetLocalizedText(193876) + d;
                        string jdgmntWhere = string.IsNullOrEmpty((string)e) ? "" : (string)GetLocalizedText(616846) + e + (string)GetLocalizedText(111492);

                        string _sql1 = (string)GetLocalizedText(616488) + dataWhere;
                        string _sql2 = (string)GetLocalizedText(618670) + dataWhere + (string)GetLocalizedText(11560);
                        string _sql3 = (string)GetLocalizedText(617138) + dataWhere + (string)GetLocalizedText(11560);
                        string _sql4 = (string)GetLocalizedText(617384) + dataWhere + (string)GetLocalizedText(617642);

                        SQLiteCommand cmd = new SQLiteCommand(sqlConn);
                        try
                        {
                            // Both parameters are created once and reused by every command text
                            // below, so each query string must refer to these two parameter names.
                            SQLiteParameter param1 = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                            SQLiteParameter param2 = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                            cmd.Parameters.Add(param1);
                            cmd.Parameters.Add(param2);

                            // Lookup table of key plus day date; the primary key on the first
                            // column makes Rows.Add throw on a repeated key, which ends the load
                            // through the outer catch.
                            DataTable dt = new DataTable();
                            dt.Columns.Add((string)GetLocalizedText(14698), ToSystemType(GetTypeHandleFromToken(16777219)));
                            dt.Columns.Add((string)GetLocalizedText(596946), ToSystemType(GetTypeHandleFromToken(16777365)));
                            dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };

                            // The first lookup query covers the whole span a to b, unlike the
                            // per-day windows set later.
                            param1.Value = NormalizeDateTime(a);
                            param2.Value = NormalizeDateTime(b);
                            cmd.CommandText = (string)GetLocalizedText(618922) + jdgmntWhere;

                            using (SQLiteDataReader rdr = cmd.ExecuteReader()) 
                            {
                                while (rdr.Read()) 
                                {
                                    DateTime _MINUTE = CheckDateTimeValue(rdr[(string)GetLocalizedText(15272)]); 
                                    // The stored date keeps only the day number read from the
                                    // record and takes its year and month from b, so each row
                                    // lands in b's month.
                                    dt.Rows.Add(new object[] { rdr[(string)GetLocalizedText(14698)], new DateTime(b.Year, b.Month, _MINUTE.Day) }); 
                                };
                            };

                            DateTime _sMonthDt = new DateTime(a.Year, a.Month, 1);
                            for (int i = 0; i < b.Day; i++) 
                            {
                                // Each day window runs from midnight _mDt up to midnight of the
                                // next day.
                                DateTime _mDt = _sMonthDt.AddDays(i); 
                                DateTime _aDt = _mDt.AddDays(1); 

                                int _firstQtt = 0; 
                                int _secondQtt = 0; 
                                int _thirdQtt = 0; 
                                int _dayQtt = 0; 
                                int _fourthQtt = 0; 

                                param1.Value = _mDt; 
                                param2.Value = _aDt; 

                                string _separator = (string)GetLocalizedText(619082);
                                // The four query texts are joined with a separator and run as one
                                // command, so all four counts come back from a single reader.
                                string _sql = string.Concat(new string[] { _sql1, _separator, _sql2, _separator, _sql3, _separator, _sql4 }); 
                                cmd.CommandText = _sql; 
                                int k = 0; 
                                using (SQLiteDataReader rdr = cmd.ExecuteReader()) 
                                {
                                    while (rdr.Read()) 
                                    {
                                        // Rows are matched to counts by position: the first column
                                        // of the first, second, third and fourth rows read becomes
                                        // the first, second, third and fourth count, and any later
                                        // rows are counted but ignored.
                                        if (k == 0) 
                                        {
                                            _firstQtt = ReadInt(rdr.GetValue(0)); 
                                        }
                                        else
                                        {
                                            if (k == 1) 
                                            {
                                                _secondQtt = ReadInt(rdr.GetValue(0)); 
                                            }
                                            else
                                            {
                                                if (k == 2) 
                                                {
                                                    _thirdQtt = ReadInt(rdr.GetValue(0)); 
                                                }
                                                else
                                                {
                                                    if (k == 3) 
                                                    {
                                                        _fourthQtt = ReadInt(rdr.GetValue(0)); 
                                                    };
                                                };
                                            };
                                        };
                                        k += 1; 
                                    };
                                };
                                // A day row is added only when at least three rows came back; with
                                // exactly three the fourth count stays 0.
                                if (k >= 3) 
                                {
                                    DataView _dv = dt.DefaultView;
                                    // Counts lookup rows whose date matches this day by filtering
                                    // the view on _mDt's string form.
                                    _dv.RowFilter = string.Concat((string)GetLocalizedText(619108), _mDt.ToString(), (string)GetLocalizedText(64904));
                                    _dayQtt = _dv.Count;

                                    // Rounds the quotient up, so 2.33 becomes 3; a zero first
                                    // count yields 0 and skips the division.
                                    int _ratio = _firstQtt == 0 ? 0 : (int)Math.Ceiling(CheckDataDouble(_dayQtt) / CheckDataDouble(_firstQtt)); 
                                    AddDailyNewRow(GetDailyNew(c), _mDt, _firstQtt, _secondQtt, _thirdQtt, _dayQtt, PassThroughDoublePair(CheckDataDouble(_fourthQtt), CheckDataDouble(_secondQtt)), _ratio); 
                                };
                            };
                            // Accepting changes marks the added rows as unchanged, so HasChanges
                            // is false afterwards.
                            if (c.HasChanges()) c.AcceptChanges(); 
                        }
                        finally
                        {
                            if (cmd != null) cmd.Dispose(); 
                        };
                        trans.Commit(); 
                    }
                    finally
                    {
                        if (trans != null) (trans as IDisposable).Dispose(); 
                    };
                }
                finally
                {
                    sqlConn.Close(); 
                    (sqlConn as IDisposable).Dispose(); 
                };
            }
            catch (System.Exception ex)
            {
                // The exception is only logged and not rethrown, so the caller gets whatever rows
                // were added before the failure.
                LogDebugMessage(ex.ToString()); 
            }
            finally
            {
                ExitHistoryLock(); 
                // Runs even after a failure, so rows added before an exception remain in c and are
                // also marked as accepted.
                if (c.HasChanges()) c.AcceptChanges(); 
            };
        }

        /// <summary>
        /// Adds one row per day to GetDaily(c) for b.Day days starting at a, each row holding two
        /// counts from a combined query and one scalar count. After that it computes two derived
        /// columns for every row in that table, including rows that were already there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LoadDailyTraffic(DateTime a, DateTime b, ref SolteTro.LR.DS.TrafficDS c, object d, object e) 
        {
            // Both bounds are normalized before use, so the day windows and the stored dates start
            // from the normalized values.
            a = NormalizeDateTime(a);
            b = NormalizeDateTime(b);
            Stopwatch _sw = new Stopwatch(); 
            _sw.Start(); 

            string dbfile = (string)WrapBoolean(true); 
            if (string.IsNullOrEmpty(dbfile)) 
            {
                return;
            }
            try 
            {
                EnterHistoryLock();
                SQLiteConnection sqlConn = new SQLiteConnection((string)BuildConnectionString(dbfile)); 
                try 
                {
                    sqlConn.Open(); 
                    SQLiteTransaction trans = sqlConn.BeginTransaction(); 
                    try 
                    {
                        string dataWhere = string.IsNullOrEmpty((string)d) ? "" : (string)GetLocalizedText(193876) + d;
                        string jdgmntWhere = string.IsNullOrEmpty((string)e) ? "" : (string)GetLocalizedText(616846) + e + (string)GetLocalizedText(111492);

                        string _sql1 = (string)GetLocalizedText(616488) + dataWhere;
                        string _sql2 = (string)GetLocalizedText(618470) + dataWhere;
                        string _scalarSql = (string)GetLocalizedText(616670) + jdgmntWhere;

                        SQLiteCommand cmd = new SQLiteCommand(sqlConn);
                        try
                        {
                            SQLiteParameter param1 = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                            SQLiteParameter param2 = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                            cmd.Parameters.Add(param1);
                            cmd.Parameters.Add(param2);

                            // With b.Day = 3 the loop covers a, a+1 and a+2, each as a window from
                            // that day to the next.
                            for (int i = 0; i < b.Day; i++) 
                            {
                                DateTime _mDt = a.AddDays(i); 
                                DateTime _aDt = _mDt.AddDays(1); 

                                param1.Value = _mDt; 
                                param2.Value = _aDt; 
                                // Up to two rows are expected from this combined command; only the
                                // first column of the first two rows is kept.
                                cmd.CommandText = string.Concat(_sql1, (string)GetLocalizedText(619082), _sql2); 

                                int k = 0; 
                                int _firstQtt = 0; 
                                int _secondQtt = 0; 
                                int _scalarQtt = 0; 
                                using (SQLiteDataReader rdr = cmd.ExecuteReader()) 
                                {
                                    while (rdr.Read()) 
                                    {
                                        if (k == 0) 
                                        {
                                            _firstQtt = ReadInt(rdr.GetValue(0)); 
                                        }
                                        else
                                        {
                                            if (k == 1) 
                                            {
                                                _secondQtt = ReadInt(rdr.GetValue(0)); 
                                            };
                                        };
                                        k += 1; 
                                    };
                                };
                                // The scalar query runs only when the combined query returned at
                                // least one row, and it reuses the same day parameters.
                                if (k >= 1) 
                                {
                                    cmd.CommandText = _scalarSql; 
                                    _scalarQtt = ReadInt(cmd.ExecuteScalar()); 
                                    // The row's date takes its year and month from b and only its
                                    // day number from the loop date; the trailing empty text and 0
                                    // are passed as fixed values.
                                    AddDailyRow(GetDaily(c), new DateTime(b.Year, b.Month, _mDt.Day), _firstQtt, _secondQtt, _scalarQtt, "", 0); 
                                };
                            };
                            if (c.HasChanges()) c.AcceptChanges(); 

                            // This pass walks all rows of the daily table after the new rows are
                            // accepted, so its own edits show up as changes and are accepted again
                            // below.
                            foreach (DataRow _row in ((DataTable)GetDaily(c)).Rows)
                            {
                                // The rounded-up quotient column is written only when the divisor
                                // column is positive; otherwise it keeps whatever value the row
                                // already had.
                                if (ReadInt(_row[(string)GetLocalizedText(219810)]) > 0)
                                {
                                    _row[(string)GetLocalizedText(220510)] = Math.Ceiling(CheckDataDouble(_row[(string)GetLocalizedText(219818)]) / CheckDataDouble(_row[(string)GetLocalizedText(219810)]));
                                }
                                // This column is set for every row, whatever the divisor value is.
                                _row[(string)GetLocalizedText(220500)] = PassThroughDoublePair(CheckDataDouble(_row[(string)GetLocalizedText(219810)]), CheckDataDouble(_row[(string)GetLocalizedText(220492)]));
                            };
                            if (c.HasChanges()) c.AcceptChanges(); 
                        }
                        finally
                        {
                            if (cmd != null) cmd.Dispose(); 
                        };
                        // Reached only when every query and row update succeeded; an exception
                        // skips the commit and goes to the logging catch.
                        trans.Commit(); 
                    }
                    finally
                    {
                        if (trans != null) (trans as IDisposable).Dispose(); 
                    };
                }
                finally
                {
                    sqlConn.Close(); 
                    (sqlConn as IDisposable).Dispose(); 
                };
            }
            catch (System.Exception ex)
            {
                LogDebugMessage(ex.ToString()); 
            }
            finally
            {
                ExitHistoryLock(); 
                // As in the monthly load, rows added before a failure stay in c and are marked as
                // accepted.
                if (c.HasChanges()) c.AcceptChanges(); 
            };

            _sw.Stop(); 
        }
    }
}
