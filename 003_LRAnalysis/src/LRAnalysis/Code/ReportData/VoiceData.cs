/*
 * Parses and rebuilds separator-delimited count strings and pipe-separated kind lists, and drives
 * a cancellable sync of VoiceDayTime data for a date range. The static lock object and the static
 * lists are shared by all instances of the partial class. The sync walks the periods returned by
 * DateRangeProvider and passes each one, along with the worker, to SyncVoiceDayTimeData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace LRAnalysis.Code.ReportData
{
    public partial class VoiceData
    {
        #region 线程控制

        private static readonly object o_SourceVisitors = new object();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LockFlagEnter()
        {
            // Monitor.Enter and Monitor.Exit must be paired on the same thread, so each
            // LockFlagEnter call needs a matching LockFlagExit.
            Monitor.Enter(o_SourceVisitors);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LockFlagExit()
        {
            Monitor.Exit(o_SourceVisitors);
        }

        #endregion

        /// <summary>
        /// Static, so these lists are shared by every VoiceData instance.
        /// </summary>
        private static List<VoiceDayTime> m_listVoiceDayTime;
        private static List<VoiceSourceDay> m_listVoiceSourceDay;
        private static List<VoiceDomainDay> m_listVoiceDomainDay;
        #region 探查及同步处理（趋势、Top10）

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dictionary<int, int> GetTurnEffecatValue(object strResult)
        {
            if (strResult == null || strResult.ToString().Trim().Length == 0)
            {
                return new Dictionary<int, int>();
            }

            // Each separator is a one-character string decoded from a single byte. Pairs are split
            // by the second separator, and key from value by the first.
            byte[] bTurnRingCompDot = {0x08};
            var strTurnRingCompDot = Encoding.UTF8.GetString(bTurnRingCompDot);
            byte[] bTurnRingCompSec = {0x1B};
            var strTurnRingCompSec = Encoding.UTF8.GetString(bTurnRingCompSec);
            Dictionary<int, int> result = new Dictionary<int, int>();
            var strProbes = strResult.ToString().Split(strTurnRingCompSec.ToCharArray(),
                                                       StringSplitOptions.RemoveEmptyEntries);
            foreach (var strProbe in strProbes)
            {
                var decCounts = strProbe.Split(strTurnRingCompDot.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // Entries that do not split into exactly two parts are skipped. A part that fails
                // to parse becomes 0, because TryParse sets its out value to 0 on failure.
                if (decCounts.Length != 2)
                    continue;
                int key;
                int.TryParse(decCounts[0], out key);
                int value;
                int.TryParse(decCounts[1], out value);
                // Repeated keys are summed. For example, pairs 1,5 then 1,3 then 2,4 give {1:8,
                // 2:4}.
                if (result.ContainsKey(key))
                {
                    result[key] += value;
                }
                else
                {
                    result.Add(key, value);
                }
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetTurnEffectResult(Dictionary<int, int> dic)
        {
            if (dic.Count == 0)
            {
                return "";
            }

            byte[] bTurnRingCompDot = { 0x08 };
            var strTurnRingCompDot = Encoding.UTF8.GetString(bTurnRingCompDot);
            byte[] bTurnRingCompSec = { 0x1B };
            var strTurnRingCompSec = Encoding.UTF8.GetString(bTurnRingCompSec);
            // This reverses GetTurnEffecatValue using the same two separators, in the dictionary's
            // enumeration order. An empty dictionary gives an empty string.
            var strresult = string.Join(strTurnRingCompSec, dic.Select(kv => kv.Key + strTurnRingCompDot + kv.Value));
            return strresult;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<int> GetSidKind(object strSidKind)
        {
            if (strSidKind == null || strSidKind.ToString().Trim().Length == 0)
            {
                return new List<int>();
            }

            var parts = strSidKind.ToString().Split(new[] {'|'}, StringSplitOptions.RemoveEmptyEntries);
            var result = new List<int>();
            foreach (var s in parts)
            {
                int kind = -1;
                // When parsing fails, TryParse overwrites the -1 with 0, so a non-numeric part is
                // kept as kind 0. Only negative numbers are dropped.
                int.TryParse(s, out kind);
                if (kind < 0) continue;
                // Duplicates are ignored and first-seen order is kept. For example, "3|1|3|x|-2"
                // gives [3, 1, 0].
                if (!result.Contains(kind))
                {
                    result.Add(kind);
                }
            }

            return result;
        }

        /// <summary>
        /// 统计VoIPTimeDay表的方法实现（同步）
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartSyncVoiceDayTimeData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            foreach (var day in DateRangeProvider.Instance.ListMonthsBetween(dtStart, dtEnd))
            {
                // Cancellation is checked before each period, so periods already synced stay done
                // and the rest are skipped.
                if (worker.CancellationPending) return;
                SyncVoiceDayTimeData(day, worker);
            }
        }

        #endregion
    }
}
