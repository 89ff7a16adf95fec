/*
 * Three static lookups and writes against a SQLite history store share one pattern. Each resolves
 * a flag into a connection string, takes the history lock, opens a connection and transaction, and
 * runs parameterised commands. Parameter names, SQL text, column names and separators all come
 * from GetResourceString. The finally blocks dispose the transaction and connection, then release
 * the lock. Exceptions inside the try are logged and swallowed, so callers see null, false or an
 * empty string instead of an error.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;
using System.Collections;
using Excel = NPOI.SS.UserModel;
using System.Data.SQLite;
using System.Windows.Forms;

namespace App.Storage
{
	internal partial class HistoryReportBuilder
	{

		/// <summary>
		/// Returns the four fields of a record, or null when the key query yields nothing or an
		/// error occurs.
		/// </summary>
		public static string[] FetchRecordFields(int recordId)
		{
			string[] result = null;
			// Resolved outside the try, so a failure here reaches the caller unlogged and before
			// the lock is taken.
			string flag = (string)ResolveFlag(true);
			try
			{
				// The lock is taken inside the try, so the outer finally releases it on every
				// exit, including the early return below.
				EnterHistoryLock();
				SQLiteConnection conn = new SQLiteConnection((string)ResolveConnectionString(flag));
				try
				{
					conn.Open();
					SQLiteTransaction trans = conn.BeginTransaction();
					try
					{
						SQLiteCommand cmd = new SQLiteCommand(conn);
						SQLiteParameter keyParam = new SQLiteParameter((string)GetResourceString(182680), System.Data.DbType.Int32);
						cmd.Parameters.Add(keyParam);
						SQLiteCommand cmd2 = new SQLiteCommand(conn);
						keyParam.Value = recordId;
						cmd.CommandText = (string)GetResourceString(442672);
						// A null, DBNull or non-string scalar turns into null through the as cast,
						// which triggers the early return.
						String scalar = cmd.ExecuteScalar() as string;
						if (string.IsNullOrEmpty(scalar))
						{
							cmd.Dispose();
							cmd2.Dispose();
							// This returns before any commit, while the enclosing finally blocks
							// still dispose the transaction and connection.
							return result;
						}
						else
						{
							cmd.CommandText = (string)GetResourceString(442540);
							SQLiteDataReader reader = cmd.ExecuteReader();
							try
							{
								// Each row overwrites result, so when several rows match only the
								// last one is returned.
								while (reader.Read())
								{
									var moduleName = reader[(string)GetResourceString(32452)] as string;
									String sqlText = reader[(string)GetResourceString(33198)] as string;
									String orderBy = reader[(string)GetResourceString(34368)] as string;
									// The direct cast throws on a DBNull value. If that happens
									// after an earlier row was read, the catch logs it and the
									// earlier row's fields are returned.
									DateTime updateDate = (DateTime)reader[(string)GetResourceString(15272)];
									String[] fields = new string[4];
									fields[0] = moduleName;
									fields[1] = sqlText;
									fields[2] = orderBy;
									// Ticks are stored as a decimal string, so one second past
									// DateTime.MinValue becomes "10000000". JoinRecordTicks parses
									// this form back with Convert.ToInt64.
									fields[3] = updateDate.Ticks.ToString();
									result = fields;
								}
							}
							finally
							{
								if (reader != null)
									reader.Dispose();
							}
						}
						cmd.Dispose();
						cmd2.Dispose();
						trans.Commit();
					}
					finally
					{
						if (trans != null)
							trans.Dispose();
					}
				}
				finally
				{
					if (conn != null)
						conn.Dispose();
				}
			}
			catch (Exception ex)
			{
				LogError(ex.ToString());
			}
			finally
			{
				ExitHistoryLock();
			}
			return result;
		}


		/// <summary>
		/// Returns true only when the command reports at least one affected row. Errors are logged
		/// and give false.
		/// </summary>
		public static bool SaveRecord(object recordId, int orderBy, object value)
		{
			string flag = (string)ResolveFlag(true);
			try
			{
				EnterHistoryLock();
				SQLiteConnection conn = new SQLiteConnection((string)ResolveConnectionString(flag));
				try
				{
					int affected = 0;
					conn.Open();
					SQLiteTransaction trans = conn.BeginTransaction();
					try
					{
						SQLiteCommand cmd = new SQLiteCommand(conn);
						SQLiteParameter keyParam = new SQLiteParameter((string)GetResourceString(205948), System.Data.DbType.String);
						cmd.Parameters.Add(keyParam);
						SQLiteParameter orderParam = new SQLiteParameter((string)GetResourceString(442754), System.Data.DbType.Int32);
						cmd.Parameters.Add(orderParam);
						SQLiteParameter valueParam = new SQLiteParameter((string)GetResourceString(442772), System.Data.DbType.String);
						cmd.Parameters.Add(valueParam);
						SQLiteCommand cmd2 = new SQLiteCommand(conn);
						keyParam.Value = recordId;
						orderParam.Value = orderBy;
						valueParam.Value = value;
						cmd.CommandText = (string)GetResourceString(442798);
						affected = cmd.ExecuteNonQuery();
						cmd.Dispose();
						cmd2.Dispose();
						// The commit runs before the row count is checked, so a zero-row result is
						// still committed and returns false.
						trans.Commit();
						if (affected > 0)
						return true;
						else
						return false;
					}
					finally
					{
						if (trans != null)
							trans.Dispose();
					}
				}
				finally
				{
					if (conn != null)
						conn.Dispose();
				}
			}
			catch (Exception ex)
			{
				LogError(ex.ToString());
				return false;
			}
			finally
			{
				ExitHistoryLock();
			}
		}


		/// <summary>
		/// Concatenates the tick values of rows whose year and month differ from the given ticks
		/// and from every earlier accepted row. Each accepted value is followed by a separator.
		/// </summary>
		public static string JoinRecordTicks(object recordId, object ticks)
		{
			string result = "";
			ArrayList months = new ArrayList();
			// This conversion runs before the try, so a non-numeric value or one outside the
			// DateTime tick range throws to the caller unlogged.
			DateTime date = new DateTime(Convert.ToInt64(ticks));
			months.Add(date.Year + (string)GetResourceString(33992) + date.Month);
			string flag = (string)ResolveFlag(true);
			try
			{
				EnterHistoryLock();
				SQLiteConnection conn = new SQLiteConnection((string)ResolveConnectionString(flag));
				try
				{
					conn.Open();
					SQLiteTransaction trans = conn.BeginTransaction();
					try
					{
						SQLiteCommand cmd = new SQLiteCommand(conn);
						SQLiteParameter keyParam = new SQLiteParameter((string)GetResourceString(30870), System.Data.DbType.String);
						cmd.Parameters.Add(keyParam);
						SQLiteCommand cmd2 = new SQLiteCommand(conn);
						keyParam.Value = recordId;
						cmd.CommandText = (string)GetResourceString(442966);
						SQLiteDataReader reader = cmd.ExecuteReader();
						try
						{
							DateTime updateDate = DateTime.MinValue;
							while (reader.Read())
							{
								updateDate = (DateTime)reader[(string)GetResourceString(15272)];
								// Year and month are joined with a separator into the month key.
								// Of several rows in one month, only the first one read is kept.
								if (!months.Contains(updateDate.Year + (string)GetResourceString(33992) + updateDate.Month))
								{
									result = result + updateDate.Ticks.ToString() + (string)GetResourceString(28296);
									months.Add(updateDate.Year + (string)GetResourceString(33992) + updateDate.Month);
								}
							}
						}
						finally
						{
							if (reader != null)
								reader.Dispose();
						}
						cmd.Dispose();
						cmd2.Dispose();
						trans.Commit();
					}
					finally
					{
						if (trans != null)
							trans.Dispose();
					}
				}
				finally
				{
					if (conn != null)
						conn.Dispose();
				}
			}
			catch (Exception ex)
			{
				// After an error, the result holds whatever was appended before the failure.
				LogError(ex.ToString());
			}
			finally
			{
				ExitHistoryLock();
			}
			return result;
		}
	}
}
