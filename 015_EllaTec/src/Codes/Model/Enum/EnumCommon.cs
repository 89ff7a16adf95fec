/*
 * Declares integer enumerations used across the application for key sources, quality-data sync
 * modes, handle identifiers, executable names and chat page views. Each member has an explicit
 * number, so reordering members leaves stored values unchanged.
 */
using System;

namespace EllaTec.Codes.Model.Enum
{
    public enum EnumTorvoNoKey
    {
        /// <summary>
        /// 当前系统
        /// </summary>
        CurrentSystemKey = 0,
        /// <summary>
        /// 旧客服
        /// </summary>
        OldSwtKey = 1,
        /// <summary>
        /// 科耀捷
        /// </summary>
        KyjKey = 2,
        /// <summary>
        /// 档案服务器
        /// </summary>
        ArchivesServer = 3,
        /// <summary>
        /// QQ客服
        /// </summary>
        QQKF = 4,
        /// <summary>
        /// 客户端同步百度质量数据
        /// </summary>
        ClientSyncBaiduQualityData = 5,
    }

    public enum EnumDownBaiduQualityDataType
    {
        LRMainAutoSyncLRData = 1,
        LRHistoryRecordSyncBaiduQualityData = 2,
        LRAnalysisSyncLRData = 3,
        LRHistoryRecordSyncBaiduQualityDataForXst = 4,
        LRHistoryRecordSyncBaiduQualityDataForNM = 5,
        /// <summary>
        /// HomePageRefreshData jumps to 10, so values 6 through 9 have no name, though casting them
        /// to this type still succeeds.
        /// </summary>
        HomePageRefreshData = 10,
    }

    public enum EnumArchivesHandleSub
    {
        EllaTec = 1011001,
        ArchivesExe = 1011003
    }


    public enum SWTDBType
    {
        /// <summary>
        /// The member names are Chinese identifiers, so ToString and Enum.Parse produce and expect
        /// these exact names.
        /// </summary>
        历史记录 = 1,
        恶意点击 = 2,
    }


    /// <summary>
    /// 当前系统Exe的名称
    /// </summary>
    public enum EnumExeName
    {
        /// <summary>
        /// Numbering starts at 1, so default(EnumExeName), which is zero, matches no member.
        /// </summary>
        EllaTec = 1,
        HistoryRecord_History = 2,
        HistoryRecord_LeavingMessage = 3,
        LRAnalysis = 4,
        ObdaNor = 5,
        IxreDor = 6,
        LRKYJConfig = 7,
        ZalneZo = 8,
        LRSystemConfig = 9,
        TalleRel = 10,
        ZenteTo = 11,
    }

    /// <summary>
    /// 主程序句柄标识
    /// </summary>
    public enum EnumMainHandle
    {
        Archives = 1011,
        EllaTec = 1014,
    }

    public enum EnumPageShowChatType
    {
        /// <summary>
        /// As in EnumExeName, zero is unnamed here, so an uninitialized field of this type holds no
        /// listed view.
        /// </summary>
        Home = 1,
        WaitRecept = 2,
        MyChat = 3,
        FriendsChat = 4,
        InviteChat = 5,
        VisitingChat = 6,
        TerminatedChat = 7,
        CanHuanXing = 8,
        JiangDang = 9,
        RobotChat = 10
    }


}
