/*
 * Static helpers on the IPManagerFrm partial class. Each takes its arguments typed as object,
 * casts them to the concrete type and does one member access or call, so a caller can pass untyped
 * references. They cover closing streams, reading async completion results, clearing and merging
 * DataSets and DataTables, getting and setting frmIPRecord fields, showing message boxes and
 * dialogs, building tool strips and DataGridView cell styles, and fetching texts from
 * LocalizedStrings and other providers. No state is shared, and no call order is needed between
 * them. An argument of the wrong runtime type makes the cast throw InvalidCastException, and a
 * null argument throws NullReferenceException at the member access.
 */
using SolteTro.LR.DS;
using SolteTro.LR.ParametersSetting;
using SolteTro.LR.Properties;
using SolteTro.LR.Reserve;
using Resources.Strings;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SolteTro.LR.IPManager
{
	public partial class IPManagerFrm : Form
	{
		#region static
		internal static void CloseStream(object a)
		{
			((Stream)a).Close();
		}

		/// <summary>
		/// Returns only the Message text, so the inner exception and stack trace are lost to the
		/// caller.
		/// </summary>
		internal static object GetExceptionMessage(object a)
		{
			return ((Exception)a).Message;
		}

		internal static void LogDebug(object a)
		{
			DebugLogger.debug((string)a);
		}

		/// <summary>
		/// Check this before reading the result, because a cancelled worker has no usable Result.
		/// </summary>
		internal static bool IsCancelled(object a)
		{
			return ((AsyncCompletedEventArgs)a).Cancelled;
		}

		/// <summary>
		/// Null when the operation finished without an exception.
		/// </summary>
		internal static object GetAsyncError(object a)
		{
			return ((AsyncCompletedEventArgs)a).Error;
		}

		/// <summary>
		/// The Result getter rethrows: it raises TargetInvocationException when Error is set and
		/// InvalidOperationException when the work was cancelled, so test GetAsyncError and
		/// IsCancelled first.
		/// </summary>
		internal static object GetWorkerResult(object a)
		{
			return ((RunWorkerCompletedEventArgs)a).Result;
		}

		internal static object GetCachedSource()
		{
			return ApiFacade.SessionProvider.rPbQLYR4HB7();
		}

		/// <summary>
		/// Shows a message box with no owner, no caption and an OK button only, so the result is
		/// DialogResult.OK whenever the box is closed normally.
		/// </summary>
		internal static DialogResult ShowMessage(object a)
		{
			return MessageBox.Show((string)a);
		}

		internal static void ClickToolStripItem(object a)
		{
			((ToolStripItem)a).PerformClick();
		}

		internal static void ClearDataSet(object a)
		{
			((DataSet)a).Clear();
		}

		/// <summary>
		/// Merges b into a. Rows whose primary keys match are overwritten from b and the rest are
		/// added, so a is the target and b is left unchanged.
		/// </summary>
		internal static void MergeDataSets(object a, object b)
		{
			((DataSet)a).Merge((DataSet)b);
		}

		internal static void SetRecordCount(object a, int value)
		{
			((MyToolStrip)a).RecordCount = value;
		}

		internal static void ClearDataTable(object a)
		{
			((DataTable)a).Clear();
		}

		internal static void MergeDataTables(object a, object b)
		{
			((DataTable)a).Merge((DataTable)b);
		}

		/// <summary>
		/// Uses the typed table's primary-key lookup. The result is null when no row has that id,
		/// so check it before using the row.
		/// </summary>
		internal static object FindIPById(object a, int id)
		{
			return ((CustomIPDS.dtIPDataTable)a).FindByid(id);
		}

		internal static uint CheckUInt(object a)
		{
			return CheckData.Check_UInt(a);
		}

		/// <summary>
		/// b must name an existing column, or the indexer throws ArgumentException. Setting a value
		/// marks an unchanged row as Modified.
		/// </summary>
		internal static void SetRowValue(object a, object b, object c)
		{
			((DataRow)a)[(string)b] = c;
		}

		/// <summary>
		/// Sets the row back to Unchanged, so a later adapter update will not send the values just
		/// written.
		/// </summary>
		internal static void AcceptRowChanges(object a)
		{
			((DataRow)a).AcceptChanges();
		}

		internal static object GetPrimaryProvider()
		{
			return LocalizedStrings.ResourceText26();
		}

		internal static object GetSecondaryProvider()
		{
			return LocalizedStrings.ResourceText27();
		}

		internal static object GetDefaultCursor()
		{
			return Cursors.Default;
		}

		internal static void SetControlCursor(object a, object b)
		{
			((Control)a).Cursor = (Cursor)b;
		}

		internal static object GetAppSettingsValue()
		{
			return LrHBcn1LPxySF2pTVQ2.Md8WGL4SdBcILGVd9C.GetSecondaryText14();
		}

		internal static void SetControlText(object a, object b)
		{
			((Control)a).Text = (string)b;
		}

		/// <summary>
		/// Modal: the call blocks until the form closes and returns the form's DialogResult.
		/// </summary>
		internal static DialogResult ShowFormDialog(object a)
		{
			return ((Form)a).ShowDialog();
		}

		internal static object GetIP3(object a)
		{
			return ((frmIPRecord)a).IP3;
		}

		internal static object GetIP4(object a)
		{
			return ((frmIPRecord)a).IP4;
		}

		internal static object GetIPFrom1(object a)
		{
			return ((frmIPRecord)a).ipfrom1;
		}

		internal static object GetIPFrom2(object a)
		{
			return ((frmIPRecord)a).ipfrom2;
		}

		internal static object GetSelectedLanguage(object a)
		{
			return ((frmIPRecord)a).SelLng;
		}

		/// <summary>
		/// Null when the binding list is empty, so callers must check it before casting to
		/// DataRowView.
		/// </summary>
		internal static object GetBindingCurrent(object a)
		{
			return ((BindingSource)a).Current;
		}

		internal static object GetSecondaryConfig()
		{
			return LrHBcn1LPxySF2pTVQ2.Md8WGL4SdBcILGVd9C.GetSecondaryText15();
		}

		internal static object GetRowViewValue(object a, object b)
		{
			// Returns DBNull.Value, not null, for an empty database field.
			return ((DataRowView)a)[(string)b];
		}

		internal static void SetRecordId(object a, int value)
		{
			((frmIPRecord)a).RecordID = value;
		}

		internal static void SetIP3(object a, object b)
		{
			((frmIPRecord)a).IP3 = (string)b;
		}

		internal static void SetIP4(object a, object b)
		{
			((frmIPRecord)a).IP4 = (string)b;
		}

		internal static void SetIPFrom1(object a, object b)
		{
			((frmIPRecord)a).ipfrom1 = (string)b;
		}

		internal static void SetIPFrom2(object a, object b)
		{
			((frmIPRecord)a).ipfrom2 = (string)b;
		}

		internal static void SetSelectedLanguage(object a, object b)
		{
			((frmIPRecord)a).SelLng = (string)b;
		}

		internal static object GetProviderName()
		{
			return LocalizedStrings.ResourceText07();
		}

		internal static object GetProviderConnection()
		{
			return LocalizedStrings.ResourceText06();
		}

		internal static DialogResult ShowMessageBoxWithOwner(object a, object b, object c, MessageBoxButtons d, MessageBoxIcon e, MessageBoxDefaultButton g)
		{
			// a is the owner window. b is the message text and c is the caption, in that order.
			return MessageBox.Show((IWin32Window)a, (string)b, (string)c, d, e, g);
		}

		internal static object GetProviderAvj()
		{
			return LocalizedStrings.ResourceText09();
		}

		internal static object GetProviderSmc()
		{
			return LocalizedStrings.ResourceText03();
		}

		internal static int GetProgressValue(object a)
		{
			return ((ToolStripProgressBar)a).Value;
		}

		/// <summary>
		/// Convert.ToInt32 rounds half to even, so 2.5 gives 2 and 3.5 gives 4. Values outside the
		/// Int32 range throw OverflowException.
		/// </summary>
		internal static int ToInt32Rounded(double a)
		{
			return Convert.ToInt32(a);
		}

		internal static object GetGridColumns(object a)
		{
			return ((DataGridView)a).Columns;
		}

		internal static int GetCellColumnIndex(object a)
		{
			// The column index of the cell being formatted, to be used with GetColumnAt on the
			// grid's Columns.
			return ((DataGridViewCellFormattingEventArgs)a).ColumnIndex;
		}

		internal static object GetColumnAt(object a, int b)
		{
			// Throws ArgumentOutOfRangeException for an index outside the collection.
			return ((DataGridViewColumnCollection)a)[b];
		}

		internal static object GetColumnDataProperty(object a)
		{
			return ((DataGridViewColumn)a).DataPropertyName;
		}

		internal static object GetConvertedValue(object a)
		{
			// In a Binding Format or Parse handler, this is the value to convert. Writing it with
			// SetConvertedValue replaces what the binding displays or stores.
			return ((ConvertEventArgs)a).Value;
		}

		internal static void SetConvertedValue(object a, object b)
		{
			((ConvertEventArgs)a).Value = b;
		}

		internal static object GetHostProvider()
		{
			return CacheServices.CacheHelper.GetCaptionOctonary();
		}

		internal static void SetDialogFilter(object a, object b)
		{
			((FileDialog)a).Filter = (string)b;
		}

		internal static object GetLocalSource()
		{
			return LrHBcn1LPxySF2pTVQ2.Md8WGL4SdBcILGVd9C.GetSecondaryText13();
		}

		internal static void SetDialogFileName(object a, object b)
		{
			((FileDialog)a).FileName = (string)b;
		}

		internal static DialogResult ShowCommonDialog(object a)
		{
			// Returns OK or Cancel. Read GetDialogFileName only after OK.
			return ((CommonDialog)a).ShowDialog();
		}

		internal static object GetProviderErlc()
		{
			return LocalizedStrings.ResourceText25();
		}

		internal static object GetDialogFileName(object a)
		{
			// An empty string when no file was chosen.
			return ((FileDialog)a).FileName;
		}

		internal static object GetSelectedTab(object a)
		{
			// Null when the TabControl has no tabs.
			return ((TabControl)a).SelectedTab;
		}

		internal static void LoadCitySetting(object a)
		{
			((CityRelocation)a).LoadSetting();
		}

		internal static object GetWebsiteId(object a)
		{
			return ((Settings)a).websiteid;
		}

		internal static bool IsEmptyValue(object a)
		{
			return Access.BrowserStartupHelper.TryConfigureHandler(a);
		}

		internal static void DisposeForm(object a, bool b)
		{
			((IPManagerFrm)a).Dispose(b);
		}

		internal static RuntimeTypeHandle GetTypeHandleFromToken(int token)
		{
			return MetadataHandles.MetadataResolver.GetTypeHandle(token);
		}

		internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
		{
			return Type.GetTypeFromHandle(a);
		}

		internal static void SuspendControlLayout(object a)
		{
			((Control)a).SuspendLayout();
		}

		internal static void BeginInit2(object a)
		{
			((ISupportInitialize)a).BeginInit();
		}

		internal static void BeginControlLayout(object a)
		{
			((Control)a).SuspendLayout();
		}

		internal static object GetToolStripItems(object a)
		{
			return ((ToolStrip)a).Items;
		}

		internal static void AddToolStripItems(object a, object b)
		{
			((ToolStripItemCollection)a).AddRange((ToolStripItem[])b);
		}

		internal static void ApplyResourcesToControl(object a, object b, object c)
		{
			((ComponentResourceManager)a).ApplyResources(b, (string)c);
		}

		internal static void SetControlName(object a, object b)
		{
			((Control)a).Name = (string)b;
		}

		internal static void SetStatusStripSizingGrip(object a, bool b)
		{
			((StatusStrip)a).SizingGrip = b;
		}

		internal static void SetToolStripItemName(object a, object b)
		{
			((ToolStripItem)a).Name = (string)b;
		}

		internal static void SetStatusLabelSpring(object a, bool b)
		{
			((ToolStripStatusLabel)a).Spring = b;
		}

		internal static void SetToolStripDisplayStyle(object a, ToolStripItemDisplayStyle b)
		{
			((ToolStripItem)a).DisplayStyle = b;
		}

		internal static object GetDropDownItems(object a)
		{
			return ((ToolStripDropDownItem)a).DropDownItems;
		}

		internal static void SetToolStripMargin(object a, Padding b)
		{
			((ToolStripItem)a).Margin = b;
		}

		internal static void AddToolStripItemClick(object a, object b)
		{
			((ToolStripItem)a).Click += (EventHandler)b;
		}

		internal static void SetComboBoxDropDownStyle(object a, ComboBoxStyle b)
		{
			((ToolStripComboBox)a).DropDownStyle = b;
		}

		internal static void SetComboBoxDropDownWidth(object a, int b)
		{
			((ToolStripComboBox)a).DropDownWidth = b;
		}

		internal static void AddControlHostLeave(object a, object b)
		{
			((ToolStripControlHost)a).Leave += (EventHandler)b;
		}

		internal static void AddControlHostEnter(object a, object b)
		{
			((ToolStripControlHost)a).Enter += (EventHandler)b;
		}

		internal static void AddWorkerDoWork(object a, object b)
		{
			((BackgroundWorker)a).DoWork += (DoWorkEventHandler)b;
		}

		internal static void AddWorkerCompleted(object a, object b)
		{
			((BackgroundWorker)a).RunWorkerCompleted += (RunWorkerCompletedEventHandler)b;
		}

		internal static void SetAllowUserToAddRows(object a, bool b)
		{
			((DataGridView)a).AllowUserToAddRows = b;
		}

		internal static void SetAllowUserToDeleteRows(object a, bool b)
		{
			((DataGridView)a).AllowUserToDeleteRows = b;
		}

		internal static void SetAllowUserToResizeRows(object a, bool b)
		{
			((DataGridView)a).AllowUserToResizeRows = b;
		}

		internal static void SetAutoGenerateColumns(object a, bool b)
		{
			((DataGridView)a).AutoGenerateColumns = b;
		}

		internal static void SetCellStyleAlignment(object a, DataGridViewContentAlignment b)
		{
			((DataGridViewCellStyle)a).Alignment = b;
		}

		internal static Color GetControlColor()
		{
			// SystemColors values follow the current Windows color scheme, not fixed RGB values.
			return SystemColors.Control;
		}

		internal static void SetCellStyleBackColor(object a, Color b)
		{
			((DataGridViewCellStyle)a).BackColor = b;
		}

		internal static void SetCellStyleFont(object a, object b)
		{
			((DataGridViewCellStyle)a).Font = (Font)b;
		}

		internal static Color GetWindowTextColor()
		{
			return SystemColors.WindowText;
		}

		internal static void SetCellStyleForeColor(object a, Color b)
		{
			((DataGridViewCellStyle)a).ForeColor = b;
		}

		internal static Color GetHighlightColor2()
		{
			return SystemColors.Highlight;
		}

		internal static void SetCellStyleSelectionBackColor(object a, Color b)
		{
			((DataGridViewCellStyle)a).SelectionBackColor = b;
		}

		internal static Color GetHighlightTextColor()
		{
			return SystemColors.HighlightText;
		}

		internal static void SetCellStyleSelectionForeColor(object a, Color b)
		{
			((DataGridViewCellStyle)a).SelectionForeColor = b;
		}

		internal static void SetCellStyleWrapMode(object a, DataGridViewTriState b)
		{
			((DataGridViewCellStyle)a).WrapMode = b;
		}

		internal static void SetColumnHeadersDefaultCellStyle(object a, object b)
		{
			((DataGridView)a).ColumnHeadersDefaultCellStyle = (DataGridViewCellStyle)b;
		}

		internal static void SetColumnHeadersHeightSizeMode(object a, DataGridViewColumnHeadersHeightSizeMode b)
		{
			((DataGridView)a).ColumnHeadersHeightSizeMode = b;
		}

		internal static void AddGridColumns(object a, object b)
		{
			((DataGridViewColumnCollection)a).AddRange((DataGridViewColumn[])b);
		}

		internal static void SetGridDataSource(object a, object b)
		{
			((DataGridView)a).DataSource = b;
		}

		internal static Color GetWindowColor()
		{
			return SystemColors.Window;
		}

		internal static Color GetControlTextColor()
		{
			return SystemColors.ControlText;
		}

		internal static void SetGridDefaultCellStyle(object a, object b)
		{
			((DataGridView)a).DefaultCellStyle = (DataGridViewCellStyle)b;
		}
		#endregion
	}
}
