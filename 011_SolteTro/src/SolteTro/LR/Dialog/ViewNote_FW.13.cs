/*
 * Thin static helpers for the ViewNote_FW form. Each one takes its operands typed as object, casts
 * them to a concrete type, and evaluates a single expression: a WinForms, HTML, data, HTTP,
 * threading or string member, or a library call. None of them holds state or calls another helper,
 * so the order of calls is set entirely by the callers. A null receiver raises
 * NullReferenceException, and a wrongly typed argument raises InvalidCastException; the helpers
 * add no checks of their own. NoInlining keeps each one a separate call frame, so the JIT does not
 * fold it into its caller.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Management;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Web;

using SolteTro.LR.Properties;
using System.Text.RegularExpressions;
using mshtml;
using System.Threading;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using Controls.Action;
using Briretro_Http;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote_FW : Form
    {
        /// <summary>
        /// Runs an HtmlDocument editing command: b is the command name, c says whether the browser
        /// may show its own UI, and d is the command's value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void OenaPnL1kBJwLH0wfOC1(object a, object b, bool c, object d) => ((HtmlDocument)a).ExecCommand((string)b, c, d);
        /// <summary>
        /// This is one of four separate helpers that return PublicData.GlobalSetting() unchanged,
        /// typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object Fa6jNmL1gCiYKFO0BHte() { return PublicData.GlobalSetting(); }
        /// <summary>
        /// BindingSource.Current is null when the list is empty. Passed on to the DataRowView
        /// helper below, that null then fails when Row is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object j7GJGgL12h5krTqc4CNB(object a) => ((BindingSource)a).Current;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object g3CIOQL1ZpAC8xTf8rKN(object a) => ((DataRowView)a).Row;
        /// <summary>
        /// A column name the row lacks raises ArgumentException. An empty database cell comes back
        /// as DBNull.Value, not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object wPCyCIL1vx9WwKnJ0R4S(object a, object b) => ((DataRow)a)[(string)b];
        /// <summary>
        /// Fills {0} in a with b, so "Note {0}" with 5 gives "Note 5". A null b formats as an empty
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object o7awpML1lmfoyNPvPM0U(object a, object b) { return string.Format((string)a, b); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void jBRN3jL1Rt5LflrBVdFv(object a, object b) => ((FileDialog)a).FileName = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static object W8HkU6L19g4uQ4pRfuv6() { return PublicData.GlobalSetting(); }
        /// <summary>
        /// Joins two strings. A null operand counts as empty, so "a" plus null gives "a".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object YJ9EieL10eD5XiUX6fVx(object a, object b) { return (string)a + (string)b; }
        /// <summary>
        /// The filter string must hold description and pattern pairs split by '|', such as
        /// "Text|*.txt|All|*.*". An odd number of parts raises ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void MdCKAUL1SjT6BnaIpSHK(object a, object b) => ((FileDialog)a).Filter = (string)b;
        /// <summary>
        /// Callers should compare the result with DialogResult.OK before reading FileName, because
        /// a cancelled dialog keeps whatever name was set before it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static DialogResult Ytjn87L131JgjBcmho2p(object a) => ((CommonDialog)a).ShowDialog();
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object RnqR20L1eGyaCSpkcf3t(object a) => ((FileDialog)a).FileName;
        /// <summary>
        /// File.CreateText creates the file or overwrites an existing one, and returns a UTF-8
        /// writer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object HbXkG2L1XDQULd7us1OK(object a) { return File.CreateText((string)a); }
        /// <summary>
        /// OuterHtml includes the element's own tag, while DocumentText below is the whole page
        /// text held by the browser.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object B1CClpL1dEn9DdQ6Ts1I(object a) => ((HtmlElement)a).OuterHtml;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object jDpwSJL18mmQ739cgbaY(object a) => ((WebBrowser)a).DocumentText;
        /// <summary>
        /// Written text may stay buffered until Close is called on the same writer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void yUE6fQL1pF6sXFLM21nX(object a, object b) => ((TextWriter)a).Write((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void CH0gE4L1VbaQDn6G5XlQ(object a) => ((TextWriter)a).Close();
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void iQ9U9aL1ygTPdQhgueM9(object a) => ((WebBrowser)a).ShowPrintDialog();
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ex9WxZL1AQPZk1yg0dOd(object a) { PublicData.ClearTempFile(a); }



        /// <summary>
        /// Clipboard access needs an STA thread; called from another thread, it raises
        /// ThreadStateException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SPw0dNL1qxNNINOdBsop(object a) { Clipboard.SetDataObject(a); }
        /// <summary>
        /// Tag is an arbitrary object that WinForms never reads, so the form can park per-control
        /// data in it with the setter below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object zUOyoKL1PsJNySjbVhmH(object a) => ((Control)a).Tag;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void VJsFCKL1FgBnTfS791QV(object a, object b) => ((HtmlElement)a).InnerHtml = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void zu9GX5L1BdhPTjhk3kkD(object a, object b) => ((Control)a).Tag = b;
        /// <summary>
        /// Removing a handler that was never attached does nothing. Detaching before attaching
        /// therefore leaves exactly one subscription.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void lfiugwL1apnyfZ9fbkZx(object a, object b) => ((HtmlElement)a).Click -= (HtmlElementEventHandler)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Onoy1WL1HqLEvGWAmgNk(object a, object b) => ((HtmlElement)a).Click += (HtmlElementEventHandler)b;
        /// <summary>
        /// Setting ReturnValue to false cancels the browser's default action for the HTML event,
        /// such as following a clicked link.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void FKQY0uL1tYFSu3RW9MT5(object a, bool b) => ((HtmlElementEventArgs)a).ReturnValue = b;
        /// <summary>
        /// Hashtable.Add raises ArgumentException on a duplicate key. The indexer setter further
        /// down overwrites instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void sqSkHML1QaDvsepmryUw(object a, object b, object c) => ((Hashtable)a).Add(b, c);
        /// <summary>
        /// Both operands are cast to HtmlElement, so the != operator declared by HtmlElement is
        /// used rather than plain reference comparison.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool nWFKPSL1I11sxKcrcS8a(object a, object b) { return (HtmlElement)a != (HtmlElement)b; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object RyXsY5L16X7qu8i9YRKS(object a) => ((HtmlElement)a).InnerHtml;

        /// <summary>
        /// Regex.Replace with a pattern string, so Replace("a1b2", @"\d", "") gives "ab". A '$' in
        /// the replacement refers to a captured group. The overload below adds RegexOptions such as
        /// IgnoreCase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object IoVrsmL157Lx56sFEKK1(object a, object b, object c) { return Regex.Replace((string)a, (string)b, (string)c); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object KC7w4jL11NqCorZUWKvJ(object a, object b, object c, RegexOptions d) { return Regex.Replace((string)a, (string)b, (string)c, d); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object jvDsoUL1meD5oVmb2687(object a) { return CheckData.ReplaceHtmlOnerror((string)a); }

        /// <summary>
        /// ToLower uses the current culture, so results can differ between machines; under Turkish,
        /// "I" becomes a dotless i.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object PIDQxvL1WVK9TbUfqXod(object a) => ((String)a).ToLower();
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void MgHs6oL1UblV6nytbLkh(object a) { MyDeBug.debug((string)a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int QTbwPEL1ziw8ljG9c4xC(object a) => ((ToolStripProgressBar)a).Value;
        /// <summary>
        /// Convert.ToInt32 rounds halves to the even number: 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int FNmEHHLmwW57y2yIPUxE(double a) { return Convert.ToInt32(a); }
        /// <summary>
        /// A value outside the bar's Minimum to Maximum range raises ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void aVVLDwLms7hsxRqLGlIu(object a, int b) => ((ToolStripProgressBar)a).Value = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object lwNiqTLmhFOYA2WJ4ylQ() { return Thread.CurrentThread; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object z7FeJDLmLhOvGp0Hw66X(object a) { return PublicData.GetCulture(a); }
        /// <summary>
        /// CurrentUICulture applies only to the thread it is set on, so a worker thread needs its
        /// own assignment for resource lookups to follow it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void w66Q2wLmbXYrtaoZuT2Q(object a, object b) => ((Thread)a).CurrentUICulture = (System.Globalization.CultureInfo)b;
        /// <summary>
        /// Argument is the object that was handed to RunWorkerAsync.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object ObpRfxLmTW0KQyZkt4OZ(object a) => ((DoWorkEventArgs)a).Argument;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int JH0jPsLmJQPig72gT8rA(object a) => ((Settings)a).historydatamonth;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object kPafYBLmu28Z8lUHFVRC(object a, object b, object c, DateTime d, DateTime e) { return TbSysOperationLog.Add_Histroy_Data_tables(a, b, c, d, e); }
        /// <summary>
        /// A Result set inside DoWork is what RunWorkerCompletedEventArgs.Result returns later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void BKZDrPLmxKBfPLByKvjc(object a, object b) => ((DoWorkEventArgs)a).Result = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void idSqMPLmfMRkZ4GIEF5R(object a, int value) => ((wwHttp)a).PostMode = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Pt2U6tLmOllfHHlUIiLJ(object a, bool value) => ((wwHttp)a).KeepAlive = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void BfkbTwLmCTh2eHTWLdsx(object a, object b, object c) => ((wwHttp)a).AddPostKey((string)b, (string)c);
        /// <summary>
        /// CancellationPending turns true after CancelAsync. The DoWork code must poll it itself;
        /// the worker does not stop on its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool gM46YQLmrKx27gKAIWs3(object a) => ((BackgroundWorker)a).CancellationPending;
        /// <summary>
        /// Enumerator protocol: call MoveNext first and read Current only while it returns true. A
        /// Hashtable enumerator yields DictionaryEntry items, and changing the table during the
        /// loop invalidates it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object j0OnVNLmGgC2nAk1ASTa(object a) => ((Hashtable)a).GetEnumerator();
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object cCW2iRLmMj5eGk3uI7gJ(object a) => ((IEnumerator)a).Current;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool Ghv4LVLmDWEiI4T1fLFZ(object a) => ((IEnumerator)a).MoveNext();
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object pmk180LmiyoDS0CTbHq4() { return PublicData.GlobalSetting(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object cr8QudLm74ADZXVQxiV9(object a, object b) => ((wwHttp)a).GetUrlStream((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool SdQ0JKLmjAe9HjayLYgk(object a) => ((wwHttp)a).Error;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object VhmHBZLmcIeuqS6kKLyd(object a) => ((wwHttp)a).ErrorMsg;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static object Ij4rJILmNEXKMwiGxqEk(object a) => ((wwHttp)a).Headers;
        /// <summary>
        /// The NameValueCollection indexer returns null for a missing key, and joins several values
        /// for one key with commas.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object lYCYFOLmn8kwaKkhlqsO(object a, object b) => ((NameValueCollection)a)[(string)b];

        [MethodImpl(MethodImplOptions.NoInlining)]
        static object l2jbc1Lm4c8606QhtpGf(object a, object b, bool noz) => ((wwHttp)a).jieya_Stream( (StreamReader)b, noz);
        /// <summary>
        /// Length raises NotSupportedException on a stream that cannot seek.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static long N1DyxDLmE3naK0deuTa5(object a) => ((Stream)a).Length;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object HVfcwfLmYk63lgAk0y3n(object a) => ((Settings)a).loginname;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool oeOucpLmKBNXPwUSqtmG(object a) => ((PublicData)a).IsAdmin;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object lGT3KWLmoqIjM0m59x6G(object a, object b, object c) { return (string)a + (string)b + (string)c; }
        /// <summary>
        /// ReadLine strips the line terminator and returns null at the end of the stream, which is
        /// the usual loop stop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object ET8kQ1Lmk5hh0Mds3bQ2(object a) => ((TextReader)a).ReadLine();
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object ulHI4iLmg48LtgJq7gAa(object a) => ((NotesDS)a).Note;
        /// <summary>
        /// NewRow gives a row with the table's schema, but it stays detached until it is added to
        /// Rows with the helper further down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object IlVmWFLm2xCZ7AgFB1XC(object a) => ((DataTable)a).NewRow();
        /// <summary>
        /// UrlDecode turns "+" and "%20" into spaces, so "a%2Bb+c" becomes "a+b c".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object IwdeAXLmZ5kL3I1Fwbur(object a) { return HttpUtility.UrlDecode((string)a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void PEtuCULmvflN4tBJDjJO(object a, object b, object c) => ((DataRow)a)[(string)b] = c;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static long VpxLatLmlouEZ6M58lJc(object a) { return CheckData.Check_Long(a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object YE82PaLmRPNXZr1KwXNt(object a, object b) { return CheckData.DateTime_ToString(a, (string)b); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static DateTime GGqaIrLm9vS52cmbIWQm(object a) { return CheckData.Check_DateTime(a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static DateTime LKCnITLm0WN7OqbEUE67(DateTime t) { return CheckData.local_DateTime(t); }
        /// <summary>
        /// IndexOf with a string is culture-sensitive. It returns -1 when nothing is found and 0
        /// for an empty search string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int jO301WLmSAXQursHUMDI(object a, object b) => ((String)a).IndexOf((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object YtmuQqLm3HlW7JKgA1Tx() { return PublicData.GlobalSetting(); }
        /// <summary>
        /// string.Concat over objects treats null as empty and calls ToString on everything else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object YZUih9LmegyCp2VrXCTs(object a, object b, object c) { return string.Concat(a, b, c); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object YdmFZhLmXbLEkbN5FhWC(object a) => ((DataTable)a).Rows;
        /// <summary>
        /// Adding a row that already belongs to this table or another one raises ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void du7cB3Lmd6ycjHEcx8yp(object a, object b) => ((DataRowCollection)a).Add((DataRow)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void hsWQW9Lm8jTJaweMLEKx(object a) => ((Stream)a).Close();
        /// <summary>
        /// AcceptChanges marks every row Unchanged and drops rows marked Deleted, so later change
        /// tracking starts from here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void w2yTB1Lmpj3CB68QiD0b(object a) => ((DataSet)a).AcceptChanges();
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void zjaIqjLmVW890vtdrx7S(object a) => ((TextReader)a).Close();
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int WOxNLSLmy9somkUG2WuN(object a) => ((ProgressChangedEventArgs)a).ProgressPercentage;
        /// <summary>
        /// EndsWith with a string argument is also culture-sensitive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool W0WkK4LmAoMDHopXLtQy(object a, object b) => ((String)a).EndsWith((string)b);
        /// <summary>
        /// In a completion handler, check Error and Cancelled before reading Result, because Result
        /// throws when the work failed or was cancelled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool XK7cTNLmqP4RJcrpeUcd(object a) => ((AsyncCompletedEventArgs)a).Cancelled;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object r3yylOLmPe7BimHWvlfo(object a) => ((AsyncCompletedEventArgs)a).Error;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object riwtJfLmFLdcmYOUZvR5(object a) => ((Exception)a).Message;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static DialogResult yi5w8KLmBB5GDupQlb0U(object a) { return MessageBox.Show((string)a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object yNTN7ILmavTxjTZOTLR2(object a) => ((RunWorkerCompletedEventArgs)a).Result;
        /// <summary>
        /// On a Hashtable, ContainsKey and Contains behave the same; both raise
        /// ArgumentNullException for a null key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool mOqqUDLmHD4dLsI4k2X6(object a, object b) => ((Hashtable)a).ContainsKey(b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void w7uhC0LmtLO2cWqo058e(object a, object b, object c) => ((Hashtable)a)[b] = c;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool AsCampLmQLwMFBSjUofN(object a, object b) => ((Hashtable)a).Contains(b);
        /// <summary>
        /// Reading a missing key returns null instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object aGDEViLmIeJGoTwvtO0k(object a, object b) => ((Hashtable)a)[b];
        /// <summary>
        /// With RemoveEmptyEntries, "a,,b" split on ',' gives "a" and "b". With None it gives "a",
        /// "" and "b".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object hyg9vxLm6F7PHpmE8YZg(object a, object b, StringSplitOptions c) => ((String)a).Split((char[])b, c);
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void FbkYlgLm5Kt4LMtUaIaV(object a) => ((ToolStripItem)a).PerformClick();
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object xFZ26aLm1qdZ406JiaGm() { return E9kTouchAssist.ReSetTouchIdleTime(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object OvH7E9LmmWWmyF2Tm44b() { return E9kTouchAssist.GetTouchIdleTime(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void wRTH4aLmWgSMBeQXmyjJ(object a, object b) => ((ToolStripItem)a).Text = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool YNGtoGLmUjTDI6Ko3P3C(object a) => ((System.Windows.Forms.Timer)a).Enabled;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void jpOtDgLmzG7M6wVIp9G1(object a, bool b) => ((System.Windows.Forms.Timer)a).Enabled = b;
        /// <summary>
        /// SelectedTab is null when the control has no tabs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object CoZ510LWwuEUjcfDhW9E(object a) => ((TabControl)a).SelectedTab;
        /// <summary>
        /// Disabling a control also makes all of its child controls unusable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void iUToSQLWsv6PU2GsZwLw(object a, bool b) => ((Control)a).Enabled = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object Ku6sQ4LWh5VUtKweb0bH() { return ActiveProcessHelper.Process_Count(); }
        /// <summary>
        /// An index outside 0 to Count-1 raises ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void w1rd9nLWLue4NgCwgUyR(object a, int b) => ((ToolStripItemCollection)a).RemoveAt(b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int Qp97hPLWb929bEbK575D(object a) => ((ArrangedElementCollection)a).Count;
        /// <summary>
        /// DataTable.Select takes a filter and a sort order, such as "Id &gt; 5" and "Id DESC". It
        /// returns an empty array, not null, when no row matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object No3y6xLWTQMkkhvZvhrf(object a, object b, object c) => ((DataTable)a).Select((string)b, (string)c);
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object PwPWFCLWJ6aPA9elSobl(object a, int b) => ((DataRow)a)[b];
        /// <summary>
        /// DataSet.Clear removes every row from every table but keeps the schema.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void A8HsbsLWut1GZxsxtvc9(object a) => ((DataSet)a).Clear();
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object cDnt3ILWx5Y87L96LNEr(object a) => ((String)a).Trim();
        /// <summary>
        /// Merge matches rows by primary key: incoming rows update existing ones with the same key,
        /// and other rows are appended.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void xOMioiLWfb5RQpt5YHix(object a, object b) => ((DataSet)a).Merge((DataSet)b);
        /// <summary>
        /// A table has one shared DefaultView, so a RowFilter set here also filters every control
        /// bound to that view. ToTable copies the filtered rows into a new table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object pyry2VLWOimHR2HwDTfH(object a) => ((DataTable)a).DefaultView;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void OgFqcULWCRV8g4rnV2T1(object a, object b) => ((DataView)a).RowFilter = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object I7tDcMLWrl7Dfk7NHl1i(object a) => ((DataView)a).ToTable();
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void CS7nGyLWGxRysHOuZu8e(object a, object b) => ((DataTable)a).Merge((DataTable)b);
        /// <summary>
        /// MarshalByValueComponent is the base class of DataSet, DataTable and DataView, so this
        /// one helper can dispose any of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Q7nPrJLWMgB5B4lhEXDa(object a) => ((MarshalByValueComponent)a).Dispose();
        /// <summary>
        /// InternalDataCollectionBase is the base of collections such as DataTable.Rows and
        /// DataSet.Tables, so this returns their Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int k0WWJTLWDbyRX43TFO32(object a) => ((InternalDataCollectionBase)a).Count;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void qFXq00LWid4QTA864Lq5() { MemoryManagement.FlushMemory(); }
        /// <summary>
        /// Find looks a row up by primary key and returns null when no row matches. It raises
        /// MissingPrimaryKeyException if the table has no primary key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object k1cDM3LW7T2jfi0Krt11(object a, object b) => ((DataRowCollection)a).Find(b);
    }
}
