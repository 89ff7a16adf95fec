/*
 * Reads per-keyword counts for a date range from the local SQLite cache file and returns them as a
 * list of Keyword objects. The query text, the two date parameter names and the column names all
 * come from the string lookup. The start and end dates are bound as Date parameters. Any exception
 * is written to debug output instead of being thrown, so the caller receives whatever rows were
 * read before the failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using LRAnalysis.Code.ReportModel;
namespace LRAnalysis.Code.ReportData
{
	public partial class KeywordData
	{
		private static object o_SourceVisitors;
		private static List<LRAnalysis.Code.ReportData.KeywordData.KeywordAnalysisDay> m_listKeywordAnalysisDay;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<Keyword> GetKeywordData(DateTime dtStart, DateTime dtEnd)
		{
			// Created before the try so the method always returns a list, which is empty when the
			// query fails or matches no rows.
			List<Keyword> result = new List<Keyword>();
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(StringResources.StringLookup.ol99ukmDA(98798));
			SQLiteParameter[] array = new SQLiteParameter[]
			{
				new SQLiteParameter(StringResources.StringLookup.ol99ukmDA(18468), DbType.Date),
				new SQLiteParameter(StringResources.StringLookup.ol99ukmDA(16584), DbType.Date)
			};
			// Index 0 takes the start and index 1 the end, so this order must match the parameter
			// names built just above.
			array[0].Value = dtStart;
			array[1].Value = dtEnd;
			try
			{
				// The cache path is resolved on each call, and each call opens and disposes its
				// own connection.
				string cacheFile = PublicClass.GetCacheFile();
				using (SQLiteConnection sQLiteConnection = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(cacheFile)))
				{
					sQLiteConnection.Open();
					using (SQLiteCommand sQLiteCommand = new SQLiteCommand(sQLiteConnection))
					{
						sQLiteCommand.CommandText = stringBuilder.ToString();
						sQLiteCommand.CommandType = CommandType.Text;
						SQLiteParameter[] array2 = array;
						for (int i = 0; i < array2.Length; i++)
						{
							SQLiteParameter parameter = array2[i];
							sQLiteCommand.Parameters.Add(parameter);
						}
						using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
						{
							while (sQLiteDataReader.Read())
							{
								Keyword keyword = new Keyword();
								string text = sQLiteDataReader[StringResources.StringLookup.ol99ukmDA(99300)].ToString();
								keyword.keyword = text;
								int searchcount = 0;
								int talkcount = 0;
								int pcount = 0;
								int hcount = 0;
								int jcount = 0;
								// A failed parse leaves the count at 0, so a NULL column (DBNull
								// gives "") or a value like "12a" becomes 0 rather than an error.
								int.TryParse(sQLiteDataReader[StringResources.StringLookup.ol99ukmDA(99318)].ToString(), out searchcount);
								int.TryParse(sQLiteDataReader[StringResources.StringLookup.ol99ukmDA(17638)].ToString(), out talkcount);
								int.TryParse(sQLiteDataReader[StringResources.StringLookup.ol99ukmDA(17660)].ToString(), out pcount);
								int.TryParse(sQLiteDataReader[StringResources.StringLookup.ol99ukmDA(17676)].ToString(), out hcount);
								int.TryParse(sQLiteDataReader[StringResources.StringLookup.ol99ukmDA(17692)].ToString(), out jcount);
								keyword.searchcount = searchcount;
								keyword.talkcount = talkcount;
								keyword.pcount = pcount;
								keyword.hcount = hcount;
								keyword.jcount = jcount;
								result.Add(keyword);
							}
							sQLiteDataReader.Close();
						}
					}
					sQLiteConnection.Close();
				}
			}
			catch (Exception ex)
			{
				// Rows already added stay in the result, so a partial list cannot be told apart
				// from a complete one.
				MyDeBug.debug(StringResources.StringLookup.ol99ukmDA(23442) + ex.ToString());
			}
			return result;
		}
	}
}
