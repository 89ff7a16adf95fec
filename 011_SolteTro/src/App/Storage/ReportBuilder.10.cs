using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace App.Storage
{
	/// <summary>
	/// Each helper casts its object arguments to the type it needs. A wrong type throws
	/// InvalidCastException, and a null receiver throws NullReferenceException.
	/// </summary>
	internal class ReportBuilder
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSessionInfo()
		{
			return SqlQueries.GetSessionInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetClientInfo()
		{
			return SqlQueries.GetClientInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetServerInfo()
		{
			return SqlQueries.GetServerInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNetworkInfo()
		{
			return SqlQueries.GetNetworkInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSystemInfo()
		{
			return SqlQueries.GetSystemInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUserInfo()
		{
			return SqlQueries.GetUserInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDeviceInfo()
		{
			return SqlQueries.GetDeviceInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAccountInfo()
		{
			return SqlQueries.GetAccountInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRoomInfo()
		{
			return SqlQueries.GetRoomInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChannelInfo()
		{
			return SqlQueries.GetChannelInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMessageInfo()
		{
			return SqlQueries.GetMessageInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStatusInfo()
		{
			return SqlQueries.GetStatusInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLogInfo()
		{
			return SqlQueries.GetLogInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareStrings(object a, object b)
		{
			// This is a culture-sensitive comparison, not an ordinal one. A null sorts before any
			// string, and two nulls compare as equal.
			return string.Compare((string)a, (string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object MatchRegex(object a, object b)
		{
			return ((Regex)a).Matches((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMatchCount(object a)
		{
			// Reading Count forces the regex to scan the whole input instead of matching lazily.
			return ((MatchCollection)a).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMatchAt(object a, int b)
		{
			return ((MatchCollection)a)[b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCaptureValue(object a)
		{
			return ((Capture)a).Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object a)
		{
			return ((string)a).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetBuilderLength(object a)
		{
			return ((StringBuilder)a).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HashtableContains(object a, object b)
		{
			// The indexer below returns null both for a missing key and for a key stored with a
			// null value. Only this check tells the two cases apart.
			return ((Hashtable)a).Contains(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHashtableItem(object a, object b)
		{
			return ((Hashtable)a)[b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitByChars(object a, object b, StringSplitOptions c)
		{
			// If the separator array is null or empty, the string is split on white space.
			return ((string)a).Split((char[])b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Guid NewGuid()
		{
			return Guid.NewGuid();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceRegex(object a, object b, object c)
		{
			return Regex.Replace((string)a, (string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitByStrings(object a, object b, StringSplitOptions c)
		{
			return ((string)a).Split((string[])b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AppendToBuilder(object a, object b)
		{
			// Returns the same builder instance, not a copy. A null string appends nothing.
			return ((StringBuilder)a).Append((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetVggSession()
		{
			return KindLabels.GetVggSession();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveFromBuilder(object a, int b, int c)
		{
			// Throws ArgumentOutOfRangeException when start plus length is past the builder's
			// current Length.
			return ((StringBuilder)a).Remove(b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimText(object a)
		{
			return ((string)a).Trim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimStartChars(object a, object b)
		{
			return ((string)a).TrimStart((char[])b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimEndChars(object a, object b)
		{
			return ((string)a).TrimEnd((char[])b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetVidCid(object a)
		{
			return ((SolteTro.LR.DS.HistoryDS)a).Vid_cid;
		}

		/// <summary>
		/// Commits every pending row change. Added and modified rows become unchanged, and rows
		/// marked deleted are dropped from the table, so their original values can no longer be
		/// read after this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AcceptDataTable(object a)
		{
			((DataTable)a).AcceptChanges();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCollectionEnumerator(object a)
		{
			return ((InternalDataCollectionBase)a).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object a)
		{
			// Only valid after MoveNext has returned true. Before the first move or past the end,
			// it throws.
			return ((IEnumerator)a).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StartsWithText(object a, object b, StringComparison c)
		{
			return ((string)a).StartsWith((string)b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOjAxxSession()
		{
			return KindLabels.GetOjAxxSession();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNextEnumerator(object a)
		{
			return ((IEnumerator)a).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime ToLocalDateTime(DateTime t)
		{
			return SolteTro.CheckData.local_DateTime(t);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChatAll(object a)
		{
			return ((SolteTro.LR.DS.ViewDS)a).Chat_ALL;
		}

		/// <summary>
		/// The value must fit the column's DataType, and the index must be within the column count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowValue(object a, int b, object c)
		{
			((DataRow)a)[b] = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumns(object a)
		{
			return ((DataTable)a).Columns;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCollectionCount(object a)
		{
			return ((InternalDataCollectionBase)a).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeYTfoWFdk()
		{
			ResourceInitializer.Initialize();
		}
	}
}
