/*
 * Creates and lays out the dialog's controls and wires their events to handlers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SolteTro;
using C1.Win.C1FlexGrid;
using System.Drawing;
using System.ComponentModel;
namespace SolteTro.LR.Dialog
{
	public partial class SetCann : Form
	{
		/// <summary>
		/// The CSV menu items share the import and export buttons' click handlers.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SetCann));
			this.panel2 = new Panel();
			this.btn_Import = new Button();
			this.btn_Export = new Button();
			this.to_SetCann = new RadioButton();
			this.fr_SetCann = new RadioButton();
			this.flexGrid1 = new C1FlexGrid();
			this.panel1 = new Panel();
			this.btn_select = new Button();
			this.btn_File = new Button();
			this.cann_Reset = new Button();
			this.btn_cancel = new Button();
			this.btn_close = new Button();
			this.btn_delete = new Button();
			this.btn_Add = new Button();
			this.btn_Up = new Button();
			this.btn_Down = new Button();
			this.worker = new BackgroundWorker();
			this.statusStrip1 = new StatusStrip();
			this.status_label1 = new ToolStripStatusLabel();
			this.status_Progress = new ToolStripProgressBar();
			this.lR_CannDS1 = new LR_CannDS();
			this.saveFileDialog1 = new SaveFileDialog();
			this.openFileDialog1 = new OpenFileDialog();
			this.toolStrip1 = new ToolStrip();
			this.toolSplitButton_Folder = new ToolStripDropDownButton();
			this.ts_menuItem_CsvOutput = new ToolStripMenuItem();
			this.ts_menuItem_CsvInput = new ToolStripMenuItem();
			this.ts_menu_Csv = new ToolStripMenuItem();
			this.ts_menu_AllCsv = new ToolStripMenuItem();
			this.ts_label_Importance = new ToolStripLabel();
			this.toolStrip_ImportanceBox = new ToolStripComboBox();
			this.toolStripSeparator_Folder = new ToolStripSeparator();
			this.ts_label_Folder = new ToolStripLabel();
			this.toolStrip_FolderText = new ToolStripTextBox();
			this.ts_button_Folder = new ToolStripButton();
			this.panel2.SuspendLayout();
			((ISupportInitialize)this.flexGrid1).BeginInit();
			this.panel1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			((ISupportInitialize)this.lR_CannDS1).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			// panel2
			//
			this.panel2.Controls.Add(this.btn_Import);
			this.panel2.Controls.Add(this.btn_Export);
			this.panel2.Controls.Add(this.to_SetCann);
			this.panel2.Controls.Add(this.fr_SetCann);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			//
			// btn_Import
			//
			resources.ApplyResources(this.btn_Import, "btn_Import");
			this.btn_Import.Name = "btn_Import";
			this.btn_Import.UseVisualStyleBackColor = true;
			this.btn_Import.Click += new EventHandler(this.btn_Import_Click);
			//
			// btn_Export
			//
			resources.ApplyResources(this.btn_Export, "btn_Export");
			this.btn_Export.Name = "btn_Export";
			this.btn_Export.UseVisualStyleBackColor = true;
			this.btn_Export.Click += new EventHandler(this.btn_Export_Click);
			//
			// to_SetCann
			//
			resources.ApplyResources(this.to_SetCann, "to_SetCann");
			this.to_SetCann.Name = "to_SetCann";
			this.to_SetCann.UseVisualStyleBackColor = true;
			this.to_SetCann.CheckedChanged += new EventHandler(this.rb_SetCann_CheckedChanged);
			//
			// fr_SetCann
			//
			resources.ApplyResources(this.fr_SetCann, "fr_SetCann");
			this.fr_SetCann.Checked = true;
			this.fr_SetCann.Name = "fr_SetCann";
			this.fr_SetCann.TabStop = true;
			this.fr_SetCann.UseVisualStyleBackColor = true;
			this.fr_SetCann.CheckedChanged += new EventHandler(this.rb_SetCann_CheckedChanged);
			//
			// flexGrid1
			//
			this.flexGrid1.AllowEditing = false;
			this.flexGrid1.AllowMerging = AllowMergingEnum.Nodes;
			this.flexGrid1.BackColor = SystemColors.Window;
			resources.ApplyResources(this.flexGrid1, "flexGrid1");
			this.flexGrid1.ExtendLastCol = true;
			this.flexGrid1.ForeColor = SystemColors.WindowText;
			this.flexGrid1.Name = "flexGrid1";
			this.flexGrid1.Rows.Count = 1;
			this.flexGrid1.Rows.DefaultSize = 18;
			this.flexGrid1.SelectionMode = SelectionModeEnum.Row;
			this.flexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString(""));
			this.flexGrid1.Tree.Column = 2;
			this.flexGrid1.DoubleClick += new EventHandler(this.flexGrid1_DoubleClick);
			this.flexGrid1.SelChange += new EventHandler(this.flexGrid1_SelChange);
			//
			// panel1
			//
			this.panel1.Controls.Add(this.btn_select);
			this.panel1.Controls.Add(this.btn_File);
			this.panel1.Controls.Add(this.cann_Reset);
			this.panel1.Controls.Add(this.btn_cancel);
			this.panel1.Controls.Add(this.btn_close);
			this.panel1.Controls.Add(this.btn_delete);
			this.panel1.Controls.Add(this.btn_Add);
			this.panel1.Controls.Add(this.btn_Up);
			this.panel1.Controls.Add(this.btn_Down);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			//
			// btn_select
			//
			resources.ApplyResources(this.btn_select, "btn_select");
			this.btn_select.Name = "btn_select";
			this.btn_select.UseVisualStyleBackColor = true;
			this.btn_select.Click += new EventHandler(this.btn_select_Click);
			//
			// btn_File
			//
			resources.ApplyResources(this.btn_File, "btn_File");
			this.btn_File.Name = "btn_File";
			this.btn_File.UseVisualStyleBackColor = true;
			this.btn_File.Click += new EventHandler(this.btn_File_Click);
			//
			// cann_Reset
			//
			resources.ApplyResources(this.cann_Reset, "cann_Reset");
			this.cann_Reset.Name = "cann_Reset";
			this.cann_Reset.UseVisualStyleBackColor = true;
			this.cann_Reset.Click += new EventHandler(this.cann_Reset_Click);
			//
			// btn_cancel
			//
			resources.ApplyResources(this.btn_cancel, "btn_cancel");
			this.btn_cancel.DialogResult = DialogResult.Cancel;
			this.btn_cancel.Name = "btn_cancel";
			this.btn_cancel.UseVisualStyleBackColor = true;
			this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
			//
			// btn_close
			//
			resources.ApplyResources(this.btn_close, "btn_close");
			this.btn_close.Name = "btn_close";
			this.btn_close.UseVisualStyleBackColor = true;
			this.btn_close.Click += new EventHandler(this.btn_close_Click);
			//
			// btn_delete
			//
			resources.ApplyResources(this.btn_delete, "btn_delete");
			this.btn_delete.Name = "btn_delete";
			this.btn_delete.UseVisualStyleBackColor = true;
			this.btn_delete.Click += new EventHandler(this.btn_delete_Click);
			//
			// btn_Add
			//
			resources.ApplyResources(this.btn_Add, "btn_Add");
			this.btn_Add.Name = "btn_Add";
			this.btn_Add.UseVisualStyleBackColor = true;
			this.btn_Add.Click += new EventHandler(this.btn_Add_Click);
			//
			// btn_Up
			//
			resources.ApplyResources(this.btn_Up, "btn_Up");
			this.btn_Up.Name = "btn_Up";
			this.btn_Up.UseVisualStyleBackColor = true;
			this.btn_Up.Click += new EventHandler(this.btn_Up_Click);
			//
			// btn_Down
			//
			resources.ApplyResources(this.btn_Down, "btn_Down");
			this.btn_Down.Name = "btn_Down";
			this.btn_Down.UseVisualStyleBackColor = true;
			this.btn_Down.Click += new EventHandler(this.btn_Down_Click);
			//
			// worker
			//
			this.worker.WorkerReportsProgress = true;
			this.worker.WorkerSupportsCancellation = true;
			this.worker.DoWork += new DoWorkEventHandler(this.worker_DoWork);
			this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
			this.worker.ProgressChanged += new ProgressChangedEventHandler(this.worker_ProgressChanged);
			//
			// statusStrip1
			//
			this.statusStrip1.Items.AddRange(new ToolStripItem[] {
				this.status_label1,
				this.status_Progress
			});
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.SizingGrip = false;
			//
			// status_label1
			//
			this.status_label1.Name = "status_label1";
			resources.ApplyResources(this.status_label1, "status_label1");
			this.status_label1.Spring = true;
			//
			// status_Progress
			//
			this.status_Progress.Name = "status_Progress";
			resources.ApplyResources(this.status_Progress, "status_Progress");
			//
			// lR_CannDS1
			//
			this.lR_CannDS1.DataSetName = "LR_CannDS";
			this.lR_CannDS1.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
			//
			// saveFileDialog1
			//
			this.saveFileDialog1.DefaultExt = "csv";
			resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
			this.saveFileDialog1.FileOk += new CancelEventHandler(this.saveFileDialog1_FileOk);
			//
			// openFileDialog1
			//
			this.openFileDialog1.DefaultExt = "csv";
			resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
			this.openFileDialog1.FileOk += new CancelEventHandler(this.openFileDialog1_FileOk);
			//
			// toolStrip1
			//
			this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
				this.toolSplitButton_Folder,
				this.ts_label_Importance,
				this.toolStrip_ImportanceBox,
				this.toolStripSeparator_Folder,
				this.ts_label_Folder,
				this.toolStrip_FolderText,
				this.ts_button_Folder
			});
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			//
			// toolSplitButton_Folder
			//
			this.toolSplitButton_Folder.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolSplitButton_Folder.DropDownItems.AddRange(new ToolStripItem[] {
				this.ts_menuItem_CsvOutput,
				this.ts_menuItem_CsvInput,
				this.ts_menu_Csv,
				this.ts_menu_AllCsv
			});
			resources.ApplyResources(this.toolSplitButton_Folder, "toolSplitButton_Folder");
			this.toolSplitButton_Folder.Name = "toolSplitButton_Folder";
			//
			// ts_menuItem_CsvOutput
			//
			this.ts_menuItem_CsvOutput.Name = "ts_menuItem_CsvOutput";
			resources.ApplyResources(this.ts_menuItem_CsvOutput, "ts_menuItem_CsvOutput");
			this.ts_menuItem_CsvOutput.Click += new EventHandler(this.btn_Export_Click);
			//
			// ts_menuItem_CsvInput
			//
			this.ts_menuItem_CsvInput.Name = "ts_menuItem_CsvInput";
			resources.ApplyResources(this.ts_menuItem_CsvInput, "ts_menuItem_CsvInput");
			this.ts_menuItem_CsvInput.Click += new EventHandler(this.btn_Import_Click);
			//
			// ts_menu_Csv
			//
			this.ts_menu_Csv.Name = "ts_menu_Csv";
			resources.ApplyResources(this.ts_menu_Csv, "ts_menu_Csv");
			this.ts_menu_Csv.Click += new EventHandler(this.ts_button_Csv_Picout_Click);
			//
			// ts_menu_AllCsv
			//
			this.ts_menu_AllCsv.Name = "ts_menu_AllCsv";
			resources.ApplyResources(this.ts_menu_AllCsv, "ts_menu_AllCsv");
			this.ts_menu_AllCsv.Click += new EventHandler(this.ts_menu_AllCsv_Click);
			//
			// ts_label_Importance
			//
			this.ts_label_Importance.Name = "ts_label_Importance";
			resources.ApplyResources(this.ts_label_Importance, "ts_label_Importance");
			//
			// toolStrip_ImportanceBox
			//
			this.toolStrip_ImportanceBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.toolStrip_ImportanceBox.Name = "toolStrip_ImportanceBox";
			resources.ApplyResources(this.toolStrip_ImportanceBox, "toolStrip_ImportanceBox");
			this.toolStrip_ImportanceBox.SelectedIndexChanged += new EventHandler(this.toolStrip_ImportanceBox_SelectedIndexChanged);
			//
			// toolStripSeparator_Folder
			//
			this.toolStripSeparator_Folder.Name = "toolStripSeparator_Folder";
			resources.ApplyResources(this.toolStripSeparator_Folder, "toolStripSeparator_Folder");
			//
			// ts_label_Folder
			//
			this.ts_label_Folder.Name = "ts_label_Folder";
			resources.ApplyResources(this.ts_label_Folder, "ts_label_Folder");
			//
			// toolStrip_FolderText
			//
			this.toolStrip_FolderText.Name = "toolStrip_FolderText";
			resources.ApplyResources(this.toolStrip_FolderText, "toolStrip_FolderText");
			this.toolStrip_FolderText.Leave += new EventHandler(this.toolStrip_FolderText_Leave);
			this.toolStrip_FolderText.Validating += new CancelEventHandler(this.toolStrip_FolderText_Validating);
			this.toolStrip_FolderText.TextChanged += new EventHandler(this.toolStrip_FolderText_TextChanged);
			//
			// ts_button_Folder
			//
			this.ts_button_Folder.ImageTransparentColor = Color.Magenta;
			resources.ApplyResources(this.ts_button_Folder, "ts_button_Folder");
			this.ts_button_Folder.Name = "ts_button_Folder";
			this.ts_button_Folder.Click += new EventHandler(this.ts_button_Folder_Click);
			//
			// SetCann
			//
			this.AcceptButton = this.btn_close;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.btn_cancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.flexGrid1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "SetCann";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new EventHandler(this.SetCann_Load);
			this.FormClosing += new FormClosingEventHandler(this.SetCann_FormClosing);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((ISupportInitialize)this.flexGrid1).EndInit();
			this.panel1.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((ISupportInitialize)this.lR_CannDS1).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
