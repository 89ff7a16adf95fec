using System;

namespace HistoryRecord.Model.SqliteModel.Chart
{
    /// <summary>
    /// A row of the visitors table (the columns the queries read).
    /// </summary>
    public class Visitors
    {
        public int id { get; set; }
        public string sn { get; set; }
        public DateTime? vtime { get; set; }
        public string sidkind { get; set; }
    }
}
