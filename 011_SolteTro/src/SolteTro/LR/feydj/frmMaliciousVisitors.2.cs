/*
 * Builds a read-only grid bound to gongji rows, plus tabs, toolbars and event wiring.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LiveR;
using SolteTro.LR.DS;

namespace SolteTro.LR.feydj
{
	public partial class frmMaliciousVisitors : Form
	{
		/// <summary>
		/// Suspends layout before setting properties and resumes it once every control is added.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMaliciousVisitors));
			splitContainer1 = new SplitContainer();
			dataGridView1 = new DataGridView();
			dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
			bindingSource1 = new BindingSource(components);
			ds_gongji1 = new ds_gongji();
			tabControl1 = new TabControl();
			tabPage1 = new TabPage();
			webBrowser1 = new MyWebBrowser();
			tabPage2 = new TabPage();
			tabPage3 = new TabPage();
			tabPage4 = new TabPage();
			tabPage5 = new TabPage();
			statusStrip1 = new StatusStrip();
			toolStripStatusLabel1 = new ToolStripStatusLabel();
			toolStripProgressBar1 = new ToolStripProgressBar();
			panel1 = new Panel();
			backgroundWorker1 = new BackgroundWorker();
			timer1 = new System.Windows.Forms.Timer(components);
			historyCacheDS1 = new HistoryCacheDS();
			toolStrip1 = new ToolStrip();
			toolStripButton1 = new ToolStripButton();
			toolStripButton2 = new ToolStripButton();
			toolStripButton3 = new ToolStripButton();
			toolStripButton4 = new ToolStripButton();
			toolStripButton5 = new ToolStripButton();
			toolStripButton6 = new ToolStripButton();
			toolStripButton7 = new ToolStripButton();
			toolStripButton8 = new ToolStripButton();
			toolStripButton9 = new ToolStripButton();
			toolStrip2 = new ToolStrip();
			toolStripLabel1 = new ToolStripLabel();
			toolStripLabel2 = new ToolStripLabel();
			toolStripLabel3 = new ToolStripLabel();
			toolStripButton10 = new ToolStripButton();
			toolStripComboBox1 = new ToolStripComboBox();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			((ISupportInitialize)dataGridView1).BeginInit();
			((ISupportInitialize)bindingSource1).BeginInit();
			((ISupportInitialize)ds_gongji1).BeginInit();
			tabControl1.SuspendLayout();
			tabPage1.SuspendLayout();
			statusStrip1.SuspendLayout();
			panel1.SuspendLayout();
			((ISupportInitialize)historyCacheDS1).BeginInit();
			toolStrip1.SuspendLayout();
			toolStrip2.SuspendLayout();
			SuspendLayout();
			splitContainer1.AccessibleDescription = null;
			splitContainer1.AccessibleName = null;
			resources.ApplyResources(splitContainer1, "splitContainer1");
			splitContainer1.BackgroundImage = null;
			splitContainer1.Font = null;
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Panel1.AccessibleDescription = null;
			splitContainer1.Panel1.AccessibleName = null;
			resources.ApplyResources(splitContainer1.Panel1, "splitContainer1.Panel1");
			splitContainer1.Panel1.BackgroundImage = null;
			splitContainer1.Panel1.Controls.Add(dataGridView1);
			splitContainer1.Panel1.Font = null;
			splitContainer1.Panel2.AccessibleDescription = null;
			splitContainer1.Panel2.AccessibleName = null;
			resources.ApplyResources(splitContainer1.Panel2, "splitContainer1.Panel2");
			splitContainer1.Panel2.BackgroundImage = null;
			splitContainer1.Panel2.Controls.Add(tabControl1);
			splitContainer1.Panel2.Font = null;
			dataGridView1.AccessibleDescription = null;
			dataGridView1.AccessibleName = null;
			dataGridView1.AllowUserToAddRows = false;
			dataGridView1.AllowUserToDeleteRows = false;
			dataGridView1.AllowUserToOrderColumns = true;
			dataGridView1.AllowUserToResizeRows = false;
			resources.ApplyResources(dataGridView1, "dataGridView1");
			dataGridView1.AutoGenerateColumns = false;
			dataGridView1.BackgroundImage = null;
			dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridView1.Columns.AddRange(new DataGridViewColumn[9]
			{
				dataGridViewTextBoxColumn1,
				dataGridViewTextBoxColumn2,
				dataGridViewTextBoxColumn3,
				dataGridViewTextBoxColumn4,
				dataGridViewTextBoxColumn5,
				dataGridViewTextBoxColumn6,
				dataGridViewTextBoxColumn7,
				dataGridViewTextBoxColumn8,
				dataGridViewTextBoxColumn9
			});
			dataGridView1.DataSource = bindingSource1;
			dataGridView1.Font = null;
			dataGridView1.MultiSelect = false;
			dataGridView1.Name = "dataGridView1";
			dataGridView1.ReadOnly = true;
			dataGridView1.RowTemplate.Height = 23;
			dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGridView1_CellFormatting);
			dataGridView1.DataError += new DataGridViewDataErrorEventHandler(dataGridView1_DataError);
			dataGridViewTextBoxColumn1.DataPropertyName = "id";
			resources.ApplyResources(dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
			dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			dataGridViewTextBoxColumn1.ReadOnly = true;
			dataGridViewTextBoxColumn2.DataPropertyName = "ip";
			resources.ApplyResources(dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
			dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			dataGridViewTextBoxColumn2.ReadOnly = true;
			dataGridViewTextBoxColumn3.DataPropertyName = "starttime";
			resources.ApplyResources(dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
			dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			dataGridViewTextBoxColumn3.ReadOnly = true;
			dataGridViewTextBoxColumn4.DataPropertyName = "endtime";
			resources.ApplyResources(dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
			dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			dataGridViewTextBoxColumn4.ReadOnly = true;
			dataGridViewTextBoxColumn5.DataPropertyName = "visits";
			resources.ApplyResources(dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
			dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
			dataGridViewTextBoxColumn5.ReadOnly = true;
			dataGridViewTextBoxColumn6.DataPropertyName = "callfile";
			resources.ApplyResources(dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
			dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
			dataGridViewTextBoxColumn6.ReadOnly = true;
			dataGridViewTextBoxColumn7.DataPropertyName = "testonline";
			resources.ApplyResources(dataGridViewTextBoxColumn7, "dataGridViewTextBoxColumn7");
			dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
			dataGridViewTextBoxColumn7.ReadOnly = true;
			dataGridViewTextBoxColumn8.DataPropertyName = "remark";
			resources.ApplyResources(dataGridViewTextBoxColumn8, "dataGridViewTextBoxColumn8");
			dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
			dataGridViewTextBoxColumn8.ReadOnly = true;
			dataGridViewTextBoxColumn9.DataPropertyName = "url";
			resources.ApplyResources(dataGridViewTextBoxColumn9, "dataGridViewTextBoxColumn9");
			dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
			dataGridViewTextBoxColumn9.ReadOnly = true;
			bindingSource1.DataMember = "gongji";
			bindingSource1.DataSource = ds_gongji1;
			bindingSource1.DataSourceChanged += new EventHandler(BindingSource1_DataSourceChanged);
			ds_gongji1.DataSetName = "ds_gongji";
			ds_gongji1.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
			tabControl1.AccessibleDescription = null;
			tabControl1.AccessibleName = null;
			resources.ApplyResources(tabControl1, "tabControl1");
			tabControl1.BackgroundImage = null;
			tabControl1.Controls.Add(tabPage1);
			tabControl1.Controls.Add(tabPage2);
			tabControl1.Controls.Add(tabPage3);
			tabControl1.Controls.Add(tabPage4);
			tabControl1.Controls.Add(tabPage5);
			tabControl1.Font = null;
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
			tabPage1.AccessibleDescription = null;
			tabPage1.AccessibleName = null;
			resources.ApplyResources(tabPage1, "tabPage1");
			tabPage1.BackgroundImage = null;
			tabPage1.Controls.Add(webBrowser1);
			tabPage1.Font = null;
			tabPage1.Name = "tabPage1";
			tabPage1.UseVisualStyleBackColor = true;
			webBrowser1.AccessibleDescription = null;
			webBrowser1.AccessibleName = null;
			webBrowser1.AllowNavigation = false;
			webBrowser1.AllowWebBrowserDrop = false;
			resources.ApplyResources(webBrowser1, "webBrowser1");
			webBrowser1.Font = null;
			webBrowser1.IsWebBrowserContextMenuEnabled = false;
			webBrowser1.MinimumSize = new Size(23, 25);
			webBrowser1.Name = "webBrowser1";
			webBrowser1.ScriptErrorsSuppressed = true;
			webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
			tabPage2.AccessibleDescription = null;
			tabPage2.AccessibleName = null;
			resources.ApplyResources(tabPage2, "tabPage2");
			tabPage2.BackgroundImage = null;
			tabPage2.Font = null;
			tabPage2.Name = "tabPage2";
			tabPage2.UseVisualStyleBackColor = true;
			tabPage3.AccessibleDescription = null;
			tabPage3.AccessibleName = null;
			resources.ApplyResources(tabPage3, "tabPage3");
			tabPage3.BackgroundImage = null;
			tabPage3.Font = null;
			tabPage3.Name = "tabPage3";
			tabPage3.UseVisualStyleBackColor = true;
			tabPage4.AccessibleDescription = null;
			tabPage4.AccessibleName = null;
			resources.ApplyResources(tabPage4, "tabPage4");
			tabPage4.BackgroundImage = null;
			tabPage4.Font = null;
			tabPage4.Name = "tabPage4";
			tabPage4.UseVisualStyleBackColor = true;
			tabPage5.AccessibleDescription = null;
			tabPage5.AccessibleName = null;
			resources.ApplyResources(tabPage5, "tabPage5");
			tabPage5.BackgroundImage = null;
			tabPage5.Font = null;
			tabPage5.Name = "tabPage5";
			tabPage5.UseVisualStyleBackColor = true;
			statusStrip1.AccessibleDescription = null;
			statusStrip1.AccessibleName = null;
			resources.ApplyResources(statusStrip1, "statusStrip1");
			statusStrip1.BackgroundImage = null;
			statusStrip1.Font = null;
			statusStrip1.Items.AddRange(new ToolStripItem[2]
			{
				toolStripStatusLabel1,
				toolStripProgressBar1
			});
			statusStrip1.Name = "statusStrip1";
			statusStrip1.SizingGrip = false;
			toolStripStatusLabel1.AccessibleDescription = null;
			toolStripStatusLabel1.AccessibleName = null;
			resources.ApplyResources(toolStripStatusLabel1, "toolStripStatusLabel1");
			toolStripStatusLabel1.BackgroundImage = null;
			toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			toolStripStatusLabel1.Spring = true;
			toolStripProgressBar1.AccessibleDescription = null;
			toolStripProgressBar1.AccessibleName = null;
			resources.ApplyResources(toolStripProgressBar1, "toolStripProgressBar1");
			toolStripProgressBar1.Name = "toolStripProgressBar1";
			panel1.AccessibleDescription = null;
			panel1.AccessibleName = null;
			resources.ApplyResources(panel1, "panel1");
			panel1.BackgroundImage = null;
			panel1.Controls.Add(splitContainer1);
			panel1.Font = null;
			panel1.Name = "panel1";
			backgroundWorker1.WorkerReportsProgress = true;
			backgroundWorker1.WorkerSupportsCancellation = true;
			backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
			backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
			timer1.Interval = 200;
			timer1.Tick += new EventHandler(timer1_Tick);
			historyCacheDS1.DataSetName = "HistoryCacheDS";
			historyCacheDS1.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
			toolStrip1.AccessibleDescription = null;
			toolStrip1.AccessibleName = null;
			resources.ApplyResources(toolStrip1, "toolStrip1");
			toolStrip1.BackgroundImage = null;
			toolStrip1.Font = null;
			toolStrip1.Items.AddRange(new ToolStripItem[9]
			{
				toolStripButton1,
				toolStripButton2,
				toolStripButton3,
				toolStripButton4,
				toolStripButton5,
				toolStripButton6,
				toolStripButton7,
				toolStripButton8,
				toolStripButton9
			});
			toolStrip1.Name = "toolStrip1";
			toolStripButton1.AccessibleDescription = null;
			toolStripButton1.AccessibleName = null;
			resources.ApplyResources(toolStripButton1, "toolStripButton1");
			toolStripButton1.BackgroundImage = null;
			toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
			toolStripButton1.Name = "toolStripButton1";
			toolStripButton1.Click += new EventHandler(toolStripButton1_Click);
			toolStripButton2.AccessibleDescription = null;
			toolStripButton2.AccessibleName = null;
			resources.ApplyResources(toolStripButton2, "toolStripButton2");
			toolStripButton2.BackgroundImage = null;
			toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Text;
			toolStripButton2.Name = "toolStripButton2";
			toolStripButton2.Click += new EventHandler(toolStripButton2_Click);
			toolStripButton3.AccessibleDescription = null;
			toolStripButton3.AccessibleName = null;
			resources.ApplyResources(toolStripButton3, "toolStripButton3");
			toolStripButton3.BackgroundImage = null;
			toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Text;
			toolStripButton3.Name = "toolStripButton3";
			toolStripButton3.Click += new EventHandler(toolStripButton3_Click);
			toolStripButton4.AccessibleDescription = null;
			toolStripButton4.AccessibleName = null;
			resources.ApplyResources(toolStripButton4, "toolStripButton4");
			toolStripButton4.BackgroundImage = null;
			toolStripButton4.DisplayStyle = ToolStripItemDisplayStyle.Text;
			toolStripButton4.Name = "toolStripButton4";
			toolStripButton4.Click += new EventHandler(toolStripButton4_Click);
			toolStripButton5.AccessibleDescription = null;
			toolStripButton5.AccessibleName = null;
			resources.ApplyResources(toolStripButton5, "toolStripButton5");
			toolStripButton5.BackgroundImage = null;
			toolStripButton5.DisplayStyle = ToolStripItemDisplayStyle.Text;
			toolStripButton5.Name = "toolStripButton5";
			toolStripButton5.Click += new EventHandler(toolStripButton5_Click);
			toolStripButton6.AccessibleDescription = null;
			toolStripButton6.AccessibleName = null;
			resources.ApplyResources(toolStripButton6, "toolStripButton6");
			toolStripButton6.BackgroundImage = null;
			toolStripButton6.DisplayStyle = ToolStripItemDisplayStyle.Text;
			toolStripButton6.Name = "toolStripButton6";
			toolStripButton6.Click += new EventHandler(toolStripButton6_Click);
			toolStripButton7.AccessibleDescription = null;
			toolStripButton7.AccessibleName = null;
			resources.ApplyResources(toolStripButton7, "toolStripButton7");
			toolStripButton7.BackgroundImage = null;
			toolStripButton7.DisplayStyle = ToolStripItemDisplayStyle.Text;
			toolStripButton7.Name = "toolStripButton7";
			toolStripButton7.Click += new EventHandler(toolStripButton7_Click);
			toolStripButton8.AccessibleDescription = null;
			toolStripButton8.AccessibleName = null;
			resources.ApplyResources(toolStripButton8, "toolStripButton8");
			toolStripButton8.BackgroundImage = null;
			toolStripButton8.DisplayStyle = ToolStripItemDisplayStyle.Text;
			toolStripButton8.Name = "toolStripButton8";
			toolStripButton8.Click += new EventHandler(toolStripButton8_Click);
			toolStripButton9.AccessibleDescription = null;
			toolStripButton9.AccessibleName = null;
			resources.ApplyResources(toolStripButton9, "toolStripButton9");
			toolStripButton9.BackgroundImage = null;
			toolStripButton9.DisplayStyle = ToolStripItemDisplayStyle.Text;
			toolStripButton9.Name = "toolStripButton9";
			toolStripButton9.Click += new EventHandler(toolStripButton9_Click);
			toolStrip2.AccessibleDescription = null;
			toolStrip2.AccessibleName = null;
			resources.ApplyResources(toolStrip2, "toolStrip2");
			toolStrip2.BackgroundImage = null;
			toolStrip2.Font = null;
			toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
			toolStrip2.Items.AddRange(new ToolStripItem[5]
			{
				toolStripLabel1,
				toolStripLabel2,
				toolStripLabel3,
				toolStripButton10,
				toolStripComboBox1
			});
			toolStrip2.Name = "toolStrip2";
			toolStripLabel1.AccessibleDescription = null;
			toolStripLabel1.AccessibleName = null;
			resources.ApplyResources(toolStripLabel1, "toolStripLabel1");
			toolStripLabel1.BackgroundImage = null;
			toolStripLabel1.Name = "toolStripLabel1";
			toolStripLabel2.AccessibleDescription = null;
			toolStripLabel2.AccessibleName = null;
			resources.ApplyResources(toolStripLabel2, "toolStripLabel2");
			toolStripLabel2.BackgroundImage = null;
			toolStripLabel2.Name = "toolStripLabel2";
			toolStripLabel3.AccessibleDescription = null;
			toolStripLabel3.AccessibleName = null;
			resources.ApplyResources(toolStripLabel3, "toolStripLabel3");
			toolStripLabel3.BackgroundImage = null;
			toolStripLabel3.Name = "toolStripLabel3";
			toolStripButton10.AccessibleDescription = null;
			toolStripButton10.AccessibleName = null;
			resources.ApplyResources(toolStripButton10, "toolStripButton10");
			toolStripButton10.BackgroundImage = null;
			toolStripButton10.DisplayStyle = ToolStripItemDisplayStyle.Text;
			toolStripButton10.Name = "toolStripButton10";
			toolStripButton10.Click += new EventHandler(toolStripButton10_Click);
			toolStripComboBox1.AccessibleDescription = null;
			toolStripComboBox1.AccessibleName = null;
			resources.ApplyResources(toolStripComboBox1, "toolStripComboBox1");
			toolStripComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			toolStripComboBox1.Name = "toolStripComboBox1";
			base.AccessibleDescription = null;
			base.AccessibleName = null;
			base.AutoScaleMode = AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			BackgroundImage = null;
			base.Controls.Add(panel1);
			base.Controls.Add(toolStrip2);
			base.Controls.Add(toolStrip1);
			base.Controls.Add(statusStrip1);
			Font = null;
			base.Icon = null;
			base.Name = "frmMaliciousVisitors";
			base.WindowState = FormWindowState.Maximized;
			base.Load += new EventHandler(Form_TopMaliciousVisitors_Load);
			base.FormClosing += new FormClosingEventHandler(LiveWebForm_FormClosing);
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			splitContainer1.ResumeLayout(false);
			((ISupportInitialize)dataGridView1).EndInit();
			((ISupportInitialize)bindingSource1).EndInit();
			((ISupportInitialize)ds_gongji1).EndInit();
			tabControl1.ResumeLayout(false);
			tabPage1.ResumeLayout(false);
			statusStrip1.ResumeLayout(false);
			statusStrip1.PerformLayout();
			panel1.ResumeLayout(false);
			((ISupportInitialize)historyCacheDS1).EndInit();
			toolStrip1.ResumeLayout(false);
			toolStrip1.PerformLayout();
			toolStrip2.ResumeLayout(false);
			toolStrip2.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
