using System;
using System.Data;

namespace orlt7vXVYIO8asLrOst
{
    partial class ReportBridge
    {
        /// <summary>
        /// 話務數據表
        /// </summary>
        public static SolteTro.LR.DS.OperatorChatDS GetHourlyChatStats(DateTime startDate, DateTime endDate, object filter)
        {
            // The data set is returned even when nothing was read: with an empty connection
            // string, or after a caught exception, the caller gets an empty or partly filled
            // result instead of an error.
            SolteTro.LR.DS.OperatorChatDS T = new SolteTro.LR.DS.OperatorChatDS();
            startDate = SolteTro.CheckData.CN_DateTime(startDate);
            endDate = SolteTro.CheckData.CN_DateTime(endDate);

            // The string from this call is the connection source; when it is null or empty the
            // lock is never taken and no query runs.
            string strConn = (string)DataImport.ColorKindImporter.PurgeTempFile(true);
            if (string.IsNullOrEmpty(strConn) == false)
            {
                try
                {
                    // The exit call sits in the finally block, so the flag is released even when
                    // opening the connection or reading fails.
                    SolteTro.LR.HistoryData.LockHistoryClass.LockFlagEnter();//加锁
                    using (System.Data.SQLite.SQLiteConnection sqlConn = new System.Data.SQLite.SQLiteConnection((string)Access.BrowserStartupHelper.ResolveFileName(strConn)))
                    {
                        sqlConn.Open();
                        using (System.Data.SQLite.SQLiteTransaction myTrans = sqlConn.BeginTransaction())
                        {
                            // The only restriction comes from the filter text appended after
                            // "where 1=1", so a null or empty filter reads the whole record table.
                            // With aggregate sums and no GROUP BY in this text, SQLite yields one
                            // row per run unless the filter adds grouping.
                            string selectsql = "select ifnull(sum(wordscount),0)  as  wordscount, ifnull(sum(owordscount),0) as owordscount,talktime,kind,operator,nickname,CAST(strftime('%S',reccreatetime) AS INT) as SEC,live800socket from record" + (((filter == null) || (string.IsNullOrEmpty(filter as string))) ? "" : "  where 1=1 " + filter);

                            using (System.Data.SQLite.SQLiteCommand myCmd = new System.Data.SQLite.SQLiteCommand(sqlConn))
                            {
                                // Both parameters are rebound for every hour below, so a filter
                                // that refers to @reccreatetime1 and @reccreatetime2 narrows each
                                // run to that hour; the fixed SQL text itself never uses them.
                                System.Data.SQLite.SQLiteParameter myParameterreccreatetime1 = new System.Data.SQLite.SQLiteParameter("@reccreatetime1", System.Data.DbType.DateTime);
                                System.Data.SQLite.SQLiteParameter myParameterreccreatetime2 = new System.Data.SQLite.SQLiteParameter("@reccreatetime2", System.Data.DbType.DateTime);
                                myCmd.Parameters.Add(myParameterreccreatetime1);
                                myCmd.Parameters.Add(myParameterreccreatetime2);
                                myCmd.CommandText = selectsql;

                                string datestr = "";

                                // Partial days round up, so a span of 1.5 days walks 2 calendar
                                // days and a zero span walks none, leaving the table empty.
                                int day = (int)Math.Ceiling((endDate - startDate).TotalDays);

                                //分时层统计
                                DateTime t_reccreatetime1 = new DateTime(startDate.Year, startDate.Month, startDate.Day, 0, 0, 0);//生成要统计的时间起始数据
                                // This starting value is always overwritten in the hour loop
                                // before it is read.
                                DateTime t_reccreatetime2 = DateTime.MaxValue;

                                for (int i = 0; i < day; i++)
                                {

                                    for (int j = 0; j <= 23; j++)
                                    {
                                        // The key names the hour slot, for example j = 9 gives
                                        // "0910" and j = 23 gives "2324"; the same slot on
                                        // different days shares one row, so counts add up across
                                        // days.
                                        datestr = j.ToString().PadLeft(2, '0') + (j + 1).ToString().PadLeft(2, '0');
                                        if (j == 23)
                                        {//增加59s到保持语次数的统计
                                            // The last hour of a day ends at 23:59:59 rather than
                                            // at midnight of the next day.
                                            t_reccreatetime2 = t_reccreatetime1.AddMinutes(59).AddSeconds(59);
                                        }
                                        else
                                        {
                                            t_reccreatetime2 = t_reccreatetime1.AddHours(1);
                                        }
                                        //给时间赋值
                                        myParameterreccreatetime1.Value = t_reccreatetime1;
                                        myParameterreccreatetime2.Value = t_reccreatetime2;


                                        // An hour is skipped when it starts before startDate or
                                        // when the Hours component of its end minus endDate
                                        // exceeds 1, for example an end three hours past endDate
                                        // gives 3 and is skipped.
                                        if (((t_reccreatetime1 < startDate) || ((t_reccreatetime2 - endDate).Hours > 1)))
                                        {//不在统计时间范围内
                                            // Skipped hours still get a zeroed row if their key is
                                            // missing, so every slot of the walked days appears in
                                            // the result.
                                            DataRow _odr2 = (DataRow)FindCountTimeIntervalByInterval(GetCountTimeInterval(T), datestr);
                                            if (_odr2 == null)
                                            {
                                                AddCountTimeIntervalRow(GetCountTimeInterval(T), datestr, 0, 0, 0, 0, 0, 0, 0, 0);
                                            }
                                        }
                                        else
                                        {//在统计时间范围内

                                            DataRow _odr = (DataRow)FindCountTimeIntervalByInterval(GetCountTimeInterval(T), datestr);
                                            if (_odr == null)
                                            {
                                                // The key is followed by eight zeroed counters:
                                                // conless, lessfifteenc, conlater, conself,
                                                // lessfiftyc, ipth, ipnoth and ipback.
                                                _odr = ((DataTable)GetCountTimeInterval(T)).Rows.Add(datestr, 0, 0, 0, 0, 0, 0, 0, 0);
                                            }
                                            using (System.Data.SQLite.SQLiteDataReader myReader = myCmd.ExecuteReader())
                                            {
                                                while (myReader.Read())
                                                {

                                                    // The values read here are 0 for not connected, 1
                                                    // for consult and 2 for connected.
                                                    int tokentype = SolteTro.CheckData.Check_Int(myReader["talktime"]);//0未接通1咨询2接通
                                                    int live800websocket = SolteTro.CheckData.Check_Int(myReader["live800socket"]);
                                                    int Kind = SolteTro.CheckData.Check_Int(myReader["kind"]);

                                                    if (tokentype == 2)
                                                    {//接通
                                                        // Connected records are counted whatever their kind,
                                                        // before the kind check below.
                                                        _odr["conless"] = (int)_odr["conless"] + 1;
                                                    }

                                                    // Only records with kind above 1 feed the remaining
                                                    // counters; each one goes to exactly one of conlater
                                                    // or conself, depending on whether live800socket
                                                    // equals 2.
                                                    if (Kind > 1)
                                                    {
                                                        _odr["lessfifteenc"] = (int)_odr["lessfifteenc"] + 1;
                                                        if (live800websocket == 2)
                                                        {
                                                            _odr["conlater"] = (int)_odr["conlater"] + 1;
                                                        }
                                                        else
                                                        {
                                                            _odr["conself"] = (int)_odr["conself"] + 1;
                                                        }

                                                        if (tokentype == 1)
                                                        {//咨询
                                                            _odr["lessfiftyc"] = (int)_odr["lessfiftyc"] + 1;
                                                        }

                                                        // For kinds 5 to 7 the summed word counts decide the
                                                        // chat kind, and results 5, 6 and 7 map to ipth,
                                                        // ipnoth and ipback; any other result adds nothing.
                                                        if (Kind >= 5 && Kind <= 7)
                                                        {
                                                            int wordscount = SolteTro.CheckData.Check_Int(myReader["wordscount"]);
                                                            int owordscount = SolteTro.CheckData.Check_Int(myReader["owordscount"]);
                                                            int chatkind = SolteTro.LR.Dialog.RecordsSqliteFrm.GetChatkind(Kind, wordscount, owordscount);
                                                            if (chatkind == 5)
                                                            {
                                                                _odr["ipth"] = (int)_odr["ipth"] + 1;
                                                            }
                                                            else if (chatkind == 6)
                                                            {
                                                                _odr["ipnoth"] = (int)_odr["ipnoth"] + 1;
                                                            }
                                                            else if (chatkind == 7)
                                                            {
                                                                _odr["ipback"] = (int)_odr["ipback"] + 1;
                                                            }
                                                        }
                                                    }
                                                    // Committing after each record keeps the row
                                                    // unmodified; T.AcceptChanges in the finally block
                                                    // does the same for the whole set.
                                                    _odr.AcceptChanges();
                                                }
                                            }
                                        }

                                        if (j != 23)
                                        {
                                            // The start is first cut back to the whole hour and
                                            // then advanced one hour, for example 09:00 becomes
                                            // 10:00.
                                            t_reccreatetime2 = new DateTime(t_reccreatetime1.Year, t_reccreatetime1.Month, t_reccreatetime1.Day, t_reccreatetime1.Hour, 0, 0);
                                            t_reccreatetime1 = t_reccreatetime2.AddHours(1);//下一个小时
                                        }
                                        else
                                        {
                                            // After hour 23 the start is parked at 23:59:59, and
                                            // the day step below moves it on.
                                            t_reccreatetime2 = new DateTime(t_reccreatetime1.Year, t_reccreatetime1.Month, t_reccreatetime1.Day, t_reccreatetime1.Hour, 0, 0).AddMinutes(59).AddSeconds(59);
                                            t_reccreatetime1 = t_reccreatetime2;
                                        }
                                    }
                                    // Dropping the time and adding a day moves the start from
                                    // 23:59:59 to 00:00:00 of the next day, ready for hour 0.
                                    t_reccreatetime2 = new DateTime(t_reccreatetime1.Year, t_reccreatetime1.Month, t_reccreatetime1.Day, 0, 0, 0);
                                    t_reccreatetime1 = t_reccreatetime2.AddDays(1);//第二天
                                }
                            }
                            // The transaction only wraps reads; when an exception skips the
                            // commit, disposing it ends the transaction without committing.
                            myTrans.Commit();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, so counts gathered before the failure stay
                    // in T.
                    SolteTro.LR.DebugLogger.debug(ex.ToString());
                }
                finally
                {
                    SolteTro.LR.HistoryData.LockHistoryClass.LockFlagExit();//解锁
                    T.AcceptChanges();
                }
            }
            return T;
        }

        /// <summary>
        /// 格式化字符串
        /// </summary>
        private static string FormatPercentage(double value, double total)
        {
            string str_result;
            // Zero over zero shows "--" instead of dividing.
            if (value == 0 && total == 0)
            {
                str_result = "--";
            }
            else if (total == 0)
            {
                // A non-zero value over a zero total takes its number from LoadChatState instead
                // of computing a ratio.
                str_result = LoadChatState() + "%";
            }
            else
            {
                // The ratio is scaled to a percentage and shown with two decimals in the current
                // culture, for example 1 of 3 gives "33.33%".
                double percent = (double)value / (double)total * 100;
                str_result = percent.ToString("f2") + "%";
            }
            return str_result;
        }
    }
}
