using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HistoryRecord.Model.BaiduNM
{
    /// <summary>
    /// Holds one coupon as recorded: amounts, validity dates, stock counts, claim method, status
    /// and the items it applies to.
    /// </summary>
    public class BaiduNM_CouponData
    {
        public BaiduNM_CouponData()
        {
            // Every string starts as string.Empty rather than null, so callers can read or
            // concatenate any field of a fresh instance without a null check.
            this.couponId = string.Empty;
            this.couponName = string.Empty;
            this.hospitalName = string.Empty;
            this.preferentialAmount = 0;
            this.threshold = 0;
            // The list is created here so items can be added straight away; itemNames is kept
            // separately and is not rebuilt when this list changes.
            this.itemList = new List<BaiduNM_CouponItemData>();
            this.itemNames = string.Empty;
            // beginDate and endDate start at 0 and their string forms start empty, so a zero value
            // marks a date that was never filled in.
            this.beginDate = 0;
            this.beginDateTime = string.Empty;
            this.endDate = 0;
            this.endDateTime = string.Empty;
            // receivedNum and restNum start at zero and are independent fields; nothing here keeps
            // their sum equal to any total stock.
            this.receivedNum = 0;
            this.restNum = 0;
            this.couponUrl = string.Empty;
            // receiveWay and couponStatus are plain integer codes, each with an instruction text
            // set separately; a zero code with an empty text means the value was never set.
            this.receiveWay = 0;
            this.receiveWayInstruction = string.Empty;
            this.couponStatus = 0;
            this.couponStatusInstruction = string.Empty;
        }
        /// <summary>
        /// 优惠券ID
        /// </summary>
        public string couponId { get; set; }
        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string couponName { get; set; }
        /// <summary>
        /// 医院名称
        /// </summary>
        public string hospitalName { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public int preferentialAmount { get; set; }
        /// <summary>
        /// 起送金额
        /// </summary>
        public int threshold { get; set; }
        /// <summary>
        /// 适用项目列表 
        /// </summary>
        /// <remarks>
        /// 存储物理实体是`CouponItem`
        /// </remarks>
        public List<BaiduNM_CouponItemData> itemList { get; set; }
        /// <summary>
        /// 适用项目名称列表
        /// </summary>
        /// <remarks>
        /// 项目名称拼接后的字符串
        /// </remarks>
        public string itemNames { get; set; }
        /// <summary>
        /// 优惠券起始时间
        /// </summary>
        public long beginDate { get; set; }
        /// <summary>
        /// 优惠券起始时间
        /// </summary>
        public string beginDateTime { get; set; }
        /// <summary>
        /// 优惠券结束时间
        /// </summary>
        public long endDate { get; set; }
        /// <summary>
        /// 优惠券结束时间
        /// </summary>
        public string endDateTime { get; set; }
        /// <summary>
        /// 已领取数量
        /// </summary>
        public int receivedNum { get; set; }
        /// <summary>
        /// 剩余数量
        /// </summary>
        public int restNum { get; set; }
        /// <summary>
        /// 跳转页面
        /// </summary>
        public string couponUrl { get; set; }
        /// <summary>
        /// 领取方式
        /// </summary>
        public int receiveWay { get; set; }
        /// <summary>
        /// 领取方式说明
        /// </summary>
        public string receiveWayInstruction { get; set; }
        /// <summary>
        /// 优惠券状态
        /// </summary>
        public int couponStatus { get; set; }
        /// <summary>
        /// 优惠券状态说明
        /// </summary>
        public string couponStatusInstruction { get; set; }
    }
}
