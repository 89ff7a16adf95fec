/*
 * Static bridge helpers for the client-edit form: each takes its target as object, casts it to the
 * concrete WinForms, model or data-context type and performs exactly one property read, property
 * write or call, so passing the wrong type raises InvalidCastException. The setters fill a
 * ClientInFo record from form input, the save helper commits through SQLiteDbContext, and the
 * dialog, message box and key helpers drive user interaction. The layout helpers mirror designer
 * setup and work in pairs: suspend or BeginInit first, then property and child setup, then EndInit
 * and ResumeLayout followed by PerformLayout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CRM.Models;
using CRM.SQLiteDataHelper;

namespace CRM.Manage
{
    public partial class ClientInFoEdit : CRMFormBase
    {
        /// <summary>
        /// SelectedItem is null when the combo box has no selection, so callers must handle a null
        /// result.
        /// </summary>
        internal static object GetComboSelectedItem(object comboBox) => ((ComboBox)comboBox).SelectedItem;

        /// <summary>
        /// The (string) cast passes a null value through unchanged but throws for any non-string
        /// object; a null client throws NullReferenceException, and the other ClientInFo setters
        /// below share both rules.
        /// </summary>
        internal static void SetPersonInChargeId(object client, object value) => ((ClientInFo)client).PersonInChargeID = (string)value;

        internal static void SetPersonInChargeName(object client, object value) => ((ClientInFo)client).PersonInChargeName = (string)value;

        /// <summary>
        /// Status takes an int directly, so unlike the string setters no cast is applied to the
        /// value.
        /// </summary>
        internal static void SetStatus(object client, int value) => ((ClientInFo)client).Status = value;

        /// <summary>
        /// SelectedValue comes from the ValueMember of the selected item and is null when nothing
        /// is selected.
        /// </summary>
        internal static object GetListSelectedValue(object listControl) => ((ListControl)listControl).SelectedValue;

        internal static void SetSourceId(object client, object value) => ((ClientInFo)client).SourceID = (string)value;

        internal static void SetCategoryId(object client, object value) => ((ClientInFo)client).CategoryID = (string)value;

        internal static void SetPhone(object client, object value) => ((ClientInFo)client).Phone = (string)value;

        internal static void SetQq(object client, object value) => ((ClientInFo)client).QQ = (string)value;

        internal static void SetWeiXin(object client, object value) => ((ClientInFo)client).WeiXin = (string)value;

        internal static void SetOtherContacts(object client, object value) => ((ClientInFo)client).OtherContacts = (string)value;

        internal static void SetComment(object client, object value) => ((ClientInFo)client).Comment = (string)value;

        internal static void SetUpdateUserId(object client, object value) => ((ClientInFo)client).UpdateUserID = (string)value;

        internal static void SetUpdateUserName(object client, object value) => ((ClientInFo)client).UpdateUserName = (string)value;

        /// <summary>
        /// DateTime values are passed as they are, with no conversion or time-zone adjustment here.
        /// </summary>
        internal static void SetUpdateTime(object client, DateTime value) => ((ClientInFo)client).UpdateTime = value;

        internal static void SetCreateTime(object client, DateTime value) => ((ClientInFo)client).CreateTime = value;

        internal static void SetTokenTime(object client, long value) => ((ClientInFo)client).TokenTime = value;

        /// <summary>
        /// Whatever int SaveChanges returns is passed back unchanged, and any exception it throws
        /// reaches the caller.
        /// </summary>
        internal static int SaveDbContext(object context) => ((SQLiteDbContext)context).SaveChanges();

        /// <summary>
        /// On a form shown with ShowDialog, setting any value other than None closes it, and that
        /// value becomes the ShowDialog result.
        /// </summary>
        internal static void SetFormDialogResult(object form, DialogResult value) => ((Form)form).DialogResult = value;

        internal static bool IsCheckBoxChecked(object checkBox) => ((CheckBox)checkBox).Checked;

        internal static object GetClientId(object client) => ((ClientInFo)client).ID;

        /// <summary>
        /// ShowDialog blocks the caller until the form closes, then returns the DialogResult the
        /// form was closed with.
        /// </summary>
        internal static DialogResult ShowFormDialog(object form) => ((Form)form).ShowDialog();

        /// <summary>
        /// string.Concat over the array treats null elements as empty, so {"Client ", null,
        /// "saved"} gives "Client saved"; a null array throws ArgumentNullException.
        /// </summary>
        internal static object ConcatStrings(object parts)
        {
            return string.Concat((string[])parts);
        }

        /// <summary>
        /// Each null argument counts as empty, so ("a", "b", null, "c") yields "abc".
        /// </summary>
        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        internal static object GetCreateUserId(object client) => ((ClientInFo)client).CreateUserID;

        /// <summary>
        /// The return value tells which button the user pressed, for example Yes or No when buttons
        /// is YesNo.
        /// </summary>
        internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        internal static object GetPersonInChargeName(object client) => ((ClientInFo)client).PersonInChargeName;

        /// <summary>
        /// For Ctrl+S this returns true while GetPressedKeyCode returns Keys.S, so shortcut checks
        /// combine both helpers.
        /// </summary>
        internal static bool IsControlKeyDown(object keyEventArgs) => ((KeyEventArgs)keyEventArgs).Control;

        /// <summary>
        /// KeyCode carries the key alone with modifier bits stripped.
        /// </summary>
        internal static Keys GetPressedKeyCode(object keyEventArgs) => ((KeyEventArgs)keyEventArgs).KeyCode;

        /// <summary>
        /// The handle comes entirely from MetadataResolver for the given token; nothing is checked
        /// here.
        /// </summary>
        internal static RuntimeTypeHandle GetTypeHandleFromToken(int token)
        {
            return MetadataHandles.MetadataResolver.GetTypeHandle(token);
        }

        /// <summary>
        /// Type.GetTypeFromHandle returns null for a default (empty) handle.
        /// </summary>
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Each SuspendLayout adds one to the control's suspend count, and layout resumes only when
        /// matching ResumeLayout calls bring it back to zero.
        /// </summary>
        internal static void SuspendControlLayout(object control) => ((Control)control).SuspendLayout();

        internal static void BeginInitialize(object component) => ((System.ComponentModel.ISupportInitialize)component).BeginInit();

        /// <summary>
        /// Same call as SuspendControlLayout, so each use needs its own matching resume.
        /// </summary>
        internal static void SuspendControlLayoutPass(object control) => ((Control)control).SuspendLayout();

        internal static void SetControlAutoSize(object control, bool value) => ((Control)control).AutoSize = value;

        internal static void SetControlLocation(object control, Point value) => ((Control)control).Location = value;

        internal static void SetControlName(object control, object value) => ((Control)control).Name = (string)value;

        internal static void SetControlSize(object control, Size value) => ((Control)control).Size = value;

        internal static void SetControlTabIndex(object control, int value) => ((Control)control).TabIndex = value;

        internal static void SetControlAnchor(object control, AnchorStyles value) => ((Control)control).Anchor = value;

        internal static void SetTextBoxMultiline(object textBox, bool value) => ((TextBoxBase)textBox).Multiline = value;

        /// <summary>
        /// ResourceManager.GetObject returns null when no resource has that name, which would then
        /// leave the button without an image.
        /// </summary>
        internal static object GetResourceObject(object resources, object name) => ((System.Resources.ResourceManager)resources).GetObject((string)name);

        internal static void SetButtonImage(object button, object image) => ((ButtonBase)button).Image = (Image)image;

        internal static void SetButtonImageAlign(object button, ContentAlignment value) => ((ButtonBase)button).ImageAlign = value;

        internal static void SetButtonTextAlign(object button, ContentAlignment value) => ((ButtonBase)button).TextAlign = value;

        internal static void SetButtonUseVisualStyleBackColor(object button, bool value) => ((ButtonBase)button).UseVisualStyleBackColor = value;

        internal static void SetGroupBoxTabStop(object groupBox, bool value) => ((GroupBox)groupBox).TabStop = value;

        internal static void SetComboDropDownStyle(object comboBox, ComboBoxStyle value) => ((ComboBox)comboBox).DropDownStyle = value;

        internal static void SetListFormattingEnabled(object listControl, bool value) => ((ListControl)listControl).FormattingEnabled = value;

        /// <summary>
        /// AddRange appends the values in array order after existing items; a null array throws
        /// ArgumentNullException.
        /// </summary>
        internal static void AddComboItems(object items, object values) => ((ComboBox.ObjectCollection)items).AddRange((object[])values);

        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        internal static void SetPanelBorderStyle(object panel, BorderStyle value) => ((Panel)panel).BorderStyle = value;

        /// <summary>
        /// The returned collection is live, so additions through AddControlToCollection change the
        /// control's children at once.
        /// </summary>
        internal static object GetControlControls(object control) => ((Control)control).Controls;

        /// <summary>
        /// Adding the control makes it a child of the collection's owner, taking it out of any
        /// previous parent.
        /// </summary>
        internal static void AddControlToCollection(object controls, object control) => ((Control.ControlCollection)controls).Add((Control)control);

        internal static void SetControlDock(object control, DockStyle value) => ((Control)control).Dock = value;

        internal static void SetPictureBoxSizeMode(object pictureBox, PictureBoxSizeMode value) => ((PictureBox)pictureBox).SizeMode = value;

        internal static void SetPictureBoxTabIndex(object pictureBox, int value) => ((PictureBox)pictureBox).TabIndex = value;

        internal static void SetPictureBoxTabStop(object pictureBox, bool value) => ((PictureBox)pictureBox).TabStop = value;

        /// <summary>
        /// The streamer, usually loaded through GetResourceObject, replaces every image in the list
        /// at once.
        /// </summary>
        internal static void SetImageListStreamer(object imageList, object stream) => ((ImageList)imageList).ImageStream = (ImageListStreamer)stream;

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        internal static void SetImageListTransparentColor(object imageList, Color value) => ((ImageList)imageList).TransparentColor = value;

        /// <summary>
        /// The index must fall inside the image collection or the call throws, so keys are set
        /// after ImageStream has loaded the images.
        /// </summary>
        internal static void SetImageKeyName(object images, int index, object name) => ((ImageList.ImageCollection)images).SetKeyName(index, (string)name);

        internal static void SetContainerAutoScaleMode(object container, AutoScaleMode value) => ((ContainerControl)container).AutoScaleMode = value;

        internal static void SetFormClientSize(object form, Size value) => ((Form)form).ClientSize = value;

        internal static object GetControlChildren(object control) => ((Control)control).Controls;

        internal static void SetFormBorderStyle(object form, FormBorderStyle value) => ((Form)form).FormBorderStyle = value;

        internal static void SetFormMaximizeBox(object form, bool value) => ((Form)form).MaximizeBox = value;

        internal static void SetControlDisplayName(object control, object value) => ((Control)control).Name = (string)value;

        internal static void SetFormShowIcon(object form, bool value) => ((Form)form).ShowIcon = value;

        internal static void SetFormStartPosition(object form, FormStartPosition value) => ((Form)form).StartPosition = value;

        /// <summary>
        /// Passing false ends the suspension without laying out at once; the following
        /// PerformLayout call then applies pending layout.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout) => ((Control)control).ResumeLayout(performLayout);

        internal static void PerformControlLayout(object control) => ((Control)control).PerformLayout();

        /// <summary>
        /// Must follow BeginInitialize on the same component so its deferred initialization
        /// completes.
        /// </summary>
        internal static void EndInitialize(object component) => ((System.ComponentModel.ISupportInitialize)component).EndInit();

        internal static void ResumeControlLayoutAgain(object control, bool performLayout) => ((Control)control).ResumeLayout(performLayout);

        /// <summary>
        /// Forces a layout pass after the final resume so size and anchor settings take effect
        /// together.
        /// </summary>
        internal static void PerformControlLayoutAgain(object control) => ((Control)control).PerformLayout();
    }
}
