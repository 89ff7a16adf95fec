/*
 * Builds a text report of sessions and their entries from the SQLite history database, and loads
 * caller-queried rows into a ViewDS. Both public static methods follow one sequence: enter the
 * history lock, open a connection from GetConnectionString(WrapFlag(true)), begin a transaction,
 * read with one or more commands, commit, and release the lock in a finally block. Any exception
 * inside that sequence is logged through LogDebug and swallowed, so the caller gets whatever was
 * gathered before the failure. The remaining members are thin wrappers over ADO.NET, SQLite and
 * DataTable calls that take and return object, so every call site casts results back to concrete
 * types.
 */
namespace App.Storage
{
	internal partial class ReportBuilder
	{
		/// <summary>
		/// Reads the sessions matching key into the history table, then runs a second query per
		/// session and appends one delimited block of text for each session that produced lines.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string BuildHistoryReport3(object key, System.DateTime startTime, System.DateTime endTime)
		{
			// The UI culture is set before the try, so an unknown culture name makes the
			// CultureInfo constructor throw CultureNotFoundException straight to the caller
			// instead of being logged.
			SetUiCulture(GetCurrentThread(), new System.Globalization.CultureInfo((string)UnwrapValue(GetLanguage(GetSettings()))));
			// A fresh array of 25 zeros; only slot 24 is read below.
			int[] counters = new int[25];
			System.Text.StringBuilder report = new System.Text.StringBuilder();
			string connectString = (string)WrapFlag(true);
			SolteTro.LR.DS.HistoryDS history = new SolteTro.LR.DS.HistoryDS();
			try
			{
				// The lock is taken inside the try, so the finally release runs on every exit
				// path, including a throw from this call.
				EnterHistoryLock();
				using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)GetConnectionString(connectString)))
				{
					OpenConnection(connection);
					using (System.Data.SQLite.SQLiteTransaction transaction = (System.Data.SQLite.SQLiteTransaction)BeginTransaction2(connection))
					{
						using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection))
						{
							string sql = (string)LookupText(215336);
							SolteTro.LR.Dialog.SetOperatorFrm.operatorkind rights = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)((SolteTro.LR.PublicData)GetPublicData()).quanxianint;
							// Administrators, or operators whose rights bitmask has the k33 bit
							// set, get the unrestricted query; everyone else gets an extra
							// fragment.
							bool seeAll = IsAdministrator(GetPublicData()) || (rights & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k33) != 0;
							if (!seeAll)
							{
								// The restricting fragment must sit between the base text and the
								// tail, so the concatenation order matters.
								sql = (string)ConcatStrings(sql, LookupText(48548));
							}
							sql = (string)ConcatStrings(sql, LookupText(215650));
							// The key is bound as a String parameter rather than spliced into the
							// SQL text.
							System.Data.SQLite.SQLiteParameter keyParameter = new System.Data.SQLite.SQLiteParameter((string)LookupText(41278), System.Data.DbType.String);
							AddParameter(GetParameters(command), keyParameter);
							SetParameterValue(keyParameter, key);
							SetCommandText(command, sql);
							SetCommandConnection(command, connection);
							using (System.Data.SQLite.SQLiteDataReader reader = (System.Data.SQLite.SQLiteDataReader)ExecuteReader2(command))
							{
								while (ReaderRead(reader))
								{
									// Each reader row copies two named columns into a new row; the
									// row joins the table only at AddRow.
									System.Data.DataRow row = (System.Data.DataRow)NewDataRow(GetVidCid(history));
									SetRowValue(row, LookupText(33820), ReaderColumn(reader, LookupText(33820)));
									SetRowValue(row, LookupText(33852), ReaderColumn(reader, LookupText(33852)));
									AddRow(GetRows(GetVidCid(history)), row);
								}
							}
							AcceptDataTable(GetVidCid(history));
						}
						using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection))
						{
							string sql = (string)LookupText(51224);
							// One Int32 parameter is declared once and its value is replaced per
							// session, so the same command re-runs with a new id each time.
							System.Data.SQLite.SQLiteParameter idParameter = new System.Data.SQLite.SQLiteParameter((string)LookupText(48624), System.Data.DbType.Int32);
							AddParameter(GetParameters(command), idParameter);
							SetCommandText(command, sql);
							SetCommandConnection(command, connection);
							// The enumerator is walked by hand with disposal in finally, matching
							// what foreach does.
							System.Collections.IEnumerator rows = (System.Collections.IEnumerator)GetCollectionEnumerator(GetRows(GetVidCid(history)));
							try
							{
								while (MoveNextEnumerator(rows))
								{
									System.Data.DataRow session = (System.Data.DataRow)GetEnumeratorCurrent(rows);
									System.Text.StringBuilder sessionText = new System.Text.StringBuilder();
									SetParameterValue(idParameter, GetRowValue(session, LookupText(33820)).ToString());
									using (System.Data.SQLite.SQLiteDataReader reader = (System.Data.SQLite.SQLiteDataReader)ExecuteReader2(command))
									{
										// Reset for each session, so the first entry of every
										// session is paired with DateTime.MinValue as its
										// predecessor.
										System.DateTime previousTime = System.DateTime.MinValue;
										while (ReaderRead(reader))
										{
											System.DateTime currentTime = CheckDateTime(ReaderColumn(reader, LookupText(33852)));
											string[] fields = new string[7];
											fields[0] = ReaderColumn(reader, LookupText(40642)).ToString();
											// Two text columns pass through DecodeJapText; the
											// others are taken with plain ToString.
											fields[1] = (string)DecodeJapText(ReaderColumn(reader, LookupText(50374)).ToString());
											fields[2] = ReaderColumn(reader, LookupText(51446)).ToString();
											fields[3] = ReaderColumn(reader, LookupText(51462)).ToString();
											fields[6] = (string)DecodeJapText(ReaderColumn(reader, LookupText(50352)).ToString());
											AppendTextLine(sessionText, BuildTrackHtml(fields, currentTime, previousTime));
											// Carried forward so each line is built with the time
											// of the entry before it.
											previousTime = currentTime;
										}
										string text = sessionText.ToString();
										// A session whose query returned no rows adds nothing, not
										// even the opening and closing fragments.
										if (!IsEmptyString(text))
										{
											// The separator is written only when slot 24 of
											// counters is above zero.
											if (counters[24] > 0)
											{
												AppendTextLine(report, LookupText(51478));
											}
											int remainder;
											// Parity picks the middle fragment: with slot 24 at 3,
											// DivRem gives remainder 1 and LookupText(51596) is
											// inserted; with 0 or 2 the middle is empty.
											System.Math.DivRem(counters[24], 2, out remainder);
											AppendTextLine(report, ConcatThreeStrings(LookupText(51576), remainder == 1 ? LookupText(51596) : "", LookupText(51634)));
											AppendTextLine(report, text);
											AppendTextLine(report, LookupText(51702));
										}
									}
								}
							}
							finally
							{
								System.IDisposable disposable = rows as System.IDisposable;
								if (disposable != null)
								{
									DisposeQuietly(disposable);
								}
							}
						}
						// Reached only when both loops finish; after an exception the transaction
						// is disposed without commit, which rolls it back.
						CommitTransaction(transaction);
					}
				}
			}
			catch (System.Exception ex)
			{
				// The exception is logged and dropped, so the partially built report is still
				// returned.
				LogDebug(ex.ToString());
			}
			finally
			{
				ReleaseHistoryLock();
			}
			return report.ToString();
		}
		/// <summary>
		/// Runs the SQL passed in with start and end DateTime parameters and copies every result
		/// row, column by position, into the table returned by GetChatAll of a new ViewDS.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SolteTro.LR.DS.ViewDS LoadViewData(System.DateTime startTime, System.DateTime endTime, object sql)
		{
			// Both bounds go through CheckData.CN_DateTime before they are bound.
			startTime = NormalizeDate(startTime);
			endTime = NormalizeDate(endTime);
			SolteTro.LR.DS.ViewDS view = new SolteTro.LR.DS.ViewDS();
			string connectString = (string)WrapFlag(true);
			try
			{
				EnterHistoryLock();
				using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)GetConnectionString(connectString)))
				{
					OpenConnection(connection);
					using (System.Data.SQLite.SQLiteTransaction transaction = (System.Data.SQLite.SQLiteTransaction)BeginTransaction2(connection))
					{
						// A non-string argument throws InvalidCastException here, inside the try,
						// so it is logged and an empty view is returned.
						string commandText = (string)sql;
						using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection))
						{
							// The parameter names come from LookupText and must match the
							// placeholders in the caller's SQL.
							System.Data.SQLite.SQLiteParameter startParameter = new System.Data.SQLite.SQLiteParameter((string)LookupText(47524), System.Data.DbType.DateTime);
							System.Data.SQLite.SQLiteParameter endParameter = new System.Data.SQLite.SQLiteParameter((string)LookupText(47548), System.Data.DbType.DateTime);
							AddParameter(GetParameters(command), startParameter);
							AddParameter(GetParameters(command), endParameter);
							SetParameterValue(startParameter, startTime);
							SetParameterValue(endParameter, endTime);
							SetCommandText(command, commandText);
							using (System.Data.SQLite.SQLiteDataReader reader = (System.Data.SQLite.SQLiteDataReader)ExecuteReader2(command))
							{
								while (ReaderRead(reader))
								{
									System.Data.DataRow row = (System.Data.DataRow)NewDataRow(GetChatAll(view));
									// Values are copied by ordinal, so the query's column order
									// must follow the table's column order; a reader with fewer
									// columns than the table throws, and the catch below logs it.
									for (int column = 0; column < GetCollectionCount(GetColumns(GetChatAll(view))); column++)
									{
										// A NULL database value arrives as DBNull.Value.
										SetRowValue(row, column, GetReaderValue(reader, column));
									}
									AddRow(GetRows(GetChatAll(view)), row);
								}
							}
						}
						CommitTransaction(transaction);
					}
				}
			}
			catch (System.Exception ex)
			{
				LogDebug(ex.ToString());
			}
			finally
			{
				ReleaseHistoryLock();
				// Runs in finally, so it is applied whether loading finished or stopped part way.
				AcceptDataSetChanges(view);
			}
			return view;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ReportBuilder()
		{
		}
		/// <summary>
		/// Both LoadViewData bounds pass through here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.DateTime NormalizeDate(System.DateTime t)
		{
			return SolteTro.CheckData.CN_DateTime(t);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object WrapFlag(bool a)
		{
			return BoxingHelpers.GFhI0RFvOyMgfk6EfBQ.uTgx5NN9GrA(a);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void EnterHistoryLock()
		{
			SolteTro.LR.HistoryData.LockHistoryClass.LockFlagEnter();
		}
		/// <summary>
		/// The result is cast to string at each call site and used as the SQLite connection string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetConnectionString(object a)
		{
			return AppHelpers.AccessFlags.vOjx9r0Yp7h(a);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void OpenConnection(object a)
		{
			((System.Data.Common.DbConnection)a).Open();
		}
		/// <summary>
		/// Returns object; callers cast to string or pass it straight into other wrappers that cast
		/// it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object LookupText(int a)
		{
			return ConstantLoader.fkOdnmdt3VIxbIDNCSE.xxIafotv0hm(a);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCommandText(object a, object b)
		{
			((System.Data.Common.DbCommand)a).CommandText = (string)b;
		}
		/// <summary>
		/// ExecuteScalar returns the first column of the first row, or null when the result set is
		/// empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ExecuteScalarValue(object a)
		{
			return ((System.Data.Common.DbCommand)a).ExecuteScalar();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeQuietly(object a)
		{
			((System.IDisposable)a).Dispose();
		}
		/// <summary>
		/// The returned transaction is cast back to SQLiteTransaction by callers and disposed by
		/// their using blocks.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object BeginTransaction2(object a)
		{
			return ((System.Data.SQLite.SQLiteConnection)a).BeginTransaction();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int ToCheckedInt(object a)
		{
			return SolteTro.CheckData.Check_Int(a);
		}
		/// <summary>
		/// The argument must be an object array; string.Concat turns null elements into empty
		/// strings.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatValues(object a)
		{
			return string.Concat((object[])a);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetParameters(object a)
		{
			return ((System.Data.SQLite.SQLiteCommand)a).Parameters;
		}
		/// <summary>
		/// Returns the index the collection assigned to the added parameter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int AddParameter(object a, object b)
		{
			return ((System.Data.SQLite.SQLiteParameterCollection)a).Add((System.Data.SQLite.SQLiteParameter)b);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetParameterValue(object a, object b)
		{
			((System.Data.Common.DbParameter)a).Value = b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ExecuteReader2(object a)
		{
			return ((System.Data.SQLite.SQLiteCommand)a).ExecuteReader();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetChatRecords(object a)
		{
			return ((SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite)a).Chat_ALL;
		}
		/// <summary>
		/// The new row carries the table's schema but stays detached until AddRow puts it into the
		/// Rows collection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object NewDataRow(object a)
		{
			return ((System.Data.DataTable)a).NewRow();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFieldName(object a, int b)
		{
			return ((System.Data.Common.DbDataReader)a).GetName(b);
		}
		/// <summary>
		/// Looks the column up by name; a name the table lacks throws ArgumentException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetRowValue(object a, object b)
		{
			return ((System.Data.DataRow)a)[(string)b];
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetReaderValue(object a, int b)
		{
			return ((System.Data.Common.DbDataReader)a)[b];
		}
		/// <summary>
		/// The column key is cast to string, so the column is looked up by name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetRowValue(object a, object b, object c)
		{
			((System.Data.DataRow)a)[(string)b] = c;
		}
		/// <summary>
		/// Counts the columns of the current result set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetFieldCount(object a)
		{
			return ((System.Data.Common.DbDataReader)a).FieldCount;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetRows(object a)
		{
			return ((System.Data.DataTable)a).Rows;
		}
		/// <summary>
		/// DataRowCollection.Add throws if the row already belongs to a table.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddRow(object a, object b)
		{
			((System.Data.DataRowCollection)a).Add((System.Data.DataRow)b);
		}
	}
}
