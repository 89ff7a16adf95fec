/*
 * Holds process-wide static state: identifiers for the current site, user and target, counters and
 * flags, and three shared pool objects. The pools start null until Init runs, so Init must be
 * called at startup before anything reads them. Init creates the pools, raises the thread pool
 * limits and starts a background thread running CommonTask.PlaySound. A failure inside Init is
 * logged rather than thrown, so pools created before the failure stay set and later ones stay
 * null. LocalDataPath builds a folder under the user's Documents directory each time it is read.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using MivoLia.Codes.Pool;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using MivoLia.Codes.Common;
using System.IO;

namespace MivoLia.Codes
{
    class AsApplication
    {
        public static bool IsDebug = false;
        /// <summary>
        /// 当前窗口打开的对象标识 用于查找聊天，会话等操作
        /// </summary>
        public static string CurrentAppid { get; set; }
        /// <summary>
        /// 发送消感到的目标抖音号
        /// </summary>
        public static string SendAppid { get; set; }
        /// <summary>
        /// 当前站点标识
        /// </summary>
        public static string Siteid { get; set; }

        /// <summary>
        /// 当前登录的用户标识
        /// </summary>
        public static string Userid { get; set; }

        public static JArray Operators { get; set; }
        /// <summary>
        /// Created when the type loads, so unlike the pool fields it is never null.
        /// </summary>
        public static Dictionary<String, String> DicVisitorType = new Dictionary<string, string>();
        public static string VisitorType { get; set; }
        
        /// <summary>
        /// 最大任务数
        /// </summary>
        public static int MaxCount { get; set; }
        /// <summary>
        /// 最后公司消息的时间
        /// </summary>
        public static string CompanyMsxTime { get; set; }

        public static string state = "0";
        public static string IsSuccessOpenFunction = "";
        /// <summary>
        /// 抖音账户信息
        /// </summary>
        public static PoolDouYinAccountList DouYinAccountList = null;
        /// <summary>
        /// 会话列表
        /// </summary>
        public static PoolTalkList TalkList = null;
        /// <summary>
        /// 素材列表
        /// </summary>
        public static PoolSucaiList SucaiList = null;
        public static int ShowCopyVisitorID { get; set; }
        public static string onceagain = "0";
        /// <summary>
        /// 获取程序返回本地数据目录
        /// 如果目录不存在会自动创建
        /// </summary>
        public static string LocalDataPath
        {
            get
            {
                // The trailing backslash lets callers append a file name directly to the result.
                string string1 = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\LR_Data\\";
                // The check runs on every read, so a folder removed while the program runs is
                // recreated on the next access.
                if (!Directory.Exists(string1))
                {
                    Directory.CreateDirectory(string1);
                }
                return string1;
            }
        }




        /// <summary>
        /// 初始化静态对象，进行动作信息
        /// 需要在程序开始运行进行加载
        /// </summary>
        public static void Init()
        {
            try
            {
                TalkList = new PoolTalkList();
                SucaiList = new PoolSucaiList();
                DouYinAccountList = new PoolDouYinAccountList();
                // This limit applies to the whole process: 500 worker threads and 500 I/O
                // completion threads.
                ThreadPool.SetMaxThreads(500, 500);//将最大线程数定为500
                CommonTask task = new CommonTask();
                Thread thread = new Thread(new ThreadStart(CommonTask.PlaySound));
                // As a background thread, it does not keep the process alive after the foreground
                // threads end.
                thread.IsBackground = true;
                thread.Start();
            }
            catch (Exception ex)
            {
                // The exception is swallowed here, so callers get no signal that Init failed
                // partway.
                ErrorLog.AddErrorLog(ex, "AsApplication.Init");
            }
        }
    }
}
