/*
 * Turns visitor records in the SQLite history database into per-day summary rows with visit
 * counts, page views, distinct customers and counts of shared, invited and exclusive visits. Both
 * report methods filter by an inclusive date range and by optional comma-separated lists of
 * source, area and landing page, which BuildInParameters turns into bound IN parameters on the
 * same command. The two grouping helpers count the members of a group whose column description
 * equals a DynamicCol's text. Reading stops early when the BackgroundWorker asks to cancel, and an
 * exception is logged through MyDeBug before the list built so far is returned.
 */
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Code.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using LRAnalysis.Code.Reports.Model;
using Microsoft.SqlServer.Server;
using System.Runtime.CompilerServices;

namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {
        static int _useThreadLine = 0;//控制在使用线程时执行为0 完成线程任务继续弹送url 否则不添加

        static int _eachThreadTimes = 0;

        static object o_SourceVisitors = new object();

        #region Model

        /// <summary>
        /// 来源天分析
        /// </summary>
        static List<IntegratedSourceDay> m_listIntegratedSourceDay = null;
        /// <summary>
        /// 对象年月日统计
        /// </summary>
        static List<IntegratedDomainDay> m_listIntegratedDomainDay = null;
        /// <summary>
        /// 目标来源天分析
        /// </summary>
        static List<IntegratedDepartmentDay> m_listIntegratedDepartmentDay = null;
        /// <summary>
        /// 名单来源天分析
        /// </summary>
        static List<IntegratedAreaDay> m_listIntegratedAreaDay = null;
        /// <summary>
        /// 对象/天/时间
        /// </summary>
        static List<IntegratedDayTime> m_listIntegratedDayTime = null;

        #endregion


        #region 分组集合
        /// <summary>
        /// For every DynamicCol whose State is Unique, counts the group's visitors whose property
        /// named ColumnName, read by reflection and passed through MyEnum.GetDescription_by_Num,
        /// equals ColumnText. For example, if two of three visitors map to that text, the entry is
        /// ColumnName → 2. Two Unique entries with the same ColumnName make Dictionary.Add throw,
        /// and a property name that does not exist makes GetValue fail on the null PropertyInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Dictionary<string, int> GroupForeach(IGrouping<string, Visitors> g, List<DynamicCol> array)
        {
            Dictionary<string, int> obj = new Dictionary<string, int>();
            {
                foreach (var item in array.FindAll(delegate(DynamicCol arg2) { return arg2.State == ConditionState.Unique; }))
                {
                    // The group is copied to a new list once for each Unique column, so a group is
                    // enumerated as many times as there are conditions.
                    obj.Add(item.ColumnName, g.ToList().FindAll(p =>
                    {
                        if (item.ColumnText == MyEnum.GetDescription_by_Num(p.GetType().GetProperty(item.ColumnName).GetValue(p, null)))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }).Count);//获取条件的数量                            
                }
            }
            return obj;
        }
        /// <summary>
        /// Same counting as GroupForeach, but over DataRows, so the value is read with the row's
        /// column indexer. A column name the table lacks makes that indexer throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Dictionary<string, int> GroupDataTableForeach(IGrouping<object, DataRow> g, List<DynamicCol> array)
        {
            Dictionary<string, int> obj = new Dictionary<string, int>();
            {
                foreach (var item in array.FindAll(delegate(DynamicCol arg2) { return arg2.State == ConditionState.Unique; }))
                {
                    obj.Add(item.ColumnName, g.ToList().FindAll(p =>
                    {
                        if (item.ColumnText == MyEnum.GetDescription_by_Num(p[item.ColumnName]))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }).Count);//获取条件的数量                            
                }
            }
            return obj;
        }
        #endregion

        static string BuildInParameters(SQLiteCommand cmd, string prefix, string list)
        {
            List<string> names = new List<string>();
            string[] parts = list.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                string name = "@" + prefix + i;
                cmd.Parameters.AddWithValue(name, parts[i].Trim().Trim('\''));
                names.Add(name);
            }
            return string.Join(",", names.ToArray());
        }

        /// <summary>
        /// 数据库 获取综合报表数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ColligateDate> GetAndSaveColligateDay_SS(DateTime fromTime, DateTime toTime, string source, string address, string landPage, Dictionary<string, string> test, BackgroundWorker worker)
        {
            // The table below is filled from tbl_colligateday, with six fixed counter columns plus
            // one Int32 column per value of test, and the query selects each key of test under its
            // value as alias.
            List<ColligateDate> lcoll = new List<ColligateDate>();
            try
            {
                DataTable dtColligate = new DataTable();
                DataColumn dc = null;
                dc = dtColligate.Columns.Add("daytime", Type.GetType("System.String"));
                // With daytime as primary key, each day string can hold only one row, and a
                // repeated value makes Rows.Add throw, which the outer catch logs.
                dtColligate.PrimaryKey = new DataColumn[] { dtColligate.Columns["daytime"] };  //将日期列设为主键  
                dc = dtColligate.Columns.Add("uv", Type.GetType("System.Int32"));
                dc = dtColligate.Columns.Add("vc", Type.GetType("System.Int32"));
                dc = dtColligate.Columns.Add("pv", Type.GetType("System.Int32"));
                dc = dtColligate.Columns.Add("rc", Type.GetType("System.Int32"));
                dc = dtColligate.Columns.Add("ic", Type.GetType("System.Int32"));
                dc = dtColligate.Columns.Add("ec", Type.GetType("System.Int32"));
                // The Contains check skips a value that already names a column, such as two keys
                // sharing one alias or an alias equal to a fixed counter.
                foreach (var item in test.Values)
                {
                    if (!dtColligate.Columns.Contains(item))
                    {
                        dc = dtColligate.Columns.Add(item, Type.GetType("System.Int32"));
                    }
                }
                // The connection string comes from the history file path and password held in
                // PublicClass, and the using block disposes the connection even when an exception
                // leaves early.
                using (SQLiteConnection oddconnection = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    oddconnection.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(oddconnection))
                    {
                        // Both bounds are passed as the string form from
                        // PublicClass.ToDateTime_Str and compared with >= and <=, so both ends of
                        // the range are included.
                        SQLiteParameter pfromTime = new SQLiteParameter("@fromTime", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(pfromTime);
                        pfromTime.Value = PublicClass.ToDateTime_Str(fromTime);

                        SQLiteParameter ptoTime = new SQLiteParameter("@toTime", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(ptoTime);
                        ptoTime.Value = PublicClass.ToDateTime_Str(toTime);
                        string comstrs = "Select daytime,customerid,sourceid,departmentid,areaid,landpage";
                        // Each pair adds "key as value" to the column list; for example
                        // {"col1":"x"} adds ",col1 as x", and the row loop later reads the column
                        // back by the alias x.
                        foreach (var item in test.Keys)
                        {
                            comstrs = comstrs + "," + item + " as " + test[item] + "";
                        }
                        comstrs = comstrs + " from tbl_colligateday";
                        comstrs = comstrs + " where daytime >= @fromTime and daytime <= @toTime";
                        // Each optional filter appends its own IN clause with a distinct parameter
                        // prefix, and an empty or null list leaves that column unfiltered.
                        if (!string.IsNullOrEmpty(source))
                        {
                            comstrs = comstrs + " and sourceid in (" + BuildInParameters(cmd, "source", source) + ")";
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            comstrs = comstrs + " and areaid in (" + BuildInParameters(cmd, "address", address) + ")";
                        }
                        if (!string.IsNullOrEmpty(landPage))
                        {
                            comstrs = comstrs + " and landpage in (" + BuildInParameters(cmd, "landPage", landPage) + ")";
                        }
                        comstrs = comstrs + "  order by daytime ";
                        cmd.CommandText = comstrs;
                        using (SQLiteDataReader ddr = cmd.ExecuteReader())
                        {
                            while (ddr.Read())
                            {
                                // Cancellation is checked before every row; the reader and
                                // connection are closed and the list is returned as it stands.
                                if (worker.CancellationPending)
                                {
                                    ddr.Close();
                                    oddconnection.Close();
                                    return lcoll;
                                }
                                DataRow row = dtColligate.NewRow();
                                row["daytime"] = ddr["daytime"].ToString();
                                row["uv"] = PublicClass.ToInt(ddr["uv"]);
                                row["vc"] = PublicClass.ToInt(ddr["vc"]);
                                row["pv"] = PublicClass.ToInt(ddr["pv"]);
                                row["rc"] = PublicClass.ToInt(ddr["rc"]);
                                row["ic"] = PublicClass.ToInt(ddr["ic"]);
                                row["ec"] = PublicClass.ToInt(ddr["ec"]);
                                // The columns driven by test are read from the reader by alias and
                                // stored under the same alias in the table.
                                foreach (var item in test.Keys)
                                {
                                    row[test[item]] = PublicClass.ToInt(ddr[test[item]]);
                                }
                                dtColligate.Rows.Add(row);
                            }
                        }
                        oddconnection.Close();
                    }
                }
                string a = PublicClass.JsonSerializer<DataTable>(dtColligate);
            }
            catch (Exception ex)
            {
                // Any failure in opening, querying or adding rows is logged with its full text and
                // the method falls through to return lcoll.
                MyDeBug.debug("综合数据:" + ex.ToString());
            }
            return lcoll;
        }

        /// <summary>
        /// 数据库 获取综合报表数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ColligateDate> _GetAndSaveColligateDay_SS(DateTime fromTime, DateTime toTime, string source, string address, string landPage, Dictionary<string, string> test, BackgroundWorker worker)
        {
            // Start time for the elapsed-time log written after the rows are converted.
            DateTime dt = DateTime.Now;
            List<ColligateDate> lcoll = new List<ColligateDate>();
            try
            {
                // Same day-keyed table as above, but only with the fixed counters, and it is
                // filled by aggregating single visit rows from tbl_Visitors.
                DataTable dtColligate = new DataTable();
                DataColumn dc = null;
                dc = dtColligate.Columns.Add("daytime", Type.GetType("System.String"));
                dtColligate.PrimaryKey = new DataColumn[] { dtColligate.Columns["daytime"] };  //将日期列设为主键  
                dc = dtColligate.Columns.Add("uv", Type.GetType("System.Int32"));
                dc = dtColligate.Columns.Add("vc", Type.GetType("System.Int32"));
                dc = dtColligate.Columns.Add("pv", Type.GetType("System.Int32"));
                dc = dtColligate.Columns.Add("rc", Type.GetType("System.Int32"));
                dc = dtColligate.Columns.Add("ic", Type.GetType("System.Int32"));
                dc = dtColligate.Columns.Add("ec", Type.GetType("System.Int32"));
                using (SQLiteConnection oddconnection = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    oddconnection.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(oddconnection))
                    {
                        SQLiteParameter pfromTime = new SQLiteParameter("@fromTime", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(pfromTime);
                        pfromTime.Value = PublicClass.ToDateTime_Str(fromTime);

                        SQLiteParameter ptoTime = new SQLiteParameter("@toTime", System.Data.DbType.DateTime);
                        cmd.Parameters.Add(ptoTime);
                        ptoTime.Value = PublicClass.ToDateTime_Str(toTime);
                        string comstrs = "Select daytime,customerid,shared,departmentid,rece,areaid,landpage from tbl_Visitors where daytime >= @fromTime and daytime <= @toTime";
                        if (!string.IsNullOrEmpty(source))
                        {
                            comstrs = comstrs + " and sourceid in (" + BuildInParameters(cmd, "source", source) + ")";
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            comstrs = comstrs + " and areaid in (" + BuildInParameters(cmd, "address", address) + ")";
                        }
                        if (!string.IsNullOrEmpty(landPage))
                        {
                            comstrs = comstrs + " and landpage in (" + BuildInParameters(cmd, "landPage", landPage) + ")";
                        }
                        cmd.CommandText = comstrs;
                        using (SQLiteDataReader ddr = cmd.ExecuteReader())
                        {
                            // Maps each day string to the '|'-joined customer ids seen that day,
                            // used after the loop to count distinct visitors.
                            Dictionary<string, string> dcust = new Dictionary<string, string>();
                            while (ddr.Read())
                            {
                                if (worker.CancellationPending)
                                {
                                    ddr.Close();
                                    oddconnection.Close();
                                    return lcoll;
                                }
                                // The timestamp is reduced to its date string so all visits on one
                                // day share a key in both dcust and the table.
                                string strday = PublicClass.ToDate_Str(PublicClass.ToDateTime(ddr["daytime"]));
                                // For example, customer ids 7, 9, 7 on one day build "7|9|7|"; a
                                // null customerid appends only "|".
                                if (dcust.Keys.Contains(strday))
                                {
                                    dcust[strday] = dcust[strday] + ddr["customerid"]?.ToString() + "|";
                                }
                                else
                                {
                                    dcust.Add(strday, ddr["customerid"]?.ToString() + "|");
                                }
                                // The filter expression quotes the day string to find that day's
                                // existing row, if any; the primary key keeps at most one match.
                                DataRow[] drs = dtColligate.Select("daytime='" + strday + "'");
                                if (drs.Length != 0)
                                {
                                    DataRow dr = drs[0];
                                    // Adds one visit, adds the row's landpage value to page views,
                                    // and adds one to rc when shared is 1, to ic when shared is 2,
                                    // and to ec when rece is 5, 6 or 7.
                                    dr.SetField("vc", PublicClass.ToInt(dr["vc"]) + 1);//来访次数
                                    dr.SetField("pv", PublicClass.ToInt(dr["pv"]) + PublicClass.ToInt(ddr["landpage"]));//页面浏览数
                                    dr.SetField("rc", PublicClass.ToInt(ddr["shared"]) == 1 ? PublicClass.ToInt(dr["rc"]) + 1 : PublicClass.ToInt(dr["rc"]));//项目介绍页数据统计
                                    dr.SetField("ic", PublicClass.ToInt(ddr["shared"]) == 2 ? PublicClass.ToInt(dr["ic"]) + 1 : PublicClass.ToInt(dr["ic"]));//邀请来访数据统计
                                    dr.SetField("ec", ((PublicClass.ToInt(ddr["rece"]) == 5) || (PublicClass.ToInt(ddr["rece"]) == 6) || (PublicClass.ToInt(ddr["rece"]) == 7)) ? PublicClass.ToInt(dr["ec"]) + 1 : PublicClass.ToInt(dr["ec"]));//专属来访数据统计
                                }
                                else
                                {
                                    // The first visit of a day starts its counters from that
                                    // single row, with the same rules as the update branch.
                                    DataRow newdr = dtColligate.NewRow();
                                    newdr["daytime"] = strday;
                                    newdr["vc"] = 1;//来访次数
                                    newdr["pv"] = PublicClass.ToInt(ddr["landpage"]);//页面浏览数
                                    newdr["rc"] = PublicClass.ToInt(ddr["shared"]) == 1 ? 1 : 0;//项目介绍页数据统计
                                    newdr["ic"] = PublicClass.ToInt(ddr["shared"]) == 2 ? 1 : 0;//邀请来访数据统计
                                    newdr["ec"] = PublicClass.ToInt(ddr["rece"]) == 5 || PublicClass.ToInt(ddr["rece"]) == 6 || PublicClass.ToInt(ddr["rece"]) == 7 ? 1 : 0;//专属来访数据统计
                                    dtColligate.Rows.Add(newdr);
                                }
                            }
                            // Every table row's day was added to dcust in the same loop pass, so
                            // the lookup finds its key; empty entries are dropped before Distinct,
                            // so "7|9|7|" gives uv = 2.
                            foreach (DataRow dr in dtColligate.Rows)
                            {
                                dr.SetField("uv", dcust[dr["daytime"].ToString()].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Distinct().Count());
                            }
                        }
                        string a = PublicClass.JsonSerializer<DataTable>(dtColligate);
                        // Rows are copied into ColligateDate objects in table order, and the day
                        // string is parsed back into a DateTime.
                        foreach (DataRow item in dtColligate.Rows)
                        {
                            lcoll.Add(new ColligateDate()
                            {
                                daytime = PublicClass.ToDateTime(item["daytime"]),
                                vc = PublicClass.ToInt(item["vc"]),
                                uv = PublicClass.ToInt(item["uv"]),
                                pv = PublicClass.ToInt(item["pv"]),
                                rc = PublicClass.ToInt(item["rc"]),
                                ic = PublicClass.ToInt(item["ic"]),
                                ec = PublicClass.ToInt(item["ec"])
                            });
                        }
                        // Elapsed time from the start of the method through conversion is logged
                        // with the prefix "耗时".
                        string time = (DateTime.Now - dt).ToString();
                        MyDeBug.debug("耗时" + time);
                        oddconnection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Because lcoll is filled only after reading finishes, a failure during the query
                // or the aggregation returns an empty list after logging.
                MyDeBug.debug("综合数据:" + ex.ToString());
            }
            return lcoll;
        }
    }
}
