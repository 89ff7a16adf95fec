/*
 * Static one-line forwarding helpers for the partial MainFrm class. Each takes its inputs as
 * object and casts them to a concrete type, such as WinForms controls and collections, XML nodes,
 * the application Settings, a Zoos_Http.HttpHandler, the KYJ history and result entities, or a
 * C1FlexGrid cell style, then makes one member access or call. Callers hold only object references
 * and must pass the exact expected type, because a mismatched argument fails with
 * InvalidCastException at the cast rather than at the member. NoInlining keeps each helper as its
 * own call frame. The helpers share no state: any ordering comes from the callers and the wrapped
 * members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Imaging;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using SolteTro.LR.CustomMade;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Returns CustomMadeMethod.JudgeSiteId_MRR unchanged. Two callers always get the same
        /// answer for the same site settings, because nothing is cached here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool CheckSiteAuthorized() { return CustomMadeMethod.JudgeSiteId_MRR(); }
        /// <summary>
        /// The settings argument must be the Properties.Settings instance. The Chart_Style value
        /// comes back boxed as object, so callers cast it again before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetChartStyle(object settings) => ((SolteTro.LR.Properties.Settings)settings).Chart_Style;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetControlWidth(object control) => ((System.Windows.Forms.Control)control).Width;
        /// <summary>
        /// Process.GetProcesses returns a fresh Process array on each call, typed here as object.
        /// Callers must cast it back to Process[] before passing elements to GetProcessName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetRunningProcesses() { return Process.GetProcesses(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetProcessName(object process) => ((System.Diagnostics.Process)process).ProcessName;
        /// <summary>
        /// The match is ordinal and case-sensitive. A null value throws ArgumentNullException, and
        /// an empty value returns true for any non-null text. For example, text "abc" with value
        /// "B" gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool TextContains(object text, object value) => ((string)text).Contains((string)value);
        /// <summary>
        /// Runs a modal box with no owner window and returns the button the user pressed. A
        /// non-string text or caption throws InvalidCastException before any box appears.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static DialogResult ShowMessage(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)=> (MessageBox.Show((string)text, (string)caption, buttons, icon));
        /// <summary>
        /// Forwards the value to BrowserStartupHelper.RunShutdownSequence and discards any result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void ReportStatus(object value) { Access.BrowserStartupHelper.RunShutdownSequence(value); }
        /// <summary>
        /// Returns whatever BrowserStartupHelper.MinimizeMatchingForms reports for the value. This
        /// helper adds no logic of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool IsHelperReady(object value) { return Access.BrowserStartupHelper.MinimizeMatchingForms(value); }
        /// <summary>
        /// The call is an instance Equals on the text, so a null text throws
        /// NullReferenceException. A null value just yields false. The comparison is ordinal and
        /// case-sensitive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool TextEquals(object text, object value) => ((string)text).Equals((string)value);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetArrangedElementCount(object elements) => ((System.Windows.Forms.Layout.ArrangedElementCollection)elements).Count;
        /// <summary>
        /// RemoveAt shifts later items down by one. When removing several items in a loop, go from
        /// the highest index down, or the next index will point at the wrong item. An index outside
        /// 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void RemoveToolStripItemAt(object items, int index) => ((System.Windows.Forms.ToolStripItemCollection)items).RemoveAt(index);
        /// <summary>
        /// Returns the live TabPageCollection, not a copy. Later changes to the tab control show up
        /// through this reference, which is the object the other tab-page helpers expect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetTabPages(object tabControl) => ((System.Windows.Forms.TabControl)tabControl).TabPages;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetTabPageCount(object tabPages) => ((System.Windows.Forms.TabControl.TabPageCollection)tabPages).Count;
        /// <summary>
        /// Same index rules as RemoveToolStripItemAt: later pages shift down by one, and an index
        /// outside the range throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void RemoveTabPageAt(object tabPages, int index) => ((System.Windows.Forms.TabControl.TabPageCollection)tabPages).RemoveAt(index);
        /// <summary>
        /// The editor argument must be an HtmlEdit2 instance, on which the helper calls
        /// InvisibleWordStyle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void ClearInvisibleWordStyle(object editor) => ((HtmlEdit2)editor).InvisibleWordStyle();
        /// <summary>
        /// Looks up a page by its Name key and returns -1 when no page matches, so callers must
        /// check for -1 before indexing. For example, with pages named "a" and "b", key "b" gives
        /// 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int FindTabPageIndexByKey(object tabPages, object key) => ((System.Windows.Forms.TabControl.TabPageCollection)tabPages).IndexOfKey((string)key);
        /// <summary>
        /// The index must be in 0..Count-1, otherwise ArgumentOutOfRangeException is thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetToolStripItemAt(object items, int index) => ((System.Windows.Forms.ToolStripItemCollection)items)[index];
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetToolStripItemText(object item) => ((System.Windows.Forms.ToolStripItem)item).Text;
        /// <summary>
        /// The cast requires a ToolStripDropDownItem, such as a menu item. Passing a plain
        /// ToolStripItem like a separator throws InvalidCastException instead of returning false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool ItemHasDropDownItems(object item) => ((System.Windows.Forms.ToolStripDropDownItem)item).HasDropDownItems;
        /// <summary>
        /// Insert places the item at the index and pushes existing items right. An index equal to
        /// Count appends the item at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void InsertToolStripItem(object items, int index, object item) => ((System.Windows.Forms.ToolStripItemCollection)items).Insert(index, (System.Windows.Forms.ToolStripItem)item);
        /// <summary>
        /// Blocks until the form closes and returns its DialogResult. Any code after the call runs
        /// only once the dialog has been dismissed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static DialogResult ShowFormDialog(object form) => ((System.Windows.Forms.Form)form).ShowDialog();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetToolStripItemTag(object item) => ((System.Windows.Forms.ToolStripItem)item).Tag;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetDataServiceValue() => (DataServices.Provider.GetValue());
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetDataServiceStatus() => (DataServices.Provider.GetStatus());
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetRemoteServiceData()  => (ServiceLocator.RemoteService.GetData());
        /// <summary>
        /// Fills placeholders {0} to {2} from the three arguments. For example, format
        /// "{0}-{1}-{2}" with 1, "x", null gives "1-x-". A null argument formats as empty text, but
        /// a placeholder above {2} throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object FormatText(object format, object arg0, object arg1, object arg2) => (string.Format((string)format, arg0, arg1, arg2));
        /// <summary>
        /// Unlike ShowMessage, this overload centers the box on the owner window and lets the
        /// caller choose which button is the default. The owner must implement IWin32Window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static DialogResult ShowOwnedMessage(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => (MessageBox.Show((IWin32Window)owner, (string)text, (string)caption, buttons, icon, defaultButton));
        /// <summary>
        /// Calls StopWorker on the ChatSyncWorker instance passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void StopChatSyncWorker(object worker) => ((ChatSyncService.ChatSyncWorker)worker).StopWorker();
        /// <summary>
        /// Forwards the flag to SetGlobalDealTuoGuanRobotTaskState on the given TuoGuanRobot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetTuoGuanRobotState(object robot, bool state) => ((TuoGuanRobot)robot).SetGlobalDealTuoGuanRobotTaskState(state);
        /// <summary>
        /// Forwards the flag to SetGlobalDealCSAnswerTimeOutTaskState on the given
        /// CSAnswerTimeOutTask.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetAnswerTimeOutTaskState(object task, bool state) => ((CSAnswerTimeOutTask)task).SetGlobalDealCSAnswerTimeOutTaskState(state);
        /// <summary>
        /// Assigns the lng setting in memory only. Nothing here saves the settings, so the value
        /// lasts beyond the session only if a caller persists it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetLanguage(object settings, object language) => ((SolteTro.LR.Properties.Settings)settings).lng = (string)language;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void OpenApiAsync() => CRM.Common.API.OpenAsyn();
        /// <summary>
        /// Returns the path for the special folder as a string typed as object. The result can be
        /// empty when the folder does not exist on the machine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetFolderPathOf(System.Environment.SpecialFolder folder) => (System.Environment.GetFolderPath(folder));
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetRemoteServiceInfo() => (ServiceLocator.RemoteService.GetInfo());
        /// <summary>
        /// Parses the whole file into the document. A missing file or malformed XML throws, and the
        /// document is left unusable for GetDocumentRoot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void LoadXmlDocument(object document, object path) => ((System.Xml.XmlDocument)document).Load((string)path);
        /// <summary>
        /// DocumentElement is null when the document has no root element, so callers chaining into
        /// GetXmlAttributes must handle that case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetDocumentRoot(object document) => ((System.Xml.XmlDocument)document).DocumentElement;
        /// <summary>
        /// Attributes is null for node kinds that cannot carry attributes, such as text nodes. Only
        /// element nodes give a collection usable with GetXmlAttributeValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetXmlAttributes(object node) => ((System.Xml.XmlNode)node).Attributes;
        /// <summary>
        /// Returns the XmlAttribute itself, not its string value, or null when no attribute has
        /// that name. Callers must read its Value themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetXmlAttributeValue(object attributes, object name) => ((System.Xml.XmlAttributeCollection)attributes)[(string)name];
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetXmlInnerXml(object node) => ((System.Xml.XmlNode)node).InnerXml;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetXmlChildNodes(object node) => ((System.Xml.XmlNode)node).ChildNodes;
        /// <summary>
        /// The enumerator walks the live XmlNodeList, so changing the children of the parent node
        /// during iteration can break the walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetXmlNodeEnumerator(object nodes) => ((System.Xml.XmlNodeList)nodes).GetEnumerator();
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetWebsiteId(object settings) => ((SolteTro.LR.Properties.Settings)settings).websiteid;
        /// <summary>
        /// Uses the current culture's casing rules. For example, "abc" becomes "ABC" under common
        /// cultures, but results can differ under cultures with special casing rules. A null text
        /// throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ToUpperText(object text) => ((string)text).ToUpper();
        /// <summary>
        /// Returns PublicData.CheckPurview's long result for the operator kind unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static long CheckOperatorPurview2(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind kind) => (PublicData.CheckPurview(kind));
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetTabPageAt(object tabPages, int index) => ((System.Windows.Forms.TabControl.TabPageCollection)tabPages)[index];
        /// <summary>
        /// Removes the given page object, not an index. Removing a page that is not in the
        /// collection is harmless, and ContainsTabPage can be checked first to tell the cases
        /// apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void RemoveTabPage(object tabPages, object page) => ((System.Windows.Forms.TabControl.TabPageCollection)tabPages).Remove((System.Windows.Forms.TabPage)page);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool ContainsTabPage(object tabPages, object page) => ((System.Windows.Forms.TabControl.TabPageCollection)tabPages).Contains((System.Windows.Forms.TabPage)page);
        /// <summary>
        /// Inserting at the current TabCount appends the page at the end. Positions past the end
        /// throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void InsertTabPage(object tabPages, int index, object page) => ((System.Windows.Forms.TabControl.TabPageCollection)tabPages).Insert(index, (System.Windows.Forms.TabPage)page);
        /// <summary>
        /// Passes the flags enum straight to BrowserStartupHelper.HasSiteFlag and returns its
        /// answer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool IsHelperArgValid(Access.BrowserStartupHelper.PageFlags flags) => (Access.BrowserStartupHelper.HasSiteFlag(flags));
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AddTabPage(object tabPages, object page) => ((System.Windows.Forms.TabControl.TabPageCollection)tabPages).Add((System.Windows.Forms.TabPage)page);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetToolStripItemEnabled(object item, bool enabled) => ((System.Windows.Forms.ToolStripItem)item).Enabled = enabled;
        /// <summary>
        /// Hands the tab control to CustomMadeMethod.AddTab, which does whatever adding of pages it
        /// performs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AddTabToControl(object tabControl) => SolteTro.LR.CustomMade.CustomMadeMethod.AddTab((System.Windows.Forms.TabControl)tabControl);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetDataServiceRecord() => (DataServices.Provider.GetRecord());
        /// <summary>
        /// The index refers to the owning TabControl's ImageList. A value of -1 shows no image.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetTabPageImageIndex(object page, int imageIndex) => ((System.Windows.Forms.TabPage)page).ImageIndex = imageIndex;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetControlDock(object control, System.Windows.Forms.DockStyle dock) => ((System.Windows.Forms.Control)control).Dock = dock;
        /// <summary>
        /// Returns the first position of value in text, or -1 when it is absent. An empty value
        /// gives 0. For example, "hello" with "l" gives 2. The search uses the current culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int FindTextIndex(object text, object value) => ((string)text).IndexOf((string)value);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool ShouldHideNewVersionTip() => (SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_NotShowNewVersionTip());
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetUriQuery(object uri) => ((System.Uri)uri).Query;
        /// <summary>
        /// HttpUtility.UrlEncode turns a space into "+" and percent-encodes reserved characters.
        /// For example, "a b&amp;c" becomes "a+b%26c".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object UrlEncodeText(object text) => (System.Web.HttpUtility.UrlEncode((string)text));
        /// <summary>
        /// Selecting a page that is not in this control's TabPages has no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetSelectedTabPage(object tabControl, object page) => ((System.Windows.Forms.TabControl)tabControl).SelectedTab = (System.Windows.Forms.TabPage)page;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetXmlNodeCount(object nodes) => ((System.Xml.XmlNodeList)nodes).Count;
        /// <summary>
        /// Returns BrowserStartupHelper.TryConfigureHandler's result for the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool IsHelperFlagSet(object value) => (Access.BrowserStartupHelper.TryConfigureHandler(value));
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetListStyle(object settings) => ((SolteTro.LR.Properties.Settings)settings).ListStyle;
        /// <summary>
        /// Like SetLanguage, this changes the ListStyle setting in memory only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetListStyle(object settings, object style) => ((SolteTro.LR.Properties.Settings)settings).ListStyle = (string)style;
        /// <summary>
        /// Accepts HTML color text such as "#FF0000" or a named color like "Red". An empty string
        /// yields Color.Empty, and malformed text throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static System.Drawing.Color ColorFromHtml(object html) => (System.Drawing.ColorTranslator.FromHtml((string)html));
        /// <summary>
        /// Sets the background color on a C1FlexGrid cell style. Every cell using that style picks
        /// up the new color.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetCellBackColor(object cellStyle, System.Drawing.Color color) => ((C1.Win.C1FlexGrid.CellStyle)cellStyle).BackColor = color;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetListColorBackA(object settings) => ((SolteTro.LR.Properties.Settings)settings).ListColorBackA;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetListColorBackB(object settings) => ((SolteTro.LR.Properties.Settings)settings).ListColorBackB;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetListColorForeA(object settings) => ((SolteTro.LR.Properties.Settings)settings).ListColorForeA;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetListColorForeB(object settings) => ((SolteTro.LR.Properties.Settings)settings).ListColorForeB;
        /// <summary>
        /// SelectedTab is null when the control has no pages, so callers must check before reading
        /// page members.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetSelectedTabPage(object tabControl) => ((System.Windows.Forms.TabControl)tabControl).SelectedTab;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetControlName(object control) => ((System.Windows.Forms.Control)control).Name;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetControlParent(object control) => ((System.Windows.Forms.Control)control).Parent;
        /// <summary>
        /// Removing a control that is not in the collection does nothing. Once removed, the control
        /// is no longer laid out or painted by that parent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void RemoveControl(object controls, object control) => ((System.Windows.Forms.Control.ControlCollection)controls).Remove((System.Windows.Forms.Control)control);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetControlTag(object control) => ((System.Windows.Forms.Control)control).Tag;
        /// <summary>
        /// Returns BrowserStartupHelper.ComputeHashString's result for the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetHelperValue(object value) => (Access.BrowserStartupHelper.ComputeHashString(value));
        /// <summary>
        /// The url must already be a System.Uri object, since a string throws InvalidCastException.
        /// Setting Url starts navigation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetBrowserUrl(object browser, object url) => ((System.Windows.Forms.WebBrowser)browser).Url = (System.Uri)url;
        /// <summary>
        /// string.Concat turns null parts into empty text. For example, "a", null, 3 gives "a3".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ConcatText(object first, object second, object third) => (string.Concat(first, second, third));
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetControlText(object control) => ((System.Windows.Forms.Control)control).Text;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetDataServiceItem() => (DataServices.Provider.GetItem());
        /// <summary>
        /// The index must be within 0..Count-1 of the ControlCollection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetControlAt(object controls, int index) => ((System.Windows.Forms.Control.ControlCollection)controls)[index];
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetTabCount(object tabControl) => ((System.Windows.Forms.TabControl)tabControl).TabCount;
        /// <summary>
        /// Shows a box with text only: no caption, an OK button, and no owner window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static DialogResult ShowSimpleMessage(object text) => (MessageBox.Show((string)text));
        /// <summary>
        /// IsBusy is true from RunWorkerAsync until the worker completes. Starting the worker again
        /// while this returns true throws InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool IsWorkerBusy(object worker) => ((System.ComponentModel.BackgroundWorker)worker).IsBusy;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetSessionId(object history) => ((Current_KYJ_History_Info)history).SessionId;
        /// <summary>
        /// Reads the argument that was passed to RunWorkerAsync, or null if none was given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetWorkArgument(object e) => ((System.ComponentModel.DoWorkEventArgs)e).Argument;
        /// <summary>
        /// The session id must be a string or null, and any other type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetSessionId(object history, object sessionId) => ((Current_KYJ_History_Info)history).SessionId = (string)sessionId;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetLastResult(object history, object result) => ((Current_KYJ_History_Info)history).LastResult = (KYJ_Result_Analysis_Entity)result;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetLastId(object history, object id) => ((Current_KYJ_History_Info)history).LastId = (string)id;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetLastId(object history) => ((Current_KYJ_History_Info)history).LastId;
        /// <summary>
        /// Sets PostMode on the HttpHandler. It is assigned alongside KeepAlive and the
        /// global-proxy flag before a request is built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetPostMode(object handler, int value) => ((Zoos_Http.HttpHandler)handler).PostMode = value;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetKeepAlive(object handler, bool value) => ((Zoos_Http.HttpHandler)handler).KeepAlive = value;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetUseGlobalProxy(object handler, bool value) => ((Zoos_Http.HttpHandler)handler).IsUseGlobalDefaultWebProxy = value;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetCompanyId(object info) => ((KYJ_Info)info).CompanyId;
        /// <summary>
        /// Adds one key/value pair to the handler's post data. Both arguments must be strings or
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AddPostParameter(object handler, object key, object value) => ((Zoos_Http.HttpHandler)handler).AddPostKey((string)key, (string)value);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetTicks(object info) => ((KYJ_Info)info).Ticks;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetSign(object info) => ((KYJ_Info)info).Sign;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetAppId(object info) => ((KYJ_Info)info).AppId;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetFansId(object info) => ((KYJ_Info)info).FansId;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetLastPageSize(object history) => ((Current_KYJ_History_Info)history).LastPageSize;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetLastOrderBy(object history) => ((Current_KYJ_History_Info)history).LastOrderBy;
        /// <summary>
        /// Calls the handler's GetUrl with the given address and returns its result as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object BuildUrl(object handler, object url) => ((Zoos_Http.HttpHandler)handler).GetUrl((string)url);
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetLastResult(object history) => ((Current_KYJ_History_Info)history).LastResult;
        /// <summary>
        /// The filter uses DataColumn expression syntax, for example "Id &gt; 5", and the sort
        /// names columns, for example "Name DESC". The call returns an empty array when no rows
        /// match, and a malformed filter throws an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object SelectDataRows(object table, object filter, object sort) => ((System.Data.DataTable)table).Select((string)filter, (string)sort);
        /// <summary>
        /// Stores the selected DataRow array in the entity's rows field. The rows still belong to
        /// their source DataTable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetResultRows(object entity, object rows) => ((KYJ_Result_Analysis_Entity)entity).rows = (System.Data.DataRow[])rows;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetResultId(object entity) => ((KYJ_Result_Analysis_Entity)entity).id;
        /// <summary>
        /// Sets the element's vertical scroll offset in pixels. A value of 0 scrolls it back to the
        /// top.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetScrollTop(object element, int value) => ((System.Windows.Forms.HtmlElement)element).ScrollTop = value;
        /// <summary>
        /// The items argument must be a List of KYJ_Result_Analysis_Item, not just any enumerable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetResultItemCount(object items) => ((System.Collections.Generic.List<KYJ_Result_Analysis_Item>)items).Count;
        /// <summary>
        /// Returns whatever rows array was last assigned through SetResultRows, or null if it has
        /// never been set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetResultRows(object entity) => ((KYJ_Result_Analysis_Entity)entity).rows;
    }
}
