using System.Threading;

namespace MivoLia.Common
{
    /// <summary>
    /// 本地库读写的线程锁
    /// </summary>
    public class LockHistoryClass
    {
        private static readonly object obj = new object();

        public static void LockFlagEnter()
        {
            Monitor.Enter(obj);
        }

        public static void LockFlagExit()
        {
            Monitor.Exit(obj);
        }
    }
}
