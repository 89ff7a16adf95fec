/*
 * Thin static adapters that take untyped object arguments, cast each to its concrete type and
 * forward it to a single Hashtable, List, string, Regex, HttpUtility or PublicData member,
 * returning the result as object or a primitive. A wrong runtime type makes the cast throw
 * InvalidCastException, and a null target makes the forwarded member access throw
 * NullReferenceException. NoInlining keeps each adapter as its own call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
	public partial class ByteDanceTGManage
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HashtableHasKey(object table, object key)
		{
			return ((Hashtable)table).Contains(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHashtableValue(object table, object key)
		{
			// A missing key returns null instead of throwing, which looks the same as a stored
			// null; HashtableHasKey tells the two apart.
			return ((Hashtable)table)[key];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetListCount(object list)
		{
			// Only List<string> is accepted; any other list type fails the cast.
			return ((List<string>)list).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicDataInstance()
		{
			return PublicData.Instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAdminUser(object publicData)
		{
			return ((PublicData)publicData).IsAdmin;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long CheckOperatorPurview(SetOperatorFrm.operatorkind kind)
		{
			return PublicData.CheckPurview(kind);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitString(object text, object separators)
		{
			// A null separators array makes Split break on whitespace characters.
			return ((string)text).Split((char[])separators);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringContains(object text, object value)
		{
			return ((string)text).Contains((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEndsWith(object text, object value)
		{
			// This string overload compares using the current culture, not ordinally.
			return ((string)text).EndsWith((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RegexReplaceWithOptions(object input, object pattern, object replacement, RegexOptions options)
		{
			return Regex.Replace((string)input, (string)pattern, (string)replacement, options);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecodeUrl(object text)
		{
			return HttpUtility.UrlDecode((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RegexReplace(object input, object pattern, object replacement)
		{
			return Regex.Replace((string)input, (string)pattern, (string)replacement);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunDeferredInit()
		{
			RuntimeSupport.Bootstrap.Preload();
		}
	}
}
