// Stand-ins for the hidden-value hosts and per-class lookups that MaliceVisitorFrm's helper wrappers read (obfuscated
// string/value providers that no file holds). They decode nothing: each returns a marker made from its name or id, so
// the jobs that need these values (the record queries' SQL, the server commands, the messages) do not work.
namespace SolteTro.LR.MaliceVisit
{
    public partial class MaliceVisitorFrm
    {
        internal object LookupString(int id) => "[str:" + id + "]";
        internal static object DeECTPyQVINHgdg2IvSe(int id) => "[str:" + id + "]";
    }
}
namespace AttackServices
{
    internal static partial class AttackQueries
    {
        internal static object GetHelperValueA() => "[str:AttackQueries.GetHelperValueA]";
        internal static object GetHelperValueB() => "[str:AttackQueries.GetHelperValueB]";
        internal static object GetHelperValueC() => "[str:AttackQueries.GetHelperValueC]";
        internal static object GetHelperValueD() => "[str:AttackQueries.GetHelperValueD]";
        internal static object GetHelperValueE() => "[str:AttackQueries.GetHelperValueE]";
        internal static object GetHelperValueF() => "[str:AttackQueries.GetHelperValueF]";
        internal static object GetHelperValueG() => "[str:AttackQueries.GetHelperValueG]";
        internal static object GetHelperValueH() => "[str:AttackQueries.GetHelperValueH]";
        internal static object GetHelperValueI() => "[str:AttackQueries.GetHelperValueI]";
        internal static object GetHelperValueJ() => "[str:AttackQueries.GetHelperValueJ]";
        internal static object GetHelperValueK() => "[str:AttackQueries.GetHelperValueK]";
        internal static object GetHelperValueL() => "[str:AttackQueries.GetHelperValueL]";
        internal static object GetHelperValueR() => "[str:AttackQueries.GetHelperValueR]";
        internal static object GetSharedValue() => "[str:AttackQueries.GetSharedValue]";
        internal static object GetDefaultHistory() => "[str:AttackQueries.GetDefaultHistory]";
        internal static object LoadPendingList() => "[str:AttackQueries.LoadPendingList]";
        internal static object LoadRecentItems() => "[str:AttackQueries.LoadRecentItems]";
        internal static object LoadSavedItems() => "[str:AttackQueries.LoadSavedItems]";
        internal static object LoadPendingItems() => "[str:AttackQueries.LoadPendingItems]";
        internal static object LoadBlockedItems() => "[str:AttackQueries.LoadBlockedItems]";
        internal static object LoadFilterItems() => "[str:AttackQueries.LoadFilterItems]";
        internal static object LoadWorkerItems() => "[str:AttackQueries.LoadWorkerItems]";
    }
}
namespace DialogLibrary
{
    internal static partial class DialogProvider
    {
        internal static object GetHelperValueM() => "[str:DialogProvider.GetHelperValueM]";
        internal static object GetHelperValueO() => "[str:DialogProvider.GetHelperValueO]";
        internal static object GetHelperValueQ() => "[str:DialogProvider.GetHelperValueQ]";
    }
}
namespace CacheServices
{
    internal static partial class CacheHelper
    {
        internal static object GetHelperValueN() => "[str:CacheHelper.GetHelperValueN]";
    }
}
namespace ApiFacade
{
    internal static partial class SessionProvider
    {
        internal static object GetLocalSetting() => "[str:SessionProvider.GetLocalSetting]";
        internal static object LoadLocalSettings() => "[str:SessionProvider.LoadLocalSettings]";
    }
}
namespace ServiceLocator
{
    internal static partial class RemoteService
    {
        internal static object GetConfigValue() => "[str:RemoteService.GetConfigValue]";
    }
}
namespace AccountDataHelper
{
    internal static partial class SessionInfo
    {
        internal static object LocalizedString422550() => "[str:422550]";
    }
}
namespace DataHelpers
{
    internal static partial class AccountTexts
    {
        internal static object LocalizedString424028() => "[str:424028]";
    }
}
namespace DataServices
{
    internal static partial class AttackCache
    {
        internal static object Load() => "[str:AttackCache.Load]";
    }
}
namespace CoreHelpers
{
    internal static partial class CommonHelper
    {
        internal static object ReadConfigValue() => "[str:CommonHelper.ReadConfigValue]";
        internal static object ResolveFileName(object value) => "[str:CommonHelper.ResolveFileName:" + value + "]";
    }
}
namespace CodeLookup
{
    internal static partial class ReportBuilder
    {
        internal static object BuildReport(object a, object b, object c, System.DateTime d, System.DateTime e, object g) => "[str:ReportBuilder.BuildReport]";
        internal static object GetTimestampTicks(int id) => "[str:" + id + "]";
        internal static object GetRecordFields(int id) => "[str:" + id + "]";
    }
}
namespace ContextProvider
{
    internal static partial class BrowserStartupHelper
    {
        /// <summary>The hidden eligibility check: refuses (its rule is not in the repo).</summary>
        internal static bool TryConfigureHandler(object value) => false;
    }
}
