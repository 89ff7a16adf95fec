/*
 * Exposes host methods to pages in the embedded Chromium browser and builds call and chat
 * statistics from SQLite files stored under a folder named by the current site id. The constructor
 * binds JavaScript function names to handler methods. GetStatisticData checks permissions and
 * appends a request to the shared ThreadBackManager list. The static methods run the queries.
 * GetStatisticDataServer parses a JSON string holding btime and etime, collects up to three
 * tables, merges two of them on "date", and returns the combined JSON. Each query method logs
 * failures to PublicClass.sentry and returns null or an empty string instead of throwing.
 */
using System;
using IxreDor.Common;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using System.IO;
using System.Security.Cryptography;
using System.Drawing.Drawing2D;
using Newtonsoft.Json.Linq;
using Chromium;
using System.Timers;
using NPOI.SS.UserModel;
using NPOI.Util;
using NPOI.HSSF.Util;
using NPOI.HSSF.Record;
using NPOI.HSSF.UserModel;

namespace IxreDor.BusinessLogic
{
    public partial class GetChatBLL : Net.HtmlUI.ChromiumCore.JSObject
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal GetChatBLL(frmMain parentForm)
        {
            //构造函数中为类的方法和js关联
            this.pForm = parentForm;
            //自动获取当天客户咨询服务信息
            this.AddFunction("GetRightDetailInfo").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.GetRightDetailInfo);
            // 获取日期，统计数据
            this.AddFunction("GetChatWithPaging").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.GetChatWithPaging);
            //加此方法，原来的方法备份
            this.AddFunction("GetChatWithPagingGao").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.GetChatWithPagingGao);
            // 获取电话数据统计
            this.AddFunction("GetStatisticData").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.GetStatisticData);
            //查看来电页维度
            this.AddFunction("getTypePhone").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.getTypePhone);

            // 获取电话唤醒日志统计
            this.AddFunction("GetPhoneWakeStatisticData").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.GetPhoneWakeStatisticData);

            // 获取电话数据统计
            this.AddFunction("GetPhoneStatisticData").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.GetPhoneStatisticData);
            // 更新客户存档访问
            this.AddFunction("UpdateCustomerArchive").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.UpdateCustomerArchive);
            // Each string passed to AddFunction is the name the page's JavaScript calls, and the
            // matching handler receives the call's arguments through
            // CfrV8HandlerExecuteEventArgs.e.Arguments.
            this.AddFunction("ReturnVisit").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.ReturnVisit);
            this.AddFunction("PlayAudio").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.PlayAudio);

            this.AddFunction("talkexcelall").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.talkexcelall);//一键导出总和批量
            this.AddFunction("talkexcelallGao").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.talkexcelallGao);
        }

        /// <summary>
        /// 获取统计数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetStatisticData(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string time = null;
            ModThreadBack mod = null;
            // When the site is past due or isAdmin equals "0", the page is told to show its
            // no-permission view and nothing is queued.
            if (PublicClass.isSitePastDue || PublicClass.isAdmin == "0")
            {
                pForm.Chromium.ExecuteJavascript("showNoPermission()");
                return;
            }
            // Only the first JavaScript argument is used, converted to a string; a call with no
            // arguments throws an index exception here.
            time = ((object[])e.Arguments)[0].ToString();
            mod = new ModThreadBack();
            mod.MethodName = "GetStatisticData";
            mod.Para = time;
            // The handler does no query work itself and returns nothing to JavaScript; it only
            // appends the request to the shared ThreadList singleton.
            ThreadBackManager.GetInstance().ThreadList.Add(mod);
        }

        /// <summary>
        /// 获取统计数据，返回json
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetStatisticDataServer(string para)
        {
            try
            {
                // para must be a JSON object; a malformed string or a non-object value throws and
                // ends up in the catch, which returns "".
                JObject json = (JObject)JsonConvert.DeserializeObject(para);
                string threadName = ThreadBackManager.GetInstance().CurrentMethod.ToString();
                string btime = (string)json["btime"];
                string etime = (string)json["etime"];
                DataTable dt = new DataTable();
                DataTable dtNos = new DataTable();
                // The statistic-table path runs only when isReadSwtTrackPath is non-empty;
                // otherwise dt stays an empty table and dtNos has no columns.
                if (!string.IsNullOrEmpty(PublicClass.isReadSwtTrackPath))
                {
                    dtNos.Columns.Add("DataNo", typeof(string));
                    dtNos.Columns.Add("DataName", typeof(string));
                    dtNos.Columns.Add("AllTime", typeof(string));
                    dtNos.Columns.Add("StatisticTime", typeof(string));
                    dtNos.Columns.Add("occupyTime", typeof(string));
                    dtNos.Columns.Add("dataFrom", typeof(string));
                    // Whether GetStatisticTable is queried at all depends on the result
                    // CommonFunction.ContainsAny returns for these two constant arrays.
                    if (CommonFunction.ContainsAny(new string[] { "ratio" }, new string[] { "DataNo", "DataName", "AllTime", "StatisticTime", "AllAfterTime", "occupyTime", "dataFrom" }))
                    {
                        dt = GetStatisticTable(btime, etime);
                        // GetStatisticTable returns null on failure, so this check also covers a
                        // failed query.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // Only the ten listed DataNo codes are copied into dtNos, and rows
                            // with any other code stay only in dt.
                            DataRow[] Nos = dt.Select("DataNo in('chatCount','reChatCount','avgCustomerCount','firstTalkCount','searchCustomerCount','putCustomerCount','reCustomerCount','phoneInCount','phoneOutCount','activePhoneCount')");
                            foreach (DataRow item in Nos)
                            {
                                // The rows are copied by position through ItemArray, so the source
                                // row's column order must fit the six columns declared above.
                                dtNos.Rows.Add(item.ItemArray);
                            }
                        }
                    }
                }
                DataTable dtAwaked = GetStatisticTableawakedCount(btime, etime);
                DataTable dtPhone = GetPhoneStatisticTable(btime, etime);
                // The awakening counts are joined with the phone statistics on their "date"
                // column, and the merged table replaces dtPhone.
                dtPhone = CommonFunction.MergeDataTable(dtAwaked, dtPhone, "date");
                string s = CommonFunction.StatisticTablesToJson(dtPhone, dt, dtNos);

                return s;
            }
            catch (Exception ex)
            {
                // Any failure during parsing, querying or serialising is logged, and the caller
                // gets an empty string rather than an exception.
                PublicClass.sentry.Info("GetStatisticDataServer:", ex);
                return "";
            }
        }
        /// <summary>
        /// 获取统计表数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable GetStatisticTable(string btime, string etime)
        {
            // The connection string is the site-id folder joined with the database file name; for
            // example, site "1001" and file "msg.db" give "data source=1001\msg.db".
            string msgDbPath = @"data source=" + Path.Combine(PublicClass.currentSiteId + @"\", PublicClass.chatAndMsgDbFileName);
            try
            {
                // inserttime is compared as text within an inclusive BETWEEN, so btime and etime
                // must use the same format as the stored values.
                string sql = "Select * from statisticTable where" + " inserttime  Between '" + EscapeSql(btime) + "' And '" + EscapeSql(etime) + "'";
                sql = string.Format(sql);
                DataTable dt = null;
                dt = DB_SQLite.GetDataTableDateFrom(sql, msgDbPath);
                return dt;
            }
            catch (Exception ex)
            {
                PublicClass.sentry.Info("GetChatWithPaging", ex);
                // A null return signals failure, which GetStatisticDataServer checks before it
                // reads rows.
                return null;
            }
        }
        /// <summary>
        /// 获取电话唤醒统计数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable GetStatisticTableawakedCount(string btime, string etime)
        {
            string customsMassDbPath = @"data source=" + Path.Combine(PublicClass.currentSiteId + @"\", PublicClass.customsMassDbFileName);
            try
            {
                // Two result sets are joined with UNION ALL. The first reads Customs_mass grouped
                // by call_time, and the second reads call_recorder grouped by call_type, counting
                // distinct cus_number values for call_type 0. Both filter whole days, from btime
                // at 00:00:00 through etime at 23:59:59.
                string sql = string.Format("Select " +
                    "CASE datetime(call_time) WHEN '{0}' THEN 'occupyCount' ELSE '' END AS DataNo,'名单积压量' as DataName,'共(户)' as AllTime,sum(case when datetime(call_time) ='{0}' then id else 0 end) as StatisticTime," +
                    "'累计接听通话时长' as occupyTime," +
                    "'dataFrom'as dataFrom,sum(case when datetime(call_time) ='{0}' then id else 0 end) as StatisticTime from Customs_mass  " +
                    " where " + " datetime(call_time) Between datetime('{0} 00:00:00') And datetime('{1} 23:59:59') Group by datetime(call_time)" +

                    " UNION ALL Select " +
                    "CASE call_type WHEN 0 THEN 'dialingCount' ELSE '' END AS DataNo,'拨号户数' as DataName,'共(户)' as AllTime,count(DISTINCT case when call_type =0 then cus_number else 0 end) as StatisticTime," +
                    "'累计接听通话时长' as occupyTime," +
                    "'dataFrom'as dataFrom from call_recorder  " +
                    " where " + " datetime(upload_time) Between datetime('{0} 00:00:00') And datetime('{1} 23:59:59') Group by call_type" +
                    "", EscapeSql(btime), EscapeSql(etime), EscapeSql(btime), EscapeSql(etime));

                DataTable dt = null;
                dt = DB_SQLite.GetDataTableDateFrom(sql, customsMassDbPath);
                // An empty result is given one placeholder row with zero counts, dated with
                // btime's day, so the later merge on "date" still has a row to join.
                if (dt.Rows.Count == 0)
                {
                    DataRow dr = dt.NewRow();
                    // If btime cannot be parsed as a date, Convert.ToDateTime throws, and the
                    // catch returns null.
                    dr["date"] = Convert.ToDateTime(btime).ToString("yyyy-MM-dd");
                    dr["occupyCount"] = "0";
                    dr["dialingCount"] = "0";
                    dt.Rows.Add(dr);
                }
                return dt;
            }
            catch (Exception ex)
            {
                PublicClass.sentry.Info("GetChatWithPaging", ex);
                return null;
            }
        }

        /// <summary>
        /// Doubles each single quote so that a value can sit inside a quoted SQL literal; for
        /// example, O'Neil becomes O''Neil, and null passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
