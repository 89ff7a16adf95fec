/*
 * Builds read-only reports over the local SQLite Task table, joined to WeiBoUser on UserID, from a
 * dynamic request that carries userid, start, end, number and size. Both query methods build a
 * WHERE fragment from a comma-separated id list, passed through ToSqlInList, and from
 * day-truncated date bounds. Each fragment goes into a shared SQL template twice, once with a tail
 * clause and once without, and both strings go to DataAccessSqlite.GetPager.
 * GetStatisticsStatusData returns one page of per-task rows as JSON inside an OutRet envelope.
 * GetDailyStatisticsDataForExport returns a DataSet of per-user counts (tb1), overall totals (tb2)
 * and account figures (tb3).
 */
using ZenteTo.Common;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Net.NetworkInformation;

namespace ZenteTo.Common
{
    internal partial class GetLocalData
    {
        /// <summary>
        /// 统计发布日志
        /// </summary>
        /// <param name="reqObj"></param>
        /// <returns></returns>
        internal static string GetStatisticsStatusData(dynamic reqObj)
        {
            string result = string.Empty;

            StringBuilder strWhere = new StringBuilder();
            string userid = Convert.ToString(reqObj["userid"]);
            string beginTime = Convert.ToString(reqObj["start"]).Trim();
            string endTime = Convert.ToString(reqObj["end"]).Trim();
            int currPage = Convert.ToInt32(reqObj["number"]);
            int pageSize = Convert.ToInt32(reqObj["size"]);

            // A blank userid returns a parameter error before any query runs; unlike the export
            // method, "0" has no special meaning here and filters to UserID '0'.
            if (string.IsNullOrWhiteSpace(userid))
            {
                result = Common.OutRet.JsonResult(KeyError, null, Common.AppMsg.SYS_ERR_PARAM);
                return result;
            }

            strWhere.Append(string.Format(" and UserID in ({0})", ToSqlInList(userid)));

            //开始日期
            if (!string.IsNullOrWhiteSpace(beginTime))
            {
                DateTime beginTimeDate = DateTools.ToDateTime(beginTime);
                // Only the date part is kept and the bound is exclusive, so a start of 10:30
                // becomes 00:00:00 of that day and a task stamped exactly at that midnight is left
                // out.
                strWhere.AppendFormat(" and InsertTime > '{0}' ", beginTimeDate.Date.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            //结束日期
            if (!string.IsNullOrWhiteSpace(endTime))
            {
                DateTime endTimeDate = DateTools.ToDateTime(endTime);
                // The end is also cut to midnight, so with an end of 15:30 any task later on that
                // same day falls outside the inclusive bound.
                strWhere.AppendFormat(" and InsertTime <= '{0}' ", endTimeDate.Date.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            string orderby = " order by a1.InsertTime desc ";

            // The CASE labels status 1 as publishing and 2 as success; any other value, including
            // null, is labelled failed, and both times are rendered through strftime with
            // 'localtime'.
            string cols = @"
                            a1.ID as taskid,
                            a1.UserID,
                            c1.NickName as usernickname,
                            a1.ReqID,
                            a1.Status,
                            CASE a1.Status WHEN 1 then '发布中' when 2 then '发布成功' else '发布失败' end as statusText,
                            strftime('%Y-%m-%d %H:%M:%S',a1.InsertTime,'localtime') as InsertTime,
                            strftime('%Y-%m-%d %H:%M:%S',a1.EditTime,'localtime') as EditTime";
            // The filter runs in the inner subquery on Task alone, so the WHERE fragment needs no
            // table alias; {1} receives the ordering tail.
            string sqlTemplate = "select " + cols + " from (select * from Task where 1=1 {0}) a1 LEFT JOIN WeiBoUser c1 ON c1.ids = a1.UserID {1}";

            string sqlPage = string.Format(sqlTemplate, strWhere.ToString(), orderby);
            // The count variant is the same query with an empty tail, so it has no ORDER BY.
            string sqlCount = string.Format(sqlTemplate, strWhere.ToString(), string.Empty);

            //获取总行数
            int TotalCount = 0;
            DataAccessSqlite sqliteDb = new DataAccessSqlite();

            //分页查询数据
            DataTable resultTable = sqliteDb.GetPager(sqlPage, sqlCount, currPage, pageSize, out TotalCount);
            // GetPager returning null is treated as a failed query rather than an empty page.
            if (resultTable == null)
            {
                result = Common.OutRet.JsonResult(KeyError, null, "查询数据失败");
                return result;
            }

            string tbJson = JsonConvert.SerializeObject(resultTable);

            result = Common.OutRet.JsonResultData(KeyOk, tbJson, string.Empty, TotalCount, currPage, pageSize);

            return result;
        }


        /// <summary>
        /// 每日发布统计报表
        /// </summary>
        /// <param name="reqObj"></param>
        /// <returns></returns>
        internal static DataSet GetDailyStatisticsDataForExport(dynamic reqObj)
        {
            DataSet retDataSet = new DataSet();
            StringBuilder strWhere = new StringBuilder();
            // Kept in step with strWhere so the tb2 totals cover the same rows as the tb1 per-user
            // counts.
            StringBuilder strTotalWhere = new StringBuilder();
            string userids = Convert.ToString(reqObj["userid"]);

            string startTime = Convert.ToString(reqObj["start"]).Trim();
            string endTime = Convert.ToString(reqObj["end"]).Trim();
            int currPage = Convert.ToInt32(reqObj["number"]);
            int pageSize = Convert.ToInt32(reqObj["size"]);

            if (string.IsNullOrWhiteSpace(userids))
            {
                // A blank userid yields a DataSet with no tables at all, not three empty ones.
                return retDataSet;
            }

            // The value "0" switches the user filter off, so every user's tasks are counted.
            if (!userids.Equals("0"))
            {
                strWhere.Append(string.Format(" and UserID in ({0})", ToSqlInList(userids)));
                strTotalWhere.Append(string.Format(" and UserID in ({0})", ToSqlInList(userids)));
            }

            //开始日期
            if (!string.IsNullOrWhiteSpace(startTime))
            {
                DateTime startTimeDate = DateTools.ToDateTime(startTime);
                strWhere.AppendFormat(" and InsertTime > '{0}' ", startTimeDate.Date.ToString("yyyy-MM-dd HH:mm:ss"));
                strTotalWhere.AppendFormat(" and InsertTime > '{0}' ", startTimeDate.Date.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            //结束日期 
            if (!string.IsNullOrWhiteSpace(endTime))
            {
                DateTime endTimeDate = DateTools.ToDateTime(endTime);
                strWhere.AppendFormat(" and InsertTime <= '{0}' ", endTimeDate.Date.ToString("yyyy-MM-dd HH:mm:ss"));
                strTotalWhere.AppendFormat(" and InsertTime <= '{0}' ", endTimeDate.Date.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            // GROUP BY sits in the tail slot so it applies after the join; the count variant gets
            // an empty tail and is not grouped.
            string orderby = " group by a1.UserID order by posing desc, success desc, fail desc ";
            // count() skips nulls, so each CASE counts only its own status; a status outside 1 to
            // 3 adds only to total.
            string cols = @"
                            a1.UserID,
                            count(CASE a1.Status WHEN 1 then 1 end) as posing,
                            count(CASE a1.Status WHEN 2 then 1 end) as success , 
                            count(CASE a1.Status WHEN 3 then 1 end) as fail,
                            c1.NickName as usernickname,
                            count(*) as total";
            string sqlTemplate = "SELECT " + cols + " FROM (SELECT * FROM Task WHERE 1=1 {0}) a1 LEFT JOIN WeiBoUser c1 ON c1.ids = a1.UserID {1}";

            string sqlPage = string.Format(sqlTemplate, strWhere.ToString(), orderby);
            string sqlCount = string.Format(sqlTemplate, strWhere.ToString(), string.Empty);

            //获取总行数
            int TotalCount = 0;
            DataAccessSqlite sqliteDb = new DataAccessSqlite();

            //主数据
            DataTable resultTable = sqliteDb.GetPager(sqlPage, sqlCount, currPage, pageSize, out TotalCount);
            if (resultTable == null)
            {
                // An empty table stands in so tb1 is still present.
                resultTable = new DataTable();
            }
            resultTable.TableName = "tb1";
            // Copy is added because a DataTable can belong to only one DataSet.
            retDataSet.Tables.Add(resultTable.Copy());

            //合计数据
            string sqlTotal = string.Format("SELECT COUNT(*) as total, sum(CASE WHEN a1.Status = 1 THEN 1 ELSE 0 END) AS posing, sum(CASE WHEN a1.Status = 2 THEN 1 ELSE 0 END) AS success, sum(CASE WHEN a1.Status = 3 THEN 1 ELSE 0 END) AS fail FROM Task a1 where 1=1 {0}", strTotalWhere.ToString());
            // In SQLite, SUM over zero rows gives NULL while COUNT gives 0, so with no matching
            // tasks tb2 holds total 0 and null status sums.
            DataTable totalTable = null;
            DataSet totalSet = (DataSet)sqliteDb.Get(sqlTotal);
            if (totalSet == null || totalSet.Tables == null || totalSet.Tables.Count == 0)
            {
                totalTable = new DataTable();
            }
            else
            {
                totalTable = totalSet.Tables[0];
            }
            totalTable.TableName = "tb2";
            retDataSet.Tables.Add(totalTable.Copy());

            //帐号数据
            string sqlUser = @"SELECT * from (SELECT COALESCE(total,0) as todayCount from WeiBoUser where UserType = 1) LA
                        LEFT JOIN (SELECT COALESCE(total,0) as YesterdayCount from WeiBoUser where UserType = 2) YC ON 1=1";
            // ON 1=1 pairs every UserType 1 row with each UserType 2 row; with no type-2 rows
            // YesterdayCount is null, and with no type-1 rows the table is empty.
            DataTable userTable = null;
            DataSet userSet = (DataSet)sqliteDb.Get(sqlUser);
            if (userSet == null || userSet.Tables == null || userSet.Tables.Count == 0)
            {
                userTable = new DataTable();
            }
            else
            {
                userTable = userSet.Tables[0];
            }
            userTable.TableName = "tb3";
            retDataSet.Tables.Add(userTable.Copy());

            // tb1, tb2 and tb3 are always added in that order, though any of them may have no
            // rows.
            return retDataSet;
        }

        /// <summary>
        /// Each comma-separated piece is trimmed of spaces, then of surrounding single or double
        /// quotes, has inner single quotes doubled and is wrapped in single quotes, so 5,"7"
        /// becomes '5','7' and a trailing comma adds ''.
        /// </summary>
        private static string ToSqlInList(string ids)
        {
            return string.Join(",", ids.Split(',').Select(id => "'" + id.Trim().Trim('\'', '"').Replace("'", "''") + "'"));
        }
    }
}
