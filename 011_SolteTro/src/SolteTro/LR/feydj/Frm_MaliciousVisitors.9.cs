/*
 * Collects one-line static helpers for the Frm_MaliciousVisitors form. Each helper takes loosely
 * typed object arguments, casts them to a concrete ADO.NET, SQLite, Windows Forms, file-system or
 * string type, and forwards to one member of that type. Code in the rest of the partial class
 * passes connections, commands, readers, grid rows, forms and strings through these helpers. No
 * helper keeps state. A cast throws InvalidCastException when a non-null argument has another
 * runtime type, and the instance-member helpers throw NullReferenceException when their target is
 * null.
 */
using SolteTro.LR.database;
using SolteTro.LR.kage;
using SolteTro.LR.lindongsheng;
using SolteTro.LR.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Web;
using System.Windows.Forms;
namespace SolteTro.LR.feydj
{
    public partial class Frm_MaliciousVisitors : Form
    {
        /// <summary>
        /// The connection must be opened here before ExecuteNonQuery, ExecuteScalar or
        /// ExecuteReader below can run a command on it.
        /// </summary>
        internal static void OpenConnection(object a) => ((System.Data.Common.DbConnection)a).Open();
        internal static void SetCommandText(object a, object b) => ((System.Data.Common.DbCommand)a).CommandText = (string)b;
        internal static int ExecuteNonQuery(object a) => ((System.Data.Common.DbCommand)a).ExecuteNonQuery();
        internal static object ExecuteScalar(object a) => ((System.Data.Common.DbCommand)a).ExecuteScalar();
        /// <summary>
        /// Conversion rules, including what null or non-numeric input yields, live in
        /// CheckData.Check_Long, not here.
        /// </summary>
        internal static long CheckLong(object a) { return CheckData.Check_Long(a); }
        /// <summary>
        /// Casts to SQLiteConnection rather than DbConnection, so only SQLite connections are
        /// accepted. The transaction comes back as object and is finished through
        /// CommitTransaction.
        /// </summary>
        internal static object BeginTransaction(object a) => ((System.Data.SQLite.SQLiteConnection)a).BeginTransaction();
        internal static object GetParameters(object a) => ((System.Data.SQLite.SQLiteCommand)a).Parameters;
        /// <summary>
        /// Add returns the index the parameter takes in the collection. The collection is the one
        /// obtained from GetParameters.
        /// </summary>
        internal static int AddParameter(object a, object b) => ((System.Data.SQLite.SQLiteParameterCollection)a).Add((System.Data.SQLite.SQLiteParameter)b);
        internal static object GetUtf8Encoding() { return System.Text.Encoding.UTF8; }
        /// <summary>
        /// HttpUtility.UrlDecode turns %XX escapes and '+' into characters using UTF-8, so
        /// "a%20b+c" becomes "a b c". A null string gives null.
        /// </summary>
        internal static object UrlDecode(object a) { return System.Web.HttpUtility.UrlDecode((string)a); }
        internal static void SetParameterValue(object a, object b) => ((System.Data.Common.DbParameter)a).Value = b;
        /// <summary>
        /// ReadLine returns null once the reader is exhausted, which is how a reading loop knows to
        /// stop.
        /// </summary>
        internal static object ReadLine(object a) => ((System.IO.TextReader)a).ReadLine();
        internal static void CommitTransaction(object a) => ((System.Data.Common.DbTransaction)a).Commit();
        internal static void ExitLockFlag() { LockfeydjClass.LockFlagExit(); }
        internal static object GetBindingSourceSort(object a) => ((System.Windows.Forms.BindingSource)a).Sort;
        /// <summary>
        /// A null string counts as empty here, so no separate null check is needed.
        /// </summary>
        internal static bool IsNullOrEmpty(object a) { return string.IsNullOrEmpty((string)a); }
        internal static object Concat3(object a, object b, object c) { return string.Concat((string)a, (string)b, (string)c); }
        internal static object GetString1() { return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.mG5Mgccaw9o(); }
        /// <summary>
        /// BackgroundWorker.RunWorkerAsync throws InvalidOperationException if the worker is
        /// already busy. The argument b arrives as DoWorkEventArgs.Argument.
        /// </summary>
        internal static void RunWorkerAsync(object a, object b) => ((System.ComponentModel.BackgroundWorker)a).RunWorkerAsync(b);
        /// <summary>
        /// The second argument must be an object array, whose items fill the placeholders in order.
        /// "{0}-{1}" with {"a","b"} gives "a-b", and a placeholder index past the array end throws
        /// FormatException.
        /// </summary>
        internal static object FormatString(object a, object b) { return string.Format((string)a, (object[])b); }
        /// <summary>
        /// The returned reader is advanced with ReadNext and read by column ordinal with
        /// GetReaderValue.
        /// </summary>
        internal static object ExecuteReader(object a) => ((System.Data.SQLite.SQLiteCommand)a).ExecuteReader();
        internal static object NewRow(object a) => ((System.Data.DataTable)a).NewRow();
        /// <summary>
        /// Columns are addressed by zero-based ordinal. SQL NULL comes back as DBNull.Value, not
        /// null.
        /// </summary>
        internal static object GetReaderValue(object a, int b) => ((System.Data.Common.DbDataReader)a)[b];
        internal static void SetRowValue(object a, int b, object c) => ((System.Data.DataRow)a)[b] = c;
        internal static object GetColumns(object a) => ((System.Data.DataTable)a).Columns;
        /// <summary>
        /// InternalDataCollectionBase is the base of both DataColumnCollection and
        /// DataRowCollection, so this count works on the results of GetColumns and GetRows.
        /// </summary>
        internal static int GetCollectionCount(object a) => ((System.Data.InternalDataCollectionBase)a).Count;
        internal static object GetRows(object a) => ((System.Data.DataTable)a).Rows;
        /// <summary>
        /// The row should come from NewRow on the same table. DataRowCollection.Add throws
        /// ArgumentException for a row belonging to another table.
        /// </summary>
        internal static void AddRow(object a, object b) => ((System.Data.DataRowCollection)a).Add((System.Data.DataRow)b);
        /// <summary>
        /// Each call moves to the next row and returns false when no rows remain. It must be called
        /// once before the first value is read.
        /// </summary>
        internal static bool ReadNext(object a) => ((System.Data.Common.DbDataReader)a).Read();
        /// <summary>
        /// String inequality compares by ordinal value. Two nulls are equal, and null differs from
        /// "".
        /// </summary>
        internal static bool StringNotEquals(object a, object b) { return (string)a != (string)b; }
        internal static object GetFolderPath(System.Environment.SpecialFolder a) { return System.Environment.GetFolderPath(a); }
        internal static object GetStoredString() { return cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.tN6EVEavcNH(); }
        internal static object Concat4(object a, object b, object c, object d) { return string.Concat((string)a, (string)b, (string)c, (string)d); }
        internal static bool DirectoryExists(object a) { return System.IO.Directory.Exists((string)a); }
        /// <summary>
        /// CreateDirectory also creates any missing parent folders and does nothing when the folder
        /// already exists.
        /// </summary>
        internal static object CreateDirectory(object a) { return System.IO.Directory.CreateDirectory((string)a); }
        internal static object GetWebsiteId(object a) => ((SolteTro.LR.Properties.Settings)a).websiteid;
        internal static bool FileExists(object a) { return System.IO.File.Exists((string)a); }
        /// <summary>
        /// File.Copy is called without overwrite, so it throws IOException when the destination
        /// already exists. FileExists is the matching check.
        /// </summary>
        internal static void CopyFile(object a, object b) { System.IO.File.Copy((string)a, (string)b); }
        /// <summary>
        /// Casts to string and forwards to the form's own GuestIsExistcid. CallGuestIsExistip does
        /// the same for GuestIsExistip.
        /// </summary>
        internal static object CallGuestIsExistcid(object a) { return GuestIsExistcid((string)a); }
        internal static object CallGuestIsExistip(object a) { return GuestIsExistip((string)a); }
        internal static object GetString2() { return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.jXCM8JjHk4D(); }
        internal static object GetString3() { return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.PrZMgQP94ld(); }
        internal static object GetString4() { return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.Y8DM8GYioVo(); }
        internal static object GetString5() { return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.P6BMgGjbhNl(); }
        internal static object GetString6() { return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.RunMgtvptxI(); }
        /// <summary>
        /// Unlike StringNotEquals, this calls Equals on the first string, so a null first argument
        /// throws instead of comparing.
        /// </summary>
        internal static bool StringEquals(object a, object b) => ((string)a).Equals((string)b);
        internal static object GetText1() { return awqEvgGTvgstEwsWaUn.XVT4cgGsDmCnwHLpPa9.GoZEngWbDUQ(); }
        internal static object GetText2() { return awqEvgGTvgstEwsWaUn.XVT4cgGsDmCnwHLpPa9.MPnEn4BITR9(); }
        internal static object GetText3() { return awqEvgGTvgstEwsWaUn.XVT4cgGsDmCnwHLpPa9.JtbEnnXLt1b(); }
        internal static object GetText4() { return awqEvgGTvgstEwsWaUn.XVT4cgGsDmCnwHLpPa9.sgaEntd7s6C(); }
        internal static object GetText5() { return awqEvgGTvgstEwsWaUn.XVT4cgGsDmCnwHLpPa9.OK3En7rSWNT(); }
        internal static object GetText6() { return awqEvgGTvgstEwsWaUn.XVT4cgGsDmCnwHLpPa9.PniEnxAkRx8(); }
        internal static object GetText7() { return awqEvgGTvgstEwsWaUn.XVT4cgGsDmCnwHLpPa9.n8iEnTtWe4U(); }
        internal static object GetText8() { return awqEvgGTvgstEwsWaUn.XVT4cgGsDmCnwHLpPa9.aI7EnkFxqtu(); }
        internal static object GetText9() { return awqEvgGTvgstEwsWaUn.XVT4cgGsDmCnwHLpPa9.LOFEnm3Vq2c(); }
        internal static object GetText10() { return awqEvgGTvgstEwsWaUn.XVT4cgGsDmCnwHLpPa9.VBtEnUjA8sT(); }
        internal static object GetText11() { return awqEvgGTvgstEwsWaUn.XVT4cgGsDmCnwHLpPa9.TcdEnYBQr15(); }
        internal static object GetText12() { return awqEvgGTvgstEwsWaUn.XVT4cgGsDmCnwHLpPa9.K6wEneslaQA(); }
        internal static object GetText13() { return awqEvgGTvgstEwsWaUn.XVT4cgGsDmCnwHLpPa9.VapEnJpSf6s(); }
        internal static object GetString7() { return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.i9nMggF4H0Z(); }
        /// <summary>
        /// Forwards the string and the flag unchanged to the form's MakeEydjInfo.
        /// </summary>
        internal static object CallMakeEydjInfo(object a, bool CID_Checked) { return MakeEydjInfo((string)a, CID_Checked); }
        internal static bool IsEnabled(object a) => ((System.Windows.Forms.Control)a).Enabled;
        internal static object GetString8() { return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.NToMgE5fcRD(); }
        internal static object GetWaitCursor() { return System.Windows.Forms.Cursors.WaitCursor; }
        /// <summary>
        /// A command needs this connection set before it can execute. The cast accepts only SQLite
        /// types.
        /// </summary>
        internal static void SetCommandConnection(object a, object b) => ((System.Data.SQLite.SQLiteCommand)a).Connection = (System.Data.SQLite.SQLiteConnection)b;
        internal static object GetParent(object a) => ((System.Windows.Forms.Control)a).Parent;
        /// <summary>
        /// Removing a control that is not in the collection has no effect.
        /// </summary>
        internal static void RemoveControl(object a, object b) => ((System.Windows.Forms.Control.ControlCollection)a).Remove((System.Windows.Forms.Control)b);
        internal static object GetSelectedTab(object a) => ((System.Windows.Forms.TabControl)a).SelectedTab;
        /// <summary>
        /// Pairs with GetFormattingRowIndex, GetGridRows, GetGridRow and GetCell to reach the cell
        /// being formatted or a sibling cell in the same row.
        /// </summary>
        internal static int GetFormattingColumnIndex(object a) => ((System.Windows.Forms.DataGridViewCellFormattingEventArgs)a).ColumnIndex;
        internal static object GetDataPropertyName(object a) => ((System.Windows.Forms.DataGridViewColumn)a).DataPropertyName;
        internal static object GetConvertValue(object a) => ((System.Windows.Forms.ConvertEventArgs)a).Value;
        internal static int GetStringLength(object a) => ((string)a).Length;
        internal static void SetConvertValue(object a, object b) => ((System.Windows.Forms.ConvertEventArgs)a).Value = b;
        internal static object GetGridRows(object a) => ((System.Windows.Forms.DataGridView)a).Rows;
        internal static int GetFormattingRowIndex(object a) => ((System.Windows.Forms.DataGridViewCellFormattingEventArgs)a).RowIndex;
        internal static object GetGridRow(object a, int b) => ((System.Windows.Forms.DataGridViewRowCollection)a)[b];
        internal static object GetCells(object a) => ((System.Windows.Forms.DataGridViewRow)a).Cells;
        /// <summary>
        /// Cells are looked up by column name. ArgumentException is thrown when no column has that
        /// name.
        /// </summary>
        internal static object GetCell(object a, object b) => ((System.Windows.Forms.DataGridViewCellCollection)a)[(string)b];
        internal static object GetCellValue(object a) => ((System.Windows.Forms.DataGridViewCell)a).Value;
        /// <summary>
        /// Application.OpenForms lists the forms currently open. GetOpenForm indexes it, and
        /// GetReadOnlyCollectionCount counts it, since FormCollection derives from
        /// ReadOnlyCollectionBase.
        /// </summary>
        internal static object GetOpenForms() { return System.Windows.Forms.Application.OpenForms; }
        internal static object GetOpenForm(object a, int b) => ((System.Windows.Forms.FormCollection)a)[b];
        internal static object GetControlName(object a) => ((System.Windows.Forms.Control)a).Name;
        internal static void BringControlToFront(object a) => ((System.Windows.Forms.Control)a).BringToFront();
        /// <summary>
        /// Focus returns false when the control cannot take focus, for example when it is hidden or
        /// disabled.
        /// </summary>
        internal static bool FocusControl(object a) => ((System.Windows.Forms.Control)a).Focus();
        internal static void ActivateForm(object a) => ((System.Windows.Forms.Form)a).Activate();
        internal static int GetReadOnlyCollectionCount(object a) => ((System.Collections.ReadOnlyCollectionBase)a).Count;
        /// <summary>
        /// DataRowView is indexed by column name. An unknown name throws.
        /// </summary>
        internal static object GetRowViewValue(object a, object b) => ((System.Data.DataRowView)a)[(string)b];
        /// <summary>
        /// This setter and the ones after it write gongji_Kind, gongji_Url and DispalyAttackType on
        /// a gongji instance. They are expected to run before the instance is shown with
        /// ShowFormDialog.
        /// </summary>
        internal static void SetGongjiKind(object a, object b) => ((SolteTro.LR.feydj.gongji)a).gongji_Kind = (string)b;
        internal static void SetGongjiUrl(object a, object b) => ((SolteTro.LR.feydj.gongji)a).gongji_Url = (string)b;
        internal static void CallEditGongjiInfo(object a) => ((SolteTro.LR.feydj.gongji)a).EditGongjiInfo();
        internal static void SetDisplayAttackType(object a, bool value) => ((SolteTro.LR.feydj.gongji)a).DispalyAttackType = value;
        /// <summary>
        /// ShowDialog is modal: it blocks until the form closes and then returns the DialogResult
        /// the form set.
        /// </summary>
        internal static System.Windows.Forms.DialogResult ShowFormDialog(object a) => ((System.Windows.Forms.Form)a).ShowDialog();
        internal static object GetGongjiKind(object a) => ((SolteTro.LR.feydj.gongji)a).gongji_Kind;
        internal static void SetRowViewValue(object a, object b, object c) => ((System.Data.DataRowView)a)[(string)b] = c;
        internal static object GetGongjiAlert(object a) => ((SolteTro.LR.feydj.gongji)a).gongji_Alert;
        internal static object GetGongjiUrl(object a) => ((SolteTro.LR.feydj.gongji)a).gongji_Url;
        internal static object GetString9() { return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.vOQMgnXjrfc(); }
        internal static object GetString10() { return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.WweM8nBShSn(); }
        internal static object GetString11() { return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.PtrM8t2ZIFd(); }
        /// <summary>
        /// The first argument is the owner window the box is centred on and kept modal to. The last
        /// argument picks which button starts focused.
        /// </summary>
        internal static System.Windows.Forms.DialogResult ShowMessageBox(object a, object b, object c, System.Windows.Forms.MessageBoxButtons d, System.Windows.Forms.MessageBoxIcon e, System.Windows.Forms.MessageBoxDefaultButton f) { return System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)a, (string)b, (string)c, d, e, f); }
        internal static object GetString12() { return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.wYwMg7C1G1v(); }
        internal static object GetString13() { return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.tFDM8fdaZ77(); }
        internal static void SetControlText(object a, object b) => ((System.Windows.Forms.Control)a).Text = (string)b;
        internal static object GetString14() { return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.GUrM8QN5K6y(); }
        internal static object GetControlText(object a) => ((System.Windows.Forms.Control)a).Text;
        /// <summary>
        /// CancelAsync only sets CancellationPending, and the worker's own loop must check that
        /// flag. It throws InvalidOperationException unless WorkerSupportsCancellation is true.
        /// </summary>
        internal static void CancelWorker(object a) => ((System.ComponentModel.BackgroundWorker)a).CancelAsync();
        /// <summary>
        /// DoEvents processes pending window messages in the middle of a handler, so event handlers
        /// can re-enter while the calling code is still running.
        /// </summary>
        internal static void DoEvents() { System.Windows.Forms.Application.DoEvents(); }
        internal static object GetControlTag(object a) => ((System.Windows.Forms.Control)a).Tag;
        /// <summary>
        /// Each call adds another subscription. Attaching twice to the same element makes the
        /// handler run twice per click.
        /// </summary>
        internal static void AddHtmlElementClick(object a, object b) => ((System.Windows.Forms.HtmlElement)a).Click += (System.Windows.Forms.HtmlElementEventHandler)b;
        /// <summary>
        /// The HtmlElement == operator compares the underlying DOM elements, not the wrapper
        /// objects.
        /// </summary>
        internal static bool HtmlElementEquals(object a, object b) { return (System.Windows.Forms.HtmlElement)a == (System.Windows.Forms.HtmlElement)b; }
        internal static object GetDomDocument(object a) => ((System.Windows.Forms.HtmlDocument)a).DomDocument;
        /// <summary>
        /// Expects the COM object returned by GetDomDocument, cast to mshtml.IHTMLDocument2, and
        /// returns the element that currently has focus.
        /// </summary>
        internal static object GetActiveElement(object a) => ((mshtml.IHTMLDocument2)a).activeElement;
    }
}
