/*
 * Static helpers that wrap single framework, library and project calls behind object-typed
 * parameters. Each one casts its arguments to the concrete type when it runs and forwards them to
 * one member, so a wrong type throws InvalidCastException inside the helper rather than at the
 * caller. NoInlining keeps every helper as its own frame on the call stack. Together they cover
 * string work, filling PostEntity fields, form controls, a BackgroundWorker's lifecycle, JSON
 * parsing and a hand-built HTTP request whose steps must run in the order the WebRequest API
 * requires.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.GZip;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using SolteTro.WS;
using SolteTro.WS.DAO;
using SolteTro.WS.Model;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR.Dialog
{
	public partial class PlaceOrder : Form
	{
		/// <summary>
		/// Throws ArgumentOutOfRangeException when b plus c runs past the end; for example "abcdef"
		/// with 2 and 3 gives "cde", but with 4 and 3 it throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StringSubstring(object a, int b, int c) => ((string)a).Substring(b, c);

		/// <summary>
		/// A null b throws ArgumentNullException instead of returning false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringContains(object a, object b) => ((string)a).Contains((string)b);

		/// <summary>
		/// Used to advance the enumerator from GetControlsEnumerator; it returns false once past
		/// the last element.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool EnumeratorMoveNext(object a) => ((IEnumerator)a).MoveNext();

		/// <summary>
		/// A null operand is treated as an empty string by string concatenation, so the result is
		/// never null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StringConcat(object a, object b) => (string)a + (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DebugWrite(object a) => MyDeBug.debug((string)a);

		/// <summary>
		/// SelectedItem is null when the combo box has no selection, so callers get null back, not
		/// an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedItem(object a) => ((ComboBox)a).SelectedItem;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlText(object a) => ((Control)a).Text;

		/// <summary>
		/// Blocks until the user dismisses the box; with the default buttons the result is OK.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object a) => MessageBox.Show((string)a);

		/// <summary>
		/// Each PostEntity setter stores the string unchanged: a null stays null, and a value that
		/// is not a string throws on the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSex(object a, object b) => ((PostEntity)a).sex = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetInterestProject(object a, object b) => ((PostEntity)a).interest_project = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetIntention(object a, object b) => ((PostEntity)a).intention = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSchoolTime(object a, object b) => ((PostEntity)a).school_time = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDataSource(object a, object b) => ((PostEntity)a).data_source = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProvince(object a, object b) => ((PostEntity)a).province = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCity(object a, object b) => ((PostEntity)a).city = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAreaCode(object a, object b) => ((PostEntity)a).area_code = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEnterpriseMail(object a, object b) => ((PostEntity)a).enterprise_mail = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEName(object a, object b) => ((PostEntity)a).e_name = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFirstSource(object a, object b) => ((PostEntity)a).first_source = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLevel(object a, object b) => ((PostEntity)a).level = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFamilyCode(object a, object b) => ((PostEntity)a).family_code = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFamilyTel(object a, object b) => ((PostEntity)a).family_tel = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetInfoSource(object a, object b) => ((PostEntity)a).info_source = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLineTel(object a, object b) => ((PostEntity)a).line_tel = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEntityName(object a, object b) => ((PostEntity)a).name = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWangxiaoSource(object a, object b) => ((PostEntity)a).wangxiao_source = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetOverseaPhone(object a, object b) => ((PostEntity)a).oversea_phone = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPersonalMail(object a, object b) => ((PostEntity)a).personal_mail = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPhone(object a, object b) => ((PostEntity)a).phone = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQq(object a, object b) => ((PostEntity)a).qq = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRemark(object a, object b) => ((PostEntity)a).remark = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTel(object a, object b) => ((PostEntity)a).tel = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWeixin(object a, object b) => ((PostEntity)a).weixin = (string)b;

		/// <summary>
		/// Settings.Default is one shared instance, so GetLoginName reads whatever value is
		/// currently held there.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultSettings() => Settings.Default;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLoginName(object a) => ((Settings)a).loginname;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUsername(object a, object b) => ((PostEntity)a).username = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCustomerSource(object a, object b) => ((PostEntity)a).customer_source = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemText(object a, object b) => ((ToolStripItem)a).Text = (string)b;

		/// <summary>
		/// The Forms timer is spelled out because System.Threading, also imported, declares its own
		/// Timer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimerEnabled(object a, bool b) => ((System.Windows.Forms.Timer)a).Enabled = b;

		/// <summary>
		/// The enumerator is returned as object and is meant to be driven with EnumeratorMoveNext.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlsEnumerator(object a) => ((System.Windows.Forms.Layout.ArrangedElementCollection)a).GetEnumerator();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlName(object a) => ((Control)a).Name;

		/// <summary>
		/// Casting both sides to string makes != compare text, not references; two equal strings
		/// built separately count as equal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringNotEquals(object a, object b) => (string)a != (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SerializeToJson(object a) => JsonConvert.SerializeObject(a);

		/// <summary>
		/// Throws ArgumentOutOfRangeException when b lies outside the bar's Minimum to Maximum
		/// range.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressValue(object a, int b) => ((ToolStripProgressBar)a).Value = b;

		/// <summary>
		/// RunWorkerAsync throws InvalidOperationException if the worker is already running, which
		/// is why IsWorkerBusy exists to be checked first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartWorker(object a, object b) => ((BackgroundWorker)a).RunWorkerAsync(b);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsWorkerBusy(object a) => ((BackgroundWorker)a).IsBusy;

		/// <summary>
		/// Only raises CancellationPending for the DoWork code to notice, and throws
		/// InvalidOperationException unless WorkerSupportsCancellation is true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CancelWorker(object a) => ((BackgroundWorker)a).CancelAsync();

		/// <summary>
		/// Pumps pending window messages, so event handlers of this form can run again before the
		/// caller continues.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DoEvents() => Application.DoEvents();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseForm(object a) => ((Form)a).Close();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkArgument(object a) => ((DoWorkEventArgs)a).Argument;

		/// <summary>
		/// The value stored here is what GetCompletedResult reads back after the worker finishes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkResult(object a, object b) => ((DoWorkEventArgs)a).Result = b;

		/// <summary>
		/// An empty search string b throws ArgumentException, while a null replacement c removes
		/// each match.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StringReplace(object a, object b, object c) => ((string)a).Replace((string)b, (string)c);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object a) => ((Exception)a).Message;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCancelled(object a) => ((AsyncCompletedEventArgs)a).Cancelled;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeObject() => VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.CdHSRcuONKn();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCompletedError(object a) => ((AsyncCompletedEventArgs)a).Error;

		/// <summary>
		/// Reading Result throws when the work failed or was cancelled, so GetCompletedError and
		/// IsCancelled should be checked before this.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCompletedResult(object a) => ((RunWorkerCompletedEventArgs)a).Result;

		/// <summary>
		/// Like StringNotEquals, the casts make == compare string contents.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object a, object b) => (string)a == (string)b;

		/// <summary>
		/// Without a target type, a JSON object comes back as a JObject and an array as a JArray.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DeserializeJson(object a) => JsonConvert.DeserializeObject((string)a);

		/// <summary>
		/// The cast fails unless the parsed JSON was an object; a missing key yields null, not an
		/// exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJsonProperty(object a, object b) => ((JObject)a)[(string)b];

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CheckInt(object a) => CheckData.Check_Int(a);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetProgressValue(object a) => ((ToolStripProgressBar)a).Value;

		/// <summary>
		/// Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4, and values
		/// beyond the Int32 range throw OverflowException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int DoubleToInt32(double a) => Convert.ToInt32(a);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUtf8Encoding() => Encoding.UTF8;

		/// <summary>
		/// UTF-8 can use several bytes per character, so "é" is 1 char but 2 bytes; the request's
		/// ContentLength must come from the byte array, not the string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEncodedBytes(object a, object b) => ((Encoding)a).GetBytes((string)b);

		/// <summary>
		/// The casts to HttpWebRequest in SetAllowAutoRedirect and SetUserAgent succeed only when
		/// the address uses an http or https scheme.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateWebRequest(object a) => WebRequest.Create((string)a);

		/// <summary>
		/// With redirects off, a 3xx reply is returned as the response instead of being followed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAllowAutoRedirect(object a, bool b) => ((HttpWebRequest)a).AllowAutoRedirect = b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRequestMethod(object a, object b) => ((WebRequest)a).Method = (string)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContentType(object a, object b) => ((WebRequest)a).ContentType = (string)b;

		/// <summary>
		/// Must be set before GetRequestStream, and the number of bytes written must match it or
		/// the request fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContentLength(object a, long b) => ((WebRequest)a).ContentLength = b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUserAgent(object a, object b) => ((HttpWebRequest)a).UserAgent = (string)b;

		/// <summary>
		/// The timeout is in milliseconds and covers both GetRequestStream and GetResponse.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRequestTimeout(object a, int b) => ((WebRequest)a).Timeout = b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRequestStream(object a) => ((WebRequest)a).GetRequestStream();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteStream(object a, object b, int c, int d) => ((Stream)a).Write((byte[])b, c, d);

		/// <summary>
		/// Closing the request stream finishes the body, and it must happen before GetWebResponse.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object a) => ((Stream)a).Close();

		/// <summary>
		/// An error status from the server surfaces as a WebException thrown here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWebResponse(object a) => ((WebRequest)a).GetResponse();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResponseStream(object a) => ((WebResponse)a).GetResponseStream();

		/// <summary>
		/// Takes a TextReader, so the response stream has to be wrapped in a reader such as
		/// StreamReader before it is passed in.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadToEnd(object a) => ((TextReader)a).ReadToEnd();

		/// <summary>
		/// Closing the response releases its stream and connection, so it should follow ReadToEnd.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseResponse(object a) => ((WebResponse)a).Close();
	}
}
