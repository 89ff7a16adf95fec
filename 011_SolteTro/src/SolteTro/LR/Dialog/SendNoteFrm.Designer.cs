namespace SolteTro.LR.Dialog {
	partial class SendNoteFrm {
	#region Windows Form Designer generated code

		/// <summary>
		/// 设计器支持所必需的方法 － 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponents() {
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendNoteFrm));
			splitContainer = new System.Windows.Forms.SplitContainer();
			notesGrid = new System.Windows.Forms.DataGridView();
			noteColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			noteColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			noteColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			noteColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			noteColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			noteColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			noteColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			bindingSource = new System.Windows.Forms.BindingSource(components);
			noteDataSet = new SolteTro.LR.DS.OperatorNoteDS();
			reportBrowser = new MyWebBrowser();
			browserMenu = new BindingControls.ContainerContextMenu(components);
			menuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			menuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			menuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			menuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			menuSeparator = new System.Windows.Forms.ToolStripSeparator();
			menuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			menuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			startLabel = new System.Windows.Forms.Label();
			startPicker = new System.Windows.Forms.DateTimePicker();
			endLabel = new System.Windows.Forms.Label();
			endPicker = new System.Windows.Forms.DateTimePicker();
			reportWorker = new System.ComponentModel.BackgroundWorker();
			statusStrip = new System.Windows.Forms.StatusStrip();
			statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			progressBar = new System.Windows.Forms.ToolStripProgressBar();
			topPanel = new System.Windows.Forms.Panel();
			sendButton = new System.Windows.Forms.Button();
			queryButton = new System.Windows.Forms.Button();
			cancelButton = new System.Windows.Forms.Button();
			delayTimer = new System.Windows.Forms.Timer(components);
			splitContainer.Panel1.SuspendLayout();
			splitContainer.Panel2.SuspendLayout();
			splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(notesGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(noteDataSet)).BeginInit();
			browserMenu.SuspendLayout();
			statusStrip.SuspendLayout();
			topPanel.SuspendLayout();
			SuspendLayout();
			// 
			// splitContainer
			// 
			splitContainer.AccessibleDescription = null;
			splitContainer.AccessibleName = null;
			resources.ApplyResources(splitContainer, "splitContainer");
			splitContainer.BackgroundImage = null;
			splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			splitContainer.Font = null;
			splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			splitContainer.Panel1.AccessibleDescription = null;
			splitContainer.Panel1.AccessibleName = null;
			resources.ApplyResources(splitContainer.Panel1, "splitContainer.Panel1");
			splitContainer.Panel1.BackgroundImage = null;
			splitContainer.Panel1.Controls.Add(notesGrid);
			splitContainer.Panel1.Font = null;
			// 
			// splitContainer.Panel2
			// 
			splitContainer.Panel2.AccessibleDescription = null;
			splitContainer.Panel2.AccessibleName = null;
			resources.ApplyResources(splitContainer.Panel2, "splitContainer.Panel2");
			splitContainer.Panel2.BackgroundImage = null;
			splitContainer.Panel2.Controls.Add(reportBrowser);
			splitContainer.Panel2.Font = null;
			// 
			// notesGrid
			// 
			notesGrid.AccessibleDescription = null;
			notesGrid.AccessibleName = null;
			notesGrid.AllowUserToAddRows = false;
			notesGrid.AllowUserToDeleteRows = false;
			notesGrid.AllowUserToResizeRows = false;
			resources.ApplyResources(notesGrid, "notesGrid");
			notesGrid.AutoGenerateColumns = false;
			notesGrid.BackgroundImage = null;
			notesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
			notesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { noteColumn1, noteColumn2, noteColumn3, noteColumn4, noteColumn5, noteColumn6, noteColumn7 });
			notesGrid.DataSource = bindingSource;
			notesGrid.Font = null;
			notesGrid.MultiSelect = false;
			notesGrid.Name = "notesGrid";
			notesGrid.ReadOnly = true;
			notesGrid.RowHeadersVisible = false;
			notesGrid.RowTemplate.Height = 23;
			notesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			notesGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(OnResultCellMouseDown);
			notesGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(FormatNoteCell);
			notesGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(HandleCellClick);
			// 
			// noteColumn1
			// 
			noteColumn1.DataPropertyName = "Field1";
			resources.ApplyResources(noteColumn1, "noteColumn1");
			noteColumn1.Name = "noteColumn1";
			noteColumn1.ReadOnly = true;
			// 
			// noteColumn2
			// 
			noteColumn2.DataPropertyName = "Field2";
			resources.ApplyResources(noteColumn2, "noteColumn2");
			noteColumn2.Name = "noteColumn2";
			noteColumn2.ReadOnly = true;
			// 
			// noteColumn3
			// 
			noteColumn3.DataPropertyName = "Field3";
			resources.ApplyResources(noteColumn3, "noteColumn3");
			noteColumn3.Name = "noteColumn3";
			noteColumn3.ReadOnly = true;
			// 
			// noteColumn4
			// 
			noteColumn4.DataPropertyName = "Field4";
			resources.ApplyResources(noteColumn4, "noteColumn4");
			noteColumn4.Name = "noteColumn4";
			noteColumn4.ReadOnly = true;
			// 
			// noteColumn5
			// 
			noteColumn5.DataPropertyName = "Field5";
			resources.ApplyResources(noteColumn5, "noteColumn5");
			noteColumn5.Name = "noteColumn5";
			noteColumn5.ReadOnly = true;
			// 
			// noteColumn6
			// 
			noteColumn6.DataPropertyName = "Field6";
			resources.ApplyResources(noteColumn6, "noteColumn6");
			noteColumn6.Name = "noteColumn6";
			noteColumn6.ReadOnly = true;
			// 
			// noteColumn7
			// 
			noteColumn7.DataPropertyName = "Field7";
			resources.ApplyResources(noteColumn7, "noteColumn7");
			noteColumn7.Name = "noteColumn7";
			noteColumn7.ReadOnly = true;
			// 
			// bindingSource
			// 
			bindingSource.DataMember = "OperatorNote";
			bindingSource.DataSource = noteDataSet;
			bindingSource.Sort = "";
			bindingSource.CurrentChanged += new System.EventHandler(BuildNoteReport);
			// 
			// noteDataSet
			// 
			noteDataSet.DataSetName = "OperatorNoteDS";
			noteDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// reportBrowser
			// 
			reportBrowser.AccessibleDescription = null;
			reportBrowser.AccessibleName = null;
			reportBrowser.AllowNavigation = false;
			resources.ApplyResources(reportBrowser, "reportBrowser");
			reportBrowser.ContextMenuStrip = browserMenu;
			reportBrowser.Font = null;
			reportBrowser.IsWebBrowserContextMenuEnabled = false;
			reportBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			reportBrowser.Name = "reportBrowser";
			reportBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(OnReportDocumentCompleted);
			// 
			// browserMenu
			// 
			browserMenu.AccessibleDescription = null;
			browserMenu.AccessibleName = null;
			resources.ApplyResources(browserMenu, "browserMenu");
			browserMenu.BackgroundImage = null;
			browserMenu.Font = null;
			browserMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItem1, menuItem2, menuItem3, menuItem4, menuSeparator, menuItem5, menuItem6 });
			browserMenu.Name = "browserMenu";
			browserMenu.Opening += new System.ComponentModel.CancelEventHandler(OnBrowserMenuOpening);
			// 
			// menuItem1
			// 
			menuItem1.AccessibleDescription = null;
			menuItem1.AccessibleName = null;
			resources.ApplyResources(menuItem1, "menuItem1");
			menuItem1.BackgroundImage = null;
			menuItem1.Name = "menuItem1";
			menuItem1.ShortcutKeyDisplayString = null;
			menuItem1.Click += new System.EventHandler(OnMenuItem1Click);
			// 
			// menuItem2
			// 
			menuItem2.AccessibleDescription = null;
			menuItem2.AccessibleName = null;
			resources.ApplyResources(menuItem2, "menuItem2");
			menuItem2.BackgroundImage = null;
			menuItem2.Name = "menuItem2";
			menuItem2.ShortcutKeyDisplayString = null;
			menuItem2.Click += new System.EventHandler(OnMenuItem2Click);
			// 
			// menuItem3
			// 
			menuItem3.AccessibleDescription = null;
			menuItem3.AccessibleName = null;
			resources.ApplyResources(menuItem3, "menuItem3");
			menuItem3.BackgroundImage = null;
			menuItem3.Name = "menuItem3";
			menuItem3.ShortcutKeyDisplayString = null;
			menuItem3.Click += new System.EventHandler(OnMenuItem3Click);
			// 
			// menuItem4
			// 
			menuItem4.AccessibleDescription = null;
			menuItem4.AccessibleName = null;
			resources.ApplyResources(menuItem4, "menuItem4");
			menuItem4.BackgroundImage = null;
			menuItem4.Name = "menuItem4";
			menuItem4.ShortcutKeyDisplayString = null;
			menuItem4.Click += new System.EventHandler(OnMenuItem4Click);
			// 
			// menuSeparator
			// 
			menuSeparator.AccessibleDescription = null;
			menuSeparator.AccessibleName = null;
			resources.ApplyResources(menuSeparator, "menuSeparator");
			menuSeparator.Name = "menuSeparator";
			// 
			// menuItem5
			// 
			menuItem5.AccessibleDescription = null;
			menuItem5.AccessibleName = null;
			resources.ApplyResources(menuItem5, "menuItem5");
			menuItem5.BackgroundImage = null;
			menuItem5.Name = "menuItem5";
			menuItem5.ShortcutKeyDisplayString = null;
			menuItem5.Click += new System.EventHandler(OnMenuItem5Click);
			// 
			// menuItem6
			// 
			menuItem6.AccessibleDescription = null;
			menuItem6.AccessibleName = null;
			resources.ApplyResources(menuItem6, "menuItem6");
			menuItem6.BackgroundImage = null;
			menuItem6.Name = "menuItem6";
			menuItem6.ShortcutKeyDisplayString = null;
			menuItem6.Click += new System.EventHandler(OnMenuItem6Click);
			// 
			// startLabel
			// 
			startLabel.AccessibleDescription = null;
			startLabel.AccessibleName = null;
			resources.ApplyResources(startLabel, "startLabel");
			startLabel.Font = null;
			startLabel.Name = "startLabel";
			// 
			// startPicker
			// 
			startPicker.AccessibleDescription = null;
			startPicker.AccessibleName = null;
			resources.ApplyResources(startPicker, "startPicker");
			startPicker.BackgroundImage = null;
			startPicker.CalendarFont = null;
			startPicker.Font = null;
			startPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			startPicker.Name = "startPicker";
			// 
			// endLabel
			// 
			endLabel.AccessibleDescription = null;
			endLabel.AccessibleName = null;
			resources.ApplyResources(endLabel, "endLabel");
			endLabel.Font = null;
			endLabel.Name = "endLabel";
			// 
			// endPicker
			// 
			endPicker.AccessibleDescription = null;
			endPicker.AccessibleName = null;
			resources.ApplyResources(endPicker, "endPicker");
			endPicker.BackgroundImage = null;
			endPicker.CalendarFont = null;
			endPicker.Font = null;
			endPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			endPicker.Name = "endPicker";
			// 
			// reportWorker
			// 
			reportWorker.WorkerReportsProgress = true;
			reportWorker.WorkerSupportsCancellation = true;
			reportWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(FetchNotesInBackground);
			reportWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(OnWorkerCompleted);
			reportWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(ReportProgressChanged);
			// 
			// statusStrip
			// 
			statusStrip.AccessibleDescription = null;
			statusStrip.AccessibleName = null;
			resources.ApplyResources(statusStrip, "statusStrip");
			statusStrip.BackgroundImage = null;
			statusStrip.Font = null;
			statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { statusLabel, progressBar });
			statusStrip.Name = "statusStrip";
			statusStrip.SizingGrip = false;
			// 
			// statusLabel
			// 
			statusLabel.AccessibleDescription = null;
			statusLabel.AccessibleName = null;
			resources.ApplyResources(statusLabel, "statusLabel");
			statusLabel.BackgroundImage = null;
			statusLabel.Name = "statusLabel";
			statusLabel.Spring = true;
			// 
			// progressBar
			// 
			progressBar.AccessibleDescription = null;
			progressBar.AccessibleName = null;
			resources.ApplyResources(progressBar, "progressBar");
			progressBar.Name = "progressBar";
			// 
			// topPanel
			// 
			topPanel.AccessibleDescription = null;
			topPanel.AccessibleName = null;
			resources.ApplyResources(topPanel, "topPanel");
			topPanel.BackgroundImage = null;
			topPanel.Controls.Add(startPicker);
			topPanel.Controls.Add(endPicker);
			topPanel.Controls.Add(sendButton);
			topPanel.Controls.Add(queryButton);
			topPanel.Controls.Add(cancelButton);
			topPanel.Controls.Add(startLabel);
			topPanel.Controls.Add(endLabel);
			topPanel.Font = null;
			topPanel.Name = "topPanel";
			// 
			// sendButton
			// 
			sendButton.AccessibleDescription = null;
			sendButton.AccessibleName = null;
			resources.ApplyResources(sendButton, "sendButton");
			sendButton.BackgroundImage = null;
			sendButton.Font = null;
			sendButton.Name = "sendButton";
			sendButton.UseVisualStyleBackColor = true;
			sendButton.Click += new System.EventHandler(OnConfirmSend);
			// 
			// queryButton
			// 
			queryButton.AccessibleDescription = null;
			queryButton.AccessibleName = null;
			resources.ApplyResources(queryButton, "queryButton");
			queryButton.BackgroundImage = null;
			queryButton.Font = null;
			queryButton.Name = "queryButton";
			queryButton.UseVisualStyleBackColor = true;
			queryButton.Click += new System.EventHandler(OnPollTick);
			// 
			// cancelButton
			// 
			cancelButton.AccessibleDescription = null;
			cancelButton.AccessibleName = null;
			resources.ApplyResources(cancelButton, "cancelButton");
			cancelButton.BackgroundImage = null;
			cancelButton.Font = null;
			cancelButton.Name = "cancelButton";
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Click += new System.EventHandler(StartReport);
			// 
			// delayTimer
			// 
			delayTimer.Interval = 400;
			delayTimer.Tick += new System.EventHandler(OnCloseClicked);
			// 
			// SendNoteFrm
			// 
			AccessibleDescription = null;
			AccessibleName = null;
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			BackgroundImage = null;
			Controls.Add(splitContainer);
			Controls.Add(statusStrip);
			Controls.Add(topPanel);
			Icon = null;
			MaximizeBox = false;
			Name = "SendNoteFrm";
			ShowIcon = false;
			Load += new System.EventHandler(OnCancelClicked);
			FormClosing += new System.Windows.Forms.FormClosingEventHandler(OnFormClosing);
			splitContainer.Panel1.ResumeLayout(false);
			splitContainer.Panel2.ResumeLayout(false);
			splitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(notesGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(noteDataSet)).EndInit();
			browserMenu.ResumeLayout(false);
			statusStrip.ResumeLayout(false);
			statusStrip.PerformLayout();
			topPanel.ResumeLayout(false);
			topPanel.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

	#endregion

		private System.Windows.Forms.DateTimePicker endPicker;
		private System.Windows.Forms.DateTimePicker startPicker;
		private System.Windows.Forms.Button queryButton;
		private System.Windows.Forms.Panel topPanel;
		private System.Windows.Forms.Timer delayTimer;
		private System.Windows.Forms.SplitContainer splitContainer;
		private MyWebBrowser reportBrowser;
		private System.Windows.Forms.BindingSource bindingSource;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.ComponentModel.BackgroundWorker reportWorker;
		private System.Windows.Forms.ToolStripMenuItem menuItem2;
		private System.Windows.Forms.ToolStripMenuItem menuItem3;
		private System.Windows.Forms.ToolStripMenuItem menuItem4;
		private System.Windows.Forms.ToolStripMenuItem menuItem6;
		private System.Windows.Forms.ToolStripSeparator menuSeparator;
		private System.Windows.Forms.ToolStripMenuItem menuItem5;
		private System.Windows.Forms.ToolStripMenuItem menuItem1;
		private System.Windows.Forms.ContextMenuStrip browserMenu;
		private System.Windows.Forms.ToolStripProgressBar progressBar;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button sendButton;
		private SolteTro.LR.DS.OperatorNoteDS noteDataSet;
		private System.Windows.Forms.DataGridView notesGrid;
		private System.Windows.Forms.DataGridViewTextBoxColumn noteColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn noteColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn noteColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn noteColumn4;
		private System.Windows.Forms.DataGridViewTextBoxColumn noteColumn5;
		private System.Windows.Forms.DataGridViewTextBoxColumn noteColumn6;
		private System.Windows.Forms.DataGridViewTextBoxColumn noteColumn7;
		private System.Windows.Forms.Label endLabel;
		private System.Windows.Forms.Label startLabel;
} // SolteTro.LR.Dialog
}
