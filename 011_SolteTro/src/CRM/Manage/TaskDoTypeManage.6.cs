/*
 * Static helpers for building the form's controls at run time, each taking its target as a plain
 * object and casting it to a concrete Windows Forms type. Most of them set one property or make
 * one call on that target. The rest return a fixed color, a resource from
 * SolteTro.LR.Properties.Resources or a control's child collection, to be passed into the setters.
 * A wrong target type throws InvalidCastException at the cast, and a null target throws
 * NullReferenceException when the member is used.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CRM.Manage
{
    public partial class TaskDoTypeManage : CRMFormBase
    {
        #region --界面构建辅助--

        /// <summary>
        /// The ToolStripItem[] cast accepts derived arrays through array covariance, so a
        /// ToolStripButton[] holding two buttons adds both. An object[] built by hand fails the
        /// cast even if every element is a ToolStripItem.
        /// </summary>
        internal static void AddToolStripItems(object items, object range)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])range);
        }

        internal static void SetControlLocation(object control, Point location)
        {
            ((Control)control).Location = location;
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetControlSize(object control, Size size)
        {
            ((Control)control).Size = size;
        }

        internal static void SetControlTabIndex(object control, int tabIndex)
        {
            ((Control)control).TabIndex = tabIndex;
        }

        internal static void SetToolStripItemDisplayStyle(object item, ToolStripItemDisplayStyle style)
        {
            ((ToolStripItem)item).DisplayStyle = style;
        }

        /// <summary>
        /// The cast is done by the caller, for example through SetToolStripItemImage, which expects
        /// an Image.
        /// </summary>
        internal static object GetPrimaryResource()
        {
            return SolteTro.LR.Properties.Resources.UUvzMWTuvx();
        }

        internal static void SetToolStripItemImage(object item, object image)
        {
            ((ToolStripItem)item).Image = (Image)image;
        }

        internal static void SetToolStripItemImageScaling(object item, ToolStripItemImageScaling scaling)
        {
            ((ToolStripItem)item).ImageScaling = scaling;
        }

        /// <summary>
        /// Meant for SetToolStripItemImageTransparentColor, so magenta pixels in a tool strip image
        /// are drawn as transparent.
        /// </summary>
        internal static Color GetMagentaColor()
        {
            return Color.Magenta;
        }

        /// <summary>
        /// Only pixels that exactly match this color are drawn as see-through.
        /// </summary>
        internal static void SetToolStripItemImageTransparentColor(object item, Color color)
        {
            ((ToolStripItem)item).ImageTransparentColor = color;
        }

        internal static void SetToolStripItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        internal static void SetToolStripItemSize(object item, Size size)
        {
            ((ToolStripItem)item).Size = size;
        }

        internal static void SetToolStripItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        internal static object GetSecondaryResource()
        {
            return SolteTro.LR.Properties.Resources.Eyizn4vcx1();
        }

        /// <summary>
        /// Right alignment pushes the item to the far end of the strip, after the left-aligned
        /// items, whatever order it was added in.
        /// </summary>
        internal static void SetToolStripItemAlignment(object item, ToolStripItemAlignment alignment)
        {
            ((ToolStripItem)item).Alignment = alignment;
        }

        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        internal static void SetToolStripItemForeColor(object item, Color color)
        {
            ((ToolStripItem)item).ForeColor = color;
        }

        internal static object GetSaveIcon()
        {
            return SolteTro.LR.Properties.Resources.save;
        }

        internal static void SetToolStripItemToolTipText(object item, object text)
        {
            ((ToolStripItem)item).ToolTipText = (string)text;
        }

        /// <summary>
        /// Docking is done before the splitter distance is set, so the distance is measured against
        /// the docked size.
        /// </summary>
        internal static void SetSplitContainerDock(object splitContainer, DockStyle dock)
        {
            ((SplitContainer)splitContainer).Dock = dock;
        }

        /// <summary>
        /// The fixed panel keeps its size when the container is resized, and the other panel takes
        /// up or gives back the difference.
        /// </summary>
        internal static void SetSplitContainerFixedPanel(object splitContainer, FixedPanel fixedPanel)
        {
            ((SplitContainer)splitContainer).FixedPanel = fixedPanel;
        }

        /// <summary>
        /// The collection returned here is the target for AddControlToCollection. Its result is
        /// live, so added controls show up on the parent.
        /// </summary>
        internal static object GetControlCollection(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// A control belongs to only one parent, so adding it here moves it out of any collection
        /// it was in before.
        /// </summary>
        internal static void AddControlToCollection(object collection, object control)
        {
            ((Control.ControlCollection)collection).Add((Control)control);
        }

        /// <summary>
        /// Windows Forms throws ArgumentOutOfRangeException if the distance leaves either panel
        /// below its minimum size.
        /// </summary>
        internal static void SetSplitContainerSplitterDistance(object splitContainer, int distance)
        {
            ((SplitContainer)splitContainer).SplitterDistance = distance;
        }

        internal static void SetControlDock(object control, DockStyle dock)
        {
            ((Control)control).Dock = dock;
        }

        /// <summary>
        /// Indexes into the image list set by SetTreeViewImageList, giving the default icon for
        /// nodes.
        /// </summary>
        internal static void SetTreeViewImageIndex(object treeView, int index)
        {
            ((TreeView)treeView).ImageIndex = index;
        }

        internal static void SetTreeViewImageList(object treeView, object imageList)
        {
            ((TreeView)treeView).ImageList = (ImageList)imageList;
        }

        /// <summary>
        /// Used for the node that is currently selected; other nodes keep the ImageIndex icon.
        /// </summary>
        internal static void SetTreeViewSelectedImageIndex(object treeView, int index)
        {
            ((TreeView)treeView).SelectedImageIndex = index;
        }

        /// <summary>
        /// With TabStop on, the group box itself becomes a tab stop in front of its children.
        /// </summary>
        internal static void SetGroupBoxTabStop(object groupBox, bool tabStop)
        {
            ((GroupBox)groupBox).TabStop = tabStop;
        }

        /// <summary>
        /// DropDownList prevents free typing, so only entries added through AddComboBoxItems can be
        /// chosen.
        /// </summary>
        internal static void SetComboBoxDropDownStyle(object comboBox, ComboBoxStyle style)
        {
            ((ComboBox)comboBox).DropDownStyle = style;
        }

        internal static void SetListControlFormattingEnabled(object listControl, bool enabled)
        {
            ((ListControl)listControl).FormattingEnabled = enabled;
        }

        internal static object GetComboBoxItems(object comboBox)
        {
            return ((ComboBox)comboBox).Items;
        }

        /// <summary>
        /// A string[] passes the object[] cast through array covariance, so new[] { "A", "B" } adds
        /// two entries in that order.
        /// </summary>
        internal static void AddComboBoxItems(object items, object range)
        {
            ((ComboBox.ObjectCollection)items).AddRange((object[])range);
        }

        internal static void SetControlAutoSize(object control, bool autoSize)
        {
            ((Control)control).AutoSize = autoSize;
        }

        /// <summary>
        /// Paired with SetControlForeColor to color a control's text.
        /// </summary>
        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        internal static void SetControlForeColor(object control, Color color)
        {
            ((Control)control).ForeColor = color;
        }

        /// <summary>
        /// When true, a button paints its background from the visual style instead of its
        /// BackColor.
        /// </summary>
        internal static void SetButtonBaseUseVisualStyleBackColor(object button, bool value)
        {
            ((ButtonBase)button).UseVisualStyleBackColor = value;
        }

        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        /// <summary>
        /// Multiline must be on for a text box to take a height beyond one line.
        /// </summary>
        internal static void SetTextBoxBaseMultiline(object textBox, bool multiline)
        {
            ((TextBoxBase)textBox).Multiline = multiline;
        }

        internal static void SetButtonBaseImage(object button, object image)
        {
            ((ButtonBase)button).Image = (Image)image;
        }

        /// <summary>
        /// Decides how the form rescales designed sizes when the screen's DPI or font differs from
        /// design time.
        /// </summary>
        internal static void SetContainerControlAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        internal static void SetControlBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        /// <summary>
        /// ClientSize leaves out the borders and title bar, so the outer form ends up larger than
        /// the given size.
        /// </summary>
        internal static void SetFormClientSize(object form, Size size)
        {
            ((Form)form).ClientSize = size;
        }

        internal static object GetControlChildren(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void SetFormMaximizeBox(object form, bool maximizeBox)
        {
            ((Form)form).MaximizeBox = maximizeBox;
        }

        internal static void SetControlIdentifier(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetFormShowIcon(object form, bool showIcon)
        {
            ((Form)form).ShowIcon = showIcon;
        }

        internal static void SetFormStartPosition(object form, FormStartPosition position)
        {
            ((Form)form).StartPosition = position;
        }

        /// <summary>
        /// ResumeLayout only takes effect against an earlier SuspendLayout on the same control.
        /// Passing false defers layout so that PerformControlLayout can run it once afterwards.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Forces one layout pass, applying the docking, sizes and locations set above in one go.
        /// </summary>
        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// Same call as ResumeControlLayout. It works in the same suspend and resume pairing.
        /// </summary>
        internal static void ResumeControlLayoutFlag(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayoutPass(object control)
        {
            ((Control)control).PerformLayout();
        }

        #endregion
    }
}
