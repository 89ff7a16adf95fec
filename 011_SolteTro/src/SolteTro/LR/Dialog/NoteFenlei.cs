/*
 * Lists, adds, renames and deletes note categories in a dialog and saves the user-defined ones to
 * the server. Loading and saving run through the same background worker: the constructor starts a
 * load, and the save button starts a save after packing the user rows into the shared request
 * parameter table. The completion handler re-enables the controls and then either rebuilds the
 * category table from the returned list or, on a save, tells the owning form and closes. A timer
 * animates a simulated progress bar while the worker runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// note分类
    /// </summary>
    public class NoteFenlei : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sent as the thhxq query value: empty for a load, "1" for a save.
        /// </summary>
        private string reqParametersurl;
        /// <summary>
        /// Holds one entry, "notekind" plus the language setting, that carries the packed category
        /// list both ways. It is written on the UI thread before RunWorkerAsync and read and
        /// updated by the worker, so it must not be touched while a run is in progress.
        /// </summary>
        private Hashtable reqParameters;//请求参数哈希表
        /// <summary>
        /// Fractional accumulator behind the integer progress bar, so that steps smaller than 1
        /// still add up; the completion handler resets it to 0.
        /// </summary>
        private double progressbarvalue = 0;//进度条的值
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.StatusStrip StatusStrip_gl;
        private System.Windows.Forms.ToolStripProgressBar progressBar1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button NoteFenlei_button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.BindingSource cfl_tb;
        private System.Data.DataTable dataTable1;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        public System.Data.DataSet dataSet1;
        private System.Data.DataColumn dataColumn3;

        public NoteFenlei()
        {
            // Every control, including the progress bar and timer, must exist before the lines
            // below use them.
            InitializeComponent();

            this.StatusStrip_gl.Font = ClientLanguage.GetFont(this.StatusStrip_gl.Font);
            this.Font = ClientLanguage.GetFont(this.Font);

            this.reqParameters = new Hashtable();
            this.reqParameters.Add("notekind" + Properties.Settings.Default.lng, "");
            this.StatusLabel.Text = ClientLanguage.LangString("ZZZ_NoContent");
            this.progressBar1.Visible = true;
            this.progressBar1.Value = 0;
            reqParametersurl = "";
            this.timer2.Enabled = true;
            this.NoteFenlei_button1.Enabled = false;
            this.button3.Visible = false;
            this.button2.Visible = false;
            this.button1.Enabled = false;
            this.comboBox1.Enabled = false;
            // A load starts straight away. The controls stay disabled until the completion handler
            // re-enables them, so no second run can be started while this one is busy.
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// 更新进度条
        /// </summary>
        private void UpdateProgressBar()
        {
            //假装实现进度条
            if (this.progressBar1.Value < 65)
            {
                // The step shrinks as the bar fills. From 0 it takes 13 ticks of 5.2 to reach
                // 67.6, shown as 68; at 400 ms per tick that is about 5 seconds. After 95 each
                // tick adds only 0.04, so the bar creeps and does not reach 100 until the
                // completion handler sets it.
                progressbarvalue += 5.2;
            }
            else if (this.progressBar1.Value < 85)
            {
                progressbarvalue += 1.6;
            }
            else if (this.progressBar1.Value < 95)
            {
                progressbarvalue += 0.2;
            }
            else if (this.progressBar1.Value < 100)
            {
                progressbarvalue += 0.04;
            }
            else
            {
                return;
            }
            // Stops the value from being pushed past 100.
            if (progressbarvalue > 100)
            {
                return;
            }
            this.progressBar1.Value = Convert.ToInt32(progressbarvalue);
        }
        /// <summary>
        /// 时间进度条更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer2_Tick(object sender, EventArgs e)
        {
            UpdateProgressBar();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on a worker thread, so it only reads fields and writes reqParameters; all
                // control updates wait for RunWorkerCompleted.
                Zoos_Http.wwHttp http = new Zoos_Http.wwHttp();
                http.PostMode = 2;
                http.KeepAlive = true;   //发送Keep-Alive连接
                http.AddPostKey("jyd", PublicData.Instance.sn);
                foreach (DictionaryEntry everyone in reqParameters)
                {
                    http.AddPostKey(everyone.Key.ToString(), everyone.Value.ToString());
                }

                // The same endpoint serves both load and save; only thhxq tells them apart.
                http.GetUrl(PublicData.Instance.serverurl +
                  "index.php/ws/base_biz/get_live_caiquan_fl?ac=" +
                  Properties.Settings.Default.actk +
                  "&phead=" + PublicData.siteid +
                  "&thhxq=" +
                  this.reqParametersurl);

                // A transport error returns its message as the result. The completion handler then
                // matches neither "ERROR" nor "SAVED" and leaves the table unchanged.
                if (http.Error)
                {
                    e.Result = http.ErrorMsg;
                    return;
                }
                // The reply status comes from the "err" response header, not from the body.
                var reqResult = http.Headers["err"];
                if (reqResult == "ERROR")
                {
                    string[] lstdaimas = http.Headers.AllKeys;
                    foreach (string daima in lstdaimas)
                    {
                        // Only keys already in reqParameters are updated, so the server can
                        // refresh the category list but cannot add parameters.
                        if (reqParameters.ContainsKey(daima))
                            reqParameters[daima] = HttpUtility.UrlDecode(http.Headers[daima]);
                    }
                }
                e.Result = reqResult;
            }
            catch (Exception ex)
            {
                e.Result = ex.Message;
                MyDeBug.debug("修改" + ex.ToString());
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The UI is restored before the result is checked, so it is unlocked on every
                // outcome, including cancel and error.
                this.StatusLabel.Text = ClientLanguage.LangString("ZZZ_NoContent");
                this.timer2.Enabled = false;
                this.NoteFenlei_button1.Enabled = true;
                this.button3.Visible = true;
                this.button2.Visible = true;
                this.button1.Enabled = true;
                this.comboBox1.Enabled = true;
                this.progressBar1.Value = 100;
                this.progressbarvalue = 0;
                this.progressBar1.Visible = false;
                if (e.Cancelled)
                {
                    return;
                }
                if (e.Error != null)
                {
                    return;
                }
                // A result of "ERROR" is how the load reply arrives, with the list already copied
                // into reqParameters by the worker.
                if (e.Result.ToString() == "ERROR")
                {
                    loadcfl();
                    return;
                }
                if (e.Result.ToString() != "SAVED")
                {
                    return;
                }
                // Marks the table as unchanged so that Close below does not trigger the
                // unsaved-changes prompt again.
                dataSet1.AcceptChanges();
                // Passes the saved packed list to the owner form so its own category list matches
                // what was just stored.
                ViewNoteFrm f1 = this.Owner as ViewNoteFrm;
                // 同步备注类型
                f1.buildnotekindtb(reqParameters["notekind" + Properties.Settings.Default.lng].ToString(), false);
                MessageBox.Show(ClientLanguage.LangString("NoteKind_Saved"));
                this.Close();
            }
            catch (Exception ex)
            {
                MyDeBug.debug("修改" + ex.ToString());
            }
        }

        private void loadcfl()
        {
            if (reqParameters == null)
            {
                return;
            }
            // System rows (flag 1) are rebuilt here on every load. Kinds 1 and 2 appear only for
            // zh-CN, and kind 0 appears for every language.
            dataSet1.Tables[0].Clear();
            if (Properties.Settings.Default.lng == "zh-CN")
            {
                dataSet1.Tables[0].Rows.Add(new object[] { ClientLanguage.LangString("NoteKind_1"), 1, 1 });
                dataSet1.Tables[0].Rows.Add(new object[] { ClientLanguage.LangString("NoteKind_2"), 2, 1 });
            }
            dataSet1.Tables[0].Rows.Add(new object[] { ClientLanguage.LangString("NoteKind_0"), 0, 1 });
            string reqResult = reqParameters["notekind" + Properties.Settings.Default.lng].ToString();
            if (!string.IsNullOrEmpty(reqResult))
            {
                // For example, "Work%20item|4,Home|5," splits into three parts. The trailing empty
                // part is skipped, and the rows ("Work item", 4, 0) and ("Home", 5, 0) are added.
                // A part without exactly one '|' is dropped.
                var reqggg = reqResult.Split(',');
                string[] str66;
                for (int i = 0; i < reqggg.Length; i++)
                {
                    if (string.Equals(reqggg[i], string.Empty))
                    {
                        continue;
                    }
                    str66 = reqggg[i].Split('|');
                    if (str66.Length != 2)
                    {
                        continue;
                    }
                    dataSet1.Tables[0].Rows.Add(new object[] { HttpUtility.UrlDecode(str66[0]), str66[1], 0 });// 备注类型名称得到
                }
            }
            if (comboBox1.Items.Count > 0)
            {
                comboBox1.SelectedIndex = 0;
            }
            // Loaded rows count as unchanged, so closing straight after a load does not ask to
            // save.
            dataSet1.AcceptChanges();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            button3.Enabled = false;
            button2.Enabled = false;
            // Rows are looked up by the primary key 备注类型, which is the combo box's ValueMember.
            DataRow dr = (DataRow)dataSet1.Tables[0].Rows.Find(CheckData.Check_Int(comboBox1.SelectedValue));
            if (dr == null)
            {
                return;
            }
            // Rename and delete are enabled only for user rows (flag 0); system rows stay locked.
            bool editable = CheckData.Check_Int(dr["系统类型"]) == 0;
            button3.Enabled = editable;
            button2.Enabled = editable;
        }


        private void button1_Click(object sender, EventArgs e)
        {
            AddNoteFenlei add_cm_form = new AddNoteFenlei();
            if (add_cm_form.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            add_cm_form.textBox1.Text = add_cm_form.textBox1.Text.Trim();
            // Single quotes are doubled so the name is a valid string literal in the Select filter
            // expression.
            DataRow[] drs = dataSet1.Tables[0].Select("备注类型名称='" + add_cm_form.textBox1.Text.Replace("'", "''") + "'");
            // Entering an existing name selects that row instead of adding a duplicate.
            if (drs.Length > 0)
            {
                comboBox1.SelectedValue = drs[0]["备注类型"];
                return;
            }
            // The new id is one above the largest existing id, and never less than 4. With ids 0,
            // 1 and 2 the largest is 2, it is raised to 3, and the new id is 4. With a largest id
            // of 7, the new id is 8.
            int max = CheckData.Check_Int(dataSet1.Tables[0].Compute("max(备注类型)", ""));
            max = Math.Max(max, 3);
            max++;
            dataSet1.Tables[0].Rows.Add(new object[] { add_cm_form.textBox1.Text, max, 0 });
            // The binding source sorts by id and the new id is the largest, so the new row is the
            // last item.
            comboBox1.SelectedIndex = comboBox1.Items.Count - 1;
        }

        private void button2_Click(object sender, EventArgs e)
        {

            AddNoteFenlei add_cm_form = new AddNoteFenlei();
            // The dialog receives the current id and name. The row is found again by that id after
            // the dialog returns.
            add_cm_form.index = CheckData.Check_Int(comboBox1.SelectedValue);
            add_cm_form.textBox1.Text = comboBox1.Text;
            if (add_cm_form.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            DataRow dr = (DataRow)dataSet1.Tables[0].Rows.Find(add_cm_form.index);
            dr[0] = add_cm_form.textBox1.Text;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            DataRow dr = (DataRow)dataSet1.Tables[0].Rows.Find(CheckData.Check_Int(comboBox1.SelectedValue));
            if (dr == null)
            {
                return;
            }
            // Removing the row leaves HasChanges true until a save succeeds.
            dataSet1.Tables[0].Rows.Remove(dr);
        }

        private void NoteFenlei_button1_Click(object sender, EventArgs e)
        {
            this.StatusLabel.Text = ClientLanguage.LangString("NoteKind_Saving");
            this.progressBar1.Visible = true;
            this.progressBar1.Value = 0;
            // Marks the request as a save for the server.
            reqParametersurl = "1";
            this.timer2.Enabled = true;
            this.NoteFenlei_button1.Enabled = false;
            this.button3.Visible = false;
            this.button2.Visible = false;
            this.button1.Enabled = false;
            this.comboBox1.Enabled = false;
            string notekinds = "";
            // Only user rows are sent. System rows are never stored and are recreated by loadcfl.
            DataRow[] drs = dataSet1.Tables[0].Select("系统类型=0");
            for (int i = 0; i < drs.Length; i++)
            {
                DataRow dr = drs[i];
                // UrlEncode escapes ',' and '|' inside a name, so the separators stay unambiguous.
                // For example, the row ("A,B", 4) packs as "A%2cB|4,". The trailing comma is the
                // empty part that loadcfl skips.
                notekinds = notekinds + HttpUtility.UrlEncode(dr[0].ToString()) + "|" + dr[1].ToString() + ",";
            }
            reqParameters["notekind" + Properties.Settings.Default.lng] = notekinds;
            backgroundWorker1.RunWorkerAsync();
        }

        private void NoteFenlei_FormClosing(object sender, FormClosingEventArgs e)
        {
            // HasChanges is cleared by AcceptChanges after a load or a successful save, so the
            // prompt appears only after an add, rename or delete.
            if (!dataSet1.HasChanges())
            {
                return;
            }
            if (MessageBox.Show(ClientLanguage.LangString("DataChangedConfirmSave"), ClientLanguage.LangString("ZZZ_confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // The close is cancelled while the save runs. A successful save closes the form
                // from the completion handler, and answering No closes without saving.
                NoteFenlei_button1.PerformClick();
                // 表示退出窗口
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and the notekind table. The table's primary key is the non-null
        /// integer column 备注类型, which Rows.Find uses. A unique constraint keeps ids distinct, and
        /// the combo box is bound to the table through cfl_tb.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoteFenlei));
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.StatusStrip_gl = new System.Windows.Forms.StatusStrip();
            this.progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.button3 = new System.Windows.Forms.Button();
            this.NoteFenlei_button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.cfl_tb = new System.Windows.Forms.BindingSource(this.components);
            this.dataSet1 = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.StatusStrip_gl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cfl_tb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            this.SuspendLayout();
            // 
            // StatusLabel
            // 
            this.StatusLabel.Name = "StatusLabel";
            resources.ApplyResources(this.StatusLabel, "StatusLabel");
            this.StatusLabel.Spring = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // StatusStrip_gl
            // 
            this.StatusStrip_gl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel,
            this.progressBar1});
            resources.ApplyResources(this.StatusStrip_gl, "StatusStrip_gl");
            this.StatusStrip_gl.Name = "StatusStrip_gl";
            this.StatusStrip_gl.SizingGrip = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Name = "progressBar1";
            resources.ApplyResources(this.progressBar1, "progressBar1");
            // 
            // timer2
            // 
            this.timer2.Interval = 400;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // NoteFenlei_button1
            // 
            resources.ApplyResources(this.NoteFenlei_button1, "NoteFenlei_button1");
            this.NoteFenlei_button1.Name = "NoteFenlei_button1";
            this.NoteFenlei_button1.UseVisualStyleBackColor = true;
            this.NoteFenlei_button1.Click += new System.EventHandler(this.NoteFenlei_button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.DataSource = this.cfl_tb;
            this.comboBox1.DisplayMember = "备注类型名称";
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.ValueMember = "备注类型";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // cfl_tb
            // 
            this.cfl_tb.Filter = "";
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
                        "备注类型"}, true)});
            this.dataTable1.PrimaryKey = new System.Data.DataColumn[] {
        this.dataColumn2};
            this.dataTable1.TableName = "notekind";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "备注类型名称";
            // 
            // dataColumn2
            // 
            this.dataColumn2.AllowDBNull = false;
            this.dataColumn2.ColumnName = "备注类型";
            this.dataColumn2.DataType = typeof(int);
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "系统类型";
            this.dataColumn3.DataType = typeof(int);
            // 
            // NoteFenlei
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.StatusStrip_gl);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.NoteFenlei_button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "NoteFenlei";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NoteFenlei_FormClosing);
            this.StatusStrip_gl.ResumeLayout(false);
            this.StatusStrip_gl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cfl_tb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            // Bound and sorted once the table is complete: Mono's binding source reads the list and checks the sort column at once.
            this.cfl_tb.DataMember = "notekind";
            this.cfl_tb.DataSource = this.dataSet1;
            this.cfl_tb.Sort = "备注类型";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
