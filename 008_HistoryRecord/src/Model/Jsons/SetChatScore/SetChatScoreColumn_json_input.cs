/*
 * Request and response shapes for scoring a chat session. The input names the session by sid and
 * carries the score, remarks, a startTime–endTime range and the vtime the chat happened. The
 * output echoes vtime, sid, score and remarks. Score is a string in both, so any numeric check is
 * left to the code that reads it.
 */
using System;

namespace HistoryRecord.Model.Jsons.SetChatScore
{
    public class SetChatScoreColumn_json_input
    {
        /// <summary>
        /// 会话ID
        /// </summary>
        public string sid { get; set; }

        /// <summary>
        /// 评分值
        /// </summary>
        public string score { get; set; }

        /// <summary>
        /// 备注评分
        /// </summary>
        public string remarks { get; set; }

        /// <summary>
        /// 起始时间
        /// </summary>
        public DateTime startTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime endTime { get; set; }

        /// <summary>
        /// 发生会话时间
        /// </summary>
        public DateTime vtime { get; set; }
    }

    public class SetChatScoreColumn_json_output
    {
        public DateTime vtime { get; set; }
        public string sid { get; set; }
        public string score { get; set; }
        public string remarks { get; set; }
        /// <summary>
        /// tick appears only in the output and is a string.
        /// </summary>
        public string tick { get; set; }
    }
}
