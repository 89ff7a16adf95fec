/*
 * Numbers four push kinds 1 to 4: export or delete, for history or leave messages.
 */
namespace HistoryRecord.Model.Enum
{
    public enum WeChatMPPushType : int
    {
        ExportHis = 1,
        DelHis = 2,
        ExportLeaveMsg = 3,
        DelLeaveMsg = 4
    }
}
