using System;

namespace HistoryRecord.Model.SqliteModel.FEYDJ
{
    /// <summary>
    /// 系统维护表
    /// </summary>
    public class LoadTick
    {
        /// <summary>
        /// 对应的操作: 1 - 表格更新时间
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 上次更新时间
        /// </summary>
        public DateTime lasttime { get; set; }
    }
}
