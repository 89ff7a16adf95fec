/*
 * Holds one item a coupon applies to, as listed in the coupon data's item list: an id and a name,
 * both starting as empty strings rather than null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HistoryRecord.Model.BaiduNM
{
    public class BaiduNM_CouponItemData
    {
        public BaiduNM_CouponItemData()
        {
            this.itemId = string.Empty;
            this.itemName = string.Empty;
        }
        /// <summary>
        /// 项目ID
        /// </summary>
        public string itemId { get; set; }
        /// <summary>
        /// 项目名称
        /// </summary>
        public string itemName { get; set; }
    }
}
