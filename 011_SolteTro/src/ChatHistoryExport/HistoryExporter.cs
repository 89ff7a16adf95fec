/*
 * Downloads chat history one calendar month per run of a BackgroundWorker and imports each server
 * response through DataImport.ColorKindImporter. Before downloading, DoWork compares the local
 * database with the expected schema and, when corrections exist, swaps in a corrected temporary
 * copy. Each month is a loop of zipped, encrypted POST requests in which the response header
 * chooses the next step. A lock file holding process id and name keeps two live processes from
 * downloading together. The completion handler advances StartDate and restarts the worker, so a
 * date range runs month after month and then falls back to the mode for text 151772.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using C1.C1Zip;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.HistoryData;
using SolteTro.LR.PriteTra;
using Zoos_Http;

namespace ChatHistoryExport
{
	/// <summary>
	/// Holds one export session. The UI side writes the public dates and modes, the worker reads
	/// them, and the completion handler rewrites them before each restart, so every field below is
	/// shared across those three paths.
	/// </summary>
	internal class HistoryExporter
	{
		/// <summary>
		/// Lazily created shared exporter, stored as object and cast back on every read; a value
		/// set through SetInstance that is not a HistoryExporter makes GetInstance throw
		/// InvalidCastException.
		/// </summary>
		private static object instance;

		/// <summary>
		/// The single BackgroundWorker. Its handlers are wired once in the constructor, and every
		/// run is started through PrepareExportFolder.
		/// </summary>
		private object worker;

		/// <summary>
		/// Set to 20 after a worker exception or when a failure result's second element reads as
		/// text 103338, incremented on other failures, and reset to 0 on stop (14716) and success
		/// (9148) outcomes.
		/// </summary>
		private int errorCount;

		/// <summary>
		/// Raised by SetExportParameters for any mode not starting with text 151772.
		/// DownloadHistory checks it between steps, during the throttle pause and per received
		/// chunk, and returns outcome 14716 when set. The completion handler then clears it.
		/// </summary>
		public bool StopRequested;

		/// <summary>
		/// Mode of the running session. It picks the request URL suffix, whether the 30-minute wait
		/// loop applies, and which open forms (named 152376 or 152496) receive progress and
		/// results.
		/// </summary>
		public object ExportMode;

		/// <summary>
		/// Queued mode. PrepareExportFolder and the stop paths of DownloadHistory move it into
		/// ExportMode and null it, so a new request replaces the running one at the next start.
		/// </summary>
		public object PendingMode;

		/// <summary>
		/// Page count read from header 152108 on the first step only. Progress messages show
		/// TotalPages + 3 as the total, because three fixed steps follow the pages; 4 pages display
		/// as "of 7".
		/// </summary>
		public int TotalPages;

		/// <summary>
		/// Taken from header 152102 on paging steps, then incremented once per later step. With 4
		/// pages, the three trailing steps show 5, 6 and 7.
		/// </summary>
		public int CurrentPage;

		/// <summary>
		/// Page number from day record 7. When it equals CurrentPage, RowCount is passed to the
		/// importer for that page; any other page gets 0.
		/// </summary>
		public int RowIndex;

		/// <summary>
		/// Row count from day record 0, passed to the importer only on the page named by RowIndex.
		/// </summary>
		public int RowCount;

		/// <summary>
		/// First day of the month being downloaded, formatted with GetDateFormat and shown in every
		/// progress message.
		/// </summary>
		public object DateText;

		/// <summary>
		/// Lock folder path. It is rebuilt in three nested levels by both PrepareExportFolder and
		/// ClaimExportFolder, so both methods produce the same path.
		/// </summary>
		public object ExportFolder;

		/// <summary>
		/// GUID naming this run's lock file. It is empty between runs, and the completion handler
		/// deletes the matching file and clears the name.
		/// </summary>
		public object ArchiveName;

		/// <summary>
		/// Last online operator count, used to pause 1 second per operator (at most 10) before
		/// throttled requests.
		/// </summary>
		public int OnlineOperatorCount;

		/// <summary>
		/// Start of the requested range, used at month precision. DateTime.MinValue means no range;
		/// together with a 151772 mode, that selects the wait loop instead.
		/// </summary>
		public DateTime StartDate;

		/// <summary>
		/// End of the range, or, for the 151772 mode, the time of the last run. The next run waits
		/// until 30 minutes after it. Both dates at MinValue make DownloadHistory cancel without
		/// doing anything.
		/// </summary>
		public DateTime EndDate;

		/// <summary>
		/// Creates the exporter on first use. The constructor wires the worker, so the instance is
		/// ready to start at once.
		/// </summary>
		public static HistoryExporter GetInstance()
		{
			if (instance == null)
			{
				instance = new HistoryExporter();
			}
			return (HistoryExporter)instance;
		}

		/// <summary>
		/// Replaces the shared instance; every static helper that goes through GetExporter then
		/// acts on the new value.
		/// </summary>
		public static void SetInstance(object value)
		{
			instance = value;
		}

		/// <summary>
		/// Calls ResetSessionState first, then zeroes the counters and creates the worker with
		/// cancellation and progress enabled. Wiring the three handlers here means each
		/// RunWorkerAsync reuses them, with no further subscription.
		/// </summary>
		public HistoryExporter()
		{
			ResetSessionState();
			this.TotalPages = 0;
			this.CurrentPage = 0;
			this.RowIndex = 0;
			this.RowCount = 0;
			this.DateText = "";
			this.ExportFolder = "";
			this.ArchiveName = "";
			this.OnlineOperatorCount = 0;
			this.worker = new BackgroundWorker();
			SetWorkerSupportsCancellation(this.worker, true);
			SetWorkerReportsProgress(this.worker, true);
			AddDoWorkHandler(this.worker, new DoWorkEventHandler(this.Worker_DoWork));
			AddRunWorkerCompletedHandler(this.worker, new RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted));
			AddProgressChangedHandler(this.worker, new ProgressChangedEventHandler(this.Worker_ProgressChanged));
		}

		/// <summary>
		/// Builds the folder tree and starts the worker. While the worker is busy the call does
		/// nothing, but PendingMode stays set, so the completion handler sees it and calls this
		/// method again once the current run ends.
		/// </summary>
		public void PrepareExportFolder()
		{
			if (IsWorkerBusy(this.worker))
			{
				return;
			}
			// First level: the Personal folder, text 37790, the date segment and text 61692. Each
			// level is created if it is missing, because the next level is nested inside it.
			this.ExportFolder = ConcatFour(GetSpecialFolderPath(Environment.SpecialFolder.Personal), GetLocalizedText(37790), GetDateSegment(), GetLocalizedText(61692));
			if (!DirectoryExists(this.ExportFolder))
			{
				CreateDirectory(this.ExportFolder);
			}
			// Second level adds the website id and a separator. Temporary zip files for paging
			// imports are written here, outside the lock folder.
			this.ExportFolder = ConcatThree(this.ExportFolder, GetWebsiteId(GetSettings()), GetLocalizedText(37790));
			if (!DirectoryExists(this.ExportFolder))
			{
				CreateDirectory(this.ExportFolder);
			}
			// Third level is the lock folder that ClaimExportFolder scans for other processes'
			// lock files.
			this.ExportFolder = ConcatTwo(this.ExportFolder, GetLocalizedText(151422));
			if (!DirectoryExists(this.ExportFolder))
			{
				CreateDirectory(this.ExportFolder);
			}
			// The queued mode is promoted before starting, so DoWork reads the new mode rather
			// than the finished one.
			if (!IsEmptyString(this.PendingMode))
			{
				this.ExportMode = this.PendingMode;
				this.PendingMode = null;
			}
			// RunWorkerAsync throws if the worker is busy; the busy check at the top of this
			// method avoids that.
			StartWorker(this.worker);
		}

		/// <summary>
		/// Requests cancellation only. DoWork notices it inside the wait loop and inside the
		/// chunked read, and any exception from the worker call is swallowed.
		/// </summary>
		public void CancelExport()
		{
			try
			{
				if (IsWorkerBusy(this.worker))
				{
					CancelWorker(this.worker);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Runs on the worker thread. It first checks the local database: DBFileUpdate.Compare
		/// returns corrections per table, and null or no keys sends it straight to DownloadHistory.
		/// Otherwise a corrected temporary copy replaces the current file before downloading. An
		/// exception in this phase is only logged; DownloadHistory is then skipped and no Result is
		/// set.
		/// </summary>
		private void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker backgroundWorker = sender as BackgroundWorker;
			// Percentages 5 to 100 here track the schema phase only; the state objects come from
			// DataHelpers and reach the forms through Worker_ProgressChanged.
			ReportProgressWithState(backgroundWorker, 5, GetInitialStatus());
			string text = (string)GetCurrentDbFilePath();
			Dictionary<string, List<TableCorrect>> dictionary = DBFileUpdate.Compare(text);
			if (dictionary == null || GetKeyCount(dictionary.Keys) == 0)
			{
				ReportProgressWithState(backgroundWorker, 0, GetFinalStatus());
				this.DownloadHistory(backgroundWorker, e);
				return;
			}
			try
			{
				string path = (string)GetTempDbFilePath();
				ReportProgressWithState(backgroundWorker, 10, GetErrorStatus());
				// Carry writes the temporary file only when none exists, so a temporary copy left
				// from an earlier run is reused without being rebuilt.
				if (!FileExists(path))
				{
					DBFileUpdate.Carry(text, dictionary);
				}
				// When the temporary file is still absent after Carry, the swap is skipped and the
				// download runs against the current file.
				if (FileExists(path))
				{
					ReportProgressWithState(backgroundWorker, 20, GetWarningStatus());
					if (dictionary.ContainsKey((string)GetLocalizedText(151444)))
					{
						List<TableCorrect> list = dictionary[(string)GetLocalizedText(151444)];
						// The visitor repair runs only when table 151444 has corrections that add
						// both column 152934 and column 152960.
						if (list != null && GetListCount(list) > 0
							&& list.Find(x => GetCorrectType(x) == CorrectType.Add && AreStringsEqual(GetDbColumnName(GetColumnName(x)), GetLocalizedText(152934))) != null
							&& list.Find(x => GetCorrectType(x) == CorrectType.Add && AreStringsEqual(GetDbColumnName(GetColumnName(x)), GetLocalizedText(152960))) != null)
						{
							// Contact and mistaken-chat lists are read from the temporary file and
							// passed to UpdateVisitors, which returns a count. The log records
							// whether the two list sizes add up to that count; for example, 3
							// contacts plus 2 chats with a count of 5 logs True.
							Dictionary<int, int> contactList = DBFileUpdate.GetContactList(path, backgroundWorker);
							List<int> mistakeChatList = DBFileUpdate.GetMistakeChatList(path, backgroundWorker);
							int num = DBFileUpdate.UpdateVisitors(path, contactList, mistakeChatList, backgroundWorker);
							object[] array = new object[9];
							array[0] = GetLocalizedText(151464);
							array[1] = GetDictionaryCount(contactList);
							array[2] = GetLocalizedText(151540);
							array[3] = GetIdCount(mistakeChatList);
							array[4] = GetLocalizedText(151588);
							array[5] = num;
							array[6] = GetLocalizedText(151620);
							array[7] = (GetDictionaryCount(contactList) + GetIdCount(mistakeChatList) == num).ToString();
							array[8] = GetLocalizedText(151652);
							LogDebug(ConcatArray(array));
						}
					}
					ReportProgressWithState(backgroundWorker, 95, GetCompleteStatus());
					ReportProgressWithState(backgroundWorker, 97, GetDownloadStatus());
					// The current file is deleted before the move because File.Move throws when
					// the destination already exists.
					DeleteFile(text);
					MoveFile(path, text);
					ReportProgressWithState(backgroundWorker, 100, GetHistoryStatus());
					string[] array2 = new string[5];
					array2[0] = (string)GetLocalizedText(151660);
					// The logged flag is true when the temporary file is gone and the current path
					// exists, that is, when the swap took effect.
					array2[1] = (!FileExists(GetTempDbFilePath()) && FileExists(GetCurrentDbFilePath())).ToString();
					array2[2] = (string)GetLocalizedText(151706);
					array2[3] = (string)GetTempDbFilePath();
					array2[4] = (string)GetLocalizedText(46750);
					LogDebug(ConcatStringArray(array2));
				}
				// Progress is reset to 0 with no state, which Worker_ProgressChanged ignores, so
				// forms keep their last message until the download reports.
				ReportProgressOnly(backgroundWorker, 0);
				this.DownloadHistory(backgroundWorker, e);
			}
			catch (Exception ex)
			{
				LogDebug(ConcatTwo(GetLocalizedText(151736), ex.ToString()));
			}
		}

		/// <summary>
		/// Downloads one month and always leaves a Result of object[]: element 0 is outcome text
		/// 9148, 14716 or 14732; element 1 is the month start, or the current time after an
		/// exception; an optional element 2 holds a message or the last command. The completion
		/// handler reads element 2 only when three elements exist.
		/// </summary>
		private void DownloadHistory(BackgroundWorker backgroundWorker, DoWorkEventArgs args)
		{
			// Sets the worker thread's UI culture from the language setting. This runs before the
			// try block, so an invalid culture name escapes DoWork and arrives as the completion
			// Error.
			SetUiCulture(GetCurrentThread(), new CultureInfo((string)GetLocalizedCulture(GetLanguage(GetSettings()))));
			StreamReader streamReader = null;
			try
			{
				HttpHandler httpHandler = null;
				if (DatesEqual(this.StartDate, DateTime.MinValue) && DatesEqual(this.EndDate, DateTime.MinValue))
				{
					// With neither date set there is nothing to fetch. Cancel makes the completion
					// handler return without restarting.
					SetCancel(args, true);
					return;
				}
				// For the 151772 mode with no StartDate, the loop polls every 2 seconds until 30
				// minutes have passed since EndDate. The completion handler sets EndDate to now,
				// so runs of this mode repeat about every half hour. Cancellation or
				// CanAutoDownHistory returning false ends the run; StopRequested ends only the
				// wait and takes any queued mode.
				while (StartsWithText(this.ExportMode, GetLocalizedText(151772)) && DatesEqual(this.StartDate, DateTime.MinValue) && IsAfter(this.EndDate.AddMinutes(30.0), GetNow()))
				{
					if (IsCancellationPending(backgroundWorker))
					{
						SetCancel(args, true);
						return;
					}
					if (!CanAutoDownloadHistory(GetPublicData()))
					{
						SetCancel(args, true);
						return;
					}
					if (this.StopRequested)
					{
						if (!IsEmptyString(this.PendingMode))
						{
							this.ExportMode = this.PendingMode;
							this.PendingMode = null;
						}
						break;
					}
					SleepMs(2000);
				}
				// StopRequested is cleared here so a stop meant for the previous session, or
				// raised by the request that started this run, does not end this run at its first
				// check.
				if (this.StopRequested)
				{
					if (!IsEmptyString(this.PendingMode))
					{
						this.ExportMode = this.PendingMode;
						this.PendingMode = null;
					}
					this.StopRequested = false;
				}
				// The month comes from StartDate, or from EndDate when no range is set, and is
				// truncated to day 1 at midnight. A date in the middle of a month therefore
				// downloads that whole month.
				DateTime monthStart = this.StartDate;
				if (DatesEqual(monthStart, DateTime.MinValue))
				{
					monthStart = this.EndDate;
				}
				monthStart = new DateTime(monthStart.Year, monthStart.Month, 1);
				// A new GUID names this run's lock file. When ClaimExportFolder reports another
				// live owner, the run ends with outcome 9148, and the completion handler treats
				// that like a finished month.
				this.ArchiveName = CreateNewGuid().ToString();
				if (!this.ClaimExportFolder((string)this.ArchiveName))
				{
					SetWorkerResult(args, new object[] { GetLocalizedText(9148), monthStart });
					return;
				}
				// The lock file holds this process's id and name on two lines, in that order;
				// ClaimExportFolder in another process reads exactly these two lines back.
				StreamWriter streamWriter = (StreamWriter)CreateTextWriter(ConcatThree(this.ExportFolder, this.ArchiveName, GetLocalizedText(151790)));
				try
				{
					int processId = GetProcessId(GetCurrentProcessHandle());
					string text = processId.ToString();
					string text2 = (string)GetProcessName(GetCurrentProcessHandle());
					WriteTextLine(streamWriter, text);
					WriteTextLine(streamWriter, text2);
					FlushWriter(streamWriter);
					CloseWriter(streamWriter);
				}
				finally
				{
					if (streamWriter != null)
					{
						DisposeResource(streamWriter);
					}
				}
				// When AllowInsecure is set, the run stops after claiming the lock, with outcome
				// 9148.
				if (Access.BrowserStartupHelper.AllowInsecure)
				{
					SetWorkerResult(args, new object[] { GetLocalizedText(9148), monthStart });
					return;
				}
				// Paging counters restart for each month, because the server supplies page numbers
				// per month.
				this.TotalPages = 0;
				this.CurrentPage = 0;
				this.RowIndex = 0;
				this.RowCount = 0;
				this.DateText = monthStart.ToString((string)GetDateFormat());
				string command = null;
				string baseUrl = string.Empty;
				// URL order: PublicData.historyurl, then the settings history URL, and then
				// serverurl when that URL is empty or starts with neither text 2054 nor text 2072
				// (compared ignoring case).
				baseUrl = ((SolteTro.LR.PublicData)GetPublicData()).historyurl;
				// Step state machine. It starts at 151808 and ends when the step becomes 152090.
				// Each pass sends one request, and the response command either jumps to a step,
				// carries data for the current step (suffix 63616), or ends the loop.
				string step = (string)GetLocalizedText(151808);
				while (AreStringsDifferent(step, GetLocalizedText(152090)))
				{
					if (this.StopRequested)
					{
						SetWorkerResult(args, new object[] { GetLocalizedText(14716), monthStart });
						return;
					}
					if (IsEmptyString(baseUrl))
					{
						baseUrl = (string)GetHistoryUrl();
						if (IsEmptyString(baseUrl) || (!StartsWithComparison(baseUrl, GetLocalizedText(2054), StringComparison.OrdinalIgnoreCase) && !StartsWithComparison(baseUrl, GetLocalizedText(2072), StringComparison.OrdinalIgnoreCase)))
						{
							baseUrl = ((SolteTro.LR.PublicData)GetPublicData()).serverurl;
						}
					}
					// The handler is created once per month, with a 180 timeout, PostMode 2 and
					// keep-alive, and then reused for every step. On reuse, an empty field 14614
					// is added before the next post.
					if (httpHandler == null)
					{
						httpHandler = new HttpHandler();
						SetTimeout(httpHandler, 180);
						SetPostMode(httpHandler, 2);
						SetKeepAlive(httpHandler, true);
					}
					else
					{
						AddPostField(httpHandler, GetLocalizedText(14614), "");
					}
					// Request body: site id and month-start ticks, each encrypted with AgentName
					// as key, then the step, three step-specific lines, a blank line and the
					// serial info. It is compressed and posted as zip field 63562.
					MemoryStream requestStream = new MemoryStream();
					try
					{
						StreamWriter requestWriter = new StreamWriter(requestStream);
						try
						{
							WriteTextLine(requestWriter, EncryptValue(SolteTro.LR.PublicData.siteid, Access.BrowserStartupHelper.AgentName));
							WriteTextLine(requestWriter, EncryptValue(monthStart.Ticks.ToString(), Access.BrowserStartupHelper.AgentName));
							WriteTextLine(requestWriter, step);
							// The local records for the month supply the step-specific lines. Null
							// ends the run with outcome 14732 and message 63528.
							object[] records = (object[])GetDayRecords(monthStart);
							if (records == null)
							{
								SetWorkerResult(args, new object[] { GetLocalizedText(14732), monthStart, GetLocalizedText(63528) });
								return;
							}
							if (Access.BrowserStartupHelper.AllowInsecure)
							{
								SetWorkerResult(args, new object[] { GetLocalizedText(9148), monthStart });
								return;
							}
							// Paging steps (prefix 104670) send records 8, 0 and 7 and store 7 and
							// 0 as RowIndex and RowCount. The other three steps send one pair of
							// records plus a blank line, so every step writes three lines.
							if (StartsWithText(step, GetLocalizedText(104670)))
							{
								this.RowIndex = ParseInt(records[7]);
								this.RowCount = ParseInt(records[0]);
								WriteObjectLine(requestWriter, records[8]);
								WriteObjectLine(requestWriter, records[0]);
								WriteObjectLine(requestWriter, records[7]);
							}
							else if (AreStringsEqual(step, GetLocalizedText(36802)))
							{
								WriteObjectLine(requestWriter, records[2]);
								WriteObjectLine(requestWriter, records[1]);
								WriteTextLine(requestWriter, "");
							}
							else if (AreStringsEqual(step, GetLocalizedText(60374)))
							{
								WriteObjectLine(requestWriter, records[6]);
								WriteObjectLine(requestWriter, records[5]);
								WriteTextLine(requestWriter, "");
							}
							else if (AreStringsEqual(step, GetLocalizedText(151822)))
							{
								WriteObjectLine(requestWriter, records[4]);
								WriteObjectLine(requestWriter, records[3]);
								WriteTextLine(requestWriter, "");
							}
							WriteTextLine(requestWriter, "");
							WriteTextLine(requestWriter, GetSerialInfo(GetPublicData()));
							FlushWriter(requestWriter);
							MemoryStream zipStream = new MemoryStream();
							CompressStream(requestStream, zipStream);
							UploadZipFile(httpHandler, GetLocalizedText(63562), zipStream);
						}
						finally
						{
							if (requestWriter != null)
							{
								DisposeResource(requestWriter);
							}
						}
					}
					finally
					{
						if (requestStream != null)
						{
							DisposeResource(requestStream);
						}
					}
					// The URL suffix is 151880 for modes starting with 151772 and 151836 for all
					// others.
					string requestUrl = (string)ConcatTwo(baseUrl, (!IsEmptyString(this.ExportMode) && StartsWithText(this.ExportMode, GetLocalizedText(151772))) ? GetLocalizedText(151880) : GetLocalizedText(151836));
					// Throttle: if the URL contains 151932 and this is not the first step, the run
					// sleeps 1 second per online operator, capped at 10. Four operators give 4000
					// ms; 25 operators give 10000 ms.
					if (IndexOfText(requestUrl, GetLocalizedText(151932)) > -1 && CompareText(GetLocalizedText(151808), step) != 0)
					{
						this.OnlineOperatorCount = GetOnlineOperatorCount3(GetPublicData());
						SleepMs(1000 * ((this.OnlineOperatorCount > 10) ? 10 : this.OnlineOperatorCount));
						if (this.StopRequested)
						{
							SetWorkerResult(args, new object[] { GetLocalizedText(14716), monthStart });
							return;
						}
					}
					// The value from ReadConfigValue is appended to the URL; the returned reader
					// is closed in the finally block if still open.
					streamReader = (StreamReader)GetUrlStream6(httpHandler, ConcatTwo(requestUrl, GetEncryptionKey()));
					if (HasError(httpHandler))
					{
						SetWorkerResult(args, new object[] { GetLocalizedText(14732), monthStart, GetErrorMessage(httpHandler) });
						return;
					}
					// Header 14742 drives the state machine; a missing header reads as null and
					// ends the run with message 14748.
					command = (string)GetHeaderValue(GetHeaders(httpHandler), GetLocalizedText(14742));
					if (IsEmptyString(command))
					{
						SetWorkerResult(args, new object[] { GetLocalizedText(14732), monthStart, GetLocalizedText(14748) });
						return;
					}
					// These four commands carry no data: they move straight to a later step, and
					// the loop sends a fresh request for it.
					if (AreStringsEqual(command, GetLocalizedText(151968)))
					{
						step = (string)GetLocalizedText(36802);
					}
					else if (AreStringsEqual(command, GetLocalizedText(151998)))
					{
						step = (string)GetLocalizedText(60374);
					}
					else if (AreStringsEqual(command, GetLocalizedText(152026)))
					{
						step = (string)GetLocalizedText(151822);
					}
					else if (AreStringsEqual(command, GetLocalizedText(152058)))
					{
						step = (string)GetLocalizedText(152090);
					}
					else if (EndsWithText(command, GetLocalizedText(63616)))
					{
						if (StartsWithText(step, GetLocalizedText(104670)))
						{
							// Page number and, on the first step only, page total come from
							// headers, so the server decides how many paging rounds happen.
							this.CurrentPage = ParseInt(GetHeaderValue(GetHeaders(httpHandler), GetLocalizedText(152102)));
							if (AreStringsEqual(step, GetLocalizedText(151808)))
							{
								this.TotalPages = ParseInt(GetHeaderValue(GetHeaders(httpHandler), GetLocalizedText(152108)));
							}
						}
						// Content length normally comes from the response; when IsDisabled is set
						// it is read from header 152116 instead.
						long contentLength = GetContentLength(GetWebResponse(httpHandler));
						if (Access.BrowserStartupHelper.IsDisabled)
						{
							contentLength = ParseInt(GetHeaderValue(GetHeaders(httpHandler), GetLocalizedText(152116)));
						}
						if (streamReader != null && contentLength > 0L)
						{
							// The buffer is sized to the declared length and filled in 1024-byte
							// chunks read from BaseStream. This reads raw bytes past the
							// StreamReader's decoding, which only works because nothing was read
							// through the reader itself. A body longer than the declared length
							// makes CopyArray throw, and the outer catch turns that into outcome
							// 14732.
							byte[] buffer = new byte[contentLength];
							long chunkSize = 1024L;
							byte[] chunk = new byte[chunkSize];
							long bytesRead = 1L;
							long totalRead = 0L;
							while (bytesRead > 0L)
							{
								bytesRead = ReadBytes(GetBaseStream(streamReader), chunk, 0, (int)chunkSize);
								if (bytesRead > 0L)
								{
									CopyArray(chunk, 0L, buffer, totalRead, bytesRead);
									totalRead += bytesRead;
									// The integer percent is reported only when it is a multiple
									// of 20. For a 10240-byte body, 2048 bytes read gives 20 and
									// is reported; 3072 gives 30 and is not.
									int percent = ToPercent(totalRead * 100L / contentLength);
									if (this.StopRequested)
									{
										CloseReader(streamReader);
										streamReader = null;
										SetWorkerResult(args, new object[] { GetLocalizedText(14716), monthStart });
										return;
									}
									if (GetRemainder((double)percent, 20.0) == 0.0)
									{
										ReportProgressWithState(backgroundWorker, percent, FormatText(GetProgressFormat(), new object[] { this.TotalPages + 3, this.CurrentPage, percent, this.DateText }));
									}
									if (IsCancellationPending(backgroundWorker))
									{
										CloseReader(streamReader);
										streamReader = null;
										SetCancel(args, true);
										return;
									}
								}
							}
							// The final 100% report is sent even when no chunk landed on a
							// multiple of 20.
							ReportProgressWithState(backgroundWorker, 100, FormatText(GetProgressFormat(), new object[] { this.TotalPages + 3, this.CurrentPage, 100, this.DateText }));
							CloseReader(streamReader);
							streamReader = null;
							if (this.StopRequested)
							{
								SetWorkerResult(args, new object[] { GetLocalizedText(14716), monthStart });
								return;
							}
							MemoryStream dataStream = null;
							// Unless header 152122 equals text 10860, the body is zip bytes
							// expanded into memory and rewound. Otherwise the raw buffer is used,
							// and the paging import for command 152180 opens it as a zip archive
							// file.
							if (AreStringsDifferent(GetHeaderValue(GetHeaders(httpHandler), GetLocalizedText(152122)), GetLocalizedText(10860)))
							{
								dataStream = new MemoryStream();
								ExpandZipBytes(buffer, dataStream);
								SetPosition(dataStream, 0L);
							}
							else
							{
								dataStream = new MemoryStream(buffer);
							}
							buffer = null;
							// Paging import. The markers 152128 and 152168 bracket the import, and
							// ProgressChanged turns them into ProgressMonitor start and stop
							// calls. For command 152142 the whole stream is imported with 0; for
							// command 152180 see below. Any other data command imports nothing but
							// still advances the page.
							if (StartsWithText(step, GetLocalizedText(104670)))
							{
								ReportProgressWithState(backgroundWorker, 0, FormatText(GetProgressMessage(), new object[] { this.TotalPages + 3, this.CurrentPage, 0, this.DateText }));
								ReportProgressWithState(backgroundWorker, 0, GetLocalizedText(152128));
								if (AreStringsEqual(command, GetLocalizedText(152142)))
								{
									FormatDateArgs(monthStart, new object[]
									{
										ParseInt(GetHeaderValue(GetHeaders(httpHandler), GetLocalizedText(63668))),
										ParseLong(GetHeaderValue(GetHeaders(httpHandler), GetLocalizedText(63562)))
									});
									int expandSize = 0;
									DataImport.ColorKindImporter.N3cw5i8pECg(dataStream, 0, out expandSize);
									CloseStream(dataStream);
									ReportProgressWithState(backgroundWorker, 0, GetLocalizedText(152168));
									ReportProgressWithState(backgroundWorker, 100, FormatText(GetProgressMessage(), new object[] { this.TotalPages + 3, this.CurrentPage, 100, this.DateText }));
								}
								else if (AreStringsEqual(command, GetLocalizedText(152180)))
								{
									int importedCount = 0;
									if (AreStringsEqual(GetHeaderValue(GetHeaders(httpHandler), GetLocalizedText(152122)), GetLocalizedText(10860)))
									{
										// The temporary zip is written to the second folder level
										// under a GUID name, beside the lock folder rather than in
										// it, so ClaimExportFolder never sees it as a lock file.
										string zipPath = (string)ConcatArray(new object[]
										{
											GetSpecialFolderPath(Environment.SpecialFolder.Personal),
											GetLocalizedText(37790),
											GetDateSegment(),
											GetLocalizedText(61692),
											GetWebsiteId(GetSettings()),
											GetLocalizedText(37790),
											CreateNewGuid()
										});
										FileStream fileStream = new FileStream(zipPath, FileMode.Create);
										try
										{
											CopyStream(fileStream, dataStream);
										}
										finally
										{
											if (fileStream != null)
											{
												DisposeResource(fileStream);
											}
										}
										CloseStream(dataStream);
										C1ZipFile zipFile = new C1ZipFile();
										try
										{
											OpenZipFile(zipFile, zipPath);
											// Only the first archive entry is imported; an archive
											// with no entries imports nothing, and importedCount
											// stays 0.
											if (GetZipEntryCount(GetZipEntries(zipFile)) > 0)
											{
												Stream entryStream = (Stream)OpenEntryReader(GetZipEntry(GetZipEntries(zipFile), 0));
												try
												{
													// RowCount applies only on the page RowIndex names.
													// With RowIndex 3 and RowCount 120, page 3 passes
													// 120 and every other page passes 0.
													DataImport.ColorKindImporter.N3cw5i8pECg(entryStream, (this.RowIndex == this.CurrentPage) ? this.RowCount : 0, out importedCount);
													ReportProgressWithState(backgroundWorker, 0, GetLocalizedText(152168));
													ReportProgressWithState(backgroundWorker, 100, FormatText(GetProgressMessage(), new object[] { this.TotalPages + 3, this.CurrentPage, 100, this.DateText }));
												}
												finally
												{
													if (entryStream != null)
													{
														DisposeResource(entryStream);
													}
												}
											}
										}
										finally
										{
											if (zipFile != null)
											{
												DisposeResource(zipFile);
											}
										}
										// The temporary zip is deleted after the archive is
										// disposed, because the open archive would otherwise hold
										// the file.
										if (FileExists(zipPath))
										{
											DeleteFile(zipPath);
										}
									}
									else
									{
										DataImport.ColorKindImporter.N3cw5i8pECg(dataStream, (this.RowIndex == this.CurrentPage) ? this.RowCount : 0, out importedCount);
										CloseStream(dataStream);
										ReportProgressWithState(backgroundWorker, 0, GetLocalizedText(152168));
										ReportProgressWithState(backgroundWorker, 100, FormatText(GetProgressMessage(), new object[] { this.TotalPages + 3, this.CurrentPage, 100, this.DateText }));
									}
									// Records the page, the long value from header 63562 and the
									// imported count for this month through FindNameByDate.
									FormatDateStamp(monthStart, new object[]
									{
										this.CurrentPage,
										ParseLong(GetHeaderValue(GetHeaders(httpHandler), GetLocalizedText(63562))),
										importedCount
									});
								}
								ReportProgressWithState(backgroundWorker, 100, FormatText(GetProgressMessage(), new object[] { this.TotalPages + 3, this.CurrentPage, 100, this.DateText }));
								// The paging step repeats until the server's page number equals
								// TotalPages. A TotalPages of 0 (never read) moves straight to
								// step 36802 after one page.
								if (this.TotalPages != 0 && this.CurrentPage != this.TotalPages)
								{
									step = (string)GetLocalizedText(104670);
								}
								else
								{
									step = (string)GetLocalizedText(36802);
								}
							}
							else if (AreStringsEqual(step, GetLocalizedText(36802)))
							{
								// Steps 36802, 60374 and 151822 each import once with a different
								// ColorKindImporter method and then move to the next step in that
								// fixed order. Each optionally records header values when the
								// command matches, and each increments CurrentPage so the display
								// counts up to TotalPages + 3.
								this.CurrentPage++;
								ReportProgressWithState(backgroundWorker, 0, FormatText(GetProgressMessage(), new object[] { this.TotalPages + 3, this.CurrentPage, 0, this.DateText }));
								ReportProgressWithState(backgroundWorker, 0, GetLocalizedText(152128));
								ReadNextRecord(dataStream);
								if (AreStringsEqual(command, GetLocalizedText(100956)))
								{
									FormatRecordDate(monthStart, new object[]
									{
										ParseInt(GetHeaderValue(GetHeaders(httpHandler), GetLocalizedText(63668))),
										ParseLong(GetHeaderValue(GetHeaders(httpHandler), GetLocalizedText(63562)))
									});
								}
								// Step 60374 follows regardless of the command received, so the
								// order does not depend on the server here.
								step = (string)GetLocalizedText(60374);
								ReportProgressWithState(backgroundWorker, 0, GetLocalizedText(152168));
								ReportProgressWithState(backgroundWorker, 0, FormatText(GetProgressMessage(), new object[] { this.TotalPages + 3, this.CurrentPage, 100, this.DateText }));
							}
							else if (AreStringsEqual(step, GetLocalizedText(60374)))
							{
								this.CurrentPage++;
								ReportProgressWithState(backgroundWorker, 0, FormatText(GetProgressMessage(), new object[] { this.TotalPages + 3, this.CurrentPage, 0, this.DateText }));
								ReportProgressWithState(backgroundWorker, 0, GetLocalizedText(152128));
								// CloseLogFile calls ImportHistoryFromStream; header values are
								// recorded through ReadFirstValue only for command 63648.
								CloseLogFile(dataStream);
								if (AreStringsEqual(command, GetLocalizedText(63648)))
								{
									FormatNoteDate(monthStart, new object[]
									{
										ParseInt(GetHeaderValue(GetHeaders(httpHandler), GetLocalizedText(63668))),
										ParseLong(GetHeaderValue(GetHeaders(httpHandler), GetLocalizedText(63562)))
									});
								}
								step = (string)GetLocalizedText(151822);
								ReportProgressWithState(backgroundWorker, 0, GetLocalizedText(152168));
								ReportProgressWithState(backgroundWorker, 0, FormatText(GetProgressMessage(), new object[] { this.TotalPages + 3, this.CurrentPage, 100, this.DateText }));
							}
							else if (AreStringsEqual(step, GetLocalizedText(151822)))
							{
								this.CurrentPage++;
								ReportProgressWithState(backgroundWorker, 0, FormatText(GetProgressMessage(), new object[] { this.TotalPages + 3, this.CurrentPage, 0, this.DateText }));
								ReportProgressWithState(backgroundWorker, 0, GetLocalizedText(152128));
								// FlushStream calls ReadStampFile; this is the last data step, and
								// setting 152090 ends the loop after it.
								FlushStream(dataStream);
								if (AreStringsEqual(command, GetLocalizedText(152206)))
								{
									FormatWarningDate(monthStart, new object[]
									{
										ParseInt(GetHeaderValue(GetHeaders(httpHandler), GetLocalizedText(63668))),
										ParseLong(GetHeaderValue(GetHeaders(httpHandler), GetLocalizedText(63562)))
									});
								}
								step = (string)GetLocalizedText(152090);
								ReportProgressWithState(backgroundWorker, 0, GetLocalizedText(152168));
								ReportProgressWithState(backgroundWorker, 0, FormatText(GetProgressMessage(), new object[] { this.TotalPages + 3, this.CurrentPage, 100, this.DateText }));
							}
						}
						else
						{
							// The body is empty or the reader is missing; the loop is left here.
							SetWorkerResult(args, new object[] { GetLocalizedText(14732), monthStart, GetLocalizedText(152226) });
							break;
						}
					}
					else
					{
						break;
					}
				}
				// Normal end: element 2 carries the last command, which the completion handler
				// compares with 152356.
				ReportProgressOnly(backgroundWorker, 100);
				SetWorkerResult(args, new object[] { GetLocalizedText(9148), monthStart, command });
			}
			catch (Exception ex)
			{
				// Any exception, including one rethrown by ClaimExportFolder, ends the run as
				// outcome 14732 with the current time in place of the month.
				SetWorkerResult(args, new object[] { GetLocalizedText(14732), GetNow(), GetExceptionMessage(ex) });
			}
			finally
			{
				// The stop marker is sent on every exit from the try, including early returns, so
				// the ProgressMonitor is never left running.
				ReportProgressWithState(backgroundWorker, 0, GetLocalizedText(152168));
				if (streamReader != null)
				{
					CloseReader(streamReader);
					streamReader = null;
				}
			}
		}

		/// <summary>
		/// Decides what happens after each run and usually starts the next one. The order of checks
		/// matters, because RunWorkerCompletedEventArgs.Result throws when the run was cancelled or
		/// failed, so both cases return before Result is read.
		/// </summary>
		private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The lock file is removed on every completion, including cancel and error, so the
			// next ClaimExportFolder finds no live claim from this process.
			if (!IsEmptyString(this.ArchiveName))
			{
				if (FileExists(ConcatThree(this.ExportFolder, this.ArchiveName, GetLocalizedText(151790))))
				{
					DeleteFile(ConcatThree(this.ExportFolder, this.ArchiveName, GetLocalizedText(151790)));
				}
				this.ArchiveName = "";
			}
			try
			{
				// Cancellation ends the chain of restarts; nothing further runs until a new
				// request arrives.
				if (IsCancelled(e))
				{
					return;
				}
				if (GetAsyncError(e) != null)
				{
					this.errorCount = 20;
					LogDebug(ConcatTwo(GetLocalizedText(152264), GetAsyncError(e).ToString()));
					return;
				}
				object[] array = (object[])GetWorkerResult(e);
				// Element 2 is either a failure message or the last command; when it equals 152356
				// in mode 152376, each open records form gets downloadtimeerr.
				if (array.Length == 3 && CompareText(GetLocalizedText(152356), array[2].ToString()) == 0)
				{
					if (AreStringsEqual(this.ExportMode, GetLocalizedText(152376)))
					{
						for (int i = 0; i < GetOpenFormCount(GetOpenForms()); i++)
						{
							if (AreStringsEqual(GetControlName(GetOpenForm(GetOpenForms(), i)), GetLocalizedText(152376)))
							{
								RENTEVAN_RecordsSqlite recordsForm = GetOpenForm(GetOpenForms(), i) as RENTEVAN_RecordsSqlite;
								ReportDownloadTimeError(recordsForm);
							}
						}
					}
				}
				// Every 14732 result built in DownloadHistory has three elements, so element 2 is
				// present for the form error calls. A failed month still falls through to the
				// month advance below, so the range moves on rather than retrying.
				if (AreStringsEqual(array[0].ToString(), GetLocalizedText(14732)))
				{
					if (AreStringsEqual(array[1].ToString(), GetLocalizedText(103338)))
					{
						this.errorCount = 20;
					}
					if (AreStringsEqual(this.ExportMode, GetLocalizedText(152376)))
					{
						for (int i = 0; i < GetOpenFormCount(GetOpenForms()); i++)
						{
							if (AreStringsEqual(GetControlName(GetOpenForm(GetOpenForms(), i)), GetLocalizedText(152376)))
							{
								RENTEVAN_RecordsSqlite recordsForm = GetOpenForm(GetOpenForms(), i) as RENTEVAN_RecordsSqlite;
								ReportDownloadError(recordsForm, array[2].ToString());
							}
						}
						LogDebug(ConcatTwo(GetLocalizedText(152414), array[2].ToString()));
					}
					else if (AreStringsEqual(this.ExportMode, GetLocalizedText(152496)))
					{
						for (int i = 0; i < GetOpenFormCount(GetOpenForms()); i++)
						{
							if (AreStringsEqual(GetControlName(GetOpenForm(GetOpenForms(), i)), GetLocalizedText(152496)))
							{
								ReportFormSqlite reportForm = GetOpenForm(GetOpenForms(), i) as ReportFormSqlite;
								ReportReportFormError(reportForm, array[2].ToString());
							}
						}
						LogDebug(ConcatTwo(GetLocalizedText(152532), array[2].ToString()));
					}
					this.errorCount++;
				}
				else if (AreStringsEqual(array[0].ToString(), GetLocalizedText(14716)))
				{
					this.errorCount = 0;
					this.StopRequested = false;
					if (AreStringsEqual(this.PendingMode, GetLocalizedText(152376)))
					{
						if (GetOpenForms() != null && GetOpenFormCount(GetOpenForms()) > 0)
						{
							for (int i = GetOpenFormCount(GetOpenForms()) - 1; i >= 0; i--)
							{
								if (AreStringsEqual(GetControlName(GetOpenForm(GetOpenForms(), i)), GetLocalizedText(152496)))
								{
									ReportFormSqlite reportForm = GetOpenForm(GetOpenForms(), i) as ReportFormSqlite;
									if (reportForm.loadingdata)
									{
										CloseForm(reportForm);
									}
								}
							}
						}
					}
					if (AreStringsEqual(this.PendingMode, GetLocalizedText(152496)))
					{
						if (GetOpenForms() != null && GetOpenFormCount(GetOpenForms()) > 0)
						{
							for (int i = GetOpenFormCount(GetOpenForms()) - 1; i >= 0; i--)
							{
								if (AreStringsEqual(GetControlName(GetOpenForm(GetOpenForms(), i)), GetLocalizedText(152376)))
								{
									RENTEVAN_RecordsSqlite recordsForm = GetOpenForm(GetOpenForms(), i) as RENTEVAN_RecordsSqlite;
									if (recordsForm.loadingdata)
									{
										CloseForm(recordsForm);
									}
								}
							}
						}
					}
					// A stop with nothing queued ends the chain here.
					if (IsEmptyString(this.PendingMode))
					{
						return;
					}
				}
				else if (AreStringsEqual(array[0].ToString(), GetLocalizedText(9148)))
				{
					this.errorCount = 0;
				}
				// A queued mode restarts at once and skips the month advance, because
				// PrepareExportFolder promotes it and the new dates take over.
				if (!IsEmptyString(this.PendingMode))
				{
					this.PrepareExportFolder();
					return;
				}
				// Modes other than the two form modes continue only while autodownhistory is
				// enabled and PublicData.friends is set.
				if (CompareText(this.ExportMode, GetLocalizedText(152376)) != 0 && CompareText(this.ExportMode, GetLocalizedText(152496)) != 0)
				{
					if (!IsAutoDownloadEnabled(GetSettings()) || ((SolteTro.LR.PublicData)GetPublicData()).friends == null)
					{
						LogDebug(GetLocalizedText(152608));
						return;
					}
				}
				// Exact equality is used here, while DownloadHistory tests only the prefix.
				// Setting EndDate to now makes the next run's wait loop hold for 30 minutes.
				if (AreStringsEqual(this.ExportMode, GetLocalizedText(151772)))
				{
					this.EndDate = GetNow();
				}
				else if (AreDatesDifferent(this.StartDate, DateTime.MinValue) && AreDatesDifferent(this.EndDate, DateTime.MinValue))
				{
					this.StartDate = this.StartDate.AddMonths(1);
					if (this.StartDate.Year > this.EndDate.Year || (this.StartDate.Year == this.EndDate.Year && this.StartDate.Month > this.EndDate.Month))
					{
						this.NotifyHistoryWindows();
						// With nothing queued after a finished range, the session switches to the
						// periodic 151772 mode, with no StartDate and EndDate now.
						if (IsEmptyString(this.PendingMode))
						{
							this.StartDate = DateTime.MinValue;
							this.EndDate = GetNow();
							this.ExportMode = GetLocalizedText(151772);
						}
					}
				}
				// Restarts for the next month, or for the periodic mode, whose run then sits in
				// the wait loop.
				this.PrepareExportFolder();
			}
			catch (Exception ex)
			{
				LogDebug(ConcatTwo(GetLocalizedText(152264), ex.ToString()));
			}
		}

		/// <summary>
		/// Tells listeners that the downloaded range is complete. Open forms named after the mode
		/// get afterdowndata. For modes 152758 and 152848, text 152802 is sent by WM_COPYDATA
		/// (message 74) to a top-level window found by exact title; a missing window cancels the
		/// export instead.
		/// </summary>
		private void NotifyHistoryWindows()
		{
			int num;
			if (AreStringsEqual(this.ExportMode, GetLocalizedText(152376)))
			{
				for (num = 0; num < GetOpenFormCount(GetOpenForms()); num++)
				{
					if (AreStringsEqual(GetControlName(GetOpenForm(GetOpenForms(), num)), GetLocalizedText(152376)))
					{
						RENTEVAN_RecordsSqlite recordsForm = GetOpenForm(GetOpenForms(), num) as RENTEVAN_RecordsSqlite;
						ApplyDownloadData(recordsForm);
					}
				}
			}
			if (AreStringsEqual(this.ExportMode, GetLocalizedText(152496)))
			{
				for (num = 0; num < GetOpenFormCount(GetOpenForms()); num++)
				{
					if (AreStringsEqual(GetControlName(GetOpenForm(GetOpenForms(), num)), GetLocalizedText(152496)))
					{
						ReportFormSqlite reportForm = GetOpenForm(GetOpenForms(), num) as ReportFormSqlite;
						ApplyReportData(reportForm);
					}
				}
			}
			int windowHandle;
			string message;
			byte[] bytes;
			SolteTro.LR.COPYDATASTRUCT copyData = default(SolteTro.LR.COPYDATASTRUCT);
			if (AreStringsEqual(((HistoryExporter)GetExporter()).ExportMode, GetLocalizedText(152758)))
			{
				// The window title is the app name, website id and login name joined by text
				// 62676, so only a window for the same site and login matches.
				windowHandle = SolteTro.LR.MainFrm.FindWindow(null, (string)ConcatStringArray(new string[]
				{
					(string)GetAppName(),
					(string)GetLocalizedText(62676),
					(string)GetWebsiteId(GetSettings()),
					(string)GetLocalizedText(62676),
					(string)GetLoginName(GetSettings())
				}));
				if (windowHandle == 0)
				{
					CancelExportOn(GetExporter());
				}
				else
				{
					message = (string)GetLocalizedText(152802);
					bytes = (byte[])EncodeText(GetDefaultEncoding(), message);
					// dwData is 100; cbData counts the bytes of the message under Encoding.Default
					// plus one for the terminating null, so a 5-byte message gives 6.
					copyData.dwData = ToIntPtr(100);
					copyData.lpData = message;
					copyData.cbData = bytes.Length + 1;
					SolteTro.LR.MainFrm.SendMessage(windowHandle, 74, 0, ref copyData);
				}
			}
			if (!AreStringsEqual(((HistoryExporter)GetExporter()).ExportMode, GetLocalizedText(152848)))
			{
				return;
			}
			// The second target's title is text 152902 followed by website id, separator and login
			// name.
			windowHandle = SolteTro.LR.MainFrm.FindWindow(null, (string)ConcatFour(GetLocalizedText(152902), GetWebsiteId(GetSettings()), GetLocalizedText(62676), GetLoginName(GetSettings())));
			if (windowHandle == 0)
			{
				CancelExportOn(GetExporter());
				return;
			}
			message = (string)GetLocalizedText(152802);
			bytes = (byte[])EncodeText(GetDefaultEncoding(), message);
			copyData.dwData = ToIntPtr(100);
			copyData.lpData = message;
			copyData.cbData = bytes.Length + 1;
			SolteTro.LR.MainFrm.SendMessage(windowHandle, 74, 0, ref copyData);
		}

		/// <summary>
		/// Runs for each ReportProgress call. State-less reports are ignored. Markers 152128 and
		/// 152168 start and stop the ProgressMonitor without reaching the forms. Any other state
		/// must be a string, and it is passed with the percentage to open forms whose name matches
		/// the current mode.
		/// </summary>
		private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (GetUserState(e) == null)
			{
				return;
			}
			if (AreStringsEqual((string)GetUserState(e), GetLocalizedText(152128)))
			{
				ResetRecordSource(GetRecordSource());
				return;
			}
			if (AreStringsEqual((string)GetUserState(e), GetLocalizedText(152168)))
			{
				RefreshRecordSource(GetRecordSource());
				return;
			}
			for (int i = 0; i < GetOpenFormCount(GetOpenForms()); i++)
			{
				if (AreStringsEqual(this.ExportMode, GetLocalizedText(152376)) && AreStringsEqual(GetControlName(GetOpenForm(GetOpenForms(), i)), GetLocalizedText(152376)))
				{
					RENTEVAN_RecordsSqlite recordsForm = GetOpenForm(GetOpenForms(), i) as RENTEVAN_RecordsSqlite;
					ReportDownloadProgress(recordsForm, GetProgressPercentage(e), (string)GetUserState(e));
				}
				if (AreStringsEqual(this.ExportMode, GetLocalizedText(152496)) && AreStringsEqual(GetControlName(GetOpenForm(GetOpenForms(), i)), GetLocalizedText(152496)))
				{
					ReportFormSqlite reportForm = GetOpenForm(GetOpenForms(), i) as ReportFormSqlite;
					ReportReportProgress(reportForm, GetProgressPercentage(e), (string)GetUserState(e));
				}
			}
		}

		/// <summary>
		/// Entry point for a new request. Dates are written at once and the mode is queued. A mode
		/// not starting with 151772 also raises StopRequested, so a running download ends at its
		/// next check and the completion handler starts the queued mode; if the worker is idle,
		/// PrepareExportFolder starts it now.
		/// </summary>
		public static void SetExportParameters(object mode, DateTime startDate, DateTime endDate)
		{
			((HistoryExporter)GetExporter()).StartDate = startDate;
			((HistoryExporter)GetExporter()).EndDate = endDate;
			((HistoryExporter)GetExporter()).PendingMode = mode;
			if (!StartsWithText(mode, GetLocalizedText(151772)))
			{
				((HistoryExporter)GetExporter()).StopRequested = true;
			}
			RunPrepareExportFolder(GetExporter());
		}

		/// <summary>
		/// Returns true when this process may download. Only the first file in the lock folder is
		/// examined. An empty folder, a file with this run's name, or a file whose id and name
		/// match no running process means the claim succeeds, and every file is deleted. Both id
		/// and name must match, so a reused id owned by another program counts as stale.
		/// </summary>
		private bool ClaimExportFolder(string archiveName)
		{
			bool result;
			try
			{
				this.ExportFolder = ConcatFour(GetSpecialFolderPath(Environment.SpecialFolder.Personal), GetLocalizedText(37790), GetDateSegment(), GetLocalizedText(61692));
				if (!DirectoryExists(this.ExportFolder))
				{
					CreateDirectory(this.ExportFolder);
				}
				this.ExportFolder = ConcatThree(this.ExportFolder, GetWebsiteId(GetSettings()), GetLocalizedText(37790));
				if (!DirectoryExists(this.ExportFolder))
				{
					CreateDirectory(this.ExportFolder);
				}
				this.ExportFolder = ConcatTwo(this.ExportFolder, GetLocalizedText(151422));
				if (!DirectoryExists(this.ExportFolder))
				{
					CreateDirectory(this.ExportFolder);
				}
				string[] array = (string[])GetFilePaths(this.ExportFolder);
				if (array.Length == 0)
				{
					result = true;
				}
				else
				{
					string text = array[0];
					// The path comparison ignores case.
					if (CompareTextIgnoreCase(ConcatThree(this.ExportFolder, archiveName, GetLocalizedText(151790)), text, true) == 0)
					{
						string[] array2 = array;
						int i = 0;
						while (i < array2.Length)
						{
							string path = array2[i];
							DeleteFile(path);
							i++;
						}
						result = true;
					}
					else
					{
						string text2 = "";
						string text3 = "";
						StreamReader streamReader = (StreamReader)OpenTextReader(text);
						try
						{
							// Missing lines leave the values empty, and an empty id or name is
							// treated as a stale lock.
							string str = (string)ReadTextLine(streamReader);
							if (str != null)
							{
								text2 = str;
							}
							str = (string)ReadTextLine(streamReader);
							if (str != null)
							{
								text3 = str;
							}
						}
						finally
						{
							if (streamReader != null)
							{
								DisposeResource(streamReader);
							}
						}
						bool flag = false;
						if (!IsEmptyString(text2) && !IsEmptyString(text3))
						{
							Process[] array3 = (Process[])GetProcessList();
							for (int j = 0; j < array3.Length; j++)
							{
								string left = GetProcessId(array3[j]).ToString();
								object left2 = GetProcessName(array3[j]);
								if (AreStringsEqual(left, text2) && AreStringsEqual(left2, text3))
								{
									flag = true;
									break;
								}
							}
						}
						if (flag)
						{
							result = false;
						}
						else
						{
							string[] array4 = array;
							int k = 0;
							while (k < array4.Length)
							{
								string path2 = array4[k];
								if (FileExists(path2))
								{
									DeleteFile(path2);
								}
								k++;
							}
							result = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors go to DownloadHistory's catch, which ends the run as outcome 14732.
				throw ex;
			}
			return result;
		}

		/// <summary>
		/// Only calls RuntimeSupport.Bootstrap.Preload; the constructor calls it before setting up
		/// any state.
		/// </summary>
		internal static void ResetSessionState()
		{
			RuntimeSupport.Bootstrap.Preload();
		}

		internal static void SetWorkerSupportsCancellation(object target, bool value)
		{
			((BackgroundWorker)target).WorkerSupportsCancellation = value;
		}

		internal static void SetWorkerReportsProgress(object target, bool value)
		{
			((BackgroundWorker)target).WorkerReportsProgress = value;
		}

		internal static void AddDoWorkHandler(object target, object handler)
		{
			((BackgroundWorker)target).DoWork += (DoWorkEventHandler)handler;
		}

		internal static void AddRunWorkerCompletedHandler(object target, object handler)
		{
			((BackgroundWorker)target).RunWorkerCompleted += (RunWorkerCompletedEventHandler)handler;
		}

		internal static void AddProgressChangedHandler(object target, object handler)
		{
			((BackgroundWorker)target).ProgressChanged += (ProgressChangedEventHandler)handler;
		}

		internal static void DisposeComponent(object target)
		{
			((Component)target).Dispose();
		}

		internal static bool IsWorkerBusy(object target)
		{
			return ((BackgroundWorker)target).IsBusy;
		}

		internal static object GetSpecialFolderPath(Environment.SpecialFolder folder)
		{
			return Environment.GetFolderPath(folder);
		}

		/// <summary>
		/// Every GetLocalizedText id used above is looked up here by number; all state and command
		/// comparisons depend on these lookups returning the same text each time.
		/// </summary>
		internal static object GetLocalizedText(int id)
		{
			return ResourceHost.ResourceLookup.rU6wnu7gqmO(id);
		}

		internal static object GetDateSegment()
		{
			return ConfigHost2.OnlineState.ROTylHvb0aN();
		}

		internal static object ConcatFour(object first, object second, object third, object fourth)
		{
			return string.Concat((string)first, (string)second, (string)third, (string)fourth);
		}

		internal static bool DirectoryExists(object path)
		{
			return Directory.Exists((string)path);
		}

		internal static object CreateDirectory(object path)
		{
			return Directory.CreateDirectory((string)path);
		}

		internal static object GetSettings()
		{
			return SolteTro.LR.Properties.Settings.Default;
		}

		internal static object GetWebsiteId(object settings)
		{
			return ((SolteTro.LR.Properties.Settings)settings).websiteid;
		}

		internal static object ConcatThree(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}

		internal static object ConcatTwo(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}

		/// <summary>
		/// The value must be a string or null; any other type throws InvalidCastException from the
		/// cast.
		/// </summary>
		internal static bool IsEmptyString(object value)
		{
			return string.IsNullOrEmpty((string)value);
		}

		internal static void StartWorker(object target)
		{
			((BackgroundWorker)target).RunWorkerAsync();
		}

		internal static void CancelWorker(object target)
		{
			((BackgroundWorker)target).CancelAsync();
		}

		internal static object GetInitialStatus()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString423540();
		}

		internal static void ReportProgressWithState(object target, int percent, object state)
		{
			((BackgroundWorker)target).ReportProgress(percent, state);
		}

		internal static object GetCurrentDbFilePath()
		{
			return DBFileUpdate.GetCurrentDBFilePath();
		}

		internal static int GetKeyCount(object keys)
		{
			return ((Dictionary<string, List<TableCorrect>>.KeyCollection)keys).Count;
		}

		internal static object GetFinalStatus()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.jfMFt2resQ7();
		}

		internal static object GetTempDbFilePath()
		{
			return DBFileUpdate.GetTempDBFilePath();
		}

		internal static object GetErrorStatus()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString423408();
		}

		internal static bool FileExists(object path)
		{
			return File.Exists((string)path);
		}

		internal static object GetWarningStatus()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString423584();
		}

		internal static int GetListCount(object list)
		{
			return ((List<TableCorrect>)list).Count;
		}

		internal static int GetDictionaryCount(object dictionary)
		{
			return ((Dictionary<int, int>)dictionary).Count;
		}

		internal static int GetIdCount(object list)
		{
			return ((List<int>)list).Count;
		}

		internal static object ConcatArray(object values)
		{
			return string.Concat((object[])values);
		}

		internal static void LogDebug(object message)
		{
			SolteTro.LR.DebugLogger.debug((string)message);
		}

		internal static object GetCompleteStatus()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.M9EFtpKwLE9();
		}

		internal static object GetDownloadStatus()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString423474();
		}

		/// <summary>
		/// File.Delete does not throw when the file is absent, but it does throw when the directory
		/// is missing.
		/// </summary>
		internal static void DeleteFile(object path)
		{
			File.Delete((string)path);
		}

		internal static void MoveFile(object source, object destination)
		{
			File.Move((string)source, (string)destination);
		}

		internal static object GetHistoryStatus()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString423496();
		}

		internal static object ConcatStringArray(object values)
		{
			return string.Concat((string[])values);
		}

		internal static void ReportProgressOnly(object target, int percent)
		{
			((BackgroundWorker)target).ReportProgress(percent);
		}

		internal static object GetCurrentThread()
		{
			return System.Threading.Thread.CurrentThread;
		}

		internal static object GetLanguage(object settings)
		{
			return ((SolteTro.LR.Properties.Settings)settings).lng;
		}

		internal static object GetLocalizedCulture(object language)
		{
			return Access.BrowserStartupHelper.GetDefaultSettingValue(language);
		}

		internal static void SetUiCulture(object thread, object culture)
		{
			((System.Threading.Thread)thread).CurrentUICulture = (CultureInfo)culture;
		}

		internal static bool DatesEqual(DateTime first, DateTime second)
		{
			return first == second;
		}

		/// <summary>
		/// DoWorkEventArgs derives from CancelEventArgs; setting Cancel makes the completion
		/// arguments report Cancelled, which the completion handler checks first.
		/// </summary>
		internal static void SetCancel(object args, bool value)
		{
			((CancelEventArgs)args).Cancel = value;
		}

		internal static bool IsCancellationPending(object target)
		{
			return ((BackgroundWorker)target).CancellationPending;
		}

		internal static object GetPublicData()
		{
			return SolteTro.LR.PublicData.Instance;
		}

		internal static bool CanAutoDownloadHistory(object publicData)
		{
			return ((SolteTro.LR.PublicData)publicData).CanAutoDownHistory();
		}

		internal static void SleepMs(int milliseconds)
		{
			System.Threading.Thread.Sleep(milliseconds);
		}

		/// <summary>
		/// This uses the culture-sensitive StartsWith overload; a null text throws
		/// NullReferenceException.
		/// </summary>
		internal static bool StartsWithText(object text, object prefix)
		{
			return ((string)text).StartsWith((string)prefix);
		}

		internal static DateTime GetNow()
		{
			return DateTime.Now;
		}

		internal static bool IsAfter(DateTime first, DateTime second)
		{
			return first > second;
		}

		internal static Guid CreateNewGuid()
		{
			return Guid.NewGuid();
		}

		/// <summary>
		/// Result travels to the completion handler, which casts it to object[].
		/// </summary>
		internal static void SetWorkerResult(object args, object result)
		{
			((DoWorkEventArgs)args).Result = result;
		}

		/// <summary>
		/// File.CreateText overwrites an existing file and writes UTF-8.
		/// </summary>
		internal static object CreateTextWriter(object path)
		{
			return File.CreateText((string)path);
		}

		internal static object GetCurrentProcessHandle()
		{
			return Process.GetCurrentProcess();
		}

		internal static int GetProcessId(object process)
		{
			return ((Process)process).Id;
		}

		internal static object GetProcessName(object process)
		{
			return ((Process)process).ProcessName;
		}

		internal static void WriteTextLine(object writer, object line)
		{
			((TextWriter)writer).WriteLine((string)line);
		}

		internal static void FlushWriter(object writer)
		{
			((TextWriter)writer).Flush();
		}

		internal static void CloseWriter(object writer)
		{
			((TextWriter)writer).Close();
		}

		internal static void DisposeResource(object resource)
		{
			((IDisposable)resource).Dispose();
		}

		internal static object GetDateFormat()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString422110();
		}

		internal static object GetHistoryUrl()
		{
			return SolteTro.LR.SettingsManage.GetHistoryURL();
		}

		internal static bool StartsWithComparison(object text, object prefix, StringComparison comparison)
		{
			return ((string)text).StartsWith((string)prefix, comparison);
		}

		internal static void SetTimeout(object handler, int value)
		{
			((HttpHandler)handler).Timeout = value;
		}

		internal static void SetPostMode(object handler, int value)
		{
			((HttpHandler)handler).PostMode = value;
		}

		internal static void SetKeepAlive(object handler, bool value)
		{
			((HttpHandler)handler).KeepAlive = value;
		}

		internal static void AddPostField(object handler, object key, object value)
		{
			((HttpHandler)handler).AddPostKey((string)key, (string)value);
		}

		internal static object EncryptValue(object value, object key)
		{
			return CommonClass.LREncrypt.Encrypt((string)value, (string)key);
		}

		internal static object GetDayRecords(DateTime date)
		{
			return DataImport.ColorKindImporter.QueryRecordsByDate(date);
		}

		internal static int ParseInt(object value)
		{
			return SolteTro.CheckData.Check_Int(value);
		}

		internal static void WriteObjectLine(object writer, object value)
		{
			((TextWriter)writer).WriteLine(value);
		}

		/// <summary>
		/// Ordinal comparison of the two casts; two nulls compare equal.
		/// </summary>
		internal static bool AreStringsEqual(object first, object second)
		{
			return (string)first == (string)second;
		}

		internal static object GetSerialInfo(object publicData)
		{
			return ((SolteTro.LR.PublicData)publicData).GetSNInfo();
		}

		internal static bool CompressStream(object source, object destination)
		{
			return SolteTro.ZipClass.CompressStream((Stream)source, (Stream)destination);
		}

		internal static bool UploadZipFile(object handler, object name, object stream)
		{
			return ((HttpHandler)handler).AddPostZipFile((string)name, (Stream)stream);
		}

		internal static int IndexOfText(object text, object value)
		{
			return ((string)text).IndexOf((string)value);
		}

		/// <summary>
		/// Culture-sensitive comparison; callers treat 0 as equal, and null sorts before any
		/// string.
		/// </summary>
		internal static int CompareText(object first, object second)
		{
			return string.Compare((string)first, (string)second);
		}

		internal static int GetOnlineOperatorCount3(object publicData)
		{
			return ((SolteTro.LR.PublicData)publicData).GetOnlineOperatorCount();
		}

		internal static object GetEncryptionKey()
		{
			return Access.BrowserStartupHelper.ReadConfigValue();
		}

		internal static object GetUrlStream6(object handler, object url)
		{
			return ((HttpHandler)handler).GetUrlStream((string)url);
		}

		internal static bool HasError(object handler)
		{
			return ((HttpHandler)handler).Error;
		}

		internal static object GetErrorMessage(object handler)
		{
			return ((HttpHandler)handler).ErrorMsg;
		}

		internal static object GetHeaders(object handler)
		{
			return ((HttpHandler)handler).Headers;
		}

		/// <summary>
		/// The collection indexer returns null for a missing header, which the callers then see as
		/// empty or as a failed parse.
		/// </summary>
		internal static object GetHeaderValue(object headers, object name)
		{
			return ((NameValueCollection)headers)[(string)name];
		}

		internal static bool EndsWithText(object text, object suffix)
		{
			return ((string)text).EndsWith((string)suffix);
		}

		internal static object GetWebResponse(object handler)
		{
			return ((HttpHandler)handler).WebResponse;
		}

		internal static long GetContentLength(object response)
		{
			return ((WebResponse)response).ContentLength;
		}

		internal static object GetUtf8Encoding()
		{
			return Encoding.UTF8;
		}

		internal static object GetBaseStream(object reader)
		{
			return ((StreamReader)reader).BaseStream;
		}

		/// <summary>
		/// Returns 0 at end of stream, which is what ends the chunk loop.
		/// </summary>
		internal static int ReadBytes(object stream, object buffer, int offset, int count)
		{
			return ((Stream)stream).Read((byte[])buffer, offset, count);
		}

		internal static void CopyArray(object source, long sourceIndex, object destination, long destinationIndex, long length)
		{
			Array.Copy((Array)source, sourceIndex, (Array)destination, destinationIndex, length);
		}

		/// <summary>
		/// Convert.ToInt32 throws OverflowException beyond the int range.
		/// </summary>
		internal static int ToPercent(long value)
		{
			return Convert.ToInt32(value);
		}

		internal static void CloseReader(object reader)
		{
			((TextReader)reader).Close();
		}

		/// <summary>
		/// IEEERemainder rounds the quotient to the nearest even integer, so 30 by 20 gives -10 and
		/// 50 by 20 gives 10; the result is 0 only for exact multiples of 20.
		/// </summary>
		internal static double GetRemainder(double dividend, double divisor)
		{
			return Math.IEEERemainder(dividend, divisor);
		}

		internal static object GetProgressFormat()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString422088();
		}

		internal static object FormatText(object format, object args)
		{
			return string.Format((string)format, (object[])args);
		}

		internal static bool AreStringsDifferent(object first, object second)
		{
			return (string)first != (string)second;
		}

		internal static bool ExpandZipBytes(object data, object destination)
		{
			return SolteTro.ZipClass.ExpandBytes((byte[])data, (Stream)destination);
		}

		internal static void SetPosition(object stream, long position)
		{
			((Stream)stream).Position = position;
		}

		internal static object GetProgressMessage()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString424808();
		}

		internal static long ParseLong(object value)
		{
			return SolteTro.CheckData.Check_Long(value);
		}

		internal static object FormatDateArgs(DateTime date, object args)
		{
			return DataImport.ColorKindImporter.FindValueByDate(date, args);
		}

		internal static void CloseStream(object stream)
		{
			((Stream)stream).Close();
		}

		internal static void CopyStream(object destination, object source)
		{
			SolteTro.ZipClass.StreamCopy((Stream)destination, (Stream)source);
		}

		internal static void OpenZipFile(object zipFile, object path)
		{
			((C1ZipFile)zipFile).Open((string)path);
		}

		internal static object GetZipEntries(object zipFile)
		{
			return ((C1ZipFile)zipFile).Entries;
		}

		internal static int GetZipEntryCount(object entries)
		{
			return ((C1ZipEntryCollection)entries).Count;
		}

		internal static object GetZipEntry(object entries, int index)
		{
			return ((C1ZipEntryCollection)entries)[index];
		}

		internal static object OpenEntryReader(object entry)
		{
			return ((C1ZipEntry)entry).OpenReader();
		}

		internal static object FormatDateStamp(DateTime date, object args)
		{
			return DataImport.ColorKindImporter.FindNameByDate(date, args);
		}

		internal static object ReadNextRecord(object stream)
		{
			return DataImport.ColorKindImporter.ImportRecords(stream);
		}

		internal static object FormatRecordDate(DateTime date, object args)
		{
			return DataImport.ColorKindImporter.FindCodeByDate(date, args);
		}

		internal static object CloseLogFile(object stream)
		{
			return DataImport.ColorKindImporter.ImportHistoryFromStream(stream);
		}

		internal static object FormatNoteDate(DateTime date, object args)
		{
			return DataImport.ColorKindImporter.ReadFirstValue(date, args);
		}

		internal static object FlushStream(object stream)
		{
			return DataImport.ColorKindImporter.ReadStampFile(stream);
		}

		internal static object FormatWarningDate(DateTime date, object args)
		{
			return DataImport.ColorKindImporter.ReadLatestValue(date, args);
		}

		internal static object GetExceptionMessage(object exception)
		{
			return ((Exception)exception).Message;
		}

		internal static bool IsCancelled(object args)
		{
			return ((AsyncCompletedEventArgs)args).Cancelled;
		}

		internal static object GetAsyncError(object args)
		{
			return ((AsyncCompletedEventArgs)args).Error;
		}

		internal static object GetWorkerResult(object args)
		{
			return ((RunWorkerCompletedEventArgs)args).Result;
		}

		internal static object GetOpenForms()
		{
			return Application.OpenForms;
		}

		internal static object GetOpenForm(object forms, int index)
		{
			return ((FormCollection)forms)[index];
		}

		internal static object GetControlName(object control)
		{
			return ((Control)control).Name;
		}

		internal static void ReportDownloadTimeError(object form)
		{
			((RENTEVAN_RecordsSqlite)form).downloadtimeerr();
		}

		/// <summary>
		/// FormCollection derives from ReadOnlyCollectionBase, so this cast gives the open form
		/// count.
		/// </summary>
		internal static int GetOpenFormCount(object forms)
		{
			return ((System.Collections.ReadOnlyCollectionBase)forms).Count;
		}

		internal static void ReportDownloadError(object form, object message)
		{
			((RENTEVAN_RecordsSqlite)form).afterdownerr((string)message);
		}

		internal static void ReportReportFormError(object form, object message)
		{
			((ReportFormSqlite)form).afterdownerr((string)message);
		}

		internal static void CloseForm(object form)
		{
			((Form)form).Close();
		}

		internal static bool AreDatesDifferent(DateTime first, DateTime second)
		{
			return first != second;
		}

		internal static bool IsAutoDownloadEnabled(object settings)
		{
			return ((SolteTro.LR.Properties.Settings)settings).autodownhistory;
		}

		internal static void ApplyDownloadData(object form)
		{
			((RENTEVAN_RecordsSqlite)form).afterdowndata();
		}

		internal static void ApplyReportData(object form)
		{
			((ReportFormSqlite)form).afterdowndata();
		}

		internal static object GetExporter()
		{
			return GetInstance();
		}

		internal static object GetAppName()
		{
			return CatalogHost.CatalogSource.Olc3OtJpjrN();
		}

		internal static object GetLoginName(object settings)
		{
			return ((SolteTro.LR.Properties.Settings)settings).loginname;
		}

		/// <summary>
		/// On .NET Framework this is the system ANSI code page; its byte count sets cbData for
		/// WM_COPYDATA.
		/// </summary>
		internal static object GetDefaultEncoding()
		{
			return Encoding.Default;
		}

		internal static object EncodeText(object encoding, object text)
		{
			return ((Encoding)encoding).GetBytes((string)text);
		}

		internal static IntPtr ToIntPtr(int value)
		{
			return (IntPtr)value;
		}

		internal static void CancelExportOn(object exporter)
		{
			((HistoryExporter)exporter).CancelExport();
		}

		internal static object GetUserState(object args)
		{
			return ((ProgressChangedEventArgs)args).UserState;
		}

		internal static object GetRecordSource()
		{
			return ProgressMonitoring.ProgressMonitor.GetInstance();
		}

		/// <summary>
		/// Marker 152128 reaches this and calls ProgressMonitor.Start.
		/// </summary>
		internal static void ResetRecordSource(object monitor)
		{
			((ProgressMonitoring.ProgressMonitor)monitor).Start();
		}

		/// <summary>
		/// Marker 152168 reaches this and calls ProgressMonitor.Stop.
		/// </summary>
		internal static void RefreshRecordSource(object monitor)
		{
			((ProgressMonitoring.ProgressMonitor)monitor).Stop();
		}

		internal static int GetProgressPercentage(object args)
		{
			return ((ProgressChangedEventArgs)args).ProgressPercentage;
		}

		internal static void ReportDownloadProgress(object form, int percent, object message)
		{
			((RENTEVAN_RecordsSqlite)form).downprogress(percent, (string)message);
		}

		internal static void ReportReportProgress(object form, int percent, object message)
		{
			((ReportFormSqlite)form).downprogress(percent, (string)message);
		}

		internal static void RunPrepareExportFolder(object exporter)
		{
			((HistoryExporter)exporter).PrepareExportFolder();
		}

		/// <summary>
		/// Directory.GetFiles lists only files, not subfolders, so the temporary zip one level up
		/// is never included.
		/// </summary>
		internal static object GetFilePaths(object path)
		{
			return Directory.GetFiles((string)path);
		}

		internal static int CompareTextIgnoreCase(object first, object second, bool ignoreCase)
		{
			return string.Compare((string)first, (string)second, ignoreCase);
		}

		internal static object OpenTextReader(object path)
		{
			return File.OpenText((string)path);
		}

		/// <summary>
		/// Returns null at end of file, which ClaimExportFolder turns into an empty value.
		/// </summary>
		internal static object ReadTextLine(object reader)
		{
			return ((TextReader)reader).ReadLine();
		}

		internal static object GetProcessList()
		{
			return Process.GetProcesses();
		}

		internal static CorrectType GetCorrectType(object correct)
		{
			return ((TableCorrect)correct).Type;
		}

		internal static object GetColumnName(object correct)
		{
			return ((TableCorrect)correct).Column;
		}

		internal static object GetDbColumnName(object column)
		{
			return ((DBColumn)column).name;
		}
	}
}
