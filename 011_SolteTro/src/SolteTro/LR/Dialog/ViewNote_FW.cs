/*
 * Lays out the note viewer: two read-only grids, sorted by NoteSeq, in tabs beside a browser pane.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class ViewNote_FW : Form
	{
		/// <summary>
		/// Layout stays suspended until every property and handler is set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ViewNote_FW));
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			this.DetachedViewSplitCon = new System.Windows.Forms.SplitContainer();
			this.tabControl1 = new TabControl();
			this.origNotesTab = new TabPage();
			this.OrigNotesGridView = new System.Windows.Forms.DataGridView();
			this.gridCtxMenuStrip = new CustomContextMenuStrip(this.components);
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
			this.mbindingSource_orig = new BindingSource(this.components);
			this.myDataset = new NotesDS();
			this.notesTab = new TabPage();
			this.NotesGridView = new System.Windows.Forms.DataGridView();
			this.mbindingSource_notes = new BindingSource(this.components);
			this.myDataset_notes = new NotesDS();
			this.Wb_ContentBrowser = new MyWebBrowser();
			this.ctxMenuStrip1 = new CustomContextMenuStrip(this.components);
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
			this.notesDS1 = new NotesDS();
			this.getCountsBGW = new BackgroundWorker();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
			this.CntrlBTN_Pnl = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.scrollTimer = new System.Windows.Forms.Timer(this.components);
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
			this.NoteSeq = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.insOffsetDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TheLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.indexDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.noteTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.docTitleDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.docSeqNoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.docTimeDataGridViewLinkColumn = new System.Windows.Forms.DataGridViewLinkColumn();
			this.editedNoteTextDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.baseOffsetDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.editSeqDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.editTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.editTextDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.originalNoteTextDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.insertedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.noteSeqDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.insOffsetDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.theLengthDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.indexDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.noteTimeDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.docTitleDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.docSeqNoDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.docTimeDataGridViewLinkColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
			this.editedNoteTextDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.baseOffsetDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.editSeqDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.editTimeDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.editTextDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.originalNoteTextDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.insertedDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DetachedViewSplitCon.Panel1.SuspendLayout();
			this.DetachedViewSplitCon.Panel2.SuspendLayout();
			this.DetachedViewSplitCon.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.origNotesTab.SuspendLayout();
			((ISupportInitialize)this.OrigNotesGridView).BeginInit();
			this.gridCtxMenuStrip.SuspendLayout();
			((ISupportInitialize)this.mbindingSource_orig).BeginInit();
			((ISupportInitialize)this.myDataset).BeginInit();
			this.notesTab.SuspendLayout();
			((ISupportInitialize)this.NotesGridView).BeginInit();
			((ISupportInitialize)this.mbindingSource_notes).BeginInit();
			((ISupportInitialize)this.myDataset_notes).BeginInit();
			this.ctxMenuStrip1.SuspendLayout();
			((ISupportInitialize)this.notesDS1).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.CntrlBTN_Pnl.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.SuspendLayout();
			componentResourceManager.ApplyResources(this.DetachedViewSplitCon, "DetachedViewSplitCon");
			this.DetachedViewSplitCon.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.DetachedViewSplitCon.Name = "DetachedViewSplitCon";
			this.DetachedViewSplitCon.Panel1.Controls.Add(this.tabControl1);
			this.DetachedViewSplitCon.Panel2.Controls.Add(this.Wb_ContentBrowser);
			this.tabControl1.Controls.Add(this.origNotesTab);
			this.tabControl1.Controls.Add(this.notesTab);
			componentResourceManager.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			this.origNotesTab.Controls.Add(this.OrigNotesGridView);
			componentResourceManager.ApplyResources(this.origNotesTab, "origNotesTab");
			this.origNotesTab.Name = "origNotesTab";
			this.origNotesTab.UseVisualStyleBackColor = true;
			this.OrigNotesGridView.AllowUserToAddRows = false;
			this.OrigNotesGridView.AllowUserToDeleteRows = false;
			this.OrigNotesGridView.AllowUserToResizeColumns = false;
			this.OrigNotesGridView.AllowUserToResizeRows = false;
			this.OrigNotesGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.OrigNotesGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
			{
				this.NoteSeq,
				this.insOffsetDataGridViewTextBoxColumn,
				this.TheLength,
				this.indexDataGridViewTextBoxColumn,
				this.noteTimeDataGridViewTextBoxColumn,
				this.docTitleDataGridViewTextBoxColumn,
				this.docSeqNoDataGridViewTextBoxColumn,
				this.docTimeDataGridViewLinkColumn,
				this.editedNoteTextDataGridViewTextBoxColumn,
				this.baseOffsetDataGridViewTextBoxColumn,
				this.editSeqDataGridViewTextBoxColumn,
				this.editTimeDataGridViewTextBoxColumn,
				this.editTextDataGridViewTextBoxColumn,
				this.originalNoteTextDataGridViewTextBoxColumn,
				this.insertedDataGridViewTextBoxColumn
			});
			this.OrigNotesGridView.ContextMenuStrip = this.gridCtxMenuStrip;
			this.OrigNotesGridView.DataSource = this.mbindingSource_orig;
			componentResourceManager.ApplyResources(this.OrigNotesGridView, "OrigNotesGridView");
			this.OrigNotesGridView.MultiSelect = false;
			this.OrigNotesGridView.Name = "OrigNotesGridView";
			this.OrigNotesGridView.ReadOnly = true;
			this.OrigNotesGridView.RowHeadersVisible = false;
			this.OrigNotesGridView.RowTemplate.Height = 23;
			this.OrigNotesGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.OrigNotesGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OrigNotesGridView_CellMouseClick);
			this.OrigNotesGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OrigNotesGridView_CellFormatting);
			this.OrigNotesGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OrigNotesGridView_CellContentClick);
			this.gridCtxMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				this.toolStripSeparator2,
				this.toolStripMenuItem8
			});
			this.gridCtxMenuStrip.Name = "gridCtxMenuStrip";
			componentResourceManager.ApplyResources(this.gridCtxMenuStrip, "gridCtxMenuStrip");
			this.gridCtxMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.gridCtxMenuStrip_ItemClicked);
			this.gridCtxMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.gridCtxMenuStrip_Opening);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			componentResourceManager.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			componentResourceManager.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
			this.toolStripMenuItem8.Tag = "copy";
			this.mbindingSource_orig.DataMember = "Notes";
			this.mbindingSource_orig.DataSource = this.myDataset;
			this.mbindingSource_orig.Sort = "NoteSeq";
			this.mbindingSource_orig.CurrentChanged += new System.EventHandler(this.mbindingSource_orig_CurrentChanged);
			this.myDataset.DataSetName = "NotesDS";
			this.myDataset.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			this.notesTab.Controls.Add(this.NotesGridView);
			componentResourceManager.ApplyResources(this.notesTab, "notesTab");
			this.notesTab.Name = "notesTab";
			this.notesTab.UseVisualStyleBackColor = true;
			this.NotesGridView.AllowUserToAddRows = false;
			this.NotesGridView.AllowUserToDeleteRows = false;
			this.NotesGridView.AllowUserToResizeColumns = false;
			this.NotesGridView.AllowUserToResizeRows = false;
			this.NotesGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.NotesGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
			{
				this.noteSeqDataGridViewTextBoxColumn1,
				this.insOffsetDataGridViewTextBoxColumn1,
				this.theLengthDataGridViewTextBoxColumn1,
				this.indexDataGridViewTextBoxColumn1,
				this.noteTimeDataGridViewTextBoxColumn1,
				this.docTitleDataGridViewTextBoxColumn1,
				this.docSeqNoDataGridViewTextBoxColumn1,
				this.docTimeDataGridViewLinkColumn1,
				this.editedNoteTextDataGridViewTextBoxColumn1,
				this.baseOffsetDataGridViewTextBoxColumn1,
				this.editSeqDataGridViewTextBoxColumn1,
				this.editTimeDataGridViewTextBoxColumn1,
				this.editTextDataGridViewTextBoxColumn1,
				this.originalNoteTextDataGridViewTextBoxColumn1,
				this.insertedDataGridViewTextBoxColumn1
			});
			this.NotesGridView.ContextMenuStrip = this.gridCtxMenuStrip;
			this.NotesGridView.DataSource = this.mbindingSource_notes;
			componentResourceManager.ApplyResources(this.NotesGridView, "NotesGridView");
			this.NotesGridView.MultiSelect = false;
			this.NotesGridView.Name = "NotesGridView";
			this.NotesGridView.ReadOnly = true;
			this.NotesGridView.RowHeadersVisible = false;
			this.NotesGridView.RowTemplate.Height = 23;
			this.NotesGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.NotesGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.NotesGridView_CellMouseDown);
			this.NotesGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.NotesGridView_CellMouseClick);
			this.NotesGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.NotesGridView_CellFormatting);
			this.NotesGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.NotesGridView_CellContentClick);
			this.mbindingSource_notes.DataMember = "Notes";
			this.mbindingSource_notes.DataSource = this.myDataset_notes;
			this.mbindingSource_notes.Sort = "NoteSeq";
			this.mbindingSource_notes.CurrentChanged += new System.EventHandler(this.mbindingSource_notes_CurrentChanged);
			this.myDataset_notes.DataSetName = "NotesDS";
			this.myDataset_notes.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			this.Wb_ContentBrowser.AllowWebBrowserDrop = false;
			this.Wb_ContentBrowser.ContextMenuStrip = this.ctxMenuStrip1;
			componentResourceManager.ApplyResources(this.Wb_ContentBrowser, "Wb_ContentBrowser");
			this.Wb_ContentBrowser.DocumentText = null;
			this.Wb_ContentBrowser.IsWebBrowserContextMenuEnabled = false;
			this.Wb_ContentBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.Wb_ContentBrowser.Name = "Wb_ContentBrowser";
			this.Wb_ContentBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.Wb_ContentBrowser_DocumentCompleted);
			this.ctxMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				this.toolStripMenuItem1,
				this.toolStripMenuItem2,
				this.toolStripMenuItem3,
				this.toolStripMenuItem4,
				this.toolStripMenuItem5,
				this.toolStripSeparator1,
				this.toolStripMenuItem6,
				this.toolStripMenuItem7
			});
			this.ctxMenuStrip1.Name = "ctxMenuStrip1";
			componentResourceManager.ApplyResources(this.ctxMenuStrip1, "ctxMenuStrip1");
			this.ctxMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMenuStrip1_Opening);
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			componentResourceManager.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			componentResourceManager.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			componentResourceManager.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
			this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			componentResourceManager.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
			this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			componentResourceManager.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
			this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			componentResourceManager.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			componentResourceManager.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
			this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			componentResourceManager.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
			this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
			this.notesDS1.DataSetName = "NotesDS";
			this.notesDS1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			this.getCountsBGW.WorkerReportsProgress = true;
			this.getCountsBGW.WorkerSupportsCancellation = true;
			this.getCountsBGW.DoWork += new System.ComponentModel.DoWorkEventHandler(this.getCount_DoWork);
			this.getCountsBGW.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.getCount_RunWorkCompleted);
			this.getCountsBGW.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.getCount_ProgressChanged);
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				this.toolStripStatusLabel1,
				this.toolStripProgressBar1
			});
			componentResourceManager.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.SizingGrip = false;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			componentResourceManager.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
			this.toolStripStatusLabel1.Spring = true;
			this.toolStripProgressBar1.Name = "toolStripProgressBar1";
			componentResourceManager.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
			this.CntrlBTN_Pnl.Controls.Add(this.button1);
			this.CntrlBTN_Pnl.Controls.Add(this.button2);
			this.CntrlBTN_Pnl.Controls.Add(this.button3);
			this.CntrlBTN_Pnl.Controls.Add(this.button4);
			this.CntrlBTN_Pnl.Controls.Add(this.button5);
			this.CntrlBTN_Pnl.Controls.Add(this.button6);
			componentResourceManager.ApplyResources(this.CntrlBTN_Pnl, "CntrlBTN_Pnl");
			this.CntrlBTN_Pnl.Name = "CntrlBTN_Pnl";
			componentResourceManager.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			componentResourceManager.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			componentResourceManager.ApplyResources(this.button3, "button3");
			this.button3.Name = "button3";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			componentResourceManager.ApplyResources(this.button4, "button4");
			this.button4.Name = "button4";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			componentResourceManager.ApplyResources(this.button5, "button5");
			this.button5.Name = "button5";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			componentResourceManager.ApplyResources(this.button6, "button6");
			this.button6.Name = "button6";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.button6_Click);
			this.scrollTimer.Interval = 400;
			this.scrollTimer.Tick += new System.EventHandler(this.ScrollTimer_tick);
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				this.toolStripLabel1,
				this.toolStripLabel2,
				this.toolStripLabel3,
				this.toolStripButton1
			});
			componentResourceManager.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			this.toolStripLabel1.Name = "toolStripLabel1";
			componentResourceManager.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
			this.toolStripLabel2.Name = "toolStripLabel2";
			componentResourceManager.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
			this.toolStripLabel3.Name = "toolStripLabel3";
			componentResourceManager.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			componentResourceManager.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				this.toolStripButton2,
				this.toolStripButton3,
				this.toolStripButton4,
				this.toolStripButton5
			});
			componentResourceManager.ApplyResources(this.toolStrip2, "toolStrip2");
			this.toolStrip2.Name = "toolStrip2";
			this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			componentResourceManager.ApplyResources(this.toolStripButton2, "toolStripButton2");
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
			this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			componentResourceManager.ApplyResources(this.toolStripButton3, "toolStripButton3");
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
			this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			componentResourceManager.ApplyResources(this.toolStripButton4, "toolStripButton4");
			this.toolStripButton4.Name = "toolStripButton4";
			this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
			this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			componentResourceManager.ApplyResources(this.toolStripButton5, "toolStripButton5");
			this.toolStripButton5.Name = "toolStripButton5";
			this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
			this.NoteSeq.DataPropertyName = "NoteSeq";
			componentResourceManager.ApplyResources(this.NoteSeq, "NoteSeq");
			this.NoteSeq.Name = "NoteSeq";
			this.NoteSeq.ReadOnly = true;
			this.insOffsetDataGridViewTextBoxColumn.DataPropertyName = "InsOffset";
			componentResourceManager.ApplyResources(this.insOffsetDataGridViewTextBoxColumn, "insOffsetDataGridViewTextBoxColumn");
			this.insOffsetDataGridViewTextBoxColumn.Name = "insOffsetDataGridViewTextBoxColumn";
			this.insOffsetDataGridViewTextBoxColumn.ReadOnly = true;
			this.TheLength.DataPropertyName = "TheLength";
			componentResourceManager.ApplyResources(this.TheLength, "TheLength");
			this.TheLength.Name = "TheLength";
			this.TheLength.ReadOnly = true;
			this.indexDataGridViewTextBoxColumn.DataPropertyName = "index";
			componentResourceManager.ApplyResources(this.indexDataGridViewTextBoxColumn, "indexDataGridViewTextBoxColumn");
			this.indexDataGridViewTextBoxColumn.Name = "indexDataGridViewTextBoxColumn";
			this.indexDataGridViewTextBoxColumn.ReadOnly = true;
			this.noteTimeDataGridViewTextBoxColumn.DataPropertyName = "NoteTime";
			dataGridViewCellStyle1.Format = "HH:mm:ss";
			dataGridViewCellStyle1.NullValue = null;
			this.noteTimeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle1;
			componentResourceManager.ApplyResources(this.noteTimeDataGridViewTextBoxColumn, "noteTimeDataGridViewTextBoxColumn");
			this.noteTimeDataGridViewTextBoxColumn.Name = "noteTimeDataGridViewTextBoxColumn";
			this.noteTimeDataGridViewTextBoxColumn.ReadOnly = true;
			this.docTitleDataGridViewTextBoxColumn.DataPropertyName = "DocTitle";
			componentResourceManager.ApplyResources(this.docTitleDataGridViewTextBoxColumn, "docTitleDataGridViewTextBoxColumn");
			this.docTitleDataGridViewTextBoxColumn.Name = "docTitleDataGridViewTextBoxColumn";
			this.docTitleDataGridViewTextBoxColumn.ReadOnly = true;
			this.docSeqNoDataGridViewTextBoxColumn.DataPropertyName = "DocSeqNo";
			componentResourceManager.ApplyResources(this.docSeqNoDataGridViewTextBoxColumn, "docSeqNoDataGridViewTextBoxColumn");
			this.docSeqNoDataGridViewTextBoxColumn.Name = "docSeqNoDataGridViewTextBoxColumn";
			this.docSeqNoDataGridViewTextBoxColumn.ReadOnly = true;
			this.docTimeDataGridViewLinkColumn.DataPropertyName = "DocTime";
			componentResourceManager.ApplyResources(this.docTimeDataGridViewLinkColumn, "docTimeDataGridViewLinkColumn");
			this.docTimeDataGridViewLinkColumn.Name = "docTimeDataGridViewLinkColumn";
			this.docTimeDataGridViewLinkColumn.ReadOnly = true;
			this.docTimeDataGridViewLinkColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.docTimeDataGridViewLinkColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.editedNoteTextDataGridViewTextBoxColumn.DataPropertyName = "EditedNoteText";
			componentResourceManager.ApplyResources(this.editedNoteTextDataGridViewTextBoxColumn, "editedNoteTextDataGridViewTextBoxColumn");
			this.editedNoteTextDataGridViewTextBoxColumn.Name = "editedNoteTextDataGridViewTextBoxColumn";
			this.editedNoteTextDataGridViewTextBoxColumn.ReadOnly = true;
			this.baseOffsetDataGridViewTextBoxColumn.DataPropertyName = "BaseOffset";
			componentResourceManager.ApplyResources(this.baseOffsetDataGridViewTextBoxColumn, "baseOffsetDataGridViewTextBoxColumn");
			this.baseOffsetDataGridViewTextBoxColumn.Name = "baseOffsetDataGridViewTextBoxColumn";
			this.baseOffsetDataGridViewTextBoxColumn.ReadOnly = true;
			this.editSeqDataGridViewTextBoxColumn.DataPropertyName = "EditSeq";
			componentResourceManager.ApplyResources(this.editSeqDataGridViewTextBoxColumn, "editSeqDataGridViewTextBoxColumn");
			this.editSeqDataGridViewTextBoxColumn.Name = "editSeqDataGridViewTextBoxColumn";
			this.editSeqDataGridViewTextBoxColumn.ReadOnly = true;
			this.editTimeDataGridViewTextBoxColumn.DataPropertyName = "EditTime";
			componentResourceManager.ApplyResources(this.editTimeDataGridViewTextBoxColumn, "editTimeDataGridViewTextBoxColumn");
			this.editTimeDataGridViewTextBoxColumn.Name = "editTimeDataGridViewTextBoxColumn";
			this.editTimeDataGridViewTextBoxColumn.ReadOnly = true;
			this.editTextDataGridViewTextBoxColumn.DataPropertyName = "EditText";
			componentResourceManager.ApplyResources(this.editTextDataGridViewTextBoxColumn, "editTextDataGridViewTextBoxColumn");
			this.editTextDataGridViewTextBoxColumn.Name = "editTextDataGridViewTextBoxColumn";
			this.editTextDataGridViewTextBoxColumn.ReadOnly = true;
			this.originalNoteTextDataGridViewTextBoxColumn.DataPropertyName = "OriginalNoteText";
			componentResourceManager.ApplyResources(this.originalNoteTextDataGridViewTextBoxColumn, "originalNoteTextDataGridViewTextBoxColumn");
			this.originalNoteTextDataGridViewTextBoxColumn.Name = "originalNoteTextDataGridViewTextBoxColumn";
			this.originalNoteTextDataGridViewTextBoxColumn.ReadOnly = true;
			this.insertedDataGridViewTextBoxColumn.DataPropertyName = "Inserted";
			componentResourceManager.ApplyResources(this.insertedDataGridViewTextBoxColumn, "insertedDataGridViewTextBoxColumn");
			this.insertedDataGridViewTextBoxColumn.Name = "insertedDataGridViewTextBoxColumn";
			this.insertedDataGridViewTextBoxColumn.ReadOnly = true;
			this.noteSeqDataGridViewTextBoxColumn1.DataPropertyName = "NoteSeq";
			componentResourceManager.ApplyResources(this.noteSeqDataGridViewTextBoxColumn1, "noteSeqDataGridViewTextBoxColumn1");
			this.noteSeqDataGridViewTextBoxColumn1.Name = "noteSeqDataGridViewTextBoxColumn1";
			this.noteSeqDataGridViewTextBoxColumn1.ReadOnly = true;
			this.insOffsetDataGridViewTextBoxColumn1.DataPropertyName = "InsOffset";
			componentResourceManager.ApplyResources(this.insOffsetDataGridViewTextBoxColumn1, "insOffsetDataGridViewTextBoxColumn1");
			this.insOffsetDataGridViewTextBoxColumn1.Name = "insOffsetDataGridViewTextBoxColumn1";
			this.insOffsetDataGridViewTextBoxColumn1.ReadOnly = true;
			this.theLengthDataGridViewTextBoxColumn1.DataPropertyName = "TheLength";
			componentResourceManager.ApplyResources(this.theLengthDataGridViewTextBoxColumn1, "theLengthDataGridViewTextBoxColumn1");
			this.theLengthDataGridViewTextBoxColumn1.Name = "theLengthDataGridViewTextBoxColumn1";
			this.theLengthDataGridViewTextBoxColumn1.ReadOnly = true;
			this.indexDataGridViewTextBoxColumn1.DataPropertyName = "index";
			componentResourceManager.ApplyResources(this.indexDataGridViewTextBoxColumn1, "indexDataGridViewTextBoxColumn1");
			this.indexDataGridViewTextBoxColumn1.Name = "indexDataGridViewTextBoxColumn1";
			this.indexDataGridViewTextBoxColumn1.ReadOnly = true;
			this.noteTimeDataGridViewTextBoxColumn1.DataPropertyName = "NoteTime";
			dataGridViewCellStyle2.Format = "HH:mm:ss";
			dataGridViewCellStyle2.NullValue = null;
			this.noteTimeDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle2;
			componentResourceManager.ApplyResources(this.noteTimeDataGridViewTextBoxColumn1, "noteTimeDataGridViewTextBoxColumn1");
			this.noteTimeDataGridViewTextBoxColumn1.Name = "noteTimeDataGridViewTextBoxColumn1";
			this.noteTimeDataGridViewTextBoxColumn1.ReadOnly = true;
			this.docTitleDataGridViewTextBoxColumn1.DataPropertyName = "DocTitle";
			componentResourceManager.ApplyResources(this.docTitleDataGridViewTextBoxColumn1, "docTitleDataGridViewTextBoxColumn1");
			this.docTitleDataGridViewTextBoxColumn1.Name = "docTitleDataGridViewTextBoxColumn1";
			this.docTitleDataGridViewTextBoxColumn1.ReadOnly = true;
			this.docSeqNoDataGridViewTextBoxColumn1.DataPropertyName = "DocSeqNo";
			componentResourceManager.ApplyResources(this.docSeqNoDataGridViewTextBoxColumn1, "docSeqNoDataGridViewTextBoxColumn1");
			this.docSeqNoDataGridViewTextBoxColumn1.Name = "docSeqNoDataGridViewTextBoxColumn1";
			this.docSeqNoDataGridViewTextBoxColumn1.ReadOnly = true;
			this.docTimeDataGridViewLinkColumn1.DataPropertyName = "DocTime";
			componentResourceManager.ApplyResources(this.docTimeDataGridViewLinkColumn1, "docTimeDataGridViewLinkColumn1");
			this.docTimeDataGridViewLinkColumn1.Name = "docTimeDataGridViewLinkColumn1";
			this.docTimeDataGridViewLinkColumn1.ReadOnly = true;
			this.docTimeDataGridViewLinkColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.docTimeDataGridViewLinkColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.editedNoteTextDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.editedNoteTextDataGridViewTextBoxColumn1.DataPropertyName = "EditedNoteText";
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.editedNoteTextDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle3;
			componentResourceManager.ApplyResources(this.editedNoteTextDataGridViewTextBoxColumn1, "editedNoteTextDataGridViewTextBoxColumn1");
			this.editedNoteTextDataGridViewTextBoxColumn1.Name = "editedNoteTextDataGridViewTextBoxColumn1";
			this.editedNoteTextDataGridViewTextBoxColumn1.ReadOnly = true;
			this.baseOffsetDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.baseOffsetDataGridViewTextBoxColumn1.DataPropertyName = "BaseOffset";
			this.baseOffsetDataGridViewTextBoxColumn1.FillWeight = 150f;
			componentResourceManager.ApplyResources(this.baseOffsetDataGridViewTextBoxColumn1, "baseOffsetDataGridViewTextBoxColumn1");
			this.baseOffsetDataGridViewTextBoxColumn1.Name = "baseOffsetDataGridViewTextBoxColumn1";
			this.baseOffsetDataGridViewTextBoxColumn1.ReadOnly = true;
			this.editSeqDataGridViewTextBoxColumn1.DataPropertyName = "EditSeq";
			componentResourceManager.ApplyResources(this.editSeqDataGridViewTextBoxColumn1, "editSeqDataGridViewTextBoxColumn1");
			this.editSeqDataGridViewTextBoxColumn1.Name = "editSeqDataGridViewTextBoxColumn1";
			this.editSeqDataGridViewTextBoxColumn1.ReadOnly = true;
			this.editTimeDataGridViewTextBoxColumn1.DataPropertyName = "EditTime";
			componentResourceManager.ApplyResources(this.editTimeDataGridViewTextBoxColumn1, "editTimeDataGridViewTextBoxColumn1");
			this.editTimeDataGridViewTextBoxColumn1.Name = "editTimeDataGridViewTextBoxColumn1";
			this.editTimeDataGridViewTextBoxColumn1.ReadOnly = true;
			this.editTextDataGridViewTextBoxColumn1.DataPropertyName = "EditText";
			componentResourceManager.ApplyResources(this.editTextDataGridViewTextBoxColumn1, "editTextDataGridViewTextBoxColumn1");
			this.editTextDataGridViewTextBoxColumn1.Name = "editTextDataGridViewTextBoxColumn1";
			this.editTextDataGridViewTextBoxColumn1.ReadOnly = true;
			this.originalNoteTextDataGridViewTextBoxColumn1.DataPropertyName = "OriginalNoteText";
			componentResourceManager.ApplyResources(this.originalNoteTextDataGridViewTextBoxColumn1, "originalNoteTextDataGridViewTextBoxColumn1");
			this.originalNoteTextDataGridViewTextBoxColumn1.Name = "originalNoteTextDataGridViewTextBoxColumn1";
			this.originalNoteTextDataGridViewTextBoxColumn1.ReadOnly = true;
			this.insertedDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.insertedDataGridViewTextBoxColumn1.DataPropertyName = "Inserted";
			this.insertedDataGridViewTextBoxColumn1.FillWeight = 120f;
			componentResourceManager.ApplyResources(this.insertedDataGridViewTextBoxColumn1, "insertedDataGridViewTextBoxColumn1");
			this.insertedDataGridViewTextBoxColumn1.Name = "insertedDataGridViewTextBoxColumn1";
			this.insertedDataGridViewTextBoxColumn1.ReadOnly = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			componentResourceManager.ApplyResources(this, "$this");
			this.Controls.Add(this.DetachedViewSplitCon);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.toolStrip2);
			this.Controls.Add(this.CntrlBTN_Pnl);
			this.Controls.Add(this.statusStrip1);
			this.Name = "ViewNote_FW";
			this.Load += new System.EventHandler(this.ViewNote_FW_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ViewNote_FW_FormClosing);
			this.DetachedViewSplitCon.Panel1.ResumeLayout(false);
			this.DetachedViewSplitCon.Panel2.ResumeLayout(false);
			this.DetachedViewSplitCon.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.origNotesTab.ResumeLayout(false);
			((ISupportInitialize)this.OrigNotesGridView).EndInit();
			this.gridCtxMenuStrip.ResumeLayout(false);
			((ISupportInitialize)this.mbindingSource_orig).EndInit();
			((ISupportInitialize)this.myDataset).EndInit();
			this.notesTab.ResumeLayout(false);
			((ISupportInitialize)this.NotesGridView).EndInit();
			((ISupportInitialize)this.mbindingSource_notes).EndInit();
			((ISupportInitialize)this.myDataset_notes).EndInit();
			this.ctxMenuStrip1.ResumeLayout(false);
			((ISupportInitialize)this.notesDS1).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.CntrlBTN_Pnl.ResumeLayout(false);
			this.CntrlBTN_Pnl.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
