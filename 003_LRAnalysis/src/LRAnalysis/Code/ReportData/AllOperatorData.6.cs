/*
 * Builds a JSON report of operator speech time for a date range from the SQLite table
 * TB_SPEECH_STATISTICS_LR. One query sums the time columns per seat, turn effect level and date.
 * Each result row becomes a per-day record and is also added into a running total for its seat.
 * The totals are ordered by UserIDInt descending, and the first ten of them, or fewer, get a
 * per-day series covering every calendar day of the range. The result is a hand-concatenated
 * string shaped as {"list":[seat
 * ids],"talklist":[{"date":...,"data":[{"userID":...,"value":...}]}]}.
 */
using FMOP;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using static FMOP.SQLiteHelper;
using FMOP.Data;
using System.Data.SQLite;


namespace LRAnalysis.Code.ReportData
{
    public partial class AllOperatorData
    {
        /// <summary>
        /// On a database error the failure is logged and the JSON is still built from whatever rows
        /// were read before it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetOperatorTalkMarkJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            // Used only to hold the ordered seat list built after the query.
            AllOperatorData.AllList all = new AllOperatorData.AllList();
            StringBuilder strBuilder = new StringBuilder();
            // Grouping includes TurnEffectLevel, so one seat can yield several rows for the same
            // date, one per level. BlankTime folds TelTime into the blank total. IFNULL keeps a
            // NULL column from counting as missing; SpeechTime and OverTime have no such guard, so
            // a group whose values are all NULL sums to NULL.
            strBuilder.Append(" SELECT SeatID, SUM(SpeechTime) AS SpeechTime,");
            strBuilder.Append(" SUM(IFNULL(BlankTime, 0)) + SUM(IFNULL(TelTime, 0)) AS BlankTime,");
            strBuilder.Append(" SUM(IFNULL(WhiteTime, 0)) AS WhiteTime,");
            // The CASE yields switchCount itself or 0, the same result as IFNULL(switchCount,0).
            strBuilder.Append(" SUM(CASE WHEN IFNULL(switchCount,0)=0 THEN 0 ELSE switchCount END) AS SwitchCount,");
            strBuilder.Append(" SUM(OverTime) AS OverTime,");
            strBuilder.Append(" SUM(IFNULL(SpeechTimeOut, 0)) AS SpeechTimeOut,");
            strBuilder.Append(" SUM(IFNULL(SpeechTimeIn, 0)) AS SpeechTimeIn,");
            strBuilder.Append(" SUM(IFNULL(SpeechTimeTheMiddle, 0)) AS SpeechTimeTheMiddle,");
            strBuilder.Append(" SUM(IFNULL(AddNumber, 0))AS AddNumber, TurnEffectLevel AS turnEffect, Date AS speechDate FROM TB_SPEECH_STATISTICS_LR");
            // BETWEEN includes both bounds, which are bound as parameters rather than spliced into
            // the SQL text.
            strBuilder.Append(" WHERE DATE BETWEEN @StartTime AND @EndTime");
            strBuilder.Append(" GROUP BY SeatID,TurnEffectLevel, Date");

            SQLiteParameter[] parameters = new SQLiteParameter[]
            {
                new SQLiteParameter("@StartTime", DbType.Date),
                new SQLiteParameter("@EndTime", DbType.Date)
            };
            parameters[0].Value = dtStart;
            parameters[1].Value = dtEnd;

            // dicTalkMark holds one running total per seat id. list holds one record per result
            // row that has a readable date and supplies the per-day values later.
            Dictionary<string, AllOperatorData.OperatorTalkMark> dicTalkMark = new Dictionary<string, AllOperatorData.OperatorTalkMark>();
            List<AllOperatorData.OperatorTalkMarkDay> list = new List<AllOperatorData.OperatorTalkMarkDay>();

            try
            {
                var dbConStr = SQLiteHelper.GetDbConnStr();
                using (SQLiteConnection conn = new SQLiteConnection(dbConStr))
                {
                    SQLiteHelper.OpenConnection(conn);
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = strBuilder.ToString();
                        cmd.CommandType = CommandType.Text;

                        foreach (SQLiteParameter p in parameters)
                        {
                            cmd.Parameters.Add(p);
                        }

                        using (SQLiteDataReader reader = (SQLiteDataReader)ExcuteReader(cmd))
                        {
                            while (reader.Read())
                            {
                                // A NULL SeatID converts to an empty string, so rows without a
                                // seat are skipped here and count nowhere.
                                string valSeatID = (reader["SeatID"]).ToString();

                                if ((valSeatID == null) || (valSeatID.Trim().Length == 0))
                                {
                                    continue;
                                }

                                int SpeechTime = 0;
                                int BlankTime = 0;
                                int WhiteTime = 0;
                                int SwitchCount = 0;
                                int OverTime = 0;
                                int SpeechTimeOut = 0;
                                int SpeechTimeIn = 0;
                                int SpeechTimeTheMiddle = 0;

                                // TryParse leaves 0 when the text is not a whole number, such as
                                // the empty string from a NULL sum, so that column counts as zero
                                // instead of throwing.
                                int.TryParse(reader["SpeechTime"].ToString(), out SpeechTime);
                                int.TryParse(reader["BlankTime"].ToString(), out BlankTime);
                                int.TryParse(reader["WhiteTime"].ToString(), out WhiteTime);
                                int.TryParse(reader["SwitchCount"].ToString(), out SwitchCount);
                                int.TryParse(reader["OverTime"].ToString(), out OverTime);
                                int.TryParse(reader["SpeechTimeOut"].ToString(), out SpeechTimeOut);
                                int.TryParse(reader["SpeechTimeIn"].ToString(), out SpeechTimeIn);
                                int.TryParse(reader["SpeechTimeTheMiddle"].ToString(), out SpeechTimeTheMiddle);

                                string strTurnEff = reader["turnEffect"].ToString();

                                // Turn effect values for this row, keyed by int; they are merged
                                // into the seat total below.
                                Dictionary<int, int> dicTurnEffVal = this.GetTurnEffecatValue(strTurnEff);

                                string valdata = reader["speechDate"].ToString();
                                DateTime dtDet = DateTime.MinValue;
                                // An empty or unparsable date leaves MinValue, so the row gets no
                                // day record but is still added into the seat totals below.
                                if (valdata.Length > 0)
                                {
                                    DateTime.TryParse(valdata, out dtDet);
                                }
                                if (dtDet != DateTime.MinValue)
                                {
                                    OperatorTalkMarkDay d = new OperatorTalkMarkDay();
                                    d.Date = dtDet;
                                    // DateStr carries the seat id, not a date text; the per-day
                                    // lookup later matches on it.
                                    d.DateStr = valSeatID;
                                    d.SpeechTime = SpeechTime;
                                    d.BlankTime = BlankTime;
                                    d.WhiteTime = WhiteTime;
                                    d.SwitchCount = SwitchCount;
                                    d.OverTime = OverTime;
                                    d.SpeechTimeOut = SpeechTimeOut;
                                    d.SpeechTimeIn = SpeechTimeIn;
                                    d.SpeechTimeTheMiddle = SpeechTimeTheMiddle;
                                    d.turneffect = dicTurnEffVal;

                                    list.Add(d);
                                }
                                // A seat already seen gets this row added field by field onto its
                                // total; for example, rows with SpeechTime 120 and 30 for one seat
                                // end as 150.
                                if (dicTalkMark.ContainsKey(valSeatID))
                                {
                                    AllOperatorData.OperatorTalkMark t = dicTalkMark[valSeatID];
                                    t.SpeechTime += SpeechTime;
                                    t.BlankTime += BlankTime;
                                    t.WhiteTime += WhiteTime;
                                    t.SwitchCount += SwitchCount;
                                    t.OverTime += OverTime;
                                    t.SpeechTimeOut += SpeechTimeOut;
                                    t.SpeechTimeIn += SpeechTimeIn;
                                    t.SpeechTimeTheMiddle += SpeechTimeTheMiddle;

                                    // Turn effect counts merge by key: a new key is added, and an
                                    // existing key has this row's value added to its count.
                                    if (dicTurnEffVal.Count > 0)
                                    {
                                        foreach (KeyValuePair<int, int> eachItem in dicTurnEffVal)
                                        {
                                            int id = eachItem.Key;
                                            bool has = dicTalkMark[valSeatID].turneffect.ContainsKey(eachItem.Key);
                                            {
                                                if (has == false)
                                                {
                                                    dicTalkMark[valSeatID].turneffect.Add(eachItem.Key, eachItem.Value);
                                                }
                                                else
                                                {
                                                    dicTalkMark[valSeatID].turneffect[id] = dicTalkMark[valSeatID].turneffect[id] + eachItem.Value;
                                                }
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    // The first row of a seat starts its total, and that row's
                                    // turn effect dictionary instance becomes the total's
                                    // dictionary, so later merges write into that same instance.
                                    AllOperatorData.OperatorTalkMark operatorTalkMark = new AllOperatorData.OperatorTalkMark();


                                    operatorTalkMark.userID = valSeatID;
                                    operatorTalkMark.SpeechTime = SpeechTime;
                                    operatorTalkMark.BlankTime = BlankTime;
                                    operatorTalkMark.WhiteTime = WhiteTime;
                                    operatorTalkMark.SwitchCount = SwitchCount;
                                    operatorTalkMark.OverTime = OverTime;
                                    operatorTalkMark.SpeechTimeOut = SpeechTimeOut;
                                    operatorTalkMark.SpeechTimeIn = SpeechTimeIn;
                                    operatorTalkMark.SpeechTimeTheMiddle = SpeechTimeTheMiddle;
                                    operatorTalkMark.turneffect = dicTurnEffVal;
                                    AllOperatorData.OperatorTalkMark t = operatorTalkMark;
                                    dicTalkMark.Add(valSeatID, t);
                                }
                            }
                            reader.Close();
                        }
                    }
                    SQLiteHelper.CloseConnection(conn);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, and the report goes on with the data already
                // gathered.
                PublicCsharpMethodClass.WriteLogContent("GetAllSeat in " + ex.ToString());
            }

            // The descending UserIDInt order decides which seats enter the per-day series.
            all.listOrder = (from p in dicTalkMark.Values.ToList() orderby p.UserIDInt descending select p).ToList();

            // All seat ids, not only the charted ones, are joined with commas and placed into the
            // list array without quotes.
            string str = string.Join(",", (from p in all.listOrder select p.userID).ToArray<string>());

            // Expands the range into one midnight date per calendar day, with both ends included.
            // Arguments given in reverse order are swapped. The yyyy-MM-dd round trip drops the
            // time first, so a start late on one day and an end early two days later gives three
            // dates.
            Func<DateTime, DateTime, List<DateTime>> fnDate = (dtOne, dtTwo) =>
            {
                List<DateTime> res = new List<DateTime>();

                DateTime dtSmaller = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                DateTime dtBig = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));
                if (dtSmaller > dtBig)
                {
                    DateTime dttmp = dtSmaller;
                    dtSmaller = dtBig;
                    dtBig = dttmp;
                }
                while (dtBig >= dtSmaller)
                {
                    if (!res.Contains(dtSmaller))
                    {
                        res.Add(dtSmaller);
                    }
                    dtSmaller = dtSmaller.AddDays(1.0);
                }

                return res;
            };

            List<DateTime> dtlist = fnDate(dtStart, dtEnd);

            StringBuilder talkBuilder = new StringBuilder();

            int num = all.listOrder.Count;

            int talkMax = 0;

            // Caps the series at ten seats: 25 seats give talkMax 10, 4 seats give 4, and no seats
            // leave every data array empty.
            if (num >= 10)
            {
                talkMax = 10;
            }
            else
            {
                talkMax = num;
            }

            foreach (DateTime item in dtlist)
            {
                talkBuilder.Append("{\"date\":\"" + item.ToString("yyyy-MM-dd") + "\",\"data\":[");

                StringBuilder dayBuilder = new StringBuilder();

                for (int idx = 0; idx < talkMax; idx++)
                {
                    AllOperatorData.OperatorTalkMark order = all.listOrder[idx];
                    DateTime day = item;

                    int speechTime = 0;
                    // A seat with no record for this day reports 0. The match needs d.Date to
                    // equal the midnight day exactly, and Find returns only the first matching
                    // record.
                    if (list.Any(d => d.DateStr == order.userID && d.Date == day))
                    {
                        speechTime = list.Find(d => d.DateStr == order.userID && d.Date == day).SpeechTime;
                    }

                    dayBuilder.Append("{\"userID\":\"" + order.userID + "\",\"value\":" + speechTime.ToString() + "},");
                }

                // Drops the trailing comma after the last seat entry; an empty builder is left as
                // is.
                if (dayBuilder.Length > 0)
                {
                    dayBuilder.Remove(dayBuilder.Length - 1, 1);
                }

                talkBuilder.Append(dayBuilder.ToString());
                talkBuilder.Append("]},");
            }

            // Drops the trailing comma after the last day object.
            if (talkBuilder.Length > 0)
            {
                talkBuilder.Remove(talkBuilder.Length - 1, 1);
            }

            // The date range always yields at least one day, so talklist has one object per
            // calendar day, in ascending order.
            string returnJSON = "{\"list\":[" + str + "],\"talklist\":[" + talkBuilder.ToString() + "]}";

            return returnJSON;
        }
    }
}
