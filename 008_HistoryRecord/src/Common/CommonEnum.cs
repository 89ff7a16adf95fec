/*
 * Groups the program's shared enumerations inside one static class, so each is referenced as
 * CommonEnum.X. The values are stored and compared as int: most kinds start at 1, ChatKind and
 * EnumTorvoNoKey start at 0, and DefaultReportType and SubReportCategory take implicit values
 * counted from 0.
 */
namespace HistoryRecord.Common
{
    public static class CommonEnum
    {
        public enum AttackVisitorKind : int
        {
            仅仅发出警告 = 1,
            系统攻击 = 2
        }

        public enum ChatKind : int
        {
            未分类 = 0,
            仅访问 = 1,
            客服未接受 = 2,
            客服无讯息 = 3,
            客人无讯息 = 4,
            一般对话 = 5,
            较好对话 = 6,
            极佳对话 = 7,
            内部对话 = 8,
            已删除对话 = 9,
            有效对话 = 10
        }

        /// <summary>
        /// Starts at 1, so default(DateType), which is 0, matches no member and must be handled
        /// wherever an unset value can arrive.
        /// </summary>
        public enum DateType : int
        {
            quick_date_today = 1,
            quick_date_lastday = 2,
            quick_date_thisweek = 3,
            quick_date_thismonth = 4,
        }

        /// <summary>
        /// Implicit numbering gives All = 0 and OcpcTG360 = 14; inserting a member shifts every
        /// later value, so stored numbers would change meaning.
        /// </summary>
        public enum DefaultReportType : int
        {
            All,
            Chat,
            CustomerRegion,
            Operater,
            Marked,
            SearchEngine,
            FriendlyLink,
            LeaveWord,
            XST,
            NMAM,
            TTTuiGuang,
            SGTuiGuang,
            AliOcpcTG,
            TencentTG,
            OcpcTG360
        }

        public enum EndKind : int
        {
            客人拒绝邀请 = 1,
            客服拒绝对话 = 2,
            未发送讯息超时 = 3,
            客服下线导致结束 = 4,
            客服主动结束 = 5,
            客人主动结束 = 6,
            跨站点转出 = 7
        }

        public enum EnumTorvoNoKey : int
        {
            CurrentSystemKey = 0,
            OldSwtKey = 1,
            KyjKey = 2,
            ArchivesServer = 3
        }

        public enum EnumMarkType : int
        {
            CustomerMark = 1,
            ChatMark = 2
        }

        public enum LeaveMsgKind : int
        {
            短信留言 = 1,
            电话回拨 = 2,
            网页留言 = 3
        }

        /// <summary>
        /// 显示所有 is 0 and 自定义 is 13, while 只显示有效对话 through 只显示内部对话 land on 1 to 6, the same numbers
        /// ReportChatType gives those names.
        /// </summary>
        public enum SubReportCategory : int
        {
            显示所有,
            只显示有效对话,
            只显示错失对话,
            只显示来自搜索引擎,
            只显示来自友情链接,
            只显示有效对话和错失对话,
            只显示内部对话,
            只显示与机器人有过对话的客人,
            只显示已备注对话,
            只显示手机访客对话,
            只显示访客发送过信息的对话,
            历史记录,
            离开记录,
            自定义
        }

        public enum SWTDBType : int
        {
            历史记录 = 1,
            恶意点击 = 2
        }

        public enum StartKind : int
        {
            客人请求 = 1,
            客服手动邀请 = 2,
            跨站点转入 = 3
        }
    }
}
