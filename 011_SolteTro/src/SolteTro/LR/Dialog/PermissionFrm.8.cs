/*
 * Exposes single Windows Forms, System.Data, Hashtable and string operations as static methods of
 * PermissionFrm that take and return object, casting each argument to its concrete type inside the
 * method. Because everything travels as object, a wrong argument type shows up only at run time as
 * an InvalidCastException from the wrapper's cast, and a null control fails with
 * NullReferenceException on member access. The Add...Handler methods subscribe with +=, so calling
 * one twice attaches the handler twice. A few methods forward to other classes of the program
 * without casting. Collections and enumerators returned here are the framework's live objects,
 * shared with the control or table they came from.
 */
namespace SolteTro.LR.Dialog
{
    using Access;
    using App.Localization;
    using static SolteTro.LR.Dialog.AppInfo2;
    using SolteTro.LR;
    using SolteTro.LR.DS;
    using SolteTro.LR.Properties;
    using RuntimeSupport;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class PermissionFrm : Form
    {
        /// <summary>
        /// Returns the system control face color, which follows the user's Windows color scheme
        /// rather than a fixed value.
        /// </summary>
        internal static Color GetControlColor()
        {
            return SystemColors.Control;
        }

        /// <summary>
        /// When true the tab page paints its background with the current visual style instead of
        /// its BackColor.
        /// </summary>
        internal static void SetTabPageVisualStyle(object tabPage, bool value)
        {
            ((TabPage)tabPage).UseVisualStyleBackColor = value;
        }

        /// <summary>
        /// Casting to ListControl lets this serve ListBox, ComboBox and CheckedListBox alike; when
        /// true, items are displayed through the Format event and FormatString.
        /// </summary>
        internal static void SetFormattingEnabled(object listControl, bool value)
        {
            ((ListControl)listControl).FormattingEnabled = value;
        }

        /// <summary>
        /// The handler object must be a CancelEventHandler, so a plain EventHandler fails the cast;
        /// setting e.Cancel in the handler keeps focus on the control.
        /// </summary>
        internal static void AddValidatingHandler(object control, object handler)
        {
            ((Control)control).Validating += (CancelEventHandler)handler;
        }

        /// <summary>
        /// Requires a ListBox or a derived type such as CheckedListBox; a ComboBox fails the cast.
        /// </summary>
        internal static void AddSelectedIndexChangedHandler2(object listBox, object handler)
        {
            ((ListBox)listBox).SelectedIndexChanged += (EventHandler)handler;
        }

        /// <summary>
        /// The handler must be a MouseEventHandler because MouseDown carries button and position
        /// data.
        /// </summary>
        internal static void AddMouseDownHandler(object control, object handler)
        {
            ((Control)control).MouseDown += (MouseEventHandler)handler;
        }

        internal static void SetButtonVisualStyle(object buttonBase, bool value)
        {
            ((ButtonBase)buttonBase).UseVisualStyleBackColor = value;
        }

        /// <summary>
        /// Each call adds another subscription, so the same handler passed twice runs twice per
        /// click.
        /// </summary>
        internal static void AddClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        internal static void AddTextChangedHandler(object control, object handler)
        {
            ((Control)control).TextChanged += (EventHandler)handler;
        }

        internal static void AddMouseLeaveHandler(object control, object handler)
        {
            ((Control)control).MouseLeave += (EventHandler)handler;
        }

        internal static void AddLeaveHandler(object control, object handler)
        {
            ((Control)control).Leave += (EventHandler)handler;
        }

        internal static void AddEnterHandler(object control, object handler)
        {
            ((Control)control).Enter += (EventHandler)handler;
        }

        /// <summary>
        /// CheckedChanged fires only when Checked flips; a change from Checked to Indeterminate
        /// keeps Checked true and is seen only by AddCheckStateChangedHandler's event.
        /// </summary>
        internal static void AddCheckedChangedHandler(object checkBox, object handler)
        {
            ((CheckBox)checkBox).CheckedChanged += (EventHandler)handler;
        }

        internal static void AddMouseDoubleClickHandler(object control, object handler)
        {
            ((Control)control).MouseDoubleClick += (MouseEventHandler)handler;
        }

        /// <summary>
        /// Subscribes to MouseClick on a CheckedListBox specifically; a plain ListBox fails the
        /// cast.
        /// </summary>
        internal static void AddCheckedListMouseClickHandler(object checkedListBox, object handler)
        {
            ((CheckedListBox)checkedListBox).MouseClick += (MouseEventHandler)handler;
        }

        /// <summary>
        /// DropDownList restricts the combo box to its list items, while DropDown and Simple allow
        /// typed text.
        /// </summary>
        internal static void SetComboBoxDropDownStyle(object comboBox, ComboBoxStyle style)
        {
            ((ComboBox)comboBox).DropDownStyle = style;
        }

        /// <summary>
        /// With AutoCheck on, checking one radio button unchecks the others in the same container.
        /// </summary>
        internal static void SetRadioButtonChecked(object radioButton, bool value)
        {
            ((RadioButton)radioButton).Checked = value;
        }

        internal static void SetRadioButtonTabStop(object radioButton, bool value)
        {
            ((RadioButton)radioButton).TabStop = value;
        }

        internal static void SetUseCompatibleTextRendering(object buttonBase, bool value)
        {
            ((ButtonBase)buttonBase).UseCompatibleTextRendering = value;
        }

        internal static void AddCheckStateChangedHandler(object checkBox, object handler)
        {
            ((CheckBox)checkBox).CheckStateChanged += (EventHandler)handler;
        }

        /// <summary>
        /// true maps to CheckState.Checked and false to Unchecked; Indeterminate needs
        /// SetCheckBoxState.
        /// </summary>
        internal static void SetCheckBoxChecked(object checkBox, bool value)
        {
            ((CheckBox)checkBox).Checked = value;
        }

        internal static void SetCheckBoxState(object checkBox, CheckState state)
        {
            ((CheckBox)checkBox).CheckState = state;
        }

        internal static void SetControlTabStop(object control, bool value)
        {
            ((Control)control).TabStop = value;
        }

        /// <summary>
        /// A value other than None makes a click close a form shown with ShowDialog and return that
        /// value.
        /// </summary>
        internal static void SetButtonDialogResult(object button, DialogResult result)
        {
            ((Button)button).DialogResult = result;
        }

        /// <summary>
        /// Returns the strip's live item collection, the form AddToolStripItemsRange expects as its
        /// first argument.
        /// </summary>
        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        /// <summary>
        /// The array's runtime type must be ToolStripItem[] or a derived item array; an object[]
        /// holding items fails the cast.
        /// </summary>
        internal static void AddToolStripItemsRange(object items, object array)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])array);
        }

        internal static void SetStatusStripSizingGrip(object statusStrip, bool value)
        {
            ((StatusStrip)statusStrip).SizingGrip = value;
        }

        internal static void SetToolStripItemName(object toolStripItem, object str)
        {
            ((ToolStripItem)toolStripItem).Name = (string)str;
        }

        /// <summary>
        /// With Spring true the status label takes up whatever strip width the other items leave.
        /// </summary>
        internal static void SetToolStripLabelSpring(object toolStripStatusLabel, bool value)
        {
            ((ToolStripStatusLabel)toolStripStatusLabel).Spring = value;
        }

        /// <summary>
        /// Given the imports, Timer is System.Windows.Forms.Timer, so Tick runs on the UI thread;
        /// Interval is in milliseconds and a value below 1 throws ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetTimerInterval(object timer, int value)
        {
            ((Timer)timer).Interval = value;
        }

        internal static void AddTimerTickHandler(object timer, object handler)
        {
            ((Timer)timer).Tick += (EventHandler)handler;
        }

        internal static void SetAutoScaleMode(object containerControl, AutoScaleMode mode)
        {
            ((ContainerControl)containerControl).AutoScaleMode = mode;
        }

        /// <summary>
        /// Returns the live ControlCollection; adding a control to it makes this control its
        /// parent.
        /// </summary>
        internal static object GetChildControls2(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void SetFormBorderStyle(object form, FormBorderStyle style)
        {
            ((Form)form).FormBorderStyle = style;
        }

        internal static void SetControlName2(object control, object str)
        {
            ((Control)control).Name = (string)str;
        }

        internal static void AddFormLoadHandler(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        internal static void AddSizeChangedHandler(object control, object handler)
        {
            ((Control)control).SizeChanged += (EventHandler)handler;
        }

        /// <summary>
        /// Pairs with an earlier SuspendLayout on the same control; true runs any pending layout at
        /// once.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool value)
        {
            ((Control)control).ResumeLayout(value);
        }

        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// Same body as ResumeControlLayout; both act on the given control.
        /// </summary>
        internal static void ResumeChildLayout(object control, bool value)
        {
            ((Control)control).ResumeLayout(value);
        }

        /// <summary>
        /// Same body as PerformControlLayout; layout of the control's children is forced now even
        /// if none is pending.
        /// </summary>
        internal static void PerformChildLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// Forwards to Bootstrap.Preload; any exception it throws reaches the caller.
        /// </summary>
        internal static void RunExternalSetup()
        {
            Bootstrap.Preload();
        }

        /// <summary>
        /// Returns the object from BrowserStartupHelper.CreateFallbackFont unchanged, typed as
        /// object.
        /// </summary>
        internal static object GetSharedState()
        {
            return BrowserStartupHelper.CreateFallbackFont();
        }

        /// <summary>
        /// The font argument must be a Font; assigning null makes the control use its parent's font
        /// again.
        /// </summary>
        internal static void SetControlFont(object control, object font)
        {
            ((Control)control).Font = (Font)font;
        }

        internal static object GetControlFont(object control)
        {
            return ((Control)control).Font;
        }

        internal static object GetFontFamily(object font)
        {
            return ((Font)font).FontFamily;
        }

        /// <summary>
        /// Returns the StringResources value unchanged; the text itself comes from that class.
        /// </summary>
        internal static object GetStoredText()
        {
            return StringResources.ResourceText12256();
        }

        internal static void SetControlText(object control, object str)
        {
            ((Control)control).Text = (string)str;
        }

        internal static object GetStoredLabel()
        {
            return StringResources.ResourceText12276();
        }

        internal static void ApplyStoredSettings(object target)
        {
            // Passes the target straight to BrowserStartupHelper.ApplyInputMode without a cast.
            BrowserStartupHelper.ApplyInputMode(target);
        }

        internal static object GetStoredItems()
        {
            return StringResources.ResourceText12572();
        }

        internal static bool IsStoredEntryValid(BrowserStartupHelper.PageFlags flags)
        {
            // Result is exactly BrowserStartupHelper.HasSiteFlag for the given flags, with no
            // check of its own.
            return BrowserStartupHelper.HasSiteFlag(flags);
        }

        internal static object GetDataContext()
        {
            // Returns Localization.Strings2.LocalizedString13 as object.
            return Localization.Strings2.LocalizedString13();
        }

        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        internal static void SetControlForeColor(object control, Color color)
        {
            ((Control)control).ForeColor = color;
        }

        internal static object GetSettingsDefault()
        {
            return Settings.Default;
        }

        internal static object GetLanguageSetting(object settings)
        {
            // Reads the lng member of a Settings instance, such as the one GetSettingsDefault
            // returns.
            return ((Settings)settings).lng;
        }

        internal static object ConcatStrings(object str2, object str3)
        {
            // string.Concat treats null arguments as empty, so ("a", null) gives "a".
            return string.Concat((string)str2, (string)str3);
        }

        /// <summary>
        /// Hashtable.Add throws ArgumentException on a key already present and
        /// ArgumentNullException on a null key, unlike assignment through the indexer.
        /// </summary>
        internal static void AddHashtableEntry(object hashtable, object key, object value)
        {
            ((Hashtable)hashtable).Add(key, value);
        }

        internal static object GetStoredCollection()
        {
            return StringResources.ResourceText12078();
        }

        internal static void SetToolStripItemText(object toolStripItem, object str)
        {
            ((ToolStripItem)toolStripItem).Text = (string)str;
        }

        internal static void SetToolStripItemVisible(object toolStripItem, bool value)
        {
            ((ToolStripItem)toolStripItem).Visible = value;
        }

        /// <summary>
        /// The value must lie within the bar's Minimum to Maximum range, 0 to 100 by default, or
        /// ArgumentOutOfRangeException is thrown.
        /// </summary>
        internal static void SetProgressBarValue(object toolStripProgressBar, int value)
        {
            ((ToolStripProgressBar)toolStripProgressBar).Value = value;
        }

        /// <summary>
        /// true starts the timer and false stops it.
        /// </summary>
        internal static void SetTimerEnabled(object timer, bool value)
        {
            ((Timer)timer).Enabled = value;
        }

        internal static void SetControlEnabled(object control, bool value)
        {
            ((Control)control).Enabled = value;
        }

        /// <summary>
        /// Throws InvalidOperationException if the worker is already busy; its DoWork handler runs
        /// on a thread-pool thread.
        /// </summary>
        internal static void RunBackgroundWorker(object backgroundWorker)
        {
            ((BackgroundWorker)backgroundWorker).RunWorkerAsync();
        }

        internal static object GetHashtableValue(object hashtable, object key)
        {
            // A missing key returns null instead of throwing, so an absent key and a stored null
            // look the same.
            return ((Hashtable)hashtable)[key];
        }

        internal static object GetHashtableEnumerator(object hashtable)
        {
            // The enumerator yields DictionaryEntry values in no defined order; MoveEnumeratorNext
            // must return true before GetEnumeratorCurrent is read.
            return ((Hashtable)hashtable).GetEnumerator();
        }

        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((IEnumerator)enumerator).Current;
        }

        internal static object ConcatObjects(object first, object second)
        {
            // Null becomes empty and other values use ToString, so (5, "x") gives "5x".
            return string.Concat(first, second);
        }

        internal static bool StringStartsWith(object text, object prefix)
        {
            // Compares with the current culture's rules; a null prefix throws
            // ArgumentNullException.
            return ((string)text).StartsWith((string)prefix);
        }

        internal static bool MoveEnumeratorNext(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        internal static object GetCheckedListItems(object checkedListBox)
        {
            return ((CheckedListBox)checkedListBox).Items;
        }

        /// <summary>
        /// Accepts any ListBox.ObjectCollection, including the Items of a CheckedListBox.
        /// </summary>
        internal static void ClearListItems(object collection)
        {
            ((ListBox.ObjectCollection)collection).Clear();
        }

        internal static void SetListBoxSorted(object listBox, bool value)
        {
            ((ListBox)listBox).Sorted = value;
        }

        internal static bool IsStringNotEqual(object first, object second)
        {
            // The string != operator compares ordinally, so "A" and "a" differ and two nulls count
            // as equal.
            return ((string)first != (string)second);
        }

        internal static int AddListItem(object collection, object item)
        {
            // Returns the new item's index; on a Sorted list box this is its sorted position
            // rather than the end.
            return ((ListBox.ObjectCollection)collection).Add(item);
        }

        internal static int GetHashtableCount(object hashtable)
        {
            return ((Hashtable)hashtable).Count;
        }

        internal static int GetListItemCount(object collection)
        {
            return ((ListBox.ObjectCollection)collection).Count;
        }

        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static object GetPendingItems()
        {
            // Returns OnlineState.GetStringFifteen as object.
            return OnlineState.GetStringFifteen();
        }

        internal static int CompareStrings(object first, object second)
        {
            // Culture-sensitive compare giving negative, zero or positive; null sorts before any
            // string.
            return string.Compare((string)first, (string)second);
        }

        internal static void SetControlVisible(object control, bool value)
        {
            ((Control)control).Visible = value;
        }

        internal static object GetOperatorsTable(object ds)
        {
            // The argument must be an OperatorsDS_Ext; its Operators member is returned as object.
            return ((OperatorsDS_Ext)ds).Operators;
        }

        internal static object GetDataTableRows(object dataTable)
        {
            return ((DataTable)dataTable).Rows;
        }

        internal static int GetDataCollectionCount(object collection)
        {
            // Works for DataRowCollection and any other InternalDataCollectionBase-derived
            // collection.
            return ((InternalDataCollectionBase)collection).Count;
        }

        internal static object SelectDataRows(object dataTable, object filterExpression, object sort, DataViewRowState rowState)
        {
            // Returns a DataRow[] of rows matching the filter, ordered by sort and limited to
            // rowState; a malformed filter or sort string throws.
            return ((DataTable)dataTable).Select((string)filterExpression, (string)sort, rowState);
        }

        internal static object GetDataRowValue(object row, object columnName)
        {
            // An unknown column name throws ArgumentException; a database null comes back as
            // DBNull.Value, not null.
            return ((DataRow)row)[(string)columnName];
        }

        internal static object GetSelectedTreeNode(object treeView)
        {
            // Returns null when nothing is selected, and passing that to GetTreeNodeText throws
            // NullReferenceException.
            return ((TreeView)treeView).SelectedNode;
        }

        internal static object GetTreeNodeText(object node)
        {
            return ((TreeNode)node).Text;
        }

        internal static bool ListItemExists(object collection, object item)
        {
            return ((ListBox.ObjectCollection)collection).Contains(item);
        }

        internal static int GetListItemIndex(object collection, object item)
        {
            // Returns -1 when the item is not in the collection.
            return ((ListBox.ObjectCollection)collection).IndexOf(item);
        }

        internal static void SetCheckedListItemChecked(object checkedListBox, int index, bool value)
        {
            ((CheckedListBox)checkedListBox).SetItemChecked(index, value);
        }

        internal static object GetListBoxItems(object listBox)
        {
            return ((ListBox)listBox).Items;
        }

        internal static bool HashtableContainsKey(object hashtable, object key)
        {
            return ((Hashtable)hashtable).ContainsKey(key);
        }

        internal static object SplitString(object text, object separators)
        {
            // A null or empty separator array splits on whitespace; empty entries are kept, so
            // "a,,b" split on ',' gives three parts.
            return ((string)text).Split((char[])separators);
        }

        internal static bool IsStringNullOrEmpty(object value)
        {
            return string.IsNullOrEmpty((string)value);
        }

        internal static void SetListControlSelectedIndex(object listControl, int value)
        {
            ((ListControl)listControl).SelectedIndex = value;
        }

        internal static int GetControlLeft(object control)
        {
            return ((Control)control).Left;
        }

        internal static int GetControlTop(object control)
        {
            return ((Control)control).Top;
        }

        internal static int GetControlWidth(object control)
        {
            return ((Control)control).Width;
        }

        internal static int GetControlHeight(object control)
        {
            return ((Control)control).Height;
        }

        internal static void SetControlRegion(object control, object region)
        {
            ((Control)control).Region = (Region)region;
        }

        internal static object GetCheckedItems(object checkedListBox)
        {
            // CheckedItems holds Indeterminate items as well as checked ones.
            return ((CheckedListBox)checkedListBox).CheckedItems;
        }

        internal static int GetCheckedItemCount(object collection)
        {
            return ((CheckedListBox.CheckedItemCollection)collection).Count;
        }

        internal static int ValidateIntValue(object value)
        {
            // Returns whatever CheckData.Check_Int yields for the value.
            return CheckData.Check_Int(value);
        }

        internal static object GetComboBoxItems(object comboBox)
        {
            return ((ComboBox)comboBox).Items;
        }

        internal static int GetComboBoxItemCount(object collection)
        {
            return ((ComboBox.ObjectCollection)collection).Count;
        }

        internal static void ClearComboBoxItems(object collection)
        {
            ((ComboBox.ObjectCollection)collection).Clear();
        }

        internal static int AddComboBoxItem(object collection, object item)
        {
            return ((ComboBox.ObjectCollection)collection).Add(item);
        }

        internal static int GetTabControlSelectedIndex(object tabControl)
        {
            // Returns -1 when no tab is selected.
            return ((TabControl)tabControl).SelectedIndex;
        }

        internal static object GetCheckedItemAt(object collection, int index)
        {
            // The index counts only checked items, so 0 is the first checked item whatever its
            // position in Items.
            return ((CheckedListBox.CheckedItemCollection)collection)[index];
        }
    }
}
