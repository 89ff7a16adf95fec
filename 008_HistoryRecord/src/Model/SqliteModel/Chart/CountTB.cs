/*
 * Row with two integer counters, unique_v and p_v, stamped with a vtime and an id.
 */
using System;

namespace HistoryRecord.Model.SqliteModel.Chart
{
    public class CountTB
    {
        public int id { get; set; }
        public int unique_v { get; set; }
        public int p_v { get; set; }
        public DateTime vtime { get; set; }
    }
}
