using System;

namespace SolteTro.LR
{
    /// <summary>
    /// The hosted robot's state for one visitor (cached by the visitor's key): who serves, which script and branch it
    /// follows, and how far it got (written from its callers; members are set by name through
    /// TuoGuanRobotHuaShuCache_UpdateByProperty).
    /// </summary>
    public class ModVisitorRobotHuaShuItem
    {
        public string Token { get; set; }
        public string UID { get; set; }
        public string SID { get; set; }
        public string acctid { get; set; }
        public string FuWuJieRenId { get; set; }
        public string inviteStaffName { get; set; }
        public bool IsCanAutoTuoGuanRobot { get; set; }
        public bool IsCanToTrusteeship { get; set; }
        public bool isGetRobotPhone { get; set; }
        public string robotUser { get; set; }
        public string robotPwd { get; set; }
        public bool isOpenChangBai { get; set; }
        public bool isBeginSpoken { get; set; }
        public DateTime kaiChangTime { get; set; }
        public bool isRobotHuaShuReceive { get; set; }
        public bool isNeedHuaShuConvert { get; set; }
        public int loadHuaShuTimes { get; set; }
        public string huaShuJuBenId { get; set; }
        public string defaultHuaShu { get; set; }
        public string huaShu { get; set; }
        public string huaShuNext { get; set; }
        public string fenZhiId { get; set; }
        public string lastFenZhiId { get; set; }
        public string fenZhiHuaShu { get; set; }
        public int fenZhiCount { get; set; }
        public string finalRobotMsg { get; set; }
    }

    /// <summary>A reply of the hosted robot waiting to be sent to a visitor (UID is the visitor's key, Tag1 the text).</summary>
    public class ModTuoGuanRobotAutoMsg
    {
        public string id { get; set; }
        public string inviteStaffName { get; set; }
        public string inviteStaffNo { get; set; }
        public int msgKind { get; set; }
        public string msgContent { get; set; }
        public DateTime createTime { get; set; }
        public int Status { get; set; }
        public string UID { get => inviteStaffNo; set => inviteStaffNo = value; }
        public string Tag1 { get => msgContent; set => msgContent = value; }
    }

    /// <summary>A knowledge-base question the robot matched, as the robot's server sends it (JSON).</summary>
    public class ModTuoGuanRobotKnowledgeQuestionAutoMsg
    {
    }

    /// <summary>The script the robot uses for a visitor at a stage of the chat; nothing reads its members.</summary>
    public class ModTuoGuanRobotCurrentUseHuaShuInfo
    {
    }
}
