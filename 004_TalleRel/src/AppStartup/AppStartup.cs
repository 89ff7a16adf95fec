// STAND-IN for the start-up and text-decoding runtime that the hidden strings of the bridge files come with (not in
// the repo): start-up does nothing, and the decoder decodes nothing: it returns a marker made from its argument.
namespace AppStartup
{
    internal static class AppStartup
    {
        internal static void Initialize() { }

        internal static void ysBpFmnzFCwnY() { }
    }
}

namespace TextDecoding
{
    internal static class TextDecoder
    {
        internal static object Decode(object value) => "[text:" + value + "]";
    }
}

namespace M4lY8ybBvAZZA8RQbV
{
    internal static class YPRSU5iZAlUygPAOLM
    {
        internal static void Warmup() { }
    }
}
