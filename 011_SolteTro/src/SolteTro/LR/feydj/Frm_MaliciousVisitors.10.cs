/*
 * Static wrappers that take and return plain objects, cast them to HTML document, anchor, element,
 * event or data types, and read or set one member each, so callers need no typed references.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using mshtml;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using SolteTro.LR.musib;
using SolteTro.LR;
using Microsoft.VisualBasic;

namespace SolteTro.LR.feydj
{
	public partial class Frm_MaliciousVisitors : Form
	{
		/// <summary>
		/// NoInlining keeps each wrapper a separate call; every wrapper below carries it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAnchorHref(object anchor)
		{
			// The cast throws InvalidCastException if the object is not an IHTMLAnchorElement.
			return ((IHTMLAnchorElement)anchor).href;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PassToHelper(object value)
		{
			hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.GROEjHYcGql(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAnchorName(object anchor)
		{
			return ((IHTMLAnchorElement)anchor).name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareStrings(object first, object second, bool ignoreCase)
		{
			// Returns negative, zero or positive; a null string sorts before any non-null one.
			return string.Compare((string)first, (string)second, ignoreCase);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetElementById(object document, object id)
		{
			// Returns null when no element has that id.
			return ((HtmlDocument)document).GetElementById((string)id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetInnerText(object element)
		{
			return ((HtmlElement)element).InnerText;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitString(object text, object separators, StringSplitOptions options)
		{
			// With RemoveEmptyEntries, "a,,b" split on ',' yields "a" and "b".
			return ((string)text).Split((char[])separators, options);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetIsAdmin(object data)
		{
			return ((PublicData)data).IsAdmin;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue()
		{
			return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.UswSJT4w6Ag();
		}

		/// <summary>
		/// Setting ReturnValue to false cancels the browser's default action for the event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetReturnValue(object eventArgs, bool value)
		{
			((HtmlElementEventArgs)eventArgs).ReturnValue = value;
		}
	}
}
