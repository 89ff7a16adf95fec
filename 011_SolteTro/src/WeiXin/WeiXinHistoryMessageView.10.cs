/*
 * Static helpers on the history-message form. Most of them take untyped object arguments, cast
 * them to one concrete string, WinForms, grid, dialog, BackgroundWorker, HTML DOM, WeiXin model or
 * config type, and perform a single member access, call or event subscription. Type checking
 * therefore happens only at run time: a wrong argument type raises InvalidCastException, and a
 * null instance raises NullReferenceException at the member access. The parameterless methods
 * return values from static sources such as localized strings, application settings, a cache and a
 * global URL. No state is kept between calls; any call-order rules come from the wrapped API
 * itself, such as a BackgroundWorker not accepting a second start while busy.
 */
#pragma warning disable 108,114,219,618,1684

using global::CRM;
using global::CRM.Manage.UC;
using global::SolteTro.LR;
using global::Microsoft.VisualBasic.CompilerServices;
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Data;
using global::System.Diagnostics;
using global::System.Drawing;
using global::System.Runtime.CompilerServices;
using global::System.Text;
using global::System.Threading;
using global::System.Windows.Forms;
using global::WeiXin;
using global::WeiXin.Config;
using global::WeiXin.Config.ConfigModel;
using global::WeiXin.Models;

namespace WeiXin
{
public partial class WeiXinHistoryMessageView : System.Windows.Forms.Form
{
      /// <summary>
      /// Reads the string's Length. A null argument casts to null string and then fails with
      /// NullReferenceException; a non-string argument fails in the cast.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static int GetStringLength(object a) => ((string)a).Length;

      /// <summary>
      /// b is the start index and c is the count, so ("abcdef", 2, 3) gives "cde".
      /// ArgumentOutOfRangeException is thrown when b + c exceeds the length.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object SubstringOf(object a,int b,int c) => ((string)a).Substring(b,c);

      /// <summary>
      /// Show sets the control's Visible to true; it does not bring the form to the front or give
      /// it focus.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void ShowControl(object a) => ((System.Windows.Forms.Control)a).Show();

      /// <summary>
      /// Returns -1 when the TabControl has no selected tab, so callers that index tab pages must
      /// check for it.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static int GetSelectedTabIndex(object a) => ((System.Windows.Forms.TabControl)a).SelectedIndex;

      /// <summary>
      /// The value is cast to string, so null is stored as null, but a non-string value throws
      /// before any assignment.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetClientCode(object a,object b) => ((CRM.ClientInFoParam)a).ClientCode = (string)b;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetWeiXinTokenCode(object a,object b) => ((CRM.ClientInFoParam)a).WeiXinTokenCode = (string)b;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetPhoneNumber(object a,object b) => ((CRM.ClientInFoParam)a).PhoneNumber = (string)b;

      /// <summary>
      /// May return null when no tab is selected, which happens for example when the control has no
      /// pages.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetSelectedTab(object a) => ((System.Windows.Forms.TabControl)a).SelectedTab;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static int GetControlWidth(object a) => ((System.Windows.Forms.Control)a).Width;

      /// <summary>
      /// The width is in pixels. Setting it can be overridden by the control's Dock, Anchor or
      /// MinimumSize settings.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetControlWidth(object a,int b) => ((System.Windows.Forms.Control)a).Width = b;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static int GetControlHeight(object a) => ((System.Windows.Forms.Control)a).Height;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetControlHeight(object a,int b) => ((System.Windows.Forms.Control)a).Height = b;

      /// <summary>
      /// Calls LoadData on the client-info user control so the page re-reads its data; any refresh
      /// logic belongs to that control.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void ReloadClientInfoPage(object a) => ((CRM.Manage.UC.UCClientInFoMainPage)a).LoadData();

      /// <summary>
      /// Passes the exception to the shared debug logger. A null argument casts successfully and
      /// reaches the logger as null.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void LogException(object a) { SolteTro.LR.DebugLogger.debug((System.Exception)a); }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static int GetQrcodeCount(object a) => ((System.Collections.Generic.List<WeiXin.Models.QrcodeInFo>)a).Count;

      /// <summary>
      /// Uses List.CopyTo(index, array, arrayIndex, count). For a 5-item list, (list, 1, arr, 0, 3)
      /// copies items 1 to 3 into arr[0] to arr[2]. ArgumentException is thrown when the source or
      /// the target array is too short.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void CopyQrcodesTo(object a,int b,object c,int d,int e) => ((System.Collections.Generic.List<WeiXin.Models.QrcodeInFo>)a).CopyTo(b,(WeiXin.Models.QrcodeInFo[])c,d,e);

      /// <summary>
      /// Writes the scene id on a QR code info object. The value is an int, so no cast is applied
      /// to it.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetQrcodeSceneId(object a,int value) => ((WeiXin.Models.QrcodeInFo)a).SceneID = value;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetQrcodeTitle(object a,object b) => ((WeiXin.Models.QrcodeInFo)a).Title = (string)b;

      /// <summary>
      /// Sets the member count on a WeiXin group config object; the ID and Name setters below
      /// follow the same pattern.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetWeiXinGroupCount(object a,int value) => ((WeiXin.Config.ConfigModel.WeiXinGroup)a).Count = value;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetWeiXinGroupId(object a,int value) => ((WeiXin.Config.ConfigModel.WeiXinGroup)a).ID = value;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetWeiXinGroupName(object a,object b) => ((WeiXin.Config.ConfigModel.WeiXinGroup)a).Name = (string)b;

      /// <summary>
      /// Unsubscribes the handler. The delegate is matched by target and method, and removing a
      /// handler that was never added does nothing.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void RemoveTextChangedHandler(object a,object b) => ((System.Windows.Forms.Control)a).TextChanged -= (System.EventHandler)b;

      /// <summary>
      /// Opens the form modally and blocks the calling UI thread until it closes, then returns how
      /// it was closed.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static System.Windows.Forms.DialogResult ShowFormDialog(object a) => ((Form)a).ShowDialog();

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static int GetClientInfoCount(object a) => ((System.Collections.Generic.List<WeiXin.Config.ConfigModel.WeiXinClientInFo>)a).Count;

      /// <summary>
      /// Alias, NickName and OpenID are returned typed as object, so callers cast them back before
      /// string use.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetClientAlias(object a) => ((WeiXin.Config.ConfigModel.WeiXinClientInFo)a).Alias;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetClientNickName(object a) => ((WeiXin.Config.ConfigModel.WeiXinClientInFo)a).NickName;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetClientOpenId(object a) => ((WeiXin.Config.ConfigModel.WeiXinClientInFo)a).OpenID;

      /// <summary>
      /// Shows the tooltip text over the given window using the ToolTip's own delay settings; the
      /// window argument must implement IWin32Window.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void ShowTooltip(object a,object b,object c) => ((System.Windows.Forms.ToolTip)a).Show((string)b,(System.Windows.Forms.IWin32Window)c);

      /// <summary>
      /// Opens (true) or closes (false) the drop-down list of a ToolStrip combo box.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetComboDroppedDown(object a,bool b) => ((System.Windows.Forms.ToolStripComboBox)a).DroppedDown = b;

      /// <summary>
      /// Each call adds one more subscription, so two calls without a removal make the handler run
      /// twice per change. Callers pair it with RemoveTextChangedHandler.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void AddTextChangedHandler(object a,object b) => ((System.Windows.Forms.Control)a).TextChanged += (System.EventHandler)b;

      /// <summary>
      /// True hides the second panel and gives the first panel the whole container; false shows
      /// both again.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetPanel2Collapsed(object a,bool b) => ((System.Windows.Forms.SplitContainer)a).Panel2Collapsed = b;

      /// <summary>
      /// Shows a modal message box with only the text and an OK button, and returns the button
      /// pressed.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static System.Windows.Forms.DialogResult ShowMessageBox(object a) { return System.Windows.Forms.MessageBox.Show((string)a); }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetMassMessageContent(object a) => ((WeiXinHistorySendMassMessage)a).MessageContent;

      /// <summary>
      /// Starts DoWork on a thread-pool thread. It throws InvalidOperationException if the worker
      /// is already busy.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void RunWorkerAsync6(object a) => ((System.ComponentModel.BackgroundWorker)a).RunWorkerAsync();

      /// <summary>
      /// AppendLine returns the same StringBuilder, so the result can be chained or discarded.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object AppendLine4(object a,object b) => ((System.Text.StringBuilder)a).AppendLine((string)b);

      /// <summary>
      /// Returns whatever ConfigHost2.OnlineState.GetCurrent produces, unchanged and typed as
      /// object.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetSecondaryStore()
  {
    return ConfigHost2.OnlineState.GetCurrent();
  }

      /// <summary>
      /// Passes through one entry of the shared localized-string table as object. The accessors
      /// below do the same for other entries.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetStoredValueA()
  {
    return DataHelpers.LocalizedStrings.LocalizedString424088();
  }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetStoredValueB()
  {
    return DataHelpers.LocalizedStrings.LocalizedString11988();
  }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetStoredValueC()
  {
    return DataHelpers.LocalizedStrings.LocalizedString12006();
  }

      /// <summary>
      /// Replaces every occurrence using ordinal matching. For example ("a-b-c", "-", "/") gives
      /// "a/b/c"; a null search string throws ArgumentNullException.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object ReplaceText(object a,object b,object c) => ((string)a).Replace((string)b,(string)c);

      /// <summary>
      /// Returns null when the grid has not been sorted by any column.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetSortedColumn(object a) => ((System.Windows.Forms.DataGridView)a).SortedColumn;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetStoredValueD()
  {
    return DataHelpers.LocalizedStrings.LocalizedString424188();
  }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetColumnHeaderText(object a) => ((System.Windows.Forms.DataGridViewColumn)a).HeaderText;

      /// <summary>
      /// Returns None, Ascending or Descending. It reads None while SortedColumn is null.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static System.Windows.Forms.SortOrder GetSortOrder(object a) => ((System.Windows.Forms.DataGridView)a).SortOrder;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetStoredValueE()
  {
    return DataHelpers.LocalizedStrings.LocalizedString424168();
  }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetStoredValueF()
  {
    return DataHelpers.LocalizedStrings.LocalizedString424148();
  }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetStoredValueG()
  {
    return DataHelpers.LocalizedStrings.LocalizedString424568();
  }

      /// <summary>
      /// Works for any collection that derives from BaseCollection, such as the grid's selected-row
      /// collection returned by GetSelectedRows.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetCollectionEnumerator(object a) => ((System.Windows.Forms.BaseCollection)a).GetEnumerator();

      /// <summary>
      /// A band is either a row or a column, so the same accessor tells whether either kind is
      /// shown.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static bool IsBandVisible(object a) => ((System.Windows.Forms.DataGridViewBand)a).Visible;

      /// <summary>
      /// Takes and returns a DateTime value directly without any cast, and delegates the conversion
      /// to SolteTro.CheckData.CN_DateTime.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static System.DateTime ToChinaDateTime(System.DateTime t)
  {
    return SolteTro.CheckData.CN_DateTime(t);
  }

      /// <summary>
      /// Convert.ToDateTime returns DateTime.MinValue for null and parses strings with the current
      /// culture. Unparseable text throws FormatException, and unsupported types throw
      /// InvalidCastException.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static System.DateTime ConvertToDateTime(object a)
  {
    return System.Convert.ToDateTime(a);
  }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetStoredValueH()
  {
    // Returns the localized text entry that has no numeric suffix, unchanged and typed as object.
    return DataHelpers.LocalizedStrings.GetLocalizedText();
  }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetStoredValueI()
  {
    return DataHelpers.LocalizedStrings.LocalizedString422198();
  }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetStoredValueJ()
  {
    return DataHelpers.LocalizedStrings.LocalizedString424648();
  }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetStoredValueK()
  {
    return DataHelpers.LocalizedStrings.LocalizedString424028();
  }

      /// <summary>
      /// Presets the file name shown in the dialog; it is read back with GetDialogFileName after
      /// the dialog closes.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetDialogFileName(object a,object b) => ((System.Windows.Forms.FileDialog)a).FileName = (string)b;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetStoredValueL()
  {
    return DataHelpers.LocalizedStrings.LocalizedString423888();
  }

      /// <summary>
      /// The filter must consist of description|pattern pairs such as "Text|*.txt|All|*.*". A
      /// malformed filter throws ArgumentException.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetDialogFilter(object a,object b) => ((System.Windows.Forms.FileDialog)a).Filter = (string)b;

      /// <summary>
      /// Shows the dialog modally and returns OK or Cancel. Only after OK does FileName hold the
      /// user's choice.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static System.Windows.Forms.DialogResult ShowCommonDialog(object a) => ((System.Windows.Forms.CommonDialog)a).ShowDialog();

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetDialogFileName(object a) => ((System.Windows.Forms.FileDialog)a).FileName;

      /// <summary>
      /// Returns the index of the last occurrence, or -1 when absent, so ("a.b.txt", ".") gives 3.
      /// The string overload compares culture-sensitively.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static int LastIndexOfText(object a,object b) => ((string)a).LastIndexOf((string)b);

      /// <summary>
      /// Removes everything from index b to the end, so ("a.b.txt", 3) gives "a.b". A -1 from
      /// LastIndexOfText passed here throws ArgumentOutOfRangeException.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object RemoveCharsFrom(object a,int b) => ((string)a).Remove(b);

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetStoredValueM()
  {
    return DataHelpers.LocalizedStrings.LocalizedString424068();
  }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetStoredValueN()
  {
    return DataHelpers.LocalizedStrings.LocalizedString424008();
  }

      /// <summary>
      /// UseWaitCursor applies to the control and all of its child controls until it is set back to
      /// false.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetUseWaitCursor(object a,bool b) => ((System.Windows.Forms.Control)a).UseWaitCursor = b;

      /// <summary>
      /// The argument reaches the DoWork handler as DoWorkEventArgs.Argument. It throws
      /// InvalidOperationException while the worker is busy.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void RunWorkerAsyncWithArgument(object a,object b) => ((System.ComponentModel.BackgroundWorker)a).RunWorkerAsync(b);

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetRemoteValue()
  {
    // Returns the value from CacheServices.CacheHelper.GetValue unchanged, typed as object.
    return CacheServices.CacheHelper.GetValue();
  }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetClickedItem(object a) => ((System.Windows.Forms.ToolStripItemClickedEventArgs)a).ClickedItem;

      /// <summary>
      /// Reads the item's Name, which is its identifier and not the caption shown to the user.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetToolStripItemName(object a) => ((System.Windows.Forms.ToolStripItem)a).Name;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetControlName(object a) => ((System.Windows.Forms.Control)a).Name;

      /// <summary>
      /// The row index is -1 when a column header cell was clicked, so callers must check it before
      /// indexing Rows.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static int GetCellRowIndex(object a) => ((System.Windows.Forms.DataGridViewCellEventArgs)a).RowIndex;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetGridRows(object a) => ((System.Windows.Forms.DataGridView)a).Rows;

      /// <summary>
      /// Indexing past the row count throws ArgumentOutOfRangeException.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetRowAt(object a,int b) => ((System.Windows.Forms.DataGridViewRowCollection)a)[b];

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetRowCells(object a) => ((System.Windows.Forms.DataGridViewRow)a).Cells;

      /// <summary>
      /// Looks up a cell by column name. An unknown name throws ArgumentException, so it depends on
      /// the grid's column names.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetCellByName(object a,object b) => ((System.Windows.Forms.DataGridViewCellCollection)a)[(string)b];

      /// <summary>
      /// The value can be null or DBNull.Value for empty or database-null cells, so callers convert
      /// it with care.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetCellValue(object a) => ((System.Windows.Forms.DataGridViewCell)a).Value;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetSelectedRows(object a) => ((System.Windows.Forms.DataGridView)a).SelectedRows;

      /// <summary>
      /// Selected rows come in selection order, not display order, so index 0 is not necessarily
      /// the top row.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetSelectedRowAt(object a,int b) => ((System.Windows.Forms.DataGridViewSelectedRowCollection)a)[b];

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static int GetCollectionCount2(object a) => ((System.Windows.Forms.BaseCollection)a).Count;

      /// <summary>
      /// KeyCode excludes modifier flags, so Ctrl+Enter still reads as Enter.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static System.Windows.Forms.Keys GetKeyCode(object a) => ((System.Windows.Forms.KeyEventArgs)a).KeyCode;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static bool IsItemEnabled(object a) => ((System.Windows.Forms.ToolStripItem)a).Enabled;

      /// <summary>
      /// Returns the bound data field of a column; it is empty for columns that are not data-bound.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetDataPropertyName(object a) => ((System.Windows.Forms.DataGridViewColumn)a).DataPropertyName;

      /// <summary>
      /// Uses string operator !=, an ordinal value comparison in which two nulls are equal and null
      /// differs from any string.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static bool IsStringNotEqual(object a,object b) { return (string)a != (string)b; }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void RemoveClickHandler(object a,object b) => ((System.Windows.Forms.HtmlElement)a).Click -= (System.Windows.Forms.HtmlElementEventHandler)b;

      /// <summary>
      /// Adds a DOM click handler. As with the TextChanged pair, adding twice without removing
      /// makes the handler fire twice.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void AddClickHandler(object a,object b) => ((System.Windows.Forms.HtmlElement)a).Click += (System.Windows.Forms.HtmlElementEventHandler)b;

      /// <summary>
      /// HtmlElement equality compares the underlying DOM elements, so two wrapper objects for the
      /// same element compare equal.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static bool AreHtmlElementsEqual(object a,object b) { return (System.Windows.Forms.HtmlElement)a == (System.Windows.Forms.HtmlElement)b; }

      /// <summary>
      /// Returns the unmanaged COM document object, which GetActiveElement then uses through the
      /// mshtml interfaces.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetDomDocument(object a) => ((System.Windows.Forms.HtmlDocument)a).DomDocument;

      /// <summary>
      /// activeElement is the element that currently has focus in the document, and may be null.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetActiveElement(object a) => ((mshtml.IHTMLDocument2)a).activeElement;

      /// <summary>
      /// The cast to IHTMLAnchorElement fails when the element is not an anchor, so callers must
      /// check the element type first.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetAnchorHref(object a) => ((mshtml.IHTMLAnchorElement)a).href;

      /// <summary>
      /// Passes both strings unchanged to ViewMessageShow.OpenMediaFile.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void OpenMediaFileInViewer(object a,object b) { WeiXin.Common.ViewMessageShow.OpenMediaFile((string)a,(string)b); }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static bool CheckCondition(object a) { 
        // Passes the argument uncast to Access.BrowserStartupHelper.TryConfigureHandler and
        // returns its boolean result.
        return Access.BrowserStartupHelper.TryConfigureHandler(a); 
    }

      /// <summary>
      /// Setting ReturnValue to false cancels the DOM event's default action, for example stopping
      /// a clicked link from navigating inside the browser control.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetHtmlEventReturnValue(object a,bool b) => ((System.Windows.Forms.HtmlElementEventArgs)a).ReturnValue = b;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetDefaultCursor()
  {
    return System.Windows.Forms.Cursors.Default;
  }

      /// <summary>
      /// Sets the cursor shown over the control. Together with GetDefaultCursor it resets the
      /// pointer.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetControlCursor(object a,object b) => ((System.Windows.Forms.Control)a).Cursor = (System.Windows.Forms.Cursor)b;

      /// <summary>
      /// Reads the percentage given to ReportProgress. The ProgressChanged handler runs on the
      /// thread that started the worker, typically the UI thread.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static int GetProgressPercentage(object a) => ((ProgressChangedEventArgs)a).ProgressPercentage;

      /// <summary>
      /// Reads the state object passed as the second argument to ReportWorkerProgress.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetProgressUserState(object a) => ((System.ComponentModel.ProgressChangedEventArgs)a).UserState;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetAppSettings()
  {
    // Returns the shared Settings.Default instance; GetLoginName then reads loginname from it.
    return SolteTro.LR.Properties.Settings.Default;
  }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetLoginName(object a) => ((SolteTro.LR.Properties.Settings)a).loginname;

      /// <summary>
      /// Sets the sender id on a message model. FromUserName and CreateTime are filled by the
      /// following setters in the same way.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetFromUserId(object a,object b) => ((WeiXin.Models.ReceiveSendMessageBase)a).FromUserID = (string)b;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetFromUserName(object a,object b) => ((WeiXin.Models.ReceiveSendMessageBase)a).FromUserName = (string)b;

      /// <summary>
      /// Takes the DateTime directly; there is no cast and no time-zone adjustment here.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetCreateTime(object a,System.DateTime value) => ((WeiXin.Models.ReceiveSendMessageBase)a).CreateTime = value;

      /// <summary>
      /// Only ReceiveSendTextMessage instances are accepted; any other message subtype fails the
      /// cast.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetTextContent(object a,object b) => ((WeiXin.Models.ReceiveSendTextMessage)a).Content = (string)b;

      /// <summary>
      /// InnerXml returns the markup of the node's children only, not the node's own tag.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetXmlInnerXml(object a) => ((System.Xml.XmlNode)a).InnerXml;

      /// <summary>
      /// Indexes a DataTable row collection; an index at or past Count throws
      /// IndexOutOfRangeException.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetDataRowAt(object a,int b) => ((System.Data.DataRowCollection)a)[b];

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object EncodeEntities(object a)
  {
    // Passes the text through EntityCodingExtend.ToEncode and returns the encoded result as
    // object.
    return WeiXin.Common.EntityCodingExtend.ToEncode((string)a);
  }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetMassMessageContent(object a,object b) => ((WeiXin.Models.SendMassCustomMessage)a).Content = (string)b;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetSendMessageUrl()
  {
    // Returns the shared send-message URL from WeiXin.Models.Global.
    return WeiXin.Models.Global.SendMessageUrl;
  }

      /// <summary>
      /// Posts the body b to URL a through HttpHelper.HttpPost. The flag selects whether the global
      /// default web proxy is used; the response is returned as object.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object PostHttpRequest(object a,object b,bool isUseGlobalDefaultWebProxy) => WeiXin.Common.HttpHelper.HttpPost((string)a,(string)b,isUseGlobalDefaultWebProxy);

      /// <summary>
      /// Raises ProgressChanged with percentage b and state c. It throws InvalidOperationException
      /// unless the worker's WorkerReportsProgress is true.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void ReportWorkerProgress(object a,int b,object c) => ((System.ComponentModel.BackgroundWorker)a).ReportProgress(b,c);
}
}

#pragma warning restore 108,114,219,618,1684
