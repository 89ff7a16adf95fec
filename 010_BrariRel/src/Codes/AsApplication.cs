/*
 * Holds process-wide static state for the app: launch values that Program.Main copies in from its
 * decoded arguments, a lookup from visitor-type codes to display names, and a local data folder
 * path. Init raises the thread pool limits once startup has checked the arguments.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using BrariRel.Codes.Common;
using System.Runtime.CompilerServices;
using System.Threading;

namespace BrariRel.Codes
{
    public class AsApplication
    {
        public static bool IsDebug = false;
        public static string CurrentAppid { get; set; } 
        public static string SendAppid { get; set; } 
        public static string Siteid { get; set; } 
        public static string Userid { get; set; } 
        public static string SN { get; set; } 
        public static string Host { get; set; } 
        public static string Operators { get; set; } 
        public static JObject TagInfo { get; set; }
        public static string CopyVisitorID { get; set; }
        public static int ShowCopyVisitorID{ get; set; }
        /// <summary>
        /// Maps visitor-type codes to URL-decoded display names; Main adds entries by position and
        /// keeps the first name for a repeated code.
        /// </summary>
        public static Dictionary<string, string> DicVisitorType = new Dictionary<string, string>();
        /// <summary>
        /// 数据库存储的目录
        /// </summary>
        public static string LocalDataPath
        {
            get
            {
                // Each read rebuilds the path under the user's Personal folder and creates it if
                // missing, so callers always get an existing directory.
                var path = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/LrFileSys/torvono_archive";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Init()
        {
            try
            {
                // Caps worker and completion-port threads at 500 each; any exception is only
                // logged and startup goes on.
                System.Threading.ThreadPool.SetMaxThreads(500, 500);
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "初始化");
            }
        }
    }
}
