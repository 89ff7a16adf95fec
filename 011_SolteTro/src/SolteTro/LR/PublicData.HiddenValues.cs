// Hidden-value hosts PublicData's helpers read (obfuscated providers no file holds): they decode nothing and return a
// marker made from their name, so the jobs that need these values do not work (see README).
namespace ApiFacade
{
    internal static partial class SessionProvider
    {
        internal static object QueryValueOne() => "[str:SessionProvider.QueryValueOne]";
        internal static object QueryValueTwo() => "[str:SessionProvider.QueryValueTwo]";
        internal static object QueryValueThree() => "[str:SessionProvider.QueryValueThree]";
        internal static object QueryValueFour() => "[str:SessionProvider.QueryValueFour]";
        internal static object QueryValueFive() => "[str:SessionProvider.QueryValueFive]";
    }
}
namespace ServiceLocator
{
    internal static partial class RemoteService
    {
        internal static object GetHardwareInfo() => "[str:RemoteService.GetHardwareInfo]";
    }
}
