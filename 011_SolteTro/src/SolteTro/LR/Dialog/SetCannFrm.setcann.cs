// The rest of SetCannFrm (the canned-replies settings dialog), which its pieces use and no file holds; written from its
// callers. SetCannFrm.cs builds the controls but declares none: they are declared here, and laid out here since the
// form's resources are empty. Data: lR_CannDS1 is the typed store of the chosen language and kind (a file in the site's
// folder, kept as the server's copy), cannTable its flat copy under the column names the grid, the search and the
// upload use (hidden strings, so those paths get markers). LoadData asks the server for the replies through ExportWorker
// (HandleBackgroundRequest); its completion (OnWorkerCompleted) keeps or reloads the local file. The texts the dialog
// shows are hidden: each stand-in returns a marker made from its name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1FlexGrid;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class SetCannFrm : Form
    {
        private IContainer components;
        private Panel TopPanel, ContentPanel;
        private Button refreshButton, saveButton, editButton, selectAllButton, moveDownButton, cancelButton, actionButton2, actionButton, deleteButton, scrollUpButton, extraButton;
        private RadioButton OptionBothRadio, OptionSecondRadio;
        private C1.Win.C1FlexGrid.C1FlexGrid resultGrid;
        private BindingControls.ContainerContextMenu gridContextMenu;
        private ToolStripMenuItem showRowsMenuItem, rowVisibilityMenuItem, expandMenuItem, collapseMenuItem, importCannMenuItem, saveDialogMenuItem, importNoRowsMenuItem, importPendingMenuItem;
        private BackgroundWorker ExportWorker;
        private StatusStrip statusBar;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar progressBar;
        private SaveFileDialog exportDialog;
        private OpenFileDialog importDialog;
        private ToolStrip toolBar;
        private ToolStripDropDownButton excelDropDownButton;
        private ToolStripLabel filterLabel, searchLabel;
        private ToolStripComboBox FilterComboBox;
        private ToolStripSeparator toolSeparator;
        private ToolStripTextBox SearchTextBox;
        private ToolStripButton refreshToolButton;

        public CannDS lR_CannDS1 = new CannDS();
        private readonly DataTable cannTable = new DataTable();
        /// <summary>Set while the grid lists search matches instead of the tree.</summary>
        private bool IsReadOnly;
        /// <summary>The worker's request kind (hidden strings).</summary>
        private string SelectedFilter = "";
        /// <summary>The local copy's time (ticks) sent to the server; downloadSize is the server copy's time.</summary>
        private long selectedId, downloadSize;
        private string filePath = "", filePath2 = "";
        private int loadState;
        private delegate void dgtProess(int value);

        /// <summary>cannTable's columns: id, title, parentid, code, Modifiers, Keys, html, level (the upload's order).</summary>
        private static readonly int[] CannColumns = { 14698, 29396, 430454, 36698, 430474, 430496, 1238, 430508 };
        /// <summary>The grid's columns after the fixed one: id, title (the tree), hot key, preview, then hidden ones.</summary>
        private static readonly int[] GridColumns = { 14698, 29396, 860226, 102226, 1238, 430454, 430474, 430496 };

        public SetCannFrm()
        {
            BuildControls();
            Size = new System.Drawing.Size(760, 520);
            resultGrid.Dock = DockStyle.Fill;
            TopPanel.Dock = toolBar.Dock = DockStyle.Top;
            TopPanel.Height = 30;
            ContentPanel.Dock = DockStyle.Right;
            ContentPanel.Width = 96;
            statusBar.Dock = DockStyle.Bottom;
            int x = 4;
            foreach (Control c in TopPanel.Controls) { c.SetBounds(x, 4, 110, 22); c.Text = c.Name; x += 114; }
            int y = 4;
            foreach (Control c in ContentPanel.Controls) { c.SetBounds(4, y, 88, 26); c.Text = c.Name; y += 30; }
            resultGrid.Cols.Count = 1 + GridColumns.Length;
            for (int i = 0; i < GridColumns.Length; i++)
            {
                resultGrid.Cols[i + 1].Name = LookupText(GridColumns[i]);
                resultGrid.Cols[i + 1].Visible = i != 0 && i < 4;
            }
            for (int i = 0; i < CannColumns.Length; i++)
                cannTable.Columns.Add(LookupText(CannColumns[i]), i == 1 || i == 3 || i == 6 ? typeof(string) : typeof(int));
            cannTable.Columns[0].AutoIncrement = true;
            cannTable.PrimaryKey = new[] { cannTable.Columns[0] };
            // The languages, as the main window lists them; the handler is kept off while they are set.
            FilterComboBox.SelectedIndexChanged -= ApplyComboSelection;
            if (PublicData.Instance.LngTb != null)
            {
                FilterComboBox.ComboBox.DataSource = PublicData.Instance.LngTb;
                FilterComboBox.ComboBox.DisplayMember = "lngname";
                FilterComboBox.ComboBox.ValueMember = "lngtype";
            }
            FilterComboBox.SelectedIndexChanged += ApplyComboSelection;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            SearchTextBox.Text = (string)GetSessionRoot();
            LoadData();
        }

        /// <summary>Asks before closing with changes not sent; Yes sends them.</summary>
        internal void SetCann_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (lR_CannDS1.HasChanges() && ShowMessageWithOwner(this, ReadNavigationState(), ReadPendingItems(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    actionButton2.PerformClick();
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Loads the replies of the chosen language and kind: the local file (one per kind and language in the site's
        /// folder) is sent as its time, and the server answers with newer replies or with the code that keeps the file.
        /// The dialog stays disabled, but for its two closing controls, until the worker ends.
        /// </summary>
        private void LoadData()
        {
            if (ExportWorker.IsBusy) return;
            try
            {
                lR_CannDS1 = new CannDS();
                cannTable.Clear();
                resultGrid.Rows.Count = 1;
                foreach (Control control in Controls)
                    if (control.Name != LookupText(56856) && control.Name != LookupText(64708)) control.Enabled = false;
                foreach (Control control in ContentPanel.Controls)
                    if (control.Name != LookupText(56838)) control.Enabled = false;
                statusLabel.Text = GetOpeningText();
                progressBar.Visible = true;
                progressBar.Value = 0;
                string lng = Convert.ToString(FilterComboBox.ComboBox.SelectedValue);
                string folder = PublicData.SiteFolder(PublicData.siteid ?? "");
                Directory.CreateDirectory(folder);
                filePath = Path.Combine(folder, "cann" + (OptionSecondRadio.Checked ? 1 : 0) + "_" + lng + ".xml");
                selectedId = File.Exists(filePath) ? File.GetLastWriteTimeUtc(filePath).Ticks : 0L;
                SelectedFilter = LookupText(36770);
                ExportWorker.RunWorkerAsync(lng);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>Rebuilds the grid's tree from the typed store.</summary>
        private void LoadGrid() => RefreshTable(cannTable);

        /// <summary>Copies the typed store into the flat table and shows it as a tree (groups, then their replies).</summary>
        private void RefreshTable(object table)
        {
            DataTable flat = (DataTable)table;
            flat.Clear();
            foreach (CannDS.CannRow row in lR_CannDS1.Cann.Rows)
                if (row.RowState != DataRowState.Deleted)
                    flat.Rows.Add(row.id, row.title, row["parentid"], row.code, row["Modifiers"], row["Keys"], row.html, row["level"]);
            flat.AcceptChanges();
            resultGrid.Redraw = false;
            resultGrid.Rows.Count = 1;
            AddGridNodes(flat, -1, null);
            resultGrid.Redraw = true;
            UpdateButtons();
        }

        private void AddGridNodes(DataTable flat, int parentId, Node parent)
        {
            foreach (DataRow row in flat.Rows.Cast<DataRow>().Where(r => CheckIntValue(r[2]) == parentId && CheckIntValue(r[0]) != parentId).ToList())
            {
                int index;
                if (parent != null)
                    index = parent.AddNode(NodeTypeEnum.LastChild, row[1]).Row.Index;
                else
                {
                    index = resultGrid.Rows.Count;
                    resultGrid.Rows.Add().IsNode = true;
                }
                for (int i = 0; i < GridColumns.Length; i++)
                {
                    int c = Array.IndexOf(CannColumns, GridColumns[i]);
                    if (c >= 0) resultGrid[index, i + 1] = row[c];
                }
                string html = Convert.ToString(row[6]);
                if (html.Length > 0)
                {
                    resultGrid[index, 3] = ConvertHotKey(CheckIntValue(row[4]), CheckIntValue(row[5]), Convert.ToString(FilterComboBox.ComboBox.SelectedValue));
                    resultGrid[index, 4] = CleanHtmlValue(html);
                    resultGrid.Rows[index].Style = resultGrid.Styles[CellStyleEnum.Subtotal0];
                }
                else
                    resultGrid[index, 5] = null;
                AddGridNodes(flat, CheckIntValue(row[0]), resultGrid.Rows[index].Node);
            }
        }

        /// <summary>The tree as the grid shows it, as a new store: each row under its parent row's id (-1 at the top).</summary>
        private CannDS CollectGridData()
        {
            CannDS ds = new CannDS();
            for (int i = resultGrid.Rows.Fixed; i < resultGrid.Rows.Count; i++)
            {
                Node node = resultGrid.Rows[i].Node;
                if (node == null) continue;
                Node parent = node.GetNode(NodeTypeEnum.Parent);
                CannDS.CannRow source = lR_CannDS1.Cann.FindByid(CheckIntValue(resultGrid[i, 1]));
                CannDS.CannRow row = ds.Cann.NewCannRow();
                row.id = CheckIntValue(resultGrid[i, 1]);
                row.title = Convert.ToString(resultGrid[i, 2]);
                row.code = source == null ? "" : source.code;
                row.html = Convert.ToString(resultGrid[i, 5]);
                row.parentid = parent == null ? -1 : CheckIntValue(resultGrid[parent.Row.Index, 1]);
                row.Modifiers = CheckIntValue(resultGrid[i, 7]);
                row.Keys = CheckIntValue(resultGrid[i, 8]);
                row.level = node.Level;
                ds.Cann.AddCannRow(row);
            }
            return ds;
        }

        /// <summary>The store to export: the typed store as it stands.</summary>
        private CannDS BuildExportData() => (CannDS)lR_CannDS1.Copy();

        /// <summary>Takes the grid's tree (with a reply just added) back into the store.</summary>
        private void ApplyChanges() => MergeDataTable(GetCannTable(lR_CannDS1), GetCannTable(CollectGridData()));

        /// <summary>An import went into the store: it is shown.</summary>
        private void ShowImportedData() => LoadGrid();

        private void FinishLoading() => loadState = 0;

        private void RefreshView() => resultGrid.Invalidate();

        /// <summary>While search matches are listed, the buttons that act on the tree are off.</summary>
        private void UpdateButtons() => extraButton.Enabled = moveDownButton.Enabled = editButton.Enabled = selectAllButton.Enabled = !IsReadOnly;

        // After a reload the store is shown by RefreshTable; nothing tells of more to refresh in these.
        private void RefreshItems() { }
        private void RefreshTypes() { }
        private void RefreshNames() { }
        private void CCGDDAdd_() { }

        /// <summary>Opens the group editor to add a group: at the top, or under the selected row.</summary>
        private void OnExtraButtonClick(object sender, EventArgs e)
        {
            try
            {
                CannEditFrm_Ext f = new CannEditFrm_Ext();
                if (f.ShowDialog(this) != DialogResult.OK || f.textBox1.Text.Trim().Length == 0) return;
                // Under a group the new one is its child; under a reply, the reply's sibling.
                int parentId = -1, level = 0;
                if (f.radioButton2.Checked && resultGrid.Row >= resultGrid.Rows.Fixed && resultGrid.Row < resultGrid.Rows.Count)
                {
                    bool reply = resultGrid[resultGrid.Row, 5] != null;
                    parentId = CheckIntValue(resultGrid[resultGrid.Row, reply ? 6 : 1]);
                    level = resultGrid.Rows[resultGrid.Row].Node.Level + (reply ? 0 : 1);
                }
                CannDS.CannRow row = lR_CannDS1.Cann.NewCannRow();
                row.title = f.textBox1.Text;
                row.code = row.html = "";
                row.parentid = parentId;
                row.Modifiers = row.Keys = 0;
                row.level = level;
                lR_CannDS1.Cann.AddCannRow(row);
                LoadGrid();
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// m holds the modifier bits (2 Shift, 4 Control, 1 Alt, 8 Win, written in that order) and k the key: 6 and 65
        /// give "Shift + Control + A". For language "1" a lone "None" gives "".
        /// </summary>
        internal static string ConvertHotKey(int m, int k, object lg)
        {
            string text = "";
            foreach (var part in new[] { Tuple.Create(2, "Shift"), Tuple.Create(4, "Control"), Tuple.Create(1, "Alt"), Tuple.Create(8, "Win") })
                if ((m & part.Item1) == part.Item1) text += (text.Length != 0 ? " + " : "") + part.Item2;
            text += (text.Length != 0 ? " + " : "") + ((Keys)k).ToString();
            return Convert.ToString(lg) == "1" && string.Compare(text, "None", true) == 0 ? "" : text;
        }

        internal static string StringHotKey(int m, int k) => ConvertHotKey(m, k, "");

        /// <summary>Adds the imported entries under parentId through add (which returns the new row's id), each with its children.</summary>
        private static void AttachItems(List<CannItem> level, List<CannItem> items, int parentId, Func<CannItem, int, int> add)
        {
            foreach (CannItem item in level)
                AttachItems(items.FindAll(x => x.parentid == item.id && x != item), items, add(item, parentId), add);
        }

        private void euoyfN9HtBH(List<CannItem> roots, List<CannItem> items, int rootId) => AttachItems(roots, items, rootId, (item, parentId) =>
        {
            CannDS.CannRow row = lR_CannDS1.Cann.NewCannRow();
            row.title = item.title; row.code = item.code; row.html = item.html; row.parentid = parentId;
            row.Modifiers = item.Modifiers; row.Keys = item.Keys; row.level = item.level;
            lR_CannDS1.Cann.AddCannRow(row);
            return row.id;
        });

        private void P1gyfGqFkWa(List<CannItem> roots, List<CannItem> items, int rootId) => AttachItems(roots, items, rootId, (item, parentId) =>
        {
            DataRow row = cannTable.NewRow();
            row[1] = item.title; row[2] = parentId; row[3] = item.code; row[4] = item.Modifiers; row[5] = item.Keys; row[6] = item.html; row[7] = item.level;
            cannTable.Rows.Add(row);
            return CheckIntValue(row[0]);
        });

        /// <summary>The lambdas' scopes of FillImportTable: entries under a placeholder, orphans of removed ones, a category by name.</summary>
        private class RemovalSet
        {
            public List<int> removeIDList;
            public bool kb(CannItem x) => removeIDList.Contains(x.parentid);
        }
        private class ItemScope
        {
            public RemovalSet Removals;
            public CannItem Current2;
            public bool kd(CannItem x) => x.parentid == Current2.id;
        }
        private class TypeScope
        {
            public RemovalSet Removals;
            public string strTypeName;
            public bool kf(CannItem x) => x.level == 1 && x.title == strTypeName;
            public bool kg(CannItem x) => kf(x);
        }
        private class NameScope : TypeScope
        {
            public bool ki(CannItem x) => kf(x);
            public bool kj(CannItem x) => kf(x);
        }

        /// <summary>The obfuscator's hook that each entry's constructor calls: nothing to do here.</summary>
        private static void InitializeItem(object item) { }

        // Hidden texts (messages and captions): stand-ins returning a marker made from their name.
        private static object Hidden(string name) => "[str:SetCannFrm." + name + "]";
        internal static string ReadUserSession() => (string)Hidden("ReadUserSession");
        internal static object ReadSettingsValue() => Hidden("ReadSettingsValue");
        internal static object ReadCachedValue() => Hidden("ReadCachedValue");
        internal static object ReadCachedItems() => Hidden("ReadCachedItems");
        internal static object ReadLocalValue() => Hidden("ReadLocalValue");
        internal static object ReadNavigationState() => Hidden("ReadNavigationState");
        internal static object ReadPendingItems() => Hidden("ReadPendingItems");
        internal static object GetSessionRoot() => Hidden("GetSessionRoot");
        internal static object GetFailureText() => Hidden("GetFailureText");
        internal static object GetInfoText() => Hidden("GetInfoText");
        internal static object GetSaveDoneText() => Hidden("GetSaveDoneText");
        internal static object GetUnsavedChangesText() => Hidden("GetUnsavedChangesText");
        internal static object GetExportFailedText() => Hidden("GetExportFailedText");
        internal static object GetExportSucceededText() => Hidden("GetExportSucceededText");
        internal static object GetLoadFailedText() => Hidden("GetLoadFailedText");
        internal static object GetLoadSucceededText() => Hidden("GetLoadSucceededText");
        internal static object GetLoadWarningText() => Hidden("GetLoadWarningText");
        internal static string GetOpeningText() => (string)Hidden("GetOpeningText");
        internal static string GetSavingText() => (string)Hidden("GetSavingText");

        // Wrappers the pieces call.
        internal static object CheckStringValue(object a) => CheckData.Check_String(a);
        internal static int CheckIntValue(object a) => CheckData.Check_Int(a);
        internal static object GetDataRowValue(object row, object column) => ((DataRow)row)[(string)column];
        internal static void SetRowValue(object row, object column, object value) => ((DataRow)row)[(string)column] = value;
        internal static object GetCannTable(object ds) => ((CannDS)ds).Cann;
        internal static object GetSharedCannDS() => PublicData.Instance.CannDS;
        internal static object GetPublicDataInstance() => PublicData.Instance;
        internal static object GetAppSettings() => Properties.Settings.Default;
        internal static object GetLoginName(object settings) => ((Properties.Settings)settings).loginname;
        internal static string ConvertToDisplayValue(object a) => HttpUtility.UrlEncode((string)a);
        internal static string FormatFilterValue(object a) => CheckData.ToLikeSql((string)a);
        internal static object CleanHtmlValue(object a) => CheckData.CleanHtml((string)a);
        internal static long CheckOperatorPurview(SetOperatorFrm.operatorkind kind) => PublicData.CheckPurview(kind);
        internal static void ShowMessage(object text) => MessageBox.Show(Convert.ToString(text));
        internal static void ShowError(object text) => MessageBox.Show(Convert.ToString(text), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
        internal static void ReportError(object text) => DebugLogger.debug((string)text);
        internal static void LogException(object ex) => DebugLogger.debug((Exception)ex);
        internal static DialogResult ShowMessageWithOwner(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton button) => MessageBox.Show((IWin32Window)owner, (string)text, (string)caption, buttons, icon, button);
        internal static DialogResult ShowFormDialogWithOwner(object form, object owner) => ((Form)form).ShowDialog((IWin32Window)owner);
        internal static bool StringEquals(object a, object b) => string.Equals((string)a, (string)b);
        internal static bool StringNotEquals(object a, object b) => !string.Equals((string)a, (string)b);
        internal static bool TextEquals(object a, object b) => string.Equals((string)a, (string)b);
        internal static bool TextMatches(object a, object b) => string.Equals((string)a, (string)b);
        internal static bool IsNullOrEmptyText(object a) => string.IsNullOrEmpty((string)a);
        internal static int IndexOfText(object a, object b) => ((string)a).IndexOf((string)b, StringComparison.Ordinal);
        internal static object TrimText(object a) => ((string)a).Trim();
        internal static int GetStringLength(object a) => ((string)a).Length;
        internal static object ConcatStrings(object a, object b) => string.Concat(a, b);
        internal static string ConcatObjects(object a, object b, object c) => string.Concat(a, b, c);
        internal static string ConcatObjectPair(object a, object b) => string.Concat(a, b);
        internal static string ConcatFourStrings(object a, object b, object c, object d) => string.Concat(a, b, c, d);
        internal static DateTime GetCurrentTime() => DateTime.Now;
        internal static object GetControlName(object a) => ((Control)a).Name;
        internal static object GetControlText(object a) => ((Control)a).Text;
        internal static void SetControlText(object a, object text) => ((Control)a).Text = (string)text;
        internal static void SetControlEnabled(object a, bool value) => ((Control)a).Enabled = value;
        internal static void SetControlVisible(object a, bool value) => ((Control)a).Visible = value;
        internal static void ClickButton(object a) => ((Button)a).PerformClick();
        internal static void CloseForm(object a) => ((Form)a).Close();
        internal static void RemoveFormClosingHandler(object form, object handler) => ((Form)form).FormClosing -= (FormClosingEventHandler)handler;
        internal static object GetEditorHtml(object a) => ((HtmlEdit2)a).Html;
        internal static void SetEditorHtml(object a, object html) => ((HtmlEdit2)a).Html = (string)html;
        internal static object GetComboBoxInner(object a) => ((ToolStripComboBox)a).ComboBox;
        internal static object GetListSelectedValue(object a) => ((ListControl)a).SelectedValue;
        internal static void SetProgressValue(object bar, int value) => ((ToolStripProgressBar)bar).Value = value;
        internal static void SetToolItemVisible(object item, bool value) => ((ToolStripItem)item).Visible = value;
        internal static void SetToolStripItemText(object item, object text) => ((ToolStripItem)item).Text = (string)text;
        internal static bool IsWorkerBusy(object a) => ((BackgroundWorker)a).IsBusy;
        internal static void CancelWorkerAsync(object a) => ((BackgroundWorker)a).CancelAsync();
        internal static void ProcessPendingEvents() => Application.DoEvents();
        internal static object GetWorkerError(object e) => ((AsyncCompletedEventArgs)e).Error;
        internal static object GetResult(object e) => ((RunWorkerCompletedEventArgs)e).Result;
        internal static object GetGridRows(object grid) => ((C1FlexGridBase)grid).Rows;
        internal static int GetGridRow(object grid) => ((C1FlexGridBase)grid).Row;
        internal static int GetFixedRowCount(object rows) => ((RowCollection)rows).Fixed;
        internal static int GetRowColCount(object rows) => ((RowCollection)rows).Count;
        internal static object GetRowAt(object rows, int index) => rows is DataRowCollection data ? (object)data[index] : ((RowCollection)rows)[index];
        internal static object GetRowNode(object row) => ((Row)row).Node;
        internal static object FindNodeByType(object node, NodeTypeEnum type) => ((Node)node).GetNode(type);
        internal static void RemoveGridNode(object node) => ((Node)node).RemoveNode();
        internal static object GetGridCellValue(object grid, int row, object column) => ((C1FlexGridBase)grid)[row, (string)column];
        internal static void SetGridCell(object grid, int row, object column, object value) => ((C1FlexGridBase)grid)[row, (string)column] = value;
        internal static object SelectRowsByFilter(object table, object filter) => ((DataTable)table).Select((string)filter);
        internal static void DeleteDataRow(object row) => ((DataRow)row).Delete();
        internal static object CreateDataRow(object table) => ((DataTable)table).NewRow();
        internal static void AddDataRow(object rows, object row) => ((DataRowCollection)rows).Add((DataRow)row);
        internal static object GetDataTableRows(object table) => ((DataTable)table).Rows;
        internal static void MergeDataTable(object target, object source) => ((DataTable)target).Merge((DataTable)source);
        internal static object GetDataSetChanges(object ds) => ((DataSet)ds).GetChanges();
        internal static object GetTableChanges(object table) => ((DataTable)table).GetChanges();
        internal static void AcceptChanges(object ds) => ((DataSet)ds).AcceptChanges();
        internal static int GetInternalCollectionCount(object a) => ((ICollection)a).Count;
        internal static object GetCollectionEnumerator(object a) => ((IEnumerable)a).GetEnumerator();
        internal static bool EnumeratorMoveNext(object a) => ((IEnumerator)a).MoveNext();
        internal static object GetEnumeratorCurrent(object a) => ((IEnumerator)a).Current;
        internal static int GetNodeCount(object nodes) => ((XmlNodeList)nodes).Count;
        internal static object GetNodeListItem(object nodes, int index) => ((XmlNodeList)nodes).Item(index);
        internal static object GetXmlNodeText(object node) => ((XmlNode)node).InnerText;
        /// <summary>Drops the control characters XML 1.0 does not allow, which make an exported sheet fail to load.</summary>
        internal static object RepairXmlText(object text) => System.Text.RegularExpressions.Regex.Replace((string)text, "[\\x00-\\x08\\x0B\\x0C\\x0E-\\x1F]", "");
        internal static object CreateCannRow(object table) => ((CannDS.CannDataTable)table).NewCannRow();
        internal static void AddCannRowToTable(object table, object row) => ((CannDS.CannDataTable)table).AddCannRow((CannDS.CannRow)row);
        internal static int GetCannRowId(object row) => ((CannDS.CannRow)row).id;
        internal static void SetCannRowTitle(object row, object value) => ((CannDS.CannRow)row).title = (string)value;
        internal static void SetCannRowCode(object row, object value) => ((CannDS.CannRow)row).code = (string)value;
        internal static void SetCannRowHtml(object row, object value) => ((CannDS.CannRow)row).html = (string)value;
        internal static void SetCannRowParentId(object row, int value) => ((CannDS.CannRow)row).parentid = value;
        internal static void SetCannRowKeys(object row, int value) => ((CannDS.CannRow)row).Keys = value;
        internal static void Dsq4Y6TebqusTHZxot9v(object row, int value) => ((CannDS.CannRow)row).Modifiers = value;
        internal static void SetCannRowLevel(object row, int value) => ((CannDS.CannRow)row).level = value;
        private static void SetEntryId(object a, int value) => ((CannItem)a).id = value;
        private static void SetEntryTitle(object a, object value) => ((CannItem)a).title = (string)value;
        private static void SetEntryCode(object a, object value) => ((CannItem)a).code = (string)value;
        private static void SetEntryHtml(object a, object value) => ((CannItem)a).html = (string)value;
        private static void SetEntryParentId(object a, int value) => ((CannItem)a).parentid = value;
        private static void SetEntryKeys(object a, int value) => ((CannItem)a).Keys = value;
        private static void SetEntryModifiers(object a, int value) => ((CannItem)a).Modifiers = value;
        private static void SetEntryLevel(object a, int value) => ((CannItem)a).level = value;
        private static int ymgBOnTeAwBtaAdicLgo(object a) => ((CannItem)a).id;
        private static object GetEntryTitle(object a) => ((CannItem)a).title;
        private static object GetEntryHtml(object a) => ((CannItem)a).html;
        private static int GetEntryParentId(object a) => ((CannItem)a).parentid;
        private static int GetEntryKeys(object a) => ((CannItem)a).Keys;
        private static int GetEntryModifiers(object a) => ((CannItem)a).Modifiers;
        private static int GetEntryCount(object list) => ((ICollection)list).Count;
    }
}
