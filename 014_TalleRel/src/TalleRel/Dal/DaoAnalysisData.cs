/*
 * Builds JSON reports for a site. GetQrImgData posts a request to a server endpoint and wraps the
 * reply in a result envelope. GetAysData and GetData run several SQLite queries against two
 * per-site database files, found through PublicClass.GetTordeLioDataPath and SystemPara.Siteid,
 * and gather the rows into JArrays. Both wrap all database work in LockHistoryClass.LockFlagEnter
 * and LockFlagExit. Errors are logged through MyDebug and not rethrown, so callers always get a
 * JSON string, which may be partly or wholly empty.
 */
using TalleRel.Common;
using Newtonsoft.Json.Linq;
using System;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace TalleRel.Dal
{
    /// <summary>
    /// Stateless holder of static report methods; each call opens and closes its own connections
    /// and builds its own JSON, so calls share no state apart from the lock taken by the two
    /// database methods.
    /// </summary>
    public class DaoAnalysisData
    {
        /// <summary>
        /// 二维码明细
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetQrImgData(string para)
        {
            // IsOk and msg start as failure with an empty message; only a reply whose "b" field is
            // true sets IsOk, so any exception or false reply leaves the envelope's "b" false.
            bool IsOk = false;
            string msg = "";
            JObject map2 = new JObject();
            JObject root = new JObject();
            string r =null;
            try
            { 
                // The endpoint is the fixed path with SystemPara.Siteid appended directly, with no
                // separator, and the caller's para is posted unchanged as the body.
                string url = "/tordelio/GetQrImgData" + SystemPara.Siteid;
                r = HttpUtil.SendHttpPost(url, para);
                // An empty reply is turned into an exception so it takes the same catch path as a
                // network or parse error, and its text becomes the envelope message.
                if (r.Length > 0)
                {
                    root = JObject.Parse(r);
                    // The server reply is expected to carry a "b" success flag and an "m" message;
                    // if "b" is missing or not a boolean string, the exception is caught and root
                    // keeps whatever was already parsed.
                    bool b = Convert.ToBoolean(root["b"].ToString());
                    if (b)
                        IsOk = true;
                    else
                        msg = Convert.ToString(root["m"]);
                }
                else
                    throw new Exception("获取二维码明细-服务端返回空数据");
            }
            catch (Exception exception)
            {
                // On failure the exception message replaces any earlier msg, and root stays either
                // an empty object or the reply parsed before the failure.
                msg = exception.Message;
                MyDebug.debug("获取二维码明细-调用服务端接口异常", exception);
            }

            // The returned envelope is always {b, m, root}, with the full parsed server reply
            // nested under "root", so callers read the server's own fields one level down.
            map2.Add("b", Convert.ToBoolean(IsOk));
            map2.Add("m", msg);
            map2.Add("root", root);
            r = map2.ToString();
             return r;
        }


        /// <summary>
        /// 报表统计
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetAysData(String para)
        {
            // root collects rows from the first two queries in order, channel rows first and then
            // per-QR rows, so one array holds two item shapes; monArray and row each get one
            // query's rows.
            JArray root = new JArray();
            JArray monArray = new JArray();
            JArray row = new JArray();
            // total is the month span between start and end, set just before the month-list query
            // that needs it.
            int total;
            string result;


            // objResult is filled after the finally block, so the three arrays are returned even
            // when a query throws, holding whatever rows were read before the exception.
            JObject objResult = new JObject();
            try
            {
                try
                {
                    // The lock is entered inside the try so that the outer finally releases it on
                    // every path, including a JSON parse failure on para.
                    LockHistoryClass.LockFlagEnter();
                    // para must be a JSON object with startDatetime, endDatetime, qrTypeStr and
                    // qrlbljson fields; a missing field throws a NullReferenceException on
                    // ToString, which the inner catch logs, and the method then returns empty
                    // arrays.
                    JObject paraObj = (JObject)JObject.Parse(para);

                    String startDatetimeStr = paraObj["startDatetime"].ToString();
                    String endDatetimeStr = paraObj["endDatetime"].ToString();
   
                    string qrTypeStr = paraObj["qrTypeStr"].ToString();
                    string qrlbljsonstr = paraObj["qrlbljsonstr"].ToString();

                    // Two separate files are used: the chat and message database and the clients
                    // database. Each query below names the one it opens.
                    string iexodusDBFile = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, PublicClass.chatAndMsgDbFileName);
                    string iexodusClientsDBFile = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, PublicClass.clientsDbFileName);

                    string qrlbljson = "";


                    //区域监管客户分渠道统计
                    using (SQLiteConnection con = new SQLiteConnection("data source=" + iexodusClientsDBFile))
                    {
                        con.Open();
                        using (SQLiteTransaction tran = con.BeginTransaction())
                        using (SQLiteCommand com = new SQLiteCommand(con))
                        {
                            // An empty qrTypeStr means no type filter; otherwise an extra
                            // condition on the outer query and its matching parameter are added
                            // together, so the SQL and the parameter list stay in step.
                            if (qrTypeStr != "")
                            {
                                qrlbljson = " and device_id.qrtype=@qrTypeStr";
                                com.Parameters.Add(new SQLiteParameter("@qrTypeStr", qrTypeStr));
                            }
                            StringBuilder stb = new StringBuilder();

                            stb.Append("select * from( ");
                            stb.Append(" select clientLinks.xfrom, count(distinct clientLinks.id) clientcount, device_id.qrtype, device_id.qrlbl from tordelio_callclients clientLinks ");
                            stb.Append(" left join tordelio_qrimages device_id on clientLinks.device_id=device_id.qrimgid ");
                            stb.Append(" where clientLinks.created >= @startDatetime group by clientLinks.xfrom, device_id.qrtype, device_id.qrlbl ");
                            // The inner query counts distinct clients per channel, QR type and
                            // label from the start time onward, with no upper bound. The outer
                            // query keeps only rows with one fixed label, plus the optional type
                            // condition.
                            stb.Append(") device_id where device_id.qrlbl ='监管'" + qrlbljson);

                            com.CommandText = stb.ToString();

                            // The start string is converted to DateTime before binding, so a value
                            // Convert.ToDateTime cannot parse throws here and ends all the
                            // remaining queries.
                            SQLiteParameter param1 = new SQLiteParameter("@startDatetime", Convert.ToDateTime(startDatetimeStr));

                            //创建参数对象，并传递参数  
                            com.Parameters.Add(param1);

                            // Each row becomes an item with only the channel and its client count;
                            // the QR type and label columns are used for filtering and are not
                            // copied out.
                            using (SQLiteDataReader reader = com.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    JObject item = new JObject(); 
                                    item.Add("clientchannel", String.Format("{0}", reader["xfrom"]));
                                    item.Add("channelClientSize", String.Format("{0}", reader["clientcount"]));
                                  
                                    // These channel items go into the same root array that the
                                    // per-QR query below also fills.
                                    root.Add(item);
                                }
                            }
                            // The transaction only wraps reads; committing it just ends it and
                            // changes no data.
                            tran.Commit();
                        }
                        con.Close();
                    }


                    //二维码通话统计
                    using (SQLiteConnection con = new SQLiteConnection("data source=" + iexodusDBFile))
                    {
                        con.Open();
                        using (SQLiteTransaction tran = con.BeginTransaction())
                        using (SQLiteCommand com = new SQLiteCommand(con))
                        {
                            // qrlbljson is reset here so that the condition added for the first
                            // query is not appended twice to this query's text.
                            qrlbljson = "";
                            if (qrTypeStr != "")
                            {
                                qrlbljson = qrlbljson + " and device_id.qrtype=@qrTypeStr";
                                com.Parameters.Add(new SQLiteParameter("@qrTypeStr", qrTypeStr));
                            }
                            StringBuilder stb = new StringBuilder();

                            stb.Append("select * from( ");
                            // Per QR image, this counts distinct linked clients and calls and sums
                            // call minutes; ifnull turns a sum with no rows into 0.
                            stb.Append(" select device_id.id qrId, device_id.qrname qrName, count(distinct clientLinks.id) clientSize, ");
                            stb.Append(" ifnull(sum(calldata.minute),0) minuteSize, count(distinct calldata.id) callSize, ");
                            // keyclientSize counts only distinct clients whose is_llf flag equals
                            // 1, inside the same grouping.
                            stb.Append(" count(distinct case when clientLinks.is_llf=1 then clientLinks.id end) keyclientSize, device_id.qrtype ");
                            stb.Append(" from tordelio_calllogs calldata ");
                            stb.Append(" left join tordelio_callClients clientLinks on calldata.id=clientLinks.callid ");
                            // The inner join on the image table drops calls whose device_id
                            // matches no QR image, while the left join to clients keeps calls that
                            // have no linked client.
                            stb.Append(" inner join tordelio_qrimages device_id on calldata.device_id=device_id.id ");
                            // Only calls that start within the inclusive range and have a positive
                            // minute count are grouped, one row per QR image id.
                            stb.Append(" where calldata.callbegintime between @startDatetime and @endDatetime and calldata.minute>0 group by device_id.id ");
                            // "where 1=1" lets the optional type condition, which begins with
                            // "and", be appended without a separate branch.
                            stb.Append(") device_id where 1=1" + qrlbljson);

                            com.CommandText = stb.ToString();

                            SQLiteParameter param1 = new SQLiteParameter("@startDatetime", Convert.ToDateTime(startDatetimeStr));
                            SQLiteParameter param2 = new SQLiteParameter("@endDatetime", Convert.ToDateTime(endDatetimeStr));

                            //创建参数对象，并传递参数  
                            com.Parameters.Add(param1);
                            com.Parameters.Add(param2);

                            using (SQLiteDataReader reader = com.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    JObject item = new JObject();

                                    // qrId goes through int.Parse, so a non-integer id throws, and
                                    // the remaining queries are skipped through the inner catch.
                                    int qrId = int.Parse(reader["qrId"].ToString());
                                    item.Add("qrId", qrId.ToString());
                                    item.Add("qrName", String.Format("{0}", reader["qrName"]));
                                    item.Add("clientSize", String.Format("{0}", reader["clientSize"]));
                                    item.Add("minuteSize", String.Format("{0}", reader["minuteSize"]));
                                    item.Add("callSize", String.Format("{0}", reader["callSize"]));
                                    item.Add("keyclientSize", String.Format("{0}", reader["keyclientSize"]));

                                    root.Add(item);
                                }
                            }
                            tran.Commit();
                        }
                        con.Close();
                    }


                    //按月统计通话数量
                    using (SQLiteConnection con = new SQLiteConnection("data source=" + iexodusClientsDBFile))
                    {
                        con.Open();
                        using (SQLiteTransaction tran = con.BeginTransaction())
                        using (SQLiteCommand com = new SQLiteCommand(con))
                        {
                            // When qrTypeStr is empty, qrlbljson still holds the empty value set
                            // for the previous query, so no type filter is added here.
                            if (qrTypeStr != "")
                            {
                                qrlbljson = " and device_id.qrtype=@qrTypeStr";
                                com.Parameters.Add(new SQLiteParameter("@qrTypeStr", qrTypeStr));
                            }
                            StringBuilder stb = new StringBuilder();

                            stb.Append("select * from( ");
                            // Calls are grouped by calendar month using strftime's year-month
                            // form, counting distinct call ids; the left join to images exists so
                            // the optional qrtype condition can apply.
                            stb.Append(" select strftime('%Y-%m', calldata.callbegintime) mon, count(distinct calldata.id) callCount from tordelio_calllogs calldata left join tordelio_qrimages device_id on calldata.device_id=device_id.id ");
                            // The type condition goes inside the inner query here, before the
                            // group by, unlike the first two queries where it filters the outer
                            // result.
                            stb.Append(" where calldata.callbegintime between @startDatetime and @endDatetime and calldata.minute>0" + qrlbljson);
                            stb.Append(" group by mon ) aa");

                            com.CommandText = stb.ToString();

                            // Unlike the earlier queries, the range bounds are bound as the
                            // caller's raw strings, not as converted DateTime values.
                            SQLiteParameter param1 = new SQLiteParameter("@startDatetime", startDatetimeStr);
                            SQLiteParameter param2 = new SQLiteParameter("@endDatetime", endDatetimeStr);

                            //创建参数对象，并传递参数  
                            com.Parameters.Add(param1);
                            com.Parameters.Add(param2);

                            using (SQLiteDataReader reader = com.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    JObject item = new JObject();
                                    item.Add("mon", String.Format("{0}", reader["mon"]));
                                    item.Add("callCount", String.Format("{0}", reader["callCount"]));

                                    monArray.Add(item);
                                }
                            }
                            tran.Commit();
                        }
                        con.Close();
                    }

                    //---获取指定查询时段内月数
                    DateTime startDate = Convert.ToDateTime(startDatetimeStr);
                    DateTime endDate = Convert.ToDateTime(endDatetimeStr);
                    // Days are ignored, so the span counts month boundaries crossed. For example,
                    // start in month 11 of one year and end in month 2 of the next gives 12 + (2 -
                    // 11) = 3, and the loop below then lists four months.
                    int year = (endDate.Year - startDate.Year) * 12;
                    int month = (endDate.Month - startDate.Month);
                    total = year + month;


                    // This query fills the row array: one entry per month in the requested span,
                    // with months that have no calls reported as zero.
                    using (SQLiteConnection con = new SQLiteConnection("data source=" + iexodusClientsDBFile))
                    {
                        con.Open();
                        using (SQLiteTransaction tran = con.BeginTransaction())
                        using (SQLiteCommand com = new SQLiteCommand(con))
                        {

                            StringBuilder stb = new StringBuilder();

                            // The cnt CTE is a fixed list of month strings built in C# with one
                            // select per month joined by union all; it does not actually recurse.
                            stb.Append("with recursive cnt(mon) as ( ");
                            // A zero span produces one select built from the start year and month
                            // joined by a hyphen.
                            if (0 == total)
                            {
                                stb.Append("select '" + startDate.Year + "-" + startDate.Month + "'");
                            }
                            else
                            {
                                // The loop is inclusive of total, so it emits total + 1 months,
                                // each formatted as year-month from startDate.AddMonths(i).
                                for (int i = 0; i <= total; i++)
                                {
                                    if (0 == i)
                                    {
                                        stb.Append("select '" + startDate.AddMonths(i).ToString("yyyy-MM") + "'");
                                    }
                                    else
                                    {
                                        stb.Append(" union all select '" + startDate.AddMonths(i).ToString("yyyy-MM") + "'");
                                    }

                                }

                            }
                            stb.Append(" ), ");
                            // monData counts all calls per month in the range, with no QR type
                            // filter and no minute filter, unlike the monthly query above.
                            stb.Append(" monData as ( select strftime('%Y-%m', calldata.callbegintime) mon, count(calldata.id) callCount from tordelio_calllogs calldata ");
                            // The range bounds are inserted into the SQL text as formatted
                            // literals rather than bound as parameters, so this command has no
                            // parameters.
                            stb.Append(" where calldata.callbegintime between '" + startDate.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + endDate.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                            // The left join from the generated month list keeps every month, and
                            // ifnull turns months without calls into a count of 0; results are
                            // ordered by month text, which sorts chronologically in year-month
                            // form.
                            stb.Append(" group by mon ) select cnt.mon as [row], ifnull(monData.callCount,0) callCount from cnt left join monData on cnt.mon=monData.mon order by cnt.mon asc");
                            com.CommandText = stb.ToString();

                            using (SQLiteDataReader reader = com.ExecuteReader())
                            {
                                while (reader.Read())
                                {

                                    JObject item = new JObject();
                                    // The month label is returned under the key "row", matching
                                    // the SQL alias.
                                    item.Add("row", String.Format("{0}", reader["row"]));
                                    item.Add("callCount", String.Format("{0}", reader["callCount"]));

                                    row.Add(item);
                                }
                            }

                            tran.Commit();
                        }
                        con.Close();
                    }
                }
                catch (Exception e)
                {
                    // Errors are logged and swallowed here, so the method goes on to build its
                    // result from whatever the arrays already hold.
                    MyDebug.debug("报表统计-出现例外", e);
                }

            }
            finally
            {
                // The lock is released on every path, including when LockFlagEnter itself or the
                // JSON parsing threw.
                LockHistoryClass.LockFlagExit();
            }
            // The response always has the keys root, monrows and row, even when they are empty.
            objResult.Add("root", root);
            objResult.Add("monrows", monArray);
            objResult.Add("row", row);

            result = objResult.ToString(Newtonsoft.Json.Formatting.None);
            return result;
        }



        /// <summary>
        /// 总通时统计（本周、本月）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetData()
        {
            // root ends up with at most two objects: the first holds week and month minute totals,
            // the second holds client and call counts.
            JArray root = new JArray();
            string result;
            try
            {
                try
                {
                    // As in GetAysData, the lock is taken inside the try so the finally always
                    // calls LockFlagExit.
                    LockHistoryClass.LockFlagEnter();
                    string iexodusDBFile = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, PublicClass.chatAndMsgDbFileName);
                    string iexodusClientsDBFile = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, PublicClass.clientsDbFileName);
 
                    // today is rebuilt from the current year, month and day at midnight, dropping
                    // the time of day.
                    DateTime today = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + " 0:0:0");//今天
                    int dayOfWeek = Convert.ToInt32(today.DayOfWeek);
                    // DayOfWeek numbers Sunday as 0; mapping it to 7 makes weeks run Monday to
                    // Sunday.
                    dayOfWeek = dayOfWeek == 0 ? 7 : dayOfWeek;
                    // days is how far to step back to Monday; for example, Wednesday is 3, so days
                    // = -(3 - 1) = -2.
                    int days = (-1) * (dayOfWeek - 1);
                    //本周日期
                    DateTime startDayOfWeek = today.AddDays(days);

                    // The week end is the next Monday at midnight. Below, the month start is today
                    // moved back to day 1, and the month end is one second before the first day of
                    // the next month.
                    DateTime endDayOfWeek = startDayOfWeek.AddDays(7);

                    //本月第一天0点0分0秒
                    DateTime startDayOfMon = today.AddDays(1 - today.Day).Date;
                    //本月月末日期
                    DateTime endDayOfMon = today.AddDays(1 - today.Day).Date.AddMonths(1).AddSeconds(-1);

                    //本周、本月通话总时长
                    using (SQLiteConnection con = new SQLiteConnection("data source=" + iexodusDBFile))
                    {
                        con.Open();
                        using (SQLiteTransaction tran = con.BeginTransaction())
                        using (SQLiteCommand com = new SQLiteCommand(con))
                        {
                            StringBuilder stb = new StringBuilder();

                            stb.Append("select * from( ");
                            // Both totals come from scalar subqueries with ifnull, so the query
                            // always returns exactly one row, with 0 when no calls fall in a
                            // range.
                            stb.Append(" select (select ifnull(sum(hzh.minute),0) from tordelio_calllogs hzh where hzh.callbegintime between @startDayOfWeek and @endDayOfWeek) weekMinuteSize, ");
                            stb.Append(" (select ifnull(sum(hzh.minute),0) from tordelio_calllogs hzh where hzh.callbegintime between @startDayOfMon and @endDayOfMon) monMinuteSize ");
                            stb.Append(") aa");
                            com.CommandText = stb.ToString();

                            // The week and month bounds are bound as DateTime values and compared
                            // with callbegintime using the inclusive between.
                            SQLiteParameter param1 = new SQLiteParameter("@startDayOfWeek", startDayOfWeek);
                            SQLiteParameter param2 = new SQLiteParameter("@endDayOfWeek", endDayOfWeek); 
                            SQLiteParameter param3 = new SQLiteParameter("@startDayOfMon", startDayOfMon);
                            SQLiteParameter param4 = new SQLiteParameter("@endDayOfMon", endDayOfMon); 
                            //创建参数对象，并传递参数  
                            com.Parameters.Add(param1);
                            com.Parameters.Add(param2); 
                            com.Parameters.Add(param3);
                            com.Parameters.Add(param4); 

                            using (SQLiteDataReader reader = com.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    JObject item = new JObject();
                                    item.Add("weekMinuteSize", String.Format("{0}", reader["weekMinuteSize"]));
                                    item.Add("monMinuteSize", String.Format("{0}", reader["monMinuteSize"]));
                               
                                    root.Add(item);
                                }
                            }
                            tran.Commit();
                        }
                        con.Close();
                    }


                    //客户及通话数量统计
                    using (SQLiteConnection con = new SQLiteConnection("data source=" + iexodusDBFile))
                    {
                        con.Open();
                        using (SQLiteTransaction tran = con.BeginTransaction())
                        using (SQLiteCommand com = new SQLiteCommand(con))
                        {
                            StringBuilder stb = new StringBuilder();

                            stb.Append("select *  from( ");
                            // allClientSize counts distinct clients whose delstatus is not 1, with
                            // no date filter.
                            stb.Append(" select (select count(distinct callLinks.id) from tordelio_callClients callLinks where callLinks.delstatus!=1) allClientSize, ");
                            // keyClientSize further requires is_llf equal to 1 and an xsales value
                            // different from one fixed label.
                            stb.Append(" (select count(distinct callLinks.id) from tordelio_callClients callLinks where callLinks.is_llf=1 and callLinks.delstatus!=1 and callLinks.xsales!='售前') keyClientSize, ");
                            // The call counts use count(id) without distinct, over the same week
                            // and month ranges as the minute totals above.
                            stb.Append(" (select count(hzh.id) from tordelio_calllogs hzh where hzh.callbegintime between @startDayOfWeek and @endDayOfWeek) weekCallSize, ");
                            stb.Append(" (select count(hzh.id) from tordelio_calllogs hzh where hzh.callbegintime between @startDayOfMon and @endDayOfMon) monCallSize, ");
                            // interviewSize is this month's summed minutes, computed the same way
                            // as monMinuteSize in the previous query.
                            stb.Append(" (select ifnull(sum(hzh.minute),0) from tordelio_calllogs hzh ");
                            stb.Append(" where hzh.callbegintime between @startDayOfMon and @endDayOfMon) interviewSize ");
                            stb.Append(") aa"); 
                            com.CommandText = stb.ToString();

                            // No statement references @clientsDbFile, so this parameter has no
                            // effect on the query, and the tordelio_callClients reads go to the call
                            // database opened above.
                            SQLiteParameter param5 = new SQLiteParameter("@clientsDbFile", iexodusClientsDBFile);
                            SQLiteParameter param1 = new SQLiteParameter("@startDayOfWeek", startDayOfWeek);
                            SQLiteParameter param2 = new SQLiteParameter("@endDayOfWeek", endDayOfWeek); 
                            SQLiteParameter param3 = new SQLiteParameter("@startDayOfMon", startDayOfMon);
                            SQLiteParameter param4 = new SQLiteParameter("@endDayOfMon", endDayOfMon); 
                            //创建参数对象，并传递参数  
                            com.Parameters.Add(param5);
                            com.Parameters.Add(param1);
                            com.Parameters.Add(param2); 
                            com.Parameters.Add(param3);
                            com.Parameters.Add(param4); 

                            using (SQLiteDataReader reader = com.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    JObject item = new JObject();
                                    item.Add("allClientSize", String.Format("{0}", reader["allClientSize"]));
                                    item.Add("keyClientSize", String.Format("{0}", reader["keyClientSize"]));
                                    item.Add("weekCallSize", String.Format("{0}", reader["weekCallSize"]));
                                    item.Add("monCallSize", String.Format("{0}", reader["monCallSize"]));
                                    item.Add("interviewSize", String.Format("{0}", reader["interviewSize"]));

                                    root.Add(item);
                                }
                            }
                            tran.Commit();
                        }
                        con.Close();
                    }
                }
                catch (Exception ex)
                {
                    MyDebug.debug("报表统计-出现例外", ex);
                }
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
            // When a query fails, root holds only the objects added before the failure, and it may
            // be empty.
            result = root.ToString();
            return result;
        }
    }
}
