/*
 * Holds thin static wrappers on MainForm2 that give other code a single call each for file,
 * string, regex, collection, dialog, tray, browser DOM, clipboard and chat-message operations.
 * Nearly every wrapper takes its arguments as object and casts them to the concrete type before
 * delegating, so a wrong argument type surfaces as an InvalidCastException inside the wrapper
 * rather than at the call site. Every member is marked NoInlining, which keeps each one as its own
 * call frame. The wrappers share no state; any ordering, such as create, write and close for a
 * text file, is left to the caller.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Web.UI;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Text.RegularExpressions;


using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Soap;
using LrWin32;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Collections;
using System.Data.OleDb;
using SHDocVw;
using System.Text.RegularExpressions;
using System.Web;
using C1.Win.C1FlexGrid;
using System.Data.SqlClient;
using System.Data.Sql;
using ICSharpCode.SharpZipLib.Zip;
using System.Management;
using Microsoft.Win32;
using System.Reflection.Emit;
using WeiXinMPSDK;

using PublicDS;
using PatMisEr;

using mshtml;

using ToSoapXml;
using classes;

using LR_BILLSDS;
using LR_OUTCANNDS;
using LR_OUTPRTSPECS;

using SolteTro.LR.ProgressBar;
using SolteTro.LR.Message;
using Interop.LRUST3000;
using WeiXin;
using SolteTro.LR.CaptureTool;
using SolteTro.LR.Properties;
using SolteTro.LR.Common;
using Newtonsoft.Json;
using System.Web.Services;

namespace SolteTro.LR
{
    public partial class MainForm2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Passes through the result of the named static method unchanged, typed as object, so the
        /// caller must cast it to whatever it expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadProtectedValue1()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.XnNMuVpgFUT();
        }

        /// <summary>
        /// The owner is cast to IWin32Window, so any Form or Control can be passed, and the box is
        /// shown modal to that owner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowOwnedMessageBox(object owner, object text)
        {
            return System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)owner, (string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedValue(object list) => ((System.Windows.Forms.ListControl)list).SelectedValue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedValue(object list, object value) => ((System.Windows.Forms.ListControl)list).SelectedValue = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEditorHtml(object editor) => ((HtmlEdit2)editor).Html;

        /// <summary>
        /// The column argument is cast to string, so this always uses the by-name indexer; an
        /// unknown column name throws instead of adding a column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowField(object row, object column, object value) => ((System.Data.DataRow)row)[(string)column] = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCannTable(object dataSet) => ((LR_CannDS)dataSet).Cann;

        /// <summary>
        /// DataRowCollection.Add throws if the row already belongs to a table or was created from a
        /// different table, so the row should come from NewRow on the same table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRow(object rows, object row) => ((System.Data.DataRowCollection)rows).Add((System.Data.DataRow)row);

        /// <summary>
        /// Each argument is cast to string before concatenation, so a non-string argument throws,
        /// while null arguments are simply treated as empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatFour(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        /// <summary>
        /// Directory.Exists returns false rather than throwing for a null, empty or malformed path,
        /// so callers cannot tell a bad path from a missing folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object path)
        {
            return System.IO.Directory.Exists((string)path);
        }

        /// <summary>
        /// CreateDirectory also creates any missing parent folders and does nothing if the folder
        /// already exists; the returned DirectoryInfo is handed back as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeDirectory(object path)
        {
            return System.IO.Directory.CreateDirectory((string)path);
        }

        /// <summary>
        /// With overwrite false, File.Copy throws IOException when the target already exists; pass
        /// true to replace it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyFile(object source, object target, bool overwrite)
        {
            System.IO.File.Copy((string)source, (string)target, overwrite);
        }

        /// <summary>
        /// File.Delete does not throw when the file itself is absent, so no existence check is
        /// needed first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteFile(object path)
        {
            System.IO.File.Delete((string)path);
        }

        /// <summary>
        /// Casts to LR_CannDS and string before handing both to PublicData.WriteCann, so only that
        /// dataset type is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveCann(object dataSet, object path)
        {
            PublicData.WriteCann((LR_CannDS)dataSet, (string)path);
        }

        /// <summary>
        /// Reads the UTC write time; paired with SetFileWriteTimeUtc a caller can capture a
        /// timestamp before rewriting a file and put it back afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.DateTime GetFileWriteTimeUtc(object path)
        {
            return System.IO.File.GetLastWriteTimeUtc((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileWriteTimeUtc(object path, System.DateTime time)
        {
            System.IO.File.SetLastWriteTimeUtc((string)path, time);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEditorOuterText(object editor) => ((HtmlEdit2)editor).outerText;

        /// <summary>
        /// Reads the ShowBalloon_Timeout setting, which ShowTrayBalloon takes as its timeout
        /// argument in milliseconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBalloonTimeout(object settings) => ((SolteTro.LR.Properties.Settings)settings).ShowBalloon_Timeout;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadProtectedValue2()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.v04M5jbCvk9();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadProtectedValue3()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.UVQM55XTO0M();
        }

        /// <summary>
        /// NotifyIcon.ShowBalloonTip throws for a negative timeout or for null or empty text, so
        /// the text argument must be non-empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowTrayBalloon(object notifyIcon, int timeout, object title, object text, System.Windows.Forms.ToolTipIcon icon) => ((System.Windows.Forms.NotifyIcon)notifyIcon).ShowBalloonTip(timeout, (string)title, (string)text, icon);

        /// <summary>
        /// Unlike most wrappers here, the four payload arguments are forwarded as object without
        /// any cast, so their types are checked only inside CheckData.MakeChatHtml.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildChatHtml(int kind, object first, object second, object third, object fourth)
        {
            return CheckData.MakeChatHtml(kind, first, second, third, fourth);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetEditorHtml(object editor) => ((HtmlEdit2)editor).ResetHtml();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWeixinServer(object data) => ((PublicData)data).weixinserver;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadProtectedValue4()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.wBEM1M9TVtm();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetWxMode(object data) => ((PublicData)data).wxmode;

        /// <summary>
        /// The text is cast to string first, so only string input reaches CheckData.ReplaceWXFace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceFaces(object text)
        {
            return CheckData.ReplaceWXFace((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CleanupHtml(object html)
        {
            return CheckData.CleanHtml((string)html);
        }

        /// <summary>
        /// ToUserID, FromUserID, FromUserName, MsgType and CreateTime accept any
        /// ReceiveSendMessageBase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMessageToUserID(object message, object value) => ((WeiXin.Models.ReceiveSendMessageBase)message).ToUserID = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMessageFromUserID(object message, object value) => ((WeiXin.Models.ReceiveSendMessageBase)message).FromUserID = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMessageFromUserName(object message, object value) => ((WeiXin.Models.ReceiveSendMessageBase)message).FromUserName = (string)value;

        /// <summary>
        /// Content exists only on ReceiveSendTextMessage, so this setter throws
        /// InvalidCastException for any other message subtype even though the sibling setters
        /// accept it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMessageContent(object message, object value) => ((WeiXin.Models.ReceiveSendTextMessage)message).Content = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMessageType(object message, WeiXin.Models.MsgType value) => ((WeiXin.Models.ReceiveSendMessageBase)message).MsgType = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMessageCreateTime(object message, System.DateTime value) => ((WeiXin.Models.ReceiveSendMessageBase)message).CreateTime = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception) => ((System.Exception)exception).Message;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowMessageBox(object text)
        {
            return System.Windows.Forms.MessageBox.Show((string)text);
        }

        /// <summary>
        /// Regex.Match never returns null: a failed search still yields a Match whose Success is
        /// false, and a null input or pattern throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MatchPattern(object input, object pattern, System.Text.RegularExpressions.RegexOptions options)
        {
            return System.Text.RegularExpressions.Regex.Match((string)input, (string)pattern, options);
        }

        /// <summary>
        /// The groups, GetGroupAt, GetCaptureValue and GetNextMatch wrappers walk a result: index 0
        /// is the whole match and index 1 the first capture group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMatchGroups(object match) => ((System.Text.RegularExpressions.Match)match).Groups;

        /// <summary>
        /// GroupCollection returns an unsuccessful group rather than throwing when the index is
        /// past the last group, so check IsGroupSuccess before trusting the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGroupAt(object groups, int index) => ((System.Text.RegularExpressions.GroupCollection)groups)[index];

        /// <summary>
        /// Works for Match and Group as well, since both derive from Capture; a failed group yields
        /// an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCaptureValue(object capture) => ((System.Text.RegularExpressions.Capture)capture).Value;

        /// <summary>
        /// NextMatch resumes scanning just after the current match; the result's Success turns
        /// false once no further match exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNextMatch(object match) => ((System.Text.RegularExpressions.Match)match).NextMatch();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsGroupSuccess(object group) => ((System.Text.RegularExpressions.Group)group).Success;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListCount(object list) => ((System.Collections.ArrayList)list).Count;

        /// <summary>
        /// The ArrayList indexer throws ArgumentOutOfRangeException for an index below 0 or at or
        /// past GetListCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListItem(object list, int index) => ((System.Collections.ArrayList)list)[index];

        /// <summary>
        /// Substring(start) returns an empty string when start equals the length, for example "abc"
        /// with 3, and throws when start is larger.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object text, int start) => ((string)text).Substring(start);

        /// <summary>
        /// String.StartsWith(string) uses culture-sensitive comparison, and an empty prefix always
        /// returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextStartsWith(object text, object prefix) => ((string)text).StartsWith((string)prefix);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTextLength(object text) => ((string)text).Length;

        /// <summary>
        /// FileSystemInfo caches its state, so Exists may report what was true when the object
        /// first read it rather than the current disk state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EntryExists(object info) => ((System.IO.FileSystemInfo)info).Exists;

        /// <summary>
        /// The extension includes the leading dot, so "photo.jpg" gives ".jpg", and a name without
        /// an extension gives an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntryExtension(object info) => ((System.IO.FileSystemInfo)info).Extension;

        /// <summary>
        /// The comparison argument decides case and culture handling; two nulls compare as equal
        /// and a null against a string as unequal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextEquals(object first, object second, System.StringComparison comparison)
        {
            return string.Equals((string)first, (string)second, comparison);
        }

        /// <summary>
        /// The arguments stay typed as object, so the object overload of string.Concat is used:
        /// non-strings are converted with ToString and nulls become empty, unlike ConcatFour, which
        /// throws on non-strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object first, object second)
        {
            return string.Concat(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntryFullName(object info) => ((System.IO.FileSystemInfo)info).FullName;

        /// <summary>
        /// Hashtable.Add throws ArgumentException on a duplicate key and ArgumentNullException on a
        /// null key, so it cannot replace an existing entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTableEntry(object table, object key, object value) => ((System.Collections.Hashtable)table).Add(key, value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTableCount(object table) => ((System.Collections.Hashtable)table).Count;

        /// <summary>
        /// The enumerator yields DictionaryEntry items in no guaranteed order, independent of the
        /// order they were added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableEnumerator(object table) => ((System.Collections.Hashtable)table).GetEnumerator();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformItemClick(object item) => ((System.Windows.Forms.ToolStripItem)item).PerformClick();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckWeiXinSid(object sid)
        {
            return CheckData.IsWeiXinSid((string)sid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCapturedImage(object tool) => ((SolteTro.LR.CaptureTool.CaptureImageTool)tool).Image;

        /// <summary>
        /// GetFiles lists only the top level of the folder, not subfolders, and throws if the
        /// folder does not exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDirectoryFiles(object directory) => ((System.IO.DirectoryInfo)directory).GetFiles();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.DateTime GetEntryCreationTime(object info) => ((System.IO.FileSystemInfo)info).CreationTime;

        /// <summary>
        /// DateTime comparison uses raw ticks and ignores Kind, so both values should be of the
        /// same kind, such as two local CreationTime values; mixing one with a UTC time shifts the
        /// result by the UTC offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEarlier(System.DateTime first, System.DateTime second)
        {
            return first < second;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJpegFormat()
        {
            return System.Drawing.Imaging.ImageFormat.Jpeg;
        }

        /// <summary>
        /// Image.Save writes to the path in the given format, for example the JPEG format from
        /// GetJpegFormat, replacing any existing file there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveImage(object image, object path, object format) => ((System.Drawing.Image)image).Save((string)path, (System.Drawing.Imaging.ImageFormat)format);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ChangeEditorToHtml(object editor) => ((HtmlEdit2)editor).ChangeToHtml();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InsertEditorPicture(object editor, object path) => ((HtmlEdit2)editor).InsertPic((string)path);

        /// <summary>
        /// Form.Opacity clamps values outside 0.0 to 1.0, so 0.5 gives half transparency and 1.5
        /// behaves like 1.0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormOpacity(object form, double opacity) => ((System.Windows.Forms.Form)form).Opacity = opacity;

        /// <summary>
        /// HtmlElement overloads ==, so this compares the underlying DOM elements rather than the
        /// managed wrapper references, and two wrappers for one element are equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSameElement(object first, object second)
        {
            return (System.Windows.Forms.HtmlElement)first == (System.Windows.Forms.HtmlElement)second;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCancel(object args, bool cancel) => ((System.ComponentModel.CancelEventArgs)args).Cancel = cancel;

        /// <summary>
        /// DomDocument returns the unmanaged COM document, which the mshtml wrappers below then
        /// cast to IHTMLDocument2 to reach activeElement and selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDomDocument(object document) => ((System.Windows.Forms.HtmlDocument)document).DomDocument;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetActiveElement(object document) => ((mshtml.IHTMLDocument2)document).activeElement;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementOuterText(object element) => ((System.Windows.Forms.HtmlElement)element).OuterText;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDocumentSelection(object document) => ((mshtml.IHTMLDocument2)document).selection;

        /// <summary>
        /// When the selection is a control rather than text, createRange returns a control range,
        /// and the cast in GetRangeText then throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateSelectionRange(object selection) => ((mshtml.IHTMLSelectionObject)selection).createRange();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRangeText(object range) => ((mshtml.IHTMLTxtRange)range).text;

        /// <summary>
        /// Runs a browser editing command by name on the current document, such as "Copy" or
        /// "SelectAll", with showUI controlling whether the browser displays its own interface for
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExecDocumentCommand(object document, object command, bool showUI, object value) => ((System.Windows.Forms.HtmlDocument)document).ExecCommand((string)command, showUI, value);

        /// <summary>
        /// SendKeys.Send targets whichever window has focus and gives special meaning to characters
        /// such as +, ^, % and ~, which must be wrapped in braces to be typed literally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendKeyStrokes(object keys)
        {
            System.Windows.Forms.SendKeys.Send((string)keys);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadProtectedItem1()
        {
            return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.zOmS4Al75HH();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFileName(object dialog, object fileName) => ((System.Windows.Forms.FileDialog)dialog).FileName = (string)fileName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadProtectedItem2()
        {
            return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.lPnS4DjXV14();
        }

        /// <summary>
        /// The filter must alternate descriptions and patterns separated by '|', such as
        /// "Text|*.txt|All|*.*"; an odd number of parts makes the setter throw ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFilter(object dialog, object filter) => ((System.Windows.Forms.FileDialog)dialog).Filter = (string)filter;

        /// <summary>
        /// ShowDialog blocks until the user closes the dialog; only DialogResult.OK means
        /// GetDialogFileName holds a chosen path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowCommonDialog(object dialog) => ((System.Windows.Forms.CommonDialog)dialog).ShowDialog();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDialogFileName(object dialog) => ((System.Windows.Forms.FileDialog)dialog).FileName;

        /// <summary>
        /// File.CreateText creates or truncates the file and returns a UTF-8 StreamWriter;
        /// WriteText adds to it, and CloseWriter must run afterwards to flush the text and release
        /// the file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateTextFile(object path)
        {
            return System.IO.File.CreateText((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementOuterHtml(object element) => ((System.Windows.Forms.HtmlElement)element).OuterHtml;

        /// <summary>
        /// Returns the whole loaded page as text, whereas GetElementOuterHtml returns only the
        /// markup of one element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBrowserDocumentText(object browser) => ((System.Windows.Forms.WebBrowser)browser).DocumentText;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteText(object writer, object text) => ((System.IO.TextWriter)writer).Write((string)text);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseWriter(object writer) => ((System.IO.TextWriter)writer).Close();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowBrowserPrintDialog(object browser) => ((System.Windows.Forms.WebBrowser)browser).ShowPrintDialog();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAnchorHref(object anchor) => ((mshtml.IHTMLAnchorElement)anchor).href;

        /// <summary>
        /// Clipboard access requires an STA thread, and this overload does not keep the data on the
        /// clipboard after the process exits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClipboardData(object data)
        {
            System.Windows.Forms.Clipboard.SetDataObject(data);
        }

        /// <summary>
        /// Removing a handler that is not attached does nothing, so calling this before
        /// AddElementClick prevents the same handler being attached twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveElementClick(object element, object handler) => ((System.Windows.Forms.HtmlElement)element).Click -= (System.Windows.Forms.HtmlElementEventHandler)handler;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddElementClick(object element, object handler) => ((System.Windows.Forms.HtmlElement)element).Click += (System.Windows.Forms.HtmlElementEventHandler)handler;

        /// <summary>
        /// Returns -1 when the character is absent; "a/b/c" with '/' gives 3, the index of the last
        /// slash.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int LastIndexOfChar(object text, char value) => ((string)text).LastIndexOf(value);

        /// <summary>
        /// String.Contains is an ordinal, case-sensitive search, and an empty value always returns
        /// true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextContains(object text, object value) => ((string)text).Contains((string)value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenMedia(object first, object second)
        {
            WeiXin.Common.ViewMessageShow.OpenMediaFile((string)first, (string)second);
        }

        /// <summary>
        /// Setting ReturnValue to false on an HTML event suppresses the browser's default action,
        /// such as following a clicked link.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEventReturnValue(object args, bool value) => ((System.Windows.Forms.HtmlElementEventArgs)args).ReturnValue = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeBaiduUrl(object text)
        {
            return CheckData.CreateBaiduURL((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAnchorName(object anchor) => ((mshtml.IHTMLAnchorElement)anchor).name;

        /// <summary>
        /// Returns a negative, zero or positive number for less, equal or greater, using
        /// culture-sensitive rules, with ignoreCase true making "ABC" and "abc" return 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareText(object first, object second, bool ignoreCase)
        {
            return string.Compare((string)first, (string)second, ignoreCase);
        }

        /// <summary>
        /// GetElementById returns null when no element has that id, so the result must be checked
        /// before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindElementById(object document, object id) => ((System.Windows.Forms.HtmlDocument)document).GetElementById((string)id);

        /// <summary>
        /// Casts the form to frmVerify, so only that form type can have its Rid set or its Html
        /// read through these wrappers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVerifyRid(object form, object rid) => ((SolteTro.LR.Reserve.frmVerify)form).Rid = (string)rid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVerifyHtml(object form) => ((SolteTro.LR.Reserve.frmVerify)form).Html;

        /// <summary>
        /// With RemoveEmptyEntries, "a,,b" split on ',' gives "a" and "b"; with None the same input
        /// gives "a", an empty string and "b".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitText(object text, object separators, System.StringSplitOptions options) => ((string)text).Split((char[])separators, options);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsAdmin(object data) => ((PublicData)data).IsAdmin;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadProtectedItem3()
        {
            return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.UswSJT4w6Ag();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAnchorTarget(object anchor) => ((mshtml.IHTMLAnchorElement)anchor).target;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetYdlToken(object data) => ((PublicData)data).ydltoken;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunYdlCheck(object data) => ((PublicData)data).StartYDLCheck();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadProtectedValue5()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.p9lM1XpOJUP();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadProtectedValue6()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.PZIM1aEBQku();
        }

        /// <summary>
        /// Application.OpenForms is a live collection, so forms closing while a caller walks it by
        /// index with GetOpenFormAt can shift the indexes or end the list early.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOpenForms()
        {
            return System.Windows.Forms.Application.OpenForms;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOpenFormAt(object forms, int index) => ((System.Windows.Forms.FormCollection)forms)[index];

        /// <summary>
        /// BringControlToFront, FocusControl and ActivateForm are separate steps a caller can
        /// combine to raise a form; Focus returns false when the control cannot take focus, for
        /// example while hidden or disabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BringControlToFront(object control) => ((System.Windows.Forms.Control)control).BringToFront();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FocusControl(object control) => ((System.Windows.Forms.Control)control).Focus();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ActivateForm(object form) => ((System.Windows.Forms.Form)form).Activate();
    }
}
