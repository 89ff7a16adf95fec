/*
 * Static one-line helpers that each take loosely typed object arguments, cast them to Windows
 * Forms, string, regex, threading, settings or HTTP types, and do exactly one property set, event
 * subscription or call. The casts run at call time, so passing the wrong type compiles but throws
 * InvalidCastException when the helper runs. Every helper is marked NoInlining, so the JIT keeps
 * each one as a separate call. The helpers keep no state of their own. They read or write only
 * their arguments and static members such as Settings.Default, PublicData.Instance,
 * Application.StartupPath and Thread.CurrentThread.
 */
using SolteTro.LR;
using SolteTro.LR.Properties;
using SolteTro.Public;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR.feydj
{
    public partial class frmMaliciousVisitors : Form
    {
        /// <summary>
        /// The second argument must really be a ToolStripItem[] array; an object[] holding
        /// ToolStripItems fails the cast. Items are appended in array order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemRange(object a, object b) => ((ToolStripItemCollection)a).AddRange((ToolStripItem[])b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSizingGrip(object a, bool b) => ((StatusStrip)a).SizingGrip = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemAccessibleDescription(object a, object b) => ((ToolStripItem)a).AccessibleDescription = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemAccessibleName(object a, object b) => ((ToolStripItem)a).AccessibleName = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemBackgroundImage(object a, object b) => ((ToolStripItem)a).BackgroundImage = (Image)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(object a, object b) => ((ToolStripItem)a).Name = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStatusLabelSpring(object a, bool b) => ((ToolStripStatusLabel)a).Spring = b;

        /// <summary>
        /// ReportProgress on a BackgroundWorker throws InvalidOperationException unless this flag
        /// is true, so set it before the worker starts reporting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWorkerReportsProgress(object a, bool b) => ((BackgroundWorker)a).WorkerReportsProgress = b;

        /// <summary>
        /// CancelAsync throws InvalidOperationException unless this flag is true. When it is true,
        /// CancelAsync only raises CancellationPending and the DoWork code must check for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWorkerSupportsCancellation(object a, bool b) => ((BackgroundWorker)a).WorkerSupportsCancellation = b;

        /// <summary>
        /// Uses +=, so subscribing the same handler twice makes it run twice for each
        /// RunWorkerAsync.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddWorkerDoWork(object a, object b) => ((BackgroundWorker)a).DoWork += (DoWorkEventHandler)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddWorkerCompleted(object a, object b) => ((BackgroundWorker)a).RunWorkerCompleted += (RunWorkerCompletedEventHandler)b;

        /// <summary>
        /// Timer.Interval is in milliseconds and must be at least 1; zero or a negative value
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTimerInterval(object a, int b) => ((System.Windows.Forms.Timer)a).Interval = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTimerTick(object a, object b) => ((System.Windows.Forms.Timer)a).Tick += (EventHandler)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemDisplayStyle(object a, ToolStripItemDisplayStyle b) => ((ToolStripItem)a).DisplayStyle = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemClick(object a, object b) => ((ToolStripItem)a).Click += (EventHandler)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripGripStyle(object a, ToolStripGripStyle b) => ((ToolStrip)a).GripStyle = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboBoxDropDownStyle(object a, ComboBoxStyle b) => ((ToolStripComboBox)a).DropDownStyle = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlAccessibleDescription(object a, object b) => ((Control)a).AccessibleDescription = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlAccessibleName(object a, object b) => ((Control)a).AccessibleName = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object a, AutoScaleMode b) => ((ContainerControl)a).AutoScaleMode = b;

        /// <summary>
        /// Returns the live ControlCollection boxed as object. Callers cast it back to add or
        /// remove children, and changes show on the control at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object a) => ((Control)a).Controls;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object a, object b) => ((Form)a).Icon = (Icon)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object a, object b) => ((Control)a).Name = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWindowState(object a, FormWindowState b) => ((Form)a).WindowState = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormLoad(object a, object b) => ((Form)a).Load += (EventHandler)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormClosing(object a, object b) => ((Form)a).FormClosing += (FormClosingEventHandler)b;

        /// <summary>
        /// Passing true to ResumeLayout runs any layout that was requested while layout was
        /// suspended. Passing false only lifts the suspension and leaves the layout to a later
        /// PerformLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object a, bool b) => ((Control)a).ResumeLayout(b);

        /// <summary>
        /// Ends a BeginInit/EndInit pair on any ISupportInitialize component. Calling it on a type
        /// that does not implement the interface throws at the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInitialize(object a) => ((System.ComponentModel.ISupportInitialize)a).EndInit();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object a) => ((Control)a).PerformLayout();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object a, bool b) => ((Control)a).ResumeLayout(b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformFormLayout(object a) => ((Control)a).PerformLayout();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime() => lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRuntimeObject() => hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Qh8EjJb9nPX();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOnlineState() => cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.online;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicData() => PublicData.Instance;

        /// <summary>
        /// Splits on any one of the given characters and keeps empty entries. For example, "a,,b"
        /// split on ',' gives three parts: "a", "" and "b".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitString(object a, object b) => ((string)a).Split((char[])b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStartupPath() => Application.StartupPath;

        /// <summary>
        /// Replaces every ordinal occurrence of the second string. A null search string throws
        /// ArgumentNullException and an empty one throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceString(object a, object b, object c) => ((string)a).Replace((string)b, (string)c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceText1() => KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.YYGSntBA01b();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceText2() => KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.WUDSnnGS4uR();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlFont(object a) => ((Control)a).Font;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFontName(object a) => ((Font)a).Name;

        /// <summary>
        /// string.Concat treats null elements of the array as empty strings, so {"x", null, "y"}
        /// yields "xy".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object a) => string.Concat((string[])a);

        /// <summary>
        /// Setting DocumentText starts an asynchronous load, so the browser's Document and Body may
        /// still be unavailable or stale right after this returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDocumentText(object a, object b) => ((WebBrowser)a).DocumentText = (string)b;

        /// <summary>
        /// Returns local time, not UTC, so comparisons against it follow the machine's time zone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow() => DateTime.Now;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSettings() => global::SolteTro.LR.Properties.Settings.Default;

        /// <summary>
        /// Reads the integer setting historydatamonth from whichever Settings instance is passed
        /// in, not always from Settings.Default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetHistoryDataMonth(object a) => ((global::SolteTro.LR.Properties.Settings)a).historydatamonth;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPickerFormat(object a, DateTimePickerFormat value) => ((ToolStripDateTimePicker)a).Format = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceText3() => KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.P0oSeTO1b7O();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPickerCustomFormat(object a, object b) => ((ToolStripDateTimePicker)a).CustomFormat = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPickerImeMode(object a, ImeMode value) => ((ToolStripDateTimePicker)a).imemode = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPickerMaxDate(object a, DateTime value) => ((ToolStripDateTimePicker)a).MaxDate = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPickerValueChanged(object a, object b) => ((ToolStripDateTimePicker)a).ValueChanged += (EventHandler)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPickerValue(object a, DateTime value) => ((ToolStripDateTimePicker)a).Value = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLanguage(object a) => ((global::SolteTro.LR.Properties.Settings)a).lng;

        /// <summary>
        /// Uses C# string equality, which is ordinal and null-tolerant: two nulls compare equal,
        /// while null and "" do not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object a, object b) => (string)a == (string)b;

        /// <summary>
        /// Places the item at position b and shifts later items right, so index 0 puts it first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InsertToolStripItem(object a, int b, object c) => ((ToolStripItemCollection)a).Insert(b, (ToolStripItem)c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceText4() => KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.BiHSek0wNt6();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt(object a) => CheckData.Check_Int(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetToolStripItemHeight(object a) => ((ToolStripItem)a).Height;

        /// <summary>
        /// Sets width and height together in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemSize(object a, Size b) => ((ToolStripItem)a).Size = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRuntimeValue() => iVymhbcM6TJZ8cVnos.PpJVxDrMg1Jb3Mopww.QWVN5nsbcY();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboBoxItems(object a) => ((ToolStripComboBox)a).Items;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearComboBoxItems(object a) => ((ComboBox.ObjectCollection)a).Clear();

        /// <summary>
        /// ObjectCollection.AddRange appends in array order and throws ArgumentNullException if any
        /// element is null. Combined with the clear helper above, it replaces a combo box's whole
        /// list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddComboBoxItemRange(object a, object b) => ((ComboBox.ObjectCollection)a).AddRange((object[])b);

        /// <summary>
        /// SelectedIndex -1 clears the selection. An index equal to or greater than the item count
        /// throws ArgumentOutOfRangeException, so fill the items before selecting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboBoxSelectedIndex(object a, int b) => ((ToolStripComboBox)a).SelectedIndex = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemVisible(object a, bool b) => ((ToolStripItem)a).Visible = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetPickerValue(object a) => ((ToolStripDateTimePicker)a).Value;

        /// <summary>
        /// The comparison is strict and compares ticks only, ignoring DateTimeKind. For example,
        /// two equal timestamps return false, and a local and a UTC value with the same ticks are
        /// treated as equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLater(DateTime a, DateTime b) => a > b;

        /// <summary>
        /// Document can be null while the browser has not loaded anything yet, and the body helper
        /// below casts whatever this returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBrowserDocument(object a) => ((WebBrowser)a).Document;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDocumentBody(object a) => ((HtmlDocument)a).Body;

        /// <summary>
        /// HtmlElement overloads != to compare the underlying DOM elements, so two wrapper objects
        /// for the same element count as equal here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ElementsDiffer(object a, object b) => (HtmlElement)a != (HtmlElement)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInnerHtml(object a) => ((HtmlElement)a).InnerHtml;

        /// <summary>
        /// Pattern b is a regular expression, and replacement c may use substitutions such as $1.
        /// An invalid pattern throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RegexReplace(object a, object b, object c) => Regex.Replace((string)a, (string)b, (string)c);

        /// <summary>
        /// Same as the helper above, with options such as IgnoreCase or Singleline applied to the
        /// pattern match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RegexReplaceWithOptions(object a, object b, object c, RegexOptions d) => Regex.Replace((string)a, (string)b, (string)c, d);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceHtmlOnerror(object a) => CheckData.ReplaceHtmlOnerror((string)a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetInnerHtml(object a, object b) => ((HtmlElement)a).InnerHtml = (string)b;

        /// <summary>
        /// Tag accepts any object, including null, and the control itself never interprets it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTag(object a, object b) => ((Control)a).Tag = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentThread() => Thread.CurrentThread;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCulture(object a) => hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.EgTEjnOLTkX(a);

        /// <summary>
        /// CurrentUICulture affects resource lookups only on the thread passed in, which is usually
        /// the one from the current-thread helper above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCurrentUICulture(object a, object b) => ((Thread)a).CurrentUICulture = (CultureInfo)b;

        /// <summary>
        /// Argument is whatever object was passed to RunWorkerAsync, or null if none was passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWorkArgument(object a) => ((DoWorkEventArgs)a).Argument;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadDataSet(object a) => LoadDS((string)a);

        /// <summary>
        /// The value stored in Result reaches the RunWorkerCompleted handler as
        /// RunWorkerCompletedEventArgs.Result. Reading it there rethrows if DoWork threw or was
        /// cancelled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWorkResult(object a, object b) => ((DoWorkEventArgs)a).Result = b;

        /// <summary>
        /// Becomes true after CancelAsync is called, and only when cancellation support was enabled
        /// on the worker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsCancellationPending(object a) => ((BackgroundWorker)a).CancellationPending;

        /// <summary>
        /// Takes the CancelEventArgs base type, so it serves both DoWorkEventArgs, where it marks
        /// the run as cancelled, and FormClosingEventArgs, where it keeps the form open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCancel(object a, bool b) => ((CancelEventArgs)a).Cancel = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPostMode(object a, int value) => ((wwHttp)a).PostMode = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKeepAlive(object a, bool value) => ((wwHttp)a).KeepAlive = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncryptText(object a, object b) => Public.jiami.Encrypt((string)a, (string)b);

        /// <summary>
        /// WriteLine appends the writer's NewLine after the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteLine(object a, object b) => ((TextWriter)a).WriteLine((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLoginName(object a) => ((global::SolteTro.LR.Properties.Settings)a).loginname;

        /// <summary>
        /// Buffered text reaches the underlying stream only after Flush, so a stream that is
        /// compressed or read before this call can miss the last lines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushWriter(object a) => ((TextWriter)a).Flush();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CompressStream(object a, object b) => ZipClass.CompressStream((Stream)a, (Stream)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AddPostZipFile(object a, object b, object c) => ((wwHttp)a).AddPostZipFile((string)b, (Stream)c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRuntimeText() => hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.YHdEjeI1wyS();

        /// <summary>
        /// Null arguments are treated as empty strings, so the result is never null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object a, object b, object c) => string.Concat((string)a, (string)b, (string)c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUrl(object a, object b) => ((wwHttp)a).GetUrl((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasHttpError(object a) => ((wwHttp)a).Error;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHttpErrorMessage(object a) => ((wwHttp)a).ErrorMsg;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildQuery(object a, object b, object c, DateTime d, DateTime e, object f) => tTdUxLQWZi6OJ7BYYqf.QFksVPQPYM1rNq6qdtX.cPyEkHkVXSC(a, b, c, d, e, f);

        /// <summary>
        /// StartsWith(string) compares using the current culture, so results can vary with the
        /// thread culture. A null prefix throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StartsWith(object a, object b) => ((string)a).StartsWith((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultCursor() => Cursors.Default;

        /// <summary>
        /// Assigning Cursors.Default from the helper above restores the normal arrow after a wait
        /// cursor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlCursor(object a, object b) => ((Control)a).Cursor = (Cursor)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPostKey(object a, object b, object c) => ((wwHttp)a).AddPostKey((string)b, (string)c);

        /// <summary>
        /// Like StartsWith, this is culture-sensitive and throws on a null suffix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EndsWith(object a, object b) => ((string)a).EndsWith((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUrlStream(object a, object b) => ((wwHttp)a).GetUrlStream((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHeaders(object a) => ((wwHttp)a).Headers;

        /// <summary>
        /// The NameValueCollection indexer returns null for a missing key. For a key that appears
        /// more than once, it returns the values joined with commas, for example "a,b".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHeaderValue(object a, object b) => ((System.Collections.Specialized.NameValueCollection)a)[(string)b];

        /// <summary>
        /// The second argument must be a StreamReader, not a raw Stream. The boolean is passed
        /// through unchanged as the second parameter of jieya_Stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecompressStream(object a, object b, bool noz) => ((wwHttp)a).jieya_Stream((StreamReader)b, noz);

        /// <summary>
        /// Length throws NotSupportedException on streams that cannot seek, such as many network
        /// response streams.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetStreamLength(object a) => ((Stream)a).Length;
    }
}
