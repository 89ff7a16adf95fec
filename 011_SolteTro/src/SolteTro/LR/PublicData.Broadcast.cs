// The state the server's broadcast commands (DealBroadcastCommand) read and set on PublicData, which no piece held:
// written from those callers.
using System;
using System.Reflection;

namespace SolteTro.LR
{
    public partial class PublicData
    {
        /// <summary>The signed-in operator as the broadcast commands name it: its number and the site it belongs to.</summary>
        public class CurrentOperatorInfo
        {
            public string OperatorId = "";
            public string CompanyId = "";
        }
        public static CurrentOperatorInfo GetCurrentOperator() =>
            new CurrentOperatorInfo { OperatorId = Convert.ToString(Instance.operatorid), CompanyId = siteid ?? "" };

        public static string chatkindstr = "";
        public static bool IsBroadcastCommandResetCommitDataInfo;
        /// <summary>Whether the settings parameters have been loaded (the auto-transfer task waits for it).</summary>
        public static bool InitSettingsParamConfigState;
        public static bool IsUseKeHuOwnBaiduTranslateFunc;
        /// <summary>The automatic invitation interval: the session's InviteInterval under the name the command sets.</summary>
        public static int InviteInterval_AutoMessage
        {
            get => Instance.InviteInterval;
            set => Instance.InviteInterval = value;
        }

        /// <summary>The quick-reply list the main window shows (kind, language, owner).</summary>
        public string CurrentMainFrmChooseQuickReply_Type = "";
        public string CurrentMainFrmChooseQuickReply_Lng = "";
        public string CurrentMainFrmChooseQuickReply_Operator = "";
        public bool ChatEndCountDownTimeTimerState;
        public bool IsNeedInitControlDataForCustomade_PBT56518394;
        /// <summary>The last keyword and city-relocation data the server sent, as text.</summary>
        public string strKeywordsData = "";
        public string strCityRelocationData = "";

        public void SetCityRelocationData(string data)
        {
            strCityRelocationData = data ?? "";
            ReloadCityRelocation(data);
        }

        /// <summary>The notice settings under the name the broadcast command uses.</summary>
        public void InitNotifySet(string value) => SetNoticeSetting(value);

        /// <summary>A setting of the hosted robot: its public property of that name (any case), as text; null when none.</summary>
        public static object GetRobotSettingValue(string name)
        {
            PropertyInfo p = RobotSetting(name);
            return p == null ? null : Convert.ToString(p.GetValue(tuoGuanRobotManage, null));
        }

        public static void SetRobotSettingValue(string name, string value)
        {
            PropertyInfo p = RobotSetting(name);
            if (p != null && p.CanWrite)
                p.SetValue(tuoGuanRobotManage, Convert.ChangeType(value, p.PropertyType), null);
        }

        static PropertyInfo RobotSetting(string name) =>
            tuoGuanRobotManage.GetType().GetProperty(name ?? "", BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
    }
}
