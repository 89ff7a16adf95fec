/*
 * Holds static settings shared across the program: endpoint URLs for a bot API and for saving and
 * loading documents, plus a connection timeout.
 */
using System.Net.Sockets;

namespace IxreDor
{
    public partial class SystemPara
    {
        //微推机器人API地址
        public static string WTBotUrl = "http://wtbot.example/api";
        //文档生成API地址
        public static string Save_URL = "http://docs.example/save";
        //文档加载API地址
        public static string Load_URL = "http://docs.example/load";
        
        public static int ConnectionTimeout ;
        public static string AuthMaxTime ;
        static SystemPara()
        {
            // The static constructor gives ConnectionTimeout its starting value of 60 before any
            // member of the class is first used.
            ConnectionTimeout = 60;
        }
    }
}
