/*
 * Reads and writes per-month flag rows in the CacheFlag table of a SQLite cache file whose path
 * comes from PublicClass.GetCacheFile. GetFlag turns a report type and time type into a fixed
 * ReportName and returns that row's Value for the month. GetFlags returns the ReportName,
 * LastModifiedTime and Elapsed of one row whose Month equals a given DateTime. The two UpdateFlags
 * overloads set LastModifiedTime for a (Month, ReportName) pair, inserting the row when the update
 * touches nothing. The first overload opens its own connection under
 * PublicClass.LockFlagEnter/LockFlagExit; the second runs on a connection and transaction that the
 * caller owns.
 */
using System;
using System.Data.SQLite;
using System.Data;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 报表生成的标志
    /// </summary>
    public class FlagData
    {
        #region // 是否有积存数据的标记。1-是 0-无

        /// <summary>
        /// 获取是否有积存数据的标记。1-是 0-无
        /// </summary>
        /// <param name="month">指定的月</param>
        /// <param name="rt">报表的类型</param>
        public static object GetFlag(DateTime month, ReportModel.ReportType rt, ReportModel.TimeType tt)
        {
            // ret stays null when no row matches, when the type pair has no branch below, or when
            // any exception is caught, so callers must treat null as "no flag".
            object ret;
            string cacheFile;
            ret = null;
            cacheFile = PublicClass.GetCacheFile();
            // Unlike GetFlags and UpdateFlags, which return null or false for a missing cache
            // file, this method throws, and the throw happens before the try so it reaches the
            // caller.
            if (cacheFile == null)
            {
                MyDeBug.debug("直接丢弃");
                throw new Exception("缓存文件不存在。");
            }
            // Failures from here on (opening the file, running the query, reading the row) are
            // logged and swallowed, leaving ret null.
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(cacheFile)))
                {
                    conn.Open();
                    using (SQLiteCommand command = new SQLiteCommand(conn))
                    {
                        SQLiteParameter month_p = new SQLiteParameter("@Month", System.Data.DbType.String);
                        command.Parameters.Add(month_p);
                        // The month is bound as the string from PublicClass.ToMonth_Str, the same
                        // form UpdateFlags writes, so rows written there match here.
                        month_p.Value = PublicClass.ToMonth_Str(month);

                        // Branch order matters: OperatorQuality with Date or Hour is caught here
                        // and just below; OperatorQuality with any other TimeType falls through to
                        // the later shared 'OperatorQuality' branch.
                        if (rt == ReportModel.ReportType.OperatorQuality && tt == ReportModel.TimeType.Date)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'OperatorQuality_Date' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.OperatorQuality && tt == ReportModel.TimeType.Hour)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'OperatorQuality_Hour' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.Colligate && tt == ReportModel.TimeType.Date)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'Colligate_Date' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.Colligate && tt == ReportModel.TimeType.Hour)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'Colligate_Hour' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.Keyword)
                        {
                            // The time type is ignored for Keyword, so Keyword with Hour also
                            // reads the 'Keyword_Date' row.
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'Keyword_Date' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.Chat && tt == ReportModel.TimeType.Date)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'Chat_Date' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.Chat && tt == ReportModel.TimeType.Hour)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'Chat_Hour' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.OperatorFirst)
                        {
                            // From here most branches test only rt and pass the report type's name
                            // through as ReportName, so tt has no effect on them.
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'OperatorFirst' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.AllOperator)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'AllOperator' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.FluxSource)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'FluxSource' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.FluxDomain)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'FluxDomain' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.FluxArea)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'FluxArea' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.ChatSource)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'ChatSource' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.ChatTalkPage)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'ChatTalkPage' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.ChatArea)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'ChatArea' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.ChatDepartment)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'ChatDepartment' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.OperatorQuality || rt == ReportModel.ReportType.OperatorTalkEvaluate || rt == ReportModel.ReportType.OperatorTalkMark)
                        {
                            // Reached by OperatorQuality only when tt is neither Date nor Hour,
                            // and always by OperatorTalkEvaluate and OperatorTalkMark; all three
                            // share the single 'OperatorQuality' row.
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'OperatorQuality' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.OperatorFirstNew)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'OperatorFirstNew' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.OperatorInNew)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'OperatorInNew' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.IntegratedSource)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'IntegratedSource' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.IntegratedDomain)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'IntegratedDomain' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.IntegratedDepartment)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'IntegratedDepartment' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.IntegratedArea)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'IntegratedArea' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.KeywordAnalysis)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'KeywordAnalysis' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.FluxDay || rt == ReportModel.ReportType.FluxTime)
                        {
                            // Day and Time variants share one flag row: FluxDay and FluxTime both
                            // read 'Flux', and the same pairing holds for Chat, Integrated and
                            // Voice below.
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'Flux' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.ChatDay || rt == ReportModel.ReportType.ChatTime)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'Chat' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.IntegratedDay || rt == ReportModel.ReportType.IntegratedTime)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'Integrated' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.VoiceDay || rt == ReportModel.ReportType.VoiceTime)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'Voice' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.VoiceSource)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'VoiceSource' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.VoiceDomain)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'VoiceDomain' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.BaiduQualityDay)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'BaiduQualityDay' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.BaiduQualityAccount)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'BaiduQualityAccount' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.BaiduQualityArea)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'BaiduQualityArea' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.BaiduQualityOperatorFirst)
                        {
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'BaiduQualityOperatorFirst' and [Month] = @Month";
                        }
                        else if (rt == ReportModel.ReportType.BaiduQualityAllOperator)
                        {
                            // The stored name 'BaiduQualityOperatorAll' has its words in a
                            // different order from the enum member BaiduQualityAllOperator, so
                            // whoever writes this flag must use this exact string.
                            command.CommandText = "SELECT [Value] FROM [CacheFlag] where [ReportName] = 'BaiduQualityOperatorAll' and [Month] = @Month";
                        }

                        // If rt matched no branch, CommandText was never assigned; whatever
                        // ExecuteReader then does, the method ends with null, either through no
                        // rows or through the catch.
                        using (SQLiteDataReader dr = (SQLiteDataReader)command.ExecuteReader())
                        {
                            // The loop overwrites ret on each row, so when several rows share the
                            // month and name, the last one read wins.
                            while (dr.Read())
                            {
                                // The raw column object is returned unconverted, so a NULL in the
                                // table comes back as DBNull rather than null.
                                ret = dr["Value"];
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { MyDeBug.debug("从缓存表里面读取标志出错。"+ex.ToString()); }
            return ret;
        }

        #endregion

        #region // 获取各类报表标志信息

        /// <summary>
        /// 传进某个时间，取出在生成时间范围中包括该时间的所有报表的标志。
        /// </summary>
        /// <param name="ctime">指定时间</param>
        public static object[] GetFlags(DateTime ctime)
        {
            // A missing cache file yields null here rather than the exception GetFlag throws.
            string cacheFile = PublicClass.GetCacheFile();
            if (cacheFile == null) return null;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(cacheFile)))
                {
                    conn.Open();
                    using (SQLiteCommand command = new SQLiteCommand(conn))
                    {
                        // Unlike the other methods, the month parameter is typed DateTime and
                        // ctime is bound as given, not passed through ToMonth_Str.
                        SQLiteParameter month_p = new SQLiteParameter("@Month", System.Data.DbType.DateTime);
                        command.Parameters.Add(month_p);
                        month_p.Value = ctime;
                        // No ReportName filter is applied, so rows for every report in that month
                        // qualify.
                        command.CommandText = "SELECT [ReportName], [LastModifiedTime], [Elapsed] FROM [CacheFlag] where @Month = [Month] ";
                        using (SQLiteDataReader dr = (SQLiteDataReader)command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // The return sits inside the loop, so only the first row read is
                                // returned, as [ReportName, LastModifiedTime, Elapsed] in that
                                // order.
                                return new object[] { dr.GetValue(0), dr.GetValue(1), dr.GetValue(2) };
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { MyDeBug.debug("从缓存表里面读取标志出错。" + ex.ToString()); }
            // Reached when no row matched, or after a logged exception.
            return null;
        }

        #endregion

        #region // 更新报表标志。每产生一个新的报表。
        /// <summary>
        /// 更新报表标志。
        /// </summary>
        public static bool UpdateFlags(DateTime datamonth, string reportname, DateTime lasttime)
        {
            string cacheFile;
            cacheFile = PublicClass.GetCacheFile();
            // No cache file means nothing is written and false is returned, without taking the
            // lock.
            if (cacheFile == null) return false;
            try
            {
                // Holding the flag lock across both the update and the possible insert keeps other
                // writers that use the same lock from interleaving between the check and the
                // insert, which could otherwise produce two rows for one pair.
                PublicClass.LockFlagEnter();

                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(cacheFile)))
                {
                    conn.Open();

                    using (SQLiteCommand command = new SQLiteCommand(conn))
                    {
                        SQLiteParameter month_p = new SQLiteParameter("@Month", System.Data.DbType.String);
                        SQLiteParameter reportname_p = new SQLiteParameter("@ReportName", System.Data.DbType.String);
                        SQLiteParameter lastdate_p = new SQLiteParameter("@LastModifiedTime", System.Data.DbType.DateTime);

                        command.Parameters.Add(month_p);
                        command.Parameters.Add(reportname_p);
                        command.Parameters.Add(lastdate_p);
                        // The month is stored as the ToMonth_Str string so that GetFlag, which
                        // binds the same form, finds this row.
                        month_p.Value = PublicClass.ToMonth_Str(datamonth);
                        reportname_p.Value = reportname;
                        lastdate_p.Value = lasttime;
                        //更新[CacheFlag]缓存标志表
                        command.CommandText = "update [CacheFlag] set [LastModifiedTime] = @LastModifiedTime where [Month] = @Month and [ReportName] = @ReportName ";
                        // ret is the number of rows the update changed; 0 means no row existed yet
                        // for this month and report name.
                        int ret = command.ExecuteNonQuery();
                        if (ret == 0)
                        {
                            //需要插入
                            command.CommandText = "INSERT INTO [CacheFlag]([Month], [ReportName], [LastModifiedTime],[Elapsed]) "
                            + "VALUES(@Month, @ReportName, @LastModifiedTime,0)";
                            // The same command is reused, so the three parameters already bound
                            // for the update are reused by the insert.
                            command.ExecuteNonQuery();
                        }

                        // Returning here disposes the command and connection through the using
                        // blocks, and the finally below still releases the lock.
                        return true;
                    }
                }
            }
            catch (Exception ex) { MyDeBug.debug("更新缓存表时出错。" + ex.ToString()); }
            finally
            {
                // Runs on success, on a caught exception and on the early return above, so the
                // lock is released on every path out of the try.
                PublicClass.LockFlagExit();
            }
            // Only reached after an exception was caught and logged.
            return false;
        }

        /// <summary>
        /// 更新报表标志。
        /// </summary>
        public static bool UpdateFlags(DateTime datamonth, string reportname, DateTime lasttime, SQLiteConnection conn, SQLiteTransaction tran)
        {
            // A lasttime of DateTime.MinValue writes nothing and still reports success; for
            // example, UpdateFlags(month, "Flux", DateTime.MinValue, conn, tran) returns true
            // without touching the table.
            if (lasttime == DateTime.MinValue) return true;

            // This overload neither opens nor closes conn, takes no lock and has no try, so any
            // database exception goes straight to the caller, who is expected to roll back tran.
            using (SQLiteCommand command = new SQLiteCommand(conn))
            {
                // Attaching the caller's transaction makes the update and any insert commit or
                // roll back together with the caller's other writes.
                command.Transaction = tran;
                SQLiteParameter month_p = new SQLiteParameter("@Month", System.Data.DbType.String);
                SQLiteParameter reportname_p = new SQLiteParameter("@ReportName", System.Data.DbType.String);
                SQLiteParameter lastdate_p = new SQLiteParameter("@LastModifiedTime", System.Data.DbType.DateTime);
                command.Parameters.Add(month_p);
                command.Parameters.Add(reportname_p);
                command.Parameters.Add(lastdate_p);
                // The month string must match the form the lock-taking overload and GetFlag use,
                // or a second row for the same month would be created.
                month_p.Value = PublicClass.ToMonth_Str(datamonth);
                reportname_p.Value = reportname;
                lastdate_p.Value = lasttime;
                //更新[CacheFlag]缓存标志表
                command.CommandText = "update [CacheFlag] set [LastModifiedTime] = @LastModifiedTime where [Month] = @Month and [ReportName] = @ReportName ";
                // As in the other overload, 0 affected rows means the (Month, ReportName) pair is
                // new and must be inserted.
                int ret = command.ExecuteNonQuery();
                if (ret == 0)
                {
                    //需要插入
                    command.CommandText = "INSERT INTO [CacheFlag]([Month], [ReportName], [LastModifiedTime],[Elapsed]) "
                    + "VALUES(@Month, @ReportName, @LastModifiedTime,0)";
                    // The inserted row gets Elapsed 0; the update branch leaves Elapsed as it was.
                    command.ExecuteNonQuery();
                }

                // True only means both statements ran; nothing is committed until the caller
                // commits tran.
                return true;
            }
        }

        #endregion

    }
}
