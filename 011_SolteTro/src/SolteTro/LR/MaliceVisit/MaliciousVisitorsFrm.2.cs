/*
 * Handles the form's embedded browser and its link clicks, and adds static wrappers that cast an
 * object argument to a WinForms, data or browser type and set, read or subscribe one member.
 * OnDocumentCompleted writes any pending content into the page body and subscribes
 * HandleAnchorClick to body clicks. HandleAnchorClick reads the focused anchor, checks the
 * operator's permission flags from PublicData for some link names, and may open IPAddFrm
 * pre-filled with text from the page. Each wrapper throws InvalidCastException if its argument is
 * not of the expected type.
 */
using SolteTro.LR.Dialog;
using mshtml;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.MaliceVisit
{
    public partial class MaliciousVisitorsFrm : Form
    {
        /// <summary>
        /// Runs after each page load. A pending value is taken from the browser's tag, applied to
        /// the body, then cleared, so it is applied only on the first completion after it is set.
        /// </summary>
        private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (GetControlTag(this.webBrowser) != null)
            {
                SetElementHtml(GetDocumentBody(GetBrowserDocument(this.webBrowser)), GetControlTag(this.webBrowser).ToString());
                // Clearing the tag keeps later completions, such as ones caused by navigation,
                // from writing the same content again.
                SetControlTag(this.webBrowser, null);
            }
            // The handler is removed before it is added, so repeated completions on the same body
            // do not stack several HandleAnchorClick subscriptions and run the click logic more
            // than once.
            RemoveClickHandler(GetDocumentBody(GetBrowserDocument(this.webBrowser)), new HtmlElementEventHandler(this.HandleAnchorClick));
            AddClickHandler(GetDocumentBody(GetBrowserDocument(this.webBrowser)), new HtmlElementEventHandler(this.HandleAnchorClick));
        }

        /// <summary>
        /// Works from the document's active element, not from the event's own element, so a click
        /// counts only when the focused element is an anchor. Any exception is shown to the user as
        /// a message instead of propagating.
        /// </summary>
        private void HandleAnchorClick(object sender, HtmlElementEventArgs e)
        {
            try
            {
                // If the page has no body yet, there is nothing to inspect and the return value is
                // left unchanged.
                if (AreSameElement(GetDocumentBody(GetBrowserDocument(this.webBrowser)), null))
                    return;
                IHTMLDocument2 document2 = GetDomDocument(GetBrowserDocument(this.webBrowser)) as IHTMLDocument2;
                IHTMLAnchorElement htmlAnchorElement = GetActiveElement(document2) as IHTMLAnchorElement;
                // Clicks on anything other than an anchor get false as their return value and skip
                // all link handling.
                if (htmlAnchorElement == null)
                {
                    SetReturnValue(e, false);
                    return;
                }
                // The permission and IsAllowed branch runs only when the href differs from
                // resource string 105030.
                if (IsStringDifferent(GetAnchorHref(htmlAnchorElement), GetResourceString(105030)))
                {
                    // The flag check is case-insensitive because both strings are lowercased
                    // before the Contains test. For example, the name "xFlagY" with the flag
                    // "flag" matches and goes to the permission check. An empty name or an empty
                    // flag skips the check.
                    if (IsNullOrEmptyText(GetAnchorName(htmlAnchorElement))
                        || IsNullOrEmptyText(PublicData.BaiduLingYinCallBackUrlNameFlagForHistory)
                        || !ContainsText(ToLowerText(GetAnchorName(htmlAnchorElement)), ToLowerText(PublicData.BaiduLingYinCallBackUrlNameFlagForHistory)))
                    {
                        // The result of IsAllowed is not used.
                        IsAllowed(GetAnchorHref(htmlAnchorElement));
                    }
                    else
                    {
                        // quanxianint holds the operator's permission bits. The k54 bit is tested
                        // with a bitwise AND, so any other bits set in the value do not matter.
                        SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                        // Admins pass no matter what bits they hold. Other users need the k54 bit,
                        // and without it they get the session-state message and IsAllowed is not
                        // called.
                        if (!IsUserAdmin(GetPublicData()) && (operatorkind & SetOperatorFrm.operatorkind.k54) == 0)
                            ShowMessage(GetSessionState());
                        else
                            IsAllowed(GetAnchorHref(htmlAnchorElement));
                    }
                }
                // The third argument to CompareStrings makes the name match case-insensitive. The
                // branch also needs the current context text to equal resource string 0.
                if (GetAnchorName(htmlAnchorElement) != null
                    && CompareStrings(GetAnchorName(htmlAnchorElement), GetResourceString(108072), true) == 0
                    && AreStringsEqual(GetContextText(GetCurrentContext()), GetResourceString(0)))
                {
                    // Finds the page element whose id is resource string 108094. If it is missing
                    // or has empty text, no dialog opens.
                    HtmlElement htmlElement = (HtmlElement)FindElementById(GetBrowserDocument(this.webBrowser), GetResourceString(108094));
                    if (AreDifferentElements(htmlElement, null))
                    {
                        string text = (string)GetInnerText(htmlElement);
                        if (!IsNullOrEmptyText(text))
                        {
                            IPAddFrm frm = new IPAddFrm();
                            SetControlText(frm.textBox1, text);
                            SetControlText(frm.textBox2, "");
                            // The element's inner text goes into the first box and the second box
                            // is cleared before the dialog is shown.
                            ShowFormDialog(frm);
                        }
                    }
                }
                else if (GetAnchorName(htmlAnchorElement) != null && ContainsText(GetAnchorName(htmlAnchorElement), GetResourceString(108110)))
                {
                    // Removes every occurrence of the marker from the name and then splits the
                    // rest on underscores, dropping empty pieces.
                    string text = (string)ReplaceText(GetAnchorName(htmlAnchorElement), GetResourceString(108110), "");
                    if (!IsNullOrEmptyText(text))
                    {
                        string[] strArray = (string[])SplitText(text, new char[1] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                        // Needs at least two pieces. For example, "12_ab" gives ["12","ab"] and
                        // goes on to the permission check, while "12_" gives ["12"] and "_" gives
                        // nothing, so both skip it.
                        if (strArray.Length > 1)
                        {
                            SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                            if (!IsUserAdmin(GetPublicData()) && (operatorkind & SetOperatorFrm.operatorkind.k54) == 0)
                                ShowMessage(GetSessionState());
                        }
                    }
                }
                // Every path that finishes without an exception ends with false as the click's
                // return value, the same as the non-anchor case.
                SetReturnValue(e, false);
            }
            catch (Exception ex)
            {
                ShowMessage(GetExceptionMessage(ex));
            }
        }

        /// <summary>
        /// The helpers from here on take object arguments and cast them to the concrete type first.
        /// Passing the wrong type throws InvalidCastException.
        /// </summary>
        internal static void DisposeObject(object a) => ((IDisposable)a).Dispose();

        internal static void DisposeForm(object a, bool b) => ((Form)a).Dispose(b);

        internal static void BeginInitialization(object a) => ((ISupportInitialize)a).BeginInit();

        internal static void SuspendControlLayout(object a) => ((Control)a).SuspendLayout();

        internal static object GetPanel1(object a) => ((SplitContainer)a).Panel1;

        internal static object GetPanel2(object a) => ((SplitContainer)a).Panel2;

        internal static void SuspendLayoutOfControl(object a) => ((Control)a).SuspendLayout();

        /// <summary>
        /// Looks up a string by its integer id from ResourceHost.ResourceLookup. HandleAnchorClick
        /// uses these lookups for every link name, href and element id it compares against.
        /// </summary>
        internal static object GetResourceString(int a)
        {
            return ResourceHost.ResourceLookup.GetString(a);
        }

        internal static void SetDataMember(object a, object b) => ((BindingSource)a).DataMember = (string)b;

        internal static void SetDataSource(object a, object b) => ((BindingSource)a).DataSource = b;

        /// <summary>
        /// Subscribes with +=, so calling it twice on the same BindingSource with the same handler
        /// makes the handler run twice.
        /// </summary>
        internal static void AddCurrentChanged(object a, object b) => ((BindingSource)a).CurrentChanged += (EventHandler)b;

        internal static void SetDataSetName(object a, object b) => ((DataSet)a).DataSetName = (string)b;

        internal static void SetSchemaSerializationMode(object a, SchemaSerializationMode b) => ((DataSet)a).SchemaSerializationMode = b;

        internal static object GetToolStripItems(object a) => ((ToolStrip)a).Items;

        /// <summary>
        /// Expects a ToolStripItem[] array. Any other collection type fails the cast.
        /// </summary>
        internal static void AddToolStripItems(object a, object b) => ((ToolStripItemCollection)a).AddRange((ToolStripItem[])b);

        /// <summary>
        /// Applies the resources stored under the given name to the object, so the name passed in
        /// must match the stored resource name.
        /// </summary>
        internal static void ApplyResourcesTo(object a, object b, object c) => ((ComponentResourceManager)a).ApplyResources(b, (string)c);

        internal static void SetControlName(object a, object b) => ((Control)a).Name = (string)b;

        internal static void SetSizingGrip(object a, bool b) => ((StatusStrip)a).SizingGrip = b;

        internal static void SetToolStripItemName(object a, object b) => ((ToolStripItem)a).Name = (string)b;

        internal static void SetSpring(object a, bool b) => ((ToolStripStatusLabel)a).Spring = b;

        internal static void SetGroupBoxTabStop(object a, bool b) => ((GroupBox)a).TabStop = b;

        internal static void SetRadioButtonChecked(object a, bool b) => ((RadioButton)a).Checked = b;

        internal static void SetRadioButtonTabStop(object a, bool b) => ((RadioButton)a).TabStop = b;

        internal static void SetUseVisualStyleBackColor(object a, bool b) => ((ButtonBase)a).UseVisualStyleBackColor = b;

        internal static object GetControls(object a) => ((Control)a).Controls;

        internal static void AddControl(object a, object b) => ((Control.ControlCollection)a).Add((Control)b);

        internal static void SetAllowUserToAddRows(object a, bool b) => ((DataGridView)a).AllowUserToAddRows = b;

        internal static void SetAllowUserToDeleteRows(object a, bool b) => ((DataGridView)a).AllowUserToDeleteRows = b;

        internal static void SetAllowUserToOrderColumns(object a, bool b) => ((DataGridView)a).AllowUserToOrderColumns = b;

        internal static void SetAllowUserToResizeRows(object a, bool b) => ((DataGridView)a).AllowUserToResizeRows = b;

        internal static void SetAutoGenerateColumns(object a, bool b) => ((DataGridView)a).AutoGenerateColumns = b;

        internal static void SetColumnHeadersHeightSizeMode(object a, DataGridViewColumnHeadersHeightSizeMode b) => ((DataGridView)a).ColumnHeadersHeightSizeMode = b;

        internal static object GetColumns(object a) => ((DataGridView)a).Columns;

        internal static void AddColumnRange(object a, object b) => ((DataGridViewColumnCollection)a).AddRange((DataGridViewColumn[])b);

        internal static void SetGridDataSource(object a, object b) => ((DataGridView)a).DataSource = b;

        internal static void SetMultiSelect(object a, bool b) => ((DataGridView)a).MultiSelect = b;

        internal static void SetGridReadOnly(object a, bool b) => ((DataGridView)a).ReadOnly = b;

        internal static object GetRowTemplate(object a) => ((DataGridView)a).RowTemplate;

        internal static void SetRowHeight(object a, int b) => ((DataGridViewRow)a).Height = b;

        internal static void SetSelectionMode(object a, DataGridViewSelectionMode b) => ((DataGridView)a).SelectionMode = b;

        internal static void AddCellFormatting(object a, object b) => ((DataGridView)a).CellFormatting += (DataGridViewCellFormattingEventHandler)b;

        internal static void AddDataError(object a, object b) => ((DataGridView)a).DataError += (DataGridViewDataErrorEventHandler)b;

        internal static void SetDataPropertyName(object a, object b) => ((DataGridViewColumn)a).DataPropertyName = (string)b;

        internal static void SetColumnName(object a, object b) => ((DataGridViewColumn)a).Name = (string)b;

        internal static void SetBandReadOnly(object a, bool b) => ((DataGridViewBand)a).ReadOnly = b;

        internal static void SetSelectedIndex(object a, int b) => ((TabControl)a).SelectedIndex = b;

        internal static void AddSelectedIndexChanged(object a, object b) => ((TabControl)a).SelectedIndexChanged += (EventHandler)b;

        internal static void SetTabPageUseVisualStyleBackColor(object a, bool b) => ((TabPage)a).UseVisualStyleBackColor = b;

        internal static void SetAllowNavigation(object a, bool b) => ((WebBrowser)a).AllowNavigation = b;

        internal static void SetAllowWebBrowserDrop(object a, bool b) => ((WebBrowser)a).AllowWebBrowserDrop = b;

        /// <summary>
        /// The handler must already be a MyWebBrowser.CheckBlockEnter delegate. A lambda or a
        /// different delegate type stored as object fails the cast.
        /// </summary>
        internal static void SetFnCheckBlockEnter(object a, object b) => ((MyWebBrowser)a).FnCheckBlockEnter = (MyWebBrowser.CheckBlockEnter)b;

        internal static void SetIsWebBrowserContextMenuEnabled(object a, bool b) => ((WebBrowser)a).IsWebBrowserContextMenuEnabled = b;

        internal static void SetMinimumSize(object a, Size b) => ((Control)a).MinimumSize = b;

        internal static void SetScriptErrorsSuppressed(object a, bool b) => ((WebBrowser)a).ScriptErrorsSuppressed = b;

        /// <summary>
        /// This is the subscription that makes OnDocumentCompleted run after each page load.
        /// </summary>
        internal static void AddDocumentCompleted(object a, object b) => ((WebBrowser)a).DocumentCompleted += (WebBrowserDocumentCompletedEventHandler)b;

        internal static void AddClick(object a, object b) => ((Control)a).Click += (EventHandler)b;

        internal static void SetWorkerReportsProgress(object a, bool b) => ((BackgroundWorker)a).WorkerReportsProgress = b;

        internal static void SetWorkerSupportsCancellation(object a, bool b) => ((BackgroundWorker)a).WorkerSupportsCancellation = b;

        /// <summary>
        /// Each call adds another DoWork handler, so the worker runs every handler added.
        /// </summary>
        internal static void AddDoWork(object a, object b) => ((BackgroundWorker)a).DoWork += (DoWorkEventHandler)b;
    }
}
