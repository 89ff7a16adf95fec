/*
 * Tallies chat statistics per operator for a date range, read from a SQLite history database into
 * a new OperatorChatDS. Each result row carries a '|'-separated list of operator names; every name
 * gets one row in the data set's operator table, created with zero counters the first time it
 * appears, and the row's integer fields decide which counters go up. Reading happens inside the
 * history lock and a transaction, and the lock is released and changes are accepted on every path
 * that gets past the path check.
 */
namespace orlt7vXVYIO8asLrOst
{
	using System;
	using System.Data;
	using System.Data.SQLite;
	using SolteTro.LR.DS;

	internal partial class ChatHistoryStore
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static OperatorChatDS QueryChatsByDate(DateTime a, DateTime b, object c)
		{
			a = NormalizeDateTime(a);
			b = NormalizeDateTime(b);
			OperatorChatDS result = new OperatorChatDS();
			string databasePath = (string)WrapBoolean(true);
			// Without a database path the empty data set is returned before the lock is taken.
			if (IsNullOrEmptyString(databasePath))
			{
				return result;
			}

			try
			{
				try
				{
					EnterHistoryLock();
					using (SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(databasePath)))
					{
						OpenConnection(connection);
						using (SQLiteTransaction transaction = (SQLiteTransaction)BeginConnectionTransaction(connection))
						{
							// When c is non-empty, a second fixed fragment and then c itself are
							// appended to the query text.
							string sql = (string)ConcatStrings(GetLocalizedText(609064), IsNullOrEmptyString(c) ? (object)"" : ConcatStrings(GetLocalizedText(193876), c));
							using (SQLiteCommand command = new SQLiteCommand(connection))
							{
								SQLiteParameter fromParameter = new SQLiteParameter((string)GetLocalizedText(43370), DbType.DateTime);
								SQLiteParameter toParameter = new SQLiteParameter((string)GetLocalizedText(43394), DbType.DateTime);
								AddParameter(GetCommandParameters(command), fromParameter);
								AddParameter(GetCommandParameters(command), toParameter);
								// Both bounds are bound after normalization, so the query sees the
								// adjusted values.
								SetParameterValue(fromParameter, a);
								SetParameterValue(toParameter, b);
								command.CommandText = sql;
								using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteCommandReader(command))
								{
									while (ReadNextRow(reader))
									{
										int p = ReadInt(GetReaderValue(reader, GetLocalizedText(45478)));
										int r = ReadInt(GetReaderValue(reader, GetLocalizedText(45500)));
										int s = ReadInt(GetReaderValue(reader, GetLocalizedText(45458)));
										string[] operatorNames = (string[])SplitString(GetReaderValue(reader, GetLocalizedText(16556)).ToString(), new char[] { '|' });
										for (int index = 0; index < operatorNames.Length; index++)
										{
											string operatorName = operatorNames[index];
											// Empty entries are skipped, so "A||B" counts only A
											// and B.
											if (IsNullOrEmptyString(operatorName))
											{
												continue;
											}

											DataRow row = (DataRow)FindOperatorByName(GetOperatorTable(result), operatorName);
											if (row == null)
											{
												// The operator name comes first, followed by eight
												// integer counters starting at zero, which
												// IncrementColumn relies on.
												row = (DataRow)AddRow(GetRows(GetOperatorTable(result)), new object[] { operatorName, 0, 0, 0, 0, 0, 0, 0, 0 });
											}

											if (p == 2)
											{
												IncrementColumn(row, GetLocalizedText(608624));
											}

											// Everything past the p == 2 counter needs s > 1; of
											// the r branch, exactly one of two counters rises. For
											// example, p=2, s=6, r=2 raises three counters before
											// the chat kind is checked.
											if (s > 1)
											{
												IncrementColumn(row, GetLocalizedText(570460));
												if (r == 2)
												{
													IncrementColumn(row, GetLocalizedText(608656));
												}
												else
												{
													IncrementColumn(row, GetLocalizedText(34590));
												}

												if (p == 1)
												{
													IncrementColumn(row, GetLocalizedText(34630));
												}

												// Only when s is 5 to 7 are the two extra fields
												// read; a kind other than 5, 6 or 7 adds nothing.
												if (s >= 5 && s <= 7)
												{
													int y = ReadInt(GetReaderValue(reader, GetLocalizedText(46792)));
													int @as = ReadInt(GetReaderValue(reader, GetLocalizedText(46816)));
													int chatKind = GetChatKind(s, y, @as);
													if (chatKind == 5)
													{
														IncrementColumn(row, GetLocalizedText(1746));
													}
													else if (chatKind == 6)
													{
														IncrementColumn(row, GetLocalizedText(34744));
													}
													else if (chatKind == 7)
													{
														IncrementColumn(row, GetLocalizedText(34756));
													}
												}
											}

											AcceptRowChanges(row);
										}
									}
								}
							}
							CommitTransaction(transaction);
						}
					}
				}
				catch (Exception ex)
				{
					// The error is logged and not rethrown, so the caller gets whatever counts
					// were made before the failure, without a commit.
					LogDebugMessage(ex.ToString());
				}
			}
			finally
			{
				ExitHistoryLock();
				AcceptDataSetChanges(result);
			}

			return result;
		}

		/// <summary>
		/// The stored value is cast to int, so the column must already hold an int value.
		/// </summary>
		private static void IncrementColumn(DataRow row, object column)
		{
			SetRowValue(row, column, (object)((int)GetRowValue(row, column) + 1));
		}
	}
}
