/*
 * Collects static helpers that take their arguments as object, cast them to the concrete type and
 * call a single framework or application member: file and directory I/O, SQLite commands and
 * readers, string tests, the default Settings instance, data checks and visitor-source routines.
 * Callers can chain these calls through object-typed values without naming the concrete types. Two
 * routines hold real logic. RunMigration rebuilds a twelve-entry string collection in the settings
 * unless one of that size is already there, then hands the website id on. ApplyDomainGroup merges
 * a domain group's domains into the shared group domain when the logged-in user belongs to that
 * group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data.SQLite;
using System.Data;

namespace App.DataImport
{
	internal partial class RecordImporter
	{
		/// <summary>
		/// Rebuilds the settings string collection only when it is null or does not hold exactly 12
		/// entries, so once a 12-entry list exists every later call returns at the guard. Each step
		/// re-reads Settings.Default and the collection instead of caching them.
		/// SetStringCollection has to run before the appends so they land in the new collection.
		/// ApplyWebsiteId runs only on the rebuild path, because the early return skips it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RunMigration()
		{
			// A collection that exists but holds, say, 11 or 13 entries fails the count test and
			// is replaced as a whole rather than patched.
			if (GetStringCollection(GetSettings()) != null && GetCollectionCount(GetStringCollection(GetSettings())) == 12)
			{
				return;
			}
			// Replacing the collection drops every earlier entry. The twelve AddToCollection calls
			// below match the count of 12 that the guard tests.
			SetStringCollection(GetSettings(), new System.Collections.Specialized.StringCollection());
			// The slots mix resource text looked up by id with empty strings, and the same ids
			// recur at several positions. Adding or removing a call moves the total away from 12,
			// so the guard would stop matching and every call would rebuild.
			AddToCollection(GetStringCollection(GetSettings()), GetStringById(14438));
			AddToCollection(GetStringCollection(GetSettings()), GetStringById(14438));
			AddToCollection(GetStringCollection(GetSettings()), "");
			AddToCollection(GetStringCollection(GetSettings()), "");
			AddToCollection(GetStringCollection(GetSettings()), GetStringById(44018));
			AddToCollection(GetStringCollection(GetSettings()), GetStringById(44046));
			AddToCollection(GetStringCollection(GetSettings()), "");
			AddToCollection(GetStringCollection(GetSettings()), GetStringById(44018));
			AddToCollection(GetStringCollection(GetSettings()), GetStringById(44046));
			AddToCollection(GetStringCollection(GetSettings()), GetStringById(14438));
			AddToCollection(GetStringCollection(GetSettings()), "");
			AddToCollection(GetStringCollection(GetSettings()), "");
			// The website id is read from the settings after the rebuild and passed on unchanged.
			ApplyWebsiteId(GetWebsiteId(GetSettings()));
		}

		/// <summary>
		/// EnsureInitialized runs before InitializeInstance receives this, so instance setup always
		/// follows the shared initialization step.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RecordImporter()
		{
			EnsureInitialized();
			InitializeInstance(this);
		}

		/// <summary>
		/// Acts only when the DomainGroup's userloginnames contains the login name stored in the
		/// settings; otherwise it returns without touching shared state. For a member it sets the
		/// funGroupDomain flag if that flag is not already set, then appends the group's domains to
		/// totalDomains. AddRange does no deduplication, so applying the same group twice appends
		/// its domains twice.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void ApplyDomainGroup(object a)
		{
			// Throws InvalidCastException if a is not a DomainGroup. The login name is re-read
			// from Settings.Default on every call.
			bool notMember = !((SolteTro.LR.DomainGroup)a).userloginnames.Contains((string)GetLoginName(GetSettings()));
			if (notMember) return;
			// The flag is set only when it is clear. The append below runs for every member
			// whether or not the flag was already set.
			if (!IsDomainFlagSet(SolteTro.LR.PublicData.funGroupDomain))
			{
				SetDomainFlag(SolteTro.LR.PublicData.funGroupDomain, true);
			}
			SolteTro.LR.PublicData.funGroupDomain.totalDomains.AddRange(((SolteTro.LR.DomainGroup)a).domains);
		}

		/// <summary>
		/// Runs once, before the type is first used. EnsureInitialized is also called by every
		/// instance constructor, so it must tolerate being called repeatedly. isConfigured is reset
		/// to false after that call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static RecordImporter()
		{
			EnsureInitialized();
			isConfigured = false;
		}

		/// <summary>
		/// For a special folder that has no path on this system, Environment.GetFolderPath returns
		/// an empty string rather than throwing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSpecialFolderPath(System.Environment.SpecialFolder a)
		{
			return System.Environment.GetFolderPath(a);
		}

		/// <summary>
		/// Looks up resource text by numeric id; RunMigration fills the settings collection through
		/// this.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetStringById(int a)
		{
			return Resources2.ResourceText.GetString(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetRuntimeContext()
		{
			return Product.ProductInfo.GetInstance();
		}

		/// <summary>
		/// string.Concat treats null arguments as empty, so any of the four may be null. An
		/// argument that is not a string throws on the cast.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatFourStrings(object a, object b, object c, object d)
		{
			return string.Concat((string)a, (string)b, (string)c, (string)d);
		}

		/// <summary>
		/// Directory.Exists returns false instead of throwing for null, empty or malformed paths.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool DirectoryExists(object a)
		{
			return System.IO.Directory.Exists((string)a);
		}

		/// <summary>
		/// Creates every missing parent directory, and returns a DirectoryInfo even when the
		/// directory already exists.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateDirectory(object a)
		{
			return System.IO.Directory.CreateDirectory((string)a);
		}

		/// <summary>
		/// Every settings accessor in this class reads the default Settings instance through this
		/// call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSettings()
		{
			return SolteTro.LR.Properties.Settings.Default;
		}

		/// <summary>
		/// Casts to Settings, so any other object throws InvalidCastException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWebsiteId(object a) => ((SolteTro.LR.Properties.Settings)a).websiteid;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatThreeStrings(object a, object b, object c)
		{
			return string.Concat((string)a, (string)b, (string)c);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceText()
		{
			return SolteTro.LR.Properties.Resources.ReadText();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPublicData()
		{
			return SolteTro.LR.PublicData.Instance;
		}

		/// <summary>
		/// Returns local time, not UTC.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DateTime GetNow()
		{
			return System.DateTime.Now;
		}

		/// <summary>
		/// Joins the elements in order, with null elements treated as empty. A null array throws
		/// ArgumentNullException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatStringArray(object a)
		{
			return string.Concat((string[])a);
		}

		/// <summary>
		/// Returns a constant; NoInlining keeps it a real call at each call site, as with
		/// IsAlwaysFalse below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsAlwaysTrue() => true;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsAlwaysFalse() => false;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatTwoStrings(object a, object b)
		{
			return string.Concat((string)a, (string)b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static long CheckOperatorPurview(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind k)
		{
			return SolteTro.LR.PublicData.CheckPurview(k);
		}

		/// <summary>
		/// Each element is converted to its string form; null elements become empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatObjectArray(object a)
		{
			return string.Concat((object[])a);
		}

		/// <summary>
		/// Forwards to GetOperatorPermissionSummary and returns its result unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValue()
		{
			return GetOperatorPermissionSummary();
		}

		/// <summary>
		/// File.Exists returns false instead of throwing for null, empty or malformed paths, and
		/// also when the caller lacks permission to read the file.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool FileExists(object a)
		{
			return System.IO.File.Exists((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCurrentDbFilePath()
		{
			return SolteTro.LR.HistoryData.DBFileUpdate.GetCurrentDBFilePath();
		}

		/// <summary>
		/// The two-argument File.Copy never overwrites: it throws IOException if the destination
		/// already exists.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CopyFile(object a, object b)
		{
			System.IO.File.Copy((string)a, (string)b);
		}

		/// <summary>
		/// The directory of the executable that started the application, without a trailing
		/// separator.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetStartupPath()
		{
			return System.Windows.Forms.Application.StartupPath;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object DecryptText(object a, object b)
		{
			return CommonClass.LREncrypt.Decrypt((string)a, (string)b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool CheckSiteAccess(object a, object b, object c)
		{
			return Configuration.ConnectionStringDecoder.CheckAccess(a, b, c);
		}

		/// <summary>
		/// Reading the attributes here, changing flags such as ReadOnly, and writing them back with
		/// SetFileAttributes keeps the other flags intact. File.GetAttributes throws if the path
		/// does not exist.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.IO.FileAttributes GetFileAttributes(object a)
		{
			return System.IO.File.GetAttributes((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFileAttributes(object a, System.IO.FileAttributes b)
		{
			System.IO.File.SetAttributes((string)a, b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void LogDebug(object a)
		{
			SolteTro.LR.MyDeBug.debug((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Guid NewGuid()
		{
			return System.Guid.NewGuid();
		}

		/// <summary>
		/// File.Move throws IOException if the destination file already exists.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void MoveFile(object a, object b)
		{
			System.IO.File.Move((string)a, (string)b);
		}

		/// <summary>
		/// Passes the flag to PrepareReadableFilePath and returns whatever that call returns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object BoxBoolean(bool a)
		{
			return PrepareReadableFilePath(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object WrapDbValue(object a)
		{
			return Configuration.ConnectionStringDecoder.WrapValue(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void OpenConnection(object a) => ((System.Data.Common.DbConnection)a).Open();

		/// <summary>
		/// Used with AddParameter and SetParameterValue to build a parameterized command: fetch the
		/// command's parameter collection, add a parameter, then set its Value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCommandParameters(object a) => ((System.Data.SQLite.SQLiteCommand)a).Parameters;

		/// <summary>
		/// Returns the index at which the parameter was added.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int AddParameter(object a, object b) => ((System.Data.SQLite.SQLiteParameterCollection)a).Add((System.Data.SQLite.SQLiteParameter)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetParameterValue(object a, object b) => ((System.Data.Common.DbParameter)a).Value = b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCommandText(object a, object b) => ((System.Data.Common.DbCommand)a).CommandText = (string)b;

		/// <summary>
		/// The caller owns the returned reader and should release it, for example through
		/// DisposeObject.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ExecuteSqlReader(object a) => ((System.Data.SQLite.SQLiteCommand)a).ExecuteReader();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetReaderValue(object a, int b) => ((System.Data.Common.DbDataReader)a).GetValue(b);

		/// <summary>
		/// A new reader is positioned before the first row, so this must return true before
		/// GetReaderValue is called. It returns false once the rows are used up.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool ReadNextRow(object a) => ((System.Data.Common.DbDataReader)a).Read();

		/// <summary>
		/// Throws InvalidCastException for objects that do not implement IDisposable, and
		/// NullReferenceException for null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object a) => ((System.IDisposable)a).Dispose();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object a) => ((System.Exception)a).Message;

		/// <summary>
		/// Uses a culture-sensitive search. Returns -1 when b is not found and 0 when b is empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int IndexOfText(object a, object b) => ((string)a).IndexOf((string)b);

		/// <summary>
		/// ExitHistoryLock is the matching call that releases this lock.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void EnterHistoryLock()
		{
			SolteTro.LR.HistoryData.LockHistoryClass.LockFlagEnter();
		}

		/// <summary>
		/// Returns the number of rows affected.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int ExecuteNonQueryCommand(object a) => ((System.Data.Common.DbCommand)a).ExecuteNonQuery();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ExitHistoryLock()
		{
			SolteTro.LR.HistoryData.LockHistoryClass.LockFlagExit();
		}

		/// <summary>
		/// Returns the first column of the first row, or null when the query returns no rows.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ExecuteScalarCommand(object a) => ((System.Data.Common.DbCommand)a).ExecuteScalar();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static long CheckLong(object a)
		{
			return SolteTro.CheckData.Check_Long(a);
		}

		/// <summary>
		/// The caller owns the returned transaction. If it is disposed without being committed,
		/// ADO.NET rolls it back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object BeginSqliteTransaction(object a) => ((System.Data.SQLite.SQLiteConnection)a).BeginTransaction();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetUtf8Encoding()
		{
			return System.Text.Encoding.UTF8;
		}

		/// <summary>
		/// Split with a char array keeps empty entries, so "a,,b" split on ',' gives three parts. A
		/// null or empty array splits on white space instead.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object SplitText(object a, object b) => ((string)a).Split((char[])b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int CheckInt(object a)
		{
			return SolteTro.CheckData.Check_Int(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object UrlDecodeText(object a)
		{
			return System.Web.HttpUtility.UrlDecode((string)a);
		}

		/// <summary>
		/// A culture-sensitive comparison that returns a negative number, zero or a positive
		/// number; null sorts before any string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int CompareText(object a, object b)
		{
			return string.Compare((string)a, (string)b);
		}

		/// <summary>
		/// Uses the string != operator, an ordinal comparison in which two nulls count as equal.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsDifferentText(object a, object b)
		{
			return (string)a != (string)b;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSearchKey(object a)
		{
			return SolteTro.CheckData.GetSearchKey((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCachedItems()
		{
			return Cache.CacheStore.GetItems();
		}

		/// <summary>
		/// Returns true only for null or ""; a string made only of spaces counts as not empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsEmptyText(object a)
		{
			return string.IsNullOrEmpty((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetParameterValue(object a) => ((System.Data.Common.DbParameter)a).Value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetUrlParam(object a, object b)
		{
			return SolteTro.CheckData.GetUrlParam((string)a, (string)b);
		}

		/// <summary>
		/// StartsWith(string) is culture-sensitive and throws on a null b.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StartsWithText(object a, object b) => ((string)a).StartsWith((string)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsIntegerText(object a)
		{
			return SolteTro.CheckData.IsInteger((string)a);
		}

		/// <summary>
		/// With RemoveEmptyEntries, "a,,b" split on ',' gives two parts instead of three.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object SplitTextWithOptions(object a, object b, StringSplitOptions c) => ((string)a).Split((char[])b, c);

		/// <summary>
		/// Removes white space from both ends only; inner spaces stay.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object TrimText(object a) => ((string)a).Trim();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetClientInfo()
		{
			return Client.ClientInfo.GetInfo();
		}

		/// <summary>
		/// Ordinal and case-sensitive comparison; two nulls count as equal.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool TextEquals(object a, object b)
		{
			return string.Equals((string)a, (string)b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DateTime ToLocalDate(object a)
		{
			return SolteTro.CheckData.Date_ToLocalTime((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsMobileNumber(object a)
		{
			return SolteTro.CheckData.IsMobile((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCachedSettings()
		{
			return Cache.CacheStore.GetSettings();
		}

		/// <summary>
		/// Replaces every occurrence of b. A null c removes the matches, and an empty b throws
		/// ArgumentException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReplaceText(object a, object b, object c) => ((string)a).Replace((string)b, (string)c);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPendingItems()
		{
			return Cache.CacheStore.GetPendingItems();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CheckUserId(object a)
		{
			return SolteTro.CheckData.CheckUserID((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static decimal CheckDecimal(object a)
		{
			return SolteTro.CheckData.Check_Decimal(a);
		}

		/// <summary>
		/// Contains(string) uses an ordinal comparison and throws on a null b.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool ContainsText(object a, object b) => ((string)a).Contains((string)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetVisitorSourceName(object a, bool isLandingPage)
		{
			return SolteTro.LR.XstManager.GetXstVisitorSourceName((string)a, isLandingPage);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetVisitorChannel(object a)
		{
			return SolteTro.LR.XstManager.GetXstVisitorChannel((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetVisitorAwakeInfo(object a)
		{
			return SolteTro.LR.XstManager.GetXstVisitorAwakeInfo((string)a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CheckString(object a)
		{
			return SolteTro.CheckData.Check_String(a);
		}

		/// <summary>
		/// Ordinal equality through ==, the inverse of IsDifferentText.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsSameText(object a, object b)
		{
			return (string)a == (string)b;
		}

		/// <summary>
		/// Casts the seven object arguments to string and passes both flags through unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object BuildVisitorExplanation(bool encodeType, object a, object b, object c, object d, object e, object g, object i, bool isLandingPage)
		{
			return SolteTro.LR.XstManager.XstVisitorExplan_SWTZX_After(encodeType, (string)a, (string)b, (string)c, (string)d, (string)e, (string)g, (string)i, isLandingPage);
		}

		/// <summary>
		/// Uses each value's ToString, with null treated as empty, so it also accepts arguments
		/// that are not strings.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatObjects(object a, object b)
		{
			return string.Concat(a, b);
		}

		/// <summary>
		/// Convert.ToInt32 throws OverflowException for a long outside the int range, for example
		/// 3000000000.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int ConvertToInt32(long a)
		{
			return System.Convert.ToInt32(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DateTime CheckDateTime(object a)
		{
			return SolteTro.CheckData.Check_DateTime(a);
		}

		/// <summary>
		/// ApplyDomainGroup reads the login name it tests for membership through this accessor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetLoginName(object a) => ((SolteTro.LR.Properties.Settings)a).loginname;

		/// <summary>
		/// The caller picks the comparison rule, unlike IndexOfText, which always searches
		/// culture-sensitively.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int IndexOfWithComparison(object a, object b, StringComparison c) => ((string)a).IndexOf((string)b, c);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool JudgeSiteId()
		{
			return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_CYBEDOR();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool JudgeHistoryRight(object a)
		{
			return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeCybedorHistoryRight((string)a);
		}

		/// <summary>
		/// The cast accepts only a List of MobileItem; any other collection type throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int CountMobileItems(object a) => ((System.Collections.Generic.List<SolteTro.LR.MobileItem>)a).Count;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetMobilePrice2(object a, object b) => ((SolteTro.LR.LRSettingsCache)a).GetMobilePrice((string)b);
	}
}
