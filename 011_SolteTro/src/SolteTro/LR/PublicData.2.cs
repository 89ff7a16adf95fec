/*
 * Each method here takes its operands typed as object, casts them back to a concrete type and
 * forwards one call, property read or property write, boxing any reference result as object.
 * Callers must pass arguments of the expected types in the stated order: a wrong type throws
 * InvalidCastException at the cast, and a null target throws NullReferenceException at the member
 * access. NoInlining keeps every wrapper a separate call frame. The methods share no state; each
 * touches only the objects handed to it, apart from the color, resource and startup-path getters.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using SolteTro.LR.DS;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zoos_Http;

namespace SolteTro.LR
{
	public partial class PublicData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingName(object a)
		{
			return ((SettingsPropertyValue)a).Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddTextRow(object a, object b, object c)
		{
			return ((TextDS.textsDataTable)a).AddtextsRow((string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareStrings(object a, object b, bool c)
		{
			// The third argument is ignoreCase, so Compare("abc", "ABC", true) returns 0; a
			// negative or positive result gives sort order, and a null string sorts before any
			// non-null one.
			return string.Compare((string)a, (string)b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteDataSetXml(object a, object b)
		{
			((DataSet)a).WriteXml((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ImportUserSets(object a)
		{
			// Restores the string type and hands the value to LoadUserSets, returning nothing to
			// the caller.
			LoadUserSets((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static XmlReadMode ReadDataSetXml(object a, object b)
		{
			// The string is the XML source passed to ReadXml, and the returned XmlReadMode reports
			// which read mode was actually applied.
			return ((DataSet)a).ReadXml((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindTextByName(object a, object b)
		{
			// The lookup goes through the table's name key and yields null rather than throwing
			// when no row has that name.
			return ((TextDS.textsDataTable)a).FindByname((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPropertyValue(object a, object b)
		{
			((SettingsPropertyValue)a).PropertyValue = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddRangeStrings(object a, object b)
		{
			((StringCollection)a).AddRange((string[])b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStringAt(object a, int b)
		{
			// An index outside 0 to Count - 1 throws ArgumentOutOfRangeException, as does the
			// setter below.
			return ((StringCollection)a)[b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStringAt(object a, int b, object c)
		{
			((StringCollection)a)[b] = (string)c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringCount(object a)
		{
			return ((StringCollection)a).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetShowHistoryRowIndex(object a, bool value)
		{
			((Settings)a).IsShowHistoryDataRowIndex = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetOpenHistoryBatch(object a, bool value)
		{
			((Settings)a).IsOpenHistoryBatchSettings = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultResource()
		{
			return Properties.Resources.S5jZlE0jxM;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceObject(object a, object b)
		{
			// GetObject returns null for a name absent from the resource set, so callers must
			// check before casting.
			return ((ResourceManager)a).GetObject((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateGraphics(object a)
		{
			// The returned Graphics draws onto the image passed in and should be disposed by the
			// caller; FromImage throws for indexed pixel formats.
			return Graphics.FromImage((Image)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetWhiteColor()
		{
			return Color.White;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsRegexMatch(object a, object b)
		{
			// Argument a is the input and b the pattern, so IsMatch("abc123", @"\d+") is true.
			return Regex.IsMatch((string)a, (string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawText(object a, object b, object c, object d, PointF e)
		{
			((Graphics)a).DrawString((string)b, (Font)c, (Brush)d, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetBlackColor()
		{
			return Color.Black;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetParaValue(object a, int key)
		{
			return ((LRSettingsCache)a).GetPara(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetThreadBackground(object a, bool b)
		{
			((Thread)a).IsBackground = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartThread(object a)
		{
			((Thread)a).Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AbortThread(object a)
		{
			((Thread)a).Abort();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsBefore(DateTime a, DateTime b)
		{
			// DateTime comparison uses only ticks and ignores Kind, so a UTC and a local value
			// with equal ticks compare as equal here and in the two wrappers below.
			return a < b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPostMode(object a, int value)
		{
			((HttpHandler)a).PostMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetKeepAlive(object a, bool value)
		{
			((HttpHandler)a).KeepAlive = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddPostField(object a, object b, object c)
		{
			((HttpHandler)a).AddPostKey((string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetServerAddress(object a)
		{
			// Reads instance members of a PublicData object that callers pass untyped; the next
			// two wrappers do the same.
			return ((PublicData)a).ydlserver;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetClientId(object a)
		{
			return ((PublicData)a).ClientId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSerialNumberInfo(object a)
		{
			return ((PublicData)a).GetSNInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BuildUrl(object a, object b)
		{
			return ((HttpHandler)a).GetUrl((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringStartsWith(object a, object b)
		{
			// StartsWith(string) compares under the current culture, not ordinally.
			return ((string)a).StartsWith((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Pause(int a)
		{
			// The argument is in milliseconds; 0 only yields the rest of the time slice, and a
			// negative value other than -1 throws.
			Thread.Sleep(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimChars(object a, object b)
		{
			// Only the listed characters are stripped from both ends, so "--ab-" trimmed with '-'
			// gives "ab"; a null or empty array trims whitespace.
			return ((string)a).Trim((char[])b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAfterOrEqual(DateTime a, DateTime b)
		{
			return a >= b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsBeforeOrEqual(DateTime a, DateTime b)
		{
			return a <= b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStartupPath()
		{
			// Gives the folder holding the running executable, without a trailing separator.
			return Application.StartupPath;
		}
	}
}
