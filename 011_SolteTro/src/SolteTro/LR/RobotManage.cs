// STAND-IN for the hosted chat robot's server (RobotManage), which no file holds and which is an outside service this
// machine cannot reach: the calls MainFrm and the hosted robot (TuoGuanRobot) make are here in the shapes they use;
// none is taken (false / no answer).
namespace SolteTro.LR
{
    public static class RobotManage
    {
        /// <summary>A message for the robot about one visitor's chat.</summary>
        public class RobotMsgRequest
        {
            public string sid;
            public string msg;
            public string msgtype;
            public string source;
            public string swtoname;
            public bool isrecvanswer;
            public string content;
            public string SERVER_SWT;
            public string UID_s;
            public string robotVScope;
            public string clientLFlag;
            public bool IsKeyWordsTuoGuan;
        }

        public static string robotDomainHttps = "";
        public static string robotDomainHttp = "";

        public static bool ToTobot(string sid, string cid, string operatorName) => false;
        public static bool ToCustomer(string sid, string cid, string operatorName) => false;
        public static bool EndChat(string sid, string cid) => false;
        public static object SendMessage(RobotMsgRequest request) => "";
        public static void SendTuoGuanRobotMsg(object request) { }
        public static bool SendStaffMessage(string staffName, string staffNo, string text) => false;
        public static bool SaveTuoGuanLog(string staffName, string staffNo, string text) => false;
        public static bool GetRobotPhone(ref string user, ref string password) => false;
        public static bool GetTuoGuanRobotHuaShu(string staffName, string staffNo, string openChangBais, string huaShuSetting, string huaShuJuBenId,
            string fenZhiId, int initMemberNum, bool reload, ref string huaShu) => false;
    }
}
