// The program's debug loggers (MyDeBug in the launcher, DebugLogger in the window code), called everywhere but not
// in the first commit: both write the message to the trace output.
namespace SolteTro
{
    public static class MyDeBug
    {
        public static void debug(string msg) { System.Diagnostics.Trace.WriteLine(msg); }
        public static void debug(System.Exception ex) { debug(ex.ToString()); }
        public static void debugSynchronized(string msg) { lock (typeof(MyDeBug)) debug(msg); }
    }
}

namespace SolteTro.LR
{
    public static class DebugLogger
    {
        public static void debug(string msg) { System.Diagnostics.Trace.WriteLine(msg); }
        public static void debug(System.Exception ex) { debug(ex.ToString()); }
    }
}
