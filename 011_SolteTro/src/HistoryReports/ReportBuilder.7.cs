/*
 * Builds an HTML history report for one visitor from the local SQLite history database and returns
 * it as a single string. The thread's UI culture is first set from the application settings. Then,
 * under the history lock and inside one transaction, a first query copies two columns of each
 * matching history row into the HistoryTable of a HistoryDS. A second command then runs once per
 * loaded row and turns each record it returns into one formatted line: a details block, a referrer
 * fragment and a session-info block. Any exception is logged and swallowed, so the caller gets
 * whatever lines were built before the failure.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Security.AccessControl;
using System.Security.Principal;
using SolteTro;
using System.Windows.Forms;
using System.Data.SQLite;

namespace HistoryReports
{
	internal partial class ReportBuilder
	{
		/// <summary>
		/// The attribute keeps the JIT from inlining this method into its callers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string BuildHistoryReport(object visitorId, DateTime startTime, DateTime endTime)
		{
			// The UI culture is set before any query runs, so later UI-culture-dependent calls on
			// this thread use the configured language.
			SetCurrentUICulture(GetCurrentThread(), new System.Globalization.CultureInfo((string)PassThroughObject(GetSettingsLng(GetAppSettings()))));
			StringBuilder sb = new StringBuilder();
			// The format is built once and used for every output line, with the formatted time as
			// the first argument and the HTML content as the second.
			string lineFormat = (string)ConcatThreeStrings(GetResourceString(437482), GetServiceValue(), GetResourceString(437780));
			// The first query's rows are read completely into this dataset before the second
			// command runs, so the first reader is closed before the per-row readers open on the
			// same connection.
			SolteTro.LR.DS.HistoryDS historyDS = new SolteTro.LR.DS.HistoryDS();
			string database = (string)GetDatabasePath(true);

			try
			{
				// The lock is paired with ReleaseHistoryLockOnExit in the finally block, so it is
				// released on every exit path, including exceptions.
				EnterHistoryLock();
				using (SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(database)))
				{
					OpenConnection(connection);
					// Both commands share this transaction, and it is committed only after every
					// history row has been processed; if an exception escapes, the transaction is
					// disposed without reaching the commit.
					using (SQLiteTransaction transaction = (SQLiteTransaction)BeginSqliteTransaction(connection))
					{
						using (SQLiteCommand command = new SQLiteCommand(connection))
						{
							string sql = (string)GetResourceString(438026);
							SolteTro.LR.Dialog.SetOperatorFrm.operatorkind kind = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)((SolteTro.LR.PublicData)GetPublicData()).quanxianint;
							// Unless the public data reports an admin or the quanxianint flags
							// include k33, an extra SQL fragment is inserted between the base text
							// and the closing fragment, so the order of the two ConcatStrings
							// calls matters.
							if (!(IsPublicDataAdmin(GetPublicData()) || (kind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k33) != 0))
							{
								sql = (string)ConcatStrings(sql, GetResourceString(115424));
							}
							sql = (string)ConcatStrings(sql, GetResourceString(438130));

							// The parameter is added to the command before its value is set; it is
							// bound once because this command runs only once.
							SQLiteParameter visitorParameter = new SQLiteParameter((string)GetResourceString(43358), DbType.String);
							AddSqliteParameter(GetSqliteParameters(command), visitorParameter);
							SetParameterValue(visitorParameter, visitorId);
							SetCommandText(command, sql);
							SetCommandConnection(command, connection);

							using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteSqliteReader(command))
							{
								while (ReadReader(reader))
								{
									DataRow row = (DataRow)NewDataRow(GetHistoryTable(historyDS));
									// The same resource name is used for the dataset column and
									// the reader column, so each copy moves a value between
									// identically named columns.
									SetRowValueByName(row, GetResourceString(14698), GetReaderValueByName(reader, GetResourceString(14698)));
									SetRowValueByName(row, GetResourceString(15272), GetReaderValueByName(reader, GetResourceString(15272)));
									AddDataRow(GetTableRows(GetHistoryTable(historyDS)), row);
								}
							}
							// AcceptTableChanges marks the copied rows as unchanged; the table
							// only serves as a list of keys for the second query.
							AcceptTableChanges(GetHistoryTable(historyDS));
						}

						using (SQLiteCommand command = new SQLiteCommand(connection))
						{
							string sql = (string)GetResourceString(438868);
							SolteTro.LR.Dialog.SetOperatorFrm.operatorkind kind = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)((SolteTro.LR.PublicData)GetPublicData()).quanxianint;
							// The same permission rule as in the first query restricts the second
							// query for users who are neither admins nor holders of the k33 flag.
							if (!(IsPublicDataAdmin(GetPublicData()) || (kind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k33) != 0))
							{
								sql = (string)ConcatStrings(sql, GetResourceString(115424));
							}
							sql = (string)ConcatStrings(sql, GetResourceString(44544));

							// One Int32 parameter and one command text are reused for every
							// history row; only the parameter value changes inside the loop.
							SQLiteParameter historyParameter = new SQLiteParameter((string)GetResourceString(44578), DbType.Int32);
							AddSqliteParameter(GetSqliteParameters(command), historyParameter);
							SetCommandText(command, sql);
							SetCommandConnection(command, connection);

							foreach (DataRow historyRow in (DataRowCollection)GetTableRows(GetHistoryTable(historyDS)))
							{
								// The key is taken from the same column that was copied at the
								// first query, so each iteration fetches the records belonging to
								// one history row.
								SetParameterValue(historyParameter, CheckString(GetRowValueByName(historyRow, GetResourceString(14698))));
								using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteSqliteReader(command))
								{
									while (ReadReader(reader))
									{
										string infoItem13 = null;
										// These two columns are checked for DBNull so that a
										// database null stays null in the session info, while the
										// other fields go straight through CheckString.
										if (!GetReaderValueByName(reader, GetResourceString(44588)).Equals(System.DBNull.Value))
										{
											infoItem13 = (string)CheckString(GetReaderValueByName(reader, GetResourceString(44588)));
										}

										string infoItem16 = null;
										if (!GetReaderValueByName(reader, GetResourceString(44654)).Equals(System.DBNull.Value))
										{
											infoItem16 = (string)CheckString(GetReaderValueByName(reader, GetResourceString(44654)));
										}

										string languageName = (string)CheckString(GetReaderValueByName(reader, GetResourceString(16132)));
										// If the stored language code cannot be turned into a
										// CultureInfo, the exception is swallowed and the raw code
										// is shown instead of a display name.
										try
										{
											System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo((string)PassThroughObject(languageName));
											languageName = (string)GetCultureDisplayName(culture);
										}
										catch
										{
										}

										// The array has 18 slots for MakeSessionInfoHtml; slot 3
										// is never assigned and stays null, and slots 4 to 6 are
										// empty strings.
										string[] sessionInfo = new string[18];
										sessionInfo[0] = (string)CheckString(GetReaderValueByName(reader, GetResourceString(15248)));
										sessionInfo[1] = (string)CheckString(GetReaderValueByName(reader, GetResourceString(15256)));
										sessionInfo[2] = (string)CheckString(GetReaderValueByName(reader, GetResourceString(16956)));
										sessionInfo[4] = "";
										sessionInfo[5] = "";
										sessionInfo[6] = "";
										sessionInfo[7] = (string)CheckString(GetReaderValueByName(reader, GetResourceString(44676)));
										sessionInfo[8] = (string)CheckString(GetReaderValueByName(reader, GetResourceString(44700)));
										sessionInfo[9] = languageName;
										sessionInfo[10] = (string)CheckString(GetReaderValueByName(reader, GetResourceString(44718)));
										sessionInfo[11] = (string)CheckString(GetReaderValueByName(reader, GetResourceString(44738)));
										sessionInfo[12] = (string)CheckString(GetReaderValueByName(reader, GetResourceString(44746)));
										sessionInfo[13] = infoItem13;
										sessionInfo[14] = (string)CheckString(GetReaderValueByName(reader, GetResourceString(44764)));
										sessionInfo[15] = (string)CheckString(GetReaderValueByName(reader, GetResourceString(44788)));
										sessionInfo[16] = infoItem16;
										sessionInfo[17] = (string)CheckString(GetReaderValueByName(reader, GetResourceString(44806)));

										string content = "";
										bool keywordFlag = false;
										string referrer = (string)CheckString(GetReaderValueByName(reader, GetResourceString(44828)));
										if (!IsNullOrEmptyString(referrer))
										{
											// The referrer is rewritten step by step, so an
											// exception in any step keeps whatever value the last
											// completed assignment produced.
											try
											{
												// A non-empty value in this column selects
												// GetXstManagerValue; otherwise the source column
												// picks one decoder, with a prefix test on another
												// column as the last choice, and when nothing
												// matches the referrer is left unchanged before
												// trimming and URL decoding.
												if (!IsNullOrEmptyString(CheckString(GetReaderValueByName(reader, GetResourceString(44846)))))
												{
													referrer = (string)GetXstManagerValue(referrer);
												}
												else
												{
													object source = CheckString(GetReaderValueByName(reader, GetResourceString(44862)));
													if (StringEquals(source, GetResourceString(10860)))
													{
														referrer = (string)GetSoGouValue(referrer);
													}
													else if (StringEquals(source, GetResourceString(44890)))
													{
														referrer = (string)GetUctgValue(referrer);
													}
													else if (StringEquals(source, GetResourceString(44896)) || StringEquals(source, GetResourceString(44902)))
													{
														referrer = (string)GetTxAdvertValue(referrer);
													}
													else if (StringStartsWith(CheckString(GetReaderValueByName(reader, GetResourceString(16222))), GetResourceString(44908)))
													{
														referrer = (string)GetByteDanceValue(referrer);
													}
												}
												referrer = (string)ClearEndLibr(referrer);
												referrer = (string)UrlDecode(referrer);
											}
											catch
											{
											}

											// The flag is computed from the decoded referrer and
											// is only used later, when GetXstValue builds its
											// fragment.
											keywordFlag = StringContains(referrer, GetResourceString(44930));
											// When the referrer contains either marker (ignoring
											// case), the first marker is prepended if it is not
											// already at the start, then ReplaceText swaps the
											// first marker for the second and a link-style wrapper
											// is used; otherwise a different wrapper is used. Both
											// wrappers HTML-encode the referrer.
											if (IndexOfWithComparison(referrer, GetResourceString(44948), StringComparison.OrdinalIgnoreCase) > -1 || IndexOfWithComparison(referrer, GetResourceString(44960), StringComparison.OrdinalIgnoreCase) > -1)
											{
												if (!StartsWithComparison(referrer, GetResourceString(44948), StringComparison.OrdinalIgnoreCase))
												{
													referrer = (string)ConcatStrings(GetResourceString(44948), referrer);
												}
												referrer = (string)ReplaceText(referrer, GetResourceString(44948), GetResourceString(44960));
												content = (string)ConcatStringArray(new string[] { content, (string)GetResourceString(45028), (string)GetProviderValueA(), (string)GetResourceString(45100), System.Net.WebUtility.HtmlEncode(referrer), (string)GetResourceString(45310) });
											}
											else
											{
												content = (string)ConcatStringArray(new string[] { content, (string)GetResourceString(45028), (string)GetProviderValueA(), (string)GetResourceString(45324), System.Net.WebUtility.HtmlEncode(referrer), (string)GetResourceString(45442) });
											}
										}

										string extraInfo = string.Empty;
										// If reading this column throws, extraInfo stays an empty
										// string and the report continues.
										try
										{
											extraInfo = (string)CheckString(GetReaderValueByName(reader, GetResourceString(18232)));
										}
										catch
										{
										}
										// The session-info HTML is appended after the referrer
										// fragment, so within content the referrer comes first.
										content = (string)ConcatStrings(content, MakeSessionInfoHtml(sessionInfo, true, "", "", extraInfo));

										// Each kind value is added below only when it is greater
										// than zero, so zero or negative values produce no line.
										int chatKind = ConvertToInt(GetReaderValueByName(reader, GetResourceString(45458)));
										int startKind = ConvertToInt(GetReaderValueByName(reader, GetResourceString(45478)));
										int endKind = ConvertToInt(GetReaderValueByName(reader, GetResourceString(45500)));
										string details = "";
										string remark = (string)CheckString(GetReaderValueByName(reader, GetResourceString(16186)));
										string xstSource = (string)CheckString(GetReaderValueByName(reader, GetResourceString(45558)));
										if (!IsNullOrEmptyString(xstSource))
										{
											details = (string)ConcatStrings(details, GetXstValue(xstSource, keywordFlag));
										}
										// This fragment is appended for every record, with no
										// emptiness check on its column.
										details = (string)ConcatStringArray(new string[] { details, (string)GetResourceString(45028), (string)GetProviderValueB(), (string)GetResourceString(45582), System.Net.WebUtility.HtmlEncode((string)CheckString(GetReaderValueByName(reader, GetResourceString(16222)))), (string)GetProviderValueC(), (string)GetResourceString(439830) });

										if (chatKind > 0)
										{
											details = (string)ConcatStringArray(new string[] { details, (string)GetResourceString(45028), (string)GetProviderValueD(), (string)GetResourceString(45582), (string)ChatKindToString(chatKind), (string)GetResourceString(439830) });
										}
										if (startKind > 0)
										{
											details = (string)ConcatStringArray(new string[] { details, (string)GetResourceString(45028), (string)GetProviderValueE(), (string)GetResourceString(45582), (string)StartKindToString(startKind), (string)GetResourceString(439830) });
										}
										if (endKind > 0)
										{
											details = (string)ConcatStringArray(new string[] { details, (string)GetResourceString(45028), (string)GetProviderValueF(), (string)GetResourceString(45582), (string)EndKindToString(endKind), (string)GetResourceString(439830) });
										}
										if (!IsNullOrEmptyString(CheckString(GetReaderValueByName(reader, GetResourceString(45670)))))
										{
											details = (string)ConcatStringArray(new string[] { details, (string)GetResourceString(45028), (string)GetProviderValueG(), (string)GetResourceString(45582), System.Net.WebUtility.HtmlEncode((string)CheckString(GetReaderValueByName(reader, GetResourceString(45670)))), (string)GetResourceString(439830) });
										}
										if (!IsNullOrEmptyString(remark))
										{
											details = (string)ConcatStringArray(new string[] { details, (string)GetResourceString(45028), (string)GetProviderValueH(), (string)GetResourceString(45582), System.Net.WebUtility.HtmlEncode(remark), (string)GetResourceString(439830) });
										}
										if (!IsNullOrEmptyString(CheckString(GetReaderValueByName(reader, GetResourceString(16516)))))
										{
											// This field and the next one use a different opening
											// fragment from the other detail lines; the next
											// field's value goes through CheckUserData and closes
											// with its own fragment.
											details = (string)ConcatStringArray(new string[] { details, (string)GetResourceString(45814), (string)GetProviderValueI(), (string)GetResourceString(45884), System.Net.WebUtility.HtmlEncode((string)CheckString(GetReaderValueByName(reader, GetResourceString(16516)))), (string)GetResourceString(439830) });
										}
										if (!IsNullOrEmptyString(CheckString(GetReaderValueByName(reader, GetResourceString(16536)))))
										{
											details = (string)ConcatStringArray(new string[] { details, (string)GetResourceString(45814), (string)GetProviderValueJ(), (string)GetResourceString(143474), (string)CheckUserData(CheckString(GetReaderValueByName(reader, GetResourceString(16536)))), (string)GetResourceString(439858) });
										}
										if (!IsNullOrEmptyString(CheckString(GetReaderValueByName(reader, GetResourceString(16200)))))
										{
											// The column value is turned into its markup by
											// ConvertToList instead of being HTML-encoded.
											details = (string)ConcatStringArray(new string[] { details, (string)GetResourceString(45028), (string)GetProviderValueK(), (string)GetResourceString(46124), (string)ConvertToList(CheckString(GetReaderValueByName(reader, GetResourceString(16200)))), (string)GetResourceString(439858) });
										}
										// A direct value in the second column takes priority.
										// Otherwise a positive number in the first column is
										// looked up in colorkinds0, and the entry at the same
										// index in colorkinds1 is used, URL-decoded. For example,
										// colorkinds0 {"1","2","3"} and a value of "2" give index
										// 1 and so colorkinds1[1]. This assumes colorkinds1 has an
										// entry at every index that colorkinds0 has.
										if (!IsNullOrEmptyString(CheckString(GetReaderValueByName(reader, GetResourceString(16428)))))
										{
											if (!IsNullOrEmptyString(CheckString(GetReaderValueByName(reader, GetResourceString(16578)))))
											{
												details = (string)ConcatStringArray(new string[] { details, (string)GetResourceString(45028), (string)GetProviderValueL(), (string)GetResourceString(46284), (string)CheckString(GetReaderValueByName(reader, GetResourceString(16578))), (string)GetResourceString(439830) });
											}
											else if (ConvertToInt(GetReaderValueByName(reader, GetResourceString(16428))) > 0)
											{
												SolteTro.LR.PublicData publicData = (SolteTro.LR.PublicData)GetPublicData();
												if (publicData.colorkinds0 != null && publicData.colorkinds0.Length > 0)
												{
													int colorIndex = Array.IndexOf<string>(((SolteTro.LR.PublicData)GetPublicData()).colorkinds0, (string)CheckString(GetReaderValueByName(reader, GetResourceString(16428))));
													if (colorIndex > -1)
													{
														if (((SolteTro.LR.PublicData)GetPublicData()).colorkinds1 != null && ((SolteTro.LR.PublicData)GetPublicData()).colorkinds1.Length > 0)
														{
															string colorName = ((SolteTro.LR.PublicData)GetPublicData()).colorkinds1[colorIndex];
															if (!IsNullOrEmptyString(colorName))
															{
																details = (string)ConcatStringArray(new string[] { details, (string)GetResourceString(45028), (string)GetProviderValueL(), (string)GetResourceString(46284), (string)UrlDecode(colorName), (string)GetResourceString(439830) });
															}
														}
													}
												}
											}
										}

										// Details are placed before content, so each line reads
										// details, then the referrer, then the session info.
										content = (string)ConcatStrings(details, content);
										// A line is written only when the combined content is
										// non-empty; its time is converted to local time and
										// formatted with the format read from resources.
										if (!IsNullOrEmptyString(content))
										{
											AppendLineToBuilder(sb, FormatString(lineFormat, FormatDateTime(ToLocalDateTime(CheckDateTime(GetReaderValueByName(reader, GetResourceString(15272)))), GetResourceString(46356)), content));
										}
									}
								}
							}
						}
						// The commit is reached only after every history row's records have been
						// read.
						CommitTransaction(transaction);
					}
				}
			}
			catch (Exception exception)
			{
				// Exceptions are logged and not rethrown, so any failure yields a partial report,
				// possibly an empty string, instead of an error for the caller.
				WriteDebugLog(exception.ToString());
			}
			finally
			{
				ReleaseHistoryLockOnExit();
			}
			// The returned text holds one appended line per record that produced content, in query
			// order.
			return sb.ToString();
		}
	}
}
