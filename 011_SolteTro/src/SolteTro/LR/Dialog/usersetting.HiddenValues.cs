// Stand-ins for the hidden-value hosts UserSettingFrm's wrappers read (obfuscated providers that no file holds; the
// classes are partial where other pieces add their own members). They decode nothing: each returns a marker made from
// its name, so the dialog's messages (the number checks' warnings) are not shown.
namespace LocalConfigServices
{
    internal static partial class LocalConfigProvider
    {
        internal static object GetProvidedValue() => "[str:LocalConfigProvider.GetProvidedValue]";
        internal static object GetAlternateValue() => "[str:LocalConfigProvider.GetAlternateValue]";
        internal static object GetFallbackValue() => "[str:LocalConfigProvider.GetFallbackValue]";
        internal static object GetConfig() => "[str:LocalConfigProvider.GetConfig]";
    }
}
namespace ConfigHost2
{
    internal static partial class OnlineState
    {
        internal static object GetUserId() => "[str:ConfigHost2.OnlineState.GetUserId]";
        internal static object GetDefaults() => "[str:ConfigHost2.OnlineState.GetDefaults]";
    }
}
