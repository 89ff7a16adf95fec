// The hosted robot's helper hosts that no file holds, written from their callers (TuoGuanRobot's pieces, MainFrm, the
// auto-transfer task, the broadcasts): the per-visitor script cache and its step counters, the robot settings, the
// names of the robot table's columns and of the robot server's JSON keys (as the callers name them), logs, and the
// chat server's calls (a stand-in: the chat server is outside). Texts the logs use are not in the repo (markers).
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    /// <summary>The robot's per-visitor script state, by the visitor's key.</summary>
    internal static class TuoGuanRobotHuaShuCache
    {
        private static readonly Dictionary<string, ModVisitorRobotHuaShuItem> items = new Dictionary<string, ModVisitorRobotHuaShuItem>();
        private static readonly Dictionary<string, int> stepIndexes = new Dictionary<string, int>();

        public static ModVisitorRobotHuaShuItem GetTuoGuanRobotHuaShuCacheOneByToken(string key)
        {
            lock (items) return key != null && items.TryGetValue(key, out ModVisitorRobotHuaShuItem item) ? item : null;
        }

        public static ModVisitorRobotHuaShuItem TuoGuanRobotHuaShu_GetVisitorRobotHuaShuItem(string key) => GetTuoGuanRobotHuaShuCacheOneByToken(key);
        public static ModVisitorRobotHuaShuItem TuoGuanRobotHuaShuCache_GetDataByKey(string key) => GetTuoGuanRobotHuaShuCacheOneByToken(key);

        /// <summary>A new entry for the visitor, on the site's account.</summary>
        public static bool TuoGuanRobotHuaShuCache_Add(string staffName, string key, ref ModVisitorRobotHuaShuItem item)
        {
            if (string.IsNullOrEmpty(key))
                return false;
            item = new ModVisitorRobotHuaShuItem { Token = key, UID = key, SID = key, inviteStaffName = staffName,
                acctid = Properties.Settings.Default.websiteid, kaiChangTime = DateTime.MinValue, fenZhiCount = -1, loadHuaShuTimes = -1 };
            Put(item);
            return true;
        }

        public static void Put(ModVisitorRobotHuaShuItem item)
        {
            lock (items) items[item.Token] = item;
        }

        public static void Remove(string key)
        {
            lock (items) items.Remove(key ?? "");
        }

        /// <summary>Sets the entry's properties by name (names that match none are passed over); false when there is no entry.</summary>
        public static bool TuoGuanRobotHuaShuCache_UpdateByProperty(string key, Dictionary<string, object> values)
        {
            ModVisitorRobotHuaShuItem item = GetTuoGuanRobotHuaShuCacheOneByToken(key);
            if (item == null)
                return false;
            foreach (KeyValuePair<string, object> pair in values)
            {
                PropertyInfo p = typeof(ModVisitorRobotHuaShuItem).GetProperty(pair.Key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (p != null)
                    p.SetValue(item, pair.Value == null ? null : Convert.ChangeType(pair.Value, p.PropertyType));
            }
            return true;
        }

        /// <summary>The last step of a script part sent to the visitor (-1: none yet, 999: all sent).</summary>
        public static int GetSendStepIndex(string key, CommonEnum.EnumSendTGRobotStepType step, string branch)
        {
            lock (stepIndexes) return stepIndexes.TryGetValue(key + "|" + step + "|" + branch, out int index) ? index : -1;
        }

        public static void SetSendStepIndex(string key, CommonEnum.EnumSendTGRobotStepType step, string branch, int index)
        {
            lock (stepIndexes) stepIndexes[key + "|" + step + "|" + branch] = index;
        }
    }

    /// <summary>The robot's settings (robot setting broadcasts fill it).</summary>
    internal static class CacheRobotSetting
    {
        private static readonly Dictionary<CommonEnum.RobotSettingParamKeyEnum, object> values = new Dictionary<CommonEnum.RobotSettingParamKeyEnum, object>();
        public static bool IsLoaded { get { lock (values) return values.Count > 0; } }
        public static object GetValue(CommonEnum.RobotSettingParamKeyEnum key) { lock (values) return values.TryGetValue(key, out object v) ? v : null; }
        public static void SetValue(CommonEnum.RobotSettingParamKeyEnum key, object value) { lock (values) values[key] = value; }
    }

    internal static class PubConstant
    {
        /// <summary>A robot setting; 0 when the setting was not sent.</summary>
        public static object GetRobotSettingParamValue(CommonEnum.RobotSettingParamKeyEnum key) => CacheRobotSetting.GetValue(key) ?? 0;
    }

    internal static class ParametersManage
    {
        public static PublicData PD => PublicData.Instance;
        public static class RobotSetting { public static bool isUseKnowledgeAttach; }
    }

    internal static class PubCacheOperate
    {
        public static object VisitorRobotHuaShu_Get(string key) => TuoGuanRobotHuaShuCache.GetTuoGuanRobotHuaShuCacheOneByToken(key);
    }

    /// <summary>STAND-IN for the chat server's calls the robot, the auto-transfer task and the broadcasts make: the chat
    /// server is outside, nothing is sent (false).</summary>
    internal static class SendMsgToSwtServer
    {
        public static bool SendTuoGuanRobotReasonMsgToSwt(string a, string b, string c) => false;
        public static bool SendReceviceDataMsgToSwtForTuoGuanRobot(string a, string b, string c) => false;
        public static bool SendNegative8KindMsgToSwt(string sessionId, string visitorSid, string msg) => false;
        public static bool TransferChatSameSite_AutoTransfer(string sessionId, string visitor, string customerType) => false;
        public static bool TransferChatSameSite_ToOperator(string visitorName, string visitorSid, string toOperator) => false;
        public static bool SendBroadcastCommandMsg(string content) => false;

        public static bool SendMsgToSwt(string companyId, string visitorId, ref string msg, out string longMsg, out string robotNo)
        {
            longMsg = "";
            robotNo = "";
            return false;
        }
    }

    internal static class DBHelperCommon
    {
        /// <summary>The robot's table of visitors in PublicData.ods.</summary>
        internal const string TempTableName = "Temp_TuoGuanRobotHuaShu";

        public const string FieldInviteStaffName = "inviteStaffName", FieldIsGetRobotPhone = "isGetRobotPhone", FieldRobotPwd = "robotPwd",
            FieldRobotUser = "robotUser", FieldFenZhiCount = "fenZhiCount", FieldFenZhiId = "fenZhiId", FieldFinalRubotMsg = "finalRobotMsg",
            FieldHuaShu = "huaShu", FieldHuaShuNext = "huaShuNext", FieldIsBeginSpoken = "isBeginSpoken", FieldIsOpenChangBai = "isOpenChangBai",
            FieldIsRobotHuaShuRecive = "isRobotHuaShuReceive", FieldKaiChangTime = "kaiChangTime", FieldLastFenZhiId = "lastFenZhiId",
            FieldLoadHuaShuTimes = "loadHuaShuTimes";

        /// <summary>The visitor's row in the robot's table.</summary>
        public static DataRow GetStaffName(DataTableCollection tables, string key)
        {
            DataTable table = tables[TempTableName];
            return table == null || table.PrimaryKey.Length == 0 || string.IsNullOrEmpty(key) ? null : table.Rows.Find(key);
        }
    }

    /// <summary>The columns of the robot's table.</summary>
    internal static class DataRowKey
    {
        public const string inviteStaffNo = "inviteStaffNo", inviteStaffName = "inviteStaffName", corpID = "corpID", initMemberNum = "initMemberNum",
            deleteFlag = "deleteFlag", deleteStatus = "deleteStatus", newestLoadRobotHuaShuTime = "newestLoadRobotHuaShuTime", messageTimeEnd = "messageTimeEnd";
    }

    /// <summary>The keys of the robot server's script answers.</summary>
    internal static class ConstantJson
    {
        public const string AI = "AI", data = "data", emotion = "emotion", emotionText = "emotionText", fenzhi = "fenzhi", huashu = "huashu",
            huashuNext = "huashuNext", intention = "intention", intentionText = "intentionText", message = "message", mode = "mode",
            modeStop = "modeStop", question = "question", questionText = "questionText";
    }

    /// <summary>The separators of the robot settings' lists; not in the repo (markers), so a list reads as one item.</summary>
    internal static class Flag
    {
        public const string ddflag = "[str:Flag.ddflag]", macthFlag = "\\[str:Flag\\.macthFlag\\]", guidFormat = "N";
    }

    internal static class ConstantLog
    {
        public const string 需要开场白 = "[str:ConstantLog.需要开场白] {0} {1} {2}", 唤术处理出现异常 = "[str:ConstantLog.唤术处理出现异常] {0} {1} {2}",
            处理任务异常退出 = "[str:ConstantLog.处理任务异常退出] {0} {1} {2}";
    }

    internal static class ConstantRobot
    {
        public const string 逻辑_唤术_开场白_失败 = "[str:ConstantRobot.逻辑_唤术_开场白_失败] {0} {1} {2}";
    }

    internal static class ConstantTinYu
    {
        public const string 停止托管 = "[str:ConstantTinYu.停止托管]", 员工提示 = "[str:ConstantTinYu.员工提示]", 日志提示 = "[str:ConstantTinYu.日志提示]";
    }

    internal static class ModOperatorTypeString
    {
        public static string FaSongLiaoTianXinXiJieShouShiBai(string action, string error, string staff, string token) =>
            string.Concat("[str:ModOperatorTypeString.FaSongLiaoTianXinXiJieShouShiBai] ", action, " ", staff, " ", token, " ", error);
    }

    internal static class LogManage
    {
        public static void LogError(string text) => DebugLogger.debug(text);
    }

    internal static class SoftReg
    {
        /// <summary>Writes a client error to the log.</summary>
        public static void WriteClentErr(string text) => DebugLogger.debug(text);
    }

    internal static class PubMultiLangOperate
    {
        public static string GetLanguageText(string form, string key) => "[str:" + form + "." + key + "]";
    }

    internal static class CommonFun
    {
        public static string GetRowObjToString(object value) => value == null || value is DBNull ? "" : value.ToString();
        /// <summary>A number from min up to (not including) max.</summary>
        public static int GetRandom(int min, int max) => CheckData.GetRandom(min, max);
        /// <summary>The tip as the operator sees it, with the time it was given.</summary>
        public static string FormatTipText(string tip) => string.Concat(DateTime.Now.ToString("HH:mm:ss"), " ", tip);
    }

    internal static class M3
    {
        public static bool IsNullOrEmpty(object value) => value == null || value.ToString().Length == 0;
    }

    internal static class EncodeDecode
    {
        public static string b64Encode(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));
        public static string UrlDecode(string text) => HttpUtility.UrlDecode(text ?? "");
    }

    internal static class DataConvert
    {
        public static DateTime ConvertDateTime(object value) => CheckData.Check_DateTime(value);

        /// <summary>The visitor's row in the robot's table of the data set, or null.</summary>
        public static object CheckNullForDataTable(DataSet ds, string key)
        {
            DataTable table = ds == null ? null : ds.Tables[DBHelperCommon.TempTableName];
            return table == null || table.PrimaryKey.Length == 0 || string.IsNullOrEmpty(key) ? null : table.Rows.Find(key);
        }
    }

    internal static class JsonTextExtensions
    {
        public static JObject DeserializeObjectJObject(this string json) => string.IsNullOrEmpty(json) ? null : JObject.Parse(json);
    }
}
