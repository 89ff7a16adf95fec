/*
 * Builds a text report of history entries for one key from a SQLite database while holding a
 * history lock. Inside one connection and one transaction, a first query loads matching rows (two
 * columns each) into the history table of a typed DataSet. A second query then runs once for each
 * loaded row, and every row it returns becomes one entry made of optional labeled details, an
 * optional remark and a block of formatted fields. Each entry that is not empty is placed into a
 * template read from settings, together with a localized date, and appended to the result. Any
 * exception is logged and swallowed, so the caller gets whatever text was built up to that point,
 * possibly none.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using SolteTro.LR;
using SolteTro.LR.DS;

namespace XX4PrjRweSMsaWEerb
{
	internal partial class HistoryReportBuilder
	{
		/// <summary>
		/// Never throws for database or formatting errors raised inside the locked block; the
		/// exception text goes to the log and the partial report is returned instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string BuildHistoryReport2(object key, DateTime startTime, DateTime endTime)
		{
			StringBuilder sb = new StringBuilder();
			// Template for each report entry; at the end of each entry's processing it receives
			// the formatted date as its first argument and the entry text as its second.
			string format = (string)ReadSetting(GetResourceText(218054), GetSettingSection(), GetResourceText(218352));
			// The thread culture is set before any formatting below, so the culture display names
			// and dates produced later are formatted under it.
			SetCurrentCulture(GetCurrentThread(), new CultureInfo((string)ToCultureName(GetLanguage(GetLanguageSource()))));
			HistoryDS ds = new HistoryDS();
			string connStr = (string)WrapBool(true);
			try
			{
				try
				{
					// The lock is taken inside the outer try, so the finally block that releases
					// it runs even when this call or anything after it throws.
					EnterHistoryLock();
					SQLiteConnection dbcon = new SQLiteConnection((string)DecodeConnectionString(connStr));
					try
					{
						OpenConnection(dbcon);
						// One transaction spans both queries and is committed only after both
						// finish; if anything throws first, it is disposed without a commit.
						SQLiteTransaction trans = (SQLiteTransaction)BeginTransaction2(dbcon);
						try
						{
							bool fullAccess;
							SQLiteCommand dbCmd = new SQLiteCommand(dbcon);
							try
							{
								string strsql = (string)GetResourceText(218598);
								int num = ((PublicData)GetPublicData()).quanxianint;
								// Full access needs the super-user check or either bit of mask 33
								// (values 1 and 32); for example 32 & 33 = 32 grants it, while 2 &
								// 33 = 0 does not.
								fullAccess = (IsSuperUser(GetPublicData()) || (num & 33) != 0);
								if (!fullAccess)
								{
									// Only users without full access get this extra clause; the
									// second query appends the same fragment under the same test.
									strsql = (string)ConcatText(strsql, GetResourceText(48616));
								}
								strsql = (string)ConcatText(strsql, GetResourceText(218702));
								SQLiteParameter sqlpar1 = new SQLiteParameter((string)GetResourceText(41346), DbType.String);
								AddParameter(GetParameters(dbCmd), sqlpar1);
								// The key is bound as a string parameter, so it is never spliced
								// into the SQL text.
								SetParameterValue(sqlpar1, key);
								SetCommandText(dbCmd, strsql);
								SetConnection(dbCmd, dbcon);
								SQLiteDataReader reader = (SQLiteDataReader)ExecuteReader2(dbCmd);
								try
								{
									while (ReadNext(reader))
									{
										// Each new row copies two columns from the first query;
										// the first column later supplies the parameter of the
										// second query.
										DataRow newrow = (DataRow)NewRow2(GetHistoryTable(ds));
										SetRowValue(newrow, GetResourceText(33820), GetReaderValue(reader, GetResourceText(33820)));
										SetRowValue(newrow, GetResourceText(33852), GetReaderValue(reader, GetResourceText(33852)));
										AddRow(GetRows(GetHistoryTable(ds)), newrow);
									}
								}
								finally
								{
									if (reader != null)
									{
										DisposeObject(reader);
									}
								}
								AcceptTableChanges(GetHistoryTable(ds));
							}
							finally
							{
								if (dbCmd != null)
								{
									DisposeObject(dbCmd);
								}
							}
							// The first command has already been disposed, so the variable is
							// reused for a second command on the same connection and transaction.
							dbCmd = new SQLiteCommand(dbcon);
							try
							{
								string strsql2 = (string)GetResourceText(216158);
								int num2 = ((PublicData)GetPublicData()).quanxianint;
								fullAccess = (IsSuperUser(GetPublicData()) || (num2 & 33) != 0);
								if (!fullAccess)
								{
									strsql2 = (string)ConcatText(strsql2, GetResourceText(48616));
								}
								strsql2 = (string)ConcatText(strsql2, GetResourceText(48658));
								SQLiteParameter sqlpar2 = new SQLiteParameter((string)GetResourceText(48692), DbType.Int32);
								AddParameter(GetParameters(dbCmd), sqlpar2);
								SetCommandText(dbCmd, strsql2);
								SetConnection(dbCmd, dbcon);
								// Rows are enumerated in load order; the same command is executed
								// again for each one with only its parameter value changed.
								IEnumerator enumerator = (IEnumerator)GetRowEnumerator(GetRows(GetHistoryTable(ds)));
								try
								{
									while (MoveNextRow(enumerator))
									{
										DataRow row = (DataRow)GetCurrentRow(enumerator);
										SetParameterValue(sqlpar2, GetRowValue(row, GetResourceText(33820)).ToString());
										SQLiteDataReader reader2 = (SQLiteDataReader)ExecuteReader2(dbCmd);
										try
										{
											while (ReadNext(reader2))
											{
												string kind = null;
												// These two columns become null when the database
												// value is DBNull, while the other columns go
												// through ToString, which turns DBNull into an empty
												// string.
												if (!GetReaderValue(reader2, GetResourceText(48702)).Equals(DBNull.Value))
												{
													kind = GetReaderValue(reader2, GetResourceText(48702)).ToString();
												}
												string cpuid = null;
												if (!GetReaderValue(reader2, GetResourceText(48726)).Equals(DBNull.Value))
												{
													cpuid = GetReaderValue(reader2, GetResourceText(48726)).ToString();
												}
												string cujilglob = GetReaderValue(reader2, GetResourceText(40720)).ToString();
												// The stored culture code is replaced by its display
												// name when a CultureInfo can be built from it; on
												// any failure the raw value is kept.
												try
												{
													CultureInfo culture = new CultureInfo((string)ToCultureName(cujilglob));
													cujilglob = (string)GetCultureDisplayName(culture);
												}
												catch
												{
												}
												// FormatFields reads these 18 slots by position, so
												// adding or removing an entry shifts every later
												// field; the null and empty slots hold places with
												// no value.
												string[] array = new string[]
												{
													GetReaderValue(reader2, GetResourceText(33828)).ToString(),
													GetReaderValue(reader2, GetResourceText(33836)).ToString(),
													GetReaderValue(reader2, GetResourceText(48748)).ToString(),
													null,
													"",
													"",
													"",
													GetReaderValue(reader2, GetResourceText(48766)).ToString(),
													GetReaderValue(reader2, GetResourceText(48790)).ToString(),
													cujilglob,
													GetReaderValue(reader2, GetResourceText(48808)).ToString(),
													GetReaderValue(reader2, GetResourceText(48828)).ToString(),
													GetReaderValue(reader2, GetResourceText(48836)).ToString(),
													kind,
													GetReaderValue(reader2, GetResourceText(48854)).ToString(),
													GetReaderValue(reader2, GetResourceText(48878)).ToString(),
													cpuid,
													GetReaderValue(reader2, GetResourceText(48896)).ToString()
												};
												string s2 = "";
												// The remark section is added only when the remark
												// column is not empty, with two resource texts
												// stripped from it first.
												if (!IsEmptyText(GetReaderValue(reader2, GetResourceText(48918)).ToString()))
												{
													s2 = (string)ConcatTexts(new string[]
													{
														s2,
														(string)GetResourceText(48936),
														(string)GetRemarkLabel(),
														(string)GetResourceText(49218),
														(string)ReplaceText(ReplaceText(GetReaderValue(reader2, GetResourceText(48918)).ToString(), GetResourceText(11342), ""), GetResourceText(59798), ""),
														(string)GetResourceText(219428)
													});
												}
												// At this point the entry text is the optional
												// remark followed by the formatted field block.
												s2 = (string)ConcatText(s2, FormatFields(array, true, "", ""));
												// Each of these three integers adds its segment only
												// when it is greater than zero; zero or negative
												// values leave it out.
												int num3 = CheckInt(GetReaderValue(reader2, GetResourceText(49352)));
												int uppsum = CheckInt(GetReaderValue(reader2, GetResourceText(49372)));
												int upptimes = CheckInt(GetReaderValue(reader2, GetResourceText(49394)));
												// Collects the optional detail segments; before each
												// append, s3 holds the text built so far.
												string yhuicoupoid = "";
												string couponqt = GetReaderValue(reader2, GetResourceText(49458)).ToString();
												string s3 = yhuicoupoid;
												string[] array2 = new string[7];
												array2[0] = s3;
												array2[1] = (string)GetResourceText(48936);
												array2[2] = (string)GetPriceLabel();
												array2[3] = (string)GetResourceText(49472);
												array2[4] = GetReaderValue(reader2, GetResourceText(40686)).ToString();
												array2[5] = (string)GetPriceUnit();
												array2[6] = (string)GetResourceText(219454);
												// The price segment is appended for every row, even
												// when the price column is empty, unlike the
												// conditional segments below.
												yhuicoupoid = (string)ConcatTexts(array2);
												// Conditional segments follow in a fixed order:
												// discount, upper sum, upper times, coupon id,
												// coupon quantity, link, image, file and extra text.
												if (num3 > 0)
												{
													s3 = yhuicoupoid;
													array2 = new string[6];
													array2[0] = s3;
													array2[1] = (string)GetResourceText(48936);
													array2[2] = (string)GetDiscountLabel();
													array2[3] = (string)GetResourceText(49472);
													array2[4] = (string)FormatDiscount(num3);
													array2[5] = (string)GetResourceText(219454);
													yhuicoupoid = (string)ConcatTexts(array2);
												}
												if (uppsum > 0)
												{
													s3 = yhuicoupoid;
													array2 = new string[6];
													array2[0] = s3;
													array2[1] = (string)GetResourceText(48936);
													array2[2] = (string)GetUpperSumLabel();
													array2[3] = (string)GetResourceText(49472);
													array2[4] = (string)FormatUpperSum(uppsum);
													array2[5] = (string)GetResourceText(219454);
													yhuicoupoid = (string)ConcatTexts(array2);
												}
												if (upptimes > 0)
												{
													s3 = yhuicoupoid;
													array2 = new string[6];
													array2[0] = s3;
													array2[1] = (string)GetResourceText(48936);
													array2[2] = (string)GetUpperTimesLabel();
													array2[3] = (string)GetResourceText(49472);
													array2[4] = (string)FormatUpperTimes(upptimes);
													array2[5] = (string)GetResourceText(219454);
													yhuicoupoid = (string)ConcatTexts(array2);
												}
												if (!IsEmptyText(GetReaderValue(reader2, GetResourceText(49560)).ToString()))
												{
													s3 = yhuicoupoid;
													array2 = new string[6];
													array2[0] = s3;
													array2[1] = (string)GetResourceText(48936);
													array2[2] = (string)GetCouponIdLabel();
													array2[3] = (string)GetResourceText(49472);
													array2[4] = GetReaderValue(reader2, GetResourceText(49560)).ToString();
													array2[5] = (string)GetResourceText(219454);
													yhuicoupoid = (string)ConcatTexts(array2);
												}
												if (!IsEmptyText(couponqt))
												{
													s3 = yhuicoupoid;
													array2 = new string[6];
													array2[0] = s3;
													array2[1] = (string)GetResourceText(48936);
													array2[2] = (string)GetCouponQuantityLabel();
													array2[3] = (string)GetResourceText(49472);
													array2[4] = couponqt;
													array2[5] = (string)GetResourceText(219454);
													yhuicoupoid = (string)ConcatTexts(array2);
												}
												// The link and image segments use a different
												// opening resource from the other segments.
												if (!IsEmptyText(GetReaderValue(reader2, GetResourceText(49578)).ToString()))
												{
													s3 = yhuicoupoid;
													array2 = new string[6];
													array2[0] = s3;
													array2[1] = (string)GetResourceText(49598);
													array2[2] = (string)GetLinkLabel();
													array2[3] = (string)GetResourceText(49668);
													array2[4] = GetReaderValue(reader2, GetResourceText(49578)).ToString();
													array2[5] = (string)GetResourceText(219454);
													yhuicoupoid = (string)ConcatTexts(array2);
												}
												if (!IsEmptyText(GetReaderValue(reader2, GetResourceText(49736)).ToString()))
												{
													s3 = yhuicoupoid;
													array2 = new string[6];
													array2[0] = s3;
													array2[1] = (string)GetResourceText(49598);
													array2[2] = (string)GetImageLabel();
													array2[3] = (string)GetResourceText(217050);
													// The image and file values go through their own
													// formatters and share a closing resource that
													// differs from the one the other segments use.
													array2[4] = (string)FormatLink(GetReaderValue(reader2, GetResourceText(49736)).ToString());
													array2[5] = (string)GetResourceText(219482);
													yhuicoupoid = (string)ConcatTexts(array2);
												}
												if (!IsEmptyText(GetReaderValue(reader2, GetResourceText(49928)).ToString()))
												{
													s3 = yhuicoupoid;
													array2 = new string[6];
													array2[0] = s3;
													array2[1] = (string)GetResourceText(48936);
													array2[2] = (string)GetFileLabel();
													array2[3] = (string)GetResourceText(49950);
													array2[4] = (string)FormatFile(GetReaderValue(reader2, GetResourceText(49928)).ToString());
													array2[5] = (string)GetResourceText(219482);
													yhuicoupoid = (string)ConcatTexts(array2);
												}
												if (!IsEmptyText(GetReaderValue(reader2, GetResourceText(50110)).ToString()))
												{
													s3 = yhuicoupoid;
													array2 = new string[6];
													array2[0] = s3;
													array2[1] = (string)GetResourceText(48936);
													array2[2] = (string)GetExtraLabel();
													array2[3] = (string)GetResourceText(50134);
													array2[4] = GetReaderValue(reader2, GetResourceText(50110)).ToString();
													array2[5] = (string)GetResourceText(219454);
													yhuicoupoid = (string)ConcatTexts(array2);
												}
												// Detail segments come first, so the final entry is
												// details, then remark, then fields.
												s2 = (string)ConcatText(yhuicoupoid, s2);
												// An entry is written only when its combined text is
												// not empty.
												if (!IsEmptyText(s2))
												{
													// The date column of the second query is converted
													// to local time and formatted with a resource format
													// string before it is placed into the template.
													AppendText(sb, FormatText(format, FormatDate(ToLocalDate(ToDateValue(GetReaderValue(reader2, GetResourceText(33852)))), GetResourceText(7540)), s2));
												}
											}
										}
										finally
										{
											// Each reader is disposed before the command is
											// executed again for the next row.
											if (reader2 != null)
											{
												DisposeObject(reader2);
											}
										}
									}
								}
								finally
								{
									// The enumerator is disposed only when it implements
									// IDisposable, as foreach would do.
									IDisposable disposable = enumerator as IDisposable;
									if (disposable != null)
									{
										DisposeObject(disposable);
									}
								}
							}
							finally
							{
								if (dbCmd != null)
								{
									DisposeObject(dbCmd);
								}
							}
							// The commit comes only after every row of the second query has been
							// read.
							CommitTransaction(trans);
						}
						finally
						{
							if (trans != null)
							{
								DisposeObject(trans);
							}
						}
					}
					finally
					{
						if (dbcon != null)
						{
							DisposeObject(dbcon);
						}
					}
				}
				catch (Exception ex)
				{
					// Only the exception text is logged; the method carries on and returns the
					// report built so far.
					WriteLog(ex.ToString());
				}
			}
			finally
			{
				// Releases the lock on every path, including after a logged exception.
				ExitHistoryLock();
			}
			// The result is empty when no rows match, when every entry comes out empty, or when a
			// failure happens before the first entry is appended.
			return sb.ToString();
		}
	}
}
