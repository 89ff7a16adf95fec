// The rest of TaskDoTypeManage (the task-handling types editor the task pages open): the designer's fields, the
// constructor and toolbar dispatch (the same button ids CategoryManage dispatches on), the tree loader, adding a
// type, taking the editor's fields into it, and the helpers its pieces call and no piece holds.
// TaskDoTypeManage.5.cs is another version of this screen (other control and model names) and stays out.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;
using Newtonsoft.Json;
using static CRM.Manage.DataManage.CacheDataMange;

namespace CRM.Manage
{
    public partial class TaskDoTypeManage
    {
        private IContainer components;
        private ImageList imageList;
        private ToolStrip toolStrip;
        private ToolStripButton moveUpButton, moveDownButton, addButton, deleteButton, updateButton, refreshButton, saveButton2, closeButton;
        private ToolStripSeparator toolStripSeparator;
        private SplitContainer splitContainer;
        private TreeView taskTree;
        private TextBox NameTextBox, CodeTextBox, DescriptionTextBox;
        private GroupBox detailGroupBox;
        private ComboBox KindComboBox;
        private CheckBox StatusCheckBox, DefaultCheckBox;
        private Label statusLabel, kindLabel, infoValueLabel, codeLabel, codeCaptionLabel, infoCaptionLabel, defaultLabel, codeTitleLabel, descriptionLabel;
        private Button saveButton, editButton;
        /// <summary>The voucher check box and the creator label, as the editor pieces name them.</summary>
        private CheckBox HOT3tDeSM9g => StatusCheckBox;
        private Label t2c3tgalimu => infoValueLabel;

        private TaskDoTypeInFo CurrentTaskDoType;
        private TreeNode selectedNode;
        private int CurrentNodeIndex;
        /// <summary>Set by edits not yet saved.</summary>
        private bool IsModified;
        private string QueryText;
        private List<TaskDoTypeInFo> taskTypeList = new List<TaskDoTypeInFo>();

        public TaskDoTypeManage()
        {
            InitializeComponent();
            toolStrip.ItemClicked += (s, e) => OnToolStripItemClicked(e.ClickedItem.Name);
            editButton.Click += (s, e) => MoveNodeUp();
            saveButton.Click += (s, e) => MoveNodeDown();
            taskTree.AfterSelect += (s, e) => { CurrentNodeIndex = e.Node.Index; ShowNode(e.Node); };
            FormClosing += HandleFormClosing;
            Load += (s, e) => ReloadTree();
        }

        private void OnToolStripItemClicked(string name)
        {
            if (name == GetString(10752)) MoveUp();
            else if (name == GetString(10982)) MoveDown();
            else if (name == GetString(9638)) AddTaskDoType();
            else if (name == GetString(9658)) SaveTaskDoType();
            else if (name == GetString(11814)) ApplyCurrentEdit();
            else if (name == GetString(530804)) LoadTaskTypes();
            else if (name == GetString(191872)) SaveTaskTypes();
            else if (name == GetString(530892)) SaveTaskDoType2();
        }

        /// <summary>Fills the tree with the stored types in their order (icon 1 active, 0 not) and selects the first.</summary>
        private void ReloadTree()
        {
            taskTree.Nodes.Clear();
            ResetInput();
            foreach (var type in TaskDoTypeInFoManageModel.Get().OrderBy(t => t.CreateTime))
                taskTree.Nodes.Add(new TreeNode(type.TaskTypeName) { Tag = type, ToolTipText = type.TaskTypeComment, ImageIndex = type.TaskTypeStatus ? 1 : 0 });
            if (taskTree.Nodes.Count > 0) taskTree.SelectedNode = taskTree.Nodes[0];
            IsModified = false;
        }

        /// <summary>A new active type made by the current operator, to create on saving (icon 3); its name is typed in the editor.</summary>
        private void AddTaskDoType()
        {
            var type = new TaskDoTypeInFo { ID = Guid.NewGuid().ToString(), TaskTypeName = string.Empty, TaskTypeStatus = true,
                CreateTime = GetCurrentTime(), CreateUserID = GetCurrentUserId(), CreateUserName = GetCurrentUserName() };
            var node = new TreeNode(type.TaskTypeName) { Tag = type, ImageIndex = 3 };
            taskTree.Nodes.Add(node);
            IsModified = true;
            taskTree.SelectedNode = node;
        }

        /// <summary>Takes the editor's fields into the shown type and marks its node changed; false when the name is blank.</summary>
        private bool ApplyCurrentEdit()
        {
            if (selectedNode == null || CurrentTaskDoType == null) return false;
            if (TrimText(GetControlText(DescriptionTextBox)).Length == 0)
            {
                FocusControl(DescriptionTextBox);
                return false;
            }
            CurrentTaskDoType.TaskTypeName = TrimText(GetControlText(DescriptionTextBox));
            CurrentTaskDoType.TaskTypeComment = TrimText(GetControlText(CodeTextBox));
            CurrentTaskDoType.IsVoucher = IsChecked(HOT3tDeSM9g);
            CurrentTaskDoType.TaskTypeVoucherType = GetSelectedIndex(KindComboBox);
            CurrentTaskDoType.TaskTypeStatus = IsChecked(DefaultCheckBox);
            selectedNode.Text = CurrentTaskDoType.TaskTypeName;
            selectedNode.ToolTipText = CurrentTaskDoType.TaskTypeComment;
            if (selectedNode.ImageIndex == 7) selectedNode.ImageIndex = 6;
            else if (selectedNode.ImageIndex < 3 || selectedNode.ImageIndex == 5) selectedNode.ImageIndex = 4;
            IsModified = true;
            return true;
        }

        private void ClN3MZ8ArMU() => ApplyCurrentEdit();

        /// <summary>Clears the editor and forgets the type it showed.</summary>
        private void ResetInput()
        {
            CurrentTaskDoType = null;
            selectedNode = null;
            DescriptionTextBox.Text = CodeTextBox.Text = string.Empty;
        }

        private static string qDrrkewE05pOcvkanuko(int id) => GetString(id);
        private static void LogException(Exception e) => SolteTro.LR.DebugLogger.debug(e.ToString());
        private static DateTime GetCurrentTime() => DateTime.Now;
        private static string GetCurrentUserId() => Global.UserID;
        private static string GetCurrentUserName() => Global.UserName;
        private static object GetCachedDbContext() => DataEntitysManage.CacheCRMBaseDbContext;
        private static int GetTaskConfigCount(object set, string condition) => ((SQLiteDataHelper.DbSetModel<TaskConfig>)set).Count(condition);
        private static void DisposeObject(object o) => ((IDisposable)o).Dispose();
        private static string ConcatThreeStrings(object a, object b, object c) => string.Concat(a, b, c);
        private static DialogResult ShowMessage(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show((string)text, (string)caption, buttons, icon);
        private static bool TextEquals(object a, object b) => string.Equals((string)a, (string)b);
        private static string TrimText(object s) => ((string)s).Trim();
        private static int ConvertToInt(object o) => Convert.ToInt32(o);
        private static bool FocusControl(object c) => ((Control)c).Focus();
        private static object GetNodeTag(object node) => ((TreeNode)node).Tag;
        private static int GetNodeImageIndex(object node) => ((TreeNode)node).ImageIndex;
        private static object GetTreeNodes(object tree) => ((TreeView)tree).Nodes;
        private static int GetTreeNodeCount(object nodes) => ((TreeNodeCollection)nodes).Count;
        private static object GetNodeByIndex(object nodes, int i) => ((TreeNodeCollection)nodes)[i];
        private static void RemoveTreeNode(object nodes, object node) => ((TreeNodeCollection)nodes).Remove((TreeNode)node);
        private static object GetSelectedNode(object tree) => ((TreeView)tree).SelectedNode;
        private static void SetSelectedNode(object tree, object node) => ((TreeView)tree).SelectedNode = (TreeNode)node;
        private static string GetControlText(object c) => ((Control)c).Text;
        private static void SetControlText(object c, object text) => ((Control)c).Text = (string)text;
        private static void SetControlEnabled(object c, bool b) => ((Control)c).Enabled = b;
        private static void SetToolStripItemEnabled(object i, bool b) => ((ToolStripItem)i).Enabled = b;
        private static bool IsChecked(object c) => ((CheckBox)c).Checked;
        private static void SetChecked(object c, bool b) => ((CheckBox)c).Checked = b;
        private static int GetSelectedIndex(object c) => ((ComboBox)c).SelectedIndex;
        private static void SetSelectedIndex(object c, int i) => ((ComboBox)c).SelectedIndex = i;
        private static object GetTaskTypeId(object t) => ((TaskDoTypeInFo)t).ID;
        private static object GetTaskTypeName(object t) => ((TaskDoTypeInFo)t).TaskTypeName;
        private static object GetTaskTypeComment(object t) => ((TaskDoTypeInFo)t).TaskTypeComment;
        private static bool GetIsVoucher(object t) => ((TaskDoTypeInFo)t).IsVoucher;
        private static int GetTaskTypeVoucherType(object t) => ((TaskDoTypeInFo)t).TaskTypeVoucherType;
        private static bool GetTaskTypeStatus(object t) => ((TaskDoTypeInFo)t).TaskTypeStatus;
        private static void SetTaskTypeStatus(object t, bool b) => ((TaskDoTypeInFo)t).TaskTypeStatus = b;
        private static object GetCreateUserName(object t) => ((TaskDoTypeInFo)t).CreateUserName;
        private static DateTime GetCreateTime(object t) => ((TaskDoTypeInFo)t).CreateTime;

        // The designer's wrappers.
        private static void SuspendControlLayout(object c) => ((Control)c).SuspendLayout();
        private static void PauseControlLayout(object c) => ((Control)c).SuspendLayout();
        private static void ResumeFormLayout(object c, bool b) => ((Control)c).ResumeLayout(b);
        private static void PerformFormLayout(object c) => ((Control)c).PerformLayout();
        private static object GetPanel1(object s) => ((SplitContainer)s).Panel1;
        private static object GetPanel2(object s) => ((SplitContainer)s).Panel2;
        private static object GetControls(object c) => ((Control)c).Controls;
        private static object GetFormControls(object c) => ((Control)c).Controls;
        private static void AddControl(object controls, object c) => ((Control.ControlCollection)controls).Add((Control)c);
        private static object GetResourceObject(object r, object name) => ((ResourceManager)r).GetObject((string)name);
        private static void SetImageListStreamer(object l, ImageListStreamer s) => ((ImageList)l).ImageStream = s;
        private static void SetTransparentColor(object l, Color c) => ((ImageList)l).TransparentColor = c;
        private static Color GetTransparentColor() => Color.Transparent;
        private static object GetImageListImages(object l) => ((ImageList)l).Images;
        /// <summary>Names the list's image at the index; the images are not in the repo (empty .resx), so there may be none to name.</summary>
        private static void SetImageKeyName(object images, int i, object name)
        {
            var list = (ImageList.ImageCollection)images;
            if (i < list.Count) list.SetKeyName(i, (string)name);
        }
        private static void SetToolStripGripStyle(object t, ToolStripGripStyle g) => ((ToolStrip)t).GripStyle = g;
        private static void SetToolStripImageScalingSize(object t, Size s) => ((ToolStrip)t).ImageScalingSize = s;
        private static object GetToolStripItems(object t) => ((ToolStrip)t).Items;
        private static void SetItemDisplayStyle(object i, ToolStripItemDisplayStyle s) => ((ToolStripItem)i).DisplayStyle = s;
        private static void SetItemImage(object i, object img) => ((ToolStripItem)i).Image = (Image)img;
        private static void SetItemImageScaling(object i, ToolStripItemImageScaling s) => ((ToolStripItem)i).ImageScaling = s;
        private static void SetItemImageTransparentColor(object i, Color c) => ((ToolStripItem)i).ImageTransparentColor = c;
        private static Color GetImageTransparentColor() => Color.Magenta;
        private static void SetItemName(object i, object n) => ((ToolStripItem)i).Name = (string)n;
        private static void SetItemSize(object i, Size s) => ((ToolStripItem)i).Size = s;
        private static void SetItemText(object i, object t) => ((ToolStripItem)i).Text = (string)t;
        private static void SetItemToolTipText(object i, object t) => ((ToolStripItem)i).ToolTipText = (string)t;
        private static void SetItemAlignment(object i, ToolStripItemAlignment a) => ((ToolStripItem)i).Alignment = a;
        private static void SetItemForeColor(object i, Color c) => ((ToolStripItem)i).ForeColor = c;
        private static Color GetItemForeColor() => Color.Black;
        private static Image GetMoveUpImage() => (Image)GetPrimaryResource();
        private static Image GetMoveDownImage() => (Image)GetSecondaryResource();
        private static Image GetCloseImage() => (Image)GetSaveIcon();
        private static void SetFixedPanel(object s, FixedPanel p) => ((SplitContainer)s).FixedPanel = p;
        private static void SetSplitterDistance(object s, int d) => ((SplitContainer)s).SplitterDistance = d;
        private static void SetTabIndex(object c, int i) => ((Control)c).TabIndex = i;
        private static void SetTabStop(object c, bool b) => ((Control)c).TabStop = b;
        private static void SetImageIndex(object t, int i) => ((TreeView)t).ImageIndex = i;
        private static void SetImageList(object t, object l) => ((TreeView)t).ImageList = (ImageList)l;
        private static void SetSelectedImageIndex(object t, int i) => ((TreeView)t).SelectedImageIndex = i;
        private static void SetDropDownStyle(object c, ComboBoxStyle s) => ((ComboBox)c).DropDownStyle = s;
        private static void SetFormattingEnabled(object c, bool b) => ((ListControl)c).FormattingEnabled = b;
        private static object GetComboItems(object c) => ((ComboBox)c).Items;
        private static void AddComboItems(object items, object[] add) => ((ComboBox.ObjectCollection)items).AddRange(add);
        private static void SetAutoSize(object c, bool b) => ((Control)c).AutoSize = b;
        private static void SetCheckBoxForeColor(object c, Color color) => ((Control)c).ForeColor = color;
        private static Color GetStatusCheckBoxForeColor() => Color.Red;
        private static Color GetDefaultCheckBoxForeColor() => Color.Blue;
        private static void SetUseVisualStyleBackColor(object b, bool v) => ((ButtonBase)b).UseVisualStyleBackColor = v;
        private static void SetMultiline(object t, bool b) => ((TextBoxBase)t).Multiline = b;
        private static void SetButtonImage(object b, object img) => ((ButtonBase)b).Image = (Image)img;
        private static void SetAutoScaleMode(object f, AutoScaleMode m) => ((ContainerControl)f).AutoScaleMode = m;
        private static void SetFormBackColor(object f, Color c) => ((Control)f).BackColor = c;
        private static Color GetFormBackColor() => Color.White;
        private static void SetClientSize(object f, Size s) => ((Form)f).ClientSize = s;
        private static void SetMaximizeBox(object f, bool b) => ((Form)f).MaximizeBox = b;
        private static void SetFormName(object f, object n) => ((Control)f).Name = (string)n;
        private static void SetShowIcon(object f, bool b) => ((Form)f).ShowIcon = b;
        private static void SetStartPosition(object f, FormStartPosition p) => ((Form)f).StartPosition = p;
    }

    /// <summary>Backup coding of the lookup lists: a list as JSON text and back.</summary>
    public static class DTExten
    {
        public static string UpData(object list) => JsonConvert.SerializeObject(list);
        public static void DownData(object list, string text) => JsonConvert.PopulateObject(text, list);
    }
}
