/*
 * Reads a text stream line by line and writes each recognised record into a SQLite database inside
 * one transaction, returning one resource string on success and another on failure. ImportRecords
 * first gets a data source, opens a connection and runs one statement on its own. It then prepares
 * nine commands with typed parameters and dispatches each line by the prefix of its first field.
 * The dispatch fills that command's parameters from the line's fields and a ticks timestamp, and
 * executes it. All commands, the transaction, the reader and the connection are disposed in nested
 * finally blocks, and the commit runs only after every line has been processed.
 */
using SolteTro.LR;
using SolteTro.LR.CustomMade;
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace DataImport
{
	internal partial class ColorKindImporter
	{
		/// <summary>
		/// Consumes the stream passed in as a, which is cast to Stream, so any other object type
		/// fails the cast and ends in the failure result. The method returns null only when no data
		/// source is available. It returns resource 9148 after a committed import and resource
		/// 14732 when an exception reaches the outer catch. LockHistoryEnter and LockHistoryExit
		/// bracket the whole database work.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ImportRecords(object a)
		{
			// A null result here returns before LockHistoryEnter, so the outer finally and its
			// LockHistoryExit are never reached on this path.
			string dataSource = (string)BoxBool(true);
			if (dataSource == null)
			{
				return null;
			}
			// Holds the line currently being read, so the per-line catch blocks can log the
			// offending input. After the loop, and on both exit paths, it is reused for the return
			// value.
			string text = null;
			try
			{
				SQLiteConnection sQLiteConnection;
				SQLiteCommand sQLiteCommand;
				SQLiteTransaction sQLiteTransaction;
				SQLiteCommand sQLiteCommand2;
				SQLiteParameter parameter;
				SQLiteParameter parameter2;
				SQLiteParameter parameter3;
				SQLiteParameter parameter4;
				SQLiteCommand sQLiteCommand3;
				SQLiteParameter parameter5;
				SQLiteCommand sQLiteCommand4;
				SQLiteParameter parameter6;
				SQLiteParameter parameter7;
				SQLiteParameter parameter8;
				SQLiteParameter parameter9;
				SQLiteParameter parameter10;
				SQLiteCommand sQLiteCommand5;
				SQLiteParameter parameter11;
				SQLiteParameter parameter12;
				SQLiteParameter parameter13;
				SQLiteParameter parameter14;
				SQLiteParameter parameter15;
				SQLiteCommand sQLiteCommand6;
				SQLiteParameter parameter16;
				SQLiteParameter parameter17;
				SQLiteParameter parameter18;
				SQLiteParameter parameter19;
				SQLiteParameter parameter20;
				SQLiteCommand sQLiteCommand7;
				SQLiteParameter parameter21;
				SQLiteParameter parameter22;
				SQLiteParameter parameter23;
				SQLiteParameter parameter24;
				SQLiteParameter parameter25;
				SQLiteParameter parameter26;
				SQLiteParameter parameter27;
				SQLiteCommand sQLiteCommand8;
				SQLiteParameter parameter28;
				SQLiteParameter parameter29;
				SQLiteParameter parameter30;
				SQLiteParameter parameter31;
				SQLiteCommand sQLiteCommand9;
				SQLiteParameter parameter32;
				SQLiteParameter parameter33;
				SQLiteParameter parameter34;
				SQLiteParameter parameter35;
				try
				{
					// Paired with LockHistoryExit in the outermost finally, which runs on success,
					// on a logged exception and on an early return from inside the try.
					LockHistoryEnter();
					sQLiteConnection = new SQLiteConnection((string)BuildConnectionString(dataSource));
					try
					{
						OpenConnection(sQLiteConnection);
						sQLiteCommand = new SQLiteCommand(sQLiteConnection);
						try
						{
							// Runs before the transaction starts on a command disposed straight
							// away; its scalar result is discarded.
							SetCommandText(sQLiteCommand, GetResourceString(62116));
							ExecuteScalar2(sQLiteCommand);
						}
						finally
						{
							if (sQLiteCommand != null)
							{
								DisposeObject(sQLiteCommand);
							}
						}
						// Every write issued while reading the stream belongs to this transaction,
						// so an exception that escapes the loop leaves it uncommitted when it is
						// disposed.
						sQLiteTransaction = (SQLiteTransaction)BeginSqliteTransaction(sQLiteConnection);
						try
						{
							sQLiteCommand2 = new SQLiteCommand(sQLiteConnection);
							try
							{
								// Each command gets its own parameter objects even where the name
								// resource repeats, such as 431860 or 43358. Setting a value on
								// one command therefore never changes another.
								parameter = new SQLiteParameter((string)GetResourceString(431860), DbType.String);
								parameter2 = new SQLiteParameter((string)GetResourceString(989668), DbType.DateTime);
								parameter3 = new SQLiteParameter((string)GetResourceString(989678), DbType.DateTime);
								parameter4 = new SQLiteParameter((string)GetResourceString(246246), DbType.Boolean);
								AddParameter(GetParameters(sQLiteCommand2), parameter);
								AddParameter(GetParameters(sQLiteCommand2), parameter2);
								AddParameter(GetParameters(sQLiteCommand2), parameter3);
								AddParameter(GetParameters(sQLiteCommand2), parameter4);
								SetCommandText(sQLiteCommand2, GetResourceString(990584));
								sQLiteCommand3 = new SQLiteCommand(sQLiteConnection);
								try
								{
									parameter5 = new SQLiteParameter((string)GetResourceString(43358), DbType.String);
									AddParameter(GetParameters(sQLiteCommand3), parameter5);
									SetCommandText(sQLiteCommand3, GetResourceString(990782));
									sQLiteCommand4 = new SQLiteCommand(sQLiteConnection);
									try
									{
										parameter6 = new SQLiteParameter((string)GetResourceString(43358), DbType.String);
										parameter7 = new SQLiteParameter((string)GetResourceString(254170), DbType.String);
										parameter8 = new SQLiteParameter((string)GetResourceString(989880), DbType.String);
										parameter9 = new SQLiteParameter((string)GetResourceString(989668), DbType.DateTime);
										parameter10 = new SQLiteParameter((string)GetResourceString(989678), DbType.DateTime);
										AddParameter(GetParameters(sQLiteCommand4), parameter6);
										AddParameter(GetParameters(sQLiteCommand4), parameter7);
										AddParameter(GetParameters(sQLiteCommand4), parameter8);
										AddParameter(GetParameters(sQLiteCommand4), parameter9);
										AddParameter(GetParameters(sQLiteCommand4), parameter10);
										SetCommandText(sQLiteCommand4, GetResourceString(990896));
										sQLiteCommand5 = new SQLiteCommand(sQLiteConnection);
										try
										{
											parameter11 = new SQLiteParameter((string)GetResourceString(43358), DbType.String);
											parameter12 = new SQLiteParameter((string)GetResourceString(979208), DbType.Int32);
											parameter13 = new SQLiteParameter((string)GetResourceString(979226), DbType.String);
											parameter14 = new SQLiteParameter((string)GetResourceString(989668), DbType.DateTime);
											parameter15 = new SQLiteParameter((string)GetResourceString(989678), DbType.DateTime);
											AddParameter(GetParameters(sQLiteCommand5), parameter11);
											AddParameter(GetParameters(sQLiteCommand5), parameter12);
											AddParameter(GetParameters(sQLiteCommand5), parameter13);
											AddParameter(GetParameters(sQLiteCommand5), parameter14);
											AddParameter(GetParameters(sQLiteCommand5), parameter15);
											SetCommandText(sQLiteCommand5, GetResourceString(991142));
											sQLiteCommand6 = new SQLiteCommand(sQLiteConnection);
											try
											{
												parameter16 = new SQLiteParameter((string)GetResourceString(431860), DbType.String);
												parameter17 = new SQLiteParameter((string)GetResourceString(432432), DbType.Int32);
												parameter18 = new SQLiteParameter((string)GetResourceString(432448), DbType.String);
												parameter19 = new SQLiteParameter((string)GetResourceString(989668), DbType.DateTime);
												parameter20 = new SQLiteParameter((string)GetResourceString(989678), DbType.DateTime);
												AddParameter(GetParameters(sQLiteCommand6), parameter16);
												AddParameter(GetParameters(sQLiteCommand6), parameter17);
												AddParameter(GetParameters(sQLiteCommand6), parameter18);
												AddParameter(GetParameters(sQLiteCommand6), parameter19);
												AddParameter(GetParameters(sQLiteCommand6), parameter20);
												SetCommandText(sQLiteCommand6, GetResourceString(990252));
												// This command's text is not fixed here. The last
												// dispatch branch switches it among three statements
												// while reusing these seven parameters.
												sQLiteCommand7 = new SQLiteCommand(sQLiteConnection);
												try
												{
													parameter21 = new SQLiteParameter((string)GetResourceString(383388), DbType.Int32);
													AddParameter(GetParameters(sQLiteCommand7), parameter21);
													parameter22 = new SQLiteParameter((string)GetResourceString(230506), DbType.Int32);
													AddParameter(GetParameters(sQLiteCommand7), parameter22);
													parameter23 = new SQLiteParameter((string)GetResourceString(986832), DbType.DateTime);
													AddParameter(GetParameters(sQLiteCommand7), parameter23);
													parameter24 = new SQLiteParameter((string)GetResourceString(959148), DbType.String);
													AddParameter(GetParameters(sQLiteCommand7), parameter24);
													parameter25 = new SQLiteParameter((string)GetResourceString(246104), DbType.String);
													AddParameter(GetParameters(sQLiteCommand7), parameter25);
													parameter26 = new SQLiteParameter((string)GetResourceString(431860), DbType.String);
													AddParameter(GetParameters(sQLiteCommand7), parameter26);
													parameter27 = new SQLiteParameter((string)GetResourceString(43358), DbType.String);
													AddParameter(GetParameters(sQLiteCommand7), parameter27);
													sQLiteCommand8 = new SQLiteCommand(sQLiteConnection);
													try
													{
														parameter28 = new SQLiteParameter((string)GetResourceString(431860), DbType.String);
														parameter29 = new SQLiteParameter((string)GetResourceString(432702), DbType.String);
														parameter30 = new SQLiteParameter((string)GetResourceString(989668), DbType.DateTime);
														parameter31 = new SQLiteParameter((string)GetResourceString(989678), DbType.DateTime);
														AddParameter(GetParameters(sQLiteCommand8), parameter28);
														AddParameter(GetParameters(sQLiteCommand8), parameter29);
														AddParameter(GetParameters(sQLiteCommand8), parameter30);
														AddParameter(GetParameters(sQLiteCommand8), parameter31);
														SetCommandText(sQLiteCommand8, GetResourceString(991408));
														// Only parameters are attached here. The command and
														// its four parameters are handed to
														// CustomMadeMethod.FromServerHandle by the
														// server-data branch.
														sQLiteCommand9 = new SQLiteCommand(sQLiteConnection);
														try
														{
															parameter32 = new SQLiteParameter((string)GetResourceString(431860), DbType.String);
															parameter33 = new SQLiteParameter((string)GetResourceString(432930), DbType.String);
															parameter34 = new SQLiteParameter((string)GetResourceString(989668), DbType.DateTime);
															parameter35 = new SQLiteParameter((string)GetResourceString(989678), DbType.DateTime);
															AddParameter(GetParameters(sQLiteCommand9), parameter32);
															AddParameter(GetParameters(sQLiteCommand9), parameter33);
															AddParameter(GetParameters(sQLiteCommand9), parameter34);
															AddParameter(GetParameters(sQLiteCommand9), parameter35);
															// The reader is disposed in its own finally before
															// the commands, so reading always ends before any
															// command is released.
															StreamReader streamReader = new StreamReader((Stream)a, (Encoding)GetUtf8Encoding());
															try
															{
																// Fields are separated by single spaces, so repeated
																// spaces produce empty fields and shift the indexes
																// used below.
																char c = ' ';
																// Field count of the current line. Only the first
																// branch uses it, to read the last field.
																int num = 0;
																int num2 = 1;
																string text2;
																DateTime dateTime;
																// Reads until the reader returns null. Lines whose
																// first field matches none of the prefixes fall
																// through every branch and are skipped silently.
																while ((text = (string)ReadLineFromReader(streamReader)) != null)
																{
																	string[] array = (string[])SplitByChars(text, new char[] { c });
																	num = array.Length;
																	// Prefixes are tested in this order and only the
																	// first match runs. A line that could match two
																	// prefixes always goes to the earlier branch.
																	if (StartsWithText(array[0], GetResourceString(990492)))
																	{
																		// The line must have at least four fields; fewer
																		// throws out of the loop, and because this branch
																		// has no catch the whole import fails.
																		num2 = ToCheckedInt(array[3]);
																		SetParameterValue(parameter4, (object)num2);
																		SetParameterValue(parameter, UrlDecodeText(array[2]));
																		// The first field must contain a colon. The text
																		// after the first colon is passed through CheckLong
																		// and used as DateTime ticks; a missing colon or
																		// out-of-range ticks throws.
																		text2 = ((string[])SplitByChars(array[0], new char[] { ':' }))[1];
																		dateTime = new DateTime(CheckLong(text2));
																		// When the last field equals resource 991620, the
																		// window spans a month. A stamp at 10:00 on the 15th
																		// gives 10:00 on the 15th to 10:00 on the 14th of
																		// the next month. AddMonths clamps, so a stamp on
																		// the 31st followed by a 30-day month ends on the
																		// 29th.
																		if (CompareText(array[num - 1], GetResourceString(991620)) == 0)
																		{
																			SetParameterValue(parameter2, (object)dateTime);
																			SetParameterValue(parameter3, (object)dateTime.AddMonths(1).AddDays(-1.0));
																		}
																		else
																		{
																			// Otherwise the window is centred on the stamp. A
																			// stamp at 10:00 yields 22:00 the previous day up to
																			// 22:00 the same day.
																			SetParameterValue(parameter2, (object)dateTime.AddHours(-12.0));
																			SetParameterValue(parameter3, (object)dateTime.AddHours(12.0));
																		}
																		ExecuteNonQuery2(sQLiteCommand2);
																	}
																	else if (StartsWithText(array[0], GetResourceString(991626)))
																	{
																		SetParameterValue(parameter5, UrlDecodeText(array[2]));
																		ExecuteNonQuery2(sQLiteCommand3);
																	}
																	else if (StartsWithText(array[0], GetResourceString(990504)))
																	{
																		// Unlike most branches, failures here are caught and
																		// logged with the line, so one bad record is skipped
																		// and the import continues.
																		try
																		{
																			SetParameterValue(parameter6, UrlDecodeText(array[2]));
																			SetParameterValue(parameter7, UrlDecodeText(array[3]));
																			// The decoded fourth field is blanked when it equals
																			// resource 144828. The fifth field is treated the
																			// same way against resource 990520.
																			if (IsEqualText(CheckString(GetDbParameterValue(parameter7)), GetResourceString(144828)))
																			{
																				SetParameterValue(parameter7, string.Empty);
																			}
																			SetParameterValue(parameter8, UrlDecodeText(array[4]));
																			if (IsEqualText(CheckString(GetDbParameterValue(parameter8)), GetResourceString(990520)))
																			{
																				SetParameterValue(parameter8, string.Empty);
																			}
																			text2 = ((string[])SplitByChars(array[0], new char[] { ':' }))[1];
																			dateTime = new DateTime(CheckLong(text2));
																			// The window runs from one month before the stamp to
																			// one month after minus a day. For a stamp on the
																			// 15th, that is the 15th of the previous month to
																			// the 14th of the next.
																			SetParameterValue(parameter9, (object)dateTime.AddMonths(-1));
																			SetParameterValue(parameter10, (object)dateTime.AddMonths(1).AddDays(-1.0));
																			ExecuteNonQuery2(sQLiteCommand4);
																		}
																		catch (Exception ex)
																		{
																			// Logs the exception, a separator resource and the
																			// raw line. The loop then moves on with this
																			// command's parameters still holding values from
																			// this line.
																			LogDebug(ConcatThree(ex.ToString(), GetResourceString(991640), text));
																		}
																	}
																	else if (StartsWithText(array[0], GetResourceString(990530)))
																	{
																		try
																		{
																			SetParameterValue(parameter11, UrlDecodeText(array[2]));
																			SetParameterValue(parameter12, (object)ToCheckedInt(UrlDecodeText(array[3])));
																			SetParameterValue(parameter13, UrlDecodeText(array[4]));
																			// The colour lookup applies only when the numeric
																			// fourth field is set and the decoded fifth field is
																			// empty. A value of 0 becomes -1 instead of being
																			// looked up.
																			if (!IsEmptyString(CheckString(GetDbParameterValue(parameter12))) && IsEmptyString(CheckString(GetDbParameterValue(parameter13))))
																			{
																				if (ToCheckedInt(GetDbParameterValue(parameter12)) == 0)
																				{
																					SetParameterValue(parameter12, (object)(-1));
																				}
																				else if (ToCheckedInt(GetDbParameterValue(parameter12)) > 0 && ((PublicData)GetPublicData()).colorkinds0 != null && ((PublicData)GetPublicData()).colorkinds0.Length > 0)
																				{
																					// The number's string form is searched in
																					// colorkinds0, and the text at the same index in
																					// colorkinds1 fills the empty fifth value. If
																					// colorkinds0 is {"3","5"} and the value is 5, index
																					// 1 is found and colorkinds1[1] is decoded and used.
																					int num3 = Array.IndexOf<string>(((PublicData)GetPublicData()).colorkinds0, (string)CheckString(GetDbParameterValue(parameter12)));
																					if (num3 > -1 && ((PublicData)GetPublicData()).colorkinds1 != null && ((PublicData)GetPublicData()).colorkinds1.Length > 0)
																					{
																						// An empty entry at the matching index leaves the
																						// parameter empty instead of overwriting it.
																						string text3 = ((PublicData)GetPublicData()).colorkinds1[num3];
																						if (!IsEmptyString(text3))
																						{
																							SetParameterValue(parameter13, UrlDecodeText(text3));
																						}
																					}
																				}
																			}
																			// Uses the same one-month-back to one-month-ahead
																			// window as the previous branch.
																			text2 = ((string[])SplitByChars(array[0], new char[] { ':' }))[1];
																			dateTime = new DateTime(CheckLong(text2));
																			SetParameterValue(parameter14, (object)dateTime.AddMonths(-1));
																			SetParameterValue(parameter15, (object)dateTime.AddMonths(1).AddDays(-1.0));
																			ExecuteNonQuery2(sQLiteCommand5);
																		}
																		catch (Exception ex3)
																		{
																			// Besides the exception and the raw line, the log
																			// records the field count, which helps spot lines
																			// with too few fields for indexes 2 to 4.
																			LogDebug(ConcatObjectArray(new object[] { ex3.ToString(), GetResourceString(991712), text, GetResourceString(991786), (object)array.Length, GetResourceString(991812) }));
																		}
																	}
																	else if (StartsWithText(array[0], GetResourceString(990548)))
																	{
																		// No catch here, so a short line or a non-numeric
																		// fourth field aborts the whole import rather than
																		// skipping the line.
																		SetParameterValue(parameter16, UrlDecodeText(array[2]));
																		SetParameterValue(parameter17, (object)ToCheckedInt(UrlDecodeText(array[3])));
																		SetParameterValue(parameter18, UrlDecodeText(array[4]));
																		text2 = ((string[])SplitByChars(array[0], new char[] { ':' }))[1];
																		dateTime = new DateTime(CheckLong(text2));
																		SetParameterValue(parameter19, (object)dateTime.AddHours(-12.0));
																		SetParameterValue(parameter20, (object)dateTime.AddHours(12.0));
																		ExecuteNonQuery2(sQLiteCommand6);
																	}
																	else if (StartsWithText(array[0], GetResourceString(991824)))
																	{
																		// Needs at least four fields and uses the same plus
																		// or minus twelve hours window as the first branch.
																		SetParameterValue(parameter28, UrlDecodeText(array[2]));
																		SetParameterValue(parameter29, UrlDecodeText(array[3]));
																		text2 = ((string[])SplitByChars(array[0], new char[] { ':' }))[1];
																		dateTime = new DateTime(CheckLong(text2));
																		SetParameterValue(parameter30, (object)dateTime.AddHours(-12.0));
																		SetParameterValue(parameter31, (object)dateTime.AddHours(12.0));
																		ExecuteNonQuery2(sQLiteCommand8);
																	}
																	else if (StartsWithText(array[0], GetResourceString(991842)))
																	{
																		// Lines with this prefix do nothing unless server
																		// data is enabled. They are also skipped when the
																		// third field starts with resource 40708 or
																		// IsSiteIdPdt is true.
																		if (IsServerDataEnabled())
																		{
																			if (!StartsWithText(array[2], GetResourceString(40708)) && !IsSiteIdPdt())
																			{
																				// Passes the split line, the prepared command, the
																				// connection and that command's parameters. The out
																				// arguments overwrite text2 and dateTime, which only
																				// this iteration uses.
																				CustomMadeMethod.FromServerHandle(array, sQLiteCommand9, sQLiteConnection, ref parameter32, ref parameter33, out text2, out dateTime, ref parameter34, ref parameter35);
																			}
																		}
																	}
																	else if (StartsWithText(array[0], GetResourceString(991862)))
																	{
																		// All seven parameters are reset first because the
																		// command is reused across lines. Otherwise a
																		// skipped or partial line could run with values left
																		// from an earlier one.
																		SetParameterValue(parameter27, DBNull.Value);
																		SetParameterValue(parameter26, DBNull.Value);
																		SetParameterValue(parameter25, DBNull.Value);
																		SetParameterValue(parameter24, DBNull.Value);
																		SetParameterValue(parameter23, DBNull.Value);
																		SetParameterValue(parameter22, DBNull.Value);
																		SetParameterValue(parameter21, DBNull.Value);
																		// Lines with fewer than five fields are skipped
																		// without error, unlike the other branches, which
																		// throw on missing fields.
																		if (array.Length < 5)
																		{
																			continue;
																		}
																		// The field mapping here is shifted compared with
																		// the other branches. Fields 1 to 3 go to parameters
																		// 25 to 27 and field 4 to parameter 24.
																		text2 = ((string[])SplitByChars(array[0], new char[] { ':' }))[1];
																		dateTime = new DateTime(CheckLong(text2));
																		SetParameterValue(parameter23, (object)dateTime);
																		// Parameter 22 gets the constant 3 for every line of
																		// this kind.
																		SetParameterValue(parameter22, (object)3);
																		SetParameterValue(parameter25, UrlDecodeText(array[1]));
																		SetParameterValue(parameter26, UrlDecodeText(array[2]));
																		SetParameterValue(parameter27, UrlDecodeText(array[3]));
																		SetParameterValue(parameter24, UrlDecodeText(array[4]));
																		// The first statement is run as a scalar and its
																		// result, converted to int, decides whether the two
																		// writes that follow happen.
																		SetCommandText(sQLiteCommand7, GetResourceString(991880));
																		int num4 = ToCheckedInt(ExecuteScalar2(sQLiteCommand7));
																		// A result of 0 skips the line, leaving parameter 21
																		// as DBNull until the next reset.
																		if (num4 == 0)
																		{
																			continue;
																		}
																		// The non-zero scalar result is fed back as
																		// parameter 21. The next two statements run on the
																		// same command with all earlier parameter values
																		// still bound.
																		SetParameterValue(parameter21, (object)num4);
																		SetCommandText(sQLiteCommand7, GetResourceString(992016));
																		ExecuteNonQuery2(sQLiteCommand7);
																		// Runs second, after the statement from resource
																		// 992016, with the same parameter values.
																		SetCommandText(sQLiteCommand7, GetResourceString(992092));
																		ExecuteNonQuery2(sQLiteCommand7);
																	}
																}
															}
															finally
															{
																// Runs on normal end of stream and on any exception
																// escaping the loop, before the commands are
																// released.
																if (streamReader != null)
																{
																	DisposeObject(streamReader);
																}
															}
														}
														finally
														{
															if (sQLiteCommand9 != null)
															{
																DisposeObject(sQLiteCommand9);
															}
														}
													}
													finally
													{
														if (sQLiteCommand8 != null)
														{
															DisposeObject(sQLiteCommand8);
														}
													}
												}
												finally
												{
													if (sQLiteCommand7 != null)
													{
														DisposeObject(sQLiteCommand7);
													}
												}
											}
											finally
											{
												if (sQLiteCommand6 != null)
												{
													DisposeObject(sQLiteCommand6);
												}
											}
										}
										finally
										{
											if (sQLiteCommand5 != null)
											{
												DisposeObject(sQLiteCommand5);
											}
										}
									}
									finally
									{
										if (sQLiteCommand4 != null)
										{
											DisposeObject(sQLiteCommand4);
										}
									}
								}
								finally
								{
									if (sQLiteCommand3 != null)
									{
										DisposeObject(sQLiteCommand3);
									}
								}
							}
							finally
							{
								if (sQLiteCommand2 != null)
								{
									DisposeObject(sQLiteCommand2);
								}
							}
							// Reached only after the reader and all nine commands are disposed
							// without an exception. Any failure earlier skips the commit.
							CommitTransaction(sQLiteTransaction);
						}
						finally
						{
							// The transaction is disposed whether or not the commit ran.
							if (sQLiteTransaction != null)
							{
								DisposeObject(sQLiteTransaction);
							}
						}
					}
					finally
					{
						if (sQLiteConnection != null)
						{
							DisposeObject(sQLiteConnection);
						}
					}
					// Set only after the connection is disposed, so a failure while disposing it
					// lands in the catch below instead.
					text = (string)GetResourceString(9148);
					return text;
				}
				catch (Exception ex5)
				{
					// Swallows any exception from opening, preparing, reading or committing after
					// logging it, so control continues to the failure return below.
					LogDebug(ConcatTwo(GetResourceString(990564), ex5.ToString()));
				}
			}
			finally
			{
				// Runs after both returns inside the try and after the catch, releasing what
				// LockHistoryEnter took.
				LockHistoryExit();
			}
			// Reached only when the catch above has handled an exception; the caller sees resource
			// 14732 instead of resource 9148.
			text = (string)GetResourceString(14732);
			return text;
		}
	}
}
