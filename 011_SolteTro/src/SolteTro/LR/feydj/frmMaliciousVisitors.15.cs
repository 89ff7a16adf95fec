/*
 * Adds to the form a set of static one-line forwarders. Each takes and returns plain object, casts
 * it to the real type, then makes a single call into the framework or into this program's own
 * classes. The calls cover file copying, guest lookups, SQLite query wiring, grid and binding
 * event data, attack-record and new-entry form fields, dialogs, message boxes and the HTML DOM of
 * a browser control. None of them holds state. Any ordering belongs to the caller, for example
 * setting a command's connection before filling a table. A wrong runtime type fails at the cast
 * with InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data.SQLite;
using System.Data;
using C1.Win.C1FlexGrid;
using mshtml;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.CompilerServices;


namespace SolteTro.LR.feydj
{
    public partial class frmMaliciousVisitors : Form
    {
        /// <summary>
        /// File.Copy is called without an overwrite flag, so it throws IOException when the
        /// destination file already exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyFile(object a, object b) { File.Copy((string)a, (string)b); }
        /// <summary>
        /// Only the argument is cast, to string; whatever GuestIsExistcid returns comes back as
        /// object for the caller to cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GuestIsExistCidProxy(object a) { return GuestIsExistcid((string)a); }
        /// <summary>
        /// Same shape as the cid lookup, but forwards to GuestIsExistip.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GuestIsExistIpProxy(object a) { return GuestIsExistip((string)a); }
        /// <summary>
        /// The SharedData getters take no arguments and return their result as object, so each
        /// caller must cast it to the type it expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedData1() { return SharedData.jXCM8JjHk4D(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedData2() { return SharedData.PrZMgQP94ld(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedData3() { return SharedData.Y8DM8GYioVo(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedData4() { return SharedData.P6BMgGjbhNl(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedData5() { return SharedData.RunMgtvptxI(); }
        /// <summary>
        /// This is an ordinal, case-sensitive comparison. A null first argument throws
        /// NullReferenceException, while a null second argument just yields false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object a, object b) => ((string)a).Equals((string)b);
        /// <summary>
        /// The PubicFun getters follow the SharedData pattern: no arguments, with the result
        /// returned as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPubicFun1() { return PubicFun.GoZEngWbDUQ(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPubicFun2() { return PubicFun.MPnEn4BITR9(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPubicFun3() { return PubicFun.JtbEnnXLt1b(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPubicFun4() { return PubicFun.sgaEntd7s6C(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPubicFun5() { return PubicFun.OK3En7rSWNT(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPubicFun6() { return PubicFun.PniEnxAkRx8(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPubicFun7() { return PubicFun.n8iEnTtWe4U(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPubicFun8() { return PubicFun.aI7EnkFxqtu(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPubicFun9() { return PubicFun.LOFEnm3Vq2c(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPubicFun10() { return PubicFun.VBtEnUjA8sT(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPubicFun11() { return PubicFun.TcdEnYBQr15(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPubicFun12() { return PubicFun.K6wEneslaQA(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPubicFun13() { return PubicFun.VapEnJpSf6s(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedData6() { return SharedData.i9nMggF4H0Z(); }
        /// <summary>
        /// Only the first argument is cast. CID_Checked is passed to MakeEydjInfo unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeEydjInfoProxy(object a, bool CID_Checked) { return MakeEydjInfo((string)a, CID_Checked); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetControlEnabled(object a) => ((Control)a).Enabled;
        /// <summary>
        /// Returns the DataRow behind a bound view row, which gives the caller direct column
        /// access.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowViewRow(object a) => ((DataRowView)a).Row;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedData7() { return SharedData.NToMgE5fcRD(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWaitCursor() { return Cursors.WaitCursor; }
        /// <summary>
        /// The first step of the query setup: attach the connection to the command. Next comes
        /// SetSelectCommand, then FillTable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCommandConnection(object a, object b) => ((SQLiteCommand)a).Connection = (SQLiteConnection)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectCommand(object a, object b) => ((SQLiteDataAdapter)a).SelectCommand = (SQLiteCommand)b;
        /// <summary>
        /// DbDataAdapter.Fill opens a closed connection for the duration of the query. It returns
        /// the number of rows added to the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FillTable(object a, object b) => ((System.Data.Common.DbDataAdapter)a).Fill((DataTable)b);
        /// <summary>
        /// The DataRowCollection indexer accepts only 0 through Count-1; any other index throws
        /// IndexOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object a, int b) => ((DataRowCollection)a)[b];
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParent(object a) => ((Control)a).Parent;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveControl(object a, object b) => ((Control.ControlCollection)a).Remove((Control)b);
        /// <summary>
        /// SelectedTab is null when the TabControl has no tab pages.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedTab(object a) => ((TabControl)a).SelectedTab;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetFormattingColumnIndex(object a) => ((DataGridViewCellFormattingEventArgs)a).ColumnIndex;
        /// <summary>
        /// In Binding Format or Parse handlers, a caller can read Value here, test it with
        /// GetStringLength, and write a replacement through SetConvertValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetConvertValue(object a) => ((ConvertEventArgs)a).Value;
        /// <summary>
        /// Throws NullReferenceException when given null, for example a ConvertEventArgs value that
        /// is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object a) => ((string)a).Length;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetConvertValue(object a, object b) => ((ConvertEventArgs)a).Value = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetFormattingRowIndex(object a) => ((DataGridViewCellFormattingEventArgs)a).RowIndex;
        /// <summary>
        /// Looks up a cell by column name. A name that matches no grid column throws
        /// ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellByName(object a, object b) => ((DataGridViewCellCollection)a)[(string)b];
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellValue(object a) => ((DataGridViewCell)a).Value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedData8() { return SharedData.vOQMgnXjrfc(); }
        /// <summary>
        /// CancelAsync only sets CancellationPending, so the worker must check that flag itself. It
        /// throws InvalidOperationException if WorkerSupportsCancellation is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CancelWorker(object a) => ((System.ComponentModel.BackgroundWorker)a).CancelAsync();
        /// <summary>
        /// Pumps queued window messages in the middle of a method. This lets the UI repaint, but it
        /// also lets other event handlers run before the caller continues.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DoEvents() { Application.DoEvents(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedData9() { return SharedData.tFDM8fdaZ77(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object a, object b) => ((Control)a).Text = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedData10() { return SharedData.GUrM8QN5K6y(); }
        /// <summary>
        /// Modal with no explicit owner. ShowFormDialogOwner passes an owner window instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object a) => ((Form)a).ShowDialog();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlText(object a) => ((Control)a).Text;
        /// <summary>
        /// Reads a column of the bound row by name. An unknown column name throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowViewValue(object a, object b) => ((System.Data.DataRowView)a)[(string)b];
        /// <summary>
        /// The gongji setters and getters come in matching pairs for Kind, Url and Alert, so values
        /// can be written, edited through EditGongjiInfo, and read back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGongjiKind(object a, object b) => ((gongji)a).gongji_Kind = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGongjiUrl(object a, object b) => ((gongji)a).gongji_Url = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGongjiAlert(object a, object b) => ((gongji)a).gongji_Alert = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallEditGongjiInfo(object a) => ((gongji)a).EditGongjiInfo();
        /// <summary>
        /// DispalyAttackType is the property name exactly as gongji spells it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDisplayAttackType(object a, bool value) => ((gongji)a).DispalyAttackType = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGongjiAlert(object a) => ((gongji)a).gongji_Alert;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGongjiUrl(object a) => ((gongji)a).gongji_Url;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGongjiKind(object a) => ((gongji)a).gongji_Kind;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedData11() { return SharedData.WweM8nBShSn(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedData12() { return SharedData.PtrM8t2ZIFd(); }
        /// <summary>
        /// The arguments map in order to owner window, message text, caption, buttons, icon and
        /// default button. The pressed button comes back as a DialogResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object a, object b, object c, MessageBoxButtons d, MessageBoxIcon e, MessageBoxDefaultButton f) { return MessageBox.Show((IWin32Window)a, (string)b, (string)c, d, e, f); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedData13() { return SharedData.wYwMg7C1G1v(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object a) => ((Form) a).Close();
        /// <summary>
        /// This is the only frmNew member written here. The rest (boolAttackCID, AttackID and the
        /// gongji fields) are only read, typically after the dialog has closed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAttackIP(object a, bool value) => ((frmNew)a).boolAttackIP = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetAttackCID(object a) => ((frmNew)a).boolAttackCID;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAttackID(object a) => ((frmNew)a).AttackID;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewGongjiKind(object a) => ((frmNew)a).gongji_Kind;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewGongjiAlert(object a) => ((frmNew)a).gongji_Alert;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewGongjiUrl(object a) => ((frmNew)a).gongji_Url;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFomData1() { return FomData.a3jNXIGiUB(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicHelper1() { return PublicHelper.f4agMLBmxM(); }
        /// <summary>
        /// A FileDialog filter is made of "description|pattern" pairs joined by "|", for example
        /// "Text|*.txt|All|*.*". A malformed string throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFilter(object a, object b) => ((System.Windows.Forms.FileDialog)a).Filter = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFomData2() { return FomData.eYlNypVkEd(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicClass1() { return PublicClass.RCHShqG3fPy(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFileName(object a, object b) => ((System.Windows.Forms.FileDialog)a).FileName = (string)b;
        /// <summary>
        /// Returns OK when the user confirms and Cancel when the dialog is dismissed. After OK,
        /// GetDialogFileName gives the chosen path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowCommonDialog(object a) => ((CommonDialog)a).ShowDialog();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFomData3() { return FomData.ENfNKJ6lv7(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDialogFileName(object a) => ((FileDialog)a).FileName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialogOwner(object a, object b) => ((Form)a).ShowDialog((IWin32Window)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlTag(object a) => ((Control)a).Tag;
        /// <summary>
        /// Subscribing adds the handler. Calling this twice for the same element makes the handler
        /// run twice per click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddElementClick(object a, object b) => ((HtmlElement)a).Click += (HtmlElementEventHandler)b;
        /// <summary>
        /// Uses HtmlElement's overloaded == operator. Two wrapper objects around the same DOM node
        /// therefore compare equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ElementsEqual(object a, object b) { return (HtmlElement)a == (HtmlElement)b; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDomDocument(object a) => ((HtmlDocument)a).DomDocument;
        /// <summary>
        /// Reaches into the COM document that DomDocument exposes to find the focused element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetActiveElement(object a) => ((IHTMLDocument2)a).activeElement;
        /// <summary>
        /// The cast to IHTMLAnchorElement fails if the active element is not an anchor, so callers
        /// should check the element first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAnchorHref(object a) => ((IHTMLAnchorElement)a).href;
        /// <summary>
        /// Passes its argument to OpenURL without casting it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenUrlProxy(object a) { OpenURL.GROEjHYcGql(a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAnchorName(object a) => ((IHTMLAnchorElement)a).name;
        /// <summary>
        /// The third argument sets ignoreCase. For example, Compare("abc", "ABC", true) returns 0,
        /// and with false it returns nonzero. A null string sorts before any non-null one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareStrings(object a, object b, bool c) { return string.Compare((string)a, (string)b, c); }
        /// <summary>
        /// Returns null when no element in the document has that id, so GetInnerText must not be
        /// called on the result unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementById(object a, object b) => ((HtmlDocument)a).GetElementById((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInnerText(object a) => ((HtmlElement)a).InnerText;
        /// <summary>
        /// With separator ',' the string "a,,b" splits into ["a", "", "b"] under
        /// StringSplitOptions.None, but into ["a", "b"] under RemoveEmptyEntries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitString(object a, object b, System.StringSplitOptions c) => ((string)a).Split((char[])b,c );
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsAdmin(object a) => ((PublicData)a).IsAdmin;
        /// <summary>
        /// Setting ReturnValue to false in a click handler cancels the element's default action,
        /// such as following a link.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReturnValue(object a, bool b) => ((HtmlElementEventArgs)a).ReturnValue = b;
        /// <summary>
        /// The int argument is passed through unchanged, and the result comes back as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFomwsData(int a) { return FOMWSDataClass.nIDEkKSHuJt(a); }
    }
}
