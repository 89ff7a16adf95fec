/*
 * Data holder with no behavior, carrying two string identifiers and three DateTime values through
 * public auto-properties.
 */
using System;
using System.Data.SQLite;
using Dapper;

namespace HistoryRecord.Model.Jsons.DeleteHistory
{
    class DeleteHistoryColumn_json_input
    {
        public string cid { get; set; }
        public string sid { get; set; }
        public DateTime vtime { get; set; }
        public DateTime startTime { get; set; }
        public DateTime endTime { get; set; }
    }
}
