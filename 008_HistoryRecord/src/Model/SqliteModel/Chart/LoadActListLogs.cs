/*
 * Log row with an id, three IP strings, a type, six free-text log columns, oname, a dotime
 * timestamp and klknum.
 */
using System;

namespace HistoryRecord.Model.SqliteModel.Chart
{
    /// <summary>
    ///  exe日志
    /// </summary>
    public class LoadActListLogs
    {
        public int id { get; set; }
        public string ip { get; set; }
        public string ip1 { get; set; }
        public string ip2 { get; set; }
        public string type { get; set; }
        public string log1 { get; set; }
        public string log2 { get; set; }
        public string log3 { get; set; }
        public string log4 { get; set; }
        public string log5 { get; set; }
        public string log6 { get; set; }
        public string oname { get; set; }
        /// <summary>
        /// dotime is a non-nullable DateTime, so a row that never sets it holds DateTime.MinValue.
        /// </summary>
        public DateTime dotime { get; set; }
        public string klknum { get; set; }
    }
}
