/*
 * Static helpers that each take their arguments typed as object, cast them to a WinForms or CRM
 * model type, and make one property access or method call on it. A wrong argument type throws
 * InvalidCastException at the cast, before the call has any effect. Together they cover building
 * this control's layout (suspending layout, starting component init, filling image lists from
 * resources, setting positions, sizes and styles, then ending init and resuming layout), plus
 * loading client labels and authorizations, showing errors and styling tooltips. Each suspend or
 * begin call needs its matching resume or end call.
 */
using SolteTro.LR;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using CRM.Models;

namespace CRM.Manage.UC.Module
{
    public partial class UCClientInFoEdit : UCEditBase
    {
        /// <summary>
        /// ShowDialog blocks until the form closes and returns the DialogResult the form set.
        /// </summary>
        internal static DialogResult ShowFormDialog(object form) => ((Form)form).ShowDialog();

        internal static object GetLabelConfig(object label) => ((ClientLabelInFo)label).LabelConfig;

        internal static object GetLabelComment(object label) => ((ClientLabelInFo)label).Comment;

        internal static object GetCreateUserName(object label) => ((ClientLabelInFo)label).CreateUserName;

        internal static void SetToolTipBackColor(object toolTip, Color color) => ((ToolTip)toolTip).BackColor = color;

        internal static void SetToolTipForeColor(object toolTip, Color color) => ((ToolTip)toolTip).ForeColor = color;

        internal static int GetArrangedElementCount(object collection) => ((ArrangedElementCollection)collection).Count;

        /// <summary>
        /// Only the assignment happens here; loading runs when InvokeLoadClientLabel is called
        /// afterwards.
        /// </summary>
        internal static void SetManageClientInFo(object manage, object clientInFo) => ((ClientLabelInFoManage)manage).CurrentClientInFo = (ClientInFo)clientInFo;

        internal static void InvokeLoadClientLabel(object manage) => ((ClientLabelInFoManage)manage).LoadClientLabel();

        /// <summary>
        /// The message is cast to string, so a non-string object throws while null passes the cast.
        /// </summary>
        internal static void ShowControlError(object errorProvider, object control, object message) => ((ErrorProvider)errorProvider).SetError((Control)control, (string)message);

        internal static object GetControlName(object control) => ((Control)control).Name;

        internal static object GetPersonInChargeName(object clientInFo) => ((ClientInFo)clientInFo).PersonInChargeName;

        internal static void SetAuthorizeClientInFo(object manage, object clientInFo) => ((ClientAuthorizeUserManage)manage).CurrentClientInFo = (ClientInFo)clientInFo;

        internal static void LoadAuthorizeClientLabel(object manage) => ((ClientAuthorizeUserManage)manage).LoadClientLabel();

        /// <summary>
        /// A non-Exception argument throws InvalidCastException here instead of being logged.
        /// </summary>
        internal static void LogException(object exception)
        {
            DebugLogger.debug((Exception)exception);
        }

        /// <summary>
        /// Delegates the int-to-handle lookup to MetadataHandles.MetadataResolver;
        /// GetTypeFromHandle then turns the handle into a Type.
        /// </summary>
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return MetadataHandles.MetadataResolver.GetTypeHandle(token);
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// SuspendLayout calls nest, and layout stays suspended until each one is matched by
        /// ResumeLayout.
        /// </summary>
        internal static void SuspendControlLayout(object control) => ((Control)control).SuspendLayout();

        internal static void BeginComponentInit(object component) => ((ISupportInitialize)component).BeginInit();

        internal static void SuspendContainerLayout(object control) => ((Control)control).SuspendLayout();

        /// <summary>
        /// ResourceManager.GetObject returns null when no resource has that name, and that null is
        /// passed on to callers such as SetImageListStream.
        /// </summary>
        internal static object GetResourceObject(object resources, object name) => ((ResourceManager)resources).GetObject((string)name);

        /// <summary>
        /// Assigning ImageStream replaces the list's images, so key names set through
        /// SetImageKeyName must come after this call.
        /// </summary>
        internal static void SetImageListStream(object imageList, object stream) => ((ImageList)imageList).ImageStream = (ImageListStreamer)stream;

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        internal static void SetImageListTransparentColor(object imageList, Color color) => ((ImageList)imageList).TransparentColor = color;

        /// <summary>
        /// The index refers to images already in the collection; for example, index 0 is the first
        /// image loaded from the stream.
        /// </summary>
        internal static void SetImageKeyName(object images, int index, object name) => ((ImageList.ImageCollection)images).SetKeyName(index, (string)name);

        internal static void SetPanelBorderStyle(object panel, BorderStyle style) => ((Panel)panel).BorderStyle = style;

        internal static void SetControlLocation(object control, Point location) => ((Control)control).Location = location;

        internal static void SetControlName(object control, object name) => ((Control)control).Name = (string)name;

        internal static void SetControlSize(object control, Size size) => ((Control)control).Size = size;

        internal static void SetControlTabIndex(object control, int tabIndex) => ((Control)control).TabIndex = tabIndex;

        internal static void SetControlAnchor(object control, AnchorStyles anchor) => ((Control)control).Anchor = anchor;

        internal static Color GetOrangeRedColor()
        {
            return Color.OrangeRed;
        }

        internal static void SetComboBoxDropDownStyle(object comboBox, ComboBoxStyle style) => ((ComboBox)comboBox).DropDownStyle = style;

        internal static void SetFormattingEnabled(object listControl, bool enabled) => ((ListControl)listControl).FormattingEnabled = enabled;

        /// <summary>
        /// The runtime type of values must cast to object[]: a string[] does through array
        /// covariance, but a List does not.
        /// </summary>
        internal static void AddComboBoxItems(object items, object values) => ((ComboBox.ObjectCollection)items).AddRange((object[])values);

        internal static void SetMultiline(object textBox, bool multiline) => ((TextBoxBase)textBox).Multiline = multiline;

        internal static void SetAutoScroll(object control, bool autoScroll) => ((ScrollableControl)control).AutoScroll = autoScroll;

        internal static void SetUseVisualStyleBackColor(object button, bool value) => ((ButtonBase)button).UseVisualStyleBackColor = value;

        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        internal static void SetButtonImageAlign(object button, ContentAlignment alignment) => ((ButtonBase)button).ImageAlign = alignment;

        internal static void SetButtonTextAlign(object button, ContentAlignment alignment) => ((ButtonBase)button).TextAlign = alignment;

        internal static void SetErrorProviderContainer(object errorProvider, object container) => ((ErrorProvider)errorProvider).ContainerControl = (ContainerControl)container;

        /// <summary>
        /// AutoScaleMode exists only on ContainerControl, so passing a plain Control throws at the
        /// cast.
        /// </summary>
        internal static void SetAutoScaleMode(object control, AutoScaleMode mode) => ((ContainerControl)control).AutoScaleMode = mode;

        internal static object GetControlCollection(object control) => ((Control)control).Controls;

        internal static void RenameControl(object control, object name) => ((Control)control).Name = (string)name;

        internal static void ResizeControl(object control, Size size) => ((Control)control).Size = size;

        /// <summary>
        /// Passing false ends the suspension without laying out; PerformControlLayout afterwards
        /// forces a single layout pass.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout) => ((Control)control).ResumeLayout(performLayout);

        internal static void PerformControlLayout(object control) => ((Control)control).PerformLayout();

        /// <summary>
        /// EndInit must follow BeginComponentInit on the same component, so property values set in
        /// between are applied together.
        /// </summary>
        internal static void EndComponentInit(object component) => ((ISupportInitialize)component).EndInit();

        internal static void ResumeContainerLayout(object control, bool performLayout) => ((Control)control).ResumeLayout(performLayout);

        internal static void PerformContainerLayout(object control) => ((Control)control).PerformLayout();
    }
}
