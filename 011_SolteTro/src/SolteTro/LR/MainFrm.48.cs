/*
 * Static adapters that take every argument as object, cast it to the concrete WinForms, HtmlEdit2,
 * Translator, DataSet, threading or string type the operation needs, and forward a single property
 * set, event subscription, framework call or settings lookup. The helpers keep no state of their
 * own and do not depend on each other, so they can be called in any order; any sequence rules come
 * from the wrapped members themselves, such as EndInit after BeginInit or setting worker flags
 * before the worker runs. A wrong argument type fails at the cast with InvalidCastException, and a
 * null target fails when its member is reached.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using SolteTro.LR.Dialog;
using SolteTro.LR.DS;
using SolteTro.LR.Properties;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Writes the flag straight onto the HtmlEdit2 instance; nothing is validated here, so any
        /// effect of the flag is up to the editor.
        /// </summary>
        internal static void SetCustomerInfoFlag(object editor, bool value) => ((HtmlEdit2)editor).MYVCustomerInfo = value;

        internal static void SetShowZdy(object editor, bool value) => ((HtmlEdit2)editor).ShowZDY = value;

        internal static void SetControlTabStop(object control, bool value) => ((Control)control).TabStop = value;

        /// <summary>
        /// The text is cast to string, so a null value is passed on unchanged, while a non-string
        /// object throws at the cast.
        /// </summary>
        internal static void SetWordStyleButtonText(object editor, object text) => ((HtmlEdit2)editor).wordStyleButtonText = (string)text;

        internal static void SetWordStyleMenuItemText(object editor, object text) => ((HtmlEdit2)editor).WordStyleMenuItemText = (string)text;

        internal static void SetWxPictureEnable(object editor, bool value) => ((HtmlEdit2)editor).WXPictureEnable = value;

        internal static void SetWxPictureVisible(object editor, bool value) => ((HtmlEdit2)editor).WXPictureVisible = value;

        /// <summary>
        /// The handler must already be a delegate of exactly HtmlEdit2.OnSendExpressionImgHandler;
        /// a delegate of another type with the same signature still fails the cast. The same holds
        /// for each Add...Handler helper below, each with its own delegate type.
        /// </summary>
        internal static void AddOnSendExpressionImgHandler(object editor, object handler) => ((HtmlEdit2)editor).OnSendExpressionImg += (HtmlEdit2.OnSendExpressionImgHandler)handler;

        internal static void AddOnSaveHandler(object editor, object handler) => ((HtmlEdit2)editor).OnSave += (HtmlEdit2.OnSaveHandler)handler;

        internal static void AddOnHtmEnterHandler(object editor, object handler) => ((HtmlEdit2)editor).OnHtmEnter += (HtmlEdit2.OnHtmEnterHandler)handler;

        internal static void AddOnSendHandler(object editor, object handler) => ((HtmlEdit2)editor).OnSend += (HtmlEdit2.OnSendHandler)handler;

        internal static void AddOnSetStyleHandler(object editor, object handler) => ((HtmlEdit2)editor).OnSetStyle += (HtmlEdit2.OnSetStyleHandler)handler;

        internal static void AddOnHtmLeaveHandler(object editor, object handler) => ((HtmlEdit2)editor).OnHtmLeave += (HtmlEdit2.OnHtmLeaveHandler)handler;

        internal static void AddOnRecordSoundHandler(object editor, object handler) => ((HtmlEdit2)editor).OnRecordSound += (HtmlEdit2.OnRecordSoundHandler)handler;

        internal static void AddOnSendUrlHandler(object editor, object handler) => ((HtmlEdit2)editor).OnSendUrl += (HtmlEdit2.OnSendUrlHandler)handler;

        internal static void AddOnTranslateHandler(object editor, object handler) => ((HtmlEdit2)editor).OnTranslate += (HtmlEdit2.OnTranslateHandler)handler;

        internal static void AddOnRunVisitorFastAppHandler(object editor, object handler) => ((HtmlEdit2)editor).OnRunVisitorFastApp += (HtmlEdit2.OnRunVisitorFastAppHandler)handler;

        /// <summary>
        /// The invitation event is subscribed with the OnSendHandler delegate type, so callers must
        /// build an OnSendHandler rather than a type named after invitations.
        /// </summary>
        internal static void AddOnInvitationHandler(object editor, object handler) => ((HtmlEdit2)editor).OnInvitation += (HtmlEdit2.OnSendHandler)handler;

        internal static void AddOnSendImgHandler(object editor, object handler) => ((HtmlEdit2)editor).OnSendImg += (HtmlEdit2.OnSendImgHandler)handler;

        internal static void AddOnSendFileHandler(object editor, object handler) => ((HtmlEdit2)editor).OnSendFile += (HtmlEdit2.OnSendFileHandler)handler;

        internal static void AddOnCaptureImgHandler(object editor, object handler) => ((HtmlEdit2)editor).OnCaptureImg += (HtmlEdit2.OnCaptureImgHandler)handler;

        /// <summary>
        /// Subscribes to the translator's success event; the cast requires a Translator instance,
        /// not just any object that raises a similar event.
        /// </summary>
        internal static void AddTranslatorSuccessHandler(object translator, object handler) => ((Translator)translator).OnTranslateSuccess += (Translator.OnTranslateSuccessHandler)handler;

        /// <summary>
        /// Replaces the item's whole drop-down, so items added earlier to the old drop-down are no
        /// longer shown through this item.
        /// </summary>
        internal static void SetDropDownMenu(object item, object dropDown) => ((ToolStripDropDownItem)item).DropDown = (ToolStripDropDown)dropDown;

        internal static void SetDropDownOwnerItem(object dropDown, object owner) => ((ToolStripDropDown)dropDown).OwnerItem = (ToolStripItem)owner;

        internal static void SetToolStripItemForeColor(object item, Color color) => ((ToolStripItem)item).ForeColor = color;

        internal static void SetToolStripGripStyle(object strip, ToolStripGripStyle style) => ((ToolStrip)strip).GripStyle = style;

        internal static void SetToolStripImageScalingSize(object strip, Size size) => ((ToolStrip)strip).ImageScalingSize = size;

        internal static void SetToolStripItemBackColor(object item, Color color) => ((ToolStripItem)item).BackColor = color;

        internal static void SetStatusLabelSpring(object label, bool value) => ((ToolStripStatusLabel)label).Spring = value;

        internal static void SetProgressBarStep(object bar, int step) => ((ToolStripProgressBar)bar).Step = step;

        internal static void SetToolStripItemPadding(object item, Padding padding) => ((ToolStripItem)item).Padding = padding;

        internal static void SetToolStripItemDisplayStyle(object item, ToolStripItemDisplayStyle style) => ((ToolStripItem)item).DisplayStyle = style;

        /// <summary>
        /// Returns the live item collection typed as object; callers must cast it back to
        /// ToolStripItemCollection to add or remove entries.
        /// </summary>
        internal static object GetDropDownItems(object item) => ((ToolStripDropDownItem)item).DropDownItems;

        internal static void AddDropDownOpeningHandler(object item, object handler) => ((ToolStripDropDownItem)item).DropDownOpening += (EventHandler)handler;

        /// <summary>
        /// Timer.Interval is in milliseconds and rejects values below 1 with
        /// ArgumentOutOfRangeException, so a zero interval throws here.
        /// </summary>
        internal static void SetTimerInterval(object timer, int interval) => ((System.Windows.Forms.Timer)timer).Interval = interval;

        internal static void AddTimerTickHandler(object timer, object handler) => ((System.Windows.Forms.Timer)timer).Tick += (EventHandler)handler;

        /// <summary>
        /// This must be true before CancelAsync is called on the worker, or BackgroundWorker throws
        /// InvalidOperationException.
        /// </summary>
        internal static void SetWorkerSupportsCancellation(object worker, bool value) => ((BackgroundWorker)worker).WorkerSupportsCancellation = value;

        internal static void AddWorkerDoWorkHandler(object worker, object handler) => ((BackgroundWorker)worker).DoWork += (DoWorkEventHandler)handler;

        internal static void AddWorkerCompletedHandler(object worker, object handler) => ((BackgroundWorker)worker).RunWorkerCompleted += (RunWorkerCompletedEventHandler)handler;

        /// <summary>
        /// As with cancellation, ReportProgress throws InvalidOperationException unless this flag
        /// was set to true first.
        /// </summary>
        internal static void SetWorkerReportsProgress(object worker, bool value) => ((BackgroundWorker)worker).WorkerReportsProgress = value;

        internal static void SetNotifyIconContextMenu(object icon, object menu) => ((NotifyIcon)icon).ContextMenuStrip = (ContextMenuStrip)menu;

        internal static void AddBalloonTipClickedHandler(object icon, object handler) => ((NotifyIcon)icon).BalloonTipClicked += (EventHandler)handler;

        internal static void AddDoubleClickHandler2(object icon, object handler) => ((NotifyIcon)icon).DoubleClick += (EventHandler)handler;

        /// <summary>
        /// The cast is to ContainerControl, so a plain Control such as a Panel fails here even
        /// though it has a Controls collection.
        /// </summary>
        internal static void SetAutoScaleMode(object control, AutoScaleMode mode) => ((ContainerControl)control).AutoScaleMode = mode;

        internal static object GetControls(object control) => ((Control)control).Controls;

        internal static void SetMainMenuStrip(object form, object menu) => ((Form)form).MainMenuStrip = (MenuStrip)menu;

        internal static void SetControlName(object control, object name) => ((Control)control).Name = (string)name;

        internal static void SetFormWindowState(object form, FormWindowState state) => ((Form)form).WindowState = state;

        internal static void AddFormLoadHandler(object form, object handler) => ((Form)form).Load += (EventHandler)handler;

        internal static void AddFormActivatedHandler(object form, object handler) => ((Form)form).Activated += (EventHandler)handler;

        internal static void AddFormClosingHandler(object form, object handler) => ((Form)form).FormClosing += (FormClosingEventHandler)handler;

        internal static void AddControlResizeHandler(object control, object handler) => ((Control)control).Resize += (EventHandler)handler;

        internal static void ResumeControlLayout(object control, bool performLayout) => ((Control)control).ResumeLayout(performLayout);

        /// <summary>
        /// EndInit closes a matching BeginInit on the component; calling it without one depends on
        /// how that component handles it.
        /// </summary>
        internal static void EndInitialize(object component) => ((ISupportInitialize)component).EndInit();

        internal static void PerformControlLayout(object control) => ((Control)control).PerformLayout();

        /// <summary>
        /// Behaves the same as ResumeControlLayout; the two are interchangeable.
        /// </summary>
        internal static void ResumeLayoutAlt(object control, bool performLayout) => ((Control)control).ResumeLayout(performLayout);

        /// <summary>
        /// Same call as PerformControlLayout.
        /// </summary>
        internal static void PerformLayoutAlt(object control) => ((Control)control).PerformLayout();

        /// <summary>
        /// Returns the shared Settings singleton as object, which the settings getters below take
        /// and cast back to Settings.
        /// </summary>
        internal static object GetSettingsDefault()
        {
            return Settings.Default;
        }

        /// <summary>
        /// Reads the balloon timeout from settings; it is meant to be passed as the timeout
        /// argument of ShowBalloon.
        /// </summary>
        internal static int GetShowBalloonTimeout(object settings) => ((Settings)settings).ShowBalloon_Timeout;

        internal static object GetProviderData()
        {
            return DataServices.DataProvider.GetData();
        }

        /// <summary>
        /// NotifyIcon.ShowBalloonTip throws ArgumentException when the text is null or empty, and
        /// it rejects a negative timeout, so callers must supply both.
        /// </summary>
        internal static void ShowBalloon(object icon, int timeout, object title, object text, ToolTipIcon tipIcon) => ((NotifyIcon)icon).ShowBalloonTip(timeout, (string)title, (string)text, tipIcon);

        internal static void StartFastApp()
        {
            RunPlug.RunFastApp();
        }

        internal static object GetStartupPath()
        {
            return Application.StartupPath;
        }

        /// <summary>
        /// string.Concat treats a null string as empty, so ConcatStrings(null, "x") returns "x"
        /// rather than throwing; the three- and four-string versions below behave the same way.
        /// </summary>
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        internal static object GetLoginName(object settings) => ((Settings)settings).loginname;

        /// <summary>
        /// Unlike Concat, Path.Combine throws ArgumentNullException on a null part, and if the
        /// second part is rooted, such as "C:\x", the first part is dropped from the result.
        /// </summary>
        internal static object CombinePaths(object first, object second)
        {
            return Path.Combine((string)first, (string)second);
        }

        /// <summary>
        /// Returns -1 when the value does not occur; passing that -1 straight into SubstringOf as a
        /// length throws ArgumentOutOfRangeException.
        /// </summary>
        internal static int FindLastIndexOf(object text, object value) => ((string)text).LastIndexOf((string)value);

        internal static int GetStringLength(object text) => ((string)text).Length;

        /// <summary>
        /// Throws ArgumentOutOfRangeException unless start and length stay within the string; for
        /// "abc", SubstringOf(text, 1, 2) returns "bc" and SubstringOf(text, 2, 2) throws.
        /// </summary>
        internal static object SubstringOf(object text, int start, int length) => ((string)text).Substring(start, length);

        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static object GetPublicData()
        {
            return PublicData.Instance;
        }

        internal static object GetChattbTable(object dataSet) => ((OperatorDS)dataSet).Chattb;

        /// <summary>
        /// The lookup goes through the typed table's primary key on sessionid, so an unknown id
        /// gives null rather than an exception.
        /// </summary>
        internal static object FindChattbBySessionId(object table, object sessionId) => ((OperatorDS.ChattbDataTable)table).FindBysessionid((string)sessionId);

        /// <summary>
        /// Null entries in the array are treated as empty strings, but a null array throws
        /// ArgumentNullException.
        /// </summary>
        internal static object ConcatStringArray(object parts)
        {
            return string.Concat((string[])parts);
        }

        /// <summary>
        /// Indexes the row by column name; an unknown name throws ArgumentException, and a database
        /// null comes back as DBNull.Value, not null.
        /// </summary>
        internal static object GetRowValue(object row, object column) => ((DataRow)row)[(string)column];

        internal static object CheckStringValue(object value)
        {
            return CheckData.Check_String(value);
        }

        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        /// <summary>
        /// The replacement is ordinal and covers every occurrence; an empty oldValue throws
        /// ArgumentException, while a null newValue removes the matches.
        /// </summary>
        internal static object ReplaceText(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);

        /// <summary>
        /// Assigning to a column with a constraint, such as a non-null or typed column, can throw
        /// when the value breaks it; use DBNull.Value to store a database null.
        /// </summary>
        internal static void SetRowValue(object row, object column, object value) => ((DataRow)row)[(string)column] = value;

        internal static bool DirectoryExists(object path)
        {
            return Directory.Exists((string)path);
        }

        /// <summary>
        /// Creates any missing parent folders and returns a DirectoryInfo; if the folder already
        /// exists it returns normally without changing it.
        /// </summary>
        internal static object CreateDirectoryPath(object path)
        {
            return Directory.CreateDirectory((string)path);
        }

        /// <summary>
        /// A background thread does not keep the process running once all foreground threads end;
        /// setting this on a thread that has already finished throws ThreadStateException.
        /// </summary>
        internal static void SetThreadIsBackground(object thread, bool value) => ((Thread)thread).IsBackground = value;

        /// <summary>
        /// A Thread can be started only once; a second call throws ThreadStateException, so each
        /// start needs a new Thread object.
        /// </summary>
        internal static void StartThread(object thread) => ((Thread)thread).Start();

        /// <summary>
        /// Uses the object overload, so each argument goes through ToString and a null argument
        /// becomes an empty string.
        /// </summary>
        internal static object ConcatObjects(object first, object second)
        {
            return string.Concat(first, second);
        }

        internal static void LogDebug(object message)
        {
            DebugLogger.debug((string)message);
        }

        internal static bool IsThreadAlive(object thread) => ((Thread)thread).IsAlive;

        internal static void AbortThread(object thread) => ((Thread)thread).Abort();

        /// <summary>
        /// Returns false rather than throwing for a null, empty or malformed path, and also when
        /// the caller lacks permission to see the file.
        /// </summary>
        internal static bool FileExists(object path)
        {
            return File.Exists((string)path);
        }

        /// <summary>
        /// Document can be null while the browser has no page loaded, and the body and HTML getters
        /// after it cast and use that result without a check.
        /// </summary>
        internal static object GetBrowserDocument(object browser) => ((WebBrowser)browser).Document;

        internal static object GetDocumentBody(object document) => ((HtmlDocument)document).Body;

        internal static object GetElementInnerHtml(object element) => ((HtmlElement)element).InnerHtml;

        /// <summary>
        /// Compares with the inequality operator that HtmlElement overloads, so two wrapper objects
        /// for the same DOM element count as equal; DocumentsNotEqual works the same way for
        /// HtmlDocument.
        /// </summary>
        internal static bool ElementsNotEqual(object first, object second)
        {
            return (HtmlElement)first != (HtmlElement)second;
        }

        internal static bool IsNullOrEmptyText(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        /// <summary>
        /// The pattern is built on each call, and an invalid pattern throws ArgumentException; the
        /// replacement can refer to groups such as $1.
        /// </summary>
        internal static object RegexReplace(object input, object pattern, object replacement)
        {
            return Regex.Replace((string)input, (string)pattern, (string)replacement);
        }

        internal static object RegexReplaceWithOptions(object input, object pattern, object replacement, RegexOptions options)
        {
            return Regex.Replace((string)input, (string)pattern, (string)replacement, options);
        }

        internal static object ReplaceHtmlOnErrorValue(object html)
        {
            return CheckData.ReplaceHtmlOnerror((string)html);
        }

        internal static bool DocumentsNotEqual(object first, object second)
        {
            return (HtmlDocument)first != (HtmlDocument)second;
        }

        /// <summary>
        /// Setting InnerHtml replaces all child content of the element with the parsed markup.
        /// </summary>
        internal static void SetElementInnerHtml(object element, object html) => ((HtmlElement)element).InnerHtml = (string)html;

        /// <summary>
        /// The instance Equals is used, so a null text throws NullReferenceException while a null
        /// value just returns false.
        /// </summary>
        internal static bool EqualsWithComparison(object text, object value, StringComparison comparison) => ((string)text).Equals((string)value, comparison);

        internal static int GetSelectedTabIndex(object tabControl) => ((TabControl)tabControl).SelectedIndex;

        /// <summary>
        /// This StartsWith overload compares using the current culture, not ordinally, and a null
        /// value throws ArgumentNullException.
        /// </summary>
        internal static bool StartsWithText(object text, object value) => ((string)text).StartsWith((string)value);

        internal static object GetDocumentWindow(object document) => ((HtmlDocument)document).Window;

        /// <summary>
        /// ScrollRectangle reports the element's full scrollable size; ScrollWindowTo takes window
        /// coordinates in pixels.
        /// </summary>
        internal static Rectangle GetScrollRectangle(object element) => ((HtmlElement)element).ScrollRectangle;

        internal static void ScrollWindowTo(object window, int x, int y) => ((HtmlWindow)window).ScrollTo(x, y);

        internal static bool GetScrollAll(object settings) => ((Settings)settings).scroll_all;

        internal static bool GetCanSend(object editor) => ((HtmlEdit2)editor).CannSend;

        internal static void SetControlTag(object control, object tag) => ((Control)control).Tag = tag;

        /// <summary>
        /// A null or empty separator array makes Split break on whitespace characters instead of on
        /// any given character.
        /// </summary>
        internal static object SplitByChars(object text, object separators) => ((string)text).Split((char[])separators);

        internal static object GetFirstSource()
        {
            return DataHelpers.LocalizedStrings.LocalizedString424868();
        }

        internal static object GetSecondSource()
        {
            return DataHelpers.LocalizedStrings.LocalizedString424848();
        }
    }
}
