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
