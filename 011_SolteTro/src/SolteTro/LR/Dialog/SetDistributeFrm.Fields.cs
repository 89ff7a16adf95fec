// SetDistributeFrm's controls, which its InitializeComponent (SetDistributeFrm.cs) creates and lays out but no piece
// declares.
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetDistributeFrm
    {
        private IContainer components;
        private RadioButton FirstModeRadio;
        private RadioButton SecondModeRadio;
        private Label ListLabel;
        private Label DistributeNoteLabel;
        private TextBox DescriptionBox;
        private Label CodeLabel;
        private TextBox CodeBox;
        private ListBox ItemList;
        private Button AddItemButton;
        private Button DistributeButton;
        private Button ApplyButton;
        private Button RunButton;
        private StatusStrip StatusBar;
        private ToolStripStatusLabel StatusLabel;
        private ToolStripProgressBar ProgressBar;
        private System.Windows.Forms.Timer RefreshTimer;
        private BackgroundWorker worker;
        private Button ExitButton;
        private TabControl MainTabs;
        private TabPage AdvancedTab;
        private CheckBox AllCheckBox;
        private CheckBox AdminCheckBox;
        private CheckBox ApprovedCheck;
        private CheckBox DeleteCheckBox;
        private CheckBox ListCheckBox;
        private CheckBox HeaderCheck;
        private CheckBox FooterCheck;
        private CheckBox BorderCheck;
        private Label SeparatorLabel;
        private Label AdvancedLabel;
        private CheckBox SecondOptionCheck;
        private CheckBox ActiveCheck;
        private Label HeaderLabel;
        private Label QuantityLabel;
        private TextBox QuantityTextBox;
        private TabPage BasicTab;
        private CheckBox ActiveCheckBox;
        private Label AddressLabel;
        private TextBox AddressTextBox;
        private Label TitleLabel;
        private TabPage DistributeTab;
        private CheckBox PrimaryCheck;
        private Label ContactLabel;
        private TextBox ContactTextBox;
        private Label DescriptionLabel;
        private TabPage OptionsTab;
        private CheckBox ThirdOptionCheck;
        private CheckBox FirstOptionCheck;
        private Button ClearAllButton;
        private Button SelectAllButton;
        private CheckedListBox ColorCheckList;
        private Label OptionsLabel;
        private TabPage ReportTab;
        private Label ReportTitleLabel;
        private Label ReportHintLabel;
        private Label FooterLabel;
        private Label NoteLabel;
        private TextBox NoteTextBox;
        private Panel ContentPanel;
        private TextBox FolderTextBox;
        private Panel MainPanel;
        private Panel ButtonPanel;
        private Button ConfirmButton;
        private ToolTip toolTip;
        private DS.OperatorsDS_Ext operatorsData;
    }
}
