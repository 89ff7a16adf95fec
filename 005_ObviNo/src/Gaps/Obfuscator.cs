// Stand-ins for the obfuscator's own bootstrap calls (its runtime is not in the repository): they do
// nothing but exist, so the constructors that call them run.
namespace HostInitializer
{
    internal static class FZ6JdDM60j6NuZvNGR
    {
        internal static void R3RtpPHzjPlFF() { }
    }
}

namespace WeChatBridge
{
    internal partial class WeChatMessenger
    {
        private static void sPtGGnF1Yff1h1vyby0(object o) { }
    }
}

namespace WeChatBridge2
{
    internal partial class WeChatJsBridge
    {
        private static void InitializeJsObject(object o) { }
    }
}
