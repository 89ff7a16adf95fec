// Stand-ins for the string classes the feydj dialogs read and no file holds (their texts are hidden): each returns a
// marker made from its name, so the messages they show are markers.

namespace SolteTro.LR.feydj
{
    internal static class LanguageText
    {
        internal static string SiteNameRequired() => "[str:SiteNameRequired]";
        internal static string SiteUrlRequired() => "[str:SiteUrlRequired]";
        internal static string MessageTitle() => "[str:MessageTitle]";
    }
}

namespace SolteTro.LR.feydj
{
    internal static class Language
    {
        internal static string strInputRightIP => "[str:strInputRightIP] {0}";
        internal static string strBlockIpFail => "[str:strBlockIpFail]";
    }

    internal static class PublicMessage
    {
        internal static string strSaved => "[str:strSaved]";
    }
}
