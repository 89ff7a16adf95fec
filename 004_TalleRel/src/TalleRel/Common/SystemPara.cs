using System;

namespace TalleRel.Common
{
    /// <summary>
    /// Process-wide static settings shared by every form; values persist for the whole session and
    /// are not synchronized between threads.
    /// </summary>
    public class SystemPara
    {
        public static string Version;

        /// <summary>
        /// Const, so it is compiled into callers; every ServiceHelper endpoint address is this
        /// value with a file name appended, so it must end with a slash.
        /// </summary>
        public const string ServerAddress = "https://service.example/api/";
       /// <summary>
       /// The token is appended directly after "access_token=", so callers must supply it already
       /// URL-safe.
       /// </summary>
       public const string SYSTEM_NeedVeryMuchCodeURL = "https://api.weixin.qq.com/wxa/getwxacodeunlimit?access_token=";
        public static string CompanyMsxTime = "";
        /// <summary>
        ///公司ID
        /// </summary>
        public static string Siteid = "";
        public static string UserName = "";
        public static string SendappId = "";

        /// <summary>
        /// Starts empty rather than null so readers can enumerate it before any user list is
        /// loaded.
        /// </summary>
        public static Newtonsoft.Json.Linq.JArray Users = new Newtonsoft.Json.Linq.JArray();
        /// <summary>
        /// 错误日志路径
        /// </summary>
        public static string ErrorPath;

        /// <summary>
        /// 错误日志信息
        /// </summary>
        public static string Error = "";

        /// <summary>
        /// 注册公司是否是第一突然进入留言页面
        /// </summary>
        public static string IfFristJoinMessagePage;

        /// <summary>
        /// 注册公司是否是第一突然进入主页面接待
        /// </summary>
        public static string IfFristJoinHomePage;

        /// <summary>
        /// 当前界面头像是否显示红点
        /// </summary>
        public static bool BisIfShowHongDian = false;

        /// <summary>
        /// 留言是否显示红点
        /// </summary>
        public static bool BisLeaveMessageShowHongDian = false;

        /// <summary>
        ///记录功能是否打开成功 
        /// </summary>
        public static string BisSuccessOpenFunction = "";

        /// <summary>服务中心地址 (the bind-info and access-token calls are made under it)</summary>
        public static string SercenterUrl = "";
        public static string OPERATORS = "";
        public static bool HasVerification;
        public static string strLookHisAuth = "";

        /// <summary>
        /// 判断界面中是否有最大最小化按钮
        /// </summary>
        public static bool BisClickMinMax = false;

    }
}
