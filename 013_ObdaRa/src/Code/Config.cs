/*
 * Holds the client's account, authorization and server settings. The constructor sets defaults so
 * that strings start empty and collections start as empty JSON arrays rather than null. Beyond the
 * plain properties, it works out where local data lives: a per-site folder under the user's
 * Personal folder, created on demand, and a fixed static database file path. The debug and
 * developer-tool flags have private setters, so only code in this partial class can change them.
 */
using System;
using System.IO;
using System.IO.Compression;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.Remoting;
using System.Web.Security;
using System.Management;

namespace ObdaRa.Code
{
    /// <summary>
    /// 配置信息实体
    /// </summary>
    public partial class Config
    {
        /// <summary>
        /// 是否开启控制台日志
        /// </summary>
        public static bool IsOpenSyncDataLog = false;
        /// <summary>
        /// 是否开启debug模式
        /// </summary>
        public bool IsDebug { get; private set; }
        /// <summary>
        /// 是否显示开发人员工具(Ctrl+D)
        /// </summary>
        public bool IsShowDevTool { get; private set; }
        /// <summary>
        /// 当前账户的主服务器地址
        /// </summary>
        public string MainServerHost { get; set; }
        /// <summary>
        /// 档案中心服务器地址
        /// </summary>
        public string ArchivesHost { get; set; }
        /// <summary>
        /// 当前账户的appid
        /// </summary>
        public string SendAppid { get; set; }
        /// <summary>
        /// 当前账户的appid
        /// </summary>
        public string CurrentAppid { get; set; }
        /// <summary>
        /// 站点id
        /// </summary>
        public string SiteID { get; set; }
        /// <summary>
        /// 用户id
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 登录机器码
        /// </summary>
        public string SN { get; set; }
        /// <summary>
        /// 开通时间
        /// </summary>
        public DateTime OpenTime { get; set; }
        /// <summary>
        /// 是否是管理员
        /// </summary>
        public bool IsAdmin { get; set; }

        /// <summary>
        /// 是否授权
        /// </summary>
        public bool IsAuth { get; set; }
        /// <summary>
        /// 授权最大时间
        /// </summary>
        public DateTime AuthMaxTime { get; set; }
        /// <summary>
        /// 当前客户端CorpId
        /// </summary>
        public string CorpId { get; set; }
        /// <summary>
        /// 当前账户支持的机器人列表
        /// </summary>
        public JArray AppList { get; set; }
        /// <summary>
        /// 当前用户已经收藏的客服
        /// </summary>
        public JArray Accounts { get; set; }
        /// <summary>
        /// 当前用户已收藏的客服链接
        /// </summary>
        public JArray AccountUrls { get; set; }
        /// <summary>
        /// 当前用户的分组集合
        /// </summary>
        public JArray Operators { get; set; }

        /// <summary>
        /// 客户端数据存放目录
        /// </summary>
        public string LocalDataPath
        {
            // Each read rebuilds the path and checks the disk, creating the folder if it is
            // missing. A returned path therefore names an existing folder, and a failure to create
            // it surfaces as an exception from the getter.
            get
            {
                string path = string.Empty;
                // The site ID comes from AsApplication.Config, not from this instance, so the
                // result depends on that object even when read through another Config. Example: a
                // site ID of 42 gives Personal\TelneFenExtentionOpenApi\42V6.1.0.1.
                if (!string.IsNullOrEmpty(AsApplication.Config.SiteID))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "TelneFenExtentionOpenApi", AsApplication.Config.SiteID + "V6.1.0.1");
                }
                else
                {
                    // Without a site ID, every read returns this one folder under the same root.
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "TelneFenExtentionOpenApi", "clientsettings.db");
                }
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }
        /// <summary>
        /// 数据库文件地址
        /// </summary>
        public static string DBFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "TelneFenExtentionOpenApi", "clientsettings.db");

        /// <summary>
        /// The defaults leave the instance unauthorized and non-admin, and account details are
        /// assigned later through the public setters.
        /// </summary>
        public Config()
        {
            IsDebug = false;
            IsShowDevTool = false;
            MainServerHost = "";
            SendAppid = "";
            CurrentAppid = "";
            SiteID = "";
            UserID = "";
            SN = "";
            // OpenTime starts at the latest possible date and AuthMaxTime at the earliest. Until
            // real values are assigned, any actual date compares as earlier than OpenTime and
            // later than AuthMaxTime.
            OpenTime = DateTime.MaxValue;
            IsAdmin = false;
            IsAuth = false;
            AuthMaxTime = DateTime.MinValue;
            CorpId = "";
            // Starting these lists as empty arrays lets callers enumerate or count them without
            // null checks.
            AppList = new JArray();
            Accounts = new JArray();
            AccountUrls = new JArray();
            Operators = new JArray();
            ArchivesHost = "";
        }
    }
}
