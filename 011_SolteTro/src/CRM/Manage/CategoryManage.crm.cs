// The rest of CategoryManage (the client categories editor the client list opens): the designer's fields, the
// constructor and loader its helpers (CategoryManage.7) are written for (operators list, handlers, category tree),
// and the editor state and small helpers its pieces call and no piece holds.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;
using SolteTro.LR.DS;

namespace CRM.Manage
{
    public partial class CategoryManage
    {
        private IContainer components;
        private ToolStrip toolStrip;
        private ToolStripButton EditButton, MoveDownButton, ToolButton3, SaveButton, ToolButton5, ToolButton6, saveButton, RightToolButton;
        private ToolStripSeparator toolStripSeparator;
        private SplitContainer MainSplitContainer;
        private TreeView CategoryTree, AssignedTree, AvailableTree;
        private ImageList TreeImageList, ToolImageList;
        private TextBox RemarkTextBox, CodeTextBox, NameTextBox;
        private GroupBox DetailGroupBox, AssignGroupBox;
        private Label AssignedTreeLabel, AvailableTreeLabel, MiddleLabel2, MiddleLabel1, HeaderLabel, HeaderCaptionLabel, HeaderLabel2,
            CodeLabel, CodeCaptionLabel, HeaderCaptionLabel2, ActiveCaptionLabel, CodeTextLabel, NameLabel;
        private Button ConfirmButton;
        private new Button CancelButton;
        private CheckBox ActiveCheckBox;
        private ColorDialog colorDialog;
        private OperatorsDS_Ext operatorsDS1;

        /// <summary>The category shown in the editor and its node.</summary>
        private CategoryInFo currentCategory;
        private TreeNode currentNode;
        private int SelectedIndex;
        /// <summary>Set by edits not yet saved (closing asks to save them).</summary>
        private bool HasChanges;
        private List<CategoryInFo> categories = new List<CategoryInFo>();
        /// <summary>The operators' names, which a category may be closed to (ProhibitUser).</summary>
        private List<string> categoryKeys = new List<string>();
        private string ResultText;

        public CategoryManage()
        {
            InitializeComponent();
            Load += HandleFormLoad;
        }

        /// <summary>Loads the operators the server lists, joins the handlers and fills the tree from the store.</summary>
        private void F9ZF1qbGNIn()
        {
            SetControlFont(this, GetCurrentSession());
            SetToolStripItemEnabled(SaveButton, false);
            try
            {
                // The operator list's address and its post keys are hidden strings: the address is the config value's
                // marker and no key is sent, so the request fails here and the list stays empty.
                var handler = new Zoos_Http.HttpHandler();
                SetHttpHandlerPostMode(handler, 1);
                SetHttpHandlerKeepAlive(handler, false);
                var reader = (StreamReader)GetHttpUrlStream(handler, GetCachedDataSource());
                if (reader != null)
                {
                    var stream = (Stream)ReadStreamContent(handler, reader, false);
                    ReadDataSetXml(operatorsDS1, stream);
                    CloseStream(stream);
                    AcceptDataSetChanges(operatorsDS1);
                }
            }
            catch (Exception ex) { SolteTro.LR.DebugLogger.debug(ex.ToString()); }
            var operators = GetOperatorsTable(operatorsDS1);
            if (GetDataCollectionCount(GetDataTableRows(operators)) > 0)
                foreach (OperatorsDS_Ext.OperatorsRow row in (DataRow[])SelectDataRows(operators, null, null, DataViewRowState.CurrentRows))
                    categoryKeys.Add(row.name);
            SubscribeControlClick(HeaderLabel, new EventHandler(OnColorClick));
            SubscribeControlClick(ConfirmButton, new EventHandler(OnButtonClick));
            SubscribeControlClick(CancelButton, new EventHandler(OnButtonClick));
            SubscribeToolStripItemClicked(toolStrip, new ToolStripItemClickedEventHandler(OnToolStripItemClicked));
            SubscribeControlKeyDown(NameTextBox, new KeyEventHandler(OnEditorKeyDown));
            SubscribeControlKeyDown(CategoryTree, new KeyEventHandler(OnEnterOrEscapeKeyDown));
            SubscribeFormClosing(this, new FormClosingEventHandler(HandleFormClosing));
            dNaF1PaNkdj();
        }

        /// <summary>The header label picks the category's colour.</summary>
        private void OnColorClick(object sender, EventArgs e)
        {
            if (ShowCommonDialog(colorDialog) != DialogResult.OK) return;
            Color color = GetColorDialogColor(colorDialog);
            SetControlTag(HeaderLabel, ConvertColorToHtml(color));
            HeaderLabel.BackColor = color;
            HeaderLabel.ForeColor = Color.White;
        }

        /// <summary>Fills the tree with the stored categories (icon 1 active, 0 not) and selects the first.</summary>
        private void dNaF1PaNkdj()
        {
            UnsubscribeTreeViewAfterSelect(CategoryTree, new TreeViewEventHandler(OnTreeAfterSelect));
            ClearTreeNodes(GetTreeViewNodes(CategoryTree));
            currentNode = null;
            currentCategory = null;
            using (var db = (SQLiteCRMDbContext)GetCachedDbContext())
                categories = db.CategoryInFoModel.Get().OrderBy(c => c.CreateTime).ToList();
            foreach (CategoryInFo category in categories)
            {
                var node = new TreeNode();
                SetTreeNodeTag(node, category);
                SetTreeNodeText(node, GetCategoryTitle(category));
                SetTreeNodeToolTipText(node, GetCategoryComment(category));
                SetTreeNodeImageIndex(node, GetCategoryStatus(category) ? 1 : 0);
                if (!IsNullOrEmptyString(GetCategoryColorValue(category)))
                {
                    SetTreeNodeBackColor(node, ConvertHtmlToColor(GetCategoryColorValue(category)));
                    SetTreeNodeForeColor(node, GetWhiteColor());
                }
                AddTreeNode(GetTreeViewNodes(CategoryTree), node);
            }
            SubscribeTreeViewAfterSelect(CategoryTree, new TreeViewEventHandler(OnTreeAfterSelect));
            if (GetTreeNodeCount(GetTreeViewNodes(CategoryTree)) > 0)
                SetTreeViewSelectedNode(CategoryTree, GetTreeNodeByIndex(GetTreeViewNodes(CategoryTree), 0));
            ExpandAllTreeNodes(CategoryTree);
            HasChanges = false;
        }

        /// <summary>Takes the editor's fields into the current category.</summary>
        private void ConfirmEdit() => ValidateCategory();

        /// <summary>Clears the editor and forgets the category it showed.</summary>
        private void ResetCategoryDetail()
        {
            currentCategory = null;
            currentNode = null;
            NameTextBox.Text = CodeTextBox.Text = string.Empty;
            HeaderLabel.Tag = "";
            AssignedTree.Nodes.Clear();
            AvailableTree.Nodes.Clear();
        }

        private static object um4euVQceopt3ksVomuP() => Global.UserID;
        private static void CloseForm(object form) => ((Form)form).Close();
        private static string ConcatTwoStrings(object a, object b) => string.Concat(a, b);
        private static string ConcatThreeStrings(object a, object b, object c) => string.Concat(a, b, c);
        private static Guid CreateNewGuid() => Guid.NewGuid();
        private static DateTime GetCurrentTime() => DateTime.Now;
        private static object GetClickedItem(ToolStripItemClickedEventArgs e) => e.ClickedItem;
        private static object GetToolStripItemName(object item) => ((ToolStripItem)item).Name;
        private static object GetControlName(object control) => ((Control)control)?.Name;
        private static object GetEventNode(TreeViewEventArgs e) => e.Node;
        private static Keys GetKeyCode(KeyEventArgs e) => e.KeyCode;
        private static bool GetKeyEventControl(KeyEventArgs e) => e.Control;
        private static void SetEventCancel(CancelEventArgs e, bool cancel) => e.Cancel = cancel;
        private static int GetNodeImageIndex(object node) => ((TreeNode)node).ImageIndex;
        private static int GetNodeIndex(object node) => ((TreeNode)node).Index;
        private static object GetSelectedNode(object tree) => ((TreeView)tree).SelectedNode;
        private static object GetTreeNodeByKey(object nodes, string key) => ((TreeNodeCollection)nodes)[key];
        private static string GetTreeNodeName(object node) => ((TreeNode)node).Name;
        private static string GetTreeNodeText(object node) => ((TreeNode)node).Text;
        private static void RemoveTreeNode(object nodes, object node) => ((TreeNodeCollection)nodes).Remove((TreeNode)node);
        private static void AddTreeNode(object nodes, string key, string text) => ((TreeNodeCollection)nodes).Add(key, text);
        private static void SetControlUseWaitCursor(object control, bool value) => ((Control)control).UseWaitCursor = value;
        private static bool StringEquals(object a, object b) => string.Equals((string)a, (string)b);
        private static bool StringNotEquals(object a, object b) => !string.Equals((string)a, (string)b);
        private static string ToLowerString(object s) => ((string)s).ToLower();
        private static string GetProhibitUser(object category) => ((CategoryInFo)category)?.ProhibitUser;
        private static void SetProhibitUser(object category, object users) { if (category != null) ((CategoryInFo)category).ProhibitUser = (string)users; }
        private static void SetCategoryId(object category, object id) => ((CategoryInFo)category).ID = (string)id;
        private static DateTime GetCreateTime(object category) => ((CategoryInFo)category).CreateTime;
        private static void SetCreateTime(object category, DateTime time) => ((CategoryInFo)category).CreateTime = time;
        private static void SetCreateUserName(object category, object name) => ((CategoryInFo)category).CreateUserName = (string)name;
    }

    /// <summary>Reports an error of a CRM screen to the user and the log.</summary>
    public static class LoginMsg
    {
        public static void ErrorMsg(Exception ex)
        {
            SolteTro.LR.DebugLogger.debug(ex.ToString());
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>The CRM's shared data: a context on the CRM database (callers dispose it).</summary>
    public static class GlobalData
    {
        public static SQLiteCRMDbContext CreateContext() => new SQLiteCRMDbContext();
    }
}
