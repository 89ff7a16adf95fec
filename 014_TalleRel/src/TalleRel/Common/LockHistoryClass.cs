/*
 * Wraps one static monitor shared by all callers, and each LockFlagEnter must be matched by
 * LockFlagExit on the same thread.
 */
using System;
using System.Threading;

namespace TalleRel.Common
{
    /// <summary>
    /// 历史消息监控一致性
    /// </summary>
    public class LockHistoryClass
    {
        private static Object ObjLock = new Object();

        public static void LockFlagEnter()
        {
            Monitor.Enter(ObjLock);
        }

        public static void LockFlagExit()
        {
            Monitor.Exit(ObjLock);
        }

        public static Boolean LockFlagTryEnter()
        {
            // Blocks with no timeout and then releases at once, so it only waits for the current
            // holder to exit.
            Boolean isFlag = Monitor.TryEnter(ObjLock, -1/*Timeout.Infinite*/);
            if (isFlag)
            {
                Monitor.Exit(ObjLock);
            }
            return isFlag;
        }
    }
}
