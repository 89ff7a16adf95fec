/*
 * Holds an id, tick and cid as given strings, unchecked here.
 */
namespace HistoryRecord.Model.Jsons.LeaveMsg
{
    public class HttpDelLeaveMsg_json_input
    {
        public string id { get; set; }
        public string tick { get; set; }
        public string cid { get; set; }        
    }
}
