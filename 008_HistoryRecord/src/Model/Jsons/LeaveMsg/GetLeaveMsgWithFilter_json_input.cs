using System;

namespace HistoryRecord.Model.Jsons.LeaveMsg
{
    /// <summary>
    /// Filter fields are strings, so an empty one may mean no filter; startTime and endTime are
    /// DateTime and default to MinValue when absent.
    /// </summary>
    public class GetLeaveMsgWithFilter_json_input
    {
        /// <summary>
        /// 留言说明
        /// </summary>
        public string shuoming { get; set; }

        /// <summary>
        /// 电话/电邮
        /// </summary>
        public string kind { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string state { get; set; }

        /// <summary>
        /// ip
        /// </summary>
        public string ip { get; set; }

        /// <summary>
        /// 访客所在url
        /// </summary>
        public string frompage { get; set; }

        /// <summary>
        /// 客服备注
        /// </summary>
        public string actnote { get; set; }

        /// <summary>
        /// 留言时间开始
        /// </summary>
        public DateTime startTime { get; set; }

        /// <summary>
        ///  留言时间截止
        /// </summary>
        public DateTime endTime { get; set; }
    }
}
