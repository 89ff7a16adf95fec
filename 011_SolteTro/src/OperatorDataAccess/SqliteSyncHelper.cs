/*
 * Builds two operator statistics from the history SQLite database for a date range and writes the
 * results into typed datasets passed by reference. SyncOperatorQuality walks time-ordered
 * production records and adds, for each operator name, the time spent in states 1, 2 and 3 to
 * per-state columns. SyncOperatorLogin pairs one operator's records into intervals, opening a row
 * on a non-4 state and closing it on state 4. Both methods resolve the history file path, take the
 * history lock, read inside a transaction, then release the lock and call AcceptChanges on the
 * dataset. Every SQL text, parameter name and column name comes from GetResourceString.
 */
using System;


using System.Data;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.DS;
using SolteTro.LR.HistoryData;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace OperatorDataAccess
{
    /// <summary>
    /// Stateless helper: both entry points are static and keep no data between calls, so the
    /// caller's dataset is the only place results persist.
    /// </summary>
    internal class SqliteSyncHelper
    {
        #region *****整理写生产管理->操作员质量统计表数据（得到姓名和工序数据）*****
        //整理写生产管理->操作员质量统计表数据（得到姓名、工序和时间数据）

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SyncOperatorQuality(DateTime a, DateTime b, ref OpeartorQualityDS c)
        {
            // The caller's dataset c is filled in place and rows already in it are reused, so
            // calling again over an overlapping range adds time to the existing rows.
            string historyPath = null;

            // Both range bounds are passed through CheckData.CN_DateTime before they are bound as
            // the query's two DateTime parameters.
            a = CheckData.CN_DateTime(a);
            b = CheckData.CN_DateTime(b);

            historyPath = (string)DataImport.ColorKindImporter.PurgeTempFile(true);

            // When no history path is returned the method does nothing, and c is neither changed
            // nor accepted.
            if (!string.IsNullOrEmpty(historyPath))
            {
                // LockFlagEnter is paired with LockFlagExit in the finally block, so the lock is
                // released even when opening the database or reading fails.
                try
                {
                    //此处对history文件进行写入操作，用于保证此时读取数据库准确
                    LockHistoryClass.LockFlagEnter();
                    using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)Access.BrowserStartupHelper.ResolveFileName(historyPath)))
                    {
                        connection.Open();
                        using (System.Data.SQLite.SQLiteTransaction transaction = connection.BeginTransaction())
                        {
                            #region 生产表获得每工序产量
                            //生产表获得每工序产量
                            string product_sql = GetResourceString(624944);
                            // The query text and both parameter names are looked up by id, and the
                            // two parameters take the normalized range start and end.
                            using (System.Data.SQLite.SQLiteCommand product_command = new System.Data.SQLite.SQLiteCommand(connection))
                            {
                                SQLiteParameter parameter1 = new SQLiteParameter(GetResourceString(43370), DbType.DateTime);
                                SQLiteParameter parameter2 = new SQLiteParameter(GetResourceString(43394), DbType.DateTime);
                                product_command.Parameters.Add(parameter1);
                                product_command.Parameters.Add(parameter2);
                                parameter1.Value = a;
                                parameter2.Value = b;
                                product_command.CommandText = product_sql;
                                using (System.Data.SQLite.SQLiteDataReader product_reader = product_command.ExecuteReader())
                                {
                                    // Tracking state for the previous record: its operator name
                                    // (sname), its state value (hname) and its local time;
                                    // ContorHead stays true only until the first record is
                                    // handled.
                                    string sname = null;
                                    int hname = 0;

                                    DateTime time = DateTime.MinValue;
                                    bool ContorHead = true;

                                    #region 根据数据表数据进行统计计算

                                    // Records are processed in reader order, and the pairing below
                                    // only measures durations correctly when consecutive records
                                    // of one operator are adjacent and ordered by time.
                                    while (product_reader.Read())
                                    {
                                        try
                                        {

                                            System.Data.DataRow tempTemprow;
                                            // The first record only sets the tracked name, state
                                            // and time and makes sure a row exists for that name,
                                            // because there is no earlier record to measure from.
                                            if (ContorHead)
                                            {
                                                hname = CheckData.Check_Int(product_reader[GetResourceString(15286)]);
                                                sname = product_reader[GetResourceString(15234)].ToString();

                                                #region 可能1 工序列表表头没有 每人一行
                                                //先找到这行记录，如果这行记录为空进行初始化
                                                time = CheckData.local_DateTime((DateTime)product_reader[GetResourceString(15272)]);
                                                tempTemprow = c.OpeartorQualityTB.FindByoname(sname);

                                                if (tempTemprow == null)
                                                {
                                                    // A new row starts with 0 in its numeric columns and
                                                    // DateTime.MinValue, which is zero ticks, in its
                                                    // time columns, so the additions below start from an
                                                    // empty duration.
                                                    tempTemprow = c.OpeartorQualityTB.Rows.Add(sname, 0, DateTime.MinValue, DateTime.MinValue, 0, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue);
                                                }

                                                ContorHead = false;
                                                #endregion
                                            }
                                            else if (string.Compare(product_reader[GetResourceString(15234)].ToString(), sname, true) == 0)
                                            {
                                                // A record with the same name as the previous one
                                                // (compared ignoring case) closes the previous
                                                // interval, and its length is charged to the state
                                                // the previous record had. If an exception occurs
                                                // here it is swallowed, and the tracked name, state
                                                // and time keep the previous record's values.
                                                try
                                                {
                                                    tempTemprow = c.OpeartorQualityTB.FindByoname(sname);
                                                    if (tempTemprow == null)
                                                    {
                                                        tempTemprow = c.OpeartorQualityTB.Rows.Add(sname, 0, DateTime.MinValue, DateTime.MinValue, 0, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue);
                                                    }

                                                    // Durations are stored as DateTime values counted in
                                                    // ticks from MinValue. For example, a state-1 record
                                                    // at 08:00 followed by the same operator's record at
                                                    // 08:30 adds 30 minutes of ticks to the state-1
                                                    // column. A previous state other than 1, 2 or 3 adds
                                                    // nothing.
                                                    if (hname == 1)
                                                    {
                                                        tempTemprow[GetResourceString(570578)] = new DateTime(((DateTime)tempTemprow[GetResourceString(570578)]).Ticks + CheckData.local_DateTime((DateTime)product_reader[GetResourceString(15272)]).Ticks - time.Ticks);
                                                    }
                                                    else if (hname == 2)
                                                    {

                                                        tempTemprow[GetResourceString(570602)] = new DateTime(((DateTime)tempTemprow[GetResourceString(570602)]).Ticks + CheckData.local_DateTime((DateTime)product_reader[GetResourceString(15272)]).Ticks - time.Ticks);
                                                    }
                                                    else if (hname == 3)
                                                    {

                                                        tempTemprow[GetResourceString(570622)] = new DateTime(((DateTime)tempTemprow[GetResourceString(570622)]).Ticks + CheckData.local_DateTime((DateTime)product_reader[GetResourceString(15272)]).Ticks - time.Ticks);
                                                    }

                                                    // The current record becomes the start of the next
                                                    // interval.
                                                    hname = CheckData.Check_Int(product_reader[GetResourceString(15286)]);
                                                    sname = product_reader[GetResourceString(15234)].ToString();
                                                    time = CheckData.local_DateTime((DateTime)product_reader[GetResourceString(15272)]);
                                                    ContorHead = false;
                                                }
                                                catch { }
                                            }
                                            else//持续向表头添加
                                            {
                                                // When the name changes, the new operator's record
                                                // only starts a new interval, and the previous
                                                // operator's last interval is not added to any
                                                // column.
                                                hname = CheckData.Check_Int(product_reader[GetResourceString(15286)]);
                                                sname = product_reader[GetResourceString(15234)].ToString();
                                                time = CheckData.local_DateTime((DateTime)product_reader[GetResourceString(15272)]);
                                                tempTemprow = c.OpeartorQualityTB.FindByoname(sname);

                                                #region 可能2 工序列表表头没有 每人一行
                                                if (tempTemprow == null)
                                                {
                                                    tempTemprow = c.OpeartorQualityTB.Rows.Add(sname, 0, DateTime.MinValue, DateTime.MinValue, 0, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue);
                                                }
                                                #endregion

                                                ContorHead = false;
                                            }

                                        }
                                        catch (Exception e)
                                        {
                                            // A failure on one record is logged and the loop
                                            // continues with the next record, so a single bad
                                            // value does not stop the whole statistic.
                                            DebugLogger.debug(e.ToString());
                                        }


                                    }


                                    #endregion
                                }
                            }
                            #endregion

                            // The transaction is only read from and is committed after the reader
                            // and command are disposed.
                            transaction.Commit();
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure outside the per-record handler, such as opening the file, ends the
                    // read, and the rows added so far stay in c.
                    DebugLogger.debug(e.ToString());
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                    // AcceptChanges runs after every attempt, including failed ones, and marks all
                    // rows of c as unchanged, so row states cannot be used afterwards to tell
                    // which rows this call added.
                    c.AcceptChanges();
                }
            }
        }
        #endregion



        #region *****整理写生产管理->操作员质量统计表数据（得到姓名、登录时间和总时间等数据）*****
        //整理写生产管理->操作员质量统计表数据（得到姓名、登录时间和总时间等数据）
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SyncOperatorLogin(DateTime a, DateTime b, object txtoperotorNOvalue, ref OperatorLoginDS c)
        {
            // Works like SyncOperatorQuality, but it filters the query to a single operator and
            // adds one row per interval to OperatorLoginTB instead of keeping one row per name.
            string historyPath = null;

            a = CheckData.CN_DateTime(a);
            b = CheckData.CN_DateTime(b);

            historyPath = (string)DataImport.ColorKindImporter.PurgeTempFile(true);

            // temprow holds only the row most recently created and is not read again after it is
            // added.
            DataRow temprow;
            temprow = null;


            if (!string.IsNullOrEmpty(historyPath))
            {
                try
                {
                    //此处对history文件进行写入操作，用于保证此时读取数据库准确
                    LockHistoryClass.LockFlagEnter();
                    using (SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)Access.BrowserStartupHelper.ResolveFileName(historyPath)))
                    {
                        connection.Open();
                        using (SQLiteTransaction transaction = connection.BeginTransaction())
                        {
                            #region 签入签出记录表数据
                            string jqqj_sql = GetResourceString(625176);
                            using (SQLiteCommand jqqj_command = new SQLiteCommand(connection))
                            {
                                SQLiteParameter parameter_time1 = new SQLiteParameter(GetResourceString(43370), DbType.DateTime);
                                SQLiteParameter parameter_time2 = new SQLiteParameter(GetResourceString(43394), DbType.DateTime);
                                // The third parameter binds the operator value exactly as the
                                // caller passed it, and the same value is written into each new
                                // row's name column.
                                SQLiteParameter parameter_operatorno = new SQLiteParameter(GetResourceString(60628), DbType.String);
                                jqqj_command.Parameters.Add(parameter_time1);
                                jqqj_command.Parameters.Add(parameter_time2);
                                jqqj_command.Parameters.Add(parameter_operatorno);
                                parameter_time1.Value = a;
                                parameter_time2.Value = b;
                                parameter_operatorno.Value = txtoperotorNOvalue;
                                jqqj_command.CommandText = jqqj_sql;
                                using (System.Data.SQLite.SQLiteDataReader jqqj_reader = jqqj_command.ExecuteReader())
                                {
                                    int yn = 0;

                                    #region 所有状态都统计了，排除掉休息和返修状态
                                    // The whole table is treated as one sequence of intervals, and
                                    // only its last row can be open.
                                    while (jqqj_reader.Read())
                                    {
                                        yn = CheckData.Check_Int(jqqj_reader[GetResourceString(15286)]);

                                        // A non-4 record can open an interval, and a state-4
                                        // record closes the open one.
                                        if (yn != 4)
                                        {
                                            try
                                            {
                                                // A new row is added only when the table is empty or
                                                // its last row already has a value in the closing
                                                // column. For example, states 1, 1, 4, 2, 4 produce
                                                // two rows: the second 1 is ignored while the first
                                                // row is open, the first 4 closes row one, 2 opens
                                                // row two and the last 4 closes it.
                                                if (c.OperatorLoginTB.Rows.Count <= 0 || !c.OperatorLoginTB.Rows[c.OperatorLoginTB.Rows.Count - 1][GetResourceString(60990)].Equals(DBNull.Value))
                                                {
                                                    temprow = c.OperatorLoginTB.NewRow();
                                                    // The record's time, converted to local time, goes
                                                    // into the row's start column, and two further
                                                    // columns are copied unchanged from the record. The
                                                    // closing column stays DBNull until a state-4 record
                                                    // arrives.
                                                    temprow[GetResourceString(15234)] = txtoperotorNOvalue;
                                                    temprow[GetResourceString(61014)] = CheckData.local_DateTime(CheckData.Check_DateTime(jqqj_reader[GetResourceString(15272)]));
                                                    temprow[GetResourceString(15248)] = jqqj_reader[GetResourceString(15248)];
                                                    temprow[GetResourceString(15256)] = jqqj_reader[GetResourceString(15256)];
                                                    c.OperatorLoginTB.Rows.Add(temprow);
                                                }
                                            }
                                            catch
                                            {

                                            }

                                        }
                                        else if (c.OperatorLoginTB.Rows.Count > 0)
                                        {
                                            // A state-4 record writes its local time into the last
                                            // row, even when that row is already closed, so
                                            // consecutive 4s move the end time later. A 4 that
                                            // arrives while the table is empty is ignored.
                                            c.OperatorLoginTB.Rows[c.OperatorLoginTB.Rows.Count - 1][GetResourceString(60990)] = CheckData.local_DateTime(CheckData.Check_DateTime((DateTime)jqqj_reader[GetResourceString(15272)]));
                                        }

                                    }
                                    #endregion
                                }
                            }
                            #endregion

                            // As in the quality method, the transaction is committed only after
                            // all records have been read and the reader has been disposed.
                            transaction.Commit();
                        }
                    }
                }
                catch (Exception e)
                {
                    DebugLogger.debug(e.ToString());
                }
                finally
                {
                    // The lock is released in the finally block so that later readers of the
                    // history file are not blocked after an error.
                    LockHistoryClass.LockFlagExit();
                    // All rows of c are accepted whether or not the read succeeded, so a failure
                    // part of the way through leaves its partial intervals as unchanged rows.
                    c.AcceptChanges();
                }

            }
        }
        #endregion

        /// <summary>
        /// Returns the string that ResourceHost.ResourceLookup.rU6wnu7gqmO gives for the id, and
        /// every SQL text, parameter name and column name in this class depends on it.
        /// </summary>
        private static string GetResourceString(int id)
        {
            return (string)ResourceHost.ResourceLookup.rU6wnu7gqmO(id);
        }
    }
}
