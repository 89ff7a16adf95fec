/*
 * Reads visit records from a SQLite history database for a time range into the Chat_ALL table of a
 * MaliceVisitHistoryDS, building the query from the positional rule strings in
 * Settings.Default.MaliceVisitRules. RefreshSettingsRules and RefreshSecondaryRules reset the two
 * rule collections to default entries when their entry counts are wrong, and LoadVisitHistory
 * depends on that layout. Database access runs between LockHistoryClass.LockFlagEnter and
 * LockFlagExit, and all literal text comes from GetResourceString.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.SQLite;
using ExternalBridge;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.DS;
using SolteTro.LR.HistoryData;
using SolteTro.LR.Properties;

namespace MaliceVisitHistory
{
	internal class VisitHistoryHelper
	{
		/// <summary>
		/// Returns null when the rules are absent, slot 2 is empty or slot 5 is not a positive
		/// integer. Otherwise it returns the dataset, which stays empty or partly filled if reading
		/// fails, because exceptions are logged rather than thrown.
		/// </summary>
		public static MaliceVisitHistoryDS LoadVisitHistory(DateTime a, DateTime b)
		{
			a = CheckData.CN_DateTime(a);
			b = CheckData.CN_DateTime(b);
			MaliceVisitHistoryDS Visitedhis = new MaliceVisitHistoryDS();
			StringCollection rules = Settings.Default.MaliceVisitRules;
			if (rules == null || string.IsNullOrEmpty(rules[2]) || CheckData.Check_Int(rules[5]) <= 0)
			{
				return null;
			}
			string str;
			// Slot 9 is compared with resource 14438, the same value RefreshSettingsRules writes
			// there by default, so the default rules select the 43774 ordering text.
			if (rules[9] == GetResourceString(14438))
			{
				str = GetResourceString(43774);
			}
			else
			{
				str = GetResourceString(33828);
			}
			string connectionName = (string)ValueFormatter.R0qgchiKgTR(true);
			try
			{
				// The lock is taken before the connection opens, and the finally block releases it
				// even if opening or querying throws.
				LockHistoryClass.LockFlagEnter();
				using (SQLiteConnection sqliteConnection = new SQLiteConnection((string)BridgeCalls.iXmaObnf7DC(connectionName)))
				{
					sqliteConnection.Open();
					string condition = "";
					// Each non-empty line of slot 3 is wrapped between resources 64480 and 64508
					// and appended after the 4052 prefix. The last three characters are then cut
					// off before 64522 closes the group, so two lines give prefix+w1+x+w2+w1+y+w2,
					// trimmed, then the closer.
					if (!string.IsNullOrEmpty(rules[3]))
					{
						string[] lines = rules[3].Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
						if (lines != null && lines.Length > 0)
						{
							condition = GetResourceString(4052);
							foreach (string line in lines)
							{
								condition = condition + GetResourceString(64480) + line + GetResourceString(64508);
							}
							condition = condition.Substring(0, condition.Length - 3) + GetResourceString(64522);
						}
					}
					// Slot 2 is always appended, which is why an empty slot 2 makes the method
					// return null earlier.
					condition = condition + GetResourceString(64538) + rules[2] + GetResourceString(64570);
					string text = GetResourceString(64588) + condition + GetResourceString(65584) + str;
					// This is the same slot 5 value already checked to be above zero. Rows whose
					// 65990 column is below it are skipped.
					int minKind = CheckData.Check_Int(rules[5]);
					using (SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection))
					{
						// The two parameter names must match placeholders in the resource-built
						// query text, and they receive the bounds that were passed through
						// CN_DateTime.
						SQLiteParameter sqliteParameter = new SQLiteParameter(GetResourceString(50674), DbType.DateTime);
						SQLiteParameter sqliteParameter2 = new SQLiteParameter(GetResourceString(50698), DbType.DateTime);
						sqliteCommand.Parameters.Add(sqliteParameter);
						sqliteCommand.Parameters.Add(sqliteParameter2);
						sqliteParameter.Value = a;
						sqliteParameter2.Value = b;
						sqliteCommand.CommandText = text;
						using (SQLiteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
						{
							while (sqliteDataReader.Read())
							{
								// The try block is per row, so a row that fails is logged and
								// skipped while reading continues.
								try
								{
									if (CheckData.Check_Int(sqliteDataReader[GetResourceString(65990)]) < minKind)
									{
										continue;
									}
									DataTable Visitedhis_Chat_ALL = Visitedhis.Chat_ALL;
									DataRow dataRow = Visitedhis_Chat_ALL.NewRow();
									// Values are copied by column name for every Chat_ALL column,
									// so a column the reader lacks makes that row throw and be
									// skipped.
									for (int num = 0; num < Visitedhis_Chat_ALL.Columns.Count; num++)
									{
										string columnName = Visitedhis_Chat_ALL.Columns[num].ColumnName;
										dataRow[columnName] = sqliteDataReader[columnName];
									}
									Visitedhis_Chat_ALL.Rows.Add(dataRow);
								}
								catch (Exception ex)
								{
									MyDeBug.debug(ex);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				MyDeBug.debug(ex);
			}
			finally
			{
				LockHistoryClass.LockFlagExit();
			}
			return Visitedhis;
		}

		/// <summary>
		/// The flag picks one of two ConfigurationValues results, and each gets its own resource
		/// prefix and the shared 66132 suffix.
		/// </summary>
		private static string BuildStatusText(bool a)
		{
			string str;
			if (!a)
			{
				str = GetResourceString(66160) + (string)ConfigurationValues.NQB6gC7oSc() + GetResourceString(66132);
			}
			else
			{
				str = GetResourceString(66026) + (string)ConfigurationValues.Arl6PjWxcO() + GetResourceString(66132);
			}
			return str;
		}

		internal static object GetStatusTextValue(bool a)
		{
			return BuildStatusText(a);
		}

		internal static string GetResourceString(int id)
		{
			return (string)ResourceLookup.MWogAOifRet(id);
		}

		/// <summary>
		/// A collection that already has exactly 12 entries is kept. A null collection or one with
		/// any other count is replaced and saved for settings.websiteid. Slots 2 and 3 default to
		/// empty, so LoadVisitHistory returns null until slot 2 is filled.
		/// </summary>
		public static void RefreshSettingsRules()
		{
			Settings settings = Settings.Default;
			if (settings.MaliceVisitRules != null && settings.MaliceVisitRules.Count == 12)
			{
				return;
			}
			settings.MaliceVisitRules = new StringCollection();
			settings.MaliceVisitRules.Add(GetResourceString(14438));
			settings.MaliceVisitRules.Add(GetResourceString(14438));
			settings.MaliceVisitRules.Add("");
			settings.MaliceVisitRules.Add("");
			settings.MaliceVisitRules.Add(GetResourceString(47100));
			settings.MaliceVisitRules.Add(GetResourceString(47128));
			settings.MaliceVisitRules.Add("");
			settings.MaliceVisitRules.Add(GetResourceString(47100));
			settings.MaliceVisitRules.Add(GetResourceString(47128));
			settings.MaliceVisitRules.Add(GetResourceString(14438));
			settings.MaliceVisitRules.Add("");
			settings.MaliceVisitRules.Add("");
			PublicData.SaveSiteidUserSets(settings.websiteid);
		}

		/// <summary>
		/// This keeps a collection of exactly 21 entries. Otherwise it writes resource 16864
		/// everywhere except the empty indexes 3, 16, 17, 19 and 20, then saves.
		/// </summary>
		public static void RefreshSecondaryRules()
		{
			Settings settings = Settings.Default;
			if (settings.MaliceVisitRules1 != null && settings.MaliceVisitRules1.Count == 21)
			{
				return;
			}
			settings.MaliceVisitRules1 = new StringCollection();
			settings.MaliceVisitRules1.Add(GetResourceString(16864));
			settings.MaliceVisitRules1.Add(GetResourceString(16864));
			settings.MaliceVisitRules1.Add(GetResourceString(16864));
			settings.MaliceVisitRules1.Add("");
			settings.MaliceVisitRules1.Add(GetResourceString(16864));
			settings.MaliceVisitRules1.Add(GetResourceString(16864));
			settings.MaliceVisitRules1.Add(GetResourceString(16864));
			settings.MaliceVisitRules1.Add(GetResourceString(16864));
			settings.MaliceVisitRules1.Add(GetResourceString(16864));
			settings.MaliceVisitRules1.Add(GetResourceString(16864));
			settings.MaliceVisitRules1.Add(GetResourceString(16864));
			settings.MaliceVisitRules1.Add(GetResourceString(16864));
			settings.MaliceVisitRules1.Add(GetResourceString(16864));
			settings.MaliceVisitRules1.Add(GetResourceString(16864));
			settings.MaliceVisitRules1.Add(GetResourceString(16864));
			settings.MaliceVisitRules1.Add(GetResourceString(16864));
			settings.MaliceVisitRules1.Add("");
			settings.MaliceVisitRules1.Add("");
			settings.MaliceVisitRules1.Add(GetResourceString(16864));
			settings.MaliceVisitRules1.Add("");
			settings.MaliceVisitRules1.Add("");
			PublicData.SaveSiteidUserSets(settings.websiteid);
		}
	}
}
