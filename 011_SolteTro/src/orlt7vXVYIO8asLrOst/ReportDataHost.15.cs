/*
 * Counts OperatorChat records from the SQLite database into per-month or per-day rows of an
 * OperatorChatDS, and returns that dataset. Both methods make the dates whole days, open one
 * connection between SQLiteHelper.BeginMulti and EndMulti, and query each period with the same
 * parameterised SELECT, optionally filtered by type. Each record read adds to up to eight counters
 * in the period's row, chosen by its status, flag and level values and, for levels 5 to 7, by
 * GetChatKind. Errors are logged rather than thrown, so the caller always gets a dataset, which
 * may be empty or only partly filled.
 */
using System;
using System.Data;
using SolteTro.Utility;
using SolteTro.DB;
using SolteTro.LR.DS;

namespace orlt7vXVYIO8asLrOst
{
    /// <summary>
    /// 统计分析
    /// </summary>
    internal partial class ReportDataHost
    {
        /// <summary>
        /// 获取人员统计。
        /// </summary>
        public static OperatorChatDS BuildMonthlyChatDataSet(DateTime p_DateStart, DateTime p_DateEnd, object type)
        {
            // Dropping the time of day means the month arithmetic and the later AddMonths calls
            // work on whole dates only.
            p_DateStart = p_DateStart.Date;
            p_DateEnd = p_DateEnd.Date;

            // OperatorChatDS local variable
            OperatorChatDS t_OperatorChatDS = new OperatorChatDS();

            // If no database file path is returned, nothing is queried and the empty dataset is
            // returned.
            string t_DbFile = (string)GlobalConfig.GetDBFile(true);

            if (!String.IsNullOrEmpty(t_DbFile))
            {
                try
                {
                    // BeginMulti is paired with EndMulti in the outer finally, so it is ended
                    // whether the queries succeed or throw.
                    SQLiteHelper.BeginMulti();
                    System.Data.SQLite.SQLiteConnection t_conMulti = new System.Data.SQLite.SQLiteConnection(SQLiteHelper.GetConnectionString(t_DbFile));

                    try
                    {
                        t_conMulti.Open();

                        // The Month count
                        int monthCount = p_DateEnd.Month - p_DateStart.Month + (p_DateEnd.Year - p_DateStart.Year) * 12;

                        // The loop is inclusive, so both end months are counted; for example,
                        // 2023-11-15 to 2024-02-03 gives 2 - 11 + 12 = 3, and i runs 0 to 3 for
                        // four months, November to February.
                        for (int i = 0; i <= monthCount; i++)
                        {
                            // 月份起始时间
                            var monthBegin = p_DateStart.AddMonths(i);
                            // 月份开始时间
                            DateTime t_DateRangeStart = new DateTime(monthBegin.Year, monthBegin.Month, 1, 0, 0, 0, 1);
                            // 月份结束时间，下个月减去2毫秒等于当前月的结束
                            DateTime t_DateRangeEnd = t_DateRangeStart.AddMonths(1).AddMilliseconds(-2);

                            // Truncating gives the month's first and last days at midnight; for
                            // March 2024, 2024-03-01 00:00:00.001 becomes 2024-03-01, and
                            // 2024-04-01 00:00:00.001 minus 2 ms (2024-03-31 23:59:59.999) becomes
                            // 2024-03-31 00:00.
                            t_DateRangeStart = t_DateRangeStart.Date;
                            t_DateRangeEnd = t_DateRangeEnd.Date;

                            // Each month's query runs in its own transaction, committed after that
                            // month's reader is done.
                            System.Data.SQLite.SQLiteTransaction t_Transaction = (System.Data.SQLite.SQLiteTransaction)t_conMulti.BeginTransaction();

                            try
                            {
                                // The type clause is added under the same non-empty test as the
                                // @Type parameter below, so the SQL and its parameters stay in
                                // step.
                                string t_SQL = "SELECT * FROM OperatorChat WHERE OC_DateTime>=@DateStart AND OC_DateTime<=@DateEnd " + (String.IsNullOrEmpty((string)type) ? "" : "AND type=@Type");

                                using (System.Data.SQLite.SQLiteCommand t_CommandQuery = new System.Data.SQLite.SQLiteCommand(t_conMulti))
                                {
                                    // The dates are bound as DbType.DateTime with DateTime values,
                                    // unlike the daily method, which binds values from
                                    // DBConvert.DateTimeToLong.
                                    System.Data.SQLite.SQLiteParameter t_ParamQueryDate = new System.Data.SQLite.SQLiteParameter("@DateStart", System.Data.DbType.DateTime);
                                    System.Data.SQLite.SQLiteParameter t_ParamQueryDate2 = new System.Data.SQLite.SQLiteParameter("@DateEnd", System.Data.DbType.DateTime);

                                    t_CommandQuery.Parameters.Add(t_ParamQueryDate);
                                    t_CommandQuery.Parameters.Add(t_ParamQueryDate2);

                                    if (!String.IsNullOrEmpty((string)type))
                                    {
                                        t_CommandQuery.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Type", type));
                                    }

                                    // 起始时间
                                    t_ParamQueryDate.Value = t_DateRangeStart;

                                    // 结束时间
                                    t_ParamQueryDate2.Value = t_DateRangeEnd;

                                    t_CommandQuery.CommandText = t_SQL;

                                    // Query the DataReader with DateTime Range
                                    using (System.Data.SQLite.SQLiteDataReader dr = (System.Data.SQLite.SQLiteDataReader)t_CommandQuery.ExecuteReader())
                                    {
                                        // Each record adds to the counters of this month's row, so
                                        // the totals build up one record at a time.
                                        while (dr.Read())
                                        {
                                            int t_Status = Convert.ToInt32(dr.GetValue(dr.GetOrdinal((string)GetLocalizedText(45478))));
                                            int t_Flag = Convert.ToInt32(dr.GetValue(dr.GetOrdinal((string)GetLocalizedText(45500))));
                                            int t_Level = Convert.ToInt32(dr.GetValue(dr.GetOrdinal((string)GetLocalizedText(45458))));

                                            // Rows are keyed by monthBegin, which keeps the start
                                            // date's day clamped by AddMonths (start 2024-01-31
                                            // gives 2024-02-29 for i = 1), not the first of the
                                            // month.
                                            DataRow myRow = (DataRow)FindCountMonthByTime(GetCountMonth(t_OperatorChatDS), monthBegin);

                                            // Rows are created only when a record is found, so a
                                            // month with no matching records has no row in the
                                            // result.
                                            if (myRow == null)
                                            {
                                                // The row is the key plus eight counters set to int
                                                // zero; the (int) casts below depend on these cells
                                                // holding boxed ints.
                                                myRow = (DataRow)AddRow(GetRows(GetCountMonth(t_OperatorChatDS)), new object[] { monthBegin, 0, 0, 0, 0, 0, 0, 0, 0 });
                                            }

                                            // This counter is kept apart from the level test, so
                                            // status 2 is counted at any level.
                                            if (t_Status == 2)
                                            {
                                                myRow[(string)GetLocalizedText(608624)] = (int)myRow[(string)GetLocalizedText(608624)] + 1;
                                            }

                                            // Only records with level above 1 reach the remaining
                                            // counters; a level 0 or 1 record can at most touch
                                            // the status-2 counter.
                                            if (t_Level > 1)
                                            {
                                                myRow[(string)GetLocalizedText(570460)] = (int)myRow[(string)GetLocalizedText(570460)] + 1;

                                                // The flag splits the level-above-1 records in two,
                                                // so those two counters always add up to the
                                                // level-above-1 counter.
                                                if (t_Flag == 2)
                                                {
                                                    myRow[(string)GetLocalizedText(608656)] = (int)myRow[(string)GetLocalizedText(608656)] + 1;
                                                }
                                                else
                                                {
                                                    myRow[(string)GetLocalizedText(34590)] = (int)myRow[(string)GetLocalizedText(34590)] + 1;
                                                }

                                                // Counted only inside the level test, so a status 1
                                                // record with level 1 or below is not counted here.
                                                if (t_Status == 1)
                                                {
                                                    myRow[(string)GetLocalizedText(34630)] = (int)myRow[(string)GetLocalizedText(34630)] + 1;
                                                }

                                                // Only levels 5 to 7 read the two extra columns and
                                                // call GetChatKind; kinds other than 5, 6 or 7
                                                // change nothing. For example, status 1, flag 0,
                                                // level 6, kind 7 adds to the level, non-flag-2,
                                                // status-1 and kind-7 counters.
                                                if (t_Level >= 5 && t_Level <= 7)
                                                {
                                                    int t_KindArg1 = Convert.ToInt32(dr.GetValue(dr.GetOrdinal((string)GetLocalizedText(46792))));
                                                    int t_KindArg2 = Convert.ToInt32(dr.GetValue(dr.GetOrdinal((string)GetLocalizedText(46816))));
                                                    int t_Kind = GetChatKind(t_Level, t_KindArg1, t_KindArg2);

                                                    if (t_Kind == 5)
                                                    {
                                                        myRow[(string)GetLocalizedText(1746)] = (int)myRow[(string)GetLocalizedText(1746)] + 1;
                                                    }
                                                    else if (t_Kind == 6)
                                                    {
                                                        myRow[(string)GetLocalizedText(34744)] = (int)myRow[(string)GetLocalizedText(34744)] + 1;
                                                    }
                                                    else if (t_Kind == 7)
                                                    {
                                                        myRow[(string)GetLocalizedText(34756)] = (int)myRow[(string)GetLocalizedText(34756)] + 1;
                                                    }
                                                }
                                            }

                                            // Accepting each row after its update keeps the table
                                            // free of pending changes while it is being filled.
                                            myRow.AcceptChanges();
                                        }
                                    }
                                }

                                // Reached only if every record of the month was read without
                                // error; an exception skips the commit and the finally still
                                // disposes the transaction.
                                t_Transaction.Commit();
                            }
                            finally
                            {
                                if (t_Transaction != null)
                                {
                                    t_Transaction.Dispose();
                                }
                            }
                        }
                    }
                    finally
                    {
                        // The connection is disposed even when a month's query throws, before the
                        // outer catch logs the error.
                        if (t_conMulti != null)
                        {
                            t_conMulti.Dispose();
                        }
                    }
                }
                catch (Exception e)
                {
                    // Failures end up here and are only logged, so the dataset is returned with
                    // whatever months were counted before the failure.
                    LogHelper.WriteError(e.ToString());
                }
                finally
                {
                    SQLiteHelper.EndMulti();
                    // Accepting on the whole dataset leaves every table in the Unchanged state for
                    // the caller.
                    t_OperatorChatDS.AcceptChanges();
                }
            }

            return t_OperatorChatDS;
        }

        /// <summary>
        /// 获取人员每天统计。
        /// </summary>
        public static OperatorChatDS BuildDailyChatDataSet(DateTime p_DateStart, DateTime p_DateEnd, object type)
        {
            // 这两个变量用来描述从哪天到哪天，按天查询数据库
            p_DateStart = p_DateStart.Date;
            // Both dates become midnight, so each day window below starts at 00:00.
            p_DateEnd = p_DateEnd.Date;

            // OperatorChatDS local variable
            OperatorChatDS t_OperatorChatDS = new OperatorChatDS();

            // As in the monthly method, an empty path returns the empty dataset without a query.
            string t_DbFile = (string)GlobalConfig.GetDBFile(true);

            if (!String.IsNullOrEmpty(t_DbFile))
            {
                try
                {
                    // 批量处理开始
                    SQLiteHelper.BeginMulti();

                    // 数据库连接
                    System.Data.SQLite.SQLiteConnection m_Conn = new System.Data.SQLite.SQLiteConnection(SQLiteHelper.GetConnectionString(t_DbFile));

                    try
                    {
                        // 打开连接
                        m_Conn.Open();

                        // Unlike the monthly method, one transaction covers every day's query and
                        // is committed once at the end.
                        System.Data.SQLite.SQLiteTransaction transaction = (System.Data.SQLite.SQLiteTransaction)m_Conn.BeginTransaction();

                        try
                        {
                            // SQL查询条件字句
                            string t_SQL = "SELECT * FROM OperatorChat WHERE OC_DateTime>=@DateStart AND OC_DateTime<=@DateEnd " + (String.IsNullOrEmpty((string)type) ? "" : "AND type=@Type");

                            // 实例化SQLiteCommand对象
                            using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(m_Conn))
                            {
                                // The parameter objects are created once and their values are
                                // replaced on every day, so one command serves all the day
                                // queries.
                                System.Data.SQLite.SQLiteParameter t_ParamQueryDate = new System.Data.SQLite.SQLiteParameter("@DateStart", System.Data.DbType.DateTime);

                                System.Data.SQLite.SQLiteParameter t_ParamQueryDate2 = new System.Data.SQLite.SQLiteParameter("@DateEnd", System.Data.DbType.DateTime);

                                // 添加参数
                                cmd.Parameters.Add(t_ParamQueryDate);
                                cmd.Parameters.Add(t_ParamQueryDate2);

                                // This test must agree with the one building the SQL, or the
                                // statement and its parameters would not match.
                                if (!String.IsNullOrEmpty((string)type))
                                {
                                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Type", type));
                                }

                                // The text is set once before the loop; only parameter values
                                // change between runs.
                                cmd.CommandText = t_SQL;

                                // 这里用来描述在这个时间段内  有几天，就要从数据库里读几次
                                for (int i = 0; i < p_DateEnd.Day; i++)
                                {
                                    // The loop runs as many times as the end date's day of month,
                                    // counting from the start date: 2024-03-01 to 2024-03-10 gives
                                    // ten days, 1 to 10, and 2024-03-05 to 2024-03-10 also gives
                                    // ten, 5 to 14.
                                    DateTime t_DateRangeStart = p_DateStart.AddDays(i);

                                    // Both bounds are inclusive, so a record stamped exactly at
                                    // the next midnight matches this day and the next.
                                    DateTime t_DateRangeEnd = t_DateRangeStart.AddDays(1);

                                    // Both bounds are converted with DBConvert.DateTimeToLong
                                    // before binding, so the query compares OC_DateTime with those
                                    // converted values.
                                    t_ParamQueryDate.Value = DBConvert.DateTimeToLong(t_DateRangeStart);
                                    t_ParamQueryDate2.Value = DBConvert.DateTimeToLong(t_DateRangeEnd);

                                    // A zeroed row is added for every day before its query, so
                                    // days with no records still appear with all counters at zero.
                                    AddRow(GetRows(GetCountMonth(t_OperatorChatDS)), new object[] { t_DateRangeStart, 0, 0, 0, 0, 0, 0, 0, 0 });

                                    // Query the DataReader with DateTime Range
                                    using (System.Data.SQLite.SQLiteDataReader dr = (System.Data.SQLite.SQLiteDataReader)cmd.ExecuteReader())
                                    {
                                        // The reader is disposed at the end of each day by its
                                        // using block, so the command can run again for the next
                                        // day on the same connection.
                                        while (dr.Read())
                                        {
                                            int t_Status = Convert.ToInt32(dr.GetValue(dr.GetOrdinal((string)GetLocalizedText(45478))));
                                            int t_Flag = Convert.ToInt32(dr.GetValue(dr.GetOrdinal((string)GetLocalizedText(45500))));
                                            int t_Level = Convert.ToInt32(dr.GetValue(dr.GetOrdinal((string)GetLocalizedText(45458))));

                                            // This normally finds the row just added for the day;
                                            // the fallback add below runs only if the lookup
                                            // returns null.
                                            DataRow t_DataRow = (DataRow)FindCountMonthByTime(GetCountMonth(t_OperatorChatDS), t_DateRangeStart);

                                            if (t_DataRow == null)
                                            {
                                                // The fallback uses the same nine-value layout as
                                                // the pre-added row: the day, then eight int zeros.
                                                t_DataRow = (DataRow)AddRow(GetRows(GetCountMonth(t_OperatorChatDS)), new object[] { t_DateRangeStart, 0, 0, 0, 0, 0, 0, 0, 0 });
                                            }

                                            // The counting rules are the same as in the monthly
                                            // method, applied to the current day's row.
                                            if (t_Status == 2)
                                            {
                                                t_DataRow[(string)GetLocalizedText(608624)] = (int)t_DataRow[(string)GetLocalizedText(608624)] + 1;
                                            }

                                            // Levels of 1 or below skip every counter in this
                                            // block.
                                            if (t_Level > 1)
                                            {
                                                t_DataRow[(string)GetLocalizedText(570460)] = (int)t_DataRow[(string)GetLocalizedText(570460)] + 1;

                                                if (t_Flag == 2)
                                                {
                                                    t_DataRow[(string)GetLocalizedText(608656)] = (int)t_DataRow[(string)GetLocalizedText(608656)] + 1;
                                                }
                                                else
                                                {
                                                    t_DataRow[(string)GetLocalizedText(34590)] = (int)t_DataRow[(string)GetLocalizedText(34590)] + 1;
                                                }

                                                if (t_Status == 1)
                                                {
                                                    t_DataRow[(string)GetLocalizedText(34630)] = (int)t_DataRow[(string)GetLocalizedText(34630)] + 1;
                                                }

                                                // GetChatKind is called only for levels 5 to 7, and
                                                // only kinds 5, 6 and 7 are counted.
                                                if (t_Level >= 5 && t_Level <= 7)
                                                {
                                                    int t_KindArg1 = Convert.ToInt32(dr.GetValue(dr.GetOrdinal((string)GetLocalizedText(46792))));
                                                    int t_KindArg2 = Convert.ToInt32(dr.GetValue(dr.GetOrdinal((string)GetLocalizedText(46816))));
                                                    int t_Kind = GetChatKind(t_Level, t_KindArg1, t_KindArg2);

                                                    if (t_Kind == 5)
                                                    {
                                                        t_DataRow[(string)GetLocalizedText(1746)] = (int)t_DataRow[(string)GetLocalizedText(1746)] + 1;
                                                    }
                                                    else if (t_Kind == 6)
                                                    {
                                                        t_DataRow[(string)GetLocalizedText(34744)] = (int)t_DataRow[(string)GetLocalizedText(34744)] + 1;
                                                    }
                                                    else if (t_Kind == 7)
                                                    {
                                                        t_DataRow[(string)GetLocalizedText(34756)] = (int)t_DataRow[(string)GetLocalizedText(34756)] + 1;
                                                    }
                                                }
                                            }

                                            // Each updated row is accepted at once, as in the
                                            // monthly method.
                                            t_DataRow.AcceptChanges();
                                        }
                                    }
                                }
                            }

                            // Committed once after all days are read; if any day throws, no commit
                            // happens and the finally disposes the transaction.
                            transaction.Commit();
                        }
                        finally
                        {
                            if (transaction != null)
                            {
                                transaction.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        // Disposed in a finally so the connection closes even when a day's read
                        // fails.
                        if (m_Conn != null)
                        {
                            m_Conn.Dispose();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    // As in the monthly method, the error is only logged and the dataset built so
                    // far is still returned.
                    LogHelper.WriteError(Ex.ToString());
                }
                finally
                {
                    // 批量处理结束
                    SQLiteHelper.EndMulti();

                    // EndMulti matches the BeginMulti above, and AcceptChanges leaves the whole
                    // dataset Unchanged before it is returned.
                    t_OperatorChatDS.AcceptChanges();
                }
            }

            return t_OperatorChatDS;
        }
    }
}
