using System.ComponentModel.DataAnnotations;

namespace HistoryRecord.Model.SqliteModel.Chart
{
    /// <summary>
    /// The key is pid, so each pid maps to exactly one row in this table.
    /// </summary>
    public class LRDE
    {
        /// <summary>
        /// 序号标记
        /// </summary>
        [Key]
        public int pid { get; set; }

        /// <summary>
        /// An int here, while the malicious-visitor model carries m0 as a string.
        /// </summary>
        public int m0 { get; set; }
        /// <summary>
        ///  目标
        /// </summary>
        public string siteid { get; set; }
        /// <summary>
        /// URL
        /// </summary>
        public string p1 { get; set; }
        /// <summary>
        /// 来路URL
        /// </summary>
        public string r1 { get; set; }
        /// <summary>
        ///  搜索关键字
        /// </summary>
        public string skey { get; set; }
        /// <summary>
        /// 技术Id
        /// </summary>
        public string dc { get; set; }

        /// <summary>
        /// 问卷调查0 还是问卷值3
        /// </summary>
        public int m1 { get; set; }
    }
}
