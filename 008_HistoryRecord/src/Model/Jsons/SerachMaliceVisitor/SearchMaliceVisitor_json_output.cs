using System;
using System.Collections.Generic;

namespace HistoryRecord.Model.Jsons.SerachMaliceVisitor
{
    /// <summary>
    /// 查询恶意链接返回参数实体类
    /// </summary>
    public class SearchMaliceVisitor_json_output
    {
        /// <summary>
        /// 查询引擎
        /// </summary>
        public string SelectedSearchEgineText { get; set; }
        /// <summary>
        /// 搜索引擎列表
        /// </summary>
        public List<SearchLink> SearchEgineList { get; set; }
        /// <summary>
        /// 点击访问统计
        /// </summary>
        public int ClickCount { get; set; }
        /// <summary>
        /// 要查询的关键词
        /// </summary>
        public string SearchKey { get; set; }
        /// <summary>
        /// 查询类型
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// 起始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
    }
}
