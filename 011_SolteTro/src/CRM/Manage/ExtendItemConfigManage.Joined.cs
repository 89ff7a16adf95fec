// The rest of ExtendItemConfigManage (the version with the data-type constructor that the contact list opens):
// the designer's fields and wrappers, the constructor (which joins the toolbar, tree and buttons to the handlers
// the other pieces hold), the hidden-string lookup stand-in, and the editor state and helpers its pieces call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using CRM.Common;
using CRM.Manage.DataManage;
using CRM.Models;
using Newtonsoft.Json;

namespace CRM.Manage
{
    public partial class ExtendItemConfigManage
    {
        private Button cancelButton;
        private Button saveButton;
        private CheckBox EnabledCheckBox;
        private ComboBox TypeComboBox;
        private GroupBox detailGroupBox;
        private ImageList imageList;
        private Label captionLabel;
        private Label captionTitleLabel;
        private Label codeLabel;
        private Label displayNameLabel;
        private Label noteLabel;
        private Label typeLabel;
        private Label valueLabel;
        private Label valueTitleLabel;
        private SplitContainer splitContainer;
        private TextBox CodeTextBox;
        private TextBox DisplayNameTextBox;
        private TextBox NameTextBox;
        private ToolStrip toolStrip;
        private ToolStripButton SaveButton;
        private ToolStripButton deleteButton;
        private ToolStripButton editButton;
        private ToolStripButton newButton;
        private ToolStripButton toolButton1;
        private ToolStripButton toolButton2;
        private ToolStripButton toolButton3;
        private ToolStripButton toolButton4;
        private ToolStripSeparator toolStripSeparator;
        private TreeView ItemTree;
        private IContainer components;
        private readonly ExtendDataType dataType;
        private ExtendItemConfig CurrentConfig;
        private TreeNode currentNode;
        private int currentIndex;
        private DataOperationType operationType = DataOperationType.Update;
        /// <summary>Set while the tree is filled, so the node changes it makes are not taken as edits.</summary>
        private bool IsLoading;
        private List<ExtendItemConfig> ConfigList = new List<ExtendItemConfig>();

        public ExtendItemConfigManage(ExtendDataType dataType)
        {
            this.dataType = dataType;
            InitializeComponent();
            ItemTree.AfterSelect += (s, e) => { if (!IsLoading) currentIndex = e.Node.Index; UpdateButtonStates(e.Node); IsLoading = false; };
            newButton.Click += (s, e) => RemoveTreeNodes();
            editButton.Click += (s, e) => AddTreeNodes();
            cancelButton.Click += (s, e) => RemoveTreeNodes();
            saveButton.Click += (s, e) => AddTreeNodes();
            toolButton1.Click += (s, e) => CreateItem();
            deleteButton.Click += (s, e) => SaveCurrentItem();
            toolButton2.Click += (s, e) => GetCachedConfigs(CacheDataMange.ExtendItemConfigManageModel);
            toolButton3.Click += (s, e) => ImportItemConfigs();
            toolButton4.Click += (s, e) => LoadItemConfigs();
            SaveButton.Click += (s, e) => SaveItemConfig();
            Load += (s, e) => GetCachedConfigs(CacheDataMange.ExtendItemConfigManageModel);
        }

        // Stand-in for the hidden-string lookup: returns a marker made from the id, decodes nothing.
        private string LookupByIndex(int id) => "[str:" + id + "]";

        private static string GetCurrentUserId() => Global.UserID;
        private static string GetCurrentUserName() => Global.UserName;
        private static DateTime GetCurrentTime() => DateTime.Now;
        private static void LogException(Exception ex) => SolteTro.LR.DebugLogger.debug(ex.ToString());
        private static object EncodeEntity(object list) => JsonConvert.SerializeObject(list);
        private static void PopulateConfigs(List<ExtendItemConfig> list, string json) => JsonConvert.PopulateObject(json, list);
        private static object ExportBakFile(BakFileParam param) => FileManage.Export(param);

        /// <summary>Fills the tree with this data type's items (icon 1 for the unique ones, 0 for the others).</summary>
        private void GetCachedConfigs(ICacheDataManageBase<ExtendItemConfig> cache)
        {
            IsLoading = true;
            ItemTree.Nodes.Clear();
            foreach (var config in cache.Get().Where(c => c.ExtendItemDataType == dataType))
                ItemTree.Nodes.Add(new TreeNode(config.ConfigTitle) { Tag = config, ToolTipText = config.DefaultContent, ImageIndex = config.IsOnly ? 1 : 0 });
            IsLoading = false;
            ResetEditor();
        }

        /// <summary>Clears the editor fields and the item they showed.</summary>
        private void ResetEditor()
        {
            CurrentConfig = null;
            currentNode = null;
            operationType = DataOperationType.Update;
            DisplayNameTextBox.Text = CodeTextBox.Text = string.Empty;
        }

        /// <summary>Takes the edited fields into the item shown (the save-all and a node change call it); a stored
        /// item is marked changed (icon 4). False when the display name is blank.</summary>
        private bool CheckInput()
        {
            if (DisplayNameTextBox.Text.Trim().Length == 0) { DisplayNameTextBox.Focus(); return false; }
            CurrentConfig.ExtendItemDataType = (ExtendDataType)TypeComboBox.SelectedIndex;
            CurrentConfig.ConfigTitle = DisplayNameTextBox.Text.Trim();
            CurrentConfig.DefaultContent = CodeTextBox.Text.Trim();
            CurrentConfig.IsOnly = EnabledCheckBox.Checked;
            currentNode.Text = CurrentConfig.ConfigTitle;
            if (currentNode.ImageIndex != 3 && currentNode.ImageIndex != 6) currentNode.ImageIndex = 4;
            return true;
        }

        private void SaveModifiedItem() => CheckInput();

        private void SuspendControlLayout(object c) => ((Control)c).SuspendLayout();
        private void SuspendLayoutForControl(object c) => ((Control)c).SuspendLayout();
        private void ResumeControlLayout(object c, bool perform) => ((Control)c).ResumeLayout(perform);
        private void ResumeFormLayout(object c, bool perform) => ((Control)c).ResumeLayout(perform);
        private void PerformControlLayout(object c) => ((Control)c).PerformLayout();
        private void PerformFormLayout(object c) => ((Control)c).PerformLayout();
        private object GetSplitPanel1(object s) => ((SplitContainer)s).Panel1;
        private object GetSplitPanel2(object s) => ((SplitContainer)s).Panel2;
        private object GetControls(object c) => ((Control)c).Controls;
        private object GetFormControls(object c) => ((Control)c).Controls;
        private void AddControl(object controls, object c) => ((Control.ControlCollection)controls).Add((Control)c);
        private object GetToolStripItems(object t) => ((ToolStrip)t).Items;
        private void AddToolStripItems(object items, ToolStripItem[] add) => ((ToolStripItemCollection)items).AddRange(add);
        private object GetComboItems(object c) => ((ComboBox)c).Items;
        private void AddComboItems(object items, object[] add) => ((ComboBox.ObjectCollection)items).AddRange(add);
        private object GetImageListImages(object l) => ((ImageList)l).Images;
        private void SetImageKeyName(object images, int i, string name) { if (i < ((ImageList.ImageCollection)images).Count) ((ImageList.ImageCollection)images).SetKeyName(i, name); }
        // The designer's images are not in the repository (no resources are embedded for this form): none is set or named.
        private object GetResourceObject(ResourceManager r, string name)
        {
            try { return r.GetObject(name); } catch (MissingManifestResourceException) { return null; }
        }
        private void SetImageListStream(object l, ImageListStreamer s) => ((ImageList)l).ImageStream = s;
        private void SetImageListTransparentColor(object l, Color c) => ((ImageList)l).TransparentColor = c;
        private Color GetTransparentColor() => Color.Transparent;
        private Color GetItemTransparentColor() => Color.Magenta;
        private void SetToolStripGripStyle(object t, ToolStripGripStyle g) => ((ToolStrip)t).GripStyle = g;
        private void SetToolStripImageScalingSize(object t, Size s) => ((ToolStrip)t).ImageScalingSize = s;
        private void SetControlLocation(object c, Point p) => ((Control)c).Location = p;
        private void SetControlName(object c, string n) => ((Control)c).Name = n;
        private void SetControlSize(object c, Size s) => ((Control)c).Size = s;
        private void SetControlText(object c, string t) => ((Control)c).Text = t;
        private void SetControlDock(object c, DockStyle d) => ((Control)c).Dock = d;
        private void SetSplitContainerDock(object c, DockStyle d) => ((Control)c).Dock = d;
        private void SetTabIndex(object c, int i) => ((Control)c).TabIndex = i;
        private void SetTabStop(object c, bool b) => ((Control)c).TabStop = b;
        private void SetAutoSize(object c, bool b) => ((Control)c).AutoSize = b;
        private void SetRightToLeft(object c, RightToLeft r) => ((Control)c).RightToLeft = r;
        private void SetControlStyle(object c, Color color) => ((Control)c).ForeColor = color;
        private Color GetNoteLabelStyle() => Color.Gray;
        private Color GetCheckBoxStyle() => SystemColors.ControlText;
        private void SetTextAlign(object l, ContentAlignment a) => ((Label)l).TextAlign = a;
        private void SetMultiline(object t, bool b) => ((TextBoxBase)t).Multiline = b;
        private void SetDropDownStyle(object c, ComboBoxStyle s) => ((ComboBox)c).DropDownStyle = s;
        private void SetFormattingEnabled(object c, bool b) => ((ListControl)c).FormattingEnabled = b;
        private void SetButtonImage(object b, Image i) => ((ButtonBase)b).Image = i;
        private void SetUseVisualStyleBackColor(object b, bool v) => ((ButtonBase)b).UseVisualStyleBackColor = v;
        private void SetFixedPanel(object s, FixedPanel p) => ((SplitContainer)s).FixedPanel = p;
        private void SetSplitterDistance(object s, int d) => ((SplitContainer)s).SplitterDistance = d;
        private void SetTreeImageList(object t, ImageList l) => ((TreeView)t).ImageList = l;
        private void SetImageIndex(object t, int i) => ((TreeView)t).ImageIndex = i;
        private void SetSelectedImageIndex(object t, int i) => ((TreeView)t).SelectedImageIndex = i;
        private void SetItemName(object i, string n) => ((ToolStripItem)i).Name = n;
        private void SetItemSize(object i, Size s) => ((ToolStripItem)i).Size = s;
        private void SetItemText(object i, string t) => ((ToolStripItem)i).Text = t;
        private void SetItemToolTipText(object i, string t) => ((ToolStripItem)i).ToolTipText = t;
        private void SetItemImage(object i, Image img) => ((ToolStripItem)i).Image = img;
        private void SetItemImageScaling(object i, ToolStripItemImageScaling s) => ((ToolStripItem)i).ImageScaling = s;
        private void SetItemImageTransparentColor(object i, Color c) => ((ToolStripItem)i).ImageTransparentColor = c;
        private void SetItemDisplayStyle(object i, ToolStripItemDisplayStyle s) => ((ToolStripItem)i).DisplayStyle = s;
        private void SetItemAlignment(object i, ToolStripItemAlignment a) => ((ToolStripItem)i).Alignment = a;
        private void SetItemStyle(object i, Color c) => ((ToolStripItem)i).ForeColor = c;
        private Color GetToolButton4Style() => SystemColors.ControlText;
        private Image GetNewButtonImage() => null;
        private Image GetEditButtonImage() => null;
        private Image GetToolButton4Image() => null;
        private void SetClientSize(object f, Size s) => ((Form)f).ClientSize = s;
        private void SetAutoScaleMode(object f, AutoScaleMode m) => ((ContainerControl)f).AutoScaleMode = m;
        private void SetFormName(object f, string n) => ((Form)f).Name = n;
        private void SetFormStyle(object f, Color c) => ((Form)f).BackColor = c;
        private Color GetFormStyle() => SystemColors.Control;
        private void SetMaximizeBox(object f, bool b) => ((Form)f).MaximizeBox = b;
        private void SetShowIcon(object f, bool b) => ((Form)f).ShowIcon = b;
        private void SetStartPosition(object f, FormStartPosition p) => ((Form)f).StartPosition = p;
    }
}
