/*
 * Public result shape pairing a report name with its integer id.
 */
using System.Data.SQLite;
using Dapper;

namespace HistoryRecord.Model.Jsons.SetCommonReport
{
    public class SetCommonReport_init_output
    {
        public string reportName { get; set; }
        public int id { get; set; }
    }
}
