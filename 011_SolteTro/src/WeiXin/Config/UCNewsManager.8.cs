/*
 * Static helpers that each apply one Windows Forms property set or read to a control, grid part,
 * image list, resource manager or collection handed over as a plain object. Together they cover
 * building a control's layout: grid and column settings, tab pages, labels with images, image
 * lists loaded from resources, tree and combo settings, picture boxes, a timer, and the closing
 * layout-resume and end-init calls. The helpers keep no state of their own. Each one's effect
 * depends only on its arguments and the order in which the caller invokes them.
 */
using CSkin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Cryptography;
using System.Web;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Serialization;
using WeiXin.Config;

namespace WeiXin.Config
{
    public partial class UCNewsManager : UCWeiXinConfigBase
    {
        /// <summary>
        /// Every helper here carries NoInlining, so the JIT keeps each as a real call. The object
        /// argument is cast directly: another type throws InvalidCastException, and null throws
        /// NullReferenceException when the property is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetGridReadOnly(Object obj0, bool value) => ((DataGridView)obj0).ReadOnly = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetGridRowHeadersVisible(Object obj0, bool value) => ((DataGridView)obj0).RowHeadersVisible = value;
        /// <summary>
        /// RowTemplate is the row that newly added rows copy. Passing it to SetRowHeight with 30
        /// makes rows added later 30 pixels tall, while rows already present keep their height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static Object GetGridRowTemplate(Object obj0) => ((DataGridView)obj0).RowTemplate;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetRowHeight(Object obj0, int value) => ((DataGridViewRow)obj0).Height = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetGridSelectionMode(Object obj0, DataGridViewSelectionMode value) => ((DataGridView)obj0).SelectionMode = value;
        /// <summary>
        /// Casting value to string lets null through as a null name, but any non-string object
        /// throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetColumnDataPropertyName(Object obj0, Object value) => ((DataGridViewColumn)obj0).DataPropertyName = (string)value;
        /// <summary>
        /// DataGridViewBand is the shared base of rows and columns, so this helper and the other
        /// band helpers accept either kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetBandFrozen(Object obj0, bool value) => ((DataGridViewBand)obj0).Frozen = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetColumnHeaderText(Object obj0, Object value) => ((DataGridViewColumn)obj0).HeaderText = (string)value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetColumnName(Object obj0, Object value) => ((DataGridViewColumn)obj0).Name = (string)value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetBandReadOnly(Object obj0, bool value) => ((DataGridViewBand)obj0).ReadOnly = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetBandVisible(Object obj0, bool value) => ((DataGridViewBand)obj0).Visible = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetColumnWidth(Object obj0, int value) => ((DataGridViewColumn)obj0).Width = value;
        /// <summary>
        /// obj0 must be a DataGridViewLinkColumn; a plain text column fails the cast even though it
        /// is also a DataGridViewColumn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetLinkColumnText(Object obj0, Object value) => ((DataGridViewLinkColumn)obj0).Text = (string)value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetTabSelectedIndex(Object obj0, int value) => ((TabControl)obj0).SelectedIndex = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetTabPageLocation(Object obj0, Point value) => ((TabPage)obj0).Location = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetControlPadding(Object obj0, Padding value) => ((Control)obj0).Padding = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetTabPageIndex(Object obj0, int value) => ((TabPage)obj0).TabIndex = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetTabPageVisualStyleBackColor(Object obj0, bool value) => ((TabPage)obj0).UseVisualStyleBackColor = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetLabelImageAlign(Object obj0, ContentAlignment value) => ((Label)obj0).ImageAlign = value;
        /// <summary>
        /// The index points into whatever ImageList the label holds, which SetLabelImageList
        /// assigns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetLabelImageIndex(Object obj0, int value) => ((Label)obj0).ImageIndex = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetLabelImageList(Object obj0, Object value) => ((Label)obj0).ImageList = (ImageList)value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetLabelTextAlign(Object obj0, ContentAlignment value) => ((Label)obj0).TextAlign = value;
        /// <summary>
        /// ResourceManager.GetObject returns null when no resource has that name, so a misspelled
        /// key reaches SetImageListStream as null rather than throwing here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static Object GetResourceObject(Object obj0, Object value) => ((ResourceManager)obj0).GetObject((string)value);
        /// <summary>
        /// The value must be an ImageListStreamer, such as one returned by GetResourceObject. Any
        /// other object fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetImageListStream(Object obj0, Object value) => ((ImageList)obj0).ImageStream = (ImageListStreamer)value;
        /// <summary>
        /// Returns Color.Transparent so it can be passed to SetImageListTransparentColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetImageListTransparentColor(Object obj0, Color value) => ((ImageList)obj0).TransparentColor = value;
        /// <summary>
        /// The returned ImageCollection is what SetImageKeyName expects as its first argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static Object GetImageListImages(Object obj0) => ((ImageList)obj0).Images;
        /// <summary>
        /// The index must refer to an image already in the collection, so the image stream has to
        /// be loaded before keys are named.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetImageKeyName(Object obj0, int index, Object name) => ((ImageList.ImageCollection)obj0).SetKeyName(index, (string)name);
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetComboDropDownStyle(Object obj0, ComboBoxStyle value) => ((ComboBox)obj0).DropDownStyle = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetListFormattingEnabled(Object obj0, bool value) => ((ListControl)obj0).FormattingEnabled = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetControlAnchor(Object obj0, AnchorStyles value) => ((Control)obj0).Anchor = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetTreeImageIndex(Object obj0, int value) => ((TreeView)obj0).ImageIndex = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetTreeImageList(Object obj0, Object value) => ((TreeView)obj0).ImageList = (ImageList)value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetTreeIndent(Object obj0, int value) => ((TreeView)obj0).Indent = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetTreeItemHeight(Object obj0, int value) => ((TreeView)obj0).ItemHeight = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetTreeSelectedImageIndex(Object obj0, int value) => ((TreeView)obj0).SelectedImageIndex = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static Object GetComboItems(Object obj0) => ((ComboBox)obj0).Items;
        /// <summary>
        /// The items must be an object array. A string array also passes the cast through array
        /// covariance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void AddComboItems(Object obj0, Object items) => ((ComboBox.ObjectCollection)obj0).AddRange((object[])items);
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetRadioTabStop(Object obj0, bool value) => ((RadioButton)obj0).TabStop = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetNumericMaximum(Object obj0, decimal value) => ((NumericUpDown)obj0).Maximum = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetControlBackColor(Object obj0, Color value) => ((Control)obj0).BackColor = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetGroupBoxTabStop(Object obj0, bool value) => ((GroupBox)obj0).TabStop = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetPictureBorderStyle(Object obj0, BorderStyle value) => ((PictureBox)obj0).BorderStyle = value;
        /// <summary>
        /// Cursors.Hand hands back a shared cursor, returned here as object for SetControlCursor to
        /// cast back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static Object GetHandCursor()
        {
            return Cursors.Hand;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetControlCursor(Object obj0, Object value) => ((Control)obj0).Cursor = (Cursor)value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetPictureSizeMode(Object obj0, PictureBoxSizeMode value) => ((PictureBox)obj0).SizeMode = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetPictureTabIndex(Object obj0, int value) => ((PictureBox)obj0).TabIndex = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetPictureTabStop(Object obj0, bool value) => ((PictureBox)obj0).TabStop = value;
        /// <summary>
        /// With System.Windows.Forms imported and no other Timer namespace, this is the Forms
        /// timer. Interval is in milliseconds, and values below 1 throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetTimerInterval(Object obj0, int value) => ((Timer)obj0).Interval = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetContainerAutoScaleMode(Object obj0, AutoScaleMode value) => ((ContainerControl)obj0).AutoScaleMode = value;
        /// <summary>
        /// The Controls collection is returned untyped. The caller must cast it back before adding
        /// children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static Object GetChildControls(Object obj0) => ((Control)obj0).Controls;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetControlName2(Object obj0, Object value) => ((Control)obj0).Name = (string)value;
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetControlSize2(Object obj0, Size value) => ((Control)obj0).Size = value;
        /// <summary>
        /// ResumeLayout(true) runs any layout requests queued since SuspendLayout right away, while
        /// false leaves them pending. It only has an effect when a SuspendLayout call is
        /// outstanding.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void ResumeControlLayout(Object obj0, bool value) => ((Control)obj0).ResumeLayout(value);
        /// <summary>
        /// PerformLayout forces a layout pass even if ResumeLayout was called with false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void PerformControlLayout(Object obj0) => ((Control)obj0).PerformLayout();
        /// <summary>
        /// EndInit finishes a BeginInit on a component such as a grid or picture box. That
        /// component applies settings deferred during initialization at this point, so it should
        /// come after all of its properties are set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void EndComponentInit(Object obj0) => ((ISupportInitialize)obj0).EndInit();
        /// <summary>
        /// Does exactly what ResumeControlLayout does, with the same meaning for the flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void ResumeControlLayoutAgain(Object obj0, bool value) => ((Control)obj0).ResumeLayout(value);
        /// <summary>
        /// Does exactly what PerformControlLayout does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static void PerformControlLayoutAgain(Object obj0) => ((Control)obj0).PerformLayout();
    }
}
