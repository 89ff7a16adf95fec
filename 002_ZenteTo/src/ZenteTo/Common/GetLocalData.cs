/*
 * Reads tables from the local SQLite database and returns them as JSON strings wrapped in OutRet
 * result envelopes. Every method opens its own DataAccessSqlite, runs a fixed query with no
 * parameters, and returns an error envelope if the query yields no table. Some methods serialize
 * the whole first table. Others collapse its first column into a list of distinct values with
 * duplicates removed. No call order is needed between the methods.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SQLite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace ZenteTo.Common
{
    partial class GetLocalData
    {

        private static System.Diagnostics.Stopwatch _watchForEveryUpdate;
        #region 获取客户信息

        /// <summary>
        /// 获取客户信息
        /// </summary>
        public static string GetFirstCustomersInfo()
        {
            string resultdata = string.Empty;

            string sql = "select * from CUSTOMER_RELATION_TABLE ";
            DataAccessSqlite sqliteMethod = new DataAccessSqlite();

            DataSet ds = sqliteMethod.Query(sql, null);
            // A DataSet with no tables means the query produced no result set. That case returns
            // the error code with a system-error message instead of data.
            if (ds.Tables.Count == 0)
            {
                return OutRet.JsonResult(ResultCode.r_error, null, "系统错误");
            }

            // Serializes the whole first table, with every column and row, so any column added to
            // the table also appears in the JSON.
            resultdata = Common.JsonConvertHelper.SerializeObject(ds.Tables[0]);
            return OutRet.JsonResultData(ResultCode.r_success, resultdata, string.Empty, 0, 0, 0);
        }

       
        #endregion


        #region 获取客户信息

        /// <summary>
        /// 获取客户信息
        /// </summary>
        public static string GetAllCustomers()
        {
            string resultdata = string.Empty;

            string sql = "select * from CUSTOMER_RELATION_TABLE  ";
            DataAccessSqlite sqliteMethod = new DataAccessSqlite();

            DataSet ds = sqliteMethod.Query(sql, null);
            if (ds.Tables.Count == 0)
            {
                return OutRet.JsonResult(ResultCode.r_error, null, "系统错误");
            }

            // Only column 0 of each row is read. Each cell is treated as a comma-separated list,
            // and its parts are merged in order of first appearance. For example, rows "a,b" and
            // "b,,c" give ["a","b","c"].
            List<string> strlist = new List<string>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string[] strs = dr[0].ToString().Split(',');

                foreach (string str in strs)
                {
                    // Empty parts, such as those from ",," or a trailing comma, are dropped, and
                    // values already in the list are not added again.
                    if (strlist.Contains(str) || string.IsNullOrEmpty(str))
                    {
                        continue;
                    }
                    else
                    {
                        strlist.Add(str);
                    }
                }

            }
            resultdata = Common.JsonConvertHelper.SerializeObject(strlist);

            return OutRet.JsonResultData(ResultCode.r_success, resultdata, string.Empty, 0, 0, 0);
        }
        #endregion

        #region 获取消息类型
        /// <summary>
        ///  消息类型
        /// </summary>
        public static string GetChatKind()
        {
            string resultdata = string.Empty;

            // DISTINCT removes only whole duplicate cells. The split below still has to remove
            // repeats inside comma-joined values like "x,y" and "y".
            string sql = "select distinct SPEECHTYPE from SPEECH_DETAIL_TABLE  ";
            DataAccessSqlite sqliteMethod = new DataAccessSqlite();

            DataSet ds = sqliteMethod.Query(sql, null);
            if (ds.Tables.Count == 0)
            {
                return OutRet.JsonResult(ResultCode.r_error, null, "系统错误");
            }

            List<string> strlist = new List<string>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string[] strs = dr[0].ToString().Split(',');

                foreach (string str in strs)
                {
                    if (strlist.Contains(str) || string.IsNullOrEmpty(str))
                    {
                        continue;
                    }
                    else
                    {
                        strlist.Add(str);
                    }
                }

            }
            resultdata = Common.JsonConvertHelper.SerializeObject(strlist);

            return OutRet.JsonResultData(ResultCode.r_success, resultdata, string.Empty, 0, 0, 0);
        }
        #endregion

        #region 获取关注类型
        /// <summary>
        ///  关注类型
        /// </summary>
        public static string GetFensiTypeInfo(object reqObj)
        {
            string resultdata = string.Empty;

            string sql = "select * from content_follow_type ";
            DataAccessSqlite sqliteMethod = new DataAccessSqlite();

            // Same pattern as GetFirstCustomersInfo, but over the follow-type table.
            DataSet ds = sqliteMethod.Query(sql, null);
            if (ds.Tables.Count == 0)
            {
                return OutRet.JsonResult(ResultCode.r_error, null, "系统错误");
            }

            resultdata = Common.JsonConvertHelper.SerializeObject(ds.Tables[0]);
            return OutRet.JsonResultData(ResultCode.r_success, resultdata, string.Empty, 0, 0, 0);
        }

     
        #endregion
    }

}
