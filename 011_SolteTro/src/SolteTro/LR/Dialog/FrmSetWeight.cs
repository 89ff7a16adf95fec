/*
 * Shows and edits a list of per-operator domain weights. On load it fills the operator choices,
 * then a BackgroundWorker posts to the server and reads a URL-encoded WeightData response header.
 * RunWorkerCompleted parses that header into _dataList and shows it in the grid. The add, edit and
 * delete handlers change _dataList in place, tagging entries with an OperType instead of removing
 * them, and each of them redraws the grid through SetDisplay, which hides Delete entries. On
 * closing, _dataList is serialized back to the same text format and compared with the raw text
 * loaded; if it differs and the user confirms, the text goes to _submitList with DialogResult OK
 * for the caller.
 */
using Zoos_Http;
namespace SolteTro.LR.Dialog
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using LiveReception;

    public class FrmSetWeight : Form
    {
        private IContainer components = null;
        private GroupBox groupBox1;
        private TextBox textBox1;
        private Label label2;
        private ComboBox comboBox1;
        private Label label3;
        private Button button1;
        private Button button2;
        private Button button3;
        private DataGridView dataGridView1;
        private BackgroundWorker backgroundWorker1;
        private OperatorsDS1 operatorsDS;
        private Button button4;
        /// <summary>
        /// Working copy of all entries, including those marked Delete; grid rows point back into it
        /// through the ID kept in hidden column 0.
        /// </summary>
        public List<WeightInfo> _dataList = null;
        /// <summary>
        /// Operator names split from PublicData.Instance.friends, passed to FrmWeightEdit as its
        /// choices.
        /// </summary>
        public List<string> _operaters = new List<string>();
        /// <summary>
        /// Raw WeightData text as received, set by GetWeightList; FormClosing compares the
        /// reserialized list against it to decide whether anything changed.
        /// </summary>
        private string oldValue;
        /// <summary>
        /// Serialized list handed to the caller when the user confirms saving on close; it stays
        /// null otherwise.
        /// </summary>
        public string _submitList = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and event wiring. The Click wiring crosses names: button1 runs button4_Click
        /// (filter), button2 runs button1_Click (add), button3 runs button2_Click (edit) and
        /// button4 runs button3_Click (delete).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.dataGridView1 = new DataGridView();
            this.textBox1 = new TextBox();
            this.label2 = new Label();
            this.comboBox1 = new ComboBox();
            this.label3 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.backgroundWorker1 = new BackgroundWorker();
            this.operatorsDS = new OperatorsDS1();
            this.button4 = new Button();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.operatorsDS.BeginInit();
            base.SuspendLayout();
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Location = new Point(12, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x271, 0x174);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "权重列表";
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode= DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(3, 17);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 0x17;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(0x26b, 0x160);
            this.dataGridView1.TabIndex = 0;
            this.textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox1.Location = new Point(0x3e, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(130, 0x15);
            this.textBox1.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(15, 15);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x29, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "网    址";
            this.comboBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(0xf5, 12);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(0x7d, 20);
            this.comboBox1.TabIndex = 3;
            this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0xc6, 15);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x29, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "用户名";
            this.button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button1.Location = new Point(0x178, 10);
            this.button1.Name = "button1";
            this.button1.Size = new Size(60, 0x17);
            this.button1.TabIndex = 5;
            this.button1.Text = "新  增";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button4_Click);
            this.button2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button2.Location = new Point(0x1ba, 10);
            this.button2.Name = "button2";
            this.button2.Size = new Size(60, 0x17);
            this.button2.TabIndex = 6;
            this.button2.Text = "修  改";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button1_Click);
            this.button3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button3.Location = new Point(0x1fc, 10);
            this.button3.Name = "button3";
            this.button3.Size = new Size(60, 0x17);
            this.button3.TabIndex = 7;
            this.button3.Text = "删  除";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button2_Click);
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            this.operatorsDS.DataSetName = "OperatorsDS";
            this.operatorsDS.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.button4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button4.Location = new Point(0x23e, 10);
            this.button4.Name = "button4";
            this.button4.Size = new Size(60, 0x17);
            this.button4.TabIndex = 8;
            this.button4.Text = "查  询";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button3_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x289, 0x1a6);
            base.Controls.Add(this.button4);
            base.Controls.Add(this.button3);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.comboBox1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Name = "FrmSetWeight";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "权重设置";
            base.Load += new EventHandler(this.FrmSetWeight_Load);
            base.FormClosing += new FormClosingEventHandler(this.FrmSetWeight_FormClosing);
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.operatorsDS.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrmSetWeight()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs on the worker thread with an object[] argument whose first item is a LoadType. Only
        /// LoadWeightList is handled; any other value leaves Result null, which the completed
        /// handler reports as nothing found. The form is disabled for the call and re-enabled in
        /// finally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                TypeOperation.EnableForm((Form)this, false);
                object[] array = (object[])e.Argument;
                wwHttp whttp = new wwHttp();
                whttp.PostMode = 2;
                whttp.KeepAlive = true;
                whttp.AddPostKey("UserID", PublicData.Instance.sn);
                if ((LoadType)array[0] == LoadType.LoadWeightList)
                {
                    whttp.AddPostKey("WeightData", string.Empty);
                    string contents = whttp.GetUrl(PublicData.Instance.serverurl + "/webservices/clash.asmx/LoadRobberyList" + string.Concat(new object[] { "?uid=", PublicData.siteid, "&UserID=" }));
                    // Errors travel back as a plain string Result, which RunWorkerCompleted shows
                    // in a message box.
                    if (whttp.Error)
                    {
                        e.Result = whttp.ErrorMsg;
                        return;
                    }
                    // The list comes back in a response header, not the body. It is read only when
                    // Content-Type is exactly text/xml; otherwise str3 stays empty and the list
                    // loads empty.
                    string str2 = whttp.Headers["Content-Type"];
                    string str3 = string.Empty;
                    if (str2 == "text/xml")
                    {
                        string[] allKeys = whttp.Headers.AllKeys;
                        for (int i = 0; i < allKeys.Length; i++)
                        {
                            if ("WeightData" == allKeys[i])
                            {
                                // The header value is URL-encoded; decoding it yields the comma
                                // and pipe text that GetWeightList parses.
                                str3 = System.Web.HttpUtility.UrlDecode(whttp.Headers[allKeys[i]]);
                                break;
                            }
                        }
                    }
                    e.Result = new object[] { LoadType.LoadWeightList, str3 };
                }
            }
            catch (Exception exception)
            {
                // Exceptions also become a string Result, so the e.Error branch of
                // RunWorkerCompleted is not reached from this handler.
                e.Result = exception.Message;
                MyDeBug.debug("debug : " + exception.ToString());
            }
            finally
            {
                TypeOperation.EnableForm((Form)this, true);
            }
        }

        /// <summary>
        /// Back on the UI thread. A string Result is a message to show, and an object[] tagged
        /// LoadWeightList carries the list text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else
            {
                if (e.Result == null)
                {
                    MessageBox.Show("没有查询到信息!");
                    return;
                }
                object[] result;
                if (e.Result is string)
                {
                    MessageBox.Show((string)e.Result);
                    return;
                }
                result = (object[])e.Result;
                if ((LoadType)result[0] != LoadType.LoadWeightList)
                {
                    return;
                }
                string text = result[1].ToString();
                // Replaces the empty list made in FrmSetWeight_Load. If the text parses to no
                // entries, SetDisplay is skipped and the grid is left with no columns or rows.
                this._dataList = this.GetWeightList(text);
                if (this._dataList.Count > 0)
                {
                    this.SetDisplay();
                }
            }
        }

        /// <summary>
        /// Parses text such as "alice|a.com|5|add,bob|b.com|3|none". It splits on ',' into entries
        /// and each entry on '|' into operator, domain, weight and tag, giving an Add item with
        /// weight 5 and a None item with weight 3. Each item gets a fresh Guid ID, so IDs differ
        /// from one load to the next.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<WeightInfo> GetWeightList(string data)
        {
            this.oldValue = data;
            List<WeightInfo> list = new List<WeightInfo>();
            // Empty text still becomes oldValue and gives an empty list.
            if (string.IsNullOrEmpty(data))
            {
                return list;
            }
            string[] strArray = data.Split(new char[] { ',' });
            foreach (string str in strArray)
            {
                string[] strArray2 = str.Split(new char[] { '|' });
                if (strArray2[3] != null)
                {
                    WeightInfo item = new WeightInfo();
                    item.ID = Guid.NewGuid().ToString();
                    item.Operater = strArray2[0];
                    item.DomainName = strArray2[1];
                    item.Weight = TypeOperation.ToInt(strArray2[2]);
                    if (strArray2[3] == "add")
                    {
                        item.Type = OperType.Add;
                    }
                    else if (strArray2[3] == "update")
                    {
                        item.Type = OperType.Update;
                    }
                    else
                    {
                        // Any other tag, including "delete", loads as None.
                        item.Type = OperType.None;
                    }
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Rebuilds the five columns on every redraw. ID and Type are hidden, but the ID in column
        /// 0 is what the edit and delete handlers read from the selected rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitColumns()
        {
            dataGridView1.ColumnCount = 5;

            dataGridView1.Columns[0].HeaderText = "ID";
            dataGridView1.Columns[1].HeaderText = "域名";
            dataGridView1.Columns[2].HeaderText = "操作员";
            dataGridView1.Columns[3].HeaderText = "权重";
            dataGridView1.Columns[4].HeaderText = "OperType";

            dataGridView1.Columns[0].DataPropertyName = "ID";
            dataGridView1.Columns[1].DataPropertyName = "DomainName";
            dataGridView1.Columns[2].DataPropertyName = "Operater";
            dataGridView1.Columns[3].DataPropertyName = "Weight";
            dataGridView1.Columns[4].DataPropertyName = "Type";

            dataGridView1.Columns[0].Name = "ID";
            dataGridView1.Columns[1].Name = "DomainName";
            dataGridView1.Columns[2].Name = "Operater";
            dataGridView1.Columns[3].Name = "Weight";
            dataGridView1.Columns[4].Name = "Type";

            dataGridView1.Columns[0].Width = 100;
            dataGridView1.Columns[1].Width = 200;
            dataGridView1.Columns[2].Width = 150;
            dataGridView1.Columns[3].Width = 100;
            dataGridView1.Columns[4].Width = 100;

            dataGridView1.Columns[0].Visible = false;
            dataGridView1.Columns[4].Visible = false;
        }

        /// <summary>
        /// Redraws from the whole _dataList and skips entries marked Delete, so they stay in the
        /// list for serialization but vanish from view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDisplay()
        {
            InitColumns();

            dataGridView1.Rows.Clear();
            foreach (WeightInfo item in _dataList)
            {
                if (item.Type != OperType.Delete)
                {
                    dataGridView1.Rows.Add(
                        item.ID,
                        item.DomainName,
                        item.Operater,
                        item.Weight.ToString(),
                        item.Type.ToString()
                    );
                }
            }
        }

        /// <summary>
        /// Same as SetDisplay() but over the filtered list from button4_Click; _dataList itself is
        /// not changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDisplay(List<WeightInfo> list)
        {
            InitColumns();

            dataGridView1.Rows.Clear();
            foreach (WeightInfo item in list)
            {
                if (item.Type != OperType.Delete)
                {
                    dataGridView1.Rows.Add(
                        item.ID,
                        item.DomainName,
                        item.Operater,
                        item.Weight.ToString(),
                        item.Type.ToString()
                    );
                }
            }
        }

        /// <summary>
        /// Filters only the view, by the domain text and the operator combo. Both empty shows
        /// everything. The operator alone needs an exact match, and the domain alone is a
        /// case-sensitive substring match, so "a.c" matches "a.com". With both filled, an entry
        /// must pass both tests.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button4_Click(object sender, EventArgs e)
        {
            List<WeightInfo> list = null;
            if (string.IsNullOrEmpty(this.textBox1.Text) && string.IsNullOrEmpty(this.comboBox1.Text))
            {
                this.SetDisplay();
            }
            else
            {
                if (string.IsNullOrEmpty(this.textBox1.Text) && !string.IsNullOrEmpty(this.comboBox1.Text))
                {
                    list = this._dataList.FindAll(o => o.Operater == this.comboBox1.Text);
                }
                else if (!string.IsNullOrEmpty(this.textBox1.Text) && string.IsNullOrEmpty(this.comboBox1.Text))
                {
                    list = this._dataList.FindAll(o => o.DomainName.Contains(this.textBox1.Text));
                }
                else if (!string.IsNullOrEmpty(this.textBox1.Text) && !string.IsNullOrEmpty(this.comboBox1.Text))
                {
                    list = this._dataList.FindAll(o => o.DomainName.Contains(this.textBox1.Text) && o.Operater == this.comboBox1.Text);
                }
                this.SetDisplay(list);
            }
        }

        /// <summary>
        /// Joins WeightToString for each entry and drops the final comma, giving the format
        /// GetWeightList reads; an empty list gives an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SerialToString(List<WeightInfo> list)
        {
            string str = string.Empty;
            foreach (WeightInfo info in list)
            {
                str = str + this.WeightToString(info);
            }
            return str.TrimEnd(new char[] { ',' });
        }

        /// <summary>
        /// Writes operator|domain|weight|tag with a trailing comma; an Update entry for bob, b.com,
        /// 3 gives "bob|b.com|3|update,".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string WeightToString(WeightInfo weightInfo)
        {
            string str;
            if (weightInfo.Type == OperType.Add)
            {
                object[] args = new object[] { weightInfo.Operater, "|", weightInfo.DomainName, "|", weightInfo.Weight, "|add," };
                return string.Concat(args);
            }
            if (weightInfo.Type == OperType.Update)
            {
                object[] args = new object[] { weightInfo.Operater, "|", weightInfo.DomainName, "|", weightInfo.Weight, "|update," };
                str = string.Concat(args);
            }
            else if (weightInfo.Type == OperType.Delete)
            {
                object[] args = new object[] { weightInfo.Operater, "|", weightInfo.DomainName, "|", weightInfo.Weight, "|delete," };
                str = string.Concat(args);
            }
            else
            {
                object[] args = new object[] { weightInfo.Operater, "|", weightInfo.DomainName, "|", weightInfo.Weight, "|none," };
                str = string.Concat(args);
            }
            return str;
        }

        /// <summary>
        /// Runs whether or not the user saves, because closing is never cancelled here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FrmSetWeight_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.backgroundWorker1.IsBusy)
            {
                this.backgroundWorker1.CancelAsync();
            }
            string str = this.SerialToString(this._dataList);
            // A server entry tagged "delete" loads as None and serializes as "none", so it alone
            // makes the texts differ and brings up the prompt.
            if (this.oldValue != str)
            {
                if (MessageBox.Show("将提交服务器保存?", "乐访", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    this._submitList = str;
                    // DialogResult OK signals the caller to read _submitList.
                    base.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Puts an empty first item in the combo so the operator filter can be cleared. _dataList
        /// is made an empty list before the load starts, so the handlers have a list while the
        /// worker runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FrmSetWeight_Load(object sender, EventArgs e)
        {
            this.comboBox1.Items.Add(string.Empty);
            string[] strArray = PublicData.Instance.friends.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < strArray.Length; i++)
            {
                string item = strArray[i];
                this._operaters.Add(item);
                this.comboBox1.Items.Add(item);
            }
            this._dataList = new List<WeightInfo>();
            object[] objArray2 = new object[] { LoadType.LoadWeightList };
            this.backgroundWorker1.RunWorkerAsync(objArray2);
        }

        /// <summary>
        /// Add: FrmWeightEdit gets the current list and operators. Each entry it returns gets a new
        /// ID and the Add tag before it is appended.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button1_Click(object sender, EventArgs e)
        {
            FrmWeightEdit edit = new FrmWeightEdit(this._dataList, this._operaters);
            if (edit.ShowDialog() == DialogResult.OK)
            {
                List<WeightInfo> list = edit._weightInfoList;
                foreach (WeightInfo info in list)
                {
                    info.ID = Guid.NewGuid().ToString();
                    info.Type = OperType.Add;
                    this._dataList.Add(info);
                }
                this.SetDisplay();
            }
        }

        /// <summary>
        /// Edit: needs exactly one selected row with an ID. Only the weight is copied back from the
        /// dialog, and the entry is retagged Update even if it was Add, so it serializes as
        /// "update".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button2_Click(object sender, EventArgs e)
        {
            if (this.dataGridView1.SelectedRows.Count != 1 || this.dataGridView1.SelectedRows[0].Cells[0].Value == null)
            {
                MessageBox.Show(@"请选择一条记录!");
                return;
            }
            string str = this.dataGridView1.SelectedRows[0].Cells[0].Value.ToString();
            WeightInfo info = this._dataList.Find(o => o.ID == str);
            FrmWeightEdit edit = new FrmWeightEdit(info.ID, info.DomainName, info.Operater, info.Weight, this._operaters);
            if (edit.ShowDialog() == DialogResult.OK)
            {
                WeightInfo edited = edit._weightInfoList[0];
                WeightInfo info2 = this._dataList.Find(o => o.ID == edited.ID);
                if (info2 != null)
                {
                    info2.Type = OperType.Update;
                    info2.Weight = edited.Weight;
                }
                this.SetDisplay();
            }
        }

        /// <summary>
        /// Delete: marks each selected entry Delete rather than removing it, so it is still written
        /// to the submit text with the "delete" tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button3_Click(object sender, EventArgs e)
        {
            if (this.dataGridView1.SelectedRows.Count > 0)
            {
                if (MessageBox.Show(string.Format(@"将删除{0}条记录,是否继续?", this.dataGridView1.SelectedRows.Count), @"提醒", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
                foreach (DataGridViewRow row in this.dataGridView1.SelectedRows)
                {
                    if (row.Cells[0].Value != null)
                    {
                        // Used only to carry the row's ID into the lookup.
                        WeightInfo item = new WeightInfo();
                        item.ID = row.Cells[0].Value.ToString();
                        this._dataList.Find(o => o.ID == item.ID).Type = OperType.Delete;
                    }
                }
                this.SetDisplay();
            }
            else
            {
                MessageBox.Show(@"没有选择!");
            }
        }
    }
}
