/*
 * Data holder of four strings with no logic; vtime is text here, not a DateTime.
 */
using System.Data.SQLite;
using Dapper;

namespace HistoryRecord.Model.Jsons.SetCustomerInfo
{
    class SetCustomerInfoColumn_json_input
    {
        public string cid { get; set; }
        public string cname { get; set; }
        public string adminnote { get; set; }
        public string vtime { get; set; }
    }
}
