/*
 * Brings one month of source chat records into the report data file. SyncSourceChatData first
 * reads the latest turn day stored for the month from the password-protected history database, and
 * returns early when nothing is newer than the start point. It then splits the range from the
 * start point up to the first day of the next month into chunks. It runs ThreadGetSourceDataDay on
 * one thread per chunk and waits on one event per thread. After CalculateSourceChatDay, it writes
 * each entry of the shared m_listSourceChatDay list into the result table in one transaction,
 * merging with stored rows only for days close to the configured start limit.
 */
using Newtonsoft.Json;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Threading;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 对话数据
    /// </summary>
    public partial class ChatData
    {
        /// <summary>
        /// 分析源数据
        /// </summary>
        /// <param name="dtMonth">数据月份</param>
        /// <param name="worker">进度条</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SyncSourceChatData(DateTime dtMonth, System.ComponentModel.BackgroundWorker worker)
        {
            // 开始时间
            DateTime dtBegin = dtMonth;

            // 后台配置的起始时间
            DateTime dtLimit = DateTime.MinValue;

            // 根据后台配置时间范围
            object objDate = GetStartDateIntervalLimit(dtMonth, ReportModel.ReportType.ChatSource, ReportModel.TimeType.Date);
            // A null result or DateTime.MinValue means no start is configured, so dtBegin stays at
            // dtMonth itself, which need not be midnight of the first day.
            if (null != objDate && (DateTime)objDate != DateTime.MinValue)
            {
                // 起始时间
                dtBegin = (DateTime)objDate;
                // dtLimit keeps the configured start for the write loop, where only days up to one
                // day after it are merged with stored rows; with no limit it stays MinValue and
                // every day is inserted directly.
                dtLimit = (DateTime)objDate;
            }

            // 月初
            DateTime dtMonthFirstDay = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);

            // 截止时间
            DateTime dtEnd = dtMonthFirstDay.AddMonths(1);

            // 最后记录时间
            DateTime dtLast = DateTime.MinValue;

            // 取得最后记录时间
            string sql = "select max(" + PublicClass.FIELD_NAME_TURNDAY + ") as " + PublicClass.FIELD_NAME_TURNDAY +
                " from " + PublicClass.TABLE_SOURCE_CHAT +
                " where " + PublicClass.FIELD_NAME_TURNDAY + " >= @" + PublicClass.FIELD_NAME_CHATRECORD_DATE_BEGIN +
                " and " + PublicClass.FIELD_NAME_TURNDAY + " < @" + PublicClass.FIELD_NAME_CHATRECORD_DATE_END;

            // 保存执行SQL的参数
            SQLiteParameter[] parameter = new SQLiteParameter[]{
                new SQLiteParameter(PublicClass.FIELD_NAME_CHATRECORD_DATE_BEGIN,DbType.Date),
                new SQLiteParameter(PublicClass.FIELD_NAME_CHATRECORD_DATE_END,DbType.Date)
            };

            // 修改参数
            parameter[0].Value = dtMonthFirstDay;
            // The max query always spans the whole calendar month, from its first day at midnight
            // up to but excluding the first day of the next month, whatever dtBegin is.
            parameter[1].Value = dtEnd;

            #region 检查、读取已有信息
            // Any exception while opening or reading the history database is logged and turns into
            // a false result before any reading thread is started.
            try
            {
                // 打开数据库
                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();

                    // Cancellation is checked right after opening and again after the max query,
                    // so a cancelled run returns false before any thread is created.
                    if (IsWorkCanceled(worker))
                    {
                        conn.Close();
                        return false;
                    }

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "Select REG_ID,REG_NAME,LRAGENT_ID,LRAGENT_DATE,LR_KEFU,ADMIN_ID,ADMIN_DATE,JIGOUMINGCHENG,BUMENDAIMA FROM CHATSAMPLEUSER";
                        cmd.ExecuteNonQuery();
                        // The same command object is reused for the max query, with its two date
                        // parameters added after the text is set.
                        cmd.CommandText = sql;
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter p in parameter)
                        {
                            cmd.Parameters.Add(p);
                        }

                        // max() yields a single row even when the month has no records, with a
                        // null value in that case.
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // A null column comes back as DBNull, whose ToString is empty, so
                                // a month with no records leaves dtLast at DateTime.MinValue.
                                if (reader[PublicClass.FIELD_NAME_TURNDAY] != null && reader[PublicClass.FIELD_NAME_TURNDAY].ToString().Length > 0)
                                {
                                    // The stored value is parsed from its string form with
                                    // Convert.ToDateTime, so it follows the current culture's date
                                    // parsing.
                                    dtLast = Convert.ToDateTime(reader[PublicClass.FIELD_NAME_TURNDAY].ToString());
                                }
                            }

                            reader.Close();
                        }
                    }

                    // 判断是否还能获取到数据
                    if (dtLast <= dtBegin)
                    {
                        // Returning true here means there is nothing newer to sync, including the
                        // empty-month case where dtLast is MinValue. Getting past this test
                        // guarantees dtBegin < dtLast < dtEnd, so the loop below starts at least
                        // one thread.
                        conn.Close();
                        return true;
                    }

                    // 判断是否已经取消
                    if (IsWorkCanceled(worker))
                    {
                        conn.Close();
                        return false;
                    }

                    // 关闭数据库
                    conn.Close();
                }
            }
            catch (Exception exc)
            {
                // The log text marks which step failed; the method reports failure without
                // touching the result file.
                PublicClass.WriteCheckLog("检查依据取得所需时间18-6发生错误" + exc.ToString());
                return false;
            }
            #endregion

            #region 多线程：分配线程读取数据
            // 每个线程处理的天数
            int days = 10;
            // The shared day list is replaced before any thread starts, and it is read only after
            // every thread has signalled and CalculateSourceChatDay has run.
            m_listSourceChatDay = new List<SourceChatDay>();
            List<EventWaitHandle> listWait = new List<EventWaitHandle>();
            // Chunks are laid end to end from dtBegin up to dtEnd, each ending one second before
            // the next begins, with one thread and one ManualResetEvent per chunk.
            while (dtBegin < dtEnd)
            {
                DateTime dtTo = dtBegin.AddDays(days);
                DateTime dtDay = new DateTime(dtTo.Year, dtTo.Month, dtTo.Day, 0, 0, 0);
                // The chunk end is midnight of the day ten days after the chunk start, moved one
                // day forward and then one second back, which gives 23:59:59 of that tenth day.
                // Example: a start on the 1st at 00:00 gives dtTo the 11th and dtDay the 12th at
                // 00:00, so the chunk ends on the 11th at 23:59:59.
                dtDay = dtDay.AddDays(1);

                // 线程结束时间
                DateTime dtThreadEnd = dtDay.AddSeconds(-1);
                // The last chunk is cut at dtEnd. In a 31-day month starting on the 1st, the
                // chunks are the 1st to 11th, the 12th to 22nd, and the 23rd until midnight of the
                // next month's first day, because the third end (the 2nd of the next month at
                // 23:59:59) is clamped.
                if (dtThreadEnd > dtEnd)
                {
                    dtThreadEnd = dtEnd;
                }

                // Each event starts unsignalled; the thread receives it in its tuple argument, and
                // WaitAll below blocks until every one of them is set.
                ManualResetEvent mre = new ManualResetEvent(false);
                listWait.Add(mre);
                // The tuple carries the chunk start, the chunk end, the worker used for
                // cancellation checks, and the event to set when the chunk is done.
                new Thread(new ParameterizedThreadStart(ThreadGetSourceDataDay)).Start(
                    new Tuple<DateTime, DateTime, System.ComponentModel.BackgroundWorker, EventWaitHandle>(dtBegin, dtThreadEnd, worker, mre));

                // One second past a chunk end is midnight of the following day. Once the end has
                // been clamped to dtEnd, this step moves dtBegin past dtEnd and ends the loop.
                dtBegin = dtThreadEnd.AddSeconds(1);
            }

            // 等待全部线程结束
            WaitHandle.WaitAll(listWait.ToArray());
            #endregion

            // A cancellation during the reading threads stops the run here, before anything is
            // written to the result file.
            if (IsWorkCanceled(worker))
            {
                return false;
            }

            #region 数据计算
            try
            {
                try
                {
                    // CalculateSourceChatDay runs on the calling thread after all readers have
                    // finished; the write loop uses m_listSourceChatDay in the state this call
                    // leaves it.
                    CalculateSourceChatDay();

                    string resultFile = PublicClass.GetReportDataFile();

                    // The order of this array defines both the insert column list and its
                    // parameter names. The first two entries, date and employee id, form the key
                    // of a result row.
                    string[] fields = new string[]{PublicClass.FIELD_NAME_CHATRECORD_DATE,PublicClass.FIELD_NAME_EMPLOYEE_ID,PublicClass.FIELD_NAME_TOTALCHAT,PublicClass.FIELD_NAME_TOTALCUSTOMER,
                    PublicClass.FIELD_NAME_NEWSEATID,PublicClass.FIELD_NAME_OLDSEATID,PublicClass.FIELD_NAME_PULLCHAT,PublicClass.FIELD_NAME_TURNCUSTOMER,
                    PublicClass.FIELD_NAME_SALECUST,PublicClass.FIELD_NAME_BUSINESSCUST,PublicClass.FIELD_NAME_TURNEFFECT};

                    // 查询已有记录
                    StringBuilder sqlSelect = new StringBuilder();

                    // 插入记录
                    StringBuilder sqlInsert = new StringBuilder();

                    // 更新记录
                    StringBuilder sqlUpdate = new StringBuilder();

                    sqlSelect.Append("select * from " + PublicClass.TABLE_SOURCE_RESULT + " where " +
                        PublicClass.FIELD_NAME_CHATRECORD_DATE + "=@" + PublicClass.FIELD_NAME_CHATRECORD_DATE + " and " +
                        PublicClass.FIELD_NAME_EMPLOYEE_ID + "=@" + PublicClass.FIELD_NAME_EMPLOYEE_ID);
                    // This gives "insert into table(a,b,...) values(@a,@b,...)", with each
                    // parameter named after its column.
                    sqlInsert.Append("insert into " + PublicClass.TABLE_SOURCE_RESULT + "(" + string.Join(",", fields) + ") values(@" + string.Join(",@", fields) + ")");

                    StringBuilder setPart = new StringBuilder();
                    // Starting at index 2 leaves the two key fields out of the set list, because
                    // they appear in the where clause instead.
                    for (int i = 2; i < fields.Length; i++)
                    {
                        if (setPart.Length > 0)
                        {
                            setPart.Append(",");
                        }
                        setPart.Append(fields[i] + "=@" + fields[i]);
                    }
                    sqlUpdate.Append("update " + PublicClass.TABLE_SOURCE_RESULT + " set " + setPart.ToString() + " where " +
                        PublicClass.FIELD_NAME_CHATRECORD_DATE + "=@" + PublicClass.FIELD_NAME_CHATRECORD_DATE + " and " +
                        PublicClass.FIELD_NAME_EMPLOYEE_ID + "=@" + PublicClass.FIELD_NAME_EMPLOYEE_ID);

                    // The result file is opened without a password, unlike the history file.
                    using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetConnectionString(resultFile)))
                    {
                        conn.Open();

                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            // The result table is created on first use. The effect column is text
                            // because it holds the string built by GetTurnEffectResult, while all
                            // the counts are int.
                            cmd.CommandText = "CREATE TABLE IF NOT EXISTS " + PublicClass.TABLE_SOURCE_RESULT + "(" + PublicClass.FIELD_NAME_CHATRECORD_DATE + " datetime," +
                            PublicClass.FIELD_NAME_EMPLOYEE_ID + " text," +
                            PublicClass.FIELD_NAME_TOTALCHAT + " int," +
                            PublicClass.FIELD_NAME_TOTALCUSTOMER + " int," +
                            PublicClass.FIELD_NAME_NEWSEATID + " int," +
                            PublicClass.FIELD_NAME_OLDSEATID + " int," +
                            PublicClass.FIELD_NAME_PULLCHAT + " int," +
                            PublicClass.FIELD_NAME_TURNCUSTOMER + " int," +
                            PublicClass.FIELD_NAME_SALECUST + " int," +
                            PublicClass.FIELD_NAME_BUSINESSCUST + " int," +
                            PublicClass.FIELD_NAME_TURNEFFECT + " text)";
                            cmd.ExecuteNonQuery();
                        }

                        // All rows of the run share one transaction, so a cancellation or a failed
                        // write rolls back every row this run has written.
                        SQLiteTransaction tranA = conn.BeginTransaction();

                        // 循环处理数据
                        foreach (SourceChatDay eachday in m_listSourceChatDay)
                        {
                            // 是否为新记录
                            bool tt = true;

                            // Cancellation is checked before each row, so a cancel part-way
                            // through leaves the result table as it was before this run.
                            if (IsWorkCanceled(worker))
                            {
                                tranA.Rollback();
                                conn.Close();
                                return false;
                            }

                            // 判断是否是新的日期
                            if (dtLimit == DateTime.MinValue || dtLimit.AddDays(1) < eachday.Workday)
                            {
                                // This branch inserts without looking for an existing row. It is
                                // taken when no start limit is configured, or when the day lies
                                // more than one day after the limit. Example: with the limit on
                                // the 5th at 00:00, dtLimit.AddDays(1) is the 6th at 00:00. A day
                                // of the 7th is inserted here, while days up to the 6th at 00:00
                                // go to the merge branch.
                                parameter = new SQLiteParameter[]
                                {
                                    new SQLiteParameter(PublicClass.FIELD_NAME_CHATRECORD_DATE,DbType.Date),
                                    new SQLiteParameter(PublicClass.FIELD_NAME_EMPLOYEE_ID,DbType.String),
                                    new SQLiteParameter(PublicClass.FIELD_NAME_TOTALCHAT,DbType.Int32),
                                    new SQLiteParameter(PublicClass.FIELD_NAME_TOTALCUSTOMER,DbType.Int32),
                                    new SQLiteParameter(PublicClass.FIELD_NAME_NEWSEATID,DbType.Int32),
                                    new SQLiteParameter(PublicClass.FIELD_NAME_OLDSEATID,DbType.Int32),
                                    new SQLiteParameter(PublicClass.FIELD_NAME_PULLCHAT,DbType.Int32),
                                    new SQLiteParameter(PublicClass.FIELD_NAME_TURNCUSTOMER,DbType.Int32),
                                    new SQLiteParameter(PublicClass.FIELD_NAME_SALECUST,DbType.Int32),
                                    new SQLiteParameter(PublicClass.FIELD_NAME_BUSINESSCUST,DbType.Int32),
                                    new SQLiteParameter(PublicClass.FIELD_NAME_TURNEFFECT,DbType.String)
                                };

                                // 赋值
                                parameter[0].Value = eachday.Workday;
                                parameter[1].Value = eachday.LrcsNo;
                                parameter[2].Value = eachday.Chat;
                                parameter[3].Value = eachday.Customer;
                                parameter[4].Value = eachday.Newseatchat;
                                parameter[5].Value = eachday.Oldseatchat;
                                parameter[6].Value = eachday.Pull;
                                parameter[7].Value = eachday.Turncust;
                                parameter[8].Value = eachday.Salecust;
                                parameter[9].Value = eachday.Businesscust;
                                // The effect counts are stored as a single text value, built by
                                // GetTurnEffectResult from the day's dictionary.
                                parameter[10].Value = GetTurnEffectResult(eachday.turneffect);
                                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                                {
                                    cmd.Transaction = tranA;
                                    cmd.CommandText = sqlInsert.ToString();
                                    cmd.CommandType = CommandType.Text;
                                    foreach (SQLiteParameter p in parameter)
                                    {
                                        cmd.Parameters.Add(p);
                                    }

                                    // An insert that reports zero affected rows counts as a
                                    // failure: the transaction is rolled back and the method
                                    // returns false.
                                    int count = cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                    if (count == 0)
                                    {
                                        tranA.Rollback();
                                        conn.Close();
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                // Days near the limit may already have a stored row from an
                                // earlier run, so the row for this date and employee id is looked
                                // up first.
                                parameter = new SQLiteParameter[]
                                {
                                    new SQLiteParameter(PublicClass.FIELD_NAME_CHATRECORD_DATE,DbType.Date),
                                    new SQLiteParameter(PublicClass.FIELD_NAME_EMPLOYEE_ID,DbType.String)
                                };
                                parameter[0].Value = eachday.Workday;
                                parameter[1].Value = eachday.LrcsNo;
                                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                                {
                                    cmd.Transaction = tranA;
                                    cmd.CommandText = sqlSelect.ToString();
                                    cmd.CommandType = CommandType.Text;
                                    foreach (SQLiteParameter p in parameter)
                                    {
                                        cmd.Parameters.Add(p);
                                    }

                                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                                    {
                                        if (reader.Read())
                                        {
                                            // Finding a row clears the flag, so the update path is
                                            // used instead of an insert.
                                            tt = false;
                                            int chat = 0;
                                            // Each stored count is parsed from its text form. A
                                            // value that fails to parse, such as a null column,
                                            // counts as 0.
                                            int.TryParse(reader[PublicClass.FIELD_NAME_TOTALCHAT].ToString(), out chat);
                                            int customer = 0;
                                            int.TryParse(reader[PublicClass.FIELD_NAME_TOTALCUSTOMER].ToString(), out customer);
                                            int newseatchat = 0;
                                            int.TryParse(reader[PublicClass.FIELD_NAME_NEWSEATID].ToString(), out newseatchat);
                                            int oldseatid = 0;
                                            int.TryParse(reader[PublicClass.FIELD_NAME_OLDSEATID].ToString(), out oldseatid);
                                            int pull = 0;
                                            int.TryParse(reader[PublicClass.FIELD_NAME_PULLCHAT].ToString(), out pull);
                                            int turncust = 0;
                                            int.TryParse(reader[PublicClass.FIELD_NAME_TURNCUSTOMER].ToString(), out turncust);
                                            int salecust = 0;
                                            int.TryParse(reader[PublicClass.FIELD_NAME_SALECUST].ToString(), out salecust);
                                            int bustmoney = 0;
                                            int.TryParse(reader[PublicClass.FIELD_NAME_BUSINESSCUST].ToString(), out bustmoney);
                                            // 成效解析处理
                                            string ltEffect = reader[PublicClass.FIELD_NAME_TURNEFFECT].ToString();
                                            // The stored effect text is turned back into
                                            // key-to-count pairs by GetTurnEffecatValue.
                                            Dictionary<int, int> ltEffectDict = GetTurnEffecatValue(ltEffect);

                                            if (ltEffectDict.Count > 0)
                                            {
                                                // Counts are added per key, and keys that exist only
                                                // in the stored row are added to the day's
                                                // dictionary. Example: stored {1:2, 3:1} merged with
                                                // new {1:4} gives {1:6, 3:1}.
                                                foreach (var item in ltEffectDict)
                                                {
                                                    int key = item.Key;
                                                    if (eachday.turneffect.ContainsKey(item.Key))
                                                    {
                                                        eachday.turneffect[key] = eachday.turneffect[key] + item.Value;
                                                    }
                                                    else
                                                    {
                                                        eachday.turneffect.Add(item.Key, item.Value);
                                                    }
                                                }
                                            }

                                            // The day's new counts are increased by the stored
                                            // ones, so the update below writes the combined totals
                                            // rather than replacing the old values.
                                            eachday.Chat = eachday.Chat + chat;
                                            eachday.Customer = eachday.Customer + customer;
                                            eachday.Newseatchat = eachday.Newseatchat + newseatchat;
                                            eachday.Oldseatchat = eachday.Oldseatchat + oldseatid;
                                            eachday.Pull = eachday.Pull + pull;
                                            eachday.Turncust = eachday.Turncust + turncust;
                                            eachday.Salecust = eachday.Salecust + salecust;
                                            eachday.Businesscust = eachday.Businesscust + bustmoney;
                                        }

                                        reader.Close();
                                    }
                                }

                                // With no stored row, the day is inserted exactly as in the first
                                // branch.
                                if (tt)
                                {
                                    parameter = new SQLiteParameter[]
                                    {
                                        new SQLiteParameter(PublicClass.FIELD_NAME_CHATRECORD_DATE,DbType.Date),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_EMPLOYEE_ID,DbType.String),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_TOTALCHAT,DbType.Int32),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_TOTALCUSTOMER,DbType.Int32),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_NEWSEATID,DbType.Int32),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_OLDSEATID,DbType.Int32),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_PULLCHAT,DbType.Int32),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_TURNCUSTOMER,DbType.Int32),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_SALECUST,DbType.Int32),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_BUSINESSCUST,DbType.Int32),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_TURNEFFECT,DbType.String)
                                    };

                                    // 设置参数
                                    parameter[0].Value = eachday.Workday;
                                    parameter[1].Value = eachday.LrcsNo;
                                    parameter[2].Value = eachday.Chat;
                                    parameter[3].Value = eachday.Customer;
                                    parameter[4].Value = eachday.Newseatchat;
                                    parameter[5].Value = eachday.Oldseatchat;
                                    parameter[6].Value = eachday.Pull;
                                    parameter[7].Value = eachday.Turncust;
                                    parameter[8].Value = eachday.Salecust;
                                    parameter[9].Value = eachday.Businesscust;
                                    parameter[10].Value = GetTurnEffectResult(eachday.turneffect);
                                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                                    {
                                        cmd.Transaction = tranA;
                                        cmd.CommandText = sqlInsert.ToString();
                                        cmd.CommandType = CommandType.Text;
                                        foreach (SQLiteParameter p in parameter)
                                        {
                                            cmd.Parameters.Add(p);
                                        }

                                        int count = cmd.ExecuteNonQuery();
                                        cmd.Parameters.Clear();
                                        if (count == 0)
                                        {
                                            tranA.Rollback();
                                            conn.Close();
                                            return false;
                                        }
                                    }
                                }
                                else
                                {
                                    // The update binds all eleven parameters; the two key ones are
                                    // used only by the where clause.
                                    parameter = new SQLiteParameter[]
                                    {
                                        new SQLiteParameter(PublicClass.FIELD_NAME_CHATRECORD_DATE,DbType.Date),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_EMPLOYEE_ID,DbType.String),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_TOTALCHAT,DbType.Int32),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_TOTALCUSTOMER,DbType.Int32),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_NEWSEATID,DbType.Int32),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_OLDSEATID,DbType.Int32),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_PULLCHAT,DbType.Int32),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_TURNCUSTOMER,DbType.Int32),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_SALECUST,DbType.Int32),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_BUSINESSCUST,DbType.Int32),
                                        new SQLiteParameter(PublicClass.FIELD_NAME_TURNEFFECT,DbType.String)
                                    };

                                    parameter[0].Value = eachday.Workday;
                                    parameter[1].Value = eachday.LrcsNo;
                                    parameter[2].Value = eachday.Chat;
                                    parameter[3].Value = eachday.Customer;
                                    parameter[4].Value = eachday.Newseatchat;
                                    parameter[5].Value = eachday.Oldseatchat;
                                    parameter[6].Value = eachday.Pull;
                                    parameter[7].Value = eachday.Turncust;
                                    parameter[8].Value = eachday.Salecust;
                                    parameter[9].Value = eachday.Businesscust;
                                    parameter[10].Value = GetTurnEffectResult(eachday.turneffect);
                                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                                    {
                                        cmd.Transaction = tranA;
                                        cmd.CommandText = sqlUpdate.ToString();
                                        cmd.CommandType = CommandType.Text;
                                        foreach (SQLiteParameter p in parameter)
                                        {
                                            cmd.Parameters.Add(p);
                                        }

                                        // An update that affects zero rows also ends the run with
                                        // a rollback and a false result.
                                        int count = cmd.ExecuteNonQuery();
                                        cmd.Parameters.Clear();
                                        if (count == 0)
                                        {
                                            tranA.Rollback();
                                            conn.Close();
                                            return false;
                                        }
                                    }
                                }
                            }
                        }

                        // The commit happens only after every day has been written with no
                        // cancellation and no failed write.
                        tranA.Commit();
                        conn.Close();
                    }
                }
                catch (Exception exc)
                {
                    // An exception during calculation or writing is logged and reported as false,
                    // and the finally block still runs.
                    PublicClass.WriteCheckLog("对话数据写入发生错误" + exc.ToString());
                    return false;
                }
            }
            finally
            {
                // Clearing all SQLite connection pools closes the pooled connections, so the
                // database files are not held open after any exit from the calculation and writing
                // stage.
                SQLiteConnection.ClearAllPools();
            }
            #endregion

            // The completion log records the month and the latest turn day found in the history
            // database, and it is written only on a successful run.
            PublicClass.QualityReportWriteLog(dtMonth, "对话源数据同步完成", dtLast);
            return true;
        }
    }
}
