/*
 * Holds a diary item's id and name, both starting empty rather than null.
 */
namespace HistoryRecord.Model.BaiduNM
{
    public class BaiduNM_DiaryItemData
    {
        public string itemId { get; set; }

        public string itemName { get; set; }

        public BaiduNM_DiaryItemData()
        {
            itemId = string.Empty;
            itemName = string.Empty;
        }
    }
}
