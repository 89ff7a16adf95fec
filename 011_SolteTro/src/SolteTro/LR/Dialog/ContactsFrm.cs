/*
 * Builds the contacts window's whole control tree in code: a status strip with a label and a
 * progress bar, a toolbar of text buttons, a grid inside a panel, a paging strip with two text
 * boxes, and a background loader. The grid reads rows through a BindingSource pointed at the
 * "Contacts" table of a ContactsDS dataset. Control names and resource keys come from
 * GetResourceString, and ResourceManager.ApplyResources then sets each control's localized layout
 * and text. Every container is suspended, or put in BeginInit, before it is configured and resumed
 * afterwards, so layout runs once at the end.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SolteTro.LR.Dialog
{
    public partial class ContactsFrm : Form
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Each control's Name and its ApplyResources key use the same GetResourceString id,
        /// because ApplyResources looks up entries prefixed by that key; changing one id without
        /// the other leaves the control without its text and layout. The grid's
        /// CurrentCellDirtyStateChanged event is wired to OnGridDataError, and the loadButton,
        /// previousButton and lastButton Click events go to OnContactsChanged, LoadContacts2 and
        /// LoadContacts. The five top-level controls are added from gridPanel to statusStrip, and
        /// that order sets their z-order, which decides the order in which docked controls take
        /// their space.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactsFrm));
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.functionsDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.calculateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.newPersonButton = new System.Windows.Forms.ToolStripButton();
            this.separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.loadButton = new System.Windows.Forms.ToolStripButton();
            this.separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.previousButton = new System.Windows.Forms.ToolStripButton();
            this.separator4 = new System.Windows.Forms.ToolStripSeparator();
            this.nextButton = new System.Windows.Forms.ToolStripButton();
            this.separator5 = new System.Windows.Forms.ToolStripSeparator();
            this.lastButton = new System.Windows.Forms.ToolStripButton();
            this.separator6 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteButton = new System.Windows.Forms.ToolStripButton();
            this.separator7 = new System.Windows.Forms.ToolStripSeparator();
            this.saveButton = new System.Windows.Forms.ToolStripButton();
            this.separator8 = new System.Windows.Forms.ToolStripSeparator();
            this.undoButton = new System.Windows.Forms.ToolStripButton();
            this.separator9 = new System.Windows.Forms.ToolStripSeparator();
            this.sendMailButton = new System.Windows.Forms.ToolStripButton();
            this.separator10 = new System.Windows.Forms.ToolStripSeparator();
            this.forwardButton = new System.Windows.Forms.ToolStripButton();
            this.separator11 = new System.Windows.Forms.ToolStripSeparator();
            this.helpButton = new System.Windows.Forms.ToolStripButton();
            this.separator12 = new System.Windows.Forms.ToolStripSeparator();
            this.exitButton = new System.Windows.Forms.ToolStripButton();
            this.pollButton = new System.Windows.Forms.ToolStripButton();
            this.contactsGrid = new System.Windows.Forms.DataGridView();
            this.selectColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.flagColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.gridColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.postalCodeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cityColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.countryColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contactNoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.operationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mailStatusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.companyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.firstnameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.surnameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.titleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.departmentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.emailColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.directPhoneColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mobilePhoneColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.address1Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.address2Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contactsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.contactsData = new SolteTro.LR.DS.ContactsDS();
            this.pagingStrip = new System.Windows.Forms.ToolStrip();
            this.pagingSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.pageLabel = new System.Windows.Forms.ToolStripLabel();
            this.pageTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.pagingSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.countLabel = new System.Windows.Forms.ToolStripLabel();
            this.pagingSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.countTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.loadWorker = new System.ComponentModel.BackgroundWorker();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.searchPanel = new System.Windows.Forms.Panel();
            this.infoLabel = new System.Windows.Forms.Label();
            this.gridPanel = new System.Windows.Forms.Panel();
            this.legacyColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.legacyColumn32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contactsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactsData)).BeginInit();
            this.pagingStrip.SuspendLayout();
            this.searchPanel.SuspendLayout();
            this.gridPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.AccessibleDescription = null;
            this.statusStrip.AccessibleName = null;
            resources.ApplyResources(this.statusStrip, GetResourceString(56856));
            this.statusStrip.BackgroundImage = null;
            this.statusStrip.Font = null;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.progressBar});
            this.statusStrip.Name = GetResourceString(56856);
            this.statusStrip.SizingGrip = false;
            // 
            // statusLabel
            // 
            this.statusLabel.AccessibleDescription = null;
            this.statusLabel.AccessibleName = null;
            resources.ApplyResources(this.statusLabel, GetResourceString(56884));
            this.statusLabel.BackgroundImage = null;
            this.statusLabel.Name = GetResourceString(56884);
            this.statusLabel.Spring = true;
            // 
            // progressBar
            // 
            this.progressBar.AccessibleDescription = null;
            this.progressBar.AccessibleName = null;
            resources.ApplyResources(this.progressBar, GetResourceString(56930));
            this.progressBar.Name = GetResourceString(56930);
            // 
            // toolStrip
            // 
            this.toolStrip.AccessibleDescription = null;
            this.toolStrip.AccessibleName = null;
            resources.ApplyResources(this.toolStrip, GetResourceString(4814));
            this.toolStrip.BackgroundImage = null;
            this.toolStrip.Font = null;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.functionsDropDown,
            this.separator1,
            this.newPersonButton,
            this.separator2,
            this.loadButton,
            this.separator3,
            this.previousButton,
            this.separator4,
            this.nextButton,
            this.separator5,
            this.lastButton,
            this.separator6,
            this.deleteButton,
            this.separator7,
            this.saveButton,
            this.separator8,
            this.undoButton,
            this.separator9,
            this.sendMailButton,
            this.separator10,
            this.forwardButton,
            this.separator11,
            this.helpButton,
            this.separator12,
            this.exitButton,
            this.pollButton});
            this.toolStrip.Name = GetResourceString(4814);
            // 
            // functionsDropDown
            // 
            this.functionsDropDown.AccessibleDescription = null;
            this.functionsDropDown.AccessibleName = null;
            resources.ApplyResources(this.functionsDropDown, GetResourceString(237552));
            this.functionsDropDown.BackgroundImage = null;
            this.functionsDropDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.functionsDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.calculateMenuItem});
            this.functionsDropDown.Name = GetResourceString(237552);
            // 
            // calculateMenuItem
            // 
            this.calculateMenuItem.AccessibleDescription = null;
            this.calculateMenuItem.AccessibleName = null;
            resources.ApplyResources(this.calculateMenuItem, GetResourceString(237588));
            this.calculateMenuItem.BackgroundImage = null;
            this.calculateMenuItem.Name = GetResourceString(237588);
            this.calculateMenuItem.ShortcutKeyDisplayString = null;
            this.calculateMenuItem.Click += new System.EventHandler(this.OnCalculateClick);
            // 
            // separator1
            // 
            this.separator1.AccessibleDescription = null;
            this.separator1.AccessibleName = null;
            resources.ApplyResources(this.separator1, GetResourceString(186758));
            this.separator1.Name = GetResourceString(186758);
            // 
            // newPersonButton
            // 
            this.newPersonButton.AccessibleDescription = null;
            this.newPersonButton.AccessibleName = null;
            resources.ApplyResources(this.newPersonButton, GetResourceString(237644));
            this.newPersonButton.BackgroundImage = null;
            this.newPersonButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.newPersonButton.Name = GetResourceString(237644);
            this.newPersonButton.Click += new System.EventHandler(this.OnComposeClick);
            // 
            // separator2
            // 
            this.separator2.AccessibleDescription = null;
            this.separator2.AccessibleName = null;
            resources.ApplyResources(this.separator2, GetResourceString(186802));
            this.separator2.Name = GetResourceString(186802);
            // 
            // loadButton
            // 
            this.loadButton.AccessibleDescription = null;
            this.loadButton.AccessibleName = null;
            resources.ApplyResources(this.loadButton, GetResourceString(237678));
            this.loadButton.BackgroundImage = null;
            this.loadButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.loadButton.Name = GetResourceString(237678);
            this.loadButton.Click += new System.EventHandler(this.OnContactsChanged);
            // 
            // separator3
            // 
            this.separator3.AccessibleDescription = null;
            this.separator3.AccessibleName = null;
            resources.ApplyResources(this.separator3, GetResourceString(207278));
            this.separator3.Name = GetResourceString(207278);
            // 
            // previousButton
            // 
            this.previousButton.AccessibleDescription = null;
            this.previousButton.AccessibleName = null;
            resources.ApplyResources(this.previousButton, GetResourceString(237716));
            this.previousButton.BackgroundImage = null;
            this.previousButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.previousButton.Name = GetResourceString(237716);
            this.previousButton.Click += new System.EventHandler(this.LoadContacts2);
            // 
            // separator4
            // 
            this.separator4.AccessibleDescription = null;
            this.separator4.AccessibleName = null;
            resources.ApplyResources(this.separator4, GetResourceString(207680));
            this.separator4.Name = GetResourceString(207680);
            // 
            // nextButton
            // 
            this.nextButton.AccessibleDescription = null;
            this.nextButton.AccessibleName = null;
            resources.ApplyResources(this.nextButton, GetResourceString(69662));
            this.nextButton.BackgroundImage = null;
            this.nextButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.nextButton.Name = GetResourceString(69662);
            this.nextButton.Click += new System.EventHandler(this.OnNextClick);
            // 
            // separator5
            // 
            this.separator5.AccessibleDescription = null;
            this.separator5.AccessibleName = null;
            resources.ApplyResources(this.separator5, GetResourceString(207738));
            this.separator5.Name = GetResourceString(207738);
            // 
            // lastButton
            // 
            this.lastButton.AccessibleDescription = null;
            this.lastButton.AccessibleName = null;
            resources.ApplyResources(this.lastButton, GetResourceString(237764));
            this.lastButton.BackgroundImage = null;
            this.lastButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lastButton.Name = GetResourceString(237764);
            this.lastButton.Click += new System.EventHandler(this.LoadContacts);
            // 
            // separator6
            // 
            this.separator6.AccessibleDescription = null;
            this.separator6.AccessibleName = null;
            resources.ApplyResources(this.separator6, GetResourceString(5030));
            this.separator6.Name = GetResourceString(5030);
            // 
            // deleteButton
            // 
            this.deleteButton.AccessibleDescription = null;
            this.deleteButton.AccessibleName = null;
            resources.ApplyResources(this.deleteButton, GetResourceString(237796));
            this.deleteButton.BackgroundImage = null;
            this.deleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.deleteButton.Name = GetResourceString(237796);
            this.deleteButton.Click += new System.EventHandler(this.ConfirmAndRefresh);
            // 
            // separator7
            // 
            this.separator7.AccessibleDescription = null;
            this.separator7.AccessibleName = null;
            resources.ApplyResources(this.separator7, GetResourceString(4138));
            this.separator7.Name = GetResourceString(4138);
            // 
            // saveButton
            // 
            this.saveButton.AccessibleDescription = null;
            this.saveButton.AccessibleName = null;
            resources.ApplyResources(this.saveButton, GetResourceString(237832));
            this.saveButton.BackgroundImage = null;
            this.saveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.saveButton.Name = GetResourceString(237832);
            this.saveButton.Click += new System.EventHandler(this.RunSearch);
            // 
            // separator8
            // 
            this.separator8.AccessibleDescription = null;
            this.separator8.AccessibleName = null;
            resources.ApplyResources(this.separator8, GetResourceString(8506));
            this.separator8.Name = GetResourceString(8506);
            // 
            // undoButton
            // 
            this.undoButton.AccessibleDescription = null;
            this.undoButton.AccessibleName = null;
            resources.ApplyResources(this.undoButton, GetResourceString(237868));
            this.undoButton.BackgroundImage = null;
            this.undoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.undoButton.Name = GetResourceString(237868);
            this.undoButton.Click += new System.EventHandler(this.OnUndoClick);
            // 
            // separator9
            // 
            this.separator9.AccessibleDescription = null;
            this.separator9.AccessibleName = null;
            resources.ApplyResources(this.separator9, GetResourceString(207414));
            this.separator9.Name = GetResourceString(207414);
            // 
            // sendMailButton
            // 
            this.sendMailButton.AccessibleDescription = null;
            this.sendMailButton.AccessibleName = null;
            resources.ApplyResources(this.sendMailButton, GetResourceString(68998));
            this.sendMailButton.BackgroundImage = null;
            this.sendMailButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sendMailButton.Name = GetResourceString(68998);
            this.sendMailButton.Click += new System.EventHandler(this.SendNotesToRows);
            // 
            // separator10
            // 
            this.separator10.AccessibleDescription = null;
            this.separator10.AccessibleName = null;
            resources.ApplyResources(this.separator10, GetResourceString(11284));
            this.separator10.Name = GetResourceString(11284);
            // 
            // forwardButton
            // 
            this.forwardButton.AccessibleDescription = null;
            this.forwardButton.AccessibleName = null;
            resources.ApplyResources(this.forwardButton, GetResourceString(237900));
            this.forwardButton.BackgroundImage = null;
            this.forwardButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.forwardButton.Name = GetResourceString(237900);
            this.forwardButton.Click += new System.EventHandler(this.OnForwardClick);
            // 
            // separator11
            // 
            this.separator11.AccessibleDescription = null;
            this.separator11.AccessibleName = null;
            resources.ApplyResources(this.separator11, GetResourceString(207544));
            this.separator11.Name = GetResourceString(207544);
            // 
            // helpButton
            // 
            this.helpButton.AccessibleDescription = null;
            this.helpButton.AccessibleName = null;
            resources.ApplyResources(this.helpButton, GetResourceString(237952));
            this.helpButton.BackgroundImage = null;
            this.helpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.helpButton.Name = GetResourceString(237952);
            this.helpButton.Click += new System.EventHandler(this.OnHelpClick);
            // 
            // separator12
            // 
            this.separator12.AccessibleDescription = null;
            this.separator12.AccessibleName = null;
            resources.ApplyResources(this.separator12, GetResourceString(207502));
            this.separator12.Name = GetResourceString(207502);
            // 
            // exitButton
            // 
            this.exitButton.AccessibleDescription = null;
            this.exitButton.AccessibleName = null;
            resources.ApplyResources(this.exitButton, GetResourceString(237996));
            this.exitButton.BackgroundImage = null;
            this.exitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.exitButton.Name = GetResourceString(237996);
            this.exitButton.Click += new System.EventHandler(this.OnExitClick);
            // 
            // pollButton
            // 
            this.pollButton.AccessibleDescription = null;
            this.pollButton.AccessibleName = null;
            resources.ApplyResources(this.pollButton, GetResourceString(238020));
            this.pollButton.BackgroundImage = null;
            this.pollButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pollButton.Name = GetResourceString(238020);
            this.pollButton.Click += new System.EventHandler(this.PollLoadWorker);
            // 
            // contactsGrid
            // 
            this.contactsGrid.AccessibleDescription = null;
            this.contactsGrid.AccessibleName = null;
            this.contactsGrid.AllowUserToAddRows = false;
            this.contactsGrid.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.contactsGrid, GetResourceString(64992));
            this.contactsGrid.AutoGenerateColumns = false;
            this.contactsGrid.BackgroundImage = null;
            this.contactsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.contactsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selectColumn,
            this.flagColumn,
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn12,
            this.gridColumn13,
            this.gridColumn14,
            this.postalCodeColumn,
            this.cityColumn,
            this.countryColumn,
            this.contactNoColumn,
            this.operationColumn,
            this.mailStatusColumn,
            this.companyColumn,
            this.firstnameColumn,
            this.surnameColumn,
            this.titleColumn,
            this.departmentColumn,
            this.gridColumn15,
            this.gridColumn16,
            this.emailColumn,
            this.directPhoneColumn,
            this.mobilePhoneColumn,
            this.address1Column,
            this.address2Column});
            this.contactsGrid.DataSource = this.contactsBindingSource;
            this.contactsGrid.Font = null;
            this.contactsGrid.Name = GetResourceString(64992);
            this.contactsGrid.RowTemplate.Height = 25;
            this.contactsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.contactsGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnGridCellFormatting);
            this.contactsGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.OnGridDataError);
            this.contactsGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellClick);
            // 
            // selectColumn
            // 
            this.selectColumn.DataPropertyName = GetResourceString(238056);
            this.selectColumn.FalseValue = GetResourceString(238074);
            resources.ApplyResources(this.selectColumn, GetResourceString(238088));
            this.selectColumn.Name = GetResourceString(238088);
            this.selectColumn.TrueValue = GetResourceString(238122);
            // 
            // flagColumn
            // 
            resources.ApplyResources(this.flagColumn, GetResourceString(238134));
            this.flagColumn.Name = GetResourceString(238134);
            this.flagColumn.ReadOnly = true;
            // 
            // gridColumn1
            // 
            this.gridColumn1.DataPropertyName = GetResourceString(14698);
            resources.ApplyResources(this.gridColumn1, GetResourceString(63766));
            this.gridColumn1.Name = GetResourceString(63766);
            this.gridColumn1.ReadOnly = true;
            // 
            // gridColumn2
            // 
            this.gridColumn2.DataPropertyName = GetResourceString(238172);
            resources.ApplyResources(this.gridColumn2, GetResourceString(238186));
            this.gridColumn2.Name = GetResourceString(238186);
            this.gridColumn2.ReadOnly = true;
            // 
            // gridColumn3
            // 
            this.gridColumn3.DataPropertyName = GetResourceString(16516);
            resources.ApplyResources(this.gridColumn3, GetResourceString(238250));
            this.gridColumn3.Name = GetResourceString(238250);
            this.gridColumn3.ReadOnly = true;
            // 
            // gridColumn4
            // 
            this.gridColumn4.DataPropertyName = GetResourceString(238320);
            resources.ApplyResources(this.gridColumn4, GetResourceString(238330));
            this.gridColumn4.Name = GetResourceString(238330);
            this.gridColumn4.ReadOnly = true;
            // 
            // gridColumn5
            // 
            this.gridColumn5.DataPropertyName = GetResourceString(29076);
            resources.ApplyResources(this.gridColumn5, GetResourceString(238390));
            this.gridColumn5.Name = GetResourceString(238390);
            this.gridColumn5.ReadOnly = true;
            // 
            // gridColumn6
            // 
            this.gridColumn6.DataPropertyName = GetResourceString(217148);
            resources.ApplyResources(this.gridColumn6, GetResourceString(238450));
            this.gridColumn6.Name = GetResourceString(238450);
            this.gridColumn6.ReadOnly = true;
            // 
            // gridColumn7
            // 
            this.gridColumn7.DataPropertyName = GetResourceString(29058);
            resources.ApplyResources(this.gridColumn7, GetResourceString(238516));
            this.gridColumn7.Name = GetResourceString(238516);
            this.gridColumn7.ReadOnly = true;
            // 
            // gridColumn8
            // 
            this.gridColumn8.DataPropertyName = GetResourceString(238584);
            resources.ApplyResources(this.gridColumn8, GetResourceString(238602));
            this.gridColumn8.Name = GetResourceString(238602);
            this.gridColumn8.ReadOnly = true;
            // 
            // gridColumn9
            // 
            this.gridColumn9.DataPropertyName = GetResourceString(15248);
            resources.ApplyResources(this.gridColumn9, GetResourceString(228568));
            this.gridColumn9.Name = GetResourceString(228568);
            this.gridColumn9.ReadOnly = true;
            // 
            // gridColumn10
            // 
            this.gridColumn10.DataPropertyName = GetResourceString(238670);
            resources.ApplyResources(this.gridColumn10, GetResourceString(238680));
            this.gridColumn10.Name = GetResourceString(238680);
            this.gridColumn10.ReadOnly = true;
            // 
            // gridColumn11
            // 
            this.gridColumn11.DataPropertyName = GetResourceString(34556);
            resources.ApplyResources(this.gridColumn11, GetResourceString(228750));
            this.gridColumn11.Name = GetResourceString(228750);
            this.gridColumn11.ReadOnly = true;
            // 
            // gridColumn12
            // 
            this.gridColumn12.DataPropertyName = GetResourceString(238740);
            resources.ApplyResources(this.gridColumn12, GetResourceString(238754));
            this.gridColumn12.Name = GetResourceString(238754);
            this.gridColumn12.ReadOnly = true;
            // 
            // gridColumn13
            // 
            this.gridColumn13.DataPropertyName = GetResourceString(238818);
            resources.ApplyResources(this.gridColumn13, GetResourceString(238828));
            this.gridColumn13.Name = GetResourceString(238828);
            this.gridColumn13.ReadOnly = true;
            // 
            // gridColumn14
            // 
            this.gridColumn14.DataPropertyName = GetResourceString(238888);
            resources.ApplyResources(this.gridColumn14, GetResourceString(238898));
            this.gridColumn14.Name = GetResourceString(238898);
            this.gridColumn14.ReadOnly = true;
            // 
            // postalCodeColumn
            // 
            this.postalCodeColumn.DataPropertyName = "PostalCode";
            resources.ApplyResources(this.postalCodeColumn, GetResourceString(238958));
            this.postalCodeColumn.Name = GetResourceString(238958);
            this.postalCodeColumn.ReadOnly = true;
            // 
            // cityColumn
            // 
            this.cityColumn.DataPropertyName = "City";
            resources.ApplyResources(this.cityColumn, GetResourceString(239058));
            this.cityColumn.Name = GetResourceString(239058);
            this.cityColumn.ReadOnly = true;
            // 
            // countryColumn
            // 
            this.countryColumn.DataPropertyName = "Country";
            resources.ApplyResources(this.countryColumn, GetResourceString(228940));
            this.countryColumn.Name = GetResourceString(228940);
            this.countryColumn.ReadOnly = true;
            // 
            // contactNoColumn
            // 
            this.contactNoColumn.DataPropertyName = "ContactNo";
            resources.ApplyResources(this.contactNoColumn, GetResourceString(239134));
            this.contactNoColumn.Name = GetResourceString(239134);
            this.contactNoColumn.ReadOnly = true;
            // 
            // operationColumn
            // 
            this.operationColumn.DataPropertyName = "Operation";
            resources.ApplyResources(this.operationColumn, GetResourceString(239204));
            this.operationColumn.Name = GetResourceString(239204);
            this.operationColumn.ReadOnly = true;
            // 
            // mailStatusColumn
            // 
            this.mailStatusColumn.DataPropertyName = "MailStatus";
            resources.ApplyResources(this.mailStatusColumn, GetResourceString(239268));
            this.mailStatusColumn.Name = GetResourceString(239268);
            this.mailStatusColumn.ReadOnly = true;
            // 
            // companyColumn
            // 
            this.companyColumn.DataPropertyName = "Company";
            resources.ApplyResources(this.companyColumn, GetResourceString(239346));
            this.companyColumn.Name = GetResourceString(239346);
            this.companyColumn.ReadOnly = true;
            // 
            // firstnameColumn
            // 
            this.firstnameColumn.DataPropertyName = "Firstname";
            resources.ApplyResources(this.firstnameColumn, GetResourceString(239424));
            this.firstnameColumn.Name = GetResourceString(239424);
            this.firstnameColumn.ReadOnly = true;
            // 
            // surnameColumn
            // 
            this.surnameColumn.DataPropertyName = "Surname";
            resources.ApplyResources(this.surnameColumn, GetResourceString(239502));
            this.surnameColumn.Name = GetResourceString(239502);
            this.surnameColumn.ReadOnly = true;
            // 
            // titleColumn
            // 
            this.titleColumn.DataPropertyName = "Title";
            resources.ApplyResources(this.titleColumn, GetResourceString(239578));
            this.titleColumn.Name = GetResourceString(239578);
            this.titleColumn.ReadOnly = true;
            // 
            // departmentColumn
            // 
            this.departmentColumn.DataPropertyName = "Department";
            resources.ApplyResources(this.departmentColumn, GetResourceString(239650));
            this.departmentColumn.Name = GetResourceString(239650);
            this.departmentColumn.ReadOnly = true;
            // 
            // gridColumn15
            // 
            this.gridColumn15.DataPropertyName = GetResourceString(16222);
            resources.ApplyResources(this.gridColumn15, GetResourceString(228626));
            this.gridColumn15.Name = GetResourceString(228626);
            this.gridColumn15.ReadOnly = true;
            // 
            // gridColumn16
            // 
            this.gridColumn16.DataPropertyName = GetResourceString(239710);
            resources.ApplyResources(this.gridColumn16, GetResourceString(239730));
            this.gridColumn16.Name = GetResourceString(239730);
            this.gridColumn16.ReadOnly = true;
            // 
            // emailColumn
            // 
            this.emailColumn.DataPropertyName = "EMail";
            resources.ApplyResources(this.emailColumn, GetResourceString(239800));
            this.emailColumn.Name = GetResourceString(239800);
            this.emailColumn.ReadOnly = true;
            // 
            // directPhoneColumn
            // 
            this.directPhoneColumn.DataPropertyName = "DirectPhone";
            resources.ApplyResources(this.directPhoneColumn, GetResourceString(239870));
            this.directPhoneColumn.Name = GetResourceString(239870);
            this.directPhoneColumn.ReadOnly = true;
            // 
            // mobilePhoneColumn
            // 
            this.mobilePhoneColumn.DataPropertyName = "MobilePhone";
            resources.ApplyResources(this.mobilePhoneColumn, GetResourceString(239940));
            this.mobilePhoneColumn.Name = GetResourceString(239940);
            // 
            // address1Column
            // 
            this.address1Column.DataPropertyName = "Address1";
            resources.ApplyResources(this.address1Column, GetResourceString(240010));
            this.address1Column.Name = GetResourceString(240010);
            // 
            // address2Column
            // 
            this.address2Column.DataPropertyName = "Address2";
            resources.ApplyResources(this.address2Column, GetResourceString(240080));
            this.address2Column.Name = GetResourceString(240080);
            // 
            // contactsBindingSource
            // 
            this.contactsBindingSource.DataMember = "Contacts";
            this.contactsBindingSource.DataSource = this.contactsData;
            this.contactsBindingSource.CurrentChanged += new System.EventHandler(this.OnContactsCurrentChanged);
            // 
            // contactsData
            // 
            this.contactsData.DataSetName = GetResourceString(145452);
            this.contactsData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // pagingStrip
            // 
            this.pagingStrip.AccessibleDescription = null;
            this.pagingStrip.AccessibleName = null;
            resources.ApplyResources(this.pagingStrip, GetResourceString(64498));
            this.pagingStrip.BackgroundImage = null;
            this.pagingStrip.Font = null;
            this.pagingStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.pagingStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pagingSeparator1,
            this.pageLabel,
            this.pageTextBox,
            this.pagingSeparator2,
            this.countLabel,
            this.pagingSeparator3,
            this.countTextBox});
            this.pagingStrip.Name = GetResourceString(64498);
            // 
            // pagingSeparator1
            // 
            this.pagingSeparator1.AccessibleDescription = null;
            this.pagingSeparator1.AccessibleName = null;
            resources.ApplyResources(this.pagingSeparator1, GetResourceString(11172));
            this.pagingSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.pagingSeparator1.Name = GetResourceString(11172);
            // 
            // pageLabel
            // 
            this.pageLabel.AccessibleDescription = null;
            this.pageLabel.AccessibleName = null;
            resources.ApplyResources(this.pageLabel, GetResourceString(10942));
            this.pageLabel.BackgroundImage = null;
            this.pageLabel.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.pageLabel.Name = GetResourceString(10942);
            // 
            // pageTextBox
            // 
            this.pageTextBox.AccessibleDescription = null;
            this.pageTextBox.AccessibleName = null;
            resources.ApplyResources(this.pageTextBox, GetResourceString(60216));
            this.pageTextBox.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pageTextBox.Name = GetResourceString(60216);
            this.pageTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnFormClosing);
            this.pageTextBox.Validated += new System.EventHandler(this.OnFilterChanged);
            // 
            // pagingSeparator2
            // 
            this.pagingSeparator2.AccessibleDescription = null;
            this.pagingSeparator2.AccessibleName = null;
            resources.ApplyResources(this.pagingSeparator2, GetResourceString(9962));
            this.pagingSeparator2.Name = GetResourceString(9962);
            // 
            // countLabel
            // 
            this.countLabel.AccessibleDescription = null;
            this.countLabel.AccessibleName = null;
            resources.ApplyResources(this.countLabel, GetResourceString(7846));
            this.countLabel.BackgroundImage = null;
            this.countLabel.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.countLabel.Name = GetResourceString(7846);
            // 
            // pagingSeparator3
            // 
            this.pagingSeparator3.AccessibleDescription = null;
            this.pagingSeparator3.AccessibleName = null;
            resources.ApplyResources(this.pagingSeparator3, GetResourceString(11060));
            this.pagingSeparator3.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.pagingSeparator3.Name = GetResourceString(11060);
            // 
            // countTextBox
            // 
            this.countTextBox.AccessibleDescription = null;
            this.countTextBox.AccessibleName = null;
            resources.ApplyResources(this.countTextBox, GetResourceString(4794));
            this.countTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.countTextBox.Name = GetResourceString(4794);
            this.countTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateInputs);
            // 
            // loadWorker
            // 
            this.loadWorker.WorkerSupportsCancellation = true;
            this.loadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RunBackgroundJob);
            this.loadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnWorkerCompleted);
            // 
            // searchPanel
            // 
            this.searchPanel.AccessibleDescription = null;
            this.searchPanel.AccessibleName = null;
            resources.ApplyResources(this.searchPanel, GetResourceString(10326));
            this.searchPanel.BackgroundImage = null;
            this.searchPanel.Controls.Add(this.infoLabel);
            this.searchPanel.Font = null;
            this.searchPanel.Name = GetResourceString(10326);
            // 
            // infoLabel
            // 
            this.infoLabel.AccessibleDescription = null;
            this.infoLabel.AccessibleName = null;
            resources.ApplyResources(this.infoLabel, GetResourceString(7738));
            this.infoLabel.Font = null;
            this.infoLabel.ForeColor = GetInfoLabelForeColor();
            this.infoLabel.Name = GetResourceString(7738);
            // 
            // gridPanel
            // 
            this.gridPanel.AccessibleDescription = null;
            this.gridPanel.AccessibleName = null;
            resources.ApplyResources(this.gridPanel, GetResourceString(64708));
            this.gridPanel.BackgroundImage = null;
            this.gridPanel.Controls.Add(this.contactsGrid);
            this.gridPanel.Font = null;
            this.gridPanel.Name = GetResourceString(64708);
            // 
            // legacyColumn1
            // 
            this.legacyColumn1.DataPropertyName = GetResourceString(14698);
            resources.ApplyResources(this.legacyColumn1, GetResourceString(240164));
            this.legacyColumn1.Name = GetResourceString(240164);
            // 
            // legacyColumn2
            // 
            this.legacyColumn2.DataPropertyName = GetResourceString(16222);
            resources.ApplyResources(this.legacyColumn2, GetResourceString(240224));
            this.legacyColumn2.Name = GetResourceString(240224);
            // 
            // legacyColumn3
            // 
            this.legacyColumn3.DataPropertyName = GetResourceString(238172);
            resources.ApplyResources(this.legacyColumn3, GetResourceString(240286));
            this.legacyColumn3.Name = GetResourceString(240286);
            // 
            // legacyColumn4
            // 
            this.legacyColumn4.DataPropertyName = GetResourceString(238320);
            resources.ApplyResources(this.legacyColumn4, GetResourceString(240352));
            this.legacyColumn4.Name = GetResourceString(240352);
            // 
            // legacyColumn5
            // 
            this.legacyColumn5.DataPropertyName = GetResourceString(34556);
            resources.ApplyResources(this.legacyColumn5, GetResourceString(240414));
            this.legacyColumn5.Name = GetResourceString(240414);
            // 
            // legacyColumn6
            // 
            this.legacyColumn6.DataPropertyName = GetResourceString(238740);
            resources.ApplyResources(this.legacyColumn6, GetResourceString(240476));
            this.legacyColumn6.Name = GetResourceString(240476);
            // 
            // legacyColumn7
            // 
            this.legacyColumn7.DataPropertyName = GetResourceString(238818);
            resources.ApplyResources(this.legacyColumn7, GetResourceString(240542));
            this.legacyColumn7.Name = GetResourceString(240542);
            // 
            // legacyColumn8
            // 
            this.legacyColumn8.DataPropertyName = GetResourceString(238888);
            resources.ApplyResources(this.legacyColumn8, GetResourceString(240604));
            this.legacyColumn8.Name = GetResourceString(240604);
            // 
            // legacyColumn9
            // 
            this.legacyColumn9.DataPropertyName = "Department";
            resources.ApplyResources(this.legacyColumn9, GetResourceString(240666));
            this.legacyColumn9.Name = GetResourceString(240666);
            // 
            // legacyColumn10
            // 
            this.legacyColumn10.DataPropertyName = GetResourceString(29076);
            resources.ApplyResources(this.legacyColumn10, GetResourceString(240728));
            this.legacyColumn10.Name = GetResourceString(240728);
            // 
            // legacyColumn11
            // 
            this.legacyColumn11.DataPropertyName = GetResourceString(217148);
            resources.ApplyResources(this.legacyColumn11, GetResourceString(240790));
            this.legacyColumn11.Name = GetResourceString(240790);
            // 
            // legacyColumn12
            // 
            this.legacyColumn12.DataPropertyName = GetResourceString(29058);
            resources.ApplyResources(this.legacyColumn12, GetResourceString(240858));
            this.legacyColumn12.Name = GetResourceString(240858);
            // 
            // legacyColumn13
            // 
            this.legacyColumn13.DataPropertyName = GetResourceString(238584);
            resources.ApplyResources(this.legacyColumn13, GetResourceString(240928));
            this.legacyColumn13.Name = GetResourceString(240928);
            // 
            // legacyColumn14
            // 
            this.legacyColumn14.DataPropertyName = "ContactNo";
            resources.ApplyResources(this.legacyColumn14, GetResourceString(240998));
            this.legacyColumn14.Name = GetResourceString(240998);
            // 
            // legacyColumn15
            // 
            this.legacyColumn15.DataPropertyName = "Operation";
            resources.ApplyResources(this.legacyColumn15, GetResourceString(241070));
            this.legacyColumn15.Name = GetResourceString(241070);
            // 
            // legacyColumn16
            // 
            this.legacyColumn16.DataPropertyName = "MailStatus";
            resources.ApplyResources(this.legacyColumn16, GetResourceString(241136));
            this.legacyColumn16.Name = GetResourceString(241136);
            // 
            // legacyColumn17
            // 
            this.legacyColumn17.DataPropertyName = "Company";
            resources.ApplyResources(this.legacyColumn17, GetResourceString(241216));
            this.legacyColumn17.Name = GetResourceString(241216);
            // 
            // legacyColumn18
            // 
            this.legacyColumn18.DataPropertyName = "Title";
            resources.ApplyResources(this.legacyColumn18, GetResourceString(241282));
            this.legacyColumn18.Name = GetResourceString(241282);
            // 
            // legacyColumn19
            // 
            this.legacyColumn19.DataPropertyName = GetResourceString(16516);
            resources.ApplyResources(this.legacyColumn19, GetResourceString(241346));
            this.legacyColumn19.Name = GetResourceString(241346);
            // 
            // legacyColumn20
            // 
            this.legacyColumn20.DataPropertyName = GetResourceString(239710);
            resources.ApplyResources(this.legacyColumn20, GetResourceString(241418));
            this.legacyColumn20.Name = GetResourceString(241418);
            // 
            // legacyColumn21
            // 
            this.legacyColumn21.DataPropertyName = "EMail";
            resources.ApplyResources(this.legacyColumn21, GetResourceString(241490));
            this.legacyColumn21.Name = GetResourceString(241490);
            // 
            // legacyColumn22
            // 
            this.legacyColumn22.DataPropertyName = "DirectPhone";
            resources.ApplyResources(this.legacyColumn22, GetResourceString(241552));
            this.legacyColumn22.Name = GetResourceString(241552);
            // 
            // legacyColumn23
            // 
            this.legacyColumn23.DataPropertyName = "MobilePhone";
            resources.ApplyResources(this.legacyColumn23, GetResourceString(241614));
            this.legacyColumn23.Name = GetResourceString(241614);
            // 
            // legacyColumn24
            // 
            this.legacyColumn24.DataPropertyName = "Address1";
            resources.ApplyResources(this.legacyColumn24, GetResourceString(241676));
            this.legacyColumn24.Name = GetResourceString(241676);
            // 
            // legacyColumn25
            // 
            this.legacyColumn25.DataPropertyName = "Country";
            resources.ApplyResources(this.legacyColumn25, GetResourceString(241738));
            this.legacyColumn25.Name = GetResourceString(241738);
            // 
            // legacyColumn26
            // 
            this.legacyColumn26.DataPropertyName = "PostalCode";
            resources.ApplyResources(this.legacyColumn26, GetResourceString(241804));
            this.legacyColumn26.Name = GetResourceString(241804);
            // 
            // legacyColumn27
            // 
            this.legacyColumn27.DataPropertyName = "Firstname";
            resources.ApplyResources(this.legacyColumn27, GetResourceString(241880));
            this.legacyColumn27.Name = GetResourceString(241880);
            // 
            // legacyColumn28
            // 
            this.legacyColumn28.DataPropertyName = "Surname";
            resources.ApplyResources(this.legacyColumn28, GetResourceString(241946));
            this.legacyColumn28.Name = GetResourceString(241946);
            // 
            // legacyColumn29
            // 
            this.legacyColumn29.DataPropertyName = "City";
            resources.ApplyResources(this.legacyColumn29, GetResourceString(242012));
            this.legacyColumn29.Name = GetResourceString(242012);
            // 
            // legacyColumn30
            // 
            this.legacyColumn30.DataPropertyName = GetResourceString(15248);
            resources.ApplyResources(this.legacyColumn30, GetResourceString(242090));
            this.legacyColumn30.Name = GetResourceString(242090);
            // 
            // legacyColumn31
            // 
            this.legacyColumn31.DataPropertyName = GetResourceString(238670);
            resources.ApplyResources(this.legacyColumn31, GetResourceString(242150));
            this.legacyColumn31.Name = GetResourceString(242150);
            // 
            // legacyColumn32
            // 
            this.legacyColumn32.DataPropertyName = "Address2";
            resources.ApplyResources(this.legacyColumn32, GetResourceString(242212));
            this.legacyColumn32.Name = GetResourceString(242212);
            // 
            // ContactsFrm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, GetResourceString(37108));
            this.BackgroundImage = null;
            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.searchPanel);
            this.Controls.Add(this.pagingStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.Name = GetResourceString(242274);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contactsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactsData)).EndInit();
            this.pagingStrip.ResumeLayout(false);
            this.pagingStrip.PerformLayout();
            this.searchPanel.ResumeLayout(false);
            this.searchPanel.PerformLayout();
            this.gridPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Local vars

        /// <summary>
        /// The BindingSource and the Timer are constructed with this container, so disposing it
        /// also disposes them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripDropDownButton functionsDropDown;
        private System.Windows.Forms.ToolStripMenuItem calculateMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator1;
        private System.Windows.Forms.ToolStripButton newPersonButton;
        private System.Windows.Forms.ToolStripSeparator separator2;
        private System.Windows.Forms.ToolStripButton loadButton;
        private System.Windows.Forms.ToolStripSeparator separator3;
        private System.Windows.Forms.ToolStripButton previousButton;
        private System.Windows.Forms.ToolStripSeparator separator4;
        private System.Windows.Forms.ToolStripButton nextButton;
        private System.Windows.Forms.ToolStripSeparator separator5;
        private System.Windows.Forms.ToolStripButton lastButton;
        private System.Windows.Forms.ToolStripSeparator separator6;
        private System.Windows.Forms.ToolStripButton deleteButton;
        private System.Windows.Forms.ToolStripSeparator separator7;
        private System.Windows.Forms.ToolStripButton saveButton;
        private System.Windows.Forms.ToolStripSeparator separator8;
        private System.Windows.Forms.ToolStripButton undoButton;
        private System.Windows.Forms.ToolStripSeparator separator9;
        private System.Windows.Forms.ToolStripButton sendMailButton;
        private System.Windows.Forms.ToolStripSeparator separator10;
        private System.Windows.Forms.ToolStripButton forwardButton;
        private System.Windows.Forms.ToolStripSeparator separator11;
        private System.Windows.Forms.ToolStripButton helpButton;
        private System.Windows.Forms.ToolStripSeparator separator12;
        private System.Windows.Forms.ToolStripButton exitButton;
        private System.Windows.Forms.ToolStripButton pollButton;
        /// <summary>
        /// AutoGenerateColumns is false, so only the 34 columns passed to AddRange appear, each
        /// bound by its DataPropertyName. Users cannot add or delete rows, and a click selects the
        /// whole row.
        /// </summary>
        private System.Windows.Forms.DataGridView contactsGrid;
        /// <summary>
        /// Bound to a data property, with TrueValue and FalseValue set to resource strings. Ticking
        /// the box therefore writes one of those strings into the row, not a bool.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn selectColumn;
        /// <summary>
        /// Has no DataPropertyName and is read-only, so any value it shows must be set from code,
        /// for example in CellFormatting.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn flagColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn postalCodeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn cityColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn countryColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contactNoColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn operationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn mailStatusColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn companyColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn firstnameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn surnameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn titleColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn departmentColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn emailColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn directPhoneColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn mobilePhoneColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn address1Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn address2Column;
        /// <summary>
        /// Exposes the "Contacts" table of contactsData to the grid. CurrentChanged calls
        /// OnContactsCurrentChanged each time the current row moves, which includes a user
        /// selecting another grid row.
        /// </summary>
        private System.Windows.Forms.BindingSource contactsBindingSource;
        /// <summary>
        /// IncludeSchema keeps the table schema together with the data whenever the dataset is
        /// serialized.
        /// </summary>
        private SolteTro.LR.DS.ContactsDS contactsData;
        private System.Windows.Forms.ToolStrip pagingStrip;
        private System.Windows.Forms.ToolStripSeparator pagingSeparator1;
        private System.Windows.Forms.ToolStripLabel pageLabel;
        /// <summary>
        /// Validating runs OnFormClosing before Validated runs OnFilterChanged. If the Validating
        /// handler sets Cancel, focus stays in the box and OnFilterChanged is skipped.
        /// </summary>
        private System.Windows.Forms.ToolStripTextBox pageTextBox;
        private System.Windows.Forms.ToolStripSeparator pagingSeparator2;
        private System.Windows.Forms.ToolStripLabel countLabel;
        private System.Windows.Forms.ToolStripSeparator pagingSeparator3;
        /// <summary>
        /// Only Validating is wired here, to ValidateInputs, so a new value triggers nothing once
        /// it is accepted.
        /// </summary>
        private System.Windows.Forms.ToolStripTextBox countTextBox;
        /// <summary>
        /// DoWork runs RunBackgroundJob on a thread-pool thread, so that code must not touch
        /// controls directly. OnWorkerCompleted runs back on the UI thread. Cancellation is
        /// enabled, but CancelAsync only sets CancellationPending, and the job has to check that
        /// flag itself.
        /// </summary>
        private System.ComponentModel.BackgroundWorker loadWorker;
        /// <summary>
        /// Only constructed, inside components; no Interval, Tick handler or Enabled value is set
        /// here.
        /// </summary>
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.Panel searchPanel;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.Panel gridPanel;
        /// <summary>
        /// These columns are constructed and given the same DataPropertyName values as the grid's
        /// columns, in a different order. None of them is added to contactsGrid.Columns here.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn17;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn18;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn19;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn20;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn21;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn22;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn23;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn24;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn25;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn26;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn27;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn28;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn29;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn30;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn31;
        private System.Windows.Forms.DataGridViewTextBoxColumn legacyColumn32;

        #endregion

        #endregion
    }
}
