/*
 * Declares six private record types nested in the partial BaiduQuality report class. Each holds a
 * name string, thirteen decimal scores and an int totalnum, and three of them also carry a
 * DateTime sdate. The types have no methods, so they only hold values that other code fills and
 * reads. BaiduQualityAllOperator is the one type that nests the others: it is itself a list of
 * BaiduQualityAllOperatorAll records. Every field is public and mutable and starts at its default:
 * null for oname, zero for the numbers, and DateTime.MinValue for sdate.
 */
namespace LRAnalysis.Code.ReportData
{
    using Net.HtmlUI;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public partial class BaiduQuality : ReportHelper
    {
        /// <summary>
        /// Only this type carries the Serializable attribute, so it is the only one of the six that
        /// runtime serializers relying on that attribute accept; its fields match
        /// BaiduQualityAllOperatorAll and BaiduQualityOperatorFirstAll exactly.
        /// </summary>
        [Serializable]
        private class BaiduQualityAll
        {
            public string oname;
            public decimal service_score;
            public decimal quality_score;
            public decimal aver_time_score;
            public decimal first_time_score;
            public decimal max_time_score;
            public decimal lose_num_score;
            public decimal service_bad_score;
            public decimal service_negative_score;
            public decimal service_satisfied_score;
            public decimal reply_duplicate_score;
            public decimal reply_more_contact_score;
            public decimal reply_invalid_score;
            public decimal reply_satisfied_score;
            public int totalnum;
        }

        /// <summary>
        /// Deriving from List makes each instance both a dated record and a collection of
        /// BaiduQualityAllOperatorAll rows; adding or removing rows through the List members leaves
        /// its own score fields unchanged, so nothing here keeps the two in step.
        /// </summary>
        private class BaiduQualityAllOperator : List<BaiduQuality.BaiduQualityAllOperatorAll>
        {
            public DateTime sdate;
            public string oname;
            public decimal service_score;
            public decimal quality_score;
            public decimal aver_time_score;
            public decimal first_time_score;
            public decimal max_time_score;
            public decimal lose_num_score;
            public decimal service_bad_score;
            public decimal service_negative_score;
            public decimal service_satisfied_score;
            public decimal reply_duplicate_score;
            public decimal reply_more_contact_score;
            public decimal reply_invalid_score;
            public decimal reply_satisfied_score;
            public int totalnum;
        }

        /// <summary>
        /// Element type of BaiduQualityAllOperator; it has the same fields as that type except for
        /// sdate.
        /// </summary>
        private class BaiduQualityAllOperatorAll
        {
            public string oname;
            public decimal service_score;
            public decimal quality_score;
            public decimal aver_time_score;
            public decimal first_time_score;
            public decimal max_time_score;
            public decimal lose_num_score;
            public decimal service_bad_score;
            public decimal service_negative_score;
            public decimal service_satisfied_score;
            public decimal reply_duplicate_score;
            public decimal reply_more_contact_score;
            public decimal reply_invalid_score;
            public decimal reply_satisfied_score;
            public int totalnum;
        }

        /// <summary>
        /// Holds the same fields as BaiduQualityAllOperator but is a plain class, so it carries no
        /// child rows.
        /// </summary>
        private class BaiduQualityOperator
        {
            public DateTime sdate;
            public string oname;
            public decimal service_score;
            public decimal quality_score;
            public decimal aver_time_score;
            public decimal first_time_score;
            public decimal max_time_score;
            public decimal lose_num_score;
            public decimal service_bad_score;
            public decimal service_negative_score;
            public decimal service_satisfied_score;
            public decimal reply_duplicate_score;
            public decimal reply_more_contact_score;
            public decimal reply_invalid_score;
            public decimal reply_satisfied_score;
            public int totalnum;
        }

        /// <summary>
        /// Has the same set of fields as BaiduQualityOperator, with oname declared last instead of
        /// second.
        /// </summary>
        private class BaiduQualityOperatorFirst
        {
            public DateTime sdate;
            public decimal service_score;
            public decimal quality_score;
            public decimal aver_time_score;
            public decimal first_time_score;
            public decimal max_time_score;
            public decimal lose_num_score;
            public decimal service_bad_score;
            public decimal service_negative_score;
            public decimal service_satisfied_score;
            public decimal reply_duplicate_score;
            public decimal reply_more_contact_score;
            public decimal reply_invalid_score;
            public decimal reply_satisfied_score;
            public int totalnum;
            public string oname;
        }

        /// <summary>
        /// Same fields as BaiduQualityAll but without the Serializable attribute.
        /// </summary>
        private class BaiduQualityOperatorFirstAll
        {
            public string oname;
            public decimal service_score;
            public decimal quality_score;
            public decimal aver_time_score;
            public decimal first_time_score;
            public decimal max_time_score;
            public decimal lose_num_score;
            public decimal service_bad_score;
            public decimal service_negative_score;
            public decimal service_satisfied_score;
            public decimal reply_duplicate_score;
            public decimal reply_more_contact_score;
            public decimal reply_invalid_score;
            public decimal reply_satisfied_score;
            public int totalnum;
        }
    }
}
