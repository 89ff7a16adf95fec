/*
 * Gives ReserveFrm small static helpers that each take untyped object arguments, cast them to a
 * concrete framework or project type, and read, set or call one member; other helpers return
 * localized text or session values from outside classes. They cover data tables and readers,
 * SQLite connections, commands and transactions, the HTTP handler, text and binary streams with
 * zip packing, BackgroundWorker plumbing, grid columns and the NPOI sheet helper. None of these
 * methods keeps state of its own; any shared state lives behind ReserveData and the other classes
 * they forward to. Because every argument arrives as object, passing a value of the wrong runtime
 * type throws InvalidCastException at the cast, not at the caller. Every method here carries
 * NoInlining, so the JIT keeps each one as its own call frame.
 */
using SolteTro.LR.PH;
using SolteTro.LR.PH.pub;
using SolteTro.LR.Properties;
using SolteTro.LR.Sql;
using SolteTro.LR.Sql.Generated;
using SolteTro.LR.Sql.Sqlite;
using SolteTro.LR.webservice;
using SolteTro.LR.webservice.p2p;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SolteTro.LR.Reserve
{
    public partial class ReserveFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The DataRowCollection comes back boxed as object. It derives from
        /// InternalDataCollectionBase, so the result can go straight into GetCollectionCount for
        /// the row count or into ClearDataRows. A non-DataTable argument throws
        /// InvalidCastException, and null throws NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableRows(object a) => ((System.Data.DataTable)a).Rows;

        /// <summary>
        /// Accepts any InternalDataCollectionBase, which includes the row, column and table
        /// collections of ADO.NET. A table with 3 rows passed through GetTableRows gives 3, and an
        /// empty table gives 0. Grid column collections are not of this type, so count them with
        /// GetBaseCollectionCount.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object a) => ((System.Data.InternalDataCollectionBase)a).Count;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DateTime GetCheckedDateTime(object a)
        {
            // The argument is passed uncast, so a null or DBNull taken from a reader reaches
            // Check_DateTime as it is, and all conversion and fallback handling happens there.
            return CommonClass.CheckData.Check_DateTime(a);
        }

        /// <summary>
        /// ToolStripItem is not a Control, so it has no Invoke of its own. As with other Windows
        /// Forms objects, change it on the UI thread, for example from RunWorkerCompleted rather
        /// than from DoWork.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolItemEnabled(object a, bool b) => ((System.Windows.Forms.ToolStripItem)a).Enabled = b;

        /// <summary>
        /// This is the Windows Forms Timer, whose Tick is raised through the UI thread's message
        /// loop. It needs that loop running and must not be driven from a worker thread. StopTimer
        /// below is its counterpart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StartTimer(object a) => ((System.Windows.Forms.Timer)a).Start();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue01()
        {
            // The GetSharedValue numbers do not follow the resource numbers. For example, 01 maps
            // to ResourceText51, 07 to ResourceText35 and 16 to ResourceText28. Check the body
            // before swapping one helper for another.
            return global::Resources.Strings.LocalizedStrings.ResourceText51();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StopTimer(object a) => ((System.Windows.Forms.Timer)a).Stop();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatFourStrings(object a, object b, object c, object d)
        {
            // (string)null casts fine, and string.Concat treats null parts as empty, so ("a",
            // null, "b", "c") gives "abc". A non-string argument, such as a boxed int, throws
            // InvalidCastException instead.
            return string.Concat((string)a, (string)b, (string)c, (string)d);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue02()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText29();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue03()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText30();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue04()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText31();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue05()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText32();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue06()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText33();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue07()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText35();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue08()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText36();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue09()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText37();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue10()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText38();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatObjectArray(object a)
        {
            // The cast selects the params object[] overload. Each element is turned into text with
            // ToString, and null elements add nothing, so { "Page ", 2, "/", 5 } gives "Page 2/5".
            // A string[] also passes through array covariance, but a null array throws
            // ArgumentNullException.
            return string.Concat((object[])a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue11()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText39();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue12()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText40();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue13()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText41();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue14()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText42();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue15()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText43();
        }

        /// <summary>
        /// EndsWith(string) compares using the current culture. Every string ends with "", and a
        /// null suffix throws ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringEndsWith(object a, object b) => ((string)a).EndsWith((string)b);

        /// <summary>
        /// The string is not checked for null, so a null argument throws NullReferenceException
        /// rather than returning 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object a) => ((string)a).Length;

        /// <summary>
        /// b is the start index and c is the length. Trimming ".xls" from "report.xls" uses
        /// GetSubstring(s, 0, 10 - 4), which gives "report". Any b + c beyond Length throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSubstring(object a, int b, int c) => ((string)a).Substring(b, c);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue16()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText28();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue17()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText50();
        }

        /// <summary>
        /// The MyToolStrip values are read as they stand, and this code does not show whether
        /// CurrentPageIndex counts from 0 or 1. With PageSize 50 and index 2, the row offset is 100
        /// if zero-based or (2-1)*50 = 50 if one-based.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCurrentPageIndex(object a) => ((MyToolStrip)a).CurrentPageIndex;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetPageSize(object a) => ((MyToolStrip)a).PageSize;

        /// <summary>
        /// Argument is whatever was handed to RunWorkerAsync, or null when it was called without
        /// one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWorkerArgument(object a) => ((System.ComponentModel.DoWorkEventArgs)a).Argument;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int CompareStrings(object a, object b)
        {
            // The comparison is culture-sensitive and gives a negative, zero or positive result. A
            // null string sorts before any non-null string, and two nulls compare equal.
            return string.Compare((string)a, (string)b);
        }

        /// <summary>
        /// The value stored here reaches the completed handler as
        /// RunWorkerCompletedEventArgs.Result, read back by GetWorkerResult. That holds only when
        /// DoWork returns normally and is not cancelled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWorkerResult(object a, object b) => ((System.ComponentModel.DoWorkEventArgs)a).Result = b;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RunRangeQuery(object a, object b, object c, DateTime d, DateTime e, object g)
        {
            // Both DateTime bounds and the four object arguments go to BuildReport exactly as
            // given, so all checks and any swapping of the range rest with ReportBuilder.
            return global::HistoryReports.ReportBuilder.BuildReport(a, b, c, d, e, g);
        }

        /// <summary>
        /// CancellationPending turns true only after CancelAsync, and CancelAsync throws
        /// InvalidOperationException unless WorkerSupportsCancellation is set. DoWork must poll
        /// this flag and, when it is true, call SetCancelFlag on its args and return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsCancellationPending(object a) => ((System.ComponentModel.BackgroundWorker)a).CancellationPending;

        /// <summary>
        /// DoWorkEventArgs and FormClosingEventArgs both derive from CancelEventArgs, so this
        /// serves both. Setting Cancel in DoWork makes the completed args report Cancelled. In
        /// FormClosing it keeps the form open.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCancelFlag(object a, bool b) => ((System.ComponentModel.CancelEventArgs)a).Cancel = b;
        /// <summary>
        /// The int goes to PostMode unchecked, so which values HttpHandler accepts is decided
        /// inside that class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetHttpPostMode(object a, int value) => ((Zoos_Http.HttpHandler)a).PostMode = value;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetHttpKeepAlive(object a, bool value) => ((Zoos_Http.HttpHandler)a).KeepAlive = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object EncryptText(object a, object b)
        {
            // Both arguments must be strings or null. Whatever Encrypt returns is handed back
            // boxed as object.
            return CommonClass.LREncrypt.Encrypt((string)a, (string)b);
        }

        /// <summary>
        /// WriteLine adds Environment.NewLine after the text. A writer may hold text in its buffer,
        /// so call FlushTextWriter before the underlying stream is read, compressed or posted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteTextLine(object a, object b) => ((System.IO.TextWriter)a).WriteLine((string)b);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSnInfo(object a) => ((PublicData)a).GetSNInfo();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLoginName(object a) => ((SolteTro.LR.Properties.Settings)a).loginname;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FlushTextWriter(object a) => ((System.IO.TextWriter)a).Flush();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CompressStreamData(object a, object b)
        {
            // When the source stream was filled through WriteTextLine, flush the writer and rewind
            // the stream first, or the compressor may see partial or no data. The bool from
            // CompressStream is returned unchanged.
            return ZipClass.CompressStream((System.IO.Stream)a, (System.IO.Stream)b);
        }

        /// <summary>
        /// The stream is handed to AddPostZipFile as given, so it should already be positioned
        /// where its content starts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AddPostZipFile4(object a, object b, object c) => ((Zoos_Http.HttpHandler)a).AddPostZipFile((string)b, (System.IO.Stream)c);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedSessionToken()
        {
            return global::Access.BrowserStartupHelper.ReadConfigValue();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object a, object b, object c)
        {
            return string.Concat((string)a, (string)b, (string)c);
        }

        /// <summary>
        /// The fetched result comes back untyped. HasHttpError and GetHttpErrorMessage read the
        /// handler's Error and ErrorMsg properties afterwards from the same handler object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHttpUrl(object a, object b) => ((Zoos_Http.HttpHandler)a).GetUrl((string)b);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasHttpError(object a) => ((Zoos_Http.HttpHandler)a).Error;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHttpErrorMessage(object a) => ((Zoos_Http.HttpHandler)a).ErrorMsg;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetNpoiSaveFile(object a, object b) => ((NPOIHelper)a).SaveFile = (string)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetReserveFile(bool createfile)
        {
            // createfile is passed straight to ReserveData.GetFile, and the object it returns is
            // not inspected here.
            return ReserveData.GetFile(createfile);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnterReserveLock()
        {
            // Forwards to ReserveData.LockFlagEnter. ExitReserveLock below forwards to the
            // matching LockFlagExit.
            ReserveData.LockFlagEnter();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedSessionItem(object a)
        {
            return global::Access.BrowserStartupHelper.ResolveFileName(a);
        }

        /// <summary>
        /// Open throws InvalidOperationException on a connection that is already open, so call it
        /// once before BeginSQLiteTransaction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void OpenDbConnection(object a) => ((System.Data.Common.DbConnection)a).Open();

        /// <summary>
        /// The connection must already be open. The returned transaction is only applied by
        /// CommitTransaction, and a transaction disposed without commit is rolled back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BeginSQLiteTransaction(object a) => ((System.Data.SQLite.SQLiteConnection)a).BeginTransaction();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSQLiteParameters(object a) => ((System.Data.SQLite.SQLiteCommand)a).Parameters;
        /// <summary>
        /// Add returns the zero-based index of the new parameter, so the first one added returns 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddSQLiteParameter(object a, object b) => ((System.Data.SQLite.SQLiteParameterCollection)a).Add((System.Data.SQLite.SQLiteParameter)b);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDbParameterValue(object a, object b) => ((System.Data.Common.DbParameter)a).Value = b;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDbCommandText(object a, object b) => ((System.Data.Common.DbCommand)a).CommandText = (string)b;

        /// <summary>
        /// The returned reader is positioned before the first row, so ReadNextRow must succeed
        /// before any GetReaderValueByName call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ExecuteSQLiteReader(object a) => ((System.Data.SQLite.SQLiteCommand)a).ExecuteReader();

        /// <summary>
        /// HasRows only reports whether the result set is non-empty and does not move the reader,
        /// so ReadNextRow is still needed afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasReaderRows(object a) => ((System.Data.Common.DbDataReader)a).HasRows;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue18()
        {
            return ServiceLocator.RemoteService.GetValue();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue19()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText24();
        }

        /// <summary>
        /// row and col go to WriteToCell unchanged, so their base and their bounds are whatever
        /// NPOIHelper expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteNpoiCell(object a, object b, int row, int col, object c) => ((NPOIHelper)a).WriteToCell((string)b, row, col, (string)c);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue20()
        {
            return global::DataHelpers.LocalizedTexts.LocalizedString11988();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue21()
        {
            return global::DataHelpers.LocalizedTexts.LocalizedString12006();
        }

        /// <summary>
        /// The indexer follows collection order, not DisplayIndex, so columns the user has dragged
        /// still come back in their original order. An index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGridColumnAt(object a, int b) => ((System.Windows.Forms.DataGridViewColumnCollection)a)[b];

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetColumnHeaderText(object a) => ((System.Windows.Forms.DataGridViewColumn)a).HeaderText;

        /// <summary>
        /// DataGridViewColumnCollection derives from BaseCollection, so this gives the loop bound
        /// for GetGridColumnAt. A grid with 4 columns gives 4, and indices 0 to 3 are valid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetBaseCollectionCount(object a) => ((System.Windows.Forms.BaseCollection)a).Count;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetNpoiColumnWidth(object a, object b, int width) => ((NPOIHelper)a).SetDefaultColumnWidth((string)b, width);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetColumnDataProperty(object a) => ((System.Windows.Forms.DataGridViewColumn)a).DataPropertyName;

        /// <summary>
        /// A name that matches no column throws IndexOutOfRangeException. A SQL NULL comes back as
        /// DBNull.Value, not null, and reaches callers boxed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetReaderValueByName(object a, object b) => ((System.Data.Common.DbDataReader)a)[(string)b];
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue22()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText19();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue23()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText10();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue24()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText11();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue25()
        {
            return global::Resources.Strings.LocalizedStrings.ResourceText13();
        }

        /// <summary>
        /// The first call moves to the first row, and each later call moves one row on. It returns
        /// false once the rows are used up, which ends a while loop over the reader.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReadNextRow(object a) => ((System.Data.Common.DbDataReader)a).Read();

        /// <summary>
        /// Commit makes every command run under this transaction permanent together. A transaction
        /// that has already been committed cannot be committed again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CommitTransaction(object a) => ((System.Data.Common.DbTransaction)a).Commit();

        /// <summary>
        /// The argument must be an Exception or null; any other type throws InvalidCastException
        /// before the logger is reached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LogException(object a) => SolteTro.LR.DebugLogger.debug((Exception)a);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ExitReserveLock()
        {
            ReserveData.LockFlagExit();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SaveNpoiAsFile(object a) => ((NPOIHelper)a).SaveAsFile();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSessionHttp()
        {
            // Returns the shared HTTP session kept by ReserveData, so every caller of this helper
            // works with that one object rather than a fresh handler.
            return ReserveData.SessionHttp;
        }

        /// <summary>
        /// b is the key and c is the value, both strings. They are forwarded to AddPostKey without
        /// being encoded here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddPostKey4(object a, object b, object c) => ((Zoos_Http.HttpHandler)a).AddPostKey((string)b, (string)c);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWebsiteId(object a) => ((SolteTro.LR.Properties.Settings)a).websiteid;

        /// <summary>
        /// Spaces become '+', reserved characters are percent-encoded, and non-ASCII text is
        /// encoded as UTF-8, so "a b&amp;c" gives "a+b%26c". A null input returns null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object UrlEncodeText(object a)
        {
            return System.Web.HttpUtility.UrlEncode((string)a);
        }

        /// <summary>
        /// Hashtable enumerates in no defined order. Changing the table while iterating makes the
        /// next MoveNext throw InvalidOperationException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHashtableEnumerator(object a) => ((System.Collections.Hashtable)a).GetEnumerator();

        /// <summary>
        /// Current is a boxed DictionaryEntry for a Hashtable. It is valid only after MoveNext has
        /// returned true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object a) => ((System.Collections.IEnumerator)a).Current;

        /// <summary>
        /// Returns false once every entry has been visited. Call it before the first Current read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveEnumeratorNext(object a) => ((System.Collections.IEnumerator)a).MoveNext();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHttpUrlStream(object a, object b) => ((Zoos_Http.HttpHandler)a).GetUrlStream((string)b);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHttpWebResponse(object a) => ((Zoos_Http.HttpHandler)a).WebResponse;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWebResponseHeaders(object a) => ((System.Net.WebResponse)a).Headers;

        /// <summary>
        /// A missing header gives null. A header sent several times comes back as one comma-joined
        /// string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNameValueByKey(object a, object b) => ((System.Collections.Specialized.NameValueCollection)a)[(string)b];

        /// <summary>
        /// ContentLength is -1 when the server sent no length, so check for a negative value before
        /// using it to size a buffer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long GetWebResponseLength(object a) => ((System.Net.WebResponse)a).ContentLength;

        /// <summary>
        /// Reading the base stream skips the StreamReader's buffer. Any bytes the reader has
        /// already pulled in are not seen again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStreamReaderBase(object a) => ((System.IO.StreamReader)a).BaseStream;
        /// <summary>
        /// Read may return fewer bytes than d asked for, and returns 0 only at end of stream. Loop
        /// until 0, and pass the count actually read to CopyArray.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadStreamBytes(object a, object b, int c, int d) => ((System.IO.Stream)a).Read((byte[])b, c, d);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CopyArray(object a, long b, object c, long d, long e)
        {
            // The long overload is used. After reading 512 bytes into a chunk, CopyArray(chunk, 0,
            // total, 1024, 512) appends them at offset 1024. A destination too short for d + e
            // throws ArgumentException.
            System.Array.Copy((Array)a, b, (Array)c, d, e);
        }

        /// <summary>
        /// Closing a StreamReader also closes its base stream, so finish any GetStreamReaderBase
        /// reads first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseTextReader(object a) => ((System.IO.TextReader)a).Close();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ExpandZipBytes(object a, object b)
        {
            // The byte array is expanded into the given stream, and the bool from ZipClass is
            // returned unchanged.
            return ZipClass.ExpandBytes((byte[])a, (System.IO.Stream)b);
        }

        /// <summary>
        /// A stream that has just been written sits after its last byte. SetStreamPosition(s, 0)
        /// rewinds it so the next reader starts at the beginning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStreamPosition(object a, long b) => ((System.IO.Stream)a).Position = b;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool SaveReserveData(object a, long aticks, long rticks)
        {
            // Both tick values are passed unchanged together with the stream, which should already
            // be rewound.
            return ReserveData.SaveData((System.IO.Stream)a, aticks, rticks);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseStream(object a) => ((System.IO.Stream)a).Close();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object a) => ((Exception)a).Message;

        /// <summary>
        /// Check Cancelled and then GetAsyncError before GetWorkerResult. Reading Result throws
        /// InvalidOperationException after a cancel and TargetInvocationException after a DoWork
        /// error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsAsyncCancelled(object a) => ((System.ComponentModel.AsyncCompletedEventArgs)a).Cancelled;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAsyncError(object a) => ((System.ComponentModel.AsyncCompletedEventArgs)a).Error;

        /// <summary>
        /// Result holds whatever DoWork stored through SetWorkerResult, or null if nothing was
        /// stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWorkerResult(object a) => ((System.ComponentModel.RunWorkerCompletedEventArgs)a).Result;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValue26()
        {
            return global::ApiFacade.SessionProvider.GetValue();
        }

        /// <summary>
        /// Clear removes the rows of every table but keeps their columns and constraints.
        /// MergeDataSets afterwards then refills the same schema with fresh rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearDataSet(object a) => ((System.Data.DataSet)a).Clear();

        /// <summary>
        /// Rows in b whose primary key matches a row in a update that row, and rows without a match
        /// are added. Tables without a key just gain all of b's rows, so clear first to avoid
        /// duplicates.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void MergeDataSets(object a, object b) => ((System.Data.DataSet)a).Merge((System.Data.DataSet)b);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object UrlDecodeText(object a)
        {
            // Reverses UrlEncodeText: '+' turns back into a space, so "a+b%26c" gives "a b&c".
            return System.Web.HttpUtility.UrlDecode((string)a);
        }

        /// <summary>
        /// Takes the collection from GetTableRows and empties it, leaving the table's columns in
        /// place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearDataRows(object a) => ((System.Data.DataRowCollection)a).Clear();
    }
}
