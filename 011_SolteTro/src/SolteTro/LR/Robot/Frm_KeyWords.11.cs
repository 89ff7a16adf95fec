/*
 * Small static wrappers, each performing one call, property read or property write on WinForms
 * controls, ADO.NET tables and rows, strings, a BackgroundWorker, the wwHttp client, NPOIHelper or
 * a project store. Each wrapper takes its receiver as object and casts it to the concrete type. A
 * wrong type therefore surfaces only at runtime as InvalidCastException, and a null receiver
 * passes the cast and then throws NullReferenceException at the member access. The enumerator
 * wrappers must run in order: GetCollectionEnumerator, then MoveEnumeratorNext before each
 * GetEnumeratorCurrent, then DisposeObject, because Current is undefined before the first MoveNext
 * and after it returns false. None of these methods holds state of its own; all state lives in the
 * objects passed in or in the static stores they reach.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Robot
{
    public partial class Frm_KeyWords : Form
    {
        /// <summary>
        /// NoInlining, here and on every wrapper below, keeps each one a real method call that the
        /// JIT never folds into its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            RuntimeLoader.Loader.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LookupText(int a)
        {
            // The int key is passed straight through and the result is returned untyped, so the
            // caller must cast it to whatever Get yields.
            return TextStore.Store.Get(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHelperValue()
        {
            return HelperCore.Helper.GetValue();
        }

        /// <summary>
        /// The Font is assigned as given; the control does not copy it, so the caller must not
        /// dispose that Font while the control still uses it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object a, object b)
        {
            ((Control)a).Font = (Font)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PassToHelper(object a)
        {
            HelperCore.Helper.Accept(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetValueDefault()
        {
            return ValueStore.Values.Default();
        }

        /// <summary>
        /// A null string cast passes, and SetToolTip with null or empty text leaves the control
        /// with no tooltip.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolTipText(object a, object b, object c)
        {
            ((ToolTip)a).SetToolTip((Control)b, (string)c);
        }

        /// <summary>
        /// Removing a handler that was never attached is a no-op, so this is harmless to call even
        /// when the handler was never added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveSelectedIndexChangedHandler(object a, object b)
        {
            ((ComboBox)a).SelectedIndexChanged -= (EventHandler)b;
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

        /// <summary>
        /// Binding a data source can change the selection and raise SelectedIndexChanged, which is
        /// why RemoveSelectedIndexChangedHandler and AddSelectedIndexChangedHandler exist to
        /// bracket a rebind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboDataSource(object a, object b)
        {
            ((ComboBox)a).DataSource = b;
        }

        /// <summary>
        /// DisplayMember and ValueMember must name columns of the bound table; ValueMember also
        /// governs what GetSelectedValue returns and what SetSelectedValue matches.
        /// </summary>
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
        internal static object GetTableRows(object a)
        {
            return ((DataTable)a).Rows;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object a)
        {
            // The receiver must derive from InternalDataCollectionBase (for example a
            // DataRowCollection from GetTableRows); any other collection fails the cast.
            return ((InternalDataCollectionBase)a).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object a)
        {
            // Valid only after MoveEnumeratorNext has returned true; earlier or after the end it
            // throws InvalidOperationException.
            return ((IEnumerator)a).Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValueByName(object a, object b)
        {
            // Throws ArgumentException when no column has that name; a database null comes back as
            // DBNull.Value rather than null.
            return ((DataRow)a)[(string)b];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSettings()
        {
            return Settings.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSettingsLanguage(object a)
        {
            // Returns the lng setting as object; it is typically compared with StringEquals, which
            // needs it to be a string or null.
            return ((Settings)a).lng;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertWithHelper(object a)
        {
            return HelperCore.Helper.Convert(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object a, object b)
        {
            // The string operator compares ordinally and case-sensitively, and two nulls compare
            // equal; for example "zh" versus "ZH" gives false.
            return (string)a == (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveEnumeratorNext(object a)
        {
            // Returns false once the collection is exhausted; a collection changed during
            // enumeration makes this throw InvalidOperationException.
            return ((IEnumerator)a).MoveNext();
        }

        /// <summary>
        /// Casts directly, so an object that does not implement IDisposable throws
        /// InvalidCastException instead of being skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object a)
        {
            ((IDisposable)a).Dispose();
        }

        /// <summary>
        /// Setting -1 clears the selection; any other value outside the item range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedIndex(object a, int b)
        {
            ((ListControl)a).SelectedIndex = b;
        }

        /// <summary>
        /// Adding twice without an intervening remove makes the handler run twice per event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddSelectedIndexChangedHandler(object a, object b)
        {
            ((ComboBox)a).SelectedIndexChanged += (EventHandler)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue()
        {
            // Constant results, so callers can obtain a bool through a method call instead of a
            // literal.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemText(object a, object b)
        {
            ((ToolStripItem)a).Text = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItemText(object a)
        {
            return ((ToolStripItem)a).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CheckInt(object a)
        {
            // Converts its argument through CheckData.Check_Int and returns the int unchanged.
            return CheckData.Check_Int(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsWorkerBusy(object a)
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is busy, so this
            // check belongs before StartWorker.
            return ((BackgroundWorker)a).IsBusy;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBindingSort(object a)
        {
            // Returns the sort expression string as object; it may be null or empty when no sort
            // is set.
            return ((BindingSource)a).Sort;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmptyText(object a)
        {
            // Only null and "" give true; a string of spaces such as "  " gives false.
            return string.IsNullOrEmpty((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object a, object b, object c)
        {
            // Null operands count as empty strings, so ("ab", "-", null) yields "ab-".
            return string.Concat((string)a, (string)b, (string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProgressValue(object a, int b)
        {
            ((ToolStripProgressBar)a).Value = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemVisible(object a, bool b)
        {
            ((ToolStripItem)a).Visible = b;
        }

        /// <summary>
        /// Enabling an already enabled timer leaves it running; disabling it stops further Tick
        /// events.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTimerEnabled(object a, bool b)
        {
            ((Timer)a).Enabled = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTextAlpha()
        {
            return TextValues.Texts.Alpha();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlEnabled(object a, bool b)
        {
            ((Control)a).Enabled = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedValue(object a)
        {
            // Yields the column named by ValueMember from the selected row, or null when nothing
            // is selected.
            return ((ListControl)a).SelectedValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseWaitCursor(object a, bool b)
        {
            ((Control)a).UseWaitCursor = b;
        }

        /// <summary>
        /// The argument is handed to the DoWork handler, where GetWorkArgument reads it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartWorker(object a, object b)
        {
            ((BackgroundWorker)a).RunWorkerAsync(b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboSelectedItem(object a)
        {
            // With a DataTable as data source this is the bound row view, not the displayed text.
            return ((ComboBox)a).SelectedItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetValueFirst()
        {
            return ValueStore.Values.First();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetValueSecond()
        {
            return ValueStore.Values.Second();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetValueThird()
        {
            return ValueStore.Values.Third();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object a, object b)
        {
            // Exact negation of StringEquals: same ordinal, case-sensitive comparison with null
            // equal to null.
            return (string)a != (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKeyWordTable(object a)
        {
            return ((dsKeyWordKind)a).DataTable1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatAll(object a)
        {
            // Null elements count as empty, but a null array throws ArgumentNullException.
            return string.Concat((string[])a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SelectRows(object a, object b)
        {
            // The filter uses DataTable expression syntax, for example "Kind = 'A'"; a malformed
            // expression throws, and no match gives an empty array, not null.
            return ((DataTable)a).Select((string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemArray(object a)
        {
            // The returned array holds the row's values in column order; writing to its elements
            // does not change the row.
            return ((DataRow)a).ItemArray;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlText(object a)
        {
            return ((Control)a).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimText(object a)
        {
            // Removes leading and trailing whitespace, so "  key  " becomes "key"; a null string
            // throws NullReferenceException.
            return ((string)a).Trim();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboItems(object a)
        {
            return ((ComboBox)a).Items;
        }

        /// <summary>
        /// Clear and AddComboItem act on Items directly and work only while DataSource is null;
        /// with a bound combo they throw ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearComboItems(object a)
        {
            ((ComboBox.ObjectCollection)a).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddComboItem(object a, object b)
        {
            // Returns the zero-based index at which the item landed.
            return ((ComboBox.ObjectCollection)a).Add(b);
        }

        /// <summary>
        /// Matching goes through ValueMember; a value with no matching item leaves the selection
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedValue(object a, object b)
        {
            ((ListControl)a).SelectedValue = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetValueFourth()
        {
            return ValueStore.Values.Fourth();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTextBeta()
        {
            return TextValues.Texts.Beta();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTextGamma()
        {
            return TextValues.Texts.Gamma();
        }

        /// <summary>
        /// Each call adds one more subscription; the handler receives the clicked link in its event
        /// args.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLinkClickedHandler(object a, object b)
        {
            ((ToolStripLinkLabel)a).LinkClicked += (LinkLabelLinkClickedEventHandler)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemEnabled(object a, bool b)
        {
            ((ToolStripItem)a).Enabled = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetTransparentColor()
        {
            // Transparent backgrounds are typically applied through SetToolStripItemBackColor.
            return Color.Transparent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemBackColor(object a, Color b)
        {
            ((ToolStripItem)a).BackColor = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemPadding(object a, Padding b)
        {
            ((ToolStripItem)a).Padding = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object a)
        {
            return ((ToolStrip)a).Items;
        }

        /// <summary>
        /// The index must be between 0 and the item count inclusive; inserting at Count appends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InsertToolStripItem(object a, int b, object c)
        {
            ((ToolStripItemCollection)a).Insert(b, (ToolStripItem)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTextDelta()
        {
            return TextValues.Texts.Delta();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemMargin(object a, Padding b)
        {
            ((ToolStripItem)a).Margin = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTextEpsilon()
        {
            return TextValues.Texts.Epsilon();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTextZeta()
        {
            return TextValues.Texts.Zeta();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTextEta()
        {
            return TextValues.Texts.Eta();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToolStripItem(object a, object b)
        {
            // Returns the index of the appended item, which equals the previous item count.
            return ((ToolStripItemCollection)a).Add((ToolStripItem)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlForeColor(object a, Color b)
        {
            ((Control)a).ForeColor = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object a, object b)
        {
            ((Control)a).Text = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTextTheta()
        {
            return TextValues.Texts.Theta();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object a)
        {
            // Shows the text with only an OK button and returns that button's DialogResult.
            return MessageBox.Show((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCancel(object a, bool b)
        {
            ((CancelEventArgs)a).Cancel = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTextIota()
        {
            return TextValues.Texts.Iota();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object a, object b, object c)
        {
            // Replaces every occurrence; a null or empty search text throws, while a null
            // replacement deletes the matches.
            return ((string)a).Replace((string)b, (string)c);
        }

        /// <summary>
        /// The three wwHttp setters pass the value as given; any meaning of PostMode values belongs
        /// to wwHttp.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPostMode(object a, int value)
        {
            ((Zoos_Http.wwHttp)a).PostMode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKeepAlive(object a, bool value)
        {
            ((Zoos_Http.wwHttp)a).KeepAlive = value;
        }

        /// <summary>
        /// Each call adds one key and value pair to the wwHttp post data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPostKey(object a, object b, object c)
        {
            ((Zoos_Http.wwHttp)a).AddPostKey((string)b, (string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsCancellationPending(object a)
        {
            // Stays false unless the caller requested cancellation on the worker; long DoWork
            // loops poll it to exit early.
            return ((BackgroundWorker)a).CancellationPending;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextStartsWith(object a, object b)
        {
            // Comparison is culture-sensitive; a null prefix throws ArgumentNullException, and an
            // empty prefix always gives true.
            return ((string)a).StartsWith((string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWorkArgument(object a)
        {
            // Returns the object given to StartWorker, unchanged.
            return ((DoWorkEventArgs)a).Argument;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHelperCode()
        {
            return HelperCore.Helper.GetCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUrlStream(object a, object b)
        {
            return ((Zoos_Http.wwHttp)a).GetUrlStream((string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AddPostZipFile(object a, object b, object c)
        {
            // Passes a name and a Stream to wwHttp; the Stream must stay open until the request is
            // sent.
            return ((Zoos_Http.wwHttp)a).AddPostZipFile((string)b, (Stream)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUrl(object a, object b)
        {
            return ((Zoos_Http.wwHttp)a).GetUrl((string)b);
        }

        /// <summary>
        /// Sets the target file that later WriteToCell calls on the same NPOIHelper use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSaveFile(object a, object b)
        {
            ((NPOIHelper)a).SaveFile = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataSetTables(object a)
        {
            return ((dsKeyWordKind)a).Tables;
        }

        /// <summary>
        /// Count of tables, rows or columns, whichever collection derived from
        /// InternalDataCollectionBase is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object a)
        {
            return ((InternalDataCollectionBase)a).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableAt(object a, int b)
        {
            // Indexes must run from 0 to Count minus one; out of range throws
            // IndexOutOfRangeException.
            return ((DataTableCollection)a)[b];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetValueFifth()
        {
            return ValueStore.Values.Fifth();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableColumns(object a)
        {
            return ((DataTable)a).Columns;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnAt(object a, int b)
        {
            return ((DataColumnCollection)a)[b];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnName(object a)
        {
            // Column names from here can serve as header text, or as keys for GetRowValueByName.
            return ((DataColumn)a).ColumnName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteToCell(object a, object b, int row, int col, object c)
        {
            ((NPOIHelper)a).WriteToCell((string)b, row, col, (string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object a)
        {
            // Returns only the top-level message, without inner exceptions or the stack trace.
            return ((Exception)a).Message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object a, object b)
        {
            // Null operands count as empty, so ("Error: ", null) yields "Error: ".
            return string.Concat((string)a, (string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteDebug(object a)
        {
            MyDeBug.debug((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object a, int b)
        {
            // Rows come back by position; an index equal to or past the row count throws
            // IndexOutOfRangeException.
            return ((DataRowCollection)a)[b];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValueAt(object a, int b)
        {
            // Reads the column by position rather than name, so it depends on the table's column
            // order.
            return ((DataRow)a)[b];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridColumns(object a)
        {
            return ((DataGridView)a).Columns;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridColumnAt(object a, int b)
        {
            // Valid indexes run from 0 to ColumnCount minus one; anything else throws
            // ArgumentOutOfRangeException.
            return ((DataGridViewColumnCollection)a)[b];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBandVisible(object a)
        {
            // Hidden columns report false; checking this allows hidden columns to be skipped when
            // headers or cells are read.
            return ((DataGridViewBand)a).Visible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetValueSixth()
        {
            return ValueStore.Values.Sixth();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHeaderText(object a)
        {
            // Returns the text shown in the column header, which may differ from the bound
            // column's name.
            return ((DataGridViewColumn)a).HeaderText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGridColumnCount(object a)
        {
            // Includes hidden columns, so loops over this count still need IsBandVisible to skip
            // them.
            return ((DataGridView)a).ColumnCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridRows(object a)
        {
            // With AllowUserToAddRows on, Rows ends with the new-row placeholder, which holds no
            // data.
            return ((DataGridView)a).Rows;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridRowAt(object a, int b)
        {
            return ((DataGridViewRowCollection)a)[b];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowCells(object a)
        {
            // Returns the row's cell collection; cells are indexed in the grid's column order.
            return ((DataGridViewRow)a).Cells;
        }
    }
}
