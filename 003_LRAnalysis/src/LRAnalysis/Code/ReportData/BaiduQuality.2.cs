/*
 * Builds a filtered, paged list of operation-log rows from a local SQLite history file and returns
 * it as a JSON-like string for a paged grid. One query string is built once and used two ways:
 * with LIMIT to fetch one page of rows, and wrapped in a count to get the total number of matching
 * rows. Both queries run on one connection, one after the other. Each result row is then turned
 * into an object literal by hand, and the total and page index are added around the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data.SQLite;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using System.Data;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace LRAnalysis.Code.ReportData
{
    public partial class BaiduQuality
    {

        /// <summary>
        /// Every filter string must be non-null, because each is checked with Length before the try
        /// block, so a null argument throws instead of being logged. An empty string turns its
        /// filter off. The worker argument is not read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBaiduQualityDetailJSONPager(DateTime dtStart, DateTime dtEnd, String strCid, String strSid,
            String strBaiduAccount, int nPageSize, int nPageIndex, string strBaiduID,
            String strArea, String strOperator, String strOperators, BackgroundWorker worker)
        {
            StringBuilder strSbSql;
            StringBuilder strSbSqlCount;
            StringBuilder strSbSqlPage;
            StringBuilder strSbReturn;
            SQLiteParameter[] param_count;
            SQLiteParameter[] param_select;

            DataSet result_ds;
            DataSet count_ds;
            int nPageCount = 0;
            bool bFlagPage = false;
            #region search
            // The base select joins user, customer and account info onto the log. It keeps only
            // rows whose OperateTime falls within the start and end bounds, both inclusive, and
            // whose OperateShowType is '1'.
            strSbSql = new StringBuilder();
            strSbSql.Append(" select distinct cs.Sid,Cid,cs.Operator,cs.OperateType,ui.UserName as OperateTypeName,cs.BaiduAccount,"
                + " cs.OperateResult,OperateTime,cs.OperateDetail,IP,BaiduAccountStatus,ProductLine "
                + " from qualitydata_csoperatorlog cs "
                + " LEFT JOIN qualitydata_userinfo ui on ui.UserCode=cs.OperateType "
                + " LEFT JOIN qualitydata_customerinfo ci on ci.Sid=cs.OperateDetail "
                + " LEFT JOIN qualitydata_accountinfo ai on ai.BaiduAccount=cs.BaiduAccount "
                + " where OperateTime>=@StartTime and OperateTime<=@EndTime and OperateShowType='1' ");

            // Each optional clause is appended only when its argument is non-empty. The parameter
            // arrays below still carry all the values, whether or not their clause was added.
            if (strSid.Length > 0)
            {
                strSbSql.Append(" and cs.Sid=@Sid ");
            }
            if (strCid.Length > 0)
            {
                strSbSql.Append(" and Cid=@CutomerCode ");
            }
            if (strBaiduAccount.Length > 0)
            {
                strSbSql.Append("  and cs.BaiduAccount=@BaiduAccount ");
            }
            if (strBaiduID.Length > 0)
            {
                strSbSql.Append(" and ai.BaiduID=@BaiduID ");
            }
            if (strArea.Length > 0)
            {
                strSbSql.Append(" and AreaOffice like @Area ");
            }
            if (strOperator.Length > 0)
            {
                strSbSql.Append(" and cs.Operator=@Operator ");
            }
            if (strOperators.Length > 0)
            {
                strSbSql.Append(" and ui.UserCode like @Persons ");
            }
            strSbSql.Append(" order by OperateTime DESC ");

            // The count query wraps the whole select, ORDER BY included, in a subquery without
            // LIMIT, so it counts every matching row rather than one page.
            strSbSqlCount = new StringBuilder();
            strSbSqlPage = new StringBuilder();
            strSbSqlCount.Append("select count(1) from (" + strSbSql.ToString() + ")t");
            strSbSqlPage.Append(strSbSql.ToString());

            // This parameter set matches the count query. It has no paging values because the
            // count text never gets a LIMIT clause.
            param_count = new SQLiteParameter[]
            {
                    new SQLiteParameter("Sid", DbType.String),
                    new SQLiteParameter("CutomerCode", DbType.String),
                    new SQLiteParameter("BaiduAccount", DbType.String),
                    new SQLiteParameter("StartTime", DbType.Date),
                    new SQLiteParameter("EndTime", DbType.Date),
                    new SQLiteParameter("BaiduID", DbType.String),
                    new SQLiteParameter("Area", DbType.String),
                    new SQLiteParameter("Operator", DbType.String),
                    new SQLiteParameter("Persons", DbType.String)
            };
            param_count[0].Value = strSid;
            param_count[1].Value = strCid;
            param_count[2].Value = strBaiduAccount;
            param_count[3].Value = dtStart;
            param_count[4].Value = dtEnd;
            param_count[5].Value = strBaiduID;
            // Area and operator-list values are wrapped in % so that LIKE matches them anywhere in
            // the column. For example, "North" becomes "%North%".
            param_count[6].Value = "%" + strArea + "%";
            param_count[7].Value = strOperator;
            param_count[8].Value = "%" + strOperators + "%";
            #endregion
            #region 设置页码
            int nStartPage = 0;
            int nLimit = 0;
            // A page index of 0 is treated as page 1. That adjusted value is also the pageIndex
            // sent back in the result.
            if (nPageIndex == 0)
            {
                nPageIndex = 1;
            }
            // Paging applies only when both index and size are positive. A negative index, or a
            // size of 0 or less, returns every matching row with the offset left at 0.
            if (nPageIndex > 0 && nPageSize > 0)
            {
                bFlagPage = true;
            }
            if (bFlagPage)
            {
                strSbSqlPage.Append(" LIMIT @StartPage,@EndPage ");
                // SQLite reads "LIMIT offset,count". For example, page 3 with size 20 gives offset
                // (3-1)*20 = 40 and limit 20, so rows 41 to 60 are returned.
                nStartPage = (nPageIndex - 1) * nPageSize;
                nLimit = nPageSize;
            }
            #endregion

            // The select parameters hold the same filter values as the count set, plus StartPage
            // (the row offset) and EndPage (the row count, not an end position).
            param_select = new SQLiteParameter[]
            {
                    new SQLiteParameter("Sid", DbType.String),
                    new SQLiteParameter("CutomerCode", DbType.String),
                    new SQLiteParameter("BaiduAccount", DbType.String),
                    new SQLiteParameter("StartTime", DbType.Date),
                    new SQLiteParameter("EndTime", DbType.Date),
                    new SQLiteParameter("StartPage", DbType.Int32),
                    new SQLiteParameter("EndPage", DbType.Int32),
                    new SQLiteParameter("BaiduID", DbType.String),
                    new SQLiteParameter("Area", DbType.String),
                    new SQLiteParameter("Operator", DbType.String),
                    new SQLiteParameter("Persons", DbType.String)
            };
            param_select[0].Value = strSid;
            param_select[1].Value = strCid;
            param_select[2].Value = strBaiduAccount;
            param_select[3].Value = dtStart;
            param_select[4].Value = dtEnd;
            param_select[5].Value = nStartPage;
            param_select[6].Value = nLimit;
            param_select[7].Value = strBaiduID;
            param_select[8].Value = "%" + strArea + "%";
            param_select[9].Value = strOperator;
            param_select[10].Value = "%" + strOperators + "%";

            result_ds = new DataSet();
            count_ds = new DataSet();
            try
            {
                #region 查询数据

                // The connection string is built from the history file path and its password. The
                // using blocks close the connection even when an exception leaves the try.
                using (SQLiteConnection CnnSQLite = new SQLiteConnection(SQLiteHelper.ConnectionStringBuilder(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    CnnSQLite.Open();
                    using (SQLiteCommand sqlicmd = new SQLiteCommand(CnnSQLite))
                    {
                        // Sets SQLite to wait up to 120000 ms (two minutes) on a locked database
                        // before it fails. It runs first on the same command, before that
                        // command's text is replaced.
                        sqlicmd.CommandText = "PRAGMA busy_timeout = 120000";
                        sqlicmd.ExecuteNonQuery();

                        sqlicmd.CommandText = strSbSqlPage.ToString();
                        sqlicmd.CommandType = CommandType.Text;
                        foreach (var param in param_select)
                        {
                            sqlicmd.Parameters.Add(param);
                        }
                        #region excute query
                        using (SQLiteDataAdapter da = new SQLiteDataAdapter(sqlicmd))
                        {
                            da.Fill(result_ds, "Table");
                            // Clearing the collection removes the select parameters, so the reused
                            // command binds only the count set on the next query.
                            sqlicmd.Parameters.Clear();
                        }
                        #endregion

                        // The count runs after the page query on the same open connection. It
                        // reuses the command object with new text and parameters.
                        sqlicmd.CommandText = strSbSqlCount.ToString();
                        sqlicmd.CommandType = CommandType.Text;
                        foreach (var param in param_count)
                        {
                            sqlicmd.Parameters.Add(param);
                        }

                        #region excute query
                        using (SQLiteDataAdapter da = new SQLiteDataAdapter(sqlicmd))
                        {
                            da.Fill(count_ds, "Table");
                            sqlicmd.Parameters.Clear();
                        }
                        #endregion
                    }
                    CnnSQLite.Close();
                }
                #endregion
            }
            catch (Exception ex)
            {

                // Any failure in either query is written to the error log. The method then returns
                // an empty result shaped as rows plus total, with no pageIndex.
                PublicClass.WriteTextToFile(PublicClass.errorpath, "BaiduQuality_GetBaiduQualityDetailJSONPager - " + ex.ToString());
                return "{rows:[],total:0}";
            }
            nPageCount = 0;
            // The count comes back as one row whose column is named after the expression,
            // "count(1)". If that value cannot be parsed, the total stays 0.
            if (count_ds != null && count_ds.Tables[0].Rows.Count > 0)
            {
                int.TryParse(count_ds.Tables[0].Rows[0]["count(1)"].ToString(), out nPageCount);
            }

            #region 拼装数据
            strSbReturn = new StringBuilder();
            // Each row is written as a single-quoted object literal, appended in the ORDER BY
            // OperateTime DESC order of the query.
            for (int i = 0; i < result_ds.Tables[0].Rows.Count; i++)
            {
                DateTime dtTimeResult = DateTime.MinValue;
                // A database null arrives as DBNull, not null, so it passes this check. Its
                // ToString is empty and the parse fails, which leaves MinValue in place.
                if (result_ds.Tables[0].Rows[i]["OperateTime"] != null)
                {
                    DateTime.TryParse((result_ds.Tables[0].Rows[i]["OperateTime"].ToString()), out dtTimeResult);
                }

                strSbReturn.Append("{");
                strSbReturn.Append("'i' : ");
                // The running number carries on across pages. With offset 40, the first row on the
                // page is numbered 41.
                strSbReturn.Append(nStartPage + i + 1);
                strSbReturn.Append(",'cus' : '");
                strSbReturn.Append(result_ds.Tables[0].Rows[i]["Cid"].ToString());
                strSbReturn.Append("','strOperatorID' : '");
                strSbReturn.Append(result_ds.Tables[0].Rows[i]["Operator"].ToString());
                strSbReturn.Append("','strOperateTypeID' : '");
                strSbReturn.Append(result_ds.Tables[0].Rows[i]["OperateType"].ToString());
                strSbReturn.Append("','strOperateTypeName' : '");
                strSbReturn.Append(result_ds.Tables[0].Rows[i]["OperateTypeName"].ToString());
                strSbReturn.Append("','strBaiduAccount' : '");
                strSbReturn.Append(result_ds.Tables[0].Rows[i]["BaiduAccount"].ToString());
                strSbReturn.Append("','strBaiduID' : '");
                strSbReturn.Append(result_ds.Tables[0].Rows[i]["BaiduAccount"].ToString());
                strSbReturn.Append("','strOperateResult' : '");
                strSbReturn.Append(result_ds.Tables[0].Rows[i]["OperateResult"].ToString());
                strSbReturn.Append("','strOperateDetail' : '");
                strSbReturn.Append(result_ds.Tables[0].Rows[i]["OperateDetail"].ToString());
                strSbReturn.Append("','strIP' : '");
                strSbReturn.Append(result_ds.Tables[0].Rows[i]["IP"].ToString());
                strSbReturn.Append("','strSid' : '");
                strSbReturn.Append(result_ds.Tables[0].Rows[i]["Sid"].ToString());
                strSbReturn.Append("','strBaiduAccountStatus' : '");
                strSbReturn.Append(result_ds.Tables[0].Rows[i]["BaiduAccountStatus"].ToString());
                strSbReturn.Append("','strProductLine' : '");
                strSbReturn.Append(result_ds.Tables[0].Rows[i]["ProductLine"].ToString());
                strSbReturn.Append("','strOperateTime' : '");
                // A time left at MinValue, because it was missing or could not be parsed, is
                // written as an empty string. Otherwise it is formatted to the second.
                strSbReturn.Append(dtTimeResult == DateTime.MinValue ? "" : dtTimeResult.ToString("yyyy-MM-dd HH:mm:ss"));
                strSbReturn.Append("'},");
            }
            if (strSbReturn.Length > 0)
            {
                // Every row ends with "},". This removes the last comma, and only when at least
                // one row was written.
                strSbReturn.Remove(strSbReturn.Length - 1, 1);
            }
            #endregion

            // The total field holds the number of matching rows from the count query, not a number
            // of pages. The rows go inside the brackets, so an empty page gives "rows:[]".
            string strReturn = "{total:" + nPageCount + ",pageIndex:" + nPageIndex + ",rows:[" + strSbReturn.ToString() + "]}";
            return strReturn;
        }
    }
}
