// Members of the obfuscated hidden-value hosts that SetOperatorFrm's and PermissionFrm's wrappers call and no file
// holds. Stand-ins: each returns a marker made from its name; nothing is decoded.
namespace Localization
{
    internal static partial class Strings2
    {
        internal static string LocalizedString01() => "[str:Strings2.LocalizedString01]";
        internal static string LocalizedString12() => "[str:Strings2.LocalizedString12]";
        internal static string LocalizedString14() => "[str:Strings2.LocalizedString14]";
        internal static string LocalizedString15() => "[str:Strings2.LocalizedString15]";
    }
}
namespace ConfigHost2
{
    internal static partial class OnlineState
    {
        internal static object LoadDataSource() => "[str:OnlineState.LoadDataSource]";
    }
}
namespace OperatorRepository
{
    internal static partial class UserSessionProvider
    {
        internal static object GetDataSourceInfo() => "[str:UserSessionProvider.GetDataSourceInfo]";
        internal static object GetLoginInfo() => "[str:UserSessionProvider.GetLoginInfo]";
    }
}
namespace NavigationStore
{
    internal static partial class ConfigProvider
    {
        internal static object GetDepartmentList() => "[str:ConfigProvider.GetDepartmentList]";
        internal static object GetSiteList() => "[str:ConfigProvider.GetSiteList]";
    }
}
namespace ApiFacade
{
    internal static partial class SessionProvider
    {
        internal static object GetRegistryValue() => "[str:SessionProvider.GetRegistryValue]";
        internal static object GetRegistryHandle() => "[str:SessionProvider.GetRegistryHandle]";
        internal static object GetContext() => "[str:SessionProvider.GetContext]";
        internal static object GetSessionData() => "[str:SessionProvider.GetSessionData]";
    }
}
namespace App.Localization
{
    internal static class StringResources
    {
        internal static object ResourceText11970() => "[str:StringResources.ResourceText11970]";
        internal static object ResourceText11988() => "[str:StringResources.ResourceText11988]";
        internal static object ResourceText12006() => "[str:StringResources.ResourceText12006]";
        internal static object ResourceText12024() => "[str:StringResources.ResourceText12024]";
        internal static object ResourceText12042() => "[str:StringResources.ResourceText12042]";
        internal static object ResourceText12060() => "[str:StringResources.ResourceText12060]";
        internal static object ResourceText12078() => "[str:StringResources.ResourceText12078]";
        internal static object ResourceText12096() => "[str:StringResources.ResourceText12096]";
        internal static object ResourceText12116() => "[str:StringResources.ResourceText12116]";
        internal static object ResourceText12156() => "[str:StringResources.ResourceText12156]";
        internal static object ResourceText12176() => "[str:StringResources.ResourceText12176]";
        internal static object ResourceText12196() => "[str:StringResources.ResourceText12196]";
        internal static object ResourceText12256() => "[str:StringResources.ResourceText12256]";
        internal static object ResourceText12276() => "[str:StringResources.ResourceText12276]";
        internal static object ResourceText12296() => "[str:StringResources.ResourceText12296]";
        internal static object ResourceText12316() => "[str:StringResources.ResourceText12316]";
        internal static object ResourceText12336() => "[str:StringResources.ResourceText12336]";
        internal static object ResourceText12356() => "[str:StringResources.ResourceText12356]";
        internal static object ResourceText12376() => "[str:StringResources.ResourceText12376]";
        internal static object ResourceText12396() => "[str:StringResources.ResourceText12396]";
        internal static object ResourceText12416() => "[str:StringResources.ResourceText12416]";
        internal static object ResourceText12436() => "[str:StringResources.ResourceText12436]";
        internal static object ResourceText12456() => "[str:StringResources.ResourceText12456]";
        internal static object ResourceText12476() => "[str:StringResources.ResourceText12476]";
        internal static object ResourceText12516() => "[str:StringResources.ResourceText12516]";
        internal static object ResourceText12534() => "[str:StringResources.ResourceText12534]";
        internal static object ResourceText12552() => "[str:StringResources.ResourceText12552]";
        internal static object ResourceText12572() => "[str:StringResources.ResourceText12572]";
    }
}
