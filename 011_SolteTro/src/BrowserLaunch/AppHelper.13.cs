using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using CommonClass;
using SolteTro.LR;
using SolteTro.LR.HistoryData;

namespace BrowserLaunch
{
	internal partial class AppHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AcceptAnyCertificate(object sender, object certificate, object chain, SslPolicyErrors errors)
		{
			// Returns true only when the certificate chain validated with no policy errors, so any
			// name mismatch, untrusted chain or missing certificate rejects the connection despite
			// the method's name.
			return errors == SslPolicyErrors.None;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static AppHelper()
		{
			// Must run before any ResolveString call below, since every pattern and text in this
			// constructor is read through the lookup it prepares.
			AppHelper.InitializeBootstrap();
			// Each Regex is built once here and shared by every caller. A pattern that fails to
			// parse throws ArgumentException, which surfaces as a TypeInitializationException on
			// the first use of AppHelper and leaves the type unusable for the rest of the process.
			AppHelper.CachedPayload = new Regex((string)ResolveString(0x5A206));
			AppHelper.PatternTwo = new Regex((string)ResolveString(0x5A22E));
			AppHelper.PatternThree = new Regex((string)ResolveString(0x5A272));
			AppHelper.LastError = new Regex((string)ResolveString(0x5A2C0));
			AppHelper.PatternFive = new Regex((string)ResolveString(0x5A2E2));
			AppHelper.PatternSix = new Regex((string)ResolveString(0x5A32E));
			AppHelper.OwnerHandle = new Regex((string)ResolveString(0x5A390));
			AppHelper.ConfigSource = new Regex((string)ResolveString(0x5A3A6));
			AppHelper.ClientLabel = new Regex((string)ResolveString(0x5A3E6));
			AppHelper.CacheKey = new Regex((string)ResolveString(0x5A434));
			AppHelper.InputSource = new Regex((string)ResolveString(0x5A482));
			AppHelper.PatternTwelve = new Regex((string)ResolveString(0x5A4D4));
			AppHelper.PatternThirteen = new Regex((string)ResolveString(0x5A51C));
			AppHelper.RecordIdentifier = ResolveString(0x5A54A);
			AppHelper.SourceTable = ResolveString(0x5A5F0);
			AppHelper.FilterCriteria = ResolveString(0x5A61E);
			AppHelper.ExpiryTime = ResolveString(0x5A64E);
			AppHelper.ContextState = ResolveString(0x5A6B2);
			AppHelper.ServiceEndpoint = ResolveString(0x5A6CC);
			AppHelper.AuxiliaryValue = ResolveString(0x5A6F0);
			AppHelper.LogSink = ResolveString(0x5A736);
			AppHelper.ParseResult = ResolveString(0x5A880);
			AppHelper.DefaultValue = ResolveString(0x5A998);
			// The only pattern compiled case-insensitive; the others match case exactly.
			AppHelper.ExtraValue = new Regex((string)ResolveString(0x5A9EC), RegexOptions.IgnoreCase);
			AppHelper.DefaultMultiplier = 9m;
			AppHelper.DefaultDelay = 6.0;
			AppHelper.DefaultSuffix = ResolveString(0x5AA4A);
			// Read from a different id range than its neighbours; keep the id as it stands.
			AppHelper.TextTwelve = ResolveString(0xF2F2);
			// Uses the same id as DefaultSuffix, so both start out holding the same text.
			AppHelper.DefaultText = ResolveString(0x5AA4A);
			AppHelper.FlagOne = false;
			AppHelper.FlagTwo = false;
			AppHelper.FlagThree = false;
			AppHelper.FlagFour = false;
			// A control character chosen as the separator, which keeps it apart from anything
			// typed in ordinary text or file paths.
			AppHelper.PathSeparatorChar = '\u001a';
			AppHelper.EmptyText = string.Empty;
			// -1 marks "not set yet", so a valid value is expected to be zero or greater.
			AppHelper.Position = -1;
			AppHelper.ActiveSession = null;
			AppHelper.Counter = 0;
			AppHelper.Snapshot = ResolveString(0x5AA5E);
			AppHelper.FlagFive = true;
			// Starts false so the certificate setup runs once on first need, not during type
			// initialisation.
			AppHelper.CertificateSetupDone = false;
			// Dedicated lock object for EnterMonitor and ExitMonitor; it is never exposed as data,
			// so locking on it cannot clash with unrelated locks.
			AppHelper.ReferenceHolder = new object();
			AppHelper.CachedHandle = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeBootstrap()
		{
			Bootstrap.Bootstrapper.TQsyR6iz6waTR();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAlwaysTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAlwaysFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveString(int id)
		{
			// Every id passed here must exist in the string table; the result comes back as
			// object, and callers cast it to string.
			return Resources2.StringTable.tT7Og0ed8MU(id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicData()
		{
			return PublicData.Instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadSnInfo(object publicData)
		{
			return ((PublicData)publicData).GetSNInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThree(object first, object second, object third)
		{
			// A null part is treated as empty by string concatenation, so no argument needs a null
			// check; a non-string argument throws InvalidCastException.
			return (string)first + (string)second + (string)third;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnterMonitor(object lockObject)
		{
			// Every Enter must be paired with ExitMonitor on the same object and thread, normally
			// in a finally block, or the lock is held for good.
			Monitor.Enter(lockObject);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ExitMonitor(object lockObject)
		{
			// Throws SynchronizationLockException if the calling thread does not hold the lock.
			Monitor.Exit(lockObject);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			return TypeHost.TypeHandles.SA6yR6NFIeKdR(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumValues(Type enumType)
		{
			return Enum.GetValues(enumType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetArrayEnumerator(object array)
		{
			return ((Array)array).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object enumerator)
		{
			return ((IEnumerator)enumerator).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ParseInt(object text)
		{
			// Throws FormatException on non-numeric text, ArgumentNullException on null and
			// OverflowException outside the Int32 range.
			return int.Parse((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object values)
		{
			// Null elements in the array count as empty strings.
			return string.Concat((object[])values);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNextEnumerator(object enumerator)
		{
			return ((IEnumerator)enumerator).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitText(object text, object separators)
		{
			// Adjacent separators produce empty entries; for example "a,,b" split on ',' gives
			// three items, the middle one empty.
			return ((string)text).Split((char[])separators);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool TextContains(object text, object part)
		{
			return ((string)text).Contains((string)part);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableRows(object table)
		{
			return ((DataTable)table).Rows;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCollectionCount(object collection)
		{
			return ((InternalDataCollectionBase)collection).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CloneTable(object table)
		{
			return ((DataTable)table).Clone();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SelectRows(object table, object filter)
		{
			// The filter uses DataTable expression syntax, so values taken from user input need
			// quotes escaped before they are placed in it.
			return ((DataTable)table).Select((string)filter);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ImportRow2(object table, object row)
		{
			((DataTable)table).ImportRow((DataRow)row);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSessionKey()
		{
			return ServiceBridge.BridgeFactory.wicJGoh8ojK();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSessionToken()
		{
			return ServiceBridge.BridgeFactory.bVGJGLAKAlT();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSessionId()
		{
			return ServiceBridge.BridgeFactory.oH3JGjN5IfJ();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSessionUser()
		{
			return ServiceBridge.BridgeFactory.EZ1JRh2nnFS();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSessionState()
		{
			return ServiceBridge.BridgeFactory.Jc3JlmmIlof();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOpenForms()
		{
			return System.Windows.Forms.Application.OpenForms;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFormAt(object forms, int index)
		{
			// Index must be within 0 to Count - 1; forms can close between reading the count and
			// this call, so the count should be read fresh.
			return ((FormCollection)forms)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlName(object control)
		{
			return ((Control)control).Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object left, object right)
		{
			// Ordinal, case-sensitive comparison; two nulls count as equal.
			return (string)left == (string)right;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BringControlToFront(object control)
		{
			((Control)control).BringToFront();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FocusControl(object control)
		{
			return ((Control)control).Focus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ActivateForm(object form)
		{
			((Form)form).Activate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormWindowState(object form, FormWindowState state)
		{
			((Form)form).WindowState = state;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetReadOnlyCount(object collection)
		{
			return ((ReadOnlyCollectionBase)collection).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceText(object text, object oldValue, object newValue)
		{
			return ((string)text).Replace((string)oldValue, (string)newValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSubdirectories(object path, object searchPattern, SearchOption option)
		{
			return Directory.GetDirectories((string)path, (string)searchPattern, option);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTextLength(object text)
		{
			return ((string)text).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SubstringOf(object text, int startIndex, int length)
		{
			// startIndex + length must not run past the end; for example "abcdef" with 4 and 3
			// throws ArgumentOutOfRangeException.
			return ((string)text).Substring(startIndex, length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddToList(object list, object item)
		{
			return ((ArrayList)list).Add(item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetListCount(object list)
		{
			return ((ArrayList)list).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableColumns(object table)
		{
			return ((DataTable)table).Columns;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddColumn(object columns, object name, Type dataType)
		{
			return ((DataColumnCollection)columns).Add((string)name, dataType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListEnumerator(object list)
		{
			return ((ArrayList)list).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetLastWriteTime(object path)
		{
			return Directory.GetLastWriteTime((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddRow(object rows, object values)
		{
			return ((DataRowCollection)rows).Add((object[])values);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SelectSortedRows(object table, object filter, object sort)
		{
			return ((DataTable)table).Select((string)filter, (string)sort);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowValue(object row, object columnName)
		{
			// Throws ArgumentException if the column name does not exist in the row's table;
			// DBNull comes back for empty cells, not null.
			return ((DataRow)row)[(string)columnName];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsTextEmpty(object text)
		{
			return string.IsNullOrEmpty((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DirectoryExists(object path)
		{
			return Directory.Exists((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFilePaths(object path, object searchPattern)
		{
			return Directory.GetFiles((string)path, (string)searchPattern);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WipeData(object paths)
		{
			// Passes straight through to ProcessPathList.
			ProcessPathList(paths);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int IndexOfText(object text, object part)
		{
			// Culture-sensitive search; it returns -1 when the part is absent and 0 when the part
			// is empty.
			return ((string)text).IndexOf((string)part);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FileExists(object path)
		{
			return File.Exists((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteFile(object path)
		{
			// Does not throw if the file is already gone, but does throw if the file is open
			// elsewhere or read-only.
			File.Delete((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ReadBlock(object items, int low, int high)
		{
			// Passes straight through to PartitionRange, with the same low and high bounds.
			return PartitionRange(items, low, high);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteBlock(object items, int low, int high)
		{
			// Passes straight through to SortRange.
			SortRange(items, low, high);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsOnOrAfter(DateTime left, DateTime right)
		{
			return left >= right;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsOnOrBefore(DateTime left, DateTime right)
		{
			return left <= right;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridColumns(object grid)
		{
			return ((DataGridView)grid).Columns;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatTwo(object first, object second)
		{
			return (string)first + (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridColumnByName(object columns, object columnName)
		{
			// Returns null for an unknown name rather than throwing; check with HasGridColumn
			// first.
			return ((DataGridViewColumnCollection)columns)[(string)columnName];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasGridColumn(object columns, object columnName)
		{
			return ((DataGridViewColumnCollection)columns).Contains((string)columnName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridCell(object grid, object columnName, int rowIndex)
		{
			return ((DataGridView)grid)[(string)columnName, rowIndex];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsSameValue(object left, object right)
		{
			return IsRoundTripEqual(left, right);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlDecodeText(object text, object encoding)
		{
			// The encoding decides how %-escaped byte sequences become characters; it must match
			// the one used by UrlEncodeText, or multi-byte text comes back garbled.
			return HttpUtility.UrlDecode((string)text, (Encoding)encoding);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveValue(object value)
		{
			return ComposeValue(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEncodingByName(object name)
		{
			// Throws ArgumentException for an encoding name the platform does not know.
			return Encoding.GetEncoding((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToUpperText(object text)
		{
			// Uses the current culture, so results can differ between machines with different
			// regional settings.
			return ((string)text).ToUpper();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlEncodeText(object text, object encoding)
		{
			return HttpUtility.UrlEncode((string)text, (Encoding)encoding);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFileSystemName(object info)
		{
			return ((FileSystemInfo)info).Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatText(object format, object argument)
		{
			return string.Format((string)format, argument);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecryptValue(object cipherText, object key)
		{
			return LREncrypt.Decrypt((string)cipherText, (string)key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnterHistoryLock()
		{
			// Must be paired with ExitHistoryLock, normally from a finally block, around the
			// database work in between.
			LockHistoryClass.LockFlagEnter();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void OpenConnection(object connection)
		{
			((DbConnection)connection).Open();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ChangeDatabasePassword(object connection, object password)
		{
			((SQLiteConnection)connection).ChangePassword((string)password);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseConnection(object connection)
		{
			((DbConnection)connection).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ExitHistoryLock()
		{
			LockHistoryClass.LockFlagExit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUtf8Encoding()
		{
			return Encoding.UTF8;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEncodedBytes(object encoding, object text)
		{
			return ((Encoding)encoding).GetBytes((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateCryptoAlgorithm(object name)
		{
			// Returns null for an unknown algorithm name, which then makes ComputeHashBytes throw.
			return CryptoConfig.CreateFromName((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ComputeHashBytes(object algorithm, object data)
		{
			return ((HashAlgorithm)algorithm).ComputeHash((byte[])data);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BytesToHex(object data)
		{
			// Produces upper-case hex pairs joined by dashes; for example bytes 0x0A and 0xFF give
			// "0A-FF".
			return BitConverter.ToString((byte[])data);
		}
	}
}
