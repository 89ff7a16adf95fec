/*
 * Integer codes for kinds of chat entries, such as guest, operator, system, robot and file-upload
 * messages; values are set explicitly.
 */
namespace HistoryRecord.Common.Enums
{ 
     public enum ChatWord_Kind
    {
        SysWordForGuest = 1,
        ClientWord = 2,
        OperatorWord = 3,
        ServerKindTick = 5,
        FileUpload = 15,

        GuestTel = 26,
        RobotQuestion = 35,
        RobotQuestionAnswer = 36,


        LiuYan = 58,
        BaiduAutoMsg = 990,
        SysWordForOperator = 31,
    }
}
