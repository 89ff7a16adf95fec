/*
 * Wraps one process-wide monitor so callers in other classes can bracket work with LockFlagEnter
 * and LockFlagExit; each Enter must be matched by an Exit on the same thread.
 */
using System.Threading;

namespace ObviNo.Codes.Common
{
    /// <summary>
    /// 线程锁
    /// </summary>
    public class LockHistoryClass
    {
        private static object obj = new object();
        /// <summary>
        /// 启用线程锁
        /// </summary>
        public static void  LockFlagEnter()
        {
            Monitor.Enter(obj);
        }
        /// <summary>
        /// 关闭线程
        /// </summary>
        public static void LockFlagExit()
        {
            Monitor.Exit(obj);
        }
        /// <summary>
        /// 测试线程是否可以获取
        /// </summary>
        /// <returns></returns>
        public static bool LockFlagTryEnter()
        {         
            bool getLock;
            bool hasLock =false;
            // A timeout of -1 waits indefinitely, so this blocks until the lock is free and then
            // releases it at once.
            hasLock=Monitor.TryEnter(obj,-1);
            if (hasLock)
            {
                Monitor.Exit(obj);
            }
            getLock = hasLock;
            return getLock;
        }

    }
}
