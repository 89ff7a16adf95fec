/*
 * Static helpers that ViewNoteFrm code calls in place of direct member access, taking loosely
 * typed object arguments and casting them to the concrete type before forwarding the call. They
 * cover WinForms controls and dialogs, string slicing, date formatting, and lookups through
 * NavigationStore.ConfigProvider, CacheServices, AccountServices and DataHelpers. Each one carries
 * NoInlining, so the JIT keeps it as a separate call. Every cast runs before the forwarded member,
 * so a wrong argument type throws InvalidCastException, and a null control or string reaches the
 * member call and throws there.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;

using System.Windows.Forms;
using System.Media;
using System.Drawing;

using Microsoft.Win32;

using System.Web.Services.Description;
using System.Runtime.CompilerServices;
using System.Web.Services.Protocols;
using C1.Win.C1FlexGrid;
using System.Linq;
using Newtonsoft.Json;
using LiveReception;
using C1.C1Zip;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNoteFrm : Form
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this body into its callers; the same holds for
        /// each helper below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatDateTime(DateTime t, object format)
        {
            // format is cast to string before the call, so anything other than a string or null
            // throws InvalidCastException.
            return CheckData.DateTime_ToString(t, (string)format);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultSource()
        {
            // The provider helpers return plain object, so callers must cast the result to the
            // type they expect.
            return NavigationStore.ConfigProvider.GetDefaultSource();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowDialogOn(object form, object owner)
        {
            // The owner is cast to IWin32Window, so any control or form works as owner; the call
            // blocks until the dialog closes.
            return ((Form)form).ShowDialog((IWin32Window)owner);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTextLength(object text)
        {
            // A null text throws NullReferenceException instead of returning zero.
            return ((string)text).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsRadioChecked(object radio)
        {
            return ((RadioButton)radio).Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPrimaryLookup()
        {
            return NavigationStore.ConfigProvider.GetPrimaryLookup();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSecondaryLookup()
        {
            return NavigationStore.ConfigProvider.GetSecondaryLookup();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessageBox(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // Unlike MessageBox.Show without an owner, this overload ties the box to the given
            // window, with the default button supplied by the caller.
            return MessageBox.Show((IWin32Window)owner, (string)text, (string)caption, buttons, icon, defaultButton);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemList()
        {
            // Same pattern as the other ConfigProvider helpers: a straight pass-through with the
            // result untyped.
            return NavigationStore.ConfigProvider.GetItemList();
        }

        /// <summary>
        /// Pushes any buffered text to the writer's underlying store.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushWriter(object writer)
        {
            ((TextWriter)writer).Flush();
        }

        /// <summary>
        /// The position is read relative to the control, and the direction sets which way the
        /// drop-down opens from that point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowDropDown(object dropDown, object control, Point position, ToolStripDropDownDirection direction)
        {
            ((ToolStripDropDown)dropDown).Show((Control)control, position, direction);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatusOptions()
        {
            return NavigationStore.ConfigProvider.GetStatusOptions();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetPickerValue(object picker)
        {
            return ((ToolStripDateTimePicker)picker).Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime ConvertToCnDate(DateTime t)
        {
            return CheckData.CN_DateTime(t);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCachedRecords()
        {
            return CacheServices.CacheHelper.GetCachedRecords();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportData()
        {
            return NavigationStore.ConfigProvider.GetReportData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOptionList()
        {
            // Forwards to DataHelpers.AppInfo.LocalizedString424028 and returns its result
            // untyped.
            return DataHelpers.AppInfo.LocalizedString424028();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAccountList()
        {
            return AccountServices.AccountLookup.GetAccountList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowEnumerator(object collection)
        {
            // DataRowCollection, DataColumnCollection and DataTableCollection all derive from
            // InternalDataCollectionBase, so any of them can be enumerated here; the IEnumerator
            // comes back as object.
            return ((InternalDataCollectionBase)collection).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ComboItemExists(object items, object item)
        {
            // ObjectCollection.Contains compares items with Equals, so an equal but distinct
            // object also counts as present.
            return ((ComboBox.ObjectCollection)items).Contains(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringOf(object text, int startIndex, int length)
        {
            // Substring("ABCDEF", 2, 3) gives "CDE"; if startIndex + length exceeds the text
            // length it throws ArgumentOutOfRangeException.
            return ((string)text).Substring(startIndex, length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RemoveTextSpan(object text, int startIndex, int count)
        {
            // Remove("ABCDEF", 2, 3) drops "CDE" and gives "ABF"; the same range rule as
            // SubstringOf applies.
            return ((string)text).Remove(startIndex, count);
        }

        /// <summary>
        /// Assigning DataSource rebinds the combo's items and can change its current selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboSource(object combo, object source)
        {
            ((ComboBox)combo).DataSource = source;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDisplayMember(object list, object member)
        {
            ((ListControl)list).DisplayMember = (string)member;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetValueMember(object list, object member)
        {
            ((ListControl)list).ValueMember = (string)member;
        }

        /// <summary>
        /// WinForms throws InvalidOperationException when SelectedValue is set while ValueMember is
        /// empty, so SetValueMember must run first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedValue(object list, object value)
        {
            ((ListControl)list).SelectedValue = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedValue(object list)
        {
            return ((ListControl)list).SelectedValue;
        }

        /// <summary>
        /// Setting the filter to null or an empty string removes filtering from the BindingSource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBindingFilter(object bindingSource, object filter)
        {
            ((BindingSource)bindingSource).Filter = (string)filter;
        }

        /// <summary>
        /// The two setters write properties of frmFilterKeywords, while the two readers below call
        /// its GetFilterWords and GetFilterValue methods instead of reading those properties back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterWords(object filterForm, object words)
        {
            ((frmFilterKeywords)filterForm).FilterWords = (string[])words;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterValue(object filterForm, int value)
        {
            ((frmFilterKeywords)filterForm).FilterValue = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object form)
        {
            // Unlike ShowDialogOn, no owner is passed here.
            return ((Form)form).ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadFilterWords(object filterForm)
        {
            return ((frmFilterKeywords)filterForm).GetFilterWords();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadFilterValue(object filterForm)
        {
            return ((frmFilterKeywords)filterForm).GetFilterValue();
        }
    }
}
