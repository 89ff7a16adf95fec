// The malicious-visit panel of the history records (RecordsSqliteFrm's maliceVisit): the feydj panel Realtimefeydj under
// the name the records screen uses (its members, events and delegate types are Realtimefeydj's). feydj/Historyfeydj, the
// history variant with the same members, has no designer part or controls in any piece and stays out.
namespace SolteTro.LR.MaliceVisit
{
    public class HistoryMaliceVisit : feydj.Realtimefeydj
    {
        /// <summary>The record's visitor id and address the panel works on (the records screen sets them).</summary>
        public string CID, IP;
    }
}
