// MainFrm's own helper wrappers that its pieces call and no MainFrm file holds, joined from the other version of the
// window (MainForm2) and from the same wrappers in the part's other classes; and MainForm2's NSendData.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR.Properties;

namespace SolteTro.LR
{
    public partial class MainFrm
    {
        /// <summary>An icon name with its display text.</summary>
        protected struct IconInfo
        {
            public string IconName;
            public string IconText;
        }

        /// <summary>Outgoing message HTML with its table of pictures.</summary>
        public struct NSendData
        {
            public string html;
            public Hashtable smailpic;
        }

        internal static void AcceptRowChanges(object sender)
        {
            ((System.Data.DataRow)sender).AcceptChanges();
        }
        internal static int AddListItem(object items, object item)
        {
            return ((ListBox.ObjectCollection)items).Add(item);
        }
        internal static int AddToArrayList(object list, object item) => ((ArrayList)list).Add(item);
        internal static bool AreStringsEqual(object left, object right)
        {
            // Ordinal, case-sensitive comparison; two nulls count as equal.
            return (string)left == (string)right;
        }
        internal static bool ArrayListContains(object a, object b) => ((ArrayList)a).Contains(b);
        internal static int CheckInt(object value)
        {
            return SolteTro.CheckData.Check_Int(value);
        }
        internal static int CompareStrings(object first, object second) {
            // The comparison is culture-sensitive and uses the current culture. A null sorts before
            // any string, and two nulls compare equal, so this never throws on null.
            return string.Compare((string)first, (string)second);
        }
        internal static object CreateGraphicsFromImage(object a)
        {
            // Throws for images with an indexed pixel format; pair every result with
            // DisposeGraphics.
            return Graphics.FromImage((Image)a);
        }
        internal static object CreateTextFile(object path)
        {
            // This overwrites any existing file and writes UTF-8. Text stays buffered until
            // CloseWriter runs, so every path that opens a writer must also close it.
            return System.IO.File.CreateText((string)path);
        }
        internal static void DisposeGraphics(object a) => ((Graphics)a).Dispose();
        internal static void DrawImageAt(object a, object b, int c, int d) => ((Graphics)a).DrawImage((Image)b, c, d);
        internal static bool EndsWithText(object a, object b) => ((string)(a)).EndsWith((string)(b));
        internal static void EnsureNodeVisible(object a) => ((Node)a).EnsureVisible();
        internal static void ExitApplication()
        {
            // Exit asks all message loops to end and closes the forms, but it does not stop other
            // threads.
            System.Windows.Forms.Application.Exit();
        }
        internal static int FindGridRow(object a, object b, int c, int d, bool e) => ((C1FlexGridBase)a).FindRow(b, c, d, e);
        internal static object GetArrayEnumerator(object array)
        {
            return ((Array)array).GetEnumerator();
        }
        internal static Color GetBlueColor() { return Color.Blue; }
        internal static object GetCellStyleName(object a) => ((C1.Win.C1FlexGrid.CellStyle)a).Name;
        internal static int GetChatlistFilter(object a) => ((Settings)a).ChatlistFilter;
        internal static int GetChatlistFilterHideNoMsg(object a) => ((Settings)a).ChatlistFilterHideNoMsg;
        internal static object GetChatlistNodeShow(object a) => ((Settings)a).ChatlistNode_Show;
        internal static bool GetCheckLeave(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).CheckLeave;
        }
        internal static object GetComboItems(object comboBox)
        {
            // Returns the live ObjectCollection, not a copy. Changes made through it show up in
            // the combo box at once.
            return ((System.Windows.Forms.ComboBox)comboBox).Items;
        }
        internal static System.IntPtr GetControlHandle(object a) => ((System.Windows.Forms.Control)a).Handle;
        internal static DateTime GetCurrentTime()
        {
            // Local wall-clock time, not UTC. Comparisons against it (such as with IsBeforeTime)
            // assume the other side is local too.
            return DateTime.Now;
        }
        internal static object GetDataRows(object a)
        {
            return ((DataTable)a).Rows;
        }
        internal static object GetEnumValues(Type enumType)
        {
            return Enum.GetValues(enumType);
        }
        internal static object GetEnumeratorCurrent(object enumerator) => ((System.Collections.IEnumerator)enumerator).Current;
        internal static object GetExceptionMessage(object exception) => ((System.Exception)exception).Message;
        internal static System.Drawing.Color GetGreenColor()
        {
            return System.Drawing.Color.Green;
        }
        internal static object GetGridCellStyle(object a, int b, int c) => ((C1FlexGridBase)a).GetCellStyle(b, c);
        internal static object GetJpegFormat()
        {
            return System.Drawing.Imaging.ImageFormat.Jpeg;
        }
        internal static object GetLanguage(object a)
        {
            return ((SolteTro.LR.Properties.Settings)a).lng;
        }
        internal static object GetNameValue(object a, object b) => ((System.Collections.Specialized.NameValueCollection) a)[(string) b];
        internal static object GetNodeData(object a) => ((Node)a).Data;
        internal static object GetNodeRow(object a) => ((Node)a).Row;
        internal static int GetRowColIndex(object a) => ((RowCol)a).Index;
        internal static TimeSpan GetTimeDifference(DateTime first, DateTime second)
        {
            return first - second;
        }
        internal static int GetTransferTimeout(object a) => ((Settings)a).Transfer_Timeout;
        internal static FormWindowState GetWindowState(object a) => ((Form)a).WindowState;
        internal static bool IsControlVisible(object a) => ((Control)a).Visible;
        internal static bool IsEarlierThan(System.DateTime a,System.DateTime b) { return a<b; }
        internal static bool IsEmptyString(object a)
        {
            // Both null and "" count as empty here.
            return string.IsNullOrEmpty((string)a);
        }
        internal static bool IsEmptyText(object text)
        {
            // True for both null and "", so callers cannot tell an unset value from an empty one.
            return string.IsNullOrEmpty((string)text);
        }
        internal static bool IsNullOrEmptyString(object a) {
            return string.IsNullOrEmpty((string)a);
        }
        internal static bool IsToolItemVisible(object item)
        {
            return ((ToolStripItem)item).Visible;
        }
        internal static bool MoveEnumeratorNext(object a) {
            return ((global::System.Collections.IEnumerator)(a)).MoveNext();
        }
        internal static void RemoveGridNode(object a) => ((Node)a).RemoveNode();
        internal static void RunBackgroundWorker(object worker) => ((BackgroundWorker)worker).RunWorkerAsync();
        internal static void SelectNode(object a) => ((Node)a).Select();
        internal static void SendKeysText(object keys)
        {
            SendKeys.Send((string)keys);
        }
        internal static void SetBrowserDocumentText(object o, object o2) { ((WebBrowser)o).DocumentText = (string)o2; }
        internal static void SetCancelFlag(object a, bool b) => ((System.ComponentModel.CancelEventArgs)a).Cancel = b;
        internal static void SetClipboardData(object data)
        {
            // The single-argument SetDataObject does not keep the data after this process exits.
            // The call needs an STA thread, and it throws ExternalException while another program
            // holds the clipboard open.
            System.Windows.Forms.Clipboard.SetDataObject(data);
        }
        internal static void SetColumnCaption(object a, object b)
        {
            ((Column)a).Caption = (string)b;
        }
        internal static void SetControlFont(object o, object f) { ((Control)o).Font = (Font)f; }
        internal static void SetControlSize(object a, Size b)
        {
            ((Control) a).Size = b;
        }
        internal static void SetDisplayMember(object control, object member)
        {
            ((ListControl)control).DisplayMember = (string)member;
        }
        internal static void SetFormIcon(object form, object value) { ((Form)form).Icon = (System.Drawing.Icon)value; }
        internal static void SetFormOpacity(object form, double opacity) => ((System.Windows.Forms.Form)form).Opacity = opacity;
        internal static void SetFormTopMost(object o, bool b) { ((Form)o).TopMost = b; }
        internal static void SetGridCellStyle(object a, int b, int c, object d) => ((C1FlexGridBase)a).SetCellStyle(b, c, (C1.Win.C1FlexGrid.CellStyle)d);
        internal static void SetGridRedraw(object a, bool b) => ((C1FlexGridBase)a).Redraw = b;
        internal static void SetMenuItemChecked(object o, bool b) { ((ToolStripMenuItem)o).Checked = b; }
        internal static void SetNodeData(object a, object b) => ((Node)a).Data = b;
        internal static void SetNodeExpanded(object a, bool b) => ((Node)a).Expanded = b;
        internal static void SetNodeImage(object a, object b) => ((Node)a).Image = (Image)b;
        internal static void SetNodeKey(object a, object b) => ((Node)a).Key = b;
        internal static void SetNodeLevel(object a, int b) => ((Node)a).Level = b;
        internal static void SetRowColStyle(object a, object b) => ((RowCol)a).Style = (C1.Win.C1FlexGrid.CellStyle)b;
        internal static void SetRowColUserData(object a, object b) => ((RowCol)a).UserData = b;
        internal static void SetSelectedIndex(object a, int b) => ((System.Windows.Forms.ListControl)a).SelectedIndex = b;
        internal static void SetShortcutKeyDisplayString(object a, object b)
        {
            checked
            {
                ((ToolStripMenuItem)a).ShortcutKeyDisplayString = (string)b;
            }
        }
        internal static void SetToolStripItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }
        internal static void SetToolStripItemVisible(object item, bool visible)
        {
            ((ToolStripItem)item).Visible = visible;
        }
        internal static void SetValueMember(object control, object member)
        {
            ((ListControl)control).ValueMember = (string)member;
        }
        internal static DialogResult ShowDialogWithOwner(object form, object owner)
        {
            return ((Form)form).ShowDialog((IWin32Window)owner);
        }
        internal static Boolean StringEquals(Object a, Object b)
        {
            return (String)a == (String)b;
        }
        internal static bool StringNotEquals(object a, object b)
        {
            return (string)a != (string)b;
        }
        internal static object ToLowerText(object a)
        {
            // ToLower uses the current culture, so a Turkish locale maps "I" to a dotless i.
            // Comparisons built on this may differ between machines.
            return ((string)a).ToLower();
        }
        internal static object UrlDecodeText(object a) { return System.Web.HttpUtility.UrlDecode((string)a); }
        // Wrappers written from their callers in MainFrm's pieces.
        internal static int GetChildCount(object node) => ((Node)node).Children;
        internal static object GetNodeByType(object node, NodeTypeEnum type) => ((Node)node).GetNode(type);
        internal static object AddGridNode(object node, NodeTypeEnum type, object data) => ((Node)node).AddNode(type, data);
        internal static void ShowWithOwner(object form, object owner) => ((Form)form).Show((IWin32Window)owner);
        internal static object GetGridCellValue(object grid, int row, int col) => ((C1FlexGridBase)grid)[row, col];
        internal static void SetGridCellValue(object grid, int row, int col, object value) => ((C1FlexGridBase)grid)[row, col] = value;
        internal static int GetRowColCount(object rows) => ((RowCollection)rows).Count;
        internal static void SetRowIsNode(object row, bool value) => ((Row)row).IsNode = value;
        internal static object AddGridRow(object rows) => ((RowCollection)rows).Add();
        internal static object GetGridStyles(object grid) => ((C1FlexGridBase)grid).Styles;
        internal static object GetCellStyleByName(object styles, object name) => ((CellStyleCollection)styles)[(string)name];
        internal static object GetCellStyleByKind(object styles, CellStyleEnum kind) => ((CellStyleCollection)styles)[kind];
        internal static object AddCellStyle(object styles, object name) => ((CellStyleCollection)styles).Add((string)name);
        internal static int FindGridRowByText(object grid, object text, int start, int col, bool caseSensitive, bool fullMatch, bool wrap) => ((C1FlexGridBase)grid).FindRow((string)text, start, col, caseSensitive, fullMatch, wrap);
        internal static bool GetToolStripItemEnabled(object item) => ((ToolStripItem)item).Enabled;
        internal static void ShowControlInstance(object control) => ((Control)control).Show();
        internal static bool IsBlankText(object text) => string.IsNullOrWhiteSpace((string)text);
        internal static void SetTrayText(object icon, object text) => ((NotifyIcon)icon).Text = (string)text;
        internal static void SetTrayIcon(object icon, object value) => ((NotifyIcon)icon).Icon = (Icon)value;
        internal static void WriteTextLine2(object writer, object text) => ((System.IO.TextWriter)writer).WriteLine((string)text);
        internal static object IconToBitmap(object icon) => ((Icon)icon).ToBitmap();
        internal static object GetSyncContext() => System.Threading.SynchronizationContext.Current;
        internal object GetOwnedForms2(object form) => ((Form)form).OwnedForms;
        internal static void __printdebuginfo(string text) => DebugLogger.debug(text);

        System.Threading.SynchronizationContext syncContext;
        int splitterDistance, savedRowIndex, savedColumnCount;
        bool isLocked, inviteWaiting, shutdownRequested;
        DateTime lastCheckTime;
        string currentPage;
    }
}
