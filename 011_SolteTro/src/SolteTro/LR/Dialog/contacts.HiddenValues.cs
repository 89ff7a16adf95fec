// Stand-ins for the hidden-value hosts that ConsumeKeyWordFrm's, SetContactFrm's and ContactsFrm's wrappers read (obfuscated string providers that no file
// holds). They decode nothing: each returns a marker made from its name, so the jobs that need these values (the
// keyword settings' URL, the import/export file filter and status texts, the dialog titles) do not work. The classes
// are partial so that other pieces of the part can add the members their callers use.
internal partial class ResourceStrings
{
    internal static string AddKeywordTitle() => "[str:ResourceStrings.AddKeywordTitle]";
    internal static string EditKeywordTitle() => "[str:ResourceStrings.EditKeywordTitle]";
    internal static string DeleteConfirmText() => "[str:ResourceStrings.DeleteConfirmText]";
    internal static string DeleteConfirmCaption() => "[str:ResourceStrings.DeleteConfirmCaption]";

    internal static partial class StringResources
    {
        internal static object GetEntryString01() => "[str:StringResources.GetEntryString01]";
        internal static object GetEntryString02() => "[str:StringResources.GetEntryString02]";
    }
}
public partial class NPOIHelper
{
    /// <summary>The name ConsumeKeyWordFrm's import calls Import under.</summary>
    public static System.Data.DataTable Import_Ext(string path) => Import(path);
}
namespace SessionHost2
{
    internal static partial class Default2
    {
        internal static object GetAppConfig() => "[str:Default2.GetAppConfig]";
        internal static object GetExportDirectory() => "[str:Default2.GetExportDirectory]";
        internal static object PxpyS6Huwor() => "[str:Default2.PxpyS6Huwor]";
        internal static object GjEySI9O5HT() => "[str:Default2.GjEySI9O5HT]";
    }
}
namespace ApiFacade
{
    internal static partial class SessionProvider
    {
        internal static object GetWorkbookSettings() => "[str:SessionProvider.GetWorkbookSettings]";
        internal static object GetUserSettings() => "[str:SessionProvider.GetUserSettings]";
        internal static object GetAccountGateway() => "[str:SessionProvider.GetAccountGateway]";
        internal static object GetAccountQueries() => "[str:SessionProvider.GetAccountQueries]";
    }
}
namespace SessionGateway
{
    internal static partial class SessionQueries
    {
        internal static object GetSessionGateway() => "[str:SessionQueries.GetSessionGateway]";
    }
}
namespace CacheServices
{
    internal static partial class CacheHelper
    {
        internal static object RTOyy6g44sD() => "[str:CacheHelper.RTOyy6g44sD]";
    }
}
namespace RopeDataHub
{
    internal static partial class Current2
    {
        internal static object okG3ULwLQcJ() => "[str:Current2.okG3ULwLQcJ]";
        internal static object GetKeywordData() => "[str:Current2.GetKeywordData]";
        internal static object GetKeywordSource() => "[str:Current2.GetKeywordSource]";
        internal static object GetKeywordRecords() => "[str:Current2.GetKeywordRecords]";
        internal static object GetKeywordLookup() => "[str:Current2.GetKeywordLookup]";
        internal static object GetKeywordRowSet() => "[str:Current2.GetKeywordRowSet]";
        internal static object GetKeywordChanges() => "[str:Current2.GetKeywordChanges]";
    }
}
namespace TemplateHolder
{
    internal static partial class TemplateTexts
    {
        internal static object LocalizedText08() => "[str:TemplateTexts.LocalizedText08]";
    }
}
namespace NavigationStore
{
    internal static partial class ConfigProvider
    {
        internal static object YkWczi8OSqx() => "[str:ConfigProvider.YkWczi8OSqx]";
        internal static object cOUczOC0Ko2() => "[str:ConfigProvider.cOUczOC0Ko2]";
    }
}
namespace Messages2
{
    internal static partial class StatusMessages
    {
        internal static object GetMessage07() => "[str:StatusMessages.GetMessage07]";
    }
}
