using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeiXin;

namespace WeiXin.Config
{
  public partial class UCMessageTemplate : UCWeiXinConfigBase
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleKeyNavigation(object sender, KeyEventArgs e)
    {
      if (GetKeyCode(e) == Keys.Left)
      {
        if (!IsToolStripItemEnabled(btnPreviousPage))
          return;
        this.LoadPage((string) GetResourceString(10752));
      }
      else
      {
        if (GetKeyCode(e) != Keys.Right)
          return;
        if (!IsToolStripItemEnabled(btnNextPage))
          return;
        this.LoadPage((string) GetResourceString(10982));
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleLoad(object sender, EventArgs e)
    {
      this.RenderPreview();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleToolStripItemClick(object sender, ToolStripItemClickedEventArgs e)
    {
      if (!(GetClickedItem(e) is ToolStripButton))
        return;
      string str = (string) GetToolStripItemName(GetClickedItem(e));
      if (str == null)
        return;
      if (TextValueEquals(str, GetResourceString(11814)))
      {
        RefreshConfigGrid(this);
      }
      else if (TextValueEquals(str, GetResourceString(9638)))
      {
        this.operationType = ConfigModel.DataOperationType.Create;
        this.ShowMessageTemplate("");
        this.SetPreviewVisible(false);
      }
      else if (TextValueEquals(str, GetResourceString(207782)))
      {
        this.HandleExtraAction();
      }
      else if (TextValueEquals(str, GetResourceString(9658)))
      {
        this.DeleteSelectedTemplates();
      }
      else if (TextValueEquals(str, GetResourceString(207228)))
      {
        if (!IsPanel1Collapsed(mainSplitContainer))
          this.SetPreviewVisible(true);
        else
          this.SetPreviewVisible(false);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleItemClickMessage(object sender, ToolStripItemClickedEventArgs e)
    {
      if (!(GetClickedItem(e) is ToolStripButton))
        return;
      this.LoadPage((string) GetToolStripItemName(GetClickedItem(e)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ResetOnKeyDown(object sender, KeyEventArgs e)
    {
      RefreshConfigGrid(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DisposeObject(object a)
    {
      ((IDisposable) a).Dispose();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static RuntimeTypeHandle GetTypeHandleFromToken(int token)
    {
      return MetadataHandles.MetadataResolver.GetTypeHandle(token);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Type ResolveType(RuntimeTypeHandle a)
    {
      return Type.GetTypeFromHandle(a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetPanel1(object a)
    {
      return ((SplitContainer) a).Panel1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SuspendControlLayout(object a)
    {
      ((Control) a).SuspendLayout();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetPanel2(object a)
    {
      return ((SplitContainer) a).Panel2;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void BeginInitialize(object a)
    {
      ((ISupportInitialize) a).BeginInit();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SuspendLayoutOf(object a)
    {
      ((Control) a).SuspendLayout();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSplitDock(object a, DockStyle b)
    {
      ((SplitContainer) a).Dock = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetFixedPanel(object a, FixedPanel b)
    {
      ((SplitContainer) a).FixedPanel = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlLocation(object a, Point b)
    {
      ((Control) a).Location = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetResourceString(int a)
    {
      return ResourceHost.ResourceLookup.rU6wnu7gqmO(a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlName2(object a, object b)
    {
      ((Control) a).Name = (string) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetControls(object a)
    {
      return ((Control) a).Controls;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddControl(object a, object b)
    {
      ((Control.ControlCollection) a).Add((Control) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlSize(object a, Size b)
    {
      ((Control) a).Size = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSplitterDistance(object a, int b)
    {
      ((SplitContainer) a).SplitterDistance = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlTabIndex(object a, int b)
    {
      ((Control) a).TabIndex = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlDock(object a, DockStyle b)
    {
      ((Control) a).Dock = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTabStop(object a, bool b)
    {
      ((GroupBox) a).TabStop = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlText(object a, object b)
    {
      ((Control) a).Text = (string) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetFormattingEnabled(object a, bool b)
    {
      ((ListControl) a).FormattingEnabled = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAnchor(object a, AnchorStyles b)
    {
      ((Control) a).Anchor = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetImageList(object a, object b)
    {
      ((TabControl) a).ImageList = (ImageList) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetItemSize(object a, Size b)
    {
      ((TabControl) a).ItemSize = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSelectedIndex(object a, int b)
    {
      ((TabControl) a).SelectedIndex = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAutoScroll(object a, bool b)
    {
      ((ScrollableControl) a).AutoScroll = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTabPageImageIndex(object a, int b)
    {
      ((TabPage) a).ImageIndex = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTabPageLocation(object a, Point b)
    {
      ((TabPage) a).Location = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlPadding(object a, Padding b)
    {
      ((Control) a).Padding = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTabPageIndex(object a, int b)
    {
      ((TabPage) a).TabIndex = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTabPageUseVisualStyleBackColor(object a, bool b)
    {
      ((TabPage) a).UseVisualStyleBackColor = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlMargin(object a, Padding b)
    {
      ((Control) a).Margin = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMultiline(object a, bool b)
    {
      ((TextBoxBase) a).Multiline = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetScrollBars(object a, ScrollBars b)
    {
      ((TextBox) a).ScrollBars = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMinimumSize(object a, Size b)
    {
      ((Control) a).MinimumSize = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetResourceObject(object a, object b)
    {
      return ((System.Resources.ResourceManager) a).GetObject((string) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetImageStream(object a, object b)
    {
      ((ImageList) a).ImageStream = (ImageListStreamer) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Color GetTransparentColor()
    {
      return Color.Transparent;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTransparentColor(object a, Color b)
    {
      ((ImageList) a).TransparentColor = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetImages(object a)
    {
      return ((ImageList) a).Images;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetImageKeyName(object a, int b, object c)
    {
      ((ImageList.ImageCollection) a).SetKeyName(b, (string) c);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAutoSize(object a, bool b)
    {
      ((Control) a).AutoSize = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Color GetRedColor()
    {
      return Color.Red;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetForeColor(object a, Color b)
    {
      ((Control) a).ForeColor = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetButtonUseVisualStyleBackColor(object a, bool b)
    {
      ((ButtonBase) a).UseVisualStyleBackColor = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMaximum(object a, decimal b)
    {
      ((NumericUpDown) a).Maximum = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetValue(object a, decimal b)
    {
      ((NumericUpDown) a).Value = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAllowUserToAddRows(object a, bool b)
    {
      ((DataGridView) a).AllowUserToAddRows = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAllowUserToDeleteRows(object a, bool b)
    {
      ((DataGridView) a).AllowUserToDeleteRows = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetColumnHeadersHeightSizeMode(object a, DataGridViewColumnHeadersHeightSizeMode b)
    {
      ((DataGridView) a).ColumnHeadersHeightSizeMode = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetColumns(object a)
    {
      return ((DataGridView) a).Columns;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddColumnRange(object a, object b)
    {
      ((DataGridViewColumnCollection) a).AddRange((DataGridViewColumn[]) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetReadOnly(object a, bool b)
    {
      ((DataGridView) a).ReadOnly = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetRowHeadersVisible(object a, bool b)
    {
      ((DataGridView) a).RowHeadersVisible = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetRowHeadersWidthSizeMode(object a, DataGridViewRowHeadersWidthSizeMode b)
    {
      ((DataGridView) a).RowHeadersWidthSizeMode = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetRowTemplate(object a)
    {
      return ((DataGridView) a).RowTemplate;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetRowHeight(object a, int b)
    {
      ((DataGridViewRow) a).Height = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSelectionMode(object a, DataGridViewSelectionMode b)
    {
      ((DataGridView) a).SelectionMode = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDataPropertyName(object a, object b)
    {
      ((DataGridViewColumn) a).DataPropertyName = (string) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHeaderText(object a, object b)
    {
      ((DataGridViewColumn) a).HeaderText = (string) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetColumnName(object a, object b)
    {
      ((DataGridViewColumn) a).Name = (string) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetBandReadOnly(object a, bool b)
    {
      ((DataGridViewBand) a).ReadOnly = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetBandVisible(object a, bool b)
    {
      ((DataGridViewBand) a).Visible = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAutoSizeMode(object a, DataGridViewAutoSizeColumnMode b)
    {
      ((DataGridViewColumn) a).AutoSizeMode = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetColumnWidth(object a, int b)
    {
      ((DataGridViewColumn) a).Width = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetResizable(object a, DataGridViewTriState b)
    {
      ((DataGridViewBand) a).Resizable = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSortMode(object a, DataGridViewColumnSortMode b)
    {
      ((DataGridViewTextBoxColumn) a).SortMode = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetItems(object a)
    {
      return ((ToolStrip) a).Items;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddItemRange(object a, object b)
    {
      ((ToolStripItemCollection) a).AddRange((ToolStripItem[]) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddItemClickedHandler(object a, object b)
    {
      ((ToolStrip) a).ItemClicked += (ToolStripItemClickedEventHandler) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAlignment(object a, ToolStripItemAlignment b)
    {
      ((ToolStripItem) a).Alignment = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetItemName(object a, object b)
    {
      ((ToolStripItem) a).Name = (string) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetToolStripItemSize(object a, Size b)
    {
      ((ToolStripItem) a).Size = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDisplayStyle(object a, ToolStripItemDisplayStyle b)
    {
      ((ToolStripItem) a).DisplayStyle = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetTemplateResource()
    {
      return SolteTro.LR.Properties.Resources.Q5Ezi4diAv();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetItemImage(object a, object b)
    {
      ((ToolStripItem) a).Image = (Image) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Color GetMagentaColor()
    {
      return Color.Magenta;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetItemImageTransparentColor(object a, Color b)
    {
      ((ToolStripItem) a).ImageTransparentColor = b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetItemText(object a, object b)
    {
      ((ToolStripItem) a).Text = (string) b;
    }
  }
}
