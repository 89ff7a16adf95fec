/*
 * Worker-thread routine that reads chat records from the encrypted SQLite history file one
 * calendar day at a time between a start and end time, and folds each day's rows into
 * TalkPageChatDay totals keyed by a formatted creation-time string. The object argument must be a
 * tuple of begin time, end time, a BackgroundWorker polled for cancellation, and the wait handle
 * passed to HandleEvent. Each finished day's totals are appended to a local list, which is merged
 * into the static m_listTalkPageChatDay under a lock before the handle is signalled. On
 * cancellation it signals and returns without merging anything; after an exception it logs, then
 * still merges the days already completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using System.Data;
using LRAnalysis.Code.WF;
using System.Data.SQLite;

namespace LRAnalysis.Code.ReportData
{
    public partial class ChatData
    {
        private static void ThreadGetTalkPageDataDay(object obj)
        {
            DateTime dBeginTime;
            DateTime dEndTime;
            BackgroundWorker objWorker;
            // The cast throws InvalidCastException if the caller passes anything other than this
            // exact tuple type; that happens before the try block, so the handle would not be
            // signalled.
            Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle> objVar = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            dBeginTime = objVar.Item1;
            dEndTime = objVar.Item2;
            objWorker = objVar.Item3;
            List<TalkPageChatDay> chatDayList = new List<TalkPageChatDay>();
            try
            {
                using (SQLiteConnection sqlite_conn = new SQLiteConnection(PublicClass.historyfile.GetConnectionString(PublicClass.historyfilepwd)))
                {
                    sqlite_conn.Open();
                    // Cancellation is checked once after opening and again per row, but not
                    // between days; a cancelled run discards every day collected so far.
                    if (objWorker.CancellationPending == true)
                    {
                        sqlite_conn.Close();
                        HandleEvent(objVar.Item4);
                        return;
                    }
                    using (SQLiteCommand cmd = new SQLiteCommand(sqlite_conn))
                    {
                        // The timeout is in seconds and applies to each day's query, not to the
                        // whole range.
                        cmd.CommandTimeout = 570;
                        cmd.Parameters.Clear();
                        cmd.CommandType = CommandType.Text;
                        // The SQL text is set once and reused; only the two time parameters are
                        // rebuilt on each pass of the day loop.
                        cmd.CommandText = sqlCmdGetChatDay.ToString();
                        while (dBeginTime <= dEndTime)
                        {
                            Dictionary<string, TalkPageChatDay> dicChatDay = new Dictionary<string, TalkPageChatDay>();
                            cmd.Parameters.Clear();
                            DateTime bigDay = dBeginTime.AddDays(1);
                            // Midnight of the following day minus one second gives the last second
                            // of the current day, so a start of 10:30 yields 23:59:59 of that same
                            // day.
                            DateTime endTime = new DateTime(bigDay.Year, bigDay.Month, bigDay.Day, 0, 0, 0).AddSeconds(-1);
                            // Clamping keeps the last slice from running past the requested end;
                            // because the loop condition guarantees dBeginTime <= dEndTime,
                            // endTime never falls before dBeginTime.
                            if (endTime >= dEndTime)
                            {
                                endTime = dEndTime;
                            }
                            SQLiteParameter[] cmdParameters = new SQLiteParameter[]{
                                    new SQLiteParameter(GlobalManager.getInstance().getPublicText("SROLL_CHATDATA_TIMEZONES"), DbType.Date),
                                    new SQLiteParameter(GlobalManager.getInstance().getPublicText("SROLL_CHATDATA_TIMEZONEE"), DbType.Date)};
                            cmdParameters[0].Value = dBeginTime;
                            cmdParameters[1].Value = endTime;
                            foreach (SQLiteParameter parameter in cmdParameters)
                            {
                                cmd.Parameters.Add(parameter);
                            }
                            using (SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    if (objWorker.CancellationPending == true)
                                    {
                                        dr.Close();
                                        sqlite_conn.Close();
                                        HandleEvent(objVar.Item4);
                                        return;
                                    }
                                    TalkPageChatDay chatDay = new TalkPageChatDay();
                                    // Every row in this slice is stamped with midnight of the
                                    // slice's day, whatever its own creation time.
                                    DateTime smallDay = new DateTime(endTime.Year, endTime.Month, endTime.Day, 0, 0, 0);
                                    // Rows whose creation time formats to the same string share
                                    // one dictionary entry, so the format from the text table sets
                                    // the bucket width.
                                    string chatChouse = ((DateTime)dr[GlobalManager.getInstance().getPublicText("CWORD_CreateTime")]).ToString(GlobalManager.getInstance().getPublicText("SROLL_CHATDATA_TIMES"));
                                    chatDay.Time = smallDay;
                                    chatDay.ChatChouse = chatChouse;
                                    //处理数据
                                    string sendAccount = dr[GlobalManager.getInstance().getPublicText("CWORD_SENDERROLE")].ToString();
                                    string receiveAccount = dr[GlobalManager.getInstance().getPublicText("CWORD_RECEIVEROLE")].ToString();
                                    int chatKind;
                                    // A sender value that is not an integer leaves chatKind at 0,
                                    // which later counts as a talk-page chat and matches no other
                                    // channel.
                                    int.TryParse(sendAccount, out chatKind);
                                    int compareFirst;
                                    int.TryParse(dr[GlobalManager.getInstance().getPublicText("SROLL_CHATDATA_ccte")].ToString(), out compareFirst);
                                    int compareSecond;
                                    int.TryParse(dr[GlobalManager.getInstance().getPublicText("SROLL_CHATDATA_uiexd")].ToString(), out compareSecond);

                                    // Kinds 5, 6 and 7 are replaced by 1 when the two compared
                                    // columns are equal and by 0 otherwise, so the per-channel
                                    // tests below run on the replaced value.
                                    if (chatKind > 4 && chatKind < 8)
                                    {
                                        chatKind = (compareFirst == compareSecond) ? 1 : 0;
                                    }
                                    // GetSidKind turns the receiver value into a list of integer
                                    // ids, which are counted per bucket in turneffect.
                                    List<int> listsno = GetSidKind(receiveAccount);

                                    if (dicChatDay.ContainsKey(chatChouse))
                                    {//叠加
                                        dicChatDay[chatChouse].TotalChat++;
                                        // TalkPageChatTimes counts every row whose kind is not 1,
                                        // including unparsed senders and remapped mismatches.
                                        dicChatDay[chatChouse].TalkPageChatTimes += (chatKind == 1 ? 0 : 1);
                                        dicChatDay[chatChouse].LiveChatTimes += (chatKind == 5 ? 1 : 0);
                                        dicChatDay[chatChouse].GuildChatTimes += (chatKind == 6 ? 1 : 0);
                                        dicChatDay[chatChouse].TamChatTimes += (chatKind == 7 ? 1 : 0);
                                        dicChatDay[chatChouse].PrivateChatTimes += (chatKind == 4 ? 1 : 0);
                                        dicChatDay[chatChouse].WhisperChatTimes += (chatKind == 3 ? 1 : 0);
                                        dicChatDay[chatChouse].WorldChatTimes += (chatKind == 2 ? 1 : 0);

                                        // For an existing bucket each id adds one to its count, so
                                        // an id listed twice in one row adds two.
                                        foreach (int singlessecteffect in listsno)
                                        {
                                            bool areSame = dicChatDay[chatChouse].turneffect.ContainsKey(singlessecteffect);
                                            if (areSame == false)
                                            {
                                                dicChatDay[chatChouse].turneffect.Add(singlessecteffect, 1);
                                            }
                                            else
                                            {
                                                int aretet = singlessecteffect;
                                                dicChatDay[chatChouse].turneffect[aretet] = dicChatDay[chatChouse].turneffect[aretet] + 1;
                                            }
                                        }
                                    }
                                    else
                                    {//新增
                                        TalkPageChatDay singchat = new TalkPageChatDay();
                                        singchat.Time = smallDay;
                                        singchat.ChatChouse = chatChouse;
                                        singchat.TotalChat = 1;
                                        singchat.TalkPageChatTimes = (chatKind == 1 ? 0 : 1);
                                        singchat.LiveChatTimes = (chatKind == 5 ? 1 : 0);
                                        singchat.GuildChatTimes = (chatKind == 6 ? 1 : 0);
                                        singchat.TamChatTimes = (chatKind == 7 ? 1 : 0);
                                        singchat.PrivateChatTimes = (chatKind == 4 ? 1 : 0);
                                        singchat.WhisperChatTimes = (chatKind == 3 ? 1 : 0);
                                        singchat.WorldChatTimes = (chatKind == 2 ? 1 : 0);
                                        singchat.turneffect = new Dictionary<int, int>();
                                        // For a new bucket the ContainsKey check means an id
                                        // repeated within this first row is counted only once.
                                        foreach (int singlessectget in listsno)
                                        {
                                            bool arewaq = singchat.turneffect.ContainsKey(singlessectget);
                                            if (arewaq == false)
                                            {
                                                singchat.turneffect.Add(singlessectget, 1);
                                            }
                                        }
                                        dicChatDay.Add(chatChouse, singchat);
                                    }
                                }
                                dr.Close();
                            }
                            // The next slice starts one second after endTime, which is midnight of
                            // the following day.
                            dBeginTime = endTime.AddSeconds(1);
                            // The day's buckets are appended only after its reader finishes, so an
                            // exception mid-day loses that day's partial totals.
                            chatDayList.AddRange(dicChatDay.Values.ToList());
                            // A full collection is forced after each day to release the dictionary
                            // and reader memory before the next query.
                            GC.Collect();
                        }
                    }
                    sqlite_conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures, including a bad connection string or password, are only logged; the
                // method continues to merge and signal.
                clsErrorLog.WriteGlobalErrorLog(GlobalManager.getInstance().getPublicText("SROLL_CHATDATA_happens") + ex.ToString());
            }
            //任务完成，线程解阻
            Monitor.Enter(m_listTalkPageChatDay);
            try
            {
                m_listTalkPageChatDay.AddRange(chatDayList);
            }
            finally
            {
                Monitor.Exit(m_listTalkPageChatDay);
            }
            // Signalling after the merge lets a waiting thread read m_listTalkPageChatDay with
            // this day range already included.
            HandleEvent(objVar.Item4);
        }
    }
}
