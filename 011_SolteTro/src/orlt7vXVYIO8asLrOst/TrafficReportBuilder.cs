/*
 * Builds a per-hour traffic summary from a SQLite history store. BuildHourlyReport reads two
 * record sets for a date range into the UvPi and Pv tables of a TrafficDS. It then buckets both
 * tables by time of day into 24 Interval rows and adds per-hour counts and derived ratios. The
 * database reads run under a history lock that is released in a finally block before any
 * aggregation starts. Failures are logged rather than thrown, so callers can get a partly or
 * entirely empty data set back.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using SolteTro.LR.DS;
namespace orlt7vXVYIO8asLrOst
{
    partial class TrafficReportBuilder
    {
        /// <summary>
        /// Returns a new TrafficDS in every case. If no data source string is available, it comes
        /// back with no rows, and if either try block fails it keeps whatever was filled before the
        /// failure.
        /// </summary>
        public static TrafficDS BuildHourlyReport(DateTime dTime1, DateTime dTime2)
        {
            TrafficDS dsResult;
            string strDSN;
            DataRow row;
            TrafficDS ds = null;
            bool isOK = false;

            // Both bounds are normalized before they are bound to the two DateTime parameters
            // shared by both queries.
            dTime1 = NormalizeDateTime(dTime1);
            dTime2 = NormalizeDateTime(dTime2);
            ds = new TrafficDS();
            // An empty or null result skips all database work and all aggregation.
            strDSN = (string)WrapBoolean(true);
            isOK = !IsNullOrEmptyString(strDSN);

            if (isOK)
            {
                try
                {
                    // The lock is taken before the connection opens and is released only in the
                    // finally block, so it is freed even when a query throws.
                    EnterHistoryLock();

                    using (SQLiteConnection sqConn = new SQLiteConnection((string)BuildConnectionString(strDSN)))
                    {
                        OpenConnection(sqConn);

                        // Both reads run in one transaction. The commit is reached only if both
                        // readers and the dataset updates finish without an exception.
                        using (SQLiteTransaction tran = (SQLiteTransaction)BeginConnectionTransaction(sqConn))
                        {
                            string sql1 = (string)GetLocalizedText(619124);
                            string sql2 = (string)GetLocalizedText(619300);

                            using (SQLiteCommand cmd = new SQLiteCommand(sqConn))
                            {
                                SQLiteParameter par1 = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                                SQLiteParameter par2 = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);

                                AddParameter(GetCommandParameters(cmd), par1);
                                AddParameter(GetCommandParameters(cmd), par2);

                                SetCommandText(cmd, sql1);

                                SetParameterValue(par1, dTime1);
                                SetParameterValue(par2, dTime2);

                                DateTime baseTime = DateTime.MinValue;

                                using (SQLiteDataReader dr = (SQLiteDataReader)ExecuteCommandReader(cmd))
                                {
                                    while (ReadNextRow(dr))
                                    {
                                        baseTime = CheckDateTimeValue(GetReaderValue(dr, GetLocalizedText(15272)));
                                        // Only the time of day is kept, pinned to 1 January of
                                        // year 1. Rows from different days therefore land in the
                                        // same hourly bucket, for example 14:25:10 on any date
                                        // becomes 0001-01-01 14:25:10.
                                        baseTime = new DateTime(1, 1, 1, baseTime.Hour, baseTime.Minute, baseTime.Second);
                                        AddUvPiRow(GetUvPi(ds), CheckLongValue(GetReaderValue(dr, GetLocalizedText(14698))), baseTime, GetReaderValue(dr, GetLocalizedText(16222)).ToString());
                                    }
                                }

                                SetCommandText(cmd, sql2);

                                using (SQLiteDataReader dr = (SQLiteDataReader)ExecuteCommandReader(cmd))
                                {
                                    while (ReadNextRow(dr))
                                    {
                                        baseTime = CheckDateTimeValue(GetReaderValue(dr, GetLocalizedText(15272)));
                                        baseTime = new DateTime(1, 1, 1, baseTime.Hour, baseTime.Minute, baseTime.Second);
                                        AddPvRow(GetPv(ds), CheckLongValue(GetReaderValue(dr, GetLocalizedText(14698))), baseTime);
                                    }
                                }

                                // Accepting changes here marks the loaded rows as unchanged before
                                // the commit. The finally block does this again so the data set is
                                // settled on the failure path too.
                                if (DataSetHasChanges(ds))
                                {
                                    AcceptDataSetChanges(ds);
                                }
                            }

                            CommitTransaction(tran);
                        }
                    }
                }
                catch (Exception e)
                {
                    LogDebugMessage(e.ToString());
                }
                finally
                {
                    ExitHistoryLock();
                    AcceptDataSetChanges(ds);
                }

                // Aggregation runs after the lock is released and works only on the in-memory
                // tables. An error here is logged separately and leaves the Interval rows built so
                // far.
                try
                {
                    string sTID = "";

                    // The window start uses the same year-1 date as the stored times, so the row
                    // filters compare times of day only.
                    DateTime dtStart = new DateTime(1, 1, 1, 0, 0, 0);
                    DateTime dtEnd = DateTime.MaxValue;

                    for (int i = 0; i < 24; i++)
                    {
                        // Each interval is named with two zero-padded hour numbers. For i = 5 the
                        // parts are "05" and "06", and for i = 23 they are "23" and "24".
                        sTID = (string)FormatText(GetIntervalNameFormat(), PadLeftWith(i.ToString(), 2, '0'), PadLeftWith((i + 1).ToString(), 2, '0'));

                        // The last window is closed at 23:59:59 rather than one hour later,
                        // because adding an hour to 23:00 on year-1 dates would roll over into the
                        // next day.
                        if (i == 23)
                        {
                            dtEnd = dtStart.AddMinutes(59).AddSeconds(59);
                        }
                        else
                        {
                            dtEnd = dtStart.AddHours(1);
                        }

                        // An existing interval row is reused, so the counts below are added to its
                        // values instead of replacing them.
                        row = (DataRow)FindIntervalByName(GetInterval(ds), sTID);

                        if (row == null)
                        {
                            row = (DataRow)AddIntervalRow(GetInterval(ds), sTID, 0, 0, 0, "", 0);
                        }

                        #region T1
                        DataView dv;
                        // The same time-window filter is applied to the default view of UvPi twice
                        // and then to Pv. It feeds a UvPi row count, a CompareValues result over
                        // the column read into UvPi as a string, and a Pv row count.
                        dv = (DataView)GetDataTableDefaultView(GetUvPi(ds));
                        SetRowFilter(dv, ConcatStrings(new string[] { (string)GetLocalizedText(619462), dtStart.ToString(), (string)GetLocalizedText(619484), dtEnd.ToString(), (string)GetLocalizedText(64904) }));
                        int iT1Cnt1 = GetRowCount(dv);
                        dv = (DataView)GetDataTableDefaultView(GetUvPi(ds));
                        SetRowFilter(dv, ConcatStrings(new string[] { (string)GetLocalizedText(619462), dtStart.ToString(), (string)GetLocalizedText(619484), dtEnd.ToString(), (string)GetLocalizedText(64904) }));
                        int iT1Cnt2 = CompareValues(dv, GetLocalizedText(16222));
                        dv = (DataView)GetDataTableDefaultView(GetPv(ds));
                        SetRowFilter(dv, ConcatStrings(new string[] { (string)GetLocalizedText(619462), dtStart.ToString(), (string)GetLocalizedText(619484), dtEnd.ToString(), (string)GetLocalizedText(64904) }));
                        int iT1Cnt3 = GetRowCount(dv);
                        SetRowValue(row, GetLocalizedText(219810), ReadInt(GetRowValue(row, GetLocalizedText(219810))) + iT1Cnt1);
                        SetRowValue(row, GetLocalizedText(220492), ReadInt(GetRowValue(row, GetLocalizedText(220492))) + iT1Cnt2);
                        SetRowValue(row, GetLocalizedText(219818), ReadInt(GetRowValue(row, GetLocalizedText(219818))) + iT1Cnt3);
                        #endregion

                        if (DataSetHasChanges(ds))
                        {
                            AcceptDataSetChanges(ds);
                        }

                        // The next start is the current hour truncated to whole minutes plus one
                        // hour, for example 05:00 becomes 06:00.
                        if (i != 23)
                        {
                            dtStart = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, dtStart.Hour, 0, 0).AddHours(1);
                        }
                        else
                        {
                            dtStart = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, dtStart.Hour, 0, 0).AddMinutes(59).AddSeconds(59);
                        }
                    }

                    foreach (DataRow dr in (DataRowCollection)GetRows(GetInterval(ds)))
                    {
                        #region T1
                        // This guard avoids dividing by a zero count. Rows with no UvPi hits keep
                        // the value they had for this column.
                        if (ReadInt(GetRowValue(dr, GetLocalizedText(219810))) > 0)
                        {
                            // The ratio is rounded up. For example, a Pv count of 7 over a UvPi
                            // count of 3 gives 2.33, which is stored as 3.
                            SetRowValue(dr, GetLocalizedText(220510), MathCeiling(CheckDataDouble(GetRowValue(dr, GetLocalizedText(219818))) / CheckDataDouble(GetRowValue(dr, GetLocalizedText(219810)))));
                        }
                        #endregion

                        // This value is set for every interval, including those with zero counts,
                        // from the UvPi count column and the CompareValues column.
                        SetRowValue(dr, GetLocalizedText(220500), PassThroughDoublePair(CheckDataDouble(GetRowValue(dr, GetLocalizedText(219810))), CheckDataDouble(GetRowValue(dr, GetLocalizedText(220492)))));
                    }
                }
                catch (Exception e1)
                {
                    LogDebugMessage(e1.ToString());
                }
            }

            // The same instance created at the start is returned, whether the work completed or
            // not.
            dsResult = ds;

            return dsResult;
        }
    }
}
