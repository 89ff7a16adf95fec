// Stand-ins for the hidden-string lookups (numeric ids and named hidden values) that the CRM's advanced settings and
// main window call and no file holds. They decode nothing: each returns a marker made from its argument or name, so
// the jobs that need these strings do not work (see README).
namespace CRM.Manage
{
    public partial class AdvancedSetting
    {
        internal static string GetStringById(int id) => "[str:" + id + "]";
        internal static object GetLocalData() => "[str:AdvancedSetting.GetLocalData]";
        internal static object GetUserSession() => "[str:AdvancedSetting.GetUserSession]";
    }
}

namespace SolteTro.LR
{
    public partial class PublicData
    {
        internal static string GetString(int id) => "[str:" + id + "]";
    }
}

namespace ApiFacade
{
    internal static partial class SessionProvider
    {
        internal static object GetDefaultSettings() => "[str:SessionProvider.GetDefaultSettings]";
    }
}

namespace DataHelpers
{
    internal static partial class AccountDataHelper
    {
        internal static object LocalizedString424848() => "[str:AccountDataHelper.LocalizedString424848]";
        internal static object LocalizedString424868() => "[str:AccountDataHelper.LocalizedString424868]";
    }
}
