using System.Collections.Generic;
using System.Threading;

namespace ObdaRa.Code
{
    /// <summary>One lock per database or file path, shared by every thread of the process.</summary>
    public static class NetLock
    {
        static readonly Dictionary<string, ReaderWriterLock> dbLocks = new Dictionary<string, ReaderWriterLock>();
        static readonly Dictionary<string, object> fileLocks = new Dictionary<string, object>();

        public static ReaderWriterLock GetLockSqliteDB(string key, int timeout)
        {
            lock (dbLocks)
            {
                if (!dbLocks.TryGetValue(key ?? "", out var l)) dbLocks[key ?? ""] = l = new ReaderWriterLock();
                return l;
            }
        }

        public static object GetLockObject(string key, int timeout)
        {
            lock (fileLocks)
            {
                if (!fileLocks.TryGetValue(key ?? "", out var o)) fileLocks[key ?? ""] = o = new object();
                return o;
            }
        }
    }
}
