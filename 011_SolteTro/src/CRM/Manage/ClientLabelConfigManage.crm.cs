// The rest of ClientLabelConfigManage (the client labels editor): the designer's fields, the constructor (toolbar
// dispatch on the button ids the other lookup-list editors use, tree selection, colour pick), the loader that fills
// the tree from the store, and the editor state and helpers its pieces call and no piece holds.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CRM.Common;
using CRM.Manage.DataManage;
using CRM.Models;
using Newtonsoft.Json;

namespace CRM.Manage
{
    public partial class ClientLabelConfigManage
    {
        private IContainer components;
        private ToolStrip toolStrip;
        private ToolStripButton PreviousButton, NextButton, actionButton1, AddButton, actionButton2, actionButton3, editButton, actionButton4;
        private ToolStripSeparator separator1, separator2, separator3, separator4, separator5, separator6, separator7, separator8;
        private SplitContainer mainSplit;
        private TreeView ConfigTree;
        private ImageList treeImages;
        private TextBox idTextBox, NameTextBox, ValueTextBox;
        private GroupBox detailGroup;
        private Label HintLabel, hintCaptionLabel, orderCaptionLabel, StatusLabel, statusCaptionLabel, TitleLabel, CodeLabel, codeCaptionLabel,
            titleCaptionLabel, stateCaptionLabel, PrefixLabel, valueCaptionLabel;
        private RadioButton DisabledRadio, EnabledRadio;
        private NumericUpDown OrderUpDown;
        private ColorDialog colorDialog;

        /// <summary>The label shown in the editor, its node and its place in the tree.</summary>
        private ClientLabelConfig SelectedConfig;
        private TreeNode SelectedNode;
        private int CurrentIndex;
        /// <summary>Set by changes not yet saved.</summary>
        private bool IsDirty;
        private List<ClientLabelConfig> labelConfigs = new List<ClientLabelConfig>();

        public ClientLabelConfigManage()
        {
            InitializeComponent();
            toolStrip.ItemClicked += (s, e) => OnToolStripItemClicked(e.ClickedItem.Name);
            ConfigTree.AfterSelect += (s, e) => { CurrentIndex = e.Node.Index; RefreshSelection(e.Node); };
            StatusLabel.Click += OnColorClick;
            Load += (s, e) => ReloadConfigs();
        }

        private void OnToolStripItemClicked(string name)
        {
            if (name == GetLookupItem(10752)) MovePrevious();
            else if (name == GetLookupItem(10982)) MoveNext2();
            else if (name == GetLookupItem(9638)) LoadConfigTree();
            else if (name == GetLookupItem(9658)) RemoveConfig();
            else if (name == GetLookupItem(11814)) ApplyEditedValues();
            else if (name == GetLookupItem(530804)) LoadLabelConfigs();
            else if (name == GetLookupItem(191872)) SaveTreeConfigs();
            else if (name == GetLookupItem(530892)) SaveCurrentConfig();
        }

        /// <summary>The status label picks the label's colour.</summary>
        private void OnColorClick(object sender, EventArgs e)
        {
            if (colorDialog.ShowDialog() != DialogResult.OK) return;
            StatusLabel.Tag = ColorTranslator.ToHtml(colorDialog.Color);
            StatusLabel.BackColor = colorDialog.Color;
            StatusLabel.ForeColor = Color.White;
        }

        /// <summary>Fills the tree with the stored labels in their order (icon 1 active, 0 not) and selects the first.</summary>
        private void ReloadConfigs()
        {
            ConfigTree.Nodes.Clear();
            ClearData();
            labelConfigs = ClientLabelConfigManageModel.Get().OrderBy(c => c.NumberValue).ToList();
            foreach (var config in labelConfigs)
            {
                var node = new TreeNode(config.Title) { Tag = config, ToolTipText = config.Comment, ImageIndex = config.Status ? 1 : 0 };
                if (!string.IsNullOrEmpty(config.ColorValue)) { node.BackColor = ColorTranslator.FromHtml(config.ColorValue); node.ForeColor = Color.White; }
                ConfigTree.Nodes.Add(node);
            }
            if (ConfigTree.Nodes.Count > 0) ConfigTree.SelectedNode = ConfigTree.Nodes[0];
            IsDirty = false;
        }

        /// <summary>Takes the editor's fields into the shown label and marks its node changed; false when the title is blank.</summary>
        private bool ApplyEditedValues()
        {
            if (SelectedNode == null || SelectedConfig == null) return false;
            if (ValueTextBox.Text.Trim().Length == 0)
            {
                ValueTextBox.Focus();
                return false;
            }
            SelectedConfig.Title = ValueTextBox.Text.Trim();
            SelectedConfig.Comment = NameTextBox.Text.Trim();
            SelectedConfig.Status = EnabledRadio.Checked;
            SelectedConfig.ColorValue = StatusLabel.Tag?.ToString() ?? "";
            SelectedConfig.NumberValue = Convert.ToInt32(OrderUpDown.Value);
            SelectedNode.Text = SelectedConfig.Title;
            SelectedNode.ToolTipText = SelectedConfig.Comment;
            if (SelectedNode.ImageIndex == 7) SelectedNode.ImageIndex = 6;
            else if (SelectedNode.ImageIndex < 3 || SelectedNode.ImageIndex == 5) SelectedNode.ImageIndex = 4;
            IsDirty = true;
            return true;
        }

        /// <summary>Clears the editor and forgets the label it showed.</summary>
        private void ClearData()
        {
            SelectedConfig = null;
            SelectedNode = null;
            ValueTextBox.Text = NameTextBox.Text = string.Empty;
            StatusLabel.Tag = "";
        }

        /// <summary>Writes an error of the editor to the log.</summary>
        private static class logHelper
        {
            public static void WriteErrorLog(Exception ex) => SolteTro.LR.DebugLogger.debug(ex.ToString());
        }

        private static CacheDataManage<ClientLabelConfig> ClientLabelConfigManageModel => CacheDataMange.ClientLabelConfigManageModel;
        private static string GetLookupItem(int id) => "[str:" + id + "]"; // hidden-string stand-in: a marker, decodes nothing
        private static string GetCurrentUserId() => Global.UserID;
        private static string GetCurrentUserName() => Global.UserName;
        private static DateTime GetCurrentTime() => DateTime.Now;
        private static int CountLabels(object set, string condition) => ((SQLiteDataHelper.DbSetModel<ClientLabelInFo>)set).Count(condition);
        private static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons b, MessageBoxIcon i) => MessageBox.Show((string)text, (string)caption, b, i);
        private static bool TextEquals(object a, object b) => string.Equals((string)a ?? "", (string)b ?? "");
        private static bool IsTextDifferent(object a, object b) => !TextEquals(a, b);
        private static string TrimText(object s) => ((string)s ?? "").Trim();
        private static bool IsNullOrEmptyText(object s) => string.IsNullOrEmpty((string)s);
        private static Color ParseHtmlColor(object s) => ColorTranslator.FromHtml((string)s);
        private static void SetTreeNodeText(object n, object t) => ((TreeNode)n).Text = (string)t;
        private static void SetTreeNodeToolTip(object n, object t) => ((TreeNode)n).ToolTipText = (string)t;
        private static object EncodeEntity(object list) => JsonConvert.SerializeObject(list);
        private static void DecodeEntity(object list, object text) => JsonConvert.PopulateObject((string)text, list);
        private static object ExportBakFile(BakFileParam p) => FileManage.Export(p);
        private static DataTableType GetBakFileDataType(BakFileParam p) => p.ImportType;
        private static void SetBakFileDataType(BakFileParam p, DataTableType t) => p.ImportType = t;
        private static string GetBakFileValue(BakFileParam p) => p.Param1;
        private static void SetBakFileValue(BakFileParam p, object v) => p.Param1 = (string)v;
        private static void SetBakFileName(BakFileParam p, object n) => p.FileName = (string)n;
        private static string GetLabelId(object c) => ((ClientLabelConfig)c).ID;
        private static void SetLabelId(object c, object v) => ((ClientLabelConfig)c).ID = (string)v;
        private static string GetLabelTitle(object c) => ((ClientLabelConfig)c).Title;
        private static void SetLabelTitle(object c, object v) => ((ClientLabelConfig)c).Title = (string)v;
        private static string GetLabelComment(object c) => ((ClientLabelConfig)c).Comment;
        private static string GetLabelColorValue(object c) => ((ClientLabelConfig)c).ColorValue;
        private static bool GetLabelStatus(object c) => ((ClientLabelConfig)c).Status;
        private static void SetLabelStatus(object c, bool v) => ((ClientLabelConfig)c).Status = v;
        private static int GetLabelNumberValue(object c) => ((ClientLabelConfig)c).NumberValue;
        private static void SetLabelNumberValue(object c, int v) => ((ClientLabelConfig)c).NumberValue = v;
        private static DateTime GetLabelCreateTime(object c) => ((ClientLabelConfig)c).CreateTime;
        private static void SetLabelCreateTime(object c, DateTime v) => ((ClientLabelConfig)c).CreateTime = v;
        private static string GetLabelCreateUserName(object c) => ((ClientLabelConfig)c).CreateUserName;
        private static void SetLabelCreateUserName(object c, object v) => ((ClientLabelConfig)c).CreateUserName = (string)v;
        private static void SetLabelCreateUserId(object c, object v) => ((ClientLabelConfig)c).CreateUserID = (string)v;
        // The designer's wrappers.
        private static Image GetPreviousButtonImage() => SolteTro.LR.Properties.Resources.GetResourceValue();
        private static Image GetNextButtonImage() => SolteTro.LR.Properties.Resources.GetResourceAsset();
        private static Color GetToolTransparentColor() => Color.Magenta;
        private static Color GetImageListTransparentColor() => Color.Transparent;
        private static Color GetHintForeColor() => Color.Blue;
        private static Color GetWhiteColor() => Color.White;
        private static void SetFormBoxFlag(Form f, bool b) => f.MaximizeBox = b;
        private static void SetFormShowFlag(Form f, bool b) => f.ShowIcon = b;
    }
}
