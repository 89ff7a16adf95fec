using CCWin.SkinControl;
using SolteTro.LR.DS;
using SolteTro.LR.Properties;
using SHDocVw;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class MakeCodeFrm : Form
	{
		/// <summary>
		/// Every helper casts its object arguments to the expected type, so a wrong type throws
		/// InvalidCastException, and a null target throws NullReferenceException. NoInlining keeps
		/// each call as its own stack frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLookupValue(int a)
		{
			return ResourceHost.ResourceLookup.GetValue(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultSettings()
		{
			return SolteTro.LR.Properties.Settings.Default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWebsiteId(object a)
		{
			return ((SolteTro.LR.Properties.Settings)a).websiteid;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StartsWithComparison(object a, object b, StringComparison c)
		{
			// The caller picks the comparison. The plain overloads at StartsWithText and
			// EndsWithText use the current culture instead.
			return ((string)a).StartsWith((string)b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearCachedState()
		{
			RuntimeSupport.Bootstrap.Preload();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetActiveContext()
		{
			return Access.BrowserStartupHelper.CreateFallbackFont();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlFont(object a, object b)
		{
			((Control)a).Font = (Font)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReleaseObject(object a)
		{
			Access.BrowserStartupHelper.ApplyInputMode(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsSiteSslValid(object a)
		{
			return CheckData.ChecK_siteSSL((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToUpperText(object a)
		{
			// Uses the current culture. Under some cultures 'i' does not map to 'I', so an
			// invariant comparison of the result can fail.
			return ((string)a).ToUpper();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SubstringOf(object a, int b, int c)
		{
			// Throws ArgumentOutOfRangeException when start plus length runs past the end:
			// "abcdef".Substring(2, 3) gives "cde", but Substring(4, 3) throws.
			return ((string)a).Substring(b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ContainsText(object a, object b)
		{
			// Ordinal and case-sensitive. A null search string throws ArgumentNullException.
			return ((string)a).Contains((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ValidateServerUrl(object a)
		{
			return CheckData.ChecKServerUrl((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceText(object a, object b, object c)
		{
			return ((string)a).Replace((string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlVisible(object a, bool b)
		{
			((Control)a).Visible = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCheckBoxChecked(object a, bool b)
		{
			((CheckBox)a).Checked = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicData()
		{
			return PublicData.Instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLanguageTable(object a)
		{
			return ((PublicData)a).LngTb;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CopyDataTable(object a)
		{
			// Copies both the schema and the rows, so edits to the copy never reach the shared
			// language table.
			return ((DataTable)a).Copy();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataRows(object a)
		{
			return ((DataTable)a).Rows;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCodeSource()
		{
			return SecondaryResources.MessageResources.LocalizedText14();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddDataRow(object a, object b)
		{
			// Values fill the columns in order. Too many values throws, and missing trailing
			// values leave those columns at their defaults.
			return ((DataRowCollection)a).Add((object[])b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetComboBoxDataSource(object a, object b)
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

		/// <summary>
		/// Throws InvalidOperationException when ValueMember is empty, so SetValueMember has to run
		/// first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedValue(object a, object b)
		{
			((ListControl)a).SelectedValue = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboItems(object a)
		{
			return ((ComboBox)a).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddComboItem(object a, object b)
		{
			// Adding to Items throws ArgumentException when the combo has a DataSource, the same
			// rule as clearing.
			return ((ComboBox.ObjectCollection)a).Add(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedIndex(object a, int b)
		{
			((ListControl)a).SelectedIndex = b;
		}

		/// <summary>
		/// Throws ArgumentException while a DataSource is bound. A bound combo must be cleared
		/// through its source, not its Items.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearComboItems(object a)
		{
			((ComboBox.ObjectCollection)a).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperatorTable(object a)
		{
			return ((OperatorDS)a).Operatortb;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperatorEnumerator(object a)
		{
			return ((OperatorDS.OperatortbDataTable)a).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object a)
		{
			return ((System.Collections.IEnumerator)a).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowValue(object a, object b)
		{
			// An unknown column name throws ArgumentException. A null field comes back as
			// DBNull.Value, not null.
			return ((DataRow)a)[(string)b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AdvanceEnumerator(object a)
		{
			// MoveNext must return true before Current is read. Changing the row collection
			// mid-loop makes the next MoveNext throw InvalidOperationException.
			return ((System.Collections.IEnumerator)a).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReleaseDisposable(object a)
		{
			((IDisposable)a).Dispose();
		}

		/// <summary>
		/// SelectedValueChanged also fires when a DataSource or ValueMember is assigned. A handler
		/// attached before binding therefore runs during setup.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddSelectedValueChangedHandler(object a, object b)
		{
			((ListControl)a).SelectedValueChanged += (EventHandler)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddValidatingHandler(object a, object b)
		{
			((Control)a).Validating += (CancelEventHandler)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddValidatedHandler(object a, object b)
		{
			((Control)a).Validated += (EventHandler)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddCheckedChangedHandler(object a, object b)
		{
			((CheckBox)a).CheckedChanged += (EventHandler)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedTabIndex(object a)
		{
			// Is -1 when the tab control has no pages, and SelectedTab is then null.
			return ((TabControl)a).SelectedIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCheckBoxChecked(object a)
		{
			return ((CheckBox)a).Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFormData()
		{
			return SecondaryResources.MessageResources.LocalizedText1();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSessionData()
		{
			return SecondaryResources.MessageResources.LocalizedText8();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAppConfig()
		{
			return AppInfo2.OnlineState.GetStringFour();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatString(object a, object b)
		{
			// The format may only use placeholder {0}. A {1} throws FormatException.
			return string.Format((string)a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMessageText()
		{
			return SecondaryResources.MessageResources.LocalizedText9();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLanguageSetting(object a)
		{
			return ((SolteTro.LR.Properties.Settings)a).lng;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveValue(object a)
		{
			return Access.BrowserStartupHelper.MapLabel(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object a, object b)
		{
			// Null-tolerant: two nulls compare equal, and null never equals "".
			return (string)a == (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatFourStrings(object a, object b, object c, object d)
		{
			return string.Concat((string)a, (string)b, (string)c, (string)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetQueryText()
		{
			return SecondaryResources.MessageResources.LocalizedText10();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTemplateText()
		{
			return SecondaryResources.MessageResources.LocalizedText11();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHeaderText()
		{
			return SecondaryResources.MessageResources.LocalizedText12();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFooterText()
		{
			return SecondaryResources.MessageResources.LocalizedText13();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlText(object a, object b)
		{
			((Control)a).Text = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlText(object a)
		{
			return ((Control)a).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object a)
		{
			return ((string)a).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentOperator()
		{
			return SecondaryResources.MessageResources.LocalizedText15();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object a)
		{
			return MessageBox.Show((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCancelFlag(object a, bool b)
		{
			((CancelEventArgs)a).Cancel = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNoticeText()
		{
			return SecondaryResources.MessageResources.LocalizedText2();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveText(object a, int b, int c)
		{
			// "abcdef".Remove(1, 2) gives "adef". The same range rule as Substring applies.
			return ((string)a).Remove(b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedOperatorCode()
		{
			return SecondaryResources.MessageResources.LocalizedText3();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimText(object a)
		{
			return ((string)a).Trim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConvertTextToHtml(object a)
		{
			return CheckData.ConvertToHtml((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceByRegex(object a, object b, object c, RegexOptions d)
		{
			// The pattern is a regular expression, so characters such as '.', '?' or '(' need
			// escaping to match literally. In the replacement, '$' starts a substitution such as
			// $1, so a literal dollar must be written as $$.
			return Regex.Replace((string)a, (string)b, (string)c, d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatTwoStrings(object a, object b)
		{
			return string.Concat((string)a, (string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHashtableEnumerator(object a)
		{
			// Yields DictionaryEntry items in no fixed order, so output built from it cannot rely
			// on insertion order.
			return ((System.Collections.Hashtable)a).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPrintTemplate()
		{
			return SecondaryResources.MessageResources.LocalizedText4();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNewLine()
		{
			// On Windows this is "\r\n".
			return Environment.NewLine;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStringArray(object a)
		{
			return string.Concat((string[])a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThreeStrings(object a, object b, object c)
		{
			return string.Concat((string)a, (string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatObjectArray(object a)
		{
			// Null elements add nothing. Any other element is joined through ToString().
			return string.Concat((object[])a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPageTitle()
		{
			return SecondaryResources.MessageResources.LocalizedText5();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPageHeader()
		{
			return SecondaryResources.MessageResources.LocalizedText6();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallWithFlag(object a, bool b)
		{
			return NormalizeText(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreStringsDifferent(object a, object b)
		{
			return (string)a != (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedValue(object a)
		{
			return ((ListControl)a).SelectedValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlEncodeText(object a)
		{
			// Encodes as UTF-8 and turns a space into '+', so "a b&c" becomes "a+b%26c".
			return HttpUtility.UrlEncode((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBrowserUrl(object a, object b)
		{
			((WebBrowser)a).Url = (Uri)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToLowerText(object a)
		{
			return ((string)a).ToLower();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StartsWithText(object a, object b)
		{
			return ((string)a).StartsWith((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsEntryValid(object a)
		{
			return Access.BrowserStartupHelper.TryConfigureHandler(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBrowserVisible(object a, bool b)
		{
			((InternetExplorerClass)a).Visible = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlEncodeUnicodeText(object a)
		{
			// Non-ASCII characters become %uXXXX escapes, which differ from the UTF-8 %XX bytes
			// that UrlEncode writes. Text encoded one way must be decoded the same way.
			return HttpUtility.UrlEncodeUnicode((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTextLines(object a)
		{
			// Returns a new array, so editing its elements does not change the text box.
			return ((TextBoxBase)a).Lines;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool EndsWithText(object a, object b)
		{
			return ((string)a).EndsWith((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CopyToClipboard(object a)
		{
			// Needs an STA thread and throws ExternalException when another program holds the
			// clipboard. With this overload, the data is not kept after the application exits.
			Clipboard.SetDataObject(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultTemplate()
		{
			return SecondaryResources.MessageResources.LocalizedText7();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseForm(object a)
		{
			((Form)a).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEditorHtml(object a, object b)
		{
			((HtmlEdit2)a).Html = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowDialogWithOwner(object a, object b)
		{
			// A form shown modally is not disposed when it closes, so the caller remains
			// responsible for disposing it.
			return ((Form)a).ShowDialog((IWin32Window)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEditorHtml(object a)
		{
			return ((HtmlEdit2)a).Html;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowByIndex(object a, int b)
		{
			return ((DataRowCollection)a)[b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddHashtableEntry(object a, object b, object c)
		{
			((System.Collections.Hashtable)a).Add(b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetComboItemCount(object a)
		{
			return ((ComboBox.ObjectCollection)a).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedIndex(object a)
		{
			return ((ListControl)a).SelectedIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveHashtableEntry(object a, object b)
		{
			((System.Collections.Hashtable)a).Remove(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveComboItemAt(object a, int b)
		{
			((ComboBox.ObjectCollection)a).RemoveAt(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlDock(object a, DockStyle b)
		{
			((Control)a).Dock = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlParent(object a)
		{
			return ((Control)a).Parent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChildControls(object a)
		{
			return ((Control)a).Controls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveChildControl(object a, object b)
		{
			((Control.ControlCollection)a).Remove((Control)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedTab(object a)
		{
			return ((TabControl)a).SelectedTab;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddChildControl(object a, object b)
		{
			((Control.ControlCollection)a).Add((Control)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object a, bool b)
		{
			((Control)a).Enabled = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWaitCursor(object a, bool b)
		{
			((Control)a).UseWaitCursor = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Keys GetKeyModifiers(object a)
		{
			// Holds only the Shift, Control and Alt flags.
			return ((KeyEventArgs)a).Modifiers;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Keys GetKeyCode(object a)
		{
			// Holds the key without any modifier flags.
			return ((KeyEventArgs)a).KeyCode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SelectAllText(object a)
		{
			((TextBoxBase)a).SelectAll();
		}
	}
}
