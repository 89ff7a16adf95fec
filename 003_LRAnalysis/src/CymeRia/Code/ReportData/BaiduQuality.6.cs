/*
 * Declares plain data holders for Baidu bidding quality-score reports, nested inside the partial
 * BaiduQuality class. BaiduQualityArea carries one region's scores for one date, and
 * BaiduQualityAreaAll carries the same score set per region with no date. The private
 * BaiduQualityOperatorFirst carries scores per operator name for a date and can be used only from
 * inside BaiduQuality. Every public member is an auto-property with no logic, so values are stored
 * exactly as assigned and nothing checks ranges or consistency between scores. The NPOI and System
 * directives make spreadsheet and DateTime types available to the class.
 */
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;

namespace CymeRia.Code.ReportData
{
    /// <summary>
    /// 百度竞价质量度日数据
    /// </summary>
    public partial class BaiduQuality
    {
        /// <summary>
        /// 百度竞价质量度大区数据实体
        /// </summary>
        public class BaiduQualityArea
        {
            /// <summary>
            /// 日期
            /// </summary>
            public DateTime sdate
            {
                // Reads DateTime.MinValue if it is never assigned, so a row built without a date
                // cannot be told apart from one dated at that minimum. Together with area it
                // identifies one region's daily row.
                get;
                set;
            }
            /// <summary>
            /// 大区
            /// </summary>
            public string area
            {
                // Region name as given, and null until set, so code that groups or compares rows
                // by area must allow for a null key.
                get;
                set;
            }
            /// <summary>
            /// 服务态度满意度分
            /// </summary>
            public decimal service_score
            {
                // Decimal keeps fractional scores exact, for example 0.1 plus 0.2 stays 0.3, which
                // matters when per-day scores are summed into totals.
                get;
                set;
            }
            /// <summary>
            /// 质量度
            /// </summary>
            public decimal quality_score
            {
                // Stored independently of the component scores below, since nothing here
                // recomputes it from them, so it keeps whatever value is assigned.
                get;
                set;
            }
            /// <summary>
            /// 平均接起总时长分
            /// </summary>
            public decimal aver_time_score
            {
                get;
                set;
            }
            /// <summary>
            /// 首次接起分
            /// </summary>
            public decimal first_time_score
            {
                get;
                set;
            }
            /// <summary>
            /// 最长等待分
            /// </summary>
            public decimal max_time_score
            {
                get;
                set;
            }
            /// <summary>
            /// 邀约流失质量数量分
            /// </summary>
            public decimal lose_num_score
            {
                get;
                set;
            }
            /// <summary>
            /// 服务态度不良分
            /// </summary>
            public decimal service_bad_score
            {
                // Any decimal is accepted, including negative values, because the auto-property
                // has no validation.
                get;
                set;
            }
            /// <summary>
            /// 服务态度恶劣分
            /// </summary>
            public decimal service_negative_score
            {
                get;
                set;
            }
            /// <summary>
            /// 服务态度满意分
            /// </summary>
            public decimal service_satisfied_score
            {
                get;
                set;
            }
            /// <summary>
            /// 回访重复预约分
            /// </summary>
            public decimal reply_duplicate_score
            {
                get;
                set;
            }
            /// <summary>
            /// 回访更多联系分
            /// </summary>
            public decimal reply_more_contact_score
            {
                get;
                set;
            }
            /// <summary>
            /// 回访无效客户分
            /// </summary>
            public decimal reply_invalid_score
            {
                get;
                set;
            }
            /// <summary>
            /// 回访满意分
            /// </summary>
            public decimal reply_satisfied_score
            {
                get;
                set;
            }
            /// <summary>
            /// 总数量
            /// </summary>
            public int totalnum
            {
                // Int rather than decimal, and 0 when unset. Dividing a decimal score sum by it
                // without checking for 0 would throw DivideByZeroException.
                get;
                set;
            }
        }

        /// <summary>
        /// 百度竞价质量度(大区)数据实体
        /// </summary>
        public class BaiduQualityAreaAll
        {
            /// <summary>
            /// 大区
            /// </summary>
            public string area
            {
                // The only key of this type. With no sdate property, rows for the same region on
                // different days cannot be told apart once they are placed here.
                get;
                set;
            }
            /// <summary>
            /// 服务态度满意度分
            /// </summary>
            public decimal service_score
            {
                // Same name and decimal type as in BaiduQualityArea, so values can be copied
                // across property by property without conversion.
                get;
                set;
            }
            /// <summary>
            /// 质量度
            /// </summary>
            public decimal quality_score
            {
                get;
                set;
            }
            /// <summary>
            /// 平均接起总时长分
            /// </summary>
            public decimal aver_time_score
            {
                get;
                set;
            }
            /// <summary>
            /// 首次接起分
            /// </summary>
            public decimal first_time_score
            {
                get;
                set;
            }
            /// <summary>
            /// 最长等待分
            /// </summary>
            public decimal max_time_score
            {
                get;
                set;
            }
            /// <summary>
            /// 邀约流失质量数量分
            /// </summary>
            public decimal lose_num_score
            {
                get;
                set;
            }
            /// <summary>
            /// 服务态度不良分
            /// </summary>
            public decimal service_bad_score
            {
                get;
                set;
            }
            /// <summary>
            /// 服务态度恶劣分
            /// </summary>
            public decimal service_negative_score
            {
                get;
                set;
            }
            /// <summary>
            /// 服务态度满意分
            /// </summary>
            public decimal service_satisfied_score
            {
                get;
                set;
            }
            /// <summary>
            /// 回访重复预约分
            /// </summary>
            public decimal reply_duplicate_score
            {
                get;
                set;
            }
            /// <summary>
            /// 回访更多联系分
            /// </summary>
            public decimal reply_more_contact_score
            {
                get;
                set;
            }
            /// <summary>
            /// 回访无效客户分
            /// </summary>
            public decimal reply_invalid_score
            {
                get;
                set;
            }
            /// <summary>
            /// 回访满意分
            /// </summary>
            public decimal reply_satisfied_score
            {
                get;
                set;
            }
            /// <summary>
            /// 总数量
            /// </summary>
            public int totalnum
            {
                // Same int default of 0 as BaiduQualityArea.totalnum, with the same divide-by-zero
                // concern for any average built on it.
                get;
                set;
            }
        }

        /// <summary>
        /// 百度竞价质量度运营商实体
        /// </summary>
        private partial class BaiduQualityOperatorFirst
        {
            #region 实体
            /// <summary>
            /// Private decimal field with no initializer, so it starts at 0. Being private, it can
            /// only be read or written from within BaiduQualityOperatorFirst itself.
            /// </summary>
            private decimal replyInvalidScore;
            /// <summary>
            /// Also 0 until assigned, with the same decimal type and private access as
            /// replyInvalidScore.
            /// </summary>
            private decimal replySatisfiedScore;
            /// <summary>
            /// Int field starting at 0. As with the totalnum properties of the area types, a zero
            /// here must be handled before it is used as a divisor.
            /// </summary>
            private int totalNum;
            /// <summary>
            /// 日期
            /// </summary>
            public DateTime sdate
            {
                // Date of the operator row, which reads DateTime.MinValue if it is never assigned.
                get;
                set;
            }
            /// <summary>
            /// 运营商
            /// </summary>
            public string oname
            {
                // Operator name, which plays the role that area plays in the area types and is
                // null until set.
                get;
                set;
            }
            /// <summary>
            /// 服务态度满意度分
            /// </summary>
            public decimal service_score
            {
                // Decimal like the matching area scores, so values can move between operator and
                // area rows without rounding.
                get;
                set;
            }
            /// <summary>
            /// 质量度
            /// </summary>
            public decimal quality_score
            {
                get;
                set;
            }
            /// <summary>
            /// 平均接起总时长分
            /// </summary>
            public decimal aver_time_score
            {
                get;
                set;
            }
            /// <summary>
            /// 首次接起分
            /// </summary>
            public decimal first_time_score
            {
                get;
                set;
            }
            /// <summary>
            /// 最长等待分
            /// </summary>
            public decimal max_time_score
            {
                // Like every score here, it accepts any decimal, with no range check on
                // assignment.
                get;
                set;
            }
            /// <summary>
            /// 邀约流失质量数量分
            /// </summary>
            public decimal lose_num_score
            {
                get;
                set;
            }
            /// <summary>
            /// 服务态度不良分
            /// </summary>
            public decimal service_bad_score
            {
                get;
                set;
            }
            /// <summary>
            /// 服务态度恶劣分
            /// </summary>
            public decimal service_negative_score
            {
                get;
                set;
            }
            /// <summary>
            /// 服务态度满意分
            /// </summary>
            public decimal service_satisfied_score
            {
                get;
                set;
            }
            /// <summary>
            /// 回访重复预约分
            /// </summary>
            public decimal reply_duplicate_score
            {
                get;
                set;
            }
            /// <summary>
            /// 回访更多联系分
            /// </summary>
            public decimal reply_more_contact_score
            {
                // Every decimal auto-property in this class reads 0 on a new instance, because
                // decimal defaults to zero.
                get;
                set;
            }
            #endregion
        }
    }
}
