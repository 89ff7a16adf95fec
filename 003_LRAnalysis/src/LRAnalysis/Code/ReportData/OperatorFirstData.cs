/*
 * Builds per-operator statistics on first reception from a SQLite talk history and returns them as
 * JSON-like text for reports. StartSyncOperatorFirstData splits a date range into months. For each
 * month, SyncOperatorFirstData reads history rows newer than that month's stored flag, groups them
 * by day and first operator, adds them onto the operatorfirst rows of the cache database under
 * PublicClass's flag lock, and then moves the flag forward. GetOperatorFirstJSON reads those
 * cached rows back through GetOperatorFirstData, while GetAdvancedQueryData and
 * GetOperatorFirstContrast aggregate the history file directly with optional substring filters.
 * The long-running methods poll the BackgroundWorker's CancellationPending and return early when
 * it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data.SQLite;
using System.Data;
using LRAnalysis.Code.ReportModel;
using Net.HtmlUI;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// Has no fields, and every method opens its own connection, so the only state shared between
    /// calls lives in the cache database, the history file and the flags kept by FlagData.
    /// </summary>
    public class OperatorFirstData
    {
        /// <summary>
        /// 获取客服首次接待客户数据
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<OperatorFirst> GetOperatorFirstData(DateTime dtStart, DateTime dtEnd)
        {
            // 创建返回结果
            List<OperatorFirst> lstNewCustomers = new List<OperatorFirst>();

            StringBuilder strSql = new StringBuilder();

            // Sums the cached per-day rows over an inclusive range, kdate from start up to and
            // including end, giving one row per operator ordered by total talk count descending.
            // For example, two cached days of 4 and 6 talks for one operator give a single row
            // with talkcount 10.
            strSql.Append(@"select firstoperator,sum(yxtalkcount)yxtalkcount,sum(talkcount)talkcount,sum(pcount)pcount,sum(hcount)hcount,sum(jcount)jcount from operatorfirst where kdate >= @BeginDate and kdate <= @EndDate group by firstoperator order by sum(talkcount) desc ");
            SQLiteParameter[] para =
            {
                new SQLiteParameter("@BeginDate",DbType.Date),
                new SQLiteParameter("@EndDate",DbType.Date)
            };

            para[0].Value = dtStart;
            para[1].Value = dtEnd;

            try
            {
                //获取当前缓存文件

                String strFileName = PublicClass.GetCacheFile();

                // Reads the cache file named by PublicClass.GetCacheFile, which is the same file
                // SyncOperatorFirstData writes its per-day rows into.
                using (SQLiteConnection SQLiteConn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(strFileName)))
                {
                    SQLiteConn.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLiteConn))
                    {
                        cmd.CommandText = strSql.ToString();
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter parameter in para)
                            cmd.Parameters.Add(parameter);

                        using (SQLiteDataReader SQLiteDbreader = cmd.ExecuteReader())
                        {
                            while (SQLiteDbreader.Read())
                            {
                                OperatorFirst ovTemp = new OperatorFirst();
                                // A NULL operator reads as DBNull, whose ToString is an empty
                                // string, so such a group is kept under an empty name.
                                string strName = SQLiteDbreader["firstoperator"].ToString();
                                ovTemp.firstoperator = strName;

                                int nOperatorYxtalkcount = 0;
                                int nOperatorTalkcount = 0;
                                int nOperatorPcount = 0;
                                int nOperatorHcount = 0;
                                int nOperatorJcount = 0;
                                // TryParse leaves 0 when a sum is NULL or not an integer, so a bad
                                // value becomes zero instead of throwing.
                                int.TryParse(SQLiteDbreader["yxtalkcount"].ToString(), out nOperatorYxtalkcount);
                                int.TryParse(SQLiteDbreader["talkcount"].ToString(), out nOperatorTalkcount);
                                int.TryParse(SQLiteDbreader["pcount"].ToString(), out nOperatorPcount);
                                int.TryParse(SQLiteDbreader["hcount"].ToString(), out nOperatorHcount);
                                int.TryParse(SQLiteDbreader["jcount"].ToString(), out nOperatorJcount);

                                ovTemp.yxtalkcount = nOperatorYxtalkcount;
                                ovTemp.talkcount = nOperatorTalkcount;
                                ovTemp.pcount = nOperatorPcount;
                                ovTemp.hcount = nOperatorHcount;
                                ovTemp.jcount = nOperatorJcount;
                                lstNewCustomers.Add(ovTemp);
                            }
                            SQLiteDbreader.Close();
                        }
                    }

                    SQLiteConn.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. The caller gets the rows read before the
                // failure, or an empty list, and never an exception.
                MyDeBug.debug("GetOperatorFirstData" + ex.ToString());//调试信息
            }

            return lstNewCustomers;
        }

        /// <summary>
        /// 同步客服首次接待分析数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SyncOperatorFirstData(DateTime dtMonth, BackgroundWorker worker)
        {
            // Works incrementally. Only history rows newer than the month's stored flag are read,
            // their per-day counts are added onto any cached rows, and the flag is moved to the
            // month's newest history time. Returns false on cancel or error, and true when nothing
            // is new or the write commits.
            bool bSuccess = false;

            // 检测当前是否已经存在更新日志，如果存在则取上次更新日志以后的数据，不存在则从本月开始取数据
            DateTime lastTime = dtMonth;
            // The flag holds the newest history time already merged for this month. When it is
            // null or DateTime.MinValue the month counts as never synced, so reading starts at
            // dtMonth, which StartSyncOperatorFirstData passes as the first day of the month.
            object objLastTime = FlagData.GetFlag(dtMonth, ReportType.OperatorFirst, TimeType.Date);
            if (objLastTime != null && (DateTime)objLastTime != DateTime.MinValue)
                lastTime = (DateTime)objLastTime;

            // 本月的起止时间
            DateTime dtMonthBegin = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            // The month is the half-open span from the first at midnight up to, but not including,
            // the first of the next month. AddMonths rolls December over into January of the
            // following year.
            DateTime dtMonthEnd = dtMonthBegin.AddMonths(1);

            List<OperatorFirst> origData = new List<OperatorFirst>();
            // 历史记录中本月最后一条数据的时间
            DateTime dtHistoryLastTime = DateTime.MinValue;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select date(kdatetime) talkdate,");
            strSql.Append("firstoperator operator,");
            strSql.Append("sum(yxtalk) yxzxcount,");
            strSql.Append("count(*) zxcount,");
            strSql.Append("sum(pflag) pcount,");
            strSql.Append("sum(hflag) hcount,");
            strSql.Append("sum(jflag) jcount");
            strSql.Append(" from talkhistory");
            strSql.Append(" where firstoperator is not null");
            strSql.Append(" and firstoperator <> ''");
            // The strict greater-than on the start skips rows whose time equals the flag, since
            // the previous run already counted them. Grouping by calendar day and operator makes
            // each result match one cached row keyed by kdate and firstoperator.
            strSql.Append(" and kdatetime > @BeginDate and kdatetime < @EndDate");
            strSql.Append(" group by date(kdatetime),firstoperator");
            SQLiteParameter[] para =
            {
                new SQLiteParameter("@BeginDate",DbType.Date),
                new SQLiteParameter("@EndDate",DbType.Date)
            };
            para[0].Value = lastTime;
            para[1].Value = dtMonthEnd;

            // Finds the newest history time anywhere in the month. The value serves both as the
            // no-new-data test and as the new flag written after a successful merge.
            String strLastTimeSql = "select max(kdatetime) lasttime from talkhistory where kdatetime >= @BeginDate and kdatetime < @EndDate";
            SQLiteParameter[] para2 =
            {
                new SQLiteParameter("@BeginDate",DbType.Date),
                new SQLiteParameter("@EndDate",DbType.Date)
            };
            para2[0].Value = dtMonthBegin;
            para2[1].Value = dtMonthEnd;

            try
            {
                // The history file is opened with its own password, separately from the cache file
                // written later.
                using (SQLiteConnection historyConn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    historyConn.Open();

                    // Checked before each query so that a cancel leaves the cache and flag
                    // untouched, and the same range is read again on the next run.
                    if (worker.CancellationPending == true)//取消信息
                    {
                        historyConn.Close();
                        return false;
                    }

                    // 读取历史记录中本月最后一条数据的时间
                    using (SQLiteCommand cmd = new SQLiteCommand(historyConn))
                    {
                        cmd.CommandText = strLastTimeSql;
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter parameter in para2)
                            cmd.Parameters.Add(parameter);

                        using (SQLiteDataReader SQLiteDbreader = cmd.ExecuteReader())
                        {
                            if (SQLiteDbreader.Read())
                            {
                                // max() over no rows yields NULL, which reads as an empty string,
                                // so dtHistoryLastTime stays DateTime.MinValue for a month with no
                                // history.
                                if (SQLiteDbreader["lasttime"] != null && SQLiteDbreader["lasttime"].ToString().Length > 0)
                                    dtHistoryLastTime = DateTime.Parse(SQLiteDbreader["lasttime"].ToString());
                            }
                            SQLiteDbreader.Close();
                        }
                    }

                    // 没有新的数据
                    if (dtHistoryLastTime == lastTime)
                    {
                        historyConn.Close();
                        return true;
                    }

                    if (worker.CancellationPending == true)//取消信息
                    {
                        historyConn.Close();
                        return false;
                    }

                    using (SQLiteCommand cmd = new SQLiteCommand(historyConn))
                    {
                        cmd.CommandText = strSql.ToString();
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter parameter in para)
                            cmd.Parameters.Add(parameter);

                        using (SQLiteDataReader SQLiteDbreader = cmd.ExecuteReader())
                        {
                            while (SQLiteDbreader.Read())
                            {
                                // A cancel during reading returns before anything reaches the
                                // cache, so the partly filled origData is discarded.
                                if (worker.CancellationPending == true)//取消信息
                                {
                                    SQLiteDbreader.Close();
                                    historyConn.Close();
                                    return false;
                                }

                                string strDate = SQLiteDbreader["talkdate"].ToString();
                                string strOperator = SQLiteDbreader["operator"].ToString();
                                // Rows with no day, or with an operator that is only whitespace,
                                // are dropped. The operator is trimmed so it matches the key
                                // stored in the cache.
                                if (strDate.Length == 0 || strOperator.Trim().Length == 0)
                                    continue;

                                OperatorFirst ovTemp = new OperatorFirst();
                                DateTime dtDate = DateTime.MinValue;
                                // If the day text cannot be parsed, the row keeps
                                // DateTime.MinValue as its kdate.
                                DateTime.TryParse(strDate, out dtDate);
                                ovTemp.kdate = dtDate;
                                ovTemp.firstoperator = strOperator.Trim();

                                int nYxTalkCount = 0;
                                int nTalkcount = 0;
                                int nPcount = 0;
                                int nHcount = 0;
                                int nJcount = 0;
                                int.TryParse(SQLiteDbreader["yxzxcount"].ToString(), out nYxTalkCount);
                                int.TryParse(SQLiteDbreader["zxcount"].ToString(), out nTalkcount);
                                int.TryParse(SQLiteDbreader["pcount"].ToString(), out nPcount);
                                int.TryParse(SQLiteDbreader["hcount"].ToString(), out nHcount);
                                int.TryParse(SQLiteDbreader["jcount"].ToString(), out nJcount);

                                ovTemp.yxtalkcount = nYxTalkCount;
                                ovTemp.talkcount = nTalkcount;
                                ovTemp.pcount = nPcount;
                                ovTemp.hcount = nHcount;
                                ovTemp.jcount = nJcount;
                                origData.Add(ovTemp);
                            }
                            SQLiteDbreader.Close();
                        }
                    }

                    historyConn.Close();
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("SyncOperatorFirstData-读取客服首次接待数据错误:" + ex.ToString());//调试信息
                return false;
            }

            // A cancel between reading and writing also leaves the cache and flag unchanged.
            if (worker.CancellationPending == true)//取消信息
                return false;

            try
            {
                // The flag lock covers the whole cache write and is released in finally. The
                // finally runs on every return inside the try, including the rollback and cancel
                // paths.
                PublicClass.LockFlagEnter();

                //获取当前缓存文件
                string strDBFilePath = PublicClass.GetCacheFile();

                StringBuilder strSelectSql = new StringBuilder();
                StringBuilder strInsertSql = new StringBuilder();
                StringBuilder strUpdateSql = new StringBuilder();
                // Select, then insert or update. When a row already exists for the same day and
                // operator, its stored counts are added to the increment and the row is rewritten;
                // otherwise a new row is inserted. Example: a cached talkcount of 10 plus 3 new
                // talks becomes an update to 13.
                strSelectSql.Append(@"select yxtalkcount,talkcount,pcount,hcount,jcount from operatorfirst where kdate = @kdate and firstoperator = @firstoperator");
                strInsertSql.Append(@"insert into operatorfirst(kdate,firstoperator,yxtalkcount,talkcount,pcount,hcount,jcount) values (@kdate,@firstoperator,@yxtalkcount,@talkcount,@pcount,@hcount,@jcount)");
                strUpdateSql.Append(@"update operatorfirst set yxtalkcount = @yxtalkcount,talkcount = @talkcount,pcount = @pcount,hcount = @hcount,jcount = @jcount where kdate = @kdate and firstoperator = @firstoperator");

                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(strDBFilePath)))
                {
                    conn.Open();
                    // All rows for this month are written in one transaction. A cancel or a failed
                    // write rolls back every row, and the flag is not moved.
                    SQLiteTransaction tran = (SQLiteTransaction)conn.BeginTransaction();

                    for (int i = 0; i < origData.Count; i++)
                    {
                        // 缓存中是否还没有该客服当天的数据
                        bool bNewData = true;

                        // Cancellation is checked before each row, and the rollback discards rows
                        // already written for this month.
                        if (worker.CancellationPending == true)//取消信息
                        {
                            tran.Rollback();
                            conn.Close();
                            return false;
                        }

                        SQLiteParameter[] paraKey =
                        {
                            new SQLiteParameter("@kdate",DbType.Date),
                            new SQLiteParameter("@firstoperator",DbType.String)
                        };
                        // The pair of kdate and firstoperator identifies the single cached row
                        // that this increment belongs to.
                        paraKey[0].Value = origData[i].kdate;
                        paraKey[1].Value = origData[i].firstoperator;

                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            // Each command is attached to tran, so its reads and writes fall
                            // inside the same commit or rollback.
                            cmd.Transaction = tran;
                            //读取缓存中已有的数据
                            cmd.CommandText = strSelectSql.ToString();
                            cmd.CommandType = CommandType.Text;
                            foreach (SQLiteParameter parameter in paraKey)
                                cmd.Parameters.Add(parameter);

                            using (SQLiteDataReader sqliteDataReader = (SQLiteDataReader)cmd.ExecuteReader())
                            {
                                if (sqliteDataReader.Read())
                                {
                                    bNewData = false;

                                    int nYxTalkCount = 0;
                                    int nTalkcount = 0;
                                    int nPcount = 0;
                                    int nHcount = 0;
                                    int nJcount = 0;
                                    int.TryParse(sqliteDataReader["yxtalkcount"].ToString(), out nYxTalkCount);
                                    int.TryParse(sqliteDataReader["talkcount"].ToString(), out nTalkcount);
                                    int.TryParse(sqliteDataReader["pcount"].ToString(), out nPcount);
                                    int.TryParse(sqliteDataReader["hcount"].ToString(), out nHcount);
                                    int.TryParse(sqliteDataReader["jcount"].ToString(), out nJcount);

                                    // The history query returned only rows newer than the flag, so
                                    // adding the cached totals onto these increments gives the
                                    // running total for that day and operator.
                                    origData[i].yxtalkcount += nYxTalkCount;
                                    origData[i].talkcount += nTalkcount;
                                    origData[i].pcount += nPcount;
                                    origData[i].hcount += nHcount;
                                    origData[i].jcount += nJcount;
                                }

                                sqliteDataReader.Close();
                            }
                        }

                        SQLiteParameter[] para3 =
                        {
                            new SQLiteParameter("@kdate",DbType.Date),
                            new SQLiteParameter("@firstoperator",DbType.String),
                            new SQLiteParameter("@yxtalkcount",DbType.Int32),
                            new SQLiteParameter("@talkcount",DbType.Int32),
                            new SQLiteParameter("@pcount",DbType.Int32),
                            new SQLiteParameter("@hcount",DbType.Int32),
                            new SQLiteParameter("@jcount",DbType.Int32)
                        };
                        // Holds the final counts, either the raw increment for a new row or the
                        // increment plus the cached totals for an existing one.
                        para3[0].Value = origData[i].kdate;
                        para3[1].Value = origData[i].firstoperator;
                        para3[2].Value = origData[i].yxtalkcount;
                        para3[3].Value = origData[i].talkcount;
                        para3[4].Value = origData[i].pcount;
                        para3[5].Value = origData[i].hcount;
                        para3[6].Value = origData[i].jcount;

                        //新增或更新数据
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.Transaction = tran;
                            // bNewData stays true only when the select found no row, which chooses
                            // insert; otherwise update is chosen.
                            cmd.CommandText = bNewData ? strInsertSql.ToString() : strUpdateSql.ToString();
                            cmd.CommandType = CommandType.Text;
                            foreach (SQLiteParameter parameter in para3)
                                cmd.Parameters.Add(parameter);

                            // An insert or update that affects no row is treated as failure: the
                            // whole month is rolled back and false is returned.
                            if (cmd.ExecuteNonQuery() == 0)
                            {
                                tran.Rollback();
                                conn.Close();
                                return false;
                            }
                            cmd.Parameters.Clear();
                        }
                    }

                    // Committing only after every row succeeds keeps the month's cache rows
                    // consistent with the flag that is moved afterwards.
                    tran.Commit();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("SyncOperatorFirstData-写入客服首次接待数据错误:" + ex.ToString());//调试信息
                return false;
            }
            finally
            {
                PublicClass.LockFlagExit();
            }

            //修改标志
            FlagData.UpdateFlags(dtMonth, "operatorfirst", dtHistoryLastTime);
            // Reached only after the commit. The flag has just been set to dtHistoryLastTime, so
            // the next run starts after it. For a month with no history that value is
            // DateTime.MinValue, which the next run treats as never synced.
            bSuccess = true;

            return bSuccess;
        }
        /// <summary>
        /// 客服首次接待分析
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public String GetOperatorFirstJSON(DateTime dtStart, DateTime dtEnd)
        {
            // Keeps the talk-count-descending order from GetOperatorFirstData.
            List<OperatorFirst> lstOriginalData = GetOperatorFirstData(dtStart, dtEnd);
            // Wraps the objects in brackets, so an empty list gives []. Keys are unquoted, every
            // count is written as a quoted string, and the operator name goes through
            // PublicClass.UrlEncode before being quoted.
            String json = "["
                + String.Join(",", lstOriginalData.Select(p => ""
                        + "{operator:\""
                            + PublicClass.UrlEncode(p.firstoperator)
                            + "\",yxzxcount:\"" + p.yxtalkcount.ToString()
                            + "\",zxcount:\"" + p.talkcount.ToString()
                            + "\",pcount:\"" + p.pcount.ToString()
                            + "\",hcount:\"" + p.hcount.ToString()
                            + "\",jcount:\"" + p.jcount.ToString()

                        + "\"}"
                ).ToArray()) + "]";
            return json;
        }

        /// <summary>
        /// 启动同步客服首次接待分析报表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StartSyncOperatorFirstData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            // 获取两个日期之间的所有月份
            Func<DateTime, DateTime, List<DateTime>> GetDateMonth = (dtOne, dtTwo) =>
            {
                List<DateTime> lstResult = new List<DateTime>();
                // Both ends are cut back to the first of their month, so the day within the month
                // does not change the result.
                DateTime dtFirst = Convert.ToDateTime(dtOne.ToString("yyyy-MM-01"));
                DateTime dtLast = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-01"));
                // Swapping handles a range given in reverse, so the order of dtStart and dtEnd
                // does not matter.
                if (dtFirst > dtLast)
                {
                    DateTime dtTemp = dtFirst;
                    dtFirst = dtLast;
                    dtLast = dtTemp;
                }
                // Steps one month at a time up to and including dtLast's month. Example: a start
                // in month 3 and an end in month 1 of the same year are swapped, and the loop
                // gives months 1, 2 and 3.
                for (; dtLast >= dtFirst; dtFirst = dtFirst.AddMonths(1))
                {
                    if (!lstResult.Contains(dtFirst))
                        lstResult.Add(dtFirst);
                }
                return lstResult;
            };

            List<DateTime> lstMonth = GetDateMonth(dtStart, dtEnd);

            // Months are synced one after another. The result of each SyncOperatorFirstData is not
            // checked, so a failed month does not stop the later ones. Cancellation is checked
            // between months as well as inside each month.
            foreach (DateTime dtMonth in lstMonth)
            {
                if (worker.CancellationPending == true)//取消信息
                    return;
                SyncOperatorFirstData(dtMonth, worker);
            }
        }


        /// <summary>
        /// 按条件统计查询客服首次数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetAdvancedQueryData(DateTime dtStart, DateTime dtEnd, string strRefer, string strAddress, string strLandPage, BackgroundWorker worker)
        {
            // 创建返回结果
            string dtResult = "";

            StringBuilder strAllSql = new StringBuilder();
            // Running totals per operator across all query windows, keyed by the untrimmed
            // operator name as read from the history file.
            Dictionary<string, OperatorFirst> lstAutoCustomer = new Dictionary<string, OperatorFirst>();

            strAllSql.Append("select ");
            strAllSql.Append("firstoperator operator,");
            strAllSql.Append("sum(yxtalk) yxzxcount,");
            strAllSql.Append("count(*) zxcount,");
            strAllSql.Append("sum(pflag) pcount,");
            strAllSql.Append("sum(hflag) hcount,");
            strAllSql.Append("sum(jflag) jcount");
            strAllSql.Append(" from talkhistory");
            strAllSql.Append(" where firstoperator is not null");
            strAllSql.Append(" and firstoperator <> ''");
            //条件查询
            bool bRefer = strRefer.Length > 0;
            if (bRefer)
                strAllSql.Append(" and lower(refer) like lower(@refer)");
            bool bFromAddr = strAddress.Length > 0;
            if (bFromAddr)
                strAllSql.Append(" and lower(fromaddr) like lower(@fromaddr)");
            bool bToLink = strLandPage.Length > 0;
            if (bToLink)
                strAllSql.Append(" and lower(tolink) like lower(@tolink)");
            // Each window is half-open, from BeginDate inclusive to EndDate exclusive, so adjacent
            // windows never count a row twice.
            strAllSql.Append(" and kdatetime >= @BeginDate and kdatetime < @EndDate group by firstoperator");

            // 每次查询的天数
            int nStep = 5;

            try
            {
                using (SQLiteConnection SQLiteConn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    SQLiteConn.Open();

                    // The reads of all windows run inside one transaction, which is committed
                    // after the last window.
                    SQLiteTransaction tran = (SQLiteTransaction)SQLiteConn.BeginTransaction();

                    if (worker.CancellationPending == true)//取消信息
                    {
                        tran.Commit();
                        SQLiteConn.Close();
                        return "";
                    }

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLiteConn))
                    {
                        cmd.Transaction = tran;
                        cmd.CommandText = "PRAGMA temp_store = MEMORY";
                        cmd.ExecuteScalar();

                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = strAllSql.ToString();

                        // The range is read in windows of nStep days. Example: a range from day 0
                        // to day 12 is read as 0 to 5, 5 to 10 and 10 to 12.
                        for (DateTime dtDay = dtStart; dtDay < dtEnd; dtDay = dtDay.AddDays(nStep))
                        {
                            // The same command text is reused, so parameters are cleared and
                            // rebuilt with new bounds for each window. All five are added even
                            // when a filter is off and its placeholder is not in the text.
                            cmd.Parameters.Clear();

                            SQLiteParameter[] para =
                            {
                                new SQLiteParameter("@BeginDate",DbType.Date),
                                new SQLiteParameter("@EndDate",DbType.Date),
                                new SQLiteParameter("@refer",DbType.String),
                                new SQLiteParameter("@fromaddr",DbType.String),
                                new SQLiteParameter("@tolink",DbType.String)
                            };

                            para[0].Value = dtDay;
                            // Clamps the last window's end to dtEnd, so no rows past the requested
                            // range are read.
                            para[1].Value = dtDay.AddDays(nStep) < dtEnd ? dtDay.AddDays(nStep) : dtEnd;
                            para[2].Value = "%" + strRefer + "%";
                            para[3].Value = "%" + strAddress + "%";
                            para[4].Value = "%" + strLandPage + "%";
                            foreach (SQLiteParameter parameter in para)
                                cmd.Parameters.Add(parameter);

                            // 执行查询，读取并汇总数据
                            using (SQLiteDataReader SQLiteDbreader = cmd.ExecuteReader())
                            {
                                while (SQLiteDbreader.Read())
                                {
                                    // 每读取一条数据检查是否用户取消
                                    if (worker.CancellationPending == true)//取消信息
                                    {
                                        SQLiteDbreader.Close();
                                        SQLiteConn.Close();
                                        return "";
                                    }

                                    string strOperator = SQLiteDbreader["operator"].ToString();
                                    if (strOperator.Trim().Length == 0)
                                        continue;

                                    int nYxCount = 0;
                                    int nCount = 0;
                                    int nPCount = 0;
                                    int nHCount = 0;
                                    int nJCount = 0;
                                    int.TryParse(SQLiteDbreader["yxzxcount"].ToString(), out nYxCount);
                                    int.TryParse(SQLiteDbreader["zxcount"].ToString(), out nCount);
                                    int.TryParse(SQLiteDbreader["pcount"].ToString(), out nPCount);
                                    int.TryParse(SQLiteDbreader["hcount"].ToString(), out nHCount);
                                    int.TryParse(SQLiteDbreader["jcount"].ToString(), out nJCount);

                                    // An operator found in several windows is summed across them.
                                    // Example: 3 talks in the first window and 4 in the second
                                    // give a talkcount of 7.
                                    if (!lstAutoCustomer.ContainsKey(strOperator))
                                    {
                                        OperatorFirst analyse = new OperatorFirst();
                                        analyse.yxtalkcount = nYxCount;
                                        analyse.talkcount = nCount;
                                        analyse.pcount = nPCount;
                                        analyse.hcount = nHCount;
                                        analyse.jcount = nJCount;
                                        lstAutoCustomer.Add(strOperator, analyse);
                                    }
                                    else
                                    {
                                        lstAutoCustomer[strOperator].yxtalkcount += nYxCount;
                                        lstAutoCustomer[strOperator].talkcount += nCount;
                                        lstAutoCustomer[strOperator].pcount += nPCount;
                                        lstAutoCustomer[strOperator].hcount += nHCount;
                                        lstAutoCustomer[strOperator].jcount += nJCount;
                                    }
                                }
                                SQLiteDbreader.Close();
                            }
                        }
                    }

                    tran.Commit();
                    SQLiteConn.Close();
                }
            }
            catch (Exception ex)
            {
                // Any error is logged and turned into an empty string, the same result as a
                // cancel.
                MyDeBug.debug("GetAdvancedQueryData-查询客服首次接待数据错误:" + ex.ToString());//调试信息
                dtResult = "";
                return dtResult;
            }

            // Unlike GetOperatorFirstJSON, the objects are sorted by operator name and joined with
            // commas without enclosing brackets. With no matching rows the result is an empty
            // string, just as on cancel or error.
            dtResult = String.Join(",", lstAutoCustomer.OrderBy(p => (p.Key)).Select(p => ""
                        + "{operator:\"" + PublicClass.UrlEncode(p.Key)
                        + "\",yxzxcount:\"" + p.Value.yxtalkcount.ToString()
                        + "\",zxcount:\"" + p.Value.talkcount.ToString()
                        + "\",pcount:\"" + p.Value.pcount.ToString()
                        + "\",hcount:\"" + p.Value.hcount.ToString()
                        + "\",jcount:\"" + p.Value.jcount.ToString()
                        + "\"}"
                ).ToArray());

            return dtResult;
        }

        /// <summary>
        /// 按条件对比两个时间段的客服首次接待数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetOperatorFirstContrast(DateTime dtStartOne, DateTime dtEndOne, DateTime dtStartTwo, DateTime dtEndTwo, string strRefer, string strAddress, string strLandPage, BackgroundWorker worker)
        {
            // 创建返回结果
            string strResult = "";
            // Holds one entry per operator and period: type 1 for the first range and type 2 for
            // the second.
            List<OperatorFirstContrast> lstContrast = new List<OperatorFirstContrast>();

            StringBuilder strAllSql = new StringBuilder();
            // 第一个时间段
            strAllSql.Append("select 1 type,");
            strAllSql.Append("firstoperator operator,");
            strAllSql.Append("sum(yxtalk) yxzxcount,");
            strAllSql.Append("count(*) zxcount,");
            strAllSql.Append("sum(pflag) pcount,");
            strAllSql.Append("sum(hflag) hcount,");
            strAllSql.Append("sum(jflag) jcount from talkhistory");
            strAllSql.Append(" where kdatetime >= @BeginDateOne");
            strAllSql.Append(" and kdatetime < @EndDateOne");
            if (strRefer.Length > 0)
                strAllSql.Append(" and lower(refer) like lower(@refer)");
            if (strAddress.Length > 0)
                strAllSql.Append(" and lower(fromaddr) like lower(@fromaddr)");
            if (strLandPage.Length > 0)
                strAllSql.Append(" and lower(tolink) like lower(@tolink)");
            strAllSql.Append(" group by firstoperator");
            strAllSql.Append(" union all ");
            // 第二个时间段
            strAllSql.Append("select 2 type,");
            strAllSql.Append("firstoperator operator,");
            strAllSql.Append("sum(yxtalk) yxzxcount,");
            strAllSql.Append("count(*) zxcount,");
            strAllSql.Append("sum(pflag) pcount,");
            strAllSql.Append("sum(hflag) hcount,");
            strAllSql.Append("sum(jflag) jcount from talkhistory");
            strAllSql.Append(" where kdatetime >= @BeginDateTwo");
            strAllSql.Append(" and kdatetime < @EndDateTwo");
            if (strRefer.Length > 0)
                strAllSql.Append(" and lower(refer) like lower(@refer)");
            if (strAddress.Length > 0)
                strAllSql.Append(" and lower(fromaddr) like lower(@fromaddr)");
            if (strLandPage.Length > 0)
                strAllSql.Append(" and lower(tolink) like lower(@tolink)");
            strAllSql.Append(" group by firstoperator");

            // Each period is half-open, start inclusive and end exclusive. The two ranges are
            // independent and may overlap.
            SQLiteParameter[] para =
            {
                new SQLiteParameter("@BeginDateOne",DbType.Date),
                new SQLiteParameter("@EndDateOne",DbType.Date),
                new SQLiteParameter("@BeginDateTwo",DbType.Date),
                new SQLiteParameter("@EndDateTwo",DbType.Date),
                new SQLiteParameter("@refer",DbType.String),
                new SQLiteParameter("@fromaddr",DbType.String),
                new SQLiteParameter("@tolink",DbType.String)
            };

            para[0].Value = dtStartOne;
            para[1].Value = dtEndOne;
            para[2].Value = dtStartTwo;
            para[3].Value = dtEndTwo;
            para[4].Value = "%" + strRefer + "%";
            para[5].Value = "%" + strAddress + "%";
            para[6].Value = "%" + strLandPage + "%";

            try
            {
                using (SQLiteConnection SQLiteConn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    SQLiteConn.Open();

                    // A cancel before the query returns an empty string, as the cancel checks
                    // while reading do.
                    if (worker.CancellationPending == true)//取消信息
                    {
                        SQLiteConn.Close();
                        return "";
                    }

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLiteConn))
                    {
                        // Keeps temporary storage for the grouping and union in memory for this
                        // connection.
                        cmd.CommandText = "PRAGMA temp_store = MEMORY";
                        cmd.ExecuteScalar();

                        cmd.CommandText = strAllSql.ToString();
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter parameter in para)
                            cmd.Parameters.Add(parameter);

                        using (SQLiteDataReader SQLiteDbreader = cmd.ExecuteReader())
                        {
                            while (SQLiteDbreader.Read())
                            {
                                int nType = 0;
                                string strOperator = "";

                                // 每读取一条数据检查是否用户取消
                                if (worker.CancellationPending == true)//取消信息
                                {
                                    SQLiteDbreader.Close();
                                    SQLiteConn.Close();
                                    return "";
                                }

                                // Blank operators are not filtered out in SQL here, so a NULL
                                // operator reads as an empty string and is skipped. Names are
                                // trimmed before matching.
                                strOperator = SQLiteDbreader["operator"].ToString().Trim();
                                if (strOperator.Length == 0)
                                    continue;

                                int nYxCount = 0;
                                int nCount = 0;
                                int nPCount = 0;
                                int nHCount = 0;
                                int nJCount = 0;
                                int.TryParse(SQLiteDbreader["yxzxcount"].ToString(), out nYxCount);
                                int.TryParse(SQLiteDbreader["zxcount"].ToString(), out nCount);
                                int.TryParse(SQLiteDbreader["pcount"].ToString(), out nPCount);
                                int.TryParse(SQLiteDbreader["hcount"].ToString(), out nHCount);
                                int.TryParse(SQLiteDbreader["jcount"].ToString(), out nJCount);
                                // The type column tells which half of the union the row came from,
                                // 1 or 2.
                                int.TryParse(SQLiteDbreader["type"].ToString(), out nType);

                                // Two raw names that trim to the same text fall into one entry for
                                // a period and are summed.
                                if (lstContrast.Any(p => p.type == nType && p.firstoperator == strOperator))
                                {
                                    OperatorFirstContrast ovTemp = lstContrast.Find(p => p.type == nType && p.firstoperator == strOperator);
                                    ovTemp.talkcount += nCount;
                                    ovTemp.yxtalkcount += nYxCount;
                                    ovTemp.pcount += nPCount;
                                    ovTemp.hcount += nHCount;
                                    ovTemp.jcount += nJCount;
                                }
                                else
                                {
                                    OperatorFirstContrast ovNew = new OperatorFirstContrast();
                                    ovNew.type = nType;
                                    ovNew.firstoperator = strOperator.Trim();
                                    ovNew.talkcount = nCount;
                                    ovNew.yxtalkcount = nYxCount;
                                    ovNew.pcount = nPCount;
                                    ovNew.hcount = nHCount;
                                    ovNew.jcount = nJCount;
                                    lstContrast.Add(ovNew);

                                    // 另一个时间段补一条空数据
                                    OperatorFirstContrast ovOther = new OperatorFirstContrast();
                                    // The partner entry for the other period is created as soon as
                                    // an operator is first seen, so every operator ends with
                                    // exactly one type 1 and one type 2 entry. If the operator
                                    // later appears in the other period, the Any check finds this
                                    // zero entry and adds to it. Example: an operator present only
                                    // in period 2 yields an all-zero type 1 entry.
                                    ovOther.type = nType == 1 ? 2 : 1;
                                    ovOther.firstoperator = strOperator.Trim();
                                    ovOther.talkcount = 0;
                                    ovOther.yxtalkcount = 0;
                                    ovOther.pcount = 0;
                                    ovOther.hcount = 0;
                                    ovOther.jcount = 0;
                                    lstContrast.Add(ovOther);
                                }
                            }
                            SQLiteDbreader.Close();
                        }
                    }
                    SQLiteConn.Close();
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("GetOperatorFirstContrast-对比客服首次接待数据错误:" + ex.ToString());//调试信息
                return "";
            }

            // Sorting by operator, then by type, keeps each operator's two entries next to each
            // other with period 1 first. The operator name is written as read, without
            // PublicClass.UrlEncode. Entries are joined with commas without brackets, and an empty
            // result, a cancel and an error all give an empty string.
            strResult = String.Join(",", lstContrast.OrderBy(p => p.firstoperator).ThenBy(p => p.type).Select(p => ""
                        + "{type:\"" + p.type.ToString()
                        + "\",operator:\"" + p.firstoperator
                        + "\",zxcount:\"" + p.talkcount.ToString()
                        + "\",yxzxcount:\"" + p.yxtalkcount.ToString()
                        + "\",pcount:\"" + p.pcount.ToString()
                        + "\",hcount:\"" + p.hcount.ToString()
                        + "\",jcount:\"" + p.jcount.ToString()
                        + "\"}"
                ).ToArray());

            return strResult;
        }
    }
}
