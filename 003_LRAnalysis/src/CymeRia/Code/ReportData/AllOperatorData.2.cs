/*
 * Builds per-day chat statistics from the M_History table of an SQLite history database, runs as a
 * worker thread, and merges the results into a shared static list. ThreadGetOperatorDataDay splits
 * its time range into calendar-day chunks, queries the rows overlapping each chunk, and folds each
 * row into one OperatorChatDay per '|'-separated entry of ld_conversation_ext. Each day's
 * dictionary is flushed into a local list, which is appended to m_listOperatorChatDay under the
 * m_OperatorChat lock only once, after the loop. The caller waits on the handle passed in the
 * tuple, which is set on completion and on each cancellation return.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI;
using NPOI.SS.UserModel;
namespace CymeRia.Code.ReportData
{
    public partial class AllOperatorData
    {
        /// <summary>
        /// 客服会话数据列表
        /// </summary>
        private static List<OperatorChatDay> m_listOperatorChatDay;

        /// <summary>
        /// 线程获取客服聊天会话数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThreadGetOperatorDataDay(object obj)
        {
            // The argument must be exactly this tuple: start, end, the BackgroundWorker polled for
            // cancellation, and the handle to signal when finished.
            var data = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            var dateTimeStart = data.Item1;//当前开始
            var dateTimeEnd = data.Item2;//真正结束时间
            var worker = data.Item3;
            // Convert.ToString turns null or DBNull into an empty string, which the openid.Length
            // checks further down then skip.
            Func<object, string> getVisitorIdCallback = x => Convert.ToString(x);
            var strSql = new StringBuilder();
            // The filter picks rows whose activity overlaps the window, so a conversation spanning
            // several days is counted again in each day it overlaps.
            strSql.Append("select ld_conversation_id,ld_operator_account_id,ld_conversation_ext,ld_sid,ld_session_create_time,VisitGradeLastTime,SendMsgCustomNum,SendMsgKfNum,SendMsgTimespan,ReplayTimespan,adminaccount,CustomMsgIsRight,LastEvalFromOperator from M_History where LastActiveTime>=@StartTime and CreateTime<=@EndTime ");
            var lstData = new List<OperatorChatDay>();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Other.GetDecodeString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    PublicFunction.OpenSqlite(conn);
                    // Cancelling here returns before anything is added to the shared list, but
                    // still signals the waiting handle.
                    if (worker.CancellationPending)
                    {
                        PublicFunction.CloseSqlite(conn);
                        PublicFunction.SetEvent(data.Item4);
                        return;
                    }
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.Parameters.Clear();
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = strSql.ToString();
                        while (dateTimeStart < dateTimeEnd)
                        {
                            var dctData = new Dictionary<string, OperatorChatDay>();
                            cmd.Parameters.Clear();
                            // Chunk end is 23:59:59 of the start's day, e.g. a start at 14:30
                            // gives a chunk ending 23:59:59 that day and the next chunk starting
                            // at 00:00:00 of the following day.
                            DateTime dtTemp = dateTimeStart.AddDays(1);
                            DateTime dateTimeEndTimp = new DateTime(dtTemp.Year, dtTemp.Month, dtTemp.Day, 0, 0, 0).AddSeconds(-1);
                            // Clamping keeps the last chunk from running past the requested end,
                            // which also ends the loop after that chunk.
                            if (dateTimeEndTimp > dateTimeEnd)
                            {
                                dateTimeEndTimp = dateTimeEnd;
                            }
                            SQLiteParameter[] parameters ={
                                               new SQLiteParameter("@StartTime",DbType.Date),
                                               new SQLiteParameter("@EndTime",DbType.Date),
                                             };
                            // Parameters are rebuilt for each day because the same command is
                            // re-executed with new bounds on each pass.
                            parameters[0].Value = dateTimeStart;
                            parameters[1].Value = dateTimeEndTimp;//结束的时间
                            foreach (SQLiteParameter parameter in parameters)
                            {
                                cmd.Parameters.Add(parameter);
                            }
                            using (SQLiteDataReader dr = cmd.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    // Cancelling mid-read drops every day already gathered in
                                    // lstData, since the return skips the merge into the shared
                                    // list.
                                    if (worker.CancellationPending)
                                    {
                                        dr.Close();
                                        PublicFunction.CloseSqlite(conn);
                                        PublicFunction.SetEvent(data.Item4);
                                        return;
                                    }
                                    // Midnight of the chunk's end day, which is also the start's
                                    // day, so every record from this chunk is stamped with that
                                    // calendar day.
                                    DateTime createtime = new DateTime(dateTimeEndTimp.Year, dateTimeEndTimp.Month, dateTimeEndTimp.Day, 0, 0, 0);//新建日期
                                    string strConversationExtAll = dr["ld_conversation_ext"].ToString();
                                    // Each non-empty '|' piece becomes its own key, so one row
                                    // adds to several records, and a row with an empty value adds
                                    // to none.
                                    string[] arrConversationExt = strConversationExtAll.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                    string strKind = dr["ld_session_ended_status"].ToString();//会话结束状态
                                    string orderkind = dr["adminaccount"].ToString();//操作类型
                                    string strKfMsgNum = dr["SendMsgKfNum"].ToString();
                                    string strCusMsgNum = dr["SendMsgCustomNum"].ToString();
                                    string openid = getVisitorIdCallback(dr["ld_operator_account_id"]);
                                    int kind;
                                    // A failed parse leaves 0, which matches no status below and
                                    // so counts as a gained session with no miss or transfer.
                                    int.TryParse(strKind, out kind);
                                    int chatMsgNum;
                                    int.TryParse(strKfMsgNum, out chatMsgNum);
                                    int replyMsgNum;
                                    // replyMsgNum and cusMsgNum are both parsed from
                                    // SendMsgCustomNum, while chatMsgNum comes from SendMsgKfNum.
                                    int.TryParse(strCusMsgNum, out replyMsgNum);
                                    int sidKind;
                                    int.TryParse(dr["ld_sid"].ToString(), out sidKind);
                                    int cusMsgNum;
                                    int.TryParse(dr["SendMsgCustomNum"].ToString(), out cusMsgNum);
                                    // Statuses 5, 6 and 7 are replaced by GetOperatorStatus,
                                    // computed from ld_sid and the customer message count, before
                                    // any counter is touched.
                                    if (kind > 4 && kind < 8)
                                    {
                                        kind = GetOperatorStatus(sidKind, cusMsgNum);
                                    }
                                    // The effect codes derived from adminaccount are tallied per
                                    // record in turneffect, one increment per code in the list.
                                    List<int> lstEffects = GetSidKind(orderkind);
                                    foreach (string strConversationExt in arrConversationExt)
                                    {
                                        #region 会话列表里面的数量
                                        // Existing key: add this row's counts to that day's
                                        // record; status 1 is the only value that does not raise
                                        // getsessionnum.
                                        if (dctData.ContainsKey(strConversationExt))
                                        {
                                            dctData[strConversationExt].chatdialogsnum += 1;
                                            dctData[strConversationExt].getsessionnum += kind == 1 ? 0 : 1;
                                            dctData[strConversationExt].chatmsgnum += chatMsgNum;
                                            dctData[strConversationExt].replymsgnum += replyMsgNum;
                                            dctData[strConversationExt].refusalnumkey += kind == 5 ? 1 : 0;
                                            dctData[strConversationExt].refusalnumtime += kind == 6 ? 1 : 0;
                                            dctData[strConversationExt].refusalnumcus += kind == 7 ? 1 : 0;
                                            dctData[strConversationExt].misscountper += kind == 4 ? 1 : 0;
                                            dctData[strConversationExt].misscountsys += kind == 3 ? 1 : 0;
                                            dctData[strConversationExt].misscountcus += kind == 2 ? 1 : 0;

                                            foreach (int effect in lstEffects)
                                            {
                                                bool has = dctData[strConversationExt].turneffect.ContainsKey(effect);
                                                if (has)
                                                {
                                                    dctData[strConversationExt].turneffect[effect] += 1;
                                                }
                                                else
                                                {
                                                    dctData[strConversationExt].turneffect.Add(effect, 1);
                                                }
                                            }

                                            // Rows with an empty ld_operator_account_id are left
                                            // out of the evaluation tally.
                                            if (openid.Length > 0)
                                            {
                                                if (dctData[strConversationExt].evaluation.ContainsKey(openid))
                                                {
                                                    dctData[strConversationExt].evaluation[openid] += 1;
                                                }
                                                else
                                                {
                                                    dctData[strConversationExt].evaluation.Add(openid, 1);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            #region  值拷贝
                                            // First row for this key on this day: the record
                                            // starts with this row's counts and a chatdialogsnum
                                            // of 1.
                                            var newDay = new OperatorChatDay();
                                            newDay.data = createtime;
                                            newDay.openid = strConversationExt;
                                            newDay.chatmsgnum = chatMsgNum;//聊天记录数量
                                            newDay.replymsgnum = replyMsgNum;//回复聊天记录数量
                                            newDay.chatdialogsnum = 1;//会话数量
                                            newDay.getsessionnum = kind == 1 ? 0 : 1;//获得会话数量
                                            newDay.refusalnumkey = kind == 5 ? 1 : 0;//选择菜单转技能
                                            newDay.refusalnumtime = kind == 6 ? 1 : 0;//投诉转技能
                                            newDay.refusalnumcus = kind == 7 ? 1 : 0;//主动转技能
                                            newDay.misscountper = kind == 4 ? 1 : 0;//超时等待
                                            newDay.misscountsys = kind == 3 ? 1 : 0;//机器人
                                            newDay.misscountcus = kind == 2 ? 1 : 0;//访客主动
                                            newDay.turneffect = new Dictionary<int, int>();
                                            newDay.evaluation = new Dictionary<string, int>();
                                            var data1 = newDay;
                                            foreach (int effect in lstEffects)
                                            {
                                                // The ContainsKey check means a code repeated in
                                                // lstEffects is counted once for a new record.
                                                if (!data1.turneffect.ContainsKey(effect))
                                                {
                                                    data1.turneffect.Add(effect, 1);
                                                }
                                            }
                                            if (openid.Length > 0)
                                            {
                                                data1.evaluation.Add(openid, 1);
                                            }
                                            dctData.Add(strConversationExt, data1);
                                            #endregion
                                        }
                                    }
                                    #endregion
                                }
                                dr.Close();
                            }
                            // The next chunk starts one second after this one ends, i.e. at
                            // midnight, so chunks neither overlap nor leave gaps at whole-second
                            // precision.
                            dateTimeStart = dateTimeEndTimp.AddSeconds(1);
                            // Each day's records go into the local list, so the same key yields
                            // one record per day it appears.
                            lstData.AddRange(dctData.Values.ToList());
                            GC.Collect();
                        }
                    }
                    PublicFunction.CloseSqlite(conn);
                }
            }
            catch (Exception ex)
            {
                // After an error, the days finished before it are still merged below and the
                // handle is still set.
                PublicFunction.WriteErrorLog("FlushOperatorData" + ex.ToString());
            }
            try
            {
                // The shared list is locked only for the single AddRange, so parallel workers do
                // not hold each other up while reading the database.
                m_OperatorChat.WaitOne();
                m_listOperatorChatDay.AddRange(lstData);
            }
            finally
            {
                m_OperatorChat.ReleaseMutex();
            }
            
            // Signalled only after the merge, so a waiter that wakes here sees this thread's
            // records in m_listOperatorChatDay.
            PublicFunction.SetEvent(data.Item4);
        }

        /// <summary>
        /// 1开始同步
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartSyncOperatorChatData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            // The range is split by GetDateTimeArr, and each piece is synced in order on the
            // calling thread.
            var t = PublicFunction.GetDateTimeArr(dtStart, dtEnd);
            foreach (var item in t)
            {
                // Cancellation is checked before each piece, so a piece already started runs to
                // its end and later pieces are skipped.
                if (worker.CancellationPending)
                {
                    return;
                }
                SyncOperatorChatData(item, worker);
            }
        }
    }
}
