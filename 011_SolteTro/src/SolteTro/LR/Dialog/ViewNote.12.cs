/*
 * Static one-line helpers that take loosely typed object arguments, cast them to Windows Forms,
 * data-binding, stream or string types, and call a single framework member, returning the result
 * as object, bool, int or a struct. The GetHelperValue, GetConfigValue and GetText helpers instead
 * forward to a static member on another class and pass its result back unchanged. A caller passes
 * already-typed objects through these methods, so an argument of the wrong runtime type fails at
 * the cast with InvalidCastException rather than at compile time. No method keeps state, and none
 * depends on another having been called first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class ViewNote : Form
	{
		internal static object GetHelperValue1()
		{
		    // Returns whatever the static member of VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE
		    // returns; GetHelperValue2 through GetHelperValue5 repeat this with other members of
		    // the same class.
		    return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.TOcSrfOWTrU();
		}

		internal static object GetHelperValue2()
		{
		    return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.T7SSrtDmqXU();
		}

		internal static object GetHelperValue3()
		{
		    return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.FpMSrQoQg9m();
		}

		internal static object GetHelperValue4()
		{
		    return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.yumSrugIFrd();
		}

		internal static object GetHelperValue5()
		{
		    return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.edkSrG59aJa();
		}

		internal static object FormatString(object format, object args)
		{
		    // args must really be an object[], since one boxed value fails the cast, and a
		    // placeholder index past the array's end makes string.Format throw FormatException;
		    // "{0}-{1}" with new object[] { 3, "a" } gives "3-a".
		    return string.Format((string)format, (object[])args);
		}

		internal static object GetConfigValue1()
		{
		    return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.YYGSntBA01b();
		}

		internal static object GetConfigValue2()
		{
		    return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.WUDSnnGS4uR();
		}

		internal static object GetText1()
		{
		    // Each GetText helper calls a different member of
		    // LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf and hands back its result typed as object.
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.fXqExY7M0CE();
		}

		internal static void WriteDebug(object message)
		{
		    // The message is passed through uncast, so any object type is accepted here.
		    MyDeBug.debug(message);
		}

		internal static bool IsWorkerBusy(object worker)
		{
		    // IsBusy stays true while DoWork is running, so a caller can check it before
		    // requesting cancellation or starting the worker again.
		    return ((BackgroundWorker)worker).IsBusy;
		}

		/// <summary>
		/// CancelAsync only sets CancellationPending for the DoWork code to poll, and it throws
		/// InvalidOperationException when WorkerSupportsCancellation is false.
		/// </summary>
		internal static void CancelWorker(object worker)
		{
		    ((BackgroundWorker)worker).CancelAsync();
		}

		internal static void DoEvents()
		{
		    // Pumps pending window messages on the calling thread, so the UI repaints during a
		    // long loop, but other event handlers can also run in the middle of that loop.
		    Application.DoEvents();
		}

		/// <summary>
		/// Close raises FormClosing, which a handler can cancel, so the form may still be open when
		/// this returns.
		/// </summary>
		internal static void CloseForm(object form)
		{
		    ((Form)form).Close();
		}

		internal static void ClearTable(object table)
		{
		    ((DataTable)table).Clear();
		}

		internal static object AddRow(object rows, object values)
		{
		    // Values are matched to columns by position; passing more values than there are
		    // columns, or values that break a constraint, makes Add throw.
		    return ((DataRowCollection)rows).Add((object[])values);
		}

		internal static object GetText2()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.YbqEZG11AF4();
		}

		internal static object GetText3()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.iKoEZBOL1dY();
		}

		internal static object GetText4()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.iFmEZLymAGj();
		}

		internal static bool StringEquals(object first, object second)
		{
		    // The static string.Equals compares ordinally and case-sensitively; two nulls are
		    // equal and a single null is not.
		    return string.Equals((string)first, (string)second);
		}

		internal static int GetFormattingColumnIndex(object args)
		{
		    return ((DataGridViewCellFormattingEventArgs)args).ColumnIndex;
		}

		internal static object GetColumnAt(object columns, int index)
		{
		    // Lookup by position throws ArgumentOutOfRangeException when the index is outside 0 to
		    // Count minus one.
		    return ((DataGridViewColumnCollection)columns)[index];
		}

		internal static object GetColumnName(object column)
		{
		    return ((DataGridViewColumn)column).Name;
		}

		internal static int GetFormattingRowIndex(object args)
		{
		    return ((DataGridViewCellFormattingEventArgs)args).RowIndex;
		}

		internal static object GetGridCell(object grid, object columnName, int rowIndex)
		{
		    // The column is matched by its Name, not its HeaderText; ("id", 2) gives the cell in
		    // the column named id on the third row.
		    return ((DataGridView)grid)[(string)columnName, rowIndex];
		}

		internal static object GetCellValue(object cell)
		{
		    return ((DataGridViewCell)cell).Value;
		}

		internal static object GetText5()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.wMoExkYMgBk();
		}

		internal static object GetText6()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.y9lExTxncD5();
		}

		internal static object GetText7()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.klNEZOEsvR6();
		}

		internal static object GetText8()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.WcOEx7aT2P5();
		}

		/// <summary>
		/// In a Binding's Format or Parse handler, the value assigned here replaces the one passed
		/// on to the control or to the data source.
		/// </summary>
		internal static void SetConvertValue(object args, object value)
		{
		    ((ConvertEventArgs)args).Value = value;
		}

		internal static object GetFormattingCellStyle(object args)
		{
		    return ((DataGridViewCellFormattingEventArgs)args).CellStyle;
		}

		internal static Color GetPink()
		{
		    return Color.Pink;
		}

		/// <summary>
		/// The style comes from the formatting event, so the colour applies only to the cell being
		/// formatted.
		/// </summary>
		internal static void SetStyleBackColor(object style, Color color)
		{
		    ((DataGridViewCellStyle)style).BackColor = color;
		}

		internal static object GetStyleFont(object style)
		{
		    return ((DataGridViewCellStyle)style).Font;
		}

		internal static void SetStyleFont(object style, object font)
		{
		    ((DataGridViewCellStyle)style).Font = (Font)font;
		}

		internal static Color GetRed()
		{
		    return Color.Red;
		}

		internal static Color GetWhite()
		{
		    return Color.White;
		}

		internal static Color GetBlue()
		{
		    return Color.Blue;
		}

		internal static object GetConvertValue(object args)
		{
		    return ((ConvertEventArgs)args).Value;
		}

		internal static object GetText9()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.aHbEZbo2kdK();
		}

		internal static object GetOpenForms()
		{
		    // Together with GetOpenFormAt and GetCollectionCount, this lets a caller walk the open
		    // forms by index from 0 to Count minus one.
		    return Application.OpenForms;
		}

		internal static object GetOpenFormAt(object forms, int index)
		{
		    return ((FormCollection)forms)[index];
		}

		internal static object GetControlName(object control)
		{
		    return ((Control)control).Name;
		}

		internal static int GetCollectionCount(object collection)
		{
		    // FormCollection derives from ReadOnlyCollectionBase, so the collection returned by
		    // GetOpenForms can be passed here.
		    return ((ReadOnlyCollectionBase)collection).Count;
		}

		internal static void SetEditorDocumentText(object editor, object text)
		{
		    ((HtmlEdit2)editor).DocumentText = (string)text;
		}

		internal static object GetComboItems(object comboBox)
		{
		    return ((ComboBox)comboBox).Items;
		}

		internal static void ClearComboItems(object items)
		{
		    ((ComboBox.ObjectCollection)items).Clear();
		}

		internal static int AddComboItem(object items, object item)
		{
		    // Add returns the new item's index, so after ClearComboItems, adding three items gives
		    // indices 0, 1 and 2. It throws ArgumentException while the combo box has a
		    // DataSource.
		    return ((ComboBox.ObjectCollection)items).Add(item);
		}

		/// <summary>
		/// An index of -1 clears the selection; any other index outside the item range throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		internal static void SetSelectedIndex(object listControl, int index)
		{
		    ((ListControl)listControl).SelectedIndex = index;
		}

		internal static object GetText10()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.TG8EZAgH8Hu();
		}

		internal static object ConvertToHtml(object text)
		{
		    return CheckData.ConvertToHtml((string)text);
		}

		internal static void SetEmailBody(object email, object body)
		{
		    ((SendEmail)email).BodyContent = (string)body;
		}

		internal static void BringControlToFront(object control)
		{
		    ((Control)control).BringToFront();
		}

		internal static bool FocusControl(object control)
		{
		    // Returns false when the control cannot take focus, for example while it is hidden or
		    // disabled.
		    return ((Control)control).Focus();
		}

		internal static void ActivateForm(object form)
		{
		    ((Form)form).Activate();
		}

		/// <summary>
		/// Show returns at once and leaves the form modeless; the form stays above its owner and is
		/// listed in the owner's OwnedForms.
		/// </summary>
		internal static void ShowForm(object form, object owner)
		{
		    ((Form)form).Show((IWin32Window)owner);
		}

		internal static int GetCellEventRowIndex(object args)
		{
		    // In cell click events, a RowIndex of -1 means the column header row was clicked, so
		    // callers should check it before indexing the rows.
		    return ((DataGridViewCellEventArgs)args).RowIndex;
		}

		internal static int GetCellEventColumnIndex(object args)
		{
		    return ((DataGridViewCellEventArgs)args).ColumnIndex;
		}

		internal static object GetGridRows(object grid)
		{
		    return ((DataGridView)grid).Rows;
		}

		internal static object GetRowAt(object rows, int index)
		{
		    return ((DataGridViewRowCollection)rows)[index];
		}

		internal static object GetRowCells(object row)
		{
		    return ((DataGridViewRow)row).Cells;
		}

		internal static object GetCellAt(object cells, int index)
		{
		    return ((DataGridViewCellCollection)cells)[index];
		}

		internal static object FindNoteById(object table, int id)
		{
		    return ((NotesDS.NoteDataTable)table).FindByid(id);
		}

		internal static object ConcatValues(object values)
		{
		    // Each element is turned into text and a null element adds nothing; new object[] {
		    // "Note ", 5 } gives "Note 5".
		    return string.Concat((object[])values);
		}

		internal static object GetText11()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.x3YEZt9a04c();
		}

		internal static object GetToolStripItemAt(object items, int index)
		{
		    return ((ToolStripItemCollection)items)[index];
		}

		internal static object GetToolStripItemTag(object item)
		{
		    // Tag holds whatever object was assigned to the item, and callers cast it back
		    // themselves.
		    return ((ToolStripItem)item).Tag;
		}

		internal static void SetMenuItemChecked(object menuItem, bool isChecked)
		{
		    ((ToolStripMenuItem)menuItem).Checked = isChecked;
		}

		internal static object AppendLine(object builder, object line)
		{
		    // AppendLine adds Environment.NewLine after the text and returns the same builder, so
		    // calls can be chained.
		    return ((StringBuilder)builder).AppendLine((string)line);
		}

		internal static object GetColumnByName(object columns, object name)
		{
		    // Lookup is by Name; GetColumnHeaderText reads the caption shown to the user, which
		    // can differ from Name.
		    return ((DataGridViewColumnCollection)columns)[(string)name];
		}

		internal static object GetColumnHeaderText(object column)
		{
		    return ((DataGridViewColumn)column).HeaderText;
		}

		internal static object GetText12()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.j9WEZ7yjwOk();
		}

		internal static object GetText13()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.zEtEZxQdjHq();
		}

		internal static object GetText14()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.GayEZTeQcr1();
		}

		internal static object GetText15()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.we0EZUYaEok();
		}

		internal static object GetText16()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.OKvEZYtbSbq();
		}

		internal static object GetText17()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.ibeEZkryFwG();
		}

		internal static object GetDataEnumerator(object collection)
		{
		    // To loop, call MoveNext and read GetEnumeratorCurrent only while MoveNext returns
		    // true, because Current is undefined before the first MoveNext and after the end.
		    return ((InternalDataCollectionBase)collection).GetEnumerator();
		}

		internal static object GetEnumeratorCurrent(object enumerator)
		{
		    return ((IEnumerator)enumerator).Current;
		}

		internal static bool ComboItemsContain(object items, object item)
		{
		    // Contains compares items with Equals, so a different object that is equal by value
		    // still matches.
		    return ((ComboBox.ObjectCollection)items).Contains(item);
		}

		internal static object SubstringOf(object text, int startIndex, int length)
		{
		    // Throws ArgumentOutOfRangeException when startIndex plus length passes the end;
		    // ("abcdef", 1, 3) gives "bcd".
		    return ((string)text).Substring(startIndex, length);
		}

		internal static object RemoveFromString(object text, int startIndex, int count)
		{
		    // Removes count characters from startIndex; ("abcdef", 1, 3) gives "aef".
		    return ((string)text).Remove(startIndex, count);
		}

		internal static bool MoveNext(object enumerator)
		{
		    return ((IEnumerator)enumerator).MoveNext();
		}

		internal static void SetComboDataSource(object comboBox, object dataSource)
		{
		    ((ComboBox)comboBox).DataSource = dataSource;
		}

		internal static void SetDisplayMember(object listControl, object member)
		{
		    ((ListControl)listControl).DisplayMember = (string)member;
		}

		internal static void SetValueMember(object listControl, object member)
		{
		    ((ListControl)listControl).ValueMember = (string)member;
		}

		/// <summary>
		/// SelectedValue picks the item whose ValueMember field equals value, so it relies on
		/// ValueMember being set on a bound list.
		/// </summary>
		internal static void SetSelectedValue(object listControl, object value)
		{
		    ((ListControl)listControl).SelectedValue = value;
		}

		internal static DialogResult ShowDialogForm(object form, object owner)
		{
		    // ShowDialog blocks until the form closes and returns the DialogResult the form was
		    // closed with.
		    return ((Form)form).ShowDialog((IWin32Window)owner);
		}

		internal static object GetSelectedValue(object listControl)
		{
		    return ((ListControl)listControl).SelectedValue;
		}

		internal static object ToLikeSql(object text)
		{
		    return CheckData.ToLikeSql((string)text);
		}

		internal static object SplitString(object text, object separators, StringSplitOptions options)
		{
		    // With ',' as separator, "a,,b" gives { "a", "b" } under RemoveEmptyEntries and { "a",
		    // "", "b" } under None.
		    return ((string)text).Split((char[])separators, options);
		}

		/// <summary>
		/// The filter is a DataColumn expression, so a malformed expression throws when it is
		/// assigned.
		/// </summary>
		internal static void SetBindingFilter(object bindingSource, object filter)
		{
		    ((BindingSource)bindingSource).Filter = (string)filter;
		}

		internal static object GetText18()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.CvmEZerhCWH();
		}

		internal static object GetText19()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.lEvEZJNJeTp();
		}

		internal static DialogResult ShowMessage(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
		    // Returns the button the user pressed, and the buttons value decides which results are
		    // possible.
		    return MessageBox.Show((IWin32Window)owner, (string)text, (string)caption, buttons, icon, defaultButton);
		}

		internal static object GetText20()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.vCWEZns8kLF();
		}

		internal static int GetStringLength(object text)
		{
		    return ((string)text).Length;
		}

		internal static bool IsRadioChecked(object radioButton)
		{
		    return ((RadioButton)radioButton).Checked;
		}

		/// <summary>
		/// PerformClick raises Click only when the button can be selected, so nothing happens while
		/// it is disabled or hidden.
		/// </summary>
		internal static void PerformButtonClick(object button)
		{
		    ((Button)button).PerformClick();
		}

		internal static object GetText21()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.hWlEZQ7wRPt();
		}

		internal static void FlushWriter(object writer)
		{
		    ((TextWriter)writer).Flush();
		}

		internal static object StartProcess(object fileName)
		{
		    // Process.Start(string) opens the file through the shell and can return null when no
		    // new process is started.
		    return Process.Start((string)fileName);
		}

		internal static void ShowDropDown(object dropDown, object control, Point position, ToolStripDropDownDirection direction)
		{
		    ((ToolStripDropDown)dropDown).Show((Control)control, position, direction);
		}

		/// <summary>
		/// A RowIndex of -1 means the mouse event came from the column header row.
		/// </summary>
		internal static int GetCellMouseRowIndex(object args)
		{
		    return ((DataGridViewCellMouseEventArgs)args).RowIndex;
		}

		internal static void SetBindingPosition(object bindingSource, int position)
		{
		    ((BindingSource)bindingSource).Position = position;
		}

		internal static object GetClickedItem(object args)
		{
		    // The clicked item is typically read next for its Tag through GetToolStripItemTag.
		    return ((ToolStripItemClickedEventArgs)args).ClickedItem;
		}

		internal static object GetOwnedForms(object form)
		{
		    return ((Form)form).OwnedForms;
		}

		internal static object GetText22()
		{
		    return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.Oh8EZlUxbs8();
		}
	}
}
