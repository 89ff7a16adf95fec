namespace SolteTro.LR
{
    /// <summary>A product of a Baidu "Nuomi" health-service shop, offered to a visitor in chat (kept as JSON in the record).</summary>
    public class BaiduNM_ProductData
    {
        public string dataID { get; set; }
        public string goodsId { get; set; }
        public string goodsName { get; set; }
        public string goodsCover { get; set; }
        public int goodsPrice { get; set; }
        public string goodsUrl { get; set; }
    }

    /// <summary>A coupon of the shop.</summary>
    public class BaiduNM_CouponData
    {
        public string dataID { get; set; }
        public string couponId { get; set; }
        public string couponName { get; set; }
        public string couponUrl { get; set; }
        public string hospitalName { get; set; }
        public int preferentialAmount { get; set; }
        public int threshold { get; set; }
        public string itemNames { get; set; }
        public long beginDate { get; set; }
        public long endDate { get; set; }
        public string beginDateTime { get; set; }
        public string endDateTime { get; set; }
        public int couponStatus { get; set; }
        public string couponStatusInstruction { get; set; }
        public int receiveWay { get; set; }
        public string receiveWayInstruction { get; set; }
        public int receivedNum { get; set; }
        public int restNum { get; set; }
    }

    /// <summary>An item (treatment) a coupon applies to.</summary>
    public class BaiduNM_CouponItemData
    {
        public string itemId { get; set; }
        public string itemName { get; set; }
    }

    /// <summary>A diary book (case history shown to visitors) of the shop.</summary>
    public class BaiduNM_DiaryBookData
    {
        public string dataID { get; set; }
        public string diaryBookId { get; set; }
        public string diaryBookUrl { get; set; }
        public string imgBefore { get; set; }
        public int diaryCount { get; set; }
        public string itemNames { get; set; }
    }

    /// <summary>One diary of a diary book.</summary>
    public class BaiduNM_DiaryData
    {
        public string diaryId { get; set; }
        public string diaryUrl { get; set; }
        public string discription { get; set; }
        public string img { get; set; }
    }

    /// <summary>An item a diary book is about.</summary>
    public class BaiduNM_DiaryItemData
    {
        public string itemId { get; set; }
        public string itemName { get; set; }
    }

    /// <summary>An item of the shop's item list.</summary>
    public class BaiduNM_ItemInfoData
    {
        public string itemId { get; set; }
        public string itemName { get; set; }
    }
}
