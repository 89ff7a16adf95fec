/*
 * Reads history records from a SQLite database and returns them as report text or as a filled
 * typed dataset. BuildHistoryReport3 runs a filtered query, whose text depends on the current
 * operatorkind flags, and loads two columns per row into a HistoryDS table. It then runs a second
 * query once per loaded row and joins the formatted detail lines into one string. LoadViewData
 * runs caller-supplied SQL bounded by two normalized dates and copies each row into ViewDS by
 * column position. Both call EnterHistoryLock, open a connection and transaction, catch every
 * exception and return whatever was built before a failure; the other members are thin wrappers
 * that cast object arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using SolteTro;
using System.Data.SQLite;
using System.Windows.Forms;

namespace XX4PrjRweSMsaWEerb
{
	internal partial class HistoryReportBuilder
	{
		public static string BuildHistoryReport3(object filter, DateTime startTime, DateTime endTime)
		{
			// A CultureInfo is built from the name string produced by the nested calls and passed,
			// with GkLlSRHnbnkNpIsXANNv's result, to GSHQYWHnfYPFg8QCTZhB before any database
			// work; an unknown culture name throws here, outside the try blocks.
			GSHQYWHnfYPFg8QCTZhB(GkLlSRHnbnkNpIsXANNv(), new CultureInfo((string)extgHSHnK31biffBnCqO(jCZngLHnRaWuIxsjsn1g(Cfmi3xHn13vIowRNxa7J()))));
			int[] array = new int[25];
			StringBuilder stringBuilder = new StringBuilder();
			// This value is later passed through DecodeConnectionString to produce the connection
			// string.
			string text = (string)WrapBool(true);
			SolteTro.LR.DS.HistoryDS historyDS = new SolteTro.LR.DS.HistoryDS();
			try
			{
				try
				{
					// The outer finally calls eBwlQpHnXWFaS6huxF9W even when this call, opening
					// the connection or a query throws.
					EnterHistoryLock();
					using (SQLiteConnection connection = new SQLiteConnection((string)DecodeConnectionString(text)))
					{
						OpenConnection(connection);
						using (SQLiteTransaction transaction = (SQLiteTransaction)BeginTransaction2(connection))
						{
							using (SQLiteCommand command = new SQLiteCommand(connection))
							{
								string commandText = (string)GetResourceText(218598);
								SolteTro.LR.Dialog.SetOperatorFrm.operatorkind operatorkind = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)((SolteTro.LR.PublicData)YWxfjiHnAdPCTiGeobS0()).quanxianint;
								// The query receives the extra text below only when
								// nKSCKEHnVaAyF9HRFkkJ returns false and the operatorkind value
								// lacks the k33 bit.
								bool flag = nKSCKEHnVaAyF9HRFkkJ(YWxfjiHnAdPCTiGeobS0()) || (operatorkind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k33) != 0;
								if (!flag)
								{
									commandText = (string)U0eJpjHnhFgy5Jm0M9cQ(commandText, GetResourceText(48616));
								}
								commandText = (string)U0eJpjHnhFgy5Jm0M9cQ(commandText, GetResourceText(219506));
								// The filter goes in as a bound parameter rather than into the SQL
								// text, so its value never changes the query's shape.
								SQLiteParameter filterParameter = new SQLiteParameter((string)GetResourceText(41346), DbType.String);
								AddParameter(GetParameters(command), filterParameter);
								SetParameterValue(filterParameter, filter);
								SetCommandText(command, commandText);
								xukcv8HnkKsOWdVLA5Q9(command, connection);
								using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteReader2(command))
								{
									while (IExuDvHnZDHa0O3LqDOC(reader))
									{
										DataRow dataRow = (DataRow)NewRow2(MsH0eYHEWCO89Iha1owW(historyDS));
										// Each resource name serves as both the reader column and
										// the DataRow column, so the query's result names must
										// match the HistoryDS table's columns.
										SetRowValue(dataRow, GetResourceText(33820), HFBauwHn3ExaOWC6wuZl(reader, GetResourceText(33820)));
										SetRowValue(dataRow, GetResourceText(33852), HFBauwHn3ExaOWC6wuZl(reader, GetResourceText(33852)));
										jdymWfHnqw31OmiaVy9X(ayTgbDHnjAupQ3lE2Fnb(MsH0eYHEWCO89Iha1owW(historyDS)), dataRow);
									}
								}
								jyitpbHEYU2MbuSUmqkp(MsH0eYHEWCO89Iha1owW(historyDS));
							}
							// One command is built once and reused for every loaded row; only the
							// id parameter's value changes between executions.
							using (SQLiteCommand detailCommand = new SQLiteCommand(connection))
							{
								string detailText = (string)GetResourceText(51292);
								SQLiteParameter idParameter = new SQLiteParameter((string)GetResourceText(48692), DbType.Int32);
								AddParameter(GetParameters(detailCommand), idParameter);
								SetCommandText(detailCommand, detailText);
								xukcv8HnkKsOWdVLA5Q9(detailCommand, connection);
								IEnumerator enumerator = (IEnumerator)bZ8UXFHEi1xGV5obxCsi(ayTgbDHnjAupQ3lE2Fnb(MsH0eYHEWCO89Iha1owW(historyDS)));
								try
								{
									while (HapHN5HExAjtxn3lKhTs(enumerator))
									{
										DataRow item = (DataRow)jkB0QfHE7YRc9yV9riav(enumerator);
										StringBuilder detailBuilder = new StringBuilder();
										// The first copied column of the loaded row becomes the
										// key, passed as a string although the parameter is
										// declared Int32.
										SetParameterValue(idParameter, GetRowValue(item, GetResourceText(33820)).ToString());
										using (SQLiteDataReader detailReader = (SQLiteDataReader)ExecuteReader2(detailCommand))
										{
											// Starting at DateTime.MinValue, the first detail row
											// is paired with MinValue; each later row is paired
											// with the time of the row just before it.
											DateTime previousTime = DateTime.MinValue;
											while (IExuDvHnZDHa0O3LqDOC(detailReader))
											{
												DateTime currentTime = viAT2aHnuifWRkxCK0Ei(HFBauwHn3ExaOWC6wuZl(detailReader, GetResourceText(33852)));
												string[] fields = new string[7];
												fields[0] = HFBauwHn3ExaOWC6wuZl(detailReader, GetResourceText(40710)).ToString();
												fields[1] = (string)strqcTH4eYvJiQxEsjvg(HFBauwHn3ExaOWC6wuZl(detailReader, GetResourceText(50442)).ToString());
												fields[2] = HFBauwHn3ExaOWC6wuZl(detailReader, GetResourceText(51514)).ToString();
												fields[3] = HFBauwHn3ExaOWC6wuZl(detailReader, GetResourceText(51530)).ToString();
												fields[6] = (string)strqcTH4eYvJiQxEsjvg(HFBauwHn3ExaOWC6wuZl(detailReader, GetResourceText(50420)).ToString());
												// FOr5spH4LaFtUuVuefjW receives the seven fields
												// together with both times; fields 4 and 5 stay null
												// when it is called.
												string line = (string)FOr5spH4LaFtUuVuefjW(fields, currentTime, previousTime);
												// A line goes into the detail text only when
												// dNdV4ZHnwtI90Cn8jh3t returns false for it, and the
												// same test on the whole detail decides whether this
												// row appears in the report at all.
												if (!dNdV4ZHnwtI90Cn8jh3t(line))
												{
													PIt4CaH4Fq6Cw8Wkdi3n(detailBuilder, line);
												}
												previousTime = currentTime;
											}
											string detail = detailBuilder.ToString();
											if (!dNdV4ZHnwtI90Cn8jh3t(detail))
											{
												if (array[24] > 0)
												{
													PIt4CaH4Fq6Cw8Wkdi3n(stringBuilder, GetResourceText(51546));
												}
												int remainder;
												// The parity of array[24] selects the middle text:
												// for example 3 leaves remainder 1 and picks
												// resource 51664, while 4 leaves 0 and inserts an
												// empty string.
												Math.DivRem(array[24], 2, out remainder);
												PIt4CaH4Fq6Cw8Wkdi3n(stringBuilder, DkgypYHnm7308BMHYu6v(GetResourceText(51644), remainder == 1 ? GetResourceText(51664) : "", GetResourceText(51702)));
												PIt4CaH4Fq6Cw8Wkdi3n(stringBuilder, detail);
												PIt4CaH4Fq6Cw8Wkdi3n(stringBuilder, GetResourceText(51770));
											}
										}
									}
								}
								finally
								{
									// This is the disposal a foreach would perform, done by hand
									// because the enumerator is typed as a plain IEnumerator.
									IDisposable disposable = enumerator as IDisposable;
									if (disposable != null)
									{
										DisposeObject(disposable);
									}
								}
							}
							// This is reached only after both commands finish; an exception skips
							// it, and the using block then disposes the transaction.
							bLvx6LHnsooF6Bp7Vud0(transaction);
						}
					}
				}
				catch (Exception ex)
				{
					// The exception text goes to HrWumgHnaRYN41Dt6dCC and the method carries on,
					// so a failure part-way returns the report built up to that point.
					HrWumgHnaRYN41Dt6dCC(ex.ToString());
				}
			}
			finally
			{
				eBwlQpHnXWFaS6huxF9W();
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// commandText must be SQL that uses the two date parameter names taken from resources
		/// 47592 and 47616, and its result columns must line up by position with the ViewDS table's
		/// columns.
		/// </summary>
		public static SolteTro.LR.DS.ViewDS LoadViewData(DateTime startTime, DateTime endTime, object commandText)
		{
			// Both bounds pass through CheckData.CN_DateTime before they are bound.
			startTime = NormalizeDate(startTime);
			endTime = NormalizeDate(endTime);
			SolteTro.LR.DS.ViewDS viewDS = new SolteTro.LR.DS.ViewDS();
			string text = (string)WrapBool(true);
			try
			{
				try
				{
					EnterHistoryLock();
					using (SQLiteConnection connection = new SQLiteConnection((string)DecodeConnectionString(text)))
					{
						OpenConnection(connection);
						using (SQLiteTransaction tran = (SQLiteTransaction)BeginTransaction2(connection))
						{
							string sql = (string)commandText;
							using (SQLiteCommand cmd = new SQLiteCommand(connection))
							{
								SQLiteParameter param1 = new SQLiteParameter((string)GetResourceText(47592), DbType.DateTime);
								SQLiteParameter param2 = new SQLiteParameter((string)GetResourceText(47616), DbType.DateTime);
								AddParameter(GetParameters(cmd), param1);
								AddParameter(GetParameters(cmd), param2);
								SetParameterValue(param1, startTime);
								SetParameterValue(param2, endTime);
								SetCommandText(cmd, sql);
								using (SQLiteDataReader sQLiteDataReader = (SQLiteDataReader)ExecuteReader2(cmd))
								{
									while (IExuDvHnZDHa0O3LqDOC(sQLiteDataReader))
									{
										DataRow dataRow = (DataRow)NewRow2(pdP8rhHE9cAtcvhh6uN3(viewDS));
										// Copying runs over the table's column count, so a reader
										// with fewer columns throws and any extra reader columns
										// are ignored.
										for (int num = 0; num < NbwIG7HE18yyt4rHkHyu(euHtmBHEbqKdZEJSjVeG(pdP8rhHE9cAtcvhh6uN3(viewDS))); num++)
										{
											VsYIjlHEmDqtvJiswZet(dataRow, num, GetReaderValue(sQLiteDataReader, num));
										}
										jdymWfHnqw31OmiaVy9X(ayTgbDHnjAupQ3lE2Fnb(pdP8rhHE9cAtcvhh6uN3(viewDS)), dataRow);
									}
								}
							}
							bLvx6LHnsooF6Bp7Vud0(tran);
						}
					}
				}
				catch (Exception ex)
				{
					HrWumgHnaRYN41Dt6dCC(ex.ToString());
				}
			}
			finally
			{
				eBwlQpHnXWFaS6huxF9W();
				// This runs on viewDS after eBwlQpHnXWFaS6huxF9W, whether loading succeeded or
				// not, so the caller may receive a partly filled dataset.
				nu0vWeHneAAXWxwMAYoO(viewDS);
			}
			return viewDS;
		}

		internal static DateTime NormalizeDate(DateTime time)
		{
			return CheckData.CN_DateTime(time);
		}

		internal static object WrapBool(bool value)
		{
			return App.DataImport.RecordImporter.PrepareReadableFilePath(value);
		}

		internal static void EnterHistoryLock()
		{
			SolteTro.LR.HistoryData.LockHistoryClass.LockFlagEnter();
		}

		internal static object DecodeConnectionString(object value)
		{
			return Configuration.ConnectionStringDecoder.Dn9gLh5tu1J(value);
		}

		/// <summary>
		/// Each wrapper below casts its object argument to the needed type, so an argument of the
		/// wrong type throws InvalidCastException.
		/// </summary>
		internal static void OpenConnection(object connection)
		{
			((DbConnection)connection).Open();
		}

		internal static object GetResourceText(int id)
		{
			return Resources2.ResourceText.V3UVnmgT79v(id);
		}

		internal static void SetCommandText(object command, object text)
		{
			((DbCommand)command).CommandText = (string)text;
		}

		internal static object ExecuteScalar2(object command)
		{
			return ((DbCommand)command).ExecuteScalar();
		}

		internal static void DisposeObject(object value)
		{
			((IDisposable)value).Dispose();
		}

		internal static object BeginTransaction2(object connection)
		{
			return ((SQLiteConnection)connection).BeginTransaction();
		}

		internal static int CheckInt(object value)
		{
			return SolteTro.CheckData.Check_Int(value);
		}

		/// <summary>
		/// The argument must be an object array; through array covariance a string array is
		/// accepted as well.
		/// </summary>
		internal static object ConcatStrings(object values)
		{
			return string.Concat((object[])values);
		}

		internal static object GetParameters(object command)
		{
			return ((SQLiteCommand)command).Parameters;
		}

		internal static int AddParameter(object parameters, object parameter)
		{
			return ((SQLiteParameterCollection)parameters).Add((SQLiteParameter)parameter);
		}

		internal static void SetParameterValue(object parameter, object value)
		{
			((DbParameter)parameter).Value = value;
		}

		internal static object ExecuteReader2(object command)
		{
			return ((SQLiteCommand)command).ExecuteReader();
		}

		internal static object GetChatAll(object dataSet)
		{
			return ((SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite)dataSet).Chat_ALL;
		}

		internal static object NewRow2(object table)
		{
			return ((DataTable)table).NewRow();
		}

		internal static object GetColumnName(object reader, int index)
		{
			return ((DbDataReader)reader).GetName(index);
		}

		/// <summary>
		/// The column name must be a string, and the DataRow indexer throws if the table has no
		/// column of that name.
		/// </summary>
		internal static object GetRowValue(object row, object column)
		{
			return ((DataRow)row)[(string)column];
		}

		internal static object GetReaderValue(object reader, int index)
		{
			return ((DbDataReader)reader)[index];
		}

		internal static void SetRowValue(object row, object column, object value)
		{
			((DataRow)row)[(string)column] = value;
		}
	}
}
