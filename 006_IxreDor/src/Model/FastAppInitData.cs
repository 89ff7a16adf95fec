/*
 * Holds startup settings for a client session: site ID, login name and the sn value, server
 * addresses, and a version string. The constructor turns debug mode on, sets an empty version URL
 * and version "1", and fills in the two service URLs; every other member keeps its default (null
 * for strings, 0 for the count) until a caller assigns it.
 */
namespace IxreDor.Model
{
    public class FastAppInitData
    {
        public FastAppInitData()
        {
            //是否是调试模式
            IsDebug = true;

            this.Version_URL = "";

            this.SYSTEM_VERSION =  "1"; 

            QuickApp_Server_URL = "https://chat-server.example";

            QuickApp_TuiSong_Server_URL = "http://push-server.example";

        }

        public bool IsDebug;

        /// <summary>
        /// 站点ID号
        /// </summary>
        public string WebSiteID { get; set; }
        /// <summary>
        /// 客服登录账号
        /// </summary>
        public string LoginName { get; set; }
        /// <summary>
        /// 客服登录密码
        /// </summary>
        public string sn { get; set; }


        /// <summary>
        /// 企业在线通讯服务器，IP:端口
        /// </summary>
        public string Swt_ServerURL { get; set; }

        /// <summary>
        /// 企业在线快捷版最新版本通讯服务器
        /// </summary>
        public string Version_URL { get; set; }

        /// <summary>
        /// 企业在线快捷版，版本号
        /// </summary>
        public string SYSTEM_VERSION { get; set; }

        /// <summary>
        /// 企业在线快捷版，融合接口
        /// </summary>
        public string QuickApp_Server_URL { get; set; }

        /// <summary>
        /// 企业在线快捷版，推送服务
        /// </summary>
        public string QuickApp_TuiSong_Server_URL { get; set; }


        public string SendAppid { get; set; }


        /// <summary>
        /// Starts at 0, since the constructor does not set it.
        /// </summary>
        public int leavingmessagecount { get; set; }
    }
}
