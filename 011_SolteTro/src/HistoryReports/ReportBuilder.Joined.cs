// The helpers ReportBuilder's pieces call and none of them holds, written from their callers. The empty-history text
// is a hidden string: a marker.
using System.Collections;
using System.Data;
using SolteTro;
using SolteTro.LR;

namespace HistoryReports
{
    internal partial class ReportBuilder
    {
        /// <summary>An empty filter value is not listed.</summary>
        static bool IsExcludedEntry(object value) => string.IsNullOrEmpty(value as string);
        static void AddArrayListItem(object list, object item) => ((ArrayList)list).Add(item);
        static object GetProductDataKey(object data) => ((BaiduNM_ProductData)data).goodsId;
        static object GetCouponDataKey(object data) => ((BaiduNM_CouponData)data).couponId;
        static object GetDiaryBookDataKey(object data) => ((BaiduNM_DiaryBookData)data).diaryBookId;

        /// <summary>A product, coupon or diary-book card sent in a chat: its name linked to its page.</summary>
        static object MakeCardHtml(int kind, System.DateTime time, object username, object fileUrl, object card)
        {
            string name = card is BaiduNM_ProductData p ? p.goodsName : card is BaiduNM_CouponData c ? c.couponName : card is BaiduNM_DiaryBookData d ? d.itemNames : "";
            string url = card is BaiduNM_ProductData p2 ? p2.goodsUrl : card is BaiduNM_CouponData c2 ? c2.couponUrl : card is BaiduNM_DiaryBookData d2 ? d2.diaryBookUrl : (string)fileUrl;
            return CheckData.MakeChatHtml(kind, time, "<a href=\"" + System.Web.HttpUtility.HtmlEncode(url) + "\" target=\"_blank\">" + System.Web.HttpUtility.HtmlEncode(name) + "</a>", username, null);
        }

        static object ConvertTalkHtml(object html) => CheckData.ReplaceHtmlOnerror((string)html);
        static object GetEmptyHistoryText() => "[str:ReportBuilder.GetEmptyHistoryText]";
        static object GetHistoryTable(object historyDS) => ((DataSet)historyDS).Tables[0];
        static void AcceptTableChanges(object table) => ((DataTable)table).AcceptChanges();
    }
}
