/*
 * Static adapters let callers that hold grid paint events, settings, collections and tool strip
 * items only as object reach the Windows Forms, GDI+, ADO.NET and settings members they need. Each
 * helper casts its arguments to one concrete type and forwards a single call or property access,
 * so an argument of the wrong type fails at the cast with an InvalidCastException. The
 * cell-painting helpers all expect a DataGridViewCellPaintingEventArgs and between them cover
 * reading a cell's index, value, bounds and style, painting its background, drawing an image or
 * text on its Graphics and setting Handled. No helper keeps state.
 */
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.DS;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm : Form
    {
        internal static int GetCellRowIndex(object e) => ((DataGridViewCellPaintingEventArgs)e).RowIndex;

        internal static int GetCellColumnIndex(object e) => ((DataGridViewCellPaintingEventArgs)e).ColumnIndex;

        internal static object GetCellValue(object e) => ((DataGridViewCellPaintingEventArgs)e).Value;

        /// <summary>
        /// Looks the cell up by column name through the DataGridView string indexer and returns the
        /// DataGridViewCell as object.
        /// </summary>
        internal static object GetGridCell(object grid, object columnName, int rowIndex) => ((DataGridView)grid)[(string)columnName, rowIndex];

        internal static Rectangle GetCellBounds(object e) => ((DataGridViewCellPaintingEventArgs)e).CellBounds;

        /// <summary>
        /// Passing true for cellsPaintSelectionBackground paints the selection back color when the
        /// cell is selected, and the normal back color otherwise.
        /// </summary>
        internal static void PaintCellBackground(object e, Rectangle clipBounds, bool cellsPaintSelectionBackground) => ((DataGridViewCellPaintingEventArgs)e).PaintBackground(clipBounds, cellsPaintSelectionBackground);

        internal static object GetPaintGraphics(object e) => ((DataGridViewCellPaintingEventArgs)e).Graphics;

        internal static void DrawCellImage(object graphics, object image, int x, int y, int width, int height) => ((Graphics)graphics).DrawImage((Image)image, x, y, width, height);

        internal static object GetCellStyle(object e) => ((DataGridViewCellPaintingEventArgs)e).CellStyle;

        internal static Color GetStyleForeColor(object style) => ((DataGridViewCellStyle)style).ForeColor;

        internal static object GetGenericStringFormat()
        {
            return StringFormat.GenericDefault;
        }

        internal static void DrawCellText(object graphics, object text, object font, object brush, float x, float y, object format) => ((Graphics)graphics).DrawString((string)text, (Font)font, (Brush)brush, x, y, (StringFormat)format);

        /// <summary>
        /// DataGridViewCellPaintingEventArgs derives from HandledEventArgs, so setting Handled to
        /// true here tells the grid to skip its own painting of the cell.
        /// </summary>
        internal static void SetEventHandled(object e, bool handled) => ((HandledEventArgs)e).Handled = handled;

        internal static object GetChatKindImageName(object publicData, object key) => ((PublicData)publicData).ChatKindImageName((string)key);

        internal static object DrawChatKind(object imageName)
        {
            return PublicData.drawchatkind((string)imageName);
        }

        internal static object GetBestChatKind(object settings) => ((SolteTro.LR.Properties.Settings)settings).Chatkind_Best;

        internal static int DecimalToInt(decimal value)
        {
            // The explicit conversion truncates toward zero, so 3.9m gives 3 and -3.9m gives -3,
            // and a value outside the Int32 range throws OverflowException.
            return (int)value;
        }

        internal static object GetGoodChatKind(object settings) => ((SolteTro.LR.Properties.Settings)settings).Chatkind_Good;

        internal static object GetNormalChatKind(object settings) => ((SolteTro.LR.Properties.Settings)settings).Chatkind_Normal;

        internal static object GetStatName(object settings) => ((SolteTro.LR.Properties.Settings)settings).Statname;

        internal static object GetHasChangedXstReportName(object settings) => ((SolteTro.LR.Properties.Settings)settings).HasChangedXSTReportName;

        /// <summary>
        /// The assignment changes only the in-memory settings; SaveSettings must run afterwards for
        /// the collection to persist.
        /// </summary>
        internal static void SetHasChangedXstReportName(object settings, object value) => ((SolteTro.LR.Properties.Settings)settings).HasChangedXSTReportName = (StringCollection)value;

        /// <summary>
        /// ToUpper uses the current culture's casing rules.
        /// </summary>
        internal static object ToUpperText(object text) => ((string)text).ToUpper();

        /// <summary>
        /// StringCollection.Contains compares case-sensitively, so "ab" does not match "AB".
        /// </summary>
        internal static bool ContainsString(object collection, object value) => ((StringCollection)collection).Contains((string)value);

        internal static object GetStatCols(object settings) => ((SolteTro.LR.Properties.Settings)settings).StatCols;

        /// <summary>
        /// The target array needs at least Count slots from index onward, otherwise CopyTo throws.
        /// </summary>
        internal static void CopyStringsTo(object collection, object array, int index) => ((StringCollection)collection).CopyTo((string[])array, index);

        internal static void ClearStrings(object collection) => ((StringCollection)collection).Clear();

        /// <summary>
        /// Returns the index of the new entry; duplicates are kept.
        /// </summary>
        internal static int AddString(object collection, object value) => ((StringCollection)collection).Add((string)value);

        internal static void SaveSettings(object settings) => ((SettingsBase)settings).Save();

        internal static void SetStatCols(object settings, object value) => ((SolteTro.LR.Properties.Settings)settings).StatCols = (StringCollection)value;

        internal static object GetDefaultColumnList()
        {
            return RecordsColumnFrm.GetDefaultList();
        }

        internal static object GetTexts(object dataSet) => ((TextDS)dataSet).texts;

        /// <summary>
        /// Accepts any ADO.NET collection deriving from InternalDataCollectionBase, such as a
        /// DataRowCollection.
        /// </summary>
        internal static object GetCollectionEnumerator(object collection) => ((InternalDataCollectionBase)collection).GetEnumerator();

        /// <summary>
        /// Reads the field by column ordinal; an ordinal outside the table's columns throws.
        /// </summary>
        internal static object GetRowValue(object row, int columnIndex) => ((DataRow)row)[columnIndex];

        /// <summary>
        /// Later items shift down by one, so indices taken before the removal no longer point at
        /// the same items.
        /// </summary>
        internal static void RemoveToolStripItemAt(object items, int index) => ((ToolStripItemCollection)items).RemoveAt(index);

        /// <summary>
        /// ArrangedElementCollection is the base of ToolStripItemCollection, so tool strip item
        /// lists can be counted here.
        /// </summary>
        internal static int GetArrangedElementCount(object collection) => ((ArrangedElementCollection)collection).Count;

        internal static object GetStringEnumerator(object collection) => ((StringCollection)collection).GetEnumerator();

        /// <summary>
        /// Current is valid only after MoveNextString has returned true.
        /// </summary>
        internal static object GetCurrentString(object enumerator) => ((StringEnumerator)enumerator).Current;

        internal static void SetToolStripItemTag(object item, object tag) => ((ToolStripItem)item).Tag = tag;

        internal static void SetMenuItemChecked(object item, bool isChecked) => ((ToolStripMenuItem)item).Checked = isChecked;

        internal static bool MoveNextString(object enumerator) => ((StringEnumerator)enumerator).MoveNext();

        /// <summary>
        /// Setting DisplayIndex changes only the on-screen order; the grid renumbers the other
        /// columns' display indices to make room.
        /// </summary>
        internal static void SetColumnDisplayIndex(object column, int displayIndex) => ((DataGridViewColumn)column).DisplayIndex = displayIndex;

        internal static void SetBandVisible(object band, bool visible) => ((DataGridViewBand)band).Visible = visible;

        internal static object GetToolStripItemAt(object items, int index) => ((ToolStripItemCollection)items)[index];

        internal static object GetToolStripItemTag(object item) => ((ToolStripItem)item).Tag;

        /// <summary>
        /// Returns -1 when no entry is selected.
        /// </summary>
        internal static int GetComboSelectedIndex(object comboBox) => ((ToolStripComboBox)comboBox).SelectedIndex;

        internal static object TrimText(object text) => ((string)text).Trim();

        /// <summary>
        /// AppendFormat returns the same builder, and the format may refer only to placeholder {0},
        /// since any higher index throws FormatException.
        /// </summary>
        internal static object AppendFormattedText2(object builder, object format, object arg) => ((StringBuilder)builder).AppendFormat((string)format, arg);
    }
}
