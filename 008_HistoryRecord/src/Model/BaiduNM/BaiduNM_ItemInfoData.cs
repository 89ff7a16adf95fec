/*
 * Holds an item's id and name, both starting as empty strings, not null.
 */
namespace HistoryRecord.Model.BaiduNM
{
    public class BaiduNM_ItemInfoData
    {
        public string itemId { get; set; }

        public string itemName { get; set; }

        public BaiduNM_ItemInfoData()
        {
            itemId = string.Empty;
            itemName = string.Empty;
        }
    }
}
