/*
 * Holds three shapes of quality-score rows as plain property bags nested in BaiduQuality, with no
 * logic of their own. Each class carries the same thirteen decimal scores plus an integer
 * totalnum. They differ only in their keys: BaiduQualityDay declares no date or account field,
 * BaiduQualityAccount is keyed by sdate and Baidu_AccountID, and BaiduQualityAccountAll by
 * Baidu_AccountID alone. Any score left unset reads as 0, and an unset account ID reads as null.
 */
using LRAnalysis.Code.EFDbEntity;
using System;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 每日质量汇总表(Day)
    /// </summary>
    public partial class BaiduQuality
    {
        /// <summary>
        /// 账户每日质量
        /// </summary>
        public partial class BaiduQualityDay
        {
            /// <summary>
            /// Decimal keeps these scores exact in base ten, so adding or averaging them does not
            /// pick up binary floating-point rounding.
            /// </summary>
            public System.Decimal service_score { get; set; }

            public System.Decimal quality_score { get; set; }

            public System.Decimal aver_time_score { get; set; }

            public System.Decimal first_time_score { get; set; }

            public System.Decimal max_time_score { get; set; }

            public System.Decimal lose_num_score { get; set; }

            /// <summary>
            /// The service_* and reply_* scores below are independent values with no computed link
            /// to service_score or quality_score.
            /// </summary>
            public System.Decimal service_bad_score { get; set; }

            public System.Decimal service_negative_score { get; set; }

            public System.Decimal service_satisfied_score { get; set; }

            public System.Decimal reply_duplicate_score { get; set; }

            public System.Decimal reply_more_contact_score { get; set; }

            public System.Decimal reply_invalid_score { get; set; }

            public System.Decimal reply_satisfied_score { get; set; }


            /// <summary>
            /// 总数
            /// </summary>
            public int totalnum { get; set; }
        }

        /// <summary>
        /// 账户每日质量
        /// </summary>
        public class BaiduQualityAccount
        {
            /// <summary>
            /// 添加日期
            /// </summary>
            public System.DateTime sdate { get; set; }
            /// <summary>
            /// AccountID
            /// </summary>
            public string Baidu_AccountID { get; set; }

            /// <summary>
            /// This is the same thirteen-score set as BaiduQualityDay, but each row is tied to one
            /// account on one sdate, so an account with several days has several rows.
            /// </summary>
            public System.Decimal service_score { get; set; }

            public System.Decimal quality_score { get; set; }

            public System.Decimal aver_time_score { get; set; }

            public System.Decimal first_time_score { get; set; }

            public System.Decimal max_time_score { get; set; }

            public System.Decimal lose_num_score { get; set; }

            public System.Decimal service_bad_score { get; set; }

            public System.Decimal service_negative_score { get; set; }

            public System.Decimal service_satisfied_score { get; set; }

            public System.Decimal reply_duplicate_score { get; set; }

            public System.Decimal reply_more_contact_score { get; set; }

            public System.Decimal reply_invalid_score { get; set; }

            /// <summary>
            /// totalnum below is a non-nullable int, so a row whose count was never set reports 0
            /// rather than null.
            /// </summary>
            public System.Decimal reply_satisfied_score { get; set; }


            /// <summary>
            /// 总数
            /// </summary>
            public int totalnum { get; set; }
        }


        /// <summary>
        /// 账户每日质量All
        /// </summary>
        public class BaiduQualityAccountAll
        {
            /// <summary>
            /// AccountID
            /// </summary>
            public string Baidu_AccountID { get; set; }

            /// <summary>
            /// With no sdate, Baidu_AccountID is the only key this type has, so one row holds an
            /// account's scores with no day attached.
            /// </summary>
            public System.Decimal service_score { get; set; }

            public System.Decimal quality_score { get; set; }

            public System.Decimal aver_time_score { get; set; }

            public System.Decimal first_time_score { get; set; }

            public System.Decimal max_time_score { get; set; }

            public System.Decimal lose_num_score { get; set; }

            public System.Decimal service_bad_score { get; set; }

            public System.Decimal service_negative_score { get; set; }

            public System.Decimal service_satisfied_score { get; set; }

            public System.Decimal reply_duplicate_score { get; set; }

            public System.Decimal reply_more_contact_score { get; set; }

            public System.Decimal reply_invalid_score { get; set; }

            /// <summary>
            /// As in the other two classes, the totalnum that follows is a plain int, and it
            /// defaults to 0 when unset.
            /// </summary>
            public System.Decimal reply_satisfied_score { get; set; }


            /// <summary>
            /// 总数
            /// </summary>
            public int totalnum { get; set; }
        }

    }
}
