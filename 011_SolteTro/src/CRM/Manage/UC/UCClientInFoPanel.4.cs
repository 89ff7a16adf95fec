/*
 * Wraps Windows Forms, ADO.NET, the CRM data layer and the PagingParam model in static methods
 * that take and return object, so callers can set up grids, tool strips, combo boxes and tooltips
 * and read data through uniform calls. Each helper casts its arguments to one concrete type and
 * then does a single property set, read, method call or event subscription. A wrong argument type
 * fails at that cast with InvalidCastException. The helpers keep no state. Order matters only
 * where the wrapped API requires it, such as MoveNext before Current on an enumerator, or EndInit
 * closing an earlier BeginInit.
 */
using CRM.Manage.DataManage;
using CRM.Models;
using CRM.SQLiteDataHelper;
using SolteTro.LR.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeiXin.Models;

namespace CRM.Manage.UC
{
	public partial class UCClientInFoPanel : UCEditBase
	{
		/// <summary>
		/// The (string) cast accepts null, so a null b clears the item text instead of throwing;
		/// any non-string b throws InvalidCastException.
		/// </summary>
		internal static void SetToolItemText(object a, object b) => ((System.Windows.Forms.ToolStripItem)a).Text = (string)b;

		internal static object GetPrimaryResource() => SolteTro.LR.Properties.Resources.kuqLOhjFm0();

		internal static object GetSecondaryResource() => SolteTro.LR.Properties.Resources.kPiZtfVbl3();

		internal static void SetToolItemAlignment(object a, System.Windows.Forms.ToolStripItemAlignment b) => ((System.Windows.Forms.ToolStripItem)a).Alignment = b;

		internal static void SetTextMultiline(object a, bool b) => ((System.Windows.Forms.TextBoxBase)a).Multiline = b;

		internal static void SetGridAllowUserAddRows(object a, bool b) => ((System.Windows.Forms.DataGridView)a).AllowUserToAddRows = b;

		internal static void SetGridAllowUserDeleteRows(object a, bool b) => ((System.Windows.Forms.DataGridView)a).AllowUserToDeleteRows = b;

		internal static System.Drawing.Color GetLightGrayColor() => System.Drawing.Color.LightGray;

		internal static void SetCellStyleBackColor(object a, System.Drawing.Color b) => ((System.Windows.Forms.DataGridViewCellStyle)a).BackColor = b;

		internal static void SetCellStyleForeColor(object a, System.Drawing.Color b) => ((System.Windows.Forms.DataGridViewCellStyle)a).ForeColor = b;

		/// <summary>
		/// Assigns the style object itself rather than a copy, so later changes through
		/// SetCellStyleBackColor or SetCellStyleForeColor on the same object also affect the
		/// alternating rows.
		/// </summary>
		internal static void SetGridAlternatingRowStyle(object a, object b) => ((System.Windows.Forms.DataGridView)a).AlternatingRowsDefaultCellStyle = (System.Windows.Forms.DataGridViewCellStyle)b;

		internal static void SetGridBackgroundColor(object a, System.Drawing.Color b) => ((System.Windows.Forms.DataGridView)a).BackgroundColor = b;

		internal static void SetGridBorderStyle(object a, System.Windows.Forms.BorderStyle b) => ((System.Windows.Forms.DataGridView)a).BorderStyle = b;

		internal static void SetGridColumnHeadersHeight(object a, int b) => ((System.Windows.Forms.DataGridView)a).ColumnHeadersHeight = b;

		internal static object GetGridColumns(object a) => ((System.Windows.Forms.DataGridView)a).Columns;

		/// <summary>
		/// AddRange adds the columns in array order, so their order in the array becomes their
		/// left-to-right order in the grid.
		/// </summary>
		internal static void AddGridColumnRange(object a, object b) => ((System.Windows.Forms.DataGridViewColumnCollection)a).AddRange((System.Windows.Forms.DataGridViewColumn[])b);

		internal static void SetControlContextMenu(object a, object b) => ((System.Windows.Forms.Control)a).ContextMenuStrip = (System.Windows.Forms.ContextMenuStrip)b;

		internal static System.Drawing.Color GetActiveBorderColor() => System.Drawing.SystemColors.ActiveBorder;

		internal static void SetGridColor(object a, System.Drawing.Color b) => ((System.Windows.Forms.DataGridView)a).GridColor = b;

		internal static void SetGridReadOnly(object a, bool b) => ((System.Windows.Forms.DataGridView)a).ReadOnly = b;

		internal static void SetGridRowHeadersVisible(object a, bool b) => ((System.Windows.Forms.DataGridView)a).RowHeadersVisible = b;

		internal static object GetGridRowTemplate(object a) => ((System.Windows.Forms.DataGridView)a).RowTemplate;

		internal static void SetRowHeight(object a, int b) => ((System.Windows.Forms.DataGridViewRow)a).Height = b;

		internal static void SetGridSelectionMode(object a, System.Windows.Forms.DataGridViewSelectionMode b) => ((System.Windows.Forms.DataGridView)a).SelectionMode = b;

		/// <summary>
		/// Names the property of each bound item whose value fills this column; it takes effect
		/// once a data source is set through SetGridDataSource.
		/// </summary>
		internal static void SetColumnDataPropertyName(object a, object b) => ((System.Windows.Forms.DataGridViewColumn)a).DataPropertyName = (string)b;

		internal static void SetColumnHeaderText(object a, object b) => ((System.Windows.Forms.DataGridViewColumn)a).HeaderText = (string)b;

		internal static void SetColumnName(object a, object b) => ((System.Windows.Forms.DataGridViewColumn)a).Name = (string)b;

		internal static void SetBandReadOnly(object a, bool b) => ((System.Windows.Forms.DataGridViewBand)a).ReadOnly = b;

		internal static void SetBandVisible(object a, bool b) => ((System.Windows.Forms.DataGridViewBand)a).Visible = b;

		internal static void SetColumnWidth(object a, int b) => ((System.Windows.Forms.DataGridViewColumn)a).Width = b;

		internal static void SetContainerAutoScaleMode(object a, System.Windows.Forms.AutoScaleMode b) => ((System.Windows.Forms.ContainerControl)a).AutoScaleMode = b;

		internal static void SetUserControlBorderStyle(object a, System.Windows.Forms.BorderStyle b) => ((System.Windows.Forms.UserControl)a).BorderStyle = b;

		internal static object GetChildControls(object a) => ((System.Windows.Forms.Control)a).Controls;

		internal static void SetControlName(object a, object b) => ((System.Windows.Forms.Control)a).Name = (string)b;

		internal static void SetControlSize(object a, System.Drawing.Size b) => ((System.Windows.Forms.Control)a).Size = b;

		/// <summary>
		/// With b set to true, any layout that was suspended runs at once; false only lifts the
		/// suspension and leaves the layout for later.
		/// </summary>
		internal static void ResumeControlLayout(object a, bool b) => ((System.Windows.Forms.Control)a).ResumeLayout(b);

		internal static void PerformControlLayout(object a) => ((System.Windows.Forms.Control)a).PerformLayout();

		/// <summary>
		/// Ends an ISupportInitialize batch, such as the one a grid opens during designer setup;
		/// calling it without a matching BeginInit is outside that interface's contract.
		/// </summary>
		internal static void EndComponentInit(object a) => ((System.ComponentModel.ISupportInitialize)a).EndInit();

		/// <summary>
		/// Does the same as ResumeControlLayout; both cast to Control.
		/// </summary>
		internal static void ResumeContainerLayout(object a, bool b) => ((System.Windows.Forms.Control)a).ResumeLayout(b);

		internal static void RunInitialization()
		{
			RuntimeSupport.Bootstrap.Preload();
		}

		internal static object GetDefaultData() => Access.BrowserStartupHelper.CreateFallbackFont();

		internal static void SetControlFont(object a, object b) => ((System.Windows.Forms.Control)a).Font = (System.Drawing.Font)b;

		/// <summary>
		/// PageIndex, PageSize, PageTotal and RowTotal sit together on one PagingParam, and the
		/// setters and getters here read and write those four fields directly.
		/// </summary>
		internal static void SetPagingPageIndex(object a, int value) => ((WeiXin.Models.PagingParam)a).PageIndex = value;

		internal static void SetPagingPageSize(object a, int value) => ((WeiXin.Models.PagingParam)a).PageSize = value;

		internal static void SetPagingPageTotal(object a, int value) => ((WeiXin.Models.PagingParam)a).PageTotal = value;

		internal static object GetImageListImage(object a, int b) => ((System.Windows.Forms.ImageList.ImageCollection)a)[b];

		internal static void SetControlTag(object a, object b) => ((System.Windows.Forms.Control)a).Tag = b;

		internal static bool IsAdministrator() => Global.IsAdmin;

		internal static void SetToolItemEnabled(object a, bool b) => ((System.Windows.Forms.ToolStripItem)a).Enabled = b;

		internal static void ClearToolTips(object a) => ((System.Windows.Forms.ToolTip)a).RemoveAll();

		internal static void SetControlToolTip(object a, object b, object c) => ((System.Windows.Forms.ToolTip)a).SetToolTip((System.Windows.Forms.Control)b, (string)c);

		/// <summary>
		/// Each call adds one more subscription, so calling it twice with the same delegate makes
		/// the handler run twice per click.
		/// </summary>
		internal static void AddClickHandler(object a, object b) => ((System.Windows.Forms.Control)a).Click += (System.EventHandler)b;

		internal static void AddToolStripItemClickedHandler(object a, object b) => ((System.Windows.Forms.ToolStrip)a).ItemClicked += (System.Windows.Forms.ToolStripItemClickedEventHandler)b;

		internal static void AddGridCellClickHandler(object a, object b) => ((System.Windows.Forms.DataGridView)a).CellClick += (System.Windows.Forms.DataGridViewCellEventHandler)b;

		internal static void AddGridCellDoubleClickHandler(object a, object b) => ((System.Windows.Forms.DataGridView)a).CellDoubleClick += (System.Windows.Forms.DataGridViewCellEventHandler)b;

		internal static void AddGridCellFormattingHandler(object a, object b) => ((System.Windows.Forms.DataGridView)a).CellFormatting += (System.Windows.Forms.DataGridViewCellFormattingEventHandler)b;

		internal static void AddComboSelectedIndexChangedHandler(object a, object b) => ((System.Windows.Forms.ComboBox)a).SelectedIndexChanged += (System.EventHandler)b;

		internal static void AddControlKeyDownHandler(object a, object b) => ((System.Windows.Forms.Control)a).KeyDown += (System.Windows.Forms.KeyEventHandler)b;

		internal static void SetControlVisible(object a, bool b) => ((System.Windows.Forms.Control)a).Visible = b;

		/// <summary>
		/// Removes one matching subscription, and does nothing if the delegate was never attached.
		/// </summary>
		internal static void RemoveGridSelectionChangedHandler(object a, object b) => ((System.Windows.Forms.DataGridView)a).SelectionChanged -= (System.EventHandler)b;

		internal static void SetGridDataSource(object a, object b) => ((System.Windows.Forms.DataGridView)a).DataSource = b;

		/// <summary>
		/// C# string concatenation treats a null operand as empty, so ("a", null, "c") yields "ac";
		/// only non-string arguments throw.
		/// </summary>
		internal static object ConcatThreeStrings(object a, object b, object c) => (string)a + (string)b + (string)c;

		internal static object ConcatTwoStrings(object a, object b) => (string)a + (string)b;

		internal static object GetCachedDbContext() => CRM.Manage.DataManage.DataEntitysManage.CacheCRMBaseDbContext;

		/// <summary>
		/// Passes b as a string straight to GetCount on the TaskConfig set and returns its count
		/// unchanged.
		/// </summary>
		internal static int CountTaskConfigs(object a, object b) => ((CRM.SQLiteDataHelper.IDbSet<CRM.Models.TaskConfig>)a).GetCount((string)b);

		internal static void SetPagingRowTotal(object a, int value) => ((WeiXin.Models.PagingParam)a).RowTotal = value;

		internal static int GetPagingPageSize(object a) => ((WeiXin.Models.PagingParam)a).PageSize;

		internal static int GetPagingRowTotal(object a) => ((WeiXin.Models.PagingParam)a).RowTotal;

		/// <summary>
		/// Takes the page size and row total, the same values GetPagingPageSize and
		/// GetPagingRowTotal read back, and leaves the arithmetic to the db context's GetPageTotal.
		/// </summary>
		internal static int CalculatePageTotal(object a, int PageSize, int RowTotal) => ((CRM.SQLiteDataHelper.SQLiteDbContext)a).GetPageTotal(PageSize, RowTotal);

		internal static int GetPagingPageIndex(object a) => ((WeiXin.Models.PagingParam)a).PageIndex;

		internal static int GetTaskConfigListCount(object a) => ((System.Collections.Generic.List<CRM.Models.TaskConfig>)a).Count;

		internal static object ConcatFourStrings(object a, object b, object c, object d) => (string)a + (string)b + (string)c + (string)d;

		/// <summary>
		/// DataRowCollection derives from InternalDataCollectionBase, so the result of this call
		/// can go to GetInternalCollectionCount and GetInternalCollectionEnumerator.
		/// </summary>
		internal static object GetDataTableRows(object a) => ((System.Data.DataTable)a).Rows;

		internal static int GetInternalCollectionCount(object a) => ((System.Data.InternalDataCollectionBase)a).Count;

		internal static object GetInternalCollectionEnumerator(object a) => ((System.Data.InternalDataCollectionBase)a).GetEnumerator();

		/// <summary>
		/// Valid only after MoveEnumeratorNext has returned true; before the first MoveNext or
		/// after it returns false, Current is undefined for these enumerators.
		/// </summary>
		internal static object GetEnumeratorCurrent(object a) => ((System.Collections.IEnumerator)a).Current;

		/// <summary>
		/// NoInlining keeps this method a separate call frame when the JIT compiles its callers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDataRowValue(object a, object b) => ((System.Data.DataRow)a)[(string)b];

		/// <summary>
		/// The == operator compares by value and ordinally, and two nulls count as equal, unlike
		/// MatchesString.
		/// </summary>
		internal static bool AreStringsEqual(object a, object b) => (string)a == (string)b;

		internal static int ParseInt(object a) {
			// A null string gives 0; text such as "12" gives 12, while non-numeric text throws
			// FormatException and values past the Int32 range throw OverflowException.
			return Convert.ToInt32((string)a);
		}

		internal static bool MoveEnumeratorNext(object a) => ((System.Collections.IEnumerator)a).MoveNext();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTaskConfigId(object a) => ((CRM.Models.TaskConfig)a).ID;

		internal static void SetGridAutoGenerateColumns(object a, bool b) => ((System.Windows.Forms.DataGridView)a).AutoGenerateColumns = b;

		internal static object GetGridRows(object a) => ((System.Windows.Forms.DataGridView)a).Rows;

		internal static int GetGridRowCount(object a) => ((System.Windows.Forms.DataGridViewRowCollection)a).Count;

		/// <summary>
		/// The index must name an existing row, so it must be below the count from GetGridRowCount,
		/// or the grid throws ArgumentOutOfRangeException.
		/// </summary>
		internal static void SetGridScrollRowIndex(object a, int b) => ((System.Windows.Forms.DataGridView)a).FirstDisplayedScrollingRowIndex = b;

		internal static void RedrawControl(object a) => ((System.Windows.Forms.Control)a).Refresh();

		internal static double ConvertToDouble(int a) => Convert.ToDouble(a);

		/// <summary>
		/// Works only on a writable NumberFormatInfo; a read-only one such as
		/// NumberFormatInfo.InvariantInfo throws InvalidOperationException, so a clone is needed
		/// first.
		/// </summary>
		internal static void SetNumberDecimalDigits(object a, int b) => ((System.Globalization.NumberFormatInfo)a).NumberDecimalDigits = b;

		internal static double ParseDouble(object a) {
			// Parses with the current culture, so "1,5" reads as 1.5 under a comma-decimal culture
			// but differently elsewhere; a null string gives 0.
			return Convert.ToDouble((string)a);
		}

		internal static int GetPagingPageTotal(object a) => ((WeiXin.Models.PagingParam)a).PageTotal;

		internal static bool GetToolItemEnabled(object a) => ((System.Windows.Forms.ToolStripItem)a).Enabled;

		internal static int GetStringListCount(object a) => ((System.Collections.Generic.List<string>)a).Count;

		/// <summary>
		/// The target array needs room for all list items starting at index c, or List.CopyTo
		/// throws ArgumentException.
		/// </summary>
		internal static void CopyStringListTo(object a, object b, int c) => ((System.Collections.Generic.List<string>)a).CopyTo((string[])b, c);

		/// <summary>
		/// Returns a new array, so later changes to the list do not reach it.
		/// </summary>
		internal static object ToStringArray(object a) => ((System.Collections.Generic.List<string>)a).ToArray();

		/// <summary>
		/// Binds the combo box to b; once bound, SetListValueMember and SetListDisplayMember choose
		/// which property of each item gives the value and the shown text.
		/// </summary>
		internal static void nBr6YQw85KwimNqdUnat(object a, object b) => ((System.Windows.Forms.ComboBox)a).DataSource = b;

		internal static bool IsStringNullOrEmpty(object a) => string.IsNullOrEmpty((string)a);

		internal static object GetComboItemAt(object a, int b) => ((System.Windows.Forms.ComboBox.ObjectCollection)a)[b];

		/// <summary>
		/// Unlike AreStringsEqual, a null a throws NullReferenceException here because Equals is
		/// called on it.
		/// </summary>
		internal static bool MatchesString(object a, object b) => ((string)a).Equals((string)b);

		/// <summary>
		/// Setting -1 clears the selection; any other value outside the item range throws
		/// ArgumentOutOfRangeException, and a change raises SelectedIndexChanged on a ComboBox.
		/// </summary>
		internal static void SetListSelectedIndex(object a, int b) => ((System.Windows.Forms.ListControl)a).SelectedIndex = b;

		internal static int GetComboItemCount(object a) => ((System.Windows.Forms.ComboBox.ObjectCollection)a).Count;

		internal static void SetListValueMember(object a, object b) => ((System.Windows.Forms.ListControl)a).ValueMember = (string)b;

		internal static void SetListDisplayMember(object a, object b) => ((System.Windows.Forms.ListControl)a).DisplayMember = (string)b;

		/// <summary>
		/// Returns the result of GetStatusIsTrue from the SourceInFo cache manager unchanged, typed
		/// as object.
		/// </summary>
		internal static object GetActiveSourceInFos(object a) => ((CRM.Manage.DataManage.ICacheDataManageBase<CRM.Models.SourceInFo>)a).GetStatusIsTrue();

		internal static object GetSourceInFoId(object a) => ((CRM.Models.SourceInFo)a).ID;

		internal static object GetSourceInFoComment(object a) => ((CRM.Models.SourceInFo)a).Comment;

		/// <summary>
		/// Array.CopyTo checks that element types are compatible and that the target has room from
		/// index c; otherwise it throws.
		/// </summary>
		internal static void CopyArrayTo(object a, object b, int c) => ((System.Array)a).CopyTo((System.Array)b, c);

		/// <summary>
		/// Detaching the handler before a rebind lets code change the data source or selected index
		/// without running the selection logic, and it can be attached again afterward through
		/// AddComboSelectedIndexChangedHandler.
		/// </summary>
		internal static void RemoveComboSelectedIndexChangedHandler(object a, object b) => ((System.Windows.Forms.ComboBox)a).SelectedIndexChanged -= (System.EventHandler)b;

		internal static object GetActiveCategoryInFos(object a) => ((CRM.Manage.DataManage.ICacheDataManageBase<CRM.Models.CategoryInFo>)a).GetStatusIsTrue();

		internal static object GetCategoryInFoId(object a) => ((CRM.Models.CategoryInFo)a).ID;

		internal static object GetCategoryInFoColorValue(object a) => ((CRM.Models.CategoryInFo)a).ColorValue;

		/// <summary>
		/// Accepts HTML forms such as "#FF0000", which gives red, or a known color name; malformed
		/// text throws.
		/// </summary>
		internal static Color ParseHtmlColor(object a) => ColorTranslator.FromHtml((string)a);
	}
}
