/*
 * Static helpers of the ViewNote_FW form. Each takes its arguments typed as object, casts them to
 * a concrete type and makes one call or property access, reaching grid, combo box, binding source,
 * spreadsheet helper and keyword dialog members without typed references. Every helper is marked
 * NoInlining, so it stays a separate call and is never folded into its caller. None keeps state.
 * An argument of the wrong type makes its cast throw InvalidCastException, and a null target
 * object makes the member access throw NullReferenceException.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using SolteTro.LR.Model;
using C1.C1Zip;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote_FW : Form
    {
        /// <summary>
        /// Processes pending window messages on the calling thread, so the form can repaint and
        /// take input during long work. Event handlers can run re-entrantly inside this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DoEvents()
        {
            System.Windows.Forms.Application.DoEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRuntimeObject1()
        {
            return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.QO1Sh7YBYJL();
        }

        /// <summary>
        /// When the grid allows users to add rows, the count includes the empty new-row
        /// placeholder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRowCount(object rows)
            => ((System.Windows.Forms.DataGridViewRowCollection)rows).Count;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object collection)
            => ((System.Windows.Forms.BaseCollection)collection).Count;

        /// <summary>
        /// A non-string name throws on the cast, while a null name passes through as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSaveFile(object helper, object fileName)
            => ((NPOIHelper)helper).SaveFile = (string)fileName;

        /// <summary>
        /// Works for both rows and columns, since both derive from DataGridViewBand.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBandVisible(object band)
            => ((System.Windows.Forms.DataGridViewBand)band).Visible;

        /// <summary>
        /// Returns an empty string for a column not bound to a data field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataPropertyName(object column)
            => ((System.Windows.Forms.DataGridViewColumn)column).DataPropertyName;

        /// <summary>
        /// Uses a culture-sensitive comparison. The result is negative, zero or positive; for
        /// example, "a" against "b" gives a negative number. A null string sorts before any
        /// non-null string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareStrings(object left, object right)
            => string.Compare((string)left, (string)right);

        /// <summary>
        /// The value is cast to string, so numbers and dates must be converted to text before they
        /// are passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteToCell(object helper, object sheetName, int row, int col, object value)
            => ((NPOIHelper)helper).WriteToCell((string)sheetName, row, col, (string)value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDefaultColumnWidth(object helper, object sheetName, int width)
            => ((NPOIHelper)helper).SetDefaultColumnWidth((string)sheetName, width);

        /// <summary>
        /// Gives the cell value after the column's formatting is applied, which is the text the
        /// user sees, not the raw bound value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormattedValue(object cell)
            => ((System.Windows.Forms.DataGridViewCell)cell).FormattedValue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveAsFile(object helper)
            => ((NPOIHelper)helper).SaveAsFile();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRuntimeObject2()
        {
            return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.hDPEZcDFcWS();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.DateTime GetPickerValue(object picker)
            => ((ToolStripDateTimePicker)picker).Value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.DateTime ToCnDateTime(System.DateTime t)
        {
            return CheckData.CN_DateTime(t);
        }

        /// <summary>
        /// Closing a form shown with ShowDialog ends the modal loop. Closing a modeless form also
        /// disposes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object form)
            => ((System.Windows.Forms.Form)form).Close();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRuntimeObject3()
        {
            return ayTbvMTnlAWL7GSOcR.R0pjwfseweC6ZWSOTU.f4agMLBmxM();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRuntimeObject4()
        {
            return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.RC2EZ4oqNMw();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRuntimeObject5()
        {
            return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.RCHShqG3fPy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRuntimeObject6()
        {
            return BThiWwHj8sFF833vfr.bZuCbI8SJFPbIpOV8P.MlMqe08imhA();
        }

        /// <summary>
        /// Returns the enumerator boxed as object, so the caller must cast it to IEnumerator before
        /// walking rows or tables.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object collection)
            => ((System.Data.InternalDataCollectionBase)collection).GetEnumerator();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ItemsContain(object items, object item)
            => ((System.Windows.Forms.ComboBox.ObjectCollection)items).Contains(item);

        /// <summary>
        /// Throws ArgumentOutOfRangeException if start plus length runs past the end of the text.
        /// For example, "abcdef" with 2 and 3 gives "cde".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringOf(object text, int start, int length)
            => ((string)text).Substring(start, length);

        /// <summary>
        /// Deletes count characters starting at start. For example, "abcdef" with 1 and 2 gives
        /// "adef".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RemoveFrom(object text, int start, int count)
            => ((string)text).Remove(start, count);

        /// <summary>
        /// Assigning a new source rebinds the list and can change the current selection, which
        /// raises the selection events.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataSource(object comboBox, object source)
            => ((System.Windows.Forms.ComboBox)comboBox).DataSource = source;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDisplayMember(object control, object member)
            => ((System.Windows.Forms.ListControl)control).DisplayMember = (string)member;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetValueMember(object control, object member)
            => ((System.Windows.Forms.ListControl)control).ValueMember = (string)member;

        /// <summary>
        /// Throws InvalidOperationException if ValueMember is empty, so the value member must be
        /// set before this is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedValue(object control, object value)
            => ((System.Windows.Forms.ListControl)control).SelectedValue = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedValue(object control)
            => ((System.Windows.Forms.ListControl)control).SelectedValue;

        /// <summary>
        /// The filter uses DataColumn expression syntax and only takes effect when the underlying
        /// list supports filtering. A null or empty string removes the filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilter(object bindingSource, object filter)
            => ((System.Windows.Forms.BindingSource)bindingSource).Filter = (string)filter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLikeSql(object text)
        {
            return CheckData.ToLikeSql((string)text);
        }

        /// <summary>
        /// The words must be a real string array; any other collection fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterWords(object dialog, object words)
            => ((frmFilterKeywords)dialog).FilterWords = (string[])words;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterValue(object dialog, int value)
            => ((frmFilterKeywords)dialog).FilterValue = value;

        /// <summary>
        /// Blocks until the dialog closes and returns its DialogResult. A form shown this way is
        /// hidden rather than disposed when it closes, so its getters can still be read afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowDialogOf(object form)
            => ((System.Windows.Forms.Form)form).ShowDialog();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFilterWords(object dialog)
            => ((frmFilterKeywords)dialog).GetFilterWords();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetFilterValue(object dialog)
            => ((frmFilterKeywords)dialog).GetFilterValue();
    }
}
