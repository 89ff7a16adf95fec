/*
 * Holds the client's process-wide settings and shared state as static members: compile-time debug
 * switches, the service host, the signed-in site, user and app IDs, and two gateway cache pools.
 * Init must run after LrDataPath is set, because it points the error log at that path before
 * writing the startup entry.
 */
using BaseCSharp.LocalCache;
using System;
using System.Threading;

namespace LRServiceCenterClient.Code
{
    public static class AsApplication
    {
        /// <summary>
        /// Debug模式
        /// </summary>
        public const bool IsDebug = false;

        /// <summary>
        /// 是否显示调试工具
        /// </summary>
        public const bool ShowDebugTool = false;
        /// <summary>
        /// 站点ID
        /// </summary>
        public static string SiteID { get; set; }
        /// <summary>
        /// 工号ID
        /// </summary>
        public static string UserID { get; set; }
        /// <summary>
        /// 工号SN
        /// </summary>
        public static string SN { get; set; }
        /// <summary>
        /// Admin
        /// </summary>
        public static bool IsAdmin { get; set; }
        /// <summary>
        /// Init reads this as the error-log location, so assign it before calling Init.
        /// </summary>
        public static string LrDataPath { get; set; }

        /// <summary>
        /// LR操作发送应用ID
        /// </summary>
        public static string SendAppid { get; set; }
        /// <summary>
        /// LR操作当前应用ID
        /// </summary>
        public static string CurrentAppid { get; set; }
        /// <summary>
        /// 服务器
        /// </summary>
        public const string ServiceHost = "http://servicecenter.example/";
        /// <summary>
        /// 网关操作列表
        /// </summary>
        public static PoolListBase<CacheOperatorItem> CacheOperatorList = new PoolListBase<CacheOperatorItem>();
        /// <summary>
        /// 网关缓存QRCode列表
        /// </summary>
        public static PoolListBase<CacheQrcodeStateItem> CacheQrcodeStateList = new PoolListBase<CacheQrcodeStateItem>();


        /// <summary>
        /// 应用程序初始化
        /// </summary>
        public static bool Init()
        {
            // Any exception in the setup steps is caught and logged, so Init reports failure by
            // returning false rather than throwing.
            try
            {
                // Caps both worker and I/O completion threads at 500 for the whole process.
                ThreadPool.SetMaxThreads(500, 500);
                // Set before the first AddLog call so that the startup entry is written under
                // LrDataPath.
                ErrorLog.FilePath = LrDataPath;
                ErrorLog.AddLog("启动程序");

                return true;
            }
            catch (Exception e)
            {
                ErrorLog.AddErrorLog(e, "AsApplication.Init");
                return false;
            }
        }
    }
}
