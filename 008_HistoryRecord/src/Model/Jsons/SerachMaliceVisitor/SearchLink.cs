namespace HistoryRecord.Model.Jsons.SerachMaliceVisitor
{
    /// <summary>
    /// 查询链接参数实体类
    /// </summary>
    public class SearchLink
    {
        /// <summary>
        /// 查询名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 查询引擎链接
        /// </summary>
        public string Link { get; set; }
    }
}
