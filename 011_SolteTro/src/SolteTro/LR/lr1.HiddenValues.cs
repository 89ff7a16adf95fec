// Stand-ins for the obfuscator's start-up hooks that the LR root classes call and no file holds: the assembly-wide
// bootstrap (Bootstrap.Bootstrapper) and the per-instance hooks each constructor calls. There is nothing to prepare,
// so each does nothing. The host class is partial so that other pieces of the part can use and extend it.
namespace Bootstrap
{
    internal static partial class Bootstrapper
    {
        internal static void TQsyR6iz6waTR() { }
    }
}

namespace SolteTro.LR
{
    public partial class ModXiaoHSCardItem
    {
        static void wrCQwqn0W6og0sku7uCh(object item) { }
    }

    public partial class CommonStringCleaner
    {
        static void HL5HVMnCCI7RRZP6WcF1(object cleaner) { }
    }

    public partial class ServiceCenterConfigDataCache
    {
        static void InitializeInstance(object cache) { }
    }
}
