/*
 * Runs a two-phase background job: it first brings a local SQLite log database up to date from a
 * server, month by month, and then reads a filtered range of that log back and publishes it as
 * JSON. RunExport sets mode to the first phase and starts the BackgroundWorker. DoExportWork
 * branches on mode, and OnExportCompleted, after a first-phase success, switches mode and restarts
 * the same worker for the second phase, whose DSLog it turns into JSON for PublishResult. In the
 * first phase, each month's request carries counters read by LoadMonthStats, the reply lines are
 * written by ImportRecords, and counters from the reply headers are stored by SaveMonthStats. Each
 * database method resolves its file through GetDatabasePath and holds this instance's syncRoot
 * monitor while its connection is open.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.DS;
using Newtonsoft.Json.Linq;
using Zoos_Http;

namespace DataExport
{
	/// <summary>
	/// One instance owns one worker and one lock, so the two phases of a job run one after the
	/// other, and its database calls are serialized only against each other, not against other
	/// instances.
	/// </summary>
	internal class ExportJob {
		/// <summary>
		/// Current phase marker, compared by value against resource strings 227924 and 40520, and
		/// empty until RunExport runs. DoExportWork reads this field, not its argument array, to
		/// choose its branch, so it has to be set before each StartWorker call.
		/// </summary>
		object mode = string.Empty;

		/// <summary>
		/// Typed as object and cast back to BackgroundWorker inside the static helper wrappers
		/// below.
		/// </summary>
		object worker;

		/// <summary>
		/// Together with lastDate this gives the range: phase one walks the calendar months it
		/// spans, and phase two binds both values as query parameters.
		/// </summary>
		DateTime firstDate;

		DateTime lastDate;

		/// <summary>
		/// Phase two reads agents and keyword from these fields even though phase one also puts
		/// them in its argument array; an empty value leaves the matching SQL fragment out of the
		/// log query.
		/// </summary>
		object agents;

		object keyword;

		/// <summary>
		/// Passed as the third argument only in phase two, where it becomes the admin parameter of
		/// the log query.
		/// </summary>
		object admin;

		/// <summary>
		/// Given to PublishResult as its target, together with the serialized JSON.
		/// </summary>
		object logStatus;

		/// <summary>
		/// Per-instance monitor object. Monitor is reentrant, so a thread that already holds it can
		/// call another locked method here without blocking itself.
		/// </summary>
		object syncRoot = new object();

		/// <summary>
		/// Only stores the inputs and wires the worker; nothing runs until RunExport. The worker is
		/// marked as cancellable, but the only cancellation in this class is DoExportWork setting
		/// e.Cancel when a date equals DateTime.MinValue.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ExportJob(string _LogStatus, DateTime _Fdate, DateTime _Ldate, string agentStr, string keyStr, string adminStr) {
			firstDate = _Fdate;
			lastDate = _Ldate;
			agents = agentStr;
			keyword = keyStr;
			admin = adminStr;
			logStatus = _LogStatus;
			worker = new BackgroundWorker();
			SetWorkerCancellable(worker, true);
			AddDoWorkHandler(worker, new DoWorkEventHandler(DoExportWork));
			AddCompletedHandler(worker, new RunWorkerCompletedEventHandler(OnExportCompleted));
		}

		/// <summary>
		/// Starts phase one, or does nothing at all if the worker is already busy. The argument
		/// array is firstDate, lastDate, agents, keyword; the phase-one branch of DoExportWork
		/// reads only the two dates.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RunExport() {
			if (!IsWorkerBusy(worker)) {
				mode = GetResourceString(227924);
				StartWorker(worker, new object[] { firstDate, lastDate, agents, keyword });
			}
		}

		/// <summary>
		/// Runs on the worker thread and reports through e.Result as an object array whose first
		/// element is the success marker (resource 21562) or the failure marker (resource 13874). A
		/// failure array carries the month being processed, or the current time after an exception,
		/// as its second element and a message as its third. A phase-two success carries the DSLog
		/// as its second element.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void DoExportWork(object sender, DoWorkEventArgs e) {
			// Declared outside the try blocks so the finally can close the current response reader
			// however the method exits.
			StreamReader sr = null;
			// A wrong argument shape throws InvalidCastException inside the try and is reported as
			// a failure result.
			object[] arg = (object[])GetWorkArgument(e);
			try {
				try {
					// Phase two reads the local log only and makes no network call.
					if (CompareStrings(mode, GetResourceString(40520)) == 0) {
						DateTime fromDate = (DateTime)arg[0];
						DateTime toDate = (DateTime)arg[1];
						// In phase two the third element is the admin name passed by
						// OnExportCompleted.
						string adminName = arg[2].ToString();
						DSLog dsLog = LoadLogData(fromDate, toDate, adminName, (string)agents, (string)keyword);
						SetWorkResult(e, new object[] {
							GetResourceString(21562),
							dsLog
						});
						return;
					}
					// Phase one from here on. If either date equals DateTime.MinValue, the run is
					// cancelled, and OnExportCompleted then returns without doing anything.
					DateTime month = (DateTime)arg[0];
					DateTime endDate = (DateTime)arg[1];
					if (AreDatesEqual(month, DateTime.MinValue) || AreDatesEqual(endDate, DateTime.MinValue)) {
						SetCancel(e, true);
						return;
					}
					// Holds the status header of the latest reply and is checked again in each
					// iteration.
					string resultCode = null;
					// The test runs before the day is reset on the first pass, so the second
					// clause still covers the start month when the start date falls later in that
					// month than the end date. For month = Mar 15 and endDate = Mar 10, the first
					// clause fails and the second holds, so March runs; Apr 1 then fails both
					// clauses. A range from Jan 20 to Mar 5 of one year gives Jan, Feb and Mar.
					while (IsOnOrBefore(month, endDate) || month.Year == endDate.Year && !(month.Month > endDate.Month)) {
						// Setting the first day at midnight makes the ticks sent below and the
						// lookup key for the counters the same for any day in the month. It also
						// makes AddMonths at the end of the loop land on the next first.
						month = new DateTime(month.Year, month.Month, 1);
						// Each month gets a new handler, so the headers and error state read below
						// belong to that month's request only.
						HttpHandler http = new HttpHandler();
						SetTimeout(http, 180);
						SetPostMode(http, 2);
						SetKeepAlive(http, true);
						// The request body is built as text lines, compressed, and attached as a
						// zip part. The line order is: encrypted site id, encrypted month ticks,
						// mode, the two counters when mode is 227924, then sn.
						using (MemoryStream content = new MemoryStream()) {
							using (StreamWriter writer = new StreamWriter(content)) {
								WriteTextLine(writer, EncryptValue(PublicData.siteid, Configuration.ConnectionStringDecoder.WMog8iPfhrk));
								// Ticks of the normalized month, so every request for one month
								// sends the same value.
								WriteTextLine(writer, EncryptValue(month.Ticks.ToString(), Configuration.ConnectionStringDecoder.WMog8iPfhrk));
								WriteTextLine(writer, mode);
								// Counters stored for this month by an earlier SaveMonthStats; a
								// month with no stored row yields zeros. Null means the database
								// could not be used, and that ends the run as a failure at this
								// month.
								object[] stats = LoadMonthStats(month);
								if (stats == null) {
									SetWorkResult(e, new object[] {
										GetResourceString(13874),
										month,
										GetResourceString(228024)
									});
									return;
								}
								if (AreStringsEqual(mode, GetResourceString(227924))) {
									// Index 6 is written before index 5; keep this order if the
									// body layout changes.
									WriteValueLine(writer, stats[6]);
									WriteValueLine(writer, stats[5]);
								}
								WriteTextLine(writer, ((PublicData)GetPublicData()).sn);
								// StreamWriter buffers its text, so without this flush the
								// compressed copy could lose the end of the body.
								FlushWriter(writer);
								MemoryStream patch = new MemoryStream();
								// The same resource 126652 names this attached part and, further
								// down, the reply header read into the second saved counter.
								CompressToStream(content, patch);
								AttachZipFile(http, GetResourceString(126652), patch);
							}
						}
						// The endpoint is serverurl plus a fixed path, with the value from
						// GetServiceKey appended to it.
						string url = (string)ConcatStrings(((PublicData)GetPublicData()).serverurl, GetResourceString(228058));
						// The finally block closes the reader held in sr when the method exits.
						sr = (StreamReader)OpenUrlStream(http, ConcatStrings(url, GetServiceKey()));
						// A transport error ends the whole run at this month; later months are not
						// requested.
						if (HasHttpError(http)) {
							SetWorkResult(e, new object[] {
								GetResourceString(13874),
								month,
								GetHttpErrorMessage(http)
							});
							return;
						}
						// The NameValueCollection indexer gives null for an absent header, so a
						// reply with no status header, or an empty one, ends the run as a failure.
						resultCode = (string)GetHeaderValue(GetResponseHeaders(http), GetResourceString(34812));
						if (IsEmptyString(resultCode)) {
							SetWorkResult(e, new object[] {
								GetResourceString(13874),
								month,
								GetResourceString(73256)
							});
							return;
						}
						// Two status endings are accepted; any other status text ends the run and
						// is itself returned as the failure message. Only the exact status 228134,
						// checked below, also stores new counters.
						if (EndsWithText(resultCode, GetResourceString(228102)) || EndsWithText(resultCode, GetResourceString(228112))) {
							// The reply body is unpacked into memory. An empty result imports
							// nothing and also skips saving counters.
							MemoryStream data = (MemoryStream)DecompressStream(http, sr, false);
							if (GetStreamLength(data) > 0) {
								// The status string that ImportRecords returns is not checked
								// here, so the loop moves on to the next month whether or not the
								// import committed.
								ImportRecords(data);
								if (AreStringsEqual(resultCode, GetResourceString(228134))) {
									// The header values go through ToSafeInt and ToSafeLong, so an
									// absent header reaches CheckData as null. The status that
									// SaveMonthStats returns is not checked.
									SaveMonthStats(month, new object[] {
										ToSafeInt(GetHeaderValue(GetResponseHeaders(http), GetResourceString(228152))),
										ToSafeLong(GetHeaderValue(GetResponseHeaders(http), GetResourceString(126652)))
									});
								}
							}
						}
						else {
							SetWorkResult(e, new object[] {
								GetResourceString(13874),
								month,
								resultCode
							});
							return;
						}
						// The month is always the first day here, so Jan 1 becomes Feb 1 and no
						// day is clipped.
						month = month.AddMonths(1);
					}
					// A phase-one success carries only the marker; OnExportCompleted uses it to
					// start phase two.
					SetWorkResult(e, new object[] { GetResourceString(21562) });
				}
				catch (Exception Exc) {
					// Any exception becomes a failure result with the current time in place of a
					// month, so the worker itself completes without an Error.
					SetWorkResult(e, new object[] {
						GetResourceString(13874),
						GetCurrentTime(),
						GetExceptionMessage(Exc)
					});
				}
			} finally {
				// sr is reset after closing so it is not closed a second time.
				if (sr != null) {
					CloseReader(sr);
					sr = null;
				}
			}
		}

		/// <summary>
		/// Raised when the worker finishes. A cancelled run returns silently, an Error is logged,
		/// and any result whose first element is not the success marker is dropped, so failures
		/// from DoExportWork are never published. On a phase-one success it switches mode and
		/// reuses the worker for phase two; on a phase-two success it builds the JSON and publishes
		/// it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void OnExportCompleted(object sender, RunWorkerCompletedEventArgs e) {
			try {
				// This check has to come first, because reading Result on a cancelled run throws.
				if (IsCancelled(e)) return;
				if (GetAsyncError(e) != null) {
					LogDebug(ConcatStrings(GetResourceString(336162), GetAsyncError(e).ToString()));
					return;
				}
				object[] ret = (object[])GetWorkResult(e);
				// CompareStrings returns 0 for equal text, so this compares the markers by value.
				if (CompareStrings(ret[0].ToString(), GetResourceString(21562)) == 0) {
					if (CompareStrings(mode, GetResourceString(227924)) == 0) {
						// mode changes before StartWorker because DoExportWork picks its branch
						// from the field. The worker can be restarted from here because it is no
						// longer busy by the time RunWorkerCompleted is raised.
						mode = GetResourceString(40520);
						// Phase-two argument order is from date, to date, admin name.
						StartWorker(worker, new object[] { firstDate, lastDate, admin });
					}
					else if (CompareStrings(mode, GetResourceString(40520)) == 0) {
						DSLog dsLog = (DSLog)ret[1];
						// ParseJsonToken wraps each value as a JSON string instead of parsing it,
						// so every property below, the date column included, comes out as a
						// string. A DBNull cell becomes an empty string through ToString.
						JArray operators = new JArray();
						JArray logs = new JArray();
						JObject jout = new JObject();
						try {
							// Adds one array entry per operator name that LoadLogData collected;
							// that method does not add a name twice.
							foreach (DataRow dr in (DataRowCollection)GetRows(GetOperatorsTable(dsLog))) {
								AddJsonItem(operators, ParseJsonToken(GetColumnValue(dr, GetResourceString(27106)).ToString()));
							}
							foreach (DataRow dr in (DataRowCollection)GetRows(GetLogTable(dsLog))) {
								// Each log row becomes one object keyed by the same column names
								// it is read from: thirteen columns, in this fixed order.
								JObject jLog = new JObject();
								AddJsonProperty(jLog, GetResourceString(33820), ParseJsonToken(GetColumnValue(dr, GetResourceString(33820)).ToString()));
								AddJsonProperty(jLog, GetResourceString(33828), ParseJsonToken(GetColumnValue(dr, GetResourceString(33828)).ToString()));
								AddJsonProperty(jLog, GetResourceString(98966), ParseJsonToken(GetColumnValue(dr, GetResourceString(98966)).ToString()));
								AddJsonProperty(jLog, GetResourceString(98796), ParseJsonToken(GetColumnValue(dr, GetResourceString(98796)).ToString()));
								AddJsonProperty(jLog, GetResourceString(227936), ParseJsonToken(GetColumnValue(dr, GetResourceString(227936)).ToString()));
								AddJsonProperty(jLog, GetResourceString(227948), ParseJsonToken(GetColumnValue(dr, GetResourceString(227948)).ToString()));
								AddJsonProperty(jLog, GetResourceString(227960), ParseJsonToken(GetColumnValue(dr, GetResourceString(227960)).ToString()));
								AddJsonProperty(jLog, GetResourceString(227972), ParseJsonToken(GetColumnValue(dr, GetResourceString(227972)).ToString()));
								AddJsonProperty(jLog, GetResourceString(227984), ParseJsonToken(GetColumnValue(dr, GetResourceString(227984)).ToString()));
								AddJsonProperty(jLog, GetResourceString(227996), ParseJsonToken(GetColumnValue(dr, GetResourceString(227996)).ToString()));
								AddJsonProperty(jLog, GetResourceString(145198), ParseJsonToken(GetColumnValue(dr, GetResourceString(145198)).ToString()));
								AddJsonProperty(jLog, GetResourceString(27106), ParseJsonToken(GetColumnValue(dr, GetResourceString(27106)).ToString()));
								AddJsonProperty(jLog, GetResourceString(228008), ParseJsonToken(GetColumnValue(dr, GetResourceString(228008)).ToString()));
								AddJsonItem(logs, jLog);
							}
							// Added only after both loops, so an exception in either loop leaves
							// jout holding just the status property set in the catch.
							AddJsonProperty(jout, GetResourceString(27106), operators);
							AddJsonProperty(jout, GetResourceString(104252), logs);
							// Status property: resource 93732 on success, or 93820 from the catch;
							// both are wrapped as JSON strings.
							AddJsonProperty(jout, GetResourceString(93714), ParseJsonToken(GetResourceString(93732)));
						}
						catch (Exception) {
							AddJsonProperty(jout, GetResourceString(93714), ParseJsonToken(GetResourceString(93820)));
						}
						// Published on both the success and the catch path, with the serialized
						// text of jout as the value.
						PublishResult(logStatus, GetResourceString(336238), SerializeToJson(jout));
					}
				}
			}
			catch (Exception nIer) {
				// Exceptions here, including any from the phase-two restart, are only logged.
				LogDebug(ConcatStrings(GetResourceString(336162), nIer.ToString()));
			}
		}

		/// <summary>
		/// Loads a space-separated, URL-encoded text stream into the local database inside one
		/// transaction, running the same parameterized statement once for each usable line. Returns
		/// null when no database path is available, the success marker after the commit, and the
		/// failure marker after logging an exception. In the failure case the transaction is
		/// disposed without a commit, so none of the lines are kept.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string ImportRecords(Stream stream) {
			string dbPath = GetDatabasePath(true);
			if (dbPath == null)
				return null;
			try {
				// Taken after GetDatabasePath and released in the finally, so the lock covers only
				// the connection's lifetime.
				EnterLock();
				using (SQLiteConnection cnn = new SQLiteConnection((string)GetConnectionString(dbPath))) {
					OpenConnection(cnn);
					using (SQLiteTransaction transaction = (SQLiteTransaction)BeginTransactionOn(cnn)) {
						using (SQLiteCommand cmd = new SQLiteCommand(cnn)) {
							// The thirteen parameters are created once and added in this order;
							// each line changes only their values, so the statement text has to
							// use these names.
							SQLiteParameter field2Parm = new SQLiteParameter((string)GetResourceString(41336), System.Data.DbType.String);
							SQLiteParameter field3Parm = new SQLiteParameter((string)GetResourceString(154016), System.Data.DbType.String);
							SQLiteParameter field4Parm = new SQLiteParameter((string)GetResourceString(154028), System.Data.DbType.String);
							SQLiteParameter field1Parm = new SQLiteParameter((string)GetResourceString(228234), System.Data.DbType.String);
							SQLiteParameter field6Parm = new SQLiteParameter((string)GetResourceString(228870), System.Data.DbType.String);
							SQLiteParameter field7Parm = new SQLiteParameter((string)GetResourceString(228884), System.Data.DbType.String);
							SQLiteParameter extra1Parm = new SQLiteParameter((string)GetResourceString(228898), System.Data.DbType.String);
							SQLiteParameter extra2Parm = new SQLiteParameter((string)GetResourceString(228912), System.Data.DbType.String);
							SQLiteParameter extra3Parm = new SQLiteParameter((string)GetResourceString(228926), System.Data.DbType.String);
							SQLiteParameter extra4Parm = new SQLiteParameter((string)GetResourceString(228940), System.Data.DbType.String);
							SQLiteParameter field8Parm = new SQLiteParameter((string)GetResourceString(228954), System.Data.DbType.String);
							SQLiteParameter field0Parm = new SQLiteParameter((string)GetResourceString(41420), System.Data.DbType.String);
							SQLiteParameter timeParm = new SQLiteParameter((string)GetResourceString(228972), System.Data.DbType.DateTime);
							AddParameter(GetParameters(cmd), field2Parm);
							AddParameter(GetParameters(cmd), field3Parm);
							AddParameter(GetParameters(cmd), field4Parm);
							AddParameter(GetParameters(cmd), field1Parm);
							AddParameter(GetParameters(cmd), field6Parm);
							AddParameter(GetParameters(cmd), field7Parm);
							AddParameter(GetParameters(cmd), extra1Parm);
							AddParameter(GetParameters(cmd), extra2Parm);
							AddParameter(GetParameters(cmd), extra3Parm);
							AddParameter(GetParameters(cmd), extra4Parm);
							AddParameter(GetParameters(cmd), field8Parm);
							AddParameter(GetParameters(cmd), field0Parm);
							AddParameter(GetParameters(cmd), timeParm);
							// One statement text serves every line; its placeholders are the
							// parameter names above.
							SetCommandText(cmd, GetResourceString(228990));
							// The stream is read from its current position as UTF-8 text.
							using (StreamReader sr = new StreamReader(stream, (Encoding)GetUtf8Encoding())) {
								// Each field is URL-decoded, and UrlDecode turns '+' and %20 into
								// spaces, so a raw space can only be a field separator.
								char separator = ' ';
								string line;
								while ((line = (string)ReadLineText(sr)) != null) {
									// Split keeps empty fields, so two adjacent spaces shift every
									// later column by one.
									string[] saCols = (string[])SplitText(line, new char[] { separator });
									// Lines with fewer than nine fields are skipped without an
									// error, and fields after index 8 are ignored. For a ten-field
									// line, indexes 0 to 8 are bound and index 9 is dropped.
									if (saCols.Length >= 9) {
										// The four extra columns get empty strings on every row,
										// because the incoming line has nothing for them.
										SetParameterValue(extra1Parm, "");
										SetParameterValue(extra2Parm, "");
										SetParameterValue(extra3Parm, "");
										SetParameterValue(extra4Parm, "");
										SetParameterValue(field1Parm, UrlDecodeValue(saCols[1]));
										SetParameterValue(field6Parm, UrlDecodeValue(saCols[6]));
										SetParameterValue(field7Parm, UrlDecodeValue(saCols[7]));
										SetParameterValue(field2Parm, UrlDecodeValue(saCols[2]));
										SetParameterValue(field3Parm, UrlDecodeValue(saCols[3]));
										SetParameterValue(field4Parm, UrlDecodeValue(saCols[4]));
										SetParameterValue(field0Parm, UrlDecodeValue(saCols[0]));
										// Field 5 is not URL-decoded; it is read as a tick count.
										// A value outside DateTime's tick range throws, which
										// sends control to the catch and discards the whole batch.
										SetParameterValue(timeParm, new DateTime(ToSafeLong(saCols[5])));
										SetParameterValue(field8Parm, UrlDecodeValue(saCols[8]));
										// The affected-row count is discarded for each line.
										ExecuteNonQueryCount(cmd);
									}
								}
							}
						}
						// The commit happens only after the last line, so a failure on any line
						// leaves the database unchanged.
						CommitTransaction(transaction);
					}
					// Returning inside the using blocks still runs the finally, so the lock is
					// released.
					return (string)GetResourceString(21562);
				}
			}
			catch (Exception Exc) {
				LogDebug(ConcatStrings(GetResourceString(229392), Exc.ToString()));
			}
			finally {
				ExitLock();
			}
			// Reached only after an exception has been logged.
			return (string)GetResourceString(13874);
		}

		/// <summary>
		/// Reads one month's stored counters as nine raw column values. A found row gives its
		/// values as the reader returns them (DBNull for null cells), and no row gives nine boxed
		/// int zeros. An unavailable database path or an exception gives null, which DoExportWork
		/// treats as a failure.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object[] LoadMonthStats(DateTime entryDate) {
			object[] results;
			string dbPath = GetDatabasePath(true);
			if (dbPath == null)
				return null;
			try {
				EnterLock();
				using (SQLiteConnection cnn = new SQLiteConnection((string)GetConnectionString(dbPath))) {
					OpenConnection(cnn);
					using (SQLiteCommand cmd = new SQLiteCommand(cnn)) {
						SQLiteParameter parm = new SQLiteParameter((string)GetResourceString(229416), System.Data.DbType.DateTime);
						AddParameter(GetParameters(cmd), parm);
						// The caller passes the first day of the month, matching the date that
						// SaveMonthStats binds for the same month.
						SetParameterValue(parm, entryDate);
						SetCommandText(cmd, GetResourceString(229912));
						using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteReaderOn(cmd)) {
							if (ReadNextRow(reader)) {
								results = new object[9];
								results[0] = GetReaderValue(reader, 0);
								results[1] = GetReaderValue(reader, 1);
								results[2] = GetReaderValue(reader, 2);
								results[3] = GetReaderValue(reader, 3);
								results[4] = GetReaderValue(reader, 4);
								results[5] = GetReaderValue(reader, 5);
								results[6] = GetReaderValue(reader, 6);
								results[7] = GetReaderValue(reader, 7);
								results[8] = GetReaderValue(reader, 8);
								// Returning from inside the using blocks still releases the lock
								// in the finally.
								return results;
							}
						}
					}
				}
				// Default when the query returns no row, for example for a month never synced;
				// DoExportWork then sends 0 for both counters.
				results = new object[9];
				results[0] = 0;
				results[1] = 0;
				results[2] = 0;
				results[3] = 0;
				results[4] = 0;
				results[5] = 0;
				results[6] = 0;
				results[7] = 0;
				results[8] = 0;
			}
			catch (Exception Exc) {
				LogDebug(ConcatStrings(GetResourceString(230170), Exc.ToString()));
				// Null here stops DoExportWork at this month with a failure result.
				results = null;
			}
			finally {
				ExitLock();
			}
			return results;
		}

		/// <summary>
		/// Stores one month's two counters by running a first statement and, if that affects no
		/// row, a second statement with the same three parameters. Returns the success marker only
		/// when exactly one row was affected, the failure marker otherwise (including after a
		/// logged exception), and null when no database path exists. values[0] is bound as Int32
		/// and values[1] as Int64.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string SaveMonthStats(DateTime month, object[] values) {
			string dbPath = GetDatabasePath(true);
			if (dbPath == null)
				return null;
			try {
				EnterLock();
				using (SQLiteConnection cnn = new SQLiteConnection((string)GetConnectionString(dbPath))) {
					OpenConnection(cnn);
					using (SQLiteCommand cmd = new SQLiteCommand(cnn)) {
						SQLiteParameter dateParm = new SQLiteParameter((string)GetResourceString(229416), System.Data.DbType.DateTime);
						SQLiteParameter countParm = new SQLiteParameter((string)GetResourceString(153340), System.Data.DbType.Int32);
						SQLiteParameter sizeParm = new SQLiteParameter((string)GetResourceString(229440), System.Data.DbType.Int64);
						AddParameter(GetParameters(cmd), dateParm);
						AddParameter(GetParameters(cmd), countParm);
						AddParameter(GetParameters(cmd), sizeParm);
						SetParameterValue(dateParm, month);
						SetParameterValue(countParm, values[0]);
						SetParameterValue(sizeParm, values[1]);
						SetCommandText(cmd, GetResourceString(229458));
						int rows = ExecuteNonQueryCount(cmd);
						// With zero rows from the first statement, the second statement runs. If
						// the first statement changes two or more rows, the second does not run
						// and success is not reported.
						if (rows == 0) {
							SetCommandText(cmd, GetResourceString(229690));
							rows = ExecuteNonQueryCount(cmd);
						}
						if (rows == 1)
							return (string)GetResourceString(21562);
					}
				}
			}
			catch (Exception Exc) {
				LogDebug(ConcatStrings(GetResourceString(229876), Exc.ToString()));
			}
			finally {
				ExitLock();
			}
			return (string)GetResourceString(13874);
		}

		/// <summary>
		/// Builds the per-site database path under the user's Personal folder and creates both
		/// directory levels as needed. When the file is absent and errCreate is true, a template
		/// file copied from the application's startup folder becomes the database; when it is
		/// absent and errCreate is false, the result is null. Any exception is logged and yields
		/// null. Every caller in this class passes true.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		string GetDatabasePath(bool errCreate) {
			string dbFile;
			try {
				// First level: Personal folder, then the application name placed between two
				// resource strings.
				string path = (string)ConcatFourStrings(GetFolderPathOf(Environment.SpecialFolder.Personal), GetResourceString(43902), GetAppName(), GetResourceString(43908));
				if (!DirectoryExists(path))
					CreateDirectoryPath(path);
				// Second level: the website id from settings. string.Concat treats a null id as
				// empty.
				path = (string)ConcatThreeStrings(path, GetWebsiteId(GetSettings()), GetResourceString(43902));
				if (!DirectoryExists(path))
					CreateDirectoryPath(path);
				path = (string)ConcatStrings(path, GetResourceString(230200));
				// File.Copy without overwrite would throw if the target existed, which the
				// FileExists check rules out. A template absent from the startup folder throws
				// here, and the result becomes null.
				if (!FileExists(path) && errCreate) {
					CopyFile(ConcatStrings(GetStartupPath(), GetResourceString(230248)), path);
					dbFile = path;
				}
				else if (!FileExists(path)) {
					dbFile = null;
				}
				else {
					// Any attribute set other than exactly Normal, including ReadOnly or Archive
					// alone, is replaced with Normal.
					if (GetFileAttributes(path) != FileAttributes.Normal)
						SetFileAttributes(path, FileAttributes.Normal);
					dbFile = path;
				}
			}
			catch (Exception Exc) {
				LogDebug(ConcatStrings(GetResourceString(119218), Exc.ToString()));
				dbFile = null;
			}
			return dbFile;
		}

		/// <summary>
		/// Reads log rows for a date range and admin name, optionally narrowed by agent and keyword
		/// text, into a new DSLog. Each row's operation code is replaced with a display label, and
		/// for one operation code the two list columns are reformatted; distinct operator names go
		/// into a second table. The DSLog comes back empty when no database path is available, and
		/// partly filled if an exception stops the read, which is only logged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		DSLog LoadLogData(DateTime fromDate, DateTime toDate, string adminName, string agentFilter, string keywordFilter) {
			DSLog dsLog = new DSLog();
			string dbPath = GetDatabasePath(true);
			if (dbPath == null)
				return dsLog;
			try {
				EnterLock();
				using (SQLiteConnection cnn = new SQLiteConnection((string)GetConnectionString(dbPath))) {
					OpenConnection(cnn);
					using (SQLiteCommand cmd = new SQLiteCommand(cnn)) {
						SQLiteParameter fromParm = new SQLiteParameter((string)GetResourceString(47592), System.Data.DbType.DateTime);
						SQLiteParameter toParm = new SQLiteParameter((string)GetResourceString(47616), System.Data.DbType.DateTime);
						// Uses the same parameter name that ImportRecords binds to field 1 of each
						// imported line.
						SQLiteParameter adminParm = new SQLiteParameter((string)GetResourceString(228234), System.Data.DbType.String);
						string agentWhere = "";
						string keywordWhere = "";
						// The agent text is escaped and spliced into the SQL between two fixed
						// fragments instead of being bound as a parameter; an empty or null filter
						// adds nothing.
						if (!IsEmptyString(agentFilter))
							agentWhere = (string)ConcatThreeStrings(GetResourceString(228248), EscapeForSqlite(agentFilter), GetResourceString(228282));
						// The keyword is inserted twice, escaped each time, between fixed
						// fragments.
						if (!IsEmptyString(keywordFilter))
							keywordWhere = (string)JoinStringParts(new string[] {
								(string)GetResourceString(228292),
								(string)EscapeForSqlite(keywordFilter),
								(string)GetResourceString(228328),
								(string)EscapeForSqlite(keywordFilter),
								(string)GetResourceString(104822)
							});
						AddParameter(GetParameters(cmd), fromParm);
						AddParameter(GetParameters(cmd), toParm);
						AddParameter(GetParameters(cmd), adminParm);
						SetParameterValue(fromParm, fromDate);
						SetParameterValue(toParm, toDate);
						SetParameterValue(adminParm, adminName);
						// The query is head, agent fragment, keyword fragment, tail, so each
						// fragment has to fit between the fixed parts whether or not the other one
						// is present.
						string sql = (string)ConcatFourStrings(GetResourceString(228366), agentWhere, keywordWhere, GetResourceString(228754));
						SetCommandText(cmd, sql);
						using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteReaderOn(cmd)) {
							while (ReadNextRow(reader)) {
								// Rows are created from the typed log table and added only after
								// every column is set.
								DataRow row = (DataRow)NewLogRow(GetLogTable(dsLog));
								// The raw operation code is kept for the checks below; the row
								// itself gets the label from GetOperationName, or an empty string
								// for an unknown code.
								string operation = GetReaderColumn(reader, GetResourceString(98796)).ToString();
								SetRowColumn(row, GetResourceString(33820), GetReaderColumn(reader, GetResourceString(33820)));
								SetRowColumn(row, GetResourceString(33828), GetReaderColumn(reader, GetResourceString(33828)));
								SetRowColumn(row, GetResourceString(98966), GetReaderColumn(reader, GetResourceString(98966)));
								SetRowColumn(row, GetResourceString(98796), GetOperationName(operation));
								SetRowColumn(row, GetResourceString(227936), GetReaderColumn(reader, GetResourceString(227936)));
								SetRowColumn(row, GetResourceString(227948), GetReaderColumn(reader, GetResourceString(227948)));
								// For this operation code, both list columns are rebuilt from
								// '|'-separated text: the first item gets prefix 228808 and each
								// later item gets prefix 228824. For "a|b|c" the result is P1+a,
								// P2+b, P2+c joined with no separator. An empty column splits into
								// one empty item and stays empty.
								if (AreStringsEqual(operation, GetResourceString(228790))) {
									string[] ips = (string[])SplitText(GetReaderColumn(reader, GetResourceString(227936)).ToString(), new char[] { '|' });
									string[] macs = (string[])SplitText(GetReaderColumn(reader, GetResourceString(227948)).ToString(), new char[] { '|' });
									for (int i = 0; i < ips.Length; i++) {
										// Later items are appended to the value already in the
										// row, which the i = 0 branch has just overwritten.
										if (i != 0)
											SetRowColumn(row, GetResourceString(227936), ConcatValues(GetColumnValue(row, GetResourceString(227936)), IsEmptyString(GetReaderColumn(reader, GetResourceString(227936)).ToString()) ? "" : ConcatStrings(GetResourceString(228824), ips[i])));
										else
											SetRowColumn(row, GetResourceString(227936), IsEmptyString(GetReaderColumn(reader, GetResourceString(227936)).ToString()) ? "" : ConcatStrings(GetResourceString(228808), ips[i]));
									}
									for (int i = 0; i < macs.Length; i++) {
										if (i != 0)
											SetRowColumn(row, GetResourceString(227948), ConcatValues(GetColumnValue(row, GetResourceString(227948)), IsEmptyString(GetReaderColumn(reader, GetResourceString(227948)).ToString()) ? "" : ConcatStrings(GetResourceString(228824), macs[i])));
										else
											SetRowColumn(row, GetResourceString(227948), IsEmptyString(GetReaderColumn(reader, GetResourceString(227948)).ToString()) ? "" : ConcatStrings(GetResourceString(228808), macs[i]));
									}
								}
								SetRowColumn(row, GetResourceString(227960), GetReaderColumn(reader, GetResourceString(227960)));
								SetRowColumn(row, GetResourceString(227972), GetReaderColumn(reader, GetResourceString(227972)));
								SetRowColumn(row, GetResourceString(227984), GetReaderColumn(reader, GetResourceString(227984)));
								SetRowColumn(row, GetResourceString(227996), GetReaderColumn(reader, GetResourceString(227996)));
								// A non-empty value gets prefix 228808; an empty or null one
								// becomes an empty string.
								SetRowColumn(row, GetResourceString(145198), IsEmptyString(GetReaderColumn(reader, GetResourceString(145198)).ToString()) ? "" : ConcatValues(GetResourceString(228808), GetReaderColumn(reader, GetResourceString(145198))));
								// For the same special operation code, the operator column gets
								// GetDefaultValue instead of the stored name.
								SetRowColumn(row, GetResourceString(27106), AreStringsEqual(GetReaderColumn(reader, GetResourceString(98796)).ToString(), GetResourceString(228790)) ? GetDefaultValue() : GetReaderColumn(reader, GetResourceString(27106)));
								// ToSafeDateTime converts the stored value before it goes into the
								// typed row.
								SetRowColumn(row, GetResourceString(228008), ToSafeDateTime(GetReaderColumn(reader, GetResourceString(228008))));
								AddRow(GetRows(GetLogTable(dsLog)), row);
								// Looks up the reader's operator value, not the row's, so a row
								// whose operator column was replaced still adds its stored name to
								// the operators table. A name already present is not added again.
								if (FindOperatorByName(GetOperatorsTable(dsLog), GetReaderColumn(reader, GetResourceString(27106)).ToString()) == null)
									AddRowValues(GetRows(GetOperatorsTable(dsLog)), new object[] { GetReaderColumn(reader, GetResourceString(27106)).ToString() });
							}
						}
					}
				}
			}
			catch (Exception Exc) {
				// Rows added before the exception stay in the returned DSLog.
				LogDebug(ConcatStrings(GetResourceString(228842), Exc.ToString()));
			}
			finally {
				ExitLock();
			}
			return dsLog;
		}

		/// <summary>
		/// Maps eight operation codes to label strings from AccessRights by value comparison; null
		/// or any other code gives an empty string. Code 228790 is the one LoadLogData treats
		/// specially.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		string GetOperationName(string operation) {
			string text = "";
			if (operation == null)
				return text;
			if (operation == (string)GetResourceString(230288))
				text = (string)GetCancelMacSetting();
			else if (operation == (string)GetResourceString(230310))
				text = (string)GetEditOneSetting();
			else if (operation == (string)GetResourceString(230324))
				text = (string)GetEditIpListSetting();
			else if (operation == (string)GetResourceString(230348))
				text = (string)GetEditMacListSetting();
			else if (operation == (string)GetResourceString(99004))
				text = (string)GetEditSetting();
			else if (operation == (string)GetResourceString(99030))
				text = (string)GetDeleteSetting();
			else if (operation == (string)GetResourceString(34770))
				text = (string)GetAddSetting();
			else if (operation == (string)GetResourceString(228790))
				text = (string)GetBindLockSetting();
			return text;
		}

		/// <summary>
		/// Must be paired with ExitLock in a finally, as each database method here does;
		/// Monitor.Exit from a thread that does not hold the lock throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void EnterLock() {
			EnterMonitor(syncRoot);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ExitLock() {
			ExitMonitor(syncRoot);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetWorkerCancellable(object _target, bool _value) => ((BackgroundWorker)_target).WorkerSupportsCancellation = _value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddDoWorkHandler(object _target, object _value) => ((BackgroundWorker)_target).DoWork += (DoWorkEventHandler)_value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddCompletedHandler(object _target, object _value) => ((BackgroundWorker)_target).RunWorkerCompleted += (RunWorkerCompletedEventHandler)_value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsWorkerBusy(object _target) {
			return ((BackgroundWorker)_target).IsBusy;
		}

		/// <summary>
		/// Every marker, SQL text, header name and column name in this class comes through this
		/// lookup by numeric id.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceString(int id) {
			return Resources2.ResourceText.V3UVnmgT79v(id);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void StartWorker(object _target, object _value) => ((BackgroundWorker)_target).RunWorkerAsync(_value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWorkArgument(object _target) {
			return ((DoWorkEventArgs)_target).Argument;
		}

		/// <summary>
		/// string.Compare here is culture-sensitive and case-sensitive, and returns 0 for equal
		/// text. Null sorts before any string, so a null value never compares equal to a non-null
		/// marker.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int CompareStrings(object _strA, object _strB) {
			return string.Compare((string)_strA, (string)_strB);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetWorkResult(object _target, object _value) => ((DoWorkEventArgs)_target).Result = _value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AreDatesEqual(DateTime _dateA, DateTime _dateB) {
			return _dateA == _dateB;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCancel(object _target, bool _value) => ((CancelEventArgs)_target).Cancel = _value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTimeout(object _target, int _value) => ((HttpHandler)_target).Timeout = _value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPostMode(object _target, int _value) => ((HttpHandler)_target).PostMode = _value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetKeepAlive(object _target, bool _value) => ((HttpHandler)_target).KeepAlive = _value;

		/// <summary>
		/// The site id and the month ticks are both encrypted with this same key before they are
		/// written to the body.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object EncryptValue(object _encryptMsg, object _key) {
			return CommonClass.LREncrypt.Encrypt((string)_encryptMsg, (string)_key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteTextLine(object _writer, object _value) => ((TextWriter)_writer).WriteLine((string)_value);

		/// <summary>
		/// Ordinal equality through the string == operator; two nulls compare equal.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object _strA, object _strB) {
			return (string)_strA == (string)_strB;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteValueLine(object _writer, object _value) => ((TextWriter)_writer).WriteLine(_value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPublicData() {
			return PublicData.Instance;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void FlushWriter(object _writer) => ((TextWriter)_writer).Flush();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool CompressToStream(object _source, object _target) {
			return ZipClass.CompressStream((Stream)_source, (Stream)_target);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AttachZipFile(object _target, object key, object fileContent) => ((HttpHandler)_target).AddPostZipFile((string)key, (Stream)fileContent);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object a, object b) {
			return string.Concat((string)a, (string)b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetServiceKey() {
			return Configuration.ConnectionStringDecoder.wE4gLQPPUsr();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object OpenUrlStream(object _target, object _value) {
			return ((HttpHandler)_target).GetUrlStream((string)_value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool HasHttpError(object _target) => ((HttpHandler)_target).Error;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHttpErrorMessage(object _target) => ((HttpHandler)_target).ErrorMsg;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResponseHeaders(object _target) => ((HttpHandler)_target).Headers;

		/// <summary>
		/// NameValueCollection returns null for an absent key and joins several values under one
		/// key with commas.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHeaderValue(object _target, object _key) => ((NameValueCollection)_target)[(string)_key];

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsEmptyString(object value) {
			return string.IsNullOrEmpty((string)value);
		}

		/// <summary>
		/// EndsWith without a comparison argument uses the current culture. A null target throws,
		/// which DoExportWork avoids by checking for empty text first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool EndsWithText(object _target, object _value) => ((string)_target).EndsWith((string)_value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object DecompressStream(object _target, object _httpStream, bool noz) => ((HttpHandler)_target).jieya_Stream((StreamReader)_httpStream, noz);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static long GetStreamLength(object _target) => ((Stream)_target).Length;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int ToSafeInt(object v) {
			return CheckData.Check_Int(v);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static long ToSafeLong(object v) {
			return CheckData.Check_Long(v);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsOnOrBefore(DateTime _sDate, DateTime _lDate) {
			return _sDate <= _lDate;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DateTime GetCurrentTime() {
			return DateTime.Now;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object _e) => ((Exception)_e).Message;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CloseReader(object _target) => ((TextReader)_target).Close();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsCancelled(object _target) => ((AsyncCompletedEventArgs)_target).Cancelled;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAsyncError(object _target) => ((AsyncCompletedEventArgs)_target).Error;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void LogDebug(object value) {
			MyDeBug.debug((string)value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWorkResult(object _target) => ((RunWorkerCompletedEventArgs)_target).Result;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetOperatorsTable(object _target) => ((DSLog)_target).tb_operators;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetRows(object _target) => ((DataTable)_target).Rows;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetColumnValue(object _target, object key) => ((DataRow)_target)[(string)key];

		/// <summary>
		/// Uses JToken's implicit conversion from string, which gives a JSON string value: text
		/// such as "12" or "{}" stays a string and is not parsed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ParseJsonToken(object a) {
			return (JToken)(string)a;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddJsonItem(object _target, object value) => ((JArray)_target).Add((JToken)value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetLogTable(object _target) => ((DSLog)_target).tb_log;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddJsonProperty(object _target, object key, object value) => ((JObject)_target).Add((string)key, (JToken)value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object SerializeToJson(object _value) {
			return Newtonsoft.Json.JsonConvert.SerializeObject(_value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void PublishResult(object _target, object _key, object _value) {
			Publishing.Publisher.CrYUviKUtq(_target, _key, _value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetConnectionString(object _value) {
			return Configuration.ConnectionStringDecoder.Dn9gLh5tu1J(_value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void OpenConnection(object _target) => ((DbConnection)_target).Open();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object BeginTransactionOn(object _target) {
			return ((SQLiteConnection)_target).BeginTransaction();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetParameters(object _target) => ((SQLiteCommand)_target).Parameters;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int AddParameter(object _target, object _value) => ((SQLiteParameterCollection)_target).Add((SQLiteParameter)_value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCommandText(object _target, object _value) => ((DbCommand)_target).CommandText = (string)_value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetUtf8Encoding() {
			return Encoding.UTF8;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object SplitText(object _target, object _value) => ((string)_target).Split((char[])_value);

		/// <summary>
		/// HttpUtility.UrlDecode turns '+' into a space and decodes %XX escapes as UTF-8.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object UrlDecodeValue(object _value) {
			return System.Web.HttpUtility.UrlDecode((string)_value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetParameterValue(object _target, object _value) => ((DbParameter)_target).Value = _value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int ExecuteNonQueryCount(object _target) => ((DbCommand)_target).ExecuteNonQuery();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadLineText(object _target) => ((TextReader)_target).ReadLine();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CommitTransaction(object _target) => ((DbTransaction)_target).Commit();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ExecuteReaderOn(object _target) => ((SQLiteCommand)_target).ExecuteReader();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetReaderValue(object _target, int index) => ((DbDataReader)_target).GetValue(index);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool ReadNextRow(object _target) => ((DbDataReader)_target).Read();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFolderPathOf(Environment.SpecialFolder _folder) {
			return Environment.GetFolderPath(_folder);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAppName() {
			return Product.ProductInfo.NjwgZqcJmpV();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatFourStrings(object a, object b, object c, object d) {
			return string.Concat((string)a, (string)b, (string)c, (string)d);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool DirectoryExists(object path) {
			return Directory.Exists((string)path);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateDirectoryPath(object path) {
			return Directory.CreateDirectory((string)path);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSettings() {
			return SolteTro.LR.Properties.Settings.Default;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWebsiteId(object target) => ((SolteTro.LR.Properties.Settings)target).websiteid;

		/// <summary>
		/// string.Concat treats a null part as empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatThreeStrings(object z0, object z1, object z2) {
			return string.Concat((string)z0, (string)z1, (string)z2);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool FileExists(object _path) {
			return File.Exists((string)_path);
		}

		/// <summary>
		/// The template database is looked up next to the running executable.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetStartupPath() {
			return System.Windows.Forms.Application.StartupPath;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CopyFile(object _path1, object _path2) {
			File.Copy((string)_path1, (string)_path2);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static FileAttributes GetFileAttributes(object _path) {
			return File.GetAttributes((string)_path);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFileAttributes(object _path, FileAttributes _attr) {
			File.SetAttributes((string)_path, _attr);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object EscapeForSqlite(object _target) {
			return CheckData.sqliteEscape((string)_target);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object JoinStringParts(object _target) {
			return string.Concat((string[])_target);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object NewLogRow(object _target) => ((DSLog.tb_logDataTable)_target).Newtb_logRow();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetReaderColumn(object _target, object key) => ((DbDataReader)_target)[(string)key];

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetRowColumn(object target, object key, object value) => ((DataRow)target)[(string)key] = value;

		/// <summary>
		/// Object overload: each value goes through ToString, and null or DBNull contributes
		/// nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatValues(object x1, object x2) {
			return string.Concat(x1, x2);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDefaultValue() {
			return Access.AccessRights.NEoXpSLfBGK();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DateTime ToSafeDateTime(object v) {
			return CheckData.Check_DateTime(v);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddRow(object target, object obj) => ((DataRowCollection)target).Add((DataRow)obj);

		/// <summary>
		/// Lookup on the typed table's key column; it returns null when the name is absent, which
		/// drives the add-once check in LoadLogData.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object FindOperatorByName(object _target, object key) => ((DSLog.tb_operatorsDataTable)_target).FindByoname((string)key);

		/// <summary>
		/// Values map to columns by position; LoadLogData supplies just the name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object AddRowValues(object target, object obj) => ((DataRowCollection)target).Add((object[])obj);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCancelMacSetting() {
			return Access.AccessRights.cancelmac;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetEditOneSetting() {
			return Access.AccessRights.edit1;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetEditIpListSetting() {
			return Access.AccessRights.editiplist;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetEditMacListSetting() {
			return Access.AccessRights.editmaclist;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetEditSetting() {
			return Access.AccessRights.edit;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDeleteSetting() {
			return Access.AccessRights.del;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAddSetting() {
			return Access.AccessRights.@add;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetBindLockSetting() {
			return Access.AccessRights.bindklk;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void EnterMonitor(object obj) {
			System.Threading.Monitor.Enter(obj);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ExitMonitor(object obj) {
			System.Threading.Monitor.Exit(obj);
		}
	}
}
