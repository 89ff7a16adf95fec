/*
 * Data holder with no behavior: two string fields and a start and end DateTime, exposed as
 * auto-properties.
 */
using System;
using System.Data.SQLite;
using Dapper;

namespace HistoryRecord.Model.Jsons.DeleteHistory.DeletePhonenumber
{
    class DeletePhonenumberColumn_json_input
    {
        public string sid { get; set; }
        public string tick { get; set; }
        public DateTime startTime { get; set; }
        public DateTime endTime { get; set; }
    }
}
