/*
 * Static helpers for the contacts dialog, each taking untyped object arguments, casting them to a
 * concrete WinForms, ADO.NET, BackgroundWorker, wwHttp, NPOIHelper or typed-dataset type, and then
 * setting one property, subscribing one handler or forwarding one call. None of them keeps state;
 * each result comes straight from the object passed in or from a singleton such as
 * Settings.Default or LangText.Instance. A wrong argument type ends in an InvalidCastException at
 * the cast, not at the member access.
 */
using SolteTro.Func.DS;
using SolteTro.LR.DS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
	public partial class Frm_MyContacts : Form
	{
		/// <summary>
		/// Sets the row height directly; DataGridViewRow is the row band type, so this is the
		/// height of one grid row.
		/// </summary>
		internal static void SetRowHeight(object a, int b)
		{
			// The checked context covers only integer arithmetic and conversions, and the
			// assignment below has neither.
			checked
			{
				((DataGridViewRow)a).Height = b;
			}
		}

		internal static void SetSelectionMode(object a, DataGridViewSelectionMode b)
		{
			((DataGridView)a).SelectionMode = b;
		}

		/// <summary>
		/// Each call adds one more subscription, so calling it twice with the same delegate makes
		/// the handler run twice per formatted cell.
		/// </summary>
		internal static void AddCellFormattingHandler(object a, object b)
		{
			((DataGridView)a).CellFormatting += (DataGridViewCellFormattingEventHandler)b;
		}

		internal static void AddCurrentCellDirtyStateChangedHandler(object a, object b)
		{
			((DataGridView)a).CurrentCellDirtyStateChanged += (EventHandler)b;
		}

		internal static void AddCellContentClickHandler(object a, object b)
		{
			((DataGridView)a).CellContentClick += (DataGridViewCellEventHandler)b;
		}

		internal static void SetDataPropertyName(object a, object b)
		{
			((DataGridViewColumn)a).DataPropertyName = (string)b;
		}

		/// <summary>
		/// The grid compares each check-box cell value against FalseValue and TrueValue to decide
		/// the box state, so both must match the type stored in the bound column.
		/// </summary>
		internal static void SetFalseValue(object a, object b)
		{
			((DataGridViewCheckBoxColumn)a).FalseValue = b;
		}

		internal static void SetColumnName(object a, object b)
		{
			((DataGridViewColumn)a).Name = (string)b;
		}

		internal static void SetTrueValue(object a, object b)
		{
			((DataGridViewCheckBoxColumn)a).TrueValue = b;
		}

		internal static void SetBandReadOnly(object a, bool b)
		{
			((DataGridViewBand)a).ReadOnly = b;
		}

		/// <summary>
		/// DataMember picks a table or list inside DataSource by name; an unknown name makes the
		/// BindingSource throw when it binds.
		/// </summary>
		internal static void SetDataMember(object a, object b)
		{
			((BindingSource)a).DataMember = (string)b;
		}

		internal static void SetDataSource(object a, object b)
		{
			((BindingSource)a).DataSource = b;
		}

		internal static void AddCurrentChangedHandler(object a, object b)
		{
			((BindingSource)a).CurrentChanged += (EventHandler)b;
		}

		internal static void SetDataSetName(object a, object b)
		{
			((DataSet)a).DataSetName = (string)b;
		}

		internal static void SetSchemaSerializationMode(object a, SchemaSerializationMode b)
		{
			((DataSet)a).SchemaSerializationMode = b;
		}

		internal static void SetGripStyle(object a, ToolStripGripStyle b)
		{
			((ToolStrip)a).GripStyle = b;
		}

		internal static void SetItemMargin(object a, Padding b)
		{
			((ToolStripItem)a).Margin = b;
		}

		internal static void AddValidatingHandler(object a, object b)
		{
			((ToolStripControlHost)a).Validating += (CancelEventHandler)b;
		}

		internal static void AddValidatedHandler(object a, object b)
		{
			((ToolStripControlHost)a).Validated += (EventHandler)b;
		}

		/// <summary>
		/// Handlers added here run on a thread-pool thread, so they must not touch controls
		/// directly.
		/// </summary>
		internal static void AddDoWorkHandler(object a, object b)
		{
			((BackgroundWorker)a).DoWork += (DoWorkEventHandler)b;
		}

		internal static void AddRunWorkerCompletedHandler(object a, object b)
		{
			((BackgroundWorker)a).RunWorkerCompleted += (RunWorkerCompletedEventHandler)b;
		}

		/// <summary>
		/// Returns the live collection, not a copy; AddControl on the result changes the parent
		/// control at once. GetFormControls below does the same thing.
		/// </summary>
		internal static object GetControls(object a)
		{
			return ((Control)a).Controls;
		}

		internal static void AddControl(object a, object b)
		{
			((Control.ControlCollection)a).Add((Control)b);
		}

		internal static Color GetBlue()
		{
			return Color.Blue;
		}

		internal static void SetForeColor(object a, Color b)
		{
			((Control)a).ForeColor = b;
		}

		internal static void SetAccessibleDescription(object a, object b)
		{
			((Control)a).AccessibleDescription = (string)b;
		}

		internal static void SetAccessibleName(object a, object b)
		{
			((Control)a).AccessibleName = (string)b;
		}

		internal static void SetAutoScaleMode(object a, AutoScaleMode b)
		{
			((ContainerControl)a).AutoScaleMode = b;
		}

		internal static object GetFormControls(object a)
		{
			return ((Control)a).Controls;
		}

		internal static void SetFormBorderStyle(object a, FormBorderStyle b)
		{
			((Form)a).FormBorderStyle = b;
		}

		internal static void SetIcon(object a, object b)
		{
			((Form)a).Icon = (Icon)b;
		}

		internal static void SetControlName(object a, object b)
		{
			((Control)a).Name = (string)b;
		}

		internal static void SetShowIcon(object a, bool b)
		{
			((Form)a).ShowIcon = b;
		}

		internal static void SetShowInTaskbar(object a, bool b)
		{
			((Form)a).ShowInTaskbar = b;
		}

		internal static void AddLoadHandler(object a, object b)
		{
			((Form)a).Load += (EventHandler)b;
		}

		/// <summary>
		/// Passing true lays out pending changes immediately; false defers them until the next
		/// layout pass.
		/// </summary>
		internal static void ResumeControlLayout(object a, bool b)
		{
			((Control)a).ResumeLayout(b);
		}

		internal static void PerformControlLayout(object a)
		{
			((Control)a).PerformLayout();
		}

		/// <summary>
		/// Pairs with an earlier BeginInit on the same component; calling it without one leaves
		/// nothing to apply.
		/// </summary>
		internal static void EndInit(object a)
		{
			((ISupportInitialize)a).EndInit();
		}

		internal static void ResumeFormLayout(object a, bool b)
		{
			((Control)a).ResumeLayout(b);
		}

		internal static void PerformFormLayout(object a)
		{
			((Control)a).PerformLayout();
		}

		internal static void ReleaseSharedServices()
		{
			SharedServices.Current.Release();
		}

		internal static object GetLanguageDefault()
		{
			return LanguageService.Instance.GetDefault();
		}

		internal static object GetSettings()
		{
			// Returns the shared settings instance, so the getters below read the same object.
			return SolteTro.LR.Properties.Settings.Default;
		}

		internal static int GetSendMessage(object a)
		{
			return ((SolteTro.LR.Properties.Settings)a).sendmessage;
		}

		internal static void SetItemVisible(object a, bool b)
		{
			((ToolStripItem)a).Visible = b;
		}

		internal static void SetBandVisible(object a, bool b)
		{
			((DataGridViewBand)a).Visible = b;
		}

		internal static object GetLanguage(object a)
		{
			return ((SolteTro.LR.Properties.Settings)a).lng;
		}

		/// <summary>
		/// The string == operator compares characters ordinally, and two nulls compare equal; a
		/// non-string argument fails at the cast.
		/// </summary>
		internal static bool StringEquals(object a, object b)
		{
			return (string)a == (string)b;
		}

		internal static object GetText1()
		{
			return LangText.Instance.Text1();
		}

		internal static void SetItemText(object a, object b)
		{
			((ToolStripItem)a).Text = (string)b;
		}

		internal static void AddLinkClickedHandler(object a, object b)
		{
			((ToolStripLinkLabel)a).LinkClicked += (LinkLabelLinkClickedEventHandler)b;
		}

		internal static void SetItemEnabled(object a, bool b)
		{
			((ToolStripItem)a).Enabled = b;
		}

		internal static Color GetTransparent()
		{
			return Color.Transparent;
		}

		internal static void SetItemBackColor(object a, Color b)
		{
			((ToolStripItem)a).BackColor = b;
		}

		internal static void SetItemPadding(object a, Padding b)
		{
			((ToolStripItem)a).Padding = b;
		}

		internal static void SetItemAutoSize(object a, bool b)
		{
			((ToolStripItem)a).AutoSize = b;
		}

		/// <summary>
		/// The index must lie from 0 to the item count; inserting at the count appends.
		/// </summary>
		internal static void InsertItem(object a, int b, object c)
		{
			((ToolStripItemCollection)a).Insert(b, (ToolStripItem)c);
		}

		internal static object GetText2()
		{
			return LangText.Instance.Text2();
		}

		internal static object GetText3()
		{
			return LangText.Instance.Text3();
		}

		internal static object GetText4()
		{
			return LangText.Instance.Text4();
		}

		internal static object GetText5()
		{
			return LangText.Instance.Text5();
		}

		internal static int AddItem(object a, object b)
		{
			// Returns the position at which the item was added.
			return ((ToolStripItemCollection)a).Add((ToolStripItem)b);
		}

		internal static object GetItemText(object a)
		{
			return ((ToolStripItem)a).Text;
		}

		internal static int ToInt(object a)
		{
			return CheckData.Check_Int(a);
		}

		internal static object GetCurrentThread()
		{
			return Thread.CurrentThread;
		}

		internal static object GetCulture(object a)
		{
			return LanguageService.Instance.GetCulture(a);
		}

		/// <summary>
		/// Changes resource lookup for that one thread only; other threads keep their culture.
		/// </summary>
		internal static void SetCurrentUICulture(object a, object b)
		{
			((Thread)a).CurrentUICulture = (global::System.Globalization.CultureInfo)b;
		}

		/// <summary>
		/// Argument is the value that was passed to RunWorkerAsync.
		/// </summary>
		internal static object GetWorkArgument(object a)
		{
			return ((DoWorkEventArgs)a).Argument;
		}

		/// <summary>
		/// Local time, not UTC.
		/// </summary>
		internal static DateTime GetNow()
		{
			return DateTime.Now;
		}

		internal static int GetHistoryDataMonth(object a)
		{
			return ((SolteTro.LR.Properties.Settings)a).historydatamonth;
		}

		internal static object BuildContactsRequest(object a, object b, object c, DateTime d, DateTime e)
		{
			return ContactsService.Instance.BuildRequest(a, b, c, d, e);
		}

		/// <summary>
		/// Whatever is stored here reaches RunWorkerCompleted as e.Result; if Cancel is also set,
		/// reading e.Result there throws InvalidOperationException.
		/// </summary>
		internal static void SetWorkResult(object a, object b)
		{
			((DoWorkEventArgs)a).Result = b;
		}

		internal static void SetPostMode(object a, int value)
		{
			((wwHttp)a).PostMode = value;
		}

		internal static void SetKeepAlive(object a, bool value)
		{
			((wwHttp)a).KeepAlive = value;
		}

		internal static object GetPublicData()
		{
			return PublicData.Instance;
		}

		internal static void AddPostKey(object a, object b, object c)
		{
			((wwHttp)a).AddPostKey((string)b, (string)c);
		}

		/// <summary>
		/// Becomes true after CancelAsync, which works only when WorkerSupportsCancellation is set
		/// on the worker.
		/// </summary>
		internal static bool IsCancellationPending(object a)
		{
			return ((BackgroundWorker)a).CancellationPending;
		}

		/// <summary>
		/// DoWorkEventArgs and the Validating event args both derive from CancelEventArgs; in a
		/// Validating handler, true keeps focus on the control that failed.
		/// </summary>
		internal static void SetCancel(object a, bool b)
		{
			((CancelEventArgs)a).Cancel = b;
		}

		internal static object GetServiceAddress()
		{
			return LanguageService.Instance.GetServiceAddress();
		}

		/// <summary>
		/// With the + operator a null string counts as empty, so a null part does not throw.
		/// </summary>
		internal static object ConcatStrings(object a, object b, object c)
		{
			return (string)a + (string)b + (string)c;
		}

		internal static object GetUrlStream(object a, object b)
		{
			return ((wwHttp)a).GetUrlStream((string)b);
		}

		internal static object UrlEncode(object a)
		{
			// Spaces become '+' and reserved characters become %XX escapes, suitable for query
			// strings.
			return HttpUtility.UrlEncode((string)a);
		}

		internal static object ConcatObjects(object a, object b, object c)
		{
			// string.Concat on objects calls ToString on each one and treats null as empty, so
			// non-string values are accepted here.
			return string.Concat(a, b, c);
		}

		internal static void WriteLine(object a, object b)
		{
			((TextWriter)a).WriteLine((string)b);
		}

		/// <summary>
		/// Text written through a buffered writer reaches the underlying stream only after Flush,
		/// so a stream read later, for example by CompressStream, would miss unflushed lines.
		/// </summary>
		internal static void FlushWriter(object a)
		{
			((TextWriter)a).Flush();
		}

		internal static bool CompressStream(object a, object b)
		{
			return ZipClass.CompressStream((Stream)a, (Stream)b);
		}

		internal static bool AddPostZipFile(object a, object b, object c)
		{
			return ((wwHttp)a).AddPostZipFile((string)b, (Stream)c);
		}

		internal static object GetUrl(object a, object b)
		{
			return ((wwHttp)a).GetUrl((string)b);
		}

		internal static object CreateExcelHelper(object a)
		{
			return ExportExcelDS((string)a);
		}

		internal static void SetSaveFile(object a, object b)
		{
			((NPOIHelper)a).SaveFile = (string)b;
		}

		internal static object GetContactsTable(object a)
		{
			return ((MyContactsDS)a).DataTable1;
		}

		internal static object GetRows(object a)
		{
			return ((DataTable)a).Rows;
		}

		/// <summary>
		/// DataRowCollection and the other ADO.NET collections derive from
		/// InternalDataCollectionBase, so this counts rows when given the result of GetRows.
		/// </summary>
		internal static int GetCount(object a)
		{
			return ((InternalDataCollectionBase)a).Count;
		}

		internal static object GetRowEnumerator(object a)
		{
			// The enumerator starts before the first row; MoveNext must return true before Current
			// is read.
			return ((InternalDataCollectionBase)a).GetEnumerator();
		}

		internal static object GetCurrent(object a)
		{
			return ((IEnumerator)a).Current;
		}

		internal static object GetColumn(object a, int b)
		{
			// Indexes by position; an index outside 0 to ColumnCount minus 1 throws
			// ArgumentOutOfRangeException.
			return ((DataGridViewColumnCollection)a)[b];
		}

		internal static bool IsBandVisible(object a)
		{
			return ((DataGridViewBand)a).Visible;
		}

		/// <summary>
		/// An empty name means the column is not bound to a data field.
		/// </summary>
		internal static object GetDataPropertyName(object a)
		{
			return ((DataGridViewColumn)a).DataPropertyName;
		}

		internal static object ConcatTwo(object a, object b)
		{
			return (string)a + (string)b;
		}

		internal static object GetText6()
		{
			return LangText.Instance.Text6();
		}

		internal static object GetText7()
		{
			return LangText.Instance.Text7();
		}

		internal static void WriteToCell(object a, object b, int row, int col, object c)
		{
			((NPOIHelper)a).WriteToCell((string)b, row, col, (string)c);
		}

		internal static object GetHeaderText(object a)
		{
			return ((DataGridViewColumn)a).HeaderText;
		}

		internal static int GetColumnCount(object a)
		{
			// Counts hidden columns as well, so visibility is checked separately through
			// IsBandVisible.
			return ((DataGridView)a).ColumnCount;
		}

		internal static void SetDefaultColumnWidth(object a, object b, int width)
		{
			((NPOIHelper)a).SetDefaultColumnWidth((string)b, width);
		}

		internal static bool StringNotEquals(object a, object b)
		{
			return (string)a != (string)b;
		}

		internal static object GetRowValue(object a, object b)
		{
			// Throws ArgumentException when the table has no column of that name; a null field
			// comes back as DBNull.Value, not null.
			return ((DataRow)a)[(string)b];
		}

		internal static int GetLength(object a)
		{
			// A null string throws NullReferenceException here.
			return ((string)a).Length;
		}

		internal static object GetCategoryTable(object a)
		{
			return ((MyContactsDS)a).DataTable2;
		}

		internal static object FindCategory(object a, int categoryid)
		{
			// The typed-table finder looks the row up by its primary key and returns null when no
			// category has that id, so callers must test the result.
			return ((MyContactsDS.DataTable2DataTable)a).FindBycategoryid(categoryid);
		}
	}
}
