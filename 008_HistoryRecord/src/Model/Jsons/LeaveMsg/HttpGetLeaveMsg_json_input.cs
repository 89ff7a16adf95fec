/*
 * Holds statTime and endTime as DateTime values; nothing here checks their order.
 */
using System;

namespace HistoryRecord.Model.Jsons.LeaveMsg
{
    public class HttpGetLeaveMsg_json_input
    {
        public DateTime statTime { get; set; }
        public DateTime endTime { get; set; }
    }
}
