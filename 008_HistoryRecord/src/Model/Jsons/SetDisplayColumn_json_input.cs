using System.Collections.Generic;

namespace HistoryRecord.Model.Jsons
{
    /// <summary>
    /// Input for saving report columns; subCategory and defaultCategory both refer to sub-reports
    /// of the report given by ReportId.
    /// </summary>
    public class SetDisplayColumn_json_input
    {
        /// <summary>
        /// 当前子报表Id
        /// </summary>
        public int subCategory { get; set; }

        /// <summary>
        /// 报表Id
        /// </summary>
        public int ReportId { get; set; }

        /// <summary>
        /// 报表名称
        /// </summary>
        public string ReportName { get; set; }

        /// <summary>
        /// 默认显示子报表
        /// </summary>
        public int defaultCategory { get; set; }

        /// <summary>
        /// 列集合
        /// </summary>
        public List<Colunm> ColumnList { get; set; }
    }
}
