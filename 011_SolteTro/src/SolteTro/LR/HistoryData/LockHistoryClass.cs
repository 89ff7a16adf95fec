// The lock that keeps the local history database to one reader or writer at a time (history, contacts and the
// custom-made jobs take it around their work), written from its callers.
using System.Threading;

namespace SolteTro.LR.HistoryData
{
    public static class LockHistoryClass
    {
        static readonly object historyLock = new object();

        public static void LockFlagEnter() => Monitor.Enter(historyLock);

        public static void LockFlagExit()
        {
            if (Monitor.IsEntered(historyLock)) Monitor.Exit(historyLock);
        }
    }
}
