using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HistoryRecord.Model.BaiduNM
{
    /// <summary>
    /// 日记本数据
    /// </summary>
    public class BaiduNM_DiaryBookData
    {
        /// <summary>
        /// Every string field starts empty and every list starts new, so a fresh diary book never
        /// holds null.
        /// </summary>
        public BaiduNM_DiaryBookData()
        {
            this.diaryBookId = string.Empty;
            // Both lists are created here so entries and items can be added straight away;
            // diaryCount is a separate field and is not updated when diaryList changes.
            diaryList = new List<BaiduNM_DiaryData>();
            this.imgBefore = string.Empty;
            this.diaryBookUrl = string.Empty;
            this.items = new List<BaiduNM_DiaryItemData>();
            // itemNames is a joined string held separately from items, so the two can disagree
            // unless whoever fills them keeps them in step.
            this.itemNames = string.Empty;
            this.diaryCount = 0;
        }
        /// <summary>
        /// 日记本ID
        /// </summary>
        public string diaryBookId { get; set; }
        /// <summary>
        /// 日记背景图
        /// </summary>
        public string imgBefore { get; set; }
        /// <summary>
        /// 诊日记本URL
        /// </summary>
        public string diaryBookUrl { get; set; }
        /// <summary>
        /// 日记本日记列表
        /// </summary>
        /// <remarks>
        /// 存放的是日记数据的物理实体
        /// </remarks>
        public List<BaiduNM_DiaryData> diaryList { get; set; }
        /// <summary>
        /// 日记本里的项目训练内容
        /// </summary>
        /// <remarks>
        /// 存放的是项目训练内容数据的物理实体
        /// </remarks>
        public List<BaiduNM_DiaryItemData> items { get; set; }
        /// <summary>
        /// 项目训练内容拼接的字符串
        /// </summary>
        public string itemNames { get; set; }
        /// <summary>
        /// 日记数量
        /// </summary>
        public int diaryCount { get; set; }
    }
    /// <summary>
    /// 日记数据
    /// </summary>
    public class BaiduNM_DiaryData
    {
        /// <summary>
        /// All four fields start as string.Empty, so a diary entry never holds null text, image or
        /// link.
        /// </summary>
        public BaiduNM_DiaryData()
        {
            this.diaryId = string.Empty;
            this.discription = string.Empty;
            this.img = string.Empty;
            this.diaryUrl = string.Empty;
        }
        /// <summary>
        /// 日记ID
        /// </summary>
        public string diaryId { get; set; }
        /// <summary>
        /// 日记描述
        /// </summary>
        public string discription { get; set; }
        /// <summary>
        /// 日记图片
        /// </summary>
        public string img { get; set; }
        /// <summary>
        /// 日记URL
        /// </summary>
        public string diaryUrl { get; set; }
    }
}
