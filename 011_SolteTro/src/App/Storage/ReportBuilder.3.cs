/*
 * Static helpers that look up, insert, update and count rows in a local SQLite database, keyed by
 * a GUID and often limited to a date range. Every method builds a connection string from
 * DatabaseHelper.GetPatchBD(true), opens a fresh SQLiteConnection, starts a transaction, binds
 * positional parameters, runs one command and commits. The four Boolean methods wrap that sequence
 * in DatabaseHelper.init() and a finally block that calls DatabaseHelper.dispose(), while the two
 * string lookups call neither. No state is kept between calls, and any exception is shown in a
 * message box and turned into an empty string or false.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Newtonsoft.Json;
using System.Windows.Forms;
namespace App.Storage
{
	internal partial class ReportBuilder
	{
		/// <summary>
		/// Returns the value stored for the given GUID, or an empty string
		/// </summary>
		/// <param name="pGUIDFacilitator"></param>
		/// <returns></returns>
		public static String QueryStringValue (Object pGUIDFacilitator )
		{
			// sReturn starts empty, so a caller gets "" both when no row matches and when the
			// query fails, and cannot tell the two apart.
			String sReturn = String.Empty, stringCon;
			 stringCon = DatabaseHelper.GetPatchBD(true);
			
			 try
			 {
				 // The nested using blocks close the command, transaction and connection even when
				 // a statement throws, before the catch block runs.
				 using (SQLiteConnection dbconn1 = new SQLiteConnection(DatabaseHelper.GetConnectionString(stringCon)))
				 {
					 dbconn1.Open();
					 using (SQLiteTransaction transaction = dbconn1.BeginTransaction())
					 {
						 String sql1 = "SELECT FacGUID FROM BUILTIN AND REMOVEPropGUID WHERE FacGUID=?";
						 using (SQLiteCommand command1 = new SQLiteCommand(dbconn1))
						 {
							 // With ? placeholders, System.Data.SQLite binds parameters by their
							 // position in the collection, so the order of Add calls links values
							 // to the query, not the name given here.
							 SQLiteParameter pFacGUID = new SQLiteParameter("FacGUID", DbType.String);
							 command1.Parameters.Add(pFacGUID);
							 pFacGUID.Value = pGUIDFacilitator;
							 command1.CommandText = sql1;
							 // ExecuteScalar yields the first column of the first row, or null
							 // when no row matches; a NULL column comes back as DBNull.Value,
							 // whose ToString is empty, so it also ends as "".
							 Object res = command1.ExecuteScalar();
							 if (res != null)
							 {
								 sReturn = res.ToString();
							 }
						 }
						 // The transaction is committed explicitly; if the commit were left out,
						 // disposing it would roll back, which for a SELECT leaves the data
						 // unchanged.
						 transaction.Commit();
					 }
				 }
			 }
			 catch (Exception e)
			 {
				 // The message shows the full exception text, including the stack trace, and is
				 // modal, so the caller waits until the user dismisses it before receiving the
				 // empty result.
				 MessageBox.Show(e.ToString());
			 }
			
			return sReturn;
		}

		/// <summary>
		/// Returns the value stored for the given GUID by the second lookup, or an empty string
		/// </summary>
		/// <param name="pGUIDTeacher"></param>
		/// <returns></returns>
		public static String QueryStringValueAlternate (Object pGUIDTeacher )
		{
			String sReturn = String.Empty, stringCon;
			stringCon = DatabaseHelper.GetPatchBD(true);
			
			
			try
			{
				using (SQLiteConnection dbconn1 = new SQLiteConnection(DatabaseHelper.GetConnectionString(stringCon)))
				{
					dbconn1.Open();
					using (SQLiteTransaction transaction = dbconn1.BeginTransaction())
					{
						String sql1 = "SELECT PropGUID FROM BUILTIN AND REMOVEPropGUID WHERE TeacherGUID=?";
						using (SQLiteCommand command1 = new SQLiteCommand(dbconn1))
						{
							// Although this parameter is named "FacGUID", it fills the single
							// placeholder by position, so it still carries the teacher GUID.
							SQLiteParameter pTeacherGUID = new SQLiteParameter("FacGUID", DbType.String);
							command1.Parameters.Add(pTeacherGUID);
							pTeacherGUID.Value = pGUIDTeacher;
							command1.CommandText = sql1;
							Object res = command1.ExecuteScalar();
							if (res != null)
							{
								sReturn = res.ToString();
							}
						}
						transaction.Commit();
					}
					
				}

			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
			}
			
			return sReturn;
			
		}

		/// <summary>
		/// Inserts a record and returns whether a row was written
		/// </summary>
		/// <param name="pCode"></param>
		/// <param name="pValue"></param>
		/// <param name="pAmount"></param>
		/// <param name="pDate"></param>
		/// <param name="pText"></param>
		/// <param name="pGUID"></param>
		/// <returns></returns>
		public static Boolean InsertRecord(int pCode, Object pValue, int pAmount, DateTime pDate, Object pText, Object pGUID)
		{
			Boolean success = false;

			String stringCon = DatabaseHelper.GetPatchBD(true);

				try
				{
					// init is paired with the dispose call in the finally block, which runs
					// whether the insert succeeds, fails or throws.
					DatabaseHelper.init();
					using (SQLiteConnection dbconn1 = new SQLiteConnection(DatabaseHelper.GetConnectionString(stringCon)))
					{
						dbconn1.Open();
						using (SQLiteTransaction transaction = dbconn1.BeginTransaction())
						{
							using (SQLiteCommand command1 = new SQLiteCommand(dbconn1))
							{
								SQLiteParameter parFacGUID = new SQLiteParameter("FacGUID", DbType.String);
								command1.Parameters.Add(parFacGUID);

								SQLiteParameter parValue = new SQLiteParameter("pValue", DbType.String);
								command1.Parameters.Add(parValue);

								SQLiteParameter parDate = new SQLiteParameter("pDateRecord", DbType.DateTime);
								command1.Parameters.Add(parDate);

								SQLiteParameter parCode = new SQLiteParameter("pCode", DbType.Int32);
								command1.Parameters.Add(parCode);

								SQLiteParameter parAmount = new SQLiteParameter("pAmount", DbType.Int32);
								command1.Parameters.Add(parAmount);

								SQLiteParameter parText = new SQLiteParameter("pText", DbType.String);
								command1.Parameters.Add(parText);

								// The parameters were added in the order GUID, value, date, code,
								// amount and text, and that order fills the six placeholders;
								// because the INSERT names no columns, it must match the table's
								// column order.
								parFacGUID.Value = pGUID;
								parCode.Value = pCode;
								parDate.Value = pDate;
								parValue.Value = pValue;
								parAmount.Value = pAmount;
								parText.Value = pText;

								command1.CommandText = "INSERT INTO BUILTIN AND REMOVEControl VALUES (?,?,?,?,?,?)";
								// ExecuteNonQuery returns the number of affected rows, so one
								// inserted row gives 1 and success becomes true.
								success = command1.ExecuteNonQuery() > 0;
							}
							transaction.Commit();
						}
					}
					

				}
				catch (Exception e)
				{
					MessageBox.Show(e.ToString());
					// success is reset here because it may already be true if the commit throws
					// after ExecuteNonQuery has run.
					success = false;
				}
				finally
				{
					DatabaseHelper.dispose();
				}
			
			return success;
		}
		
		/// <summary>
		/// Runs the statement for the GUID between both dates and returns whether rows were affected
		/// </summary>
		/// <param name="pDate"></param>
		/// <param name="pDate2"></param>
		/// <param name="pFacGUID"></param>
		/// <returns></returns>
		public static Boolean HasRecordsBetween(DateTime pDate, DateTime pDate2, Object pFacGUID)
		{
			String sql = "SELECT count(*) FROM BUILTIN AND REMOVEControlFacilitatorProperty WHERE FacGUID = ? AND DateFac BETWEEN ? AND ?";
			string stringCon = DatabaseHelper.GetPatchBD(true);

			try
			{
				DatabaseHelper.init();
				// res is declared outside the using blocks so it can still be read after the
				// command has been disposed.
				int res = 0;
				using (SQLiteConnection dbconn1 = new SQLiteConnection(DatabaseHelper.GetConnectionString(stringCon)))
				{
					dbconn1.Open();
					using (SQLiteTransaction transaction = dbconn1.BeginTransaction())
					{
						using (SQLiteCommand command1 = new SQLiteCommand(dbconn1))
						{
							SQLiteParameter parFacGUID = new SQLiteParameter("FacGUID", DbType.String);
							command1.Parameters.Add(parFacGUID);

							SQLiteParameter pDate1 = new SQLiteParameter("pDate", DbType.DateTime);
							command1.Parameters.Add(pDate1);

							SQLiteParameter pDate1F = new SQLiteParameter("pDate1F", DbType.DateTime);
							command1.Parameters.Add(pDate1F);

							// The values are bound in the order GUID, start date and end date; SQL
							// BETWEEN includes both bounds, so a pDate later than pDate2 matches
							// nothing.
							parFacGUID.Value = pFacGUID;
							pDate1.Value = pDate;
							pDate1F.Value = pDate2;

							command1.CommandText = sql;
							res = command1.ExecuteNonQuery();
						}
						transaction.Commit();
						// Returning from inside the using blocks disposes the transaction and the
						// connection first; the finally block then calls dispose before the caller
						// receives the value.
						if (res > 0)
						{
							return true;
						}
						return false;
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
				return false;
			}
			finally
			{
				DatabaseHelper.dispose();
			}
		}

		/// <summary>
		/// Updates the record of the GUID between both dates and returns whether rows were affected
		/// </summary>
		/// <param name="pDate"></param>
		/// <param name="pDate2"></param>
		/// <param name="pGUID"></param>
		/// <param name="pStatus"></param>
		/// <param name="pValue"></param>
		/// <returns></returns>
		public static Boolean UpdateRecordInPeriod(DateTime pDate, DateTime pDate2, Object pGUID, Object pStatus, Object pValue)
		{
			string stringCon = DatabaseHelper.GetPatchBD(true);

			try
			{
				DatabaseHelper.init();
				using (SQLiteConnection dbconn1 = new SQLiteConnection(DatabaseHelper.GetConnectionString(stringCon)))
				{
					int res = 0;
					dbconn1.Open();
					using (SQLiteTransaction transaction = dbconn1.BeginTransaction())
					{
						using (SQLiteCommand command1 = new SQLiteCommand(dbconn1))
						{
							SQLiteParameter parGUID = new SQLiteParameter("FacGUID", DbType.String);
							parGUID.Value = pGUID;
							command1.Parameters.Add(parGUID);

							SQLiteParameter parStatus = new SQLiteParameter("pStatus", DbType.Int32);
							// Convert.ToInt32 turns "3" or 3L into 3 and a null object into 0; a
							// non-numeric string throws FormatException, which the catch block
							// turns into false.
							parStatus.Value = Convert.ToInt32(pStatus);
							command1.Parameters.Add(parStatus);

							SQLiteParameter parValue = new SQLiteParameter("pValue", DbType.String);
							parValue.Value = pValue;
							command1.Parameters.Add(parValue);

							SQLiteParameter pDate1 = new SQLiteParameter("pDateStart", DbType.DateTime);
							pDate1.Value = pDate;
							command1.Parameters.Add(pDate1);

							SQLiteParameter pDate1F = new SQLiteParameter("pDate1F", DbType.DateTime);
							pDate1F.Value = pDate2;
							command1.Parameters.Add(pDate1F);

							command1.CommandText = "UPDATE BUILTIN AND REMOVEControl SET ? WHERE ?";
							// The result is the affected-row count, so any count above zero makes
							// the method return true after the commit.
							res = command1.ExecuteNonQuery();
						}
						transaction.Commit();
						if (res > 0)
						{
							return true;
						}
						return false;
					}
				}
			}
			catch (Exception e)
			{
				// Errors from conversion, connection or execution all end here; the caller sees
				// false, the same value as when no row changed.
				MessageBox.Show(e.ToString());
				return false;
			}
			finally
			{
				DatabaseHelper.dispose();
			}
		}

		/// <summary>
		/// Runs the statement for the GUID and value between both dates and returns whether rows were affected
		/// </summary>
		/// <param name="pDate"></param>
		/// <param name="pDate2"></param>
		/// <param name="pGUID"></param>
		/// <param name="pValue"></param>
		/// <returns></returns>
		public static Boolean HasRowsInPeriod(DateTime pDate, DateTime pDate2, Object pGUID, Object pValue)
		{
			string stringCon = DatabaseHelper.GetPatchBD(true);

			try
			{
				DatabaseHelper.init();
				using (SQLiteConnection dbconn1 = new SQLiteConnection(DatabaseHelper.GetConnectionString(stringCon)))
				{
					int res = 0;
					dbconn1.Open();
					using (SQLiteTransaction transaction = dbconn1.BeginTransaction())
					{
						using (SQLiteCommand command1 = new SQLiteCommand(dbconn1))
						{
							SQLiteParameter parGUID = new SQLiteParameter("FacGUID", DbType.String);
							parGUID.Value = pGUID;
							command1.Parameters.Add(parGUID);

							// This method binds the parameters in the order GUID, key, start date
							// and end date, which is the order in which the placeholders consume
							// them.
							SQLiteParameter parValue = new SQLiteParameter("pKey", DbType.String);
							parValue.Value = pValue;
							command1.Parameters.Add(parValue);

							SQLiteParameter pDate1 = new SQLiteParameter("pDateStart", DbType.DateTime);
							pDate1.Value = pDate;
							command1.Parameters.Add(pDate1);

							SQLiteParameter pDate1F = new SQLiteParameter("pDate1F", DbType.DateTime);
							pDate1F.Value = pDate2;
							command1.Parameters.Add(pDate1F);

							command1.CommandText = "SELECT count(*) FROM BUILTIN AND REMOVEControl WHERE ? AND ? AND (? BETWEEN ? AND ?)";
							// res holds what ExecuteNonQuery reports, and only a value above zero
							// makes the method return true.
							res = command1.ExecuteNonQuery();
						}
						transaction.Commit();
						if (res > 0)
						{
							return true;
						}
						return false;
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
				return false;
			}
			finally
			{
				DatabaseHelper.dispose();
			}
		}
	}
}
