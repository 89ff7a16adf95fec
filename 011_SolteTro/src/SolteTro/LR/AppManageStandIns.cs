// STAND-INS for the Weibo tiny-app and Baidu smart-app platforms' chats (WkbtinyAppManage, BdAppManage), which no file
// holds: their servers cannot be had here. The hosted robot queues its replies to them; nothing is sent.
namespace SolteTro.LR
{
    public static class WkbtinyAppManage
    {
        public static object SendMessage(WkbtinyAppSendMsgRequest request) => "";
        public static void SendTuoGuanRobotMsg(object request) { }
    }

    public static class BdAppManage
    {
        public static object SendMessage(bdAppSendMsgRequest request) => "";
        public static void SendTuoGuanRobotMsg(object request) { }
    }
}
