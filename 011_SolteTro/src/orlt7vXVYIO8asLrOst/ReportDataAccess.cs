/*
 * Reads report data for a date range from a SQLite history database and loads it into typed
 * DataSets. Each method normalizes both bounds with NormalizeDateTime and gets a database path
 * from WrapBoolean(true), returning early when it is empty. Around opening the connection, each
 * method holds the history lock through EnterHistoryLock and ExitHistoryLock, then runs
 * parameterized reads inside one transaction. Query texts and column names come from
 * GetLocalizedText, and an optional caller filter is spliced into the query text when it is
 * non-empty. FillTrafficData adds counts per cut-down area into a caller's DataSet, while
 * GetOperatorAppraisal builds a new DataSet of per-operator rows plus one extra text value.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace orlt7vXVYIO8asLrOst {
    internal partial class ReportDataAccess {
        /// <summary>
        /// Adds per-area counts for the range from a to b into c's top-area table, merging them
        /// into rows already there, so two calls over the same range give doubled counts.
        /// Exceptions are logged rather than thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillTrafficData(DateTime a, DateTime b, ref SolteTro.LR.DS.TrafficDS c, int d, object e) {
            try {
                a = NormalizeDateTime(a);
                b = NormalizeDateTime(b);
                // An empty path returns before the lock is taken, so c is left untouched and
                // AcceptChanges is not called.
                string databasePath = (string)WrapBoolean(true);
                if (string.IsNullOrEmpty(databasePath))
                    return;
                try {
                    try {
                        EnterHistoryLock();
                        string connectionString = (string)BuildConnectionString(databasePath);
                        using (SQLiteConnection sqLiteConnection = new SQLiteConnection(connectionString)) {
                            sqLiteConnection.Open();
                            using (SQLiteTransaction sqLiteTransaction = sqLiteConnection.BeginTransaction()) {
                                // When e is non-empty, it is placed between two fixed pieces ahead
                                // of the closing piece. A null or empty e adds nothing.
                                string str = (string)GetLocalizedText(620900) + (string.IsNullOrEmpty((string)e) ? "" : (string)GetLocalizedText(620796) + e + (string)GetLocalizedText(111492)) + (string)GetLocalizedText(621102);
                                SQLiteCommand sqLiteCommand1 = new SQLiteCommand(sqLiteConnection);
                                try {
                                    // The two DateTime parameters carry the normalized bounds a
                                    // and b. Their names come from GetLocalizedText and must match
                                    // the placeholders in the query text.
                                    SQLiteParameter par1 = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                                    SQLiteParameter par2 = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                                    sqLiteCommand1.Parameters.Add(par1);
                                    sqLiteCommand1.Parameters.Add(par2);
                                    par1.Value = a;
                                    par2.Value = b;
                                    sqLiteCommand1.CommandText = str;
                                    using (SQLiteDataReader sqLiteDataReader = sqLiteCommand1.ExecuteReader()) {
                                        int count = 0;
                                        DataRow dataRow = null;
                                        while (sqLiteDataReader.Read()) {
                                            string area = sqLiteDataReader[(string)GetLocalizedText(15256)].ToString();
                                            // Rows whose area contains this marker are dropped
                                            // entirely.
                                            if (area.IndexOf((string)GetLocalizedText(431518)) != -1)
                                                continue;
                                            // Each of three markers cuts the area at its first
                                            // occurrence. Only an index above 0 cuts, so a marker
                                            // at the very start leaves the text whole. Each later
                                            // search runs on the already shortened string.
                                            int index = area.IndexOf((string)GetLocalizedText(62676));
                                            if (index > 0)
                                                area = area.Substring(0, index);
                                            index = area.IndexOf((string)GetLocalizedText(431526));
                                            if (index > 0)
                                                area = area.Substring(0, index);
                                            index = area.IndexOf((string)GetLocalizedText(202926));
                                            if (index > 0)
                                                area = area.Substring(0, index);
                                            // Areas that are empty or only whitespace after
                                            // cutting are skipped. The kept area itself is not
                                            // trimmed.
                                            if (string.IsNullOrEmpty(area.Trim()))
                                                continue;
                                            count = 0;
                                            // When FindTopAreaByArea returns a row for the area,
                                            // this row's count is added to that row's count
                                            // column; otherwise a new row is added. For example,
                                            // two reader rows that cut to the same area with
                                            // counts 3 and 5 end as one table row holding 8.
                                            dataRow = (DataRow)FindTopAreaByArea(GetTopAreaTable(c), area);
                                            if (dataRow == null) {
                                                count = ReadInt(sqLiteDataReader[(string)GetLocalizedText(219818)]);
                                                if (!string.IsNullOrEmpty(area))
                                                    AddTopAreaRow(GetTopAreaTable(c), area, count);
                                            } else {
                                                count = ReadInt(sqLiteDataReader[(string)GetLocalizedText(219818)]);
                                                dataRow[(string)GetLocalizedText(219818)] = ReadInt(dataRow[(string)GetLocalizedText(219818)]) + count;
                                            }
                                        }
                                    }
                                } finally {
                                    sqLiteCommand1.Dispose();
                                }
                                sqLiteTransaction.Commit();
                            }
                        }
                    } catch (Exception ex) {
                        LogDebugMessage(ex.ToString());
                    }
                } finally {
                    // This runs after failures too, so the lock is released. Rows added before an
                    // exception stay in c, and AcceptChanges marks them unchanged.
                    ExitHistoryLock();
                    c.AcceptChanges();
                }
            } catch (Exception ex) {
                // This catches failures from normalizing, the path lookup or the finally block,
                // and logs the message, a separator text and the stack trace.
                LogDebugMessage(ex.Message + (string)GetLocalizedText(40770) + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns a new DataSet with one row per result row of the first query, and sets c from
        /// the second query. An empty path returns the empty DataSet. Errors inside the lock are
        /// logged and the partly filled DataSet is returned. There is no outer catch, so errors
        /// from NormalizeDateTime, WrapBoolean or ExitHistoryLock reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.OperatorAppraiseDS GetOperatorAppraisal(DateTime a, DateTime b, ref string c, object d, object e) {
            a = NormalizeDateTime(a);
            b = NormalizeDateTime(b);
            SolteTro.LR.DS.OperatorAppraiseDS operatorAppraiseDS = new SolteTro.LR.DS.OperatorAppraiseDS();
            string databasePath = (string)WrapBoolean(true);
            if (string.IsNullOrEmpty(databasePath))
                return operatorAppraiseDS;
            try {
                try {
                    EnterHistoryLock();
                    string connectionString = (string)BuildConnectionString(databasePath);
                    using (SQLiteConnection sqLiteConnection = new SQLiteConnection(connectionString)) {
                        sqLiteConnection.Open();
                        using (SQLiteTransaction sqLiteTransaction = sqLiteConnection.BeginTransaction()) {
                            // Here e follows a single fixed piece with no closing text, unlike the
                            // wrapping in FillTrafficData.
                            string str = (string)GetLocalizedText(621174) + (string.IsNullOrEmpty((string)e) ? "" : (string)GetLocalizedText(193876) + e) + (string)GetLocalizedText(621518);
                            SQLiteCommand sqLiteCommand1 = new SQLiteCommand(sqLiteConnection);
                            try {
                                SQLiteParameter par1 = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                                SQLiteParameter par2 = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                                sqLiteCommand1.Parameters.Add(par1);
                                sqLiteCommand1.Parameters.Add(par2);
                                par1.Value = a;
                                par2.Value = b;
                                sqLiteCommand1.CommandText = str;
                                using (SQLiteDataReader sqLiteDataReader = sqLiteCommand1.ExecuteReader()) {
                                    while (sqLiteDataReader.Read())
                                    {
                                        string EmployeeName = sqLiteDataReader[(string)GetLocalizedText(45670)].ToString();
                                        string OperatorNo = sqLiteDataReader[(string)GetLocalizedText(16166)].ToString();
                                        int num = ReadInt(sqLiteDataReader[(string)GetLocalizedText(621612)]);
                                        // Values go in as operator number, then name, then the
                                        // integer, and this order must match the table's columns.
                                        // Each row is accepted at once, so it is marked unchanged.
                                        DataRow dataRow = (DataRow)AddRow(GetRows(GetOperatorAppraiseTable2(operatorAppraiseDS)), new object[] { OperatorNo, EmployeeName, num });
                                        dataRow.AcceptChanges();
                                    }
                                }
                            } finally {
                                sqLiteCommand1.Dispose();
                            }
                            // The second query binds only the date range; e is not applied to it.
                            string str2 = (string)GetLocalizedText(621640);
                            SQLiteCommand sqLiteCommand2 = new SQLiteCommand(sqLiteConnection);
                            try {
                                SQLiteParameter par3 = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
                                SQLiteParameter par4 = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
                                sqLiteCommand2.Parameters.Add(par3);
                                sqLiteCommand2.Parameters.Add(par4);
                                par3.Value = a;
                                par4.Value = b;
                                sqLiteCommand2.CommandText = str2;
                                using (SQLiteDataReader sqLiteDataReader = sqLiteCommand2.ExecuteReader()) {
                                    while (sqLiteDataReader.Read()) {
                                        // Each row overwrites c, so c ends as the last row's
                                        // value. With no rows, c keeps what the caller passed in.
                                        c = sqLiteDataReader[(string)GetLocalizedText(621964)].ToString();
                                    }
                                }
                            } finally {
                                sqLiteCommand2.Dispose();
                            }
                            // Both queries run in this one transaction, so they read the same
                            // database state.
                            sqLiteTransaction.Commit();
                        }
                    }
                } catch (Exception ex) {
                    LogDebugMessage(ex.ToString());
                }
            }
            finally {
                ExitHistoryLock();
            }
            return operatorAppraiseDS;
        }
    }
}
