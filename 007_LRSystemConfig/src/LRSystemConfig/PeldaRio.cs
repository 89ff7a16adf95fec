/*
 * Holds process-wide settings and session values as public static fields that any code can read or
 * overwrite; CommonClass reads SN, CDNHTTP and SITEPV from here. The static constructor runs
 * before the first access to any field and fills in defaults, so its strings start empty rather
 * than null and the permission longs start at fixed values. The two fields it does not assign,
 * ISYIAITAOUSER and LEAVINGMESSAGECOUNT, keep the runtime defaults false and 0.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace LRSystemConfig
{
    public class PeldaRio
    {
        public static string SITEID;
        public static string USERID;
        public static string ISADMIN;
        public static string LRDATAPATH;
        public static string LRPATH;
        public static string SN;
        public static string SWT_SERVER_HOST;
        public static string SWT_WEBSHOWHOST;
        /// <summary>
        /// When true, CommonClass.CdnQuery and CdnQuery2 add sn=SN to the query strings they build.
        /// </summary>
        public static bool CDNHTTP;
        public static string LNG;
        /// <summary>
        /// Site permission bits tested by CommonClass.CheckSitePurview, which swaps a value of 0
        /// for a fixed default.
        /// </summary>
        public static long SITEPV;
        public static bool ISBRILADORUSER;
        public static bool ISYIAITAOUSER;
        public static string OPERATORS;
        public static long OPERATOR_PURVIEW;
        public static int SWT_APPID;
        public static string SWT_INTERNAL_SERVER;
        public static string SWT_WXVERIFY_APPID;
        public static string SWT_WXVERIFY_SERVER_HOST;
        /// <summary>
        /// 绑定的客户账号id
        /// </summary>
        public static string ACCOUNTUSERID;
        /// <summary>
        /// 绑定的客户账号sn
        /// </summary>
        public static string ACCOUNTSN;
        /// <summary>
        /// 微信是否强制绑定
        /// </summary>
        public static bool ISFORCEWXBIND;
        /// <summary>
        /// 控件版本
        /// </summary>
        public static string KFVERISON;
        /// <summary>
        /// 是否连多个站点
        /// </summary>
        public static bool ISMORESITE;
        /// <summary>
        /// 当前客服打开哪个窗口（默认为：default，财务：finance）
        /// </summary>
        public static string PAGETYPE;
        //远程访问文件的域名
        public static string SWT_ARCHIVES_SERVER_HOST;
        /// <summary>
        /// 请使用UserPurview_new，存储客服权限的格式有变化
        /// </summary>
        public static long UserPurview;
        /// <summary>
        /// 当前客服权限（权限判断规则见公用类Purview_new,权限值为19为于原门店客服权限）
        /// </summary>
        public static string UserPurview_new;
        /// <summary>
        /// 与原客服端权限相同的权限值
        /// </summary>
        public static int Purview_new19;
        //新老程序切换
        public static string LogSystem_URL;
        public static string Log_AllDataSystem_URL;
        /// <summary>授权到期时间（百度小程序）</summary>
        public static string AuthMaxTime;
        /// <summary>剩余留言个数</summary>
        public static int LEAVINGMESSAGECOUNT;
        /// <summary>该公司是否已开通指定功能（"1" 已开通）</summary>
        public static string BisSuccessOpenFunction;
        /// <summary>启动时的错误提示，空为无错误</summary>
        public static string SYSTEM_ERRORMSG;
        /// <summary>档案服务器地址</summary>
        public static string SwtArchivesServerurl;

        /// <summary>
        /// Strings are set to empty here, so code that compares them with "" rather than null sees
        /// them as unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PeldaRio()
        {
            SWT_SERVER_HOST = "http://test.chatservice.example/";
            SWT_WEBSHOWHOST = "http://test.chatservice.example/";

            USERID = "";
            SITEID = "";
            LRDATAPATH = "";
            LRPATH = "";
            SN = "";
            ISADMIN = "1";

            PAGETYPE = "default";

            // With CDNHTTP false, CdnQuery returns "?" and CdnQuery2 returns an empty string until
            // something sets it.
            CDNHTTP = false;

            SWT_APPID = 330054;
            SWT_INTERNAL_SERVER = "http://test.chatservice.example/LM/loginM.aspx?act=ref";

            SWT_ARCHIVES_SERVER_HOST = "";
            UserPurview = 0;

            // UserPurview_new starts empty and Purview_new19 at 0, so no new-format permission is
            // set by default.
            UserPurview_new = "";
            Purview_new19 = 0;

            // long.Parse throws on a malformed string, and a static constructor that throws makes
            // every later access to PeldaRio fail with TypeInitializationException.
            SITEPV = long.Parse("3571909357307");

            LNG = "cn";

            ISBRILADORUSER = false;

            OPERATORS = "";
            OPERATOR_PURVIEW = long.Parse("27040846733902555");

            ACCOUNTUSERID = "";
            ACCOUNTSN = "";
            ISFORCEWXBIND = false;
            KFVERISON="";
            SWT_WXVERIFY_APPID="YOUR_WECHAT_APPID";
            SWT_WXVERIFY_SERVER_HOST="https://oauth.chatservice.example/";
            ISMORESITE=false;

            LogSystem_URL="http://logs.chatservice.example/api/operation.ashx";
            Log_AllDataSystem_URL = "http://logs.chatservice.example/api/Modular.ashx";
            AuthMaxTime = "";
            BisSuccessOpenFunction = "0";
            SYSTEM_ERRORMSG = "";
            SwtArchivesServerurl = "";
        }
    }
}
