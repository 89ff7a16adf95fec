// SetOperatorFrm's designer fields (the repository holds none): the controls and components InitializeComponent (SetOperatorFrm.cs)
// creates, declared as it types them.
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    partial class SetOperatorFrm
    {
        private IContainer components;
        private Panel mainPanel;
        private TabControl mainTabControl;
        private TabPage generalTabPage;
        private Panel generalPanel;
        private TabPage optionsTabPage;
        private CheckedListBox checkedListBox3;
        private Panel optionsButtonPanel;
        private Button selectButton;
        private Button okButton;
        private Button refreshCheckedButton;
        private Button addServerKindButton;
        private Button syncCheckButton;
        private Button addButton;
        private Button removeButton;
        private Panel settingsPanel;
        private CheckBox enableCheckBox;
        private Button saveUserButton;
        private Label settingsLabel;
        private Label titleLabel;
        private ComboBox filterComboBox;
        private TabPage domainTabPage;
        private CheckedListBox operatorCheckedList;
        private Panel operatorModePanel;
        private RadioButton nodeOperatorsRadio;
        private Label captionLabel;
        private RadioButton allOperatorsRadio;
        private RadioButton itemOperatorsRadio;
        private RadioButton allValuesRadioButton;
        private RadioButton selectedOperatorsRadio;
        private TabPage SearchTab;
        private Label descriptionLabel;
        private Label descriptionLabel2;
        private RadioButton enabledRadio;
        private Button parseButton;
        private TextBox ValueBox;
        private RadioButton ValueRadio;
        private TextBox NameBox;
        private RadioButton NameRadio;
        private RadioButton customValueRadioButton;
        private TabPage timeTabPage;
        private GroupBox hintGroupBox;
        private Label hintLabel1;
        private Label hintLabel2;
        private Label hintLabel3;
        private Label hintLabel4;
        private Label hintLabel5;
        private Label hintLabel6;
        private Label hintLabel7;
        private Label hintLabel8;
        private Label hintLabel9;
        private GroupBox timeGroupBox;
        private Label statusLabel2;
        private Label fromLabel;
        private DateTimePicker FromDatePicker;
        private Label toLabel;
        private DateTimePicker ToDatePicker;
        private CheckBox UseDatesCheck;
        private Panel actionPanel;
        private Button populateButton;
        private Button saveButton;
        private Button closeButton;
        private Button pollButton;
        private Panel buttonPanel;
        private TextBox filterTextBox;
        private Panel treePanel;
        internal TreeView tvOList;
        private ImageList treeImageList;
        private Panel operatorButtonPanel;
        private Button addOperatorButton;
        private Button removeOperatorButton;
        private Button editOperatorButton;
        private Panel footerPanel;
        private Label footerLabel;
        private Panel spacerPanel;
        private Button defaultButton;
        private BackgroundWorker loadWorker;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar progressBar;
        private Timer refreshTimer;
        private ToolTip toolTip;
        internal SolteTro.LR.DS.OperatorsDS_Ext operatorsDS1;
        private BackgroundWorker treeWorker;
    }
}
