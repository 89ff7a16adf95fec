/*
 * Describes a product by id, name, cover, integer price and URL. The constructor sets every string
 * to empty and the price to zero, so a new instance has no null properties.
 */
namespace HistoryRecord.Model.BaiduNM
{
    public class BaiduNM_ProductData
    {
        public string goodsId { get; set; }

        public string goodsName { get; set; }

        public string goodsCover { get; set; }

        public int goodsPrice { get; set; }

        public string goodsUrl { get; set; }

        public BaiduNM_ProductData()
        {
            goodsId = string.Empty;
            goodsName = string.Empty;
            goodsCover = string.Empty;
            goodsPrice = 0;
            goodsUrl = string.Empty;
        }
    }
}
