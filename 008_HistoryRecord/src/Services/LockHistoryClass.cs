/*
 * Guards work with one shared static monitor object; each LockFlagEnter must be matched by a
 * LockFlagExit on the same thread.
 */
using System.Threading;

namespace HistoryRecord.Services
{
    public class LockHistoryClass
    {
        static object _sqlLock;

        public static void LockFlagEnter()
        {
            Monitor.Enter(_sqlLock);
        }
        public static void LockFlagExit()
        {
            Monitor.Exit(_sqlLock);
        }

        public static bool LockFlagTryEnter()
        {
            bool lockFlag= false; // 标记是否进入了锁
            try
            {
                // A timeout of -1 waits without limit, and finally releases the lock before
                // returning, so true means the lock was obtained, not that it is still held.
                lockFlag = Monitor.TryEnter(_sqlLock, -1);
                return lockFlag;
            }
            finally
            {
                if(lockFlag)
                {
                    Monitor.Exit(_sqlLock);
                }
            }
        }
        static LockHistoryClass()
        {
            _sqlLock = new object();
        }
    }
}
