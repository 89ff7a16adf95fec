/*
 * Holds an id, tick, state and actnote as plain strings, none validated here.
 */
namespace HistoryRecord.Model.Jsons.LeaveMsg
{
    public class HttpOperateLeaveMsg_json_input
    {
        public string id { get; set; }
        public string tick { get; set; }
        public string state { get; set; }
        public string actnote { get; set; }
    }

}
