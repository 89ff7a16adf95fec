/*
 * Adds to MainForm2 a flat set of internal static helpers. Each one takes its arguments typed as
 * object, casts them to a concrete WinForms, C1FlexGrid, C1Zip, wwHttp, ADO.NET, stream or
 * settings type, and then makes a single property read, property write or method call. Callers can
 * therefore reach grids, combo boxes, split containers, tooltips, background workers, HTTP
 * requests, zip archives and settings through one uniform object-based surface. No state is kept
 * here and nothing is validated. A wrong runtime type throws InvalidCastException at the cast, and
 * a null instance argument throws NullReferenceException at the member access. Every helper is
 * marked NoInlining, so the JIT keeps it as its own call frame.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Security.Cryptography;
using System.Drawing.Printing;
using System.Diagnostics;

using Newtonsoft.Json.Linq;

using SolteTro.Data;
using SolteTro.Public;
using SolteTro.LR.Dialog;
using SolteTro.LR.Login;
using SolteTro.LR.Manage;
using SolteTro.LR.Manage.Rebates;
using SolteTro.LR.Property;
using LR_CannDS;
using C1.Win.C1FlexGrid;
using SolteTro.LR.PanTips;
using SolteTro.LR.Comm;
using SolteTro.LR.Lookup;


using WeiXin.Common;
using WeiXin.Helper;

using Zoos_Http;

using C1.C1Zip;
using SolteTro.LR.Wfms;



namespace SolteTro.LR
{
	public partial class MainForm2 : System.Windows.Forms.Form
	{
        /// <summary>
        /// The cast is to C1FlexGridBase, so any grid derived from it is accepted. The row and
        /// column go to Select unchanged, and show asks the grid to scroll the new selection into
        /// view.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void GridSelect(object grid, int row, int col, bool show) => ((C1FlexGridBase)grid).Select(row, col, show);

        /// <summary>
        /// Returns the result of E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.cdnMQZp4DK2 boxed as
        /// object, so the caller must cast it back. GetStaticValue2 through GetStaticValue8 follow
        /// the same pattern against other members of that same type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStaticValue1() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.cdnMQZp4DK2();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStaticValue2() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.iT8MVRY0qTd();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStaticValue3() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.YoWMVwHeCVl();

        /// <summary>
        /// Indexes the combo box item collection by position. An index outside 0 to Count minus 1
        /// throws ArgumentOutOfRangeException, so loops should be bounded by GetComboItemCount.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetComboItem(object items, int index) => ((ComboBox.ObjectCollection)items)[index];

        /// <summary>
        /// Works only for items that really are ImageComboItem instances. A plain string item from
        /// the same collection fails the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetImageIndex(object item) => ((ImageComboItem)item).ImageIndex;

        /// <summary>
        /// The ComboBox looks the item up in its own list. If the item is found, SelectedIndex
        /// moves to it and a change raises SelectedIndexChanged. If it is not found, the selection
        /// stays as it was and the item is not added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSelectedItem(object combo, object item) => ((ComboBox)combo).SelectedItem = item;

        /// <summary>
        /// Count is the exclusive upper bound for GetComboItem and ComboRemoveAt. For ComboInsert
        /// it is an inclusive bound, because inserting at Count appends the item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetComboItemCount(object items) => ((ComboBox.ObjectCollection)items).Count;

        /// <summary>
        /// Accepts any ListControl, so both ComboBox and ListBox work. A result of -1 means nothing
        /// is selected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetSelectedIndex(object list) => ((ListControl)list).SelectedIndex;

        /// <summary>
        /// Returns null when nothing is selected. Check for null before passing the result to
        /// GetImageComboText or GetImageIndex, since their casts would fail.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectedItem(object combo) => ((ComboBox)combo).SelectedItem;

        /// <summary>
        /// Reads the Text of an ImageComboItem and returns it as object, leaving the string cast to
        /// the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetImageComboText(object item) => ((ImageComboItem)item).Text;

        /// <summary>
        /// The name is cast to string here, so a non-string argument throws InvalidCastException
        /// before RunPlug.CheckWindowIsOpen is reached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsWindowOpen(object name) => RunPlug.CheckWindowIsOpen((string)name);

        /// <summary>
        /// Control.Show has the same effect as setting Visible to true. On a form it shows the form
        /// modelessly, so this call returns at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ShowControl(object control) => ((Control)control).Show();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool RunReport() => RunPlug.RunReport();

        /// <summary>
        /// Returns the result of pH1kTiw9YcSItQ0UIv.QA46DP0I4WgBcC5SQg.pyVcBJvFvw unconverted, as
        /// object. GetServiceValue2 does the same with dWU89N4LFp.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetServiceValue1() => pH1kTiw9YcSItQ0UIv.QA46DP0I4WgBcC5SQg.pyVcBJvFvw();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetServiceValue2() => pH1kTiw9YcSItQ0UIv.QA46DP0I4WgBcC5SQg.dWU89N4LFp();

        /// <summary>
        /// Blocks until the user closes the box, then returns the DialogResult of the pressed
        /// button. Text and caption must be strings or null, because any other type fails the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show((string)text, (string)caption, buttons, icon, defaultButton);

        /// <summary>
        /// Each call returns a new Process component that describes the running process, boxed so
        /// it can be handed to GetProcessName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentProcess() => Process.GetCurrentProcess();

        /// <summary>
        /// ProcessName is the executable name without its path or its .exe extension.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetProcessName(object process) => ((Process)process).ProcessName;

        /// <summary>
        /// ToArray copies the list into a new string[], so later changes to the list do not reach
        /// the array. That array is the shape JoinStrings expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ListToArray(object list) => ((List<string>)list).ToArray();

        /// <summary>
        /// Returns the result of KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.CKcSXOn4Jst as object
        /// without inspecting it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetListValue() => KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.CKcSXOn4Jst();

        /// <summary>
        /// Writes Statname on the passed Properties.Settings instance. The change lives in memory
        /// only, and it persists only once Save is called on that instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStatname(object settings, object value) => ((Properties.Settings)settings).Statname = (string)value;

        /// <summary>
        /// Passes the int to RecordsSqlite.ViewIndex without any range check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetViewIndex(object records, int value) => ((RecordsSqlite)records).ViewIndex = value;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BuildStateMenu(object records) => ((RecordsSqlite)records).buildstatemenu();

        /// <summary>
        /// Like the other settings getters here, this reads from the instance passed in rather than
        /// from a shared default, so the caller chooses which settings object applies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetContainerRight(object settings) => ((Properties.Settings)settings).ContainerRight;

        /// <summary>
        /// The child is detached but not disposed, and every later child shifts down by one. For
        /// example, removing index 1 and then index 2 removes the original children 1 and 3, so
        /// remove several children from the highest index downward.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RemoveControlAt(object controls, int index) => ((Control.ControlCollection)controls).RemoveAt(index);

        /// <summary>
        /// Setting true hides Panel2 and lets Panel1 fill the container. Setting false brings
        /// Panel2 back at its previous splitter position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPanel2Collapsed(object container, bool collapsed) => ((SplitContainer)container).Panel2Collapsed = collapsed;

        /// <summary>
        /// The distance is in pixels, measured from the left edge for a vertical splitter or from
        /// the top edge for a horizontal one. A negative value, or one larger than the container,
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterDistance(object container, int distance) => ((SplitContainer)container).SplitterDistance = distance;

        /// <summary>
        /// For a vertical splitter, the width of Panel1 equals the current SplitterDistance. That
        /// makes the width a natural value to pass back into SetSplitterDistance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetPanelWidth(object panel) => ((SplitterPanel)panel).Width;

        /// <summary>
        /// Modifiers holds only the Shift, Control and Alt flags, combined bitwise. Ctrl+Shift sets
        /// both bits, so test one flag with a mask, as in (mods &amp; Keys.Control) ==
        /// Keys.Control, rather than with equality.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Keys GetKeyModifiers(object args) => ((KeyEventArgs)args).Modifiers;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FocusBrowser(object editor) => ((HtmlEdit2)editor).BrowserFoucs();

        /// <summary>
        /// Returns the fast_accept bool from the given settings object. GetDoubleClickAct and
        /// GetAutoChatShowTip read their own fields the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetFastAccept(object settings) => ((Properties.Settings)settings).fast_accept;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetDoubleClickAct(object settings) => ((Properties.Settings)settings).double_click_act;

        /// <summary>
        /// X and Y are in client coordinates of the control that raised the event. Those are the
        /// coordinates GridHitTest expects when the event came from the same grid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMouseX(object args) => ((MouseEventArgs)args).X;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMouseY(object args) => ((MouseEventArgs)args).Y;

        /// <summary>
        /// HitTest returns a HitTestInfo value that describes the row, column and grid area under
        /// the given client point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static HitTestInfo GridHitTest(object grid, int x, int y) => ((C1FlexGridBase)grid).HitTest(x, y);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetAutoChatShowTip(object settings) => ((Properties.Settings)settings).auto_chat_showtip;
        
        /// <summary>
        /// Registers caption as the tip shown while the pointer rests on the control. A later call
        /// for the same control replaces the text, and GetToolTip reads it back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolTip(object toolTip, object control, object caption) => ((ToolTip)toolTip).SetToolTip((Control)control, (string)caption);
        
        /// <summary>
        /// Returns which mouse button the event carries, for example MouseButtons.Right for a right
        /// click.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static MouseButtons GetMouseButton(object args) => ((MouseEventArgs)args).Button;

        /// <summary>
        /// MouseRow and MouseCol report the cell under the pointer as the grid last tracked it, so
        /// no event coordinates are needed. Pair them with GetGridCell to fetch that cell's value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetGridMouseRow(object grid) => ((C1FlexGridBase)grid).MouseRow;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetGridMouseCol(object grid) => ((C1FlexGridBase)grid).MouseCol;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStaticValue4() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.qsBMG00kyr8();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStaticValue5() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.SKsMGKy9B6M();

        /// <summary>
        /// Environment.NewLine, which on Windows is a carriage return followed by a line feed,
        /// returned as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNewLine() => System.Environment.NewLine;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStaticValue6() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.nQKMGye4jmd();

        /// <summary>
        /// Casts the text to string and returns the result of CheckData.MakeTipInfoHtml as object.
        /// CleanHtmlFormat and ToLikeSql wrap their CheckData methods the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object MakeTipInfoHtml(object text) => CheckData.MakeTipInfoHtml((string)text);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CleanHtmlFormat(object html) => CheckData.CleanHtmlFormat((string)html);

        /// <summary>
        /// Joins count elements of values, starting at startIndex. For example, values {a,b,c,d}
        /// with startIndex 1, count 2 and separator "," give "b,c". If startIndex plus count goes
        /// past the array length, ArgumentOutOfRangeException is thrown. A null separator acts as
        /// empty, and null elements become empty strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object JoinStrings(object separator, object values, int startIndex, int count) => string.Join((string)separator, (string[])values, startIndex, count);

        /// <summary>
        /// Returns the text registered through SetToolTip for that control, or an empty string if
        /// none was set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetToolTip(object toolTip, object control) => ((ToolTip)toolTip).GetToolTip((Control)control);

        /// <summary>
        /// Contains compares items with Equals, so two distinct objects that compare equal count as
        /// a match. Checking with it before ComboInsert keeps duplicate entries out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ComboContains(object items, object item) => ((ComboBox.ObjectCollection)items).Contains(item);

        /// <summary>
        /// The index may run from 0 to Count inclusive. Inserting at 0 puts the item first and
        /// shifts the rest down by one, and inserting a null item throws ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ComboInsert(object items, int index, object item) => ((ComboBox.ObjectCollection)items).Insert(index, item);

        /// <summary>
        /// The index must be between 0 and Count minus 1. Later items shift up by one, just as with
        /// RemoveControlAt.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ComboRemoveAt(object items, int index) => ((ComboBox.ObjectCollection)items).RemoveAt(index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToLikeSql(object text) => CheckData.ToLikeSql((string)text);

        /// <summary>
        /// Addresses the cell by row index and column name rather than column index, so the call
        /// still hits the right column after columns are reordered. GetGridCell reads the same cell
        /// back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridCell(object grid, int row, object colName, object value) => ((C1FlexGridBase)grid)[row, (string)colName] = value;

        /// <summary>
        /// Passes the two ints to SetCann.StringHotKey unchanged and returns its result as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object StringHotKey(int m, int k) => SolteTro.LR.Dialog.SetCann.StringHotKey(m, k);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetAutoCannShowTip(object settings) => ((Properties.Settings)settings).auto_cann_showtip;

        /// <summary>
        /// Returns the raw cell value, which may be null for an empty cell. Callers convert it
        /// themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGridCell(object grid, int row, object colName) => ((C1FlexGridBase)grid)[row, (string)colName];

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStaticValue7() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.NpYMGXnslgg();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStaticValue8() => E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.vuXMGHnpnev();

        /// <summary>
        /// FindByid searches the typed CannDataTable by its key column and returns null when no row
        /// has that id. Check the result before casting it or using it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FindCannById(object table, int id) => ((CannDataTable)table).FindByid(id);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SendEditor(object editor) => ((HtmlEdit2)editor).Send();

        /// <summary>
        /// CancellationPending becomes true once CancelAsync has been called. The worker does not
        /// stop the DoWork code itself, so that code must poll this value and return on its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsCancellationPending(object worker) => ((BackgroundWorker)worker).CancellationPending;

        /// <summary>
        /// Argument is the object that was passed to RunWorkerAsync, or null when the overload
        /// without a parameter was used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWorkArgument(object args) => ((DoWorkEventArgs)args).Argument;

        /// <summary>
        /// ReportProgress throws InvalidOperationException when this flag is false, so check the
        /// flag before reporting progress.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetWorkerReportsProgress(object worker) => ((BackgroundWorker)worker).WorkerReportsProgress;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPostMode(object http, int value) => ((wwHttp)http).PostMode = value;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetKeepAlive(object http, bool value) => ((wwHttp)http).KeepAlive = value;

        /// <summary>
        /// Both key and value are cast to string, so numbers and other values must be converted to
        /// text before this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddPostKey(object http, object key, object value) => ((wwHttp)http).AddPostKey((string)key, (string)value);

        /// <summary>
        /// Returns the result of hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.YHdEjeI1wyS as object,
        /// unconverted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetConnectionValue() => hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.YHdEjeI1wyS();

        /// <summary>
        /// Returns the result of wwHttp.GetUrl as object. Error and ErrorMsg are properties of the
        /// same wwHttp instance, so read them through GetHttpError and GetHttpErrorMsg on that
        /// instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUrl(object http, object url) => ((wwHttp)http).GetUrl((string)url);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetHttpError(object http) => ((wwHttp)http).Error;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHttpErrorMsg(object http) => ((wwHttp)http).ErrorMsg;

        /// <summary>
        /// The value shows up as RunWorkerCompletedEventArgs.Result in the completed handler.
        /// Reading Result there throws if DoWork threw or was marked cancelled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWorkResult(object args, object result) => ((DoWorkEventArgs)args).Result = result;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHttpHeaders(object http) => ((wwHttp)http).Headers;

        /// <summary>
        /// A NameValueCollection lookup returns null for a missing name. If a name was added
        /// several times, the values come back as one comma-joined string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHeaderValue(object headers, object name) => ((System.Collections.Specialized.NameValueCollection)headers)[(string)name];

        /// <summary>
        /// Casts the text and key to string and returns the result of jiami.Encrypt as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object EncryptText(object text, object key) => SolteTro.Public.jiami.Encrypt((string)text, (string)key);

        /// <summary>
        /// All seven arguments are cast to string and passed by position, so their order must match
        /// the parameters of KYJManage.UpdateFansInfo exactly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object UpdateFansInfo(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7) => KYJManage.UpdateFansInfo((string)arg1, (string)arg2, (string)arg3, (string)arg4, (string)arg5, (string)arg6, (string)arg7);

        /// <summary>
        /// AllKeys returns a string[] with one entry per distinct key. Each entry can be passed to
        /// GetHeaderValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAllKeys(object collection) => ((System.Collections.Specialized.NameValueCollection)collection).AllKeys;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AddPostFile(object http, object key, object fileName) => ((wwHttp)http).AddPostFile((string)key, (string)fileName);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ViewMessageSend(object arg1, object arg2) => WeiXin.Common.ViewMessageShow.SendMessage((string)arg1, (string)arg2);

        /// <summary>
        /// msgtype stays an int, while the other three arguments are cast to string before
        /// KYJManage.SendMsg is called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SendFansMessage(object arg1, object arg2, int msgtype, object arg3) => KYJManage.SendMsg((string)arg1, (string)arg2, msgtype, (string)arg3);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SendFansPicture(object arg1, object arg2, object arg3) => KYJManage.SendPicMsg((string)arg1, (string)arg2, (string)arg3);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SendAutoAnswerMessage(object arg1, object arg2) => WeiXin.Common.ViewMessageShow.SendAutoAnswerMessage((string)arg1, (string)arg2);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUrlStream(object http, object url) => ((wwHttp)http).GetUrlStream((string)url);

        /// <summary>
        /// The reader must be a StreamReader, not just any TextReader. It is passed to jieya_Stream
        /// together with the noz flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object UnzipStream(object http, object reader, bool noz) => ((wwHttp)http).jieya_Stream((StreamReader)reader, noz);

        /// <summary>
        /// Length throws NotSupportedException on a stream that cannot seek.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long GetStreamLength(object stream) => ((Stream)stream).Length;

        /// <summary>
        /// NewRow creates a row with the table's schema and default values but does not add it. The
        /// row stays detached until it is added to Rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object NewTableRow(object table) => ((DataTable)table).NewRow();

        /// <summary>
        /// Returns the next line without its terminator, or null at the end of input. Stop a read
        /// loop on null, not on an empty string, because an empty string is just a blank line.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadLine(object reader) => ((TextReader)reader).ReadLine();

        /// <summary>
        /// Closing a StreamReader also closes the stream it wraps, which is the same stream
        /// GetBaseStream returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseReader(object reader) => ((TextReader)reader).Close();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseStream(object stream) => ((Stream)stream).Close();

        /// <summary>
        /// DateTime.Parse uses the current culture, so the same day-and-month text can parse
        /// differently under different regional settings. Text that cannot be parsed throws
        /// FormatException, and null throws ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DateTime ParseDate(object text) => DateTime.Parse((string)text);

        /// <summary>
        /// The two DateTime values are placed by position between the third and fourth object
        /// arguments of lHtDxEChaK5OpO2dF8.zusS7vqlvF1lGWxNc6.gmHmv6io2j, and the result is
        /// returned unconverted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeDateQuery(object arg1, object arg2, object arg3, DateTime start, DateTime end, object arg4) => lHtDxEChaK5OpO2dF8.zusS7vqlvF1lGWxNc6.gmHmv6io2j(arg1, arg2, arg3, start, end, arg4);

        /// <summary>
        /// Writes the text followed by the writer's NewLine. The output may stay in a buffer until
        /// FlushWriter is called or the writer is closed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteLine(object writer, object text) => ((TextWriter)writer).WriteLine((string)text);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FlushWriter(object writer) => ((TextWriter)writer).Flush();

        /// <summary>
        /// Returns the bool from ZipClass.CompressStream. Both arguments must be Stream instances.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CompressStream(object source, object target) => ZipClass.CompressStream((Stream)source, (Stream)target);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AddPostZipFile(object http, object key, object stream) => ((wwHttp)http).AddPostZipFile((string)key, (Stream)stream);

        /// <summary>
        /// Create starts a new archive at the path, whereas OpenZip opens an existing one. Entries
        /// are then reached through GetZipEntries, and CloseZip ends the session.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CreateZip(object zip, object fileName) => ((C1ZipFile)zip).Create((string)fileName);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetZipEntries(object zip) => ((C1ZipFile)zip).Entries;

        /// <summary>
        /// Adds the named file to the entry collection, passing the int unchanged as the second
        /// argument of Add.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddZipEntry(object entries, object fileName, int level) => ((C1ZipEntryCollection)entries).Add((string)fileName, level);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseZip(object zip) => ((C1ZipFile)zip).Close();

        /// <summary>
        /// File.Create replaces any existing file at the path and opens it for read and write with
        /// the given buffer size. The caller owns the returned FileStream and must close it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateFile(object path, int bufferSize) => File.Create((string)path, bufferSize);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteStream(object stream, object buffer, int offset, int count) => ((Stream)stream).Write((byte[])buffer, offset, count);

        /// <summary>
        /// The reader may already have pulled bytes from this stream into its own buffer. Reading
        /// the raw stream after ReadLine can therefore skip data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBaseStream(object reader) => ((StreamReader)reader).BaseStream;

        /// <summary>
        /// Read may return fewer bytes than count, and it returns 0 only at the end of the stream.
        /// A copy loop should write exactly the returned number of bytes with WriteStream and stop
        /// when Read returns 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadStream(object stream, object buffer, int offset, int count) => ((Stream)stream).Read((byte[])buffer, offset, count);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void OpenZip(object zip, object fileName) => ((C1ZipFile)zip).Open((string)fileName);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetZipEntry(object entries, int index) => ((C1ZipEntryCollection)entries)[index];

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetZipEntryFileName(object entry) => ((C1ZipEntry)entry).FileName;

        /// <summary>
        /// Extracts the entry at the given index to the destination path. The index must come from
        /// the same collection that GetZipEntryCount measures.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ExtractZipEntry(object entries, int index, object destination) => ((C1ZipEntryCollection)entries).Extract(index, (string)destination);

        /// <summary>
        /// Casts the path to string and passes it to PublicData.LoadUserSets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadUserSets(object path) => PublicData.LoadUserSets((string)path);

        /// <summary>
        /// Entry indexes run from 0 to Count minus 1, which bounds loops over GetZipEntry,
        /// GetZipEntryFileName and ExtractZipEntry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetZipEntryCount(object entries) => ((C1ZipEntryCollection)entries).Count;

    }
}
