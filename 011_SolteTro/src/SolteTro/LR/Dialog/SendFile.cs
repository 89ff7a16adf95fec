/*
 * Runs a modal dialog that either lets the user pick a local file to send, after checking the
 * login name, the typed text and the file size, or lets them pick a name from a list. The list is
 * a one-table DataSet shown in the grid through a BindingSource sorted by name. When radioButton2
 * is checked, btnRefresh_Click loads locally saved URL entries from sendurl.dat and then starts
 * getWlanListBackgroundWorker, which posts to the server's /sharefile/list endpoint; its completed
 * handler turns the reply lines into more rows. Deleting edits either the local file (rows whose
 * path column is empty) or posts to /sharefile/delete on backgroundWorker1, while timer1 animates
 * an estimated progress bar for either worker. A chosen name is handed back through the public
 * filename field together with DialogResult OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Resources;
using System.IO;
using System.Web;
namespace SolteTro.LR.Dialog
{
    public partial class SendFileFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds only the components created with it in InitializeComponent, the binding source and
        /// timer1, so Dispose releases those two.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnGetFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnAddUrl;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.OpenFileDialog openFileDialog1;
        public System.Windows.Forms.TextBox textBox1;
        private System.ComponentModel.BackgroundWorker getWlanListBackgroundWorker;
        private System.Data.DataSet dataSet1;
        private System.Data.DataTable dataTable1;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.BindingSource dataGridViewBindingSource1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn pathColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn remarksColumn;
        /// <summary>
        /// Backing field for CannSend; the selection handlers check it before returning a name.
        /// </summary>
        private bool _cannsend;
        /// <summary>
        /// Fractional progress accumulated by StepProgress; the bar's integer Value is rounded from
        /// it, and both completed handlers reset it to 0 so the next run starts from the beginning.
        /// </summary>
        private double count = 0;
        /// <summary>
        /// Name column of the row chosen by double-click or button1, read by whoever showed the
        /// dialog after it closes with OK.
        /// </summary>
        public string filename;

        /// <summary>
        /// The font and text box style are applied after InitializeComponent, because the controls
        /// they change only exist once it has run.
        /// </summary>
        public SendFileFrm()
        {
            InitializeComponent();
            System.Drawing.Font font = (System.Drawing.Font)CommonFunction.GetDefaultFont();
            this.statusStrip1.Font = font;
            this.Font = font;
            CommonFunction.SetTextBoxStyle(this.textBox1);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendFileFrm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnGetFile = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remarksColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.dataSet1 = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnAddUrl = new System.Windows.Forms.Button();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.getWlanListBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnGetFile);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnGetFile
            // 
            resources.ApplyResources(this.btnGetFile, "btnGetFile");
            this.btnGetFile.Name = "btnGetFile";
            this.btnGetFile.UseVisualStyleBackColor = true;
            this.btnGetFile.Click += new System.EventHandler(this.btnGetFile_Click);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameColumn,
            this.pathColumn,
            this.remarksColumn});
            this.dataGridView1.DataSource = this.dataGridViewBindingSource1;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            // 
            // nameColumn
            // 
            this.nameColumn.DataPropertyName = "name";
            resources.ApplyResources(this.nameColumn, "ҍ4c31c46baa96475f8d5036e4b99392b4");
            this.nameColumn.Name = "ҍ4c31c46baa96475f8d5036e4b99392b4";
            this.nameColumn.ReadOnly = true;
            // 
            // pathColumn
            // 
            this.pathColumn.DataPropertyName = "path";
            resources.ApplyResources(this.pathColumn, "ҠҾb147d78ccfea475db45a7e2c7679392b");
            this.pathColumn.Name = "ҠҾb147d78ccfea475db45a7e2c7679392b";
            this.pathColumn.ReadOnly = true;
            // 
            // remarksColumn
            // 
            this.remarksColumn.DataPropertyName = "remarks";
            resources.ApplyResources(this.remarksColumn, "ҜҌd58201e89d8b4b7eb55d19cc15808f18");
            this.remarksColumn.Name = "ҜҌd58201e89d8b4b7eb55d19cc15808f18";
            this.remarksColumn.ReadOnly = true;
            // 
            // dataGridViewBindingSource1
            // 
            this.dataGridViewBindingSource1.AllowNew = false;
            this.dataGridViewBindingSource1.CurrentChanged += new System.EventHandler(this.dataGridViewBindingSource1_CurrentChanged);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1});
            // 
            // dataTable1
            // 
            this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3});
            this.dataTable1.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "name"}, true)});
            this.dataTable1.PrimaryKey = new System.Data.DataColumn[] {
        this.dataColumn1};
            this.dataTable1.TableName = "data";
            // 
            // dataColumn1
            // 
            this.dataColumn1.AllowDBNull = false;
            this.dataColumn1.ColumnName = "name";
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "path";
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "remarks";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dataGridView1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "b2qb18db9b14f4296b5c017653a15c115");
            this.btnRefresh.Name = "b2qb18db9b14f4296b5c017653a15c115";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnAddUrl
            // 
            resources.ApplyResources(this.btnAddUrl, "b65d8f7427ae34e2688dc673eba3e3aef");
            this.btnAddUrl.Name = "b65d8f7427ae34e2688dc673eba3e3aef";
            this.btnAddUrl.UseVisualStyleBackColor = true;
            this.btnAddUrl.Click += new System.EventHandler(this.btnAddUrl_Click);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // getWlanListBackgroundWorker
            // 
            this.getWlanListBackgroundWorker.WorkerReportsProgress = true;
            this.getWlanListBackgroundWorker.WorkerSupportsCancellation = true;
            this.getWlanListBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.getWlanListBackgroundWorker_DoWork);
            this.getWlanListBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.getWlanListBackgroundWorker_RunWorkerCompleted);
            this.getWlanListBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.getWlanListBackgroundWorker_ProgressChanged);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork_1);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted_1);
            // 
            // timer1
            // 
            this.timer1.Interval = 400;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.Spring = true;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // SendFile
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.button1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnAddUrl);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SendFile";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SendFile_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SendFile_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            // Bound once the table is complete: Mono's binding source reads the list and checks the sort column at once.
            this.dataGridViewBindingSource1.DataMember = "data";
            this.dataGridViewBindingSource1.DataSource = this.dataSet1;
            this.dataGridViewBindingSource1.Sort = "name";
            this.groupBox2.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The setter shows button1 only when sending is allowed. Setting false hides radioButton1
        /// and checks radioButton2, which raises radioButton2.CheckedChanged and so runs
        /// btnRefresh_Click, loading the list at once. Setting true leaves the radio buttons as
        /// they are.
        /// </summary>
        public bool CannSend
        {
            set
            {
                this._cannsend = value;
                this.button1.Visible = value;
                if (!value)
                {
                    radioButton1.Visible = false;
                    radioButton2.Checked = true;
                    this.groupBox2.Text = Properties.Resources.ShareFileList;
                }
            }
            get
            {
                return this._cannsend;
            }
        }

        /// <summary>
        /// Fakes progress while a request of unknown length runs, slowing as the bar fills. From 0
        /// it adds 5.2 per tick, so after 13 ticks (about 5 s at 400 ms) count is 67.6 and the bar
        /// shows 68. Then 1.6 per tick up to 85, 0.2 up to 95, and 0.04 after that, so the bar
        /// creeps toward 100 without reaching it until a completed handler sets it.
        /// </summary>
        private void StepProgress()
        {
            if (this.toolStripProgressBar1.Value < 65)
            {
                this.count += 5.2;
            }
            else if (this.toolStripProgressBar1.Value < 85)
            {
                this.count += 1.6;
            }
            else if (this.toolStripProgressBar1.Value < 95)
            {
                this.count += 0.2;
            }
            else if (this.toolStripProgressBar1.Value < 100)
            {
                this.count += 0.04;
            }
            else
            {
                return;
            }
            // The guard keeps Value from being set above 100. Convert.ToInt32 rounds to the
            // nearest integer, so 67.6 shows as 68.
            if (this.count <= 100)
                this.toolStripProgressBar1.Value = System.Convert.ToInt32(this.count);
        }

        /// <summary>
        /// Validates in order, each failure showing a message and returning: the saved login name
        /// must have no invalid path characters; the typed text must have no invalid file-name
        /// characters and at most 120 characters; the picked file must fit the size limit. Only a
        /// file that fits sets DialogResult OK, which closes the modal dialog. openFileDialog1 and
        /// textBox1 are public, so the caller can still read the chosen path and text afterwards.
        /// </summary>
        private void btnGetFile_Click(object sender, EventArgs e)
        {
            string loginname = Properties.Settings.Default.loginname;
            int index = loginname.IndexOfAny(System.IO.Path.GetInvalidPathChars());
            if (index > -1)
            {
                // The resource text carries {0}, {1} and {2} placeholders that are filled by plain
                // Replace calls rather than string.Format: the name, the index of the bad
                // character, and the character itself.
                System.Windows.Forms.MessageBox.Show(Properties.Resources.RichErrUser.Replace("{0}", loginname).Replace("{1}", index.ToString()).Replace("{2}", loginname[index].ToString()));
                return;
            }
            index = this.textBox1.Text.IndexOfAny(System.IO.Path.GetInvalidFileNameChars());
            if (index > -1)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.RichErr.Replace("{0}", index.ToString()).Replace("{1}", this.textBox1.Text[index].ToString()));
                this.textBox1.Focus();
                return;
            }
            if (this.textBox1.Text.Length > 120)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.RichErrLong);
                this.textBox1.Focus();
                return;
            }
            if ((this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK))
            {
                System.IO.FileInfo fs = new FileInfo(this.openFileDialog1.FileName);
                //图片大小
                long nsize = fs.Length;
                // The limit defaults to 4 MB and takes the configured uploadfilemaxsize only when
                // that value is from 1 to 4. For example, a setting of 2 gives 2 * 1024 * 1024 =
                // 2,097,152 bytes.
                int maxsize = 4;
                if (((PublicData)PublicData.Instance).uploadfilemaxsize > 0 && ((PublicData)PublicData.Instance).uploadfilemaxsize <= 4)
                {
                    maxsize = ((PublicData)PublicData.Instance).uploadfilemaxsize;
                }
                if (nsize <= CheckData.Check_Long(maxsize) * 1024L * 1024L)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    return;
                }
                // The size shown in the rejection message is the configured value whenever it is
                // positive, otherwise "4".
                string size = "4";
                if (((PublicData)PublicData.Instance).uploadfilemaxsize > 0)
                {
                    size = ((PublicData)PublicData.Instance).uploadfilemaxsize.ToString();
                }
                System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.RichEx, size + "M"));
            }
        }

        /// <summary>
        /// Also wired to radioButton2.CheckedChanged, so it runs whenever that button is checked or
        /// unchecked. With radioButton2 unchecked it empties the list, disables the list controls
        /// and re-enables file picking. With it checked it rebuilds the list: local URL entries
        /// first, then the server list loaded in the background.
        /// </summary>
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            if (!this.radioButton2.Checked)
            {
                this.dataSet1.Clear();
                this.button1.Enabled = false;
                this.btnOpen.Enabled = false;
                this.btnDelete.Enabled = false;
                this.btnRefresh.Enabled = false;
                this.btnAddUrl.Enabled = false;
                this.dataGridView1.Enabled = false;
                this.groupBox1.Enabled = true;
                return;
            }
            this.dataSet1.Clear();
            // sendurl.dat used to sit directly in the uploadfile folder. It now lives in a
            // subfolder named after the website id, and both folders are created on demand.
            string olddir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\" + AppConfig.GetAppFolderName() + @"\Files\uploadfile\";
            if (!System.IO.Directory.Exists(olddir))
            {
                System.IO.Directory.CreateDirectory(olddir);
            }
            string newdir = olddir + Properties.Settings.Default.websiteid + @"\";
            if (!System.IO.Directory.Exists(newdir))
            {
                System.IO.Directory.CreateDirectory(newdir);
            }
            newdir = newdir + "sendurl.dat";
            olddir = olddir + "sendurl.dat";
            // Moves a file left in the old location into the per-website folder, overwriting any
            // copy already there, so later reads and writes only touch the new path.
            if (System.IO.File.Exists(olddir))
            {
                System.IO.File.Copy(olddir, newdir, true);
                System.IO.File.Delete(olddir);
            }
            if (System.IO.File.Exists(newdir))
            {
                // The file holds an ArrayList of name strings, as written by btnAddUrl_Click and
                // btnDelete_Click.
                System.Collections.ArrayList list = (System.Collections.ArrayList)FileClass.BinaryDeserialize(newdir);
                for (int i = 0; i < list.Count; i++)
                {
                    // Local entries get empty path and remarks. The empty path column is what
                    // btnOpen_Click and btnDelete_Click use to tell them from server rows. The
                    // name column is the table's primary key, so a duplicate name throws a
                    // ConstraintException.
                    this.dataSet1.Tables[0].Rows.Add(new object[] { list[i], "", "" });
                }
            }
            this.toolStripProgressBar1.Visible = true;
            this.toolStripProgressBar1.Value = 0;
            this.timer1.Enabled = true;
            this.toolStripStatusLabel1.Text = Properties.Resources.Loading;
            // The list controls stay disabled until the completed handler re-enables them.
            this.getWlanListBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread and posts siteid, loginname and sn to the list endpoint. It
        /// checks for cancellation before and after the request, so a cancel takes effect only at
        /// those points. e.Result becomes one of: a MemoryStream holding the reply;
        /// "Read_Stram_Error" when that stream is empty; the HTTP error message; or the "Result"
        /// header value, such as "NoData". Exceptions are logged and leave e.Result unset.
        /// </summary>
        private void getWlanListBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.IO.StreamReader reader = null;
            try
            {
                try
                {
                    Zoos_Http.wwHttp wh = new Zoos_Http.wwHttp();
                    wh.PostMode = 2;
                    wh.KeepAlive = true;
                    System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
                    if (worker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }
                    wh.AddPostKey("siteid", PublicData.siteid);
                    wh.AddPostKey("loginname", Properties.Settings.Default.loginname);
                    wh.AddPostKey("sn", ((PublicData)PublicData.Instance).sn);

                    reader = wh.GetUrlStream(((PublicData)PublicData.Instance).serverurl + "/sharefile/list" + CommonFunction.GetUrlParams());

                    if (worker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (wh.Error)
                    {
                        //网页访问出错
                        e.Result = wh.ErrorMsg;
                        return;
                    }
                    string Result = wh.Headers["Result"];
                    if (Result == "Succeeded")
                    {
                        System.IO.MemoryStream mem;
                        //读取成功
                        mem = wh.jieya_Stream(reader, false);
                        if (mem.Length > 0)
                        {
                            e.Result = mem;
                            return;
                        }
                        e.Result = "Read_Stram_Error";
                    }
                    else
                    {
                        //返回未知错误
                        e.Result = Result;
                    }
                }
                catch (System.Exception res)
                {
                    MyDeBug.debug("SendFile list error:" + res.ToString());
                }
            }
            finally
            {
                // Closes the response on every path, including the early returns.
                if (reader != null) reader.Close();
            }
        }

        /// <summary>
        /// Runs on the UI thread. A cancelled run returns before touching any control, because
        /// cancellation only comes from btnCancel_Click, which is closing the form. Otherwise it
        /// stops the fake progress, then branches on the type and text of e.Result.
        /// </summary>
        private void getWlanListBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            try
            {
                this.timer1.Enabled = false;
                this.toolStripProgressBar1.Value = 100;
                this.count = 0;
                this.toolStripProgressBar1.Visible = false;
                this.toolStripStatusLabel1.Text = Properties.Resources.Ready;
                if (e.Error != null)
                {
                    System.Windows.Forms.MessageBox.Show(e.Error.Message + "\r\n" + Properties.Resources.UploadErr);
                    // Checking radioButton1 unchecks radioButton2, and its CheckedChanged runs
                    // btnRefresh_Click, which clears the list and switches back to file picking.
                    this.radioButton1.Checked = true;
                    return;
                }
                if (e.Result.GetType() == typeof(System.IO.MemoryStream))
                {
                    System.IO.MemoryStream mem = (System.IO.MemoryStream)e.Result;
                    System.IO.StreamReader reader = new System.IO.StreamReader(mem);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Each reply line holds space-separated, URL-encoded fields: name, size
                        // and remarks. A line with fewer than three fields is skipped.
                        string[] SortArray = line.Split(new char[] { ' ' });
                        if (SortArray.Length <= 2)
                        {
                            continue;
                        }
                        // The size is taken as kilobytes. Text of up to three characters gets "K"
                        // appended, so "512" becomes "512K". Longer text is divided by 1024 and
                        // rounded to two decimals, so "1536" becomes "1.5M". In both cases the
                        // path column of a server row ends up non-empty.
                        string size = System.Web.HttpUtility.UrlDecode(SortArray[1]);
                        if (size.Length <= 3)
                        {
                            size = size + "K";
                        }
                        else
                        {
                            decimal k = System.Convert.ToDecimal(size) / new decimal(1024);
                            k = decimal.Round(k, 2);
                            size = k.ToString() + "M";
                        }
                        this.dataSet1.Tables[0].Rows.Add(new object[] { System.Web.HttpUtility.UrlDecode(SortArray[0]), size, System.Web.HttpUtility.UrlDecode(SortArray[2]) });
                    }
                    reader.Close();
                    mem.Close();
                    // After AcceptChanges every row is Unchanged, so a later Delete marks the row
                    // Deleted instead of removing it. The default view and Select("path = ''")
                    // both leave out deleted rows.
                    this.dataSet1.AcceptChanges();
                    this.btnRefresh.Enabled = true;
                    this.btnAddUrl.Enabled = true;
                    this.dataGridView1.Enabled = true;
                    // File picking is disabled while a list is shown.
                    this.groupBox1.Enabled = false;
                }
                else if (e.Result.ToString() == "Read_Stram_Error")
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.UploadErr1);
                    this.btnRefresh.Enabled = true;
                    this.btnAddUrl.Enabled = true;
                    this.dataGridView1.Enabled = true;
                    this.groupBox1.Enabled = false;
                }
                else if (e.Result.ToString() == "NoData")
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.NoShareFile);
                    this.btnRefresh.Enabled = true;
                    this.btnAddUrl.Enabled = true;
                    this.dataGridView1.Enabled = true;
                    this.groupBox1.Enabled = false;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.ErrUpload1);
                    this.radioButton1.Checked = true;
                }
            }
            catch (System.Exception ex)
            {
                MyDeBug.debug("SendFile error:" + ex.ToString());
            }
        }

        private void getWlanListBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Requests cancellation, then pumps messages until the worker is idle. IsBusy only clears
        /// once RunWorkerCompleted has been dispatched on this UI thread, so waiting without
        /// DoEvents would never end. Because cancellation is only checked around the request, the
        /// wait can last as long as the request itself.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (this.getWlanListBackgroundWorker.IsBusy)
            {
                this.getWlanListBackgroundWorker.CancelAsync();
            }
            while (this.getWlanListBackgroundWorker.IsBusy)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            this.Close();
        }

        /// <summary>
        /// Select, delete and open work on the current row, so they are enabled only while one
        /// exists. This includes the case where clearing the table leaves no row.
        /// </summary>
        private void dataGridViewBindingSource1_CurrentChanged(object sender, System.EventArgs e)
        {
            bool hasCurrent = this.dataGridViewBindingSource1.Current != null;
            this.button1.Enabled = hasCurrent;
            this.btnDelete.Enabled = hasCurrent;
            this.btnOpen.Enabled = hasCurrent;
        }

        /// <summary>
        /// The button is enabled only while a row is current. A local entry's name is a URL and is
        /// opened as it is. A server row is opened at serverurl/sharefile/siteid/loginname/name,
        /// for example .../sharefile/{siteid}/{loginname}/a.doc.
        /// </summary>
        private void btnOpen_Click(object sender, System.EventArgs e)
        {
            System.Data.DataRowView dr = (System.Data.DataRowView)this.dataGridViewBindingSource1.Current;
            if (string.IsNullOrEmpty(dr.Row[1].ToString()))
            {
                CommonFunction.OpenUrl(dr.Row[0].ToString());
                return;
            }
            CommonFunction.OpenUrl(string.Concat(new object[] { ((PublicData)PublicData.Instance).serverurl, "/sharefile/", PublicData.siteid, "/", Properties.Settings.Default.loginname, "/", dr.Row[0] }));
        }

        /// <summary>
        /// First waits, pumping messages, for any earlier delete request to finish, since
        /// RunWorkerAsync cannot start a busy worker.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            while (this.backgroundWorker1.IsBusy)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            System.Data.DataRowView dr = (System.Data.DataRowView)this.dataGridViewBindingSource1.Current;
            // A server row (non-empty path) is deleted by the background request. The grid is
            // disabled so the current row cannot change before the completed handler deletes it.
            if (dr.Row[1].ToString() != "")
            {
                this.toolStripProgressBar1.Visible = true;
                this.toolStripProgressBar1.Value = 0;
                this.timer1.Enabled = true;
                this.toolStripStatusLabel1.Text = Properties.Resources.Deleting;
                this.dataGridView1.Enabled = false;
                this.backgroundWorker1.RunWorkerAsync(dr.Row[0]);
                return;
            }
            // A local row is removed at once. sendurl.dat is then rewritten from all remaining
            // empty-path rows, and any file still in the old location is deleted.
            dr.Delete();
            string olddir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\" + AppConfig.GetAppFolderName() + @"\Files\uploadfile\";
            if (!System.IO.Directory.Exists(olddir))
            {
                System.IO.Directory.CreateDirectory(olddir);
            }
            string newdir = olddir + Properties.Settings.Default.websiteid + @"\";
            if (!System.IO.Directory.Exists(newdir))
            {
                System.IO.Directory.CreateDirectory(newdir);
            }
            newdir = newdir + "sendurl.dat";
            olddir = olddir + "sendurl.dat";
            if (System.IO.File.Exists(olddir))
            {
                System.IO.File.Delete(olddir);
            }
            System.Data.DataRow[] rows = this.dataSet1.Tables[0].Select("path = ''");
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            foreach (System.Data.DataRow row in rows)
            {
                list.Add(row[0].ToString());
            }
            FileClass.BinarySerialize(newdir, list);
        }

        /// <summary>
        /// Posts siteid, loginname, sn and the row name, sent under the key "Type", to the delete
        /// endpoint. e.Result becomes either the HTTP error message or the "Result" header;
        /// exceptions are logged and leave it unset.
        /// </summary>
        private void backgroundWorker1_DoWork_1(object sender, DoWorkEventArgs e)
        {
            System.IO.StreamReader reader = null;
            try
            {
                try
                {
                    Zoos_Http.wwHttp wh = new Zoos_Http.wwHttp();
                    wh.PostMode = 1;
                    wh.KeepAlive = true;
                    wh.AddPostKey("siteid", PublicData.siteid);
                    wh.AddPostKey("loginname", Properties.Settings.Default.loginname);
                    wh.AddPostKey("Type", e.Argument.ToString());
                    wh.AddPostKey("sn", ((PublicData)PublicData.Instance).sn);
                    reader = wh.GetUrlStream(((PublicData)PublicData.Instance).serverurl + "/sharefile/delete" + CommonFunction.GetUrlParams());
                    if (wh.Error)
                    {
                        //网页访问出错
                        e.Result = wh.ErrorMsg;
                        return;
                    }
                    string Result = wh.Headers["Result"];
                    e.Result = Result;
                }
                catch (System.Exception err)
                {
                    MyDeBug.debug("SendFile delete error:" + err.ToString());
                }
            }
            finally
            {
                if (reader != null) reader.Close();
            }
        }

        /// <summary>
        /// Stops the fake progress first, whatever the outcome. On "Succeeded" it deletes the
        /// current row, which is still the one sent because the grid was disabled while the request
        /// ran. Any other result shows an error and leaves the row in place.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted_1(object sender, RunWorkerCompletedEventArgs e)
        {
            this.timer1.Enabled = false;
            this.toolStripProgressBar1.Value = 100;
            this.count = 0;
            this.toolStripProgressBar1.Visible = false;
            this.toolStripStatusLabel1.Text = Properties.Resources.Ready;
            try
            {
                if (e.Cancelled)
                {
                    return;
                }
                if (e.Error != null)
                {
                    return;
                }
                if (e.Result.ToString() == "Succeeded")
                {
                    System.Data.DataRowView dr = (System.Data.DataRowView)this.dataGridViewBindingSource1.Current;
                    dr.Delete();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.DeleteErr);
                }
                this.dataGridView1.Enabled = true;
            }
            catch (System.Exception ex)
            {
                MyDeBug.debug("SendFile error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds a URL typed in SendUrlEditForm2 as a local entry with an empty path, then rewrites
        /// sendurl.dat from all empty-path rows, the same way btnDelete_Click does. Exceptions are
        /// logged rather than shown.
        /// </summary>
        private void btnAddUrl_Click(object sender, System.EventArgs e)
        {
            try
            {
                SendUrlEditForm2 form = new SendUrlEditForm2();
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                string url = form.textBox1.Text.Trim();
                // Single quotes are doubled to escape them inside the Select filter, so "it's" is
                // searched as 'it''s'. The check finds an existing name before Rows.Add could
                // throw on the primary key.
                if (this.dataSet1.Tables[0].Select("name = '" + url.Replace("'", "''") + "'").Length > 0)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.UrlExists);
                    return;
                }
                this.dataSet1.Tables[0].Rows.Add(new object[] { form.textBox1.Text.Trim(), "", "" });
                string olddir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\" + AppConfig.GetAppFolderName() + @"\Files\uploadfile\";
                if (!System.IO.Directory.Exists(olddir))
                {
                    System.IO.Directory.CreateDirectory(olddir);
                }
                string newdir = olddir + Properties.Settings.Default.websiteid + @"\";
                if (!System.IO.Directory.Exists(newdir))
                {
                    System.IO.Directory.CreateDirectory(newdir);
                }
                newdir = newdir + "sendurl.dat";
                olddir = olddir + "sendurl.dat";
                if (System.IO.File.Exists(olddir))
                {
                    System.IO.File.Delete(olddir);
                }
                System.Data.DataRow[] rows = this.dataSet1.Tables[0].Select("path = ''");
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                foreach (System.Data.DataRow row in rows)
                {
                    list.Add(row[0].ToString());
                }
                FileClass.BinarySerialize(newdir, list);
            }
            catch (System.Exception err)
            {
                MyDeBug.debug(err.ToString());
            }
        }

        /// <summary>
        /// Does the same as button1_Click: it returns the current row's name only when sending is
        /// allowed and a row is current.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            if (!this._cannsend)
            {
                return;
            }
            System.Data.DataRowView dr = (System.Data.DataRowView)this.dataGridViewBindingSource1.Current;
            if (dr == null)
            {
                return;
            }
            this.filename = dr.Row[0].ToString();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Raised every 400 ms while a worker runs; the completed handlers disable it.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            this.StepProgress();

        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (!this._cannsend)
            {
                return;
            }
            System.Data.DataRowView dr = (System.Data.DataRowView)this.dataGridViewBindingSource1.Current;
            if (dr == null)
            {
                return;
            }
            this.filename = dr.Row[0].ToString();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Runs for every close, including those caused by setting DialogResult in the selection
        /// handlers and in btnGetFile_Click.
        /// </summary>
        private void SendFile_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Clears the sort before closing.
            this.dataGridViewBindingSource1.Sort = "";
        }

        private void SendFile_Load(object sender, EventArgs e)
        {

        }
    }
}
