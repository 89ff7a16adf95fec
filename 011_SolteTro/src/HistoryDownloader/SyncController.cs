/*
 * Downloads history data from a server one month at a time on a BackgroundWorker and imports each
 * response locally. ScheduleDownload builds the per-website folder and starts the worker. OnDoWork
 * first applies schema corrections reported by DBFileUpdate to the database file. DownloadHistory
 * then posts compressed requests in a step loop driven by response headers and imports each body.
 * The worker's Result, an object array led by a status string, drives OnRunWorkerCompleted, which
 * updates errorCount, notifies open forms, moves StartDate on by a month and schedules the next
 * run. Callers steer runs through the public fields, mostly via SetDownloadRange on the shared
 * instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace HistoryDownloader
{
	/// <summary>
	/// Normally reached through GetOrCreateInstance. The public fields carry state between runs:
	/// callers and the completion handler write them on one thread, and the worker reads them on
	/// another.
	/// </summary>
	internal class SyncController
	{
		/// <summary>
		/// Held as object and cast on every read in GetOrCreateInstance. If SetInstance stores
		/// anything other than a SyncController, that cast throws InvalidCastException.
		/// </summary>
		private static object instance;

		/// <summary>
		/// The single worker created in the constructor. Its IsBusy flag is what makes
		/// ScheduleDownload ignore calls while a run is in progress.
		/// </summary>
		private object backgroundWorker;

		/// <summary>
		/// Set to 20 when the worker throws or when an error result's second element matches one
		/// looked-up value. Incremented for other error results, and reset to 0 on a stop result or
		/// a normal finish.
		/// </summary>
		private int errorCount;

		/// <summary>
		/// Polled by DownloadHistory in the wait loop, before each request, after the retry sleep
		/// and while reading a response body. It is cleared once before the step loop starts and
		/// again in the completion handler on a stop result.
		/// </summary>
		public bool StopRequested;

		/// <summary>
		/// Compared with looked-up strings to pick behaviour. A value starting with
		/// LookupString(151772) enables the wait loop and the alternate URL suffix. An exact match
		/// with LookupString(69834) or LookupString(152496) routes progress and errors to the form
		/// whose Name equals that string.
		/// </summary>
		public object DownloadMode;

		/// <summary>
		/// A mode queued by SetDownloadRange. It is moved into DownloadMode and cleared just before
		/// a run starts, so only the latest queued value survives: a second call before the move
		/// overwrites the first.
		/// </summary>
		public object PendingRequest;

		/// <summary>
		/// Read from a response header on the initial step only. It is displayed as TotalCount + 3
		/// in progress text and compared with CompletedCount to decide whether the batch step
		/// repeats.
		/// </summary>
		public int TotalCount;

		/// <summary>
		/// Set from a response header on each batch step, then incremented once by each of the
		/// three later steps.
		/// </summary>
		public int CompletedCount;

		/// <summary>
		/// Taken from element 7 of the local records. When it equals CompletedCount, the importer
		/// receives TotalRecords as its second argument, otherwise 0.
		/// </summary>
		public int RecordCount;

		/// <summary>
		/// Taken from element 0 of the local records and sent to the server on batch steps
		/// alongside elements 8 and 7.
		/// </summary>
		public int TotalRecords;

		/// <summary>
		/// The current month formatted with GetDateFormat. It is the last argument of every
		/// progress text.
		/// </summary>
		public object DateText;

		/// <summary>
		/// Rebuilt by ScheduleDownload and again by TryAcquireLock. It names the folder that holds
		/// only lock files; TryAcquireLock treats every file found there as a lock.
		/// </summary>
		public object DbPath;

		/// <summary>
		/// A fresh Guid string per run that names this run's lock file. It is emptied after the
		/// completion handler deletes that file.
		/// </summary>
		public object TempFileName;

		/// <summary>
		/// Seconds to wait before certain requests, taken from the online operator count and capped
		/// at 10 when used.
		/// </summary>
		public int RetryDelay;

		/// <summary>
		/// DateTime.MinValue means unset. When set, it supplies the month to download and is moved
		/// on by one month after each run in a ranged download.
		/// </summary>
		public DateTime StartDate;

		/// <summary>
		/// Upper bound of a ranged download, compared by year and month only. In auto mode it holds
		/// the time of the last run, which the wait loop extends by 30 minutes.
		/// </summary>
		public DateTime EndDate;

		/// <summary>
		/// Creates the controller on first call and returns the same object afterwards, until
		/// SetInstance replaces it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), System.Runtime.CompilerServices.SpecialName]
		public static SyncController GetOrCreateInstance()
		{
			if (instance == null)
			{
				instance = new SyncController();
			}
			return (SyncController)instance;
		}

		/// <summary>
		/// Storing null makes the next GetOrCreateInstance build a new controller. That controller
		/// gets a new worker with its own event handlers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), System.Runtime.CompilerServices.SpecialName]
		public static void SetInstance(object value)
		{
			instance = value;
		}

		/// <summary>
		/// Counters start at zero and the string fields start as empty strings, so IsEmptyString
		/// and string casts in the completion handler work before any run. DownloadMode and
		/// PendingRequest stay null until a caller sets them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SyncController()
		{
			TotalCount = 0;
			CompletedCount = 0;
			RecordCount = 0;
			TotalRecords = 0;
			DateText = "";
			DbPath = "";
			TempFileName = "";
			RetryDelay = 0;
			backgroundWorker = new BackgroundWorker();
			// CancelAsync throws InvalidOperationException unless cancellation support is on, so
			// CancelWorker depends on this setting.
			SetSupportsCancellation(backgroundWorker, true);
			// ReportProgress throws InvalidOperationException unless progress reporting is on.
			// Every progress call made by the worker depends on this.
			SetReportsProgress(backgroundWorker, true);
			// OnDoWork runs on a thread-pool thread. The completed and progress handlers are
			// raised through the synchronization context captured when RunWorkerAsync is called,
			// which lets them touch open forms.
			AddDoWorkHandler(backgroundWorker, new DoWorkEventHandler(OnDoWork));
			AddRunWorkerCompletedHandler(backgroundWorker, new RunWorkerCompletedEventHandler(OnRunWorkerCompleted));
			AddProgressChangedHandler(backgroundWorker, new ProgressChangedEventHandler(OnProgressChanged));
		}

		/// <summary>
		/// Does nothing while the worker is busy. A queued PendingRequest is not lost in that case,
		/// because the completion handler calls this method again whenever PendingRequest is
		/// non-empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ScheduleDownload()
		{
			if (IsWorkerBusy(backgroundWorker))
			{
				return;
			}
			// The folder path is built in three stages, and each missing level is created before
			// the next piece is appended. The pieces come from the user's Personal folder,
			// GetPathSegment, the website id in settings and looked-up strings.
			DbPath = ConcatFour(GetFolderPath(Environment.SpecialFolder.Personal), LookupString(37790), GetPathSegment(), LookupString(61692));
			if (!DirectoryExists(DbPath))
			{
				CreateDirectory(DbPath);
			}
			DbPath = ConcatThree(DbPath, GetWebsiteId(GetSettings()), LookupString(37790));
			if (!DirectoryExists(DbPath))
			{
				CreateDirectory(DbPath);
			}
			DbPath = ConcatTwo(DbPath, LookupString(151422));
			if (!DirectoryExists(DbPath))
			{
				CreateDirectory(DbPath);
			}
			// The queued mode is promoted just before the worker starts, so the run sees the
			// newest request and the queue is empty again for the next caller.
			if (!IsEmptyString(PendingRequest))
			{
				DownloadMode = PendingRequest;
				PendingRequest = null;
			}
			// The busy check above is what keeps RunWorkerAsync from throwing
			// InvalidOperationException for a second concurrent start.
			StartWorker(backgroundWorker);
		}

		/// <summary>
		/// Only asks the worker to stop. The run notices the request through CancellationPending in
		/// the wait loop and in the body read loop, and then marks itself cancelled. Any exception
		/// from the request is swallowed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CancelWorker()
		{
			try
			{
				if (IsWorkerBusy(backgroundWorker))
				{
					RequestCancel(backgroundWorker);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Runs on the worker thread. If Compare reports no corrections, the download starts at
		/// once. Otherwise a corrected copy of the database is built at the temp path and swapped
		/// in for the current file, and only then does the download run. An exception anywhere in
		/// the correction part is logged, and the download is skipped for this run with the
		/// worker's Result left unset.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnDoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;
			ReportWorkerProgress(worker, 5, GetStartingMessage());
			string dbFilePath = (string)GetCurrentDbFilePath();
			// Returns a map from a string key to the list of corrections for it. A null map and an
			// empty map are treated the same way.
			Dictionary<string, List<SolteTro.LR.HistoryData.TableCorrect>> corrections = SolteTro.LR.HistoryData.DBFileUpdate.Compare(dbFilePath);
			if (corrections == null || GetKeyCount(corrections.Keys) == 0)
			{
				ReportWorkerProgress(worker, 0, GetReadingMessage());
				DownloadHistory(worker, e);
				return;
			}
			try
			{
				// Progress values 5, 10, 20, 95, 97 and 100 mark the stages of the correction pass
				// before the bar is reset for the download.
				string tempFilePath = (string)GetTempDbFilePath();
				ReportWorkerProgress(worker, 10, GetSavingMessage());
				// Carry runs only when no temp file exists yet, so a temp file already present
				// from an earlier run is used as it stands rather than rebuilt.
				if (!FileExists(tempFilePath))
				{
					SolteTro.LR.HistoryData.DBFileUpdate.Carry(dbFilePath, corrections);
				}
				// If Carry produced no temp file, the swap is skipped, and the download still runs
				// against the existing database file.
				if (FileExists(tempFilePath))
				{
					ReportWorkerProgress(worker, 20, GetDoneMessage());
					bool needsVisitorUpdate = false;
					// The visitor update runs only when the corrections under one particular key
					// include both a type-0 match for the first column name and a type-0 match for
					// the second.
					if (corrections != null && corrections.ContainsKey((string)LookupString(151444)))
					{
						List<SolteTro.LR.HistoryData.TableCorrect> columnCorrections = corrections[(string)LookupString(151444)];
						needsVisitorUpdate = columnCorrections != null && GetListCount(columnCorrections) > 0 && columnCorrections.Find(MatchesFirstColumn) != null && columnCorrections.Find(MatchesSecondColumn) != null;
					}
					if (needsVisitorUpdate)
					{
						// Contacts and mistake chats are both read from the temp copy, so the
						// update works on the corrected file before it replaces the current one.
						Dictionary<int, int> contacts = SolteTro.LR.HistoryData.DBFileUpdate.GetContactList(tempFilePath, worker);
						List<int> mistakeChats = SolteTro.LR.HistoryData.DBFileUpdate.GetMistakeChatList(tempFilePath, worker);
						int updated = SolteTro.LR.HistoryData.DBFileUpdate.UpdateVisitors(tempFilePath, contacts, mistakeChats, worker);
						object[] array = new object[9];
						array[0] = LookupString(151464);
						array[1] = GetDictionaryCount(contacts);
						array[2] = LookupString(151540);
						array[3] = GetIntListCount(mistakeChats);
						array[4] = LookupString(151588);
						array[5] = updated;
						array[6] = LookupString(151620);
						// Logged as True when the update count equals contacts plus mistake chats.
						// For example, 12 contacts and 3 chats with 15 updated rows log True, and
						// 14 updated rows log False.
						array[7] = (GetDictionaryCount(contacts) + GetIntListCount(mistakeChats) == updated).ToString();
						array[8] = LookupString(151652);
						LogDebug(ConcatObjects(array));
					}
					ReportWorkerProgress(worker, 95, GetSummaryMessage());
					ReportWorkerProgress(worker, 97, GetFinishMessage());
					// File.Move throws IOException when the destination already exists, so the
					// current file is deleted first. Between these two calls no database file
					// exists at that path.
					DeleteFile(dbFilePath);
					MoveFile(tempFilePath, dbFilePath);
					ReportWorkerProgress(worker, 100, GetFailedMessage());
					string[] lines = new string[5];
					lines[0] = (string)LookupString(151660);
					// Logs True only when the temp file has gone and the database file is present,
					// which is how the log confirms that the swap completed.
					lines[1] = (!FileExists(GetTempDbFilePath()) && FileExists(GetCurrentDbFilePath())).ToString();
					lines[2] = (string)LookupString(151706);
					lines[3] = (string)GetTempDbFilePath();
					lines[4] = (string)LookupString(46750);
					LogDebug(ConcatStrings(lines));
				}
				// The bar is reset so the download's percentages start from zero rather than from
				// the 100 left by the correction pass.
				ReportPercentProgress(worker, 0);
				DownloadHistory(worker, e);
			}
			catch (Exception ex)
			{
				// An exception here also skips the download, because the DownloadHistory call sits
				// inside this try.
				LogDebug(ConcatTwo(LookupString(151736), ex.ToString()));
			}
		}

		/// <summary>
		/// Runs one month's download. The Result is an object array: element 0 is a looked-up
		/// status key and element 1 the month, or the current time after an exception. An optional
		/// element 2 holds detail text or the last response status. Every return path either sets
		/// Cancel or sets a Result, and the finally block always sends the marker that restarts the
		/// report poller and closes any open reader.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DownloadHistory(BackgroundWorker worker, DoWorkEventArgs e)
		{
			StreamReader reader = null;
			// The UI culture of the worker thread is taken from the language setting, so localized
			// progress text follows the user's choice. This line sits before the try block, so an
			// invalid culture name surfaces as a worker error.
			SetCurrentUICulture(GetCurrentThread(), new CultureInfo((string)GetCultureInfo(GetLanguage(GetSettings()))));
			try
			{
				Zoos_Http.HttpHandler handler = null;
				// With both dates unset there is nothing to download. The run is marked cancelled,
				// and the completion handler then returns without scheduling another run.
				if (DateEquals(StartDate, DateTime.MinValue) && DateEquals(EndDate, DateTime.MinValue))
				{
					SetCancel(e, true);
					return;
				}
				// In auto mode with no StartDate, the loop polls every 2 seconds until the current
				// time passes EndDate plus 30 minutes. For example, with EndDate at 10:00 the
				// request goes out after 10:30. The completion handler sets EndDate to the current
				// time after each auto run, which spaces auto runs about half an hour apart.
				while (StartsWithText(DownloadMode, LookupString(151772)) && DateEquals(StartDate, DateTime.MinValue) && IsAfter(EndDate.AddMinutes(30d), GetNow()))
				{
					if (IsCancellationPending(worker))
					{
						SetCancel(e, true);
						return;
					}
					// If auto download is no longer allowed, the run ends as cancelled, which also
					// stops the completion handler from rescheduling.
					if (!CanAutoDownloadHistory(GetPublicData()))
					{
						SetCancel(e, true);
						return;
					}
					// A stop request ends the wait early so that a newly queued request can start
					// at once, and the queued mode replaces the current one first.
					if (StopRequested)
					{
						if (!IsEmptyString(PendingRequest))
						{
							DownloadMode = PendingRequest;
							PendingRequest = null;
						}
						break;
					}
					SleepThread(2000);
				}
				// The flag is cleared before the step loop, so a stop request that arrives before
				// this point only shortens the wait and does not end the run.
				if (StopRequested)
				{
					if (!IsEmptyString(PendingRequest))
					{
						DownloadMode = PendingRequest;
						PendingRequest = null;
					}
					StopRequested = false;
				}
				// The month comes from StartDate, or from EndDate when StartDate is unset, and is
				// moved to the first day at midnight. For example, the 17th of a month at 14:05
				// becomes the 1st of that month at 00:00.
				DateTime month = StartDate;
				if (DateEquals(month, DateTime.MinValue))
				{
					month = EndDate;
				}
				month = new DateTime(month.Year, month.Month, 1);
				// A fresh name per run, so this run's lock file never collides with a file left by
				// another run.
				TempFileName = NewGuid().ToString();
				// If another live process holds the lock, the run returns the same status key as a
				// normal finish, so the completion handler treats it the same way.
				if (!TryAcquireLock((string)TempFileName))
				{
					SetWorkerResult(e, new object[] { LookupString(9148), month });
					return;
				}
				// The lock file holds the process id on its first line and the process name on its
				// second, which is the order TryAcquireLock reads them back in.
				StreamWriter lockWriter = (StreamWriter)CreateTextFile(ConcatThree(DbPath, TempFileName, LookupString(151790)));
				try
				{
					int processId = GetProcessId(GetCurrentProcess());
					string processIdText = processId.ToString();
					string processName = (string)GetProcessName(GetCurrentProcess());
					WriteLine4(lockWriter, processIdText);
					WriteLine4(lockWriter, processName);
					FlushWriter(lockWriter);
					CloseWriter(lockWriter);
				}
				finally
				{
					if (lockWriter != null)
					{
						DisposeObject(lockWriter);
					}
				}
				// When this flag is set, the run ends with the normal-finish status before any
				// request is made.
				if (Access.BrowserStartupHelper.AllowInsecure)
				{
					SetWorkerResult(e, new object[] { LookupString(9148), month });
					return;
				}
				// The counters are reset for each month, so progress text and the RecordCount and
				// CompletedCount comparison do not carry over from the previous month.
				TotalCount = 0;
				CompletedCount = 0;
				RecordCount = 0;
				TotalRecords = 0;
				DateText = month.ToString((string)GetDateFormat());
				string status = null;
				string baseUrl = string.Empty;
				// The base URL is chosen once per run: first historyurl, then GetHistoryUrl. If
				// GetHistoryUrl returns an empty value, or one that starts with neither of two
				// looked-up prefixes (compared ignoring case), serverurl is used instead.
				baseUrl = ((SolteTro.LR.PublicData)GetPublicData()).historyurl;
				// The loop moves through steps: one or more batch steps, then the steps named by
				// LookupString(36802), LookupString(60374) and LookupString(151822), and it ends
				// at LookupString(152090). A response status can also move the step directly to
				// any of these.
				string step = (string)LookupString(151808);
				while (NotEquals(step, LookupString(152090)))
				{
					if (StopRequested)
					{
						SetWorkerResult(e, new object[] { LookupString(14716), month });
						return;
					}
					if (IsEmptyString(baseUrl))
					{
						baseUrl = (string)GetHistoryUrl();
						if (IsEmptyString(baseUrl) || (!StartsWithComparison(baseUrl, LookupString(2054), StringComparison.OrdinalIgnoreCase) && !StartsWithComparison(baseUrl, LookupString(2072), StringComparison.OrdinalIgnoreCase)))
						{
							baseUrl = ((SolteTro.LR.PublicData)GetPublicData()).serverurl;
						}
					}
					// One handler is created per run and reused with keep-alive on, so later steps
					// can share the connection. Its timeout is set to 180 and its post mode to 2.
					if (handler == null)
					{
						handler = new Zoos_Http.HttpHandler();
						SetTimeout(handler, 180);
						SetPostMode(handler, 2);
						SetKeepAlive(handler, true);
					}
					else
					{
						// On reuse, the post key named by LookupString(14614) is given an empty
						// value before the next request body is attached.
						AddPostKey6(handler, LookupString(14614), "");
					}
					// The request body is plain lines in a fixed order: encrypted site id,
					// encrypted month ticks, the step name, three step-specific lines, an empty
					// line and the serial info. Changing the order or the count of these lines
					// shifts every field that follows.
					MemoryStream requestStream = new MemoryStream();
					try
					{
						StreamWriter requestWriter = new StreamWriter(requestStream);
						try
						{
							// The site id and the month ticks are both encrypted with AgentName as
							// the second argument.
							WriteLine4(requestWriter, EncryptText(SolteTro.LR.PublicData.siteid, Access.BrowserStartupHelper.AgentName));
							WriteLine4(requestWriter, EncryptText(month.Ticks.ToString(), Access.BrowserStartupHelper.AgentName));
							WriteLine4(requestWriter, step);
							// Local records for the month are read on every iteration, so each
							// step sends current figures. A null result ends the run with an error
							// status.
							object[] records = (object[])ReadHistoryData(month);
							if (records == null)
							{
								SetWorkerResult(e, new object[] { LookupString(14732), month, LookupString(63528) });
								return;
							}
							if (Access.BrowserStartupHelper.AllowInsecure)
							{
								SetWorkerResult(e, new object[] { LookupString(9148), month });
								return;
							}
							// Each step sends two or three of the record elements: batch steps
							// send elements 8, 0 and 7, and the later steps send 2 and 1, 6 and 5,
							// or 4 and 3. The two-element steps add an empty line, so every body
							// has three step-specific lines.
							if (StartsWithText(step, LookupString(104670)))
							{
								RecordCount = CheckInt(records[7]);
								TotalRecords = CheckInt(records[0]);
								WriteObject(requestWriter, records[8]);
								WriteObject(requestWriter, records[0]);
								WriteObject(requestWriter, records[7]);
							}
							else if (StringEquals(step, LookupString(36802)))
							{
								WriteObject(requestWriter, records[2]);
								WriteObject(requestWriter, records[1]);
								WriteLine4(requestWriter, "");
							}
							else if (StringEquals(step, LookupString(60374)))
							{
								WriteObject(requestWriter, records[6]);
								WriteObject(requestWriter, records[5]);
								WriteLine4(requestWriter, "");
							}
							else if (StringEquals(step, LookupString(151822)))
							{
								WriteObject(requestWriter, records[4]);
								WriteObject(requestWriter, records[3]);
								WriteLine4(requestWriter, "");
							}
							// WriteObject writes an element's ToString, and a null element
							// produces an empty line, so the line count stays the same.
							WriteLine4(requestWriter, "");
							WriteLine4(requestWriter, GetSnInfo(GetPublicData()));
							// The writer buffers its output, so it is flushed before compression
							// reads requestStream. Without the flush the compressed body could be
							// missing its last lines.
							FlushWriter(requestWriter);
							MemoryStream compressed = new MemoryStream();
							CompressStream(requestStream, compressed);
							// The compressed copy, not the plain text, is attached as the post
							// file under the LookupString(63562) name.
							AddPostZipFile5(handler, LookupString(63562), compressed);
						}
						finally
						{
							if (requestWriter != null)
							{
								DisposeObject(requestWriter);
							}
						}
					}
					finally
					{
						if (requestStream != null)
						{
							DisposeObject(requestStream);
						}
					}
					// The path suffix depends on the mode: auto-prefixed modes use
					// LookupString(151880), and all other modes, including a null or empty mode,
					// use LookupString(151836).
					string url = (string)ConcatTwo(baseUrl, (!IsEmptyString(DownloadMode) && StartsWithText(DownloadMode, LookupString(151772))) ? LookupString(151880) : LookupString(151836));
					// For URLs containing LookupString(151932), every step except the initial one
					// waits first. The wait is the online operator count in seconds, capped at 10:
					// for example, 4 operators wait 4000 ms and 25 wait 10000 ms.
					if (IndexOfText(url, LookupString(151932)) > -1 && CompareStrings(LookupString(151808), step) != 0)
					{
						RetryDelay = GetOnlineOperatorCount2(GetPublicData());
						SleepThread(1000 * (RetryDelay > 10 ? 10 : RetryDelay));
						if (StopRequested)
						{
							SetWorkerResult(e, new object[] { LookupString(14716), month });
							return;
						}
					}
					// The site key is appended to the URL. The returned reader is kept in a
					// variable that the finally block checks, so it is closed on every exit path.
					reader = (StreamReader)GetUrlStream(handler, ConcatTwo(url, GetSiteKey()));
					// A transport error ends the run with an error status and the handler's error
					// text as element 2.
					if (HasError(handler))
					{
						SetWorkerResult(e, new object[] { LookupString(14732), month, GetErrorMessage(handler) });
						return;
					}
					// The step flow is driven by this status header. A missing or empty header
					// ends the run with an error status.
					status = (string)GetHeaderValue(GetHeaders(handler), LookupString(14742));
					if (IsEmptyString(status))
					{
						SetWorkerResult(e, new object[] { LookupString(14732), month, LookupString(14748) });
						return;
					}
					// This status ends the run with a result keyed by the same string, for which
					// the completion handler shows a message naming the website.
					if (StringEquals(status, LookupString(953430)))
					{
						SetWorkerResult(e, new object[] { LookupString(953430), month, LookupString(14748) });
						return;
					}
					// These four statuses only change the step. No body is read, and the next
					// iteration posts a request for the new step.
					if (StringEquals(status, LookupString(151968)))
					{
						step = (string)LookupString(36802);
					}
					else if (StringEquals(status, LookupString(151998)))
					{
						step = (string)LookupString(60374);
					}
					else if (StringEquals(status, LookupString(152026)))
					{
						step = (string)LookupString(151822);
					}
					else if (StringEquals(status, LookupString(152058)))
					{
						step = (string)LookupString(152090);
					}
					else if (EndsWithText(status, LookupString(63616)))
					{
						if (StartsWithText(step, LookupString(104670)))
						{
							// On batch steps the server reports progress in headers.
							// CompletedCount is always taken from the header, and TotalCount is
							// taken only when the step equals the initial step's value.
							CompletedCount = CheckInt(GetHeaderValue(GetHeaders(handler), LookupString(152102)));
							if (StringEquals(step, LookupString(151808)))
							{
								TotalCount = CheckInt(GetHeaderValue(GetHeaders(handler), LookupString(152108)));
							}
						}
						// ContentLength is -1 when the response does not state a length. When
						// IsDisabled is set, the length comes from a response header instead.
						long contentLength = GetContentLength(GetWebResponse(handler));
						if (Access.BrowserStartupHelper.IsDisabled)
						{
							contentLength = CheckInt(GetHeaderValue(GetHeaders(handler), LookupString(152116)));
						}
						// A missing reader or a length of zero or less stores an error status and
						// leaves the loop.
						if (reader == null || contentLength <= 0L)
						{
							SetWorkerResult(e, new object[] { LookupString(14732), month, LookupString(152226) });
							break;
						}
						// The whole body is buffered in memory at the stated length. If the stream
						// delivers more bytes than that, Array.Copy throws, and the outer catch
						// turns it into an error result.
						byte[] content = new byte[contentLength];
						long chunkSize = 1024L;
						byte[] chunk = new byte[chunkSize];
						// read starts at 1 only so that the loop runs at least once. Reading stops
						// when Read returns 0.
						long read = 1L;
						long total = 0L;
						while (read > 0L)
						{
							read = ReadBytes(GetBaseStream(reader), chunk, 0, (int)chunkSize);
							if (read > 0L)
							{
								CopyArray(chunk, 0L, content, total, read);
								total += read;
								// For example, 51200 bytes received of 204800 gives 25 percent.
								// Percent is computed after every 1024-byte chunk.
								int percent = ToInt(total * 100L / contentLength);
								if (StopRequested)
								{
									CloseReader(reader);
									reader = null;
									SetWorkerResult(e, new object[] { LookupString(14716), month });
									return;
								}
								// Progress is sent only when the percentage is a multiple of 20:
								// IEEERemainder(40, 20) is 0, while IEEERemainder(30, 20) is -10.
								// The same value can be sent for several consecutive chunks.
								if (IeeeRemainder(percent, 20d) == 0d)
								{
									// The total shown is TotalCount + 3, matching the three later
									// steps that each add one to CompletedCount. For example, 5
									// batches display as 8.
									ReportWorkerProgress(worker, percent, FormatText(GetProgressFormat(), new object[] { TotalCount + 3, CompletedCount, percent, DateText }));
								}
								// Cancellation is checked after every chunk. The reader is closed
								// and nulled first, so the finally block does not close it a
								// second time.
								if (IsCancellationPending(worker))
								{
									CloseReader(reader);
									reader = null;
									SetCancel(e, true);
									return;
								}
							}
						}
						// A final 100 percent is always sent, because the last chunk may not land
						// on a multiple of 20.
						ReportWorkerProgress(worker, 100, FormatText(GetProgressFormat(), new object[] { TotalCount + 3, CompletedCount, 100, DateText }));
						CloseReader(reader);
						reader = null;
						// A stop request is honoured here, before any imported data is written.
						if (StopRequested)
						{
							SetWorkerResult(e, new object[] { LookupString(14716), month });
							return;
						}
						MemoryStream data = null;
						// Unless the LookupString(152122) header equals LookupString(10860), the
						// body is expanded into a new stream and rewound to position 0 for the
						// importer. With that value the raw bytes are wrapped without expansion.
						if (NotEquals(GetHeaderValue(GetHeaders(handler), LookupString(152122)), LookupString(10860)))
						{
							data = new MemoryStream();
							ExpandBytes(content, data);
							SetPosition(data, 0L);
						}
						else
						{
							data = new MemoryStream(content);
						}
						// The buffer reference is dropped because the data stream now holds the
						// content.
						content = null;
						// Batch-step imports are bracketed by two marker messages that make
						// OnProgressChanged stop and then start the report poller while data is
						// written.
						if (StartsWithText(step, LookupString(104670)))
						{
							ReportWorkerProgress(worker, 0, FormatText(GetCompressingMessage(), new object[] { TotalCount + 3, CompletedCount, 0, DateText }));
							ReportWorkerProgress(worker, 0, LookupString(152128));
							// With status LookupString(152142), two header values are stored for
							// the month and the body is imported with 0 as the second argument.
							if (StringEquals(status, LookupString(152142)))
							{
								WriteDateEntry(month, new object[] { CheckInt(GetHeaderValue(GetHeaders(handler), LookupString(63668))), CheckLong(GetHeaderValue(GetHeaders(handler), LookupString(63562))) });
								int importedCount = 0;
								// The importer reports the number of records it imported through
								// importedCount.
								DataImport.ColorKindImporter.N3cw5i8pECg(data, 0, out importedCount);
								CloseStream(data);
								ReportWorkerProgress(worker, 0, LookupString(152168));
								ReportWorkerProgress(worker, 100, FormatText(GetCompressingMessage(), new object[] { TotalCount + 3, CompletedCount, 100, DateText }));
							}
							else if (StringEquals(status, LookupString(152180)))
							{
								int importedCount = 0;
								// With the raw-body header value, the body is a zip archive. It is
								// written to a Guid-named file built from the same pieces as
								// DbPath but without the lock-folder segment, so TryAcquireLock
								// never sees it.
								if (StringEquals(GetHeaderValue(GetHeaders(handler), LookupString(152122)), LookupString(10860)))
								{
									string zipPath = (string)ConcatObjects(new object[] { GetFolderPath(Environment.SpecialFolder.Personal), LookupString(37790), GetPathSegment(), LookupString(61692), GetWebsiteId(GetSettings()), LookupString(37790), NewGuid() });
									using (FileStream fileStream = new FileStream(zipPath, FileMode.Create))
									{
										CopyStream(fileStream, data);
									}
									CloseStream(data);
									using (C1.C1Zip.C1ZipFile zipFile = new C1.C1Zip.C1ZipFile())
									{
										OpenZipFile(zipFile, zipPath);
										// Only the first entry of the archive is imported. An
										// empty archive imports nothing, and importedCount stays
										// 0.
										if (GetZipEntryCount(GetZipEntries(zipFile)) > 0)
										{
											Stream entryStream = (Stream)OpenEntryReader(GetZipEntry(GetZipEntries(zipFile), 0));
											try
											{
												// TotalRecords is passed only when RecordCount
												// equals CompletedCount. For example, 40 local
												// records and 40 completed pass TotalRecords, and 40
												// against 39 pass 0.
												DataImport.ColorKindImporter.N3cw5i8pECg(entryStream, (RecordCount == CompletedCount) ? TotalRecords : 0, out importedCount);
												ReportWorkerProgress(worker, 0, LookupString(152168));
												ReportWorkerProgress(worker, 100, FormatText(GetCompressingMessage(), new object[] { TotalCount + 3, CompletedCount, 100, DateText }));
											}
											finally
											{
												if (entryStream != null)
												{
													DisposeObject(entryStream);
												}
											}
										}
									}
									// The temporary zip is removed after its entry reader and the
									// archive are disposed, so the file is no longer held open.
									if (FileExists(zipPath))
									{
										DeleteFile(zipPath);
									}
								}
								else
								{
									DataImport.ColorKindImporter.N3cw5i8pECg(data, (RecordCount == CompletedCount) ? TotalRecords : 0, out importedCount);
									CloseStream(data);
									ReportWorkerProgress(worker, 0, LookupString(152168));
									ReportWorkerProgress(worker, 100, FormatText(GetCompressingMessage(), new object[] { TotalCount + 3, CompletedCount, 100, DateText }));
								}
								// This record is written only for the LookupString(152180) status,
								// after whichever import path ran.
								AppendDateRecord(month, new object[] { CompletedCount, CheckLong(GetHeaderValue(GetHeaders(handler), LookupString(63562))), importedCount });
							}
							ReportWorkerProgress(worker, 100, FormatText(GetCompressingMessage(), new object[] { TotalCount + 3, CompletedCount, 100, DateText }));
							// Batch steps repeat until the server's completed count reaches its
							// total, then the first fixed step follows. For example, a total of 4
							// with 2 completed repeats the batch step, and a total of 0 moves on
							// at once.
							if (TotalCount == 0 || CompletedCount == TotalCount)
							{
								step = (string)LookupString(36802);
							}
							else
							{
								step = (string)LookupString(104670);
							}
						}
						else if (StringEquals(step, LookupString(36802)))
						{
							// Each fixed step adds one to the completed count, imports the body
							// with its own reader, stores header values only for its own matching
							// status, and names the next step. If that status is absent, nothing
							// is stored, but the step still advances.
							CompletedCount++;
							ReportWorkerProgress(worker, 0, FormatText(GetCompressingMessage(), new object[] { TotalCount + 3, CompletedCount, 0, DateText }));
							ReportWorkerProgress(worker, 0, LookupString(152128));
							ReadRecordData(data);
							// The header values are saved only when the status equals this step's
							// success value. Any other status ending in LookupString(63616) still
							// imports the body.
							if (StringEquals(status, LookupString(100956)))
							{
								WriteDataRecord(month, new object[] { CheckInt(GetHeaderValue(GetHeaders(handler), LookupString(63668))), CheckLong(GetHeaderValue(GetHeaders(handler), LookupString(63562))) });
							}
							step = (string)LookupString(60374);
							ReportWorkerProgress(worker, 0, LookupString(152168));
							ReportWorkerProgress(worker, 0, FormatText(GetCompressingMessage(), new object[] { TotalCount + 3, CompletedCount, 100, DateText }));
						}
						else if (StringEquals(step, LookupString(60374)))
						{
							CompletedCount++;
							ReportWorkerProgress(worker, 0, FormatText(GetCompressingMessage(), new object[] { TotalCount + 3, CompletedCount, 0, DateText }));
							ReportWorkerProgress(worker, 0, LookupString(152128));
							ReadDataItem(data);
							if (StringEquals(status, LookupString(63648)))
							{
								WriteRecordItem(month, new object[] { CheckInt(GetHeaderValue(GetHeaders(handler), LookupString(63668))), CheckLong(GetHeaderValue(GetHeaders(handler), LookupString(63562))) });
							}
							step = (string)LookupString(151822);
							ReportWorkerProgress(worker, 0, LookupString(152168));
							ReportWorkerProgress(worker, 0, FormatText(GetCompressingMessage(), new object[] { TotalCount + 3, CompletedCount, 100, DateText }));
						}
						else if (StringEquals(step, LookupString(151822)))
						{
							CompletedCount++;
							ReportWorkerProgress(worker, 0, FormatText(GetCompressingMessage(), new object[] { TotalCount + 3, CompletedCount, 0, DateText }));
							ReportWorkerProgress(worker, 0, LookupString(152128));
							ReadRecordItem(data);
							if (StringEquals(status, LookupString(152206)))
							{
								WriteRecord(month, new object[] { CheckInt(GetHeaderValue(GetHeaders(handler), LookupString(63668))), CheckLong(GetHeaderValue(GetHeaders(handler), LookupString(63562))) });
							}
							step = (string)LookupString(152090);
							ReportWorkerProgress(worker, 0, LookupString(152168));
							ReportWorkerProgress(worker, 0, FormatText(GetCompressingMessage(), new object[] { TotalCount + 3, CompletedCount, 100, DateText }));
						}
					}
					else
					{
						break;
					}
				}
				// A normal finish stores three elements, the last being the final response status,
				// which the completion handler checks for one particular value.
				ReportPercentProgress(worker, 100);
				SetWorkerResult(e, new object[] { LookupString(9148), month, status });
			}
			catch (Exception ex)
			{
				// After an exception, element 1 is the current time rather than the month, and
				// element 2 is the exception message.
				SetWorkerResult(e, new object[] { LookupString(14732), GetNow(), GetExceptionMessage(ex) });
			}
			finally
			{
				// This marker restarts the report poller on every exit. A batch step that throws
				// mid-import therefore does not leave the poller stopped.
				ReportWorkerProgress(worker, 0, LookupString(152168));
				if (reader != null)
				{
					CloseReader(reader);
					reader = null;
				}
			}
		}

		/// <summary>
		/// Runs after each worker run through the captured context. It removes the run's lock file,
		/// maps the Result's status key to errorCount changes and form notifications, and then
		/// either schedules the next run or stops the chain.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The lock file is deleted before anything else, so cancelled and failed runs release
			// the lock as well.
			if (!IsEmptyString(TempFileName))
			{
				if (FileExists(ConcatThree(DbPath, TempFileName, LookupString(151790))))
				{
					DeleteFile(ConcatThree(DbPath, TempFileName, LookupString(151790)));
				}
				TempFileName = "";
			}
			try
			{
				// A cancelled run does not reschedule, so the chain stops until a caller starts it
				// again.
				if (IsCancelled(e))
				{
					return;
				}
				// An exception thrown out of the worker sets errorCount to 20, logs the error and
				// does not reschedule.
				if (GetWorkerError(e) != null)
				{
					errorCount = 20;
					LogDebug(ConcatTwo(LookupString(152264), GetWorkerError(e).ToString()));
					return;
				}
				object[] result = (object[])GetWorkerResult(e);
				// A three-element result whose detail equals LookupString(152356) produces a
				// message box when the mode is LookupString(69834).
				if (result.Length == 3 && CompareStrings(LookupString(152356), result[2].ToString()) == 0 && StringEquals(DownloadMode, LookupString(69834)))
				{
					ShowMessage(GetNoDataMessage());
				}
				// Error results notify every open form whose Name equals the current mode, passing
				// the detail text, and then raise errorCount by one.
				if (StringEquals(result[0].ToString(), LookupString(14732)))
				{
					// A second element matching LookupString(103338) sets errorCount to 20 before
					// the increment below, giving 21.
					if (StringEquals(result[1].ToString(), LookupString(103338)))
					{
						errorCount = 20;
					}
					if (StringEquals(DownloadMode, LookupString(69834)))
					{
						// Forms are matched by Control.Name, and the matching form receives
						// afterdownerr with the detail text.
						for (int i = 0; i < GetCollectionCount(GetOpenForms()); i++)
						{
							if (StringEquals(GetControlName(GetOpenForm(GetOpenForms(), i)), LookupString(69834)))
							{
								SolteTro.LR.Dialog.RecordsSqliteFrm recordsForm = GetOpenForm(GetOpenForms(), i) as SolteTro.LR.Dialog.RecordsSqliteFrm;
								NotifyDownloadError(recordsForm, result[2].ToString());
							}
						}
						LogDebug(ConcatTwo(LookupString(152414), result[2].ToString()));
					}
					else if (StringEquals(DownloadMode, LookupString(152496)))
					{
						for (int i = 0; i < GetCollectionCount(GetOpenForms()); i++)
						{
							if (StringEquals(GetControlName(GetOpenForm(GetOpenForms(), i)), LookupString(152496)))
							{
								SolteTro.LR.PriteTra.ReportFormSqlite reportForm = GetOpenForm(GetOpenForms(), i) as SolteTro.LR.PriteTra.ReportFormSqlite;
								NotifyReportDownloadError(reportForm, result[2].ToString());
							}
						}
						LogDebug(ConcatTwo(LookupString(152532), result[2].ToString()));
					}
					errorCount++;
				}
				else if (StringEquals(result[0].ToString(), LookupString(953430)))
				{
					ShowMessage(ConcatTwo(GetWebsiteId(GetSettings()), LookupString(953448)));
				}
				else if (StringEquals(result[0].ToString(), LookupString(14716)))
				{
					errorCount = 0;
					StopRequested = false;
					if (StringEquals(PendingRequest, LookupString(69834)))
					{
						if (GetOpenForms() != null && GetCollectionCount(GetOpenForms()) > 0)
						{
							// The loop runs backwards because closing a form removes it from
							// OpenForms, which would shift the indexes of later forms.
							for (int i = GetCollectionCount(GetOpenForms()) - 1; i >= 0; i--)
							{
								if (StringEquals(GetControlName(GetOpenForm(GetOpenForms(), i)), LookupString(152496)))
								{
									SolteTro.LR.PriteTra.ReportFormSqlite reportForm = GetOpenForm(GetOpenForms(), i) as SolteTro.LR.PriteTra.ReportFormSqlite;
									if (reportForm.loadingdata)
									{
										CloseForm(reportForm);
									}
								}
							}
						}
					}
					if (StringEquals(PendingRequest, LookupString(152496)))
					{
						if (GetOpenForms() != null && GetCollectionCount(GetOpenForms()) > 0)
						{
							for (int i = GetCollectionCount(GetOpenForms()) - 1; i >= 0; i--)
							{
								if (StringEquals(GetControlName(GetOpenForm(GetOpenForms(), i)), LookupString(69834)))
								{
									SolteTro.LR.Dialog.RecordsSqliteFrm recordsForm = GetOpenForm(GetOpenForms(), i) as SolteTro.LR.Dialog.RecordsSqliteFrm;
									if (recordsForm.loadingdata)
									{
										CloseForm(recordsForm);
									}
								}
							}
						}
					}
					// With nothing queued, a stop ends the chain here. Otherwise the queued mode
					// is scheduled below.
					if (IsEmptyString(PendingRequest))
					{
						return;
					}
				}
				else if (StringEquals(result[0].ToString(), LookupString(9148)))
				{
					errorCount = 0;
				}
				// A queued request takes priority over advancing the current one. ScheduleDownload
				// promotes it into DownloadMode.
				if (!IsEmptyString(PendingRequest))
				{
					ScheduleDownload();
					return;
				}
				// Modes other than the two form modes continue only while auto download is enabled
				// in settings and friends is not null. Otherwise the chain stops after a log line.
				if (CompareStrings(DownloadMode, LookupString(69834)) != 0 && CompareStrings(DownloadMode, LookupString(152496)) != 0)
				{
					if (!(GetAutoDownloadHistory(GetSettings()) && ((SolteTro.LR.PublicData)GetPublicData()).friends != null))
					{
						LogDebug(LookupString(152608));
						return;
					}
				}
				// An exact auto mode records the current time, which the next run's wait loop
				// extends by 30 minutes.
				if (StringEquals(DownloadMode, LookupString(151772)))
				{
					EndDate = GetNow();
				}
				else if (DateNotEquals(StartDate, DateTime.MinValue) && DateNotEquals(EndDate, DateTime.MinValue))
				{
					StartDate = StartDate.AddMonths(1);
					// The range ends once StartDate passes EndDate's month. For example, a
					// three-month range runs three times and finishes when StartDate reaches the
					// fourth month.
					if (StartDate.Year > EndDate.Year || (StartDate.Year == EndDate.Year && StartDate.Month > EndDate.Month))
					{
						NotifyDownloadFinished();
						// With nothing queued after a finished range, the controller switches to
						// auto mode with the current time as EndDate.
						if (IsEmptyString(PendingRequest))
						{
							StartDate = DateTime.MinValue;
							EndDate = GetNow();
							DownloadMode = LookupString(151772);
						}
					}
				}
				// Reached for auto mode, for ranged modes whether or not the range has finished,
				// and for any mode that passed the settings check. A busy worker ignores the call.
				ScheduleDownload();
			}
			catch (Exception ex)
			{
				LogDebug(ConcatTwo(LookupString(152264), ex.ToString()));
			}
		}

		/// <summary>
		/// Tells the consumer of a finished range that data is ready. Open forms matching the mode
		/// get afterdowndata, and two other modes instead message an external top-level window by
		/// title, cancelling the shared worker when no such window exists.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void NotifyDownloadFinished()
		{
			if (StringEquals(DownloadMode, LookupString(69834)))
			{
				for (int i = 0; i < GetCollectionCount(GetOpenForms()); i++)
				{
					if (StringEquals(GetControlName(GetOpenForm(GetOpenForms(), i)), LookupString(69834)))
					{
						SolteTro.LR.Dialog.RecordsSqliteFrm recordsForm = GetOpenForm(GetOpenForms(), i) as SolteTro.LR.Dialog.RecordsSqliteFrm;
						NotifyDataDownloaded(recordsForm);
					}
				}
			}
			if (StringEquals(DownloadMode, LookupString(152496)))
			{
				for (int i = 0; i < GetCollectionCount(GetOpenForms()); i++)
				{
					if (StringEquals(GetControlName(GetOpenForm(GetOpenForms(), i)), LookupString(152496)))
					{
						SolteTro.LR.PriteTra.ReportFormSqlite reportForm = GetOpenForm(GetOpenForms(), i) as SolteTro.LR.PriteTra.ReportFormSqlite;
						NotifyReportDataDownloaded(reportForm);
					}
				}
			}
			// These two checks read the shared instance's DownloadMode, not this object's, so they
			// rely on this being the controller that GetOrCreateInstance returns.
			if (StringEquals(((SyncController)GetSharedInstance()).DownloadMode, LookupString(152758)))
			{
				// The window title is the app name, website id and login name joined by
				// LookupString(62676). FindWindow returns 0 when no window has that title.
				int handle = SolteTro.LR.MainFrm.FindWindow(null, (string)ConcatStrings(new string[] { (string)GetAppName(), (string)LookupString(62676), (string)GetWebsiteId(GetSettings()), (string)LookupString(62676), (string)GetLoginName(GetSettings()) }));
				if (handle == 0)
				{
					CancelSync(GetSharedInstance());
				}
				else
				{
					string message = (string)LookupString(152802);
					byte[] bytes = (byte[])GetBytes3(GetDefaultEncoding(), message);
					int length = bytes.Length;
					SolteTro.LR.COPYDATASTRUCT copyData = default(SolteTro.LR.COPYDATASTRUCT);
					copyData.dwData = ToIntPtr(100);
					copyData.lpData = message;
					// cbData counts the bytes of the message in Encoding.Default plus one, the
					// extra byte for a terminator.
					copyData.cbData = length + 1;
					// Message 74 is WM_COPYDATA, which passes the COPYDATASTRUCT to the target
					// window with dwData set to 100.
					SolteTro.LR.MainFrm.SendMessage(handle, 74, 0, ref copyData);
				}
			}
			if (StringEquals(((SyncController)GetSharedInstance()).DownloadMode, LookupString(152848)))
			{
				int handle = SolteTro.LR.MainFrm.FindWindow(null, (string)ConcatFour(LookupString(152902), GetWebsiteId(GetSettings()), LookupString(62676), GetLoginName(GetSettings())));
				if (handle == 0)
				{
					CancelSync(GetSharedInstance());
				}
				else
				{
					string message = (string)LookupString(152802);
					byte[] bytes = (byte[])GetBytes3(GetDefaultEncoding(), message);
					int length = bytes.Length;
					SolteTro.LR.COPYDATASTRUCT copyData = default(SolteTro.LR.COPYDATASTRUCT);
					copyData.dwData = ToIntPtr(100);
					copyData.lpData = message;
					copyData.cbData = length + 1;
					SolteTro.LR.MainFrm.SendMessage(handle, 74, 0, ref copyData);
				}
			}
		}

		/// <summary>
		/// Runs through the captured context for each ReportProgress call. Calls made without a
		/// state object, which only set a percentage, are ignored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (GetUserState(e) == null)
			{
				return;
			}
			// The marker LookupString(152128) calls Stop on the report poller and
			// LookupString(152168) calls Start. These markers are never passed on to forms.
			if (StringEquals((string)GetUserState(e), LookupString(152128)))
			{
				RefreshReportHost(GetReportHost());
				return;
			}
			if (StringEquals((string)GetUserState(e), LookupString(152168)))
			{
				ResetReportHost(GetReportHost());
				return;
			}
			// Other text goes to every open form whose Name equals the current mode, together with
			// the percentage.
			for (int i = 0; i < GetCollectionCount(GetOpenForms()); i++)
			{
				if (StringEquals(DownloadMode, LookupString(69834)) && StringEquals(GetControlName(GetOpenForm(GetOpenForms(), i)), LookupString(69834)))
				{
					SolteTro.LR.Dialog.RecordsSqliteFrm recordsForm = GetOpenForm(GetOpenForms(), i) as SolteTro.LR.Dialog.RecordsSqliteFrm;
					ReportDownloadProgress(recordsForm, GetProgressPercentage(e), (string)GetUserState(e));
				}
				if (StringEquals(DownloadMode, LookupString(152496)) && StringEquals(GetControlName(GetOpenForm(GetOpenForms(), i)), LookupString(152496)))
				{
					SolteTro.LR.PriteTra.ReportFormSqlite reportForm = GetOpenForm(GetOpenForms(), i) as SolteTro.LR.PriteTra.ReportFormSqlite;
					ReportArchiveProgress(reportForm, GetProgressPercentage(e), (string)GetUserState(e));
				}
			}
		}

		/// <summary>
		/// Sets the range and queues the mode on the shared instance. Any mode not starting with
		/// the auto prefix also sets StopRequested, so a running download ends at its next check
		/// and its completion handler schedules the queued mode. If the worker is idle, the
		/// schedule call starts the queued mode at once. A null mode throws before anything is
		/// scheduled.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void SetDownloadRange(object mode, DateTime startDate, DateTime endDate)
		{
			((SyncController)GetSharedInstance()).StartDate = startDate;
			((SyncController)GetSharedInstance()).EndDate = endDate;
			((SyncController)GetSharedInstance()).PendingRequest = mode;
			if (!StartsWithText(mode, LookupString(151772)))
			{
				((SyncController)GetSharedInstance()).StopRequested = true;
			}
			TriggerScheduleDownload(GetSharedInstance());
		}

		/// <summary>
		/// Returns true when this run may download. The folder is empty, or the first file is this
		/// run's own lock, or the first file's recorded process is no longer running. Only the
		/// first file from GetFiles is inspected, and any true outcome after that first check
		/// deletes every file in the folder.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool TryAcquireLock(string lockName)
		{
			DbPath = ConcatFour(GetFolderPath(Environment.SpecialFolder.Personal), LookupString(37790), GetPathSegment(), LookupString(61692));
			if (!DirectoryExists(DbPath))
			{
				CreateDirectory(DbPath);
			}
			DbPath = ConcatThree(DbPath, GetWebsiteId(GetSettings()), LookupString(37790));
			if (!DirectoryExists(DbPath))
			{
				CreateDirectory(DbPath);
			}
			DbPath = ConcatTwo(DbPath, LookupString(151422));
			if (!DirectoryExists(DbPath))
			{
				CreateDirectory(DbPath);
			}
			// GetFiles returns full paths, which is why the comparison below builds the full path
			// of the lock file.
			string[] files = (string[])GetFiles(DbPath);
			if (files.Length == 0)
			{
				return true;
			}
			string firstFile = files[0];
			// The caller passes a fresh Guid, so this branch matches only a file already created
			// under the same name.
			if (CompareStringsIgnoreCase(ConcatThree(DbPath, lockName, LookupString(151790)), firstFile, true) == 0)
			{
				for (int i = 0; i < files.Length; i++)
				{
					DeleteFile(files[i]);
				}
				return true;
			}
			string processIdText = "";
			string processName = "";
			StreamReader streamReader = (StreamReader)OpenTextFile(firstFile);
			try
			{
				string line = (string)ReadLine4(streamReader);
				if (line != null)
				{
					processIdText = line;
				}
				line = (string)ReadLine4(streamReader);
				if (line != null)
				{
					processName = line;
				}
			}
			finally
			{
				if (streamReader != null)
				{
					DisposeObject(streamReader);
				}
			}
			bool running = false;
			// A lock file missing either line counts as stale and is removed below.
			if (!IsEmptyString(processIdText) && !IsEmptyString(processName))
			{
				Process[] processes = (Process[])GetProcesses();
				for (int i = 0; i < processes.Length; i++)
				{
					// Both id and name must match, so an id reused by an unrelated program does
					// not keep the lock alive.
					if (StringEquals(GetProcessId(processes[i]).ToString(), processIdText) && StringEquals(GetProcessName(processes[i]), processName))
					{
						running = true;
						break;
					}
				}
			}
			if (running)
			{
				return false;
			}
			// The existence check skips files that another caller has already deleted since the
			// listing was taken.
			for (int i = 0; i < files.Length; i++)
			{
				if (FileExists(files[i]))
				{
					DeleteFile(files[i]);
				}
			}
			return true;
		}

		/// <summary>
		/// Find predicate: true for a correction of type 0 on the column named by
		/// LookupString(152934).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool MatchesFirstColumn(object a)
		{
			return (int)GetCorrectType(a) == 0 && StringEquals(GetColumnName(GetColumn(a)), LookupString(152934));
		}

		/// <summary>
		/// Find predicate: true for a correction of type 0 on the column named by
		/// LookupString(152960).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool MatchesSecondColumn(object a)
		{
			return (int)GetCorrectType(a) == 0 && StringEquals(GetColumnName(GetColumn(a)), LookupString(152960));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetSupportsCancellation(object a, bool b) => ((BackgroundWorker)a).WorkerSupportsCancellation = b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetReportsProgress(object a, bool b) => ((BackgroundWorker)a).WorkerReportsProgress = b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddDoWorkHandler(object a, object b) => ((BackgroundWorker)a).DoWork += (DoWorkEventHandler)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddRunWorkerCompletedHandler(object a, object b) => ((BackgroundWorker)a).RunWorkerCompleted += (RunWorkerCompletedEventHandler)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddProgressChangedHandler(object a, object b) => ((BackgroundWorker)a).ProgressChanged += (ProgressChangedEventHandler)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeComponent(object a) => ((System.ComponentModel.Component)a).Dispose();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsWorkerBusy(object a) => ((BackgroundWorker)a).IsBusy;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFolderPath(Environment.SpecialFolder a)
		{
			return Environment.GetFolderPath(a);
		}

		/// <summary>
		/// Every string constant in this class comes from this integer-keyed lookup.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object LookupString(int a)
		{
			return ResourceHost.ResourceLookup.rU6wnu7gqmO(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPathSegment()
		{
			return AppInfo2.OnlineState.GetStringNineteen();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatFour(object a, object b, object c, object d)
		{
			return string.Concat((string)a, (string)b, (string)c, (string)d);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool DirectoryExists(object a)
		{
			return Directory.Exists((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateDirectory(object a)
		{
			return Directory.CreateDirectory((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSettings()
		{
			return SolteTro.LR.Properties.Settings.Default;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWebsiteId(object a) => ((SolteTro.LR.Properties.Settings)a).websiteid;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatThree(object a, object b, object c)
		{
			return string.Concat((string)a, (string)b, (string)c);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatTwo(object a, object b)
		{
			return string.Concat((string)a, (string)b);
		}

		/// <summary>
		/// The object is cast to string first, so passing a non-string throws InvalidCastException.
		/// Both null and empty return true.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsEmptyString(object a)
		{
			return string.IsNullOrEmpty((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void StartWorker(object a) => ((BackgroundWorker)a).RunWorkerAsync();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RequestCancel(object a) => ((BackgroundWorker)a).CancelAsync();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetStartingMessage()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString423540();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ReportWorkerProgress(object a, int b, object c) => ((BackgroundWorker)a).ReportProgress(b, c);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCurrentDbFilePath()
		{
			return SolteTro.LR.HistoryData.DBFileUpdate.GetCurrentDBFilePath();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetKeyCount(object a) => ((Dictionary<string, List<SolteTro.LR.HistoryData.TableCorrect>>.KeyCollection)a).Count;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetReadingMessage()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.jfMFt2resQ7();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTempDbFilePath()
		{
			return SolteTro.LR.HistoryData.DBFileUpdate.GetTempDBFilePath();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSavingMessage()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString423408();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool FileExists(object a)
		{
			return System.IO.File.Exists((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDoneMessage()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString423584();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetListCount(object a) => ((List<SolteTro.LR.HistoryData.TableCorrect>)a).Count;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetDictionaryCount(object a) => ((Dictionary<int, int>)a).Count;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetIntListCount(object a) => ((List<int>)a).Count;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatObjects(object a)
		{
			return string.Concat((object[])a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void LogDebug(object a)
		{
			SolteTro.LR.DebugLogger.debug((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSummaryMessage()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.M9EFtpKwLE9();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFinishMessage()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString423474();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DeleteFile(object a)
		{
			System.IO.File.Delete((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void MoveFile(object a, object b)
		{
			System.IO.File.Move((string)a, (string)b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFailedMessage()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString423496();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object a)
		{
			return string.Concat((string[])a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ReportPercentProgress(object a, int b) => ((BackgroundWorker)a).ReportProgress(b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCurrentThread()
		{
			return System.Threading.Thread.CurrentThread;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetLanguage(object a) => ((SolteTro.LR.Properties.Settings)a).lng;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCultureInfo(object a)
		{
			return Access.BrowserStartupHelper.GetDefaultSettingValue(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCurrentUICulture(object a, object b) => ((System.Threading.Thread)a).CurrentUICulture = (CultureInfo)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool DateEquals(DateTime a, DateTime b)
		{
			return a == b;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCancel(object a, bool b) => ((CancelEventArgs)a).Cancel = b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsCancellationPending(object a) => ((BackgroundWorker)a).CancellationPending;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPublicData()
		{
			return SolteTro.LR.PublicData.Instance;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool CanAutoDownloadHistory(object a) => ((SolteTro.LR.PublicData)a).CanAutoDownHistory();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SleepThread(int a)
		{
			System.Threading.Thread.Sleep(a);
		}

		/// <summary>
		/// Uses a culture-sensitive comparison under the current culture. A null first argument
		/// throws NullReferenceException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StartsWithText(object a, object b) => ((string)a).StartsWith((string)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DateTime GetNow()
		{
			return DateTime.Now;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsAfter(DateTime a, DateTime b)
		{
			return a > b;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Guid NewGuid()
		{
			return Guid.NewGuid();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetWorkerResult(object a, object b) => ((DoWorkEventArgs)a).Result = b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateTextFile(object a)
		{
			return System.IO.File.CreateText((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCurrentProcess()
		{
			return Process.GetCurrentProcess();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetProcessId(object a) => ((Process)a).Id;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetProcessName(object a) => ((Process)a).ProcessName;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteLine4(object a, object b) => ((System.IO.TextWriter)a).WriteLine((string)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void FlushWriter(object a) => ((System.IO.TextWriter)a).Flush();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CloseWriter(object a) => ((System.IO.TextWriter)a).Close();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object a) => ((IDisposable)a).Dispose();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDateFormat()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString422110();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHistoryUrl()
		{
			return SolteTro.LR.SettingsManage.GetHistoryURL();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StartsWithComparison(object a, object b, StringComparison c) => ((string)a).StartsWith((string)b, c);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTimeout(object a, int value) => ((Zoos_Http.HttpHandler)a).Timeout = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPostMode(object a, int value) => ((Zoos_Http.HttpHandler)a).PostMode = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetKeepAlive(object a, bool value) => ((Zoos_Http.HttpHandler)a).KeepAlive = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddPostKey6(object a, object b, object c) => ((Zoos_Http.HttpHandler)a).AddPostKey((string)b, (string)c);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object EncryptText(object a, object b)
		{
			return CommonClass.LREncrypt.Encrypt((string)a, (string)b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadHistoryData(DateTime a)
		{
			return DataImport.ColorKindImporter.QueryRecordsByDate(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int CheckInt(object a)
		{
			return SolteTro.CheckData.Check_Int(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteObject(object a, object b) => ((System.IO.TextWriter)a).WriteLine(b);

		/// <summary>
		/// Ordinal string equality that is true when both sides are null. A non-string argument
		/// throws InvalidCastException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object a, object b)
		{
			return (string)a == (string)b;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSnInfo(object a) => ((SolteTro.LR.PublicData)a).GetSNInfo();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool CompressStream(object a, object b)
		{
			return SolteTro.ZipClass.CompressStream((Stream)a, (Stream)b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AddPostZipFile5(object a, object b, object c) => ((Zoos_Http.HttpHandler)a).AddPostZipFile((string)b, (Stream)c);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int IndexOfText(object a, object b) => ((string)a).IndexOf((string)b);

		/// <summary>
		/// Culture-sensitive comparison that returns 0 for equal strings. Null sorts before any
		/// other string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int CompareStrings(object a, object b)
		{
			return string.Compare((string)a, (string)b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetOnlineOperatorCount2(object a) => ((SolteTro.LR.PublicData)a).GetOnlineOperatorCount();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSiteKey()
		{
			return Access.BrowserStartupHelper.ReadConfigValue();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetUrlStream(object a, object b) => ((Zoos_Http.HttpHandler)a).GetUrlStream((string)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool HasError(object a) => ((Zoos_Http.HttpHandler)a).Error;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetErrorMessage(object a) => ((Zoos_Http.HttpHandler)a).ErrorMsg;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHeaders(object a) => ((Zoos_Http.HttpHandler)a).Headers;

		/// <summary>
		/// NameValueCollection returns null for a missing header and joins repeated values with
		/// commas.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHeaderValue(object a, object b) => ((System.Collections.Specialized.NameValueCollection)a)[(string)b];

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool EndsWithText(object a, object b) => ((string)a).EndsWith((string)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWebResponse(object a) => ((Zoos_Http.HttpHandler)a).WebResponse;

		/// <summary>
		/// Returns -1 when the response does not state a length.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static long GetContentLength(object a) => ((System.Net.WebResponse)a).ContentLength;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetUtf8Encoding()
		{
			return System.Text.Encoding.UTF8;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetBaseStream(object a) => ((System.IO.StreamReader)a).BaseStream;

		/// <summary>
		/// Returns the number of bytes read, which can be fewer than requested, and 0 at the end of
		/// the stream.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int ReadBytes(object a, object b, int c, int d) => ((Stream)a).Read((byte[])b, c, d);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CopyArray(object a, long b, object c, long d, long e)
		{
			Array.Copy((Array)a, b, (Array)c, d, e);
		}

		/// <summary>
		/// Throws OverflowException outside the Int32 range. The percentage passed here stays
		/// between 0 and 100 while the body does not exceed its stated length.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int ToInt(long a)
		{
			return Convert.ToInt32(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CloseReader(object a) => ((System.IO.TextReader)a).Close();

		/// <summary>
		/// The result lies between -b/2 and b/2. For example, 40 with 20 gives 0 and 50 with 20
		/// gives -10.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static double IeeeRemainder(double a, double b)
		{
			return Math.IEEERemainder(a, b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetProgressFormat()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString422088();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object FormatText(object a, object b)
		{
			return string.Format((string)a, (object[])b);
		}

		/// <summary>
		/// Ordinal inequality that is false when both sides are null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool NotEquals(object a, object b)
		{
			return (string)a != (string)b;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool ExpandBytes(object a, object b)
		{
			return SolteTro.ZipClass.ExpandBytes((byte[])a, (Stream)b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPosition(object a, long b) => ((Stream)a).Position = b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCompressingMessage()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString424808();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static long CheckLong(object a)
		{
			return SolteTro.CheckData.Check_Long(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object WriteDateEntry(DateTime a, object b)
		{
			return DataImport.ColorKindImporter.FindValueByDate(a, b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CloseStream(object a) => ((Stream)a).Close();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CopyStream(object a, object b)
		{
			SolteTro.ZipClass.StreamCopy((Stream)a, (Stream)b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void OpenZipFile(object a, object b) => ((C1.C1Zip.C1ZipFile)a).Open((string)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetZipEntries(object a) => ((C1.C1Zip.C1ZipFile)a).Entries;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetZipEntryCount(object a) => ((C1.C1Zip.C1ZipEntryCollection)a).Count;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetZipEntry(object a, int b) => ((C1.C1Zip.C1ZipEntryCollection)a)[b];

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object OpenEntryReader(object a) => ((C1.C1Zip.C1ZipEntry)a).OpenReader();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object AppendDateRecord(DateTime a, object b)
		{
			return DataImport.ColorKindImporter.FindNameByDate(a, b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadRecordData(object a)
		{
			return DataImport.ColorKindImporter.ImportRecords(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object WriteDataRecord(DateTime a, object b)
		{
			return DataImport.ColorKindImporter.FindCodeByDate(a, b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadDataItem(object a)
		{
			return DataImport.ColorKindImporter.ImportHistoryFromStream(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object WriteRecordItem(DateTime a, object b)
		{
			return DataImport.ColorKindImporter.ReadFirstValue(a, b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadRecordItem(object a)
		{
			return DataImport.ColorKindImporter.ReadStampFile(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object WriteRecord(DateTime a, object b)
		{
			return DataImport.ColorKindImporter.ReadLatestValue(a, b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object a) => ((Exception)a).Message;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsCancelled(object a) => ((System.ComponentModel.AsyncCompletedEventArgs)a).Cancelled;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWorkerError(object a) => ((System.ComponentModel.AsyncCompletedEventArgs)a).Error;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWorkerResult(object a) => ((RunWorkerCompletedEventArgs)a).Result;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetNoDataMessage()
		{
			return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString423056();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Windows.Forms.DialogResult ShowMessage(object a)
		{
			return System.Windows.Forms.MessageBox.Show((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetOpenForms()
		{
			return System.Windows.Forms.Application.OpenForms;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetOpenForm(object a, int b) => ((System.Windows.Forms.FormCollection)a)[b];

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetControlName(object a) => ((System.Windows.Forms.Control)a).Name;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void NotifyDownloadError(object a, object b) => ((SolteTro.LR.Dialog.RecordsSqliteFrm)a).afterdownerr((string)b);

		/// <summary>
		/// FormCollection derives from ReadOnlyCollectionBase, so the same count works for
		/// Application.OpenForms.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetCollectionCount(object a) => ((System.Collections.ReadOnlyCollectionBase)a).Count;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void NotifyReportDownloadError(object a, object b) => ((SolteTro.LR.PriteTra.ReportFormSqlite)a).afterdownerr((string)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CloseForm(object a) => ((System.Windows.Forms.Form)a).Close();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool DateNotEquals(DateTime a, DateTime b)
		{
			return a != b;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetAutoDownloadHistory(object a) => ((SolteTro.LR.Properties.Settings)a).autodownhistory;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void NotifyDataDownloaded(object a) => ((SolteTro.LR.Dialog.RecordsSqliteFrm)a).afterdowndata();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void NotifyReportDataDownloaded(object a) => ((SolteTro.LR.PriteTra.ReportFormSqlite)a).afterdowndata();

		/// <summary>
		/// Same object as GetOrCreateInstance, created on first use.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSharedInstance()
		{
			return GetOrCreateInstance();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAppName()
		{
			return CatalogHost.CatalogSource.Olc3OtJpjrN();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetLoginName(object a) => ((SolteTro.LR.Properties.Settings)a).loginname;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDefaultEncoding()
		{
			return System.Text.Encoding.Default;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetBytes3(object a, object b) => ((System.Text.Encoding)a).GetBytes((string)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static IntPtr ToIntPtr(int a)
		{
			return (IntPtr)a;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CancelSync(object a) => ((SyncController)a).CancelWorker();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetUserState(object a) => ((ProgressChangedEventArgs)a).UserState;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetReportHost()
		{
			return RecordSync.ReportPoller.GetSharedInstance();
		}

		/// <summary>
		/// Calls Stop on the report poller, despite the name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RefreshReportHost(object a) => ((RecordSync.ReportPoller)a).Stop();

		/// <summary>
		/// Calls Start on the report poller, despite the name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ResetReportHost(object a) => ((RecordSync.ReportPoller)a).Start();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetProgressPercentage(object a) => ((ProgressChangedEventArgs)a).ProgressPercentage;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ReportDownloadProgress(object a, int p, object b) => ((SolteTro.LR.Dialog.RecordsSqliteFrm)a).downprogress(p, (string)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ReportArchiveProgress(object a, int p, object b) => ((SolteTro.LR.PriteTra.ReportFormSqlite)a).downprogress(p, (string)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void TriggerScheduleDownload(object a) => ((SyncController)a).ScheduleDownload();

		/// <summary>
		/// Returns full file paths in an order the file system does not guarantee.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFiles(object a)
		{
			return System.IO.Directory.GetFiles((string)a);
		}

		/// <summary>
		/// A third argument of true makes the comparison ignore case.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int CompareStringsIgnoreCase(object a, object b, bool c)
		{
			return string.Compare((string)a, (string)b, c);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object OpenTextFile(object a)
		{
			return System.IO.File.OpenText((string)a);
		}

		/// <summary>
		/// Returns null at end of file, which leaves the matching lock field empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadLine4(object a) => ((System.IO.TextReader)a).ReadLine();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetProcesses()
		{
			return Process.GetProcesses();
		}

		/// <summary>
		/// The caller casts this enum to int and compares it with 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static SolteTro.LR.HistoryData.CorrectType GetCorrectType(object a) => ((SolteTro.LR.HistoryData.TableCorrect)a).Type;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetColumn(object a) => ((SolteTro.LR.HistoryData.TableCorrect)a).Column;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetColumnName(object a) => ((SolteTro.LR.HistoryData.DBColumn)a).name;
	}
}
