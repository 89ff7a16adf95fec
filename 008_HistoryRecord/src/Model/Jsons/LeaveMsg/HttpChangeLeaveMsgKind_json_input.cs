/*
 * Holds an id, tick, kind and actnote as plain strings, with no parsing or checks.
 */
namespace HistoryRecord.Model.Jsons.LeaveMsg
{
    public class HttpChangeLeaveMsgKind_json_input
    {
        public string id { get; set; }
        public string tick { get; set; }
        public string kind { get; set; }
        public string actnote { get; set; }
    }

}
