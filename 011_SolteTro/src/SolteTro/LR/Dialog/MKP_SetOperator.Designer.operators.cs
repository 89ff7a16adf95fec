// MKP_SetOperator's designer part (the repository holds none; written from its code): the controls its pieces use,
// typed as they handle them, in a plain layout (the operator tree on the left; the pages of the operator's rights, its
// service kinds and its access limits on the right; the buttons and the status strip below), and its handlers wired
// to the controls they serve. tabControl and tabControl1 are the pieces' other names of the pages' tab control.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    partial class MKP_SetOperator
    {
        private IContainer components = new Container();
        internal SolteTro.LR.DS.OperatorsDS_Ext operatorsDS1;
        internal TreeView tvOList;
        private TabControl vu9cRNKSIGO;
        private TabPage firstTabPage, secondTabPage, thirdTabPage, operatorTab;
        private CheckedListBox operatorCheckList, checkedListBox3;
        private RadioButton allOperatorsRadio, TticRnsEMdv, unionRadio, intersectRadio, allowRadio, nameRadio2, idRadio, nameRadio, rb_byuserlog;
        private Button addOperatorButton, editButton, removeButton, onlineNumberButton, viewButton, addButton, moveDownButton, deleteButton,
            refreshButton, selectAllButton, clearButton, applyButton, applyButton2, cancelButton, reloadButton, machineButton;
        private Panel buttonPanel;
        private Label captionLabel, hintLabel, detailLabel, titleLabel;
        private TextBox codeBox, YDgcp3OCdth, nameTextBox, valueTextBox;
        private ComboBox operatorCombo;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar progressBar;
        private Timer refreshTimer;
        private BackgroundWorker loadWorker;

        private TabControl tabControl => vu9cRNKSIGO;
        private TabControl tabControl1 => vu9cRNKSIGO;

        private void InitializeComponent()
        {
            operatorsDS1 = new SolteTro.LR.DS.OperatorsDS_Ext();
            tvOList = new TreeView { Dock = DockStyle.Left, Width = 180, HideSelection = false, ShowNodeToolTips = true };
            vu9cRNKSIGO = new TabControl { Dock = DockStyle.Fill };
            firstTabPage = new TabPage("1"); secondTabPage = new TabPage("2"); thirdTabPage = new TabPage("3"); operatorTab = new TabPage("4");
            titleLabel = new Label { Dock = DockStyle.Top, Height = 20 };
            detailLabel = new Label { Dock = DockStyle.Top, Height = 20 };
            codeBox = new TextBox { Dock = DockStyle.Top };
            YDgcp3OCdth = new TextBox { Dock = DockStyle.Top };
            operatorCheckList = new CheckedListBox { Dock = DockStyle.Fill, MultiColumn = true, CheckOnClick = true };
            checkedListBox3 = new CheckedListBox { Dock = DockStyle.Fill, MultiColumn = true, CheckOnClick = true };
            operatorCombo = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            allOperatorsRadio = new RadioButton { Text = "1" }; TticRnsEMdv = new RadioButton { Text = "2" };
            unionRadio = new RadioButton { Text = "3" }; intersectRadio = new RadioButton { Text = "4" }; rb_byuserlog = new RadioButton { Text = "5" };
            allowRadio = new RadioButton { Text = "1" }; nameRadio2 = new RadioButton { Text = "2" };
            idRadio = new RadioButton { Text = "1" }; nameRadio = new RadioButton { Text = "2" };
            nameTextBox = new TextBox(); valueTextBox = new TextBox { Multiline = true, Height = 60 };
            captionLabel = new Label(); hintLabel = new Label();
            addOperatorButton = new Button { Text = "+" }; editButton = new Button { Text = "..." }; removeButton = new Button { Text = "-" };
            onlineNumberButton = new Button { Text = "#" }; viewButton = new Button { Text = "+" }; addButton = new Button { Text = "..." };
            moveDownButton = new Button { Text = "v" }; deleteButton = new Button { Text = "-" }; refreshButton = new Button { Text = "@" };
            selectAllButton = new Button { Text = "*" }; clearButton = new Button { Text = "0" }; applyButton = new Button { Text = "=" };
            applyButton2 = new Button { Text = "OK" }; cancelButton = new Button { Text = "Cancel" }; reloadButton = new Button { Text = "@" };
            machineButton = new Button { Text = "<" };
            buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            statusStrip = new StatusStrip();
            statusLabel = new ToolStripStatusLabel { Spring = true };
            progressBar = new ToolStripProgressBar { Visible = false };
            refreshTimer = new Timer(components) { Interval = 200 };
            loadWorker = new BackgroundWorker { WorkerSupportsCancellation = true };

            Flow(firstTabPage, allOperatorsRadio, TticRnsEMdv, unionRadio, intersectRadio, rb_byuserlog, selectAllButton, clearButton);
            firstTabPage.Controls.Add(operatorCheckList);
            operatorCheckList.BringToFront();
            Flow(secondTabPage, operatorCombo, viewButton, addButton, moveDownButton, deleteButton, refreshButton);
            secondTabPage.Controls.Add(checkedListBox3);
            checkedListBox3.BringToFront();
            Flow(thirdTabPage, nameRadio, hintLabel, valueTextBox, machineButton, applyButton);
            Flow(thirdTabPage, idRadio, captionLabel, nameTextBox);
            Flow(thirdTabPage, allowRadio, nameRadio2);
            Flow(operatorTab, onlineNumberButton, reloadButton);
            vu9cRNKSIGO.TabPages.AddRange(new[] { operatorTab, firstTabPage, secondTabPage, thirdTabPage });
            Flow(buttonPanel, addOperatorButton, editButton, removeButton, applyButton2, cancelButton);
            statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel, progressBar });
            Controls.Add(vu9cRNKSIGO);
            Controls.Add(detailLabel);
            Controls.Add(titleLabel);
            Controls.Add(tvOList);
            Controls.Add(YDgcp3OCdth);
            Controls.Add(codeBox);
            Controls.Add(buttonPanel);
            Controls.Add(statusStrip);
            ClientSize = new Size(640, 440);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            Load += ApplyPermissions;
            FormClosing += ConfirmClose;
            loadWorker.DoWork += RunWorkerRequest;
            loadWorker.RunWorkerCompleted += LoadOperatorsCompleted;
            refreshTimer.Tick += OnProgressTick;
            tvOList.AfterSelect += OnOperatorSelected;
            tvOList.BeforeSelect += OnOperatorBeforeSelect;
            tvOList.Enter += RefreshOperatorNodes;
            vu9cRNKSIGO.Selecting += OnTabSelecting;
            codeBox.TextChanged += PopulateOperatorTree;
            YDgcp3OCdth.Enter += ClearPlaceholderText;
            YDgcp3OCdth.Leave += RestorePlaceholderText;
            machineButton.Click += OnSearchTextChanged;
            operatorCheckList.Validated += UpdateCheckedOperators;
            allOperatorsRadio.CheckedChanged += RefreshCheckedItems;
            TticRnsEMdv.CheckedChanged += ApplySelectionMode;
            unionRadio.CheckedChanged += LoadOperatorDetails;
            intersectRadio.CheckedChanged += LoadFilteredOperators;
            selectAllButton.Click += SaveCheckedItems;
            clearButton.Click += RestoreCheckedItems;
            operatorCombo.SelectedIndexChanged += OnRefreshClick;
            refreshButton.Click += OnRefreshClick;
            checkedListBox3.SelectedIndexChanged += UpdateButtonStates;
            checkedListBox3.Validated += OnOperatorSelectionChanged;
            viewButton.Click += OnAddClick;
            addButton.Click += OnEditClick;
            deleteButton.Click += OnDeleteClick;
            allowRadio.CheckedChanged += OnSaveClicked;
            nameRadio2.CheckedChanged += RefreshOperatorDetails;
            idRadio.CheckedChanged += RefreshDetails;
            nameRadio.CheckedChanged += OnValueChanged;
            nameTextBox.Validating += ValidateCodeEntries;
            valueTextBox.Validating += ParseCodeEntries;
            applyButton.Click += OnApplyClicked;
            nameTextBox.Leave += OnOkClicked;
            onlineNumberButton.Click += OpenOnlineNumberForm;
            reloadButton.Click += OnNavigateBack;
            addOperatorButton.Click += EditOperatorNode;
            editButton.Click += EditOperator;
            removeButton.Click += DeleteOperator;
            applyButton2.Click += LoadOperatorData;
            cancelButton.Click += OnClosingCheck;
        }

        private static void Flow(Control parent, params Control[] controls)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            panel.Controls.AddRange(controls);
            parent.Controls.Add(panel);
        }
    }
}
