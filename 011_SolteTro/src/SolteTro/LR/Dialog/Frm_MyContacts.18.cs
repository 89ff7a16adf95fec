/*
 * Static forwarding helpers for Frm_MyContacts: each one takes its operands as object, casts them
 * to a concrete type such as a SQLite command, a DataTable, a grid, a Form or a string, and calls
 * one member on it. Results come back as object or as the member's own value type. The helpers
 * keep no state and never call one another, so any call order comes from the callers and the
 * ADO.NET or WinForms rules of the member being wrapped. A wrong argument type fails at the cast
 * with InvalidCastException, and a null instance fails with NullReferenceException when its member
 * is used.
 */
using SolteTro.Brick1.Http;
using SolteTro.LR.DS;
using SolteTro.LR.Properties;
using SolteTro.No1U2004U3in1.LESLib;
using SolteTro.No1U2004U3in1.LESLib.Dialog;
using SolteTro.No1U2004U3in1.LESLib.ToolMenu;
using SolteTro.No2U1100U3in1.Dialog;
using SolteTro.No2U1100U3in1.DS;
using SolteTro.No2U1100U3in1.Function;
using SolteTro.No2U1100U3in1.LRDBA;
using SolteTro.No2U1100U3in1.Report;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog;

public partial class Frm_MyContacts : Form
{
	/// <summary>
	/// Returns false once the reader has no further rows, so a while loop over this helper stops
	/// after the last row.
	/// </summary>
	internal static bool ReaderRead(object a)
	{
		return ((System.Data.Common.DbDataReader)a).Read();
	}

	internal static bool FileExists(object a)
	{
		return File.Exists((string)a);
	}

	/// <summary>
	/// The two-argument File.Copy does not overwrite, so an existing destination file raises
	/// IOException.
	/// </summary>
	internal static void FileCopy(object a, object b)
	{
		File.Copy((string)a, (string)b);
	}

	internal static FileAttributes FileGetAttributes(object a)
	{
		return File.GetAttributes((string)a);
	}

	/// <summary>
	/// Replaces the whole attribute set, so changing one flag means reading with FileGetAttributes
	/// first, for example clearing ReadOnly with attrs &amp; ~FileAttributes.ReadOnly.
	/// </summary>
	internal static void FileSetAttributes(object a, FileAttributes b)
	{
		File.SetAttributes((string)a, b);
	}

	internal static void LockFlagEnter()
	{
		LockContactsClass.LockFlagEnter();
	}

	internal static object CommandParameters(object a)
	{
		return ((System.Data.SQLite.SQLiteCommand)a).Parameters;
	}

	/// <summary>
	/// Both arguments must be the SQLite types exactly, such as the object returned by
	/// CommandParameters; the return value is the index of the added parameter.
	/// </summary>
	internal static int ParametersAdd(object a, object b)
	{
		return ((System.Data.SQLite.SQLiteParameterCollection)a).Add((System.Data.SQLite.SQLiteParameter)b);
	}

	internal static void ParameterSetValue(object a, object b)
	{
		((System.Data.Common.DbParameter)a).Value = b;
	}

	/// <summary>
	/// Returns the number of rows affected by the statement.
	/// </summary>
	internal static int CommandExecuteNonQuery(object a)
	{
		return ((System.Data.Common.DbCommand)a).ExecuteNonQuery();
	}

	internal static void LockFlagExit()
	{
		LockContactsClass.LockFlagExit();
	}

	internal static object ConnectionBeginTransaction(object a)
	{
		return ((System.Data.SQLite.SQLiteConnection)a).BeginTransaction();
	}

	internal static object EncodingUtf8()
	{
		return Encoding.UTF8;
	}

	/// <summary>
	/// Returns the first column of the first row, or null when the query yields no rows.
	/// </summary>
	internal static object CommandExecuteScalar(object a)
	{
		return ((System.Data.Common.DbCommand)a).ExecuteScalar();
	}

	/// <summary>
	/// A null argument casts to a null string and gives true; a non-string argument throws.
	/// </summary>
	internal static bool StringIsNullOrEmpty(object a)
	{
		return string.IsNullOrEmpty((string)a);
	}

	/// <summary>
	/// Accepts "true" or "false" in any letter case with surrounding whitespace; any other text
	/// throws FormatException, and null throws ArgumentNullException.
	/// </summary>
	internal static bool BoolParse(object a)
	{
		return bool.Parse((string)a);
	}

	/// <summary>
	/// Calling this with null throws, so null must be ruled out before trimming.
	/// </summary>
	internal static object StringTrim(object a)
	{
		return ((string)a).Trim();
	}

	/// <summary>
	/// Returns null at end of input, which is how a line loop over a TextReader ends.
	/// </summary>
	internal static object ReaderReadLine(object a)
	{
		return ((TextReader)a).ReadLine();
	}

	internal static void TransactionCommit(object a)
	{
		((System.Data.Common.DbTransaction)a).Commit();
	}

	internal static void ControlSetVisible(object a, bool b)
	{
		((Control)a).Visible = b;
	}

	/// <summary>
	/// Returns whatever ResourceStore.Get01 yields, typed only as object; the other GetResource
	/// helpers follow the same pattern with their own getter.
	/// </summary>
	internal static object GetResource01()
	{
		return ResourceStore.Get01();
	}

	internal static object BindingSourceSort(object a)
	{
		return ((BindingSource)a).Sort;
	}

	/// <summary>
	/// The argument must be an object[]; null elements count as empty text, so {"a", 1, null} gives
	/// "a1".
	/// </summary>
	internal static object StringConcat(object a)
	{
		return string.Concat((object[])a);
	}

	/// <summary>
	/// The new row has the table's schema but stays detached until it is passed to RowsAddRow.
	/// </summary>
	internal static object TableNewRow(object a)
	{
		return ((DataTable)a).NewRow();
	}

	/// <summary>
	/// A SQL NULL comes back as DBNull.Value, not as null.
	/// </summary>
	internal static object ReaderItemByIndex(object a, int b)
	{
		return ((System.Data.Common.DbDataReader)a)[b];
	}

	internal static void RowSetItemByIndex(object a, int b, object c)
	{
		((DataRow)a)[b] = c;
	}

	internal static object TableColumns(object a)
	{
		return ((DataTable)a).Columns;
	}

	internal static void RowsAddRow(object a, object b)
	{
		((DataRowCollection)a).Add((DataRow)b);
	}

	internal static void DataSetAcceptChanges(object a)
	{
		((DataSet)a).AcceptChanges();
	}

	internal static void CommandSetConnection(object a, object b)
	{
		((System.Data.SQLite.SQLiteCommand)a).Connection = (System.Data.SQLite.SQLiteConnection)b;
	}

	internal static Type ReaderGetFieldType(object a, int b)
	{
		return ((System.Data.Common.DbDataReader)a).GetFieldType(b);
	}

	/// <summary>
	/// Valid indexes for ReaderItemByIndex and ReaderGetFieldType run from 0 to this count minus
	/// one.
	/// </summary>
	internal static int ReaderFieldCount(object a)
	{
		return ((System.Data.Common.DbDataReader)a).FieldCount;
	}

	internal static object CheckUserID(object a)
	{
		return CheckData.CheckUserID((string)a);
	}

	/// <summary>
	/// Returns the new DataColumn; a name already present in the collection throws
	/// DuplicateNameException.
	/// </summary>
	internal static object ColumnsAdd(object a, object b, Type c)
	{
		return ((DataColumnCollection)a).Add((string)b, c);
	}

	internal static object ColumnsItem(object a, int b)
	{
		return ((DataColumnCollection)a)[b];
	}

	/// <summary>
	/// The value must be a DataColumn[] whose columns belong to this table.
	/// </summary>
	internal static void TableSetPrimaryKey(object a, object b)
	{
		((DataTable)a).PrimaryKey = (DataColumn[])b;
	}

	internal static object ReaderItemByName(object a, object b)
	{
		return ((System.Data.Common.DbDataReader)a)[(string)b];
	}

	internal static void RowSetItemByName(object a, object b, object c)
	{
		((DataRow)a)[(string)b] = c;
	}

	/// <summary>
	/// Turns every row Unchanged and drops rows marked Deleted, so it must run only after the
	/// changes have been written or are no longer needed.
	/// </summary>
	internal static void TableAcceptChanges(object a)
	{
		((DataTable)a).AcceptChanges();
	}

	/// <summary>
	/// Values are taken in column order and the created row is returned.
	/// </summary>
	internal static object RowsAddValues(object a, object b)
	{
		return ((DataRowCollection)a).Add((object[])b);
	}

	internal static object GetResource02()
	{
		return ResourceStore.Get02();
	}

	internal static object GetResource03()
	{
		return ResourceStore.Get03();
	}

	internal static object GetResource04()
	{
		return ResourceStore.Get04();
	}

	internal static object BindingSourceCurrent(object a)
	{
		return ((BindingSource)a).Current;
	}

	internal static object RowViewItem(object a, object b)
	{
		return ((DataRowView)a)[(string)b];
	}

	/// <summary>
	/// Looks a row up by its key column and yields null when no row has that id.
	/// </summary>
	internal static object ContactsFindById(object a, int id)
	{
		return ((MyContactsDS.DataTable1DataTable)a).FindByid(id);
	}

	internal static void EditFormSetRow(object a, object b)
	{
		((Frm_MyContactsEdit)a).DR = (DataRow)b;
	}

	/// <summary>
	/// Blocks until the dialog closes and returns how it was closed.
	/// </summary>
	internal static DialogResult FormShowDialog(object a)
	{
		return ((Form)a).ShowDialog();
	}

	internal static object SettingsLoginName(object a)
	{
		return ((SolteTro.LR.Properties.Settings)a).loginname;
	}

	internal static object GetResource05()
	{
		return ResourceStore.Get05();
	}

	internal static object GetResource06()
	{
		return ResourceStore.Get06();
	}

	internal static DialogResult MessageBoxShow(object a, object b, MessageBoxButtons c, MessageBoxIcon d)
	{
		return MessageBox.Show((string)a, (string)b, c, d);
	}

	internal static object RowViewRow(object a)
	{
		return ((DataRowView)a).Row;
	}

	internal static object GetResource07()
	{
		return ResourceStore.Get07();
	}

	/// <summary>
	/// A row that was already stored is only marked Deleted until AcceptChanges; a newly added row
	/// is removed at once.
	/// </summary>
	internal static void RowViewDelete(object a)
	{
		((DataRowView)a).Delete();
	}

	internal static object GetResource08()
	{
		return ResourceStore.Get08();
	}

	internal static object GetResource09()
	{
		return ResourceStore.Get09();
	}

	internal static object GetResource10()
	{
		return ResourceStore.Get10();
	}

	internal static void ControlSetText(object a, object b)
	{
		((Control)a).Text = (string)b;
	}

	internal static object ControlGetText(object a)
	{
		return ((Control)a).Text;
	}

	internal static object GetResource11()
	{
		return ResourceStore.Get11();
	}

	internal static object GetResource12()
	{
		return ResourceStore.Get12();
	}

	internal static object GetResource13()
	{
		return ResourceStore.Get13();
	}

	internal static object GetResource14()
	{
		return ResourceStore.Get14();
	}

	/// <summary>
	/// The string is a DataTable filter expression; the result is a DataRow[] that is empty when
	/// nothing matches.
	/// </summary>
	internal static object TableSelect(object a, object b)
	{
		return ((DataTable)a).Select((string)b);
	}

	internal static object RowItemArray(object a)
	{
		return ((DataRow)a).ItemArray;
	}

	internal static object GetResource15()
	{
		return ResourceStore.Get15();
	}

	internal static object GetResource16()
	{
		return ResourceStore.Get16();
	}

	internal static object GetResource17()
	{
		return ResourceStore.Get17();
	}

	internal static object GetResource18()
	{
		return ResourceStore.Get18();
	}

	internal static object GetResource19()
	{
		return ResourceStore.Get19();
	}

	/// <summary>
	/// Only sets CancellationPending for the worker code to check, and throws if
	/// WorkerSupportsCancellation is false.
	/// </summary>
	internal static void WorkerCancelAsync(object a)
	{
		((BackgroundWorker)a).CancelAsync();
	}

	/// <summary>
	/// Processes queued window messages, so event handlers can run again inside the current call.
	/// </summary>
	internal static void ApplicationDoEvents()
	{
		Application.DoEvents();
	}

	internal static void FormClose(object a)
	{
		((Form)a).Close();
	}

	internal static int FormattingColumnIndex(object a)
	{
		return ((DataGridViewCellFormattingEventArgs)a).ColumnIndex;
	}

	internal static object ConvertGetValue(object a)
	{
		return ((ConvertEventArgs)a).Value;
	}

	/// <summary>
	/// Assigning Value replaces the value the binding displays or stores.
	/// </summary>
	internal static void ConvertSetValue(object a, object b)
	{
		((ConvertEventArgs)a).Value = b;
	}

	internal static object CheckUserDataTxt(object a)
	{
		return CheckData.CheckUserDataTxt((string)a);
	}

	/// <summary>
	/// The DataGridView indexer takes the column index first and the row index second.
	/// </summary>
	internal static object GridCell(object a, int b, int c)
	{
		return ((DataGridView)a)[b, c];
	}

	/// <summary>
	/// Includes an edit still in progress in the cell, unlike CellValue, which holds the committed
	/// value.
	/// </summary>
	internal static object CellEditedFormattedValue(object a)
	{
		return ((DataGridViewCell)a).EditedFormattedValue;
	}

	/// <summary>
	/// Counts the new-row placeholder as well when the grid lets users add rows.
	/// </summary>
	internal static int GridRowCount(object a)
	{
		return ((DataGridView)a).RowCount;
	}

	internal static object GetResource20()
	{
		return ResourceStore.Get20();
	}

	internal static object GetResource21()
	{
		return ResourceStore.Get21();
	}

	internal static object GetResource22()
	{
		return ResourceStore.Get22();
	}

	internal static object GetResource23()
	{
		return ResourceStore.Get23();
	}

	internal static void FileDialogSetFilter(object a, object b)
	{
		((FileDialog)a).Filter = (string)b;
	}

	internal static object GetResource24()
	{
		return ResourceStore.Get24();
	}

	internal static void FileDialogSetFileName(object a, object b)
	{
		((FileDialog)a).FileName = (string)b;
	}

	/// <summary>
	/// Returns DialogResult.OK only when the user confirms the dialog.
	/// </summary>
	internal static DialogResult CommonDialogShowDialog(object a)
	{
		return ((CommonDialog)a).ShowDialog();
	}

	internal static object FileDialogGetFileName(object a)
	{
		return ((FileDialog)a).FileName;
	}

	internal static object GetResource25()
	{
		return ResourceStore.Get25();
	}

	internal static object GetResource26()
	{
		return ResourceStore.Get26();
	}

	internal static object HtmlEditGetHtml(object a)
	{
		return ((HtmlEdit2)a).Html;
	}

	internal static object GetResource27()
	{
		return ResourceStore.Get27();
	}

	internal static object CellValue(object a)
	{
		return ((DataGridViewCell)a).Value;
	}

	/// <summary>
	/// Returns null when the control is not placed on a form.
	/// </summary>
	internal static object ControlFindForm(object a)
	{
		return ((Control)a).FindForm();
	}

	internal static object FormOwnedForms(object a)
	{
		return ((Form)a).OwnedForms;
	}

	internal static object ControlName(object a)
	{
		return ((Control)a).Name;
	}

	internal static void ControlBringToFront(object a)
	{
		((Control)a).BringToFront();
	}

	internal static bool ControlFocus(object a)
	{
		return ((Control)a).Focus();
	}

	internal static void FormActivate(object a)
	{
		((Form)a).Activate();
	}

	/// <summary>
	/// Shows the form without blocking and registers it with the owner, so it appears in
	/// FormOwnedForms of that owner.
	/// </summary>
	internal static void FormShowOwned(object a, object b)
	{
		((Form)a).Show((IWin32Window)b);
	}

	/// <summary>
	/// Clicks on a column header give -1 here, which must be checked before using the value as a
	/// row index.
	/// </summary>
	internal static int CellEventRowIndex(object a)
	{
		return ((DataGridViewCellEventArgs)a).RowIndex;
	}

	internal static int CellEventColumnIndex(object a)
	{
		return ((DataGridViewCellEventArgs)a).ColumnIndex;
	}

	internal static object ColumnName(object a)
	{
		return ((DataGridViewColumn)a).Name;
	}

	internal static object GridRows(object a)
	{
		return ((DataGridView)a).Rows;
	}

	internal static object RowsItem(object a, int b)
	{
		return ((DataGridViewRowCollection)a)[b];
	}

	internal static object RowCells(object a)
	{
		return ((DataGridViewRow)a).Cells;
	}

	internal static object CellsItem(object a, int b)
	{
		return ((DataGridViewCellCollection)a)[b];
	}

	internal static object GetResource28()
	{
		return ResourceStore.Get28();
	}

	internal static object GetSharedResource()
	{
		return SharedResources.Get01();
	}

	internal static object GetResource29()
	{
		return ResourceStore.Get29();
	}
}
