using System;

namespace HistoryRecord.Model.Jsons.Search
{
    /// <summary>
    /// 开始和结束时间参数类
    /// </summary>
    public class StartTimeAndEndTime_input
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
    }
}
