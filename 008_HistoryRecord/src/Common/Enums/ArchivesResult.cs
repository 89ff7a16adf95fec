/*
 * Defines int-coded enumerations for archive results, chat word kinds and report chat filters.
 * Each member's number is what a cast to or from int produces, so renumbering changes how stored
 * or received codes are read.
 */
namespace HistoryRecord.Common.Enums
{
    public enum ArchivesResultType : int
    {

        /// <summary>
        /// 成功
        /// </summary>
        ok = 0, fail = 1, token_error = 401,

        /// <summary>
        /// 系统异常
        /// </summary>
        internal_error = 10000,

        /// <summary>
        /// 公共异常
        /// </summary>
        api_error = 10001,
        noact_error = 10002,
        param_null_error = 10003,
        account_param_error = 10004,
        account_sn_error = 10005,
        param_read_error = 10006,
        add_error = 10007,
        param_error = 10008,
        /// <summary>
        /// No member takes 10009, so a cast of 10009 gives an unnamed ArchivesResultType.
        /// </summary>
        update_error = 10010,
        nodata = 10011,
        isexists_error = 10012
    }

    /// <summary>
    /// Values are sparse and not in declaration order; SysWordForOperator, declared last, is 31.
    /// </summary>
    public enum ChatWordKind : int
    {
        /// <summary>
        /// 系统对客人说的话
        /// </summary>
        SysWordForGuest = 1,
        VisitorWord = 2,
        OperatorWord = 3,
        ServerKindTick = 5,
        FileUpload = 15,
        GuestTel = 26,
        RobotQuestion = 35,
        RobotQuestionAnswer = 36,
        LiuYan = 58,

        /// <summary>
        /// 百度推广自动弹出留言的内容
        /// </summary>
        BaiduAutoMsg = 990,

        /// <summary>
        /// 系统对客服说的话
        /// </summary>
        SysWordForOperator = 31
    }

    public enum ReportChatType : int
    {
        只显示有效对话 = 1,
        只显示错失对话 = 2,
        只显示来自搜索引擎 = 3,
        只显示来自友情链接 = 4,
        只显示有效对话和错失对话 = 5,
        只显示内部对话 = 6
    }
}
