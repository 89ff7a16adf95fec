/*
 * Table row keyed by datamonth, holding nine integer columns tick01 to tick09.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace HistoryRecord.Model.SqliteModel.Chart
{
    public class LastWriteTick
    {
        /// <summary>
        /// As the key, datamonth allows only one row per DateTime value.
        /// </summary>
        [Key]
        public DateTime datamonth { get; set; }
        public int tick01 { get; set; }
        public int tick02 { get; set; }
        public int tick03 { get; set; }
        public int tick04 { get; set; }
        public int tick05 { get; set; }
        public int tick06 { get; set; }
        public int tick07 { get; set; }
        public int tick08 { get; set; }
        public int tick09 { get; set; }

    }
}
