// Stand-ins for the hidden-value hosts WeiXinHistoryMessageView's wrappers read (obfuscated string providers that no file
// holds; the classes are partial, other pieces add their own members). They decode nothing: each returns a marker made
// from its name.
namespace DataHelpers
{
    internal static partial class LocalizedStrings
    {
        internal static object GetLocalizedText() => "[str:LocalizedStrings.GetLocalizedText]";
        internal static object LocalizedString11988() => "[str:LocalizedStrings.LocalizedString11988]";
        internal static object LocalizedString12006() => "[str:LocalizedStrings.LocalizedString12006]";
        internal static object LocalizedString12496() => "[str:LocalizedStrings.LocalizedString12496]";
        internal static object LocalizedString422198() => "[str:LocalizedStrings.LocalizedString422198]";
        internal static object LocalizedString423888() => "[str:LocalizedStrings.LocalizedString423888]";
        internal static object LocalizedString424008() => "[str:LocalizedStrings.LocalizedString424008]";
        internal static object LocalizedString424028() => "[str:LocalizedStrings.LocalizedString424028]";
        internal static object LocalizedString424068() => "[str:LocalizedStrings.LocalizedString424068]";
        internal static object LocalizedString424088() => "[str:LocalizedStrings.LocalizedString424088]";
        internal static object LocalizedString424148() => "[str:LocalizedStrings.LocalizedString424148]";
        internal static object LocalizedString424168() => "[str:LocalizedStrings.LocalizedString424168]";
        internal static object LocalizedString424188() => "[str:LocalizedStrings.LocalizedString424188]";
        internal static object LocalizedString424548() => "[str:LocalizedStrings.LocalizedString424548]";
        internal static object LocalizedString424568() => "[str:LocalizedStrings.LocalizedString424568]";
        internal static object LocalizedString424648() => "[str:LocalizedStrings.LocalizedString424648]";
        internal static object LocalizedString424828() => "[str:LocalizedStrings.LocalizedString424828]";
        internal static object LocalizedString560278() => "[str:LocalizedStrings.LocalizedString560278]";
    }
}
namespace CacheServices
{
    internal static partial class CacheHelper
    {
        internal static object GetValue() => "[str:CacheHelper.GetValue]";
    }
}
namespace ConfigHost2
{
    internal static partial class OnlineState
    {
        internal static object GetCurrent() => "[str:OnlineState.GetCurrent]";
    }
}
