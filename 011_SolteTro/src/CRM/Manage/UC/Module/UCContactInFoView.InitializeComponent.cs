/*
 * Builds the toolbar, read-only fifteen-column grid, context menu and paging strip.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.Manage.UC.Module
{
    public partial class UCContactInFoView : UCViewBase
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCContactInFoView));
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.tsTools = new ToolStrip();
            this.sortBox = new ToolStripComboBox();
            this.contactTypeBox = new ToolStripComboBox();
            this.toolButton1 = new ToolStripButton();
            this.deleteButton = new ToolStripButton();
            this.addButton = new ToolStripButton();
            this.deleteButton2 = new ToolStripButton();
            this.toolButton2 = new ToolStripButton();
            this.saveButton = new ToolStripButton();
            this.pagingTools = new UCPagingTools();
            this.contactGrid = new UCDataGridView();
            this.column1 = new DataGridViewTextBoxColumn();
            this.column2 = new DataGridViewTextBoxColumn();
            this.column3 = new DataGridViewTextBoxColumn();
            this.column4 = new DataGridViewTextBoxColumn();
            this.column5 = new DataGridViewTextBoxColumn();
            this.column6 = new DataGridViewTextBoxColumn();
            this.column7 = new DataGridViewTextBoxColumn();
            this.column8 = new DataGridViewTextBoxColumn();
            this.column9 = new DataGridViewTextBoxColumn();
            this.column10 = new DataGridViewTextBoxColumn();
            this.column11 = new DataGridViewCheckBoxColumn();
            this.column12 = new DataGridViewTextBoxColumn();
            this.column13 = new DataGridViewTextBoxColumn();
            this.column14 = new DataGridViewTextBoxColumn();
            this.column15 = new DataGridViewTextBoxColumn();
            this.gridMenu = new ContextMenuStrip(this.components);
            this.firstMenuItem = new ToolStripMenuItem();
            this.menuSeparator = new ToolStripSeparator();
            this.copyMenuItem = new ToolStripMenuItem();
            this.deleteMenuItem = new ToolStripMenuItem();
            this.deleteMenuItem2 = new ToolStripMenuItem();
            this.tsTools.SuspendLayout();
            ((ISupportInitialize)this.contactGrid).BeginInit();
            this.gridMenu.SuspendLayout();
            this.SuspendLayout();

            this.tsTools.GripStyle = ToolStripGripStyle.Hidden;
            this.tsTools.ImageScalingSize = new Size(24, 24);
            this.tsTools.Items.AddRange(new ToolStripItem[]
            {
                this.sortBox,
                this.contactTypeBox,
                this.toolButton1,
                this.deleteButton,
                this.addButton,
                this.deleteButton2,
                this.toolButton2,
                this.saveButton
            });
            this.tsTools.Location = new Point(0, 0);
            this.tsTools.Name = (string)BoxInt(6004);
            this.tsTools.Size = new Size(619, 29);
            this.tsTools.TabIndex = 1;
            this.tsTools.Text = (string)BoxInt(4814);

            this.sortBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sortBox.Items.AddRange(new object[]
            {
                BoxInt(269588),
                BoxInt(189916),
                BoxInt(4994),
                BoxInt(191656),
                BoxInt(269598),
                BoxInt(191672),
                BoxInt(191712),
                BoxInt(269606),
                BoxInt(269614),
                BoxInt(189992)
            });
            this.sortBox.Name = (string)BoxInt(191720);
            this.sortBox.Size = new Size(100, 29);

            SetComboBoxColor(this.contactTypeBox, GetComboBoxColor());
            this.contactTypeBox.Name = (string)BoxInt(191754);
            this.contactTypeBox.Size = new Size(121, 29);

            this.toolButton1.Image = GetToolButtonImage();
            this.toolButton1.ImageScaling = ToolStripItemImageScaling.None;
            this.toolButton1.ImageTransparentColor = Color.Magenta;
            this.toolButton1.Name = (string)BoxInt(11814);
            this.toolButton1.Size = new Size(52, 26);
            this.toolButton1.Text = (string)BoxInt(10106);

            this.deleteButton.Image = (Image)resources.GetObject((string)BoxInt(9708));
            this.deleteButton.ImageScaling = ToolStripItemImageScaling.None;
            this.deleteButton.ImageTransparentColor = Color.Magenta;
            this.deleteButton.Name = (string)BoxInt(9638);
            this.deleteButton.Size = new Size(68, 26);
            this.deleteButton.Text = (string)BoxInt(269628);

            this.addButton.Image = (Image)resources.GetObject((string)BoxInt(9748));
            this.addButton.ImageScaling = ToolStripItemImageScaling.None;
            this.addButton.ImageTransparentColor = Color.Magenta;
            this.addButton.Name = (string)BoxInt(9658);
            this.addButton.Size = new Size(65, 26);
            this.addButton.Text = (string)BoxInt(269640);

            this.deleteButton2.Image = (Image)resources.GetObject((string)BoxInt(269652));
            this.deleteButton2.ImageScaling = ToolStripItemImageScaling.None;
            this.deleteButton2.ImageTransparentColor = Color.Magenta;
            this.deleteButton2.Name = (string)BoxInt(269542);
            this.deleteButton2.Size = new Size(65, 26);
            this.deleteButton2.Text = (string)BoxInt(269686);

            this.toolButton2.Image = (Image)resources.GetObject((string)BoxInt(190350));
            this.toolButton2.ImageScaling = ToolStripItemImageScaling.None;
            this.toolButton2.ImageTransparentColor = Color.Magenta;
            this.toolButton2.Name = (string)BoxInt(190402);
            this.toolButton2.Size = new Size(88, 26);
            this.toolButton2.Text = (string)BoxInt(190442);

            this.saveButton.Image = (Image)resources.GetObject((string)BoxInt(269698));
            this.saveButton.ImageScaling = ToolStripItemImageScaling.None;
            this.saveButton.ImageTransparentColor = Color.Magenta;
            this.saveButton.Margin = new Padding(0);
            this.saveButton.Name = (string)BoxInt(197188);
            this.saveButton.Size = new Size(119, 21);
            this.saveButton.Text = (string)BoxInt(269768);

            this.pagingTools.Dock = DockStyle.Bottom;
            this.pagingTools.Font = new Font((string)BoxInt(8582), 9F);
            this.pagingTools.GripStyle = ToolStripGripStyle.Hidden;
            this.pagingTools.Location = new Point(0, 375);
            this.pagingTools.Name = (string)BoxInt(189444);
            this.pagingTools.Size = new Size(619, 25);
            this.pagingTools.TabIndex = 21;
            this.pagingTools.Text = (string)BoxInt(189474);

            this.contactGrid.AllowUserToAddRows = false;
            this.contactGrid.AllowUserToDeleteRows = false;
            this.contactGrid.AllowUserToOrderColumns = true;
            this.contactGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = GetAlternatingRowColor();
            dataGridViewCellStyle3.ForeColor = Color.Black;
            this.contactGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.contactGrid.BackgroundColor = Color.White;
            this.contactGrid.BorderStyle = BorderStyle.None;
            this.contactGrid.ColumnHeadersHeight = 22;
            this.contactGrid.Columns.AddRange(new DataGridViewColumn[]
            {
                this.column1,
                this.column2,
                this.column3,
                this.column4,
                this.column5,
                this.column6,
                this.column7,
                this.column8,
                this.column9,
                this.column10,
                this.column11,
                this.column12,
                this.column13,
                this.column14,
                this.column15
            });
            this.contactGrid.ContextMenuStrip = this.gridMenu;
            this.contactGrid.CurrentSetColumnParams = null;
            SetGridKeyText(this.contactGrid, (string)BoxInt(269790));
            SetGridCaptionText(this.contactGrid, (string)BoxInt(269830));
            this.contactGrid.Dock = DockStyle.Fill;
            SetGridColor(this.contactGrid, GetGridColor());
            this.contactGrid.Location = new Point(0, 29);
            this.contactGrid.Name = (string)BoxInt(10342);
            this.contactGrid.ReadOnly = true;
            this.contactGrid.RowHeadersVisible = false;
            this.contactGrid.RowTemplate.Height = 23;
            this.contactGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.contactGrid.Size = new Size(619, 346);
            this.contactGrid.TabIndex = 22;

            this.column1.DataPropertyName = (string)BoxInt(8804);
            this.column1.HeaderText = (string)BoxInt(8804);
            this.column1.Name = (string)BoxInt(10360);
            this.column1.ReadOnly = true;
            this.column1.Visible = false;

            this.column2.DataPropertyName = (string)BoxInt(269852);
            this.column2.HeaderText = (string)BoxInt(269852);
            this.column2.Name = (string)BoxInt(269872);
            this.column2.ReadOnly = true;
            this.column2.Visible = false;

            this.column3.DataPropertyName = (string)BoxInt(269898);
            this.column3.HeaderText = (string)BoxInt(269588);
            this.column3.Name = (string)BoxInt(269910);
            this.column3.ReadOnly = true;

            this.column4.DataPropertyName = (string)BoxInt(8792);
            this.column4.HeaderText = (string)BoxInt(189916);
            this.column4.Name = (string)BoxInt(11898);
            this.column4.ReadOnly = true;

            this.column5.DataPropertyName = (string)BoxInt(192932);
            this.column5.HeaderText = (string)BoxInt(191712);
            this.column5.Name = (string)BoxInt(192952);
            this.column5.ReadOnly = true;

            this.column6.DataPropertyName = (string)BoxInt(192884);
            this.column6.HeaderText = (string)BoxInt(4994);
            this.column6.Name = (string)BoxInt(192898);
            this.column6.ReadOnly = true;

            this.column7.DataPropertyName = (string)BoxInt(191656);
            this.column7.HeaderText = (string)BoxInt(191656);
            this.column7.Name = (string)BoxInt(192918);
            this.column7.ReadOnly = true;

            this.column8.DataPropertyName = (string)BoxInt(238740);
            this.column8.HeaderText = (string)BoxInt(269598);
            this.column8.Name = (string)BoxInt(269928);
            this.column8.ReadOnly = true;

            this.column9.DataPropertyName = (string)BoxInt(10472);
            this.column9.HeaderText = (string)BoxInt(191672);
            this.column9.Name = (string)BoxInt(10498);
            this.column9.ReadOnly = true;

            this.column10.DataPropertyName = (string)BoxInt(269564);
            this.column10.HeaderText = (string)BoxInt(269606);
            this.column10.Name = (string)BoxInt(269512);
            this.column10.ReadOnly = true;

            this.column11.DataPropertyName = (string)BoxInt(9262);
            this.column11.HeaderText = (string)BoxInt(269496);
            this.column11.Name = (string)BoxInt(207206);
            this.column11.ReadOnly = true;

            this.column12.DataPropertyName = (string)BoxInt(184896);
            this.column12.HeaderText = (string)BoxInt(193398);
            this.column12.Name = (string)BoxInt(184938);
            this.column12.ReadOnly = true;

            this.column13.DataPropertyName = (string)BoxInt(10578);
            this.column13.HeaderText = (string)BoxInt(191078);
            this.column13.Name = (string)BoxInt(10614);
            this.column13.ReadOnly = true;

            this.column14.DataPropertyName = (string)BoxInt(193500);
            this.column14.HeaderText = (string)BoxInt(193532);
            this.column14.Name = (string)BoxInt(269948);
            this.column14.ReadOnly = true;

            this.column15.DataPropertyName = (string)BoxInt(193592);
            this.column15.HeaderText = (string)BoxInt(190962);
            this.column15.Name = (string)BoxInt(269986);
            this.column15.ReadOnly = true;

            this.gridMenu.Items.AddRange(new ToolStripItem[]
            {
                this.firstMenuItem,
                this.menuSeparator,
                this.copyMenuItem,
                this.deleteMenuItem,
                this.deleteMenuItem2
            });
            this.gridMenu.Name = (string)BoxInt(189004);
            this.gridMenu.Size = new Size(137, 98);

            this.firstMenuItem.Image = (Image)resources.GetObject((string)BoxInt(189036));
            this.firstMenuItem.Name = (string)BoxInt(189076);
            this.firstMenuItem.Size = new Size(136, 22);
            this.firstMenuItem.Text = (string)BoxInt(11882);

            this.menuSeparator.Name = (string)BoxInt(11060);
            this.menuSeparator.Size = new Size(133, 6);

            this.copyMenuItem.Image = (Image)resources.GetObject((string)BoxInt(189160));
            this.copyMenuItem.Name = (string)BoxInt(189192);
            this.copyMenuItem.Size = new Size(136, 22);
            this.copyMenuItem.Text = (string)BoxInt(270016);

            this.deleteMenuItem.Image = (Image)resources.GetObject((string)BoxInt(189224));
            this.deleteMenuItem.Name = (string)BoxInt(189262);
            this.deleteMenuItem.Size = new Size(136, 22);
            this.deleteMenuItem.Text = (string)BoxInt(270030);

            this.deleteMenuItem2.Image = (Image)resources.GetObject((string)BoxInt(189300));
            this.deleteMenuItem2.Name = (string)BoxInt(189334);
            this.deleteMenuItem2.Size = new Size(136, 22);
            this.deleteMenuItem2.Text = (string)BoxInt(270044);

            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.contactGrid);
            this.Controls.Add(this.pagingTools);
            this.Controls.Add(this.tsTools);
            this.Name = (string)BoxInt(270058);
            this.Size = new Size(619, 400);
            this.tsTools.ResumeLayout(false);
            this.tsTools.PerformLayout();
            ((ISupportInitialize)this.contactGrid).EndInit();
            this.gridMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
