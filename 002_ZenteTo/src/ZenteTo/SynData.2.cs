/*
 * Keeps per-account, per-table sync timestamps and daily statistics in a SQLite database.
 * InitMaxTicks clears the timestamp dictionaries and reloads them for each configured weibo
 * account and table. GetCheckSynData turns DicSyncTicks into a check JSON, and UpdateTicksTable
 * writes that dictionary back as insert or update statements. DealStatisticsData derives a date
 * range and passes it to DealDailyDataFunc, which deletes rows that were already counted and
 * refills the fan-type and event statistics for each day. Timing is logged only when the
 * PublicData stopwatch switches are on.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;

namespace ZenteTo
{
    partial class SynData
    {
        /// <summary>
        /// 初始化各表最大时间戳
        /// </summary>
        private void InitMaxTicks(Common.DataAccessSqlite dac)
        {
            // All four dictionaries are cleared before any table is reloaded, so values left over
            // from an earlier run cannot survive.
            ResetTablesMaxTicks(DicSyncTicks);
            ResetTablesMaxTicks(_dicSyncAccountDataBeginTics);
            ResetTablesMaxTicks(_dicSyncMsgDataBeginTics);
            ResetTablesMaxTicks(_dicSyncCustomerDataBeginTics);

            // Accounts are processed in parallel and share the one dac instance; within an
            // account, the tables are loaded one after another.
            Parallel.ForEach(PublicData.ConfigWeibo, (weibo) =>
            {
                string weiboId = weibo["LrID"].ToString();
                foreach (string tableName in PublicData.DBTableNames)
                {
                    InitTableMaxTics(dac, tableName, weiboId);
                }
            });
        }

        /// <summary>
        /// 多帐号 ,)多表，同步获取数据， 获取验证的json
        /// </summary>
        /// <returns></returns>
        private string GetCheckSynData(string stationID)
        {
            // The result stays null when no account is left after filtering, so callers receive
            // null rather than an empty JSON object.
            string retJson=null;
            JObject jo=null;
            // An account is skipped only when its Delete field exists and equals "1"; a missing
            // Delete field counts as active.
            IEnumerable<JObject> weiboLst = PublicData.ConfigWeibo.Where(c => ((c["Delete"]!=null&&c["Delete"].ToString().Equals("1"))==false));
            List<JObject> retArr=new List<JObject>();
            if (weiboLst != null && weiboLst.Count() > 0)
            {
                jo = new JObject();
                jo.Add(new JProperty("LrID", PublicData.LrID));
                jo.Add(new JProperty("stationID",stationID));
                foreach (JObject weibo in weiboLst)
                {
                    string weiboId = weibo["LrID"].ToString();
                    List<JObject> innerRetArr = new List<JObject>();

                    foreach (string tableName in PublicData.DBTableNames)
                    {
                        JObject innerRet = new JObject();
                        innerRet.Add(new JProperty("tableName", tableName));
                        // The lookup expects an entry for every table/weibo pair in DicSyncTicks;
                        // the same key supplies both maxTicks and listIndex.
                        innerRet.Add(new JProperty("maxTicks", DicSyncTicks[GetWeiboIdNameKey(tableName, weiboId)]["Value"]));
                        innerRet.Add(new JProperty("listIndex", DicSyncTicks[GetWeiboIdNameKey(tableName, weiboId)]["ListIndex"]));
                        innerRetArr.Add(innerRet);

                    }
                    JObject nObj = new JObject();
                    nObj.Add(new JProperty("weiboId", weiboId));
                    nObj.Add(new JProperty("Item", innerRetArr.ToArray()));

                    retArr.Add(nObj);
                }

                // The resulting shape is {LrID, stationID, Item:[{weiboId, Item:[{tableName,
                // maxTicks, listIndex}]}]}, with one inner item per table name.
                jo.Add(new JProperty("Item", retArr.ToArray()));
                retJson = jo.ToString();
            }
            return retJson;
        }

        /// <summary>
        /// 重置数据库中 数据统计表 和  数据更新表 在线状态
        /// </summary>
        /// <param name="dac"></param>
        /// <param name="key"></param>
        private void ResetTicksTableValue(Common.DataAccessSqlite dac, string key)
        {
            // Every row of the max-ticks table is marked offline with the text "False", whatever
            // key is passed in.
            string sql = string.Format("Update {0} set IsOnline='{1}' ", PublicData.MaxTicksTableName, bool.FalseString);
            dac.ExecuteSql(sql);
        }

       

        /// <summary>
        /// 处理日常数据
        /// </summary>
        private void DealStatisticsData(Common.DataAccessSqlite dac)
        {
            try
            {
                if (PublicData.IsOpenStopWatch)
                {
                    _watch.Start();
                }
                // These three stored values set the range that is re-counted: the last counted
                // date, a "begin|end" interval string and the last sync date.
                string maxCountDate = GetMaxCountDateFromDailyData(dac);
                string dateinterval = GetDateIntervalFromCountTime(dac);
                string lastSynDataDate = GetLastSynDataDate(dac);

                List<string> fensiTypeLst = CommonClass.GetFensiTypeList();

                // Any exception from these steps is discarded by the empty catch, and the progress
                // call below is then skipped, but finally still resets the stopwatch.
                DealDailyDataFunc(dac, fensiTypeLst, maxCountDate, dateinterval, lastSynDataDate);
                CalcProcess("DealStatisticsData完成", 1.0, 1);
                if (PublicData.IsOpenStopWatch)
                {
                    _watch.Stop();
                    Common.Loger.Debug(string.Format("dac.DealStatisticsData耗时:{0}秒", _watch.Elapsed.TotalSeconds));
                }

            }
            catch
            {}
            finally
            {
                if (PublicData.IsOpenStopWatch)
                {
                    _watch.Reset();
                }
            }
        }
        
        /// <summary>
        ///  处理统计数据
        /// </summary>
        private void DealDailyDataFunc(Common.DataAccessSqlite dac, List<string> fensiTypeLst, string maxCountDate, string dateinterval, string lastSynDataDate)
        {
           
            // For example, an empty maxCountDate with an interval of "A|B" gives beginDate A; a
            // non-empty lastSynDataDate replaces B as endDate.
            string[] arr = dateinterval.Split('|');
            string beginDate = string.IsNullOrEmpty(maxCountDate) ? (arr != null && arr.Length > 0 ? arr[0] : string.Empty) : maxCountDate;
            string endDate = string.IsNullOrEmpty(lastSynDataDate) ? (arr != null && arr.Length > 1 ? arr[1] : string.Empty) : lastSynDataDate;
            // Rows are deleted only when a last counted date exists; on a first run there is
            // nothing counted yet to remove.
            if (!string.IsNullOrEmpty(maxCountDate))
            {
                //删除掉己统计过了的表示在线状态的数据
                #region 删除掉己统计过了的表示在线状态的数据
                try
                {
                    if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                    {
                        _watchForEveryUpdate.Start();
                    }
                    
                    // Reposter/commenter rows are removed only if they are flagged online or
                    // reposted and their HistoryCompare is at or before the last counted date.
                    string deleteSql = string.Format("Delete from {0} where  (IsOnline='True' or Reposted='True') and HistoryCompare<='{1}' ", PublicData.ReposterAndCommenterTableName, maxCountDate);

                    dac.ExecuteSql(deleteSql);

                    // Count-statistics rows are removed on the date alone, without the flag test
                    // used for the reposter table.
                    string deleteStrSql = string.Format("Delete from {0} where HistoryCompare<='{1}' ", PublicData.CountStatisticsTableName, maxCountDate);

                    dac.ExecuteSql(deleteStrSql);

                    if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                    {
                        _watchForEveryUpdate.Stop();
                        Common.Loger.Debug(string.Format("删除掉己统计过了的表示在线状态的数据耗时:{0}秒;{1};\r\n{2}",
                            _watchForEveryUpdate.Elapsed.TotalSeconds, deleteSql, deleteStrSql));
                    }
                }
                catch
                {

                }
                finally
                {
                    if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                    {
                        _watchForEveryUpdate.Reset();
                    }
                }


                #endregion

            }
            //更新
            UpdateFensiTypeStatisticsData(beginDate, endDate, fensiTypeLst, dac);
            // Event statistics run after the fan-type pass, and each method swallows its own
            // exceptions, so a failure in one does not stop the other.
            UpdateEventStatisticsData(beginDate, endDate, dac);
        }
        /// <summary>
        ///  更新粉丝类型统计表数据
        /// </summary>
        private void UpdateFensiTypeStatisticsData(string beginDate, string endDate, List<string> fensiTypeLst, Common.DataAccessSqlite dac)
        {
            try
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Start();
                }
                // This return sits inside the try, so the finally block still resets the stopwatch
                // when there is no range or no fan types.
                if (string.IsNullOrEmpty(beginDate) || string.IsNullOrEmpty(endDate) || fensiTypeLst == null || fensiTypeLst.Count == 0) return;
                StringBuilder sb = new StringBuilder();
                StringBuilder sb2 = new StringBuilder();
               
                // An unparsable date string throws here, and the empty catch then silently skips
                // the whole update.
                List<string> lst = GetDateInterval(DateTime.Parse(beginDate), DateTime.Parse(endDate));
                foreach (JObject jsb in PublicData.ConfigWeibo)
                {
                    string weiboId = jsb["LrID"].ToString();
                    if (!string.IsNullOrEmpty(weiboId))
                    {
                        StringBuilder sb1 = new StringBuilder();
                        foreach (string date1 in lst)
                        {
                            foreach (string fensiType in fensiTypeLst)
                            {
                                // Each fan-type entry must look like "code|name"; an entry with no
                                // '|' makes the [1] index throw and ends the method.
                                string fenType = fensiType.Split('|')[0];
                                string fenTypeName = fensiType.Split('|')[1];

                                // One replace statement is built for each account, date and fan
                                // type, with the count columns reset to '0' and today's date
                                // stamped into it.
                                string sql = string.Format(@"replace into {0}(Id,UId,WeiBoID,WeiBoName,FansType,FansTypeName,Value2,StatDate,AddFansTotal,AddFansFromWeibo,AddFansFromForwarding,CollectedTotal,RepostedTotal,PraisedTotal,CommentedTotal,UpdateTime) values ( {0}Sync.GetID(), 'daily_{0}_Day_{1}', '{0}', (select WeiBoName from {0}Weibo where WeiBoID='{0}' ), '{1}', '{2}', '{3}', '{4}', '0', '0', '0', '0', '0', '0', '0', '{5}' ) ;"
                            , weiboId, fenType, fenTypeName, date1, 1, fensiType, DateTime.Now.ToString("yyyy-MM-dd"));
                                sb1.Append(sql);
                            }
                        }
                        if (!string.IsNullOrEmpty(sb1.ToString()))
                        {
                            List<string> sqlLst = new List<string>();
                            // All statements for one account go as a single string in one
                            // transaction, so one account's rows are replaced together.
                            sqlLst.Add(sb1.ToString());
                            dac.ExecuteSqlTran(sqlLst);
                        }
                    }
                }
                string end = DateTime.Now.ToString("yyyy-MM-dd");
                sb2.AppendFormat(@"replace into {0}Weibo (Id,Value,Value2,Value3) values({0}Sync.GetID(),'{0}','{0}','{1}|{2}'); "
                    , DateTime.Parse(beginDate).ToString("yyyy-MM-dd"), end, end);
                string updateMaxCountDateSql = string.Empty;
                if (fensiTypeLst != null && fensiTypeLst.Count > 0)
                {
                    // Online flags are cleared after the per-account rows are written and before
                    // the summary statements below run.
                    updateMaxCountDateSql = @"update  " + PublicData.CountStatisticsTableName + " set IsOnline='False' where  IsOnline='True'   ; ";//目前版本只取最早的一天

                    dac.ExecuteSql(updateMaxCountDateSql);
                    dac.ExecuteSql(sb2.ToString());
                    sb.Append(string.Format(@" update {0}Weibo  set Value='{0}' "
                        , DateTime.Parse(beginDate).ToString("yyyy-MM-dd")));

                    dac.ExecuteSql(sb.ToString());
                }

                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Stop();
                    Common.Loger.Debug(string.Format("修改在线状态为不在及修改微博数据最大在统计统计时间耗时:{0}秒;{1};\r\n{2};\r\n{3}"
                        , _watchForEveryUpdate.Elapsed.TotalSeconds, updateMaxCountDateSql, sb2.ToString(), sb.ToString()));
                }

            }
            catch
            {

            }
            finally
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Reset();
                }
            }

        }


        /// <summary>
        ///  更新事件统计表数据
        /// </summary>
        private void UpdateEventStatisticsData(string beginDate, string endDate, Common.DataAccessSqlite dac)
        {
            try
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Start();
                }
                if (string.IsNullOrEmpty(beginDate) || string.IsNullOrEmpty(endDate)) return;
                StringBuilder sb = new StringBuilder();

                List<string> lst = GetDateInterval(DateTime.Parse(beginDate), DateTime.Parse(endDate));
                foreach (JObject jsb in PublicData.ConfigWeibo)
                {
                    StringBuilder sb1 = new StringBuilder();
                    string weiboId = jsb["LrID"].ToString();
                    if (!string.IsNullOrEmpty(weiboId))
                    {
                        foreach (string date1 in lst)
                        {
                            // Each account gets one row per date with MsgType '0'; an account with
                            // an empty LrID leaves sb1 empty and is skipped.
                            string sql1 = string.Format(@"replace into " + PublicData.CountStatisticsTableName + "(WeiBoId,StatisticalTime,MsgType,UpdateTime) values ('{0}','{1}','{2}','{3}');"
                                , weiboId, date1, "0", DateTime.Now.ToString("yyyy-MM-dd"));
                            sb1.Append(sql1);
                        }

                    }
                    if (!string.IsNullOrEmpty(sb1.ToString()))
                    {
                        List<string> sqlLst = new List<string>();
                        sqlLst.Add(sb1.ToString());
                        dac.ExecuteSqlTran(sqlLst);
                    }
                }
                string updateMaxCountDateSql = @"update  " + PublicData.CountStatisticsTableName + " set IsOnline='False' where  IsOnline='True'   ; ";//目前版本只取最早的一天

                dac.ExecuteSql(updateMaxCountDateSql);
                string endStr=DateTime.Now.ToString("yyyy-MM-dd");
                // All three placeholders are filled from beginDate and today's date, which is
                // formatted as yyyy-MM-dd.
                string sql = string.Format(@"replace into {0}Weibo (Id,Value,Value2,Value3) values({0}Sync.GetID(),'{0}','{0}','{1}|{2}') ",beginDate,endStr,endStr);


                dac.ExecuteSql(sql);

                // The statistics recount runs last, after the event rows and the summary replace
                // have been written.
                sb.Append(GetUpdateStatisticsDataSql(beginDate));

                dac.ExecuteSql(sb.ToString());

                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Stop();
                    Common.Loger.Debug(string.Format("保存统计统计部分耗时:{0}秒;{1};\r\n{2};\r\n{3}",
                        _watchForEveryUpdate.Elapsed.TotalSeconds, updateMaxCountDateSql, sql, sb.ToString()));
                }

            }
            catch
            {

            }
            finally
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Reset();
                }
            }

        }

        /// <summary>
        /// 得到需要再次统计的日期列表
        /// </summary>
        /// <param name="begin">需要重新统计的起始日期</param>
        /// <param name="end">需要重新统计的结束日期</param>
        /// <returns></returns>
        private List<string> GetDateInterval(DateTime begin, DateTime end)
        {
            List<string> beIMandEnded = new List<string>();
            // TimeSpan.Days is truncated, so partial days are dropped; the loop and the final
            // check below make up for this.
            TimeSpan ts = end - begin;
            // Only a gap of at least one whole day backwards returns an empty list; for example,
            // end 2 hours before begin on the previous date gives Days 0 and returns [begin date,
            // end date].
            if (ts.Days < 0)
                return beIMandEnded;
            if (begin.Date.Equals(end.Date))
            { beIMandEnded.Add(begin.Date.ToString("yyyy-MM-dd")); return beIMandEnded; }


            // Example: begin on day D at 10:00 and end on D+2 at 08:00 are 46 hours apart, so Days
            // is 1, the loop adds D and D+1, and the check below appends D+2.
            for (int i = 0; i <= ts.Days; i++)
            {
                DateTime IMandEd = begin.AddDays(i).Date;
                string tdimandded = IMandEd.ToString("yyyy-MM-dd");
                beIMandEnded.Add(tdimandded);
            }
            if (!beIMandEnded.Contains(end.Date.ToString("yyyy-MM-dd")))
                beIMandEnded.Add(end.Date.ToString("yyyy-MM-dd"));
            return beIMandEnded;
        }
        /// <summary>
        /// 得到更新统计数据表的SQL
        /// </summary>
        /// <param name="date">起始日期</param>
        /// <returns></returns>
        private string GetUpdateStatisticsDataSql(string date)
        {

            StringBuilder sb3 = new StringBuilder();
            #region
            // For every statistics_daily row from the given date on, co_microblog_user is set to
            // the number of distinct user_id values in relations with the same website whose
            // PubTime, a Unix time in seconds shown as a local date, equals the row's Day.
            sb3.Append(string.Format("UPDATE statistics_daily SET co_microblog_user =(SELECT COUNT(DISTINCT(user_id)) FROM relations WHERE statistics_daily.website = relations.website and statistics_daily.Day = date(PubTime,'unixepoch','localtime')) WHERE statistics_daily.Date_At >='{0}';", date));

            #endregion

            return sb3.ToString();
        }
        /// <summary>
        /// 更新时间戳表
        /// </summary> 
        private void UpdateTicksTable(Common.DataAccessSqlite dac)
        {
            try
            {
                if (PublicData.IsOpenStopWatch)
                {
                    _watch.Start();
                }
                StringBuilder stb = new StringBuilder();
                string insertSql = PublicData.InsertIntoMaxTicks;
                string updateSql = PublicData.UpdateMaxTicks;


                // Each key is checked against the database in parallel, and the lock keeps the
                // shared builder intact, so the order of statements in stb is not fixed.
                Parallel.ForEach(DicSyncTicks, (item, loopState) =>
                {
                    bool hasRecord = HasTicksRecord(dac, item.Key);
                    lock (stb)
                    {
                        if (hasRecord)
                        {
                            // The update template is given no key; it is filled only from the
                            // entry's values, while the insert template takes the key as its first
                            // argument.
                            stb.AppendFormat(updateSql, item.Value["Value"], item.Value["TableName"], item.Value["WeiBoId"],
                                item.Value["ListIndex"], item.Value["SetDate"], item.Value["IsOnline"]);

                        }
                        else
                        {
                            stb.AppendFormat(insertSql, item.Key,
                                item.Value["Value"], item.Value["TableName"], item.Value["WeiBoId"],
                            item.Value["ListIndex"], item.Value["SetDate"], item.Value["IsOnline"]);
                        }
                    }
                });
                // All collected inserts and updates run in one ExecuteSql call, after every
                // parallel iteration has finished.
                dac.ExecuteSql(stb.ToString());
                CalcProcess("UpdateTicksTable节点已更新", 0.5, 1);
                if (PublicData.IsOpenStopWatch)
                {
                    _watch.Stop();
                    Common.Loger.Debug(string.Format("Sync.UpdateTicksTable耗时:{0}秒", _watch.Elapsed.TotalSeconds));
                }
            }
            catch
            {

            }
            finally
            {
                // The reset here does not depend on IsOpenStopWatch, unlike the other finally
                // blocks.
                _watch.Reset();
            }
        }
        /// <summary>
        /// 是否存在当前记录
        /// </summary>
        /// <returns></returns>
        private bool HasTicksRecord(Common.DataAccessSqlite dac, string key)
        {
            string sql = string.Format("Select * from {0} where KeyName='{1}' ", PublicData.MaxTicksTableName, key);
            DataSet ds = dac.GetDataSet(sql);
            // A record counts as present when the first result table has at least one row.
            bool reVal = ds.Tables.Count > 0 && ds.Tables[0].DefaultView.Count > 0;
            return reVal;
        }
        /// <summary>
        /// 开始统计时间
        /// </summary> 
        private void StartWatch()
        {
            if (PublicData.IsOpenStopWatch)
            {
                // Resetting before starting makes the elapsed time cover only the span since this
                // call.
                _watch.Reset();
                _watch.Start();
            }
        }
        /// <summary>
        /// 统计时间，输出调用执行代码，用于调式
        /// </summary> 
        private void StopWatch()
        {
            if (PublicData.IsOpenStopWatch)
            {
                _watch.Stop();
            }
            else
                return;

            // Frame 1 is the method that called StopWatch, so the log line names the caller and
            // not StopWatch itself.
            StackTrace st = new StackTrace();
            StackFrame sf = null;
            if (st != null)
                sf = st.GetFrame(1);
            Common.Loger.Debug(sf.GetMethod().Name + "耗时:" + _watch.Elapsed.TotalSeconds);
        }


    }
}
