using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using SolteTro.LR;
using CRM.SQLiteDataHelper;
using CRM.Manage;
using CRM.Manage.UC;
using CRM.Common;
using CRM.Models;
using System.Reflection;
using FuncType = WeiXin.Models.FuncType;
using System.Xml.Serialization;
using Microsoft.VisualBasic;
using CRM;
using System.Text.RegularExpressions;
using System.Collections;
namespace CRM.Manage
{
	/// <summary>
	/// 用户主界面
	/// </summary>
	public partial class CRMMain : Form
	{
		/// <summary>
		/// Marked NoInlining like every helper here, so the JIT keeps each one as a separate call
		/// and frame instead of folding its body into the caller. The result is a constant, but the
		/// compiler cannot fold it at the call site.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue() => true;

		/// <summary>
		/// The constant-false twin of AlwaysTrue. A branch that tests it still compiles, but the
		/// JIT cannot remove it as dead code.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse() => false;

		/// <summary>
		/// Every helper takes object and casts inside. A wrong type throws InvalidCastException at
		/// the cast. A null argument passes the cast and then throws NullReferenceException on the
		/// member access. Document stays null until the control has loaded a page.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWebBrowserDocument(object a) => ((WebBrowser)a).Document;

		/// <summary>
		/// Body can be null while the document is still loading or has no body element, so callers
		/// must check before passing the result on.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHtmlDocumentBody(object a) => ((HtmlDocument)a).Body;

		/// <summary>
		/// Compares with the HtmlElement != operator rather than object reference inequality, so
		/// two wrappers of the same DOM node count as equal.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsHtmlElementNotEqual(object a, object b) => ((HtmlElement)a) != ((HtmlElement)b);

		/// <summary>
		/// Returns the markup as a string boxed as object. Callers cast it back before feeding it
		/// to the regex helpers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHtmlElementInnerHtml(object a) => ((HtmlElement)a).InnerHtml;

		/// <summary>
		/// Takes an integer key for ResourceHost.ResourceLookup and returns whatever object is
		/// stored under it. The caller casts the result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetStoredValue(int a) => ResourceHost.ResourceLookup.GetValue(a);

		/// <summary>
		/// Uses Regex.Replace with default options, so matching is case-sensitive. A null input or
		/// pattern throws ArgumentNullException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object RegexReplace(object a, object b, object c) => Regex.Replace((string)a, (string)b, (string)c);

		/// <summary>
		/// Same as RegexReplace but passes the given RegexOptions through, for example IgnoreCase
		/// or Singleline.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object RegexReplaceWithOptions(object a, object b, object c, RegexOptions d) => Regex.Replace((string)a, (string)b, (string)c, d);

		/// <summary>
		/// Writing InnerHtml makes the browser re-parse the element, so any handlers attached to
		/// its old children are lost.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetHtmlElementInnerHtml(object a, object b) => ((HtmlElement)a).InnerHtml = (string)b;

		/// <summary>
		/// ScrollTop is set in pixels. Values past the scrollable range are clamped by the browser.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetHtmlElementScrollTop(object a, int b) => ((HtmlElement)a).ScrollTop = b;

		/// <summary>
		/// Tag holds any object. Later code that reads it back must cast to the same type that was
		/// stored here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlTag(object a, object b) => ((Control)a).Tag = b;

		/// <summary>
		/// Runs RuntimeSupport.Bootstrap.Preload, which has no arguments and returns nothing. Any
		/// exception it throws reaches the caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RunDataInitialization() => RuntimeSupport.Bootstrap.Preload();

		/// <summary>
		/// Returns the result of Access.BrowserStartupHelper.CreateFallbackFont as object.
		/// SetControlFont casts such values to Font.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object LoadSessionData() => Access.BrowserStartupHelper.CreateFallbackFont();

		/// <summary>
		/// The cast is to Font, so the value passed must be a Font or null. Child controls that
		/// have no font of their own pick up the change through ambient inheritance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlFont(object a, object b) => ((Control)a).Font = (Font)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlVisibility(object a, bool b) => ((Control)a).Visible = b;

		/// <summary>
		/// ToolStripItem.Visible only takes effect on screen when the owning strip is shown too.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemVisibility(object a, bool b) => ((ToolStripItem)a).Visible = b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemLabel(object a, object b) => ((ToolStripItem)a).Text = (string)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolTipTitle(object a, object b) => ((ToolTip)a).ToolTipTitle = (string)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolTipIcon(object a, ToolTipIcon b) => ((ToolTip)a).ToolTipIcon = b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolTipAnimation(object a, bool b) => ((ToolTip)a).UseAnimation = b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetImageListImages(object a) => ((ImageList)a).Images;

		/// <summary>
		/// Indexing outside 0 to Count - 1 throws ArgumentOutOfRangeException. Check the index
		/// against GetImageListCount first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetImageListImageAt(object a, int b) => ((ImageList.ImageCollection)a)[b];

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemImage(object a, object b) => ((ToolStripItem)a).Image = (Image)b;

		/// <summary>
		/// Adds a handler with += and never removes it. Calling this twice on the same strip makes
		/// every click fire the handler twice.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddToolStripItemClickHandler(object a, object b) => ((ToolStrip)a).ItemClicked += (ToolStripItemClickedEventHandler)b;

		/// <summary>
		/// Like AddToolStripItemClickHandler, repeated calls stack duplicate handlers on the same
		/// drop-down item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddDropDownItemClickHandler(object a, object b) => ((ToolStripDropDownItem)a).DropDownItemClicked += (ToolStripItemClickedEventHandler)b;

		/// <summary>
		/// Repeated calls stack handlers the same way. Each Tick runs on the UI thread of a Windows
		/// Forms Timer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddTimerTickHandler(object a, object b) => ((Timer)a).Tick += (EventHandler)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddFormClosingHandler(object a, object b) => ((Form)a).FormClosing += (FormClosingEventHandler)b;

		/// <summary>
		/// RunWorkerAsync throws InvalidOperationException if the worker is still busy, so a second
		/// start must wait for RunWorkerCompleted.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RunBackgroundWorker(object a) => ((BackgroundWorker)a).RunWorkerAsync();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetFuncFlag(object a) => ((FuncConfig)a).IsFunc;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFuncCode(object a) => ((FuncConfig)a).Code;

		/// <summary>
		/// Count of a List&lt;FuncConfig&gt;. It is zero for an empty list, and the cast fails for
		/// any other collection type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetFuncConfigCount(object a) => ((List<FuncConfig>)a).Count;

		/// <summary>
		/// Counts the Dictionary entries keyed by string. Keys are unique, so a duplicate code
		/// cannot add a second entry.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetFuncConfigDictionaryCount(object a) => ((Dictionary<string, FuncConfig>)a).Count;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetToolStripItems(object a) => ((ToolStrip)a).Items;

		/// <summary>
		/// Clear removes the items from the collection but does not dispose them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearToolStripItems(object a) => ((ToolStripItemCollection)a).Clear();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetFuncIconIndex(object a) => ((FuncConfig)a).IconIndex;

		/// <summary>
		/// Used to check an icon index before reading it. Valid indexes are 0 to Count - 1, for
		/// example 0 to 9 when there are 10 images.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetImageListCount(object a) => ((ImageList.ImageCollection)a).Count;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemTag(object a, object b) => ((ToolStripItem)a).Tag = b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemImageScaling(object a, ToolStripItemImageScaling b) => ((ToolStripItem)a).ImageScaling = b;

		/// <summary>
		/// Magenta is paired with SetToolStripItemTransparentColor, so magenta pixels in an item
		/// image are drawn as transparent.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Color GetMagentaColor() => Color.Magenta;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemTransparentColor(object a, Color b) => ((ToolStripItem)a).ImageTransparentColor = b;

		/// <summary>
		/// string.Concat treats a null argument as empty: Concat("a", null) gives "a".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object a, object b) => string.Concat((string)a, (string)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemName(object a, object b) => ((ToolStripItem)a).Name = (string)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemSize(object a, Size b) => ((ToolStripItem)a).Size = b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFuncName(object a) => ((FuncConfig)a).Name;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemTextDirection(object a, ToolStripTextDirection b) => ((ToolStripItem)a).TextDirection = b;

		/// <summary>
		/// True for both null and "", so a missing value and an empty one are handled the same way.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsStringNullOrEmpty(object a) => string.IsNullOrEmpty((string)a);

		/// <summary>
		/// Reads Global.IsAdmin directly, so the result follows whatever that field holds at the
		/// moment of the call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsRunningAsAdmin() => Global.IsAdmin;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFuncCode(object a, object b) => ((FuncConfig)a).Code = (string)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFuncComment(object a, object b) => ((FuncConfig)a).Comment = (string)b;

		/// <summary>
		/// Stores the DateTime as given, with no conversion between local time and UTC.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFuncCreateTime(object a, DateTime value) => ((FuncConfig)a).CreateTime = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFuncNamespace(object a, object b) => ((FuncConfig)a).FuncNamespace = (string)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFuncType(object a, FuncType value) => ((FuncConfig)a).FuncType = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFuncIconIndex(object a, int value) => ((FuncConfig)a).IconIndex = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFuncId(object a, int value) => ((FuncConfig)a).ID = value;

		/// <summary>
		/// Stored as given with no check against CreateTime, so an end time earlier than the create
		/// time is accepted.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFuncImpowerEndTime(object a, DateTime value) => ((FuncConfig)a).ImpowerEndTime = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFuncIsFunc(object a, bool value) => ((FuncConfig)a).IsFunc = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFuncModuleName(object a, object b) => ((FuncConfig)a).ModuleName = (string)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFuncName(object a, object b) => ((FuncConfig)a).Name = (string)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFuncOrderNumber(object a, int value) => ((FuncConfig)a).OrderNumber = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFuncPermissionUserList(object a, object b) => ((FuncConfig)a).PermissionUserList = (string)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFuncStatus(object a, bool value) => ((FuncConfig)a).Status = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFuncVersion(object a, object b) => ((FuncConfig)a).Version = (string)b;

		/// <summary>
		/// Whatever is stored in Result reaches RunWorkerCompleted as
		/// RunWorkerCompletedEventArgs.Result. This must be set inside DoWork.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetDoWorkResult(object a, object b) => ((DoWorkEventArgs)a).Result = b;

		/// <summary>
		/// Passes the exception to DebugLogger.debug. Nothing is shown to the user here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void LogException(object a) => DebugLogger.debug((Exception)a);

		/// <summary>
		/// Check Cancelled and Error before reading Result, because reading Result after a cancel
		/// or failure throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsAsyncCancelled(object a) => ((AsyncCompletedEventArgs)a).Cancelled;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAsyncError(object a) => ((AsyncCompletedEventArgs)a).Error;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object a) => ((Exception)a).Message;

		/// <summary>
		/// MessageBox.Show without an owner window, so the box may not be centred on the main
		/// window.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object a) => MessageBox.Show((string)a);

		/// <summary>
		/// Reading Result throws TargetInvocationException when DoWork failed, and throws
		/// InvalidOperationException when the work was cancelled.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWorkerCompletedResult(object a) => ((RunWorkerCompletedEventArgs)a).Result;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDefaultSettings() => ApiFacade.SessionProvider.GetDefaultSettings();

		/// <summary>
		/// Returns the index at which the item was added. Adding an item moves it away from any
		/// strip that already owned it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int AddToolStripItem(object a, object b) => ((ToolStripItemCollection)a).Add((ToolStripItem)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetToolButtonCount(object a) => ((List<ToolStripButton>)a).Count;

		/// <summary>
		/// The flag is set through the ISyncDataBase interface, so any implementation can be passed
		/// here. It must be set before the sync runs to take effect.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetSyncAllDataBase(object a, bool value) => ((ISyncDataBase)a).SyncAllDataBase = value;

		/// <summary>
		/// Runs SyncDownloadData synchronously on the calling thread. Call it from a background
		/// worker to keep the window responsive.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RunDownloadSync(object a) => ((SyncCRMDataBase)a).SyncDownloadData();

		/// <summary>
		/// Start has no effect if the timer is already running.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void StartTimer(object a) => ((Timer)a).Start();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetButtonImage(object a, object b) => ((ButtonBase)a).Image = (Image)b;

		/// <summary>
		/// Refreshes the view of a UCEditBase. Any other control type fails the cast.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RefreshUCDataView(object a) => ((UCEditBase)a).RefreshDataView();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPublicData() => PublicData.Instance;

		/// <summary>
		/// Splits on each of the given characters. Adjacent separators produce empty entries, for
		/// example "a,,b" split on ',' gives "a", "", "b".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object SplitString(object a, object b) => ((string)a).Split((char[])b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSystemInfo() => DataHelpers.AccountDataHelper.LocalizedString424868();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSystemConfig() => DataHelpers.AccountDataHelper.LocalizedString424848();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetControlFont(object a) => ((Control)a).Font;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFontName(object a) => ((Font)a).Name;

		/// <summary>
		/// Concatenates the array elements in order and treats null elements as empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatStringArray(object a) => string.Concat((string[])a);

		/// <summary>
		/// Setting DocumentText loads the page asynchronously. Document and Body are not ready
		/// until DocumentCompleted fires.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetWebBrowserDocumentText(object a, object b) => ((WebBrowser)a).DocumentText = (string)b;

		/// <summary>
		/// Ordinal comparison that accepts nulls: null == null is true.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object a, object b) => ((string)a) == ((string)b);

		/// <summary>
		/// Returns the bool from Access.BrowserStartupHelper.MinimizeMatchingForms for the given
		/// argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsPermitted(object a) => Access.BrowserStartupHelper.MinimizeMatchingForms(a);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisplayControl(object a) => ((Control)a).Show();

		/// <summary>
		/// Equals is an instance call, so a null first argument throws NullReferenceException,
		/// while a null second argument just returns false.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsStringValueEqual(object a, object b) => ((string)a).Equals((string)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetArrangedElementCount(object a) => ((System.Windows.Forms.Layout.ArrangedElementCollection)a).Count;

		/// <summary>
		/// The enumerator must be advanced with MoveEnumeratorNext before GetEnumeratorCurrent
		/// gives an element.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetArrangedElementEnumerator(object a) => ((System.Windows.Forms.Layout.ArrangedElementCollection)a).GetEnumerator();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object a) => ((IEnumerator)a).Current;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetToolStripItemTag(object a) => ((ToolStripItem)a).Tag;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolButtonChecked(object a, bool b) => ((ToolStripButton)a).Checked = b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFuncModuleName(object a) => ((FuncConfig)a).ModuleName;

		/// <summary>
		/// string.Format with a single argument, so the format string may only reference {0}. Using
		/// {1} throws FormatException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object FormatString(object a, object b) => string.Format((string)a, b);

		/// <summary>
		/// Returns false rather than throwing for null, invalid paths or paths the process cannot
		/// access.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool FileExists(object a) => File.Exists((string)a);

		/// <summary>
		/// Assembly.LoadFrom loads into the load-from context and cannot be unloaded for the life
		/// of the process. A missing file throws FileNotFoundException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object LoadAssemblyFrom(object a) => Assembly.LoadFrom((string)a);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFuncNamespace(object a) => ((FuncConfig)a).FuncNamespace;

		/// <summary>
		/// CreateInstance needs the full type name including the namespace. It returns null if the
		/// type is not found and throws if there is no public parameterless constructor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateInstanceByName(object a, object b) => ((Assembly)a).CreateInstance((string)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatThreeStrings(object a, object b, object c) => string.Concat((string)a, (string)b, (string)c);

		/// <summary>
		/// Shows the message with a caption, buttons and icon. The returned DialogResult tells the
		/// caller which button was pressed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageBox(object a, object b, MessageBoxButtons c, MessageBoxIcon d) => MessageBox.Show((string)a, (string)b, c, d);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetExecutingAssembly() => Assembly.GetExecutingAssembly();

		/// <summary>
		/// Setting Parent removes the control from its previous parent's Controls collection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlParent(object a, object b) => ((Control)a).Parent = (Control)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool MoveEnumeratorNext(object a) => ((IEnumerator)a).MoveNext();

		/// <summary>
		/// Dispose the enumerator or other disposable once iteration or use ends. A null argument
		/// throws NullReferenceException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object a) => ((IDisposable)a).Dispose();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlLabel(object a, object b) => ((Control)a).Text = (string)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFuncComment(object a) => ((FuncConfig)a).Comment;

		/// <summary>
		/// ToLower uses the current culture, so the result can differ between locales, for example
		/// with Turkish dotted and dotless i.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ToLowerString(object a) => ((string)a).ToLower();

		/// <summary>
		/// StartsWith with a single string argument compares using the current culture and is
		/// case-sensitive.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StringStartsWith(object a, object b) => ((string)a).StartsWith((string)b);

		/// <summary>
		/// Navigate returns at once and the page loads asynchronously.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void NavigateWebBrowser(object a, object b) => ((WebBrowser)a).Navigate((string)b);

		/// <summary>
		/// Collapsing Panel1 gives the whole container to Panel2. Setting it back to false restores
		/// the previous split.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetSplitPanel1Collapsed(object a, bool b) => ((SplitContainer)a).Panel1Collapsed = b;
	}
}
