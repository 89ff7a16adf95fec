/*
 * Checks one queued chat session, found by token, to decide whether the robot should take it over.
 * It stops the robot's script log for states outside 4, 5, 7, 8 and 9, and makes sure a robot
 * cache item exists for the token. A session with no connect count is flagged once the connect
 * wait passes the totrusteeship setting. A connected session is flagged when the visitor has gone
 * silent, or when the agent has not answered the visitor's last message in time. Each flag sets
 * btuoguan, clears shifoutishi and writes staff and visitor logs, and a text last message is
 * cached for the robot. The finally block calls Pulse on threadResetEvent on every exit.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolteTro.LR
{
    /// <summary>
    /// 机器接通 客服未接通队列，客服接通状态，计时完成后，机器回复一条信息
    /// </summary>
    public partial class TuoGuanRobot
    {
        /// <summary>
        /// The argument a must be a DataRow with a token column; any other value, or a blank token,
        /// ends the call without work.
        /// </summary>
        private void ProcessRobotMessage(object a)
        {
            // These are declared outside the try so the catch block can log them; they stay empty
            // if the failure happens before they are read.
            string token = string.Empty;
            string currservice = string.Empty;
            try
            {
                if (a == null) { return; }
                DataRow rowCurr = a as DataRow;
                if (rowCurr == null) { return; }
                token = (string)Convert.ToString(rowCurr["token"]);
                if (string.IsNullOrEmpty(token)) { return; }
                // The session row is looked up again by token in the shared public data, so the
                // checks below read that row's columns rather than the queued copy.
                DataRow row = (DataRow)DataConvert.CheckNullForDataTable(((PublicData)this.GetPublicData()).ods,
                    token);
                if (row == null) { return; }
                currservice = (string)Convert.ToString(row["currservice"]);
                int state = Convert.ToInt32(row["state"]);
                bool btuoguan = Convert.ToBoolean(row["btuoguan"]);
                // Only states 4, 5, 7, 8 and 9 go on; for example, state 3 or 10 stops the robot
                // script log for the token and returns.
                if (state >= 10 || state <= 3 || state == 6)
                { this.StopRobotHuaShuLogByToken(token); return; }
                // A session already flagged btuoguan needs no further check.
                if (btuoguan) { return; }
                ModVisitorRobotHuaShuItem r =
                    (ModVisitorRobotHuaShuItem)TuoGuanRobotHuaShuCache.GetTuoGuanRobotHuaShuCacheOneByToken(token);
                // If no cache item exists yet, one is added for the current service and token and
                // written back through ref r; the check is repeated because the add may still
                // leave r empty.
                if (r == null || string.IsNullOrEmpty(r.Token))
                { TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShuCache_Add(currservice, token, ref r); }
                if (r == null || string.IsNullOrEmpty(r.Token)) { return; }
                // Fills the cache entry's FuWuJieRenId with currservice when the entry has none.
                if (string.IsNullOrEmpty(r.FuWuJieRenId) &&
                    string.IsNullOrEmpty(currservice) == false)
                {
                    Dictionary<string, object> ddd = new Dictionary<string, object>();
                    ddd.Add("FuWuJieRenId", currservice);
                    TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShuCache_UpdateByProperty(token, ddd);
                }
                // Both integer settings are seconds: totrusteeship is the wait before takeover and
                // totrusteeshipkefunoanswer is the allowed agent reply delay; a value of 0 or less
                // turns its check off. tocustomerfirstmsg decides whether first-entry sessions are
                // told apart below.
                int totrusteeship =
                    Convert.ToInt32(PubConstant.GetRobotSettingParamValue(CommonEnum.RobotSettingParamKeyEnum.totrusteeship));
                int totrusteeshipkefunoanswer =
                    Convert.ToInt32(PubConstant.GetRobotSettingParamValue(CommonEnum.RobotSettingParamKeyEnum.totrusteeshipkefunoanswer));
                bool bsenthello =
                    Convert.ToBoolean(PubConstant.GetRobotSettingParamValue(CommonEnum.RobotSettingParamKeyEnum.tocustomerfirstmsg));
                int state1count = Convert.ToInt32(row["state1count"]);
                DateTime state1stime = Convert.ToDateTime(row["state1stime"]);
                string tipmsg;
                // A state1count of zero or less takes the not-connected path. For example, with
                // totrusteeship 60 and state1stime 10:00:00, the session is flagged from 10:01:00
                // on; a MinValue start time never flags.
                if (!(state1count > 0))
                {
                    if (r.IsCanToTrusteeship)
                    {
                        if (totrusteeship > 0 && state1stime != DateTime.MinValue && state1stime.AddSeconds(totrusteeship) <= DateTime.Now)
                        {
                            row["btuoguan"] = true;
                            row["shifoutishi"] = false;
                            tipmsg = (string)Convert.ToString(string.Format("未接通:客服{0}秒未接通访客，开始托管！", totrusteeship));
                            this.AddStaffOperateLogByToken(currservice, token, string.Format("托管提示:{0}", tipmsg));
                            this.AddVisitorOperateLogByToken(currservice, token, string.Format("通知客服托管:{0}", tipmsg));
                        }
                    }
                }
                else
                {
                    DateTime lastvisitormsgtime;
                    // Connected path, first rule: if the visitor has sent nothing since
                    // state1stime and totrusteeship seconds have passed since then, the session is
                    // flagged.
                    if (!Convert.ToBoolean(row["btuoguan"]) && totrusteeship > 0 && r.IsCanToTrusteeship)
                    {
                        lastvisitormsgtime = Convert.ToDateTime(row["lastvisitormsgtime"]);
                        if (state1stime != DateTime.MinValue && lastvisitormsgtime <= state1stime && state1stime.AddSeconds(totrusteeship) <= DateTime.Now)
                        {
                            row["btuoguan"] = true;
                            row["shifoutishi"] = false;
                            tipmsg = (string)Convert.ToString(string.Format("已接通:访客{0}秒无新消息，开始托管！", totrusteeship));
                            this.AddStaffOperateLogByToken(currservice, token, string.Format("托管提示:{0}", tipmsg));
                            this.AddVisitorOperateLogByToken(currservice, token, string.Format("通知客服托管:{0}", tipmsg));
                        }
                    }
                    // The second rule runs only if the first did not just set btuoguan, so one
                    // call writes at most one pair of takeover logs.
                    if (!Convert.ToBoolean(row["btuoguan"]) && totrusteeshipkefunoanswer > 0)
                    {
                        bool isfirstuser = false;
                        DateTime state1etime = Convert.ToDateTime(row["state1etime"]);
                        DateTime zuixinduihuashijian = Convert.ToDateTime(row["zuixinduihuashijian"]);
                        lastvisitormsgtime = Convert.ToDateTime(row["lastvisitormsgtime"]);
                        DateTime lastmsgtime = Convert.ToDateTime(row["lastmsgtime"]);
                        // With the greeting setting on, a session counts as a first entry when
                        // state1count is 1, or when it is above 1 and state1etime is later than
                        // lastmsgtime; with the setting off, every session goes on as not a first
                        // entry.
                        if (bsenthello)
                        {
                            if (state1count == 1)
                            { isfirstuser = true; }
                            else if (state1count > 1)
                            {
                                if (state1etime > lastmsgtime)
                                { isfirstuser = true; }
                            }
                        }
                        if (bsenthello == false || isfirstuser)
                        {
                            string lastLeaveMsg = (string)Convert.ToString(row["lastleavemsg"]);
                            // A blank lastleavemsg, or one that deserializes to null, ends the
                            // call; the finally block still runs.
                            if (string.IsNullOrEmpty(lastLeaveMsg)) { return; }
                            ModChatMsgItem item = Newtonsoft.Json.JsonConvert.DeserializeObject<ModChatMsgItem>(lastLeaveMsg);
                            if (item == null) { return; }
                            // This only counts when the visitor spoke after lastmsgtime and the
                            // stored last message is a visitor, leave-message or leave-telephone
                            // message sent after lastmsgtime.
                            if (lastvisitormsgtime > lastmsgtime
                                && item != null
                                && item.sendtime > lastmsgtime
                                && (item.msgsource == CommonEnum.EnumMsgSource.Visitor
                                || item.msgsource == CommonEnum.EnumMsgSource.LeaveMsg
                                || item.msgsource == CommonEnum.EnumMsgSource.LeaveTelephone))
                            {
                                bool isToTrusteeShip = false;
                                // For a first entry the reply timer starts at state1etime.
                                // Otherwise it starts at zuixinduihuashijian when that is later
                                // than lastmsgtime, and at the message's sendtime when it is not.
                                // For example, a limit of 30 with sendtime 10:00:00 flags from
                                // 10:00:30.
                                if (isfirstuser)
                                {
                                    if (state1etime.AddSeconds(totrusteeshipkefunoanswer) <= DateTime.Now)
                                    { isToTrusteeShip = true; }
                                }
                                else
                                {
                                    if (zuixinduihuashijian > lastmsgtime)
                                    {
                                        if (zuixinduihuashijian.AddSeconds(totrusteeshipkefunoanswer) <= DateTime.Now)
                                        { isToTrusteeShip = true; }
                                    }
                                    else
                                    {
                                        if (item.sendtime.AddSeconds(totrusteeshipkefunoanswer) <= DateTime.Now)
                                        { isToTrusteeShip = true; }
                                    }
                                }
                                if (isToTrusteeShip)
                                {
                                    row["btuoguan"] = true;
                                    row["shifoutishi"] = false;
                                    tipmsg = string.Empty;
                                    // The log text separates first and non-first entry; with the
                                    // greeting setting off it always uses the non-first wording.
                                    if (bsenthello && isfirstuser)
                                    { tipmsg = (string)Convert.ToString(string.Format("首次进线:客服{0}秒未回复访客，开始托管！", totrusteeshipkefunoanswer)); }
                                    else
                                    { tipmsg = (string)Convert.ToString(string.Format("非首次进线:客服{0}秒未回复访客，开始托管！", totrusteeshipkefunoanswer)); }
                                    this.AddStaffOperateLogByToken(currservice, token, string.Format("托管提示:{0}", tipmsg));
                                    this.AddVisitorOperateLogByToken(currservice, token, string.Format("通知客服托管:{0}", tipmsg));
                                    // Only text messages are cached for the robot; HTML is
                                    // stripped first, and an empty result is dropped.
                                    if (item.msgtype == CommonEnum.EnumMsgType.Text)
                                    {
                                        string msgcontent = (string)item.msgcontent;
                                        if (string.IsNullOrEmpty(msgcontent) == false)
                                        { msgcontent = (string)this.GetContentRemoveHtml(msgcontent); }
                                        if (string.IsNullOrEmpty(msgcontent) == false)
                                        {
                                            // JustYetSendLastMsg and YetSendMsgCache are written
                                            // in one update; FuWuJieRenId is added too when the
                                            // item read earlier had none.
                                            Dictionary<string, object> dd = new Dictionary<string, object>();
                                            dd.Add("JustYetSendLastMsg", true);
                                            dd.Add("YetSendMsgCache", msgcontent);
                                            if (string.IsNullOrEmpty(r.FuWuJieRenId))
                                            { dd.Add("FuWuJieRenId", currservice); }
                                            TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShuCache_UpdateByProperty(token, dd);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with whatever service and token were read so far and is
                // not rethrown.
                this.AddSystemLogByToken(ModOperatorTypeString.FaSongLiaoTianXinXiJieShouShiBai(
                         "检查是否有 产生托管或产生托管后送问候语给访客", ex.ToString(), currservice, token));
            }
            finally
            {
                try
                {
                    // This runs on every exit, early returns included; the Pulse call and the
                    // outer block both swallow exceptions, so the finally block cannot throw.
                    if (threadResetEvent != null) { try { threadResetEvent.Pulse(); } catch { } }
                }
                catch { }
            }
        }
    }
}
