/*
 * Builds chart-ready JSON of per-day values for ad networks, read from a SQLite database over a
 * date window. The method runs one grouped query between dtStart (inclusive) and dtEnd (exclusive)
 * and parses each row into decimal and integer figures. Those figures go into two collections:
 * running totals keyed by network name, and one record per row with a usable day. A separately
 * built list of calendar days then drives the output, so every day in the window appears even when
 * no row exists for it, with 0 filled in. Query or connection failures are shown in a message box,
 * and the method still returns JSON from whatever rows were read before the error.
 */
using CymeRia.Code.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CymeRia.Code.Report;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.Util;
using System.Data.SQLite;
using System.Data.SqlClient;

namespace CymeRia.Code.ReportData
{
    public partial class BaiduQuality
    {
        /// <summary>
        /// Returns a JSON object whose "col" holds all network names joined by commas and whose
        /// "table" holds one object per calendar day from dtStart to dtEnd. Each day object has
        /// "dateTime" in MM-dd form plus one integer entry for each of at most ten networks. For
        /// networks B and A over two days the result looks like
        /// {"col":"B,A","table":[{"dateTime":"03-01","B":2,"A":0},{"dateTime":"03-02","B":0,"A":1}]}.
        /// NoInlining stops the JIT from inlining this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBaiduQualityOperatorFirstJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            StringBuilder baiduQualityOperatorFirstAdsql = new StringBuilder();

            // Each measure picks its source columns by ActivityID band. The band 10000000–19999999
            // reads the plain columns (ResponseID, activity, tag, ResTime) and 20000000–29999999
            // reads the i-prefixed ones (iResponseID, iActivity, iTag, iResTime). For
            // 30000000–39999999 and anything else, a measure either yields 0 or counts rows with
            // ResponseID 1 and ResTime >= 1. iVideoCoveTime clamps each time: ResTime 50 gives 0,
            // 300 gives 300 and 1200 gives 800. The ParentID filter also drops rows with no
            // matching network, because NOT IN on a NULL ParentID is not true.
            baiduQualityOperatorFirstAdsql.Append(@"select 
Date(time(((Q.EventTime/1000)/86400)+25569,'unixepoch')) as EventTime,
CASE  WHEN H.ParentID = 2 THEN  '电信广告' WHEN H.ParentID <>2 THEN 'QQ群' else  '其他渠道' END as ADNet,
CASE  WHEN H.ParentID = 2 THEN  '电信互联网' WHEN H.ParentID <>2 THEN  'QQ群' else  '其他渠道' END as ADNetsmall,
H.ADNetworkName,
CASE WHEN Q.ActivityID >=10000000 and Q.ActivityID < 20000000 THEN
        case when Q.ResponseID <> 10 then 0 else q.NoNetwork end 
     WHEN Q.ActivityID >=20000000 and Q.ActivityID < 30000000 THEN
        case when Q.iResponseID <> 10 then 0 else q.iNoNetwork end 
     WHEN Q.ActivityID >=30000000 and Q.ActivityID < 40000000 THEN
        0
ELSE 
        0
end as iLifeWebBuzy,
Sum(CASE WHEN Q.ActivityID >=10000000 and Q.ActivityID < 20000000 THEN
        case when Q.ResponseID = 1 then 
             case when Q.activity = 30 then 1 else 0 end 
        else 0 end  
     WHEN Q.ActivityID >=20000000 and Q.ActivityID < 30000000 THEN
        case when Q.iResponseID = 1 then 
             case when Q.iActivity = 30 then 1 else 0 end
        else 0 end
     WHEN Q.ActivityID >=30000000 and Q.ActivityID < 40000000 THEN
        case when Q.ResponseID = 1 then 
             case when Q.ResTime>=1 then 1 else 0 end
        else 0 end
ELSE 
        case when Q.ResponseID = 1 then 
             case when Q.ResTime>=1 then 1 else 0 end
        else 0 end
END) as iVideoCoveNum,
Sum(CASE WHEN Q.ActivityID >=10000000 and Q.ActivityID < 20000000 THEN
        case when Q.ResponseID = 1 then 
             Q.tag 
        else 0 end
     WHEN Q.ActivityID >=20000000 and Q.ActivityID < 30000000 THEN
        case when Q.iResponseID = 1 then 
             q.iTag
        else 0 end
     WHEN Q.ActivityID >=30000000 and Q.ActivityID < 40000000 THEN
        0
ELSE 
        0
END) as iVideoCoveSucNum,
Sum(CASE WHEN Q.ActivityID >=10000000 and Q.ActivityID < 20000000 THEN
        case when Q.ResponseID = 1 then 
             case when Q.activity = 30 or Q.iACtivity=30 or ( Q.activity=60 and Q.iACtivity=1) then 1 else 0 end 
        else 0 end  
     WHEN Q.ActivityID >=20000000 and Q.ActivityID < 30000000 THEN
        case when Q.iResponseID = 1 then 
             case when Q.activity = 30 or Q.iACtivity=30 or ( Q.activity=60 and Q.iACtivity=1) then 1 else 0 end
        else 0 end
     WHEN Q.ActivityID >=30000000 and Q.ActivityID < 40000000 THEN
        case when Q.ResponseID = 1 then 
             case when Q.ResTime>=1 then 1 else 0 end
        else 0 end
ELSE 
        case when Q.ResponseID = 1 then 
             case when Q.ResTime>=1 then 1 else 0 end
        else 0 end
END) as iVideoCoveRate,
Sum(CASE WHEN Q.ActivityID >=10000000 and Q.ActivityID < 20000000 THEN
        case when Q.ResponseID = 1 then 
             Q.suctag 
        else 0 end
     WHEN Q.ActivityID >=20000000 and Q.ActivityID < 30000000 THEN
        case when Q.iResponseID = 1 then 
             Q.iSucTag 
        else 0 end
     WHEN Q.ActivityID >=30000000 and Q.ActivityID < 40000000 THEN
        0
ELSE 
        0
END) as iVideoCoveSucRate,
Sum(case when Q.ActivityID >=10000000 and Q.ActivityID < 20000000 THEN
        case when Q.ResponseID = 1 then 
            case when Q.ResTime>100 then 
            case when Q.ResTime<800 then Q.ResTime 
            else 800 end 
        else 0 end 
        else 0 end   
     WHEN Q.ActivityID >=20000000 and Q.ActivityID < 30000000 THEN
        case when Q.iResponseID = 1 then 
            case when Q.iResTime>100 then case when Q.iResTime<800 then Q.iResTime else 800 end 
        else 0 end
        else 0 end
     WHEN Q.ActivityID >=30000000 and Q.ActivityID < 40000000 THEN
        case when Q.ResponseID = 1 then 
            case when Q.ResTime>100 then case when Q.ResTime<800 then Q.ResTime else 800 end 
        else 0 end
        else 0 end
ELSE 
        case when Q.ResponseID = 1 then 
            case when Q.ResTime>100 then case when Q.ResTime<800 then Q.ResTime else 800 end 
        else 0 end
        else 0 end
end) as iVideoCoveTime,
Sum(case when Q.ActivityID >=10000000 and Q.ActivityID < 20000000 THEN
        case when Q.plusID = 1 then Q.tag else 0 end
     WHEN Q.ActivityID >=20000000 and Q.ActivityID < 30000000 THEN
        case when q.iplusID = 1 then q.iTag else 0 end
     WHEN Q.ActivityID >=30000000 and Q.ActivityID < 40000000 THEN
         0
ELSE 
         0
end) as iVideoCoveProx
from V_NEW_Ana_AD13_1_Main as Q 
left outer join V_NEW_ANA_AD13_1_Lib_ADNetwork as H on H.ADNetworkID = Q.ADNetworkID
where Q.ActivityID <> 20070056 
	and Q.EventTime >= @dtStart
	and Q.EventTime <  @dtEnd
	and H.ParentID not in (2,3)
group by EventTime,ADNet,ADNetsmall,H.ADNetworkName
order by Q.EventTime, iVideoCoveNum desc;");

            // Both parameters are typed as dates and bound to the half-open window EventTime >=
            // dtStart and EventTime < dtEnd. They are matched by name, so these names must equal
            // the placeholders in the query text.
            SQLiteParameter[] pr = new SQLiteParameter[]
            {
                new SQLiteParameter("@dtStart", DbType.Date),
                new SQLiteParameter("@dtEnd", DbType.Date)
            };
            pr[0].Value = dtStart;
            pr[1].Value = dtEnd;

            // Builds the calendar days the output iterates over and invokes the lambda at once on
            // dtStart and dtEnd. Unlike the query, this list includes the day of dtEnd.
            List<DateTime> dateRange = ((Func<DateTime, DateTime, List<DateTime>>)
                ((dtOne, dtTwo) =>
                {
                    List<DateTime> listR = new List<DateTime>();

                    int d = 0;
                    // Formatting to yyyy-MM-dd and parsing back drops the time of day. A start on
                    // the 3rd at 15:00 and an end on the 5th at 09:00 become midnight of the 3rd
                    // and of the 5th, giving the three days 3rd, 4th and 5th.
                    DateTime t1 = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                    DateTime t2 = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));

                    // Reversed arguments are swapped, so the list is ascending and holds at least
                    // one day.
                    if (t1 > t2)
                    {
                        DateTime tMiddle = t1;
                        t1 = t2;
                        t2 = tMiddle;
                    }

                    // The loop is inclusive at both ends: when t1 and t2 fall on the same day it
                    // runs once and yields that single day.
                    while (t2 >= t1)
                    {
                        d = d + 1;

                        if (!listR.Contains(t1))
                        {
                            listR.Add(t1);
                        }

                        t1 = t1.AddDays(1);
                    }

                    return listR;
                })
                )(dtStart, dtEnd);

            // Totals per network name, summed over every returned row regardless of its day.
            Dictionary<string, BaiduQualityOperatorFirstAll> baiduQualityOperatorFirstAll = new Dictionary<string, BaiduQualityOperatorFirstAll>();
            // One entry per returned row that has a parseable day; the per-day values written to
            // the JSON are looked up here.
            List<BaiduQualityOperatorFirst> baiduQualityOperatorFirstDays = new List<BaiduQualityOperatorFirst>();

            try
            {
                // The connection string comes from GetDBSouceString. The using blocks dispose the
                // reader, command and connection even when reading fails part way.
                string connectionString = GetDBSouceString();

                using (SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection(connectionString))
                {
                    conn.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = baiduQualityOperatorFirstAdsql.ToString();
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter p in pr)
                        {
                            cmd.Parameters.Add(p);
                        }


                        using (SQLiteDataReader sqlDataReader = cmd.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                // A database NULL comes back as DBNull, whose text is empty. Rows
                                // with a missing or blank network name are skipped entirely, so
                                // they count neither in the totals nor in the days.
                                string adnetwork = sqlDataReader["ADNetworkName"] == null ? "" : sqlDataReader["ADNetworkName"].ToString();
                                if (adnetwork == null || adnetwork.Trim().Length == 0)
                                {
                                    continue;
                                }

                                decimal iIWebbusy = 0;
                                // Each figure is read by column name and parsed from its text. A
                                // NULL gives empty text, and any unparseable text leaves the value
                                // at 0; every field below follows the same pattern.
                                if (decimal.TryParse(sqlDataReader["iIWebbusy"] == null ? "0.00" : sqlDataReader["iIWebbusy"].ToString(), out iIWebbusy) == false)
                                {
                                    iIWebbusy = 0;
                                }

                                decimal iIvideocovenum = 0;
                                if (decimal.TryParse(sqlDataReader["iIvideocovenum"] == null ? "0.00" : sqlDataReader["iIvideocovenum"].ToString(), out iIvideocovenum) == false)
                                {
                                    iIvideocovenum = 0;
                                }

                                decimal iIvideocovesucnum = 0;
                                if (decimal.TryParse(sqlDataReader["iIvideocovesucnum"] == null ? "0.00" : sqlDataReader["iIvideocovesucnum"].ToString(), out iIvideocovesucnum) == false)
                                {
                                    iIvideocovesucnum = 0;
                                }

                                decimal iIvideolagnum = 0;
                                if (decimal.TryParse(sqlDataReader["iIvideolagnum"] == null ? "0.00" : sqlDataReader["iIvideolagnum"].ToString(), out iIvideolagnum) == false)
                                {
                                    iIvideolagnum = 0;
                                }

                                decimal iIVideocoverate = 0;
                                if (decimal.TryParse(sqlDataReader["iIVideocoverate"] == null ? "0.00" : sqlDataReader["iIVideocoverate"].ToString(), out iIVideocoverate) == false)
                                {
                                    iIVideocoverate = 0;
                                }

                                decimal iIvideocovesucrate = 0;
                                if (decimal.TryParse(sqlDataReader["iIvideocovesucrate"] == null ? "0.00" : sqlDataReader["iIvideocovesucrate"].ToString(), out iIvideocovesucrate) == false)
                                {
                                    iIvideocovesucrate = 0;
                                }

                                decimal iIvideolagrate = 0;
                                if (decimal.TryParse(sqlDataReader["iIvideolagrate"] == null ? "0.00" : sqlDataReader["iIvideolagrate"].ToString(), out iIvideolagrate) == false)
                                {
                                    iIvideolagrate = 0;
                                }

                                decimal iVideocovenum = 0;
                                if (decimal.TryParse(sqlDataReader["iVideocovenum"] == null ? "0.00" : sqlDataReader["iVideocovenum"].ToString(), out iVideocovenum) == false)
                                {
                                    iVideocovenum = 0;
                                }

                                decimal iVideocovesucnum = 0;
                                if (decimal.TryParse(sqlDataReader["iVideocovesucnum"] == null ? "0.00" : sqlDataReader["iVideocovesucnum"].ToString(), out iVideocovesucnum) == false)
                                {
                                    iVideocovesucnum = 0;
                                }

                                decimal iVideocoverate = 0;
                                if (decimal.TryParse(sqlDataReader["iVideocoverate"] == null ? "0.00" : sqlDataReader["iVideocoverate"].ToString(), out iVideocoverate) == false)
                                {
                                    iVideocoverate = 0;
                                }

                                decimal iVideocovesucrate = 0;
                                if (decimal.TryParse(sqlDataReader["iVideocovesucrate"] == null ? "0.00" : sqlDataReader["iVideocovesucrate"].ToString(), out iVideocovesucrate) == false)
                                {
                                    iVideocovesucrate = 0;
                                }

                                decimal iVideocovetime = 0;
                                if (decimal.TryParse(sqlDataReader["iVideocovetime"] == null ? "0.00" : sqlDataReader["iVideocovetime"].ToString(), out iVideocovetime) == false)
                                {
                                    iVideocovetime = 0;
                                }

                                decimal iVideocoveprox = 0;
                                if (decimal.TryParse(sqlDataReader["iVideocoveprox"] == null ? "0.00" : sqlDataReader["iVideocoveprox"].ToString(), out iVideocoveprox) == false)
                                {
                                    iVideocoveprox = 0;
                                }

                                // This integer is the value finally written to the JSON for each
                                // day and network. Text with a decimal point, such as 3.0, fails
                                // int.TryParse and becomes 0.
                                int IiLWebbuzy = 0;
                                if (int.TryParse(sqlDataReader["IiLWebbuzy"] == null ? "0" : sqlDataReader["IiLWebbuzy"].ToString(), out IiLWebbuzy) == false)
                                {
                                    IiLWebbuzy = 0;
                                }

                                // An unparseable EventTime leaves dEventtime at DateTime.MinValue,
                                // which serves below as the marker for a missing day.
                                DateTime dEventtime = DateTime.MinValue;
                                DateTime.TryParse(sqlDataReader["EventTime"] == null ? "" : sqlDataReader["EventTime"].ToString(), out dEventtime);

                                BaiduQualityOperatorFirstAll tItem;
                                // The first row for a network seeds its totals; each later row for
                                // that network adds field by field, so the totals span all days in
                                // the window.
                                if (baiduQualityOperatorFirstAll.ContainsKey(adnetwork) == false)
                                {
                                    tItem = new BaiduQualityOperatorFirstAll
                                    {
                                        adnetwork = adnetwork,
                                        iIWebbusy = iIWebbusy,
                                        iIvideocovenum = iIvideocovenum,
                                        iIvideocovesucnum = iIvideocovesucnum,
                                        iIvideolagnum = iIvideolagnum,
                                        iIVideocoverate = iIVideocoverate,
                                        iIvideocovesucrate = iIvideocovesucrate,
                                        iIvideolagrate = iIvideolagrate,
                                        iVideocovenum = iVideocovenum,
                                        iVideocovesucnum = iVideocovesucnum,
                                        iVideocoverate = iVideocoverate,
                                        iVideocovesucrate = iVideocovesucrate,
                                        iVideocovetime = iVideocovetime,
                                        iVideocoveprox = iVideocoveprox,
                                        iLifeWebBuzy = IiLWebbuzy
                                    };

                                    baiduQualityOperatorFirstAll.Add(adnetwork, tItem);
                                }
                                else
                                {
                                    tItem = baiduQualityOperatorFirstAll[adnetwork];
                                    tItem.iIWebbusy = tItem.iIWebbusy + iIWebbusy;
                                    tItem.iIvideocovenum = tItem.iIvideocovenum + iIvideocovenum;
                                    tItem.iIvideocovesucnum = tItem.iIvideocovesucnum + iIvideocovesucnum;
                                    tItem.iIvideolagnum = tItem.iIvideolagnum + iIvideolagnum;
                                    tItem.iIVideocoverate = tItem.iIVideocoverate + iIVideocoverate;
                                    tItem.iIvideocovesucrate = tItem.iIvideocovesucrate + iIvideocovesucrate;
                                    tItem.iIvideolagrate = tItem.iIvideolagrate + iIvideolagrate;
                                    tItem.iVideocovenum = tItem.iVideocovenum + iVideocovenum;
                                    tItem.iVideocovesucnum = tItem.iVideocovesucnum + iVideocovesucnum;
                                    tItem.iVideocoverate = tItem.iVideocoverate + iVideocoverate;
                                    tItem.iVideocovesucrate = tItem.iVideocovesucrate + iVideocovesucrate;
                                    tItem.iVideocovetime = tItem.iVideocovetime + iVideocovetime;
                                    tItem.iVideocoveprox = tItem.iVideocoveprox + iVideocoveprox;
                                    tItem.iLifeWebBuzy = tItem.iLifeWebBuzy + IiLWebbuzy;

                                    baiduQualityOperatorFirstAll[adnetwork] = tItem;
                                }


                                // Because this check comes after the totals update, a row with no
                                // usable day still counts toward its network's totals but gets no
                                // per-day entry.
                                if (dEventtime == DateTime.MinValue)
                                {
                                    continue;
                                }

                                // The day entry copies this row's own values, not the running
                                // totals.
                                BaiduQualityOperatorFirst tDayItem = new BaiduQualityOperatorFirst
                                {
                                    datetime = dEventtime,
                                    adnetwork = adnetwork,
                                    iIWebbusy = iIWebbusy,
                                    iIvideocovenum = iIvideocovenum,
                                    iIvideocovesucnum = iIvideocovesucnum,
                                    iIvideolagnum = iIvideolagnum,
                                    iIVideocoverate = iIVideocoverate,
                                    iIvideocovesucrate = iIvideocovesucrate,
                                    iIvideolagrate = iIvideolagrate,
                                    iVideocovenum = iVideocovenum,
                                    iVideocovesucnum = iVideocovesucnum,
                                    iVideocoverate = iVideocoverate,
                                    iVideocovesucrate = iVideocovesucrate,
                                    iVideocovetime = iVideocovetime,
                                    iVideocoveprox = iVideocoveprox,
                                    iLifeWebBuzy = IiLWebbuzy
                                };

                                baiduQualityOperatorFirstDays.Add(tDayItem);
                            }
                        }
                    }

                    conn.Close();
                }
            }
            catch(Exception er)
            {
                // The exception is only reported. Execution then goes on and builds JSON from the
                // rows gathered so far, which may be none.
                MessageBox.Show(string.Format("无数据 :{0}", er.ToString()));
            }

            // Networks are ordered by name, descending, with the default string comparer. This
            // order fixes both the col list and the key order inside each day object.
            List<BaiduQualityOperatorFirstAll> listOrder = baiduQualityOperatorFirstAll.Values.ToList().OrderByDescending(m => m.adnetwork).ToList();
            // col lists every network, including those beyond the first ten that get no per-day
            // values.
            string dimjson = string.Join(",", listOrder.Select(m => m.adnetwork));

            // Caps the per-day entries at ten: with 12 networks, col names all 12, but each day
            // object carries only the first 10 in sorted order.
            int size = (listOrder.Count() > 10) ? 10 : listOrder.Count();

            IEnumerator<DateTime> fr = dateRange.GetEnumerator();
            StringBuilder baiduQualityOperatorFirstLegend = new StringBuilder();
            // One JSON object per calendar day; a day with no rows still gets an object, with
            // zeros.
            while (fr.MoveNext())
            {
                DateTime day = fr.Current;
                // Opens the day object and writes its MM-dd label with a trailing comma; the
                // network entries follow, and the brace is closed after them.
                baiduQualityOperatorFirstLegend.Append("{\"dateTime\":\"" + day.ToString("MM-dd") + "\",");

                int d = 0;
                StringBuilder baiduQualityOperatorFirstEchart = new StringBuilder();
                while (d < size)
                {
                    int index = d;
                    int value = 0;
                    // A match needs exact DateTime equality. Both sides sit at midnight, because
                    // the query returns a date-only value and the day list had its time removed.
                    // With no match the value stays 0; with several matches Find returns the
                    // first.
                    if (baiduQualityOperatorFirstDays.Any(i => i.datetime == day && i.adnetwork == listOrder[index].adnetwork))
                    {
                        value = baiduQualityOperatorFirstDays.Find(i => i.datetime == day && i.adnetwork == listOrder[index].adnetwork).iLifeWebBuzy;
                    }
                    baiduQualityOperatorFirstEchart.Append("\"" + listOrder[index].adnetwork + "\":" + value.ToString() + ",");
                    d = d + 1;
                }

                // Drops the comma after the last network entry; with no networks there is nothing
                // to remove.
                if (baiduQualityOperatorFirstEchart.Length > 0)
                {
                    baiduQualityOperatorFirstEchart.Remove(baiduQualityOperatorFirstEchart.Length - 1, 1);
                }

                baiduQualityOperatorFirstLegend.Append(baiduQualityOperatorFirstEchart.ToString());
                baiduQualityOperatorFirstLegend.Append("},");
            }

            // Drops the comma after the last day object. The day list always holds at least one
            // day, so this always applies.
            if (baiduQualityOperatorFirstLegend.Length > 0)
            {
                baiduQualityOperatorFirstLegend = baiduQualityOperatorFirstLegend.Remove(baiduQualityOperatorFirstLegend.Length - 1, 1);
            }

            // Network names are inserted as they are into both the col string and the day object
            // keys.
            string szJSONandLimit =
                "{\"col\":\"" + dimjson + "\"," +
                "\"table\":[" +
                    baiduQualityOperatorFirstLegend.ToString() +
                "]" +
                "}";

            return szJSONandLimit;
        }
    }
}
