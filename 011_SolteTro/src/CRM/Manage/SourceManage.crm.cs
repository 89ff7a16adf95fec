// The rest of SourceManage (the sources list editor the client list opens), whose designer part stands in no file:
// its controls, laid out plainly with the names and handlers its other pieces use, and the members they call.
// SourceManage.cs is another version of this screen (hidden strings, other control names, no designer) and stays out.
using System;
using System.Drawing;
using System.Windows.Forms;
using CRM.Controls;

namespace CRM.Manage
{
    public partial class SourceManage
    {
        private ToolStrip menuStripTreeView;
        private ToolStripButton toolStripAdd, toolStripEdit, toolStripDelete, toolStripSave, toolStripCancel, toolStripExport, toolStripClose;
        private SplitContainer splitContainer;
        private TreeView tvMenu;
        private Panel panel1;
        private Label lblCName, lblCComment;
        private ucTextBox txtCName, txtCComment;
        private CheckBox chkIsEnable;

        /// <summary>The backup file the last export wrote.</summary>
        public string FileName { get; private set; }

        public SourceManage()
        {
            InitializeComponent();
            Load += (s, e) => Initializer();
        }

        private void toolStripDelete_Click(object sender, EventArgs e) =>
            menuStripTreeView_ItemClicked(menuStripTreeView, new ToolStripItemClickedEventArgs(toolStripDelete));

        private void InitializeComponent()
        {
            menuStripTreeView = new ToolStrip();
            toolStripAdd = new ToolStripButton("新增") { Name = "toolStripAdd" };
            toolStripEdit = new ToolStripButton("编辑") { Name = "toolStripEdit" };
            toolStripDelete = new ToolStripButton("删除") { Name = "toolStripDelete" };
            toolStripSave = new ToolStripButton("保存") { Name = "toolStripSave", Image = (Image)GetSaveResource() };
            toolStripCancel = new ToolStripButton("取消") { Name = "toolStripCancel" };
            toolStripExport = new ToolStripButton("导出") { Name = "toolStripExport" };
            toolStripClose = new ToolStripButton("关闭") { Name = "toolStripClose" };
            SetToolStripItemAlignment(toolStripClose, ToolStripItemAlignment.Right);
            menuStripTreeView.Items.AddRange(new ToolStripItem[] { toolStripAdd, toolStripEdit, toolStripDelete, toolStripSave, toolStripCancel, toolStripExport, toolStripClose });
            menuStripTreeView.ItemClicked += menuStripTreeView_ItemClicked;

            splitContainer = new SplitContainer();
            SetSplitContainerDock(splitContainer, DockStyle.Fill);
            SetSplitContainerFixedPanel(splitContainer, FixedPanel.Panel1);
            tvMenu = new TreeView { Name = "tvMenu", HideSelection = false, ShowNodeToolTips = true };
            SetControlDock(tvMenu, DockStyle.Fill);
            tvMenu.AfterSelect += tvMenu_AfterSelect;
            tvMenu.KeyDown += tvMenu_KeyDown;
            AddControlToCollection(GetControlChildren(splitContainer.Panel1), tvMenu);

            panel1 = new Panel { Dock = DockStyle.Fill };
            lblCName = new Label { Text = "来源名称：", Location = new Point(12, 18), AutoSize = true };
            txtCName = new ucTextBox { Name = "txtCName", Location = new Point(90, 15), Size = new Size(260, 21) };
            lblCComment = new Label { Text = "来源说明：", Location = new Point(12, 50), AutoSize = true };
            txtCComment = new ucTextBox { Name = "txtCComment", Location = new Point(90, 47), Size = new Size(260, 80) };
            SetTextBoxBaseMultiline(txtCComment, true);
            chkIsEnable = new CheckBox { Name = "chkIsEnable", Text = "是否启用", Location = new Point(90, 138), AutoSize = true, Checked = true };
            panel1.Controls.AddRange(new Control[] { lblCName, txtCName, lblCComment, txtCComment, chkIsEnable });
            AddControlToCollection(GetControlChildren(splitContainer.Panel2), panel1);

            SetContainerControlAutoScaleMode(this, AutoScaleMode.Font);
            SetFormClientSize(this, new Size(600, 400));
            Controls.Add(splitContainer);
            Controls.Add(menuStripTreeView);
            SetSplitContainerSplitterDistance(splitContainer, 200);
            SetControlName2(this, "SourceManage");
            Text = "课程来源";
            SetFormMaximizeBox(this, false);
            SetFormShowIcon(this, false);
            SetFormStartPosition(this, FormStartPosition.CenterParent);
            FormClosing += SourceManage_FormClosing;
        }
    }
}
