/*
 * Two static methods read rows from a SQLite database for a date range, optionally filtered by a
 * user code, and load them into typed datasets. Each normalizes both dates and gets a path from
 * WrapBoolean(true); if that path is empty, it returns a new, empty dataset. Otherwise it enters
 * the history lock, opens a connection and a transaction, runs one parameterized query and
 * commits. Any exception is only logged, and the finally block releases the lock and calls
 * AcceptDataSetChanges on the dataset.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;

namespace orlt7vXVYIO8asLrOst
{
	internal partial class PriteTraDAO
	{
		/// <summary>
		/// Collects effect rows whose type, up to the first '?', contains a given text. The result
		/// is never null, because the dataset is created before any database work starts.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static SolteTro.LR.DS.EffectDS LoadEffects(DateTime beginDate, DateTime endDate, object userCode, object point)
		{
			SolteTro.LR.DS.EffectDS effects=default(SolteTro.LR.DS.EffectDS);
			
			string dbPath=default(string);
			
			beginDate=NormalizeDateTime(beginDate);
			endDate=NormalizeDateTime(endDate);
			
			effects=new SolteTro.LR.DS.EffectDS();
			
			// An empty path skips the whole database block, so the caller gets the empty dataset.
			dbPath=(string)WrapBoolean(true);
			
			if(IsNullOrEmptyString(dbPath) == false)
			{
				
				try
				{
					EnterHistoryLock();
					string sql=default(string);
					string effectType=default(string);
					string amount=default(string);
					string effectValue=default(string);
					
					
					using(SQLiteConnection connection=new SQLiteConnection((string)BuildConnectionString(dbPath)))
					{
						OpenConnection(connection);
						using(SQLiteTransaction transaction=(SQLiteTransaction) BeginConnectionTransaction(connection))
						{
							// The user-code clause is added only when userCode is non-empty,
							// matching the conditional AddWithValue below. Both checks must stay
							// in step, or the command has an unbound or unused parameter.
							sql=(string)GetLocalizedText(609846)+( IsNullOrEmptyString(userCode) ? "" : (string)GetLocalizedText(193876) + "@userCode");
							using(SQLiteCommand command = new SQLiteCommand (connection))
							{
								SQLiteParameter beginParameter = new SQLiteParameter((string)GetLocalizedText(43370), System.Data.DbType.DateTime);
								SQLiteParameter endParameter=new SQLiteParameter((string)GetLocalizedText(43394), System.Data.DbType.DateTime);
								
								command.Parameters.Add(beginParameter);
								command.Parameters.Add(endParameter);
								beginParameter.Value=beginDate;
								endParameter.Value=endDate;
								if(!IsNullOrEmptyString(userCode))
								{
									command.Parameters.AddWithValue("@userCode", userCode);
								}
								// When point differs from this text, it is bound as a parameter
								// and the first query is kept. Otherwise the SQL is replaced by a
								// second query that has no point parameter but keeps the same
								// user-code suffix.
								if(StringOperatorNotEquals(point,GetLocalizedText(414462)))
								{
									SQLiteParameter pointParameter = new SQLiteParameter((string)GetLocalizedText(610062), System.Data.DbType.String);
									command.Parameters.Add(pointParameter);
									pointParameter.Value=point;
								}else{
									sql=(string)GetLocalizedText(610082)+( IsNullOrEmptyString(userCode) ? "" : (string)GetLocalizedText(193876)+"@userCode");
								}
								command.CommandText=sql;

								using(SQLiteDataReader reader = (SQLiteDataReader) command.ExecuteReader())
								{
									while(reader.Read())
									{
										effectType = reader[(string)GetLocalizedText(46582)].ToString();
										// Only the text before the first '?' is searched, or the
										// whole string if there is no '?'. For example, "ab?cd"
										// tests only "ab".
										bool isMatch=effectType.Split('?')[0].Contains((string)GetLocalizedText(609632));
										if(isMatch)
										{
											bool include=true;
											// This filter applies only in the case that uses the
											// second query. A row is kept if the column is DBNull,
											// or if nothing but whitespace remains after the regex
											// replacement.
											if(StringOperatorEquals(point,GetLocalizedText(414462)))
											{
												include=reader[(string)GetLocalizedText(16464)] == System.DBNull.Value;
												if(!include)
												{
													amount=(string)RegexReplace(reader[(string)GetLocalizedText(16464)].ToString(), GetLocalizedText(609654), "");
													include=amount.Trim() == "";
												}
											}
											if(include)
											{
												effectValue=reader[(string)GetLocalizedText(34556)].ToString();
												// Each kept row adds one record of effectType and
												// effectValue to the effect tracks table.
												AddRow(GetRows(GetEffectTracks(effects)), new object[]{effectType,effectValue});
											}

										}

									}
								}
							}


							// Commit is reached only if reading finished without an exception.
							// Otherwise the transaction is disposed without it.
							CommitTransaction(transaction);                                        
						}
					}
				}
				catch(Exception ex)
				{
					// The exception is swallowed, and rows added before the failure stay in the
					// returned dataset.
					LogDebugMessage(ex.ToString());
				}
				finally
				{
					ExitHistoryLock();
					AcceptDataSetChanges(effects);
				}
			}
			return effects;
		}

	/// <summary>
	/// Builds per-operator counters from chat rows, with one counter row per operator name, added
	/// up across all database rows.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static SolteTro.LR.DS.OperatorChatDS LoadOperatorChats(DateTime beginDate,DateTime endDate, object userCode)
	{
		SolteTro.LR.DS.OperatorChatDS chats=default(SolteTro.LR.DS.OperatorChatDS);
		beginDate=NormalizeDateTime(beginDate);
		endDate=NormalizeDateTime(endDate);
		
		chats=new SolteTro.LR.DS.OperatorChatDS();
		
		string dbPath=(string)WrapBoolean(true);
		if(IsNullOrEmptyString(dbPath)== false)
		{
			try
			{
				EnterHistoryLock();
				
				using(SQLiteConnection connection=new SQLiteConnection((string)BuildConnectionString(dbPath)))
				{
					OpenConnection(connection);
				
					using(SQLiteTransaction transaction=(SQLiteTransaction)BeginConnectionTransaction(connection))
					{
						string sql=(string)GetLocalizedText(610398)+( IsNullOrEmptyString(userCode) ? "" : (string)GetLocalizedText(193876)+"@userCode");
						using(SQLiteCommand command=new SQLiteCommand(connection))
						{
							SQLiteParameter beginParameter = new SQLiteParameter((string)GetLocalizedText(43370), System.Data.DbType.DateTime);
							SQLiteParameter endParameter=new SQLiteParameter((string)GetLocalizedText(43394), System.Data.DbType.DateTime);
							
							command.Parameters.Add(beginParameter);
							command.Parameters.Add(endParameter);
							beginParameter.Value=beginDate;
							endParameter.Value=endDate;
							if(!IsNullOrEmptyString(userCode))
							{
								command.Parameters.AddWithValue("@userCode", userCode);
							}
							command.CommandText=sql;

							using(SQLiteDataReader reader = (SQLiteDataReader) command.ExecuteReader())
							{
								while(reader.Read())
								{
									// These values are read once per database row and applied to
									// every operator named in that row.
									int typeValue=ReadInt(reader[(string)GetLocalizedText(45478)]);
									int flagValue=ReadInt(reader[(string)GetLocalizedText(45500)]);
									int stateValue=ReadInt(reader[(string)GetLocalizedText(45458)]);
									// Names are split on '|' and empty entries dropped, so "a||b"
									// gives "a" and "b". A name listed twice in one row is counted
									// twice.
									string[] operatorNames=reader[(string)GetLocalizedText(67196)].ToString().Split(new char[]{'|'}, StringSplitOptions.RemoveEmptyEntries);
									for(int index=0; index<operatorNames.Length; index++)
									{
										string operatorName=operatorNames[index];
										if(!IsNullOrEmptyString(operatorName))
										{
											// Looks up an existing counter row by name, or adds
											// one with the name and six zeroed counters, so later
											// rows add to the same totals.
											DataRow row=(DataRow)FindCountInviteByOname(GetOperatorChatCountInvite(chats), operatorName);
											if (row == null)
											{
												row = (DataRow)AddRow(GetRows(GetOperatorChatCountInvite(chats)), new object[]{operatorName,0,0,0,0,0,0});
												
											}
											// This counter rises once per row for every listed
											// operator. The next one rises only when the flag
											// equals 1.
											row[(string)GetLocalizedText(610776)] = ((int)row[(string)GetLocalizedText(610776)]) + 1;
											if(flagValue==1)
											{
												row[(string)GetLocalizedText(608656)] = ((int)row[(string)GetLocalizedText(608656)]) + 1;
											}
											// Only states above 1 reach the remaining counters.
											// States 5 to 7 also read two more columns and pass
											// them to GetChatKind.
											if(stateValue>1)
											{
												if(typeValue==2)
												{
													row[(string)GetLocalizedText(34590)] = ((int)row[(string)GetLocalizedText(34590)]) + 1;
												}
												if(stateValue>=5 && stateValue<=7)
												{
													int firstValue=ReadInt(reader[(string)GetLocalizedText(46792)]);
													int secondValue=ReadInt(reader[(string)GetLocalizedText(46816)]);
													int chatKind=GetChatKind(stateValue,firstValue,secondValue);
													// Only kinds 5, 6 and 7 each select a counter; any
													// other result adds nothing. For example, state 6
													// with kind 7 increments the counter named by text
													// 34756.
													if(chatKind==5)
													{
														row[(string)GetLocalizedText(1746)] = ((int)row[(string)GetLocalizedText(1746)]) + 1;
														
													}
													else if(chatKind==6)
													{
														row[(string)GetLocalizedText(34744)] = ((int)row[(string)GetLocalizedText(34744)]) + 1;
														
													}
													else if(chatKind==7)
													{
														row[(string)GetLocalizedText(34756)] = ((int)row[(string)GetLocalizedText(34756)]) + 1;
														
													}
												}
											}
											// Row changes are accepted right after each update, so
											// rows never stay in a modified state between
											// increments.
											AcceptRowChanges(row);
										}
									}

								}
							}
						}
						CommitTransaction(transaction);
					}
				}
			}
			catch(Exception ex)
			{
				
				// A failure is only logged, and the counts gathered up to that point are still
				// returned.
				LogDebugMessage(ex.ToString());
			}
			finally
			{
				ExitHistoryLock();
				AcceptDataSetChanges(chats);
			}
		}
		return chats;
	}

	}
}
