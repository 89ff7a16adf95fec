// The suspicious-visit history (VisitDataHelper.QueryVisitHistory, RecordsSqliteFrm), under the name its callers use:
// the chats of the visits in a date range, in the local view dataset's Chat_ALL table.
namespace SolteTro.LR.DS
{
    public class MaliceVisitHistoryDS : ViewSqliteDS
    {
    }
}
