/*
 * Builds query-string fragments from PeldaRio's CDNHTTP and SN, and combines, adds, removes and
 * tests permission values stored as bit flags in long integers. CheckSitePurview reads
 * PeldaRio.SITEPV and writes it when it is zero.
 */
using System;
using System.Management;
using System.Data.SQLite;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace LRSystemConfig
{
    class CommonClass
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CdnQuery()
        {
            string str = "?";

            // Returns "?sn=<SN>&" or just "?", so either result can be followed directly by the
            // next parameter.
            if (PeldaRio.CDNHTTP == true)
                str = "?sn=" + PeldaRio.SN + "&"; ;

            return str;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CdnQuery2()
        {
            string str = "";

            // Returns "&sn=<SN>" or an empty string, for appending after parameters already in the
            // query.
            if (PeldaRio.CDNHTTP == true)
                str = "&sn=" + PeldaRio.SN;

            return str;
        }

        /// <summary>
        /// 获取用户权限值
        /// </summary>
        /// <param name="sqr">系统权限( 对应系统服务器数据库的权限 )</param>
        /// <param name="cqr">个人权限( 对应客户端数据库的权限 )</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long GetPurview(long sqr, long cqr)
        {

            // Only bits set in both values survive, e.g. 6 (110) and 3 (011) give 2 (010).
            return sqr & cqr;
        }
        /// <summary>
        /// 检查站点权限
        /// </summary>
        /// <param name="p">判断站点权限值</param>
        /// <returns>true/false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckSitePurview(SitePurview p)
        {
            // A zero value is replaced by a fixed default before testing, so this check can change
            // shared state.
            if (PeldaRio.SITEPV == 0)
            {
                PeldaRio.SITEPV = 65467;
            }

            return (PeldaRio.SITEPV & (long)p) > 0;
        }

        /// <summary>
        /// 生成机器码
        /// </summary>
        /// <returns>机器码</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildClientDISKID()
        {
            string randomCode = CheckData.DISKID;

            // Reuses CheckData.DISKID when it is set; otherwise the code is the tick count
            // followed by a random number in 10000..99998, and it is not stored back.
            if (string.IsNullOrEmpty(randomCode))
            {
                DateTime now = DateTime.Now;
                randomCode = now.Ticks.ToString() + new Random().Next(10000, 99999).ToString();
            }

            return randomCode;
        }

        /// <summary>
        /// 增加权限
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long AddPurview(long a, long b)
        {
            long newP;

            // Any shared bit leaves a unchanged: a=5 (101), b=2 (010) gives 7, while a=5, b=4
            // gives 5.
            if ((a & b) > 0)
                newP = a;
            else
                newP = a + b;

            return newP;
        }
        /// <summary>
        /// 去除权限
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long RemovePurview(long a, long b)
        {
            long newP;

            // Subtracts only when a bit overlaps: a=5, b=4 gives 1, while a=5, b=2 gives 5.
            if ((a & b) > 0)
                newP = a - b;
            else
                newP = a;

            return newP;
        }
    }
}
