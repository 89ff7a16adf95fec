/*
 * Builds chart data for integrated traffic sources and drives a per-day sync over a date range.
 * GetIntegratedSourceJSON reads grouped rows from the integrated_turn SQLite table and keeps both
 * per-day records and per-source totals. It then ranks sources by summed UV and emits, for each
 * calendar day in the range, the UV of up to the ten highest sources.
 * StartSyncIntegratedSourceData expands the same kind of inclusive day list and hands each day to
 * SyncIntegratedSourceData until the BackgroundWorker asks to cancel. GetDomainURL reduces a
 * referrer string to its host part, or to an empty string when it does not start with http.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using LRAnalysis.Code.ReportData;
using System.Data.SQLite;
using LRAnalysis.Code.DataSubmit;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Data;
using System.Web;

namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public String GetIntegratedSourceJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            // Expands two timestamps into every calendar day between them, inclusive. Times are
            // dropped by a round trip through a date-only string, and the ends are swapped if
            // given in reverse. For example, an end two days after the start, at any hours, yields
            // three midnight entries.
            System.Func<DateTime, DateTime, List<DateTime>> mt = delegate (DateTime dtOne, DateTime dtTwo)
            {
                List<DateTime> tt = new List<DateTime>();
                int j = 0;
                DateTime dtFrom = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                DateTime dtTo = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));

                if (dtFrom > dtTo)
                {
                    DateTime iun = dtFrom;
                    dtFrom = dtTo;
                    dtTo = iun;
                }

                while (dtTo >= dtFrom)
                {
                    j++;
                    if (!tt.Contains(dtFrom))
                        tt.Add(dtFrom);

                    dtFrom = dtFrom.AddDays(1);
                }

                return tt;
            };

            // These days drive the output rows, so a day with no database rows still appears, with
            // zero for each ranked source.
            List<DateTime> dtListC = mt(dtStart, dtEnd);

            // iscl holds per-source totals for the whole range, keyed by source name. rt holds one
            // record per source per day and is searched later for the daily UV.
            Dictionary<String, IntegratedSource> iscl = new Dictionary<String, IntegratedSource>();
            List<IntegratedSourceDay> rt = new List<IntegratedSourceDay>();

            String JSONData = "";

            try
            {
                String rys = SQLiteHelper.GetDataBaseFile();
                using (SQLiteConnection cn = new SQLiteConnection(SQLiteHelper.GetConnectionString(rys)))
                {
                    cn.Open();
                    // Rows are grouped by source and date, so each result row is one source's
                    // summed counters for one day. GROUP_CONCAT joins that group's turn_num values
                    // into one comma-separated string.
                    String strSQLMy = @"
SELECT 
	[turn_start] as [Domain],
	SUM([visitor_num]) as [UV],
	SUM([ip_num]) as [IP],
	SUM([view_num]) as [PV],
	SUM([new_visitor_num]) as [NewUV],
	SUM([map_visitor_num]) as [MapUV],
	SUM([refer_num]) as [Refer],
	SUM([search_engine]) as [SearchEngine],
    GROUP_CONCAT([turn_num]) as [TurnNum],
	[date] as [DateData]
FROM integrated_turn";
                    strSQLMy += " WHERE [date] >= @DateStart AND [date] <= @DateEnd";

                    strSQLMy += @" GROUP BY [turn_start], [date]";

                    SQLiteParameter[] prams = new SQLiteParameter[] {
                        new SQLiteParameter("@DateStart", DbType.Date),
                        new SQLiteParameter("@DateEnd", DbType.Date),
                    };

                    using (SQLiteCommand cmd = new SQLiteCommand(cn))
                    {
                        cmd.CommandText = strSQLMy;
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter v in prams)
                            cmd.Parameters.Add(v);

                        // The range bounds are passed as bound parameters rather than concatenated
                        // into the SQL text.
                        cmd.Parameters["@DateStart"].Value = dtStart;
                        cmd.Parameters["@DateEnd"].Value = dtEnd;

                        using (SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                String strUrl = dr["Domain"].ToString();

                                // Rows with a blank source are merged under one fixed placeholder
                                // label, so they rank and chart as a single source.
                                if (strUrl == null || strUrl.Trim().Length == 0)
                                {
                                    strUrl = "未知来源";
                                }

                                int uv = 0;
                                int ip = 0;
                                int pv = 0;
                                int nuv = 0;
                                int refer = 0;
                                int engine = 0;

                                // A value that does not parse as Int32, such as NULL or a sum
                                // beyond Int32 range, leaves its counter at 0 instead of failing
                                // the row.
                                Int32.TryParse(dr["UV"].ToString(), out uv);
                                Int32.TryParse(dr["IP"].ToString(), out ip);
                                Int32.TryParse(dr["PV"].ToString(), out pv);
                                Int32.TryParse(dr["NewUV"].ToString(), out nuv);
                                Int32.TryParse(dr["Refer"].ToString(), out refer);
                                Int32.TryParse(dr["SearchEngine"].ToString(), out engine);
                                String strTurn = dr["TurnNum"].ToString();

                                // GetTurnEffecatValue turns the joined turn string into a map of
                                // int keys to int counts; that map is merged into the source
                                // totals below.
                                Dictionary<int, int> dic = GetTurnEffecatValue(strTurn);
                               
                                String strV = dr["DateData"].ToString();
                                DateTime dt = DateTime.MinValue;

                                // A date that is empty or fails to parse leaves dt at MinValue.
                                // The row is then left out of the daily list but is still counted
                                // in the source totals below.
                                if (strV.Length > 0)
                                {
                                    DateTime.TryParse(strV, out dt);
                                }

                                if (dt != DateTime.MinValue)
                                {
                                    IntegratedSourceDay itd = new IntegratedSourceDay();
                                    itd.DateTemp = dt;
                                    itd.Domain = strUrl;
                                    itd.UV = uv;
                                    itd.IP = ip;
                                    itd.PV = pv;
                                    itd.NewUV = nuv;
                                    itd.Refer = refer;
                                    itd.Engine = engine;

                                    itd.turneffect = dic;

                                    //每日数据集合()
                                    rt.Add(itd);
                                }

                                // Totals accumulate across days; a source seen on two days with UV
                                // 5 and 7 ends with UV 12 in iscl.
                                if (iscl.ContainsKey(strUrl))
                                {
                                    iscl[strUrl].UV += uv;
                                    iscl[strUrl].IP += ip;
                                    iscl[strUrl].PV += pv;
                                    iscl[strUrl].NewUV += nuv;
                                    iscl[strUrl].Refer += refer;
                                    iscl[strUrl].Engine += engine;
                                    if (dic.Count > 0)
                                    {

                                        // Turn counts are merged key by key: new keys are copied
                                        // in and existing keys are summed, so {1:2} plus {1:3,
                                        // 2:1} gives {1:5, 2:1}.
                                        foreach (KeyValuePair<int, int> entry in dic)
                                        {
                                            if (!iscl[strUrl].turneffect.ContainsKey(entry.Key))
                                            {
                                                iscl[strUrl].turneffect.Add(entry.Key, entry.Value);
                                                continue;
                                            }

                                            int nv = entry.Key;
                                            iscl[strUrl].turneffect[nv] = iscl[strUrl].turneffect[nv] + entry.Value;
                                        }
                                    }
                                }
                                else
                                {
                                    IntegratedSource sitd = new IntegratedSource();
                                    sitd.Domain = strUrl;
                                    sitd.UV = uv;
                                    sitd.IP = ip;
                                    sitd.PV = pv;

                                    sitd.NewUV = nuv;
                                    sitd.Refer = refer;
                                    sitd.Engine = engine;

                                    // Assigned by reference, so later merges for this source
                                    // update this same dictionary object.
                                    sitd.turneffect = dic;

                                    iscl.Add(strUrl, sitd);
                                }
                            }

                            dr.Close();
                        }
                    } 
                    cn.Close();
                }
            }
            catch (Exception ec)
            {
                // A failure while opening or reading is logged and not rethrown. The JSON is still
                // built from whatever rows were read before it, which may be none.
                Window.DebugOut("获取列表数据集合异常: " + ec.ToString());
            }

            // Sources are ranked by total UV, highest first. The title lists every source, not
            // only the ten that are charted.
            List<IntegratedSource> listOrder = iscl.Values.ToList<IntegratedSource>().OrderByDescending(p => p.UV).ToList<IntegratedSource>();
            String strTitle = String.Join(",", listOrder.Select(p => "\"" + p.Domain + "\""));

            StringBuilder sb = new StringBuilder();

            // Only the top ten sources, or fewer when fewer exist, get a value for each day.
            int min = listOrder.Count < 10 ? listOrder.Count : 10;

            foreach (DateTime dts in dtListC)
            {
                sb.Append("{\"date\":\"" + dts.ToString("yyyy-MM-dd") + "\",\"value\":{");

                StringBuilder vc = new StringBuilder();

                for (int i = 0; i < min; i++)
                {
                    int add = 0;

                    // rt is scanned for each day and each ranked source, and a missing day-source
                    // pair yields 0. The match compares DateTemp with a midnight day value, so it
                    // only hits when the stored date parses to midnight.
                    bool bFind = rt.Any(p => p.DateTemp == dts && p.Domain == listOrder[i].Domain);
                    if (bFind)
                    {
                        add = rt.Find(p => p.DateTemp == dts && p.Domain == listOrder[i].Domain).UV;
                    }

                    // Each value is written as a quoted string, such as "source":"12", and the key
                    // is escaped by JavaScript string rules.
                    vc.Append("\"" + HttpUtility.JavaScriptStringEncode(listOrder[i].Domain) + "\":\"" + add.ToString() + "\",");
                }

                if (vc.Length > 0)
                {
                    // Drops the trailing comma after the last pair; with no sources the value
                    // object stays empty.
                    vc.Remove(vc.Length - 1, 1);
                }

                sb.Append(vc.ToString());
                sb.Append("}},");
            }

            if (sb.Length > 0)
            {
                // Drops the comma after the last day object. The day list always has at least one
                // entry, so this always runs.
                sb.Remove(sb.Length - 1, 1);
            }

            // The result has the shape
            // {"title":["a","b"],"total":[{"date":"…","value":{"a":"3","b":"0"}}, …]}, with one
            // total entry per day.
            JSONData = "{\"title\":[" + strTitle + "],\"total\":[" + sb.ToString() + "]}";

            return JSONData;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StartSyncIntegratedSourceData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            // Same inclusive day expansion as in GetIntegratedSourceJSON, with the ends put in
            // order and times dropped.
            System.Func<DateTime, DateTime, List<DateTime>> sib = delegate (DateTime dtOne, DateTime dtTwo)
            {
                List<DateTime> tt = new List<DateTime>();
                DateTime dtFrom = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                DateTime dtTo = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));

                if (dtFrom > dtTo)
                {
                    DateTime iun = dtFrom;
                    dtFrom = dtTo;
                    dtTo = iun;
                }

                while (dtTo >= dtFrom)
                {
                    if (!tt.Contains(dtFrom))
                        tt.Add(dtFrom);

                    dtFrom = dtFrom.AddDays(1);
                }

                return tt;
            };

            List<DateTime> dtListC = sib(dtStart, dtEnd);
            bool bTerm = false;
            // Days are handled oldest first. This loop checks cancellation only before starting
            // each day, so it does not interrupt a day already passed to SyncIntegratedSourceData.
            foreach (DateTime dt in dtListC)
            {
                bTerm = worker.CancellationPending;
                if (!bTerm)
                    SyncIntegratedSourceData(dt, worker);
                else
                {
                    break;
                }
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetDomainURL(object strRefer)
        {
            String hj = "";
            String strValue = Convert.ToString(strRefer);
            if (String.IsNullOrEmpty(strValue))
            {
                return hj;
            }

            strValue = strValue.ToLower().Trim();
            if (!strValue.StartsWith("http"))
            {
                return hj;
            }

            strValue = strValue.Replace("http://", "").Replace("https://", "");
            int nvc = strValue.IndexOf("/", 0);
            // With no slash after the scheme, the whole remainder, including any query text, is
            // returned as the host part.
            if (nvc != -1)
            {
                hj = strValue.Substring(0, nvc);
            }
            else
            {
                hj = strValue;
            }

            return hj;
        }
    }
}
