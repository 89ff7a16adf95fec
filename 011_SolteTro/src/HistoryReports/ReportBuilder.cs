/*
 * Loads one page of history rows from a SQLite database into a typed DataSet, and can also count
 * the matching rows to work out how many pages there are. All four methods follow the same path:
 * normalize both dates, resolve the database path, take the history lock, and open a connection.
 * Each then runs the paged query inside a transaction with both dates bound as parameters, copies
 * each reader row into a new table row, and runs count queries on the same command. The Query
 * methods also run one extra command before the transaction and a second, text-substituted count
 * into replacedCount; the Read methods skip both. Errors are logged rather than thrown, and the
 * outer finally releases the lock and accepts changes on every exit.
 */
using System;
using System.Data;

namespace HistoryReports
{
    internal partial class ReportBuilder
    {
        /// <summary>
        /// Fills the chat-all table of a new RENTEVAN_ViewDSSqlite with page pageIndex (1-based) of
        /// querySql. pageCount and recordCount are written only when needCount is true, and
        /// replacedCount is written unless an exception comes first. On any exception the caller
        /// still gets the DataSet, holding whatever rows were added before the failure, and each
        /// ref value keeps what was last assigned to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite QueryViewRecords(DateTime startTime, DateTime endTime, object querySql, object countSql, bool needCount, int pageIndex, int pageSize, ref int pageCount, ref int recordCount, ref int replacedCount)
{
	SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite result;
	string databasePath;
	// Both bounds go through NormalizeDate before they are bound, so the query compares against
	// the normalized values rather than the caller's raw ones.
	startTime = NormalizeDate(startTime);
	endTime = NormalizeDate(endTime);
	result = new SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite();
	// This call is made before the outer try, so an exception here goes straight to the caller and
	// skips the lock release and AcceptChanges in the finally.
	databasePath = (string)GetDatabasePath(true);
	try
	{
		try
		{
			// The lock is entered inside the inner try, so a failure here is logged and the outer
			// finally still calls ReleaseHistoryLockOnExit.
			EnterHistoryLock();
			int remainder;
			System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)BuildConnectionString(databasePath));
			try
			{
				connection.Open();
				System.Data.SQLite.SQLiteCommand pragmaCommand = new System.Data.SQLite.SQLiteCommand(connection);
				try
				{
					// The text comes from GetResourceString and the scalar result is thrown away;
					// only running it on this connection before the transaction starts has any
					// effect.
					pragmaCommand.CommandText = (string)GetResourceString(431058);
					pragmaCommand.ExecuteScalar();
				}
				finally
				{
					if (pragmaCommand != null) pragmaCommand.Dispose();
				}
				// If anything below throws, Dispose runs without Commit, which rolls the
				// transaction back.
				System.Data.SQLite.SQLiteTransaction transaction = connection.BeginTransaction();
				try
				{
					// The page text is querySql followed by two resource fragments, pageSize and a
					// zero-based row offset. For pageIndex 3 and pageSize 20 the offset is (3 - 1)
					// * 20 = 40, and pageIndex 1 gives 0.
					string pageSql = string.Concat(new object[] {querySql, GetResourceString(250532), pageSize, GetResourceString(250552), ((System.Convert.ToInt32(pageIndex) - 1) * System.Convert.ToInt32(pageSize))});
					System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection);
					try
					{
						// Parameter names come from resources, so querySql and countSql must use
						// those names. Because the count queries reuse this command, the same two
						// dates stay bound for them as well.
						System.Data.SQLite.SQLiteParameter startParam = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(43370), System.Data.DbType.DateTime);
						System.Data.SQLite.SQLiteParameter endParam = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(43394), System.Data.DbType.DateTime);
						command.Parameters.Add(startParam);
						command.Parameters.Add(endParam);
						startParam.Value = startTime;
						endParam.Value = endTime;
						command.CommandText = pageSql;
						System.Data.SQLite.SQLiteDataReader reader = command.ExecuteReader();
						try
						{
							while (reader.Read())
							{
								// GetChatAllView is called again for each row and again at
								// Rows.Add; the row is created from that table and added back to
								// it.
								System.Data.DataRow row = ((System.Data.DataTable)GetChatAllView(result)).NewRow();
								for (int column = 0; column < reader.FieldCount; column++)
								{
									// Each column is copied by name. If the table has no column
									// with the reader's name, or the value can't be stored in that
									// column, the DataRow indexer throws and the empty catch skips
									// only that column, which keeps its default. A database NULL
									// arrives as DBNull.Value, which is not null, so it is
									// assigned.
									try
									{
										string fieldName = reader.GetName(column);
										if (row[fieldName] != null)
										{
											if (reader.GetValue(column) != null)
											{
												row[fieldName] = reader.GetValue(column);
											}
										}
									}
									catch
									{
									}
								}
								((System.Data.DataTable)GetChatAllView(result)).Rows.Add(row);
							}

						}
						finally
						{
							if (reader != null) reader.Dispose();
						}
						if (needCount)
						{
							// countSql is cast to string here, so a non-string argument throws
							// InvalidCastException, and the outer catch logs it.
							command.CommandText = (string)countSql;
							recordCount = System.Convert.ToInt32(command.ExecuteScalar());
							// This is ceiling division: 45 records at pageSize 20 gives quotient 2
							// and remainder 5, so pageCount is 3. Exactly 40 records gives 2 and 0
							// records gives 0. A pageSize of 0 throws DivideByZeroException here,
							// after the rows are loaded, and the outer catch logs it.
							pageCount = System.Math.DivRem(recordCount, pageSize, out remainder);
							if (remainder != 0) pageCount = pageCount + 1;
						}
						// This runs whether or not needCount is set. The substituted text is
						// stored only in the local countSql parameter, so the caller's object is
						// unchanged, and it runs on the same command with the dates still bound.
						countSql = ReplaceText(countSql, GetResourceString(431108), GetResourceString(431132));
						command.CommandText = (string)countSql;
						replacedCount = System.Convert.ToInt32(command.ExecuteScalar());
					}
					finally
					{
						if (command != null) command.Dispose();
					}
					// Commit runs only after both count queries succeed.
					transaction.Commit();
				}
				finally
				{
					if (transaction != null) transaction.Dispose();
				}
			}
			finally
			{
				if (connection != null) connection.Dispose();
			}
		}
		catch (Exception ex)
		{
			// The exception is logged and not rethrown, so a failed query hands back the same kind
			// of DataSet as an empty one.
			WriteDebugLog(ex.ToString());
		}
		// The finally runs after this return value is captured. Since result is a reference, the
		// caller's DataSet already has AcceptChanges applied, and every loaded row is in the
		// Unchanged state.
		return result;
	}
	finally
	{
		ReleaseHistoryLockOnExit();
		// AcceptChanges marks the added rows as Unchanged, so a later update from this DataSet
		// would not treat them as inserts.
		result.AcceptChanges();
	}
}

/// <summary>
/// Follows the same steps as QueryViewRecords but fills a ViewSqliteDS through
/// GetViewSqliteChatAll; the two differ only in DataSet type and table getter.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static SolteTro.LR.DS.ViewSqliteDS QueryViewDataSet(DateTime startTime, DateTime endTime, object querySql, object countSql, bool needCount, int pageIndex, int pageSize, ref int pageCount, ref int recordCount, ref int replacedCount)
{
	SolteTro.LR.DS.ViewSqliteDS result;
	string databasePath;
	startTime = NormalizeDate(startTime);
	endTime = NormalizeDate(endTime);
	result = new SolteTro.LR.DS.ViewSqliteDS();
	databasePath = (string)GetDatabasePath(true);
	try
	{
		try
		{
			EnterHistoryLock();
			int remainder;
			System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)BuildConnectionString(databasePath));
			try
			{
				connection.Open();
				System.Data.SQLite.SQLiteCommand pragmaCommand = new System.Data.SQLite.SQLiteCommand(connection);
				try
				{
					pragmaCommand.CommandText = (string)GetResourceString(431058);
					pragmaCommand.ExecuteScalar();
				}
				finally
				{
					if (pragmaCommand != null) pragmaCommand.Dispose();
				}
				System.Data.SQLite.SQLiteTransaction transaction = connection.BeginTransaction();
				try
				{
					string pageSql = string.Concat(new object[] {querySql, GetResourceString(250532), pageSize, GetResourceString(250552), ((System.Convert.ToInt32(pageIndex) - 1) * System.Convert.ToInt32(pageSize))});
					System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection);
					try
					{
						System.Data.SQLite.SQLiteParameter startParam = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(43370), System.Data.DbType.DateTime);
						System.Data.SQLite.SQLiteParameter endParam = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(43394), System.Data.DbType.DateTime);
						command.Parameters.Add(startParam);
						command.Parameters.Add(endParam);
						startParam.Value = startTime;
						endParam.Value = endTime;
						command.CommandText = pageSql;
						System.Data.SQLite.SQLiteDataReader reader = command.ExecuteReader();
						try
						{
							while (reader.Read())
							{
								// Columns that don't exist in the ViewSqliteDS table are skipped
								// silently, so the query's column names must match this table's
								// for the values to load.
								System.Data.DataRow row = ((System.Data.DataTable)GetViewSqliteChatAll(result)).NewRow();
								for (int column = 0; column < reader.FieldCount; column++)
								{
									try
									{
										string fieldName = reader.GetName(column);
										if (row[fieldName] != null)
										{
											if (reader.GetValue(column) != null)
											{
												row[fieldName] = reader.GetValue(column);
											}
										}
									}
									catch
									{
									}
								}
								((System.Data.DataTable)GetViewSqliteChatAll(result)).Rows.Add(row);
							}

						}
						finally
						{
							if (reader != null) reader.Dispose();
						}
						if (needCount)
						{
							command.CommandText = (string)countSql;
							recordCount = System.Convert.ToInt32(command.ExecuteScalar());
							pageCount = System.Math.DivRem(recordCount, pageSize, out remainder);
							if (remainder != 0) pageCount = pageCount + 1;
						}
						// With needCount false only this substituted count runs, so pageCount and
						// recordCount keep the values the caller passed in.
						countSql = ReplaceText(countSql, GetResourceString(431108), GetResourceString(431132));
						command.CommandText = (string)countSql;
						replacedCount = System.Convert.ToInt32(command.ExecuteScalar());
					}
					finally
					{
						if (command != null) command.Dispose();
					}
					transaction.Commit();
				}
				finally
				{
					if (transaction != null) transaction.Dispose();
				}
			}
			finally
			{
				if (connection != null) connection.Dispose();
			}
		}
		catch (Exception ex)
		{
			WriteDebugLog(ex.ToString());
		}
		return result;
	}
	finally
	{
		ReleaseHistoryLockOnExit();
		result.AcceptChanges();
	}
}

/// <summary>
/// Works like QueryViewRecords but has no command before the transaction and no substituted count,
/// so there is no replacedCount.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite ReadViewRecords(DateTime startTime, DateTime endTime, object querySql, object countSql, bool needCount, int pageIndex, int pageSize, ref int pageCount, ref int recordCount)
{
	SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite result;
	string databasePath;
	startTime = NormalizeDate(startTime);
	endTime = NormalizeDate(endTime);
	result = new SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite();
	databasePath = (string)GetDatabasePath(true);
	try
	{
		try
		{
			EnterHistoryLock();
			int remainder;
			System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)BuildConnectionString(databasePath));
			try
			{
				connection.Open();
				// Here the transaction starts right after Open, with no preparatory command.
				System.Data.SQLite.SQLiteTransaction transaction = connection.BeginTransaction();
				try
				{
					string pageSql = string.Concat(new object[] {querySql, GetResourceString(250532), pageSize, GetResourceString(250552), ((System.Convert.ToInt32(pageIndex) - 1) * System.Convert.ToInt32(pageSize))});
					System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection);
					try
					{
						System.Data.SQLite.SQLiteParameter startParam = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(43370), System.Data.DbType.DateTime);
						System.Data.SQLite.SQLiteParameter endParam = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(43394), System.Data.DbType.DateTime);
						command.Parameters.Add(startParam);
						command.Parameters.Add(endParam);
						startParam.Value = startTime;
						endParam.Value = endTime;
						command.CommandText = pageSql;
						System.Data.SQLite.SQLiteDataReader reader = command.ExecuteReader();
						try
						{
							while (reader.Read())
							{
								System.Data.DataRow row = ((System.Data.DataTable)GetChatAllView(result)).NewRow();
								for (int column = 0; column < reader.FieldCount; column++)
								{
									try
									{
										string fieldName = reader.GetName(column);
										if (row[fieldName] != null)
										{
											if (reader.GetValue(column) != null)
											{
												row[fieldName] = reader.GetValue(column);
											}
										}
									}
									catch
									{
									}
								}
								((System.Data.DataTable)GetChatAllView(result)).Rows.Add(row);
							}

						}
						finally
						{
							if (reader != null) reader.Dispose();
						}
						// When needCount is false, countSql is never executed and may be null,
						// because it is only cast and run inside this block.
						if (needCount)
						{
							command.CommandText = (string)countSql;
							recordCount = System.Convert.ToInt32(command.ExecuteScalar());
							pageCount = System.Math.DivRem(recordCount, pageSize, out remainder);
							if (remainder != 0) pageCount = pageCount + 1;
						}
					}
					finally
					{
						if (command != null) command.Dispose();
					}
					transaction.Commit();
				}
				finally
				{
					if (transaction != null) transaction.Dispose();
				}
			}
			finally
			{
				if (connection != null) connection.Dispose();
			}
		}
		catch (Exception ex)
		{
			WriteDebugLog(ex.ToString());
		}
		return result;
	}
	finally
	{
		ReleaseHistoryLockOnExit();
		result.AcceptChanges();
	}
}

/// <summary>
/// Works like ReadViewRecords but fills a ViewSqliteDS through GetViewSqliteChatAll.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static SolteTro.LR.DS.ViewSqliteDS ReadViewDataSet(DateTime startTime, DateTime endTime, object querySql, object countSql, bool needCount, int pageIndex, int pageSize, ref int pageCount, ref int recordCount)
{
	SolteTro.LR.DS.ViewSqliteDS result;
	string databasePath;
	startTime = NormalizeDate(startTime);
	endTime = NormalizeDate(endTime);
	result = new SolteTro.LR.DS.ViewSqliteDS();
	databasePath = (string)GetDatabasePath(true);
	try
	{
		try
		{
			EnterHistoryLock();
			int remainder;
			System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)BuildConnectionString(databasePath));
			try
			{
				connection.Open();
				System.Data.SQLite.SQLiteTransaction transaction = connection.BeginTransaction();
				try
				{
					string pageSql = string.Concat(new object[] {querySql, GetResourceString(250532), pageSize, GetResourceString(250552), ((System.Convert.ToInt32(pageIndex) - 1) * System.Convert.ToInt32(pageSize))});
					System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection);
					try
					{
						System.Data.SQLite.SQLiteParameter startParam = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(43370), System.Data.DbType.DateTime);
						System.Data.SQLite.SQLiteParameter endParam = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(43394), System.Data.DbType.DateTime);
						command.Parameters.Add(startParam);
						command.Parameters.Add(endParam);
						startParam.Value = startTime;
						endParam.Value = endTime;
						command.CommandText = pageSql;
						System.Data.SQLite.SQLiteDataReader reader = command.ExecuteReader();
						try
						{
							while (reader.Read())
							{
								System.Data.DataRow row = ((System.Data.DataTable)GetViewSqliteChatAll(result)).NewRow();
								for (int column = 0; column < reader.FieldCount; column++)
								{
									try
									{
										string fieldName = reader.GetName(column);
										if (row[fieldName] != null)
										{
											if (reader.GetValue(column) != null)
											{
												row[fieldName] = reader.GetValue(column);
											}
										}
									}
									catch
									{
									}
								}
								((System.Data.DataTable)GetViewSqliteChatAll(result)).Rows.Add(row);
							}

						}
						finally
						{
							if (reader != null) reader.Dispose();
						}
						if (needCount)
						{
							command.CommandText = (string)countSql;
							// Convert.ToInt32 on the scalar throws OverflowException for a count
							// beyond the Int32 range, and the catch below logs it.
							recordCount = System.Convert.ToInt32(command.ExecuteScalar());
							pageCount = System.Math.DivRem(recordCount, pageSize, out remainder);
							if (remainder != 0) pageCount = pageCount + 1;
						}
					}
					finally
					{
						if (command != null) command.Dispose();
					}
					transaction.Commit();
				}
				finally
				{
					if (transaction != null) transaction.Dispose();
				}
			}
			finally
			{
				if (connection != null) connection.Dispose();
			}
		}
		catch (Exception ex)
		{
			WriteDebugLog(ex.ToString());
		}
		return result;
	}
	finally
	{
		// This runs even after an exception was logged, so the lock taken at EnterHistoryLock is
		// released on the failure path too.
		ReleaseHistoryLockOnExit();
		result.AcceptChanges();
	}
}
    }
}
