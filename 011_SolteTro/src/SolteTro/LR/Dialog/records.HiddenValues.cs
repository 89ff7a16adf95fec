// Members of the obfuscated hidden-value hosts that RecordsSqliteFrm's wrappers call and no piece holds. Stand-ins:
// each returns a marker made from its name; nothing is decoded.
namespace ApiFacade
{
    internal static partial class SessionProvider
    {
        internal static object GetMachineId() => "[str:SessionProvider.GetMachineId]";
    }
}
namespace ConfigHost2
{
    internal static partial class OnlineState
    {
        internal static object GetDatabasePath() => "[str:OnlineState.GetDatabasePath]";
    }
}
namespace CacheServices
{
    internal static partial class CacheHelper
    {
        internal static object GetInstance() => "[str:CacheHelper.GetInstance]";
        internal static object oB2yyCKfHTi() => "[str:CacheHelper.oB2yyCKfHTi]";
    }
}
namespace CatalogHost
{
    internal static partial class CatalogSource
    {
        internal static object Stg3ORfatlv() => "[str:CatalogSource.Stg3ORfatlv]";
        internal static object HyW3OS6c9OY() => "[str:CatalogSource.HyW3OS6c9OY]";
        internal static object VKT3Z39vi3n() => "[str:CatalogSource.VKT3Z39vi3n]";
        internal static object S4M3ZwD11I9() => "[str:CatalogSource.S4M3ZwD11I9]";
        internal static object LZI3ZfpT19t() => "[str:CatalogSource.LZI3ZfpT19t]";
    }
}
namespace AttackServices
{
    internal static partial class AttackQueries
    {
        internal static object BPswWMKekCR() => "[str:AttackQueries.BPswWMKekCR]";
        internal static object CuIwWOhJZXP() => "[str:AttackQueries.CuIwWOhJZXP]";
    }
}
