// The part of TuoGuanRobot (the hosted robot that answers visitors from the robot server's scripts) that the first
// commit does not hold, written from its pieces and from MainFrm's calls: the robot's switches, the per-visitor script
// cache and its step counters, the message queueing, and the helper hosts its pieces name (JSON keys, row columns,
// settings, logs). The robot's server and the chat server are outside (RobotManage, SendMsgToSwtServer are stand-ins),
// so the robot gets no script here. Texts its logs use are not in the repo (markers).
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    public partial class TuoGuanRobot
    {
        /// <summary>The site has the hosted robot (set from the robot settings the server sends).</summary>
        public bool HasTuoGuanRobot { get; set; }
        public bool IsOpenTuoGuanRobotFunction { get; set; }
        public bool IsEnabled => HasTuoGuanRobot && IsOpenTuoGuanRobotFunction;
        /// <summary>The chat list shows the robot's node.</summary>
        public bool IsHasTuoGuanRobotNode { get; set; }
        /// <summary>All chats go to the robot (a broadcast setting).</summary>
        public bool RobotGlobalTrusteeship { get; set; }

        private volatile bool globalDealTaskState;
        private List<string> listNoAnswerHuaShu;
        private readonly Semaphore semaphoreHuaShuThread = new Semaphore(4, 4);
        private PulseSignal threadResetEvent;
        private Action robotDisconnectCallback;

        public void SetGlobalDealTuoGuanRobotTaskState(bool state) => globalDealTaskState = state;

        /// <summary>The robot's timer task runs while the window lets it and the robot is on (and, when asked, its settings are loaded).</summary>
        public bool CheckIsNeedExecuteTuoGuanRobotTask(bool isCheckInitConfigState)
        {
            return globalDealTaskState && IsEnabled && (!isCheckInitConfigState || CacheRobotSetting.IsLoaded);
        }

        public bool CheckCurrentClientIsNeedExecuteTuoGuanRobotSwitch() => IsEnabled;

        /// <summary>A visitor can be handed to the robot when the robot is on and the visitor has a script cache entry.</summary>
        public bool CheckIsSupportTuoGuanRobot(DataRow row)
        {
            return IsEnabled && row != null && isExist(row);
        }

        /// <summary>The visitor is in the robot's table.</summary>
        public bool isExist(DataRow row)
        {
            DataTable table = PublicData.Instance.ods.Tables[DBHelperCommon.TempTableName];
            return table != null && table.PrimaryKey.Length > 0 && row.Table.Columns.Contains(DataRowKey.inviteStaffNo)
                && table.Rows.Find(row[DataRowKey.inviteStaffNo]) != null;
        }

        /// <summary>Queues the robot's reply to the visitor of the row.</summary>
        public bool SendTuoGuanRobotMsg(DataRow row, ModVisitorRobotHuaShuItem item, bool isNeedDealDelayTime, string message,
            CommonEnum.EnumTuoGuanRobotAutoMsgKind autoMsgKind, ModTuoGuanRobotKnowledgeQuestionAutoMsg questionAutoMsg)
        {
            if (row == null || string.IsNullOrEmpty(message))
                return false;
            ModTuoGuanRobotAutoMsg autoMsg = new ModTuoGuanRobotAutoMsg();
            autoMsg.id = Guid.NewGuid().ToString(Flag.guidFormat);
            autoMsg.inviteStaffName = CommonFun.GetRowObjToString(row[DataRowKey.inviteStaffName]);
            autoMsg.inviteStaffNo = CommonFun.GetRowObjToString(row[DataRowKey.inviteStaffNo]);
            autoMsg.msgKind = (int)autoMsgKind;
            autoMsg.msgContent = message;
            autoMsg.createTime = DateTime.Now;
            if (isNeedDealDelayTime)
                ThreadPool.QueueUserWorkItem(state => ProcessAutoMessage(state, false), autoMsg);
            else
                ProcessAutoMessage(autoMsg, false);
            return true;
        }

        private void ClearTuoGuanRobotHuaShuCache(string key) => TuoGuanRobotHuaShuCache.Remove(key);
        private static string GetHuaShuId(ModVisitorRobotHuaShuItem item) => item.huaShuJuBenId;
        private static object GetHuaShuBranch(ModVisitorRobotHuaShuItem item) => item.fenZhiId;
        private static ModVisitorRobotHuaShuItem LoadHuaShuItem(string key) => TuoGuanRobotHuaShuCache.GetTuoGuanRobotHuaShuCacheOneByToken(key);
        private static int GetSentStepIndex(string key, CommonEnum.EnumSendTGRobotStepType step, string branch) => TuoGuanRobotHuaShuCache.GetSendStepIndex(key, step, branch);
        private static void SetSentStepIndex(string key, CommonEnum.EnumSendTGRobotStepType step, string branch, int index) => TuoGuanRobotHuaShuCache.SetSendStepIndex(key, step, branch, index);

        /// <summary>The robot stops serving the visitor: its script state is dropped.</summary>
        private void TuoGuanRobot_Stop(string key) => TuoGuanRobotHuaShuCache.Remove(key);

        /// <summary>Counts the robot's messages per visitor and robot.</summary>
        private static void TuoGuanRobot_RecordCount(string companyId, string visitorId, string robotNo)
        {
            lock (sentCounts)
            {
                string k = companyId + "|" + visitorId + "|" + robotNo;
                sentCounts[k] = sentCounts.TryGetValue(k, out int n) ? n + 1 : 1;
            }
        }
        private static readonly Dictionary<string, int> sentCounts = new Dictionary<string, int>();

        private static void VisitorRobotHuaShu_UpdateByPropertyNoRefresh(ModVisitorRobotHuaShuItem item) => TuoGuanRobotHuaShuCache.Put(item);

        private object GetPublicData() => PublicData.Instance;
        private object GetContentRemoveHtml(string html) => CheckData.RemoveHtml(html);
        private static void WriteLog(string text) => DebugLogger.debug(text);
        private void AddStaffOperateLogByToken(string staff, string token, string text) => WriteLog(string.Concat(staff, " ", token, " ", text));
        private void AddVisitorOperateLogByToken(string staff, string token, string text) => WriteLog(string.Concat(staff, " ", token, " ", text));
        private void AddSystemLogByToken(string text) => WriteLog(text);
        private void StopRobotHuaShuLogByToken(string token) => WriteLog("[str:TuoGuanRobot.StopRobotHuaShuLog] " + token);

        /// <summary>Drops the links a message carries (platforms that take plain text).</summary>
        private static string RemoveUrl(string text) => Regex.Replace(text ?? "", "(https?://|www\\.)[^\\s<>\"']+", "", RegexOptions.IgnoreCase);

        /// <summary>A signal the timer thread waits on; Pulse wakes it.</summary>
        private sealed class PulseSignal
        {
            public void Pulse() { lock (this) Monitor.PulseAll(this); }
        }
    }
}
