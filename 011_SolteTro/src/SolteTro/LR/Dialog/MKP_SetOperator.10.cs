using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SolteTro.LR.Dialog
{
  public partial class MKP_SetOperator : Form
  {
    /// <summary>
    /// Runs when the text box gains focus. It clears the box only when its text exactly matches the
    /// current localized hint. The comparison is ordinal, so any other text is kept, including the
    /// hint with different case or extra spaces.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ClearPlaceholderText(object sender, EventArgs e)
    {
      // The hint is fetched again on every call, so it must equal the text that was put in the
      // box. If the two differ, the hint stays visible after focus.
      if (!AreStringsEqual(GetControlText(this.YDgcp3OCdth), GetExpectedValue()))
        return;
      // Setting Text raises TextChanged, so handlers on the box see an empty string here, not user
      // input.
      SetControlText(this.YDgcp3OCdth, "");
    }

    /// <summary>
    /// Runs when focus leaves the box. Only a truly empty box gets the hint back; whitespace such
    /// as " " counts as user input and is left as it is.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RestorePlaceholderText(object sender, EventArgs e)
    {
      if (!AreStringsEqual(GetControlText(this.YDgcp3OCdth), ""))
        return;
      // Afterwards the box text equals the hint again, which is what lets the next focus clear it.
      SetControlText(this.YDgcp3OCdth, GetExpectedValue());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DisposeObject(object a)
    {
      ((IDisposable) a).Dispose();
    }

    /// <summary>
    /// Passing true also releases managed resources; false is meant for finalizer paths.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DisposeForm(object a, bool b)
    {
      ((MKP_SetOperator) a).Dispose(b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AlwaysTrue()
    {
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AlwaysFalse()
    {
      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static RuntimeTypeHandle GetTypeHandle(int token)
    {
      return MetadataHandles.MetadataResolver.GetTypeHandle(token);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Type ToType(RuntimeTypeHandle a)
    {
      return Type.GetTypeFromHandle(a);
    }

    /// <summary>
    /// Each SuspendLayout needs a matching ResumeLayout, or the control's layout stays suspended.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SuspendControlLayout(object a)
    {
      ((Control) a).SuspendLayout();
    }

    /// <summary>
    /// Must be matched by EndInit once all properties are set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void BeginComponentInit(object a)
    {
      ((ISupportInitialize) a).BeginInit();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SuspendContainerLayout(object a)
    {
      ((Control) a).SuspendLayout();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetControls(object a)
    {
      return ((Control) a).Controls;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddControl(object a, object b)
    {
      ((Control.ControlCollection) a).Add((Control) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object LoadResourceById(int a)
    {
      return ResourceHost.ResourceLookup.GetResource(a);
    }

    /// <summary>
    /// The name is a prefix: "ok" applies entries such as "ok.Text" and "ok.Location".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ApplyResourcesTo(
      object a,
      object b,
      object c)
    {
      ((ComponentResourceManager) a).ApplyResources(b, (string) c);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlName(object a, object b)
    {
      ((Control) a).Name = (string) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSelectedTabIndex(object a, int b)
    {
      ((TabControl) a).SelectedIndex = b;
    }

    /// <summary>
    /// Setting e.Cancel keeps the current tab selected.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddTabSelectingHandler(
      object a,
      object b)
    {
      ((TabControl) a).Selecting += (TabControlCancelEventHandler) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTabPageVisualStyle(
      object a,
      bool b)
    {
      ((TabPage) a).UseVisualStyleBackColor = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetFormattingEnabled(
      object a,
      bool b)
    {
      ((ListControl) a).FormattingEnabled = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMultiColumn(object a, bool b)
    {
      ((ListBox) a).MultiColumn = b;
    }

    /// <summary>
    /// Setting e.Cancel in this handler keeps focus on the control and skips Validated.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddValidatingHandler(object a, object b)
    {
      ((Control) a).Validating += (CancelEventHandler) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddListSelectedIndexChangedHandler(object a, object b)
    {
      ((ListBox) a).SelectedIndexChanged += (EventHandler) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddValidatedHandler(object a, object b)
    {
      ((Control) a).Validated += (EventHandler) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetButtonVisualStyle(object a, bool b)
    {
      ((ButtonBase) a).UseVisualStyleBackColor = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddClickHandler(object a, object b)
    {
      ((Control) a).Click += (EventHandler) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Color GetBlueColor()
    {
      return Color.Blue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetForeColor(object a, Color b)
    {
      ((Control) a).ForeColor = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDropDownStyle(
      object a,
      ComboBoxStyle b)
    {
      ((ComboBox) a).DropDownStyle = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddComboSelectedIndexChangedHandler(object a, object b)
    {
      ((ComboBox) a).SelectedIndexChanged += (EventHandler) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetRadioTabStop(object a, bool b)
    {
      ((RadioButton) a).TabStop = b;
    }

    /// <summary>
    /// Fires on both checking and unchecking, so switching a group raises it once on each affected
    /// button.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddCheckedChangedHandler(object a, object b)
    {
      ((RadioButton) a).CheckedChanged += (EventHandler) b;
    }

    /// <summary>
    /// Matters only for a multiline box: true makes Enter add a new line instead of triggering the
    /// form's accept button.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAcceptsReturn(object a, bool b)
    {
      ((TextBox) a).AcceptsReturn = b;
    }

    /// <summary>
    /// Setting Checked raises CheckedChanged, so any handler already attached runs now. With
    /// AutoCheck, sibling radio buttons in the same container are unchecked.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChecked(object a, bool b)
    {
      ((RadioButton) a).Checked = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddTextChangedHandler(object a, object b)
    {
      ((Control) a).TextChanged += (EventHandler) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddLeaveHandler(object a, object b)
    {
      ((Control) a).Leave += (EventHandler) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddEnterHandler(object a, object b)
    {
      ((Control) a).Enter += (EventHandler) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetFullRowSelect(object a, bool b)
    {
      ((TreeView) a).FullRowSelect = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTreeImageList(object a, object b)
    {
      ((TreeView) a).ImageList = (ImageList) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetItemHeight(object a, int b)
    {
      ((TreeView) a).ItemHeight = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetShowLines(object a, bool b)
    {
      ((TreeView) a).ShowLines = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetShowNodeToolTips(object a, bool b)
    {
      ((TreeView) a).ShowNodeToolTips = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetShowPlusMinus(object a, bool b)
    {
      ((TreeView) a).ShowPlusMinus = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetShowRootLines(object a, bool b)
    {
      ((TreeView) a).ShowRootLines = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddAfterSelectHandler(object a, object b)
    {
      ((TreeView) a).AfterSelect += (TreeViewEventHandler) b;
    }

    /// <summary>
    /// Setting e.Cancel blocks the selection, and AfterSelect is not raised.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddBeforeSelectHandler(object a, object b)
    {
      ((TreeView) a).BeforeSelect += (TreeViewCancelEventHandler) b;
    }

    /// <summary>
    /// Returns null when no resource has that name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetResourceObjectByName(
      object a,
      object b)
    {
      return ((ResourceManager) a).GetObject((string) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetImageStream(object a, object b)
    {
      ((ImageList) a).ImageStream = (ImageListStreamer) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Color GetTransparentColor()
    {
      return Color.Transparent;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTransparentColor(object a, Color b)
    {
      ((ImageList) a).TransparentColor = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetImages(object a)
    {
      return ((ImageList) a).Images;
    }

    /// <summary>
    /// The index must point to an image already in the list, so the image stream has to be set
    /// first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetImageKeyName(
      object a,
      int b,
      object c)
    {
      ((ImageList.ImageCollection) a).SetKeyName(b, (string) c);
    }

    /// <summary>
    /// Unless this is true, BackgroundWorker.CancelAsync throws InvalidOperationException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetWorkerSupportsCancellation(
      object a,
      bool b)
    {
      ((BackgroundWorker) a).WorkerSupportsCancellation = b;
    }

    /// <summary>
    /// DoWork runs on a thread-pool thread, so its handler must not touch controls. An exception
    /// thrown there arrives as e.Error in RunWorkerCompleted.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddDoWorkHandler(
      object a,
      object b)
    {
      ((BackgroundWorker) a).DoWork += (DoWorkEventHandler) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddRunWorkerCompletedHandler(
      object a,
      object b)
    {
      ((BackgroundWorker) a).RunWorkerCompleted += (RunWorkerCompletedEventHandler) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetToolStripItems(object a)
    {
      return ((ToolStrip) a).Items;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddToolStripItems(
      object a,
      object b)
    {
      ((ToolStripItemCollection) a).AddRange((ToolStripItem[]) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSizingGrip(object a, bool b)
    {
      ((StatusStrip) a).SizingGrip = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetToolStripItemName(object a, object b)
    {
      ((ToolStripItem) a).Name = (string) b;
    }

    /// <summary>
    /// A spring label takes whatever width the other items leave free.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSpring(
      object a,
      bool b)
    {
      ((ToolStripStatusLabel) a).Spring = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddTimerTickHandler(object a, object b)
    {
      ((System.Windows.Forms.Timer) a).Tick += (EventHandler) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDataSetName(object a, object b)
    {
      ((DataSet) a).DataSetName = (string) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSchemaSerializationMode(
      object a,
      SchemaSerializationMode b)
    {
      ((DataSet) a).SchemaSerializationMode = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAutoScaleMode(
      object a,
      AutoScaleMode b)
    {
      ((ContainerControl) a).AutoScaleMode = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetChildControls(object a)
    {
      return ((Control) a).Controls;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetFormBorderStyle(
      object a,
      FormBorderStyle b)
    {
      ((Form) a).FormBorderStyle = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMaximizeBox(object a, bool b)
    {
      ((Form) a).MaximizeBox = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetFormName(object a, object b)
    {
      ((Control) a).Name = (string) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetShowInTaskbar(object a, bool b)
    {
      ((Form) a).ShowInTaskbar = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddFormLoadHandler(object a, object b)
    {
      ((Form) a).Load += (EventHandler) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddFormClosingHandler(
      object a,
      object b)
    {
      ((Form) a).FormClosing += (FormClosingEventHandler) b;
    }

    /// <summary>
    /// Must pair with an earlier SuspendLayout. Passing false leaves pending layout for the
    /// PerformLayout call that follows.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ResumeControlLayout(
      object a,
      bool b)
    {
      ((Control) a).ResumeLayout(b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void PerformControlLayout(object a)
    {
      ((Control) a).PerformLayout();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void EndComponentInit(object a)
    {
      ((ISupportInitialize) a).EndInit();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ResumeContainerLayout(object a, bool b)
    {
      ((Control) a).ResumeLayout(b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void PerformContainerLayout(object a)
    {
      ((Control) a).PerformLayout();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RunStartupTask()
    {
      RuntimeSupport.Bootstrap.Preload();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCurrentContext()
    {
      return Access.BrowserStartupHelper.CreateFallbackFont();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetFont(
      object a,
      object b)
    {
      ((Control) a).Font = (Font) b;
    }

    /// <summary>
    /// Source of the hint text. Both placeholder handlers compare against this value, so it must
    /// return identical text on each call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetExpectedValue()
    {
      return Localization.Strings2.LocalizedString13();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlToolTip(
      object a,
      object b,
      object c)
    {
      ((ToolTip) a).SetToolTip((Control) b, (string) c);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlText(object a, object b)
    {
      ((Control) a).Text = (string) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStoredValue()
    {
      return Localization.Strings2.LocalizedString01();
    }

    /// <summary>
    /// With RemoveEmptyEntries, "a,,b" split on ',' gives two items, not three. A null separator
    /// array splits on whitespace.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object SplitString(
      object a,
      object b,
      StringSplitOptions c)
    {
      return ((string) a).Split((char[]) b, c);
    }

    /// <summary>
    /// Culture-sensitive, unlike the == helpers, so it can report two strings as equal that
    /// AreStringsEqual reports as different. Null sorts before any string. Only the sign of the
    /// result matters, not its size.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int CompareStrings(
      object a,
      object b)
    {
      return string.Compare((string) a, (string) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSettings()
    {
      return (object) SolteTro.LR.Properties.Settings.Default;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetLanguage(object a)
    {
      return (object) ((SolteTro.LR.Properties.Settings) a).lng;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AreStringsDifferent(object a, object b)
    {
      return (string) a != (string) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsOperatorValid(
      Access.BrowserStartupHelper.PageFlags a)
    {
      return Access.BrowserStartupHelper.HasSiteFlag(a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetPublicData()
    {
      return (object) PublicData.Instance;
    }

    /// <summary>
    /// Null parts count as empty: ("a", null) gives "a".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatStrings(object a, object b)
    {
      return (object) string.Concat((string) a, (string) b);
    }

    /// <summary>
    /// Case-sensitive; a name that isn't a member of the enum throws ArgumentException. Numeric
    /// text still parses even when no member has that value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ParseEnum(Type a, object b)
    {
      return Enum.Parse(a, (string) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSharedCollection()
    {
      return AppInfo2.OnlineState.GetStringTwenty();
    }

    /// <summary>
    /// Ordinal and case-sensitive; two nulls compare equal. An argument that isn't a string throws
    /// InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AreStringsEqual(object a, object b)
    {
      return (string) a == (string) b;
    }

    /// <summary>
    /// This overload treats null as an empty string, so ("x", null, "y") gives "xy".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatThreeStrings2(object a, object b, object c)
    {
      return (object) string.Concat(a, b, c);
    }

    /// <summary>
    /// An existing key throws ArgumentException and a null key throws ArgumentNullException, so
    /// duplicates must be filtered out before calling.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddToHashtable(object a, object b, object c)
    {
      ((Hashtable) a).Add(b, c);
    }

    /// <summary>
    /// A ListBox that has a DataSource cannot be sorted; setting true then throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSorted(object a, bool b)
    {
      ((ListBox) a).Sorted = b;
    }

    /// <summary>
    /// Hashtable order is not insertion order. Each item is a DictionaryEntry. Changing the table
    /// during enumeration makes the next MoveNext throw.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetHashtableEnumerator(
      object a)
    {
      return ((Hashtable) a).GetEnumerator();
    }

    /// <summary>
    /// Valid only after MoveNext has returned true. Before the first call or past the end it throws
    /// InvalidOperationException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCurrentItem(object a)
    {
      return ((IEnumerator) a).Current;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool MoveToNextItem(
      object a)
    {
      return ((IEnumerator) a).MoveNext();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetLanguageTable(
      object a)
    {
      return ((PublicData) a).LngTb;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDataSource(object a, object b)
    {
      ((ComboBox) a).DataSource = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDisplayMember(object a, object b)
    {
      ((ListControl) a).DisplayMember = (string) b;
    }

    /// <summary>
    /// DisplayMember and ValueMember must name properties of the bound items. An unknown
    /// ValueMember throws ArgumentException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetValueMember(object a, object b)
    {
      ((ListControl) a).ValueMember = (string) b;
    }
  }
}
