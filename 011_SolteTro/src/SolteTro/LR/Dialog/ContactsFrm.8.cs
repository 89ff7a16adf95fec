/*
 * Wraps single library calls used by the contacts form in static helpers that take and return
 * object and cast each argument to its concrete type before forwarding. They cover several areas:
 * mirroring a database reader into a DataTable, reading and deleting bound rows, reading grid
 * cells and event arguments, showing dialogs and message boxes, fetching localized texts, and
 * filling image lists, combo boxes and tab pages. No helper keeps state, so any order between
 * calls comes from the library rules each one forwards to. An argument of the wrong type throws
 * InvalidCastException inside the helper, while a null reference passes the cast and fails only
 * when a member is used.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using SolteTro.LR.HistoryData;
namespace SolteTro.LR.Dialog
{
    public partial class ContactsFrm : Form
    {
        /// <summary>
        /// GetFieldType returns the .NET type of the column at a zero-based index, which is what
        /// AddColumn needs to mirror the reader's schema; an index at or past the field count
        /// throws IndexOutOfRangeException.
        /// </summary>
        private static Type GetReaderFieldType(object reader, int index)
        {
            return ((DbDataReader)reader).GetFieldType(index);
        }

        /// <summary>
        /// A reader with three columns reports 3 here, so the valid indices for GetReaderFieldType
        /// are 0, 1 and 2.
        /// </summary>
        private static int GetReaderFieldCount(object reader)
        {
            return ((DbDataReader)reader).FieldCount;
        }

        /// <summary>
        /// The cast needs a string; any other type throws before CheckData.CheckUserID is reached,
        /// while null passes through to it.
        /// </summary>
        private static object CheckUserId(object userId)
        {
            return CheckData.CheckUserID((string)userId);
        }

        /// <summary>
        /// Returns the new DataColumn as object; adding a name already in the collection throws
        /// DuplicateNameException, so repeated reader column names cannot be mirrored one by one.
        /// </summary>
        private static object AddColumn(object columns, object name, Type type)
        {
            return ((DataColumnCollection)columns).Add((string)name, type);
        }

        private static object GetColumn(object columns, int index)
        {
            return ((DataColumnCollection)columns)[index];
        }

        /// <summary>
        /// The keys must be a real DataColumn array, as an object array holding columns fails the
        /// cast; once set, adding a row with a key value already present throws
        /// ConstraintException.
        /// </summary>
        private static void SetPrimaryKey(object table, object keys)
        {
            ((DataTable)table).PrimaryKey = (DataColumn[])keys;
        }

        /// <summary>
        /// An unknown column name throws IndexOutOfRangeException, and a database NULL comes back
        /// as DBNull.Value, not null.
        /// </summary>
        private static object GetReaderValue(object reader, object name)
        {
            return ((DbDataReader)reader)[(string)name];
        }

        /// <summary>
        /// The value must convert to the column's type or ArgumentException is thrown; DBNull.Value
        /// stores a null.
        /// </summary>
        private static void SetRowValue(object row, object name, object value)
        {
            ((DataRow)row)[(string)name] = value;
        }

        /// <summary>
        /// Added and Modified rows become Unchanged and Deleted rows are removed, so calling it
        /// after filling leaves no row counted as a pending change, and calling it after
        /// DeleteRowView makes that deletion final.
        /// </summary>
        private static void AcceptTableChanges(object table)
        {
            ((DataTable)table).AcceptChanges();
        }

        /// <summary>
        /// Values match columns by position: for columns id and name, {5, "Ann"} yields a row with
        /// id 5; more values than columns throws ArgumentException, fewer leave the rest at their
        /// defaults.
        /// </summary>
        private static object AddRow(object rows, object values)
        {
            return ((DataRowCollection)rows).Add((object[])values);
        }

        /// <summary>
        /// Like the other ResourceText getters, this returns the text typed as object, so it can go
        /// straight into ShowMessage or SetControlText, which cast it back to string.
        /// </summary>
        private static object GetResourceText059()
        {
            return Resources2.LocalizedStrings.ResourceText059();
        }

        private static object GetResourceText060()
        {
            return Resources2.LocalizedStrings.ResourceText060();
        }

        private static object GetResourceText061()
        {
            return Resources2.LocalizedStrings.ResourceText061();
        }

        /// <summary>
        /// Current is null when the bound list is empty; with a DataTable or DataView source it is
        /// a DataRowView, the type GetRowViewValue, GetRowViewRow and DeleteRowView cast to.
        /// </summary>
        private static object GetBindingCurrent(object bindingSource)
        {
            return ((BindingSource)bindingSource).Current;
        }

        /// <summary>
        /// Needs a non-null row view, otherwise the indexer throws NullReferenceException; an
        /// unknown column name throws ArgumentException.
        /// </summary>
        private static object GetRowViewValue(object rowView, object name)
        {
            return ((DataRowView)rowView)[(string)name];
        }

        /// <summary>
        /// The table must be the typed contacts table; a plain DataTable fails the cast.
        /// </summary>
        private static object FindContactById(object table, int id)
        {
            return ((DS.ContactsDS.DataTable1DataTable)table).FindByid(id);
        }

        /// <summary>
        /// Requires a DataRow, so a DataRowView from GetBindingCurrent has to pass through
        /// GetRowViewRow first or the cast throws.
        /// </summary>
        private static void SetEditFormRow(object form, object row)
        {
            ((ContactsEditFrm)form).DR = (DataRow)row;
        }

        /// <summary>
        /// Blocks until the form closes and returns the DialogResult that closed it.
        /// </summary>
        private static DialogResult ShowFormDialog(object form)
        {
            return ((Form)form).ShowDialog();
        }

        private static object GetLoginName(object settings)
        {
            return ((Properties.Settings)settings).loginname;
        }

        private static object GetResourceText045()
        {
            return Resources2.LocalizedStrings.ResourceText045();
        }

        private static object GetResourceText025()
        {
            return Resources2.LocalizedStrings.ResourceText025();
        }

        /// <summary>
        /// Returns the button pressed, for example DialogResult.Yes when Yes is clicked on a YesNo
        /// box.
        /// </summary>
        private static DialogResult ShowMessage(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        private static object GetRowViewRow(object rowView)
        {
            return ((DataRowView)rowView).Row;
        }

        private static object GetResourceText027()
        {
            return Resources2.LocalizedStrings.ResourceText027();
        }

        /// <summary>
        /// A row still in the Added state is removed at once; an existing row is only marked
        /// Deleted and stays in the table until AcceptChanges or an adapter update.
        /// </summary>
        private static void DeleteRowView(object rowView)
        {
            ((DataRowView)rowView).Delete();
        }

        private static object GetResourceText088()
        {
            return Resources2.LocalizedStrings.ResourceText088();
        }

        private static object GetResourceText078()
        {
            return Resources2.LocalizedStrings.ResourceText078();
        }

        private static object GetResourceText079()
        {
            return Resources2.LocalizedStrings.ResourceText079();
        }

        private static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        private static object GetControlText(object control)
        {
            return ((Control)control).Text;
        }

        private static object GetResourceText080()
        {
            return Resources2.LocalizedStrings.ResourceText080();
        }

        private static object GetResourceText081()
        {
            return Resources2.LocalizedStrings.ResourceText081();
        }

        private static object GetResourceText085()
        {
            return Resources2.LocalizedStrings.ResourceText085();
        }

        private static object GetResourceText082()
        {
            return Resources2.LocalizedStrings.ResourceText082();
        }

        /// <summary>
        /// The filter uses DataColumn expression syntax, such as "id = 5" or "name = 'Ann'"; string
        /// values need single quotes with inner quotes doubled, or a syntax or evaluate exception
        /// is thrown, and no match yields an empty array.
        /// </summary>
        private static object SelectRows(object table, object filter)
        {
            return ((DataTable)table).Select((string)filter);
        }

        /// <summary>
        /// One value per column in column order, the same positional layout AddRow expects, so a
        /// row can be copied into a table with identical columns.
        /// </summary>
        private static object GetItemArray(object row)
        {
            return ((DataRow)row).ItemArray;
        }

        private static object GetResourceText086()
        {
            return Resources2.LocalizedStrings.ResourceText086();
        }

        private static object GetResourceText087()
        {
            return Resources2.LocalizedStrings.ResourceText087();
        }

        private static object GetResourceText083()
        {
            return Resources2.LocalizedStrings.ResourceText083();
        }

        private static object GetResourceText084()
        {
            return Resources2.LocalizedStrings.ResourceText084();
        }

        private static object GetResourceText077()
        {
            return Resources2.LocalizedStrings.ResourceText077();
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending, which the worker's DoWork must poll; it
        /// throws InvalidOperationException when WorkerSupportsCancellation is false.
        /// </summary>
        private static void CancelWorker(object worker)
        {
            ((BackgroundWorker)worker).CancelAsync();
        }

        /// <summary>
        /// Processes queued window messages on the calling thread so the UI can repaint while
        /// waiting; event handlers may run re-entrantly during this call.
        /// </summary>
        private static void DoEvents()
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Close raises FormClosing, whose handler can cancel it, so the form may still be open
        /// when this returns.
        /// </summary>
        private static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        private static int GetFormattingColumnIndex(object args)
        {
            return ((DataGridViewCellFormattingEventArgs)args).ColumnIndex;
        }

        /// <summary>
        /// In a Binding Format or Parse handler, the value replaced through SetConvertValue is what
        /// the control shows or what is written back to the source.
        /// </summary>
        private static object GetConvertValue(object args)
        {
            return ((ConvertEventArgs)args).Value;
        }

        private static void SetConvertValue(object args, object value)
        {
            ((ConvertEventArgs)args).Value = value;
        }

        private static object CheckUserDataText(object text)
        {
            return CheckData.CheckUserDataTxt((string)text);
        }

        /// <summary>
        /// The indexer takes the column first, then the row: (grid, 2, 0) is the third column of
        /// the first row; either index out of range throws ArgumentOutOfRangeException.
        /// </summary>
        private static object GetGridCell(object grid, int columnIndex, int rowIndex)
        {
            return ((DataGridView)grid)[columnIndex, rowIndex];
        }

        /// <summary>
        /// Includes text typed but not yet committed, unlike GetCellValue, which returns the
        /// committed Value.
        /// </summary>
        private static object GetEditedFormattedValue(object cell)
        {
            return ((DataGridViewCell)cell).EditedFormattedValue;
        }

        /// <summary>
        /// Counts the new-row placeholder when AllowUserToAddRows is true, so a grid with three
        /// data rows reports 4.
        /// </summary>
        private static int GetGridRowCount(object grid)
        {
            return ((DataGridView)grid).RowCount;
        }

        private static object GetResourceText075()
        {
            return Resources2.LocalizedStrings.ResourceText075();
        }

        private static object GetResourceText023()
        {
            return Resources2.LocalizedStrings.ResourceText023();
        }

        private static object GetResourceText076()
        {
            return Resources2.LocalizedStrings.ResourceText076();
        }

        private static object GetResourceText032()
        {
            return Resources2.LocalizedStrings.ResourceText032();
        }

        private static object GetCacheText()
        {
            return CacheServices.CacheHelper.RTOyy6g44sD();
        }

        /// <summary>
        /// The filter is description and pattern pairs separated by '|', such as
        /// "Text|*.txt|All|*.*"; an odd number of parts throws ArgumentException.
        /// </summary>
        private static void SetDialogFilter(object dialog, object filter)
        {
            ((FileDialog)dialog).Filter = (string)filter;
        }

        private static object GetResourceText065()
        {
            return Resources2.LocalizedStrings.ResourceText065();
        }

        private static void SetDialogFileName(object dialog, object fileName)
        {
            ((FileDialog)dialog).FileName = (string)fileName;
        }

        /// <summary>
        /// Returns OK or Cancel; the name read by GetDialogFileName reflects the user's choice only
        /// after OK.
        /// </summary>
        private static DialogResult ShowCommonDialog(object dialog)
        {
            return ((CommonDialog)dialog).ShowDialog();
        }

        private static object GetDialogFileName(object dialog)
        {
            return ((FileDialog)dialog).FileName;
        }

        private static object GetResourceText052()
        {
            return Resources2.LocalizedStrings.ResourceText052();
        }

        private static object GetResourceText091()
        {
            return Resources2.LocalizedStrings.ResourceText091();
        }

        private static object GetEditorHtml(object editor)
        {
            return ((HtmlEdit2)editor).Html;
        }

        private static object GetResourceText092()
        {
            return Resources2.LocalizedStrings.ResourceText092();
        }

        private static object GetCellValue(object cell)
        {
            return ((DataGridViewCell)cell).Value;
        }

        /// <summary>
        /// FindForm returns null when the control is not placed on a form.
        /// </summary>
        private static object FindParentForm(object control)
        {
            return ((Control)control).FindForm();
        }

        /// <summary>
        /// Lists forms shown with this form as owner, such as those opened through
        /// ShowFormWithOwner, so an open child can be found by GetControlName before another is
        /// opened.
        /// </summary>
        private static object GetOwnedForms(object form)
        {
            return ((Form)form).OwnedForms;
        }

        private static object GetControlName(object control)
        {
            return ((Control)control).Name;
        }

        private static void BringControlToFront(object control)
        {
            ((Control)control).BringToFront();
        }

        /// <summary>
        /// Returns false when the control cannot take focus, for example when it is hidden or
        /// disabled.
        /// </summary>
        private static bool FocusControl(object control)
        {
            return ((Control)control).Focus();
        }

        private static void ActivateForm(object form)
        {
            ((Form)form).Activate();
        }

        /// <summary>
        /// The owned form stays above its owner and is minimized and closed along with it.
        /// </summary>
        private static void ShowFormWithOwner(object form, object owner)
        {
            ((Form)form).Show((IWin32Window)owner);
        }

        /// <summary>
        /// RowIndex is -1 for a click on a column header and ColumnIndex is -1 for a row header, so
        /// both need a check before GetRowAt or GetCellAt.
        /// </summary>
        private static int GetCellEventRowIndex(object args)
        {
            return ((DataGridViewCellEventArgs)args).RowIndex;
        }

        private static int GetCellEventColumnIndex(object args)
        {
            return ((DataGridViewCellEventArgs)args).ColumnIndex;
        }

        private static object GetColumnName(object column)
        {
            return ((DataGridViewColumn)column).Name;
        }

        private static object GetGridRows(object grid)
        {
            return ((DataGridView)grid).Rows;
        }

        private static object GetRowAt(object rows, int index)
        {
            return ((DataGridViewRowCollection)rows)[index];
        }

        private static object GetRowCells(object row)
        {
            return ((DataGridViewRow)row).Cells;
        }

        private static object GetCellAt(object cells, int index)
        {
            return ((DataGridViewCellCollection)cells)[index];
        }

        private static object GetResourceText015()
        {
            return Resources2.LocalizedStrings.ResourceText015();
        }

        private static object GetLocalizedString423648()
        {
            return DataHelpers.AppInfo.LocalizedString423648();
        }

        private static object GetResourceText089()
        {
            return Resources2.LocalizedStrings.ResourceText089();
        }

        /// <summary>
        /// DateTime equality compares Ticks only and ignores Kind, so a local and a UTC value with
        /// the same ticks are equal.
        /// </summary>
        private static bool DatesEqual(DateTime left, DateTime right)
        {
            return left == right;
        }

        private static object GetContactInfo(object value)
        {
            return ContactInfocid((string)value);
        }

        private static object CheckString(object value)
        {
            return CheckData.Check_String(value);
        }

        private static object GetImages(object imageList)
        {
            return ((ImageList)imageList).Images;
        }

        private static void ClearImages(object images)
        {
            ((ImageList.ImageCollection)images).Clear();
        }

        private static object GetComboItems(object comboBox)
        {
            return ((ComboBox)comboBox).Items;
        }

        private static void ClearComboItems(object items)
        {
            ((ComboBox.ObjectCollection)items).Clear();
        }

        private static object GetResourceManager()
        {
            return Properties.Resources.S5jZlE0jxM;
        }

        /// <summary>
        /// GetObject returns null when no resource has that name, and that null then reaches
        /// AddImage.
        /// </summary>
        private static object GetResourceObject(object resourceManager, object name)
        {
            return ((ResourceManager)resourceManager).GetObject((string)name);
        }

        private static void AddImage(object images, object image)
        {
            ((ImageList.ImageCollection)images).Add((Image)image);
        }

        /// <summary>
        /// Returns the index where the item went, which in a sorted combo box can differ from the
        /// last position.
        /// </summary>
        private static int AddComboItem(object items, object item)
        {
            return ((ComboBox.ObjectCollection)items).Add(item);
        }

        /// <summary>
        /// Setting -1 clears the selection; anything below -1 or at or past the item count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static void SetSelectedIndex(object listControl, int index)
        {
            ((ListControl)listControl).SelectedIndex = index;
        }

        private static object GetTabPages(object tabControl)
        {
            return ((TabControl)tabControl).TabPages;
        }

        /// <summary>
        /// The removed page is not disposed and can be added back later.
        /// </summary>
        private static void RemoveTabPage(object tabPages, object tabPage)
        {
            ((TabControl.TabPageCollection)tabPages).Remove((TabPage)tabPage);
        }

        private static object PurgeTempFile(bool value)
        {
            return DataImport.ColorKindImporter.PurgeTempFile(value);
        }

        /// <summary>
        /// Enter and exit each forward with no argument; nothing in these wrappers pairs them, so
        /// matching each enter with an exit is up to the callers.
        /// </summary>
        private static void EnterHistoryLock()
        {
            LockHistoryClass.LockFlagEnter();
        }

        private static void ExitHistoryLock()
        {
            LockHistoryClass.LockFlagExit();
        }

        private static long CheckPurview(SetOperatorFrm.operatorkind kind)
        {
            return PublicData.CheckPurview(kind);
        }

        private static object GetConfigValueFirst()
        {
            return NavigationStore.ConfigProvider.YkWczi8OSqx();
        }

        private static int GetRowCollectionCount(object rows)
        {
            return ((DataGridViewRowCollection)rows).Count;
        }

        /// <summary>
        /// A name that matches no grid column throws ArgumentException.
        /// </summary>
        private static object GetCellByName(object cells, object name)
        {
            return ((DataGridViewCellCollection)cells)[(string)name];
        }

        /// <summary>
        /// The static string.Equals is ordinal, case-sensitive and null-safe: two nulls are equal,
        /// while "A" and "a" are not.
        /// </summary>
        private static bool StringsEqual(object left, object right)
        {
            return string.Equals((string)left, (string)right);
        }

        private static bool ToBoolean(object value)
        {
            // Null gives false, "true" or "False" parse regardless of case, and nonzero numbers
            // give true, but DBNull.Value throws InvalidCastException.
            return Convert.ToBoolean(value);
        }

        private static bool ValidateEmailsFormat(object emails)
        {
            return SendEmailFrm.ValidateEmailsFormat((string)emails);
        }

        private static void SetEditorDocumentText(object editor, object text)
        {
            ((HtmlEdit2)editor).DocumentText = (string)text;
        }

        private static object GetConfigValueSecond()
        {
            return NavigationStore.ConfigProvider.cOUczOC0Ko2();
        }

        private static void SetEmailBody(object form, object body)
        {
            ((SendEmailFrm)form).BodyContent = (string)body;
        }
    }
}
