using System;

namespace HistoryRecord.Model.SqliteModel.Chart
{
    /// <summary>
    /// One robot question-and-answer line from a session; id is the key, while pid and tip link the
    /// line to its chat session.
    /// </summary>
    public class RobotTips
    {
        /// <summary>
        /// 主键id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 标记id
        /// 表中使用字段pid
        /// </summary>
        public int pid { get; set; }
        /// <summary>
        /// 会话发生时间
        /// 表中使用字段vtime
        /// </summary>
        public DateTime vtime { get; set; }
        /// <summary>
        /// 会话标识
        /// 表中使用字段tip
        /// </summary>
        public string tip { get; set; }
        /// <summary>
        /// 问题
        /// 表中使用字段question
        /// </summary>
        public string question { get; set; }
        /// <summary>
        /// 回答
        /// 表中使用字段answer
        /// </summary>
        public string answer { get; set; }
    }
}
