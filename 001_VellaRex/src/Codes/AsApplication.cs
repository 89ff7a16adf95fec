using System;
using System.IO;
using System.Threading;
using Newtonsoft.Json.Linq;
using VellaRex.Codes.Pool;

namespace VellaRex.Codes
{
    /// <summary>
    /// 程序全局状态（启动参数、授权状态、小红书账号与粉丝缓存）
    /// </summary>
    public class AsApplication
    {
        public static bool IsDebug = false;
        public static string CurrentAppid { get; set; }
        public static string SendAppid { get; set; }
        public static string Siteid { get; set; }
        public static string Userid { get; set; }
        public static string Token { get; set; }
        public static string VisitorType { get; set; }
        /// <summary>
        /// 档案服务地址（启动参数 swtarchiveshost）
        /// </summary>
        public static string SwtArchivesHost { get; set; }
        public static JArray Operators { get; set; }
        public static int MaxCount { get; set; }
        public static string CompanyMsxTime { get; set; }
        public static string state = "0";
        public static string IsSuccessOpenFunction = "";
        /// <summary>
        /// 设置接口地址
        /// </summary>
        public static string OFFICIAL_URL = "http://api.sample.example";
        /// <summary>
        /// 评论同步进行中
        /// </summary>
        public static bool SysPushcommentFlag = false;
        public static PoolXiaoHSList poolXiaoHSList = null;
        public static PoolXiaoHSFansList poolXiaoHSFansList = null;

        /// <summary>
        /// 本地数据目录，不存在时创建
        /// </summary>
        public static string LocalDataPath
        {
            get
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\LR_Data\\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        /// <summary>
        /// 初始化缓存对象，程序开始运行时调用
        /// </summary>
        public static void Init()
        {
            try
            {
                poolXiaoHSList = new PoolXiaoHSList();
                poolXiaoHSFansList = new PoolXiaoHSFansList();
                ThreadPool.SetMaxThreads(500, 500);
            }
            catch (Exception ex)
            {
                Common.ErrorLog.AddErrorLog(ex, "AsApplication.Init");
            }
        }
    }
}
