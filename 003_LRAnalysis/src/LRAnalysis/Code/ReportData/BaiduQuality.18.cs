/*
 * Groups five property-only record types under one outer class with no behaviour of their own:
 * every member is an auto-implemented property with a public getter and setter. Four of the types
 * carry the same thirteen decimal scores plus an integer totalnum, keyed either by a string
 * Baidu_AccountID or by a string area. The account and area types each come in two shapes, one
 * with a DateTime sdate and an All variant without it, so dated and undated rows share the same
 * score columns. The fifth type is keyed only by sdate and holds the first seven of those scores.
 */
using LRAnalysis.Code.Task;
using NPOI.SS.UserModel;
using Newtonsoft.Json.Linq;
using System;
using System.Data.SQLite;
using System.Linq.Expressions;

namespace LRAnalysis.Code.ReportData
{
	/// <summary>
	/// Holds nothing but the nested types, so callers name them as BaiduQuality.BaiduQualityAccount
	/// and so on.
	/// </summary>
	public class BaiduQuality
	{
		/// <summary>
		/// One row of scores for one Baidu_AccountID on one sdate; its other properties match
		/// BaiduQualityAccountAll name for name and type for type.
		/// </summary>
		public class BaiduQualityAccount
		{
			public string Baidu_AccountID
			{
				get;
				set;
			}

			public decimal service_score
			{
				get;
				set;
			}

			public decimal quality_score
			{
				get;
				set;
			}

			public decimal aver_time_score
			{
				get;
				set;
			}

			public decimal first_time_score
			{
				get;
				set;
			}

			public decimal max_time_score
			{
				get;
				set;
			}

			public decimal lose_num_score
			{
				get;
				set;
			}

			public decimal service_bad_score
			{
				get;
				set;
			}

			public decimal service_negative_score
			{
				get;
				set;
			}

			public decimal service_satisfied_score
			{
				get;
				set;
			}

			public decimal reply_duplicate_score
			{
				get;
				set;
			}

			public decimal reply_more_contact_score
			{
				get;
				set;
			}

			public decimal reply_invalid_score
			{
				get;
				set;
			}

			public decimal reply_satisfied_score
			{
				get;
				set;
			}

			/// <summary>
			/// An int, unlike the decimal scores, so it holds whole counts only; assigning a
			/// decimal needs an explicit cast, which truncates toward zero, so 12.9 becomes 12.
			/// </summary>
			public int totalnum
			{
				get;
				set;
			}

			/// <summary>
			/// DateTime is a value type, so an instance whose sdate was never set holds
			/// DateTime.MinValue rather than null.
			/// </summary>
			public DateTime sdate
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Same account key and score set as BaiduQualityAccount but without sdate, so nothing in a
		/// row ties it to a date.
		/// </summary>
		public class BaiduQualityAccountAll
		{
			public string Baidu_AccountID
			{
				get;
				set;
			}

			public decimal service_score
			{
				get;
				set;
			}

			public decimal quality_score
			{
				get;
				set;
			}

			public decimal aver_time_score
			{
				get;
				set;
			}

			public decimal first_time_score
			{
				get;
				set;
			}

			public decimal max_time_score
			{
				get;
				set;
			}

			public decimal lose_num_score
			{
				get;
				set;
			}

			public decimal service_bad_score
			{
				get;
				set;
			}

			public decimal service_negative_score
			{
				get;
				set;
			}

			public decimal service_satisfied_score
			{
				get;
				set;
			}

			public decimal reply_duplicate_score
			{
				get;
				set;
			}

			public decimal reply_more_contact_score
			{
				get;
				set;
			}

			public decimal reply_invalid_score
			{
				get;
				set;
			}

			public decimal reply_satisfied_score
			{
				get;
				set;
			}

			public int totalnum
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Mirrors BaiduQualityAccount with a string area as the key in place of the account ID,
		/// keeping the same thirteen scores, totalnum and sdate.
		/// </summary>
		public class BaiduQualityArea
		{
			public string area
			{
				get;
				set;
			}

			public decimal service_score
			{
				get;
				set;
			}

			public decimal quality_score
			{
				get;
				set;
			}

			public decimal aver_time_score
			{
				get;
				set;
			}

			public decimal first_time_score
			{
				get;
				set;
			}

			public decimal max_time_score
			{
				get;
				set;
			}

			public decimal lose_num_score
			{
				get;
				set;
			}

			public decimal service_bad_score
			{
				get;
				set;
			}

			public decimal service_negative_score
			{
				get;
				set;
			}

			public decimal service_satisfied_score
			{
				get;
				set;
			}

			public decimal reply_duplicate_score
			{
				get;
				set;
			}

			public decimal reply_more_contact_score
			{
				get;
				set;
			}

			public decimal reply_invalid_score
			{
				get;
				set;
			}

			public decimal reply_satisfied_score
			{
				get;
				set;
			}

			public int totalnum
			{
				get;
				set;
			}

			public DateTime sdate
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Undated counterpart of BaiduQualityArea, with the same key, scores and totalnum.
		/// </summary>
		public class BaiduQualityAreaAll
		{
			public string area
			{
				get;
				set;
			}

			public decimal service_score
			{
				get;
				set;
			}

			public decimal quality_score
			{
				get;
				set;
			}

			public decimal aver_time_score
			{
				get;
				set;
			}

			public decimal first_time_score
			{
				get;
				set;
			}

			public decimal max_time_score
			{
				get;
				set;
			}

			public decimal lose_num_score
			{
				get;
				set;
			}

			public decimal service_bad_score
			{
				get;
				set;
			}

			public decimal service_negative_score
			{
				get;
				set;
			}

			public decimal service_satisfied_score
			{
				get;
				set;
			}

			public decimal reply_duplicate_score
			{
				get;
				set;
			}

			public decimal reply_more_contact_score
			{
				get;
				set;
			}

			public decimal reply_invalid_score
			{
				get;
				set;
			}

			public decimal reply_satisfied_score
			{
				get;
				set;
			}

			public int totalnum
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Keyed by sdate alone, with no account or area; it stops at service_bad_score and has no
		/// totalnum, so it cannot carry the negative, satisfied or reply scores the other four
		/// types hold.
		/// </summary>
		public class BaiduQualityOperatorFirst
		{
			public DateTime sdate
			{
				get;
				set;
			}

			public decimal service_score
			{
				get;
				set;
			}

			public decimal quality_score
			{
				get;
				set;
			}

			public decimal aver_time_score
			{
				get;
				set;
			}

			public decimal first_time_score
			{
				get;
				set;
			}

			public decimal max_time_score
			{
				get;
				set;
			}

			public decimal lose_num_score
			{
				get;
				set;
			}

			public decimal service_bad_score
			{
				get;
				set;
			}
		}
	}
}
