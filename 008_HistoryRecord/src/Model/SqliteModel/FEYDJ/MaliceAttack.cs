/*
 * Data class with no logic; its strings default to null, its ints to zero and newtime to
 * DateTime.MinValue until assigned.
 */
using System;

/// 恶意攻击 
namespace HistoryRecord.Model.SqliteModel.FEYDJ
{
    public class MaliceAttack
    {
        public int id { get; set; }
        public string ip { get; set; }
        public string cid { get; set; }
        public string tishi { get; set; }
        public string url { get; set; }
        public int kind { get; set; }
        public DateTime newtime { get; set; }
        public string oname { get; set; }
        public int countall { get; set; }
    }
}
