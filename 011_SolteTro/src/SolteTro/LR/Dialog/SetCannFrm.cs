/*
 * Builds the whole control tree of the SetCannFrm dialog: it creates every control, suspends
 * layout, configures each one, then adds them to the form and runs layout once at the end. Most
 * visible properties such as position, size, text and docking are not set here but read from the
 * form's resource file through ApplyResources, keyed by the same string that becomes each
 * control's Name. Each Click, CheckedChanged, FileOk and worker event is routed to a handler
 * method of this same class. Layout suspension, the grid's BeginInit and the final resume calls
 * must stay paired and in this order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;

namespace SolteTro.LR.Dialog
{
	public partial class SetCannFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Assigns every control field that the event handlers use, so nothing on the form is
		/// usable until this has run.
		/// </summary>
		private void BuildControls()
		{
			System.ComponentModel.ComponentResourceManager resources = default(System.ComponentModel.ComponentResourceManager);
			// The container owns gridContextMenu, which receives it in its constructor, so
			// disposing the container also disposes the menu.
			components = new System.ComponentModel.Container();
			// Reads the resource file compiled for SetCannFrm; each ApplyResources call below
			// copies entries named "key.Property" onto the given control.
			resources = new System.ComponentModel.ComponentResourceManager(typeof(SetCannFrm));
			TopPanel = new Panel();
			refreshButton = new Button();
			saveButton = new Button();
			OptionBothRadio = new RadioButton();
			OptionSecondRadio = new RadioButton();
			resultGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
			gridContextMenu = new BindingControls.ContainerContextMenu(components);
			showRowsMenuItem = new ToolStripMenuItem();
			rowVisibilityMenuItem = new ToolStripMenuItem();
			expandMenuItem = new ToolStripMenuItem();
			collapseMenuItem = new ToolStripMenuItem();
			ContentPanel = new Panel();
			editButton = new Button();
			selectAllButton = new Button();
			moveDownButton = new Button();
			cancelButton = new Button();
			actionButton2 = new Button();
			actionButton = new Button();
			deleteButton = new Button();
			scrollUpButton = new Button();
			extraButton = new Button();
			ExportWorker = new System.ComponentModel.BackgroundWorker();
			statusBar = new StatusStrip();
			statusLabel = new ToolStripStatusLabel();
			progressBar = new ToolStripProgressBar();
			exportDialog = new System.Windows.Forms.SaveFileDialog();
			importDialog = new System.Windows.Forms.OpenFileDialog();
			toolBar = new ToolStrip();
			excelDropDownButton = new ToolStripDropDownButton();
			importCannMenuItem = new ToolStripMenuItem();
			saveDialogMenuItem = new ToolStripMenuItem();
			importNoRowsMenuItem = new ToolStripMenuItem();
			importPendingMenuItem = new ToolStripMenuItem();
			filterLabel = new ToolStripLabel();
			FilterComboBox = new ToolStripComboBox();
			toolSeparator = new ToolStripSeparator();
			searchLabel = new ToolStripLabel();
			SearchTextBox = new ToolStripTextBox();
			refreshToolButton = new ToolStripButton();
			// Each container and the form itself stop laying out while children are added, so
			// layout runs once per container at the end rather than after every change; each
			// SuspendLayout here has a matching ResumeLayout below.
			TopPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(resultGrid)).BeginInit();
			gridContextMenu.SuspendLayout();
			ContentPanel.SuspendLayout();
			statusBar.SuspendLayout();
			toolBar.SuspendLayout();
			SuspendLayout();
			//
			//TopPanel
			//
			TopPanel.Controls.Add(refreshButton);
			TopPanel.Controls.Add(saveButton);
			TopPanel.Controls.Add(OptionBothRadio);
			TopPanel.Controls.Add(OptionSecondRadio);
			// The resource key and the Name are the same string, so renaming one without the other
			// breaks the link to the stored properties.
			resources.ApplyResources(TopPanel, "NMUyfmrj6Vp");
			TopPanel.Name = "NMUyfmrj6Vp";
			//
			//refreshButton
			//
			resources.ApplyResources(refreshButton, "XAKyurRFYnZ");
			refreshButton.Name = "XAKyurRFYnZ";
			refreshButton.UseVisualStyleBackColor = true;
			refreshButton.Click += new EventHandler(ShowSaveDialog);
			//
			//saveButton
			//
			resources.ApplyResources(saveButton, "e8cyuNOOyMD");
			saveButton.Name = "e8cyuNOOyMD";
			saveButton.UseVisualStyleBackColor = true;
			saveButton.Click += new EventHandler(ImportCannData);
			//
			//OptionBothRadio
			//
			resources.ApplyResources(OptionBothRadio, "b1EyfHyIncG");
			OptionBothRadio.Name = "b1EyfHyIncG";
			OptionBothRadio.UseVisualStyleBackColor = true;
			OptionBothRadio.CheckedChanged += new EventHandler(HandleRadioChecked);
			//
			//OptionSecondRadio
			//
			resources.ApplyResources(OptionSecondRadio, "r03yuspVpK1");
			// The second option starts selected, and its handler is attached only afterwards, so
			// HandleRadioChecked does not fire during construction. The two radios share TopPanel
			// and exclude each other, so one user change raises CheckedChanged on both (one
			// unchecking, one checking) and runs the handler twice.
			OptionSecondRadio.Checked = true;
			OptionSecondRadio.Name = "r03yuspVpK1";
			OptionSecondRadio.TabStop = true;
			OptionSecondRadio.UseVisualStyleBackColor = true;
			OptionSecondRadio.CheckedChanged += new EventHandler(HandleRadioChecked);
			//
			//resultGrid
			//
			resultGrid.AllowEditing = false;
			resultGrid.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;
			resultGrid.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(resultGrid, "xJJyfjqvYlo");
			resultGrid.ContextMenuStrip = gridContextMenu;
			resultGrid.ExtendLastCol = true;
			resultGrid.ForeColor = System.Drawing.Color.Black;
			resultGrid.Name = "xJJyfjqvYlo";
			// A count of 1 leaves only the header row (the grid's default single fixed row), so
			// the grid starts with no data rows.
			resultGrid.Rows.Count = 1;
			resultGrid.Rows.DefaultSize = 18;
			resultGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
			// The cell styles are parsed from a string stored under the grid's key plus
			// ".GridStyle"; that resource entry must exist and be in the grid's style format.
			resultGrid.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(((string)(resources.GetObject("xJJyfjqvYlo.GridStyle"))));
			// The outline tree lines and expand/collapse glyphs are drawn in column 2.
			resultGrid.Tree.Column = 2;
			// MouseDown fires before the context menu opens, so any row selection made there is
			// already in place when the Opening handler runs.
			resultGrid.MouseDown += new MouseEventHandler(HandleGridMouseDown);
			resultGrid.DoubleClick += new EventHandler(UpdateScrollButtons);
			resultGrid.RowColChange += new EventHandler(HandleNoOp);
			//
			//gridContextMenu
			//
			gridContextMenu.Items.AddRange(new ToolStripItem[] {
				showRowsMenuItem,
				rowVisibilityMenuItem,
				expandMenuItem,
				collapseMenuItem});
			// The menu's Name and resource key both come from LookupText with the same argument,
			// so they agree as long as that lookup returns the same text each time.
			gridContextMenu.Name = LookupText(859420);
			resources.ApplyResources(gridContextMenu, LookupText(859420));
			// Opening takes a CancelEventHandler, so the handler can suppress the menu by setting
			// Cancel.
			gridContextMenu.Opening += new CancelEventHandler(HandleContextMenuOpening);
			//
			//showRowsMenuItem
			//
			showRowsMenuItem.Name = "rPqyuIEfwtV";
			resources.ApplyResources(showRowsMenuItem, "rPqyuIEfwtV");
			showRowsMenuItem.Click += new EventHandler(EnsureRowsVisible);
			//
			//rowVisibilityMenuItem
			//
			rowVisibilityMenuItem.Name = "DBmyuAgi02Y";
			resources.ApplyResources(rowVisibilityMenuItem, "DBmyuAgi02Y");
			rowVisibilityMenuItem.Click += new EventHandler(ProcessRowVisibility);
			//
			//expandMenuItem
			//
			expandMenuItem.Name = "qZ7yu1XcY3K";
			resources.ApplyResources(expandMenuItem, "qZ7yu1XcY3K");
			expandMenuItem.Click += new EventHandler(HandleCollapseClick);
			//
			//collapseMenuItem
			//
			collapseMenuItem.Name = "mwMyuXXlUO6";
			resources.ApplyResources(collapseMenuItem, "mwMyuXXlUO6");
			collapseMenuItem.Click += new EventHandler(HandleExpandClick);
			//
			//ContentPanel
			//
			ContentPanel.Controls.Add(editButton);
			ContentPanel.Controls.Add(selectAllButton);
			ContentPanel.Controls.Add(moveDownButton);
			ContentPanel.Controls.Add(cancelButton);
			ContentPanel.Controls.Add(actionButton2);
			ContentPanel.Controls.Add(actionButton);
			ContentPanel.Controls.Add(deleteButton);
			ContentPanel.Controls.Add(scrollUpButton);
			ContentPanel.Controls.Add(extraButton);
			resources.ApplyResources(ContentPanel, "wskyfLKUiON");
			ContentPanel.Name = "wskyfLKUiON";
			//
			//editButton
			//
			resources.ApplyResources(editButton, "nJxyuaqUTEo");
			editButton.Name = "nJxyuaqUTEo";
			editButton.UseVisualStyleBackColor = true;
			editButton.Click += new EventHandler(LoadRowsAndMoveNode);
			//
			//selectAllButton
			//
			resources.ApplyResources(selectAllButton, "KyjyuVCE3Ip");
			selectAllButton.Name = "KyjyuVCE3Ip";
			selectAllButton.UseVisualStyleBackColor = true;
			selectAllButton.Click += new EventHandler(ReloadRowsAndMoveNode);
			//
			//moveDownButton
			//
			resources.ApplyResources(moveDownButton, "qeRyuuJ0su9");
			moveDownButton.Name = "qeRyuuJ0su9";
			moveDownButton.UseVisualStyleBackColor = true;
			moveDownButton.Click += new EventHandler(EditSelectedRow);
			//
			//cancelButton
			//
			resources.ApplyResources(cancelButton, "bwmyfzNb6x9");
			// Setting DialogResult makes a click close a modally shown dialog with Cancel once the
			// Click handler has run; together with CancelButton below, Escape does the same.
			cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cancelButton.Name = "bwmyfzNb6x9";
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Click += new EventHandler(OnSaveClick);
			//
			//actionButton2
			//
			resources.ApplyResources(actionButton2, "nX8yuUAJiUT");
			actionButton2.Name = "nX8yuUAJiUT";
			actionButton2.UseVisualStyleBackColor = true;
			actionButton2.Click += new EventHandler(ExportCsv);
			//
			//actionButton
			//
			resources.ApplyResources(actionButton, "HkQyuQDLMsr");
			actionButton.Name = "HkQyuQDLMsr";
			actionButton.UseVisualStyleBackColor = true;
			actionButton.Click += new EventHandler(OnReloadRequested);
			//
			//deleteButton
			//
			resources.ApplyResources(deleteButton, "YPiyuFjruG6");
			deleteButton.Name = "YPiyuFjruG6";
			deleteButton.UseVisualStyleBackColor = true;
			deleteButton.Click += new EventHandler(OnDeleteClick);
			//
			//scrollUpButton
			//
			resources.ApplyResources(scrollUpButton, "abfyuc747Vi");
			scrollUpButton.Name = "abfyuc747Vi";
			scrollUpButton.UseVisualStyleBackColor = true;
			scrollUpButton.Click += new EventHandler(OnEditClick);
			//
			//extraButton
			//
			resources.ApplyResources(extraButton, "x3Fyu3Ebon4");
			extraButton.Name = "x3Fyu3Ebon4";
			extraButton.UseVisualStyleBackColor = true;
			extraButton.Click += new EventHandler(OnExtraButtonClick);
			//
			//ExportWorker
			//
			ExportWorker.WorkerReportsProgress = true;
			ExportWorker.WorkerSupportsCancellation = true;
			ExportWorker.DoWork += new DoWorkEventHandler(HandleBackgroundRequest);
			ExportWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnWorkerCompleted);
			ExportWorker.ProgressChanged += new ProgressChangedEventHandler(OnWorkerProgressChanged);
			//
			//statusBar
			//
			statusBar.Items.AddRange(new ToolStripItem[] {
				statusLabel,
				progressBar});
			resources.ApplyResources(statusBar, "DYjyuw0bERp");
			statusBar.Name = "DYjyuw0bERp";
			// The grip is hidden to match the fixed, non-resizable border set further down.
			statusBar.SizingGrip = false;
			//
			//statusLabel
			//
			statusLabel.Name = "bgYyuWMIdYN";
			resources.ApplyResources(statusLabel, "bgYyuWMIdYN");
			// Spring makes the label take all the spare width of the strip, which keeps the
			// progress bar at the right end.
			statusLabel.Spring = true;
			//
			//progressBar
			//
			progressBar.Name = "IKPyufRBR6R";
			resources.ApplyResources(progressBar, "IKPyufRBR6R");
			//
			//exportDialog
			//
			exportDialog.FileName = LookupText(859694);
			resources.ApplyResources(exportDialog, LookupText(859722));
			exportDialog.FileOk += new CancelEventHandler(StartBackgroundSave);
			//
			//importDialog
			//
			importDialog.FileName = LookupText(859694);
			// The import dialog takes its resource key from a separate LookupText argument, so its
			// stored properties are separate from the export dialog's.
			resources.ApplyResources(importDialog, LookupText(625788));
			importDialog.FileOk += new CancelEventHandler(StartBackgroundLoad);
			//
			//toolBar
			//
			toolBar.GripStyle = ToolStripGripStyle.Hidden;
			toolBar.Items.AddRange(new ToolStripItem[] {
				excelDropDownButton,
				filterLabel,
				FilterComboBox,
				toolSeparator,
				searchLabel,
				SearchTextBox,
				refreshToolButton});
			// The toolbar's resource key and Name are also looked up at runtime with one shared
			// argument.
			resources.ApplyResources(toolBar, LookupText(4814));
			toolBar.Name = LookupText(4814);
			//
			//excelDropDownButton
			//
			excelDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
			// The drop-down's four items are added here in menu order; each one is configured
			// individually below.
			excelDropDownButton.DropDownItems.AddRange(new ToolStripItem[] {
				importCannMenuItem,
				saveDialogMenuItem,
				importNoRowsMenuItem,
				importPendingMenuItem});
			resources.ApplyResources(excelDropDownButton, "wx2yuRekvXQ");
			excelDropDownButton.Name = "wx2yuRekvXQ";
			//
			//importCannMenuItem
			//
			importCannMenuItem.Name = "LC4yup4AhBn";
			resources.ApplyResources(importCannMenuItem, "LC4yup4AhBn");
			importCannMenuItem.Click += new EventHandler(ImportCannData);
			//
			//saveDialogMenuItem
			//
			saveDialogMenuItem.Name = "u4qyu5ON4Mc";
			resources.ApplyResources(saveDialogMenuItem, "u4qyu5ON4Mc");
			saveDialogMenuItem.Click += new EventHandler(ShowSaveDialog);
			//
			//importNoRowsMenuItem
			//
			importNoRowsMenuItem.Name = "WI5yu7iyh49";
			resources.ApplyResources(importNoRowsMenuItem, "WI5yu7iyh49");
			importNoRowsMenuItem.Click += new EventHandler(ImportWhenNoRows);
			//
			//importPendingMenuItem
			//
			importPendingMenuItem.Name = "P0WyuejAd8k";
			resources.ApplyResources(importPendingMenuItem, "P0WyuejAd8k");
			importPendingMenuItem.Click += new EventHandler(ImportWhenPending);
			//
			//filterLabel
			//
			filterLabel.Name = "owiyuPRSvFb";
			resources.ApplyResources(filterLabel, "owiyuPRSvFb");
			//
			//FilterComboBox
			//
			FilterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			FilterComboBox.Name = "CkIyuqYwVrj";
			resources.ApplyResources(FilterComboBox, "CkIyuqYwVrj");
			FilterComboBox.SelectedIndexChanged += new EventHandler(ApplyComboSelection);
			//
			//toolSeparator
			//
			toolSeparator.Name = "QN4yuJTTm0j";
			resources.ApplyResources(toolSeparator, "QN4yuJTTm0j");
			//
			//searchLabel
			//
			searchLabel.Name = "aFpyuBK9GgY";
			resources.ApplyResources(searchLabel, "aFpyuBK9GgY");
			//
			//SearchTextBox
			//
			SearchTextBox.Name = "Op3yuK2KkyL";
			resources.ApplyResources(SearchTextBox, "Op3yuK2KkyL");
			// Enter and Leave bracket the time the search box holds focus, and Validating also
			// fires as focus leaves, so all three handlers run around a single focus change.
			SearchTextBox.Leave += new EventHandler(ResetFilterText);
			SearchTextBox.Validating += new CancelEventHandler(HandleFormClosing);
			SearchTextBox.Enter += new EventHandler(ClearFilterText);
			//
			//refreshToolButton
			//
			refreshToolButton.Image = Properties.Resources.document_refresh;
			resources.ApplyResources(refreshToolButton, "Oiyyudfy6Xl");
			refreshToolButton.Name = "Oiyyudfy6Xl";
			refreshToolButton.Click += new EventHandler(RefreshGridRows);
			//
			//SetCannFrm
			//
			AcceptButton = actionButton2;
			// With scaling off, the sizes read from resources are used as stored, without any DPI
			// adjustment.
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			CancelButton = cancelButton;
			resources.ApplyResources(this, LookupText(37108));
			// For docked controls, WinForms places the last-added control first, so resultGrid,
			// added first, receives whatever space the toolbar, panels and status bar leave.
			Controls.Add(resultGrid);
			Controls.Add(TopPanel);
			Controls.Add(toolBar);
			Controls.Add(ContentPanel);
			Controls.Add(statusBar);
			// The border is fixed and the form shows no icon or taskbar entry, as suits a dialog.
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Name = "SetCannFrm";
			ShowIcon = false;
			ShowInTaskbar = false;
			Load += new System.EventHandler(OnFormLoad);
			FormClosing += new System.Windows.Forms.FormClosingEventHandler(SetCann_FormClosing);
			// ResumeLayout(false) re-enables layout without running it, and the PerformLayout that
			// follows does one explicit pass; inner containers are resumed before the form, so the
			// form lays out their final sizes.
			TopPanel.ResumeLayout(false);
			TopPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(resultGrid)).EndInit();
			gridContextMenu.ResumeLayout(false);
			ContentPanel.ResumeLayout(false);
			statusBar.ResumeLayout(false);
			statusBar.PerformLayout();
			toolBar.ResumeLayout(false);
			toolBar.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
