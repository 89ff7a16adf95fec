/*
 * Holds process-wide static settings and session state. These are a constant base address that
 * ServiceHelper appends endpoint names to, and mutable fields for the current site, user,
 * page-load flags and red-dot flags. Every field is public and static with no locking, so any code
 * can read or overwrite it at any time. Strings start empty and booleans start false.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net.NetworkInformation;


namespace TalleRel.Common
{
    public class SystemPara
    {

        /// <summary>
        /// 2020-12-21 版本说明
        /// (类型，优先级，说明)
        /// (1-更新，微信发布审核问题 2-更新新功能 3-更新功能25002 4-更新功能 5-系统修复,是否强制更新,标注时间)
        /// update in 2020-12-21  1,1,更新，微信发布审核问题 1,0,20201222
        ///2021-01-07  强制更新
        /// 2021-10-13   OpenWeb_Chat
        /// 2021-11-10  系统修复，以前版本会中断 api
        /// 2022-9-30  函数修复 HttpRhequest
        /// </summary>
        public static string Version = $"1,1,{"2022-09-30"}";

        /// <summary>
        /// The trailing slash is required, because endpoint names are appended with no separator.
        /// Being const, the value is compiled into every caller.
        /// </summary>
        public const string ServerAddress = "https://cloud-service.example/api/";//服务地址

        public const string SYSTEM_NeedVeryMuchCodeURL = " https://developer.toutiao.com/api/apps/qrcode";//需要授权的URL

        public static string CompanyMsxTime = "";

        public static string Siteid = "";

        public static string UserName = "";

        public static string SendappId = "";
        /// <summary>
        /// A single shared JArray instance, empty until some code adds to it.
        /// </summary>
        public static JArray Users = new JArray();

        /// <summary>
        /// Worked out once, at type initialization, from the current user's personal folder.
        /// </summary>
        public static string ErrorPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
           "系统问题上报.txt");

        public static string Error = "";

        /// <summary>
        /// Stored as the strings "0" or "1", not as a bool, so any check must compare strings.
        /// </summary>
        public static  string IfFristJoinMessagePage = "1";   //首次加载联系方式页面 0 没加载 1 加载

        public static string IfFristJoinHomePage = "1";  //首次加载主页 0 没加载 1 加载

        public static bool BisIfShowHongDian = false;//是否显示首页红点

        public static bool BisLeaveMessageShowHongDian = false;//是否显示留言管理红点

        public static string BisSuccessOpenFunction = "";//是否成功开通基础功能权限，部分附加功能交易后开通
    }
}
