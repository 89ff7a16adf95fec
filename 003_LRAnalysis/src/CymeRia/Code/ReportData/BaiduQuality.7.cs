using System;
using CymeRia.Code.DbData;

namespace CymeRia.Code.ReportData
{
    /// <summary>
    /// 百度质检数据
    /// </summary>
    public partial class BaiduQuality
    {
        /// <summary>
        /// 百度技能组质检部分统计
        /// </summary>
        private partial class BaiduQualityOperatorFirst
        {
            /// <summary>
            /// 回复无效条数
            /// </summary>
            public decimal reply_invalid_score { get { return replyInvalidScore; } set { replyInvalidScore = value; } }
            /// <summary>
            /// 回复满意度
            /// </summary>
            public decimal reply_satisfied_score { get { return replySatisfiedScore; } set { replySatisfiedScore = value; } }
            /// <summary>
            /// Wraps totalNum so this class exposes the same lowercase totalnum name as the other
            /// row classes.
            /// </summary>
            public int totalnum { get { return totalNum; } set { totalNum = value; } }
        }

        /// <summary>
        /// 百度技能组质检部分统计
        /// </summary>
        private class BaiduQualityOperatorFirstAll
        {
            /// <summary>
            /// The agent this overall row belongs to. There is no date, so one agent has one row
            /// here.
            /// </summary>
            public string oname { get; set; }
            /// <summary>
            /// 服务态度分
            /// </summary>
            public decimal service_score { get; set; }
            /// <summary>
            /// 会话质量分
            /// </summary>
            public decimal quality_score { get; set; }
            /// <summary>
            /// 平均回复时长分
            /// </summary>
            public decimal aver_time_score { get; set; }
            /// <summary>
            /// 首次回复时长分
            /// </summary>
            public decimal first_time_score { get; set; }
            /// <summary>
            /// 最大回复时长分
            /// </summary>
            public decimal max_time_score { get; set; }
            /// <summary>
            /// 息屏/掉线分
            /// </summary>
            public decimal lose_num_score { get; set; }
            /// <summary>
            /// 不良服务分
            /// </summary>
            public decimal service_bad_score { get; set; }
            /// <summary>
            /// 服务态度负面分
            /// </summary>
            public decimal service_negative_score { get; set; }
            /// <summary>
            /// 服务态度评价分
            /// </summary>
            public decimal service_satisfied_score { get; set; }
            /// <summary>
            /// 回复重复无意义分
            /// </summary>
            public decimal reply_duplicate_score { get; set; }
            /// <summary>
            /// 回复存在多留联系方式分
            /// </summary>
            public decimal reply_more_contact_score { get; set; }
            /// <summary>
            /// 回复无效条数
            /// </summary>
            public decimal reply_invalid_score { get; set; }
            /// <summary>
            /// 回复满意度
            /// </summary>
            public decimal reply_satisfied_score { get; set; }
            /// <summary>
            /// Number of sessions behind the agent's overall scores. It is an int, unlike the
            /// decimal score fields.
            /// </summary>
            public int totalnum { get; set; }
        }

        /// <summary>
        /// 百度技能组小计
        /// </summary>
        private class BaiduQualityAllOperator
        {
            /// <summary>
            /// Only this class carries a date. It holds one row per agent per day for the daily
            /// report. BaiduQualityOperatorFirstAll has the same scores without a date, for the
            /// overall report.
            /// </summary>
            public DateTime sdate { get; set; }
            /// <summary>
            /// The agent this daily subtotal belongs to. Together with sdate it identifies the row.
            /// </summary>
            public string oname { get; set; }
            /// <summary>
            /// 服务态度分
            /// </summary>
            public decimal service_score { get; set; }
            /// <summary>
            /// 会话质量分
            /// </summary>
            public decimal quality_score { get; set; }
            /// <summary>
            /// 平均回复时长分
            /// </summary>
            public decimal aver_time_score { get; set; }
            /// <summary>
            /// 首次回复时长分
            /// </summary>
            public decimal first_time_score { get; set; }
            /// <summary>
            /// 最大回复时长分
            /// </summary>
            public decimal max_time_score { get; set; }
            /// <summary>
            /// 息屏/掉线分
            /// </summary>
            public decimal lose_num_score { get; set; }
            /// <summary>
            /// 不良服务分
            /// </summary>
            public decimal service_bad_score { get; set; }
            /// <summary>
            /// 服务态度负面分
            /// </summary>
            public decimal service_negative_score { get; set; }
            /// <summary>
            /// 服务态度评价分
            /// </summary>
            public decimal service_satisfied_score { get; set; }
            /// <summary>
            /// 回复重复无意义分
            /// </summary>
            public decimal reply_duplicate_score { get; set; }
            /// <summary>
            /// 回复存在多留联系方式分
            /// </summary>
            public decimal reply_more_contact_score { get; set; }
            /// <summary>
            /// 回复无效条数
            /// </summary>
            public decimal reply_invalid_score { get; set; }
            /// <summary>
            /// 回复满意度
            /// </summary>
            public decimal reply_satisfied_score { get; set; }
            /// <summary>
            /// Number of sessions behind this day's scores. It is an int, while every score is
            /// decimal.
            /// </summary>
            public int totalnum { get; set; }
        }

        /// <summary>
        /// 百度技能组总计
        /// </summary>
        private partial class BaiduQualityAllOperatorAll
        {
            private decimal serviceNegativeScoreValue;
            private decimal serviceSatisfiedScoreValue;
            private decimal replyDuplicateScoreValue;
            private decimal replyMoreContactScoreValue;
            private decimal replyInvalidScoreValue;
            private decimal replySatisfiedScoreValue;
            private int totalNumValue;

            /// <summary>
            /// The agent name for the total row. It follows the same naming as the subtotal
            /// classes.
            /// </summary>
            public string oname { get; set; }
            /// <summary>
            /// 服务态度分
            /// </summary>
            public decimal service_score { get; set; }
            /// <summary>
            /// 会话质量分
            /// </summary>
            public decimal quality_score { get; set; }
            /// <summary>
            /// 平均回复时长分
            /// </summary>
            public decimal aver_time_score { get; set; }
            /// <summary>
            /// 首次回复时长分
            /// </summary>
            public decimal first_time_score { get; set; }
            /// <summary>
            /// 最大回复时长分
            /// </summary>
            public decimal max_time_score { get; set; }
            /// <summary>
            /// 息屏/掉线分
            /// </summary>
            public decimal lose_num_score { get; set; }
            /// <summary>
            /// 不良服务分
            /// </summary>
            public decimal service_bad_score { get; set; }
        }
    }
}
