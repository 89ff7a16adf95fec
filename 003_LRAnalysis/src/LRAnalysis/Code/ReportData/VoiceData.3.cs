/*
 * Reads per-call voice records from the password-protected SQLite history file and rolls them up
 * into one summary per city name per calendar day, then appends those summaries to a static list
 * shared by all workers. The worker method takes a start, an end, a BackgroundWorker and a wait
 * handle packed in one tuple, walks the range one day at a time with the same command, and sets
 * the handle on every path it returns by. Cancellation is checked before querying and for each row
 * read. A separate public method walks a list of dates produced by the range provider and runs a
 * sync per date until cancellation is requested.
 */
using C1.C1Zip;
using HtmlUI;
using HtmlUI.BaseControl;
using HtmlUI.BaseControl.ChartControl.Enum;
using HtmlUI.BaseControl.Enum;
using LRAnalysis.Code.Control;
using LRAnalysis.Code.Model;
using LRAnalysis.Code.Util;
using Microsoft.Win32;
using Net.HtmlUI.ChinaMap;
using NetPublicClass;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace LRAnalysis.Code.ReportData
{
	public partial class VoiceData
	{
        /// <summary>
        /// Thread entry point: the object must be a Tuple of start, end, BackgroundWorker and
        /// EventWaitHandle, or the cast below throws before any handle is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThreadGetVoiceDomainDataDay(object obj)
        {
            Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle> tuple = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            DateTime dateTime = tuple.Item1;
            DateTime dateTime2 = tuple.Item2;
            BackgroundWorker item = tuple.Item3;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("select ");
            stringBuilder.Append("value, ");
            stringBuilder.Append("1xrtt___wpt4___city___ciname, ");
            stringBuilder.Append("grid___gridname, ");
            stringBuilder.Append("causevalue, ");
            stringBuilder.Append("nwct, ");
            stringBuilder.Append("fer, ");
            stringBuilder.Append("releasecause, ");
            stringBuilder.Append("q850 ");
            stringBuilder.Append("from 1xrtt___wpt4___appvoip___voip ");
            // The two positional placeholders bound per day make one SQL text serve every daily
            // window; only CDR_INFO rows are counted.
            stringBuilder.Append("where 1xrtt___wpt4___appvoip___voip.time>=? and 1xrtt___wpt4___appvoip___voip.time<=? ");
            stringBuilder.Append("and 1xrtt___wpt4___appvoip___voip.type='CDR_INFO' ");
            List<VoiceData.VoiceDomainDay> list = new List<VoiceData.VoiceDomainDay>();
            try
            {
                // The connection stays open for the whole range, so each day only rebinds the
                // parameters and re-executes the command.
                using (SQLiteConnection sqliteConnection = new SQLiteConnection(Static.ConnectionStringToSQLite(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    sqliteConnection.Open();
                    // Cancelling before any query returns without adding anything to the shared
                    // list, but the handle is still set so a waiting caller is released.
                    if (item.CancellationPending)
                    {
                        sqliteConnection.Close();
                        tuple.Item4.Set();
                        return;
                    }
                    using (SQLiteCommand sqlteCommand = new SQLiteCommand(sqliteConnection))
                    {
                        sqlteCommand.Prepare();
                        sqlteCommand.CommandType = CommandType.Text;
                        sqlteCommand.CommandText = stringBuilder.ToString();
                        // Each pass covers one calendar day, so a range spanning several days
                        // gives one summary per city per day rather than one for the whole range.
                        while (dateTime < dateTime2)
                        {
                            Dictionary<string, VoiceData.VoiceDomainDay> dictionary = new Dictionary<string, VoiceData.VoiceDomainDay>();
                            sqlteCommand.Parameters.Clear();
                            DateTime dateTime3 = dateTime.AddDays(1.0);
                            // Builds the window end as 23:59:59 on the day the window starts, e.g.
                            // a start of 08:30 on day D gives D+1 08:30, truncated to D+1
                            // 00:00:00, minus one second, which is D 23:59:59.
                            DateTime dateTime4 = new DateTime(dateTime3.Year, dateTime3.Month, dateTime3.Day, 0, 0, 0).AddSeconds(-1.0);
                            // The last window is clamped to the requested end, so a range ending
                            // at 17:00 on day D stops querying at 17:00.
                            if (DateTime.Compare(dateTime4, dateTime2) > 0)
                            {
                                dateTime4 = dateTime2;
                            }
                            SQLiteParameter[] parameterArray = new SQLiteParameter[]
                            {
                                new SQLiteParameter("?", DbType.Date),
                                new SQLiteParameter("?", DbType.Date)
                            };
                            // Parameters bind by position: the first placeholder takes the window
                            // start, the second the window end, both inclusive.
                            parameterArray[0].Value = dateTime;
                            parameterArray[1].Value = dateTime4;
                            foreach (SQLiteParameter sqliteParameter in parameterArray)
                            {
                                sqlteCommand.Parameters.Add(sqliteParameter);
                            }

                            using (SQLiteDataReader dr = (SQLiteDataReader)sqlteCommand.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    // Cancelling mid-read discards every day collected so far,
                                    // including earlier completed days held in the local list,
                                    // because the merge into the shared list is skipped.
                                    if (item.CancellationPending)
                                    {
                                        dr.Close();
                                        sqliteConnection.Close();
                                        tuple.Item4.Set();
                                        return;
                                    }
                                    else
                                    {
                                        VoiceData.VoiceDomainDay voiceDomainDay = new VoiceData.VoiceDomainDay();
                                        // All records in a window are stamped with midnight of
                                        // that window's day, so every row of one day groups under
                                        // the same date.
                                        DateTime dateTime5 = new DateTime(dateTime4.Year, dateTime4.Month, dateTime4.Day, 0, 0, 0);
                                        string text = dr["1XRTT___WPT4___CITY___CINAME"].ToString();
                                        voiceDomainDay.statisticstime = dateTime5;
                                        voiceDomainDay.ci = text;
                                        string text2 = dr["value"].ToString();
                                        string text4 = dr["GRID___GRIDNAME"].ToString();
                                        string text5 = dr["CAUSEVALUE"].ToString();
                                        string text6 = dr["nwct"].ToString();
                                        string text7 = dr["FER"].ToString();
                                        string text8 = dr["RELEASECAUSE"].ToString();
                                        // A missing or non-numeric column leaves its parsed value
                                        // at 0; for example, an empty value field yields result 0,
                                        // which counts as completed with no failure flags.
                                        int.TryParse(text2, out var num);
                                        int.TryParse(text5, out var num7);
                                        int.TryParse(text6, out var num8);
                                        int.TryParse(text7, out var num6);
                                        int.TryParse(text8, out var num5);
                                        int.TryParse(dr["Q850"].ToString(), out var num4);
                                        // Only results 5, 6 and 7 are recomputed from the release
                                        // cause and Q850 code before the counters below use the
                                        // result.
                                        if (4 < num && num < 8)
                                        {
                                            num = VoiceData.GetCallResult(num5, num4);
                                        }
                                        // The grid name is turned into a list of kind numbers that
                                        // are tallied per city in turneffect.
                                        List<int> sidKind = VoiceData.GetSidKind(text4);
                                        // Rows are grouped by city name within the current day;
                                        // the first row for a city creates its summary, later rows
                                        // add to it.
                                        if (dictionary.ContainsKey(text))
                                        {
                                            VoiceData.VoiceDomainDay voiceDomainDay2 = dictionary[text];
                                            voiceDomainDay2.callattempts = voiceDomainDay2.callattempts + 1;
                                            VoiceData.VoiceDomainDay voiceDomainDay3 = dictionary[text];
                                            // Completed increases for any result other than 1;
                                            // results 5, 6 and 7 also raise not available,
                                            // corruption and block call respectively.
                                            voiceDomainDay3.callcompleted = voiceDomainDay3.callcompleted + ((num == 1) ? 0 : 1);
                                            VoiceData.VoiceDomainDay voiceDomainDay4 = dictionary[text];
                                            voiceDomainDay4.notavailable = voiceDomainDay4.notavailable + ((num == 5) ? 1 : 0);
                                            VoiceData.VoiceDomainDay voiceDomainDay5 = dictionary[text];
                                            voiceDomainDay5.corruption = voiceDomainDay5.corruption + ((num == 6) ? 1 : 0);
                                            VoiceData.VoiceDomainDay voiceDomainDay6 = dictionary[text];
                                            voiceDomainDay6.blockcall = voiceDomainDay6.blockcall + ((num == 7) ? 1 : 0);
                                            VoiceData.VoiceDomainDay voiceDomainDay7 = dictionary[text];
                                            // Duration adds the cause value and nwct together,
                                            // traffic volume adds fer, dropped counts rows with a
                                            // release cause above 0, and establish failure counts
                                            // rows whose cause value plus nwct is above 0.
                                            voiceDomainDay7.duration = voiceDomainDay7.duration + (num7 + num8);
                                            VoiceData.VoiceDomainDay voiceDomainDay8 = dictionary[text];
                                            voiceDomainDay8.trafficvolume = voiceDomainDay8.trafficvolume + num6;
                                            VoiceData.VoiceDomainDay voiceDomainDay9 = dictionary[text];
                                            voiceDomainDay9.dropped = voiceDomainDay9.dropped + ((num5 > 0) ? 1 : 0);
                                            VoiceData.VoiceDomainDay voiceDomainDay10 = dictionary[text];
                                            voiceDomainDay10.establishfailure = voiceDomainDay10.establishfailure + ((num7 + num8 > 0) ? 1 : 0);
                                            // Each kind in the list adds 1 to its tally, so a kind
                                            // listed twice for one row adds 2 here.
                                            foreach (int num10 in sidKind)
                                            {
                                                if (dictionary[text].turneffect.ContainsKey(num10))
                                                {
                                                    Dictionary<int, int> turneffect = dictionary[text].turneffect;
                                                    turneffect[num10] = turneffect[num10] + 1;
                                                }
                                                else
                                                {
                                                    dictionary[text].turneffect.Add(num10, 1);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            VoiceData.VoiceDomainDay voiceDomainDay11 = new VoiceData.VoiceDomainDay();
                                            voiceDomainDay11.statisticstime = dateTime5;
                                            voiceDomainDay11.ci = text;
                                            voiceDomainDay11.callattempts = 1;
                                            voiceDomainDay11.callcompleted = 0;
                                            voiceDomainDay11.duration = num7 + num8;
                                            voiceDomainDay11.trafficvolume = num6;
                                            voiceDomainDay11.dropped = ((num5 > 0) ? 1 : 0);
                                            // The completed count is set a second time here from
                                            // the result, so its earlier 0 never stands.
                                            voiceDomainDay11.callcompleted = ((num == 1) ? 0 : 1);
                                            voiceDomainDay11.notavailable = ((num == 5) ? 1 : 0);
                                            voiceDomainDay11.corruption = ((num == 6) ? 1 : 0);
                                            voiceDomainDay11.blockcall = ((num == 7) ? 1 : 0);
                                            voiceDomainDay11.establishfailure = ((num7 + num8 > 0) ? 1 : 0);
                                            voiceDomainDay11.turneffect = new Dictionary<int, int>();
                                            VoiceData.VoiceDomainDay temp = voiceDomainDay11;
                                            // On a city's first row a kind is added only once with
                                            // a count of 1, so a kind repeated in the list is
                                            // counted once for that row.
                                            using (List<int>.Enumerator enumerator = sidKind.GetEnumerator())
                                            {
                                                while (enumerator.MoveNext())
                                                {
                                                    int num9 = enumerator.Current;
                                                    if (!temp.turneffect.ContainsKey(num9))
                                                    {
                                                        temp.turneffect.Add(num9, 1);
                                                    }
                                                }
                                            }
                                            // The summary is keyed by city name, so later rows of
                                            // the same day find it and accumulate into it.
                                            dictionary.Add(text, temp);
                                        }
                                    }
                                }
                                dr.Close();
                            }
                            // The next window starts one second after this one ends, i.e. midnight
                            // of the following day, so no second is queried twice and the loop
                            // ends once the start passes the requested end.
                            dateTime = dateTime4.AddSeconds(1.0);
                            // A day's summaries are kept only after all of its rows are read, so a
                            // failure mid-day drops that day while keeping earlier ones.
                            list.AddRange(from c in dictionary.Values
                                          select c);
                            // Pauses 10 ms between day windows.
                            Thread.Sleep(10);
                        }
                    }
                    sqliteConnection.Close();
                }
            }
            catch (Exception exp)
            {
                // Any exception ends the day loop and is written to the log; the days finished
                // before it still reach the shared list below.
                Static.WriteLog("V3L2SfG8vDT22fb+VoZ5JzBa4zS1yjcKE3Xsrneuh67Wl0+g4dyCuI+mSEeT9IaK3I8=" + exp.ToString());
            }
            // The shared static list is locked on itself so that concurrent workers appending
            // their results do not interleave with each other.
            List<VoiceData.VoiceDomainDay> m_listVoiceDomainDay = VoiceData.m_listVoiceDomainDay;
            Monitor.Enter(m_listVoiceDomainDay);
            try
            {
                m_listVoiceDomainDay.AddRange(list);
            }
            finally
            {
                Monitor.Exit(m_listVoiceDomainDay);
            }
			// The handle is set after the merge, so a caller waiting on it sees this worker's
			// summaries already in the shared list.
			tuple.Item4.Set();
		}

		/// <summary>
		/// Runs one synchronous sync per date returned for the range, in the order the provider
		/// returns them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void StartSyncVoiceDomainData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
		{
			// The provider's list decides how the range is split; this method only iterates it and
			// does not check the dates itself.
			List<DateTime> obj = VoiceData.DateRangeProvider.Instance.ListMonthStarts(dtStart, dtEnd);
            foreach (DateTime value in obj)
            {
                // Cancellation is tested before each date only, so a sync already running is left
                // to handle cancellation through the worker it is given.
                if (worker.CancellationPending)
                {
                    break;
                }
                this.SyncVoiceDomainData(value, worker);
            }
        }
    }
}
