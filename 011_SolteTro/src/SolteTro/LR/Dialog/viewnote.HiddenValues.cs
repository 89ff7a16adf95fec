// Stand-ins for the hidden-value hosts ViewNoteFrm's wrappers read (obfuscated string providers that no file holds; the
// classes are partial, other pieces add their own members). They decode nothing: each returns a marker made from its
// name, so the texts (status lines, the delete prompt, the export's file filter and name) are not shown.
namespace NavigationStore
{
    internal static partial class ConfigProvider
    {
        internal static object GetDefaultSource() => "[str:ConfigProvider.GetDefaultSource]";
        internal static object GetPrimaryLookup() => "[str:ConfigProvider.GetPrimaryLookup]";
        internal static object GetSecondaryLookup() => "[str:ConfigProvider.GetSecondaryLookup]";
        internal static object GetItemList() => "[str:ConfigProvider.GetItemList]";
        internal static object GetStatusOptions() => "[str:ConfigProvider.GetStatusOptions]";
        internal static object GetReportData() => "[str:ConfigProvider.GetReportData]";
        internal static object aL4czqxwTR4() => "[str:ConfigProvider.aL4czqxwTR4]";
        internal static object X0Iczx5PWeF() => "[str:ConfigProvider.X0Iczx5PWeF]";
        internal static object j6VczK4AGjX() => "[str:ConfigProvider.j6VczK4AGjX]";
    }
}
namespace CacheServices
{
    internal static partial class CacheHelper
    {
        internal static object GetCachedRecords() => "[str:CacheHelper.GetCachedRecords]";
    }
}
namespace AccountServices
{
    internal static partial class AccountLookup
    {
        internal static object GetAccountList() => "[str:AccountLookup.GetAccountList]";
    }
}
