/*
 * Builds two chat-activity reports, by hour of day and by calendar day, as bracketed lists of
 * object literals over chat events of type 2 in a date range. Both methods seed zero-filled
 * buckets and run the same aggregate query, in which tchatplaylog is RIGHT JOINed to tchatevent so
 * every event row is kept. They then add each returned row's counters into the bucket that its
 * HourOfDay text parses to, and write the buckets out in key order. The connection string comes
 * from Controller, and SQLiteUtility opens and closes the connection. A failing query is written
 * to Trace and the seeded buckets are still returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;

using System.ComponentModel;

using Net.HtmlUI;

namespace LRAnalysis.Code.ReportData
{
    public partial class ChatData 
    {
        /// <summary>
        /// Returns one entry per hour 0 to 23, each holding the per-hour sums from the query. The
        /// entries are sorted by hour and labelled with a 12-hour name built by GetTimeName.
        /// </summary>
        public string GetChatTimeJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            // The SQL is assembled by plain concatenation, and only the two date bounds are bound
            // as parameters.
            System.Text.StringBuilder c = new System.Text.StringBuilder();
            // HourOfDay is the only column the reader uses to choose a bucket. Every other column
            // is a count or a sum over the group.
            c.Append("SELECT Hour(tchatevent.ull_time) as HourOfDay, ");
            c.Append("Count(tchatevent.chat_event_id) AS CountOfMessages, ");
            // Counts events whose to_u_time has the same hour and year as full_time and a day of
            // year (DatePart 'y') on or before full_time's.
            c.Append("Sum(IIf(Hour(tchatevent.to_u_time)=Hour(tchatevent.full_time) AND " + 
                "Year(tchatevent.to_u_time) = Year(tchatevent.full_time) AND  " + 
                "DatePart('y', tchatevent.to_u_time) <= DatePart('y', tchatevent.full_time)," +
                         " 1,0)) AS TotalIn, ");
            // Counts events that have no to_u_time.
            c.Append("Sum(IIf(tchatevent.to_u_time Is Null,1,0)) AS TotalOut, ");
            // Counts joined login rows whose login hour and year match the event's hour and year.
            // Unmatched events have a null login_time, so IIf yields 0 for them.
            c.Append("Sum(IIf(Hour(tchatplaylog.login_time) = Hour(tchatevent.full_time) AND " +
                "Year(tchatplaylog.login_time) = Year(tchatevent.full_time),1,0)) AS TotalPlayers, ");
            // The current-culture text of DateTime.MinValue is placed between # signs as a date
            // literal, so only real login times count. A login must also come before the event
            // time.
            c.Append("Sum(IIf(tchatplaylog.login_time > #" + DateTime.MinValue + "# AND " +
            "tchatplaylog.login_time < tchatevent.full_time,1,0)) AS ActiveInGame, ");
            // Counts matched rows for which the isbattleperiod function, given the event time and
            // the login and logout times, returns True.
            c.Append("Sum(IIf(tchatplaylog.login_time > #" + DateTime.MinValue +
            "# AND isbattleperiod(tchatevent.full_time, tchatplaylog.login_time, tchatplaylog.logout_time) = True,1,0)) AS ActiveInBattle, ");
            // Counts events whose to_u_time equals full_time exactly.
            c.Append("Sum(IIf(tchatevent.to_u_time = tchatevent.full_time,1,0)) AS FewTime, ");
            // Counts events whose to_u_time equals send_time.
            c.Append("Sum(IIf(tchatevent.to_u_time = tchatevent.send_time,1,0)) AS PrivateTotalCount, ");
            // Sums maxlr over the same rows that FewTime counts.
            c.Append("Sum(IIf(tchatevent.to_u_time=tchatevent.full_time,tchatevent.maxlr,0)) AS LRFew, ");
            // Sums maxlr as LRFew does, but only for events that matched a real login.
            c.Append("Sum(IIf(tchatevent.to_u_time=tchatevent.full_time " +
                "and tchatplaylog.login_time > #" + DateTime.MinValue + "#,tchatevent.maxlr,0)) AS LRInGame, ");

            // max(maxlr, 0) floors negative maxlr values at zero before they are summed, for rows
            // where isbattleperiod returns False.
            c.Append("Sum(IIf(tchatevent.to_u_time=tchatevent.full_time and isbattleperiod(tchatevent.full_time, tchatplaylog.login_time, tchatplaylog.logout_time) = False," +
                "max(tchatevent.maxlr,0), 0)) as LRInGameOutOfBattle, ");

            // Sums maxlr over the rows that PrivateTotalCount counts.
            c.Append("Sum(iif(tchatevent.to_u_time=tchatevent.send_time," +
                "tchatevent.maxlr,0)) AS PrivateLRCount ");
            // The join requires the same u_name and the same calendar date plus hour. DateSerial
            // builds each date and DateAdd('h') adds the hour, so a login joins an event only
            // within that hour. The WHERE clause keeps chat_type 2, with full_time between @sD and
            // @fD inclusive.
            c.Append("FROM tchatplaylog RIGHT JOIN " +
                "tchatevent ON tchatplaylog.u_name = " +
                "tchatevent.u_name AND DateAdd('h', " +
                "Hour(tchatevent.full_time), DateSerial(Year(" +
                "tchatevent.full_time),Month(tchatevent.full_time), " +
                "Day(tchatevent.full_time))) = DateAdd('h', " +
                "Hour(tchatplaylog.login_time), DateSerial(Year(tchatplaylog.login_time)," +
                "Month(tchatplaylog.login_time),Day(tchatplaylog.login_time))) " +
                "WHERE (((tchatevent.chat_type)=2)) AND tchatevent.full_time >= @sD and tchatevent.full_time <= @fD " +
                "GROUP BY Hour(tchatevent.full_time)" +
                "ORDER BY Sum(IIf(Hour(tchatplaylog.login_time) = Hour(tchatevent.full_time)\n" +
                "And Format(tchatplaylog.login_time,\"yyyy-MM-dd\") = Format(tchatevent.full_time,\"yyyy-MM-dd\"),1,0))");
            int num;
            // Buckets keyed by hour of day. Each ChatTime is updated in place as rows are read.
            Dictionary<int, ChatTime> times = new Dictionary<int, ChatTime>();
            List<ChatTime> lstTimes;
            {
                // The bounds are typed DbType.Date and bound by name to @sD and @fD in the query
                // text.
                System.Data.SQLite.SQLiteParameter[] sP_D = new SQLiteParameter[]{
                            new System.Data.SQLite.SQLiteParameter("@sD", DbType.Date),
                            new System.Data.SQLite.SQLiteParameter("@fD", DbType.Date)
                        };
                sP_D[0].Value = dtStart;
                sP_D[1].Value = dtEnd;
                // Seeding all 24 hours means every hour appears in the output, with zeros, even
                // when the query returns nothing or throws.
                for (num = 0; num < 24; num = num + 1)
                {
                    times.Add(num, new ChatTime { Hour = num, Similar = 0,
                            PWatching = 0, PMessages = 0, Total = 0, ActiveInGame = 0,
                            ActiveInBattle = 0, FewTime = 0, PMessagesLr = 0 } );
                }
                // Any exception while connecting, executing or reading is caught below. Buckets
                // keep whatever was added before the failure, so sums can be partial.
                try
                {
                    string conString = Controller.GetController().GetSQLConString();
                    using (SQLiteConnection cn = new SQLiteConnection(conString))
                    {
                        // The connection is opened through SQLiteUtility and closed again through
                        // SQLiteUtility.Close after the reader finishes.
                        SQLiteUtility.OpenMDB(cn);
                        using (SQLiteCommand cmd = new SQLiteCommand(cn))
                        {
                            cmd.CommandText = c.ToString();
                            cmd.CommandType = System.Data.CommandType.Text;
                            // Both parameters must be attached before ExecuteReader, because the
                            // query text refers to @sD and @fD.
                            foreach (SQLiteParameter pm in sP_D)
                            {
                                cmd.Parameters.Add(pm);
                            }

                            using (var myReader = cmd.ExecuteReader())
                            {
                                while (myReader.Read())
                                {
                                    int CountOfMessages = 0;
                                    // A column read as DBNull becomes an empty string, and text
                                    // that is not a plain integer, such as "3.0", also fails to
                                    // parse. In both cases TryParse leaves 0.
                                    int.TryParse(myReader["CountOfMessages"].ToString(), out CountOfMessages);

                                    int TotalIn = 0;
                                    int.TryParse(myReader["TotalIn"].ToString(), out TotalIn);
                                    int TotalOut = 0;
                                    int.TryParse(myReader["TotalOut"].ToString(), out TotalOut);
                                    int TotalPlayers = 0;
                                    int.TryParse(myReader["TotalPlayers"].ToString(), out TotalPlayers);
                                    int ActiveInGame = 0;
                                    int.TryParse(myReader["ActiveInGame"].ToString(), out ActiveInGame);
                                    int ActiveInBattle = 0;
                                    int.TryParse(myReader["ActiveInBattle"].ToString(), out ActiveInBattle);
                                    int FewTime = 0;
                                    int.TryParse(myReader["FewTime"].ToString(), out FewTime);
                                    int PrivateTotalCount = 0;
                                    int.TryParse(myReader["PrivateTotalCount"].ToString(), out PrivateTotalCount);
                                    // HourOfDay is read as text and parsed as a date/time, and the
                                    // bucket is that value's Hour component. For example, text
                                    // that parses to 14:00 goes to bucket 14.
                                    string lMinH = myReader["HourOfDay"].ToString();
                                    DateTime dt2 = DateTime.MinValue;
                                    if (lMinH.Length > 0)
                                    {
                                        DateTime.TryParse(lMinH, out dt2);
                                    }
                                    // DateTime.TryParse leaves MinValue when parsing fails. Empty
                                    // or unparseable rows are therefore skipped and contribute to
                                    // no bucket.
                                    if (dt2 == DateTime.MinValue)
                                    {
                                        continue;
                                    }
                                    int ixHour = dt2.Hour;
                                    // The hour from dt2.Hour is always 0 to 23 and every such key
                                    // is seeded above, so rows take the else branch and add into
                                    // an existing bucket.
                                    if (!times.ContainsKey(ixHour))
                                    {
                                        ChatTime nC = new ChatTime()
                                        {
                                            Hour = ixHour,
                                            Similar = CountOfMessages,
                                            PWatching = TotalIn,
                                            PMessages = TotalOut,
                                            Total = TotalPlayers,
                                            ActiveInGame = ActiveInGame,
                                            ActiveInBattle = ActiveInBattle,
                                            FewTime = FewTime,
                                            PMessagesLr = PrivateTotalCount
                                        };
                                        times.Add(ixHour, nC);
                                    }
                                    else
                                    {
                                        // The += through the indexer changes the stored object
                                        // because ChatTime is a reference type. Several rows for
                                        // the same hour add together.
                                        times[ixHour].Similar += CountOfMessages;
                                        times[ixHour].PWatching += TotalIn;
                                        times[ixHour].PMessages += TotalOut;
                                        times[ixHour].Total += TotalPlayers;
                                        times[ixHour].ActiveInGame += ActiveInGame;
                                        times[ixHour].ActiveInBattle += ActiveInBattle;
                                        times[ixHour].FewTime += FewTime;
                                        times[ixHour].PMessagesLr += PrivateTotalCount;
                                    }
                                }
                                // The reader is closed explicitly before the using block disposes
                                // it.
                                myReader.Close();
                            }

                        }
                        // Close runs only on the normal path. On an exception, the using block
                        // still disposes the connection.
                        SQLiteUtility.Close(cn);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed, so callers always receive a list and
                    // cannot tell a failed query from an empty one.
                    System.Diagnostics.Trace.WriteLine("DB Retrieval Exception Human Time: " + ex.ToString());
                }

                // Sorting by Hour fixes the output order to 0 through 23, whatever order the
                // dictionary enumerates in.
                lstTimes = times.Values.ToList<ChatTime>().OrderBy(p => p.Hour).ToList<ChatTime>();
            }

            // GetTimeName uses a fixed date only to carry the hour, and "hh" gives the two-digit
            // 12-hour form. Hour 0 becomes "12 AM", 12 becomes "12 PM" and 13 becomes "01 PM". An
            // argument outside 0 to 23 makes the DateTime constructor throw.
            Func<int, string> GetTimeName = delegate (int i)
            {
                StringBuilder sTB = new StringBuilder();
                DateTime dt = new DateTime(2000, 1, 1, i, 0, 0);
                sTB.Append(dt.ToString("hh"));
                sTB.Append(" ");
                sTB.Append(i < 12 ? "AM" : "PM");
                return sTB.ToString();
            };

            // Each entry is written as an object literal with unquoted keys, and only HourName's
            // value is quoted. An example entry is { Hour:13,HourName:"01 PM",Similar:5,...}.
            string items = string.Join(",", lstTimes.Select(p =>
                "{ Hour:" + p.Hour.ToString() +
                ",HourName:\"" + GetTimeName(p.Hour) + "\"" +
                ",Similar:" + p.Similar.ToString() +
                ",PWatching:" + p.PWatching.ToString() +
                ",PMessages:" + p.PMessages.ToString() +
                ",Total:" + p.Total.ToString() +
                ",ActiveInGame:" + p.ActiveInGame.ToString() +
                ",ActiveInBattle:" + p.ActiveInBattle.ToString() +
                ",FewTime:" + p.FewTime.ToString() +
                ",PMessagesLr:" + p.PMessagesLr.ToString() + "}"));
            // Entries are joined with commas and wrapped in square brackets.
            string retJSON = "[" + items + "]";
            return retJSON;
        }
        /// <summary>
        /// Returns one entry per day from dtStart through dtEnd, plus any extra day that rows map
        /// to, sorted by date. It runs the same query text as the hourly report.
        /// </summary>
        public string GetChatDayJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            System.Text.StringBuilder c = new System.Text.StringBuilder();
            // Seeded keys are dtStart plus whole days and keep dtStart's time of day, while keys
            // taken from rows are truncated to midnight. Seeded and row buckets share a key only
            // when dtStart is at midnight.
            Dictionary<DateTime, ChatDayTime> times = new Dictionary<DateTime, ChatDayTime>();
            {
                // This query is identical to the hourly one and still groups by hour of full_time.
                c.Append("SELECT Hour(tchatevent.ull_time) as HourOfDay, ");
                c.Append("Count(tchatevent.chat_event_id) AS CountOfMessages, ");
                c.Append("Sum(IIf(Hour(tchatevent.to_u_time)=Hour(tchatevent.full_time) AND " +
                    "Year(tchatevent.to_u_time) = Year(tchatevent.full_time) AND  " +
                    "DatePart('y', tchatevent.to_u_time) <= DatePart('y', tchatevent.full_time)," +
                             " 1,0)) AS TotalIn, ");
                c.Append("Sum(IIf(tchatevent.to_u_time Is Null,1,0)) AS TotalOut, ");
                c.Append("Sum(IIf(Hour(tchatplaylog.login_time) = Hour(tchatevent.full_time) AND " +
                    "Year(tchatplaylog.login_time) = Year(tchatevent.full_time),1,0)) AS TotalPlayers, ");
                c.Append("Sum(IIf(tchatplaylog.login_time > #" + DateTime.MinValue + "# AND " +
                "tchatplaylog.login_time < tchatevent.full_time,1,0)) AS ActiveInGame, ");
                c.Append("Sum(IIf(tchatplaylog.login_time > #" + DateTime.MinValue +
                "# AND isbattleperiod(tchatevent.full_time, tchatplaylog.login_time, tchatplaylog.logout_time) = True,1,0)) AS ActiveInBattle, ");
                c.Append("Sum(IIf(tchatevent.to_u_time = tchatevent.full_time,1,0)) AS FewTime, ");
                c.Append("Sum(IIf(tchatevent.to_u_time = tchatevent.send_time,1,0)) AS PrivateTotalCount, ");
                c.Append("Sum(IIf(tchatevent.to_u_time=tchatevent.full_time,tchatevent.maxlr,0)) AS LRFew, ");
                c.Append("Sum(IIf(tchatevent.to_u_time=tchatevent.full_time " +
                    "and tchatplaylog.login_time > #" + DateTime.MinValue + "#,tchatevent.maxlr,0)) AS LRInGame, ");

                c.Append("Sum(IIf(tchatevent.to_u_time=tchatevent.full_time and isbattleperiod(tchatevent.full_time, tchatplaylog.login_time, tchatplaylog.logout_time) = False," +
                    "max(tchatevent.maxlr,0), 0)) as LRInGameOutOfBattle, ");

                c.Append("Sum(iif(tchatevent.to_u_time=tchatevent.send_time," +
                    "tchatevent.maxlr,0)) AS PrivateLRCount ");
                c.Append("FROM tchatplaylog RIGHT JOIN " +
                    "tchatevent ON tchatplaylog.u_name = " +
                    "tchatevent.u_name AND DateAdd('h', " +
                    "Hour(tchatevent.full_time), DateSerial(Year(" +
                    "tchatevent.full_time),Month(tchatevent.full_time), " +
                    "Day(tchatevent.full_time))) = DateAdd('h', " +
                    "Hour(tchatplaylog.login_time), DateSerial(Year(tchatplaylog.login_time)," +
                    "Month(tchatplaylog.login_time),Day(tchatplaylog.login_time))) " +
                    "WHERE (((tchatevent.chat_type)=2)) AND tchatevent.full_time >= @sD and tchatevent.full_time <= @fD " +
                    "GROUP BY Hour(tchatevent.full_time)" +
                    "ORDER BY Sum(IIf(Hour(tchatplaylog.login_time) = Hour(tchatevent.full_time)\n" +
                    "And Format(tchatplaylog.login_time,\"yyyy-MM-dd\") = Format(tchatevent.full_time,\"yyyy-MM-dd\"),1,0))");
                // These bounds limit the query to the same range that the bucket seeding below
                // covers.
                System.Data.SQLite.SQLiteParameter[] sP_D = new SQLiteParameter[]{
                            new System.Data.SQLite.SQLiteParameter("@sD", DbType.Date),
                            new System.Data.SQLite.SQLiteParameter("@fD", DbType.Date)
                        };
                sP_D[0].Value = dtStart;
                sP_D[1].Value = dtEnd;
                // Because this is a do-while loop, at least one bucket, at dtStart, is created
                // even when dtEnd is before dtStart. A start and end two days apart give three
                // buckets, for i = 0, 1 and 2.
                int i = 0;
                do
                {
                    // The keys are distinct offsets from dtStart, so Add never meets a duplicate
                    // here.
                    times.Add(dtStart.AddDays(i), new ChatDayTime
                    {
                        DayMon = dtStart.AddDays(i),
                        Similar = 0,
                        PWatching = 0,
                        PMessages = 0,
                        Total = 0,
                        ActiveInGame = 0,
                        ActiveInBattle = 0,
                        FewTime = 0,
                        PMessagesLr = 0
                    });
                    i++;
                }
                while (dtStart.AddDays(i) <= dtEnd);
                // Failures are handled as in the hourly report: they are logged, and the buckets
                // seeded or filled so far are returned.
                try
                {
                    string conString = Controller.GetController().GetSQLConString();
                    using (SQLiteConnection cn = new SQLiteConnection(conString))
                    {
                        SQLiteUtility.OpenMDB(cn);
                        using (SQLiteCommand cmd = new SQLiteCommand(cn))
                        {
                            cmd.CommandText = c.ToString();
                            cmd.CommandType = System.Data.CommandType.Text;
                            foreach (SQLiteParameter pm in sP_D)
                            {
                                cmd.Parameters.Add(pm);
                            }

                            using (var myReader = cmd.ExecuteReader())
                            {
                                while (myReader.Read())
                                {
                                    int CountOfMessages = 0;
                                    // Missing or non-integer values parse to 0, as in the hourly
                                    // report.
                                    int.TryParse(myReader["CountOfMessages"].ToString(), out CountOfMessages);
                                    int TotalIn = 0;
                                    int.TryParse(myReader["TotalIn"].ToString(), out TotalIn);
                                    int TotalOut = 0;
                                    int.TryParse(myReader["TotalOut"].ToString(), out TotalOut);
                                    int TotalPlayers = 0;
                                    int.TryParse(myReader["TotalPlayers"].ToString(), out TotalPlayers);
                                    int ActiveInGame = 0;
                                    int.TryParse(myReader["ActiveInGame"].ToString(), out ActiveInGame);
                                    int ActiveInBattle = 0;
                                    int.TryParse(myReader["ActiveInBattle"].ToString(), out ActiveInBattle);
                                    int FewTime = 0;
                                    int.TryParse(myReader["FewTime"].ToString(), out FewTime);
                                    int PrivateTotalCount = 0;
                                    int.TryParse(myReader["PrivateTotalCount"].ToString(), out PrivateTotalCount);
                                    // HourOfDay is again the only value used to place the row,
                                    // here by its date part.
                                    string lMinH = myReader["HourOfDay"].ToString();
                                    DateTime dt2 = DateTime.MinValue;
                                    {
                                        bool cnt;
                                        if (lMinH.Length > 0)
                                        {
                                            DateTime.TryParse(lMinH, out dt2);
                                        }
                                        if (dt2 == DateTime.MinValue)
                                        {
                                            // The continue sits inside the inner block but still
                                            // moves on to the next reader row.
                                            continue;
                                        }
                                        // Dropping the time of day makes every row from the same
                                        // date share one key.
                                        DateTime ixDayMon = new DateTime(dt2.Year, dt2.Month, dt2.Day, 0, 0, 0);

                                        cnt = times.ContainsKey(ixDayMon);


                                        // A day with no existing key gets a new bucket holding
                                        // this row's values, and later rows for that day add into
                                        // it.
                                        if (!cnt)
                                        {
                                            ChatDayTime nC = new ChatDayTime()
                                            {
                                                DayMon = ixDayMon,
                                                Similar = CountOfMessages,
                                                PWatching = TotalIn,
                                                PMessages = TotalOut,
                                                Total = TotalPlayers,
                                                ActiveInGame = ActiveInGame,
                                                ActiveInBattle = ActiveInBattle,
                                                FewTime = FewTime,
                                                PMessagesLr = PrivateTotalCount
                                            };
                                            times.Add(ixDayMon, nC);
                                        }
                                        else
                                        {
                                            // ChatDayTime is a reference type, so these += updates
                                            // change the stored bucket.
                                            times[ixDayMon].Similar += CountOfMessages;
                                            times[ixDayMon].PWatching += TotalIn;
                                            times[ixDayMon].PMessages += TotalOut;
                                            times[ixDayMon].Total += TotalPlayers;
                                            times[ixDayMon].ActiveInGame += ActiveInGame;
                                            times[ixDayMon].ActiveInBattle += ActiveInBattle;
                                            times[ixDayMon].FewTime += FewTime;
                                            times[ixDayMon].PMessagesLr += PrivateTotalCount;
                                        }

                                    }


                                }
                                myReader.Close();
                            }
                        }
                        // This close is paired with OpenMDB above. The using block disposes the
                        // connection on any path.
                        SQLiteUtility.Close(cn);
                    }
                }
                catch (Exception ex)
                {
                    // The message is the same as in the hourly report, so the log does not say
                    // which report failed.
                    System.Diagnostics.Trace.WriteLine("DB Retrieval Exception Human Time: " + ex.ToString());
                }
            }
            // Sorting by DayMon puts the entries in chronological order.
            List<ChatDayTime> lstTimes = times.Values.ToList<ChatDayTime>().OrderBy(p => p.DayMon).ToList<ChatDayTime>();

            // DayMon is written as a quoted yyyy-MM-dd string and its time of day is dropped. Two
            // keys on the same date but at different times therefore print the same date.
            string items = string.Join(",", lstTimes.Select(p =>
                "{ DayMon:\"" + p.DayMon.ToString("yyyy-MM-dd") + "\"" +
                ",Similar:" + p.Similar.ToString() +
                ",PWatching:" + p.PWatching.ToString() +
                ",PMessages:" + p.PMessages.ToString() +
                ",Total:" + p.Total.ToString() +
                ",ActiveInGame:" + p.ActiveInGame.ToString() +
                ",ActiveInBattle:" + p.ActiveInBattle.ToString() +
                ",FewTime:" + p.FewTime.ToString() +
                ",PMessagesLr:" + p.PMessagesLr.ToString() + "}"));
            // The result is an empty pair of brackets only if no bucket exists, which the seeding
            // loop prevents.
            string rJSON = "[" + items + "]";
            return rJSON;
        }
    }
}
