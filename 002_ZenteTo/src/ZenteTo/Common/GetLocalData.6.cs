/*
 * Builds a DataSet of Weibo statistics for export from the properties of a request object, which
 * are read by reflection through GetReqValue. The q value selects one UserName or "all", and two
 * optional date strings bound AddTime. The same filter text is then used on three tables in turn:
 * a paged, ordered query on Table_Weibo_Statistics, then full queries on the Total and User
 * tables. Each result is copied into the returned set under a fixed table name.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Runtime.CompilerServices;

namespace ZenteTo.Common
{
    internal partial class GetLocalData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataSet GetStatisticsDataForExport(object reqObj)
        {
            DataSet dataSource = new DataSet();
            StringBuilder userTableWhere = new StringBuilder();
            StringBuilder otherStrWhere = new StringBuilder();
            // An empty q returns a DataSet with no tables, before any query runs.
            string szWhere = Convert.ToString(GetReqValue(reqObj, "q"));
            string startTime = Convert.ToString(GetReqValue(reqObj, "userNameWhere")).Trim();
            string endTime = Convert.ToString(GetReqValue(reqObj, "sheetIdListWhere")).Trim();
            int serverId = Common.GetCommon.ToInt(GetReqValue(reqObj, "serverId"));
            int pageSize = Common.GetCommon.ToInt(GetReqValue(reqObj, "pageSize"));
            string tableName1 = "Table_Weibo_Statistics";
            string tableName2 = "Table_Weibo_Statistics_Total";
            string tableName3 = "Table_Weibo_Statistics_User";
            string orderby = " order by AddTime desc,id desc";
            int RecordCount;

            if (string.IsNullOrEmpty(szWhere))
            {
                return dataSource;
            }

            if (szWhere != "all")
            {
                // Single quotes are doubled so the name stays inside one SQL string literal.
                string safeWhere = szWhere.Replace("'", "''");
                userTableWhere.Append(string.Format(" and UserName = '{0}'", safeWhere));
                otherStrWhere.Append(string.Format(" and UserName = '{0}'", safeWhere));
            }

            if (!string.IsNullOrEmpty(startTime))
            {
                // Convert.ToDateTime throws FormatException on text it cannot parse, and nothing
                // here catches it.
                DateTime beginDate = Convert.ToDateTime(startTime);
                userTableWhere.AppendFormat(" and AddTime >= '{0}'", beginDate.Date.ToString("yyyy-MM-dd"));
                otherStrWhere.AppendFormat(" and AddTime >= '{0}'", beginDate.Date.ToString("yyyy-MM-dd"));
            }

            if (!string.IsNullOrEmpty(endTime))
            {
                DateTime endDate = Convert.ToDateTime(endTime);
                // The time part is dropped and 23:59:59 is appended, so rows from any time on the
                // end day still match.
                userTableWhere.AppendFormat(" and AddTime <= '{0} 23:59:59'", endDate.Date.ToString("yyyy-MM-dd"));
                otherStrWhere.AppendFormat(" and AddTime <= '{0} 23:59:59'", endDate.Date.ToString("yyyy-MM-dd"));
            }

            string sSql1 = string.Format("select * from Table_Weibo_Statistics where 1=1 {0}{1}", userTableWhere, orderby);
            // This count query repeats the main query without the ORDER BY.
            string sSqlCount = string.Format("select * from Table_Weibo_Statistics where 1=1 {0}{1}", userTableWhere, string.Empty);
            RecordCount = 0;

            DataAccessSqlite das = new DataAccessSqlite();
            DataTable tableStatisticsInfo;
            // The filtered SQL, the unordered count SQL, serverId and pageSize go to GetPager; the
            // total comes back through RecordCount.
            tableStatisticsInfo = das.GetPager(sSql1, sSqlCount, serverId, pageSize, out RecordCount);
            // When the paged query yields null, the set holds only one empty
            // Table_Weibo_Statistics table, and the Total and User queries are skipped.
            if (tableStatisticsInfo == null)
            {
                tableStatisticsInfo = new DataTable();
                tableStatisticsInfo.TableName = tableName1;
                dataSource.Tables.Add(tableStatisticsInfo.Copy());
                return dataSource;
            }
            tableStatisticsInfo.TableName = tableName1;
            // Copy is needed because a DataTable can belong to only one DataSet, and a table taken
            // from a query result already belongs to that result's set.
            dataSource.Tables.Add(tableStatisticsInfo.Copy());

            DataTable tableStatisticsInfoTotal;
            string sSql2 = string.Format("select * from Table_Weibo_Statistics_Total where 1=1 {0}", userTableWhere);
            tableStatisticsInfoTotal = null;
            DataSet totalSet = das.Query(sSql2);
            // A missing result or a result with no tables becomes an empty table, so the named
            // table is always added.
            if (totalSet == null || totalSet.Tables == null || totalSet.Tables.Count == 0)
            {
                tableStatisticsInfoTotal = new DataTable();
            }
            else
            {
                tableStatisticsInfoTotal = totalSet.Tables[0];
            }
            tableStatisticsInfoTotal.TableName = tableName2;
            dataSource.Tables.Add(tableStatisticsInfoTotal.Copy());

            DataTable tableStatisticsInfoUser;
            string sSql3 = string.Format("select * from Table_Weibo_Statistics_User where 1=1 {0}", userTableWhere);
            tableStatisticsInfoUser = null;
            DataSet userSet = das.Query(sSql3);
            if (userSet == null || userSet.Tables == null || userSet.Tables.Count == 0)
            {
                tableStatisticsInfoUser = new DataTable();
            }
            else
            {
                tableStatisticsInfoUser = userSet.Tables[0];
            }
            tableStatisticsInfoUser.TableName = tableName3;
            dataSource.Tables.Add(tableStatisticsInfoUser.Copy());
            return dataSource;
        }

        /// <summary>
        /// Reads a public property by name. It throws NullReferenceException if reqObj is null or
        /// has no property with that name.
        /// </summary>
        private static object GetReqValue(object reqObj, string name)
        {
            return reqObj.GetType().GetProperty(name).GetValue(reqObj, null);
        }
    }
}
