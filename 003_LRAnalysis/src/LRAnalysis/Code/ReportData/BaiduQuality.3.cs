/*
 * Runs a filtered query over the Data_BaiduQuality table in the history SQLite database, and loops
 * a day-data sync over a date range until a background worker is cancelled. The query method
 * appends one "and" clause for each non-empty filter and binds all nine parameters. It returns the
 * matching rows ordered by report date, or null when there are no rows or an exception occurs, in
 * which case the exception is logged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;

namespace LRAnalysis.Code.ReportData
{
	public partial class BaiduQuality
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetBaiduQualityDetailData(DateTime dtStart, DateTime dtEnd, string strCid, string strSid, string strBaiduAccount, string strBaiduID, string strArea, string strOperator, string strOperators)
		{
			// Each clause starts with "and" because it is appended after the fixed date condition
			// in the WHERE clause.
			StringBuilder stringBuilder = new StringBuilder();
			bool flag = !string.IsNullOrEmpty(strSid) && strSid.Length > 0;
			if (flag)
			{
				stringBuilder.Append("and SID=@SID ");
			}
			bool flag2 = !string.IsNullOrEmpty(strCid) && strCid.Length > 0;
			if (flag2)
			{
				stringBuilder.Append("and CID=@CID ");
			}
			bool flag3 = !string.IsNullOrEmpty(strBaiduAccount) && strBaiduAccount.Length > 0;
			if (flag3)
			{
				stringBuilder.Append("and BaiduAccount=@BaiduAccount ");
			}
			bool flag4 = !string.IsNullOrEmpty(strBaiduID) && strBaiduID.Length > 0;
			if (flag4)
			{
				stringBuilder.Append("and BaiduID=@BaiduID ");
			}
			bool flag5 = !string.IsNullOrEmpty(strArea) && strArea.Length > 0;
			if (flag5)
			{
				// Area is a substring match, unlike the exact-match filters above.
				stringBuilder.Append("and Area like @Area ");
			}
			bool flag6 = !string.IsNullOrEmpty(strOperator) && strOperator.Length > 0;
			if (flag6)
			{
				stringBuilder.Append("and Operator=@Operator ");
			}
			bool flag7 = !string.IsNullOrEmpty(strOperators) && strOperators.Length > 0;
			if (flag7)
			{
				stringBuilder.Append("and Operator like @Operators ");
			}
			StringBuilder stringBuilder2 = new StringBuilder();
			// Both date bounds are inclusive, so a row dated exactly dtEnd is returned.
			stringBuilder2.Append("select * from Data_BaiduQuality where ReportDate>=@SD and ReportDate<=@ED ");
			stringBuilder2.Append(stringBuilder.ToString());
			stringBuilder2.Append("order by ReportDate ");
			// Every parameter is added to the command whether or not its clause was appended.
			SQLiteParameter[] values = new SQLiteParameter[]
			{
				new SQLiteParameter("@SID", DbType.String),
				new SQLiteParameter("@CID", DbType.String),
				new SQLiteParameter("@BaiduAccount", DbType.String),
				new SQLiteParameter("@SD", DbType.Date),
				new SQLiteParameter("@ED", DbType.Date),
				new SQLiteParameter("@BaiduID", DbType.String),
				new SQLiteParameter("@Area", DbType.String),
				new SQLiteParameter("@Operator", DbType.String),
				new SQLiteParameter("@Operators", DbType.String)
			};
			values[0].Value = strSid;
			values[1].Value = strCid;
			values[2].Value = strBaiduAccount;
			values[3].Value = dtStart;
			values[4].Value = dtEnd;
			values[5].Value = strBaiduID;
			// With strArea "North" this binds "%North%", which also matches "NorthEast". A null
			// filter gives "%%", which has no effect because its clause was not appended.
			values[6].Value = "%" + strArea + "%";
			values[7].Value = strOperator;
			values[8].Value = "%" + strOperators + "%";
			DataTable result;
			try
			{
				DataSet dataSet = new DataSet();
				using (SQLiteConnection sqliteConnection = new SQLiteConnection(DBSQLite.GetConnectString(PublicClass.historyfile, PublicClass.historyfilepwd)))
				{
					sqliteConnection.Open();
					using (SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection))
					{
						sqliteCommand.Parameters.Clear();
						sqliteCommand.CommandText = stringBuilder2.ToString();
						sqliteCommand.CommandType = CommandType.Text;
						foreach (SQLiteParameter value in values)
						{
							sqliteCommand.Parameters.Add(value);
						}
						using (SQLiteDataAdapter sqliteDataAdapter = new SQLiteDataAdapter(sqliteCommand))
						{
							sqliteDataAdapter.Fill(dataSet, "Table");
							// Clearing the parameters after Fill means the command holds none of
							// this array's parameter objects when it is disposed.
							sqliteCommand.Parameters.Clear();
						}
					}
					sqliteConnection.Close();
				}
				// An empty result and a failed query both give null, so callers cannot tell them
				// apart.
				bool flag8 = dataSet == null || dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0;
				if (flag8)
				{
					result = null;
				}
				else
				{
					result = dataSet.Tables[0];
				}
			}
			catch (Exception ex)
			{
				PublicFunction.WriteLog(string.Format("GetBaiduQualityDetailData error: {0}", ex.ToString()));
				result = null;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void StartSyncBaiduQualityDayData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
		{
			// Cancellation is checked before each month starts, so a month that is already syncing
			// runs to completion before the loop returns.
			List<DateTime> months = PublicFunction.ChangeDayToMonth(dtStart, dtEnd);
			foreach (DateTime current in months)
			{
				bool flag = worker.CancellationPending;
				if (flag)
				{
					return;
				}
				SyncBaiduQualityDayData(current, worker);
			}
		}
	}
}
