/*
 * Static helpers that each take a Windows Forms object typed as object, cast it to the control,
 * collection or style type they expect, and then read one member or set one property; the Color
 * getters return named colors. Together they cover building a form: suspend layout and begin
 * initialization, add children, items and columns, set sizes, names, colors and grid options, then
 * resume layout and end initialization. A null argument passes each reference cast and fails at
 * the member access with NullReferenceException, while an object of the wrong type throws
 * InvalidCastException. Each method is marked NoInlining so the JIT keeps it as a separate call
 * and stack frame.
 */
namespace WeiXin.Config
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class NewsRedPacketView : Form
    {
        /// <summary>
        /// Turns a RuntimeTypeHandle into its Type by delegating to Type.GetTypeFromHandle; like
        /// the Color getters, it performs no cast on its argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ResolveTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Layout suspension nests as a counter, so each call needs a matching ResumeControlLayout
        /// or ResumeHostLayout on the same control before layout runs again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object control) { ((Control)control).SuspendLayout(); }
        /// <summary>
        /// Works on any component implementing ISupportInitialize, such as a DataGridView or
        /// NumericUpDown, and must be balanced by EndInitialize on the same object once its
        /// properties are set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginInitialize(object target) { ((ISupportInitialize)target).BeginInit(); }
        /// <summary>
        /// Behaves exactly like SuspendControlLayout; either one can be used for any Control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendHostLayout(object control) { ((Control)control).SuspendLayout(); }
        /// <summary>
        /// Returns the control's live ControlCollection boxed as object, meant to be passed to
        /// AddChildControl; GetContainedControls returns the same collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object control) { return ((Control)control).Controls; }
        /// <summary>
        /// The first argument must be a ControlCollection, such as the result of GetChildControls,
        /// and the second a Control, or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddChildControl(object controls, object child) { ((Control.ControlCollection)controls).Add((Control)child); }
        /// <summary>
        /// With Dock set to an edge or Fill, layout recomputes the control's bounds, so a later
        /// SetControlLocation or SetControlSize only holds along the undocked dimension or when
        /// Dock is None.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlDock(object control, DockStyle value) { ((Control)control).Dock = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object control, Point value) { ((Control)control).Location = value; }
        /// <summary>
        /// Same effect as SetControlIdentifier; a null value passes the string cast and is assigned
        /// as Name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object value) { ((Control)control).Name = (string)value; }
        /// <summary>
        /// The cast requires a TabControl, so any other Control throws InvalidCastException here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabControlSelectedIndex(object tabControl, int value) { ((TabControl)tabControl).SelectedIndex = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object control, Size value) { ((Control)control).Size = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTabIndex(object control, int value) { ((Control)control).TabIndex = value; }
        /// <summary>
        /// Sets the same Location property as SetControlLocation but casts to TabPage, so it
        /// rejects every control that is not a tab page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabPageLocation(object tabPage, Point value) { ((TabPage)tabPage).Location = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlPadding(object control, Padding value) { ((Control)control).Padding = value; }
        /// <summary>
        /// Unlike SetControlTabIndex, this helper only accepts a TabPage.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabPageTabIndex(object tabPage, int value) { ((TabPage)tabPage).TabIndex = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabPageVisualStyle(object tabPage, bool value) { ((TabPage)tabPage).UseVisualStyleBackColor = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlAutoSize(object control, bool value) { ((Control)control).AutoSize = value; }
        /// <summary>
        /// DropDownList limits the user to the existing items, while DropDown also allows free
        /// text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboBoxDropDownStyle(object comboBox, ComboBoxStyle value) { ((ComboBox)comboBox).DropDownStyle = value; }
        /// <summary>
        /// Casts to ListControl, the shared base of ComboBox and ListBox, so either can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListControlFormattingEnabled(object listControl, bool value) { ((ListControl)listControl).FormattingEnabled = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboBoxItems(object comboBox) { return ((ComboBox)comboBox).Items; }
        /// <summary>
        /// The values must be an object[]; a string[] is also accepted through array covariance,
        /// but an int[] or a List&lt;object&gt; throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddComboBoxItems(object items, object values) { ((ComboBox.ObjectCollection)items).AddRange((object[])values); }
        /// <summary>
        /// Color is a struct, so each getter returns its named color by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetRedColor() { return Color.Red; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlForeColor(object control, Color value) { ((Control)control).ForeColor = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBlueColor() { return Color.Blue; }
        /// <summary>
        /// Casts to ButtonBase, so Button, CheckBox and RadioButton are all accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonVisualStyle(object button, bool value) { ((ButtonBase)button).UseVisualStyleBackColor = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlVisibility(object control, bool value) { ((Control)control).Visible = value; }
        /// <summary>
        /// NumericUpDown keeps Minimum no greater than Maximum and clamps Value between them, so
        /// the order of this call and SetNumericUpDownMinimum can move the other bound or the
        /// current value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNumericUpDownMaximum(object numericUpDown, decimal value) { ((NumericUpDown)numericUpDown).Maximum = value; }
        /// <summary>
        /// DecimalPlaces accepts 0 to 99; for example, 2 displays 5 as 5.00.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNumericUpDownDecimalPlaces(object numericUpDown, int value) { ((NumericUpDown)numericUpDown).DecimalPlaces = value; }
        /// <summary>
        /// Setting a Minimum above the current Maximum raises Maximum to match, so set Maximum
        /// first when widening the range upward.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNumericUpDownMinimum(object numericUpDown, decimal value) { ((NumericUpDown)numericUpDown).Minimum = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridAllowUserToAddRows(object grid, bool value) { ((DataGridView)grid).AllowUserToAddRows = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridAllowUserToDeleteRows(object grid, bool value) { ((DataGridView)grid).AllowUserToDeleteRows = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridAllowUserToOrderColumns(object grid, bool value) { ((DataGridView)grid).AllowUserToOrderColumns = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridAllowUserToResizeRows(object grid, bool value) { ((DataGridView)grid).AllowUserToResizeRows = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetSilverColor() { return Color.Silver; }
        /// <summary>
        /// This and the following cell-style setters change a DataGridViewCellStyle object, which
        /// only affects a grid once it is assigned, for example through
        /// SetGridAlternatingRowsDefaultCellStyle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleBackColor(object style, Color value) { ((DataGridViewCellStyle)style).BackColor = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleForeColor(object style, Color value) { ((DataGridViewCellStyle)style).ForeColor = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetDodgerBlueColor() { return Color.DodgerBlue; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleSelectionBackColor(object style, Color value) { ((DataGridViewCellStyle)style).SelectionBackColor = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetWhiteColor() { return Color.White; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleSelectionForeColor(object style, Color value) { ((DataGridViewCellStyle)style).SelectionForeColor = value; }
        /// <summary>
        /// Style values left unset here fall back to the grid's default cell style.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridAlternatingRowsDefaultCellStyle(object grid, object style) { ((DataGridView)grid).AlternatingRowsDefaultCellStyle = (DataGridViewCellStyle)style; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridColumnHeadersHeight(object grid, int value) { ((DataGridView)grid).ColumnHeadersHeight = value; }
        /// <summary>
        /// Returns the grid's DataGridViewColumnCollection boxed as object, for use with
        /// AddGridColumns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridColumns(object grid) { return ((DataGridView)grid).Columns; }
        /// <summary>
        /// The values must be a DataGridViewColumn[]; array covariance lets a
        /// DataGridViewTextBoxColumn[] pass, but an object[] holding columns throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddGridColumns(object columns, object values) { ((DataGridViewColumnCollection)columns).AddRange((DataGridViewColumn[])values); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridReadOnly(object grid, bool value) { ((DataGridView)grid).ReadOnly = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridRowHeadersVisible(object grid, bool value) { ((DataGridView)grid).RowHeadersVisible = value; }
        /// <summary>
        /// Returns the row used as the template for new rows, so SetGridRowHeight on it sets the
        /// height of rows created afterwards rather than of existing ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridRowTemplate(object grid) { return ((DataGridView)grid).RowTemplate; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridRowHeight(object row, int value) { ((DataGridViewRow)row).Height = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridSelectionMode(object grid, DataGridViewSelectionMode value) { ((DataGridView)grid).SelectionMode = value; }
        /// <summary>
        /// When the grid is bound, this column shows the data-source property with this name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnDataPropertyName(object column, object value) { ((DataGridViewColumn)column).DataPropertyName = (string)value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnHeaderText(object column, object value) { ((DataGridViewColumn)column).HeaderText = (string)value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnName(object column, object value) { ((DataGridViewColumn)column).Name = (string)value; }
        /// <summary>
        /// DataGridViewBand is the base of both DataGridViewColumn and DataGridViewRow, so this and
        /// SetBandVisible work on either.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandReadOnly(object band, bool value) { ((DataGridViewBand)band).ReadOnly = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandVisible(object band, bool value) { ((DataGridViewBand)band).Visible = value; }
        /// <summary>
        /// Casts to ContainerControl, so a Form, a UserControl or any other container is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContainerAutoScaleMode(object container, AutoScaleMode value) { ((ContainerControl)container).AutoScaleMode = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormAutoSizeMode(object form, AutoSizeMode value) { ((Form)form).AutoSizeMode = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormClientSize(object form, Size value) { ((Form)form).ClientSize = value; }
        /// <summary>
        /// Returns the same Controls collection as GetChildControls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetContainedControls(object control) { return ((Control)control).Controls; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object form, FormBorderStyle value) { ((Form)form).FormBorderStyle = value; }
        /// <summary>
        /// ResourceManager.GetObject returns null when no resource has this name, and the result is
        /// passed on unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object resources, object name) { return ((ResourceManager)resources).GetObject((string)name); }
        /// <summary>
        /// A null value passes the cast and clears the icon, while a resource of another type, such
        /// as a Bitmap, throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object form, object value) { ((Form)form).Icon = (System.Drawing.Icon)value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormMaximizeBox(object form, bool value) { ((Form)form).MaximizeBox = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormMinimizeBox(object form, bool value) { ((Form)form).MinimizeBox = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlIdentifier(object control, object value) { ((Control)control).Name = (string)value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormShowIcon(object form, bool value) { ((Form)form).ShowIcon = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormStartPosition(object form, FormStartPosition value) { ((Form)form).StartPosition = value; }
        /// <summary>
        /// Passing false ends this suspension without laying out immediately, which lets
        /// PerformControlLayout run a single layout pass after all nested resumes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout) { ((Control)control).ResumeLayout(performLayout); }
        /// <summary>
        /// Forces an immediate layout pass; if layout is still suspended on this control, the pass
        /// waits for the matching resume.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object control) { ((Control)control).PerformLayout(); }
        /// <summary>
        /// Completes the initialization opened by BeginInitialize, letting the component apply
        /// properties set in between.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInitialize(object target) { ((ISupportInitialize)target).EndInit(); }
        /// <summary>
        /// Behaves exactly like ResumeControlLayout and can balance a suspension made by either
        /// suspend helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeHostLayout(object control, bool performLayout) { ((Control)control).ResumeLayout(performLayout); }
    }
}
