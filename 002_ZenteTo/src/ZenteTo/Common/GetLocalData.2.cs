/*
 * Builds and runs a paged query over weiboinfo rows whose WeiboMidStr appears in weibohistory,
 * using filter fields read from a dynamic JSON request. Each filter adds a condition to two
 * builders: one prefixed with weiboinfo for the outer query, and one without a prefix for the
 * subquery over weibohistory. String values go through EscapeSqlValue, which doubles single
 * quotes. When the request gives no account, PublicData.WeiboUserName is used, and sessions
 * without admin permission are limited to PublicData.LoginName. DataAccessSqlite.GetPager gets the
 * SQL and a count SQL without ordering, and the rows come back as a JSON envelope with count, rows
 * and page.
 */
using HtmlUI;
using IScan.BarcodeScan;
using ZenteTo.Common.ClsMessage;
using ZenteTo.Common.WinServiceHelp;
using ZenteTo.Common.ZPL;
using ZenteTo.Framework.EnumHelper;
using ZenteTo.Framework.SystemClass;
using ZenteTo.Framework.webbrowser;
using ZenteTo.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace ZenteTo.Common
{
    partial class GetLocalData
    {
        /// <summary>
        /// 历史纪录数据列表
        /// </summary>
        /// <param name="reqObj"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHistoryDataWeiboList(dynamic reqObj)
        {
            string dataJson = string.Empty;
            // where holds conditions for the outer weiboinfo query; and holds the same conditions
            // without the table prefix, for the weibohistory subquery.
            StringBuilder where = new StringBuilder();
            StringBuilder and = new StringBuilder();
            string WeiboTitle1 = (string)reqObj["WeiboTitle"];

            string CreateTimeStart = (string)reqObj["CreateTimeStart"];
            string CreateTimeEnd = (string)reqObj["CreateTimeEnd"];
            string PublishTimeStart = (string)reqObj["PublishTimeStart"];
            string PublishTimeEnd = (string)reqObj["PublishTimeEnd"];
            // The size value from the request is appended to the base head image URL, and the
            // result is selected as a constant HeadImageURL column on every row.
            string HeadImageURL = PublicData.WeiboHeadImageURL + (string)reqObj["HeadImageSize"];
            int rows = (int)(reqObj["rows"]);
            int page = (int)(reqObj["page"]);
            string CreateTimeSort = (string)reqObj["CreateTimeSort"];
            string WeiboQuantitysSort = (string)reqObj["WeiboQuantitysSort"];
            string OrderBySql = (string)reqObj["OrderBySql"];
            string WeiboUserName = (string)reqObj["WeiboUserName"];
            JToken Grouplist = (JToken)reqObj["Grouplist"];
            string WeiboQuantitys = (string)reqObj["WeiboQuantitys"];
            string WeiboContent = (string)reqObj["WeiboContent"];
            // This string only tests whether WeiboIdList is present; the list itself is enumerated
            // again as a JToken further down.
            string WeiboIdStrs = Convert.ToString(reqObj["WeiboIdList"]);
            string WeiboNickName = (string)reqObj["WeiboNickName"];
            string IsOriginal = (string)reqObj["IsOriginal"];
            JToken Weibolist = (JToken)reqObj["Weibolist"];
            string IsDelete = (string)reqObj["IsDelete"];

            //微博账号
            if (!string.IsNullOrWhiteSpace(WeiboUserName))
            {
                where.Append(" and weiboinfo.WeiboUserName='" + EscapeSqlValue(WeiboUserName) + "' ");
                and.Append(" and WeiboUserName='" + EscapeSqlValue(WeiboUserName) + "' ");
            }
            else
            {
                // With no account in the request, the account stored in PublicData is the default;
                // if that is also blank, no account condition is added.
                string defaultUserName = PublicData.WeiboUserName;
                if (!string.IsNullOrWhiteSpace(defaultUserName))
                {
                    where.Append(" and weiboinfo.WeiboUserName='" + EscapeSqlValue(defaultUserName) + "' ");
                    and.Append(" and WeiboUserName='" + EscapeSqlValue(defaultUserName) + "' ");
                }
            }
            //微博编号
            if (!string.IsNullOrWhiteSpace(WeiboIdStrs))
            {
                StringBuilder WeiboIdList = new StringBuilder();
                int j = 0;
                // This builds a comma-separated list of quoted values; j skips the comma before
                // the first item, so ["a","b"] becomes 'a','b'.
                foreach (var item in (JToken)reqObj["WeiboIdList"])
                {
                    WeiboIdList.AppendFormat(@"{0}'{1}'", j == 0 ? "" : ",", EscapeSqlValue(item.ObjToString()));
                    j++;
                }
                where.AppendFormat(@" and weiboinfo.WeiboId in ({0}) ", WeiboIdList.ToString());
                and.AppendFormat(@" and WeiboId in ({0}) ", WeiboIdList.ToString());
            }
            //微博列表
            if (Weibolist != null && Weibolist.Count() > 0)
            {
                StringBuilder WeiboMidStrList = new StringBuilder();
                int i = 0;
                foreach (var item in Weibolist)
                {
                    WeiboMidStrList.AppendFormat(@"{0}'{1}'", i == 0 ? "" : ",", EscapeSqlValue(item.ObjToString()));
                    i++;
                }
                where.AppendFormat(@" and weiboinfo.WeiboMidStr in ({0}) ", WeiboMidStrList.ToString());
                and.AppendFormat(@" and WeiboMidStr in ({0}) ", WeiboMidStrList.ToString());
            }
            //分组列表
            if (Grouplist != null && Grouplist.Count() > 0)
            {
                StringBuilder GroupIdList = new StringBuilder();
                int k = 0;
                foreach (var item in Grouplist)
                {
                    GroupIdList.AppendFormat(@"{0}'{1}'", k == 0 ? "" : ",", EscapeSqlValue(item.ObjToString()));
                    k++;
                }
                where.AppendFormat(@" and weiboinfo.GroupId in ({0}) ", GroupIdList.ToString());
                and.AppendFormat(@" and GroupId in ({0}) ", GroupIdList.ToString());
            }
            //删除状态
            if (!string.IsNullOrWhiteSpace(IsDelete))
            {
                // Only the exact string "0" selects IsDelete=0; any other non-blank value, such as
                // "1" or "x", selects IsDelete<>0.
                if (IsDelete == "0")
                {
                    where.Append(" and weiboinfo.IsDelete=" + IsDelete);
                    and.Append(" and IsDelete=" + IsDelete);
                }
                else
                {
                    where.Append(string.Format(" and weiboinfo.IsDelete<>0 "));
                    and.Append(string.Format(" and IsDelete<>0 "));
                }
            }
            //原创
            if (!string.IsNullOrWhiteSpace(IsOriginal))
            {
                // Only the exact string "2" selects IsOriginal=2; any other non-blank value
                // selects IsOriginal<>2.
                if (IsOriginal == "2")
                {
                    where.Append(" and weiboinfo.IsOriginal=" + IsOriginal);
                    and.Append(" and IsOriginal=" + IsOriginal);
                }
                else
                {
                    where.Append(string.Format(" and weiboinfo.IsOriginal<>2 "));
                    and.Append(string.Format(" and IsOriginal<>2 "));
                }
            }
            //昵称
            if (!string.IsNullOrWhiteSpace(WeiboNickName))
            {
                where.AppendFormat(@" and weiboinfo.WeiboNickName like '%{0}%' ", EscapeSqlValue(WeiboNickName));
                and.AppendFormat(@" and WeiboNickName like '%{0}%' ", EscapeSqlValue(WeiboNickName));
            }
            //转发数量
            int quantitys;
            // A value that does not parse as an int is ignored. The comparison is strict: "10"
            // keeps rows with 11 or more.
            if (!string.IsNullOrWhiteSpace(WeiboQuantitys) && int.TryParse(WeiboQuantitys, out quantitys))
            {
                where.AppendFormat(@" and weiboinfo.WeiboQuantitys>{0} ", quantitys);
                and.AppendFormat(@" and WeiboQuantitys>{0} ", quantitys);
            }
            // The title filter applies only to the outer weiboinfo query; the subquery builder
            // gets no title condition.
            if (!string.IsNullOrWhiteSpace(WeiboTitle1))
            {
                where.AppendFormat(@" and weiboinfo.WeiboTitle like '%{0}%' ", EscapeSqlValue(WeiboTitle1));
            }
            //内容
            if (!string.IsNullOrWhiteSpace(WeiboContent))
            {
                where.AppendFormat(@" and weiboinfo.WeiboContent like '%{0}%' ", EscapeSqlValue(WeiboContent));
                and.AppendFormat(@" and WeiboContent like '%{0}%' ", EscapeSqlValue(WeiboContent));
            }
            //开始日期
            if (!string.IsNullOrWhiteSpace(CreateTimeStart))
            {
                // Only the yyyy-MM-dd part of the parsed date goes into the SQL, so any time of
                // day in the request is dropped.
                DateTime dtStart = CreateTimeStart.ObjToDate();
                where.AppendFormat(@" and weiboinfo.CreateTime>='{0}' ", dtStart.ToString("yyyy-MM-dd"));
                and.AppendFormat(@"and CreateTime>='{0}' ", dtStart.ToString("yyyy-MM-dd"));
            }
            //结束日期
            if (!string.IsNullOrWhiteSpace(CreateTimeEnd))
            {
                DateTime dtEnd = CreateTimeEnd.ObjToDate();
                where.AppendFormat(@" and weiboinfo.CreateTime<='{0}' ", dtEnd.ToString("yyyy-MM-dd"));
                and.AppendFormat(@"and CreateTime<='{0}' ", dtEnd.ToString("yyyy-MM-dd"));
            }
            //发布开始日期
            if (!string.IsNullOrWhiteSpace(PublishTimeStart))
            {
                DateTime dtPublishStart = PublishTimeStart.ObjToDate();
                where.AppendFormat(@" and weiboinfo.PublishTime>='{0}' ", dtPublishStart.ToString("yyyy-MM-dd"));
                and.AppendFormat(@"and PublishTime>='{0}' ", dtPublishStart.ToString("yyyy-MM-dd"));
            }
            //发布结束日期
            if (!string.IsNullOrWhiteSpace(PublishTimeEnd))
            {
                DateTime dtPublishEnd = PublishTimeEnd.ObjToDate();
                where.AppendFormat(@" and weiboinfo.PublishTime<='{0}' ", dtPublishEnd.ToString("yyyy-MM-dd"));
                and.AppendFormat(@"and PublishTime<='{0}' ", dtPublishEnd.ToString("yyyy-MM-dd"));
            }
            // Admin permission is the string "1"; any other value adds the LoginName restriction
            // to both builders.
            var isAdminPermission = PublicData.IsAdminPermission == "1";
            if (!isAdminPermission)
            {
                where.AppendFormat(@" AND weiboinfo.LoginName='{0}' ", EscapeSqlValue(PublicData.LoginName));
                and.AppendFormat(@" AND LoginName='{0}' ", EscapeSqlValue(PublicData.LoginName));
            }
            //排序
            string CreateTimeOrder = string.IsNullOrEmpty(CreateTimeSort) ? " desc" : " asc";
            string WeiboQuantitysOrder = string.IsNullOrEmpty(WeiboQuantitysSort) ? " desc" : " asc";
            string orderBy = string.Empty;
            // Only "CreateTime" and "WeiboQuantitys" are recognized, so the ORDER BY column never
            // comes from the request text; any other value leaves the query unordered.
            if (!string.IsNullOrWhiteSpace(OrderBySql))
            {
                if (OrderBySql == "CreateTime")
                {
                    orderBy = " order by weiboinfo.CreateTime" + CreateTimeOrder;
                }
                else if (OrderBySql == "WeiboQuantitys")
                {
                    orderBy = " order by weiboinfo.WeiboQuantitys" + WeiboQuantitysOrder;
                }
            }
            where.AppendFormat(@" group by weiboinfo.WeiboMidStr ");

            // The placeholders are: {0} columns, {1} head image URL, {2} outer conditions plus
            // GROUP BY, {3} ORDER BY, and {4} subquery conditions. "1=1" lets every subquery
            // condition begin with "and", and the outer conditions follow directly after the IN
            // clause.
            string sqlFormat = @"select {0},'{1}' as HeadImageURL from weiboinfo where weiboinfo.WeiboMidStr in (select WeiboMidStr from weibohistory where 1=1 {4}) {2} {3}";
            string sql = string.Format(sqlFormat, "weiboinfo.*", EscapeSqlValue(HeadImageURL), where.ToString(), orderBy, and.ToString());
            // The count query is the same statement without ORDER BY; ordering does not change the
            // number of rows.
            string countSql = string.Format(sqlFormat, "weiboinfo.*", EscapeSqlValue(HeadImageURL), where.ToString(), string.Empty, and.ToString());
            int count = 0;
            DataAccessSqlite bll = new DataAccessSqlite();
            // GetPager receives both statements along with the page size and page number, and
            // returns the total row count through count.
            DataTable resultdatsource = bll.GetPager(sql, countSql, rows, page, out count);
            // A null table means the query failed, and a fail envelope with an error message is
            // returned.
            if (resultdatsource == null)
            {
                return OutRet.JsonResult("fail", null, "查询历史数据失败");
            }
            // The page of rows is serialized to JSON and returned with the total count, rows and
            // page, so the caller can page through the results.
            dataJson = StringHelper.DataQueryToJSON(resultdatsource);
            return OutRet.JsonResultData("success", dataJson, string.Empty, count, rows, page);
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; a null value is returned as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
