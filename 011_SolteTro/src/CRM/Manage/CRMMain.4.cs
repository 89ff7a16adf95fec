/*
 * Gives the main form a set of static one-line helpers that take loosely typed object arguments,
 * cast them to the concrete Windows Forms, MSHTML or application type, and do exactly one property
 * read, property write, event subscription or method call. None of them keeps state or checks its
 * input. A wrong runtime type throws InvalidCastException, and a null argument usually fails with
 * NullReferenceException on the member access. Taken together they cover building the form's
 * layout (split panels, tool strips, image lists, buttons, embedded browser), reading clicks on
 * browser links, and shutting down timers and background work.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using mshtml;

namespace CRM.Manage
{
	public partial class CRMMain : Form
	{
		/// <summary>
		/// Returns the live collection, not a snapshot, so ClearControls and AddControl on the
		/// result change the control itself; GetControls has the same body.
		/// </summary>
		internal static object GetControlCollection(object control)
		{
			return ((Control)control).Controls;
		}

		internal static void ClearControls(object collection)
		{
			((Control.ControlCollection)collection).Clear();
		}

		internal static void AddControl(object collection, object control)
		{
			((Control.ControlCollection)collection).Add((Control)control);
		}

		internal static void SetPanel2Collapsed(object splitContainer, bool value)
		{
			((SplitContainer)splitContainer).Panel2Collapsed = value;
		}

		internal static object GetToolStripItemText(object item)
		{
			return ((ToolStripItem)item).Text;
		}

		/// <summary>
		/// A null string casts to null and then fails on Trim with NullReferenceException.
		/// </summary>
		internal static object TrimString(object value)
		{
			return ((string)value).Trim();
		}

		internal static bool GetPanel2Collapsed(object splitContainer)
		{
			return ((SplitContainer)splitContainer).Panel2Collapsed;
		}

		internal static bool GetSyncAllDataBase(object syncDataBase)
		{
			return ((CRM.SQLiteDataHelper.ISyncDataBase)syncDataBase).SyncAllDataBase;
		}

		/// <summary>
		/// Convert.ToInt32 returns 0 for a null string, throws FormatException for text such as
		/// "12a" and OverflowException for values beyond Int32, for example "3000000000".
		/// </summary>
		internal static int ConvertToInt32(object value)
		{
			return Convert.ToInt32((string)value);
		}

		/// <summary>
		/// Duration is in milliseconds and the tip is placed relative to the given window, so
		/// window must be an IWin32Window such as a Control.
		/// </summary>
		internal static void ShowToolTip(object toolTip, object text, object window, int duration)
		{
			((ToolTip)toolTip).Show((string)text, (IWin32Window)window, duration);
		}

		internal static void SetToolTipText(object item, object text)
		{
			((ToolStripItem)item).ToolTipText = (string)text;
		}

		internal static bool GetSyncStatus(object syncDataBase)
		{
			return ((CRM.SQLiteDataHelper.ISyncDataBase)syncDataBase).SyncStatus;
		}

		internal static object GetCacheDbContext()
		{
			return DataEntitysManage.CacheCRMBaseDbContext;
		}

		/// <summary>
		/// Blocks the caller until the form closes, then returns how it was closed, for example
		/// DialogResult.OK.
		/// </summary>
		internal static DialogResult ShowFormDialog(object form)
		{
			return ((Form)form).ShowDialog();
		}

		internal static object GetControlTag(object control)
		{
			return ((Control)control).Tag;
		}

		/// <summary>
		/// Removal only takes effect for a delegate equal to one added through AddHtmlElementClick
		/// (same method and target); otherwise nothing changes and no error is raised.
		/// </summary>
		internal static void RemoveHtmlElementClick(object element, object handler)
		{
			((HtmlElement)element).Click -= (HtmlElementEventHandler)handler;
		}

		internal static void AddHtmlElementClick(object element, object handler)
		{
			((HtmlElement)element).Click += (HtmlElementEventHandler)handler;
		}

		/// <summary>
		/// Casting both sides makes == bind to HtmlElement's own equality operator instead of
		/// comparing object references.
		/// </summary>
		internal static bool HtmlElementsEqual(object left, object right)
		{
			return (HtmlElement)left == (HtmlElement)right;
		}

		/// <summary>
		/// Together with GetActiveElement and GetAnchorHref this forms a chain: managed
		/// HtmlDocument to its COM DOM object, then its focused element, then that element's href.
		/// Each cast to an MSHTML interface fails with InvalidCastException if the COM object does
		/// not implement it, for example when the active element is not an anchor.
		/// </summary>
		internal static object GetDomDocument(object document)
		{
			return ((HtmlDocument)document).DomDocument;
		}

		internal static object GetActiveElement(object document)
		{
			return ((IHTMLDocument2)document).activeElement;
		}

		internal static object GetAnchorHref(object anchor)
		{
			return ((IHTMLAnchorElement)anchor).href;
		}

		/// <summary>
		/// The string casts make != an ordinal value comparison; with object operands it would
		/// compare references.
		/// </summary>
		internal static bool StringsNotEqual(object left, object right)
		{
			return (string)left != (string)right;
		}

		/// <summary>
		/// The result of BrowserStartupHelper.TryConfigureHandler is passed back unchanged.
		/// </summary>
		internal static bool IsValueAccepted(object value)
		{
			return Access.BrowserStartupHelper.TryConfigureHandler(value);
		}

		/// <summary>
		/// The value is handed back to the browser as the DOM event's return value; false is the
		/// usual way to stop the element's default action, such as following a link.
		/// </summary>
		internal static void SetReturnValue(object args, bool value)
		{
			((HtmlElementEventArgs)args).ReturnValue = value;
		}

		internal static object GetClickedItem(object args)
		{
			return ((ToolStripItemClickedEventArgs)args).ClickedItem;
		}

		internal static object GetToolStripItemName(object item)
		{
			return ((ToolStripItem)item).Name;
		}

		/// <summary>
		/// Whatever Check_String returns is passed back as object, with no cast.
		/// </summary>
		internal static object ValidateString(object value)
		{
			return SolteTro.CheckData.Check_String(value);
		}

		/// <summary>
		/// With these usings Timer resolves to System.Windows.Forms.Timer, whose Stop only prevents
		/// further Tick events.
		/// </summary>
		internal static void StopTimer(object timer)
		{
			((Timer)timer).Stop();
		}

		/// <summary>
		/// CancelAsync only sets CancellationPending; the DoWork handler must poll it, and it
		/// throws InvalidOperationException when WorkerSupportsCancellation is false.
		/// </summary>
		internal static void CancelWorker(object worker)
		{
			((BackgroundWorker)worker).CancelAsync();
		}

		/// <summary>
		/// On a FormClosing or similar CancelEventArgs, true stops the pending operation.
		/// </summary>
		internal static void SetCancel(object args, bool value)
		{
			((CancelEventArgs)args).Cancel = value;
		}

		/// <summary>
		/// Dispose(bool) is protected, so it can only be reached from inside CRMMain, which is why
		/// the cast targets CRMMain and not Form.
		/// </summary>
		internal static void DisposeForm(object form, bool disposing)
		{
			((CRMMain)form).Dispose(disposing);
		}

		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// Every SuspendLayout must be matched by a later ResumeLayout on the same control, or
		/// layout stays suspended; SuspendChildLayout does the same thing.
		/// </summary>
		internal static void SuspendControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		internal static object GetPanel1(object splitContainer)
		{
			return ((SplitContainer)splitContainer).Panel1;
		}

		internal static object GetPanel2(object splitContainer)
		{
			return ((SplitContainer)splitContainer).Panel2;
		}

		internal static void SuspendChildLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		internal static void SetGripStyle(object toolStrip, ToolStripGripStyle value)
		{
			((ToolStrip)toolStrip).GripStyle = value;
		}

		/// <summary>
		/// Array covariance lets a ToolStripMenuItem[] pass the ToolStripItem[] cast; an object[]
		/// does not.
		/// </summary>
		internal static void AddToolStripItems(object collection, object items)
		{
			((ToolStripItemCollection)collection).AddRange((ToolStripItem[])items);
		}

		internal static void SetLocation(object control, Point value)
		{
			((Control)control).Location = value;
		}

		internal static void SetControlName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		internal static void SetSize(object control, Size value)
		{
			((Control)control).Size = value;
		}

		internal static void SetTabIndex(object control, int value)
		{
			((Control)control).TabIndex = value;
		}

		internal static object GetDropDownItems(object item)
		{
			return ((ToolStripDropDownItem)item).DropDownItems;
		}

		/// <summary>
		/// ResourceManager.GetObject returns null when no resource has that name, so the caller's
		/// next cast sees null instead of an exception.
		/// </summary>
		internal static object GetResourceObject(object resources, object name)
		{
			return ((ResourceManager)resources).GetObject((string)name);
		}

		internal static void SetAlignment(object item, ToolStripItemAlignment value)
		{
			((ToolStripItem)item).Alignment = value;
		}

		internal static Color GetBlueColor()
		{
			return Color.Blue;
		}

		internal static void SetForeColor(object item, Color value)
		{
			((ToolStripItem)item).ForeColor = value;
		}

		/// <summary>
		/// The stream replaces every image in the list; SetImageKeyName then names images by their
		/// index in that stream.
		/// </summary>
		internal static void SetImageStream(object imageList, object stream)
		{
			((ImageList)imageList).ImageStream = (ImageListStreamer)stream;
		}

		internal static Color GetTransparentColor()
		{
			return Color.Transparent;
		}

		internal static void SetTransparentColor(object imageList, Color value)
		{
			((ImageList)imageList).TransparentColor = value;
		}

		internal static void SetImageKeyName(object images, int index, object name)
		{
			((ImageList.ImageCollection)images).SetKeyName(index, (string)name);
		}

		internal static void SetImageScalingSize(object toolStrip, Size value)
		{
			((ToolStrip)toolStrip).ImageScalingSize = value;
		}

		internal static void SetBorderStyle(object splitContainer, BorderStyle value)
		{
			((SplitContainer)splitContainer).BorderStyle = value;
		}

		internal static void SetDock(object splitContainer, DockStyle value)
		{
			((SplitContainer)splitContainer).Dock = value;
		}

		internal static void SetFixedPanel(object splitContainer, FixedPanel value)
		{
			((SplitContainer)splitContainer).FixedPanel = value;
		}

		internal static void SetOrientation(object splitContainer, Orientation value)
		{
			((SplitContainer)splitContainer).Orientation = value;
		}

		/// <summary>
		/// SplitterDistance throws ArgumentOutOfRangeException if the value falls outside the space
		/// left by the panels' minimum sizes, so it belongs after the container's size and
		/// orientation are set.
		/// </summary>
		internal static void SetSplitterDistance(object splitContainer, int value)
		{
			((SplitContainer)splitContainer).SplitterDistance = value;
		}

		internal static void SetSplitterWidth(object splitContainer, int value)
		{
			((SplitContainer)splitContainer).SplitterWidth = value;
		}

		internal static void SetControlDock(object control, DockStyle value)
		{
			((Control)control).Dock = value;
		}

		internal static Color GetBlackColor()
		{
			return Color.Black;
		}

		internal static void SetControlForeColor(object control, Color value)
		{
			((Control)control).ForeColor = value;
		}

		/// <summary>
		/// These button setters cast to ButtonBase, so they accept Button, CheckBox or RadioButton;
		/// ImageIndex picks from whichever ImageList the button holds.
		/// </summary>
		internal static void SetImageAlign(object button, ContentAlignment value)
		{
			((ButtonBase)button).ImageAlign = value;
		}

		internal static void SetImageIndex(object button, int value)
		{
			((ButtonBase)button).ImageIndex = value;
		}

		internal static void SetImageList(object button, object imageList)
		{
			((ButtonBase)button).ImageList = (ImageList)imageList;
		}

		internal static void SetTextImageRelation(object button, TextImageRelation value)
		{
			((ButtonBase)button).TextImageRelation = value;
		}

		internal static void SetUseVisualStyleBackColor(object button, bool value)
		{
			((ButtonBase)button).UseVisualStyleBackColor = value;
		}

		internal static void SetAllowNavigation(object browser, bool value)
		{
			((WebBrowser)browser).AllowNavigation = value;
		}

		internal static void SetAllowWebBrowserDrop(object browser, bool value)
		{
			((WebBrowser)browser).AllowWebBrowserDrop = value;
		}

		internal static void SetAnchor(object control, AnchorStyles value)
		{
			((Control)control).Anchor = value;
		}

		/// <summary>
		/// Plain assignment replaces any delegate already stored on the browser rather than adding
		/// to it.
		/// </summary>
		internal static void SetFnCheckBlockEnter(object browser, object handler)
		{
			((SolteTro.LR.MyWebBrowser)browser).FnCheckBlockEnter = (SolteTro.LR.MyWebBrowser.CheckBlockEnter)handler;
		}

		internal static void SetIsWebBrowserContextMenuEnabled(object browser, bool value)
		{
			((WebBrowser)browser).IsWebBrowserContextMenuEnabled = value;
		}

		internal static void SetMinimumSize(object control, Size value)
		{
			((Control)control).MinimumSize = value;
		}

		internal static void SetScriptErrorsSuppressed(object browser, bool value)
		{
			((WebBrowser)browser).ScriptErrorsSuppressed = value;
		}

		internal static void SetMargin(object control, Padding value)
		{
			((Control)control).Margin = value;
		}

		internal static void SetPadding(object control, Padding value)
		{
			((Control)control).Padding = value;
		}

		/// <summary>
		/// These handlers run on a worker thread for DoWork and, normally, back on the UI thread
		/// for RunWorkerCompleted.
		/// </summary>
		internal static void AddDoWorkHandler(object worker, object handler)
		{
			((BackgroundWorker)worker).DoWork += (DoWorkEventHandler)handler;
		}

		internal static void AddRunWorkerCompletedHandler(object worker, object handler)
		{
			((BackgroundWorker)worker).RunWorkerCompleted += (RunWorkerCompletedEventHandler)handler;
		}

		/// <summary>
		/// The cast is to ContainerControl, so a plain Control such as a Panel throws here.
		/// </summary>
		internal static void SetAutoScaleMode(object control, AutoScaleMode value)
		{
			((ContainerControl)control).AutoScaleMode = value;
		}

		internal static Color GetWhiteColor()
		{
			return Color.White;
		}

		internal static void SetBackColor(object control, Color value)
		{
			((Control)control).BackColor = value;
		}

		internal static void SetClientSize(object form, Size value)
		{
			((Form)form).ClientSize = value;
		}

		internal static object GetControls(object control)
		{
			return ((Control)control).Controls;
		}

		internal static void SetIcon(object form, object icon)
		{
			((Form)form).Icon = (Icon)icon;
		}

		/// <summary>
		/// Same body as SetControlName.
		/// </summary>
		internal static void SetControlIdentifier(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		internal static void SetStartPosition(object form, FormStartPosition value)
		{
			((Form)form).StartPosition = value;
		}

		internal static void SetWindowState(object form, FormWindowState value)
		{
			((Form)form).WindowState = value;
		}

		/// <summary>
		/// Passing false resumes without an immediate layout, which the designer pattern follows
		/// with PerformControlLayout on the parent.
		/// </summary>
		internal static void ResumeControlLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void PerformControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}

		/// <summary>
		/// Calls ResumeLayout right away exactly like ResumeControlLayout; PerformLayoutDeferred
		/// likewise performs layout immediately.
		/// </summary>
		internal static void ResumeLayoutDeferred(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void PerformLayoutDeferred(object control)
		{
			((Control)control).PerformLayout();
		}
	}
}
