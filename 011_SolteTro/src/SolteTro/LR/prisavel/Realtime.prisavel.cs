/*
 * Most of these static members cast their untyped arguments to one concrete type and make a single
 * member access or call: DateTimePicker setup, DataTable columns, rows and primary keys,
 * StringCollection enumeration and editing, Settings properties, HtmlElement click wiring and
 * anchor reads through mshtml, delegate combining, and form activation. The wrappers keep no state
 * of their own, so the caller supplies every instance and any call order. A wrong argument type
 * raises InvalidCastException at the cast. A null target raises NullReferenceException at the
 * member access. The nested GongJiEventArgs carries visitor identifiers and text to the
 * OnGongJjHandler, OnEditGongjiHandler, OnQuxiaoHandler and OnSetRulesHandler delegates.
 */
using SolteTro.LR.Properties;
using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using SolteTro.LR;
using SolteTro.LR.CookieCollection;
using SolteTro.LR.Helper;
using SolteTro.LR.UI;
using SolteTro.LR.wodeUI;
using Microsoft.VisualBasic;
using mshtml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using SHDocVw;
using prisavel.Com.Seven.Utility;

namespace SolteTro.LR.prisavel
{
    public partial class Realtimefeydj : UserControl
    {
		/// <summary>
		/// NoInlining keeps each wrapper as its own call frame rather than letting the JIT fold it
		/// into the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetNow()
		{
			// Returns local time, and IsEarlier and IsLater compare only ticks, so mixing this
			// with UTC values gives an offset result.
			return DateTime.Now;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetHistoryDataMonth(object a)
		{
			// Throws InvalidCastException if a is not a Settings instance, the same rule as the
			// other Settings wrappers below.
			return ((SolteTro.LR.Properties.Settings)a).historydatamonth;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsObject()
		{
			return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.P0oSeTO1b7O();
		}
		/// <summary>
		/// CustomFormat only affects display when the picker's Format is set to Custom.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCustomFormat(object a, object b)
		{
			((System.Windows.Forms.DateTimePicker)a).CustomFormat = (string)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetImeMode(object a, ImeMode b)
		{
			((System.Windows.Forms.Control)a).ImeMode = b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMaxDate(object a, DateTime b)
		{
			((System.Windows.Forms.DateTimePicker)a).MaxDate = b;
		}
		/// <summary>
		/// Each call adds another subscription, so passing the same handler twice makes it run
		/// twice per change.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddValueChanged(object a, object b)
		{
			((System.Windows.Forms.DateTimePicker)a).ValueChanged += (EventHandler)b;
		}
		/// <summary>
		/// Raises ValueChanged when the value actually changes, so handlers added through
		/// AddValueChanged fire here; a value outside MinDate..MaxDate throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPickerValue(object a, DateTime b)
		{
			((System.Windows.Forms.DateTimePicker)a).Value = b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object a)
		{
			return ((System.Exception)a).Message;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionStackTrace(object a)
		{
			return ((System.Exception)a).StackTrace;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object a, object b, object c)
		{
			// string.Concat treats a null part as empty, so ConcatStrings(null, "x", null) yields
			// "x".
			return string.Concat((string)a, (string)b, (string)c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicData()
		{
			return PublicData.Instance;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChatTable(object a)
		{
			return ((ODS)a).Chattb;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindChatBySessionId(object a, object b)
		{
			// Typed primary-key lookup; it yields null when no row has that session id, so callers
			// must test before GetRowValue.
			return ((ODS.ChattbDataTable)a).FindBysessionid((string)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowValue(object a, object b)
		{
			// Throws ArgumentException when the column name does not exist; a column without a
			// value comes back as DBNull, not null.
			return ((DataRow)a)[(string)b];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumns(object a)
		{
			return ((DataTable)a).Columns;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddColumn(object a, object b, Type c)
		{
			// Adding a column whose name already exists throws DuplicateNameException.
			return ((DataColumnCollection)a).Add((string)b, c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnAt(object a, int b)
		{
			return ((DataColumnCollection)a)[b];
		}
		/// <summary>
		/// FindRow depends on this, because DataRowCollection.Find throws
		/// MissingPrimaryKeyException on a table without a primary key; existing duplicate key
		/// values make this assignment throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPrimaryKey(object a, object b)
		{
			((DataTable)a).PrimaryKey = (DataColumn[])b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSearchLinkList(object a)
		{
			return ((SolteTro.LR.Properties.Settings)a).SearchLinkList;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStringEnumerator(object a)
		{
			// The StringEnumerator must be advanced with MoveNextString before
			// GetEnumeratorCurrent is read; reading Current first throws
			// InvalidOperationException.
			return ((StringCollection)a).GetEnumerator();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object a)
		{
			return ((StringEnumerator)a).Current;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitString(object a, object b, StringSplitOptions c)
		{
			// With RemoveEmptyEntries, "a||b" split on '|' gives ["a","b"]; with None it gives
			// ["a","","b"], which changes how many values reach AddRow.
			return ((string)a).Split((char[])b, c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddRow(object a, object b)
		{
			// Values are placed in column order; more values than columns throws
			// ArgumentException, fewer leaves the rest at their defaults.
			return ((DataRowCollection)a).Add((object[])b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNextString(object a)
		{
			// Returns false once the end is reached, ending the loop that pairs
			// GetEnumeratorCurrent with SplitString and AddRow.
			return ((StringEnumerator)a).MoveNext();
		}
		/// <summary>
		/// DisplayMember and ValueMember must name columns of the bound source; an unknown
		/// ValueMember throws ArgumentException, and SelectedValue is read through it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDataSource(object a, object b)
		{
			((System.Windows.Forms.ComboBox)a).DataSource = b;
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
		internal static bool IsEarlier(DateTime a, DateTime b)
		{
			return a < b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long DateDifference(DateInterval a, DateTime b, DateTime c, FirstDayOfWeek d, FirstWeekOfYear e)
		{
			// DateDiff counts interval boundaries crossed, so DateInterval.Month from Jan 31 to
			// Feb 1 gives 1 even though only a day passed.
			return DateAndTime.DateDiff(a, b, c, d, e);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt32(long a)
		{
			// Throws OverflowException for a long outside the int range.
			return Convert.ToInt32(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHistoryDataMonth(object a, int value)
		{
			((SolteTro.LR.Properties.Settings)a).historydatamonth = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveSiteUserSettings(object a)
		{
			PublicData.SaveSiteidUserSets((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTag(object a)
		{
			return ((System.Windows.Forms.Control)a).Tag;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveElementClick(object a, object b)
		{
			((HtmlElement)a).Click -= (HtmlElementEventHandler)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddElementClick(object a, object b)
		{
			((HtmlElement)a).Click += (HtmlElementEventHandler)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ElementsEqual(object a, object b)
		{
			// HtmlElement overloads ==, so this compares the underlying DOM elements rather than
			// wrapper references.
			return (HtmlElement)a == (HtmlElement)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDomDocument(object a)
		{
			// DomDocument is the native COM document that GetActiveElement casts to
			// IHTMLDocument2.
			return ((HtmlDocument)a).DomDocument;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetActiveElement(object a)
		{
			// Yields the focused element, which can be null when nothing has focus.
			return ((IHTMLDocument2)a).activeElement;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAnchorHref(object a)
		{
			// The cast fails when the active element is not an anchor, so callers reach this only
			// after knowing they hold a link.
			return ((IHTMLAnchorElement)a).href;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringsDiffer(object a, object b)
		{
			// String != compares by value and accepts nulls on either side.
			return (string)a != (string)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HandleLink(object a)
		{
			hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.GROEjHYcGql(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAnchorName(object a)
		{
			return ((IHTMLAnchorElement)a).name;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StartsWithString(object a, object b)
		{
			// StartsWith(string) uses the current culture's rules and throws ArgumentNullException
			// for a null prefix.
			return ((string)a).StartsWith((string)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAdmin(object a)
		{
			return ((PublicData)a).IsAdmin;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CheckInt(object a)
		{
			return CheckData.Check_Int(a);
		}
		/// <summary>
		/// Casting null to the delegate type and calling Invoke throws NullReferenceException, so
		/// an unsubscribed handler must be checked before this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeViewTel(object a, int id, object b, object c)
		{
			((OnViewTelHandler)a).Invoke(id, (string)b, (string)c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMessageObject()
		{
			return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.UswSJT4w6Ag();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object a)
		{
			// Blocks until the user closes the box.
			return System.Windows.Forms.MessageBox.Show((string)a);
		}
		/// <summary>
		/// Setting ReturnValue to false cancels the browser's default action for the event, such as
		/// following a clicked link.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetReturnValue(object a, bool b)
		{
			((HtmlElementEventArgs)a).ReturnValue = b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeGongJi(object a, object b, object c)
		{
			((OnGongJjHandler)a).Invoke(b, (GongJiEventArgs)c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LogDebug(object a)
		{
			MyDeBug.debug((Exception)a);
		}
		/// <summary>
		/// Combine and Remove return a new delegate rather than changing the old one, so callers
		/// must store the result; Combine with one null argument returns the other.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombineDelegates(object a, object b)
		{
			return Delegate.Combine((Delegate)a, (Delegate)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveDelegate(object a, object b)
		{
			// Returns null once the last handler is removed, which is why the invoke wrappers need
			// a null check first.
			return Delegate.Remove((Delegate)a, (Delegate)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeEditGongji(object a, object b, object c)
		{
			((OnEditGongjiHandler)a).Invoke(b, (GongJiEventArgs)c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeQuxiao(object a, object b, object c)
		{
			((OnQuxiaoHandler)a).Invoke(b, (GongJiEventArgs)c);
		}
		/// <summary>
		/// FindForm returns null for a control not yet placed on a form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindParentForm(object a)
		{
			return ((System.Windows.Forms.Control)a).FindForm();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOwnedForms(object a)
		{
			// Lists only forms shown with this form as owner, for example through
			// ShowFormWithOwner; it is empty, not null, when there are none.
			return ((System.Windows.Forms.Form)a).OwnedForms;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlName(object a)
		{
			return ((System.Windows.Forms.Control)a).Name;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BringControlToFront(object a)
		{
			((System.Windows.Forms.Control)a).BringToFront();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FocusControl(object a)
		{
			// Returns false when the control cannot take focus, for instance while hidden or
			// disabled.
			return ((System.Windows.Forms.Control)a).Focus();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ActivateForm(object a)
		{
			((System.Windows.Forms.Form)a).Activate();
		}
		/// <summary>
		/// Showing with an owner keeps the form modeless yet above its owner and adds it to the
		/// owner's OwnedForms.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowFormWithOwner(object a, object b)
		{
			((System.Windows.Forms.Form)a).Show((IWin32Window)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue1()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.DJwM837sdGW();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringCount(object a)
		{
			return ((StringCollection)a).Count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedValue(object a)
		{
			return ((ListControl)a).SelectedValue;
		}
		/// <summary>
		/// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStringAt(object a, int b, object c)
		{
			((StringCollection)a)[b] = (string)c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsLater(DateTime a, DateTime b)
		{
			return a > b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStyleValue1()
		{
			return iVymhbcM6TJZ8cVnos.PpJVxDrMg1Jb3Mopww.y37NIAvLsb();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue4()
		{
			return cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.tN6EVEavcNH();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWebsiteId(object a)
		{
			return ((SolteTro.LR.Properties.Settings)a).websiteid;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatString(object a, object b, object c)
		{
			// The format string may only use {0} and {1}; a higher placeholder throws
			// FormatException.
			return string.Format((string)a, b, c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeSetRules(object a, object b, object c)
		{
			((OnSetRulesHandler)a).Invoke(b, (GongJiEventArgs)c);
		}
		/// <summary>
		/// Removes every row of the table; the columns and the primary key stay.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearRows(object a)
		{
			((DataRowCollection)a).Clear();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSearchLinkList(object a, object b)
		{
			((SolteTro.LR.Properties.Settings)a).SearchLinkList = (StringCollection)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearStrings(object a)
		{
			((StringCollection)a).Clear();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceManager()
		{
			return zAJtpNlS3GcLEUvq5A.UgFOtqO7WOEgUi7g4o.RRWVxf25kZ;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLanguage(object a)
		{
			return ((SolteTro.LR.Properties.Settings)a).lng;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateCulture(object a)
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.EgTEjnOLTkX(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceString(object a, object b, object c)
		{
			// Returns null when the key exists in no resource set for the culture or its
			// fallbacks; a null culture means the current UI culture.
			return ((ResourceManager)a).GetString((string)b, (CultureInfo)c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddString(object a, object b)
		{
			// Duplicates are accepted, and the returned value is the new string's index.
			return ((StringCollection)a).Add((string)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCollectionCount(object a)
		{
			// InternalDataCollectionBase is the base of both row and column collections, so this
			// counts either.
			return ((InternalDataCollectionBase)a).Count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindRow(object a, object b)
		{
			// Yields null when no row has that key, and throws without a primary key set through
			// SetPrimaryKey.
			return ((DataRowCollection)a).Find(b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatObjects(object a, object b, object c)
		{
			// Each part is turned into text with ToString and null becomes empty, so
			// ConcatObjects(1, "-", null) yields "1-".
			return string.Concat(a, b, c);
		}
		/// <summary>
		/// Removes only the first matching string and does nothing if none matches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveString(object a, object b)
		{
			((StringCollection)a).Remove((string)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveRow(object a, object b)
		{
			((DataRowCollection)a).Remove((DataRow)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowFormDialog(object a)
		{
			// Modal; the dialog's Url and UrlName are read afterwards through GetSiteUrl and
			// GetSiteUrlName.
			return ((System.Windows.Forms.Form)a).ShowDialog();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSiteUrl(object a)
		{
			return ((Frm_SetSearchSite)a).Url;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSiteUrlName(object a)
		{
			return ((Frm_SetSearchSite)a).UrlName;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringsEqual(object a, object b)
		{
			// Ordinal comparison; unlike StringsDiffer it throws NullReferenceException when the
			// first string is null.
			return ((string)a).Equals((string)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue2()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.GUrM8QN5K6y();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelperValue3()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.tFDM8fdaZ77();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindGuestByCid(object a)
		{
			return Frm_MaliciousVisitors.GuestIsExistcid((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindGuestByIp(object a)
		{
			return Frm_MaliciousVisitors.GuestIsExistip((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStyleValue2()
		{
			return iVymhbcM6TJZ8cVnos.PpJVxDrMg1Jb3Mopww.HOtNVrNEjN();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetBlueColor()
		{
			return System.Drawing.Color.Blue;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStyleValue3()
		{
			return iVymhbcM6TJZ8cVnos.PpJVxDrMg1Jb3Mopww.IS9N1GcJR0();
		}
        public partial class GongJiEventArgs : EventArgs
        {
            /// <summary>
            /// Neither constructor sets type, strCID_IP, strAttackType, time0 or time1, so handlers
            /// see 0, null and DateTime.MinValue for them unless the sender assigns them
            /// afterwards.
            /// </summary>
            public string tishi;

            public string url;

            public string Kind;

            public int type;

            public string strCID_IP;

            public string strCID;

            public string strIP;

            public string strAttackType;

            public DateTime time0;

            public DateTime time1;

            /// <summary>
            /// Fills the message, link and kind text along with both identifiers, leaving the
            /// remaining fields at their defaults.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public GongJiEventArgs(string tishi, string url, string Kind, string strCID, string strIP)
            {
                this.tishi = tishi;
                this.url = url;
                this.Kind = Kind;
                this.strCID = strCID;
                this.strIP = strIP;
            }

            /// <summary>
            /// Sets only the two identifiers, so tishi, url and Kind stay null for handlers that
            /// read them.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public GongJiEventArgs(string strCID, string strIP)
            {
                this.strCID = strCID;
                this.strIP = strIP;
            }
        }
    }
}
