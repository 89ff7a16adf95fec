/*
 * Most of these static helpers take their operands typed as object, cast them to a concrete
 * WinForms, System.Net.Mail, collection or string type, and then do one property set, event
 * subscription, read or library call. With them, callers can build the form, read stored settings,
 * assemble a MailMessage and drive an SmtpClient using only object-typed values. A wrong runtime
 * type fails with InvalidCastException at the cast, and a null target fails at the member access,
 * while null string arguments usually pass through as null. Every method is static and none keeps
 * anything between calls; the enumerator helpers rely on the caller calling MoveNext before
 * reading Current.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using CommonClass;

namespace SolteTro.LR.Dialog
{
	public partial class SendEmailFrm : Form
	{
		/// <summary>
		/// Spring lets the label stretch across the StatusStrip's leftover width; false keeps its
		/// own size.
		/// </summary>
		internal static void SetStatusLabelSpring(object label, bool spring)
		{
			((ToolStripStatusLabel)label).Spring = spring;
		}

		internal static void SetLabelTabStop(object label, bool tabStop)
		{
			((Label)label).TabStop = tabStop;
		}

		/// <summary>
		/// The handler must already be a LinkLabelLinkClickedEventHandler instance; a delegate of
		/// another type with the same signature fails the cast. The same holds for each
		/// Add...Handler helper here with its own delegate type.
		/// </summary>
		internal static void AddLinkLabelClickedHandler(object linkLabel, object handler)
		{
			((LinkLabel)linkLabel).LinkClicked += (LinkLabelLinkClickedEventHandler)handler;
		}

		internal static void SetListFormattingEnabled(object list, bool enabled)
		{
			((ListControl)list).FormattingEnabled = enabled;
		}

		internal static void AddValidatingHandler(object control, object handler)
		{
			((Control)control).Validating += (CancelEventHandler)handler;
		}

		internal static void AddLeaveHandler(object control, object handler)
		{
			((Control)control).Leave += (EventHandler)handler;
		}

		internal static void AddKeyUpHandler(object control, object handler)
		{
			((Control)control).KeyUp += (KeyEventHandler)handler;
		}

		internal static void SetGroupBoxTabStop(object groupBox, bool tabStop)
		{
			((GroupBox)groupBox).TabStop = tabStop;
		}

		internal static Color GetBlueColor()
		{
			// Always returns the fixed Color.Blue, meant for SetControlForeColor.
			return Color.Blue;
		}

		internal static void SetControlForeColor(object control, Color color)
		{
			((Control)control).ForeColor = color;
		}

		internal static void SetButtonVisualStyleBack(object button, bool useVisualStyle)
		{
			((ButtonBase)button).UseVisualStyleBackColor = useVisualStyle;
		}

		internal static void AddComboSelectedIndexChangedHandler(object comboBox, object handler)
		{
			((ComboBox)comboBox).SelectedIndexChanged += (EventHandler)handler;
		}

		internal static void AddControlClickHandler(object control, object handler)
		{
			((Control)control).Click += (EventHandler)handler;
		}

		/// <summary>
		/// On a form shown with ShowDialog, clicking a button whose DialogResult is not None sets
		/// the form's DialogResult to that value and closes the form.
		/// </summary>
		internal static void SetButtonDialogResult(object button, DialogResult result)
		{
			((Button)button).DialogResult = result;
		}

		internal static void SetComboDropDownStyle(object comboBox, ComboBoxStyle style)
		{
			((ComboBox)comboBox).DropDownStyle = style;
		}

		internal static void SetControlTabStop(object control, bool tabStop)
		{
			((Control)control).TabStop = tabStop;
		}

		internal static void SetRadioTabStop(object radioButton, bool tabStop)
		{
			((RadioButton)radioButton).TabStop = tabStop;
		}

		internal static void AddRadioCheckedChangedHandler(object radioButton, object handler)
		{
			((RadioButton)radioButton).CheckedChanged += (EventHandler)handler;
		}

		internal static void SetRadioChecked(object radioButton, bool isChecked)
		{
			((RadioButton)radioButton).Checked = isChecked;
		}

		internal static void AddTimerTickHandler(object timer, object handler)
		{
			((System.Windows.Forms.Timer)timer).Tick += (EventHandler)handler;
		}

		/// <summary>
		/// Enter on the form clicks this button, and Esc clicks the one set through
		/// SetFormCancelButton; the object must implement IButtonControl or the cast throws.
		/// </summary>
		internal static void SetFormAcceptButton(object form, object button)
		{
			((Form)form).AcceptButton = (IButtonControl)button;
		}

		internal static void SetContainerAutoScaleMode(object container, AutoScaleMode mode)
		{
			((ContainerControl)container).AutoScaleMode = mode;
		}

		internal static void SetFormCancelButton(object form, object button)
		{
			((Form)form).CancelButton = (IButtonControl)button;
		}

		internal static object GetControlCollection(object control)
		{
			// Returns the form's live ControlCollection, so anything added to it appears on that
			// control at once.
			return ((Control)control).Controls;
		}

		internal static void SetControlName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		internal static void AddFormClosingHandler(object form, object handler)
		{
			((Form)form).FormClosing += (FormClosingEventHandler)handler;
		}

		/// <summary>
		/// Same body as ResumeSecondaryLayout: it closes an earlier SuspendLayout on the same
		/// control, and true runs any pending layout immediately.
		/// </summary>
		internal static void ResumeControlLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void ApplyControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}

		internal static void ResumeSecondaryLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void ApplySecondaryLayout(object control)
		{
			((Control)control).PerformLayout();
		}

		internal static bool IsRadioChecked(object radioButton)
		{
			return ((RadioButton)radioButton).Checked;
		}

		internal static object GetEditorHtml(object editor)
		{
			return ((HtmlEdit2)editor).Html;
		}

		internal static object GetControlText(object control)
		{
			return ((Control)control).Text;
		}

		internal static void SetEditorHtml(object editor, object html)
		{
			((HtmlEdit2)editor).Html = (string)html;
		}

		internal static void SetControlText(object control, object text)
		{
			((Control)control).Text = (string)text;
		}

		/// <summary>
		/// Only forwards to RuntimeSupport.Bootstrap.Preload; nothing is passed in or returned.
		/// </summary>
		internal static void RunPendingTask()
		{
			global::RuntimeSupport.Bootstrap.Preload();
		}

		internal static object GetOnlineStatus()
		{
			return global::AppInfo2.OnlineState.online;
		}

		internal static void SetFormIcon(object form, object icon)
		{
			((Form)form).Icon = (Icon)icon;
		}

		/// <summary>
		/// Returns whatever BrowserStartupHelper.CreateFallbackFont produces, uncast;
		/// SetControlFont casts its argument to Font.
		/// </summary>
		internal static object GetLoadedData()
		{
			return global::Access.BrowserStartupHelper.CreateFallbackFont();
		}

		internal static void SetControlFont(object control, object font)
		{
			((Control)control).Font = (Font)font;
		}

		/// <summary>
		/// Hands the control unchanged to BrowserStartupHelper.ApplyInputMode; no control property
		/// is touched here.
		/// </summary>
		internal static void ClearControlState(object control)
		{
			global::Access.BrowserStartupHelper.ApplyInputMode(control);
		}

		/// <summary>
		/// Settings.Default is one shared instance, so GetFromEmail, GetCarbonCopy,
		/// GetBlindCarbonCopy and GetWebsiteId all read the same object when given this result.
		/// </summary>
		internal static object GetAppSettings()
		{
			return SolteTro.LR.Properties.Settings.Default;
		}

		internal static object GetFromEmail(object settings)
		{
			return ((SolteTro.LR.Properties.Settings)settings).fromemail;
		}

		internal static int GetStringCollectionCount(object collection)
		{
			return ((StringCollection)collection).Count;
		}

		/// <summary>
		/// Use with MoveNextString and GetCurrentString: call MoveNext first and read Current only
		/// while it returned true, since Current is not a valid element before the first move or
		/// past the end.
		/// </summary>
		internal static object GetStringEnumerator(object collection)
		{
			return ((StringCollection)collection).GetEnumerator();
		}

		internal static object GetCurrentString(object enumerator)
		{
			return ((StringEnumerator)enumerator).Current;
		}

		/// <summary>
		/// Split(char[]) keeps empty pieces: "a;;b" split on ';' gives "a", "", "b".
		/// </summary>
		internal static object SplitText(object text, object separators)
		{
			return ((string)text).Split((char[])separators);
		}

		/// <summary>
		/// Returns true for both null and "".
		/// </summary>
		internal static bool IsEmptyText(object text)
		{
			return string.IsNullOrEmpty((string)text);
		}

		/// <summary>
		/// Hashtable.Add never overwrites: a key already present throws ArgumentException, and a
		/// null key throws ArgumentNullException.
		/// </summary>
		internal static void AddHashtableEntry(object table, object key, object value)
		{
			((Hashtable)table).Add(key, value);
		}

		internal static object GetComboItems(object comboBox)
		{
			return ((ComboBox)comboBox).Items;
		}

		/// <summary>
		/// Returns the zero-based index where the combo box stored the new item.
		/// </summary>
		internal static int AddComboItem(object items, object item)
		{
			return ((ComboBox.ObjectCollection)items).Add(item);
		}

		/// <summary>
		/// Text and key go to LREncrypt.Decrypt unchanged; each must be a string or null for the
		/// casts to pass.
		/// </summary>
		internal static object DecryptText(object text, object key)
		{
			return LREncrypt.Decrypt((string)text, (string)key);
		}

		/// <summary>
		/// Static string.Equals compares ordinally and tolerates nulls: two nulls are equal, null
		/// against text is not. TextIsEqual behaves the same, while EqualsText throws when its
		/// first argument is null.
		/// </summary>
		internal static bool TextEquals(object first, object second)
		{
			return string.Equals((string)first, (string)second);
		}

		internal static void SetCheckBoxChecked(object checkBox, bool isChecked)
		{
			((CheckBox)checkBox).Checked = isChecked;
		}

		/// <summary>
		/// Returns whatever CheckData.Check_Bool reports for the raw value; ValidateInt does the
		/// same with Check_Int.
		/// </summary>
		internal static bool ValidateBool(object value)
		{
			return CheckData.Check_Bool(value);
		}

		internal static object GetExceptionMessage(object exception)
		{
			return ((Exception)exception).Message;
		}

		/// <summary>
		/// StackTrace is null for an exception object that was never thrown.
		/// </summary>
		internal static object GetExceptionStackTrace(object exception)
		{
			return ((Exception)exception).StackTrace;
		}

		/// <summary>
		/// string.Concat treats a null part as empty, so "a", null, "c" yields "ac".
		/// </summary>
		internal static object ConcatThreeStrings(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}

		internal static void LogDebugMessage(object message)
		{
			DebugLogger.debug((string)message);
		}

		internal static bool MoveNextString(object enumerator)
		{
			return ((StringEnumerator)enumerator).MoveNext();
		}

		/// <summary>
		/// -1 clears the selection; any other index outside the item range throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		internal static void SetSelectedIndex(object list, int index)
		{
			((ListControl)list).SelectedIndex = index;
		}

		internal static object GetCarbonCopy(object settings)
		{
			return ((SolteTro.LR.Properties.Settings)settings).CarbonCopy;
		}

		internal static object GetBlindCarbonCopy(object settings)
		{
			return ((SolteTro.LR.Properties.Settings)settings).BlindCarbonCopy;
		}

		internal static object TrimText(object text)
		{
			return ((string)text).Trim();
		}

		internal static object GetStoredValue()
		{
			// Returns MessageStrings.MessageText07 as is; GetUserName through GetRecipientAddress,
			// GetAppVersion and GetLastError likewise each return a single MessageText entry.
			return global::Resources.Messages.MessageStrings.MessageText07();
		}

		/// <summary>
		/// Shows a modal box with just the text and an OK button and blocks until it is dismissed.
		/// </summary>
		internal static DialogResult ShowMessage(object text)
		{
			return MessageBox.Show((string)text);
		}

		/// <summary>
		/// Focus returns false when the control cannot take focus, for example while hidden or
		/// disabled.
		/// </summary>
		internal static bool FocusControl(object control)
		{
			return ((Control)control).Focus();
		}

		internal static object GetUserName()
		{
			return global::Resources.Messages.MessageStrings.MessageText01();
		}

		internal static object GetUserEmail()
		{
			return global::Resources.Messages.MessageStrings.MessageText02();
		}

		internal static object GetUserPassword()
		{
			return global::Resources.Messages.MessageStrings.MessageText03();
		}

		internal static object GetSmtpHost()
		{
			return global::Resources.Messages.MessageStrings.MessageText04();
		}

		internal static object GetSmtpPort()
		{
			return global::Resources.Messages.MessageStrings.MessageText05();
		}

		internal static int GetComboItemCount(object items)
		{
			return ((ComboBox.ObjectCollection)items).Count;
		}

		internal static object GetRecipientAddress()
		{
			return global::Resources.Messages.MessageStrings.MessageText06();
		}

		internal static object GetWebsiteId(object settings)
		{
			return ((SolteTro.LR.Properties.Settings)settings).websiteid;
		}

		internal static void SaveWebsiteId(object websiteId)
		{
			PublicData.SaveSiteidUserSets((string)websiteId);
		}

		internal static void SetMailFrom(object message, object address)
		{
			((MailMessage)message).From = (MailAddress)address;
		}

		internal static object SplitTextWithOptions(object text, object separators, StringSplitOptions options)
		{
			return ((string)text).Split((char[])separators, options);
		}

		internal static object GetMailTo(object message)
		{
			return ((MailMessage)message).To;
		}

		/// <summary>
		/// Add(string) parses a comma-separated list, so one call can add several addresses; a
		/// malformed address throws FormatException, and null or empty input throws an argument
		/// exception.
		/// </summary>
		internal static void AddMailAddress(object addresses, object address)
		{
			((MailAddressCollection)addresses).Add((string)address);
		}

		internal static bool EqualsText(object first, object second)
		{
			return ((string)first).Equals((string)second);
		}

		internal static object GetMailCc(object message)
		{
			return ((MailMessage)message).CC;
		}

		internal static object GetMailBcc(object message)
		{
			return ((MailMessage)message).Bcc;
		}

		internal static void SetMailSubject(object message, object subject)
		{
			((MailMessage)message).Subject = (string)subject;
		}

		/// <summary>
		/// With true the body is sent as text/html, so markup read through GetEditorHtml can be
		/// used as the body directly; with false that markup would arrive as plain text.
		/// </summary>
		internal static void SetMailBodyHtml(object message, bool isHtml)
		{
			((MailMessage)message).IsBodyHtml = isHtml;
		}

		internal static void SetMailBody(object message, object body)
		{
			((MailMessage)message).Body = (string)body;
		}

		/// <summary>
		/// Walk the items with MoveNextEnumerator and GetEnumeratorCurrent; GetLayoutEnumerator's
		/// result is walked the same way.
		/// </summary>
		internal static object GetComboItemEnumerator(object items)
		{
			return ((ComboBox.ObjectCollection)items).GetEnumerator();
		}

		internal static object GetEnumeratorCurrent(object enumerator)
		{
			return ((IEnumerator)enumerator).Current;
		}

		internal static object GetMailAttachments(object message)
		{
			return ((MailMessage)message).Attachments;
		}

		internal static bool MoveNextEnumerator(object enumerator)
		{
			return ((IEnumerator)enumerator).MoveNext();
		}

		internal static void SetSmtpHost(object client, object host)
		{
			((SmtpClient)client).Host = (string)host;
		}

		/// <summary>
		/// The object must implement ICredentialsByHost, as NetworkCredential does; other types
		/// fail the cast.
		/// </summary>
		internal static void SetSmtpCredentials(object client, object credentials)
		{
			((SmtpClient)client).Credentials = (ICredentialsByHost)credentials;
		}

		/// <summary>
		/// IndexOf(string) is culture-sensitive and returns -1 when absent. For "smtp.host:25" and
		/// ":" it gives 9, and GetSubstring(text, 0, 9) then yields "smtp.host"; a -1 passed on as
		/// a length throws ArgumentOutOfRangeException.
		/// </summary>
		internal static int FindTextIndex(object text, object value)
		{
			return ((string)text).IndexOf((string)value);
		}

		internal static object GetSubstring(object text, int startIndex, int length)
		{
			return ((string)text).Substring(startIndex, length);
		}

		internal static bool TextIsEqual(object first, object second)
		{
			return (string)first == (string)second;
		}

		/// <summary>
		/// SmtpClient.Port rejects zero and negative values with ArgumentOutOfRangeException.
		/// </summary>
		internal static void SetSmtpPort(object client, int port)
		{
			((SmtpClient)client).Port = port;
		}

		internal static int ValidateInt(object value)
		{
			return CheckData.Check_Int(value);
		}

		internal static bool IsCheckBoxChecked(object checkBox)
		{
			return ((CheckBox)checkBox).Checked;
		}

		internal static void SetSmtpEnableSsl(object client, bool enableSsl)
		{
			((SmtpClient)client).EnableSsl = enableSsl;
		}

		/// <summary>
		/// Register before SendMailAsync: SendCompleted fires once when the asynchronous send ends,
		/// and a handler added later can miss it.
		/// </summary>
		internal static void AddSendCompletedHandler(object client, object handler)
		{
			((SmtpClient)client).SendCompleted += (SendCompletedEventHandler)handler;
		}

		internal static object GetLayoutEnumerator(object collection)
		{
			return ((ArrangedElementCollection)collection).GetEnumerator();
		}

		internal static object GetControlName(object control)
		{
			return ((Control)control).Name;
		}

		internal static void SetControlEnabled(object control, bool enabled)
		{
			((Control)control).Enabled = enabled;
		}

		internal static void SetToolStripItemVisible(object item, bool visible)
		{
			((ToolStripItem)item).Visible = visible;
		}

		/// <summary>
		/// Values outside the bar's Minimum to Maximum range throw ArgumentOutOfRangeException.
		/// </summary>
		internal static void SetProgressValue(object progressBar, int value)
		{
			((ToolStripProgressBar)progressBar).Value = value;
		}

		/// <summary>
		/// A WinForms Timer raises Tick on the UI thread only while Enabled is true; false stops
		/// further ticks.
		/// </summary>
		internal static void SetTimerEnabled(object timer, bool enabled)
		{
			((System.Windows.Forms.Timer)timer).Enabled = enabled;
		}

		internal static object GetAppVersion()
		{
			return global::Resources.Messages.MessageStrings.MessageText12();
		}

		internal static void SetToolStripItemText(object item, object text)
		{
			((ToolStripItem)item).Text = (string)text;
		}

		/// <summary>
		/// SendAsync returns at once and reports the outcome through SendCompleted, echoing
		/// userToken in the event args; starting another send while one is running throws
		/// InvalidOperationException.
		/// </summary>
		internal static void SendMailAsync(object client, object message, object userToken)
		{
			((SmtpClient)client).SendAsync((MailMessage)message, userToken);
		}

		internal static object GetCurrentSession()
		{
			return global::ApiFacade.SessionProvider.GetSession();
		}

		internal static bool IsSendCancelled(object args)
		{
			// True only when the send was cancelled; a failed send leaves this false and reports
			// through the args' Error.
			return ((AsyncCompletedEventArgs)args).Cancelled;
		}

		internal static object GetLastError()
		{
			return global::Resources.Messages.MessageStrings.MessageText13();
		}
	}
}
