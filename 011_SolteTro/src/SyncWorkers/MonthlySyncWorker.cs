/*
 * Syncs a local SQLite log database with a server month by month, then reads it back and sends the
 * filtered result to another window. The worker runs in two stages that `_stage` tracks. `Start`
 * launches the sync stage. When that stage succeeds, `OnRunWorkerCompleted` switches to the query
 * stage and runs the same BackgroundWorker again. In the sync stage, each month's local counts are
 * packed, compressed and posted; the CSV reply is imported, and a monthly count row is written. In
 * the query stage, `QueryLogs` fills a DSLog that is turned into JSON. Every database method holds
 * the `_syncRoot` monitor while its connection is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Access;
using ApiFacade;
using AppSettings;
using CommonClass;
using ConfigHost2;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.DS;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ResourceHost;
using RuntimeSupport;
using SettingsSync;
using DrameVik;

namespace SyncWorkers
{
	internal partial class MonthlySyncWorker
	{
		/// <summary>
		/// Holds the resolved stage string. `OnDoWork` and `OnRunWorkerCompleted` compare against
		/// it to choose the sync or the query branch.
		/// </summary>
		private string _stage;
		private BackgroundWorker _worker;
		private DateTime _startDate;
		private DateTime _endDate;
		private string _operatorFilter;
		private string _keywordFilter;
		/// <summary>
		/// Passed to the worker only in the second, query-stage run, as the third argument.
		/// </summary>
		private string _queryKey;
		/// <summary>
		/// Names the window that gets every result through `ClientSession.SendCopyDataMessage`.
		/// </summary>
		private string _target;
		/// <summary>
		/// Monitor object behind `EnterSyncLock` and `ExitSyncLock`, so one database method at a
		/// time on this instance uses the SQLite file.
		/// </summary>
		private object _syncRoot;

		public MonthlySyncWorker(string target, DateTime startDate, DateTime endDate, string operatorFilter, string keywordFilter, string queryKey)
		{
			Bootstrap.Preload();
			_stage = string.Empty;
			_syncRoot = new object();
			AttachInstance(this);
			_startDate = startDate;
			_endDate = endDate;
			_operatorFilter = operatorFilter;
			_keywordFilter = keywordFilter;
			_queryKey = queryKey;
			_target = target;
			// Cancellation is enabled, but the only cancelled result in this file comes from
			// `OnDoWork` setting `e.Cancel` for unset dates.
			_worker = new BackgroundWorker();
			_worker.WorkerSupportsCancellation = true;
			_worker.DoWork += OnDoWork;
			_worker.RunWorkerCompleted += OnRunWorkerCompleted;
		}

		public void Start()
		{
			// A call made while a run is active is ignored, so overlapping syncs cannot start from
			// here.
			if (!_worker.IsBusy)
			{
				_stage = ResolveString(397838);
				_worker.RunWorkerAsync(new object[] { _startDate, _endDate, _operatorFilter, _keywordFilter });
			}
		}

		private void OnDoWork(object sender, DoWorkEventArgs e)
		{
			StreamReader streamReader = null;
			object[] arguments = (object[])e.Argument;
			try
			{
				try
				{
					// The query stage is reached only after `OnRunWorkerCompleted` has switched
					// `_stage`. Here `arguments[2]` is `_queryKey`, while the two filters are read
					// from fields.
					if (string.Compare(_stage, ResolveString(63506)) == 0)
					{
						DateTime from = (DateTime)arguments[0];
						DateTime to = (DateTime)arguments[1];
						string key = arguments[2].ToString();
						DSLog log = QueryLogs(from, to, key, _operatorFilter, _keywordFilter);
						e.Result = new object[] { ResolveString(9148), log };
						return;
					}
					DateTime month = (DateTime)arguments[0];
					DateTime lastMonth = (DateTime)arguments[1];
					// Setting `e.Cancel` makes the completion handler report the cancelled case
					// instead of reading `e.Result`.
					if (month == DateTime.MinValue || lastMonth == DateTime.MinValue)
					{
						e.Cancel = true;
						return;
					}
					// The second clause still runs the final month when the start day lies after
					// the end day. For example, start on the 20th and end on the 5th of the same
					// month: the first test fails, the second passes, and `month` becomes the 1st.
					// After `AddMonths(1)` both tests fail and the loop ends.
					while (month <= lastMonth || (month.Year == lastMonth.Year && month.Month <= lastMonth.Month))
					{
						month = new DateTime(month.Year, month.Month, 1);
						HttpHandler handler = new HttpHandler();
						handler.Timeout = 180;
						handler.PostMode = 2;
						handler.KeepAlive = true;
						// The request body is a text payload of several lines: encrypted site id,
						// encrypted month ticks, stage, optional counts, and SN info. It is
						// compressed into a separate stream and attached as a zip post.
						using (MemoryStream memoryStream = new MemoryStream())
						{
							using (StreamWriter streamWriter = new StreamWriter(memoryStream))
							{
								streamWriter.WriteLine(LREncrypt.Encrypt(PublicData.siteid, BrowserStartupHelper.AgentName));
								streamWriter.WriteLine(LREncrypt.Encrypt(month.Ticks.ToString(), BrowserStartupHelper.AgentName));
								streamWriter.WriteLine(_stage);
								// A null from `QueryMonthCounts` means the database could not be
								// opened or read. The whole sync stops with a failure result
								// naming that month.
								object[] counts = QueryMonthCounts(month);
								if (counts == null)
								{
									e.Result = new object[] { ResolveString(14732), month, ResolveString(63528) };
									return;
								}
								if (_stage == ResolveString(397838))
								{
									// Index 6 is written before index 5. The server reads the
									// counts in this order.
									streamWriter.WriteLine(counts[6]);
									streamWriter.WriteLine(counts[5]);
								}
								streamWriter.WriteLine(((PublicData)PublicData.Instance).GetSNInfo());
								// Flushing before compressing is needed because the writer
								// buffers. Compression also has to happen inside the `using`,
								// since disposing the writer closes `memoryStream`.
								streamWriter.Flush();
								MemoryStream zipped = new MemoryStream();
								ZipClass.CompressStream(memoryStream, zipped);
								handler.AddPostZipFile(ResolveString(63562), zipped);
							}
						}
						string url = ((PublicData)PublicData.Instance).serverurl + ResolveString(397850);
						// The reader is kept in an outer variable so the `finally` can close it
						// even after an early return.
						streamReader = (StreamReader)handler.GetUrlStream(url + BrowserStartupHelper.ReadConfigValue());
						if (handler.Error)
						{
							e.Result = new object[] { ResolveString(14732), month, handler.ErrorMsg };
							return;
						}
						// A missing status header, or one not ending with either accepted suffix,
						// stops the loop with a failure result for this month.
						string status = handler.Headers[ResolveString(14742)];
						if (string.IsNullOrEmpty(status))
						{
							e.Result = new object[] { ResolveString(14732), month, ResolveString(14748) };
							return;
						}
						if (!status.EndsWith(ResolveString(63616)) && !status.EndsWith(ResolveString(63626)))
						{
							e.Result = new object[] { ResolveString(14732), month, status };
							return;
						}
						// An empty decompressed body skips the import, and the month counter still
						// advances.
						MemoryStream data = (MemoryStream)handler.jieya_Stream(streamReader, false);
						if (data.Length > 0)
						{
							ImportCsvStream(data);
							// Only this exact status also stores the month's count and size. Both
							// are read from response headers and converted by `CheckData` before
							// `InsertRecord`.
							if (status == ResolveString(397894))
							{
								InsertRecord(month, new object[]
								{
									CheckData.Check_Int(handler.Headers[ResolveString(63668)]),
									CheckData.Check_Long(handler.Headers[ResolveString(63562)])
								});
							}
						}
						month = month.AddMonths(1);
					}
					// Reaching here means every month synced. The completion handler treats the
					// success code as the trigger for the query stage.
					e.Result = new object[] { ResolveString(9148) };
				}
				catch (Exception ex)
				{
					// Any exception becomes a failure result stamped with the current time rather
					// than a month. So `e.Error` stays null for exceptions raised inside this
					// block.
					e.Result = new object[] { ResolveString(14732), DateTime.Now, ex.Message };
				}
			}
			finally
			{
				// Only the reader from the most recent request is still referenced here.
				if (streamReader != null)
				{
					streamReader.Close();
					streamReader = null;
				}
			}
		}

		private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				JObject jObject;
				// Cancelled runs and non-success results both send the same message type to
				// `_target`, carrying the machine info from `SessionProvider`.
				if (e.Cancelled)
				{
					jObject = new JObject();
					jObject.Add(ResolveString(272590), (string)SessionProvider.GetMachineInfo());
					ClientSession.SendCopyDataMessage(_target, ResolveString(853154), JsonConvert.SerializeObject(jObject));
					return;
				}
				if (e.Error != null)
				{
					jObject = new JObject();
					jObject.Add(ResolveString(272590), e.Error.Message);
					ClientSession.SendCopyDataMessage(_target, ResolveString(853154), JsonConvert.SerializeObject(jObject));
					DebugLogger.debug(ResolveString(853192) + e.Error.ToString());
					return;
				}
				object[] result = (object[])e.Result;
				// A success result after the sync stage starts the second worker run. A success
				// result after the query stage builds the JSON reply.
				if (string.Compare(result[0].ToString(), ResolveString(9148)) == 0)
				{
					if (string.Compare(_stage, ResolveString(397838)) == 0)
					{
						_stage = ResolveString(63506);
						// This can run from the completion handler because `IsBusy` is already
						// false when `RunWorkerCompleted` fires.
						_worker.RunWorkerAsync(new object[] { _startDate, _endDate, _queryKey });
					}
					else if (string.Compare(_stage, ResolveString(63506)) == 0)
					{
						DSLog log = (DSLog)result[1];
						JArray operators = new JArray();
						JArray logs = new JArray();
						jObject = new JObject();
						// If a column is missing or the cast fails, the catch stores the alternate
						// status value. The message is still sent with whatever the arrays hold so
						// far.
						try
						{
							foreach (DataRow dataRow in log.tb_operators.Rows)
							{
								operators.Add(dataRow[ResolveString(15234)].ToString());
							}
							foreach (DataRow dataRow in log.tb_log.Rows)
							{
								JObject item = new JObject();
								AddRowField(item, dataRow, 14698);
								AddRowField(item, dataRow, 15248);
								AddRowField(item, dataRow, 397666);
								AddRowField(item, dataRow, 279296);
								AddRowField(item, dataRow, 397700);
								AddRowField(item, dataRow, 397724);
								AddRowField(item, dataRow, 397750);
								AddRowField(item, dataRow, 397762);
								AddRowField(item, dataRow, 397774);
								AddRowField(item, dataRow, 397786);
								AddRowField(item, dataRow, 61036);
								AddRowField(item, dataRow, 15234);
								AddRowField(item, dataRow, 397638);
								logs.Add(item);
							}
							jObject.Add(ResolveString(15234), operators);
							jObject.Add(ResolveString(424984), logs);
							jObject.Add(ResolveString(272072), ResolveString(65070));
						}
						catch (Exception ex)
						{
							DebugLogger.debug(ResolveString(853192) + ex.ToString());
							jObject.Add(ResolveString(272072), ResolveString(65022));
						}
						ClientSession.SendCopyDataMessage(_target, ResolveString(853268), JsonConvert.SerializeObject(jObject));
					}
				}
				else
				{
					jObject = new JObject();
					jObject.Add(ResolveString(272590), (string)SessionProvider.GetMachineInfo());
					ClientSession.SendCopyDataMessage(_target, ResolveString(853154), JsonConvert.SerializeObject(jObject));
				}
			}
			catch (Exception ex)
			{
				DebugLogger.debug(ResolveString(853192) + ex.ToString());
			}
		}

		/// <summary>
		/// Reads the column whose name is the resolved string and stores its text under the same
		/// key, so JSON keys match DataRow column names.
		/// </summary>
		private static void AddRowField(JObject item, DataRow dataRow, int nameId)
		{
			string name = ResolveString(nameId);
			item.Add(name, dataRow[name].ToString());
		}

		/// <summary>
		/// Imports space-separated lines into SQLite inside one transaction, running the single
		/// prepared command once per line. Returns the success code, the failure code after any
		/// exception, or null when the database path cannot be resolved.
		/// </summary>
		public string ImportCsvStream(Stream stream)
		{
			string path = GetDatabasePath(true);
			if (path == null)
			{
				return null;
			}
			try
			{
				try
				{
					EnterSyncLock();
					using (SQLiteConnection connection = new SQLiteConnection((string)BrowserStartupHelper.ResolveFileName(path)))
					{
						connection.Open();
						using (SQLiteTransaction transaction = connection.BeginTransaction())
						{
							using (SQLiteCommand command = new SQLiteCommand(connection))
							{
								SQLiteParameter value2 = new SQLiteParameter(ResolveString(62170), DbType.String);
								SQLiteParameter value3 = new SQLiteParameter(ResolveString(246380), DbType.String);
								SQLiteParameter value4 = new SQLiteParameter(ResolveString(246392), DbType.String);
								SQLiteParameter value1 = new SQLiteParameter(ResolveString(397988), DbType.String);
								SQLiteParameter value6 = new SQLiteParameter(ResolveString(398570), DbType.String);
								SQLiteParameter value7 = new SQLiteParameter(ResolveString(398584), DbType.String);
								// These four parameters are set to empty strings for every row. No
								// input field feeds them.
								SQLiteParameter empty1 = new SQLiteParameter(ResolveString(398598), DbType.String);
								SQLiteParameter empty2 = new SQLiteParameter(ResolveString(398612), DbType.String);
								SQLiteParameter empty3 = new SQLiteParameter(ResolveString(398626), DbType.String);
								SQLiteParameter empty4 = new SQLiteParameter(ResolveString(398640), DbType.String);
								SQLiteParameter value8 = new SQLiteParameter(ResolveString(62234), DbType.String);
								SQLiteParameter value0 = new SQLiteParameter(ResolveString(33282), DbType.String);
								SQLiteParameter timeValue = new SQLiteParameter(ResolveString(398654), DbType.DateTime);
								command.Parameters.Add(value2);
								command.Parameters.Add(value3);
								command.Parameters.Add(value4);
								command.Parameters.Add(value1);
								command.Parameters.Add(value6);
								command.Parameters.Add(value7);
								command.Parameters.Add(empty1);
								command.Parameters.Add(empty2);
								command.Parameters.Add(empty3);
								command.Parameters.Add(empty4);
								command.Parameters.Add(value8);
								command.Parameters.Add(value0);
								command.Parameters.Add(timeValue);
								// Parameters are created once and only their values change per
								// line, so each `ExecuteNonQuery` reuses the same command text.
								command.CommandText = ResolveString(398672);
								using (StreamReader streamReader = new StreamReader(stream, Encoding.UTF8))
								{
									string line;
									while ((line = streamReader.ReadLine()) != null)
									{
										string[] fields = line.Split(new char[] { ' ' });
										// Lines with fewer than nine fields are skipped silently.
										// For example, a line with eight space-separated fields
										// adds no row, and extra fields past index 8 are ignored.
										if (fields.Length < 9)
										{
											continue;
										}
										empty1.Value = "";
										empty2.Value = "";
										empty3.Value = "";
										empty4.Value = "";
										// Fields are URL-encoded so values can contain spaces
										// without breaking the split. Field 5 is the exception: it
										// holds raw ticks and is converted to a DateTime.
										value1.Value = HttpUtility.UrlDecode(fields[1]);
										value6.Value = HttpUtility.UrlDecode(fields[6]);
										value7.Value = HttpUtility.UrlDecode(fields[7]);
										value2.Value = HttpUtility.UrlDecode(fields[2]);
										value3.Value = HttpUtility.UrlDecode(fields[3]);
										value4.Value = HttpUtility.UrlDecode(fields[4]);
										value0.Value = HttpUtility.UrlDecode(fields[0]);
										timeValue.Value = new DateTime(CheckData.Check_Long(fields[5]));
										value8.Value = HttpUtility.UrlDecode(fields[8]);
										command.ExecuteNonQuery();
									}
								}
							}
							// Commit happens only after every line has run. An exception skips it,
							// and disposing the uncommitted transaction rolls back the whole
							// import.
							transaction.Commit();
						}
						return ResolveString(9148);
					}
				}
				catch (Exception ex)
				{
					DebugLogger.debug(ResolveString(853308) + ex.ToString());
				}
			}
			finally
			{
				ExitSyncLock();
			}
			return ResolveString(14732);
		}

		/// <summary>
		/// Returns the nine columns of the first row the month query yields, or nine zeros when no
		/// row matches. It returns null on any exception or when the database path is null.
		/// `OnDoWork` uses indices 5 and 6 of the array.
		/// </summary>
		public object[] QueryMonthCounts(DateTime month)
		{
			string path = GetDatabasePath(true);
			if (path == null)
			{
				return null;
			}
			try
			{
				EnterSyncLock();
				using (SQLiteConnection connection = new SQLiteConnection((string)BrowserStartupHelper.ResolveFileName(path)))
				{
					connection.Open();
					using (SQLiteCommand command = new SQLiteCommand(connection))
					{
						SQLiteParameter monthParameter = new SQLiteParameter(ResolveString(61804), DbType.DateTime);
						command.Parameters.Add(monthParameter);
						monthParameter.Value = month;
						command.CommandText = ResolveString(61828);
						using (SQLiteDataReader reader = command.ExecuteReader())
						{
							if (reader.Read())
							{
								object[] values = new object[9];
								for (int i = 0; i < 9; i++)
								{
									values[i] = reader.GetValue(i);
								}
								return values;
							}
						}
					}
				}
				return new object[9] { 0, 0, 0, 0, 0, 0, 0, 0, 0 };
			}
			catch (Exception ex)
			{
				DebugLogger.debug(ResolveString(853358) + ex.ToString());
				return null;
			}
			finally
			{
				ExitSyncLock();
			}
		}

		/// <summary>
		/// Writes the count and size for a month. The second command runs only when the first
		/// affects no rows. Success requires exactly one affected row; otherwise the failure code
		/// is returned.
		/// </summary>
		public string InsertRecord(DateTime month, object[] values)
		{
			string path = GetDatabasePath(true);
			if (path == null)
			{
				return null;
			}
			try
			{
				try
				{
					EnterSyncLock();
					using (SQLiteConnection connection = new SQLiteConnection((string)BrowserStartupHelper.ResolveFileName(path)))
					{
						connection.Open();
						using (SQLiteCommand command = new SQLiteCommand(connection))
						{
							SQLiteParameter monthParameter = new SQLiteParameter(ResolveString(61804), DbType.DateTime);
							SQLiteParameter countParameter = new SQLiteParameter(ResolveString(62722), DbType.Int32);
							SQLiteParameter sizeParameter = new SQLiteParameter(ResolveString(62740), DbType.Int64);
							command.Parameters.Add(monthParameter);
							command.Parameters.Add(countParameter);
							command.Parameters.Add(sizeParameter);
							monthParameter.Value = month;
							countParameter.Value = values[0];
							sizeParameter.Value = values[1];
							command.CommandText = ResolveString(62758);
							int affected = command.ExecuteNonQuery();
							if (affected == 0)
							{
								command.CommandText = ResolveString(62990);
								affected = command.ExecuteNonQuery();
							}
							if (affected == 1)
							{
								return ResolveString(9148);
							}
						}
					}
				}
				catch (Exception ex)
				{
					DebugLogger.debug(ResolveString(853414) + ex.ToString());
				}
			}
			finally
			{
				ExitSyncLock();
			}
			return ResolveString(14732);
		}

		/// <summary>
		/// Builds the per-user, per-website database path, creating both folders when absent. A
		/// missing file is copied from a template beside the executable. Every call in this file
		/// passes true, so that copy branch is the one taken.
		/// </summary>
		private string GetDatabasePath(bool createIfMissing)
		{
			try
			{
				string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + ResolveString(37790) + OnlineState.GetUserFolder() + ResolveString(61692);
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}
				path = path + SolteTro.LR.Properties.Settings.Default.websiteid + ResolveString(37790);
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}
				path = path + ResolveString(399074);
				if (!File.Exists(path))
				{
					if (!createIfMissing)
					{
						return null;
					}
					File.Copy(Application.StartupPath + ResolveString(61744), path);
					return path;
				}
				// Any non-Normal attribute set, such as ReadOnly, is reset so the SQLite writes
				// that follow can open the file.
				if (File.GetAttributes(path) != FileAttributes.Normal)
				{
					File.SetAttributes(path, FileAttributes.Normal);
				}
				return path;
			}
			catch (Exception ex)
			{
				DebugLogger.debug(ResolveString(853476) + ex.ToString());
				return null;
			}
		}

		/// <summary>
		/// Always returns a DSLog. An unresolved path or a failure yields an empty or partly filled
		/// one, which the completion handler still serializes.
		/// </summary>
		private DSLog QueryLogs(DateTime startTime, DateTime endTime, string queryKey, string operatorFilter, string keywordFilter)
		{
			DSLog result = new DSLog();
			string path = GetDatabasePath(true);
			if (path == null)
			{
				return result;
			}
			try
			{
				try
				{
					EnterSyncLock();
					using (SQLiteConnection connection = new SQLiteConnection((string)BrowserStartupHelper.ResolveFileName(path)))
					{
						connection.Open();
						using (SQLiteCommand command = new SQLiteCommand(connection))
						{
							SQLiteParameter startParameter = new SQLiteParameter(ResolveString(43370), DbType.DateTime);
							SQLiteParameter endParameter = new SQLiteParameter(ResolveString(43394), DbType.DateTime);
							SQLiteParameter keyParameter = new SQLiteParameter(ResolveString(397988), DbType.String);
							string operatorClause = "";
							string keywordClause = "";
							// Filter text is escaped and spliced into the SQL, while the time
							// range and query key stay bound parameters.
							if (!string.IsNullOrEmpty(operatorFilter))
							{
								operatorClause = ResolveString(398002) + CheckData.sqliteEscape(operatorFilter) + ResolveString(113292);
							}
							if (!string.IsNullOrEmpty(keywordFilter))
							{
								keywordClause = string.Concat(new string[]
								{
									ResolveString(398036),
									CheckData.sqliteEscape(keywordFilter),
									ResolveString(398072),
									CheckData.sqliteEscape(keywordFilter),
									ResolveString(111492)
								});
							}
							command.Parameters.Add(startParameter);
							command.Parameters.Add(endParameter);
							command.Parameters.Add(keyParameter);
							startParameter.Value = startTime;
							endParameter.Value = endTime;
							keyParameter.Value = queryKey;
							command.CommandText = ResolveString(398110) + operatorClause + keywordClause + ResolveString(398498);
							using (SQLiteDataReader reader = command.ExecuteReader())
							{
								while (reader.Read())
								{
									DataRow dataRow = result.tb_log.Newtb_logRow();
									string flag = reader[ResolveString(279296)].ToString();
									dataRow[ResolveString(14698)] = reader[ResolveString(14698)];
									dataRow[ResolveString(15248)] = reader[ResolveString(15248)];
									dataRow[ResolveString(397666)] = reader[ResolveString(397666)];
									dataRow[ResolveString(279296)] = MapOperationFlag(flag);
									dataRow[ResolveString(397700)] = reader[ResolveString(397700)];
									dataRow[ResolveString(397724)] = reader[ResolveString(397724)];
									// For this flag, each of the two columns is split on '|'. The
									// first part gets one prefix and later parts another: "a|b"
									// becomes prefixA+"a"+prefixB+"b". An empty source column
									// stays empty because every iteration appends "".
									if (flag == ResolveString(398534))
									{
										string[] firstParts = reader[ResolveString(397700)].ToString().Split(new char[] { '|' });
										string[] secondParts = reader[ResolveString(397724)].ToString().Split(new char[] { '|' });
										for (int i = 0; i < firstParts.Length; i++)
										{
											if (i == 0)
											{
												dataRow[ResolveString(397700)] = string.IsNullOrEmpty(reader[ResolveString(397700)].ToString()) ? "" : ResolveString(62682) + firstParts[i];
											}
											else
											{
												dataRow[ResolveString(397700)] = string.Concat(dataRow[ResolveString(397700)], string.IsNullOrEmpty(reader[ResolveString(397700)].ToString()) ? "" : ResolveString(398552) + firstParts[i]);
											}
										}
										for (int i = 0; i < secondParts.Length; i++)
										{
											if (i == 0)
											{
												dataRow[ResolveString(397724)] = string.IsNullOrEmpty(reader[ResolveString(397724)].ToString()) ? "" : ResolveString(62682) + secondParts[i];
											}
											else
											{
												dataRow[ResolveString(397724)] = string.Concat(dataRow[ResolveString(397724)], string.IsNullOrEmpty(reader[ResolveString(397724)].ToString()) ? "" : ResolveString(398552) + secondParts[i]);
											}
										}
									}
									dataRow[ResolveString(397750)] = reader[ResolveString(397750)];
									dataRow[ResolveString(397762)] = reader[ResolveString(397762)];
									dataRow[ResolveString(397774)] = reader[ResolveString(397774)];
									dataRow[ResolveString(397786)] = reader[ResolveString(397786)];
									dataRow[ResolveString(61036)] = string.IsNullOrEmpty(reader[ResolveString(61036)].ToString()) ? "" : string.Concat(ResolveString(62682), reader[ResolveString(61036)]);
									// The stored operator is replaced by
									// `OperationFlags.GetDefault()` for this flag only. The
									// distinct-operator list below still uses the raw reader
									// value.
									dataRow[ResolveString(15234)] = flag == ResolveString(398534) ? OperationFlags.GetDefault() : reader[ResolveString(15234)];
									dataRow[ResolveString(397638)] = CheckData.Check_DateTime(reader[ResolveString(397638)]);
									result.tb_log.Rows.Add(dataRow);
									// Adds each operator name once. `FindByoname` returning null
									// means the name is not yet in `tb_operators`.
									if (result.tb_operators.FindByoname(reader[ResolveString(15234)].ToString()) == null)
									{
										result.tb_operators.Rows.Add(new object[] { reader[ResolveString(15234)].ToString() });
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					DebugLogger.debug(ResolveString(853522) + ex.ToString());
				}
			}
			finally
			{
				ExitSyncLock();
			}
			return result;
		}

		/// <summary>
		/// Maps a raw flag string to an `OperationFlags` value through a shared dictionary that is
		/// built on first use. Null or unknown flags map to an empty string.
		/// </summary>
		private string MapOperationFlag(string flag)
		{
			string result = "";
			string key = flag;
			if (key == null)
			{
				return result;
			}
			if (LookupTables.NameIdTable084 == null)
			{
				// The integers are only switch labels. Each resolved key maps to the index whose
				// case below picks the matching `OperationFlags` member.
				Dictionary<string, int> table = new Dictionary<string, int>(8);
				table.Add(ResolveString(399122), 0);
				table.Add(ResolveString(399144), 1);
				table.Add(ResolveString(399158), 2);
				table.Add(ResolveString(399182), 3);
				table.Add(ResolveString(36750), 4);
				table.Add(ResolveString(36802), 5);
				table.Add(ResolveString(36740), 6);
				table.Add(ResolveString(398534), 7);
				LookupTables.NameIdTable084 = table;
			}
			int index;
			if (!LookupTables.NameIdTable084.TryGetValue(key, out index))
			{
				return result;
			}
			switch (index)
			{
			case 0:
				result = OperationFlags.cancelmac;
				break;
			case 1:
				result = OperationFlags.edit1;
				break;
			case 2:
				result = OperationFlags.editiplist;
				break;
			case 3:
				result = OperationFlags.editmaclist;
				break;
			case 4:
				result = OperationFlags.edit;
				break;
			case 5:
				result = OperationFlags.del;
				break;
			case 6:
				result = OperationFlags.add;
				break;
			case 7:
				result = OperationFlags.bindklk;
				break;
			}
			return result;
		}

		/// <summary>
		/// `Monitor.Enter` is reentrant, so the same thread can nest calls as long as each enter
		/// has a matching `ExitSyncLock`.
		/// </summary>
		public void EnterSyncLock()
		{
			Monitor.Enter(_syncRoot);
		}

		public void ExitSyncLock()
		{
			Monitor.Exit(_syncRoot);
		}

		/// <summary>
		/// All literal text in this class, including SQL, header names, JSON keys and result codes,
		/// is looked up by numeric id through `ResourceLookup`.
		/// </summary>
		private static string ResolveString(int id)
		{
			return (string)ResourceLookup.GetString(id);
		}
	}
}
