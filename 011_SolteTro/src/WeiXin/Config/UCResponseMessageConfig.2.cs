/*
 * Static helpers that each take loosely typed object arguments, cast them to the WinForms type
 * needed (grid, column, row, tool strip, tool strip item, combo box, control or
 * ISupportInitialize) and then set one property, read one member or make one call. Together they
 * cover the steps of building this control's layout: configuring grid columns and rows, filling
 * and styling a tool strip, fetching images from Resources, and finishing by ending initialization
 * and resuming layout. No state is shared between them. A wrong argument type throws
 * InvalidCastException. A null argument passes the cast and then throws on member access, except
 * for string values, which simply stay null.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
namespace WeiXin.Config
{
    using _Library;
    using SolteTro.LR.Properties;
    using WeiXin;

    public partial class UCResponseMessageConfig : UCWeiXinConfigBase
    {
        /// <summary>
        /// The array argument must really be a DataGridViewColumn array or a subtype array such as
        /// DataGridViewTextBoxColumn[]; a plain object[] fails the cast even when it holds columns.
        /// </summary>
        internal static void AddDataGridViewColumns(object columns, object newColumns)
        {
            ((DataGridViewColumnCollection)columns).AddRange((DataGridViewColumn[])newColumns);
        }

        internal static void SetRowHeadersVisible(object grid, bool visible)
        {
            ((DataGridView)grid).RowHeadersVisible = visible;
        }

        internal static void SetRowHeadersWidthSizeMode(object grid, DataGridViewRowHeadersWidthSizeMode mode)
        {
            ((DataGridView)grid).RowHeadersWidthSizeMode = mode;
        }

        /// <summary>
        /// Returns the grid's template row itself, so a later SetRowHeight on it changes the height
        /// of rows the grid creates from then on.
        /// </summary>
        internal static object GetRowTemplate(object grid)
        {
            return ((DataGridView)grid).RowTemplate;
        }

        internal static void SetRowHeight(object row, int height)
        {
            ((DataGridViewRow)row).Height = height;
        }

        internal static void SetGridSelectionMode(object grid, DataGridViewSelectionMode mode)
        {
            ((DataGridView)grid).SelectionMode = mode;
        }

        /// <summary>
        /// Binds the column to the data-source member with this name; a null string is assigned as
        /// null.
        /// </summary>
        internal static void SetColumnDataPropertyName(object column, object dataPropertyName)
        {
            ((DataGridViewColumn)column).DataPropertyName = (string)dataPropertyName;
        }

        internal static void SetColumnHeaderText(object column, object headerText)
        {
            ((DataGridViewColumn)column).HeaderText = (string)headerText;
        }

        internal static void SetColumnName(object column, object name)
        {
            ((DataGridViewColumn)column).Name = (string)name;
        }

        internal static void SetColumnWidth(object column, int width)
        {
            ((DataGridViewColumn)column).Width = width;
        }

        internal static void SetColumnAutoSizeMode(object column, DataGridViewAutoSizeColumnMode mode)
        {
            ((DataGridViewColumn)column).AutoSizeMode = mode;
        }

        /// <summary>
        /// Returns the strip's live item collection, so AddToolStripItems on the result adds
        /// directly to the visible strip.
        /// </summary>
        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        internal static void AddToolStripItems(object items, object newItems)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])newItems);
        }

        /// <summary>
        /// Uses +=, so calling this twice with the same handler makes it run twice per click; the
        /// handler must be a ToolStripItemClickedEventHandler delegate.
        /// </summary>
        internal static void SubscribeToolStripItemClicked(object toolStrip, object handler)
        {
            ((ToolStrip)toolStrip).ItemClicked += (ToolStripItemClickedEventHandler)handler;
        }

        internal static void SetToolStripItemAlignment(object item, ToolStripItemAlignment alignment)
        {
            ((ToolStripItem)item).Alignment = alignment;
        }

        internal static void SetToolStripItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        internal static void SetToolStripItemSize(object item, Size size)
        {
            ((ToolStripItem)item).Size = size;
        }

        internal static void SetToolStripItemDisplayStyle(object item, ToolStripItemDisplayStyle style)
        {
            ((ToolStripItem)item).DisplayStyle = style;
        }

        /// <summary>
        /// Passes on whatever Resources.Q5Ezi4diAv returns, untouched, typed as object.
        /// </summary>
        internal static object GetResourceItem()
        {
            return Resources.Q5Ezi4diAv();
        }

        /// <summary>
        /// Paired with SetToolStripItemImageTransparentColor, this makes pixels of exactly this
        /// colour in an item's image draw as transparent.
        /// </summary>
        internal static Color GetMagentaColor()
        {
            return Color.Magenta;
        }

        internal static void SetToolStripItemImageTransparentColor(object item, Color color)
        {
            ((ToolStripItem)item).ImageTransparentColor = color;
        }

        /// <summary>
        /// Like the other resource getters, this returns the Resources value as object without
        /// checking or converting it.
        /// </summary>
        internal static object GetResourceOne()
        {
            return Resources.UUvzMWTuvx();
        }

        internal static object GetResourceTwo()
        {
            return Resources.Eyizn4vcx1();
        }

        internal static object GetResourceThree()
        {
            return Resources.Fw8zvPOft6();
        }

        internal static void SetToolStripImageScalingSize(object toolStrip, Size size)
        {
            ((ToolStrip)toolStrip).ImageScalingSize = size;
        }

        /// <summary>
        /// Tag accepts any object, including null, and stores it as given.
        /// </summary>
        internal static void SetToolStripItemTag(object item, object tag)
        {
            ((ToolStripItem)item).Tag = tag;
        }

        /// <summary>
        /// The argument must be a ToolStripComboBox; a plain ComboBox fails the cast.
        /// </summary>
        internal static void SetToolStripComboBoxDropDownStyle(object comboBox, ComboBoxStyle style)
        {
            ((ToolStripComboBox)comboBox).DropDownStyle = style;
        }

        internal static void SetToolStripComboBoxFlatStyle(object comboBox, FlatStyle style)
        {
            ((ToolStripComboBox)comboBox).FlatStyle = style;
        }

        /// <summary>
        /// The container's auto-scale mode decides how child sizes are scaled when the display font
        /// or DPI differs from design time.
        /// </summary>
        internal static void SetContainerAutoScaleMode(object container, AutoScaleMode mode)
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
        /// Returns the live child collection, so additions through it attach controls to this
        /// parent.
        /// </summary>
        internal static object GetChildControls2(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void SetControlName2(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetControlSize(object control, Size size)
        {
            ((Control)control).Size = size;
        }

        /// <summary>
        /// With false, queued layout requests are not applied here but wait until PerformLayout
        /// runs, which PerformControlLayout triggers.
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
        /// The component must implement ISupportInitialize; EndInit closes the batch of property
        /// changes opened by a matching BeginInit.
        /// </summary>
        internal static void EndComponentInit(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        /// <summary>
        /// Same body as ResumeControlLayout, so either can be used with the same effect.
        /// </summary>
        internal static void ResumeControlLayoutSecond(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayoutSecond(object control)
        {
            ((Control)control).PerformLayout();
        }
    }
}
