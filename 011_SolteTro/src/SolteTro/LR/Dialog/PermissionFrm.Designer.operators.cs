// PermissionFrm's designer fields (the repository holds none): the controls and components InitializeComponent (PermissionFrm.cs)
// creates, declared as it types them.
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    partial class PermissionFrm
    {
        private IContainer components;
        private BackgroundWorker checkWorker;
        private TableLayoutPanel mainLayout;
        private Panel headerPanel;
        private Label headerTitleLabel;
        private Label headerDescriptionLabel;
        private GroupBox topGroupBox;
        private GroupBox bottomGroupBox;
        private TableLayoutPanel tabsLayout;
        private TabControl MainTabs;
        private TabPage ViewTab;
        private GroupBox viewGroupBox;
        private TableLayoutPanel viewLayout;
        private CheckedListBox OperatorList;
        private Panel viewButtonPanel;
        private Button NewButton;
        private Button CancelButton;
        private TextBox FilterTextBox;
        private Label viewHintLabel;
        private TabPage EditTab;
        private GroupBox editGroupBox;
        private TableLayoutPanel editLayout;
        private Panel roleListPanel;
        private ListBox RoleList;
        private Panel roleButtonPanel;
        private Button RemoveRoleButton;
        private Button RenameRoleButton;
        private Panel activePanel;
        private CheckBox ActiveCheckBox;
        private TabPage DeleteTab;
        private GroupBox selectionGroupBox;
        private CheckedListBox SelectionList;
        private Panel operatorPanel;
        private ComboBox OperatorCombo;
        private Label StatusLabel;
        private TabPage ExportTab;
        private GroupBox exportGroupBox;
        private Label exportLabel;
        private GroupBox accessGroupBox;
        private RadioButton fullAccessRadio;
        private RadioButton readOnlyRadio;
        private RadioButton noAccessRadio;
        private CheckBox exportCheckBox;
        private TabPage PrintTab;
        private TableLayoutPanel printLayout;
        private Panel namePanel;
        private Label nameLabel;
        private CheckBox NameEnabledCheckBox;
        private TextBox DescriptionTextBox;
        private TextBox NameTextBox;
        private Panel descriptionPanel;
        private Label descriptionLabel;
        private TabPage ReviewTab;
        private TableLayoutPanel reviewLayout;
        private Panel codePanel;
        private CheckBox CodeEnabledCheckBox;
        private Label codeLabel;
        private TextBox ValueTextBox;
        private TextBox CodeTextBox;
        private Panel valuePanel;
        private Label valueLabel;
        private TableLayoutPanel buttonLayout;
        private Panel buttonPanel;
        private Button dialogCancelButton;
        private Button ClearButton;
        private Button SaveButton;
        private Button closeButton;
        private Button confirmButton;
        private Button closeFormButton;
        private CheckedListBox permissionList;
        private Panel footerPanel;
        private Label footerLabel;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar progressBar;
        private Timer pollTimer;
        private BackgroundWorker saveWorker;
    }
}
