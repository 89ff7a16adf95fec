namespace HistoryRecord.Model.Jsons.SetChatCategory
{
    /// <summary>
    /// 设置聊天类型输出类
    /// </summary>
    public class SetChatCategory_json_output
    {
        /// <summary>
        /// IconImg and Text stay null until set; IsChecked defaults to false, so each item starts
        /// unselected.
        /// </summary>
        public string IconImg { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// 数据id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 组件是否被选中
        /// </summary>
        public bool IsChecked { get; set; }
    }
}
