/*
 * Holds the program's process-wide state as static members of a partial class: login and
 * permission values, feature flags, database paths, API endpoint URLs, push-account data and
 * history-window flags. Every member is public and static with no locking, so any code can read or
 * overwrite it at any time. A member read before it is assigned returns its default value. The one
 * computed member, JsonSetting1, also installs itself as Json.NET's global default settings on
 * each read.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using System.Data.SQLite;
using C1.C1Zip;
using System.Timers;
using NPOI.SS.Util;
using System.Linq.Expressions;

namespace ZenteTo
{
    partial class PublicData
    {
        public static string SendAppid { get; set; }//当前活跃推送账号appid

        public static string LrID = "";//栏目id
        public static bool IsDebugType = false;//IsDebugType成功
        public static object WeiboDB;//db api
        public static string LoginName = "";//登录名 api
        public static string LrDataPath = "";//sqlite文件路径 
        public static bool Permission = false;//权限开关 api
        public static string IsAdminPermission;//管理员开关 api
        public static bool IsOpenStopWatch = true;// false或者释放资源就停止timer1秒表服务
        public static bool IsOpenEveryUpdateSqlAndWatch = false;//控制关闭操作SqliteDB文件的同时关闭秒表
        public static string SN = "";//API数据中我们服务器的相关信息
        public static string Serverurl = "";//url
        public static string Lng = "";//语言类型 api

        public static string Userpower = "";//用户权限 api
        public static string Sitepower = "";//站点权限 api

        public static bool Cdnhttp = false;//是否把http地址转成cdn地址

        public static string Friends = "";//账户
        public static string Operators = "";//操作者
        public static string Chatkind = "";//  公众号聊一聊类型

        public static string DBPwd;//DBpwd文件

        public static bool Initcomplete = false;//初始化是否加载完

        public static bool IsFirstUseSqliteDBFile = true;//是否第一次打开文件

        public static string MainServiceDomin;//域名 action


        //测试
        public static string TestServiceURL;//测试域名ip的url
        //pro
        public static string WeiboAutoMsgFlagConfig;//自动回复开关标记api
        /// <summary>
        /// This and the other endpoint fields without an initializer stay null until assigned, so
        /// building a request from them needs configuration to have run first.
        /// </summary>
        public static string AutoMsgRuleAPI;//RUL API
        public static string GetAutoMsgArticlesAndImagesAPI;//多图文
        public static string ArticlesManageAPI;//CMS微博
        public static string SetCustomerInfoAPI; 	//粉丝标签资料列表同步API
        public static string MenuConfigAPI; //菜单操作
        public static string MainServiceURL;   //主API
        public static string SendMessageURL;   //发送消息URL
        public static string WeiboBindInfoURL;    //绑定用户信息URL
        public static string WeiboConfigURL;    //推送账号详细信息URL
        public static string WeiboRecvMsgTypeURL;    //推送消息独立api
        public static string WeiboDetailInfoConfigURL;    //推送账号详细信息独立api

        public static string SetReceiveKFAPI;    //设置接待人员接口api

        public static string SynchronizeSqliteDBData;    //SqliteDb同步数据api
        public static string CheckIsNeedSynchronizeSqliteDBData;    //检测是否需要同步数据api
        public static string SetStatusStatisticsData;    //初始化新朋友api
        public static string MainPageURL;

        /// <summary>
        /// Starts as an empty list rather than null, so it can be iterated or filled before any
        /// account data is loaded; all callers share this one instance.
        /// </summary>
        public static List<JObject> ConfigWeibo = new List<JObject>();//推送账号信息集合

        public static string DBName;    //db名

        public static string DBTemplatePath;    //DB模板路径

        public static List<string> DBTableNames;    //表名

        public static string WeiboHeadImageURL;    //微博头像url




        /// <summary>
        /// Typed as object and cast back on each use; its date options are set only inside the
        /// delegate below, not here at construction.
        /// </summary>
        private static object jsonSetting1 = new JsonSerializerSettings();//WebClientLL.DownloadString方法使用的配置json
        public static JsonSerializerSettings JsonSetting1
        {
            get
            {
                // Each read replaces the global JsonConvert.DefaultSettings delegate. The date
                // format values are written only when Json.NET invokes that delegate, so the
                // instance returned here carries them only after some JsonConvert call using
                // default settings has run. The same instance is returned to every caller, so a
                // change made by one caller is seen by all.
                JsonConvert.DefaultSettings = () =>
                {
                    ((JsonSerializerSettings)jsonSetting1).DateFormatHandling = DateFormatHandling.MicrosoftDateFormat;

                    ((JsonSerializerSettings)jsonSetting1).DateFormatString = "yyyyMMddHHmmssfff";

                    return (JsonSerializerSettings)jsonSetting1;
                };
                return (JsonSerializerSettings)jsonSetting1;
            }
        }

        public static int SynchronizeTime = 300000;// 同步time
        public static int SynchronizeCount = 5000;// 同次同步操作

        /// <summary>
        /// Evaluated once, when the class is initialised. GetCommandLineArgs puts the program path
        /// at index 0, so this is true only when "setjsondata" is the first argument. For "app.exe
        /// setjsondata" it is true; for "app.exe x setjsondata" IndexOf gives 2, and for no such
        /// argument it gives -1, so both are false.
        /// </summary>
        public static bool IsNewClient = Array.IndexOf(Environment.GetCommandLineArgs(), "setjsondata") == 1;//10-14号前老客户端（此表示没有使用该客户端更新过数据）打开sqlite文件时，第一次打开不处理，等客户端重启后再操作db



        public static string SwtArchivesHost;

        public static JObject LastHistoryArgs { get; set; }//最近浏览历史
        public static bool NoPerviewViewHistory { get; set; }//是否不显示最近浏览窗口
        public static bool IsShowApplyInfo { get; set; }//是否显示审核信息窗口
        public static string ApplyInfoState { get; set; }//当前审核状态（是否可以发布）
        /// <summary>
        /// Holds DateTime.MinValue until something assigns it.
        /// </summary>
        public static DateTime AuthMaxtime { get; set; }//保存微博权限的最大有效时间
    }
}
