/*
 * Gathers small static helpers, and each one takes its target as object, casts it to one concrete
 * WinForms, HTML, regex, grid or model type, and does a single property read, write or call on it.
 * A wrong argument type therefore fails at run time with InvalidCastException, while a null passes
 * a reference cast and only fails when a member is used. The parameterless helpers forward to
 * DataHelpers.AppInfo, CustomMadeMethod, HistoryReports.ReportBuilder and
 * CacheServices.CacheHelper and return their result unchanged. No helper here keeps state, so each
 * call stands alone and any needed order comes from the callers.
 */
using C1.Win.C1FlexGrid;
using CCWin.SkinControl;
using CRM.Manage.UC;
using SolteTro.LR.Properties;
using ICSharpCode.SharpZipLib.Zip;
using C1.C1Zip;
using LiveReception;
using SolteTro.LR.CustomMade;
using SolteTro.LR.Dialog;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using mshtml;
using System.Text.RegularExpressions;
using System.Data;
using System.Collections.Generic;
using System.Timers;
using System.Drawing;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.XSSF.UserModel;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm : Form
    {
        internal static object GetInitialDataset()
        {
            // Returns whatever DataHelpers.AppInfo.LocalizedString423888 yields, typed as object,
            // so the caller must cast it.
            return DataHelpers.AppInfo.LocalizedString423888();
        }

        /// <summary>
        /// A null b passes the string cast, but a filter that is not in description|pattern pairs
        /// makes the Filter setter throw ArgumentException.
        /// </summary>
        internal static void SetFileDialogFilter(object a, object b)
        {
            ((FileDialog)a).Filter = (string)b;
        }

        internal static DialogResult ShowCommonDialog(object a)
        {
            // Blocks until the dialog closes; the DialogResult, such as OK or Cancel, tells the
            // caller whether a file name is worth reading afterwards.
            return ((CommonDialog)a).ShowDialog();
        }

        internal static object GetFileDialogFileName(object a)
        {
            // Returns an empty string rather than null when no file has been chosen.
            return ((FileDialog)a).FileName;
        }

        internal static object GetHtmlElementOuterHtml(object a)
        {
            return ((HtmlElement)a).OuterHtml;
        }

        internal static object ResolveRecordValue(object a)
        {
            // Passes a through uncast to Access.BrowserStartupHelper.CleanText and returns its
            // result as it is.
            return Access.BrowserStartupHelper.CleanText(a);
        }

        internal static object GetWebBrowserDocumentText(object a)
        {
            // Returns the HTML source of the page currently loaded in the browser as one string.
            return ((WebBrowser)a).DocumentText;
        }

        /// <summary>
        /// Opens the browser's own print dialog; the call returns nothing, so the caller cannot
        /// tell whether anything was printed.
        /// </summary>
        internal static void ShowWebBrowserPrintDialog(object a)
        {
            ((WebBrowser)a).ShowPrintDialog();
        }

        internal static void CopyToClipboard(object a)
        {
            // SetDataObject needs an STA thread and throws ArgumentNullException for a null a;
            // data placed this way leaves the clipboard when the application exits.
            Clipboard.SetDataObject(a);
        }

        internal static int CompareTexts(object a, object b, bool c)
        {
            // With c true the comparison ignores case, so "abc" against "ABC" gives 0; the result
            // is otherwise negative or positive, and a null sorts before any string.
            return string.Compare((string)a, (string)b, c);
        }

        internal static object GetHtmlElementById(object a, object b)
        {
            // Returns null when no element has id b, so InnerText or OuterHtml must not be read on
            // the result unchecked.
            return ((HtmlDocument)a).GetElementById((string)b);
        }

        internal static object GetHtmlElementInnerText(object a)
        {
            return ((HtmlElement)a).InnerText;
        }

        internal static DialogResult ShowFormDialog(object a)
        {
            // Modal: returns only after form a closes, carrying the DialogResult it closed with.
            return ((Form)a).ShowDialog();
        }

        /// <summary>
        /// Setting b to false cancels the browser's default action for the event, such as following
        /// a clicked link.
        /// </summary>
        internal static void SetHtmlEventReturnValue(object a, bool b)
        {
            ((HtmlElementEventArgs)a).ReturnValue = b;
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending, which the worker must poll to stop; it throws
        /// InvalidOperationException when WorkerSupportsCancellation is false.
        /// </summary>
        internal static void CancelBackgroundWork(object a)
        {
            ((BackgroundWorker)a).CancelAsync();
        }

        internal static void ProcessPendingMessages()
        {
            // DoEvents runs queued window messages at once, so event handlers of this form can
            // re-enter before the caller's next statement.
            Application.DoEvents();
        }

        internal static void CloseForm(object a)
        {
            ((Form)a).Close();
        }

        internal static object LoadRecordSource()
        {
            return DataHelpers.AppInfo.LocalizedString423908();
        }

        internal static void SetEditVisitorName(object a, object b)
        {
            ((ChangeCname)a).VisitorName = (string)b;
        }

        internal static void SetEditVisitorNote(object a, object b)
        {
            ((ChangeCname)a).VisitorNote = (string)b;
        }

        internal static object MatchRegexCollection(object a, object b)
        {
            // Matches is lazy: the input is scanned only when Count or an index is read.
            return ((Regex)a).Matches((string)b);
        }

        internal static int GetMatchCount(object a)
        {
            // Reading Count forces the full scan; zero means the pattern found nothing.
            return ((MatchCollection)a).Count;
        }

        internal static int FindSubstringIndex(object a, object b, StringComparison c)
        {
            // Returns -1 when b is absent and 0 when b is empty; c chooses ordinal or culture
            // rules and case handling.
            return ((string)a).IndexOf((string)b, c);
        }

        internal static object GetMatchAt(object a, int b)
        {
            // b must lie from 0 to Count - 1, otherwise ArgumentOutOfRangeException is thrown.
            return ((MatchCollection)a)[b];
        }

        internal static object GetCaptureValue(object a)
        {
            return ((Capture)a).Value;
        }

        internal static DateTime ConvertToDateTime(object a)
        {
            // A null a gives DateTime.MinValue; a string is parsed by current culture rules, and
            // one that cannot be parsed throws FormatException.
            return Convert.ToDateTime(a);
        }

        internal static object GetEditVisitorName(object a)
        {
            return ((ChangeCname)a).VisitorName;
        }

        internal static object GetEditVisitorNote(object a)
        {
            return ((ChangeCname)a).VisitorNote;
        }

        internal static object GetSessionValue()
        {
            return DataHelpers.AppInfo.LocalizedString423928();
        }

        internal static object GetRecordNameByIndex(int a)
        {
            // Returns what ReportBuilder.GetRecordFields gives for index a; no lookup is done
            // here.
            return HistoryReports.ReportBuilder.GetRecordFields(a);
        }

        internal static void SetViewNameNoteVisitorName(object a, object b)
        {
            ((ViewNameNoteFrm)a).VisitorName = (string)b;
        }

        internal static void SetViewNameNoteVisitorNote(object a, object b)
        {
            ((ViewNameNoteFrm)a).VisitorNote = (string)b;
        }

        internal static decimal ToDecimal(int a)
        {
            // The implicit int to decimal widening is exact for every int, so 42 becomes 42m.
            return a;
        }

        /// <summary>
        /// A value outside the control's Minimum to Maximum range throws
        /// ArgumentOutOfRangeException instead of being clamped.
        /// </summary>
        internal static void SetNumericUpDownValue(object a, decimal b)
        {
            ((NumericUpDown)a).Value = b;
        }

        internal static object GetDefaultDecimalSource()
        {
            return DataHelpers.AppInfo.LocalizedString422132();
        }

        internal static decimal GetNumericUpDownValue(object a)
        {
            return ((NumericUpDown)a).Value;
        }

        internal static object GetPkeValue()
        {
            return DataHelpers.AppInfo.LocalizedString423948();
        }

        internal static object GetLmpValue()
        {
            return DataHelpers.AppInfo.LocalizedString423968();
        }

        internal static DialogResult ShowMessageBoxWithOwner(object a, object b, object c, MessageBoxButtons d, MessageBoxIcon e, MessageBoxDefaultButton g)
        {
            // Owner a keeps the box above that window, g picks the button focused first, and the
            // button pressed comes back as the result.
            return MessageBox.Show((IWin32Window)a, (string)b, (string)c, d, e, g);
        }

        internal static object GetMqrValue()
        {
            return DataHelpers.AppInfo.LocalizedString423988();
        }

        internal static int GetCellEventRowIndex(object a)
        {
            // RowIndex is -1 for the column header row, so callers indexing rows must screen that
            // value out.
            return ((DataGridViewCellEventArgs)a).RowIndex;
        }

        internal static int GetCellEventColumnIndex(object a)
        {
            // ColumnIndex is -1 for the row header column.
            return ((DataGridViewCellEventArgs)a).ColumnIndex;
        }

        internal static object GetSingletonValue()
        {
            // Returns CacheServices.CacheHelper.GetInstance() typed as object; which instance that
            // is depends on that method.
            return CacheServices.CacheHelper.GetInstance();
        }

        /// <summary>
        /// Only assigns Statname on the Settings object passed in; nothing here calls Save, so this
        /// helper does not persist the value.
        /// </summary>
        internal static void SetSettingsStatName(object a, object b)
        {
            ((Properties.Settings)a).Statname = (string)b;
        }

        internal static Size GetFormClientSize(object a)
        {
            return ((Form)a).ClientSize;
        }

        /// <summary>
        /// A distance that does not fit the container size and the panel minimums makes the setter
        /// throw.
        /// </summary>
        internal static void SetSplitterDistance(object a, int b)
        {
            ((SplitContainer)a).SplitterDistance = b;
        }

        /// <summary>
        /// Raises the item's Click event as if the user had clicked it, and does so only while the
        /// item is enabled.
        /// </summary>
        internal static void PerformToolStripItemClick(object a)
        {
            ((ToolStripItem)a).PerformClick();
        }

        internal static bool JudgeRentevanSiteId()
        {
            // Returns CustomMadeMethod's site check result directly, and the other Judge helpers
            // below do the same with their own checks.
            return CustomMadeMethod.JudgeSiteId_RENTEVAN();
        }

        internal static int GetFormattingRowIndex(object a)
        {
            return ((DataGridViewCellFormattingEventArgs)a).RowIndex;
        }

        internal static int GetFormattingColumnIndex(object a)
        {
            return ((DataGridViewCellFormattingEventArgs)a).ColumnIndex;
        }

        internal static object GetConvertEventValue(object a)
        {
            return ((ConvertEventArgs)a).Value;
        }

        /// <summary>
        /// The value set here replaces what the Binding passes on for this one conversion.
        /// </summary>
        internal static void SetConvertEventValue(object a, object b)
        {
            ((ConvertEventArgs)a).Value = b;
        }

        internal static object GetCellByName(object a, object b)
        {
            // Indexing by a column name that no column carries throws ArgumentException.
            return ((DataGridViewCellCollection)a)[(string)b];
        }

        internal static DateTime ToLocalDateTime(DateTime t)
        {
            return CheckData.local_DateTime(t);
        }

        internal static object GetFormattingCellStyle(object a)
        {
            // Changes to this style apply to the current formatting pass of this one cell.
            return ((DataGridViewCellFormattingEventArgs)a).CellStyle;
        }

        internal static void SetCellStyleForeColor(object a, Color b)
        {
            ((DataGridViewCellStyle)a).ForeColor = b;
        }

        internal static object GetCellStyleFont(object a)
        {
            return ((DataGridViewCellStyle)a).Font;
        }

        internal static void SetCellStyleFont(object a, object b)
        {
            ((DataGridViewCellStyle)a).Font = (Font)b;
        }

        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        internal static object GetJY6Value()
        {
            return DataHelpers.AppInfo.LocalizedString422594();
        }

        internal static object GetCellFormattedValue(object a)
        {
            // Reading FormattedValue runs the cell's formatting again, including CellFormatting
            // handlers, on each read.
            return ((DataGridViewCell)a).FormattedValue;
        }

        internal static object GetHandCursor()
        {
            return Cursors.Hand;
        }

        internal static object RemoveStringRange(object a, int b, int c)
        {
            // Removes c characters starting at b, so "abcdef" with 1 and 2 gives "adef"; when b +
            // c passes the end, ArgumentOutOfRangeException is thrown.
            return ((string)a).Remove(b, c);
        }

        internal static void SetClientInfoSearchKey(object a, object b)
        {
            ((UCClientInFoMainPage)a).SearchKey = (string)b;
        }

        internal static void SetClientInfoRefer(object a, object b)
        {
            ((UCClientInFoMainPage)a).Refer = (string)b;
        }

        internal static void SetClientInfoUd(object a, object b)
        {
            ((UCClientInFoMainPage)a).UD = (string)b;
        }

        internal static void SetClientInfoFirstUrl(object a, object b)
        {
            ((UCClientInFoMainPage)a).FirstUrl = (string)b;
        }

        internal static void SetClientInfoFirstVtime(object a, object b)
        {
            ((UCClientInFoMainPage)a).FirstVtime = (string)b;
        }

        internal static void SetClientInfoBdBuyKey(object a, object b)
        {
            ((UCClientInFoMainPage)a).BdBuyKey = (string)b;
        }

        /// <summary>
        /// Writes the property spelled BdSearcgKey on the page control.
        /// </summary>
        internal static void SetClientInfoBdSearchKey(object a, object b)
        {
            ((UCClientInFoMainPage)a).BdSearcgKey = (string)b;
        }

        internal static void SetClientInfoCurrentVtime(object a, object b)
        {
            ((UCClientInFoMainPage)a).CurrentVtime = (string)b;
        }

        internal static void SetClientInfoIp(object a, object b)
        {
            ((UCClientInFoMainPage)a).IP = (string)b;
        }

        internal static void SetClientInfoVisitorLocation(object a, object b)
        {
            ((UCClientInFoMainPage)a).VisitorLocation = (string)b;
        }

        internal static void SetClientInfoInitialOperator(object a, object b)
        {
            ((UCClientInFoMainPage)a).InitialOperator = (string)b;
        }

        internal static bool JudgeSiteIdCommitData()
        {
            return CustomMadeMethod.JudgeSiteId_CommitDataToCustomCRM();
        }

        internal static DateTime GetDateTimePickerValue(object a)
        {
            // Returns the picker's full DateTime, including its time part.
            return ((DateTimePicker)a).Value;
        }

        internal static object GetControlParent(object a)
        {
            return ((Control)a).Parent;
        }

        /// <summary>
        /// Removing a control that is not in the collection does nothing, and the removed control
        /// is not disposed.
        /// </summary>
        internal static void RemoveControlFromCollection(object a, object b)
        {
            ((Control.ControlCollection)a).Remove((Control)b);
        }

        internal static int GetDictionaryCount(object a)
        {
            // Counts the int-keyed entries, which is the same number GetDictionaryValueCount
            // reports for the dictionary's Values.
            return ((Dictionary<int, DataRowView>)a).Count;
        }

        internal static object GetComboBoxItemAt(object a, int b)
        {
            // An index outside the item list throws ArgumentOutOfRangeException.
            return ((ComboBox.ObjectCollection)a)[b];
        }

        internal static int GetImageComboItemIndex(object a)
        {
            return ((ImageComboItem)a).ImageIndex;
        }

        /// <summary>
        /// When the selection actually changes, SelectedIndexChanged fires.
        /// </summary>
        internal static void SetComboBoxSelectedItem(object a, object b)
        {
            ((ComboBox)a).SelectedItem = b;
        }

        internal static int GetComboBoxItemCount(object a)
        {
            return ((ComboBox.ObjectCollection)a).Count;
        }

        internal static int GetListControlSelectedIndex(object a)
        {
            // -1 when nothing is selected.
            return ((ListControl)a).SelectedIndex;
        }

        internal static void SetCustomerClassificationIsBatchSetData(object a, bool value)
        {
            ((CustomerClassificationFrm)a).IsBatchSetData = value;
        }

        internal static object GetComboBoxSelectedItem(object a)
        {
            return ((ComboBox)a).SelectedItem;
        }

        internal static object GetImageComboItemText(object a)
        {
            return ((ImageComboItem)a).Text;
        }

        internal static int GetDictionaryValueCount(object a)
        {
            // The value collection is a live view, so its Count always equals the owning
            // dictionary's Count.
            return ((Dictionary<int, DataRowView>.ValueCollection)a).Count;
        }

        /// <summary>
        /// The ModelUpdateColorItem setters from here on each store one string field as given, and
        /// nulls pass through the cast.
        /// </summary>
        internal static void SetModelColorItemId(object a, object b)
        {
            ((ModelUpdateColorItem)a).id = (string)b;
        }

        internal static void SetModelColorItemCid(object a, object b)
        {
            ((ModelUpdateColorItem)a).cid = (string)b;
        }

        internal static void SetModelColorItemSid(object a, object b)
        {
            ((ModelUpdateColorItem)a).sid = (string)b;
        }

        internal static void SetModelColorItemChatKind(object a, object b)
        {
            ((ModelUpdateColorItem)a).chatkind = (string)b;
        }

        internal static void SetModelColorItemVtimeTick(object a, object b)
        {
            ((ModelUpdateColorItem)a).vtimetick = (string)b;
        }

        internal static void SetModelColorItemTgKindType(object a, object b)
        {
            ((ModelUpdateColorItem)a).tgkindtype = (string)b;
        }

        internal static void SetModelColorItemQudaoUid(object a, object b)
        {
            ((ModelUpdateColorItem)a).qudaouid = (string)b;
        }

        internal static void SetModelColorItemQudaoSid(object a, object b)
        {
            ((ModelUpdateColorItem)a).qudaosid = (string)b;
        }

        /// <summary>
        /// Empties the dictionary in place, so every holder of the same instance sees it empty
        /// afterwards.
        /// </summary>
        internal static void ClearDictionary(object a)
        {
            ((Dictionary<int, DataRowView>)a).Clear();
        }

        internal static bool JudgeSiteIdSearchChatTypeRalneLia()
        {
            return CustomMadeMethod.JudgeSiteId_SearchChatType_RALNELIA();
        }

        internal static void SetRalneLiaSetChatKindIsBatchSetData(object a, bool value)
        {
            ((RALNELIA_SetChatKindFrm)a).IsBatchSetData = value;
        }

        internal static void SetSetChatKindIsBatchSetData(object a, bool value)
        {
            ((SetChatKindFrm)a).IsBatchSetData = value;
        }

        /// <summary>
        /// These ModelUpdateChatKindItem setters match the color item ones field for field: id,
        /// cid, sid, chatkind, vtimetick, tgkindtype, qudaouid and qudaosid.
        /// </summary>
        internal static void SetModelChatKindItemId(object a, object b)
        {
            ((ModelUpdateChatKindItem)a).id = (string)b;
        }

        internal static void SetModelChatKindItemCid(object a, object b)
        {
            ((ModelUpdateChatKindItem)a).cid = (string)b;
        }

        internal static void SetModelChatKindItemSid(object a, object b)
        {
            ((ModelUpdateChatKindItem)a).sid = (string)b;
        }

        internal static void SetModelChatKindItemChatKind(object a, object b)
        {
            ((ModelUpdateChatKindItem)a).chatkind = (string)b;
        }

        internal static void SetModelChatKindItemVtimeTick(object a, object b)
        {
            ((ModelUpdateChatKindItem)a).vtimetick = (string)b;
        }

        internal static void SetModelChatKindItemTgKindType(object a, object b)
        {
            ((ModelUpdateChatKindItem)a).tgkindtype = (string)b;
        }

        internal static void SetModelChatKindItemQudaoUid(object a, object b)
        {
            ((ModelUpdateChatKindItem)a).qudaouid = (string)b;
        }

        internal static void SetModelChatKindItemQudaoSid(object a, object b)
        {
            ((ModelUpdateChatKindItem)a).qudaosid = (string)b;
        }

        internal static object GetRecordByIndex(int a)
        {
            // Returns ReportBuilder.GetTimestampTicks(a) typed as object, whatever the method's
            // own name suggests.
            return HistoryReports.ReportBuilder.GetTimestampTicks(a);
        }
    }
}
