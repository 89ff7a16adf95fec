/*
 * Static one-step wrappers used by the partial MaliciousVisitorsFrm form. Most take their
 * arguments as object, cast them to a concrete Windows Forms, data, HTTP or settings type, and
 * perform a single property access, event subscription or call. Because of the casts, a wrongly
 * typed argument fails with InvalidCastException inside the wrapper rather than at the caller. The
 * file holds no fields, so no state is shared here, and every method is marked NoInlining so the
 * JIT keeps it as a separate call. Any ordering rules come from the wrapped APIs, such as checking
 * a background worker's Cancelled and Error flags before reading its Result.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using CSkin;
using SolteTro.LR.DS;
using SolteTro.LR.Properties;
using Zoos_Http;

namespace SolteTro.LR.MaliceVisit
{
	public partial class MaliciousVisitorsFrm : Form
	{
		/// <summary>
		/// The += adds rather than replaces, so subscribing the same handler twice makes it run
		/// twice per completion, and a delegate of another type fails the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddBackgroundWorkerCompletedHandler(object a, object b)
		{
			((BackgroundWorker)a).RunWorkerCompleted += (RunWorkerCompletedEventHandler)b;
		}

		/// <summary>
		/// Windows Forms timers reject an interval of zero or less with
		/// ArgumentOutOfRangeException, so b must be at least 1 millisecond.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimerInterval(object a, int b)
		{
			((System.Windows.Forms.Timer)a).Interval = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTimerTickHandler(object a, object b)
		{
			((System.Windows.Forms.Timer)a).Tick += (EventHandler)b;
		}

		/// <summary>
		/// The string given to SetDateTimePickerCustomFormat is only shown when this is set to
		/// DateTimePickerFormat.Custom; with Long, Short or Time it is ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDateTimePickerFormat(object a, DateTimePickerFormat b)
		{
			((DateTimePicker)a).Format = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContainerAutoScaleMode(object a, AutoScaleMode b)
		{
			((ContainerControl)a).AutoScaleMode = b;
		}

		/// <summary>
		/// The child collection comes back typed as object, so callers must cast it back to
		/// Control.ControlCollection before adding or reading children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlChildren(object a)
		{
			return ((Control)a).Controls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormBorderStyle(object a, FormBorderStyle b)
		{
			((Form)a).FormBorderStyle = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName2(object a, object b)
		{
			((Control)a).Name = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormShowIcon(object a, bool b)
		{
			((Form)a).ShowIcon = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddFormLoadHandler(object a, object b)
		{
			((Form)a).Load += (EventHandler)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddFormClosingHandler(object a, object b)
		{
			((Form)a).FormClosing += (FormClosingEventHandler)b;
		}

		/// <summary>
		/// Closes a BeginInit/EndInit pair on a component implementing ISupportInitialize; it
		/// belongs after all properties are set, and objects without the interface fail the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EndInitialization(object a)
		{
			((ISupportInitialize)a).EndInit();
		}

		/// <summary>
		/// Passing true also runs any layout requested while layout was suspended; false only
		/// re-enables layout without running it. ResumeLayoutOnControl has the same body.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayout(object a, bool b)
		{
			((Control)a).ResumeLayout(b);
		}

		/// <summary>
		/// Forces an immediate layout pass even if none is pending; PerformLayoutOnControl has the
		/// same body.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PerformControlLayout(object a)
		{
			((Control)a).PerformLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeLayoutOnControl(object a, bool b)
		{
			((Control)a).ResumeLayout(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PerformLayoutOnControl(object a)
		{
			((Control)a).PerformLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunStartupTask()
		{
			RuntimeSupport.Bootstrap.Preload();
		}

		/// <summary>
		/// The returned object comes from CreateFallbackFont, not from any application data store,
		/// and it is the kind of value SetControlFont accepts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAppDataObject()
		{
			return Access.BrowserStartupHelper.CreateFallbackFont();
		}

		/// <summary>
		/// Font is an ambient property, so children that have not set their own font follow this
		/// change too.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlFont(object a, object b)
		{
			((Control)a).Font = (Font)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicDataInstance()
		{
			return PublicData.Instance;
		}

		/// <summary>
		/// With b null or empty, Split uses white space as separators, and adjacent separators
		/// yield empty entries, e.g. "a,,b" split on ',' gives "a", "" and "b".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitString(object a, object b)
		{
			return ((string)a).Split((char[])b);
		}

		/// <summary>
		/// StartupPath is the folder of the running executable without a trailing separator, so one
		/// must be added before appending a file name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetApplicationStartupPath()
		{
			return Application.StartupPath;
		}

		/// <summary>
		/// Every occurrence is replaced using ordinal matching; b null throws
		/// ArgumentNullException, b empty throws ArgumentException, and c null simply removes the
		/// matches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceString(object a, object b, object c)
		{
			return ((string)a).Replace((string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadVisitorSource()
		{
			return DataHelpers.LocalizedStrings.LocalizedString424868();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetVisitorCount()
		{
			return DataHelpers.LocalizedStrings.LocalizedString424848();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlFont(object a)
		{
			return ((Control)a).Font;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFontName(object a)
		{
			return ((Font)a).Name;
		}

		/// <summary>
		/// Null elements count as empty strings, but a null array throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStringArray(object a)
		{
			return string.Concat((string[])a);
		}

		/// <summary>
		/// Assigning DocumentText loads the page asynchronously, so Document and its Body may still
		/// reflect the earlier content until loading completes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWebBrowserDocumentText(object a, object b)
		{
			((WebBrowser)a).DocumentText = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetCurrentDateTime()
		{
			// Local time, not UTC, so values compared with it must also be local.
			return DateTime.Now;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsDefault()
		{
			return Settings.Default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSettingsHistoryDataMonth(object a)
		{
			// The stored historydatamonth value is returned unchecked; any range limits must be
			// applied by the caller.
			return ((Settings)a).historydatamonth;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadVisitorStatus()
		{
			return DataHelpers.LocalizedStrings.LocalizedString560278();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDateTimePickerCustomFormat(object a, object b)
		{
			((DateTimePicker)a).CustomFormat = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlImeMode(object a, ImeMode b)
		{
			((Control)a).ImeMode = b;
		}

		/// <summary>
		/// A MaxDate earlier than the picker's MinDate throws ArgumentOutOfRangeException, so lower
		/// bounds must be set first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDateTimePickerMaxDate(object a, DateTime b)
		{
			((DateTimePicker)a).MaxDate = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDateTimePickerValueChangedHandler(object a, object b)
		{
			((DateTimePicker)a).ValueChanged += (EventHandler)b;
		}

		/// <summary>
		/// A value outside MinDate..MaxDate throws ArgumentOutOfRangeException, and a real change
		/// raises ValueChanged, so handlers added through AddDateTimePickerValueChangedHandler run
		/// inside this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDateTimePickerValue(object a, DateTime b)
		{
			((DateTimePicker)a).Value = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetDateTimePickerValue(object a)
		{
			return ((DateTimePicker)a).Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsDateEarlier(DateTime a, DateTime b)
		{
			// Compares ticks only and ignores DateTimeKind; equal dates return false, e.g. two
			// pickers both on the same instant are not "earlier".
			return a < b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWebBrowserDocument(object a)
		{
			// Document is null before any page has been loaded into the browser.
			return ((WebBrowser)a).Document;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHtmlDocumentBody(object a)
		{
			return ((HtmlDocument)a).Body;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsHtmlElementNotEqual(object a, object b)
		{
			// HtmlElement overloads != to compare the underlying DOM elements, which lets a caller
			// test Body against null before reading InnerHtml.
			return (HtmlElement)a != (HtmlElement)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHtmlElementInnerHtml(object a)
		{
			return ((HtmlElement)a).InnerHtml;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RegexReplace(object a, object b, object c)
		{
			// b is the pattern and c the replacement, in which $1-style group references are
			// expanded; an invalid pattern throws ArgumentException.
			return Regex.Replace((string)a, (string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RegexReplaceWithOptions(object a, object b, object c, RegexOptions d)
		{
			return Regex.Replace((string)a, (string)b, (string)c, d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SanitizeHtmlOnerror(object a)
		{
			return CheckData.ReplaceHtmlOnerror((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHtmlElementInnerHtml(object a, object b)
		{
			((HtmlElement)a).InnerHtml = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlTag(object a, object b)
		{
			((Control)a).Tag = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentThread()
		{
			return Thread.CurrentThread;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsLanguage(object a)
		{
			return ((Settings)a).lng;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveVisitorData(object a)
		{
			return Access.BrowserStartupHelper.GetDefaultSettingValue(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetThreadCurrentUICulture(object a, object b)
		{
			((Thread)a).CurrentUICulture = (CultureInfo)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object a, object b)
		{
			// Ordinal equality: two nulls are equal, null against any string is not.
			return (string)a == (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDoWorkArgument(object a)
		{
			// Argument is the object passed to RunWorkerAsync, available only inside the DoWork
			// handler.
			return ((DoWorkEventArgs)a).Argument;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadDataSet(object a)
		{
			return LoadDS((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDoWorkResult(object a, object b)
		{
			((DoWorkEventArgs)a).Result = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetRadioButtonChecked(object a)
		{
			return ((RadioButton)a).Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryVisitorRecords(object a, object b, object c, DateTime d, DateTime e)
		{
			return HistoryReports.ReportBuilder.QueryVisitorRecords(a, b, c, d, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringStartsWith(object a, object b)
		{
			// StartsWith(string) compares with the thread's CurrentCulture, not CurrentUICulture,
			// and an empty b always returns true.
			return ((string)a).StartsWith((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHttpHandlerPostMode(object a, int value)
		{
			((HttpHandler)a).PostMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHttpHandlerKeepAlive(object a, bool value)
		{
			((HttpHandler)a).KeepAlive = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsBackgroundWorkerCancellationPending(object a)
		{
			// Becomes true only after CancelAsync, which itself requires
			// WorkerSupportsCancellation; the DoWork code must poll this and stop on its own.
			return ((BackgroundWorker)a).CancellationPending;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCancelEventArgsCancel(object a, bool b)
		{
			((CancelEventArgs)a).Cancel = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultCursor()
		{
			return Cursors.Default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlCursor(object a, object b)
		{
			((Control)a).Cursor = (Cursor)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEndsWith(object a, object b)
		{
			// Like StringStartsWith, this is culture-sensitive, and an empty suffix always
			// matches.
			return ((string)a).EndsWith((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetVisitorStore()
		{
			return Access.BrowserStartupHelper.ReadConfigValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpUrlStream(object a, object b)
		{
			return ((HttpHandler)a).GetUrlStream((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddHttpPostKey(object a, object b, object c)
		{
			((HttpHandler)a).AddPostKey((string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpUrl(object a, object b)
		{
			return ((HttpHandler)a).GetUrl((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsLoginName(object a)
		{
			return ((Settings)a).loginname;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsHttpHandlerError(object a)
		{
			return ((HttpHandler)a).Error;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpHandlerErrorMessage(object a)
		{
			return ((HttpHandler)a).ErrorMsg;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpHandlerHeaders(object a)
		{
			return ((HttpHandler)a).Headers;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNameValueItem(object a, object b)
		{
			// Returns null when the key is absent, and repeated keys come back as one comma-joined
			// string, e.g. two "a" values "1" and "2" give "1,2".
			return ((System.Collections.Specialized.NameValueCollection)a)[(string)b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadHttpResponseStream(object a, object b, bool noz)
		{
			return ((HttpHandler)a).jieya_Stream((StreamReader)b, noz);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamLength(object a)
		{
			// Length throws NotSupportedException on streams that cannot seek, as many network
			// response streams cannot.
			return ((Stream)a).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InsertDatesLocally(object a, object b, object c, object d, object e)
		{
			return InsertDatesToLocalDB((string)a, (string)b, (string)c, (string)d, (string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatTwoStrings(object a, object b)
		{
			return string.Concat((string)a, (string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LogDebugMessage(object a)
		{
			DebugLogger.debug((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseTextReader(object a)
		{
			((TextReader)a).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlUseWaitCursor(object a, bool b)
		{
			((Control)a).UseWaitCursor = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAsyncCompletedCancelled(object a)
		{
			// Reading Result throws InvalidOperationException when this is true, so it must be
			// checked first.
			return ((AsyncCompletedEventArgs)a).Cancelled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAsyncCompletedError(object a)
		{
			// A non-null Error makes Result throw TargetInvocationException, so this check also
			// has to come before GetRunWorkerCompletedResult.
			return ((AsyncCompletedEventArgs)a).Error;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object a)
		{
			return ((Exception)a).Message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object a)
		{
			// The call blocks until the user dismisses the box.
			return MessageBox.Show((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRunWorkerCompletedResult(object a)
		{
			return ((RunWorkerCompletedEventArgs)a).Result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearDataSet(object a)
		{
			((DataSet)a).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MergeDataSet(object a, object b)
		{
			((DataSet)a).Merge((DataSet)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHistoryCacheDataTable(object a)
		{
			return ((HistoryCacheDS)a).DataTable1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddDataTableRow(object a, object b, object c, object d, object e, object g, object h)
		{
			// Arguments b to h map in order to the row's six string columns. FindBycid on this
			// table shows cid is its primary key, so adding an existing cid throws
			// ConstraintException.
			return ((HistoryCacheDS.DataTable1DataTable)a).AddDataTable1Row((string)b, (string)c, (string)d, (string)e, (string)g, (string)h);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTabControlSelectedIndex(object a)
		{
			// Returns -1 when no tab page is selected.
			return ((TabControl)a).SelectedIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSessionInfo()
		{
			return AgentHost.SessionData.GetSessionInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object a, bool b)
		{
			((Control)a).Enabled = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SaveDatesFromStream(object a)
		{
			return SaveDatesToLocalDB((Stream)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLocalSettings()
		{
			return AttackServices.AttackQueries.GetLocalSettings();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBindingSourceCurrent(object a)
		{
			// Current is null when the bound list is empty, so callers must check before casting
			// to DataRowView.
			return ((BindingSource)a).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataRowViewRow(object a)
		{
			return ((DataRowView)a).Row;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataRowValue(object a, object b)
		{
			// An unknown column name throws ArgumentException, and database nulls come back as
			// DBNull.Value rather than null.
			return ((DataRow)a)[(string)b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindDataTableByCid(object a, object b)
		{
			// Returns null when no row has that cid, letting the caller choose between updating
			// the found row and adding a new one.
			return ((HistoryCacheDS.DataTable1DataTable)a).FindBycid((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDataRowValue(object a, object b, object c)
		{
			((DataRow)a)[(string)b] = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeState()
		{
			return ApiFacade.SessionProvider.GetCurrentSession();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemText(object a, object b)
		{
			((ToolStripItem)a).Text = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsTimerEnabled(object a)
		{
			return ((System.Windows.Forms.Timer)a).Enabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimerEnabled(object a, bool b)
		{
			((System.Windows.Forms.Timer)a).Enabled = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemVisible(object a, bool b)
		{
			((ToolStripItem)a).Visible = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCachedVisitorList()
		{
			return AttackServices.AttackQueries.GetCachedVisitorList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetVisitorRecordCount()
		{
			return AttackServices.AttackQueries.GetVisitorRecordCount();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageWithCaption(object a, object b)
		{
			// a is the message text and b the window caption.
			return MessageBox.Show((string)a, (string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAttackTable(object a)
		{
			return ((AttackDS)a).tb_gongji;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CheckIntValue(object a)
		{
			return CheckData.Check_Int(a);
		}
	}
}
