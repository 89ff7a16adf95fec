/*
 * Thin static adapters that let callers act on the editor form's browser, HTML DOM, toolstrip
 * items, data tables and settings through untyped object arguments. Each method casts its
 * arguments to one concrete type and makes a single property access, call or delegate invocation,
 * then returns the result as object, bool, int or Color. None of the methods keep state: shared
 * state lives in the wrapped objects, chiefly the settings instance and the WebBrowser with its
 * HtmlDocument. An argument of the wrong type fails at the cast with InvalidCastException, and a
 * null receiver fails when its member is used.
 */
using System;
using System.Data;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using mshtml;

namespace WeiXin {
	public partial class HtmlContentEdit : Form {
		/// <summary>
		/// Constant predicates that return true and false with no side effect, for places where a
		/// condition must come from a method call.
		/// </summary>
		internal static bool AlwaysTrue() { return true; }
		internal static bool AlwaysFalse() { return false; }
		/// <summary>
		/// The item helpers accept any ToolStripItem subclass, such as buttons or menu items,
		/// because Visible and Enabled are declared on the base class.
		/// </summary>
		internal static bool GetItemVisible(object o) { return ((ToolStripItem)o).Visible; }
		internal static void SetItemVisible(object o, bool b) { ((ToolStripItem)o).Visible = b; }
		internal static bool GetItemEnabled(object o) { return ((ToolStripItem)o).Enabled; }
		internal static void SetItemEnabled(object o, bool b) { ((ToolStripItem)o).Enabled = b; }
		internal static void RunStartup() { RuntimeSupport.Bootstrap.Preload(); }
		internal static object GetBridgeResult() { return Access.BrowserStartupHelper.CreateFallbackFont(); }
		internal static void SetControlFont(object o, object f) { ((Control)o).Font = (Font)f; }
		internal static object GetSettingsDefault() { return SolteTro.LR.Properties.Settings.Default; }
		internal static object GetSettingsLanguage(object o) { return ((SolteTro.LR.Properties.Settings)o).lng; }
		internal static object GetResourceString(int o) { return ResourceHost.ResourceLookup.GetString(o); }
		/// <summary>
		/// The casts make == bind to the string operator, so contents are compared by value rather
		/// than by reference; two nulls compare equal, while null and "" compare unequal.
		/// </summary>
		internal static bool AreStringsEqual(object o, object o2) { return ((string)o) == ((string)o2); }
		internal static void SetBrowserScriptingObject(object o, object o2) { ((WebBrowser)o).ObjectForScripting = o2; }
		internal static object GetControlFont(object o) { return ((Control)o).Font; }
		internal static object GetFontName(object o) { return ((Font)o).Name; }
		/// <summary>
		/// string.Concat over a string array treats null elements as empty, but a null array itself
		/// throws ArgumentNullException.
		/// </summary>
		internal static object ConcatStrings(object o) { return string.Concat((string[])o); }
		/// <summary>
		/// Setting DocumentText loads the markup asynchronously, so the Document read afterwards
		/// may not reflect it until loading completes.
		/// </summary>
		internal static void SetBrowserDocumentText(object o, object o2) { ((WebBrowser)o).DocumentText = (string)o2; }
		internal static void SetBrowserAllowNavigation(object o, bool b) { ((WebBrowser)o).AllowNavigation = b; }
		internal static void NavigateBrowser(object o, object o2) { ((WebBrowser)o).Navigate((string)o2); }
		/// <summary>
		/// WebBrowser.Document is null while no document is loaded, and GetDomDocument then fails
		/// when it reads DomDocument.
		/// </summary>
		internal static object GetBrowserDocument(object o) { return ((WebBrowser)o).Document; }
		internal static object GetDomDocument(object o) { return ((HtmlDocument)o).DomDocument; }
		/// <summary>
		/// MSHTML's designMode takes "On" or "Off"; with "On" the page content becomes
		/// user-editable.
		/// </summary>
		internal static void SetDocumentDesignMode(object o, object o2) { ((IHTMLDocument2)o).designMode = (string)o2; }
		internal static void SetContextMenuEnabled(object o, bool b) { ((WebBrowser)o).IsWebBrowserContextMenuEnabled = b; }
		internal static void SetBlockEnterCallback(object o, object o2) { ((SolteTro.LR.MyWebBrowser)o).FnCheckBlockEnter = (SolteTro.LR.MyWebBrowser.CheckBlockEnter)o2; }
		internal static void SetFormTopMost(object o, bool b) { ((Form)o).TopMost = b; }
		internal static int GetSendShortCutKind(object o) { return ((SolteTro.LR.Properties.Settings)o).Send_ShortCut_kind; }
		internal static bool GetButtonChecked(object o) { return ((ToolStripButton)o).Checked; }
		/// <summary>
		/// Runs an editing command by name on the current selection. The bool asks whether the
		/// browser may show its own UI for the command, and the last argument carries the command's
		/// value, such as a color or font name.
		/// </summary>
		internal static void ExecDocumentCommand(object o, object o2, bool b, object o3) { ((HtmlDocument)o).ExecCommand((string)o2, b, o3); }
		internal static object GetDocumentSelection(object o) { return ((IHTMLDocument2)o).selection; }
		/// <summary>
		/// A caret with no selected text still yields a range, only a collapsed one.
		/// </summary>
		internal static object CreateSelectionRange(object o) { return ((IHTMLSelectionObject)o).createRange(); }
		/// <summary>
		/// Reports whether a toggle command such as "Bold" is active for the range.
		/// </summary>
		internal static bool QueryRangeCommandState(object o, object o2) { return ((IHTMLTxtRange)o).queryCommandState((string)o2); }
		internal static void SetHtmlBold(object o, bool b) { ((SolteTro.LR.Properties.Settings)o).html_Bold = (bool)b; }
		internal static void SetHtmlItalic(object o, bool b) { ((SolteTro.LR.Properties.Settings)o).html_Italic = (bool)b; }
		internal static void SetHtmlUnderline(object o, bool b) { ((SolteTro.LR.Properties.Settings)o).html_Underline = (bool)b; }
		internal static void SetHtmlOrderedList(object o, bool b) { ((SolteTro.LR.Properties.Settings)o).html_InsertOrderedList = (bool)b; }
		internal static void SetHtmlUnorderedList(object o, bool b) { ((SolteTro.LR.Properties.Settings)o).html_InsertUnorderedList = (bool)b; }
		internal static void SetHtmlJustifyRight(object o, bool b) { ((SolteTro.LR.Properties.Settings)o).html_JustifyRight = (bool)b; }
		internal static void SetHtmlJustifyLeft(object o, bool b) { ((SolteTro.LR.Properties.Settings)o).html_JustifyLeft = (bool)b; }
		internal static void SetHtmlJustifyCenter(object o, bool b) { ((SolteTro.LR.Properties.Settings)o).html_JustifyCenter = (bool)b; }
		/// <summary>
		/// The returned object's type depends on the command, so callers must check it before
		/// converting it.
		/// </summary>
		internal static object QueryRangeCommandValue(object o, object o2) { return ((IHTMLTxtRange)o).queryCommandValue((string)o2); }
		/// <summary>
		/// A non-string argument throws at the cast instead of counting as empty.
		/// </summary>
		internal static bool IsNullOrEmptyString(object o) { return string.IsNullOrEmpty((string)o); }
		internal static int CheckInt(object o6) { return SolteTro.CheckData.Check_Int(o6); }
		/// <summary>
		/// OLE colors are laid out as 0x00BBGGRR, so 255 gives red 255, green 0, blue 0, and
		/// 0xFF0000 gives pure blue.
		/// </summary>
		internal static Color ColorFromOle(int o) { return ColorTranslator.FromOle(o); }
		/// <summary>
		/// Produces HTML color text, for example "#FF0000" for an unnamed pure red.
		/// </summary>
		internal static object ColorToHtml(Color o) { return ColorTranslator.ToHtml(o); }
		internal static void SetHtmlBackColor(object o, object o2) { ((SolteTro.LR.Properties.Settings)o).html_BackColor = (string)o2; }
		internal static void SetHtmlForeColor(object o, object o2) { ((SolteTro.LR.Properties.Settings)o).html_ForeColor = (string)o2; }
		internal static void SetHtmlFormatBlock(object o, object o2) { ((SolteTro.LR.Properties.Settings)o).html_FormatBlock = (string)o2; }
		internal static void SetHtmlFontName(object o, object o2) { ((SolteTro.LR.Properties.Settings)o).html_FontName = (string)o2; }
		internal static void SetHtmlFontSize(object o, object o2) { ((SolteTro.LR.Properties.Settings)o).html_FontSize = (string)o2; }
		internal static object GetWebsiteId(object o) { return ((SolteTro.LR.Properties.Settings)o).websiteid; }
		internal static void SaveSiteIdUserSets(object siteId) { SolteTro.LR.PublicData.SaveSiteidUserSets((string)siteId); }
		internal static object ConcatTwoStrings(object o, object o2) { return string.Concat((string)o, (string)o2); }
		internal static void DebugLog(object message) { SolteTro.LR.DebugLogger.debug((string)message); }
		internal static object GetControlTag(object o) { return ((Control)o).Tag; }
		internal static object GetDocumentBody(object o) { return ((HtmlDocument)o).Body; }
		internal static void SetElementInnerHtml(object o, object o2) { ((HtmlElement)o).InnerHtml = (string)o2; }
		internal static void SetControlTag(object o, object o2) { ((Control)o).Tag = (object)o2; }
		/// <summary>
		/// AttachEventHandler takes a DOM event name such as "onclick"; the handler receives plain
		/// EventArgs with no element details.
		/// </summary>
		internal static void AttachDocumentHandler(object o, object o2, object o3) { ((HtmlDocument)o).AttachEventHandler((string)o2, (EventHandler)o3); }
		/// <summary>
		/// These use +=, so calling one twice registers the handler twice and it then runs once per
		/// registration.
		/// </summary>
		internal static void AddHtmlKeyDownHandler(object o, object o2) { ((SolteTro.LR.MyWebBrowser)o).OnHtmlKeyDown += (SolteTro.LR.MyWebBrowser.OnHtmlKeyDownHandler)o2; }
		internal static void AddElementKeyDownHandler(object o, object o2) { ((HtmlElement)o).KeyDown += (HtmlElementEventHandler)o2; }
		internal static void AddElementFocusingHandler(object o, object o2) { ((HtmlElement)o).Focusing += (HtmlElementEventHandler)o2; }
		internal static void AddElementLostFocusHandler(object o, object o2) { ((HtmlElement)o).LostFocus += (HtmlElementEventHandler)o2; }
		internal static void AddElementClickHandler(object o, object o2) { ((HtmlElement)o).Click += (HtmlElementEventHandler)o2; }
		internal static bool GetHtmlBold(object o) { return ((SolteTro.LR.Properties.Settings)o).html_Bold; }
		internal static bool GetHtmlItalic(object o) { return ((SolteTro.LR.Properties.Settings)o).html_Italic; }
		internal static bool GetHtmlUnderline(object o) { return ((SolteTro.LR.Properties.Settings)o).html_Underline; }
		internal static bool GetHtmlOrderedList(object o) { return ((SolteTro.LR.Properties.Settings)o).html_InsertOrderedList; }
		internal static bool GetHtmlUnorderedList(object o) { return ((SolteTro.LR.Properties.Settings)o).html_InsertUnorderedList; }
		internal static bool GetHtmlJustifyRight(object o) { return ((SolteTro.LR.Properties.Settings)o).html_JustifyRight; }
		internal static bool GetHtmlJustifyCenter(object o) { return ((SolteTro.LR.Properties.Settings)o).html_JustifyCenter; }
		internal static object GetHtmlBackColor(object o) { return ((SolteTro.LR.Properties.Settings)o).html_BackColor; }
		internal static object GetHtmlForeColor(object o) { return ((SolteTro.LR.Properties.Settings)o).html_ForeColor; }
		internal static object GetHtmlFormatBlock(object o) { return ((SolteTro.LR.Properties.Settings)o).html_FormatBlock; }
		internal static object GetHtmlFontName(object o) { return ((SolteTro.LR.Properties.Settings)o).html_FontName; }
		internal static object GetHtmlFontSize(object o) { return ((SolteTro.LR.Properties.Settings)o).html_FontSize; }
		/// <summary>
		/// Invoking a null delegate throws NullReferenceException, so callers must confirm a
		/// subscriber exists before using this or the other Invoke helpers.
		/// </summary>
		internal static void InvokeEnterHandler(object o, object o2, object o3) { ((OnHtmEnterHandler)o)(o2, (EventArgs)o3); }
		internal static void InvokeLeaveHandler(object o, object o2, object o3) { ((OnHtmLeaveHandler)o)(o2, (EventArgs)o3); }
		internal static void PublishBridgeValue(object value) { Access.BrowserStartupHelper.ApplyInputMode(value); }
		/// <summary>
		/// These read modifier and key state from the DOM event; KeyPressedCode is the key code,
		/// for example 13 for Enter.
		/// </summary>
		internal static bool GetCtrlKeyPressed(object o) { return ((HtmlElementEventArgs)o).CtrlKeyPressed; }
		internal static bool GetAltKeyPressed(object o) { return ((HtmlElementEventArgs)o).AltKeyPressed; }
		internal static bool GetShiftKeyPressed(object o) { return ((HtmlElementEventArgs)o).ShiftKeyPressed; }
		internal static int GetKeyPressedCode(object o) { return ((HtmlElementEventArgs)o).KeyPressedCode; }
		internal static object GetPublicDataInstance() { return SolteTro.LR.PublicData.Instance; }
		internal static object GetCannValue(object o) { return ((SolteTro.LR.DS.CannDS)o).Cann; }
		/// <summary>
		/// string.Concat over objects calls ToString on each element and treats null elements as
		/// empty.
		/// </summary>
		internal static object ConcatObjects(object o) { return string.Concat((object[])o); }
		/// <summary>
		/// DataTable.Select filters with a DataColumn expression; no match gives an empty DataRow
		/// array, and a malformed filter throws.
		/// </summary>
		internal static object SelectDataRows(object o, object o2) { return ((DataTable)o).Select((string)o2); }
		/// <summary>
		/// An unknown column name throws ArgumentException, and a database null comes back as
		/// DBNull.Value rather than null.
		/// </summary>
		internal static object GetDataRowValue(object o, object o2) { return ((DataRow)o)[(string)o2]; }
		/// <summary>
		/// The type is "None", "Text" or "Control"; for "Control", createRange returns a control
		/// range rather than a text range, so the IHTMLTxtRange casts in the range helpers would
		/// fail.
		/// </summary>
		internal static object GetSelectionType(object o) { return ((IHTMLSelectionObject)o).type; }
		/// <summary>
		/// As in AreStringsEqual, the string casts make this a value comparison, not a reference
		/// comparison.
		/// </summary>
		internal static bool AreStringsDifferent(object o, object o2) { return (string)o != (string)o2; }
		/// <summary>
		/// pasteHTML replaces the range's content with the markup; on a collapsed range it inserts
		/// at the caret.
		/// </summary>
		internal static void PasteHtmlText(object o, object o2) { ((IHTMLTxtRange)o).pasteHTML((string)o2); }
		internal static void SelectRange(object o) { ((IHTMLTxtRange)o).select(); }
		/// <summary>
		/// true collapses the range to its start and false to its end, so collapse(false) followed
		/// by SelectRange puts the caret at the range's end.
		/// </summary>
		internal static void CollapseRange(object o, bool b) { ((IHTMLTxtRange)o).collapse(b); }
		internal static void SetMenuItemChecked(object o, bool b) { ((ToolStripMenuItem)o).Checked = b; }
		internal static bool GetMenuItemChecked(object o) { return ((ToolStripMenuItem)o).Checked; }
		/// <summary>
		/// The casts select the comparison declared for HtmlElement operands rather than comparing
		/// the object-typed arguments by reference.
		/// </summary>
		internal static bool AreElementsDifferent(object o, object o2) { return (HtmlElement)o != (HtmlElement)o2; }
		internal static object GetControlText(object o) { return ((Control)o).Text; }
		/// <summary>
		/// InnerHtml keeps markup, whereas InnerText and OuterText return the text without tags.
		/// </summary>
		internal static object GetElementInnerHtml(object o) { return ((HtmlElement)o).InnerHtml; }
		internal static void SetControlText(object o, object o2) { ((Control)o).Text = (string)o2; }
		internal static object GetElementInnerText(object o) { return ((HtmlElement)o).InnerText; }
		/// <summary>
		/// A null string throws NullReferenceException here.
		/// </summary>
		internal static object TrimString(object o) { return ((string)o).Trim(); }
		/// <summary>
		/// An empty search string throws ArgumentException, and a null replacement removes every
		/// match.
		/// </summary>
		internal static object ReplaceString(object o, object o2, object o3) { return ((string)o).Replace((string)o2, (string)o3); }
		internal static bool GetControlVisible(object o) { return ((Control)o).Visible; }
		internal static object GetElementOuterText(object o) { return ((HtmlElement)o).OuterText; }
		internal static void InvokeSendHandler(object o, object o2, object o3) { ((OnSendHandler)o)(o2, (EventArgs)o3); }
		/// <summary>
		/// Combine with a null operand returns the other delegate unchanged, which lets a first
		/// handler be added to an empty field.
		/// </summary>
		internal static object CombineDelegates(object o, object o2) { return Delegate.Combine((Delegate)o, (Delegate)o2); }
		/// <summary>
		/// Remove returns null once the last handler is taken out, so the result can be stored back
		/// as an empty list.
		/// </summary>
		internal static object RemoveDelegate(object o, object o2) { return Delegate.Remove((Delegate)o, (Delegate)o2); }
		/// <summary>
		/// HtmlDocument.Focused reports focus inside the browser's document, which is separate from
		/// the hosting control's own Focused state.
		/// </summary>
		internal static bool GetDocumentFocused(object o) { return ((HtmlDocument)o).Focused; }
		internal static bool GetControlFocused(object o) { return ((Control)o).Focused; }
		/// <summary>
		/// Control.Focus returns false when the control cannot take focus, for example while it is
		/// hidden or disabled; FocusControlNow makes the same call.
		/// </summary>
		internal static bool TryFocusControl(object o) { return ((Control)o).Focus(); }
		internal static void FocusDocument(object o) { ((HtmlDocument)o).Focus(); }
		internal static bool FocusControlNow(object o) { return ((Control)o).Focus(); }
		internal static void InvokeCaptureImageHandler(object o, object o2, object o3) { ((OnCaptureImgHandler)o)(o2, (EventArgs)o3); }
		internal static void InvokeSaveHandler(object o, object o2, object o3) { ((OnSaveHandler)o)(o2, (EventArgs)o3); }
	}
}
