/*
 * Exposes single operations (string work, JSON parsing, data-row and settings reads, shared-data
 * lookups) as static methods whose arguments and results are typed as object. Each method casts
 * its inputs to the expected type and makes one call, so a wrong type raises InvalidCastException
 * at the cast. No state is kept here, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
	public partial class KYJManage
	{
		/// <summary>
		/// Sets the message text on a ModChatMsgItem; a null value is stored as null because a null
		/// cast to string succeeds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMsgContent(object item, object value)
		{
		    ((ModChatMsgItem)item).MsgContent = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AdvanceEnumerator(object enumerator)
		{
		    // A false result means the enumerator has passed its last element.
		    return ((System.Collections.IEnumerator)enumerator).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object disposable)
		{
		    ((IDisposable)disposable).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object left, object right)
		{
		    // Casting first makes this a value comparison of the text rather than a reference
		    // comparison; two nulls compare equal.
		    return (string)left == (string)right;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNickNameAndRemarkSetting(object settings)
		{
		    return ((Properties.Settings)settings).KYJ_NickNameAndRemarkName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceString(object text, object oldValue, object newValue)
		{
		    // A null newValue removes every occurrence of oldValue, while a null or empty oldValue
		    // throws.
		    return ((string)text).Replace((string)oldValue, (string)newValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataRowValue(object row, object columnName)
		{
		    // An unknown column name throws ArgumentException, and a database null comes back as
		    // DBNull.Value rather than null.
		    return ((DataRow)row)[(string)columnName];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRemarkName(object info)
		{
		    return ((KYJ_Info)info).RemarkName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWeChatName(object info)
		{
		    return ((KYJ_Info)info).WeChatName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDisplayName(object info)
		{
		    return ((KYJ_Info)info).DisplayName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime ParseDateTime(object value)
		{
		    return CheckData.Check_DateTime(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatDateTime(DateTime time, object format)
		{
		    return CheckData.DateTime_ToString(time, (string)format);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object values)
		{
		    // Null elements are treated as empty strings, so {"a", null, "b"} gives "ab".
		    return string.Concat((string[])values);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitString(object text, object separators)
		{
		    // A null or empty separator array splits on whitespace.
		    return ((string)text).Split((char[])separators);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStartupPath()
		{
		    return System.Windows.Forms.Application.StartupPath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ParseJsonArray(object json)
		{
		    // Input whose top-level value is not a JSON array, such as "{}", throws instead of
		    // returning an empty array.
		    return JArray.Parse((string)json);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetJsonContainerCount(object container)
		{
		    // For a JObject this counts properties, and for a JArray it counts elements.
		    return ((JContainer)container).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DelegateToHelper(object value)
		{
		    // Passes the value through unchanged and returns the helper's result as is.
		    return yHQyBUH0IGB(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceWeChatSymbols(object text)
		{
		    return CheckData.ReplaceWXSymbol((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetClientId(object data)
		{
		    return ((PublicData)data).ClientId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetServerAddress(object data)
		{
		    return ((PublicData)data).ydlserver;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedStoreValue()
		{
		    return KeywordServices.KeywordServiceClient.ResourceText11988();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplacePhoneNumbers(object text, object replacement)
		{
		    return CheckData.ReplacePhoneNumber((string)text, (string)replacement);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ParseJsonObject(object json)
		{
		    return JObject.Parse((string)json);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatObjects(object values)
		{
		    // Each element is turned into a string and nulls add nothing, so {1, null, "x"} gives
		    // "1x".
		    return string.Concat((object[])values);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object text)
		{
		    return ((string)text).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringContains(object text, object value)
		{
		    return ((string)text).Contains((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSubstringIndex(object text, object value)
		{
		    // Returns -1 when value is absent and 0 when value is empty; the search uses the
		    // current culture.
		    return ((string)text).IndexOf((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AppendToBuilder(object builder, object value)
		{
		    // The returned object is the same builder, so calls can be chained.
		    return ((System.Text.StringBuilder)builder).Append((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void TriggerExternalRefresh()
		{
		    // Takes no input and returns nothing; its effect depends entirely on Preload.
		    RuntimeSupport.Bootstrap.Preload();
		}
	}
}
