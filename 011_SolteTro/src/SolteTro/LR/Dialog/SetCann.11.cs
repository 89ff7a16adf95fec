/*
 * Static helpers for the SetCann form, each doing a single member access. Most take their operands
 * as object and cast them to a DataTable, an XML node, a reader, a Windows Forms control, a
 * C1FlexGrid object, a DataSet or a CannedItem, so an operand of the wrong type throws
 * InvalidCastException at the call. ToInt32 is the one helper that passes its operand through
 * without a cast. The data helpers cover table commits and copies, XML loading and node walking,
 * and integer parsing. The form helpers are meant for the usual order: suspend layout, begin init,
 * set properties and attach handlers, end init, then resume and perform layout. Every helper and
 * CannedItem accessor is marked NoInlining, so the JIT keeps each one as a separate call.
 */
namespace SolteTro.LR.Dialog
{
    public partial class SetCann : global::System.Windows.Forms.Form
    {
        /// <summary>
        /// AcceptChanges commits every pending edit on the table. Added and Modified rows become
        /// Unchanged, and Deleted rows are removed for good, so GetChanges afterwards returns null
        /// until a new edit is made.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AcceptTableChanges(object a) => ((global::System.Data.DataTable)a).AcceptChanges();

        /// <summary>
        /// Clone copies only the schema (columns and constraints) into a new empty table. CopyTable
        /// below also copies rows, so a table with 10 rows clones to 0 rows but copies to 10.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CloneTable(object a) => ((global::System.Data.DataTable)a).Clone();

        /// <summary>
        /// The operand is cast to string first, so a non-string throws InvalidCastException. A null
        /// string yields 0 and "42" yields 42. Non-numeric text throws FormatException, and
        /// "3000000000" throws OverflowException because it exceeds Int32.MaxValue.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ParseInt32(object a) => global::System.Convert.ToInt32((string)a);

        /// <summary>
        /// The operand goes to Convert.ToInt32(object) uncast, so any IConvertible works: null
        /// gives 0 and a string is parsed. A double is rounded to the nearest integer, with ties
        /// going to the even one, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ToInt32(object a) => global::System.Convert.ToInt32(a);

        /// <summary>
        /// Reads from the reader's current position to the end and returns the text boxed as
        /// object. A reader already at its end yields an empty string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadToEnd(object a) => ((global::System.IO.TextReader)a).ReadToEnd();

        /// <summary>
        /// Call only after ReadToEnd, because reading a disposed reader throws
        /// ObjectDisposedException. For a StreamReader this also closes the underlying stream.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeReader(object a) => ((global::System.IO.TextReader)a).Dispose();

        /// <summary>
        /// Ordinal, case-sensitive substring test. An empty b returns true, a null b throws
        /// ArgumentNullException, and a null a throws NullReferenceException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringContains(object a, object b) => ((string)a).Contains((string)b);

        /// <summary>
        /// XmlDocument.Load(string) treats b as a file path or URL and replaces whatever the
        /// document held before. Malformed XML throws XmlException, and a missing file throws
        /// FileNotFoundException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadXmlDocument(object a, object b) => ((global::System.Xml.XmlDocument)a).Load((string)b);

        /// <summary>
        /// Returns the root element, or null when the document has no root. Passing that null on to
        /// GetElementsByTagName makes its member call throw NullReferenceException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDocumentElement(object a) => ((global::System.Xml.XmlDocument)a).DocumentElement;

        /// <summary>
        /// Matches descendants of the element, not the element itself, by qualified name, and "*"
        /// matches all of them. The returned list is live, so later inserts or removals of matching
        /// nodes change its Count.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetElementsByTagName(object a, object b) => ((global::System.Xml.XmlElement)a).GetElementsByTagName((string)b);

        /// <summary>
        /// Used with GetNodeItem or GetNodeAt, the valid indices run from 0 to Count - 1; an empty
        /// list has Count 0 and no valid index.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetNodeCount(object a) => ((global::System.Xml.XmlNodeList)a).Count;

        /// <summary>
        /// XmlNodeList.Item returns null instead of throwing for an index outside the list, e.g.
        /// index 3 on a list of three nodes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNodeItem(object a, int b) => ((global::System.Xml.XmlNodeList)a).Item(b);

        /// <summary>
        /// ChildNodes holds direct children only, including text nodes. For
        /// &lt;a&gt;x&lt;b/&gt;&lt;/a&gt; it holds two nodes: the text x and the element b.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChildNodes(object a) => ((global::System.Xml.XmlNode)a).ChildNodes;

        /// <summary>
        /// Same lookup as GetNodeItem, reached through the indexer instead of the Item method.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNodeAt(object a, int b) => ((global::System.Xml.XmlNodeList)a)[b];

        /// <summary>
        /// Returns the non-generic IEnumerator boxed as object. The caller must cast it back before
        /// calling MoveNext or reading Current.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNodeEnumerator(object a) => ((global::System.Xml.XmlNodeList)a).GetEnumerator();

        /// <summary>
        /// True when ChildNodes is non-empty, and text nodes count: &lt;a&gt;x&lt;/a&gt; reports
        /// true, while &lt;a/&gt; reports false.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasChildNodes(object a) => ((global::System.Xml.XmlNode)a).HasChildNodes;

        /// <summary>
        /// InnerText concatenates the text of the node and all its descendants, so
        /// &lt;a&gt;x&lt;b&gt;y&lt;/b&gt;&lt;/a&gt; yields "xy". An element with no text yields an
        /// empty string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetInnerText(object a) => ((global::System.Xml.XmlNode)a).InnerText;

        /// <summary>
        /// Adding a column whose name is already in the collection throws DuplicateNameException.
        /// Adding one that already belongs to another table throws ArgumentException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddColumn(object a, object b) => ((global::System.Data.DataColumnCollection)a).Add((global::System.Data.DataColumn)b);

        /// <summary>
        /// Assigns by zero-based column ordinal. An ordinal outside the column range throws
        /// IndexOutOfRangeException, and a value that cannot be converted to the column's type
        /// throws ArgumentException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowValue(object a, int b, object c) => ((global::System.Data.DataRow)a)[b] = c;

        /// <summary>
        /// Casts the operand to string and returns whatever NPOIHelper.Import gives back,
        /// unchanged, as object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ImportSheet(object a) => NPOIHelper.Import((string)a);

        /// <summary>
        /// Copy duplicates both schema and rows into a new table. Edits to the copy do not touch
        /// the source table's rows.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CopyTable(object a) => ((global::System.Data.DataTable)a).Copy();

        /// <summary>
        /// From here the item helpers cast their first operand to CannedItem, so passing any other
        /// object fails the cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemId(object a, int b) => ((CannedItem)a).id = b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemTitle(object a, object b) => ((CannedItem)a).title = (string)b;

        /// <summary>
        /// A null b is stored as null, since casting null to string succeeds. The same applies to
        /// title and html.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemCode(object a, object b) => ((CannedItem)a).code = (string)b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemHtml(object a, object b) => ((CannedItem)a).html = (string)b;

        /// <summary>
        /// The value is stored as given; no check ties it to the id of any other item.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemParentId(object a, int b) => ((CannedItem)a).parentid = b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetItemParentId(object a) => ((CannedItem)a).parentid;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemHtml(object a) => ((CannedItem)a).html;

        /// <summary>
        /// Keys and Modifiers are stored as separate plain ints; nothing in these helpers validates
        /// or combines them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemKeys(object a, int b) => ((CannedItem)a).Keys = b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemModifiers(object a, int b) => ((CannedItem)a).Modifiers = b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemLevel(object a, int b) => ((CannedItem)a).level = b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetItemId(object a) => ((CannedItem)a).id;

        /// <summary>
        /// DateTime.Now returns local time with Kind Local. Two calls can differ, so read it once
        /// when one timestamp must be shared.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.DateTime GetNow() => global::System.DateTime.Now;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemTitle(object a) => ((CannedItem)a).title;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemCode(object a) => ((CannedItem)a).code;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetItemModifiers(object a) => ((CannedItem)a).Modifiers;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetItemKeys(object a) => ((CannedItem)a).Keys;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetItemLevel(object a) => ((CannedItem)a).level;

        /// <summary>
        /// Dispose(bool) is protected on Form, and this helper can call it only because it is a
        /// member of SetCann. Passing true releases managed components as well as unmanaged
        /// resources.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeForm(object a, bool b) => ((SetCann)a).Dispose(b);

        /// <summary>
        /// Same body as SuspendFormLayout. Each suspend must be matched by a resume on the same
        /// control, because layout stays suspended until the nesting count returns to zero.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object a) => ((global::System.Windows.Forms.Control)a).SuspendLayout();

        /// <summary>
        /// BeginInit defers a component's initialization until EndInitComponent, so properties set
        /// in between take effect together. The two calls must be paired on the same object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BeginInitComponent(object a) => ((global::System.ComponentModel.ISupportInitialize)a).BeginInit();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendFormLayout(object a) => ((global::System.Windows.Forms.Control)a).SuspendLayout();

        /// <summary>
        /// Adding a control that already has a parent moves it out of that parent's collection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControl(object a, object b) => ((global::System.Windows.Forms.Control.ControlCollection)a).Add((global::System.Windows.Forms.Control)b);

        /// <summary>
        /// ApplyResources assigns to b the resource entries named "&lt;c&gt;.&lt;Property&gt;".
        /// With c = "button1", an entry "button1.Text" sets b.Text, and properties that have no
        /// entry keep their current values.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyResources(object a, object b, object c) => ((global::System.ComponentModel.ComponentResourceManager)a).ApplyResources(b, (string)c);

        /// <summary>
        /// Same body as SetFormName. The name is what designer-style lookups by key use, and it is
        /// not display text.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(object a, object b) => ((global::System.Windows.Forms.Control)a).Name = (string)b;

        /// <summary>
        /// When true, a button drawn under visual styles paints the visual-style background instead
        /// of its BackColor.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object a, bool b) => ((global::System.Windows.Forms.ButtonBase)a).UseVisualStyleBackColor = b;

        /// <summary>
        /// Each call attaches one more handler with +=. Registering the same delegate twice makes
        /// it run twice per click, and the same holds for every Add...Handler helper in this class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddClickHandler(object a, object b) => ((global::System.Windows.Forms.Control)a).Click += (global::System.EventHandler)b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCheckedChangedHandler(object a, object b) => ((global::System.Windows.Forms.RadioButton)a).CheckedChanged += (global::System.EventHandler)b;

        /// <summary>
        /// Setting Checked raises CheckedChanged only when the value actually changes. Checking an
        /// AutoCheck radio button also unchecks the other radio buttons in the same container.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRadioChecked(object a, bool b) => ((global::System.Windows.Forms.RadioButton)a).Checked = b;

        /// <summary>
        /// With TabStop false the radio button is skipped when Tab moves focus, but it can still be
        /// clicked.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRadioTabStop(object a, bool b) => ((global::System.Windows.Forms.RadioButton)a).TabStop = b;

        /// <summary>
        /// With AllowEditing false the user cannot edit cells in place, though code can still set
        /// cell values.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridAllowEditing(object a, bool b) => ((global::C1.Win.C1FlexGrid.C1FlexGridBase)a).AllowEditing = b;

        /// <summary>
        /// This helper casts to C1FlexGrid itself rather than C1FlexGridBase, because AllowMerging
        /// is set through that type here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridAllowMerging(object a, global::C1.Win.C1FlexGrid.AllowMergingEnum b) => ((global::C1.Win.C1FlexGrid.C1FlexGrid)a).AllowMerging = b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Color GetWhite() => global::System.Drawing.Color.White;

        /// <summary>
        /// BackColor and ForeColor are used with the GetWhite and GetBlack helpers, which return
        /// the fixed system colors.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object a, global::System.Drawing.Color b) => ((global::System.Windows.Forms.Control)a).BackColor = b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridExtendLastCol(object a, bool b) => ((global::C1.Win.C1FlexGrid.C1FlexGridBase)a).ExtendLastCol = b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Color GetBlack() => global::System.Drawing.Color.Black;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetForeColor(object a, global::System.Drawing.Color b) => ((global::System.Windows.Forms.Control)a).ForeColor = b;

        /// <summary>
        /// DefaultSize is in pixels. On the Rows collection it is the default row height, and on
        /// the Cols collection the default column width.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDefaultSize(object a, int b) => ((global::C1.Win.C1FlexGrid.RowColCollection)a).DefaultSize = b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridSelectionMode(object a, global::C1.Win.C1FlexGrid.SelectionModeEnum b) => ((global::C1.Win.C1FlexGrid.C1FlexGridBase)a).SelectionMode = b;

        /// <summary>
        /// ResourceManager.GetString returns null when no entry has that name, so a missing key
        /// yields null instead of an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object a, object b) => ((global::System.Resources.ResourceManager)a).GetString((string)b);

        /// <summary>
        /// Replaces the grid's whole style collection, and the operand must be a
        /// CellStyleCollection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridStyles(object a, object b) => ((global::C1.Win.C1FlexGrid.C1FlexGridBase)a).Styles = (global::C1.Win.C1FlexGrid.CellStyleCollection)b;

        /// <summary>
        /// Pass the returned GridTree object to SetTreeColumn, which sets the index of the column
        /// where the outline tree is drawn.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGridTree(object a) => ((global::C1.Win.C1FlexGrid.C1FlexGridBase)a).Tree;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTreeColumn(object a, int b) => ((global::C1.Win.C1FlexGrid.GridTree)a).Column = b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddDoubleClickHandler(object a, object b) => ((global::System.Windows.Forms.Control)a).DoubleClick += (global::System.EventHandler)b;

        /// <summary>
        /// RowColChange fires when the cursor cell moves to another row or column, including moves
        /// made from code.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddRowColChangeHandler(object a, object b) => ((global::C1.Win.C1FlexGrid.C1FlexGridBase)a).RowColChange += (global::System.EventHandler)b;

        /// <summary>
        /// When a button whose DialogResult is not None is clicked on a modally shown form, the
        /// form takes that DialogResult and closes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonDialogResult(object a, global::System.Windows.Forms.DialogResult b) => ((global::System.Windows.Forms.Button)a).DialogResult = b;

        /// <summary>
        /// With WorkerReportsProgress false, ReportProgress throws InvalidOperationException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWorkerReportsProgress(object a, bool b) => ((global::System.ComponentModel.BackgroundWorker)a).WorkerReportsProgress = b;

        /// <summary>
        /// With WorkerSupportsCancellation false, CancelAsync throws InvalidOperationException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWorkerSupportsCancellation(object a, bool b) => ((global::System.ComponentModel.BackgroundWorker)a).WorkerSupportsCancellation = b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object a) => ((global::System.Windows.Forms.ToolStrip)a).Items;

        /// <summary>
        /// AddRange appends the array's items in order after any existing ones, and the operand
        /// must be a ToolStripItem[].
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object a, object b) => ((global::System.Windows.Forms.ToolStripItemCollection)a).AddRange((global::System.Windows.Forms.ToolStripItem[])b);

        /// <summary>
        /// SizingGrip shows or hides the resize grip at the strip's corner.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSizingGrip(object a, bool b) => ((global::System.Windows.Forms.StatusStrip)a).SizingGrip = b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(object a, object b) => ((global::System.Windows.Forms.ToolStripItem)a).Name = (string)b;

        /// <summary>
        /// With Spring true the label takes up whatever width the StatusStrip has left after its
        /// other items.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStatusLabelSpring(object a, bool b) => ((global::System.Windows.Forms.ToolStripStatusLabel)a).Spring = b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataSetName(object a, object b) => ((global::System.Data.DataSet)a).DataSetName = (string)b;

        /// <summary>
        /// ExcludeSchema leaves the schema out of serialized output, while IncludeSchema writes it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSchemaSerializationMode(object a, global::System.Data.SchemaSerializationMode b) => ((global::System.Data.DataSet)a).SchemaSerializationMode = b;

        /// <summary>
        /// The name set here is shown in the dialog's file box when it opens.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFileDialogFileName(object a, object b) => ((global::System.Windows.Forms.FileDialog)a).FileName = (string)b;

        /// <summary>
        /// Setting e.Cancel to true in a FileOk handler keeps the dialog open instead of accepting
        /// the file.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddFileOkHandler(object a, object b) => ((global::System.Windows.Forms.FileDialog)a).FileOk += (global::System.ComponentModel.CancelEventHandler)b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGripStyle(object a, global::System.Windows.Forms.ToolStripGripStyle b) => ((global::System.Windows.Forms.ToolStrip)a).GripStyle = b;

        /// <summary>
        /// DisplayStyle chooses whether the item draws its text, its image, both or neither.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDisplayStyle(object a, global::System.Windows.Forms.ToolStripItemDisplayStyle b) => ((global::System.Windows.Forms.ToolStripItem)a).DisplayStyle = b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDropDownItems(object a) => ((global::System.Windows.Forms.ToolStripDropDownItem)a).DropDownItems;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemClickHandler(object a, object b) => ((global::System.Windows.Forms.ToolStripItem)a).Click += (global::System.EventHandler)b;

        /// <summary>
        /// DropDownList limits the box to its listed items, while DropDown also accepts typed text.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComboDropDownStyle(object a, global::System.Windows.Forms.ComboBoxStyle b) => ((global::System.Windows.Forms.ToolStripComboBox)a).DropDownStyle = b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddComboSelectedIndexChangedHandler(object a, object b) => ((global::System.Windows.Forms.ToolStripComboBox)a).SelectedIndexChanged += (global::System.EventHandler)b;

        /// <summary>
        /// For a keyboard focus change the hosted control raises Enter on arrival, then Leave
        /// followed by Validating on departure.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddHostLeaveHandler(object a, object b) => ((global::System.Windows.Forms.ToolStripControlHost)a).Leave += (global::System.EventHandler)b;

        /// <summary>
        /// Setting e.Cancel to true in a Validating handler keeps focus in the control.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddHostValidatingHandler(object a, object b) => ((global::System.Windows.Forms.ToolStripControlHost)a).Validating += (global::System.ComponentModel.CancelEventHandler)b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddHostEnterHandler(object a, object b) => ((global::System.Windows.Forms.ToolStripControlHost)a).Enter += (global::System.EventHandler)b;

        /// <summary>
        /// Returns the Resources accessor's result as object. SetToolStripItemImage casts it back
        /// to Image.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetToolStripImage() => global::SolteTro.LR.Properties.Resources.jh2Gt0WC4j();

        /// <summary>
        /// The cast requires an Image; a null operand clears the item's image.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemImage(object a, object b) => ((global::System.Windows.Forms.ToolStripItem)a).Image = (global::System.Drawing.Image)b;

        /// <summary>
        /// Enter triggers a click on the AcceptButton, unless the focused control handles Enter
        /// itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAcceptButton(object a, object b) => ((global::System.Windows.Forms.Form)a).AcceptButton = (global::System.Windows.Forms.IButtonControl)b;

        /// <summary>
        /// AutoScaleMode decides whether the form rescales its controls by font size or by screen
        /// DPI.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object a, global::System.Windows.Forms.AutoScaleMode b) => ((global::System.Windows.Forms.ContainerControl)a).AutoScaleMode = b;

        /// <summary>
        /// Escape triggers a click on the CancelButton.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCancelButton(object a, object b) => ((global::System.Windows.Forms.Form)a).CancelButton = (global::System.Windows.Forms.IButtonControl)b;

        /// <summary>
        /// FormBorderStyle decides whether the user can resize the form and which border it draws.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object a, global::System.Windows.Forms.FormBorderStyle b) => ((global::System.Windows.Forms.Form)a).FormBorderStyle = b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormName(object a, object b) => ((global::System.Windows.Forms.Control)a).Name = (string)b;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowIcon(object a, bool b) => ((global::System.Windows.Forms.Form)a).ShowIcon = b;

        /// <summary>
        /// With ShowInTaskbar false the form gets no taskbar button.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowInTaskbar(object a, bool b) => ((global::System.Windows.Forms.Form)a).ShowInTaskbar = b;

        /// <summary>
        /// Load fires once, before the form is shown for the first time.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object a, object b) => ((global::System.Windows.Forms.Form)a).Load += (global::System.EventHandler)b;

        /// <summary>
        /// Setting e.Cancel to true in a FormClosing handler keeps the form open.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddFormClosingHandler(object a, object b) => ((global::System.Windows.Forms.Form)a).FormClosing += (global::System.Windows.Forms.FormClosingEventHandler)b;

        /// <summary>
        /// ResumeLayout(false) lifts the suspension without running the pending layout, and
        /// PerformControlLayout then runs it. Passing true runs it at once instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object a, bool b) => ((global::System.Windows.Forms.Control)a).ResumeLayout(b);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object a) => ((global::System.Windows.Forms.Control)a).PerformLayout();

        /// <summary>
        /// Pairs with BeginInitComponent and should come before the layout resume, so that
        /// initialization finishes before layout runs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndInitComponent(object a) => ((global::System.ComponentModel.ISupportInitialize)a).EndInit();

        /// <summary>
        /// Same body as ResumeControlLayout. Call it on the form after its child controls have
        /// resumed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object a, bool b) => ((global::System.Windows.Forms.Control)a).ResumeLayout(b);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformFormLayout(object a) => ((global::System.Windows.Forms.Control)a).PerformLayout();

        private partial class CannedItem
        {
            /// <summary>
            /// A plain stored value with no validation; it stays 0 until set.
            /// </summary>
            public int id
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get => _id;
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set => _id = value;
            }
            private int _id;
            /// <summary>
            /// Stored as given, null included; it stays null until set.
            /// </summary>
            public string title
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get => _title;
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set => _title = value;
            }
            private string _title;
            /// <summary>
            /// A plain stored value; nothing here checks it against another item's id, and it stays
            /// 0 until set.
            /// </summary>
            public int parentid
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get => _parentId;
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set => _parentId = value;
            }
            private int _parentId;
            /// <summary>
            /// _code and _html start as null, and _keys, _modifiers and _level start at 0, until
            /// they are assigned.
            /// </summary>
            private string _code;
            private int _keys;
            private int _modifiers;
            private string _html;
            private int _level;
        }
    }
}
