using System.Configuration;

namespace LRAnalysis.Properties
{
    /// <summary>The user settings the report window keeps between runs (user.config).</summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("")]
        public string sidkind { get => (string)this["sidkind"]; set => this["sidkind"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string BaiduQualityShowColumn { get => (string)this["BaiduQualityShowColumn"]; set => this["BaiduQualityShowColumn"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ChatTalkType { get => (string)this["ChatTalkType"]; set => this["ChatTalkType"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string IntegrateCustomerColumn { get => (string)this["IntegrateCustomerColumn"]; set => this["IntegrateCustomerColumn"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string KeywordCustomerColumn { get => (string)this["KeywordCustomerColumn"]; set => this["KeywordCustomerColumn"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string TalkTypeSelection { get => (string)this["TalkTypeSelection"]; set => this["TalkTypeSelection"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string TalkingIds { get => (string)this["TalkingIds"]; set => this["TalkingIds"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string TalkingFilter { get => (string)this["TalkingFilter"]; set => this["TalkingFilter"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string TalkTypes { get => (string)this["TalkTypes"]; set => this["TalkTypes"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string TalkTypeExcel { get => (string)this["TalkTypeExcel"]; set => this["TalkTypeExcel"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string TalkType { get => (string)this["TalkType"]; set => this["TalkType"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string MessageTypes { get => (string)this["MessageTypes"]; set => this["MessageTypes"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastQueryParam { get => (string)this["LastQueryParam"]; set => this["LastQueryParam"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SearchOptions { get => (string)this["SearchOptions"]; set => this["SearchOptions"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SearchCondition { get => (string)this["SearchCondition"]; set => this["SearchCondition"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ReportCondition { get => (string)this["ReportCondition"]; set => this["ReportCondition"] = value; }
    }
}

namespace LRAnalysis.Properties
{
    /// <summary>The window's resource strings.</summary>
    internal static class Resources
    {
        internal static string str_PerfCheck => "运行出错：{0}";
    }
}
