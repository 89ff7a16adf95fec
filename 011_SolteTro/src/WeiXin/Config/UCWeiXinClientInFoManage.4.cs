/*
 * Wraps single WinForms, model and resource operations as static helpers that take their targets
 * as object and cast them to the concrete type before touching one member. Other parts of the
 * partial class pass controls, event args, QR code and client objects through these helpers, so
 * each call depends on the argument really being of the cast type; a mismatch throws
 * InvalidCastException inside the helper. The layout helpers come in pairs that WinForms expects
 * in order: SuspendLayout and BeginInit before properties are set, then EndInit, ResumeLayout and
 * PerformLayout after. Several helpers are duplicates under different names, such as
 * SuspendControlLayout and SuspendLayoutForControl, and behave identically.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CRM;
using WeiXin.Models;
using WeiXin.Config.ConfigModel;

namespace WeiXin.Config
{
    public partial class UCWeiXinClientInFoManage : UCWeiXinConfigBase
    {
        /// <summary>
        /// SceneID is assigned straight through with no range check, and any object that is not a
        /// QrcodeInFo throws at the cast.
        /// </summary>
        internal static void SetQrcodeSceneId(object qrcode, int value) => ((WeiXin.Models.QrcodeInFo)qrcode).SceneID = value;
        /// <summary>
        /// The (string) cast lets null through as a null Title, while a non-string value such as an
        /// int throws instead of being converted.
        /// </summary>
        internal static void SetQrcodeTitle(object qrcode, object title) => ((WeiXin.Models.QrcodeInFo)qrcode).Title = (string)title;
        /// <summary>
        /// The ClientInFoParam setters all cast with (string), so null stays null and a non-string
        /// code throws rather than being formatted.
        /// </summary>
        internal static void SetClientCode(object param, object code) => ((CRM.ClientInFoParam)param).ClientCode = (string)code;
        internal static void SetClientWeiXinTokenCode(object param, object tokenCode) => ((CRM.ClientInFoParam)param).WeiXinTokenCode = (string)tokenCode;
        /// <summary>
        /// The getters read from WeiXinClientInFo while the setters write to ClientInFoParam, so
        /// copying a value across takes one getter and one setter, for example GetClientComment
        /// followed by SetClientComment.
        /// </summary>
        internal static object GetClientAlias(object client) => ((WeiXin.Config.ConfigModel.WeiXinClientInFo)client).Alias;
        internal static void SetClientName(object param, object name) => ((CRM.ClientInFoParam)param).ClientName = (string)name;
        internal static object GetClientComment(object client) => ((WeiXin.Config.ConfigModel.WeiXinClientInFo)client).Comment;
        internal static void SetClientComment(object param, object comment) => ((CRM.ClientInFoParam)param).Comment = (string)comment;
        /// <summary>
        /// ShowDialog blocks until the form closes and returns its DialogResult; a form shown this
        /// way is not disposed when it closes, which DisposeObject can do afterwards.
        /// </summary>
        internal static DialogResult ShowFormDialog(object form) => ((Form)form).ShowDialog();
        /// <summary>
        /// Returns the clicked item as object; chaining it into GetToolStripItemName yields that
        /// item's Name string.
        /// </summary>
        internal static object GetClickedToolStripItem(object args) => ((System.Windows.Forms.ToolStripItemClickedEventArgs)args).ClickedItem;
        internal static object GetToolStripItemName(object item) => ((System.Windows.Forms.ToolStripItem)item).Name;
        /// <summary>
        /// KeyCode is the key without modifier flags, so Ctrl+S and S both report Keys.S here.
        /// </summary>
        internal static Keys GetKeyEventKeyCode(object args) => ((KeyEventArgs)args).KeyCode;
        internal static bool IsToolStripItemEnabled(object item) => ((System.Windows.Forms.ToolStripItem)item).Enabled;
        /// <summary>
        /// Convert.ToDateTime returns DateTime.MinValue for null, parses strings with the current
        /// culture, throws FormatException on unparsable text and InvalidCastException for DBNull.
        /// </summary>
        internal static DateTime ConvertToDateTime(object value)
        {
            return Convert.ToDateTime(value);
        }
        /// <summary>
        /// A null argument passes the cast as null and then throws NullReferenceException on the
        /// Dispose call.
        /// </summary>
        internal static void DisposeObject(object disposable) => ((IDisposable)disposable).Dispose();
        /// <summary>
        /// Turns an integer metadata token into a RuntimeTypeHandle through
        /// MetadataHandles.MetadataResolver; GetTypeFromRuntimeHandle then turns that handle into a
        /// Type, so the two are used in that order.
        /// </summary>
        internal static RuntimeTypeHandle ResolveTypeHandleFromToken(int token)
        {
            return MetadataHandles.MetadataResolver.GetTypeHandle(token);
        }
        internal static Type GetTypeFromRuntimeHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }
        /// <summary>
        /// Each SuspendLayout raises the control's suspend count, so every call needs a matching
        /// ResumeLayout or layout stays suspended.
        /// </summary>
        internal static void SuspendControlLayout(object control) => ((Control)control).SuspendLayout();
        internal static object GetSplitPanel1(object splitContainer) => ((System.Windows.Forms.SplitContainer)splitContainer).Panel1;
        internal static object GetSplitPanel2(object splitContainer) => ((System.Windows.Forms.SplitContainer)splitContainer).Panel2;
        /// <summary>
        /// BeginInit defers the component's validation and layout until EndInit, which must follow
        /// after properties are set; controls that do not implement ISupportInitialize throw at the
        /// cast.
        /// </summary>
        internal static void BeginComponentInit(object component) => ((System.ComponentModel.ISupportInitialize)component).BeginInit();
        /// <summary>
        /// Same operation as SuspendControlLayout, with the same need for a matching resume.
        /// </summary>
        internal static void SuspendLayoutForControl(object control) => ((Control)control).SuspendLayout();
        internal static void SetToolStripGripStyle(object toolStrip, ToolStripGripStyle style) => ((System.Windows.Forms.ToolStrip)toolStrip).GripStyle = style;
        internal static void SetToolStripImageScalingSize(object toolStrip, Size size) => ((System.Windows.Forms.ToolStrip)toolStrip).ImageScalingSize = size;
        internal static object GetToolStripItems(object toolStrip) => ((System.Windows.Forms.ToolStrip)toolStrip).Items;
        /// <summary>
        /// The cast needs the array's runtime type to be ToolStripItem[] or a derived array; an
        /// object[] holding only items still throws.
        /// </summary>
        internal static void AddToolStripItems(object items, object range) => ((System.Windows.Forms.ToolStripItemCollection)items).AddRange((System.Windows.Forms.ToolStripItem[])range);
        internal static void SetControlName(object control, object name) => ((Control)control).Name = (string)name;
        internal static void SetControlSize(object control, Size size) => ((Control)control).Size = size;
        internal static void SetControlTabIndex(object control, int index) => ((Control)control).TabIndex = index;
        /// <summary>
        /// GetObject returns null when no resource has the given name, which then reaches the
        /// caller unchanged.
        /// </summary>
        internal static object GetResourceObject(object resourceManager, object name) => ((System.Resources.ResourceManager)resourceManager).GetObject((string)name);
        internal static void SetToolStripItemImage(object item, object image) => ((System.Windows.Forms.ToolStripItem)item).Image = (Image)image;
        /// <summary>
        /// Passed to SetToolStripItemImageTransparentColor, this makes magenta pixels of the item's
        /// image draw as transparent.
        /// </summary>
        internal static Color GetMagentaColor()
        {
            return Color.Magenta;
        }
        internal static void SetToolStripItemImageTransparentColor(object item, Color color) => ((System.Windows.Forms.ToolStripItem)item).ImageTransparentColor = color;
        internal static void SetToolStripItemName(object item, object name) => ((System.Windows.Forms.ToolStripItem)item).Name = (string)name;
        internal static void SetToolStripItemSize(object item, Size size) => ((System.Windows.Forms.ToolStripItem)item).Size = size;
        internal static void SetToolStripItemFont(object item, object font) => ((System.Windows.Forms.ToolStripItem)item).Font = (Font)font;
        internal static void SetToolStripItemMargin(object item, System.Windows.Forms.Padding margin) => ((System.Windows.Forms.ToolStripItem)item).Margin = margin;
        internal static void SetSplitContainerDock(object splitContainer, DockStyle dock) => ((System.Windows.Forms.SplitContainer)splitContainer).Dock = dock;
        /// <summary>
        /// The chosen FixedPanel keeps its size when the container resizes, and the other panel
        /// takes up the change.
        /// </summary>
        internal static void SetSplitContainerFixedPanel(object splitContainer, System.Windows.Forms.FixedPanel panel) => ((System.Windows.Forms.SplitContainer)splitContainer).FixedPanel = panel;
        internal static void SetAutoScroll(object control, bool value) => ((ScrollableControl)control).AutoScroll = value;
        internal static object GetControlChildren(object control) => ((Control)control).Controls;
        /// <summary>
        /// Adding a control that already has a parent moves it out of the old parent's collection.
        /// </summary>
        internal static void AddControlToCollection(object collection, object control) => ((Control.ControlCollection)collection).Add((Control)control);
        /// <summary>
        /// SplitterWidth must be at least 1; zero or negative values throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetSplitContainerSplitterWidth(object splitContainer, int width) => ((System.Windows.Forms.SplitContainer)splitContainer).SplitterWidth = width;
        internal static void SetControlAnchor(object control, System.Windows.Forms.AnchorStyles anchor) => ((Control)control).Anchor = anchor;
        internal static Color GetWhiteColor()
        {
            return Color.White;
        }
        internal static void SetControlBackColor(object control, Color color) => ((Control)control).BackColor = color;
        internal static void SetGroupBoxTabStop(object groupBox, bool value) => ((System.Windows.Forms.GroupBox)groupBox).TabStop = value;
        internal static void SetControlImeMode(object control, System.Windows.Forms.ImeMode mode) => ((Control)control).ImeMode = mode;
        internal static void SetControlAutoSize(object control, bool value) => ((Control)control).AutoSize = value;
        internal static void SetComboBoxDropDownStyle(object comboBox, System.Windows.Forms.ComboBoxStyle style) => ((System.Windows.Forms.ComboBox)comboBox).DropDownStyle = style;
        internal static void SetListFormattingEnabled(object listControl, bool value) => ((ListControl)listControl).FormattingEnabled = value;
        /// <summary>
        /// The (object[]) cast accepts any reference-type array through covariance, so a string[]
        /// of choices works, while an int[] throws.
        /// </summary>
        internal static void AddComboBoxItems(object items, object range) => ((System.Windows.Forms.ComboBox.ObjectCollection)items).AddRange((object[])range);
        internal static void SetTextBoxMultiline(object textBox, bool value) => ((TextBoxBase)textBox).Multiline = value;
        internal static void SetButtonUseVisualStyleBackColor(object button, bool value) => ((ButtonBase)button).UseVisualStyleBackColor = value;
        /// <summary>
        /// CustomFormat only affects display when the picker's Format is
        /// DateTimePickerFormat.Custom, set with SetDateTimePickerFormat.
        /// </summary>
        internal static void SetDateTimePickerCustomFormat(object picker, object format) => ((System.Windows.Forms.DateTimePicker)picker).CustomFormat = (string)format;
        internal static void SetDateTimePickerFormat(object picker, System.Windows.Forms.DateTimePickerFormat format) => ((System.Windows.Forms.DateTimePicker)picker).Format = format;
        internal static void SetRadioButtonTabStop(object radioButton, bool value) => ((System.Windows.Forms.RadioButton)radioButton).TabStop = value;
        /// <summary>
        /// Setting this to false removes the empty new-row line at the bottom of the grid.
        /// </summary>
        internal static void SetGridAllowUserToAddRows(object grid, bool value) => ((System.Windows.Forms.DataGridView)grid).AllowUserToAddRows = value;
        internal static void SetGridAllowUserToDeleteRows(object grid, bool value) => ((System.Windows.Forms.DataGridView)grid).AllowUserToDeleteRows = value;
        internal static void SetGridColumnHeadersHeightSizeMode(object grid, DataGridViewColumnHeadersHeightSizeMode mode) => ((System.Windows.Forms.DataGridView)grid).ColumnHeadersHeightSizeMode = mode;
        internal static object GetGridColumns(object grid) => ((System.Windows.Forms.DataGridView)grid).Columns;
        /// <summary>
        /// As with the toolstrip helper, the array must really be a DataGridViewColumn[] or a
        /// derived array type.
        /// </summary>
        internal static void AddGridColumns(object columns, object range) => ((DataGridViewColumnCollection)columns).AddRange((System.Windows.Forms.DataGridViewColumn[])range);
        internal static void SetGridReadOnly(object grid, bool value) => ((System.Windows.Forms.DataGridView)grid).ReadOnly = value;
        internal static void SetGridRowHeadersVisible(object grid, bool value) => ((System.Windows.Forms.DataGridView)grid).RowHeadersVisible = value;
        internal static void SetGridRowHeadersWidthSizeMode(object grid, System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode mode) => ((System.Windows.Forms.DataGridView)grid).RowHeadersWidthSizeMode = mode;
        /// <summary>
        /// The row template is returned by reference, so a height set on it with SetGridRowHeight
        /// applies to rows the grid creates afterwards.
        /// </summary>
        internal static object GetGridRowTemplate(object grid) => ((System.Windows.Forms.DataGridView)grid).RowTemplate;
        internal static void SetGridRowHeight(object row, int height) => ((System.Windows.Forms.DataGridViewRow)row).Height = height;
        internal static void SetGridSelectionMode(object grid, DataGridViewSelectionMode mode) => ((System.Windows.Forms.DataGridView)grid).SelectionMode = mode;
        internal static void SetGridColumnAutoSizeMode(object column, DataGridViewAutoSizeColumnMode mode) => ((System.Windows.Forms.DataGridViewColumn)column).AutoSizeMode = mode;
        internal static void SetGridColumnDataPropertyName(object column, object propertyName) => ((System.Windows.Forms.DataGridViewColumn)column).DataPropertyName = (string)propertyName;
        internal static void SetGridColumnHeaderText(object column, object text) => ((System.Windows.Forms.DataGridViewColumn)column).HeaderText = (string)text;
        internal static void SetGridColumnName(object column, object name) => ((System.Windows.Forms.DataGridViewColumn)column).Name = (string)name;
        /// <summary>
        /// DataGridViewBand is the base of both columns and rows, so the band helpers work on
        /// either.
        /// </summary>
        internal static void SetGridBandReadOnly(object band, bool value) => ((DataGridViewBand)band).ReadOnly = value;
        internal static void SetGridColumnWidth(object column, int width) => ((System.Windows.Forms.DataGridViewColumn)column).Width = width;
        internal static void SetPictureBoxBorderStyle(object pictureBox, BorderStyle style) => ((System.Windows.Forms.PictureBox)pictureBox).BorderStyle = style;
        internal static object GetHandCursor()
        {
            return Cursors.Hand;
        }
        internal static void SetControlCursor(object control, object cursor) => ((Control)control).Cursor = (Cursor)cursor;
        internal static void SetPictureBoxSizeMode(object pictureBox, PictureBoxSizeMode mode) => ((System.Windows.Forms.PictureBox)pictureBox).SizeMode = mode;
        internal static void SetPictureBoxTabIndex(object pictureBox, int index) => ((System.Windows.Forms.PictureBox)pictureBox).TabIndex = index;
        internal static void SetPictureBoxTabStop(object pictureBox, bool value) => ((System.Windows.Forms.PictureBox)pictureBox).TabStop = value;
        internal static Color GetGrayColor()
        {
            return Color.Gray;
        }
        /// <summary>
        /// The Gray and Navy getters supply colours for the cell-style setters; the style only
        /// affects the grid once assigned through SetGridAlternatingRowsDefaultCellStyle.
        /// </summary>
        internal static void SetCellStyleBackColor(object cellStyle, Color color) => ((System.Windows.Forms.DataGridViewCellStyle)cellStyle).BackColor = color;
        internal static Color GetNavyColor()
        {
            return Color.Navy;
        }
        internal static void SetCellStyleForeColor(object cellStyle, Color color) => ((System.Windows.Forms.DataGridViewCellStyle)cellStyle).ForeColor = color;
        internal static void SetGridAlternatingRowsDefaultCellStyle(object grid, object cellStyle) => ((System.Windows.Forms.DataGridView)grid).AlternatingRowsDefaultCellStyle = (System.Windows.Forms.DataGridViewCellStyle)cellStyle;
        /// <summary>
        /// When ColumnHeadersHeightSizeMode is AutoSize the grid sizes the header row itself, so
        /// this value matters only in the other modes.
        /// </summary>
        internal static void SetGridColumnHeadersHeight(object grid, int height) => ((System.Windows.Forms.DataGridView)grid).ColumnHeadersHeight = height;
        internal static void SetControlContextMenuStrip(object control, object menu) => ((Control)control).ContextMenuStrip = (ContextMenuStrip)menu;
        internal static void SetGridBandVisible(object band, bool value) => ((DataGridViewBand)band).Visible = value;
        internal static void SetGridBandResizable(object band, System.Windows.Forms.DataGridViewTriState value) => ((DataGridViewBand)band).Resizable = value;
        internal static void SetGridColumnSortMode(object column, DataGridViewColumnSortMode mode) => ((System.Windows.Forms.DataGridViewColumn)column).SortMode = mode;
        /// <summary>
        /// Right alignment is only honoured when the owning toolstrip uses a horizontal stack
        /// layout.
        /// </summary>
        internal static void SetToolStripItemAlignment(object item, System.Windows.Forms.ToolStripItemAlignment alignment) => ((System.Windows.Forms.ToolStripItem)item).Alignment = alignment;
        internal static void SetToolStripItemDisplayStyle(object item, System.Windows.Forms.ToolStripItemDisplayStyle style) => ((System.Windows.Forms.ToolStripItem)item).DisplayStyle = style;
        /// <summary>
        /// Each resource getter returns a member of the generated Resources class as object; to use
        /// one as an item image it is passed on to SetToolStripItemImage, whose (Image) cast then
        /// applies.
        /// </summary>
        internal static object GetSolteTroResourceOne()
        {
            return SolteTro.LR.Properties.Resources.Q5Ezi4diAv();
        }
        internal static object GetSolteTroResourceTwo()
        {
            return SolteTro.LR.Properties.Resources.UUvzMWTuvx();
        }
        internal static object GetSolteTroResourceThree()
        {
            return SolteTro.LR.Properties.Resources.Eyizn4vcx1();
        }
        internal static object GetSolteTroResourceFour()
        {
            return SolteTro.LR.Properties.Resources.Fw8zvPOft6();
        }
        internal static void SetToolStripLayoutStyle(object toolStrip, System.Windows.Forms.ToolStripLayoutStyle style) => ((System.Windows.Forms.ToolStrip)toolStrip).LayoutStyle = style;
        /// <summary>
        /// Changing AutoScaleMode changes how the container rescales its children for font or DPI
        /// differences.
        /// </summary>
        internal static void SetContainerAutoScaleMode(object container, AutoScaleMode mode) => ((ContainerControl)container).AutoScaleMode = mode;
        /// <summary>
        /// Same collection as GetControlChildren; the two are interchangeable.
        /// </summary>
        internal static object GetControlChildList(object control) => ((Control)control).Controls;
        internal static void SetControlIdentifier(object control, object name) => ((Control)control).Name = (string)name;
        internal static void SetControlDimensions(object control, Size size) => ((Control)control).Size = size;
        /// <summary>
        /// ResumeLayout(false) lowers the suspend count without running layout, which is why
        /// PerformControlLayout is called next to apply it.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout) => ((Control)control).ResumeLayout(performLayout);
        internal static void PerformControlLayout(object control) => ((Control)control).PerformLayout();
        /// <summary>
        /// Closes the BeginComponentInit call on the same component; leaving it out keeps deferred
        /// validation pending.
        /// </summary>
        internal static void EndComponentInit(object component) => ((System.ComponentModel.ISupportInitialize)component).EndInit();
        /// <summary>
        /// Identical to ResumeControlLayout, used for a second container in the same resume
        /// sequence.
        /// </summary>
        internal static void ResumeControlLayoutAgain(object control, bool performLayout) => ((Control)control).ResumeLayout(performLayout);
        /// <summary>
        /// Identical to PerformControlLayout, forcing the layout that ResumeLayout(false) held
        /// back.
        /// </summary>
        internal static void PerformControlLayoutAgain(object control) => ((Control)control).PerformLayout();
    }
}
