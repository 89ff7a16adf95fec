using Newtonsoft.Json;
using System;
using ObviNo.Codes.Common;
using Newtonsoft.Json.Linq;

namespace ObviNo.Codes.Common
{
    /// <summary>
    /// Process-wide session state held in static fields. Login and configuration code fill these
    /// values, and any form or thread can read or change them with no locking. The string constants
    /// are fixed function codes. SendAppid is the only wrapped value, and it adds no checks.
    /// </summary>
    public class PublicData
    {
        #region 程序运行数据
        /// <summary>
        /// 当前站点Id
        /// </summary>
        public static string SiteID;
        /// <summary>
        /// 当前微博数据库地址
        /// </summary>
        public static string WeiboDB;
        /// <summary>
        /// 当前微信数据库地址
        /// </summary>
        public static string WxDB;
        /// <summary>
        /// 当前登陆ID
        /// </summary>
        public static string UserID;
        /// <summary>
        /// 功能开通时设置为1 0为未开启
        /// </summary>
        public static int IsSuccessOpenFunction = 0;
        /// <summary>
        /// 联系人与消息DB文件存储位置
        /// </summary>
        public static string LrDataPath;
        /// <summary>
        /// 客服账号具有数据权限
        /// </summary>
        public static string IsAdminPermission;
        /// <summary>
        /// 是否开启性能计时
        /// </summary>
        public static bool IsOpenStopWatch = true; 
        #endregion
        #region 调试使用手动修改
        /// <summary>
        /// 发送微信ID
        /// </summary>
        private static String sendAppid;
        /// <summary>
        /// 是否开启性能计时
        /// </summary>
        public static bool IsOpenEveryUpdateSqlAndWatch = false;
        ///20210512------添加微信扫码后绑定内置系统帐号---begin
        public static string SN;
        ///20210512------添加微信扫码后绑定内置系统帐号---end
        #region ----旧系统原版----
        /// <summary>
        /// 框架网关地址
        /// </summary>
        public static string Serverurl = "";
        #endregion
        #endregion
        #region 功能码(企业微信)
        /// <summary>
        /// 微信开通成功获取AppId
        /// </summary>
        public const string WeChatBind = "42b27a42a09544a6a8057ac0d77ef4c7";
        /// <summary>
        /// 微信取消绑定调用
        /// </summary>
        public const string WeChatUnBind = "42bb34da3b4f4a7f9bb2615d5cf11f46";
        /// <summary>
        /// 修改微信设置
        /// </summary>
        public const string WeChatSettingChange = "d622c084553c41e6a5675d0e2396663e";
        /// <summary>
        /// 发送微信Appid
        /// </summary>
        public static string SendAppid
        {
            // Returns the stored value as is; it stays null until something sets it.
            get
            {
                return sendAppid;
            }

            // Any value is accepted, including null, and replaces the previous one for the whole
            // process.
            set
            {
                sendAppid = value;
            }
        }
        #endregion
        #region 变量
        /// <summary>
        /// 是否是系统管理员
        /// </summary>
        public static bool IsAdmin = false;
        /// <summary>
        /// 是否可以查看历史记录
        /// </summary>
        public static bool IsSeeHistory = false;
        /// <summary>
        /// 蓝兔用户信息备注（VisitorType和Operators）
        /// </summary>
        public static JObject JoAuthInfo { get; set; }
        /// <summary>
        /// 红犬用户信息
        /// </summary>
        public static JObject TagInfo = null;
        /// <summary>
        /// 访客来源
        /// </summary>
        public static JArray ChatTypeInfo = new JArray();
        /// <summary>
        /// 蓝兔用户信息备注（VisitorType）
        /// </summary>
        public static string VisitorType { get; set; }
        /// <summary>
        /// 蓝兔用户信息备注（Operators）
        /// </summary>
        public static string Operators { get; set; }
        #region 数据库
        /// <summary>
        /// 数据库密码
        /// </summary>
        public static string DBPwd = "";
        /// <summary>
        /// 数据库名称
        /// </summary>
        public static string DBName;
        /// <summary>
        /// 国际化数据模板路径
        /// </summary>
        public static string DBTemplatePath;
        #endregion
        #region 同步设置
        /// <summary>
        /// 同步时间
        /// </summary>
        public static int SynchronizeTime = 300000;
        #endregion
        #endregion
        #region 一期未开通变量
        /// <summary>
        /// 访客归档地址
        /// </summary>
        public static string SwtArchivesHost;

        /// <summary>
        /// 站点软件年费是否过期
        /// </summary>
        public static bool isSitePastDue = false;
         /// <summary>
         /// 当前所选的appid
         /// </summary>
        public static string CurrentAppid = "";
        #endregion
    }
} 
