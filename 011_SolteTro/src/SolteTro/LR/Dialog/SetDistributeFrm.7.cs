/*
 * Most members here are static one-line forwarders. Each takes its targets as object, casts them
 * to a concrete WinForms, data, collection, settings or HTTP handler type, and does a single
 * property set, event subscription or method call. This lets the form's other code drive controls
 * without naming their types. The layout and init members come in pairs: suspend layout and begin
 * init come first, then properties, resources and handlers are set and children are added, and
 * last comes end init and resume layout. Another group drives a BackgroundWorker through
 * Zoos_Http.HttpHandler calls and reads results back through Hashtables and NameValueCollections.
 * Every method carries NoInlining, so each stays a separate call, and a target of the wrong type
 * fails with InvalidCastException at the cast.
 */
namespace SolteTro.LR.Dialog;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Linq;

public partial class SetDistributeFrm : Form
{
    /// <summary>
    /// Returns the constant false, so any caller that branches on it always takes the false path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsUnavailable()
    {
        return false;
    }

    /// <summary>
    /// First half of a token lookup: forwards the integer token to
    /// MetadataHandles.MetadataResolver.GetTypeHandle; GetTypeFromHandle turns the resulting handle
    /// into a Type.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static RuntimeTypeHandle GetTypeHandle(int token)
    {
        return MetadataHandles.MetadataResolver.GetTypeHandle(token);
    }

    /// <summary>
    /// Second half of the token lookup, converting a handle from GetTypeHandle into a Type object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
    {
        return Type.GetTypeFromHandle(handle);
    }

    /// <summary>
    /// SuspendLayout calls nest and are counted, so layout resumes only after every suspend on the
    /// control has been matched by ResumeControlLayout or ResumeContainerLayout.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SuspendControlLayout(object target)
    {
        ((Control)target).SuspendLayout();
    }

    /// <summary>
    /// Starts batch initialization on an ISupportInitialize component such as a DataSet;
    /// EndComponentInit must follow on the same object once its properties are set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void BeginComponentInit(object target)
    {
        ((ISupportInitialize)target).BeginInit();
    }

    /// <summary>
    /// Same body as SuspendControlLayout and counted the same way, so it needs its own matching
    /// resume.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SuspendContainerLayout(object target)
    {
        ((Control)target).SuspendLayout();
    }

    /// <summary>
    /// Returns whatever ResourceHost.ResourceLookup.ResolveObject yields for the index, untyped;
    /// callers cast it to the type they need, such as the string names passed to
    /// ApplyComponentResources.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ResolveResourceObject(int index)
    {
        return ResourceHost.ResourceLookup.ResolveObject(index);
    }

    /// <summary>
    /// ApplyResources assigns values from resource entries keyed by the given name plus a property,
    /// for example "button1.Text", so the name must match the resource keys; a non-string name
    /// throws InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ApplyComponentResources(object manager, object component, object name)
    {
        ((ComponentResourceManager)manager).ApplyResources(component, (string)name);
    }

    /// <summary>
    /// With the default AutoCheck, checking one RadioButton unchecks the other radio buttons in the
    /// same parent container.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetRadioChecked(object target, bool value)
    {
        ((RadioButton)target).Checked = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlName(object target, object value)
    {
        ((Control)target).Name = (string)value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetRadioTabStop(object target, bool value)
    {
        ((RadioButton)target).TabStop = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetButtonCompatibleTextRendering(object target, bool value)
    {
        ((ButtonBase)target).UseCompatibleTextRendering = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetButtonVisualStyleBackColor(object target, bool value)
    {
        ((ButtonBase)target).UseVisualStyleBackColor = value;
    }

    /// <summary>
    /// Validated fires only after Validating finishes without Cancel set to true, so handlers
    /// attached here see values that passed validation.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddValidatedHandler(object target, object handler)
    {
        ((Control)target).Validated += (EventHandler)handler;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetListFormattingEnabled(object target, bool value)
    {
        ((ListControl)target).FormattingEnabled = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddListSelectedIndexChangedHandler(object target, object handler)
    {
        ((ListBox)target).SelectedIndexChanged += (EventHandler)handler;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddClickHandler(object target, object handler)
    {
        ((Control)target).Click += (EventHandler)handler;
    }

    /// <summary>
    /// Returns the strip's live Items collection, so items passed to AddToolStripItems show up on
    /// the strip directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetToolStripItems(object target)
    {
        return ((ToolStrip)target).Items;
    }

    /// <summary>
    /// AddRange needs a real ToolStripItem[]; an object[] fails the array cast even when each
    /// element is a ToolStripItem.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddToolStripItems(object target, object items)
    {
        ((ToolStripItemCollection)target).AddRange((ToolStripItem[])items);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetStatusSizingGrip(object target, bool value)
    {
        ((StatusStrip)target).SizingGrip = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetToolStripItemName(object target, object value)
    {
        ((ToolStripItem)target).Name = (string)value;
    }

    /// <summary>
    /// Spring makes the status label take whatever width the StatusStrip has left over.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetStatusLabelSpring(object target, bool value)
    {
        ((ToolStripStatusLabel)target).Spring = value;
    }

    /// <summary>
    /// Interval is in milliseconds and must be above zero; zero or a negative value throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTimerInterval(object target, int value)
    {
        ((System.Windows.Forms.Timer)target).Interval = value;
    }

    /// <summary>
    /// A WinForms Timer raises Tick on the UI thread, so handlers attached here may touch controls
    /// directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddTimerTickHandler(object target, object handler)
    {
        ((System.Windows.Forms.Timer)target).Tick += (EventHandler)handler;
    }

    /// <summary>
    /// While this is false, CancelAsync throws InvalidOperationException and IsCancellationPending
    /// stays false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetWorkerSupportsCancellation(object target, bool value)
    {
        ((BackgroundWorker)target).WorkerSupportsCancellation = value;
    }

    /// <summary>
    /// DoWork runs on a thread-pool thread, so its handler must not touch controls; it hands its
    /// outcome back through SetWorkerResult.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddWorkerDoWorkHandler(object target, object handler)
    {
        ((BackgroundWorker)target).DoWork += (DoWorkEventHandler)handler;
    }

    /// <summary>
    /// RunWorkerCompleted is raised on the starting thread when that thread has a WinForms
    /// synchronization context, which lets the completion handler update controls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddWorkerCompletedHandler(object target, object handler)
    {
        ((BackgroundWorker)target).RunWorkerCompleted += (RunWorkerCompletedEventHandler)handler;
    }

    /// <summary>
    /// Returns the live ControlCollection that AddControlToCollection adds into.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetControls(object target)
    {
        return ((Control)target).Controls;
    }

    /// <summary>
    /// Adding a control that already has a parent removes it from that parent first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddControlToCollection(object collection, object control)
    {
        ((Control.ControlCollection)collection).Add((Control)control);
    }

    /// <summary>
    /// If a SelectedIndexChanged handler is already attached, changing the index here raises it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTabSelectedIndex(object target, int value)
    {
        ((TabControl)target).SelectedIndex = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddTabSelectedIndexChangedHandler(object target, object handler)
    {
        ((TabControl)target).SelectedIndexChanged += (EventHandler)handler;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTabPageVisualStyleBackColor(object target, bool value)
    {
        ((TabPage)target).UseVisualStyleBackColor = value;
    }

    /// <summary>
    /// CheckedChanged also fires on programmatic changes, so SetCheckBoxChecked or
    /// SetCheckBoxCheckState after this wiring invokes the handler.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddCheckedChangedHandler(object target, object handler)
    {
        ((CheckBox)target).CheckedChanged += (EventHandler)handler;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLabelBorderStyle(object target, BorderStyle value)
    {
        ((Label)target).BorderStyle = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Color GetBlueColor()
    {
        return Color.Blue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlForeColor(object target, Color value)
    {
        ((Control)target).ForeColor = value;
    }

    /// <summary>
    /// Validating handlers can call SetCancelEventCancel with true to keep focus on the control and
    /// skip Validated.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddValidatingHandler(object target, object handler)
    {
        ((Control)target).Validating += (CancelEventHandler)handler;
    }

    /// <summary>
    /// true sets CheckState to Checked and false to Unchecked; only SetCheckBoxCheckState can reach
    /// Indeterminate.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCheckBoxChecked(object target, bool value)
    {
        ((CheckBox)target).Checked = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCheckBoxCheckState(object target, CheckState value)
    {
        ((CheckBox)target).CheckState = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddTextChangedHandler(object target, object handler)
    {
        ((Control)target).TextChanged += (EventHandler)handler;
    }

    /// <summary>
    /// When focus moves by keyboard, Leave fires before Validating and Validated on the control
    /// losing focus.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddLeaveHandler(object target, object handler)
    {
        ((Control)target).Leave += (EventHandler)handler;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddEnterHandler(object target, object handler)
    {
        ((Control)target).Enter += (EventHandler)handler;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDataSetName(object target, object value)
    {
        ((DataSet)target).DataSetName = (string)value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDataSetSchemaSerializationMode(object target, SchemaSerializationMode value)
    {
        ((DataSet)target).SchemaSerializationMode = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetContainerAutoScaleMode(object target, AutoScaleMode value)
    {
        ((ContainerControl)target).AutoScaleMode = value;
    }

    /// <summary>
    /// Same body as GetControls, returning the same live collection.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetChildControls(object target)
    {
        return ((Control)target).Controls;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetFormBorderStyle(object target, FormBorderStyle value)
    {
        ((Form)target).FormBorderStyle = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetFormMaximizeBox(object target, bool value)
    {
        ((Form)target).MaximizeBox = value;
    }

    /// <summary>
    /// Same body as SetControlName.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetFormControlName(object target, object value)
    {
        ((Control)target).Name = (string)value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetFormShowInTaskbar(object target, bool value)
    {
        ((Form)target).ShowInTaskbar = value;
    }

    /// <summary>
    /// Load is raised once, before the form is first shown.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddFormLoadHandler(object target, object handler)
    {
        ((Form)target).Load += (EventHandler)handler;
    }

    /// <summary>
    /// Releases one level of SuspendLayout; with performLayout false nothing is recalculated until
    /// PerformControlLayout runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ResumeControlLayout(object target, bool performLayout)
    {
        ((Control)target).ResumeLayout(performLayout);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void PerformControlLayout(object target)
    {
        ((Control)target).PerformLayout();
    }

    /// <summary>
    /// Closes the batch opened by BeginComponentInit on the same object, applying the properties
    /// set in between.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void EndComponentInit(object target)
    {
        ((ISupportInitialize)target).EndInit();
    }

    /// <summary>
    /// Same body as ResumeControlLayout; pairs with SuspendContainerLayout.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ResumeContainerLayout(object target, bool performLayout)
    {
        ((Control)target).ResumeLayout(performLayout);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void PerformContainerLayout(object target)
    {
        ((Control)target).PerformLayout();
    }

    /// <summary>
    /// Only calls RuntimeSupport.Bootstrap.Preload; its effects are decided there.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ResetSharedState()
    {
        RuntimeSupport.Bootstrap.Preload();
    }

    /// <summary>
    /// Returns the result of Access.BrowserStartupHelper.CreateFallbackFont as object;
    /// SetControlFont accepts it only if it is a Font.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSharedSource()
    {
        return Access.BrowserStartupHelper.CreateFallbackFont();
    }

    /// <summary>
    /// Font is an ambient property, so setting null makes the control take its parent's font again.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlFont(object target, object value)
    {
        ((Control)target).Font = (Font)value;
    }

    /// <summary>
    /// Returns the value of Localization.Strings2.LocalizedString13 unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSessionState()
    {
        return Localization.Strings2.LocalizedString13();
    }

    /// <summary>
    /// A later call for the same control on the same ToolTip replaces the earlier text.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetToolTipText(object toolTip, object control, object text)
    {
        ((ToolTip)toolTip).SetToolTip((Control)control, (string)text);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlText(object target, object value)
    {
        ((Control)target).Text = (string)value;
    }

    /// <summary>
    /// Passes the object unchanged to Access.BrowserStartupHelper.ApplyInputMode.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RegisterComponent(object target)
    {
        Access.BrowserStartupHelper.ApplyInputMode(target);
    }

    /// <summary>
    /// Returns Access.BrowserStartupHelper.HasSiteFlag for the given flags.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsRegistered(Access.BrowserStartupHelper.PageFlags flags)
    {
        return Access.BrowserStartupHelper.HasSiteFlag(flags);
    }

    /// <summary>
    /// Hashtable.Add throws ArgumentException when the key already exists and ArgumentNullException
    /// for a null key; SetHashtableItem is the overwriting variant.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddHashtableEntry(object table, object key, object value)
    {
        ((Hashtable)table).Add(key, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlVisible(object target, bool value)
    {
        ((Control)target).Visible = value;
    }

    /// <summary>
    /// Returns the live TabPageCollection used by RemoveTabPageAt and RemoveTabPage.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetTabPages(object target)
    {
        return ((TabControl)target).TabPages;
    }

    /// <summary>
    /// Later pages shift down after a removal: removing index 1 from [A, B, C] leaves [A, C], so
    /// several removals by index must go from the highest index to the lowest.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RemoveTabPageAt(object pages, int index)
    {
        ((TabControl.TabPageCollection)pages).RemoveAt(index);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlLocation(object target, Point value)
    {
        ((Control)target).Location = value;
    }

    /// <summary>
    /// Returns the shared Settings.Default instance, which GetLanguageSetting reads from.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetAppSettings()
    {
        return SolteTro.LR.Properties.Settings.Default;
    }

    /// <summary>
    /// Reads the lng setting; the result is usually compared through StringEquals.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetLanguageSetting(object settings)
    {
        return ((SolteTro.LR.Properties.Settings)settings).lng;
    }

    /// <summary>
    /// string == compares ordinally and case-sensitively; two nulls are equal, null and "" are not,
    /// and a non-string argument throws InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool StringEquals(object left, object right)
    {
        return (string)left == (string)right;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RemoveTabPage(object pages, object page)
    {
        ((TabControl.TabPageCollection)pages).Remove((TabPage)page);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlEnabled(object target, bool value)
    {
        ((Control)target).Enabled = value;
    }

    /// <summary>
    /// The returned value always lies between the bar's Minimum and Maximum.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetProgressValue(object target)
    {
        return ((ToolStripProgressBar)target).Value;
    }

    /// <summary>
    /// Convert.ToInt32 rounds to the nearest integer and sends ties to the even one: 2.7 gives 3,
    /// 2.5 gives 2, 3.5 gives 4; values outside the int range throw OverflowException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int ToInt32Rounded(double value)
    {
        return Convert.ToInt32(value);
    }

    /// <summary>
    /// A value outside Minimum..Maximum throws ArgumentOutOfRangeException; with the default range
    /// 0 to 100, 101 throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetProgressValue(object target, int value)
    {
        ((ToolStripProgressBar)target).Value = value;
    }

    /// <summary>
    /// RunWorkerAsync throws InvalidOperationException while the worker is busy, so this check
    /// belongs before StartWorker.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsWorkerBusy(object target)
    {
        return ((BackgroundWorker)target).IsBusy;
    }

    /// <summary>
    /// Returns the value of Localization.Strings2.LocalizedString17 unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetLoginInfo()
    {
        return Localization.Strings2.LocalizedString17();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetToolStripItemText(object target, object value)
    {
        ((ToolStripItem)target).Text = (string)value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetToolStripItemVisible(object target, bool value)
    {
        ((ToolStripItem)target).Visible = value;
    }

    /// <summary>
    /// true starts raising Tick every Interval milliseconds and false stops it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTimerEnabled(object target, bool value)
    {
        ((System.Windows.Forms.Timer)target).Enabled = value;
    }

    /// <summary>
    /// Calls RunWorkerAsync with no argument, so GetWorkerArgument returns null in the DoWork
    /// handler for runs started here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void StartWorker(object target)
    {
        ((BackgroundWorker)target).RunWorkerAsync();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHttpPostMode(object handler, int value)
    {
        ((Zoos_Http.HttpHandler)handler).PostMode = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHttpKeepAlive(object handler, bool value)
    {
        ((Zoos_Http.HttpHandler)handler).KeepAlive = value;
    }

    /// <summary>
    /// Returns the shared PublicData.Instance that GetSerialNumberInfo reads from.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetPublicDataInstance()
    {
        return PublicData.Instance;
    }

    /// <summary>
    /// Returns PublicData.GetSNInfo's result untyped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSerialNumberInfo(object data)
    {
        return ((PublicData)data).GetSNInfo();
    }

    /// <summary>
    /// Both key and value must be strings; anything else throws InvalidCastException before
    /// AddPostKey runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddHttpPostKey(object handler, object key, object value)
    {
        ((Zoos_Http.HttpHandler)handler).AddPostKey((string)key, (string)value);
    }

    /// <summary>
    /// Becomes true only after CancelAsync on a worker with cancellation support; DoWork has to
    /// poll it and return by itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsCancellationPending(object target)
    {
        return ((BackgroundWorker)target).CancellationPending;
    }

    /// <summary>
    /// Setting Cancel to true inside a Validating handler keeps focus on the control and suppresses
    /// Validated.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCancelEventCancel(object args, bool value)
    {
        ((CancelEventArgs)args).Cancel = value;
    }

    /// <summary>
    /// The enumerator yields boxed DictionaryEntry items in no set order; changing the table during
    /// the loop makes the next MoveNext throw InvalidOperationException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetHashtableEnumerator(object table)
    {
        return ((Hashtable)table).GetEnumerator();
    }

    /// <summary>
    /// Reading Current before the first MoveNext, or after MoveNext has returned false, throws
    /// InvalidOperationException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetEnumeratorCurrent(object enumerator)
    {
        return ((IEnumerator)enumerator).Current;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool MoveEnumeratorNext(object enumerator)
    {
        return ((IEnumerator)enumerator).MoveNext();
    }

    /// <summary>
    /// StartsWith without a comparison type is culture-sensitive; an empty prefix returns true and
    /// a null prefix throws ArgumentNullException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool StringStartsWith(object text, object prefix)
    {
        return ((string)text).StartsWith((string)prefix);
    }

    /// <summary>
    /// Returns Access.BrowserStartupHelper.ReadConfigValue's result as object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCurrentState()
    {
        return Access.BrowserStartupHelper.ReadConfigValue();
    }

    /// <summary>
    /// The argument must be a string[]; null elements add nothing, so {"a", null, "b"} gives "ab".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatStrings(object parts)
    {
        return string.Concat((string[])parts);
    }

    /// <summary>
    /// Forwards the URL string to the handler's GetUrlStream and returns its result untyped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetHttpUrlStream(object handler, object url)
    {
        return ((Zoos_Http.HttpHandler)handler).GetUrlStream((string)url);
    }

    /// <summary>
    /// Returns the object passed to RunWorkerAsync, which is null for runs started through
    /// StartWorker.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetWorkerArgument(object args)
    {
        return ((DoWorkEventArgs)args).Argument;
    }

    /// <summary>
    /// The name must be a string and the stream a Stream; the handler's bool result is returned
    /// unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AddHttpPostZipFile(object handler, object name, object stream)
    {
        return ((Zoos_Http.HttpHandler)handler).AddPostZipFile((string)name, (Stream)stream);
    }

    /// <summary>
    /// Forwards to the handler's GetUrl; HasHttpError and GetHttpErrorMsg read the handler's state
    /// afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetHttpUrl(object handler, object url)
    {
        return ((Zoos_Http.HttpHandler)handler).GetUrl((string)url);
    }

    /// <summary>
    /// Returns the handler's Error flag, which callers can check before using a GetUrl result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool HasHttpError(object handler)
    {
        return ((Zoos_Http.HttpHandler)handler).Error;
    }

    /// <summary>
    /// Returns the handler's ErrorMsg as object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetHttpErrorMsg(object handler)
    {
        return ((Zoos_Http.HttpHandler)handler).ErrorMsg;
    }

    /// <summary>
    /// This becomes RunWorkerCompletedEventArgs.Result; if DoWork threw instead, reading that
    /// Result rethrows the error wrapped in TargetInvocationException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetWorkerResult(object args, object result)
    {
        ((DoWorkEventArgs)args).Result = result;
    }

    /// <summary>
    /// Returns the handler's Headers object, which GetNameValue and GetNameValueAllKeys expect to
    /// be a NameValueCollection.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetHttpHeaders(object handler)
    {
        return ((Zoos_Http.HttpHandler)handler).Headers;
    }

    /// <summary>
    /// The indexer returns null for a missing name and joins several values with commas, so values
    /// "a" and "b" come back as "a,b"; a default collection matches names case-insensitively.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetNameValue(object collection, object name)
    {
        return ((System.Collections.Specialized.NameValueCollection)collection)[(string)name];
    }

    /// <summary>
    /// AllKeys returns a new array, so looping over it while the collection changes does not throw.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetNameValueAllKeys(object collection)
    {
        return ((System.Collections.Specialized.NameValueCollection)collection).AllKeys;
    }

    /// <summary>
    /// ContainsKey throws ArgumentNullException for a null key.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool HashtableContainsKey(object table, object key)
    {
        return ((Hashtable)table).ContainsKey(key);
    }

    /// <summary>
    /// UrlDecode turns %XX escapes into characters and '+' into a space, so "a%20b+c" becomes "a b
    /// c".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object UrlDecodeText(object text)
    {
        return HttpUtility.UrlDecode((string)text);
    }

    /// <summary>
    /// The indexer adds a missing key or replaces an existing value without throwing; only a null
    /// key throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHashtableItem(object table, object key, object value)
    {
        ((Hashtable)table)[key] = value;
    }

    /// <summary>
    /// Passes the reader and the noz flag to the handler's jieya_Stream and returns its result
    /// untyped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ReadStreamText(object handler, object reader, bool noz)
    {
        return ((Zoos_Http.HttpHandler)handler).jieya_Stream((StreamReader)reader, noz);
    }

    /// <summary>
    /// Length throws NotSupportedException for streams that cannot seek.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static long GetStreamLength(object stream)
    {
        return ((Stream)stream).Length;
    }
}
