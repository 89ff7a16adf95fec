/*
 * Gives the order-placement form a set of static one-line helpers, each taking its arguments as
 * object, casting them to one fixed framework or project type and doing a single read, call or
 * assignment. They cover five jobs: setting up controls and combo boxes, copying text into
 * PostEntity fields, reading Settings, driving a BackgroundWorker with a progress bar, and sending
 * an HTTP request built with WebRequest whose body is JSON text turned into UTF-8 bytes. The class
 * has no fields, so the helpers share no state of their own. The request helpers only work in
 * order: set the method, headers and ContentLength, open the request stream, write, close it, get
 * the response, read its stream as text, then close the response. Every argument is cast, so a
 * wrong type shows up only at run time as an InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using SolteTro.LR.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.IO;

namespace SolteTro.LR.Dialog
{
	public partial class LANRENEX_PlaceOrderFrm : Form
	{
		/// <summary>
		/// Returns a constant; NoInlining stops the JIT from folding the value into callers, so
		/// each call stays a real call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReturnTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReturnFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunStartupTask()
		{
			RuntimeSupport.Bootstrap.Preload();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string ResolveByIndex(int a)
		{
			return ResourceHost.ResourceLookup.Lookup(a);
		}

		/// <summary>
		/// Paired with SetControlFont, which casts the returned object to Font, so the value must
		/// be a Font or null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FetchDefaultValue()
		{
			return Access.BrowserStartupHelper.CreateFallbackFont();
		}

		/// <summary>
		/// A null Font makes the control fall back to its parent's font.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlFont(object a, object b)
		{
			((Control)a).Font = (Font)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOnlineState()
		{
			return ConfigHost2.OnlineState.online;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormIcon(object a, object b)
		{
			((Form)a).Icon = (Icon)b;
		}

		/// <summary>
		/// EndsWith with a string argument compares by the current culture, not ordinally; a null
		/// suffix throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasSuffix(object a, object b)
		{
			return ((string)a).EndsWith((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlText(object a, object b)
		{
			((Control)a).Text = (string)b;
		}

		/// <summary>
		/// Once DataSource is set, Items cannot be edited directly, and assigning null removes the
		/// binding.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetComboDataSource(object a, object b)
		{
			((ComboBox)a).DataSource = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDisplayMember(object a, object b)
		{
			((ListControl)a).DisplayMember = (string)b;
		}

		/// <summary>
		/// The name must match a property of the bound items, or the ComboBox throws
		/// ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetValueMember(object a, object b)
		{
			((ListControl)a).ValueMember = (string)b;
		}

		/// <summary>
		/// -1 clears the selection; any other value must be below the item count, or it throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedIndex(object a, int b)
		{
			((ListControl)a).SelectedIndex = b;
		}

		/// <summary>
		/// Only null and "" count as blank; " " returns false because whitespace is not checked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNullOrBlankText(object a)
		{
			return string.IsNullOrEmpty((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboItems(object a)
		{
			return ((ComboBox)a).Items;
		}

		/// <summary>
		/// Use with AdvanceEnumerator and GetCurrentEnumeratorItem: Current is valid only after
		/// MoveNext has returned true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemEnumerator(object a)
		{
			return ((ComboBox.ObjectCollection)a).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentEnumeratorItem(object a)
		{
			return ((System.Collections.IEnumerator)a).Current;
		}

		/// <summary>
		/// Casts the item to Province, so each combo item read through this must be a Province.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPcName(object a)
		{
			return ((Province)a).Name;
		}

		/// <summary>
		/// Like HasSuffix, compares by the current culture; an empty prefix matches every string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasPrefix(object a, object b)
		{
			return ((string)a).StartsWith((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedItem(object a, object b)
		{
			((ComboBox)a).SelectedItem = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTextLength(object a)
		{
			return ((string)a).Length;
		}

		/// <summary>
		/// Needs b + c &lt;= Length: "Hubei".Substring(0, 2) gives "Hu", but Substring(4, 2) throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ExtractSubstring(object a, int b, int c)
		{
			return ((string)a).Substring(b, c);
		}

		/// <summary>
		/// Contains compares ordinally, so case and culture are not folded:
		/// "Beijing".Contains("bei") is false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ContainsText(object a, object b)
		{
			return ((string)a).Contains((string)b);
		}

		/// <summary>
		/// Returns false once past the last item; changing the collection during the loop makes
		/// MoveNext throw InvalidOperationException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AdvanceEnumerator(object a)
		{
			return ((System.Collections.IEnumerator)a).MoveNext();
		}

		/// <summary>
		/// Throws InvalidCastException if the object does not implement IDisposable.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReleaseResource(object a)
		{
			((IDisposable)a).Dispose();
		}

		/// <summary>
		/// The + operator treats null as empty, so null joined with "x" gives "x".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object JoinTwoStrings(object a, object b)
		{
			return (string)a + (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteDebugLog(object a)
		{
			DebugLogger.debug((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedItem(object a)
		{
			return ((ComboBox)a).SelectedItem;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlText(object a)
		{
			return ((Control)a).Text;
		}

		/// <summary>
		/// Shows a modal box with only an OK button, so the result is OK once it is closed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object a)
		{
			return MessageBox.Show((string)a);
		}

		/// <summary>
		/// Each Assign helper stores the string as given, null included, into one PostEntity field;
		/// a null entity throws NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignSex(object a, object b)
		{
			((PostEntity)a).sex = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignInterestProject(object a, object b)
		{
			((PostEntity)a).interest_project = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignIntention(object a, object b)
		{
			((PostEntity)a).intention = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignSchoolTime(object a, object b)
		{
			((PostEntity)a).school_time = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignDataSource(object a, object b)
		{
			((PostEntity)a).data_source = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignProvince(object a, object b)
		{
			((PostEntity)a).province = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignCity(object a, object b)
		{
			((PostEntity)a).city = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignAreaCode(object a, object b)
		{
			((PostEntity)a).area_code = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignEnterpriseMail(object a, object b)
		{
			((PostEntity)a).enterprise_mail = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignEName(object a, object b)
		{
			((PostEntity)a).e_name = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignFirstSource(object a, object b)
		{
			((PostEntity)a).first_source = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignLevel(object a, object b)
		{
			((PostEntity)a).level = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignFamilyCode(object a, object b)
		{
			((PostEntity)a).family_code = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignFamilyTel(object a, object b)
		{
			((PostEntity)a).family_tel = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignInfoSource(object a, object b)
		{
			((PostEntity)a).info_source = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignLineTel(object a, object b)
		{
			((PostEntity)a).line_tel = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignName(object a, object b)
		{
			((PostEntity)a).name = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignWangxiaoSource(object a, object b)
		{
			((PostEntity)a).wangxiao_source = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignOverseaPhone(object a, object b)
		{
			((PostEntity)a).oversea_phone = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignPersonalMail(object a, object b)
		{
			((PostEntity)a).personal_mail = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignPhone(object a, object b)
		{
			((PostEntity)a).phone = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignQq(object a, object b)
		{
			((PostEntity)a).qq = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignRemark(object a, object b)
		{
			((PostEntity)a).remark = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignTel(object a, object b)
		{
			((PostEntity)a).tel = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignWeixin(object a, object b)
		{
			((PostEntity)a).weixin = (string)b;
		}

		/// <summary>
		/// Settings.Default is one shared instance, so values read here match those read anywhere
		/// else in the process.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAppSettings()
		{
			return global::SolteTro.LR.Properties.Settings.Default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLoginName(object a)
		{
			return ((Settings)a).loginname;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignUsername(object a, object b)
		{
			((PostEntity)a).username = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignCustomerSource(object a, object b)
		{
			((PostEntity)a).customer_source = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolItemText(object a, object b)
		{
			((ToolStripItem)a).Text = (string)b;
		}

		/// <summary>
		/// Enabled true starts Tick events at the timer's interval; false stops them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimerEnabled(object a, bool b)
		{
			((System.Windows.Forms.Timer)a).Enabled = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChildControls(object a)
		{
			return ((Control)a).Controls;
		}

		/// <summary>
		/// Control.ControlCollection derives from ArrangedElementCollection, so GetChildControls'
		/// result fits this cast; only direct children are enumerated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLayoutEnumerator(object a)
		{
			return ((System.Windows.Forms.Layout.ArrangedElementCollection)a).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlName(object a)
		{
			return ((Control)a).Name;
		}

		/// <summary>
		/// Compares by value and accepts nulls: null != "" is true, "a" != "a" is false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsTextDifferent(object a, object b)
		{
			return (string)a != (string)b;
		}

		/// <summary>
		/// Disabling a container also disables its children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object a, bool b)
		{
			((Control)a).Enabled = b;
		}

		/// <summary>
		/// Uses Json.NET default settings, so null fields are written as null rather than left out.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SerializeToJson(object a)
		{
			return JsonConvert.SerializeObject(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolItemVisible(object a, bool b)
		{
			((ToolStripItem)a).Visible = b;
		}

		/// <summary>
		/// The value must lie between the bar's Minimum and Maximum, 0 and 100 by default, or it
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressValue(object a, int b)
		{
			((ToolStripProgressBar)a).Value = b;
		}

		/// <summary>
		/// Throws InvalidOperationException while the worker is busy, so check IsWorkerBusy first;
		/// b reaches DoWork as the argument read by GetWorkArgument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartBackgroundWork(object a, object b)
		{
			((BackgroundWorker)a).RunWorkerAsync(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsWorkerBusy(object a)
		{
			return ((BackgroundWorker)a).IsBusy;
		}

		/// <summary>
		/// Throws InvalidOperationException unless WorkerSupportsCancellation is true; it only
		/// raises CancellationPending, which DoWork must poll.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CancelBackgroundWork(object a)
		{
			((BackgroundWorker)a).CancelAsync();
		}

		/// <summary>
		/// Runs queued window messages now, so other handlers, such as a second click or a close,
		/// can run before this call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ProcessPendingEvents()
		{
			Application.DoEvents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseForm(object a)
		{
			((Form)a).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkArgument(object a)
		{
			return ((DoWorkEventArgs)a).Argument;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPlaceOrderUrlOne(object a)
		{
			return ((Settings)a).placeorder_url_one;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPlaceOrderUrlTwo(object a)
		{
			return ((Settings)a).placeorder_url_two;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetResponseResult(object a)
		{
			return ((ResponseEntity)a).result;
		}

		/// <summary>
		/// The value becomes RunWorkerCompletedEventArgs.Result, read back by GetWorkerResult.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkResult(object a, object b)
		{
			((DoWorkEventArgs)a).Result = b;
		}

		/// <summary>
		/// An empty search string throws ArgumentException; a null or empty replacement removes
		/// each match.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceText(object a, object b, object c)
		{
			return ((string)a).Replace((string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResponseInfo(object a)
		{
			return ((ResponseEntity)a).info;
		}

		/// <summary>
		/// Null parts become empty and other values use ToString: Concat("a", 5, "b") gives "a5b".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object JoinThreeValues(object a, object b, object c)
		{
			return string.Concat(a, b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object a)
		{
			return ((Exception)a).Message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool WasCancelled(object a)
		{
			return ((AsyncCompletedEventArgs)a).Cancelled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FetchSessionState()
		{
			return ApiFacade.SessionProvider.GetCurrent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAsyncError(object a)
		{
			return ((AsyncCompletedEventArgs)a).Error;
		}

		/// <summary>
		/// Result throws InvalidOperationException if the work was cancelled and
		/// TargetInvocationException if it failed, so check WasCancelled and GetAsyncError first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkerResult(object a)
		{
			return ((RunWorkerCompletedEventArgs)a).Result;
		}

		/// <summary>
		/// Empty entries are kept: "a,,b" split on ',' gives "a", "" and "b"; null or empty
		/// separators split on whitespace.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitByChars(object a, object b)
		{
			return ((string)a).Split((char[])b);
		}

		/// <summary>
		/// Returns a JObject for a JSON object but a JArray or JValue for other input, which
		/// GetJsonValue's cast to JObject would reject.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DeserializeFromJson(object a)
		{
			return JsonConvert.DeserializeObject((string)a);
		}

		/// <summary>
		/// A missing key gives null, not an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJsonValue(object a, object b)
		{
			return ((JObject)a)[(string)b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ConvertToInt(object a)
		{
			return CheckData.Check_Int(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetProgressValue(object a)
		{
			return ((ToolStripProgressBar)a).Value;
		}

		/// <summary>
		/// Rounds halves to even: 2.5 gives 2 and 3.5 gives 4; values outside the Int32 range throw
		/// OverflowException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ConvertDoubleToInt(double a)
		{
			return Convert.ToInt32(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUtf8Encoding()
		{
			return Encoding.UTF8;
		}

		/// <summary>
		/// Byte count can differ from string length: "中" is 1 char but 3 UTF-8 bytes, so size the
		/// body from the array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncodeToBytes(object a, object b)
		{
			return ((Encoding)a).GetBytes((string)b);
		}

		/// <summary>
		/// For http and https URLs this returns an HttpWebRequest, which SetAllowAutoRedirect and
		/// SetUserAgent need; other schemes make those casts fail.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateWebRequest(object a)
		{
			return WebRequest.Create((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAllowAutoRedirect(object a, bool b)
		{
			((HttpWebRequest)a).AllowAutoRedirect = b;
		}

		/// <summary>
		/// With "GET" or "HEAD", OpenRequestStream throws ProtocolViolationException because those
		/// methods take no body.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRequestMethod(object a, object b)
		{
			((WebRequest)a).Method = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContentType(object a, object b)
		{
			((WebRequest)a).ContentType = (string)b;
		}

		/// <summary>
		/// Must be set before OpenRequestStream and must equal the bytes written, or the request
		/// fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContentLength(object a, long b)
		{
			((WebRequest)a).ContentLength = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUserAgent(object a, object b)
		{
			((HttpWebRequest)a).UserAgent = (string)b;
		}

		/// <summary>
		/// In milliseconds; when it runs out, GetRequestStream or GetResponse throws WebException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRequestTimeout(object a, int b)
		{
			((WebRequest)a).Timeout = b;
		}

		/// <summary>
		/// A null proxy makes the request connect directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRequestProxy(object a, object b)
		{
			((WebRequest)a).Proxy = (IWebProxy)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object OpenRequestStream(object a)
		{
			return ((WebRequest)a).GetRequestStream();
		}

		/// <summary>
		/// Writes d bytes from offset c of the array; c + d must not exceed its length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteBytesToStream(object a, object b, int c, int d)
		{
			((Stream)a).Write((byte[])b, c, d);
		}

		/// <summary>
		/// The request stream must be closed before FetchWebResponse, which sends the finished
		/// body.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object a)
		{
			((Stream)a).Close();
		}

		/// <summary>
		/// Throws WebException for error status codes, timeouts and connection failures, not only
		/// for bad URLs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FetchWebResponse(object a)
		{
			return ((WebRequest)a).GetResponse();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object OpenResponseStream(object a)
		{
			return ((WebResponse)a).GetResponseStream();
		}

		/// <summary>
		/// Takes a TextReader, so the response stream must first be wrapped in a reader such as
		/// StreamReader.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadAllText(object a)
		{
			return ((TextReader)a).ReadToEnd();
		}

		/// <summary>
		/// A response left open keeps its connection, which can stall later requests to the same
		/// host.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseWebResponse(object a)
		{
			((WebResponse)a).Close();
		}

		/// <summary>
		/// Dispose(bool) is protected but reachable here because this is the same class; true also
		/// releases managed parts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReleaseFormResources(object a, bool b)
		{
			((LANRENEX_PlaceOrderFrm)a).Dispose(b);
		}

		/// <summary>
		/// Identical to PauseLayoutDeferred; each call needs a matching ResumeLayout, since
		/// suspensions nest by count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PauseLayout(object a)
		{
			((Control)a).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PauseLayoutDeferred(object a)
		{
			((Control)a).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlAutoSize(object a, bool b)
		{
			((Control)a).AutoSize = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlLocation(object a, Point b)
		{
			((Control)a).Location = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName(object a, object b)
		{
			((Control)a).Name = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlSize(object a, Size b)
		{
			((Control)a).Size = b;
		}

		/// <summary>
		/// A negative index throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlTabIndex(object a, int b)
		{
			((Control)a).TabIndex = b;
		}
	}
}
