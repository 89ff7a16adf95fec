/*
 * Four settable properties, all strings, including vtime, which is held as text rather than as a
 * DateTime.
 */
namespace HistoryRecord.Model.Jsons.SetChatType
{
    /// <summary>
    /// 设置来源属性的参数类
    /// </summary>
    public class SetChatType_json_input
    {
        public string xst_id { get; set; }
        public string cid { get; set; }
        public string vtime { get; set; }
        public string colors { get; set; }
    }
}
