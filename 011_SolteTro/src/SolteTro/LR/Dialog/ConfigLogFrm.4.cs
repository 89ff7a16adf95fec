/*
 * Thin static adapters for the ConfigLogFrm form. Each takes its operands as object, casts them to
 * one concrete type, and makes exactly one call or property access. That call goes to WinForms,
 * ADO.NET, SQLite, file-system, threading or application helpers, and the result is returned as
 * object or a primitive. A wrong runtime type throws InvalidCastException at the cast, and a null
 * target of an instance member throws NullReferenceException. NoInlining keeps every adapter as
 * its own call frame. Several adapters only work in a set order, such as enumerator, reader and
 * transaction steps, or creating a row before adding it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;
using CRObject;
using CRObject.CRCls;
using CRObject.CRUI;
using SolteTro.LR.DS;
using SolteTro.LR.DS.DSLogTableAdapters;
using Newtonsoft.Json;
namespace SolteTro.LR.Dialog
{
	public partial class ConfigLogFrm : Form
	{
		/// <summary>
		/// Stream.Length throws NotSupportedException on streams that cannot seek.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamLength(object a)
		{
			return ((Stream)a).Length;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SaveLoginStream(object a)
		{
			return savelogin((Stream)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToCheckedInt(object a)
		{
			return CheckData.Check_Int(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long ToCheckedLong(object a)
		{
			return CheckData.Check_Long(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UpdateLoginTick(DateTime ctime, object a)
		{
			// The second argument must be an object[] at runtime, or the cast throws before
			// updatelogintick runs.
			return updatelogintick(ctime, (object[])a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNotAfter(DateTime a, DateTime b)
		{
			// Inclusive comparison: equal DateTimes return true, whereas IsBefore returns false
			// for the same pair. DateTime comparison uses Ticks only and ignores Kind.
			return a <= b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object a)
		{
			((TextReader)a).Close();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsOperationCancelled(object a)
		{
			// Check this, and GetAsyncError, before reading a worker result.
			return ((AsyncCompletedEventArgs)a).Cancelled;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAsyncError(object a)
		{
			return ((AsyncCompletedEventArgs)a).Error;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkerResult(object a)
		{
			// Reading Result throws TargetInvocationException when the worker stored an Error, and
			// InvalidOperationException when it was cancelled. Callers must test
			// IsOperationCancelled and GetAsyncError first.
			return ((RunWorkerCompletedEventArgs)a).Result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedValue(object a)
		{
			// With no ValueMember set, SelectedValue returns the selected item itself. It is null
			// when nothing is selected.
			return ((ListControl)a).SelectedValue;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearDataSet(object a)
		{
			((DataSet)a).Clear();
		}
		/// <summary>
		/// Rows of b whose primary key matches a row already in a are merged into that row rather
		/// than appended.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MergeDataSets(object a, object b)
		{
			((DataSet)a).Merge((DataSet)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedIndex(object a)
		{
			// Returns -1 when no item is selected.
			return ((ListControl)a).SelectedIndex;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboItems(object a)
		{
			return ((ComboBox)a).Items;
		}
		/// <summary>
		/// Clearing Items throws while the combo box has a DataSource bound through
		/// SetComboDataSource.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearComboItems(object a)
		{
			((ComboBox.ObjectCollection)a).Clear();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperatorsTable(object a)
		{
			return ((DSLog)a).tb_operators;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableRows(object a)
		{
			return ((DataTable)a).Rows;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCollectionEnumerator(object a)
		{
			// Enumeration runs in three steps: obtain the enumerator here, call
			// MoveEnumeratorNext, then read GetEnumeratorCurrent while MoveNext returns true.
			// Reading Current before the first MoveNext is invalid.
			return ((InternalDataCollectionBase)a).GetEnumerator();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object a)
		{
			return ((System.Collections.IEnumerator)a).Current;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowValue(object a, object b)
		{
			// The string indexer throws ArgumentException for an unknown column name. Null cells
			// come back as DBNull.Value, not null.
			return ((DataRow)a)[(string)b];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ComboItemsContain(object a, object b)
		{
			// Contains compares with Equals, so pairing it with AddComboItem keeps a list free of
			// duplicate values. AddComboItem returns the new item's index.
			return ((ComboBox.ObjectCollection)a).Contains(b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddComboItem(object a, object b)
		{
			return ((ComboBox.ObjectCollection)a).Add(b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveEnumeratorNext(object a)
		{
			return ((System.Collections.IEnumerator)a).MoveNext();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StartProcess(object a)
		{
			// The string is started through the shell. Process.Start can return null when no new
			// process is created.
			return Process.Start((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedHelperValue()
		{
			return DataHelpers.AppInfo.LocalizedString424108();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWaitCursor(object a, bool b)
		{
			((Control)a).UseWaitCursor = b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BoxBoolean(bool a)
		{
			return EW1QCCu8A8L(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnterLockFlag()
		{
			LockFlagEnter();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object WrapHelperValue(object a)
		{
			return Access.BrowserStartupHelper.ResolveFileName(a);
		}
		/// <summary>
		/// Opening a connection that is already open throws InvalidOperationException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void OpenConnection(object a)
		{
			((System.Data.Common.DbConnection)a).Open();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EscapeSqliteText(object a)
		{
			return CheckData.sqliteEscape((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThreeStrings(object a, object b, object c)
		{
			// Each operand must be a string or null. A null is concatenated as empty, so ("a",
			// null, "b") gives "ab".
			return (string)a + (string)b + (string)c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStringArray(object a)
		{
			// Null elements count as empty, but a null array throws ArgumentNullException.
			return string.Concat((string[])a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCommandParameters(object a)
		{
			return ((SQLiteCommand)a).Parameters;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddSqliteParameter(object a, object b)
		{
			// The parameter is appended to the command's collection, and the call returns its
			// index.
			return ((SQLiteParameterCollection)a).Add((SQLiteParameter)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetParameterValue(object a, object b)
		{
			((System.Data.Common.DbParameter)a).Value = b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatFourStrings(object a, object b, object c, object d)
		{
			return (string)a + (string)b + (string)c + (string)d;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCommandText(object a, object b)
		{
			((System.Data.Common.DbCommand)a).CommandText = (string)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ExecuteSqliteReader(object a)
		{
			// The caller owns the returned reader and must close or dispose it before reusing the
			// connection for another reader.
			return ((SQLiteCommand)a).ExecuteReader();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object NewLogRow(object a)
		{
			// The typed row is created detached, with table defaults. It appears in the table only
			// after AddDataRow adds it to the table's Rows.
			return ((DSLog.tb_logDataTable)a).Newtb_logRow();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowValue(object a, object b, object c)
		{
			((DataRow)a)[(string)b] = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitString(object a, object b)
		{
			// Adjacent separators yield empty entries: "a,,b" split on ',' gives "a", "", "b".
			return ((string)a).Split((char[])b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatObjects(object a, object b)
		{
			// Both operands go through ToString, and null becomes empty, so ("id", 5) gives "id5".
			return string.Concat(a, b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValueB()
		{
			return NetworkStrings.OperationFlags.GetSecondaryMessage();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDataRow(object a, object b)
		{
			((DataRowCollection)a).Add((DataRow)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindOperatorByName(object a, object b)
		{
			// The typed-dataset lookup by primary key returns null when no operator row has that
			// name.
			return ((DSLog.tb_operatorsDataTable)a).FindByoname((string)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddDataRowValues(object a, object b)
		{
			// The values fill columns in order, and the new row is returned. Passing more values
			// than there are columns throws ArgumentException.
			return ((DataRowCollection)a).Add((object[])b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ExitLockFlag()
		{
			LockFlagExit();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BeginSqliteTransaction(object a)
		{
			// Pair this with CommitTransaction. Work done on the connection before Commit is kept
			// only if Commit succeeds.
			return ((SQLiteConnection)a).BeginTransaction();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUtf8Encoding()
		{
			// This shared UTF8 instance carries a byte-order mark as its preamble, so writers that
			// emit preambles add one.
			return Encoding.UTF8;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlDecodeText(object a)
		{
			// '+' becomes a space and %XX escapes are read as UTF-8: "a%20b+c" gives "a b c".
			return HttpUtility.UrlDecode((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ExecuteCommandNonQuery(object a)
		{
			// Returns the count reported by the provider, typically the number of changed rows.
			return ((System.Data.Common.DbCommand)a).ExecuteNonQuery();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadReaderLine(object a)
		{
			// ReadLine returns null at end of input, so read loops stop on null and then call
			// CloseReader.
			return ((TextReader)a).ReadLine();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CommitTransaction(object a)
		{
			((System.Data.Common.DbTransaction)a).Commit();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetReaderValue(object a, int b)
		{
			// The column index is zero-based. A SQL NULL comes back as DBNull.Value.
			return ((System.Data.Common.DbDataReader)a).GetValue(b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSpecialFolderPath(Environment.SpecialFolder a)
		{
			return Environment.GetFolderPath(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValueC()
		{
			return AppInfo2.OnlineState.GetStringNineteen();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DirectoryExists(object a)
		{
			// Directory.Exists returns false rather than throwing for null or inaccessible paths.
			return Directory.Exists((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDirectoryPath(object a)
		{
			// CreateDirectory also builds missing parent folders and succeeds without change when
			// the folder already exists.
			return Directory.CreateDirectory((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWebsiteId(object a)
		{
			return ((SolteTro.LR.Properties.Settings)a).websiteid;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FileExists(object a)
		{
			// File.Exists never throws. It returns false for null, malformed or unreadable paths.
			return File.Exists((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStartupPath()
		{
			// The folder of the running executable, without a trailing separator.
			return Application.StartupPath;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CopyFile(object a, object b)
		{
			// The copy does not overwrite: an existing destination throws IOException, so test
			// FileExists first.
			File.Copy((string)a, (string)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static FileAttributes GetFileAttributes(object a)
		{
			return File.GetAttributes((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFileAttributes(object a, FileAttributes b)
		{
			// To clear read-only, pass the current attributes from GetFileAttributes with ReadOnly
			// masked off, not a fresh value.
			File.SetAttributes((string)a, b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsBefore(DateTime a, DateTime b)
		{
			// Strict comparison: equal DateTimes return false.
			return a < b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnterMonitor(object a)
		{
			// Each EnterMonitor must be matched by ExitMonitor on the same object from the same
			// thread, normally in a finally block. Exiting a lock that is not held throws
			// SynchronizationLockException.
			Monitor.Enter(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ExitMonitor(object a)
		{
			Monitor.Exit(a);
		}
		/// <summary>
		/// Disabling a control also disables all of its child controls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object a, bool b)
		{
			((Control)a).Enabled = b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValueD()
		{
			return NetworkStrings.OperationFlags.GetPrimaryMessage();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableColumns(object a)
		{
			return ((DataTable)a).Columns;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddColumnByName(object a, object b)
		{
			// Adds a string-typed column. A name already present in the table throws
			// DuplicateNameException.
			return ((DataColumnCollection)a).Add((string)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object NewTableRow(object a)
		{
			// The row gets the table's schema but stays detached until added to Rows.
			return ((DataTable)a).NewRow();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCancelMacText()
		{
			// This group returns static string members of OperationFlags unchanged, for use as
			// captions and labels.
			return NetworkStrings.OperationFlags.cancelmac;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEditText1()
		{
			return NetworkStrings.OperationFlags.edit1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEditIpListText()
		{
			return NetworkStrings.OperationFlags.editiplist;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEditMacListText()
		{
			return NetworkStrings.OperationFlags.editmaclist;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEditText()
		{
			return NetworkStrings.OperationFlags.edit;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDeleteText()
		{
			return NetworkStrings.OperationFlags.del;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAddText()
		{
			return NetworkStrings.OperationFlags.add;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBindKlkText()
		{
			return NetworkStrings.OperationFlags.bindklk;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowValueByIndex(object a, int b, object c)
		{
			((DataRow)a)[b] = c;
		}
		/// <summary>
		/// While DataSource is set, the Items collection is read-only. Set DisplayMember and
		/// ValueMember to names of members of the bound items, or binding throws ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetComboDataSource(object a, object b)
		{
			((ComboBox)a).DataSource = b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDisplayMember(object a, object b)
		{
			((ListControl)a).DisplayMember = (string)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetValueMember(object a, object b)
		{
			((ListControl)a).ValueMember = (string)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetIpText()
		{
			return NetworkStrings.OperationFlags.ip;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnByName(object a, object b)
		{
			// The lookup matches the column's Name property, not its header text.
			return ((DataGridViewColumnCollection)a)[(string)b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMacText()
		{
			return NetworkStrings.OperationFlags.mac;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSpStringA()
		{
			return NetworkStrings.OperationFlags.GetOldNameLabel();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetR2StringA()
		{
			return NetworkStrings.OperationFlags.GetNameTooltip();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNewNameText()
		{
			return NetworkStrings.OperationFlags.newname;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOldNameText()
		{
			return NetworkStrings.OperationFlags.oldname;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCRyStringA()
		{
			return NetworkStrings.OperationFlags.GetNewNameHint();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetXsStringA()
		{
			return NetworkStrings.OperationFlags.GetOldNameHint();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUuStringA()
		{
			return NetworkStrings.OperationFlags.GetEditHint();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetP0StringA()
		{
			return NetworkStrings.OperationFlags.GetLabelText();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetYaxStringA()
		{
			return NetworkStrings.OperationFlags.GetNewNameLabel();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMmStringA()
		{
			return NetworkStrings.OperationFlags.GetNameCaption();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValueE()
		{
			return CacheServices.CacheHelper.GetCaptionOctonary();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFileDialogFilter(object a, object b)
		{
			((FileDialog)a).Filter = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLogText()
		{
			return NetworkStrings.OperationFlags.log;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValueF()
		{
			return DataHelpers.AppInfo.LocalizedString424028();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFileDialogFileName(object a, object b)
		{
			((FileDialog)a).FileName = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowCommonDialog(object a)
		{
			// Only DialogResult.OK means the user confirmed. Read GetFileDialogFileName after that
			// check.
			return ((CommonDialog)a).ShowDialog();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFileDialogFileName(object a)
		{
			return ((FileDialog)a).FileName;
		}
	}
}
