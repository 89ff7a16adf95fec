/*
 * Holds class-wide static lists of quality report rows by day, account, area, first operator and
 * all operators, plus one shared lock object that two helpers enter and exit through Monitor.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace LRAnalysis.Code.ReportData
{
    public partial class BaiduQuality
    {
        private static readonly object o_SourceVisitors;

        private static List<BaiduQuality.BaiduQualityDay> m_listBaiduQualityeDay;

        private static List<BaiduQuality.BaiduQualityAccount> m_listBaiduQualityeAccount;

        private static List<BaiduQuality.BaiduQualityArea> m_listBaiduQualityArea;

        private static List<BaiduQuality.BaiduQualityOperatorFirst> m_listBaiduQualityOperatorFirst;

        private static List<BaiduQuality.BaiduQualityAllOperator> m_listBaiduQualityAllOperator;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LockFlagEnter()
        {
            // Blocks until this thread holds the lock; each call must be matched by LockFlagExit
            // on the same thread.
            Monitor.Enter(o_SourceVisitors);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LockFlagExit()
        {
            // Monitor.Exit throws SynchronizationLockException when the calling thread does not
            // hold the lock.
            Monitor.Exit(o_SourceVisitors);
        }
    }
}
