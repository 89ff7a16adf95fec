using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class SetOperatorFrm : Form
    {
        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SetOperatorFrm));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.generalPanel = new System.Windows.Forms.Panel();
            this.optionsTabPage = new System.Windows.Forms.TabPage();
            this.checkedListBox3 = new System.Windows.Forms.CheckedListBox();
            this.optionsButtonPanel = new System.Windows.Forms.Panel();
            this.selectButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.refreshCheckedButton = new System.Windows.Forms.Button();
            this.addServerKindButton = new System.Windows.Forms.Button();
            this.syncCheckButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.settingsPanel = new System.Windows.Forms.Panel();
            this.enableCheckBox = new System.Windows.Forms.CheckBox();
            this.saveUserButton = new System.Windows.Forms.Button();
            this.settingsLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.filterComboBox = new System.Windows.Forms.ComboBox();
            this.domainTabPage = new System.Windows.Forms.TabPage();
            this.operatorCheckedList = new System.Windows.Forms.CheckedListBox();
            this.operatorModePanel = new System.Windows.Forms.Panel();
            this.nodeOperatorsRadio = new System.Windows.Forms.RadioButton();
            this.captionLabel = new System.Windows.Forms.Label();
            this.allOperatorsRadio = new System.Windows.Forms.RadioButton();
            this.itemOperatorsRadio = new System.Windows.Forms.RadioButton();
            this.allValuesRadioButton = new System.Windows.Forms.RadioButton();
            this.selectedOperatorsRadio = new System.Windows.Forms.RadioButton();
            this.SearchTab = new System.Windows.Forms.TabPage();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.descriptionLabel2 = new System.Windows.Forms.Label();
            this.enabledRadio = new System.Windows.Forms.RadioButton();
            this.parseButton = new System.Windows.Forms.Button();
            this.ValueBox = new System.Windows.Forms.TextBox();
            this.ValueRadio = new System.Windows.Forms.RadioButton();
            this.NameBox = new System.Windows.Forms.TextBox();
            this.NameRadio = new System.Windows.Forms.RadioButton();
            this.customValueRadioButton = new System.Windows.Forms.RadioButton();
            this.timeTabPage = new System.Windows.Forms.TabPage();
            this.hintGroupBox = new System.Windows.Forms.GroupBox();
            this.hintLabel1 = new System.Windows.Forms.Label();
            this.hintLabel2 = new System.Windows.Forms.Label();
            this.hintLabel3 = new System.Windows.Forms.Label();
            this.hintLabel4 = new System.Windows.Forms.Label();
            this.hintLabel5 = new System.Windows.Forms.Label();
            this.hintLabel6 = new System.Windows.Forms.Label();
            this.hintLabel7 = new System.Windows.Forms.Label();
            this.hintLabel8 = new System.Windows.Forms.Label();
            this.hintLabel9 = new System.Windows.Forms.Label();
            this.timeGroupBox = new System.Windows.Forms.GroupBox();
            this.statusLabel2 = new System.Windows.Forms.Label();
            this.fromLabel = new System.Windows.Forms.Label();
            this.FromDatePicker = new System.Windows.Forms.DateTimePicker();
            this.toLabel = new System.Windows.Forms.Label();
            this.ToDatePicker = new System.Windows.Forms.DateTimePicker();
            this.UseDatesCheck = new System.Windows.Forms.CheckBox();
            this.actionPanel = new System.Windows.Forms.Panel();
            this.populateButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.pollButton = new System.Windows.Forms.Button();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.filterTextBox = new System.Windows.Forms.TextBox();
            this.treePanel = new System.Windows.Forms.Panel();
            this.tvOList = new System.Windows.Forms.TreeView();
            this.treeImageList = new System.Windows.Forms.ImageList(this.components);
            this.operatorButtonPanel = new System.Windows.Forms.Panel();
            this.addOperatorButton = new System.Windows.Forms.Button();
            this.removeOperatorButton = new System.Windows.Forms.Button();
            this.editOperatorButton = new System.Windows.Forms.Button();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.footerLabel = new System.Windows.Forms.Label();
            this.spacerPanel = new System.Windows.Forms.Panel();
            this.defaultButton = new System.Windows.Forms.Button();
            this.loadWorker = new System.ComponentModel.BackgroundWorker();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.operatorsDS1 = new SolteTro.LR.DS.OperatorsDS_Ext();
            this.treeWorker = new System.ComponentModel.BackgroundWorker();
            this.mainPanel.SuspendLayout();
            this.mainTabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.optionsTabPage.SuspendLayout();
            this.optionsButtonPanel.SuspendLayout();
            this.settingsPanel.SuspendLayout();
            this.domainTabPage.SuspendLayout();
            this.operatorModePanel.SuspendLayout();
            this.SearchTab.SuspendLayout();
            this.timeTabPage.SuspendLayout();
            this.hintGroupBox.SuspendLayout();
            this.timeGroupBox.SuspendLayout();
            this.actionPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.treePanel.SuspendLayout();
            this.operatorButtonPanel.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.operatorsDS1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.mainTabControl);
            this.mainPanel.Controls.Add(this.actionPanel);
            resources.ApplyResources(this.mainPanel, "Ne98kHPdFt");
            this.mainPanel.Name = "Ne98kHPdFt";
            // 
            // mainTabControl
            // 
            this.mainTabControl.Controls.Add(this.generalTabPage);
            this.mainTabControl.Controls.Add(this.optionsTabPage);
            this.mainTabControl.Controls.Add(this.domainTabPage);
            this.mainTabControl.Controls.Add(this.SearchTab);
            this.mainTabControl.Controls.Add(this.timeTabPage);
            resources.ApplyResources(this.mainTabControl, "ijp8vOs2KH");
            this.mainTabControl.Name = "ijp8vOs2KH";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.OnRoleTabSelecting);
            // 
            // generalTabPage
            // 
            this.generalTabPage.Controls.Add(this.generalPanel);
            resources.ApplyResources(this.generalTabPage, "YRv8CMEwmZ");
            this.generalTabPage.Name = "YRv8CMEwmZ";
            this.generalTabPage.UseVisualStyleBackColor = true;
            // 
            // generalPanel
            // 
            resources.ApplyResources(this.generalPanel, "FALTUqcRDF");
            this.generalPanel.Name = "FALTUqcRDF";
            // 
            // optionsTabPage
            // 
            this.optionsTabPage.Controls.Add(this.checkedListBox3);
            this.optionsTabPage.Controls.Add(this.optionsButtonPanel);
            this.optionsTabPage.Controls.Add(this.settingsPanel);
            resources.ApplyResources(this.optionsTabPage, "IaF8ne1Awn");
            this.optionsTabPage.Name = "IaF8ne1Awn";
            this.optionsTabPage.UseVisualStyleBackColor = true;
            // 
            // checkedListBox3
            // 
            resources.ApplyResources(this.checkedListBox3, "checkedListBox3");
            this.checkedListBox3.FormattingEnabled = true;
            this.checkedListBox3.CheckOnClick = true;
            this.checkedListBox3.Name = "checkedListBox3";
            this.checkedListBox3.SelectedIndexChanged += new System.EventHandler(this.UpdateButtonStates);
            this.checkedListBox3.Leave += new System.EventHandler(this.SaveOperatorSelection);
            // 
            // optionsButtonPanel
            // 
            this.optionsButtonPanel.Controls.Add(this.selectButton);
            this.optionsButtonPanel.Controls.Add(this.okButton);
            this.optionsButtonPanel.Controls.Add(this.refreshCheckedButton);
            this.optionsButtonPanel.Controls.Add(this.addServerKindButton);
            this.optionsButtonPanel.Controls.Add(this.syncCheckButton);
            this.optionsButtonPanel.Controls.Add(this.addButton);
            this.optionsButtonPanel.Controls.Add(this.removeButton);
            resources.ApplyResources(this.optionsButtonPanel, "O5UT38NotR");
            this.optionsButtonPanel.Name = "O5UT38NotR";
            // 
            // selectButton
            // 
            resources.ApplyResources(this.selectButton, "vBkTSdKWjl");
            this.selectButton.Name = "vBkTSdKWjl";
            this.selectButton.UseVisualStyleBackColor = true;
            this.selectButton.Click += new System.EventHandler(this.SaveDepartmentSettings);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "XtiTqSZ3y9");
            this.okButton.Name = "XtiTqSZ3y9";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.AddOnlineNumberClick);
            // 
            // refreshCheckedButton
            // 
            resources.ApplyResources(this.refreshCheckedButton, "PFSTpown5H");
            this.refreshCheckedButton.Name = "PFSTpown5H";
            this.refreshCheckedButton.UseVisualStyleBackColor = true;
            this.refreshCheckedButton.Click += new System.EventHandler(this.OnRefreshCheckedItems);
            // 
            // addServerKindButton
            // 
            resources.ApplyResources(this.addServerKindButton, "Jh9TyWuEJs");
            this.addServerKindButton.Name = "Jh9TyWuEJs";
            this.addServerKindButton.UseVisualStyleBackColor = true;
            this.addServerKindButton.Click += new System.EventHandler(this.OnAddServerKind);
            // 
            // syncCheckButton
            // 
            resources.ApplyResources(this.syncCheckButton, "ksyT5lcIF7");
            this.syncCheckButton.Name = "ksyT5lcIF7";
            this.syncCheckButton.UseVisualStyleBackColor = true;
            this.syncCheckButton.Click += new System.EventHandler(this.OnItemCheckStateSync);
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "JbTTwTbYae");
            this.addButton.Name = "JbTTwTbYae";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.OnApplyOperatorChecks);
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "SFcTWHcQqq");
            this.removeButton.Name = "SFcTWHcQqq";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.OnEditServerKind);
            // 
            // settingsPanel
            // 
            this.settingsPanel.Controls.Add(this.enableCheckBox);
            this.settingsPanel.Controls.Add(this.saveUserButton);
            this.settingsPanel.Controls.Add(this.settingsLabel);
            this.settingsPanel.Controls.Add(this.titleLabel);
            this.settingsPanel.Controls.Add(this.filterComboBox);
            resources.ApplyResources(this.settingsPanel, "BYkTQ0By0i");
            this.settingsPanel.Name = "BYkTQ0By0i";
            // 
            // enableCheckBox
            // 
            resources.ApplyResources(this.enableCheckBox, "znMT8HFn9I");
            this.enableCheckBox.Name = "znMT8HFn9I";
            this.enableCheckBox.UseVisualStyleBackColor = true;
            this.enableCheckBox.Click += new System.EventHandler(this.SaveSettings);
            // 
            // saveUserButton
            // 
            resources.ApplyResources(this.saveUserButton, "IohTTXLlt8");
            this.saveUserButton.Name = "IohTTXLlt8";
            this.saveUserButton.UseVisualStyleBackColor = true;
            this.saveUserButton.Click += new System.EventHandler(this.SaveUserSettings);
            // 
            // settingsLabel
            // 
            resources.ApplyResources(this.settingsLabel, "R6kTR6elkd");
            this.settingsLabel.Name = "R6kTR6elkd";
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "XwlTFqbPQ4");
            this.titleLabel.ForeColor = System.Drawing.Color.Blue;
            this.titleLabel.Name = "XwlTFqbPQ4";
            // 
            // filterComboBox
            // 
            this.filterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filterComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.filterComboBox, "tW6TcW1qhU");
            this.filterComboBox.Name = "tW6TcW1qhU";
            this.filterComboBox.SelectedIndexChanged += new System.EventHandler(this.OnRefreshOperators);
            // 
            // domainTabPage
            // 
            this.domainTabPage.Controls.Add(this.operatorCheckedList);
            this.domainTabPage.Controls.Add(this.operatorModePanel);
            resources.ApplyResources(this.domainTabPage, "khX8b6uM5j");
            this.domainTabPage.Name = "khX8b6uM5j";
            this.domainTabPage.UseVisualStyleBackColor = true;
            // 
            // operatorCheckedList
            // 
            resources.ApplyResources(this.operatorCheckedList, "nC8Tf0ZZmA");
            this.operatorCheckedList.FormattingEnabled = true;
            this.operatorCheckedList.CheckOnClick = true;
            this.operatorCheckedList.Name = "nC8Tf0ZZmA";
            this.operatorCheckedList.Leave += new System.EventHandler(this.SaveCheckedOperators);
            // 
            // operatorModePanel
            // 
            this.operatorModePanel.Controls.Add(this.nodeOperatorsRadio);
            this.operatorModePanel.Controls.Add(this.captionLabel);
            this.operatorModePanel.Controls.Add(this.allOperatorsRadio);
            this.operatorModePanel.Controls.Add(this.itemOperatorsRadio);
            this.operatorModePanel.Controls.Add(this.allValuesRadioButton);
            this.operatorModePanel.Controls.Add(this.selectedOperatorsRadio);
            resources.ApplyResources(this.operatorModePanel, "raQTu2IWCg");
            this.operatorModePanel.Name = "raQTu2IWCg";
            // 
            // nodeOperatorsRadio
            // 
            resources.ApplyResources(this.nodeOperatorsRadio, "fJiTixpggH");
            this.nodeOperatorsRadio.Name = "fJiTixpggH";
            this.nodeOperatorsRadio.TabStop = true;
            this.nodeOperatorsRadio.UseVisualStyleBackColor = true;
            this.nodeOperatorsRadio.CheckedChanged += new System.EventHandler(this.CheckOperatorsForNode);
            // 
            // captionLabel
            // 
            resources.ApplyResources(this.captionLabel, "ONITNmgH5X");
            this.captionLabel.ForeColor = System.Drawing.Color.Blue;
            this.captionLabel.Name = "ONITNmgH5X";
            // 
            // allOperatorsRadio
            // 
            resources.ApplyResources(this.allOperatorsRadio, "HK7TsdpLCL");
            this.allOperatorsRadio.Name = "HK7TsdpLCL";
            this.allOperatorsRadio.TabStop = true;
            this.allOperatorsRadio.UseVisualStyleBackColor = true;
            this.allOperatorsRadio.CheckedChanged += new System.EventHandler(this.RefreshOperatorList);
            // 
            // itemOperatorsRadio
            // 
            resources.ApplyResources(this.itemOperatorsRadio, "UsjTaVgy9A");
            this.itemOperatorsRadio.Name = "UsjTaVgy9A";
            this.itemOperatorsRadio.TabStop = true;
            this.itemOperatorsRadio.UseVisualStyleBackColor = true;
            this.itemOperatorsRadio.CheckedChanged += new System.EventHandler(this.LoadOperatorItems);
            // 
            // allValuesRadioButton
            // 
            resources.ApplyResources(this.allValuesRadioButton, "fKLTVhsTil");
            this.allValuesRadioButton.Name = "fKLTVhsTil";
            this.allValuesRadioButton.TabStop = true;
            this.allValuesRadioButton.UseVisualStyleBackColor = true;
            this.allValuesRadioButton.CheckedChanged += new System.EventHandler(this.UpdateOperatorListEnabled);
            // 
            // selectedOperatorsRadio
            // 
            resources.ApplyResources(this.selectedOperatorsRadio, "lYNTrfBt06");
            this.selectedOperatorsRadio.Name = "lYNTrfBt06";
            this.selectedOperatorsRadio.TabStop = true;
            this.selectedOperatorsRadio.UseVisualStyleBackColor = true;
            this.selectedOperatorsRadio.CheckedChanged += new System.EventHandler(this.UpdateOperatorListEnabled);
            // 
            // SearchTab
            // 
            this.SearchTab.Controls.Add(this.descriptionLabel);
            this.SearchTab.Controls.Add(this.descriptionLabel2);
            this.SearchTab.Controls.Add(this.enabledRadio);
            this.SearchTab.Controls.Add(this.parseButton);
            this.SearchTab.Controls.Add(this.ValueBox);
            this.SearchTab.Controls.Add(this.ValueRadio);
            this.SearchTab.Controls.Add(this.NameBox);
            this.SearchTab.Controls.Add(this.NameRadio);
            this.SearchTab.Controls.Add(this.customValueRadioButton);
            resources.ApplyResources(this.SearchTab, "tCvTJVy9KC");
            this.SearchTab.Name = "tCvTJVy9KC";
            this.SearchTab.UseVisualStyleBackColor = true;
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "DolTAoZDV4");
            this.descriptionLabel.Name = "DolTAoZDV4";
            // 
            // descriptionLabel2
            // 
            resources.ApplyResources(this.descriptionLabel2, "yBcT1aLWsY");
            this.descriptionLabel2.Name = "yBcT1aLWsY";
            // 
            // enabledRadio
            // 
            resources.ApplyResources(this.enabledRadio, "onWTI40gFq");
            this.enabledRadio.Name = "onWTI40gFq";
            this.enabledRadio.TabStop = true;
            this.enabledRadio.UseVisualStyleBackColor = true;
            this.enabledRadio.CheckedChanged += new System.EventHandler(this.RefreshControlStates);
            // 
            // parseButton
            // 
            resources.ApplyResources(this.parseButton, "KsMT2JWn08");
            this.parseButton.Name = "KsMT2JWn08";
            this.parseButton.UseVisualStyleBackColor = true;
            this.parseButton.Click += new System.EventHandler(this.ParseFilterText);
            // 
            // ValueBox
            // 
            this.ValueBox.Multiline = true;
            resources.ApplyResources(this.ValueBox, "GvuTPXDykq");
            this.ValueBox.Name = "GvuTPXDykq";
            this.ValueBox.Leave += new System.EventHandler(this.RemoveSelectedOperator);
            this.ValueBox.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateInput);
            // 
            // ValueRadio
            // 
            resources.ApplyResources(this.ValueRadio, "U0tT7Fka6p");
            this.ValueRadio.Name = "U0tT7Fka6p";
            this.ValueRadio.UseVisualStyleBackColor = true;
            this.ValueRadio.CheckedChanged += new System.EventHandler(this.OnModeChanged);
            // 
            // NameBox
            // 
            this.NameBox.Multiline = true;
            resources.ApplyResources(this.NameBox, "HnsTdnoJLK");
            this.NameBox.Name = "HnsTdnoJLK";
            this.NameBox.Leave += new System.EventHandler(this.ClearSelectedValue);
            this.NameBox.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateValueList);
            // 
            // NameRadio
            // 
            resources.ApplyResources(this.NameRadio, "dgdTKvM3jS");
            this.NameRadio.Name = "dgdTKvM3jS";
            this.NameRadio.UseVisualStyleBackColor = true;
            this.NameRadio.CheckedChanged += new System.EventHandler(this.RefreshDetails);
            // 
            // customValueRadioButton
            // 
            resources.ApplyResources(this.customValueRadioButton, "OMDTB8XFI0");
            this.customValueRadioButton.Checked = true;
            this.customValueRadioButton.Name = "OMDTB8XFI0";
            this.customValueRadioButton.TabStop = true;
            this.customValueRadioButton.UseVisualStyleBackColor = true;
            this.customValueRadioButton.CheckedChanged += new System.EventHandler(this.UpdateFilterState);
            // 
            // timeTabPage
            // 
            this.timeTabPage.Controls.Add(this.hintGroupBox);
            this.timeTabPage.Controls.Add(this.timeGroupBox);
            resources.ApplyResources(this.timeTabPage, "P0yTkyvoV3");
            this.timeTabPage.Name = "P0yTkyvoV3";
            this.timeTabPage.UseVisualStyleBackColor = true;
            // 
            // hintGroupBox
            // 
            this.hintGroupBox.Controls.Add(this.hintLabel1);
            this.hintGroupBox.Controls.Add(this.hintLabel2);
            this.hintGroupBox.Controls.Add(this.hintLabel3);
            this.hintGroupBox.Controls.Add(this.hintLabel4);
            this.hintGroupBox.Controls.Add(this.hintLabel5);
            this.hintGroupBox.Controls.Add(this.hintLabel6);
            this.hintGroupBox.Controls.Add(this.hintLabel7);
            this.hintGroupBox.Controls.Add(this.hintLabel8);
            this.hintGroupBox.Controls.Add(this.hintLabel9);
            resources.ApplyResources(this.hintGroupBox, "sihThVAl7l");
            this.hintGroupBox.Name = "sihThVAl7l";
            this.hintGroupBox.TabStop = false;
            // 
            // hintLabel1
            // 
            resources.ApplyResources(this.hintLabel1, "ksOTjBtbnp");
            this.hintLabel1.ForeColor = System.Drawing.Color.Red;
            this.hintLabel1.Name = "ksOTjBtbnp";
            // 
            // hintLabel2
            // 
            resources.ApplyResources(this.hintLabel2, "GULT0XnqEi");
            this.hintLabel2.ForeColor = System.Drawing.Color.Red;
            this.hintLabel2.Name = "GULT0XnqEi";
            // 
            // hintLabel3
            // 
            resources.ApplyResources(this.hintLabel3, "MC9TOVY39i");
            this.hintLabel3.ForeColor = System.Drawing.Color.Red;
            this.hintLabel3.Name = "MC9TOVY39i";
            // 
            // hintLabel4
            // 
            resources.ApplyResources(this.hintLabel4, "mEXTZ5l5fI");
            this.hintLabel4.ForeColor = System.Drawing.Color.Red;
            this.hintLabel4.Name = "mEXTZ5l5fI";
            // 
            // hintLabel5
            // 
            resources.ApplyResources(this.hintLabel5, "Ap3TxPmYlq");
            this.hintLabel5.ForeColor = System.Drawing.Color.Red;
            this.hintLabel5.Name = "Ap3TxPmYlq";
            // 
            // hintLabel6
            // 
            resources.ApplyResources(this.hintLabel6, "Li7T9R1aiO");
            this.hintLabel6.ForeColor = System.Drawing.Color.Red;
            this.hintLabel6.Name = "Li7T9R1aiO";
            // 
            // hintLabel7
            // 
            resources.ApplyResources(this.hintLabel7, "xReTm9jZvM");
            this.hintLabel7.ForeColor = System.Drawing.Color.Red;
            this.hintLabel7.Name = "xReTm9jZvM";
            // 
            // hintLabel8
            // 
            resources.ApplyResources(this.hintLabel8, "CEyTHnNbtU");
            this.hintLabel8.ForeColor = System.Drawing.Color.Red;
            this.hintLabel8.Name = "CEyTHnNbtU";
            // 
            // hintLabel9
            // 
            resources.ApplyResources(this.hintLabel9, "ej6Toc3bZI");
            this.hintLabel9.ForeColor = System.Drawing.Color.Red;
            this.hintLabel9.Name = "ej6Toc3bZI";
            // 
            // timeGroupBox
            // 
            this.timeGroupBox.Controls.Add(this.statusLabel2);
            this.timeGroupBox.Controls.Add(this.fromLabel);
            this.timeGroupBox.Controls.Add(this.FromDatePicker);
            this.timeGroupBox.Controls.Add(this.toLabel);
            this.timeGroupBox.Controls.Add(this.ToDatePicker);
            this.timeGroupBox.Controls.Add(this.UseDatesCheck);
            resources.ApplyResources(this.timeGroupBox, "KSZTMcPJIP");
            this.timeGroupBox.Name = "KSZTMcPJIP";
            this.timeGroupBox.TabStop = false;
            // 
            // statusLabel2
            // 
            resources.ApplyResources(this.statusLabel2, "xgSTbWYAsJ");
            this.statusLabel2.ForeColor = System.Drawing.Color.Blue;
            this.statusLabel2.Name = "xgSTbWYAsJ";
            // 
            // fromLabel
            // 
            resources.ApplyResources(this.fromLabel, "s70TtgCZiT");
            this.fromLabel.Name = "s70TtgCZiT";
            // 
            // FromDatePicker
            // 
            resources.ApplyResources(this.FromDatePicker, "eGyTv5dCte");
            this.FromDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.FromDatePicker.Name = "eGyTv5dCte";
            this.FromDatePicker.ShowUpDown = true;
            this.FromDatePicker.Value = new System.DateTime(2023, 11, 27, 22, 0, 0, 0);
            // 
            // toLabel
            // 
            resources.ApplyResources(this.toLabel, "UThTYrt1Vn");
            this.toLabel.Name = "UThTYrt1Vn";
            // 
            // ToDatePicker
            // 
            resources.ApplyResources(this.ToDatePicker, "fwWTCDJYHL");
            this.ToDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ToDatePicker.Name = "fwWTCDJYHL";
            this.ToDatePicker.ShowUpDown = true;
            this.ToDatePicker.Value = new System.DateTime(2023, 11, 28, 8, 0, 0, 0);
            // 
            // UseDatesCheck
            // 
            resources.ApplyResources(this.UseDatesCheck, "T2MTntHbBq");
            this.UseDatesCheck.ForeColor = System.Drawing.Color.Blue;
            this.UseDatesCheck.Name = "T2MTntHbBq";
            this.UseDatesCheck.UseVisualStyleBackColor = true;
            this.UseDatesCheck.CheckedChanged += new System.EventHandler(this.OnDateRangeToggled);
            // 
            // actionPanel
            // 
            this.actionPanel.Controls.Add(this.populateButton);
            this.actionPanel.Controls.Add(this.saveButton);
            this.actionPanel.Controls.Add(this.closeButton);
            this.actionPanel.Controls.Add(this.pollButton);
            resources.ApplyResources(this.actionPanel, "b488MaGV1f");
            this.actionPanel.Name = "b488MaGV1f";
            // 
            // populateButton
            // 
            resources.ApplyResources(this.populateButton, "R3tT6kOCV2");
            this.populateButton.Name = "R3tT6kOCV2";
            this.populateButton.UseVisualStyleBackColor = true;
            this.populateButton.Click += new System.EventHandler(this.PopulateOperatorTree);
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "s2T8tSL69C");
            this.saveButton.Name = "s2T8tSL69C";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.LoadOperatorSettings);
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "bcr8YG29F4");
            this.closeButton.Name = "bcr8YG29F4";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.LoadOperatorSettings);
            // 
            // pollButton
            // 
            resources.ApplyResources(this.pollButton, "kK78hhCpEg");
            this.pollButton.Name = "kK78hhCpEg";
            this.pollButton.UseVisualStyleBackColor = true;
            this.pollButton.Click += new System.EventHandler(this.PollWorkerStatus);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.filterTextBox);
            this.buttonPanel.Controls.Add(this.treePanel);
            this.buttonPanel.Controls.Add(this.operatorButtonPanel);
            this.buttonPanel.Controls.Add(this.footerPanel);
            this.buttonPanel.Controls.Add(this.spacerPanel);
            resources.ApplyResources(this.buttonPanel, "znU8ofjVSq");
            this.buttonPanel.Name = "znU8ofjVSq";
            // 
            // filterTextBox
            // 
            resources.ApplyResources(this.filterTextBox, "bYMTXJvLb6");
            this.filterTextBox.Name = "bYMTXJvLb6";
            this.filterTextBox.Enter += new System.EventHandler(this.RebuildOperatorTree);
            this.filterTextBox.DoubleClick += new System.EventHandler(this.OnFilterValidated);
            this.filterTextBox.TextChanged += new System.EventHandler(this.OnFilterTextChanged);
            // 
            // treePanel
            // 
            this.treePanel.Controls.Add(this.tvOList);
            resources.ApplyResources(this.treePanel, "LB9T4mMrZM");
            this.treePanel.Name = "LB9T4mMrZM";
            // 
            // tvOList
            // 
            resources.ApplyResources(this.tvOList, "tvOList");
            this.tvOList.FullRowSelect = true;
            this.tvOList.ImageList = this.treeImageList;
            this.tvOList.ItemHeight = 18;
            this.tvOList.Name = "tvOList";
            this.tvOList.ShowLines = false;
            this.tvOList.ShowNodeToolTips = true;
            this.tvOList.ShowPlusMinus = false;
            this.tvOList.ShowRootLines = false;
            this.tvOList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnOperatorSelected);
            this.tvOList.DoubleClick += new System.EventHandler(this.OnOperatorNodeExpanding);
            this.tvOList.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnOperatorSelecting);
            // 
            // treeImageList
            // 
            this.treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("FGtTeaalin.ImageStream")));
            this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
            if (this.treeImageList.Images.Count > 1) { // its images are not in the repo (empty .resx): no keys to name
            this.treeImageList.Images.SetKeyName(0, "image0");
            this.treeImageList.Images.SetKeyName(1, "image1");
            }
            // 
            // operatorButtonPanel
            // 
            this.operatorButtonPanel.Controls.Add(this.addOperatorButton);
            this.operatorButtonPanel.Controls.Add(this.removeOperatorButton);
            this.operatorButtonPanel.Controls.Add(this.editOperatorButton);
            resources.ApplyResources(this.operatorButtonPanel, "fSXTEJBlnh");
            this.operatorButtonPanel.Name = "fSXTEJBlnh";
            // 
            // addOperatorButton
            // 
            resources.ApplyResources(this.addOperatorButton, "sNH8LNpkJt");
            this.addOperatorButton.Name = "sNH8LNpkJt";
            this.addOperatorButton.UseVisualStyleBackColor = true;
            this.addOperatorButton.Click += new System.EventHandler(this.AddOperator);
            // 
            // removeOperatorButton
            // 
            resources.ApplyResources(this.removeOperatorButton, "GKe8jhnIfc");
            this.removeOperatorButton.Name = "GKe8jhnIfc";
            this.removeOperatorButton.UseVisualStyleBackColor = true;
            this.removeOperatorButton.Click += new System.EventHandler(this.OnRemoveOperatorClick);
            // 
            // editOperatorButton
            // 
            resources.ApplyResources(this.editOperatorButton, "vDA8HiQb4j");
            this.editOperatorButton.Name = "vDA8HiQb4j";
            this.editOperatorButton.UseVisualStyleBackColor = true;
            this.editOperatorButton.Click += new System.EventHandler(this.OnEditOperatorClick);
            // 
            // footerPanel
            // 
            this.footerPanel.Controls.Add(this.footerLabel);
            resources.ApplyResources(this.footerPanel, "DDfTGcbeby");
            this.footerPanel.Name = "DDfTGcbeby";
            // 
            // footerLabel
            // 
            resources.ApplyResources(this.footerLabel, "GdN8zvZiKc");
            this.footerLabel.Name = "GdN8zvZiKc";
            // 
            // spacerPanel
            // 
            resources.ApplyResources(this.spacerPanel, "OM5TlGTYXi");
            this.spacerPanel.Name = "OM5TlGTYXi";
            // 
            // defaultButton
            // 
            resources.ApplyResources(this.defaultButton, "hgZ80br9d7");
            this.defaultButton.Name = "hgZ80br9d7";
            this.defaultButton.UseVisualStyleBackColor = true;
            // 
            // loadWorker
            // 
            this.loadWorker.WorkerReportsProgress = true;
            this.loadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RunSyncWork);
            this.loadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnOperatorSettingsCompleted);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.statusLabel,
                this.progressBar
            });
            resources.ApplyResources(this.statusStrip, "l0P8Z3Zlt8");
            this.statusStrip.Name = "l0P8Z3Zlt8";
            this.statusStrip.SizingGrip = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "J9Y8xxSK0e";
            resources.ApplyResources(this.statusLabel, "J9Y8xxSK0e");
            this.statusLabel.Spring = true;
            // 
            // progressBar
            // 
            this.progressBar.Name = "jKd89ASLiK";
            resources.ApplyResources(this.progressBar, "jKd89ASLiK");
            // 
            // refreshTimer
            // 
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // operatorsDS1
            // 
            this.operatorsDS1.DataSetName = "OperatorsDS";
            this.operatorsDS1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // treeWorker
            // 
            this.treeWorker.WorkerReportsProgress = true;
            this.treeWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.treeWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // SetOperatorFrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.defaultButton);
            this.Controls.Add(this.statusStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SetOperatorFrm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ResetTabSelection);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfirmClose);
            this.mainPanel.ResumeLayout(false);
            this.mainTabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.optionsTabPage.ResumeLayout(false);
            this.optionsButtonPanel.ResumeLayout(false);
            this.optionsButtonPanel.PerformLayout();
            this.settingsPanel.ResumeLayout(false);
            this.settingsPanel.PerformLayout();
            this.domainTabPage.ResumeLayout(false);
            this.operatorModePanel.ResumeLayout(false);
            this.operatorModePanel.PerformLayout();
            this.SearchTab.ResumeLayout(false);
            this.SearchTab.PerformLayout();
            this.timeTabPage.ResumeLayout(false);
            this.hintGroupBox.ResumeLayout(false);
            this.hintGroupBox.PerformLayout();
            this.timeGroupBox.ResumeLayout(false);
            this.timeGroupBox.PerformLayout();
            this.actionPanel.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.treePanel.ResumeLayout(false);
            this.operatorButtonPanel.ResumeLayout(false);
            this.footerPanel.ResumeLayout(false);
            this.footerPanel.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.operatorsDS1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
