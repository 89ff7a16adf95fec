/*
 * Builds SQL text from configuration and request values, runs it through DataAccessSqlite, and
 * turns the results into strings for callers. These strings are quoted company ID lists, a
 * date-sorted page of history rows as JSON, and date values reformatted as "yyyy-MM-dd HH:mm:ss".
 * Request and configuration values go through EscapeSqlValue before being spliced into
 * WeiboMsgDBSql templates. The list builders and the three date readers catch every exception and
 * return string.Empty instead. The date readers share the _watchForEveryUpdate stopwatch when
 * PublicData.IsOpenEveryUpdateSqlAndWatch is on: each restarts it, stops it and logs on success,
 * and resets it in finally.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ZenteTo.Common
{
    internal partial class GetLocalData
    {
        #region 获取下面所有， 微博数据库执行结果

        #region 获取 指定日期范围内所有的 微博数据

        /// <summary>
        /// 取得多个选择的AllCompanyID
        /// </summary> 
        /// <returns>取得多个选择的AllCompanyID</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetAllCompanyIDs()
        {
            // Collects one quoted entry per configured item, ready for use inside a SQL IN list.
            StringBuilder strcompanyIDs = new StringBuilder();
            try
            {
                // Each element is cast to JObject, so a non-object element throws; the catch below
                // then turns that into an empty result, as it does if ConfigWeibo itself is null.
                foreach (JObject item in PublicData.ConfigWeibo)
                {
                    // Every entry has the shape " 'id'," with a leading space and a trailing
                    // comma. For configured IDs A and B the builder holds " 'A', 'B',".
                    strcompanyIDs.Append($" '{EscapeSqlValue(item["AllCompanyID"])}',");
                }

                // Any appended entry contains quote characters, so this is only true when no items
                // were configured.
                if (string.IsNullOrWhiteSpace(strcompanyIDs.ToString()))
                {
                    return string.Empty;
                }
                else
                {
                    // Drops the trailing comma only, so A and B give " 'A', 'B'" with the leading
                    // spaces kept.
                    return strcompanyIDs.ToString().Substring(0, strcompanyIDs.Length - 1);
                }
            }
            catch
            {
                // A failure anywhere yields the same empty string as having no configuration, so
                // callers cannot tell the two apart.
                return string.Empty;
            }
        }
        #endregion

        #region 获取AllCompanyID拼接条件

        /// <summary>
        /// 获取AllCompanyID拼接条件
        /// </summary>
        /// <param name="jToken">json格式数据</param>
        /// <returns>返回AllCompanyID拼接条件</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetMultipleCondition(object jToken)
        {
            try
            {
                var sb = new StringBuilder();

                // The argument must be enumerable as JToken values, such as a JArray. Anything
                // else fails the cast and ends in the catch.
                foreach (var item in (IEnumerable<JToken>)jToken)
                {
                    sb.Append($" '{EscapeSqlValue(item)}',");
                }

                // True only for an empty sequence, because every appended entry contains quotes.
                if (string.IsNullOrWhiteSpace(sb.ToString()))
                {
                    return string.Empty;
                }
                else
                {
                    // Returns an extra OR clause, not a full WHERE. The array ["A","B"] gives " or
                    // AllCompanyID in ( 'A', 'B') ", meant to be appended to an existing
                    // condition.
                    return $" or AllCompanyID in ({sb.ToString().Substring(0, sb.Length - 1)}) ";
                }
            }
            catch
            {
                // On failure the OR clause simply drops out, so the surrounding query runs without
                // it.
                return string.Empty;
            }
        } 
        #endregion

        #region 更新简称

        /// <summary>
        /// 更新简称
        /// </summary>
        /// <param name="companyID">公司ID</param>
        /// <param name="simpleName">新简称</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateSimpleName(object companyID, object simpleName)
        {
            DataAccessSqlite DAC = null;

            string strSQL = null;

            DAC = new DataAccessSqlite();
            // The template receives the new simple name as {0} and the company ID as {1}. Both
            // have their single quotes doubled.
            strSQL = string.Format(WeiboMsgDBSql.m_UpdateSimpleName_strSQL, EscapeSqlValue(simpleName), EscapeSqlValue(companyID));

            // There is no try/catch here, so any database error reaches the caller.
            DAC.UpdateSql(strSQL);
        }
        #endregion

        #region 取得指定日期范围内微博数据（包含全部评论和转评数据）

        /// <summary>
        /// 取得指定日期范围内微博数据（包含全部评论和转评数据）
        /// </summary>
        /// <param name="reqObj">请求对象参数</param>
        /// <returns>返回json字符串</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHistoryDataContainMsgAndComment(object reqObj)
        {
            string strDateBegin = null, strDateEnd = null, strHeadImageURL = null, strSimpleName = null;
            string strJsonData = null, strSQL = null;
            int iPageIndex = 0, iPageSize = 0, iPageCount = 0;
            DataAccessSqlite dac = null;
            DataTable dtAllData = null, dtSortedData = null;
            DataView dvAllData = null;
            JObject req = (JObject)reqObj;

            string strReTrun = null;

            strJsonData = string.Empty;

            // Convert.ToInt32 returns 0 for a missing key, so an absent pageIndex or pageCount
            // becomes 0.
            iPageIndex = Convert.ToInt32(req["pageIndex"]);
            // The request key "pageCount" supplies the page size, not a number of pages.
            iPageSize = Convert.ToInt32(req["pageCount"]);

            strDateBegin = Convert.ToString(req["dateBegin"]);

            // The company ID is formatted into the PublicData.WeiboHeadImageURL pattern, and the
            // resulting URL is used as a query parameter.
            strHeadImageURL = string.Format(PublicData.WeiboHeadImageURL, Convert.ToString(req["AllCompanyID"]));

            strDateEnd = Convert.ToString(req["dateEnd"]);

            strSimpleName = Convert.ToString(req["simpleName"]);

            // Template slots by position: {0} is the begin date, {1} the head image URL, {2} is
            // empty, {3} is the column name createdDateTime, and {4} is the end date. Only the
            // request-derived values are escaped.
            strSQL = string.Format(WeiboMsgDBSql.m_GetHistoryDataContainMsgAndComment_strSQL,
                new object[] { EscapeSqlValue(strDateBegin), EscapeSqlValue(strHeadImageURL), "", "createdDateTime", EscapeSqlValue(strDateEnd) });

            // The page count sent back in the response stays 0 and is not computed from the data.
            iPageCount = 0;

            dac = new DataAccessSqlite();

            // Paging is left to GetPageData with the requested index and size.
            dtAllData = (DataTable)dac.GetPageData(strSQL, iPageIndex, iPageSize);

            // A null table produces result code "1" with a no-data message. Only the non-null path
            // returns code "0".
            if (dtAllData == null)
            {
                strReTrun = OutRet.JsonResult("1", null, "不存在当前数据");
            }
            else
            {
                dvAllData = dtAllData.DefaultView;
                // The page is re-sorted by createdDateTime in ascending order, because a DataView
                // sort without DESC is ascending.
                dvAllData.Sort = "createdDateTime";
                dtSortedData = dvAllData.ToTable();

                // IsoDateTimeConverter writes DateTime columns as ISO 8601 strings.
                strJsonData = JsonConvert.SerializeObject(dtSortedData, new IsoDateTimeConverter());
                // Rows whose simpleName column is null get the request's simpleName inserted into
                // the JSON text.
                strJsonData = strJsonData.Replace("\"simpleName\":null", string.Format("\"simpleName\":\"{0}\"", strSimpleName));
                // Also fills any literal "{simpleName}" placeholder that appears inside stored
                // text with the same name.
                strJsonData = strJsonData.Replace("{simpleName}", strSimpleName);

                // The sorted JSON is passed with the zero page count and the caller's page index
                // and size.
                strReTrun = OutRet.JsonResultDataGetHistoryMsgAPI("0", strJsonData, string.Empty, iPageCount, iPageIndex, iPageSize);
            }

            return strReTrun;

        }
        #endregion

        #region 获取 最大采集数据 时间

        /// <summary>
        /// 获取 最大采集数据 时间
        /// </summary>
        /// <param name="dac">db操作对象</param>
        /// <returns>时间字符串</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetMaxCountDate(object dac)
        {
            string strMaxCountDate = string.Empty;

            try
            {
                // Timing happens only when the flag is on. The stopwatch is restarted so earlier
                // measurements do not carry over.
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    ((Stopwatch)_watchForEveryUpdate).Restart();
                }

                string strSQL = WeiboMsgDBSql.m_GetMaxCountDate_strSQL;

                // Only the first cell of the first table is read below. Further columns or rows
                // are ignored.
                var datasetInfoMaxCounts = (DataSet)((DataAccessSqlite)dac).GetDataSet(strSQL);

                // An empty or missing result leaves the return value as string.Empty.
                if (datasetInfoMaxCounts != null
                    && datasetInfoMaxCounts.Tables != null
                    && datasetInfoMaxCounts.Tables.Count > 0
                    && datasetInfoMaxCounts.Tables[0].Rows.Count > 0)
                {
                    string strMaxdate = Convert.ToString(datasetInfoMaxCounts.Tables[0].Rows[0][0]);
                    if (!string.IsNullOrWhiteSpace(strMaxdate))
                    {
                        // Reformats the stored value into a fixed "yyyy-MM-dd HH:mm:ss" shape. A
                        // value that cannot be parsed throws and ends in the catch, which returns
                        // empty.
                        strMaxCountDate = Convert.ToDateTime(strMaxdate).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }

                // Stopping and logging run only on the success path. After an exception the time
                // is not logged.
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    ((Stopwatch)_watchForEveryUpdate).Stop();
                    Loger.Debug($"查询db：消耗时间->{((Stopwatch)_watchForEveryUpdate).Elapsed.TotalSeconds}，及所有配置的视图数据：{strSQL}", "");
                }

                return strMaxCountDate;
            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                // Reset runs on every path, so the shared stopwatch is left at zero for the next
                // timed query.
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    ((Stopwatch)_watchForEveryUpdate).Reset();
                }
            }

        }
        #endregion

        #region 获取最后同步 数据时间

        /// <summary>
        /// 获取最后同步 数据时间
        /// </summary>
        /// <param name="dac">db操作器</param>
        /// <returns>返回时间</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetLastSynDataDate(object dac)
        {
            string strLastSynDataDate = string.Empty;

            try
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    ((Stopwatch)_watchForEveryUpdate).Restart();
                }

                // Formatting a bool writes "True" into the template's {0} slot.
                string strSQL = string.Format(WeiboMsgDBSql.m_GetLastSynDataDate_strSQL, true);

                var datasetInfoMaxCounts = (DataSet)((DataAccessSqlite)dac).GetDataSet(strSQL);

                if (datasetInfoMaxCounts != null
                    && datasetInfoMaxCounts.Tables != null
                    && datasetInfoMaxCounts.Tables.Count > 0
                    && datasetInfoMaxCounts.Tables[0].Rows.Count > 0)
                {
                    // Follows the same first-cell rule as GetMaxCountDate: a blank value gives an
                    // empty result and an unparseable one gives empty through the catch.
                    string strMaxdate = Convert.ToString(datasetInfoMaxCounts.Tables[0].Rows[0][0]);
                    if (!string.IsNullOrWhiteSpace(strMaxdate))
                    {
                        strLastSynDataDate = Convert.ToDateTime(strMaxdate).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }

                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    ((Stopwatch)_watchForEveryUpdate).Stop();
                    Loger.Debug($"查询db：消耗时间->{((Stopwatch)_watchForEveryUpdate).Elapsed.TotalSeconds}，及所有配置的视图数据：{strSQL}", "");
                }

                return strLastSynDataDate;
            }
            catch
            {
                return string.Empty;

            }
            finally
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    ((Stopwatch)_watchForEveryUpdate).Reset();
                }
            }

        }
        #endregion

        #region 取得日期时间 区域

        /// <summary>
        /// 取得日期时间 区域
        /// </summary>
        /// <param name="dac">db操作器</param>
        /// <returns>返回时间区域</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDateInterval(object dac)
        {
            string strMinCreateTime = string.Empty;

            DateTime dtDBDate = DateTime.MinValue, dtMaxCreateTime = DateTime.MinValue, datedbtmp = DateTime.MinValue;
            bool b, b1;

            try
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    ((Stopwatch)_watchForEveryUpdate).Restart();
                }

                // The minimum starts at the current time, so it only moves earlier. Rows dated in
                // the future never raise it.
                dtDBDate = DateTime.Now;
                // The maximum starts at DateTime.MinValue, so any real row replaces it.
                dtMaxCreateTime = DateTime.MinValue;

                string strSQL = WeiboMsgDBSql.m_GetDateInterval_strSQL;

                var datasetInfoMaxCounts = (DataSet)((DataAccessSqlite)dac).GetDataSet(strSQL);

                if (datasetInfoMaxCounts != null
                    && datasetInfoMaxCounts.Tables != null
                    && datasetInfoMaxCounts.Tables.Count > 0)
                {
                    // Scans every row to get the earliest createtime and the latest maxCreateTime.
                    foreach (DataRow dr in datasetInfoMaxCounts.Tables[0].Rows)
                    {
                        // A DBNull or unparseable createtime throws, and the whole method then
                        // returns string.Empty.
                        datedbtmp = Convert.ToDateTime(dr["createtime"]);

                        b = datedbtmp < dtDBDate;
                        if (b)
                        {
                            dtDBDate = datedbtmp;
                        }

                        var strTmpMaxCreateTime = Convert.ToDateTime(dr["maxCreateTime"]);

                        b1 = strTmpMaxCreateTime > dtMaxCreateTime;
                        if (b1)
                        {
                            dtMaxCreateTime = strTmpMaxCreateTime;
                        }
                    }
                }

                // Result shape is "start|end". With no rows, start is the current time and end is
                // "0001-01-01 00:00:00".
                strMinCreateTime = string.Concat(dtDBDate.ToString("yyyy-MM-dd HH:mm:ss"), "|", dtMaxCreateTime.ToString("yyyy-MM-dd HH:mm:ss"));

                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    ((Stopwatch)_watchForEveryUpdate).Stop();
                    Loger.Debug($"查询db：消耗时间->{((Stopwatch)_watchForEveryUpdate).Elapsed.TotalSeconds}，及所有配置的视图数据：{strSQL}", "");
                }

                return strMinCreateTime;
            }
            catch
            {
                // Any failure returns empty, not a partial interval.
                return string.Empty;
            }
            finally
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    ((Stopwatch)_watchForEveryUpdate).Reset();
                }
            }

        }

        #endregion 

        #endregion

        /// <summary>
        /// 转义拼入SQL的值中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的字符串</returns>
        private static string EscapeSqlValue(object value)
        {
            // Doubles each single quote so a value stays inside its quoted SQL literal: "a'b"
            // becomes "a''b". Null becomes an empty string.
            return (Convert.ToString(value) ?? string.Empty).Replace("'", "''");
        }
    }
}
