namespace SolteTro.LR
{
    /// <summary>A product of a Baidu "Nuomi" health-service shop, offered to a visitor in chat (kept as JSON in the record).</summary>
    public class BaiduNM_ProductData
    {
        public string dataID;
        public string goodsId;
        public string goodsName;
        public string goodsCover;
        public int goodsPrice;
        public string goodsUrl;
    }

    /// <summary>A coupon of the shop.</summary>
    public class BaiduNM_CouponData
    {
        public string dataID;
        public string couponId;
        public string couponName;
        public string couponUrl;
        public string hospitalName;
        public int preferentialAmount;
        public int threshold;
        public string itemNames;
        public long beginDate;
        public long endDate;
        public string beginDateTime;
        public string endDateTime;
        public int couponStatus;
        public string couponStatusInstruction;
        public int receiveWay;
        public string receiveWayInstruction;
        public int receivedNum;
        public int restNum;
    }

    /// <summary>An item (treatment) a coupon applies to.</summary>
    public class BaiduNM_CouponItemData
    {
        public string itemId;
        public string itemName;
    }

    /// <summary>A diary book (case history shown to visitors) of the shop.</summary>
    public class BaiduNM_DiaryBookData
    {
        public string dataID;
        public string diaryBookId;
        public string diaryBookUrl;
        public string imgBefore;
        public int diaryCount;
        public string itemNames;
    }

    /// <summary>One diary of a diary book.</summary>
    public class BaiduNM_DiaryData
    {
        public string diaryId;
        public string diaryUrl;
        public string discription;
        public string img;
    }

    /// <summary>An item a diary book is about.</summary>
    public class BaiduNM_DiaryItemData
    {
        public string itemId;
        public string itemName;
    }

    /// <summary>An item of the shop's item list.</summary>
    public class BaiduNM_ItemInfoData
    {
        public string itemId;
        public string itemName;
    }
}
