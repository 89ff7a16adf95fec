/*
 * Reads rows from a SQLite database between two times, counts them per key into an EffectDS table,
 * and then fills derived columns for every row of that table. ImportEffectRecords groups by a key
 * cut out of one reader column and writes to the SeEffect table. ImportEffectRecordsAlternate
 * groups by a column value capped at 200 characters and writes to the KeywordEffect table. Both
 * take the history lock, open a connection and a transaction, run a main reader query, and for
 * each row read also run a second scalar query whose result is summed into that row. Derived
 * columns are filled only after all rows are read, and errors are logged, not thrown.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using SolteTro.LR.DS;
namespace orlt7vXVYIO8asLrOst
{
	internal partial class ReportDataHost
	{
		/// <summary>
		/// effectData is updated in place, and no exception reaches the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ImportEffectRecords(DateTime startTime, DateTime endTime, ref EffectDS effectData, object queryFilter, object nameFilter)
		{
			string dbPath = (string)WrapBoolean(true);
			// A null or empty path returns before the lock is taken, leaving effectData untouched.
			if (IsNullOrEmptyString(dbPath))
			{
				return;
			}
			// Both bounds pass through NormalizeDateTime before they are bound as DbType.DateTime
			// values.
			startTime = NormalizeDateTime(startTime);
			endTime = NormalizeDateTime(endTime);
			try
			{
				try
				{
					// The lock is released in the outer finally, so it is freed after a normal run
					// and after a logged exception alike.
					EnterHistoryLock();
					using (SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(dbPath)))
					{
						OpenConnection(connection);
						// Commit comes only after the read and fill passes; if an exception skips
						// it, disposing the transaction without a commit discards it.
						using (SQLiteTransaction transaction = (SQLiteTransaction)BeginConnectionTransaction(connection))
						{
							// Optional filters are joined to the base SQL as text: queryFilter
							// after one localized prefix, nameFilter between two localized
							// fragments; a null or empty filter adds nothing.
							string sql = (string)ConcatStrings(GetLocalizedText(623620), IsNullOrEmptyString(queryFilter) ? "" : ConcatStrings(GetLocalizedText(193876), queryFilter));
							string cycsSql = (string)ConcatStrings(GetLocalizedText(619700), IsNullOrEmptyString(nameFilter) ? "" : ConcatThreeStrings(GetLocalizedText(616846), nameFilter, GetLocalizedText(111492)));
							using (SQLiteCommand command = new SQLiteCommand(connection))
							{
								// These parameter objects are shared by both commands, so setting
								// start and end once binds them for the main query and for every
								// run of cycsCommand.
								SQLiteParameter startParameter = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
								SQLiteParameter endParameter = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
								// keyParameter belongs only to cycsCommand and is given a new
								// value for each row read.
								SQLiteParameter keyParameter = new SQLiteParameter((string)GetLocalizedText(383388), DbType.Int64);
								AddParameter(GetCommandParameters(command), startParameter);
								AddParameter(GetCommandParameters(command), endParameter);
								using (SQLiteCommand cycsCommand = new SQLiteCommand(connection))
								{
									AddParameter(GetCommandParameters(command), startParameter);
									AddParameter(GetCommandParameters(command), endParameter);
									AddParameter(GetCommandParameters(cycsCommand), startParameter);
									AddParameter(GetCommandParameters(cycsCommand), endParameter);
									AddParameter(GetCommandParameters(cycsCommand), keyParameter);
									SetCommandText(command, sql);
									SetCommandText(cycsCommand, cycsSql);
									SetParameterValue(startParameter, (object)startTime);
									SetParameterValue(endParameter, (object)endTime);
									using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteCommandReader(command))
									{
										while (ReadNextRow(reader))
										{
											// The key is trimmed in two steps, each inside a try,
											// so a failing step leaves the key as it was and the
											// row is still counted.
											string key = GetReaderValue(reader, GetLocalizedText(46582)).ToString();
											int index = StringIndexOf(key, GetLocalizedText(611126));
											if (index > -1)
											{
												try
												{
													// Removes everything before the match plus three
													// characters from its start; a match at position 4
													// means the first seven characters are dropped.
													key = (string)StringRemove(key, 0, index + 3);
												}
												catch
												{
												}
											}
											try
											{
												// The search for '/' or '?' starts at position 8, so
												// the first eight characters are never cut off.
												index = StringIndexOfAny(key, new char[] { '/', '?' }, 8);
											}
											catch
											{
											}
											if (index > 0)
											{
												try
												{
													// Keeps the text before the separator;
													// "abcdefghij/x" has '/' at 10 and becomes
													// "abcdefghij".
													key = (string)SubstringRange(key, 0, index);
												}
												catch
												{
												}
											}
											int stopType = ReadInt(GetReaderValue(reader, GetLocalizedText(45458)));
											int direction = ReadInt(GetReaderValue(reader, GetLocalizedText(45478)));
											// A key seen for the first time gets a row with five
											// zeros and five copies of one localized text, so
											// repeated keys accumulate into that single row.
											DataRow dataRow = (DataRow)FindSeEffectBySe(GetSeEffect(effectData), key);
											if (dataRow == null)
											{
												dataRow = (DataRow)AddSeEffectRow(GetSeEffect(effectData), key, 0, 0, 0, 0, 0, GetLocalizedText(202350), GetLocalizedText(202350), GetLocalizedText(202350), GetLocalizedText(202350), GetLocalizedText(202350));
											}
											// Direction 1 and direction 2 each raise their own
											// counter; any other direction raises neither.
											if (direction == 1)
											{
												SetRowValue(dataRow, GetLocalizedText(623234), (object)(ReadInt(GetRowValue(dataRow, GetLocalizedText(623234))) + 1));
											}
											if (direction == 2)
											{
												SetRowValue(dataRow, GetLocalizedText(623252), (object)(ReadInt(GetRowValue(dataRow, GetLocalizedText(623252))) + 1));
											}
											// stopType 5, 6 and 7 count, inclusive; 4 or 8 does
											// not.
											if (stopType >= 5 && stopType <= 7)
											{
												SetRowValue(dataRow, GetLocalizedText(272072), (object)(ReadInt(GetRowValue(dataRow, GetLocalizedText(272072))) + 1));
											}
											// Raised for every row whatever its direction or
											// stopType, giving the per-key total.
											SetRowValue(dataRow, GetLocalizedText(623268), (object)(ReadInt(GetRowValue(dataRow, GetLocalizedText(623268))) + 1));
											// The row's id column is parsed by CheckLongValue into
											// keyParameter before cycsCommand runs, so the scalar
											// it returns belongs to this row and is added to the
											// running sum.
											SetParameterValue(keyParameter, (object)CheckLongValue(GetReaderValue(reader, GetLocalizedText(14698)).ToString()));
											SetRowValue(dataRow, GetLocalizedText(623282), (object)(ReadInt(GetRowValue(dataRow, GetLocalizedText(623282))) + ReadInt(ExecuteDbScalar(cycsCommand))));
										}
									}
								}
								// This pass runs after the reader closes, so the derived values
								// use final per-key counts; it touches every row of the table,
								// including rows present before the call.
								IEnumerator enumerator = (IEnumerator)GetDataCollectionEnumerator(GetRows(GetSeEffect(effectData)));
								try
								{
									while (EnumeratorMoveNext(enumerator))
									{
										DataRow dataRow = (DataRow)GetEnumeratorCurrent(enumerator);
										int totalCount = ReadInt(GetRowValue(dataRow, GetLocalizedText(623268)));
										int cycsCount = ReadInt(GetRowValue(dataRow, GetLocalizedText(623282)));
										int enterCount = ReadInt(GetRowValue(dataRow, GetLocalizedText(623234)));
										int stopCount = ReadInt(GetRowValue(dataRow, GetLocalizedText(272072)));
										int leaveCount = ReadInt(GetRowValue(dataRow, GetLocalizedText(623252)));
										// Each derived column comes from a pair of counters
										// through PassThroughDoublePair; this one pairs the
										// direction-1 count with the summed scalar results.
										SetRowValue(dataRow, GetLocalizedText(613570), PassThroughDoublePair(enterCount, cycsCount));
										SetRowValue(dataRow, GetLocalizedText(623296), PassThroughDoublePair(stopCount, enterCount));
										SetRowValue(dataRow, GetLocalizedText(623322), PassThroughDoublePair(leaveCount, totalCount));
										SetRowValue(dataRow, GetLocalizedText(623346), PassThroughDoublePair(enterCount, totalCount));
										SetRowValue(dataRow, GetLocalizedText(623372), PassThroughDoublePair(stopCount, totalCount));
									}
								}
								finally
								{
									// The enumerator is disposed only if it implements
									// IDisposable.
									IDisposable disposable = enumerator as IDisposable;
									if (disposable != null)
									{
										DisposeResource(disposable);
									}
								}
								// Accepting here marks the filled rows unchanged before the
								// transaction commits.
								if (DataSetHasChanges(effectData))
								{
									AcceptDataSetChanges(effectData);
								}
							}
							CommitTransaction(transaction);
						}
					}
				}
				catch (Exception ex)
				{
					// Only logged, so the caller may receive partly counted rows with no sign of
					// failure.
					LogDebugMessage(ex.ToString());
				}
			}
			finally
			{
				ExitHistoryLock();
				// Changes are accepted on every exit path, so effectData never leaves with pending
				// row changes, even after an error.
				AcceptDataSetChanges(effectData);
			}
		}

		/// <summary>
		/// Follows the same flow as ImportEffectRecords but uses a different base query, groups by
		/// a keyword column and writes to KeywordEffect.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ImportEffectRecordsAlternate(DateTime startTime, DateTime endTime, ref EffectDS effectData, object queryFilter, object nameFilter)
		{
			string dbPath = (string)WrapBoolean(true);
			// As above, an empty path skips the lock, the query and the final accept.
			if (IsNullOrEmptyString(dbPath))
			{
				return;
			}
			startTime = NormalizeDateTime(startTime);
			endTime = NormalizeDateTime(endTime);
			try
			{
				try
				{
					// Taken before the connection opens and released in the outer finally.
					EnterHistoryLock();
					using (SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(dbPath)))
					{
						OpenConnection(connection);
						using (SQLiteTransaction transaction = (SQLiteTransaction)BeginConnectionTransaction(connection))
						{
							// Only the base query text differs from the first method; the filter
							// joining and the cycsCommand text are the same.
							string sql = (string)ConcatStrings(GetLocalizedText(623912), IsNullOrEmptyString(queryFilter) ? "" : ConcatStrings(GetLocalizedText(193876), queryFilter));
							string cycsSql = (string)ConcatStrings(GetLocalizedText(619700), IsNullOrEmptyString(nameFilter) ? "" : ConcatThreeStrings(GetLocalizedText(616846), nameFilter, GetLocalizedText(111492)));
							using (SQLiteCommand command = new SQLiteCommand(connection))
							{
								SQLiteParameter startParameter = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
								SQLiteParameter endParameter = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
								// The key parameter is rebound per row; start and end are shared
								// and set once.
								SQLiteParameter keyParameter = new SQLiteParameter((string)GetLocalizedText(383388), DbType.Int64);
								AddParameter(GetCommandParameters(command), startParameter);
								AddParameter(GetCommandParameters(command), endParameter);
								using (SQLiteCommand cycsCommand = new SQLiteCommand(connection))
								{
									AddParameter(GetCommandParameters(command), startParameter);
									AddParameter(GetCommandParameters(command), endParameter);
									AddParameter(GetCommandParameters(cycsCommand), startParameter);
									AddParameter(GetCommandParameters(cycsCommand), endParameter);
									AddParameter(GetCommandParameters(cycsCommand), keyParameter);
									SetCommandText(command, sql);
									SetCommandText(cycsCommand, cycsSql);
									SetParameterValue(startParameter, (object)startTime);
									SetParameterValue(endParameter, (object)endTime);
									using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteCommandReader(command))
									{
										while (ReadNextRow(reader))
										{
											string keyword = GetReaderValue(reader, GetLocalizedText(16464)).ToString();
											// Caps the keyword at 200 characters: a 250-character
											// value keeps its first 200, and a 50-character value
											// stays whole.
											keyword = (string)SubstringRange(keyword, 0, StringLength(keyword) > 200 ? 200 : StringLength(keyword));
											int stopType = ReadInt(GetReaderValue(reader, GetLocalizedText(45458)));
											int direction = ReadInt(GetReaderValue(reader, GetLocalizedText(45478)));
											// Rows are found by the capped keyword, so two values
											// that differ only after character 200 share one row.
											DataRow dataRow = (DataRow)FindKeywordEffectByKeyword(GetKeywordEffect(effectData), keyword);
											if (dataRow == null)
											{
												dataRow = (DataRow)AddKeywordEffectRow(GetKeywordEffect(effectData), keyword, 0, 0, 0, 0, 0, GetLocalizedText(202350), GetLocalizedText(202350), GetLocalizedText(202350), GetLocalizedText(202350), GetLocalizedText(202350));
											}
											if (direction == 1)
											{
												SetRowValue(dataRow, GetLocalizedText(623234), (object)(ReadInt(GetRowValue(dataRow, GetLocalizedText(623234))) + 1));
											}
											if (direction == 2)
											{
												SetRowValue(dataRow, GetLocalizedText(623252), (object)(ReadInt(GetRowValue(dataRow, GetLocalizedText(623252))) + 1));
											}
											// The counting rules match the first method: direction
											// 1 or 2, stopType 5 to 7, and a total raised for
											// every row.
											if (stopType >= 5 && stopType <= 7)
											{
												SetRowValue(dataRow, GetLocalizedText(272072), (object)(ReadInt(GetRowValue(dataRow, GetLocalizedText(272072))) + 1));
											}
											SetRowValue(dataRow, GetLocalizedText(623268), (object)(ReadInt(GetRowValue(dataRow, GetLocalizedText(623268))) + 1));
											// Each row's own id drives one run of the scalar
											// query, whose integer result is added to the row's
											// sum.
											SetParameterValue(keyParameter, (object)CheckLongValue(GetReaderValue(reader, GetLocalizedText(14698)).ToString()));
											SetRowValue(dataRow, GetLocalizedText(623282), (object)(ReadInt(GetRowValue(dataRow, GetLocalizedText(623282))) + ReadInt(ExecuteDbScalar(cycsCommand))));
										}
									}
								}
								// The derived values are filled over all KeywordEffect rows once
								// every source row has been counted.
								IEnumerator enumerator = (IEnumerator)GetDataCollectionEnumerator(GetRows(GetKeywordEffect(effectData)));
								try
								{
									while (EnumeratorMoveNext(enumerator))
									{
										DataRow dataRow = (DataRow)GetEnumeratorCurrent(enumerator);
										int totalCount = ReadInt(GetRowValue(dataRow, GetLocalizedText(623268)));
										int cycsCount = ReadInt(GetRowValue(dataRow, GetLocalizedText(623282)));
										int enterCount = ReadInt(GetRowValue(dataRow, GetLocalizedText(623234)));
										int stopCount = ReadInt(GetRowValue(dataRow, GetLocalizedText(272072)));
										int leaveCount = ReadInt(GetRowValue(dataRow, GetLocalizedText(623252)));
										SetRowValue(dataRow, GetLocalizedText(613570), PassThroughDoublePair(enterCount, cycsCount));
										SetRowValue(dataRow, GetLocalizedText(623296), PassThroughDoublePair(stopCount, enterCount));
										SetRowValue(dataRow, GetLocalizedText(623322), PassThroughDoublePair(leaveCount, totalCount));
										SetRowValue(dataRow, GetLocalizedText(623346), PassThroughDoublePair(enterCount, totalCount));
										SetRowValue(dataRow, GetLocalizedText(623372), PassThroughDoublePair(stopCount, totalCount));
									}
								}
								finally
								{
									IDisposable disposable = enumerator as IDisposable;
									if (disposable != null)
									{
										DisposeResource(disposable);
									}
								}
								if (DataSetHasChanges(effectData))
								{
									AcceptDataSetChanges(effectData);
								}
							}
							// Reached only when no exception occurred in the reads or the fill.
							CommitTransaction(transaction);
						}
					}
				}
				catch (Exception ex)
				{
					// The error text goes to the debug log and the method returns normally.
					LogDebugMessage(ex.ToString());
				}
			}
			finally
			{
				ExitHistoryLock();
				// Accepted again here, so KeywordEffect rows end with no pending changes on every
				// path.
				AcceptDataSetChanges(effectData);
			}
		}
	}
}
