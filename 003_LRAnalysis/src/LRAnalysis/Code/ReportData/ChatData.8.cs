/*
 * Builds the JSON behind a bar chart of abnormal event counts grouped by live type over a day
 * range, and drives a day-by-day sync over a range. GetAreaChatJSON reads the areachartday rows in
 * the range and keeps two views of them: per-live-type totals, which decide the chart's series
 * order, and per-row day records, which fill each day's cells. StartSyncAreaChatData builds the
 * same inclusive list of calendar days and hands each day in turn to SyncAreaChatData, checking
 * the worker for cancellation before every day.
 */
using LRAnalysis.Controller;
using LRAnalysis.Model;
using LRAnalysis.Utils;
using NPOI.HSSF.UserModel;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace LRAnalysis.Code.ReportData
{
    public partial class ChatData
    {
        /// <summary>
        /// 柱形图，获取数据库数据，统计数据区间内异常事件
        /// </summary>
        public string GetAreaChatJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            //构造sql语句
            #region sql语句
            string sql = new StringBuilder()
                        .AppendLine($"SELECT * FROM areachartday WHERE  day >= @start and day <= @end")
                        .ToString();
            #endregion

            // Both bounds are inclusive and bound as DbType.Date; dtStart and dtEnd are passed as
            // given, time of day included.
            SQLiteParameter[] parameters = new SQLiteParameter[]
            {
                new SQLiteParameter("@start", DbType.Date),
                new SQLiteParameter("@end", DbType.Date)
            };   //初始化参数
            //sql语句参数赋值
            parameters[0].Value = dtStart;
            parameters[1].Value = dtEnd;

            // Running totals keyed by live type exactly as read, so keys differing only in case
            // stay separate; each value's time field holds the live type name.
            Dictionary<string, AreaChat> Dictday = new Dictionary<string, AreaChat>();

            // One record per row whose day parses, used later to look up a single day's count for
            // a live type.
            List<AreaChatDay> listtrunChat = new List<AreaChatDay>();

            // Any failure is only logged, and rows read before it stay in both collections, so the
            // JSON is still built from whatever was read.
            try
            {
                string ConnectionString = Database.GetConnectionString();

                using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = sql;
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter parameter in parameters)
                        {
                            cmd.Parameters.Add(parameter);
                        }

                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // A database null becomes an empty string here, so null or blank
                                // live types all fall into the "unknown" bucket.
                                string livetype = reader["livetype"].ToString();
                                if (livetype == null || livetype.Trim().Length == 0)
                                {
                                    livetype = "unknown";
                                }

                                // TryParse leaves 0 when parsing fails, so a blank or non-numeric
                                // count column adds nothing to the totals.
                                int hc;
                                int.TryParse(reader["hc"].ToString(), out hc);
                                int gps;
                                int.TryParse(reader["gps"].ToString(), out gps);
                                int us;
                                int.TryParse(reader["us"].ToString(), out us);
                                int gyro;
                                int.TryParse(reader["gyro"].ToString(), out gyro);
                                int speed;
                                int.TryParse(reader["speed"].ToString(), out speed);
                                int sound;
                                int.TryParse(reader["sound"].ToString(), out sound);
                                int light;
                                int.TryParse(reader["light"].ToString(), out light);
                                int other;
                                int.TryParse(reader["other"].ToString(), out other);

                                // Per-key counts parsed from the row's turneffect text; they are
                                // merged key by key into the totals below.
                                Dictionary<int, int> turneffect = GetTurnEffecatValue(reader["turneffect"].ToString());

                                string day = reader["day"].ToString();
                                // MinValue marks an empty or unparseable day: such a row is left
                                // out of the per-day records but still added to the live-type
                                // totals.
                                DateTime date = DateTime.MinValue;
                                if (day.Length > 0)
                                {
                                    DateTime.TryParse(day, out date);
                                }

                                if (date != DateTime.MinValue)
                                {
                                    AreaChatDay chatDay = new AreaChatDay();
                                    chatDay.date = date;
                                    chatDay.livetype = livetype;
                                    chatDay.hc = hc;
                                    chatDay.gps = gps;
                                    chatDay.us = us;
                                    chatDay.gyro = gyro;
                                    chatDay.speed = speed;
                                    chatDay.sound = sound;
                                    chatDay.light = light;
                                    chatDay.other = other;
                                    chatDay.turneffect = turneffect;
                                    listtrunChat.Add(chatDay);
                                }

                                if (Dictday.ContainsKey(livetype))
                                {
                                    AreaChat chat = Dictday[livetype];
                                    chat.hc = chat.hc + hc;
                                    chat.gps = chat.gps + gps;
                                    chat.us = chat.us + us;
                                    chat.gyro = chat.gyro + gyro;
                                    chat.speed = chat.speed + speed;
                                    chat.sound = chat.sound + sound;
                                    chat.light = chat.light + light;
                                    chat.other = chat.other + other;

                                    if (turneffect.Count > 0)
                                    {
                                        // Existing keys are summed and new keys added; for
                                        // example, totals {1:2} merged with a row's {1:3, 4:1}
                                        // give {1:5, 4:1}.
                                        foreach (KeyValuePair<int, int> itemTurn in turneffect)
                                        {
                                            if (chat.turneffect.ContainsKey(itemTurn.Key))
                                            {
                                                chat.turneffect[itemTurn.Key] = chat.turneffect[itemTurn.Key] + itemTurn.Value;
                                            }
                                            else
                                            {
                                                chat.turneffect.Add(itemTurn.Key, itemTurn.Value);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The first row of a live type seeds its totals, and that
                                    // row's turneffect map is the one later rows merge into.
                                    AreaChat chat = new AreaChat();
                                    chat.time = livetype;
                                    chat.hc = hc;
                                    chat.gps = gps;
                                    chat.us = us;
                                    chat.gyro = gyro;
                                    chat.speed = speed;
                                    chat.sound = sound;
                                    chat.light = light;
                                    chat.other = other;
                                    chat.turneffect = turneffect;
                                    Dictday.Add(livetype, chat);
                                }
                            }
                            reader.Close();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                TimeClass.WriteLog("ReadReplayEveByDate:" + ex.ToString());
            }

            //复制线性累计排序数据
            List<AreaChat> listOrder = Dictday.Values.ToList().OrderByDescending(p => p.ToTime()).ToList();

            // Series names in the listOrder order, which is descending by ToTime, each wrapped in
            // double quotes.
            string strChart = string.Join(",", listOrder.Select(p => $@"""{p.time}"""));

            //设置显示区域
            List<DateTime> listTime = new Func<DateTime, DateTime, List<DateTime>>((DateTime dtOne, DateTime dtTwo) =>
            {
                // Builds every calendar day from the earlier to the later argument, both ends
                // included.
                List<DateTime> list = new List<DateTime>();
                int d3 = 0;

                #region 日期格式化到日
                // Formatting to yyyy-MM-dd and parsing back drops the time of day, so each entry
                // is midnight and can equal the parsed row dates.
                DateTime dtStartT = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                DateTime dtEndT = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));
                // Reversed arguments are swapped, so the list is never empty and always ascending.
                if (dtStartT > dtEndT)
                {
                    DateTime t = dtStartT;
                    dtStartT = dtEndT;
                    dtEndT = t;

                }
                #endregion

                // For example, a start on one day at 14:30 and an end two days later at 08:00 give
                // three midnight entries.
                while (dtEndT >= dtStartT)
                {
                    d3++;
                    if (!list.Contains(dtStartT))
                    {
                        list.Add(dtStartT);
                    }
                    dtStartT = dtStartT.AddDays(1);
                }
                return list;
            })(dtStart, dtEnd);

            //表格区域
            StringBuilder sbt = new StringBuilder();

            //行索引
            int Rowindex = listOrder.Count >= 10 ? 10 : listOrder.Count;

            // Each day becomes one JSON object keyed "yyyy-MM-dd", with one member per charted
            // live type, even when no data exists for that day.
            foreach (DateTime item in listTime)
            {
                sbt.Append("\"" + item.ToString("yyyy-MM-dd") + "\":{");

                StringBuilder sb = new StringBuilder();
                // Rowindex limits columns to the first ten live types of listOrder: 25 live types
                // give 10 columns, 4 give 4.
                for (int i = 0; i < Rowindex; i++)
                {
                    int iCount = 0;

                    //获取天档内是否存在值
                    bool blistDataHas = listtrunChat.Any(p => string.Compare(p.livetype, listOrder[i].time, true) == 0 && p.date == item);
                    // The live type is matched ignoring case and the date must equal midnight
                    // exactly, so a record whose stored day carries a time never matches; the
                    // first match's total is used and no match leaves 0.
                    if (blistDataHas)
                    {
                        iCount = listtrunChat.Find(p => string.Compare(p.livetype, listOrder[i].time, true) == 0 && p.date == item).total;
                    }

                    // The name is escaped for use inside a JSON string key.
                    sb.Append("\"" + HttpUtility.JavaScriptStringEncode(listOrder[i].time) + "\":" + iCount.ToString() + ",");
                }

                // Drops the trailing comma; with no live types the day's object stays empty as {}.
                if (sb.Length > 0)
                {
                    sb.Remove(sb.Length - 1, 1);
                }
                sbt.Append(sb.ToString());
                sbt.Append("},");
            }

            bool bHasData = sbt.Length > 0;
            if (bHasData)
            {
                // Drops the comma after the last day's object.
                sbt.Remove(sbt.Length - 1, 1);
            }

            // Result shape: {"listChart":["A","B"],"listMonth":{"yyyy-MM-dd":{"A":3,"B":0}, ...}}.
            string strOut = "{\"listChart\":[" + strChart + "],\"listMonth\":{" + sbt.ToString() + "}}";

            return strOut;
        }

        #region 保存异常事件统计区间
        /// <summary>
        /// 保存异常事件统计区间
        /// </summary>
        public void StartSyncAreaChatData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {

            //设置显示区域
            List<DateTime> listTime = new Func<DateTime, DateTime, List<DateTime>>((DateTime dtOne, DateTime dtTwo) =>
            {
                List<DateTime> list = new List<DateTime>();
                int d3 = 0;

                #region 日期格式化到日
                // Same truncation to midnight as in GetAreaChatJSON, so each day passed on starts
                // at 00:00.
                DateTime dtStartT = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                DateTime dtEndT = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));
                if (dtStartT > dtEndT)
                {
                    DateTime t = dtStartT;
                    dtStartT = dtEndT;
                    dtEndT = t;

                }
                #endregion

                while (dtEndT >= dtStartT)
                {
                    d3++;
                    if (!list.Contains(dtStartT))
                    {
                        list.Add(dtStartT);
                    }
                    dtStartT = dtStartT.AddDays(1);
                }
                return list;
            })(dtStart, dtEnd);

            // Days are synced one at a time in ascending order; worker must not be null because it
            // is read on every pass.
            foreach (var item in listTime)
            {
                //退出线程
                if (worker.CancellationPending)
                {
                    // Cancellation stops before the next day; days already synced keep their
                    // results.
                    return;
                }

                //保存数据
                SyncAreaChatData(item, worker);

            }

        }
        #endregion


    }

}
