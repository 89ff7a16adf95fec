// STAND-IN for the quick-app platform's chats (QuickAppManage), which no file holds: the platform's server cannot be had
// here. The members MainFrm and the hosted robot call are in the shapes they use: messages and QR-code requests send
// nothing and answer "", and the client-info page's address is a hidden string (a marker).
namespace SolteTro.LR
{
    public static class QuickAppManage
    {
        public static string quickAppClientInfoUrl = "[str:QuickAppManage.quickAppClientInfoUrl]";

        public static object SendMessage(QuickAppSendMsgRequest request) => "";
        internal static object QuickAppCreateQrcode(HttpRequestPM pm) => "";
        public static void SendTuoGuanRobotMsg(object request) { }
    }
}
