/*
 * Static helpers on the ViewNote_FW form, each of which wraps a single framework or project call
 * behind parameters typed as object. Every helper casts its arguments to the concrete type and
 * makes the one call, so an argument of the wrong runtime type throws InvalidCastException inside
 * the helper rather than at the caller. NoInlining keeps each helper as its own frame in stack
 * traces. The helpers cover data set and row edits, paths and files, text building, grid cell
 * formatting, windows and dialogs, combo boxes, menus and BackgroundWorker control. None of them
 * reads or writes a field, so they share no state and can be called in any order.
 */
using System;
using LNg12wQ4Kd57cMMtKvG;
using cPqeB7G2FEW87nw8qba;
using denKAQJFR14fyU2QTLq;
using PF4Iw6ibjALQMoHQDo8;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using jMqwDXhQxwanUsye1Ed;
using WHNXNfnrLWOM8MtQJKx;
using KZK18UQeJseKtpCT9Fk;
using VTL8jyQxFyD31dWlOJi;

namespace SolteTro.LR.Dialog
{
	public partial class ViewNote_FW : Form
	{
		/// <summary>
		/// HasChanges reports true when any table in the set holds rows that were added, modified
		/// or deleted since the last AcceptChanges.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DataSetHasChanges(object dataSet)
		{
			return ((DataSet)dataSet).HasChanges();
		}

		/// <summary>
		/// Returns whatever the static member of the other class yields, boxed as object; the other
		/// GetSharedValue helpers follow the same one-call pattern.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue01()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.PxCExmM1FHr();
		}

		/// <summary>
		/// Delete only marks a committed row as Deleted until AcceptChanges or an update runs. A
		/// row that was added and never accepted is removed from its table at once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteDataRow(object row)
		{
			((DataRow)row).Delete();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue02()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.LOOExUs5l14();
		}

		/// <summary>
		/// The path comes back boxed as object, so callers cast it to string before combining it
		/// with other parts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFolderPath(Environment.SpecialFolder folder)
		{
			return Environment.GetFolderPath(folder);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue03()
		{
			return cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.tN6EVEavcNH();
		}

		/// <summary>
		/// string.Concat treats a null argument as an empty string, so a missing piece shortens the
		/// result instead of throwing. Each argument must still be a string or null, or the cast
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatFour(object first, object second, object third, object fourth)
		{
			return string.Concat((string)first, (string)second, (string)third, (string)fourth);
		}

		/// <summary>
		/// Directory.Exists does not throw for null, empty or malformed paths, or when access is
		/// denied; it returns false. A caller should pair it with CreateDirectory before writing
		/// into the folder.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DirectoryExists(object path)
		{
			return Directory.Exists((string)path);
		}

		/// <summary>
		/// CreateDirectory also creates every missing parent folder and does nothing if the folder
		/// already exists. The DirectoryInfo it returns is handed back as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDirectory(object path)
		{
			return Directory.CreateDirectory((string)path);
		}

		/// <summary>
		/// File.Delete does not throw when the file itself is absent, but it still throws if the
		/// folder in the path does not exist or the file is locked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteFile(object path)
		{
			File.Delete((string)path);
		}

		/// <summary>
		/// Application.StartupPath is the folder of the executable, without a trailing separator,
		/// so joining needs an explicit separator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStartupPath()
		{
			return Application.StartupPath;
		}

		/// <summary>
		/// Replace is ordinal and replaces every occurrence: "a-b-c" with "-" and "/" gives
		/// "a/b/c". A null newValue removes the matches, and an empty oldValue throws
		/// ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceText(object text, object oldValue, object newValue)
		{
			return ((string)text).Replace((string)oldValue, (string)newValue);
		}

		/// <summary>
		/// Another value from the VTL8jyQxFyD31dWlOJi namespace, passed through without change like
		/// its neighbours.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue04()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.QcUSr3iVeZZ();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue05()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.TOcSrfOWTrU();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue06()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.T7SSrtDmqXU();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue07()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.FpMSrQoQg9m();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue08()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.yumSrugIFrd();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue09()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.edkSrG59aJa();
		}

		/// <summary>
		/// args must be an object[] at run time; a placeholder index beyond its length throws
		/// FormatException. For example, "{0} of {1}" with {3, 10} gives "3 of 10".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatText(object format, object args)
		{
			return string.Format((string)format, (object[])args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue10()
		{
			return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.YYGSntBA01b();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue11()
		{
			return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.WUDSnnGS4uR();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue12()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.fXqExY7M0CE();
		}

		/// <summary>
		/// Forwards the message to MyDeBug.debug without touching it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteDebug(object message)
		{
			MyDeBug.debug(message);
		}

		/// <summary>
		/// Clear removes every row but keeps the table's columns and constraints, so rows can be
		/// added again at once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearDataTable(object table)
		{
			((DataTable)table).Clear();
		}

		/// <summary>
		/// The values are matched to columns by position and the new DataRow is returned in the
		/// Added state. More values than columns throws ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddDataRow(object rows, object values)
		{
			return ((DataRowCollection)rows).Add((object[])values);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue13()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.YbqEZG11AF4();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue14()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.iKoEZBOL1dY();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue15()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.iFmEZLymAGj();
		}

		/// <summary>
		/// The comparison is ordinal and case sensitive, and two nulls count as equal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object first, object second)
		{
			return string.Equals((string)first, (string)second);
		}

		/// <summary>
		/// Reads the column index from CellFormatting arguments. Together with GetColumnAt and
		/// GetColumnName it gives the column name that GetGridCell expects.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetFormattingColumnIndex(object e)
		{
			return ((DataGridViewCellFormattingEventArgs)e).ColumnIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnAt(object columns, int index)
		{
			return ((DataGridViewColumnCollection)columns)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnName(object column)
		{
			return ((DataGridViewColumn)column).Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetFormattingRowIndex(object e)
		{
			return ((DataGridViewCellFormattingEventArgs)e).RowIndex;
		}

		/// <summary>
		/// The grid indexer takes a column name and a row index; a name that matches no column
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridCell(object grid, object columnName, int rowIndex)
		{
			return ((DataGridView)grid)[(string)columnName, rowIndex];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCellValue(object cell)
		{
			return ((DataGridViewCell)cell).Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue16()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.wMoExkYMgBk();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue17()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.y9lExTxncD5();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue18()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.klNEZOEsvR6();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue19()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.WcOEx7aT2P5();
		}

		/// <summary>
		/// Setting Value on ConvertEventArgs during a Binding Format or Parse event replaces the
		/// value that is shown or stored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetConvertValue(object e, object value)
		{
			((ConvertEventArgs)e).Value = value;
		}

		/// <summary>
		/// Changes to this style during CellFormatting apply to the display of the cell being
		/// formatted. They are done through the colour and font helpers below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFormattingCellStyle(object e)
		{
			return ((DataGridViewCellFormattingEventArgs)e).CellStyle;
		}

		/// <summary>
		/// Colour helpers return fixed known colours, so callers get a Color value without naming
		/// the Color type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetPinkColor()
		{
			return Color.Pink;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellStyleBackColor(object cellStyle, Color color)
		{
			((DataGridViewCellStyle)cellStyle).BackColor = color;
		}

		/// <summary>
		/// Returns the font from the cell style as object. A caller can derive a new Font from it
		/// and set it back with SetCellStyleFont.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCellStyleFont(object cellStyle)
		{
			return ((DataGridViewCellStyle)cellStyle).Font;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellStyleFont(object cellStyle, object font)
		{
			((DataGridViewCellStyle)cellStyle).Font = (Font)font;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetRedColor()
		{
			return Color.Red;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetWhiteColor()
		{
			return Color.White;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetBlueColor()
		{
			return Color.Blue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetConvertValue(object e)
		{
			return ((ConvertEventArgs)e).Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue20()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.aHbEZbo2kdK();
		}

		/// <summary>
		/// Application.OpenForms lists the forms open in the application. It derives from
		/// ReadOnlyCollectionBase, which lets GetCollectionCount supply the bound for GetFormAt
		/// indexes 0 to Count minus 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOpenForms()
		{
			return Application.OpenForms;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFormAt(object forms, int index)
		{
			return ((FormCollection)forms)[index];
		}

		/// <summary>
		/// Form names read this way can be compared with StringEquals to find an already open
		/// window before creating a new one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlName(object control)
		{
			return ((Control)control).Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCollectionCount(object collection)
		{
			return ((ReadOnlyCollectionBase)collection).Count;
		}

		/// <summary>
		/// SelectedIndex is -1 when no tab is selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTabSelectedIndex(object tabControl)
		{
			return ((TabControl)tabControl).SelectedIndex;
		}

		/// <summary>
		/// Assigns the text to the HtmlEdit2 editor's DocumentText.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEditorDocumentText(object editor, object text)
		{
			((HtmlEdit2)editor).DocumentText = (string)text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboBoxItems(object comboBox)
		{
			return ((ComboBox)comboBox).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearComboBoxItems(object items)
		{
			((ComboBox.ObjectCollection)items).Clear();
		}

		/// <summary>
		/// Add returns the zero-based index of the new item, which can go straight to
		/// SetListSelectedIndex.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddComboBoxItem(object items, object item)
		{
			return ((ComboBox.ObjectCollection)items).Add(item);
		}

		/// <summary>
		/// Setting SelectedIndex to -1 clears the selection; any other value outside the item range
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListSelectedIndex(object listControl, int index)
		{
			((ListControl)listControl).SelectedIndex = index;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue21()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.TG8EZAgH8Hu();
		}

		/// <summary>
		/// Passes the text to CheckData.ConvertToHtml and returns its result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConvertToHtml(object text)
		{
			return CheckData.ConvertToHtml((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEmailBodyContent(object sendEmail, object content)
		{
			((SendEmail)sendEmail).BodyContent = (string)content;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BringControlToFront(object control)
		{
			((Control)control).BringToFront();
		}

		/// <summary>
		/// Focus returns false when the control cannot take focus, for example when it is hidden or
		/// disabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FocusControl(object control)
		{
			return ((Control)control).Focus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ActivateForm(object form)
		{
			((Form)form).Activate();
		}

		/// <summary>
		/// Show with an owner opens the form without blocking. The owned form stays above its owner
		/// and is minimized and closed with it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowFormWithOwner(object form, object owner)
		{
			((Form)form).Show((IWin32Window)owner);
		}

		/// <summary>
		/// RowIndex is -1 when the event comes from the column header row, so it must be checked
		/// before it is used as a row index.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCellEventRowIndex(object e)
		{
			return ((DataGridViewCellEventArgs)e).RowIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCellEventColumnIndex(object e)
		{
			return ((DataGridViewCellEventArgs)e).ColumnIndex;
		}

		/// <summary>
		/// GetGridRows, GetRowAt, GetRowCells and GetCellAt walk from a grid to a single cell by
		/// row and column position. Each index must be in range or the collection throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridRows(object grid)
		{
			return ((DataGridView)grid).Rows;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowAt(object rows, int index)
		{
			return ((DataGridViewRowCollection)rows)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowCells(object row)
		{
			return ((DataGridViewRow)row).Cells;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCellAt(object cells, int index)
		{
			return ((DataGridViewCellCollection)cells)[index];
		}

		/// <summary>
		/// Each element is turned into text with ToString and null elements become empty, so {"Row
		/// ", 3, null} gives "Row 3".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatAll(object values)
		{
			return string.Concat((object[])values);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue22()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.x3YEZt9a04c();
		}

		/// <summary>
		/// The argument reaches the DoWork handler as DoWorkEventArgs.Argument. Starting a worker
		/// that is already busy throws InvalidOperationException, which IsWorkerBusy lets a caller
		/// avoid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunWorkerWithArgument(object worker, object argument)
		{
			((BackgroundWorker)worker).RunWorkerAsync(argument);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolStripItemAt(object items, int index)
		{
			return ((ToolStripItemCollection)items)[index];
		}

		/// <summary>
		/// Tag is the free object stored on the menu item, often used to tell items apart when one
		/// handler serves several.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolStripItemTag(object item)
		{
			return ((ToolStripItem)item).Tag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMenuItemChecked(object menuItem, bool isChecked)
		{
			((ToolStripMenuItem)menuItem).Checked = isChecked;
		}

		/// <summary>
		/// AppendLine adds the text and Environment.NewLine and returns the same builder, so calls
		/// can be chained.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AppendLine(object builder, object text)
		{
			return ((StringBuilder)builder).AppendLine((string)text);
		}

		/// <summary>
		/// Looks a column up by its Name rather than its position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnByName(object columns, object columnName)
		{
			return ((DataGridViewColumnCollection)columns)[(string)columnName];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnHeaderText(object column)
		{
			return ((DataGridViewColumn)column).HeaderText;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue23()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.j9WEZ7yjwOk();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue24()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.zEtEZxQdjHq();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue25()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.GayEZTeQcr1();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue26()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.we0EZUYaEok();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue27()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.OKvEZYtbSbq();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue28()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.CvmEZerhCWH();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue29()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.lEvEZJNJeTp();
		}

		/// <summary>
		/// Returns the DialogResult of the button the user pressed; the owner keeps the box modal
		/// to that window.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return MessageBox.Show((IWin32Window)owner, (string)text, (string)caption, buttons, icon, defaultButton);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue30()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.vCWEZns8kLF();
		}

		/// <summary>
		/// ShowDialog blocks until the form closes and returns its DialogResult. The form is not
		/// disposed by closing, so the caller owns its disposal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowFormDialog(object form, object owner)
		{
			return ((Form)form).ShowDialog((IWin32Window)owner);
		}

		/// <summary>
		/// Length counts UTF-16 code units, and a null string throws NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTextLength(object text)
		{
			return ((string)text).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsRadioChecked(object radioButton)
		{
			return ((RadioButton)radioButton).Checked;
		}

		/// <summary>
		/// Starts the worker with no argument, so DoWorkEventArgs.Argument is null, and it throws
		/// in the same way when the worker is busy.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunWorker(object worker)
		{
			((BackgroundWorker)worker).RunWorkerAsync();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue31()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.hWlEZQ7wRPt();
		}

		/// <summary>
		/// Flush pushes buffered text to the underlying stream or file without closing the writer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FlushWriter(object writer)
		{
			((TextWriter)writer).Flush();
		}

		/// <summary>
		/// Process.Start with a file name can open a document or program. It may return null when
		/// no new process is started, so the result must be checked before use.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StartProcess(object fileName)
		{
			return Process.Start((string)fileName);
		}

		/// <summary>
		/// The position is in the client coordinates of the given control, and the direction
		/// chooses which way the drop-down opens from that point.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowDropDown(object dropDown, object control, Point position, ToolStripDropDownDirection direction)
		{
			((ToolStripDropDown)dropDown).Show((Control)control, position, direction);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCellMouseRowIndex(object e)
		{
			return ((DataGridViewCellMouseEventArgs)e).RowIndex;
		}

		/// <summary>
		/// Moving the BindingSource position changes the current item seen by every control bound
		/// to that source.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBindingPosition(object bindingSource, int position)
		{
			((BindingSource)bindingSource).Position = position;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetClickedItem(object e)
		{
			return ((ToolStripItemClickedEventArgs)e).ClickedItem;
		}

		/// <summary>
		/// OwnedForms returns an array copy, so forms closed while it is walked do not change its
		/// length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOwnedForms(object form)
		{
			return ((Form)form).OwnedForms;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue32()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.Oh8EZlUxbs8();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue33()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.cWgEZ3r6Nrc();
		}

		/// <summary>
		/// Passes the time and the format string to CheckData.DateTime_ToString and returns its
		/// result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatDateTime(DateTime time, object format)
		{
			return CheckData.DateTime_ToString(time, (string)format);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsWorkerBusy(object worker)
		{
			return ((BackgroundWorker)worker).IsBusy;
		}

		/// <summary>
		/// CancelAsync only sets CancellationPending, and the DoWork handler must poll it to stop.
		/// It throws InvalidOperationException when WorkerSupportsCancellation is false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CancelWorker(object worker)
		{
			((BackgroundWorker)worker).CancelAsync();
		}
	}
}
