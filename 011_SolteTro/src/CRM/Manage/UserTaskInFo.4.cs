/*
 * Handles four kinds of event for the UserTaskInFo form: clicks that change the task grid's sort
 * column, the Enter key, two named buttons and form closing. It also supplies static helpers that
 * each cast an untyped argument to one Windows Forms type and read or set a single member. A sort
 * click turns the grid column's data property name into a column string through a lazily built
 * shared table. It then toggles this.header between two forms built from that string and calls
 * ReloadTasks. The Enter key and the reload button reach ReloadTasks too, so all three paths
 * reload with whatever this.header currently holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CRM.Manage
{
    public partial class UserTaskInFo : Form
    {
        #region 方法 ================================================================================
        #region DataGridView 事件
        /// <summary>
        /// Turns the current sort column of TaskGrid into a new value of this.header and reloads
        /// the tasks. The raw data property name is mapped through LookupTables.NameIdTable022 to a
        /// case number, and each case picks a column string by id. Columns with no table entry keep
        /// their own data property name as the column string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshTaskGrid(object sender, EventArgs e)
        {
            // Starts as null so that a null result from GetColumnDataPropertyName skips the table
            // lookup and goes straight to the header toggle.
            string dataPropertyName = null;
            int columnKey;
            bool isSame;
            //=> 获取排序列名
            try
            {
                // columnName keeps this raw name as the fallback value that is used when the name
                // has no entry in the table or maps to no case.
                string columnName = (string)GetColumnDataPropertyName(H1usWyyWKn5w16uk1Wcm(this.TaskGrid));
                dataPropertyName = columnName;
                if (dataPropertyName != null)
                {
                    #region => 设置排序列名资料
                    // The table is static on LookupTables, so it is built once on the first sort
                    // click and shared by every instance afterwards. The capacity of 6 matches the
                    // six entries.
                    if (LookupTables.NameIdTable022 == null)
                    {
                        LookupTables.NameIdTable022 = new Dictionary<string, int>(6)
                        {
                            {(string)GetStringById(192516), 0},
                            {(string)GetStringById(193278), 1},
                            {(string)GetStringById(268726), 2},
                            {(string)GetStringById(268752), 3},
                            {(string)GetStringById(184764), 4},
                            {(string)GetStringById(185054), 5}
                        };
                    }
                    #endregion
                    // When TryGetValue finds nothing, columnKey is not used and columnName stays
                    // the data property name read above.
                    if (LookupTables.NameIdTable022.TryGetValue(dataPropertyName, out columnKey))
                    {
                        switch (columnKey)
                        {
                            // Case 0 leaves the method at once, so this.header is unchanged and
                            // ReloadTasks is not called. Clicking that column does not change the
                            // sort.
                            case 0:
                                return;
                            case 1:
                                columnName = (string)GetStringById(9262);
                                break;
                            case 2:
                                columnName = (string)GetStringById(268778);
                                break;
                            case 3:
                                columnName = (string)GetStringById(268884);
                                break;
                            // Cases 3 and 4 both give the string for id 268884, so those two
                            // columns produce the same header value.
                            case 4:
                                columnName = (string)GetStringById(268884);
                                break;
                            case 5:
                                columnName = (string)GetStringById(269022);
                                break;
                        }
                    }
                }
                // Toggles between two header forms for the same column. Let A be the column
                // string, X the value yH9683yuDGdv2aOFMUn0 gives for A with the string for 197372,
                // and Y the value it gives for A with the string for 197386. If this.header equals
                // X, it becomes Y. Otherwise it becomes X, which covers a null header and a header
                // left from another column. Clicking one column three times therefore gives X, Y,
                // X.
                isSame = !StringsDiffer(this.header, yH9683yuDGdv2aOFMUn0(columnName, GetStringById(197372)));
                if (isSame)
                    this.header = (string)yH9683yuDGdv2aOFMUn0(columnName, GetStringById(197386));
                else
                    this.header = (string)yH9683yuDGdv2aOFMUn0(columnName, GetStringById(197372));
                // Runs after this.header is assigned, so the reload sees the new value.
                this.ReloadTasks();
            }
            catch (Exception ex)
            {
                // Any exception from the lookup, the toggle or ReloadTasks is handed to
                // dCAY6UyWOOTxa86bTy3W and goes no further. If ReloadTasks throws, this.header
                // keeps its new value.
                dCAY6UyWOOTxa86bTy3W(ex);
            }
        }
        #endregion

        #region 窗体事件
        /// <summary>
        /// Reloads the tasks only when the key is Enter. Every other key passes through with no
        /// effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleEnterKey(object sender, KeyEventArgs e)
        {
            // The key code comes from GetKeyCode rather than from reading e.KeyCode directly.
            if (!(GetKeyCode(e) == Keys.Enter))
                return;
            this.ReloadTasks();
        }

        /// <summary>
        /// Dispatches by the Control.Name of the clicked Button. One name resets the form, another
        /// reloads the tasks, and any other name does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleButtonClick(object sender, EventArgs e)
        {
            // Senders that are not Button instances are ignored before any name is read.
            if (!(sender is Button))
                return;
            // A null name ends the handler, so StringsEqual is never called with a null button
            // name.
            string buttonName = (string)GetControlName(sender as Button);
            if (buttonName == null)
                return;
            // The name is compared against two strings looked up by id. If both matched, only the
            // first branch would run.
            if (StringsEqual(buttonName, GetStringById(188822)))
                this.ResetForm();
            else if (StringsEqual(buttonName, GetStringById(188892)))
                this.ReloadTasks();
        }

        /// <summary>
        /// Starts the task worker when the form is closing. The handler does not touch e.Cancel, so
        /// it does not hold the form open itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            this.StartTaskWorker();
        }
        #endregion
        #endregion

        #region 辅助方法 ================================================================================
        /// <summary>
        /// Each helper below casts its object argument first. A null argument raises
        /// NullReferenceException when the member is used, and a value of the wrong type raises
        /// InvalidCastException before anything is changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object a) => ((IDisposable)a).Dispose();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginInitialize(object a) => ((ISupportInitialize)a).BeginInit();

        /// <summary>
        /// Does the same as SuspendControl further down: both call Control.SuspendLayout on the
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object a) => ((Control)a).SuspendLayout();

        /// <summary>
        /// Returns the panel typed as object, so callers cast it back before using it as a control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFirstPanel(object a) => ((SplitContainer)a).Panel1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSecondPanel(object a) => ((SplitContainer)a).Panel2;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControl(object a) => ((Control)a).SuspendLayout();

        /// <summary>
        /// Works only on a DataGridView; other controls fail the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToAddRows(object a, bool b) => ((DataGridView)a).AllowUserToAddRows = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToDeleteRows(object a, bool b) => ((DataGridView)a).AllowUserToDeleteRows = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetLightGrayColor()
        {
            return Color.LightGray;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleBackColor(object a, Color b) => ((DataGridViewCellStyle)a).BackColor = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleForeColor(object a, Color b) => ((DataGridViewCellStyle)a).ForeColor = b;

        /// <summary>
        /// b must be a DataGridViewCellStyle or null. Any other type makes the cast throw before
        /// the grid is changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAlternatingRowsDefaultCellStyle(object a, object b) => ((DataGridView)a).AlternatingRowsDefaultCellStyle = (DataGridViewCellStyle)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridBackgroundColor(object a, Color b) => ((DataGridView)a).BackgroundColor = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridBorderStyle(object a, BorderStyle b) => ((DataGridView)a).BorderStyle = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnHeadersHeight(object a, int b) => ((DataGridView)a).ColumnHeadersHeight = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumns(object a) => ((DataGridView)a).Columns;

        /// <summary>
        /// Array covariance lets b be a DataGridViewTextBoxColumn[] or another array of a derived
        /// column type. The columns are appended after any columns already present.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddColumnRange(object a, object b) => ((DataGridViewColumnCollection)a).AddRange((DataGridViewColumn[])b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlDock(object a, DockStyle b) => ((Control)a).Dock = b;

        /// <summary>
        /// SystemColors.ActiveBorder follows the system color scheme, unlike the fixed Color values
        /// the other getters return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetActiveBorderColor()
        {
            return SystemColors.ActiveBorder;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridColor(object a, Color b) => ((DataGridView)a).GridColor = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object a, Point b) => ((Control)a).Location = b;

        /// <summary>
        /// Every string id used in this class, including the table keys, header parts and button
        /// names above, is resolved here. The result of rU6wnu7gqmO is passed back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetStringById(int a)
        {
            return ResourceHost.ResourceLookup.rU6wnu7gqmO(a);
        }

        /// <summary>
        /// b must be a string or null; any other type makes the cast throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object a, object b) => ((Control)a).Name = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReadOnly(object a, bool b) => ((DataGridView)a).ReadOnly = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowHeadersVisible(object a, bool b) => ((DataGridView)a).RowHeadersVisible = b;

        /// <summary>
        /// The template is returned as object, and SetRowHeight expects it cast back to a
        /// DataGridViewRow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowTemplate(object a) => ((DataGridView)a).RowTemplate;

        /// <summary>
        /// Given the row template, this sets the height that rows created from the template start
        /// with.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowHeight(object a, int b) => ((DataGridViewRow)a).Height = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectionMode(object a, DataGridViewSelectionMode b) => ((DataGridView)a).SelectionMode = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object a, Size b) => ((Control)a).Size = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabIndex(object a, int b) => ((Control)a).TabIndex = b;

        /// <summary>
        /// The data property name set here is the value RefreshTaskGrid later maps through
        /// LookupTables.NameIdTable022.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataPropertyName(object a, object b) => ((DataGridViewColumn)a).DataPropertyName = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeaderText(object a, object b) => ((DataGridViewColumn)a).HeaderText = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnName(object a, object b) => ((DataGridViewColumn)a).Name = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandReadOnly(object a, bool b) => ((DataGridViewBand)a).ReadOnly = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandVisible(object a, bool b) => ((DataGridViewBand)a).Visible = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnWidth(object a, int b) => ((DataGridViewColumn)a).Width = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemAlignment(object a, ToolStripItemAlignment b) => ((ToolStripItem)a).Alignment = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemName(object a, object b) => ((ToolStripItem)a).Name = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemSize(object a, Size b) => ((ToolStripItem)a).Size = b;

        /// <summary>
        /// ResourceManager.GetObject returns null for a missing name. SetItemImage accepts that
        /// null, because casting null to Image does not throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object a, object b) => ((ResourceManager)a).GetObject((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemImage(object a, object b) => ((ToolStripItem)a).Image = (Image)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetMagentaColor()
        {
            return Color.Magenta;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemImageTransparentColor(object a, Color b) => ((ToolStripItem)a).ImageTransparentColor = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemMargin(object a, Padding b) => ((ToolStripItem)a).Margin = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemText(object a, object b) => ((ToolStripItem)a).Text = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemBackColor(object a, Color b) => ((ToolStripItem)a).BackColor = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemDisplayStyle(object a, ToolStripItemDisplayStyle b) => ((ToolStripItem)a).DisplayStyle = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemForeColor(object a, Color b) => ((ToolStripItem)a).ForeColor = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGripStyle(object a, ToolStripGripStyle b) => ((ToolStrip)a).GripStyle = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object a) => ((ToolStrip)a).Items;

        /// <summary>
        /// As with AddColumnRange, any array of a ToolStripItem subtype is accepted, and the items
        /// are appended in array order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object a, object b) => ((ToolStripItemCollection)a).AddRange((ToolStripItem[])b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object a, object b) => ((Control)a).Text = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetCyanColor()
        {
            return Color.Cyan;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetOrangeColor()
        {
            return Color.Orange;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemAutoSize(object a, bool b) => ((ToolStripItem)a).AutoSize = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDropDownHeight(object a, int b) => ((ToolStripComboBox)a).DropDownHeight = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDropDownStyle(object a, ComboBoxStyle b) => ((ToolStripComboBox)a).DropDownStyle = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDropDownWidth(object a, int b) => ((ToolStripComboBox)a).DropDownWidth = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIntegralHeight(object a, bool b) => ((ToolStripComboBox)a).IntegralHeight = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboItems(object a) => ((ToolStripComboBox)a).Items;

        /// <summary>
        /// b must be an object[]. A string[] is also accepted through array covariance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddComboItems(object a, object b) => ((ComboBox.ObjectCollection)a).AddRange((object[])b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemImageScaling(object a, ToolStripItemImageScaling b) => ((ToolStripItem)a).ImageScaling = b;

        /// <summary>
        /// Loading the image stream fills the image collection, so it has to come before
        /// SetImageKeyName calls, which address images by index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageStream(object a, object b) => ((ImageList)a).ImageStream = (ImageListStreamer)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageListTransparentColor(object a, Color b) => ((ImageList)a).TransparentColor = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetImages(object a) => ((ImageList)a).Images;

        /// <summary>
        /// b is the position of an image already in the collection, and c becomes that image's key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageKeyName(object a, int b, object c) => ((ImageList.ImageCollection)a).SetKeyName(b, (string)c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplitBorderStyle(object a, BorderStyle b) => ((SplitContainer)a).BorderStyle = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplitDock(object a, DockStyle b) => ((SplitContainer)a).Dock = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplitFixedPanel(object a, FixedPanel b) => ((SplitContainer)a).FixedPanel = b;

        /// <summary>
        /// Accepts any ScrollableControl, which includes the panels returned by GetFirstPanel and
        /// GetSecondPanel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScroll(object a, bool b) => ((ScrollableControl)a).AutoScroll = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object a) => ((Control)a).Controls;

        /// <summary>
        /// b must be a Control. It is added to the end of the collection returned by GetControls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControl(object a, object b) => ((Control.ControlCollection)a).Add((Control)b);
        #endregion
    }
}
