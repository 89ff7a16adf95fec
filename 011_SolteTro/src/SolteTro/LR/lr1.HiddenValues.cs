// Stand-ins for the hidden-value hosts (markers made from their names) and for the obfuscator's start-up hooks that
// the LR root classes call and no file holds: the assembly-wide bootstrap (Bootstrap.Bootstrapper) and the
// per-instance hooks each constructor calls have nothing to prepare, so each does nothing. The host classes are
// partial so that other pieces of the part can use and extend them.
namespace Bootstrap
{
    internal static partial class Bootstrapper
    {
        internal static void TQsyR6iz6waTR() { }
    }
}

namespace AppLabels
{
    internal static partial class ClientInfoProvider
    {
        internal static object GetDefaultQueryKey() => "[str:ClientInfoProvider.GetDefaultQueryKey]";
        internal static object GetChatText() => "[str:ClientInfoProvider.GetChatText]";
    }
}

namespace SolteTro.LR
{
    /// <summary>The ByteDance/Douyin relay's address, a hidden string (a marker).</summary>
    internal static class ParamsUtilPartSeven
    {
        internal static readonly string DouYinUrl = "[str:ParamsUtilPartSeven.DouYinUrl]";
    }

    public partial class ModXiaoHSCardItem
    {
        static void wrCQwqn0W6og0sku7uCh(object item) { }
    }

    public partial class CommonStringCleaner
    {
        static void HL5HVMnCCI7RRZP6WcF1(object cleaner) { }
    }
}
