/*
 * Gives SetOperatorFrm a set of stateless static helpers. Each one casts its object arguments to a
 * concrete WinForms, ADO.NET, string or application type and performs a single call or property
 * access, returning any result boxed as object. The helpers are linked only by the values a caller
 * passes from one to the next. For example, an enumerator from GetHashEnumerator goes to
 * AdvanceEnumerator and GetEnumeratorCurrent, and a Graphics from CreateControlGraphics goes to
 * MeasureTextSize. Where a helper casts, an argument of the wrong runtime type throws
 * InvalidCastException inside the helper. NoInlining keeps every helper as its own call frame, so
 * it appears in stack traces under its own name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Access;
using Localization;
using SolteTro.LR.CustomMade;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
	public partial class SetOperatorFrm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadOperatorState()
		{
			// The value comes from BrowserStartupHelper.CreateFallbackFont, not from any operator
			// data, and is returned as object. SetControlFont casts its second argument to Font,
			// so passing this result there works only if the factory returns a Font.
			return BrowserStartupHelper.CreateFallbackFont();
		}

		/// <summary>
		/// Control.Font is an ambient property, so assigning it also changes the font of any child
		/// control that has not set its own.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlFont(object a, object b)
		{
			((Control)a).Font = (Font)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentSession()
		{
			// Returns a Strings2 entry as object. GetSiteConfig, GetOperatorSource,
			// GetOperatorSettings and GetOperatorFilter do the same with other entries, and none
			// of these helpers reads a session or a configuration itself.
			return Strings2.LocalizedString13();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlToolTip(object a, object b, object c)
		{
			((ToolTip)a).SetToolTip((Control)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlCaption(object a, object b)
		{
			((Control)a).Text = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSiteConfig()
		{
			return Strings2.LocalizedString01();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitText(object a, object b, StringSplitOptions c)
		{
			// The separators must arrive as a char[], so a single char or a string in b throws
			// InvalidCastException. Splitting "a,,b" on ',' gives "a" and "b" with
			// RemoveEmptyEntries, but three entries with None, the middle one empty.
			return ((string)a).Split((char[])b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareTexts(object a, object b)
		{
			// Culture-sensitive comparison returning a negative number, zero or a positive number.
			// Null sorts before any string and two nulls compare as 0, so this never throws on
			// null.
			return string.Compare((string)a, (string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool TextDiffers(object a, object b)
		{
			// The string inequality operator compares ordinally and treats two nulls as equal, so
			// null against "" counts as a difference.
			return (string)a != (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsOperatorValid(BrowserStartupHelper.PageFlags a)
		{
			return BrowserStartupHelper.HasSiteFlag(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicData()
		{
			return PublicData.Instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object JoinTexts(object a, object b)
		{
			// string.Concat treats a null part as empty, so JoinTexts(null, "x") returns "x"
			// instead of throwing.
			return string.Concat((string)a, (string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ParseEnumValue(Type a, object b)
		{
			// The parse is case-sensitive and throws ArgumentException when b names no member of
			// a, or ArgumentNullException when b is null. The result is boxed and must be cast to
			// the enum type.
			return Enum.Parse(a, (string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadDataSource()
		{
			return ConfigHost2.OnlineState.LoadDataSource();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object JoinThreeParts(object a, object b, object c)
		{
			// The parts are objects, so non-string values are turned into text with ToString and
			// null ones count as empty. JoinThreeTexts is the variant that requires strings.
			return string.Concat(a, b, c);
		}

		/// <summary>
		/// Hashtable.Add throws ArgumentException when key b is already present and
		/// ArgumentNullException when it is null. Assigning through the indexer would overwrite an
		/// existing entry instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddHashEntry(object a, object b, object c)
		{
			((Hashtable)a).Add(b, c);
		}

		/// <summary>
		/// Setting Sorted to true reorders the existing items at once and keeps later additions in
		/// order, so item indices can shift.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListSorted(object a, bool b)
		{
			((ListBox)a).Sorted = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHashEnumerator(object a)
		{
			// Enumeration order follows the table's buckets, not insertion order, and each Current
			// is a boxed DictionaryEntry. Changing the table during the loop makes the next
			// MoveNext throw InvalidOperationException.
			return ((Hashtable)a).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object a)
		{
			// Current is defined only after AdvanceEnumerator has returned true. Reading it before
			// the first move or after the end can throw InvalidOperationException.
			return ((IEnumerator)a).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AdvanceEnumerator(object a)
		{
			// Returns false once the sequence is exhausted, which ends a loop of the form while
			// (AdvanceEnumerator(e)) GetEnumeratorCurrent(e).
			return ((IEnumerator)a).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicLanguage(object a)
		{
			return ((PublicData)a).LngTb;
		}

		/// <summary>
		/// Replacing the DataSource rebuilds the items and can raise the selection-changed events,
		/// so handlers on the combo box may run inside this call. DisplayMember and ValueMember
		/// then name what is shown and what SelectedValue returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetComboDataSource(object a, object b)
		{
			((ComboBox)a).DataSource = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListDisplayMember(object a, object b)
		{
			((ListControl)a).DisplayMember = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListValueMember(object a, object b)
		{
			((ListControl)a).ValueMember = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTabPages(object a)
		{
			return ((TabControl)a).TabPages;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool TabPagesContain(object a, object b)
		{
			return ((TabControl.TabPageCollection)a).Contains((TabPage)b);
		}

		/// <summary>
		/// Removing a page takes it out of the TabControl without disposing it, so the same page
		/// can be added back later.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveTabPage(object a, object b)
		{
			((TabControl.TabPageCollection)a).Remove((TabPage)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsMrrAndOperatorSite()
		{
			// Returns the CustomMadeMethod site test as is. The other site predicates below follow
			// the same pattern and add no logic of their own.
			return CustomMadeMethod.JudgeSiteId_MRRAndOperater();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsMrgSite()
		{
			return CustomMadeMethod.JudgeSiteMRG();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LogDebugText(object a)
		{
			DebugLogger.debug((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsMolSite()
		{
			return CustomMadeMethod.JudgeSiteId_MOL();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsOnlyMolSite()
		{
			return CustomMadeMethod.JudgeSiteId_Only_MOL();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsMogSite()
		{
			return CustomMadeMethod.JudgeSiteId_MOG();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsMtsSite()
		{
			return CustomMadeMethod.JudgeSiteId_MTS();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetPurviewLevel(operatorkind k)
		{
			// Hands the operator kind to PublicData.CheckPurview and returns its long result
			// unchanged.
			return PublicData.CheckPurview(k);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LogException(object a)
		{
			// Uses the Exception overload of DebugLogger.debug, not the string overload called by
			// LogDebugText.
			DebugLogger.debug((Exception)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsWorkerBusy(object a)
		{
			return ((BackgroundWorker)a).IsBusy;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object a, bool b)
		{
			((Control)a).Enabled = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperatorSource()
		{
			return Strings2.LocalizedString17();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolItemText(object a, object b)
		{
			((ToolStripItem)a).Text = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolItemVisible(object a, bool b)
		{
			((ToolStripItem)a).Visible = b;
		}

		/// <summary>
		/// The value must lie between the bar's Minimum and Maximum, or ArgumentOutOfRangeException
		/// is thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressValue(object a, int b)
		{
			((ToolStripProgressBar)a).Value = b;
		}

		/// <summary>
		/// With the WinForms Timer, enabling starts Tick events on the UI thread and disabling
		/// stops them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimerEnabled(object a, bool b)
		{
			((Timer)a).Enabled = b;
		}

		/// <summary>
		/// RunWorkerAsync throws InvalidOperationException while the worker is already running,
		/// which IsWorkerBusy reports beforehand. The DoWork handler runs on a pool thread and must
		/// not touch controls directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartBackgroundWork(object a)
		{
			((BackgroundWorker)a).RunWorkerAsync();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetProgressValue(object a)
		{
			return ((ToolStripProgressBar)a).Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToIntFromDouble(double a)
		{
			// Convert.ToInt32 rounds half to even, so 2.5 gives 2 and 3.5 gives 4. NaN or a value
			// outside the int range throws OverflowException.
			return Convert.ToInt32(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedTreeNode(object a)
		{
			// Returns null when no node is selected, and GetTreeNodeText would then throw
			// NullReferenceException on that result.
			return ((TreeView)a).SelectedNode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperatorsTable(object a)
		{
			return ((OperatorsDS_Ext)a).Operators;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTreeNodeText(object a)
		{
			return ((TreeNode)a).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindOperatorByName(object a, object b)
		{
			return ((OperatorsDS_Ext.OperatorsDataTable)a).FindByname((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCheckedListItems(object a)
		{
			return ((CheckedListBox)a).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearListItems(object a)
		{
			((ListBox.ObjectCollection)a).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadRowField(object a, object b)
		{
			// An unknown column name throws ArgumentException, and a database null comes back as
			// DBNull.Value, not null.
			return ((DataRow)a)[(string)b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperatorSettings()
		{
			return Strings2.LocalizedString12();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int FindTextIndex(object a, object b)
		{
			// Culture-sensitive search that returns -1 when b is absent and 0 when b is empty. A
			// null b throws ArgumentNullException.
			return ((string)a).IndexOf((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddCheckedItem(object a, object b, bool c)
		{
			// Returns the index where the item was placed, which in a sorted list need not be the
			// last position. The bool sets its initial check state.
			return ((CheckedListBox.ObjectCollection)a).Add(b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateControlGraphics(object a)
		{
			// The Graphics belongs to the caller and must be disposed after use. MeasureTextSize
			// gives a float size, ToIntFromFloat rounds it half to even (87.5 becomes 88), and
			// GetLargerValue keeps the wider of two widths as the int that SetListColumnWidth
			// takes.
			return ((Control)a).CreateGraphics();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlFont(object a)
		{
			return ((Control)a).Font;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static SizeF MeasureTextSize(object a, object b, object c)
		{
			return ((Graphics)a).MeasureString((string)b, (Font)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToIntFromFloat(float a)
		{
			return Convert.ToInt32(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetLargerValue(int a, int b)
		{
			return Math.Max(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetServerKind(object a)
		{
			return ((OperatorsDS_Ext)a).Serverkind;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedValue(object a)
		{
			return ((ListControl)a).SelectedValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SelectDataRows(object a, object b, object c, DataViewRowState d)
		{
			// Returns a DataRow[] as object. An empty filter matches all rows, and d limits which
			// row states count, such as only current or only deleted rows.
			return ((DataTable)a).Select((string)b, (string)c, d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object JoinThreeTexts(object a, object b, object c)
		{
			return string.Concat((string)a, (string)b, (string)c);
		}

		/// <summary>
		/// ColumnWidth affects only multi-column list boxes, and a negative value throws
		/// ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListColumnWidth(object a, int b)
		{
			((ListBox)a).ColumnWidth = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperatorFilter()
		{
			return Strings2.LocalizedString05();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringListCount(object a)
		{
			return ((List<string>)a).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetListItemCount(object a)
		{
			return ((ListBox.ObjectCollection)a).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListItemAt(object a, int b)
		{
			// Throws ArgumentOutOfRangeException unless 0 <= b < GetListItemCount(a).
			return ((ListBox.ObjectCollection)a)[b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsRadioChecked(object a)
		{
			return ((RadioButton)a).Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlCaption(object a)
		{
			return ((Control)a).Text;
		}

		/// <summary>
		/// A value the column's type cannot hold throws ArgumentException. An unchanged row becomes
		/// Modified, which GetDataSetChanges later includes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowField(object a, object b, object c)
		{
			((DataRow)a)[(string)b] = c;
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsTextEmpty(object a)
		{
			// Null and "" both count as empty, but whitespace-only text does not.
			return string.IsNullOrEmpty((string)a);
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListItemEnumerator(object a)
		{
			return ((ListBox.ObjectCollection)a).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCheckBoxChecked(object a, bool b)
		{
			((CheckBox)a).Checked = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMrrUserName(object a, object b)
		{
			((CustomMadeMethod.MrrSettingsModel)a).userName = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMrrUserName(object a)
		{
			return ((CustomMadeMethod.MrrSettingsModel)a).userName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsMrrDepartmentAdmin(object a)
		{
			// Reads isDepartmentAdmin from the MRR settings model. IsMolDepartmentAdmin reads the
			// same field name on a different type, and the two casts are not interchangeable.
			return ((CustomMadeMethod.MrrSettingsModel)a).isDepartmentAdmin;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMolUserName(object a, object b)
		{
			((CustomMadeMethod.MolDomainListOfUser)a).userName = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMolUserName(object a)
		{
			return ((CustomMadeMethod.MolDomainListOfUser)a).userName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsMolDepartmentAdmin(object a)
		{
			return ((CustomMadeMethod.MolDomainListOfUser)a).isDepartmentAdmin;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataSourceInfo()
		{
			return OperatorRepository.UserSessionProvider.GetDataSourceInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabPageEnabled(object a, bool b)
		{
			((TabPage)a).Enabled = b;
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCheckedIndices(object a)
		{
			// The collection is live and follows check changes. Copying it with CopyCheckedIndices
			// into an array of GetCheckedIndexCount elements gives a snapshot that stays stable
			// while a loop checks or unchecks items.
			return ((CheckedListBox)a).CheckedIndices;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCheckedIndexCount(object a)
		{
			return ((CheckedListBox.CheckedIndexCollection)a).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CopyCheckedIndices(object a, object b, int c)
		{
			((CheckedListBox.CheckedIndexCollection)a).CopyTo((Array)b, c);
		}

		/// <summary>
		/// b must be a valid item index or ArgumentOutOfRangeException is thrown, and changing the
		/// state raises ItemCheck.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListItemChecked(object a, int b, bool c)
		{
			((CheckedListBox)a).SetItemChecked(b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedIndex(object a)
		{
			// -1 means nothing is selected, and passing -1 to SetSelectedIndex clears the
			// selection.
			return ((ListControl)a).SelectedIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedIndex(object a, int b)
		{
			((ListControl)a).SelectedIndex = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLoginInfo()
		{
			return OperatorRepository.UserSessionProvider.GetLoginInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatText(object a, object b)
		{
			// b is passed as one format argument even when it is an array, so a format string that
			// refers to {1} throws FormatException.
			return string.Format((string)a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long ParseLongValue(object a)
		{
			return CheckData.Check_Long(a);
		}

		/// <summary>
		/// Removing a delegate that was never attached does nothing. Detaching before setting
		/// Checked in code and reattaching afterwards keeps the handler from running for that
		/// change.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveCheckedChangedHandler(object a, object b)
		{
			((RadioButton)a).CheckedChanged -= (EventHandler)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataSetChanges(object a)
		{
			// GetChanges returns null when no row was added, modified or deleted, so the result
			// must be tested for null before use.
			return ((DataSet)a).GetChanges();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDepartmentList()
		{
			return NavigationStore.ConfigProvider.GetDepartmentList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSiteList()
		{
			return NavigationStore.ConfigProvider.GetSiteList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageDialog(object a, object b, object c, MessageBoxButtons d, MessageBoxIcon e, MessageBoxDefaultButton g)
		{
			// The owner a keeps the box modal to that window, and the DialogResult tells which
			// button was pressed.
			return MessageBox.Show((IWin32Window)a, (string)b, (string)c, d, e, g);
		}

		/// <summary>
		/// PerformClick raises Click only when the button can be selected, so a disabled or hidden
		/// button ignores it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClickButton(object a)
		{
			((Button)a).PerformClick();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCancelFlag(object a, bool b)
		{
			((CancelEventArgs)a).Cancel = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool TextEquals(object a, object b)
		{
			// Ordinal comparison that throws NullReferenceException when a is null, unlike
			// TextDiffers, which accepts null.
			return ((string)a).Equals((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableRows(object a)
		{
			return ((DataTable)a).Rows;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetDataCollectionCount(object a)
		{
			// Works for any ADO.NET collection derived from InternalDataCollectionBase, such as
			// the rows returned by GetTableRows.
			return ((InternalDataCollectionBase)a).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTreeNodes(object a)
		{
			return ((TreeView)a).Nodes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearTreeNodes(object a)
		{
			((TreeNodeCollection)a).Clear();
		}

		/// <summary>
		/// Repainting stays suspended until a matching EndUpdate on the same TreeView, so each call
		/// must be paired or the tree stops redrawing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BeginTreeUpdate(object a)
		{
			((TreeView)a).BeginUpdate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToLikeSqlText(object a)
		{
			return CheckData.ToLikeSql((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SelectSortedRows(object a, object b, object c)
		{
			// The two-argument Select uses current rows only, so deleted rows are left out. b
			// filters and c sorts, for example "name ASC".
			return ((DataTable)a).Select((string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTreeNodeName(object a, object b)
		{
			((TreeNode)a).Name = (string)b;
		}

		/// <summary>
		/// The index refers to the TreeView's ImageList, and -1 shows no image.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTreeNodeImageIndex(object a, int b)
		{
			((TreeNode)a).ImageIndex = b;
		}
	}
}
