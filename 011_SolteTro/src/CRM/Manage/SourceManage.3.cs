/*
 * Static helpers used while building the form's controls: each takes the target as object, casts
 * it to the Windows Forms type it needs and sets one property, or returns a colour, a resource or
 * a child collection. A cast that does not match throws InvalidCastException, and a null target
 * throws NullReferenceException when its member is used. The layout helpers finish the build:
 * calling ResumeLayout with false skips the layout pass, and PerformLayout then runs it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CRM.Manage
{
    public partial class SourceManage : CRMFormBase
    {
        /// <summary>
        /// SizeToFit scales the image to the strip's ImageScalingSize; None draws it at its own
        /// size.
        /// </summary>
        internal static void SetToolStripItemImageScaling(object item, ToolStripItemImageScaling scaling)
        {
            ((ToolStripItem)item).ImageScaling = scaling;
        }

        /// <summary>
        /// Meant for SetToolStripItemImageTransparentColor, which draws pixels of this colour in an
        /// item's image as transparent.
        /// </summary>
        internal static Color MagentaColor()
        {
            return Color.Magenta;
        }

        internal static void SetToolStripItemImageTransparentColor(object item, Color color)
        {
            ((ToolStripItem)item).ImageTransparentColor = color;
        }

        /// <summary>
        /// A null name passes the string cast unchanged; any non-string value throws
        /// InvalidCastException.
        /// </summary>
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

        /// <summary>
        /// Returns the resource as object, so the caller must cast it before using it as an image.
        /// </summary>
        internal static object GetDefaultResourceImage()
        {
            return SolteTro.LR.Properties.Resources.Eyizn4vcx1();
        }

        /// <summary>
        /// Right places the item at the far end of the strip instead of after the items before it.
        /// </summary>
        internal static void SetToolStripItemAlignment(object item, ToolStripItemAlignment alignment)
        {
            ((ToolStripItem)item).Alignment = alignment;
        }

        internal static Color BlackColor()
        {
            return Color.Black;
        }

        internal static void SetToolStripItemForeColor(object item, Color color)
        {
            ((ToolStripItem)item).ForeColor = color;
        }

        /// <summary>
        /// Returned as object; setters such as SetButtonBaseImage cast it to Image and throw if it
        /// is not one.
        /// </summary>
        internal static object GetSaveResource()
        {
            return SolteTro.LR.Properties.Resources.save;
        }

        internal static void SetToolStripItemToolTipText(object item, object text)
        {
            ((ToolStripItem)item).ToolTipText = (string)text;
        }

        internal static void SetSplitContainerDock(object splitContainer, DockStyle dock)
        {
            ((SplitContainer)splitContainer).Dock = dock;
        }

        /// <summary>
        /// The fixed panel keeps its size when the container is resized, and the other panel takes
        /// the change.
        /// </summary>
        internal static void SetSplitContainerFixedPanel(object splitContainer, FixedPanel fixedPanel)
        {
            ((SplitContainer)splitContainer).FixedPanel = fixedPanel;
        }

        /// <summary>
        /// Returns the control's live child collection rather than a copy, so
        /// AddControlToCollection changes the control itself.
        /// </summary>
        internal static object GetControlChildren(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// Adding a control makes the collection's owner its parent and removes it from any
        /// previous parent.
        /// </summary>
        internal static void AddControlToCollection(object collection, object control)
        {
            ((Control.ControlCollection)collection).Add((Control)control);
        }

        /// <summary>
        /// The distance is in pixels from the left or top edge, depending on the container's
        /// Orientation.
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
        /// The index points into the list given by SetTreeViewImageList and sets the image for
        /// unselected nodes.
        /// </summary>
        internal static void SetTreeViewImageIndex(object treeView, int index)
        {
            ((TreeView)treeView).ImageIndex = index;
        }

        internal static void SetTreeViewImageList(object treeView, object imageList)
        {
            ((TreeView)treeView).ImageList = (ImageList)imageList;
        }

        internal static void SetTreeViewSelectedImageIndex(object treeView, int index)
        {
            ((TreeView)treeView).SelectedImageIndex = index;
        }

        /// <summary>
        /// With false, tabbing moves past the group box to the controls inside it.
        /// </summary>
        internal static void SetGroupBoxTabStop(object groupBox, bool tabStop)
        {
            ((GroupBox)groupBox).TabStop = tabStop;
        }

        internal static void SetControlAutoSize(object control, bool autoSize)
        {
            ((Control)control).AutoSize = autoSize;
        }

        internal static Color BlueColor()
        {
            return Color.Blue;
        }

        internal static void SetControlForeColor(object control, Color color)
        {
            ((Control)control).ForeColor = color;
        }

        internal static void SetButtonBaseUseVisualStyleBackColor(object button, bool value)
        {
            ((ButtonBase)button).UseVisualStyleBackColor = value;
        }

        /// <summary>
        /// Multiline lets the box be taller than one line of text.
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
        /// Sets whether the form rescales its children for font size or screen DPI.
        /// </summary>
        internal static void SetContainerControlAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        internal static Color WhiteColor()
        {
            return Color.White;
        }

        internal static void SetControlBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        /// <summary>
        /// Sets the area inside the borders and title bar, so the outer size comes out larger.
        /// </summary>
        internal static void SetFormClientSize(object form, Size size)
        {
            ((Form)form).ClientSize = size;
        }

        /// <summary>
        /// Does the same as GetControlChildren and returns the same live collection.
        /// </summary>
        internal static object GetControlCollection(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void SetFormMaximizeBox(object form, bool maximizeBox)
        {
            ((Form)form).MaximizeBox = maximizeBox;
        }

        internal static void SetControlName2(object control, object name)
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
        /// Passing false ends the suspend without a layout pass; PerformControlLayout can run one
        /// afterwards.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// Does the same as ResumeControlLayout.
        /// </summary>
        internal static void ResumeControlLayoutWithFlag(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Does the same as PerformControlLayout and forces an immediate layout of the control and
        /// its children.
        /// </summary>
        internal static void PerformControlLayoutAgain(object control)
        {
            ((Control)control).PerformLayout();
        }
    }
}
