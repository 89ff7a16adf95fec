/*
 * Static one-line helpers that each cast an untyped object argument to a Windows Forms type and
 * then read or set one member on it, covering combo boxes, a data grid, tool strip items,
 * resources and layout. Because the target arrives as object, passing the wrong type fails only at
 * run time with an InvalidCastException, and a null target fails with a NullReferenceException
 * when the member is touched. The NoInlining attribute keeps every helper a separate call. No
 * state is kept between calls; order matters only for the layout and initialization helpers at the
 * end.
 */
namespace CRM.Manage.UC
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class UCTaskInFoAdvancedManage : UCEditBase
    {
        /// <summary>
        /// ListControl is the common base of ComboBox and ListBox, so either control is accepted
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormattingEnabled(object a, bool b) => ((ListControl) a).FormattingEnabled = b;

        /// <summary>
        /// Returns the ComboBox's ObjectCollection typed as object; AddComboBoxItems expects this
        /// collection as its first argument, not the ComboBox itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboBoxItems(object a) => ((ComboBox) a).Items;

        /// <summary>
        /// The second argument must cast to object[]; array covariance lets a string[] pass as
        /// well. Items are appended after any existing ones, in array order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddComboBoxItems(object a, object b) => ((ComboBox.ObjectCollection) a).AddRange((object[]) b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlForeColor(object a, Color b) => ((Control) a).ForeColor = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToAddRows(object a, bool b) => ((DataGridView) a).AllowUserToAddRows = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToDeleteRows(object a, bool b) => ((DataGridView) a).AllowUserToDeleteRows = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToOrderColumns(object a, bool b) => ((DataGridView) a).AllowUserToOrderColumns = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridBackgroundColor(object a, Color b) => ((DataGridView) a).BackgroundColor = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridBorderStyle(object a, BorderStyle b) => ((DataGridView) a).BorderStyle = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnHeadersHeight(object a, int b) => ((DataGridView) a).ColumnHeadersHeight = b;

        /// <summary>
        /// Returns the column collection typed as object, for use as the first argument of
        /// AddGridColumns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridColumns(object a) => ((DataGridView) a).Columns;

        /// <summary>
        /// Columns are appended in array order, so for an empty grid, a column at array position 2
        /// ends up at column index 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddGridColumns(object a, object b) => ((DataGridViewColumnCollection) a).AddRange((DataGridViewColumn[]) b);

        /// <summary>
        /// A null second argument casts without error and clears the control's context menu.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContextMenuStrip(object a, object b) => ((Control) a).ContextMenuStrip = (ContextMenuStrip) b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetActiveBorderColor() => 
            SystemColors.ActiveBorder;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridColor(object a, Color b) => ((DataGridView) a).GridColor = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowHeadersVisible(object a, bool b) => ((DataGridView) a).RowHeadersVisible = b;

        /// <summary>
        /// RowTemplate is the row the grid copies when it creates new rows, so settings made on it
        /// through SetRowHeight apply to rows added afterwards, not to rows that already exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowTemplate(object a) => ((DataGridView) a).RowTemplate;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowHeight(object a, int b) => ((DataGridViewRow) a).Height = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectionMode(object a, DataGridViewSelectionMode b) => ((DataGridView) a).SelectionMode = b;

        /// <summary>
        /// DataPropertyName is matched against property or column names of the grid's bound data
        /// source to decide what the column shows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnDataPropertyName(object a, object b) => ((DataGridViewColumn) a).DataPropertyName = (string) b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnHeaderText(object a, object b) => ((DataGridViewColumn) a).HeaderText = (string) b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnName(object a, object b) => ((DataGridViewColumn) a).Name = (string) b;

        /// <summary>
        /// DataGridViewBand is the shared base of rows and columns, so this helper and the next two
        /// work on either.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandReadOnly(object a, bool b) => ((DataGridViewBand) a).ReadOnly = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandVisible(object a, bool b) => ((DataGridViewBand) a).Visible = b;

        /// <summary>
        /// A null style casts without error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandDefaultCellStyle(object a, object b) => ((DataGridViewBand) a).DefaultCellStyle = (DataGridViewCellStyle) b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnWidth(object a, int b) => ((DataGridViewColumn) a).Width = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetLightGrayColor() => 
            Color.LightGray;

        /// <summary>
        /// The alternating style is applied to every second row, starting with the second row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAlternatingRowsCellStyle(object a, object b) => ((DataGridView) a).AlternatingRowsDefaultCellStyle = (DataGridViewCellStyle) b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemAlignment(object a, ToolStripItemAlignment b) => ((ToolStripItem) a).Alignment = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemDisplayStyle(object a, ToolStripItemDisplayStyle b) => ((ToolStripItem) a).DisplayStyle = b;

        /// <summary>
        /// Each of the four resource getters returns the value of a different accessor on the
        /// project's Resources class, typed as object, so the caller must cast it to the type it
        /// needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProjectResourceA() => 
            SolteTro.LR.Properties.Resources.Q5Ezi4diAv();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProjectResourceB() => 
            SolteTro.LR.Properties.Resources.UUvzMWTuvx();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProjectResourceC() => 
            SolteTro.LR.Properties.Resources.Eyizn4vcx1();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProjectResourceD() => 
            SolteTro.LR.Properties.Resources.Fw8zvPOft6();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemAutoSize(object a, bool b) => ((ToolStripItem) a).AutoSize = b;

        /// <summary>
        /// These four setters cast to ToolStripComboBox, so a plain ComboBox passed here fails the
        /// cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboDropDownHeight(object a, int b) => ((ToolStripComboBox) a).DropDownHeight = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboDropDownStyle(object a, ComboBoxStyle b) => ((ToolStripComboBox) a).DropDownStyle = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboDropDownWidth(object a, int b) => ((ToolStripComboBox) a).DropDownWidth = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboIntegralHeight(object a, bool b) => ((ToolStripComboBox) a).IntegralHeight = b;

        /// <summary>
        /// Returns the ToolStripComboBox's item collection typed as object, the same collection
        /// type that AddComboBoxItems casts to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripComboItems(object a) => ((ToolStripComboBox) a).Items;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripLayoutStyle(object a, ToolStripLayoutStyle b) => ((ToolStrip) a).LayoutStyle = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemBackColor(object a, Color b) => ((ToolStripItem) a).BackColor = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemForeColor(object a, Color b) => ((ToolStripItem) a).ForeColor = b;

        /// <summary>
        /// The cast requires a ContainerControl, such as a form or user control; an ordinary
        /// control fails here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object a, AutoScaleMode b) => ((ContainerControl) a).AutoScaleMode = b;

        /// <summary>
        /// Returns the child control collection typed as object; the caller must cast it before
        /// adding children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object a) => ((Control) a).Controls;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName2(object a, object b) => ((Control) a).Name = (string) b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlSize2(object a, Size b) => ((Control) a).Size = b;

        /// <summary>
        /// Passing true lays out pending changes immediately; false only re-enables layout and
        /// leaves the work to a later PerformLayout call, such as PerformControlLayout below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayoutWithFlag(object a, bool b) => ((Control) a).ResumeLayout(b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object a) => ((Control) a).PerformLayout();

        /// <summary>
        /// Ends an initialization block that must already have been opened with BeginInit on the
        /// same component.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndComponentInit(object a) => ((ISupportInitialize) a).EndInit();

        /// <summary>
        /// Performs the same call as ResumeControlLayoutWithFlag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayoutOnce(object a, bool b) => ((Control) a).ResumeLayout(b);

        /// <summary>
        /// Performs the same call as PerformControlLayout, forcing layout of the control and its
        /// children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayoutRefresh(object a) => ((Control) a).PerformLayout();
    }
}
