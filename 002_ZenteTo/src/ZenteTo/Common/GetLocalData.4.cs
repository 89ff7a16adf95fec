/*
 * Builds JSON statistics responses for HTTP requests from a local SQLite store. Each method reads
 * the reason, starttime, endtime, index and size request values and turns the first three into one
 * SQL filter. It fetches one page of a main table through GetPager, then loads whole side tables
 * with the same filter or with none. The page, the side tables and the paging numbers are
 * serialized with ISO dates and passed to an OutRet formatter, and all statements in a method run
 * on one DataAccessSqlite instance.
 */
using ZenteTo.SqliteDal;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;

namespace ZenteTo.Common
{
   internal partial class GetLocalData
   {
       internal static string GetStatisticsData(object reqObj)   //获得统计记录，有信息量
       {
           #region 参数定义
           string result = "";
           // Holds SQL fragments that each start with " and ", so they can be appended directly
           // after the "where 1=1" of every query below.
           StringBuilder where = new StringBuilder();
           //reason类型起始值
           string reqReason = HttpControl.GetRequest(reqObj, "reason");
           //获得发送起始时间
          string starttime= HttpControl.URLDecode(HttpControl.GetRequest(reqObj, "starttime"));
          //获得发送结束时间
           string endtime = HttpControl.URLDecode(HttpControl.GetRequest(reqObj, "endtime"));
          //获得查询开始位置
           int pageIndex = ConverHelper.GetInt(HttpControl.GetRequest(reqObj, "index"));
           //获得查询记录长度
           int pageSize = ConverHelper.GetInt(HttpControl.GetRequest(reqObj, "size"));
           string sortSql = string.Empty;
           string statisticsSql = string.Empty, countSql = string.Empty;
           string sql = string.Empty;
           int totalCount;
           DataTable rPagerdata = null;
           DataSet ds;
           DataSet ds1;
           DataTable dt;
           DataTable dt1;
           DateTime dtstart;
           DateTime dtend;
           #endregion

           // A missing or empty reason ends the request with a parameter error before any query
           // runs. The value "all" is the only one that skips the reason filter.
           if (string.IsNullOrEmpty(reqReason))
           {
               result = OutRet.JsonResult(GlobalParam.SERVICE_ERR_CODE, null, "参数错误");
               return result;
           }
           // Any other reason is matched exactly. Doubling single quotes keeps a value such as a'b
           // inside the literal as 'a''b'.
           if (reqReason != "all")
           {
               where.Append(string.Format(" and reason = '{0}'", reqReason.Replace("'", "''")));
           }
           if (!string.IsNullOrEmpty(starttime))
           {
               // Convert.ToDateTime throws on text it cannot parse, and nothing here catches it,
               // so a bad starttime fails the whole call. Only the date part is kept, so any time
               // of day in the request is dropped before the comparison.
               dtstart = Convert.ToDateTime(starttime);
               where.AppendFormat(" and createTime > '{0}'", dtstart.Date.ToString(@"yyyy-MM-dd"));
           }
           if (!string.IsNullOrEmpty(endtime))
           {
               // The end bound uses <= against the same date-only string form as the start bound.
               dtend = Convert.ToDateTime(endtime);
               where.AppendFormat(" and createTime <= '{0}'", dtend.Date.ToString(@"yyyy-MM-dd"));
           }
           sortSql = GlobalParam.WEIBOSORT;
           // Both statements passed to GetPager are built from the same filter and the same sort
           // suffix taken from GlobalParam.WEIBOSORT.
           statisticsSql = string.Format("select * from SourceInfo where 1=1{0}{1}", where, sortSql);
           countSql = string.Format("select * from SourceInfo where 1=1{0}{1}", where, sortSql);
           totalCount = 0;
           DataAccessSqlite sqlite = new DataAccessSqlite();
           //获得查询结果集
           rPagerdata = sqlite.GetPager(statisticsSql, countSql, pageIndex, pageSize, out totalCount);
           // Only a null page counts as a failure. An empty page still goes on to the side
           // queries.
           if (rPagerdata == null)
           {
               result = OutRet.JsonResult(GlobalParam.SERVICE_ERR_CODE, null, GlobalParam.SERVICE_ERR);
               return result;
           }

           // The same filter is reused on ProAnswer and WeiBoContent, so each of these tables
           // needs reason and createTime columns for the statements to run. The distinct keyword
           // drops rows that match in every listed column.
           sql = string.Format("select distinct reason," +
                      "source,OpId,createTime,answerId,ansTime,olNick,rtUrl,rtNick,rtContent,resComment,sourceId" +
                      " from ProAnswer where 1=1{0}", where);
           dt = null;
           ds = sqlite.ExecuteDataset(sql);
           // A null DataSet, or one with no tables, becomes an empty DataTable, so the response
           // still carries a value for this part.
           if (ds == null || ds.Tables == null || ds.Tables.Count == 0)
           {
               dt = new DataTable();
           }
           else
           {
               dt = ds.Tables[0];
           }

           sql = string.Format("select distinct reason," +
                      "source,OpId,createTime,answerId,ansTime,olNick,rtUrl,rtNick,rtContent,resComment,sourceId" +
                      " from WeiBoContent where 1=1{0}", where);
           dt1 = null;
           ds1 = sqlite.ExecuteDataset(sql);
           if (ds1 == null || ds1.Tables == null || ds1.Tables.Count == 0)
           {
               dt1 = new DataTable();
           }
           else
           {
               dt1 = ds1.Tables[0];
           }

           // The WeiBoContent rows are passed before the ProAnswer rows. Both side tables hold
           // every matching row, not one page.
           result = OutRet.JsonResultDataForStatistics(GlobalParam.SERVICE_INFO_CODE,
               JsonConvert.SerializeObject(rPagerdata, new IsoDateTimeConverter()),
               JsonConvert.SerializeObject(dt1, new IsoDateTimeConverter()),
               JsonConvert.SerializeObject(dt, new IsoDateTimeConverter()),
               string.Empty, totalCount, pageIndex, pageSize);
           return result;
       }


       /// <summary>
       /// Follows the same steps as GetStatisticsData, but it pages WeiBoContent instead of
       /// SourceInfo and uses MonitorConfig as the second side table.
       /// </summary>
       internal static string GetDailyStatisticsData(object reqObj)   //获得统计记录，有信息量
       {
           #region 参数定义
           string result = "";
           StringBuilder where = new StringBuilder();
           // where1 receives exactly the same fragments as where. The first filters the
           // WeiBoContent page and the second filters the ProAnswer query.
           StringBuilder where1 = new StringBuilder();
           //reason类型起始值
           string reqRecordType = HttpControl.GetRequest(reqObj, "reason");
           //获得发送起始时间
           string starttime = HttpControl.URLDecode(HttpControl.GetRequest(reqObj, "starttime"));
           //获得发送结束时间
           string endtime = HttpControl.URLDecode(HttpControl.GetRequest(reqObj, "endtime"));
           //获得查询开始位置
           int pageIndex = ConverHelper.GetInt(HttpControl.GetRequest(reqObj, "index"));
           //获得查询记录长度
           int pageSize = ConverHelper.GetInt(HttpControl.GetRequest(reqObj, "size"));
           string sortSql = string.Empty;
           string statisticsSql = string.Empty, countSql = string.Empty;
           string sql = string.Empty;
           int totalCount;
           DataTable rPagerdata = null;
           DataSet ds;
           DataSet ds1;
           DataTable dt;
           DataTable dt1;
           DateTime dtstart;
           DateTime dtend;
           #endregion

           if (string.IsNullOrEmpty(reqRecordType))
           {
               result = OutRet.JsonResult(GlobalParam.SERVICE_ERR_CODE, null, "参数错误");
               return result;
           }
           if (reqRecordType != "all")
           {
               where.Append(string.Format(" and reason = '{0}'", reqRecordType.Replace("'", "''")));
               where1.Append(string.Format(" and reason = '{0}'", reqRecordType.Replace("'", "''")));
           }
           if (!string.IsNullOrEmpty(starttime))
           {
               dtstart = Convert.ToDateTime(starttime);
               where.AppendFormat(" and createTime > '{0}'", dtstart.Date.ToString(@"yyyy-MM-dd"));
               where1.AppendFormat(" and createTime > '{0}'", dtstart.Date.ToString(@"yyyy-MM-dd"));
           }
           if (!string.IsNullOrEmpty(endtime))
           {
               dtend = Convert.ToDateTime(endtime);
               where.AppendFormat(" and createTime <= '{0}'", dtend.Date.ToString(@"yyyy-MM-dd"));
               where1.AppendFormat(" and createTime <= '{0}'", dtend.Date.ToString(@"yyyy-MM-dd"));
           }
           sortSql = GlobalParam.WEIBOSORT;
           statisticsSql = string.Format("select * from WeiBoContent where 1=1{0}{1}", where, sortSql);
           // Unlike the paged statement, the count statement leaves off the sort suffix.
           countSql = string.Format("select * from WeiBoContent where 1=1{0}{1}", where, string.Empty);
           totalCount = 0;
           DataAccessSqlite sqlite = new DataAccessSqlite();
           //获得查询结果集
           rPagerdata = sqlite.GetPager(statisticsSql, countSql, pageIndex, pageSize, out totalCount);
           if (rPagerdata == null)
           {
               result = OutRet.JsonResult(GlobalParam.SERVICE_ERR_CODE, null, GlobalParam.SERVICE_ERR);
               return result;
           }

           // Returns every ProAnswer column for the filtered rows, without the distinct used in
           // GetStatisticsData.
           sql = string.Format("select * from ProAnswer where 1=1{0}", where1);
           dt = null;
           ds = sqlite.ExecuteDataset(sql);
           if (ds == null || ds.Tables == null || ds.Tables.Count == 0)
           {
               dt = new DataTable();
           }
           else
           {
               dt = ds.Tables[0];
           }

           dt1 = null;
           // MonitorConfig is read whole, with no filter, whatever reason or dates were sent.
           ds1 = sqlite.ExecuteDataset("select * from MonitorConfig");
           if (ds1 == null || ds1.Tables == null || ds1.Tables.Count == 0)
           {
               dt1 = new DataTable();
           }
           else
           {
               dt1 = ds1.Tables[0];
           }

           // Here the ProAnswer rows come before the MonitorConfig rows. The total count and
           // paging values repeat what GetPager and the request supplied.
           result = OutRet.JsonResultDataForDaily(GlobalParam.SERVICE_INFO_CODE,
               JsonConvert.SerializeObject(rPagerdata, new IsoDateTimeConverter()),
               JsonConvert.SerializeObject(dt, new IsoDateTimeConverter()),
               JsonConvert.SerializeObject(dt1, new IsoDateTimeConverter()),
               string.Empty, totalCount, pageIndex, pageSize);
           return result;
       }
   }
}
