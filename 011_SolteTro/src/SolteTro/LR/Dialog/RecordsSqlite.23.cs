/*
 * Provides one-line static wrappers for the RecordsSqlite form. Each wrapper casts untyped object
 * arguments to a concrete WinForms, drawing, settings or string type, then does a single property
 * read or write, indexer lookup or method call. Callers hold these values as object, so the
 * wrappers that take object parameters are where the real type is checked: a wrong type throws
 * InvalidCastException at the cast, and a null receiver throws NullReferenceException at the
 * member access. The class keeps no fields and needs no call order, except that the enumerator
 * must be advanced before its current element is read. The numbered resource getters, the shared
 * getters, the date conversion and the draw-record lookup pass straight through to ResourceTable,
 * common, CheckData and DrawRecord.
 */
namespace SolteTro.LR.Dialog
{
    using SolteTro;
    using SolteTro.LR;
    using SolteTro.LR.feydj;
    using SolteTro.LR.Properties;
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Layout;

    public partial class RecordsSqlite : Form
    {
        /// <summary>
        /// The value stays decimal here; DecimalToInt narrows it when an int is needed.
        /// </summary>
        internal static decimal GetNumericUpDownValue(object a)
        {
            return ((NumericUpDown)a).Value;
        }

        /// <summary>
        /// Each GetResourceNN returns the matching ResourceTable.ResourceNN result with the same
        /// number, unchanged, typed as object so the caller casts it.
        /// </summary>
        internal static object GetResource01()
        {
            return ResourceTable.Resource01();
        }

        internal static object GetResource02()
        {
            return ResourceTable.Resource02();
        }

        /// <summary>
        /// The owner must implement IWin32Window, which any Form or Control does; the result is the
        /// button the user pressed.
        /// </summary>
        internal static DialogResult ShowMessageBox(object a, object b, object c, MessageBoxButtons d, MessageBoxIcon e, MessageBoxDefaultButton f)
        {
            return MessageBox.Show((IWin32Window)a, (string)b, (string)c, d, e, f);
        }

        internal static object GetResource03()
        {
            return ResourceTable.Resource03();
        }

        /// <summary>
        /// RowIndex is -1 when the event comes from a column header, so check it before passing it
        /// to GetRowAt, whose indexer throws ArgumentOutOfRangeException for -1.
        /// </summary>
        internal static int GetCellEventRowIndex(object a)
        {
            return ((DataGridViewCellEventArgs)a).RowIndex;
        }

        /// <summary>
        /// ColumnIndex is -1 for the row header column, so the same check applies before
        /// GetColumnAt.
        /// </summary>
        internal static int GetCellEventColumnIndex(object a)
        {
            return ((DataGridViewCellEventArgs)a).ColumnIndex;
        }

        /// <summary>
        /// The int indexer selects by position in the collection, not by on-screen DisplayIndex, so
        /// reordered columns keep their index here.
        /// </summary>
        internal static object GetColumnAt(object a, int b)
        {
            return ((DataGridViewColumnCollection)a)[b];
        }

        /// <summary>
        /// GetGridRows, GetRowAt, GetRowCells and GetCellAt chain from grid to a single cell; for
        /// example, GetCellAt(GetRowCells(GetRowAt(rows, 2)), 0) reaches the first column of the
        /// third row.
        /// </summary>
        internal static object GetGridRows(object a)
        {
            return ((DataGridView)a).Rows;
        }

        internal static object GetRowAt(object a, int b)
        {
            return ((DataGridViewRowCollection)a)[b];
        }

        internal static object GetRowCells(object a)
        {
            return ((DataGridViewRow)a).Cells;
        }

        internal static object GetCellAt(object a, int b)
        {
            return ((DataGridViewCellCollection)a)[b];
        }

        /// <summary>
        /// FormattedValue is the display form after cell formatting, while GetCellValue returns the
        /// raw stored object. For a number stored as 5 with format "N2", this gives "5.00" and
        /// GetCellValue gives 5.
        /// </summary>
        internal static object GetCellFormattedValue(object a)
        {
            return ((DataGridViewCell)a).FormattedValue;
        }

        internal static object GetCellValue(object a)
        {
            return ((DataGridViewCell)a).Value;
        }

        internal static object GetSharedObject()
        {
            return common.GetSharedObject();
        }

        /// <summary>
        /// A non-string b throws at the cast, while a null b is stored as null.
        /// </summary>
        internal static void SetStatname(object a, object b)
        {
            ((Settings)a).Statname = (string)b;
        }

        internal static Size GetFormClientSize(object a)
        {
            return ((Form)a).ClientSize;
        }

        internal static void SetSplitterDistance(object a, int b)
        {
            ((SplitContainer)a).SplitterDistance = b;
        }

        /// <summary>
        /// Raises the item's Click event as if the user had clicked it, so any handlers attached
        /// through AddClickHandler run.
        /// </summary>
        internal static void PerformItemClick(object a)
        {
            ((ToolStripItem)a).PerformClick();
        }

        /// <summary>
        /// ToUpper uses the current culture, so the result can differ between machines; under
        /// Turkish culture "i" becomes "İ".
        /// </summary>
        internal static object ToUpperText(object a)
        {
            return ((string)a).ToUpper();
        }

        /// <summary>
        /// These indices are those of the cell being formatted and can be used with GetCellByName
        /// or GetGridCell to read neighbouring values of the same row.
        /// </summary>
        internal static int GetFormattingRowIndex(object a)
        {
            return ((DataGridViewCellFormattingEventArgs)a).RowIndex;
        }

        internal static int GetFormattingColumnIndex(object a)
        {
            return ((DataGridViewCellFormattingEventArgs)a).ColumnIndex;
        }

        /// <summary>
        /// ConvertEventArgs comes from Binding Format or Parse; replacing Value through
        /// SetConvertValue changes what the binding shows or writes back.
        /// </summary>
        internal static object GetConvertValue(object a)
        {
            return ((ConvertEventArgs)a).Value;
        }

        internal static void SetConvertValue(object a, object b)
        {
            ((ConvertEventArgs)a).Value = b;
        }

        /// <summary>
        /// Looks the cell up by column name rather than position. A name that matches no column
        /// throws ArgumentException.
        /// </summary>
        internal static object GetCellByName(object a, object b)
        {
            return ((DataGridViewCellCollection)a)[(string)b];
        }

        /// <summary>
        /// Passes the value straight to CheckData.local_DateTime and returns its result unchanged.
        /// </summary>
        internal static DateTime ToLocalDateTime(DateTime t)
        {
            return CheckData.local_DateTime(t);
        }

        internal static object GetFormattingCellStyle(object a)
        {
            return ((DataGridViewCellFormattingEventArgs)a).CellStyle;
        }

        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        /// <summary>
        /// Setting ForeColor on the formatting style affects only how this cell is drawn, not the
        /// column's default style.
        /// </summary>
        internal static void SetStyleForeColor(object a, Color b)
        {
            ((DataGridViewCellStyle)a).ForeColor = b;
        }

        internal static object GetStyleFont(object a)
        {
            return ((DataGridViewCellStyle)a).Font;
        }

        internal static void SetStyleFont(object a, object b)
        {
            ((DataGridViewCellStyle)a).Font = (Font)b;
        }

        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        internal static object GetResource04()
        {
            return ResourceTable.Resource04();
        }

        internal static object GetHandCursor()
        {
            return Cursors.Hand;
        }

        /// <summary>
        /// Removes c characters starting at b; "abcdef" with b=1, c=2 gives "adef". A negative
        /// argument or b+c beyond the length throws ArgumentOutOfRangeException.
        /// </summary>
        internal static object RemoveText(object a, int b, int c)
        {
            return ((string)a).Remove(b, c);
        }

        internal static void SetControlLocation(object a, Point b)
        {
            ((Control)a).Location = b;
        }

        internal static void SetControlWidth(object a, int b)
        {
            ((Control)a).Width = b;
        }

        /// <summary>
        /// This and the other Historyfeydj setters only write the named member on the instance
        /// passed in.
        /// </summary>
        internal static void SetRbCIDChecked(object a, bool value)
        {
            ((Historyfeydj)a).rbCIDChecked = value;
        }

        internal static void SetBtnSetRulesEnable(object a, bool value)
        {
            ((Historyfeydj)a).btnSetRulesEnable = value;
        }

        /// <summary>
        /// The value includes the time of day, so comparing two pickers that show the same date can
        /// still differ.
        /// </summary>
        internal static DateTime GetPickerValue(object a)
        {
            return ((DateTimePicker)a).Value;
        }

        internal static void SetRbIPChecked(object a, bool value)
        {
            ((Historyfeydj)a).rbIPChecked = value;
        }

        internal static object GetControlParent(object a)
        {
            return ((Control)a).Parent;
        }

        internal static object GetControlControls(object a)
        {
            return ((Control)a).Controls;
        }

        /// <summary>
        /// Together with GetControlParent, GetControlControls, GetPanel1 and AddControl, this lets
        /// a caller detach a control from its parent and place it in a split container's first
        /// panel.
        /// </summary>
        internal static void RemoveControl(object a, object b)
        {
            ((Control.ControlCollection)a).Remove((Control)b);
        }

        internal static object GetPanel1(object a)
        {
            return ((SplitContainer)a).Panel1;
        }

        internal static void AddControl(object a, object b)
        {
            ((Control.ControlCollection)a).Add((Control)b);
        }

        /// <summary>
        /// Valid indices run from 0 to GetComboItemCount minus 1; the item must be an
        /// ImageComboItem before GetImageIndex or GetImageComboItemText is applied.
        /// </summary>
        internal static object GetComboItemAt(object a, int b)
        {
            return ((ComboBox.ObjectCollection)a)[b];
        }

        internal static int GetImageIndex(object a)
        {
            return ((ImageComboItem)a).ImageIndex;
        }

        internal static void SetComboSelectedItem(object a, object b)
        {
            ((ComboBox)a).SelectedItem = b;
        }

        internal static int GetComboItemCount(object a)
        {
            return ((ComboBox.ObjectCollection)a).Count;
        }

        /// <summary>
        /// Returns -1 when nothing is selected, so callers must check it before using it as an item
        /// index.
        /// </summary>
        internal static int GetSelectedIndex(object a)
        {
            return ((ListControl)a).SelectedIndex;
        }

        internal static object GetComboSelectedItem(object a)
        {
            return ((ComboBox)a).SelectedItem;
        }

        internal static object GetImageComboItemText(object a)
        {
            return ((ImageComboItem)a).Text;
        }

        internal static object GetDrawRecordItem(int a)
        {
            return DrawRecord.GetItem(a);
        }

        internal static int GetPaintingColumnIndex(object a)
        {
            return ((DataGridViewCellPaintingEventArgs)a).ColumnIndex;
        }

        internal static object GetColumnName(object a)
        {
            return ((DataGridViewColumn)a).Name;
        }

        internal static int GetPaintingRowIndex(object a)
        {
            return ((DataGridViewCellPaintingEventArgs)a).RowIndex;
        }

        internal static object GetPaintingValue(object a)
        {
            return ((DataGridViewCellPaintingEventArgs)a).Value;
        }

        /// <summary>
        /// Indexes the grid by column name and row index together, so one call replaces the Rows,
        /// row and Cells steps.
        /// </summary>
        internal static object GetGridCell(object a, object b, int c)
        {
            return ((DataGridView)a)[(string)b, c];
        }

        internal static Rectangle GetPaintingCellBounds(object a)
        {
            return ((DataGridViewCellPaintingEventArgs)a).CellBounds;
        }

        /// <summary>
        /// The bool tells the grid whether to paint the selection background, so a selected cell
        /// keeps its highlight under custom drawing.
        /// </summary>
        internal static void PaintCellBackground(object a, Rectangle b, bool c)
        {
            ((DataGridViewCellPaintingEventArgs)a).PaintBackground(b, c);
        }

        internal static object GetPaintingGraphics(object a)
        {
            return ((DataGridViewCellPaintingEventArgs)a).Graphics;
        }

        /// <summary>
        /// The image is scaled to the given width and height at position (c, d); a 32x32 image
        /// drawn with 16, 16 is halved.
        /// </summary>
        internal static void DrawImage(object a, object b, int c, int d, int e, int f)
        {
            ((Graphics)a).DrawImage((Image)b, c, d, e, f);
        }

        internal static object GetPaintingCellStyle(object a)
        {
            return ((DataGridViewCellPaintingEventArgs)a).CellStyle;
        }

        internal static Color GetStyleForeColor(object a)
        {
            return ((DataGridViewCellStyle)a).ForeColor;
        }

        internal static object GetDefaultStringFormat()
        {
            return StringFormat.GenericDefault;
        }

        /// <summary>
        /// The position (e, f) is the top-left corner of the text layout in the cell's Graphics
        /// coordinates.
        /// </summary>
        internal static void DrawText(object a, object b, object c, object d, float e, float f, object g)
        {
            ((Graphics)a).DrawString((string)b, (Font)c, (Brush)d, e, f, (StringFormat)g);
        }

        /// <summary>
        /// Setting Handled to true in a CellPainting handler stops the grid's own painting for that
        /// cell; without it, the default drawing would cover the custom background, image and text.
        /// </summary>
        internal static void SetHandled(object a, bool b)
        {
            ((HandledEventArgs)a).Handled = b;
        }

        internal static object GetChatkindBest(object a)
        {
            return ((Settings)a).Chatkind_Best;
        }

        /// <summary>
        /// The cast truncates toward zero, so 3.7 gives 3 and -3.7 gives -3. A value outside the
        /// int range throws OverflowException.
        /// </summary>
        internal static int DecimalToInt(decimal a)
        {
            return (int)a;
        }

        internal static object GetChatkindGood(object a)
        {
            return ((Settings)a).Chatkind_Good;
        }

        internal static object GetChatkindNormal(object a)
        {
            return ((Settings)a).Chatkind_Normal;
        }

        internal static object GetResource05()
        {
            return ResourceTable.Resource05();
        }

        internal static object GetResource06()
        {
            return ResourceTable.Resource06();
        }

        internal static object GetResource07()
        {
            return ResourceTable.Resource07();
        }

        internal static object GetSharedValue()
        {
            return common.GetSharedValue();
        }

        internal static object GetResource08()
        {
            return ResourceTable.Resource08();
        }

        internal static object GetResource09()
        {
            return ResourceTable.Resource09();
        }

        internal static object GetResource10()
        {
            return ResourceTable.Resource10();
        }

        internal static object GetResource11()
        {
            return ResourceTable.Resource11();
        }

        internal static object GetResource12()
        {
            return ResourceTable.Resource12();
        }

        internal static object GetResource13()
        {
            return ResourceTable.Resource13();
        }

        internal static object GetResource14()
        {
            return ResourceTable.Resource14();
        }

        internal static object GetResource15()
        {
            return ResourceTable.Resource15();
        }

        internal static object GetResource16()
        {
            return ResourceTable.Resource16();
        }

        internal static object GetResource17()
        {
            return ResourceTable.Resource17();
        }

        internal static object GetResource18()
        {
            return ResourceTable.Resource18();
        }

        internal static object GetResource19()
        {
            return ResourceTable.Resource19();
        }

        internal static object GetResource20()
        {
            return ResourceTable.Resource20();
        }

        internal static object GetResource21()
        {
            return ResourceTable.Resource21();
        }

        internal static object GetResource22()
        {
            return ResourceTable.Resource22();
        }

        internal static object GetResource23()
        {
            return ResourceTable.Resource23();
        }

        internal static object GetResource24()
        {
            return ResourceTable.Resource24();
        }

        internal static object GetStatname(object a)
        {
            return ((Settings)a).Statname;
        }

        internal static object GetResource25()
        {
            return ResourceTable.Resource25();
        }

        internal static object GetResource26()
        {
            return ResourceTable.Resource26();
        }

        internal static object GetResource27()
        {
            return ResourceTable.Resource27();
        }

        internal static object GetResource28()
        {
            return ResourceTable.Resource28();
        }

        internal static object GetStatCols(object a)
        {
            return ((Settings)a).StatCols;
        }

        /// <summary>
        /// After removal, later items move down one place, so removing by ascending index in a loop
        /// skips every other item.
        /// </summary>
        internal static void RemoveToolStripItemAt(object a, int b)
        {
            ((ToolStripItemCollection)a).RemoveAt(b);
        }

        /// <summary>
        /// ToolStripItemCollection derives from ArrangedElementCollection, so this can count the
        /// items of a menu.
        /// </summary>
        internal static int GetElementCount(object a)
        {
            return ((ArrangedElementCollection)a).Count;
        }

        /// <summary>
        /// The enumerator starts before the first string; MoveNext must return true before
        /// GetEnumeratorCurrent is read, or Current throws InvalidOperationException.
        /// </summary>
        internal static object GetStringEnumerator(object a)
        {
            return ((StringCollection)a).GetEnumerator();
        }

        internal static object GetEnumeratorCurrent(object a)
        {
            return ((StringEnumerator)a).Current;
        }

        /// <summary>
        /// Tag holds any object with the item, so a click handler can read back which value the
        /// item stands for.
        /// </summary>
        internal static void SetItemTag(object a, object b)
        {
            ((ToolStripItem)a).Tag = b;
        }

        internal static void SetMenuItemChecked(object a, bool b)
        {
            ((ToolStripMenuItem)a).Checked = b;
        }

        /// <summary>
        /// Attaching the same handler twice makes it run twice per click, because += does not check
        /// for duplicates.
        /// </summary>
        internal static void AddClickHandler(object a, object b)
        {
            ((ToolStripItem)a).Click += (EventHandler)b;
        }
    }
}
