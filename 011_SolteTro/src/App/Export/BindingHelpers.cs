/*
 * Sets up and starts a background report job, and picks which action to run from the value passed
 * as userId. Four constructors store a sink, the user id and optional format, path, tag, change
 * list and form. Each constructor then wires a BackgroundWorker to FetchReport and
 * HandleWorkCompleted. RunSync compares userId against keys returned by BoxInt and, depending on
 * the match, calls ProcessFiles, GenerateReport or StartWorker2, sets importMode before
 * StartWorker, or starts the worker directly. ProcessFiles finds a per-site file under the
 * Personal folder, moves an older copy into place, records its last write time and then starts the
 * worker with columnFormat.
 */
using SolteTro.LR;
using SolteTro.LR.DS;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;

namespace App.Export
{
	internal partial class BindingHelpers
	{
		/// <summary>
		/// Each constructor resets ReportType, changes, dataSet and payload and calls Initialize
		/// before copying its arguments. An argument such as changes therefore overwrites the empty
		/// JArray set first. The worker is created last, with cancellation enabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BindingHelpers(string reportSink, string userId, string columnFormat, string localPath)
		{
			InvokeStartup();
			this.ReportType = string.Empty;
			this.changes = new JArray();
			this.dataSet = new CannDS();
			this.payload = new JObject();
			Initialize(this);
			this.reportSink = reportSink;
			this.userId = userId;
			this.columnFormat = columnFormat;
			this.localPath = localPath;
			this.invokeTarget = new BackgroundWorker();
			SetWorkerSupportsCancellation(this.invokeTarget, true);
			AddDoWorkHandler(this.invokeTarget, new DoWorkEventHandler(FetchReport));
			AddRunWorkerCompletedHandler(this.invokeTarget, new RunWorkerCompletedEventHandler(HandleWorkCompleted));
		}

		/// <summary>
		/// Follows the first constructor's steps and also keeps the caller's change list and form;
		/// the empty JArray assigned earlier is replaced by the argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BindingHelpers(string reportSink, string userId, string columnFormat, string localPath, JArray changes, MainFrm mainForm)
		{
			InvokeStartup();
			this.ReportType = string.Empty;
			this.changes = new JArray();
			this.dataSet = new CannDS();
			this.payload = new JObject();
			Initialize(this);
			this.reportSink = reportSink;
			this.userId = userId;
			this.columnFormat = columnFormat;
			this.localPath = localPath;
			this.changes = changes;
			this.mainForm = mainForm;
			this.invokeTarget = new BackgroundWorker();
			SetWorkerSupportsCancellation(this.invokeTarget, true);
			AddDoWorkHandler(this.invokeTarget, new DoWorkEventHandler(FetchReport));
			AddRunWorkerCompletedHandler(this.invokeTarget, new RunWorkerCompletedEventHandler(HandleWorkCompleted));
		}

		/// <summary>
		/// Takes extraTag in place of columnFormat and localPath, so those two fields keep their
		/// default null here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BindingHelpers(string reportSink, string userId, string extraTag, JArray changes)
		{
			InvokeStartup();
			this.ReportType = string.Empty;
			this.changes = new JArray();
			this.dataSet = new CannDS();
			this.payload = new JObject();
			Initialize(this);
			this.reportSink = reportSink;
			this.extraTag = extraTag;
			this.changes = changes;
			this.userId = userId;
			this.invokeTarget = new BackgroundWorker();
			SetWorkerSupportsCancellation(this.invokeTarget, true);
			AddDoWorkHandler(this.invokeTarget, new DoWorkEventHandler(FetchReport));
			AddRunWorkerCompletedHandler(this.invokeTarget, new RunWorkerCompletedEventHandler(HandleWorkCompleted));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BindingHelpers(string reportSink, string userId, string extraTag)
		{
			InvokeStartup();
			this.ReportType = string.Empty;
			this.changes = new JArray();
			this.dataSet = new CannDS();
			this.payload = new JObject();
			Initialize(this);
			this.reportSink = reportSink;
			this.extraTag = extraTag;
			this.userId = userId;
			this.invokeTarget = new BackgroundWorker();
			SetWorkerSupportsCancellation(this.invokeTarget, true);
			AddDoWorkHandler(this.invokeTarget, new DoWorkEventHandler(FetchReport));
			AddRunWorkerCompletedHandler(this.invokeTarget, new RunWorkerCompletedEventHandler(HandleWorkCompleted));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunSync()
		{
			// Returns at once while the worker is still running, so a second call cannot start
			// overlapping work.
			if (IsWorkerBusy(this.invokeTarget))
			{
				return;
			}
			// The incoming userId is kept in ReportType and picks the branch; ProcessFiles may
			// later overwrite ReportType.
			this.ReportType = this.userId;
			if (AreStringsEqual(this.ReportType, BoxInt(36770)))
			{
				ProcessFiles();
			}
			else if (AreStringsEqual(this.ReportType, BoxInt(179852)))
			{
				GenerateReport();
			}
			else if (AreStringsEqual(this.ReportType, BoxInt(213578)))
			{
				StartWorker2();
			}
			else if (AreStringsEqual(this.ReportType, BoxInt(726138)))
			{
				// The three import keys differ only in this importMode value, 0, 1 or 2, which is
				// set before StartWorker runs.
				this.importMode = 0;
				StartWorker();
			}
			else if (AreStringsEqual(this.ReportType, BoxInt(726162)))
			{
				this.importMode = 1;
				StartWorker();
			}
			else if (AreStringsEqual(this.ReportType, BoxInt(726186)))
			{
				this.importMode = 2;
				StartWorker();
			}
			else
			{
				// A value that matches none of the listed keys falls through to a plain start of
				// the worker.
				StartWorker(this.invokeTarget);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessFiles()
		{
			try
			{
				// Only two localPath values assign cachedData; for any other value, the timestamp
				// check below uses whatever cachedData already holds.
				if (AreStringsEqual(this.localPath, BoxInt(730494)))
				{
					this.ReportType = BoxInt(730504);
					// The base folder joins the Personal special folder, the default context and
					// two fixed pieces, and is created if it is absent.
					string folder = (string)ConcatFour(GetSpecialFolderPath(Environment.SpecialFolder.Personal), BoxInt(37790), GetDefaultContext(), BoxInt(61692));
					if (!DirectoryExists(folder))
					{
						EnsureDirectory(folder);
					}
					// cachedData first holds the per-website subfolder and then is reused for the
					// full file path.
					this.cachedData = ConcatThree(folder, GetWebsiteId(GetAppSettings()), BoxInt(37790));
					if (!DirectoryExists(this.cachedData))
					{
						EnsureDirectory(this.cachedData);
					}
					// The file name joins the website id, login name and columnFormat with fixed
					// separators; the same name is built again under the base folder to find a
					// copy stored there.
					string[] parts = new string[8];
					parts[0] = (string)this.cachedData;
					parts[1] = (string)BoxInt(452806);
					parts[2] = (string)GetWebsiteId(GetAppSettings());
					parts[3] = (string)BoxInt(45788);
					parts[4] = (string)GetLoginName(GetAppSettings());
					parts[5] = (string)BoxInt(45788);
					parts[6] = (string)this.columnFormat;
					parts[7] = (string)BoxInt(151790);
					this.cachedData = ConcatArray(parts);
					parts = new string[8];
					parts[0] = folder;
					parts[1] = (string)BoxInt(452806);
					parts[2] = (string)GetWebsiteId(GetAppSettings());
					parts[3] = (string)BoxInt(45788);
					parts[4] = (string)GetLoginName(GetAppSettings());
					parts[5] = (string)BoxInt(45788);
					parts[6] = (string)this.columnFormat;
					parts[7] = (string)BoxInt(151790);
					string oldFile = (string)ConcatArray(parts);
					if (FileExists(oldFile))
					{
						// A file found at the base folder is copied over any copy in the site
						// folder and then deleted, which moves it.
						CopyFile(oldFile, this.cachedData, true);
						DeleteFile(oldFile);
					}
				}
				else if (AreStringsEqual(this.localPath, BoxInt(730532)))
				{
					// Same steps as the branch above, but the file name leaves out the login name.
					this.ReportType = BoxInt(730548);
					string folder = (string)ConcatFour(GetSpecialFolderPath(Environment.SpecialFolder.Personal), BoxInt(37790), GetDefaultContext(), BoxInt(61692));
					if (!DirectoryExists(folder))
					{
						EnsureDirectory(folder);
					}
					this.cachedData = ConcatThree(folder, GetWebsiteId(GetAppSettings()), BoxInt(37790));
					if (!DirectoryExists(this.cachedData))
					{
						EnsureDirectory(this.cachedData);
					}
					string[] parts = new string[6];
					parts[0] = (string)this.cachedData;
					parts[1] = (string)BoxInt(452806);
					parts[2] = (string)GetWebsiteId(GetAppSettings());
					parts[3] = (string)BoxInt(45788);
					parts[4] = (string)this.columnFormat;
					parts[5] = (string)BoxInt(151790);
					this.cachedData = ConcatArray(parts);
					parts = new string[6];
					parts[0] = folder;
					parts[1] = (string)BoxInt(452806);
					parts[2] = (string)GetWebsiteId(GetAppSettings());
					parts[3] = (string)BoxInt(45788);
					parts[4] = (string)this.columnFormat;
					parts[5] = (string)BoxInt(151790);
					string oldFile = (string)ConcatArray(parts);
					if (FileExists(oldFile))
					{
						CopyFile(oldFile, this.cachedData, true);
						DeleteFile(oldFile);
					}
				}
				// LastWriteTicks holds the UTC last write time in ticks, or 0 when the file is
				// missing, so a missing file is told apart from any real time.
				if (FileExists(this.cachedData))
				{
					FileInfo info = new FileInfo((string)this.cachedData);
					this.LastWriteTicks = GetLastWriteTimeUtc(info).Ticks;
				}
				else
				{
					this.LastWriteTicks = 0L;
				}
				// The worker starts only after the path and timestamp are set; if any step above
				// throws, the exception is logged and the worker is not started.
				StartWorkerWithArgument(this.invokeTarget, this.columnFormat);
			}
			catch (Exception ex)
			{
				LogException(ex);
			}
		}

		/// <summary>
		/// The BackgroundWorker made in each constructor, held as object and passed to helper
		/// calls.
		/// </summary>
		private object invokeTarget;

		private object reportSink;

		private object userId;

		private object columnFormat;

		private object localPath;

		public object ReportType;

		public long LastWriteTicks;

		/// <summary>
		/// Holds a folder path and then a full file path while ProcessFiles runs.
		/// </summary>
		private object cachedData;

		private object extraTag;

		private int importMode = 0;

		private object changes;

		private object dataSet;

		private object mainForm;

		private object payload;

		private long lastRequestTicks;
	}
}
