/*
 * Settable-property holder for saving a chat category, combining string identifiers, an integer
 * Id, a Category string, a visit time and a start-to-end time range.
 */
using System;

namespace HistoryRecord.Model.Jsons.SetChatCategory
{
    /// <summary>
    /// 保存聊天类型参数类
    /// </summary>
    public class SaveChatCategory_save_json_input
    {
        public string Xst_id { get; set; }
        public string Cid { get; set; }
        public string Chatkind { get; set; }

        public int Id { get; set; }
        public string Sid { get; set; }
        public string Category { get; set; }
        public DateTime Vtime { get; set; }

        /// <summary>
        /// These are non-nullable DateTime values, so a missing bound reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string visitorsource { get; set; }
        public string sguid { get; set; }
        public string sgsid { get; set; }
    }
}
