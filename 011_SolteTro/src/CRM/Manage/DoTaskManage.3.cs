using System;

using System.Collections.Generic;

using System.ComponentModel;


using System.Drawing;


using System.Windows.Forms;

using CRM.Models;



using System.Resources;

using System.Runtime.CompilerServices;


using CRM.Manage.DataManage;

using CRM.Common;

using WeiXin.Models;

namespace CRM.Manage
{
    public partial class DoTaskManage : CRMFormBase
    {
        /// <summary>
        /// Every helper in this class is marked NoInlining, so each call stays a separate frame in
        /// stack traces and is never folded into its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void ShowSelectedTaskComment(object sender, EventArgs e)
        {
            // The label is cleared first so that a selection that is not a TaskDoTypeInFo leaves
            // it empty instead of showing the note of the previous choice.
            SetText(commentLabel, "");
            // The cast uses "as", so an empty selection or an item of another type yields null
            // here rather than throwing.
            TaskDoTypeInFo selectedType = GetComboBoxSelectedItem(CategoryComboBox) as TaskDoTypeInFo;
            if (selectedType == null)
            {
                // SelectedDoType is left untouched on this path, so the last valid choice stays
                // remembered when the box holds no usable item.
                return;
            }

            // The remembered choice is set before the note is shown; if showing the note throws,
            // the choice is still kept.
            SelectedDoType = selectedType;
            // Convert.ToString turns a null Comment into an empty string, so the label ends up
            // blank instead of failing the string cast in SetText.
            SetText(commentLabel, Convert.ToString(GetComment(selectedType)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void HandleFormLoad(object sender, EventArgs e)
        {
            // Media picking and uploading start as soon as the window loads, with no user action
            // in between.
            SelectAndUploadMedia();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // Only the Ctrl+X combination triggers the upload; X alone or with other modifiers is
            // ignored.
            if (IsKeyEventControlPressed(e) && GetKeyEventKeyCode(e) == Keys.X)
            {
                UploadCapturedImage();
            }
        }

        /// <summary>
        /// Throws InvalidCastException when the target does not implement IDisposable, and
        /// NullReferenceException on null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void DisposeObject(object target)
        {
            ((IDisposable)target).Dispose();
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

        internal static RuntimeTypeHandle GetTypeHandleFromToken(int token)
        {
            // Maps a metadata token to a type handle; the token must be one the resolver knows.
            return MetadataHandles.MetadataResolver.GetTypeHandle(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static Type ResolveTypeFromHandle(RuntimeTypeHandle handle)
        {
            // Returns null when the handle does not refer to a type.
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static object GetPanel1(object splitContainer)
        {
            // A SplitContainer always owns its Panel1, so this never returns null for a valid
            // container.
            return ((SplitContainer)splitContainer).Panel1;
        }

        /// <summary>
        /// Every SuspendLayout must be matched by a ResumeLayout on the same control, or later
        /// layout changes stay pending.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static object GetPanel2(object splitContainer)
        {
            // Panel2 is the second pane; with FixedPanel set, only the unfixed pane changes size
            // when the container is resized.
            return ((SplitContainer)splitContainer).Panel2;
        }

        /// <summary>
        /// BeginInit must be paired with EndInitialize on the same component, after all its
        /// properties are set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void BeginInitialize(object component)
        {
            ((ISupportInitialize)component).BeginInit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SuspendControlLayoutScope(object control)
        {
            ((Control)control).SuspendLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetAutoSize(object control, bool value)
        {
            ((Control)control).AutoSize = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetLocation(object control, Point value)
        {
            ((Control)control).Location = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static string CreateInstanceById(int id)
        {
            // The returned object comes from the lookup keyed by the numeric id, so the id must be
            // one it was registered with.
            return ResourceHost.ResourceLookup.GetById(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetControlName(object control, object value)
        {
            ((Control)control).Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetSize(object control, Size value)
        {
            ((Control)control).Size = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetTabIndex(object control, int value)
        {
            ((Control)control).TabIndex = value;
        }

        /// <summary>
        /// The value must be a string or null; any other type fails the cast with
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetText(object control, object value)
        {
            ((Control)control).Text = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetAnchor(object control, AnchorStyles value)
        {
            ((Control)control).Anchor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetMultiline(object textBox, bool value)
        {
            ((TextBoxBase)textBox).Multiline = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetScrollBars(object textBox, ScrollBars value)
        {
            ((TextBox)textBox).ScrollBars = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetBorderStyle(object splitContainer, BorderStyle value)
        {
            ((SplitContainer)splitContainer).BorderStyle = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetFixedPanel(object splitContainer, FixedPanel value)
        {
            ((SplitContainer)splitContainer).FixedPanel = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetOrientation(object splitContainer, Orientation value)
        {
            ((SplitContainer)splitContainer).Orientation = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static object GetControlCollection(object control)
        {
            // The returned ControlCollection is live, so controls added through AddControl appear
            // in the parent at once.
            return ((Control)control).Controls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void AddControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetSplitterDistance(object splitContainer, int value)
        {
            ((SplitContainer)splitContainer).SplitterDistance = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetSplitterWidth(object splitContainer, int value)
        {
            ((SplitContainer)splitContainer).SplitterWidth = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetDock(object control, DockStyle value)
        {
            ((Control)control).Dock = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetGroupBoxTabStop(object groupBox, bool value)
        {
            ((GroupBox)groupBox).TabStop = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static object GetResourceObject(object resourceManager, object name)
        {
            // GetObject returns null when the resource name is missing, so callers that cast the
            // result get null rather than an error.
            return ((ResourceManager)resourceManager).GetObject((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetButtonImage(object button, object value)
        {
            ((ButtonBase)button).Image = (Image)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetImageAlign(object button, ContentAlignment value)
        {
            ((ButtonBase)button).ImageAlign = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetButtonTextAlign(object button, ContentAlignment value)
        {
            ((ButtonBase)button).TextAlign = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetUseVisualStyleBackColor(object button, bool value)
        {
            ((ButtonBase)button).UseVisualStyleBackColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetPictureBoxSizeMode(object pictureBox, PictureBoxSizeMode value)
        {
            ((PictureBox)pictureBox).SizeMode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetPictureBoxTabIndex(object pictureBox, int value)
        {
            ((PictureBox)pictureBox).TabIndex = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetPictureBoxTabStop(object pictureBox, bool value)
        {
            ((PictureBox)pictureBox).TabStop = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetBackColor(object control, Color value)
        {
            ((Control)control).BackColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetForeColor(object control, Color value)
        {
            ((Control)control).ForeColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetDropDownStyle(object comboBox, ComboBoxStyle value)
        {
            ((ComboBox)comboBox).DropDownStyle = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetFormattingEnabled(object listControl, bool value)
        {
            ((ListControl)listControl).FormattingEnabled = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetImageStream(object imageList, object value)
        {
            ((ImageList)imageList).ImageStream = (ImageListStreamer)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetTransparentColor(object imageList, Color value)
        {
            ((ImageList)imageList).TransparentColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static object GetImages(object imageList)
        {
            return ((ImageList)imageList).Images;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetImageKeyName(object images, int index, object name)
        {
            ((ImageList.ImageCollection)images).SetKeyName(index, (string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetCustomFormat(object picker, object value)
        {
            ((DateTimePicker)picker).CustomFormat = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetFormat(object picker, DateTimePickerFormat value)
        {
            ((DateTimePicker)picker).Format = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetDecimalPlaces(object numeric, int value)
        {
            ((NumericUpDown)numeric).DecimalPlaces = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetMaximum(object numeric, decimal value)
        {
            ((NumericUpDown)numeric).Maximum = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetMinimum(object numeric, decimal value)
        {
            ((NumericUpDown)numeric).Minimum = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetAutoScaleMode(object container, AutoScaleMode value)
        {
            ((ContainerControl)container).AutoScaleMode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetClientSize(object form, Size value)
        {
            ((Form)form).ClientSize = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static object GetChildControls(object control)
        {
            return ((Control)control).Controls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetFormBorderStyle(object form, FormBorderStyle value)
        {
            ((Form)form).FormBorderStyle = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetIcon(object form, object value)
        {
            ((Form)form).Icon = (Icon)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetMaximizeBox(object form, bool value)
        {
            ((Form)form).MaximizeBox = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetDisplayName(object control, object value)
        {
            ((Control)control).Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetStartPosition(object form, FormStartPosition value)
        {
            ((Form)form).StartPosition = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void EndInitialize(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void ResumeControlLayoutQuiet(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void RunStartupInitialization()
        {
            RuntimeSupport.Bootstrap.Preload();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void InvokeBaseInitializer(object form)
        {
            ((CRMFormBase)form).Initializer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static object CreateDefaultService()
        {
            return Access.BrowserStartupHelper.CreateFallbackFont();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetFont(object control, object value)
        {
            ((Control)control).Font = (Font)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetVisible(object control, bool value)
        {
            ((Control)control).Visible = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetPageIndex(object paging, int value)
        {
            ((PagingParam)paging).PageIndex = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetPageSize(object paging, int value)
        {
            ((PagingParam)paging).PageSize = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetPageTotal(object paging, int value)
        {
            ((PagingParam)paging).PageTotal = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static bool CheckFuncPermission(object funcCode)
        {
            // Returns whether the current user may use the function with this code; the code must
            // be a string.
            return FuncPermissionConfigManage.CheckCRMFuncPermissionByFuncCode((string)funcCode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static DialogResult ShowMessage(object text)
        {
            // Blocks until the user closes the box, so code after it waits on the user.
            return MessageBox.Show((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetTag(object control, object value)
        {
            ((Control)control).Tag = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static object GetImageAt(object images, int index)
        {
            return ((ImageList.ImageCollection)images)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetPictureImage(object pictureBox, object value)
        {
            ((PictureBox)pictureBox).Image = (Image)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void AddClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetToolTipText(object toolTip, object control, object text)
        {
            ((ToolTip)toolTip).SetToolTip((Control)control, (string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static int GetTaskConfigCount(object configs)
        {
            // Fails the cast when given anything other than a List of TaskConfig, including an
            // array.
            return ((List<TaskConfig>)configs).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void AddKeyDownHandler(object control, object handler)
        {
            ((Control)control).KeyDown += (KeyEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetChecked(object checkBox, bool value)
        {
            ((CheckBox)checkBox).Checked = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static bool FocusControl(object control)
        {
            // Returns false when the control cannot take focus, such as when it is hidden or
            // disabled.
            return ((Control)control).Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void RemoveSelectedIndexChangedHandler(object comboBox, object handler)
        {
            ((ComboBox)comboBox).SelectedIndexChanged -= (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetValueMember(object listControl, object value)
        {
            ((ListControl)listControl).ValueMember = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetDisplayMember(object listControl, object value)
        {
            ((ListControl)listControl).DisplayMember = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static object GetActiveItems(object cache)
        {
            // Only the entries whose status is true are returned, so inactive handling types never
            // reach the list.
            return ((ICacheDataManageBase<TaskDoTypeInFo>)cache).GetStatusIsTrue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetDataSource(object comboBox, object value)
        {
            ((ComboBox)comboBox).DataSource = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static bool IsEmptyString(object value)
        {
            // Treats both null and "" as empty.
            return string.IsNullOrEmpty((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static object GetItems(object comboBox)
        {
            return ((ComboBox)comboBox).Items;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static object GetItemAt(object items, int index)
        {
            // The index must be within the item count, or ArgumentOutOfRangeException is thrown.
            return ((ComboBox.ObjectCollection)items)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static object GetTaskTypeId(object doType)
        {
            return ((TaskDoTypeInFo)doType).ID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static bool StringEquals(object left, object right)
        {
            // The comparison is ordinal and case-sensitive, and throws NullReferenceException when
            // left is null.
            return ((string)left).Equals((string)right);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetSelectedIndex(object listControl, int value)
        {
            ((ListControl)listControl).SelectedIndex = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static object GetComment(object doType)
        {
            return ((TaskDoTypeInFo)doType).Comment;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static bool GetVoucherFlag(object doType)
        {
            // Reads the voucher flag of the given handling type; a null argument throws.
            return ((TaskDoTypeInFo)doType).IsVoucher;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static void SetEnabled(object control, bool value)
        {
            ((Control)control).Enabled = value;
        }
    }
}
