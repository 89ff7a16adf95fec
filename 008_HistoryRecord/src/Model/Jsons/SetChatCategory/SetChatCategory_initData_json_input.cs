/*
 * Carries an integer Id and a string Sid; an unset Id reads as zero.
 */
namespace HistoryRecord.Model.Jsons.SetChatCategory
{
    /// <summary>
    /// 初始化参数类
    /// </summary>
    public class SetChatCategory_initData_json_input
    {
        public int Id { get; set; }
        public string Sid { get; set; }
    }
}
