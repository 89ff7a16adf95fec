/*
 * Collects single-purpose static helpers for the form, each of which takes its target as object,
 * casts it to the expected Windows Forms, ADO.NET, SQLite, stream or string type, and performs one
 * member access or call. A few forward to members of AccountServices.AccountLookup, Resources or
 * other methods of the class rather than to framework members. The helpers keep no fields and do
 * not call each other, so they share no state and enforce no call order. Ordering rules come from
 * the wrapped APIs, such as calling Read before reading reader fields or pairing layout suspension
 * with a later resume. A target of the wrong type fails with InvalidCastException.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace SolteTro.LR.Robot
{
    public partial class KeyWordFrm : Form
    {
        /// <summary>
        /// Every helper carries NoInlining, so the JIT keeps each one as its own call and stack
        /// frame instead of folding the cast into the caller. The filter string uses the FileDialog
        /// pattern of description and wildcard pairs separated by vertical bars.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileDialogFilter(object a, object b) => ((FileDialog)a).Filter = (string)b;

        /// <summary>
        /// Blocks until the dialog closes and returns the user's choice; callers should read
        /// FileName only after this returns DialogResult.OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowCommonDialog(object a) => ((CommonDialog)a).ShowDialog();

        /// <summary>
        /// Returns the path chosen in the dialog, or the value last assigned through
        /// SetFileDialogFileName if the user has not picked a file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileDialogFileName(object a) => ((FileDialog)a).FileName;

        /// <summary>
        /// Returns whatever the AccountLookup member yields, unchanged; no caching or conversion
        /// happens here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedFirstValue()
        {
            return AccountServices.AccountLookup.AGWyiOd2XBx();
        }

        /// <summary>
        /// Opening a connection that is already open throws InvalidOperationException, so callers
        /// can check GetConnectionState first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenConnection(object a) => ((DbConnection)a).Open();

        /// <summary>
        /// Closing a connection that is already closed is allowed by DbConnection and does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseConnection(object a) => ((DbConnection)a).Close();

        /// <summary>
        /// Passes through the AccountLookup result as object without inspecting it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedSecondValue()
        {
            return AccountServices.AccountLookup.syUyix5jAVC();
        }

        /// <summary>
        /// The connection behind the command must already be open, or ExecuteReader throws; the
        /// returned reader starts before its first row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExecuteOleDbReader(object a) => ((OleDbCommand)a).ExecuteReader();

        /// <summary>
        /// Returns the number of rows added or refreshed in the table. Fill opens and closes the
        /// adapter's connection itself when that connection is closed, and leaves an open one open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FillDataTable(object a, object b) => ((DbDataAdapter)a).Fill((DataTable)b);

        /// <summary>
        /// The default view is tied to the table, so row filters set on it through SetViewRowFilter
        /// stay on that table's view for later callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultView(object a) => ((DataTable)a).DefaultView;

        /// <summary>
        /// Returns the AccountLookup result directly, typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedThirdValue()
        {
            return AccountServices.AccountLookup.lCWykGeWcxM();
        }

        /// <summary>
        /// Lets a caller test for a column by name before indexing a DataRowView, since indexing
        /// with an unknown column name throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ColumnExists(object a, object b) => ((DataColumnCollection)a).Contains((string)b);

        /// <summary>
        /// Returns the field at a zero-based ordinal of the current row; a database NULL comes back
        /// as DBNull.Value, not null. Valid ordinals run from 0 to GetReaderFieldCount minus one,
        /// and this only works after ReadNextRecord has returned true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReaderValueAt(object a, int b) => ((DbDataReader)a)[b];

        /// <summary>
        /// Setting the filter re-evaluates the view at once, so GetViewRowCount and GetViewRowAt
        /// called afterwards see only matching rows; a malformed expression throws when assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetViewRowFilter(object a, object b) => ((DataView)a).RowFilter = (string)b;

        /// <summary>
        /// Counts rows visible through the current filter, not all rows of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetViewRowCount(object a) => ((DataView)a).Count;

        /// <summary>
        /// Index must lie between 0 and GetViewRowCount minus one; the result is a DataRowView for
        /// GetRowViewValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewRowAt(object a, int b) => ((DataView)a)[b];

        /// <summary>
        /// Looks a value up by column name; a name missing from the table throws, which
        /// ColumnExists can guard against.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowViewValue(object a, object b) => ((DataRowView)a)[(string)b];

        /// <summary>
        /// The enumerator becomes invalid if the list changes while it is being walked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListEnumerator(object a) => ((ArrayList)a).GetEnumerator();

        /// <summary>
        /// Compares ordinally and case-sensitively; a null first argument throws
        /// NullReferenceException, while a null second argument just yields false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextEquals(object a, object b) => ((string)a).Equals((string)b);

        /// <summary>
        /// Advances to the next row and returns false once rows run out, so it serves as the loop
        /// condition for reading a reader.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadNextRecord(object a) => ((DbDataReader)a).Read();

        /// <summary>
        /// Used to decide between OpenConnection and CloseConnection without raising an exception
        /// on the wrong state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ConnectionState GetConnectionState(object a) => ((DbConnection)a).State;

        /// <summary>
        /// Gives the column count of the current result set, the upper bound for ordinals passed to
        /// GetReaderValueAt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetReaderFieldCount(object a) => ((DbDataReader)a).FieldCount;

        /// <summary>
        /// Returns an open read-only FileStream; the caller owns it and must dispose it to release
        /// the file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OpenFileForRead(object a)
        {
            return File.OpenRead((string) a);
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than asked and returns 0 at end of stream, so a full
        /// read needs a loop that advances the offset. For example, asking for 4096 bytes from a
        /// 100-byte file returns 100, then 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadStreamBytes(object a, object b, int c, int d) => ((Stream)a).Read((byte[])b, c, d);

        /// <summary>
        /// Throws OverflowException outside 0 to 255: 65 becomes 65, while 256 or -1 throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte ConvertIntToByte(int a)
        {
            return Convert.ToByte(a);
        }

        /// <summary>
        /// Despite the name, returns exactly what IndexOfBytes returns for the two arguments, with
        /// no other work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareObjects(object a, object b)
        {
            return IndexOfBytes(a, b);
        }

        /// <summary>
        /// Pairs with GetListItemAt for index-based walks: valid indexes run from 0 to this count
        /// minus one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListCount(object a) => ((ArrayList)a).Count;

        /// <summary>
        /// Returns the element as stored, without casting; an index out of range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListItemAt(object a, int b) => ((ArrayList)a)[b];

        /// <summary>
        /// Converts through Convert.ToByte(object): a null argument gives 0, a numeric string is
        /// parsed, and values outside 0 to 255 throw OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte ConvertObjectToByte(object a)
        {
            return Convert.ToByte(a);
        }

        /// <summary>
        /// Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on .NET Core
        /// and later, so decoded text depends on the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultEncoding()
        {
            return Encoding.Default;
        }

        /// <summary>
        /// Decodes the whole byte array with the given encoding; bytes invalid in that encoding
        /// turn into replacement characters rather than an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecodeBytesToString(object a, object b) => ((Encoding)a).GetString((byte[])b);

        /// <summary>
        /// Presets the name shown in the dialog before ShowCommonDialog is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileDialogFileName(object a, object b) => ((FileDialog)a).FileName = (string)b;

        /// <summary>
        /// Returns the AccountLookup member's result unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedFourthValue()
        {
            return AccountServices.AccountLookup.xIbyij7eYFp();
        }

        /// <summary>
        /// A start equal to the string length yields an empty string; a larger or negative start
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object a, int b) => ((string)a).Substring(b);

        /// <summary>
        /// Returns -1 when the text is absent. This overload compares using the current culture,
        /// not ordinally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FindLastIndexOfText(object a, object b) => ((string)a).LastIndexOf((string)b);

        /// <summary>
        /// Start plus length must not pass the end of the string: on "abcdef", start 2 and length 3
        /// give "cde", while start 4 and length 3 throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringRange(object a, int b, int c) => ((string)a).Substring(b, c);

        /// <summary>
        /// The string must hold exactly one character: "A" gives 'A', a longer or empty string
        /// throws FormatException, and null throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char ConvertStringToChar(object a)
        {
            return Convert.ToChar((string)a);
        }

        /// <summary>
        /// Casts both arguments to string and returns what RemoveString produces for them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RemoveTextPart(object a, object b)
        {
            return RemoveString((string)a, (string)b);
        }

        /// <summary>
        /// Creates and returns a new DataColumn; a name already present in the table throws
        /// DuplicateNameException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddColumnByName(object a, object b) => ((DataColumnCollection)a).Add((string)b);

        /// <summary>
        /// Hands both arguments on to CcUcjHDiVGm and returns its result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ProcessPair(object a, object b)
        {
            return CcUcjHDiVGm(a, b);
        }

        /// <summary>
        /// Passing true releases managed components as well as unmanaged resources.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeForm(object a, bool b) => ((KeyWordFrm)a).Dispose(b);

        /// <summary>
        /// Layout stays suspended until a matching ResumeLayout on the same control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PauseControlLayout(object a) => ((Control)a).SuspendLayout();

        /// <summary>
        /// Defers property checks on the component until its matching EndInit call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginControlInit(object a) => ((ISupportInitialize)a).BeginInit();

        /// <summary>
        /// Has the same effect as PauseControlLayout and needs the same later ResumeLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HoldControlLayout(object a) => ((Control)a).SuspendLayout();

        /// <summary>
        /// The array is added in order, which sets the display order of the items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object a, object b) => ((ToolStripItemCollection)a).AddRange((ToolStripItem[])b);

        /// <summary>
        /// Copies every resource entry whose key starts with the given name and a dot onto the
        /// matching property of the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyComponentResources(object a, object b, object c) => ((ComponentResourceManager)a).ApplyResources(b, (string)c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName2(object a, object b) => ((Control)a).Name = (string)b;

        /// <summary>
        /// Turns the resize grip in the corner of the status strip on or off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStatusStripSizingGrip(object a, bool b) => ((StatusStrip)a).SizingGrip = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(object a, object b) => ((ToolStripItem)a).Name = (string)b;

        /// <summary>
        /// A label with Spring set takes up the free width left over by the other status strip
        /// items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelSpring(object a, bool b) => ((ToolStripStatusLabel)a).Spring = b;

        /// <summary>
        /// With false, the grid shows no blank new-row line at the bottom.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridAllowAddRows(object a, bool b) => ((DataGridView)a).AllowUserToAddRows = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridAllowColumnOrder(object a, bool b) => ((DataGridView)a).AllowUserToOrderColumns = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridAllowRowResize(object a, bool b) => ((DataGridView)a).AllowUserToResizeRows = b;

        /// <summary>
        /// With false, only columns added explicitly appear, and each finds its data through
        /// SetColumnDataProperty rather than by generated names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridAutoGenerateColumns(object a, bool b) => ((DataGridView)a).AutoGenerateColumns = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        /// <summary>
        /// Colors the empty area of the grid below and beside its rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridBackgroundColor(object a, Color b) => ((DataGridView)a).BackgroundColor = b;

        /// <summary>
        /// Decides whether the header row height is fixed, user-adjustable, or fitted to header
        /// content.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridColumnHeaderSizeMode(object a, DataGridViewColumnHeadersHeightSizeMode b) => ((DataGridView)a).ColumnHeadersHeightSizeMode = b;

        /// <summary>
        /// Adds the columns in array order; with automatic column generation off these are the
        /// grid's only columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddGridColumns(object a, object b) => ((DataGridViewColumnCollection)a).AddRange((DataGridViewColumn[])b);

        /// <summary>
        /// Binding a BindingSource here lets the grid follow its current item and filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridDataSource(object a, object b) => ((DataGridView)a).DataSource = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetTealColor()
        {
            return Color.Teal;
        }

        /// <summary>
        /// Sets the color of the lines drawn between cells.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridLineColor(object a, Color b) => ((DataGridView)a).GridColor = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridMultiSelect(object a, bool b) => ((DataGridView)a).MultiSelect = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridReadOnly(object a, bool b) => ((DataGridView)a).ReadOnly = b;

        /// <summary>
        /// Hiding row headers removes the selector column at the left of each row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridRowHeadersVisible(object a, bool b) => ((DataGridView)a).RowHeadersVisible = b;

        /// <summary>
        /// Changes to the template affect only rows created afterwards, so its height should be set
        /// before data is bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridRowTemplate(object a) => ((DataGridView)a).RowTemplate;

        /// <summary>
        /// The row height is in pixels and applies to the template row the grid copies for new
        /// rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridRowHeight(object a, int b) => ((DataGridViewRow)a).Height = b;

        /// <summary>
        /// Full-row selection makes a click select the whole row instead of a single cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridSelectionMode(object a, DataGridViewSelectionMode b) => ((DataGridView)a).SelectionMode = b;

        /// <summary>
        /// The handler runs each time a cell is painted, so it must be quick and only adjust the
        /// displayed value or style.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddGridCellFormattingHandler(object a, object b) => ((DataGridView)a).CellFormatting += (DataGridViewCellFormattingEventHandler)b;

        /// <summary>
        /// Must match a column or property name of the bound source exactly for the column to show
        /// data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnDataProperty(object a, object b) => ((DataGridViewColumn)a).DataPropertyName = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridColumnName(object a, object b) => ((DataGridViewColumn)a).Name = (string)b;

        /// <summary>
        /// DataGridViewBand covers both rows and columns, so this works for either.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandReadOnly(object a, bool b) => ((DataGridViewBand)a).ReadOnly = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandResizable(object a, DataGridViewTriState b) => ((DataGridViewBand)a).Resizable = b;

        /// <summary>
        /// Names the table or list inside the data source; it must exist in the DataSource assigned
        /// through SetBindingDataSource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBindingDataMember(object a, object b) => ((BindingSource)a).DataMember = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBindingDataSource(object a, object b) => ((BindingSource)a).DataSource = b;

        /// <summary>
        /// Fires when the current item of the binding source changes, such as when the user moves
        /// to another grid row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBindingCurrentChangedHandler(object a, object b) => ((BindingSource)a).CurrentChanged += (EventHandler)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataSetName(object a, object b) => ((DataSet)a).DataSetName = (string)b;

        /// <summary>
        /// Chooses whether the schema is written into the serialized form of the DataSet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataSetSchemaMode(object a, SchemaSerializationMode b) => ((DataSet)a).SchemaSerializationMode = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHandCursor()
        {
            return Cursors.Hand;
        }

        /// <summary>
        /// The cursor applies while the mouse is over the control; the hand cursor from
        /// GetHandCursor is a common choice for clickable controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlCursor(object a, object b) => ((Control)a).Cursor = (Cursor)b;

        /// <summary>
        /// With true, the button's back color comes from the visual style instead of its BackColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonVisualStyleBackColor(object a, bool b) => ((ButtonBase)a).UseVisualStyleBackColor = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlClickHandler(object a, object b) => ((Control)a).Click += (EventHandler)b;

        /// <summary>
        /// Returns the child collection that AddChildControl appends to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlCollection(object a) => ((Control)a).Controls;

        /// <summary>
        /// Adding a control reparents it, removing it from any earlier parent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddChildControl(object a, object b) => ((Control.ControlCollection)a).Add((Control)b);

        /// <summary>
        /// Shows or hides the drag handle at the start of the tool strip.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripGripStyle(object a, ToolStripGripStyle b) => ((ToolStrip)a).GripStyle = b;

        /// <summary>
        /// Setting Cancel in the handler keeps focus in the hosted control and prevents Validated
        /// from firing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlHostValidatingHandler(object a, object b) => ((ToolStripControlHost)a).Validating += (CancelEventHandler)b;

        /// <summary>
        /// Runs only after Validating finishes without cancelling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlHostValidatedHandler(object a, object b) => ((ToolStripControlHost)a).Validated += (EventHandler)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemTextChangedHandler(object a, object b) => ((ToolStripItem)a).TextChanged += (EventHandler)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGroupBoxTabStop(object a, bool b) => ((GroupBox)a).TabStop = b;

        /// <summary>
        /// Clicking a button with a result other than None closes a modal form and returns that
        /// result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonDialogResult(object a, DialogResult b) => ((Button)a).DialogResult = b;

        /// <summary>
        /// The DropDownList style limits the user to listed entries; DropDown also allows typed
        /// text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboBoxDropDownStyle(object a, ComboBoxStyle b) => ((ComboBox)a).DropDownStyle = b;

        /// <summary>
        /// Enables the formatting events and format settings of the list control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListFormattingEnabled(object a, bool b) => ((ListControl)a).FormattingEnabled = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlLeaveHandler(object a, object b) => ((Control)a).Leave += (EventHandler)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlEnterHandler(object a, object b) => ((Control)a).Enter += (EventHandler)b;

        /// <summary>
        /// Returns the resource value from the Resources member unchanged, typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject()
        {
            return SolteTro.LR.Properties.Resources.bV5Hj3jG4M();
        }

        /// <summary>
        /// The value must be an Image or the cast throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonImage(object a, object b) => ((ButtonBase)a).Image = (Image)b;

        /// <summary>
        /// Width is in pixels and must be at least 1, or ComboBox throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboBoxDropDownWidth(object a, int b) => ((ComboBox)a).DropDownWidth = b;

        /// <summary>
        /// Chooses whether the item shows text, image, both, or neither.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemDisplayStyle(object a, ToolStripItemDisplayStyle b) => ((ToolStripItem)a).DisplayStyle = b;

        /// <summary>
        /// Returns the submenu collection, which AddToolStripItems can fill.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDropDownItems(object a) => ((ToolStripDropDownItem)a).DropDownItems;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemClickHandler(object a, object b) => ((ToolStripItem)a).Click += (EventHandler)b;

        /// <summary>
        /// Must be true before CancelAsync is called, or the worker throws
        /// InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWorkerSupportsCancellation(object a, bool b) => ((BackgroundWorker)a).WorkerSupportsCancellation = b;

        /// <summary>
        /// The DoWork handler runs on a thread-pool thread, so it must not touch controls directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddWorkerDoWorkHandler(object a, object b) => ((BackgroundWorker)a).DoWork += (DoWorkEventHandler)b;

        /// <summary>
        /// The completion handler runs on the thread that started the worker, usually the UI
        /// thread, and receives any exception thrown in DoWork.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddWorkerCompletedHandler(object a, object b) => ((BackgroundWorker)a).RunWorkerCompleted += (RunWorkerCompletedEventHandler)b;

        /// <summary>
        /// Timer resolves to System.Windows.Forms.Timer here, so Tick is raised on the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTimerTickHandler(object a, object b) => ((Timer)a).Tick += (EventHandler)b;

        /// <summary>
        /// Sets the SQL text the command runs the next time it executes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCommandText(object a, object b) => ((DbCommand)a).CommandText = (string)b;

        /// <summary>
        /// The adapter's Update uses this command for rows marked Deleted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDeleteCommand(object a, object b) => ((SQLiteDataAdapter)a).DeleteCommand = (SQLiteCommand)b;

        /// <summary>
        /// The adapter's Update uses this command for rows marked Added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetInsertCommand(object a, object b) => ((SQLiteDataAdapter)a).InsertCommand = (SQLiteCommand)b;

        /// <summary>
        /// Fill runs this command to load rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectCommand(object a, object b) => ((SQLiteDataAdapter)a).SelectCommand = (SQLiteCommand)b;

        /// <summary>
        /// The adapter's Update uses this command for rows marked Modified.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUpdateCommand(object a, object b) => ((SQLiteDataAdapter)a).UpdateCommand = (SQLiteCommand)b;

        /// <summary>
        /// Sets in milliseconds how long a tooltip stays visible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolTipAutoPopDelay(object a, int b) => ((ToolTip)a).AutoPopDelay = b;

        /// <summary>
        /// Sets in milliseconds how long the pointer must rest before a tooltip appears.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolTipInitialDelay(object a, int b) => ((ToolTip)a).InitialDelay = b;
    }
}
