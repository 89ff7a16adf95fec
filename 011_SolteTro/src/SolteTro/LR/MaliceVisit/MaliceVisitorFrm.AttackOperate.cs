using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using SolteTro.LR.Properties;
namespace SolteTro.LR.MaliceVisit
{
    public partial class MaliceVisitorFrm : Form
    {
        /// <summary>
        /// Every wrapper here takes and returns object and casts inside, so a wrong argument type
        /// only fails at run time with InvalidCastException. NoInlining keeps each wrapper as its
        /// own frame in stack traces. Commit throws if the transaction was already committed or
        /// rolled back, or if its connection is closed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CommitTransaction(object transaction)
        {
            ((System.Data.Common.DbTransaction)transaction).Commit();
            return;
        }

        /// <summary>
        /// Pairs with whatever acquired the LockMaliceVisitClass flag, so callers should reach it
        /// on every exit path, including after an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReleaseLock()
        {
            LockMaliceVisitClass.LockFlagExit();
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBindingSort(object bindingSource)
        {
            // Returns the BindingSource sort expression as a string. It is null or empty when no
            // sort is applied, so callers comparing it must handle both.
            return ((System.Windows.Forms.BindingSource)bindingSource).Sort;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchSharedValue()
        {
            return AttackServices.AttackQueries.GetSharedValue();
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException if the worker is still busy. Check
        /// IsBusy, or cancel and wait, before starting it again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartBackgroundWork(object worker, object argument)
        {
            ((System.ComponentModel.BackgroundWorker)worker).RunWorkerAsync(argument);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText(object format, object args)
        {
            // args must already be an object[]. A single value is not wrapped, so passing one
            // string would fail the cast. Placeholders beyond the array length throw
            // FormatException. For example, "{0}-{1}" with { "a", "b" } gives "a-b".
            return string.Format((string)format, (object[])args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RunReaderQuery(object command)
        {
            // The returned reader keeps the connection busy until it is closed. The caller owns it
            // and must dispose it before reusing the connection.
            return ((System.Data.SQLite.SQLiteCommand)command).ExecuteReader();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDataRow(object table)
        {
            // The new row takes the table schema but is detached. It is not part of the table
            // until it is passed to AddDataRow.
            return ((System.Data.DataTable)table).NewRow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadColumnValue(object reader, int ordinal)
        {
            // A database NULL comes back as DBNull.Value, not null, so casting the result straight
            // to string fails for empty columns.
            return ((System.Data.Common.DbDataReader)reader)[ordinal];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowColumnValue(object row, int columnIndex, object value)
        {
            ((System.Data.DataRow)row)[columnIndex] = value;
            // columnIndex must lie in 0..Columns.Count-1. The value must convert to the column
            // type, or an ArgumentException is thrown.
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableColumns(object table)
        {
            return ((System.Data.DataTable)table).Columns;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object collection)
        {
            // Accepts any DataTable collection (Columns, Rows and others), since all derive from
            // InternalDataCollectionBase.
            return ((System.Data.InternalDataCollectionBase)collection).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDataRow(object rows, object row)
        {
            ((System.Data.DataRowCollection)rows).Add((System.Data.DataRow)row);
            // Add throws if the row belongs to another table or is already in this one.
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadNextRow(object reader)
        {
            // Returns false once the rows run out. The first call moves to the first row, so read
            // values only after it returns true.
            return ((System.Data.Common.DbDataReader)reader).Read();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTextDifferent(object left, object right)
        {
            // This is an ordinal, case-sensitive comparison. Two nulls compare as equal, and null
            // differs from an empty string.
            return (string)left != (string)right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSpecialFolderPath(System.Environment.SpecialFolder folder)
        {
            return System.Environment.GetFolderPath(folder);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchConfigValue()
        {
            return ServiceLocator.RemoteService.GetConfigValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinFourStrings(object first, object second, object third, object fourth)
        {
            // string.Concat treats a null part as empty. For example, ("a", null, "b", "c") gives
            // "abc".
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object path)
        {
            // Returns false both for a missing directory and for a path the process cannot access.
            return System.IO.Directory.Exists((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDirectoryPath(object path)
        {
            // Does nothing if the directory already exists, and creates any missing parent
            // directories along the way.
            return System.IO.Directory.CreateDirectory((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWebsiteId(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).websiteid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object path)
        {
            // A false result can also mean the path is a directory or cannot be read, so it does
            // not prove the file is absent.
            return System.IO.File.Exists((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyFile(object sourcePath, object destinationPath)
        {
            // Throws IOException if the destination already exists, because this overload never
            // overwrites. Check with FileExists before copying.
            System.IO.File.Copy((string)sourcePath, (string)destinationPath);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GuestCidExists(object cid)
        {
            return GuestIsExistcid((string)cid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GuestIpExists(object ip)
        {
            return GuestIsExistip((string)ip);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueA()
        {
            return AttackServices.AttackQueries.GetHelperValueA();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueB()
        {
            return AttackServices.AttackQueries.GetHelperValueB();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueC()
        {
            return AttackServices.AttackQueries.GetHelperValueC();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueD()
        {
            return AttackServices.AttackQueries.GetHelperValueD();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueE()
        {
            return AttackServices.AttackQueries.GetHelperValueE();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextEquals(object text, object other)
        {
            // Throws NullReferenceException when text is null. other may be null, in which case
            // the result is false. The comparison is ordinal and case-sensitive.
            return ((string)text).Equals((string)other);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchDataValueA()
        {
            return Resources.Labels.LabelStrings.LabelText11();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchDataValueB()
        {
            return Resources.Labels.LabelStrings.LabelText12();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchDataValueC()
        {
            return Resources.Labels.LabelStrings.LabelText13();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchDataValueD()
        {
            return Resources.Labels.LabelStrings.LabelText14();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchDataValueE()
        {
            return Resources.Labels.LabelStrings.LabelText07();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchDataValueF()
        {
            return Resources.Labels.LabelStrings.LabelText01();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchDataValueG()
        {
            return Resources.Labels.LabelStrings.LabelText02();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchDataValueH()
        {
            return Resources.Labels.LabelStrings.LabelText03();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchDataValueI()
        {
            return Resources.Labels.LabelStrings.LabelText04();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchDataValueJ()
        {
            return Resources.Labels.LabelStrings.LabelText05();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchDataValueK()
        {
            return Resources.Labels.LabelStrings.LabelText06();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchDataValueL()
        {
            return Resources.Labels.LabelStrings.LabelText08();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchDataValueM()
        {
            return Resources.Labels.LabelStrings.LabelText09();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueF()
        {
            return AttackServices.AttackQueries.GetHelperValueF();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildCidInfo(object cid, bool CID_Checked)
        {
            return MakeEydjInfo((string)cid, CID_Checked);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsControlEnabled(object control)
        {
            return ((System.Windows.Forms.Control)control).Enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewRow(object rowView)
        {
            return ((System.Data.DataRowView)rowView).Row;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueG()
        {
            return AttackServices.AttackQueries.GetHelperValueG();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWaitCursor()
        {
            return Cursors.WaitCursor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCommandConnection(object command, object connection)
        {
            ((System.Data.SQLite.SQLiteCommand)command).Connection = (System.Data.SQLite.SQLiteConnection)connection;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAdapterSelectCommand(object adapter, object command)
        {
            ((System.Data.SQLite.SQLiteDataAdapter)adapter).SelectCommand = (System.Data.SQLite.SQLiteCommand)command;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FillDataTable(object adapter, object table)
        {
            // Returns the number of rows added or refreshed. The adapter opens and closes the
            // connection itself if it was closed.
            return ((System.Data.Common.DbDataAdapter)adapter).Fill((System.Data.DataTable)table);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object rows, int index)
        {
            // Throws IndexOutOfRangeException when index is outside 0..Count-1.
            return ((System.Data.DataRowCollection)rows)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParentControl(object control)
        {
            // Null for a top-level form or for a control not yet placed in a container.
            return ((System.Windows.Forms.Control)control).Parent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveChildControl(object controls, object control)
        {
            ((System.Windows.Forms.Control.ControlCollection)controls).Remove((System.Windows.Forms.Control)control);
            // Removing a control detaches it without disposing it, so the caller stays responsible
            // for disposing it.
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedTab(object tabControl)
        {
            // Null when the tab control has no pages.
            return ((System.Windows.Forms.TabControl)tabControl).SelectedTab;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellColumnIndex(object eventArgs)
        {
            // Can be -1 during formatting of header cells, so guard before indexing columns with
            // it.
            return ((System.Windows.Forms.DataGridViewCellFormattingEventArgs)eventArgs).ColumnIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetConvertValue(object eventArgs)
        {
            return ((System.Windows.Forms.ConvertEventArgs)eventArgs).Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTextLength(object text)
        {
            // Throws NullReferenceException on a null string, so a DBNull or null grid value must
            // be checked first.
            return ((string)text).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetConvertValue(object eventArgs, object value)
        {
            ((System.Windows.Forms.ConvertEventArgs)eventArgs).Value = value;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellRowIndex(object eventArgs)
        {
            // Can be -1 for header cells, like the column index above.
            return ((System.Windows.Forms.DataGridViewCellFormattingEventArgs)eventArgs).RowIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellByName(object cells, object columnName)
        {
            // Throws ArgumentException if no column has that name. The lookup uses the column
            // Name, not its header text.
            return ((System.Windows.Forms.DataGridViewCellCollection)cells)[(string)columnName];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellValue(object cell)
        {
            return ((System.Windows.Forms.DataGridViewCell)cell).Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueH()
        {
            return AttackServices.AttackQueries.GetHelperValueH();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CancelBackgroundWork(object worker)
        {
            ((System.ComponentModel.BackgroundWorker)worker).CancelAsync();
            // Only sets CancellationPending. The job stops only if its DoWork code checks that
            // flag. This throws InvalidOperationException unless WorkerSupportsCancellation is
            // true.
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ProcessPendingEvents()
        {
            // Pumps queued window messages in the middle of a handler. Clicks and timers can
            // therefore re-enter this form, for example a second start of the same background job.
            Application.DoEvents();
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueI()
        {
            return AttackServices.AttackQueries.GetHelperValueI();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object control, object text)
        {
            ((System.Windows.Forms.Control)control).Text = (string)text;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueJ()
        {
            return AttackServices.AttackQueries.GetHelperValueJ();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowFormDialog(object form)
        {
            // Blocks until the form closes. The form is hidden, not disposed, afterwards, so the
            // caller should dispose it.
            return ((System.Windows.Forms.Form)form).ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlText(object control)
        {
            return ((System.Windows.Forms.Control)control).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewFieldValue(object rowView, object fieldName)
        {
            return ((System.Data.DataRowView)rowView)[(string)fieldName];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAttackKind(object attackForm, object value)
        {
            ((AttackFrm)attackForm).gongji_Kind = (string)value;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAttackUrl(object attackForm, object value)
        {
            ((AttackFrm)attackForm).gongji_Url = (string)value;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAttackAlert(object attackForm, object value)
        {
            ((AttackFrm)attackForm).gongji_Alert = (string)value;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EditAttackInfo(object attackForm)
        {
            ((AttackFrm)attackForm).EditGongjiInfo();
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAttackTypeDisplay(object attackForm, bool value)
        {
            ((AttackFrm)attackForm).DispalyAttackType = value;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAttackAlert(object attackForm)
        {
            return ((AttackFrm)attackForm).gongji_Alert;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAttackUrl(object attackForm)
        {
            return ((AttackFrm)attackForm).gongji_Url;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAttackKind(object attackForm)
        {
            return ((AttackFrm)attackForm).gongji_Kind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueK()
        {
            return AttackServices.AttackQueries.GetHelperValueK();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueL()
        {
            return AttackServices.AttackQueries.GetHelperValueL();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowMessageBox(object owner, object text, object caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon, System.Windows.Forms.MessageBoxDefaultButton defaultButton)
        {
            // owner centres the box and keeps it modal to that window. The returned DialogResult
            // tells which button was pressed.
            return MessageBox.Show((System.Windows.Forms.IWin32Window)owner, (string)text, (string)caption, buttons, icon, defaultButton);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueR()
        {
            return AttackServices.AttackQueries.GetHelperValueR();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseWindow(object form)
        {
            ((System.Windows.Forms.Form)form).Close();
            // On a modal form this sets DialogResult to Cancel if no result was set. On a modeless
            // form it disposes the form.
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAttackIpFlag(object visitorForm, bool value)
        {
            ((NewMaliceVisitorFrm)visitorForm).boolAttackIP = value;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetAttackCidFlag(object visitorForm)
        {
            return ((NewMaliceVisitorFrm)visitorForm).boolAttackCID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAttackId(object visitorForm)
        {
            return ((NewMaliceVisitorFrm)visitorForm).AttackID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewAttackKind(object visitorForm)
        {
            return ((NewMaliceVisitorFrm)visitorForm).gongji_Kind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewAttackAlert(object visitorForm)
        {
            return ((NewMaliceVisitorFrm)visitorForm).gongji_Alert;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewAttackUrl(object visitorForm)
        {
            return ((NewMaliceVisitorFrm)visitorForm).gongji_Url;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueM()
        {
            return DialogLibrary.DialogProvider.GetHelperValueM();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueN()
        {
            return CacheServices.CacheHelper.GetHelperValueN();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileDialogFilter(object dialog, object filter)
        {
            ((System.Windows.Forms.FileDialog)dialog).Filter = (string)filter;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueO()
        {
            return DialogLibrary.DialogProvider.GetHelperValueO();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueP()
        {
            return DataHelpers.AccountTexts.LocalizedString424028();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileDialogFileName(object dialog, object fileName)
        {
            ((System.Windows.Forms.FileDialog)dialog).FileName = (string)fileName;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowCommonDialog(object dialog)
        {
            // The chosen path is valid only when the result is OK. Read FileName after checking
            // that result.
            return ((System.Windows.Forms.CommonDialog)dialog).ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchHelperValueQ()
        {
            return DialogLibrary.DialogProvider.GetHelperValueQ();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileDialogFileName(object dialog)
        {
            return ((System.Windows.Forms.FileDialog)dialog).FileName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowFormDialogOwned(object form, object owner)
        {
            return ((System.Windows.Forms.Form)form).ShowDialog((System.Windows.Forms.IWin32Window)owner);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlTag(object control)
        {
            return ((System.Windows.Forms.Control)control).Tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveHtmlElementClick(object element, object handler)
        {
            ((System.Windows.Forms.HtmlElement)element).Click -= (System.Windows.Forms.HtmlElementEventHandler)handler;
            // Removing uses the same delegate instance that was added. A different instance leaves
            // the first handler attached.
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddHtmlElementClick(object element, object handler)
        {
            ((System.Windows.Forms.HtmlElement)element).Click += (System.Windows.Forms.HtmlElementEventHandler)handler;
            // Adding the same handler twice makes it fire twice per click, so remove it first when
            // re-attaching.
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreHtmlElementsEqual(object left, object right)
        {
            // HtmlElement equality compares the underlying DOM elements, so two wrapper objects
            // for the same node count as equal.
            return (System.Windows.Forms.HtmlElement)left == (System.Windows.Forms.HtmlElement)right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHtmlDomDocument(object document)
        {
            // Returns the unmanaged document object, which is what the IHTMLDocument2 cast below
            // expects.
            return ((System.Windows.Forms.HtmlDocument)document).DomDocument;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetActiveHtmlElement(object document)
        {
            // activeElement can be null when nothing in the page has focus.
            return ((mshtml.IHTMLDocument2)document).activeElement;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAnchorHref(object anchor)
        {
            // href is the resolved absolute address, not the raw attribute text. The cast fails
            // when the element is not an anchor.
            return ((mshtml.IHTMLAnchorElement)anchor).href;
        }
    }
}
