/*
 * Data holder with no logic; all six values, even the times and the count, stay as unparsed
 * strings.
 */
using System.Data.SQLite;
using Dapper;
namespace HistoryRecord.Model.Jsons.SaveMaliciousVisitors
{
    class SaveMaliciousVisitorsColumn_json_input
    {
        public string startTime { get; set; }
        public string endTime { get; set; }
        public string type { get; set; }
        public string SearchEngines { get; set; }
        public string keyword { get; set; }
        public string clickcCount { get; set; }
    }
}
