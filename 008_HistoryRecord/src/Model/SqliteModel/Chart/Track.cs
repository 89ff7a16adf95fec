using System;
namespace HistoryRecord.Model.SqliteModel.Chart
{
    /// <summary>
    /// 访问记录
    /// </summary>
    public class Track
    {
        /// <summary>
        /// Identifies this visit; pid of another record holds this value when that visit is its
        /// parent.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 父级ID
        /// </summary>
        public int pid { get; set; }
        /// <summary>
        /// 现网址
        /// </summary>
        public string url { get; set; }
        /// <summary>
        /// 来源链接
        /// </summary>
        public string refer { get; set; }
        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string searchkey { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime vtime { get; set; }
        /// <summary>
        /// 上一级的title
        /// </summary>
        public string ptitle { get; set; }
        /// <summary>
        /// 现网站title
        /// </summary>
        public string rtitle { get; set; }
        /// <summary>
        /// Domain of the visited page, kept alongside rtitle for the same page.
        /// </summary>
        public string rdomain { get; set; }
        /// <summary>
        /// Id of the client that made the visit.
        /// </summary>
        public string cid { get; set; }
        /// <summary>
        /// Address the visit came from, kept as text.
        /// </summary>
        public string ip { get; set; }
    }
}
