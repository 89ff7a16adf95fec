/*
 * Maintains a list of keyword categories, each tied to a language value chosen in a combo box. The
 * constructor fills DataTable1 from '|'-separated strings and shows only the rows whose LblNo
 * matches the combo selection. The add, edit and delete handlers collect input, copy it into the
 * caller-supplied row DR, record the operation in act, disable the controls and start
 * backgroundWorker1. DoWork posts the change to a server page chosen by act. RunWorkerCompleted
 * then rebuilds DataTable1 from the lines the server returns, re-enables the controls and reports
 * the outcome.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.IO;
using Zoos_Http;

namespace SolteTro.LR.Robot
{
    public class Frm_KeywordsKind : Form
    {
        System.Collections.ArrayList valuar = new System.Collections.ArrayList();
        /// <summary>
        /// Row supplied from outside through DR; each handler writes the pending change into it
        /// before starting the worker.
        /// </summary>
        System.Data.DataRow dr;
        /// <summary>
        /// Label of the pending operation. It is set on the UI thread before RunWorkerAsync and
        /// read by both DoWork and RunWorkerCompleted, so it must not change while a request runs.
        /// </summary>
        public string act = "";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.BindingSource bindingSource1;
        public dsKeyWordKind dsKeyWordKind;
        private System.Windows.Forms.ComboBox cb_kindname;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKind2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLngType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKind1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        /// <summary>
        /// Must be assigned before any add, edit or delete click, because the handlers index into
        /// this row without a null check.
        /// </summary>
        public System.Data.DataRow DR
        {
            get { return dr; }
            set { dr = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="arr"></param>
        public Frm_KeywordsKind(ArrayList arr)
        {
            int i;
            System.Data.DataRow MyDr;
            string[] myvalu;

            int j = 0;

            InitializeComponent();
            this.Font = PublicFun.AppFont;
            dsKeyWordKind.Clear();
            DataView MyDataView;

            //画面装载
            for (i = 0; i < arr.Count; i++)
            {
                // Each entry is split on '|' and piece j goes to column j, so "a|b|c" fills
                // columns 0, 1 and 2. An entry with more pieces than the table has columns throws.
                MyDr = (System.Data.DataRow)dsKeyWordKind.DataTable1.NewRow();
                myvalu = arr[i].ToString().Split('|');
                for (j = 0; j < myvalu.Length; j++)
                {
                    MyDr[j] = myvalu[j];
                }
                dsKeyWordKind.DataTable1.Rows.Add(MyDr);
            }
            // Marks the loaded rows as unchanged, so the table starts with no pending edits.
            dsKeyWordKind.AcceptChanges();
            cb_kindname.DataSource = PublicData.Instance.LngTb;
            cb_kindname.DisplayMember = "Keykind_2";
            cb_kindname.ValueMember = "LblNo";
            // The selected value is pasted unquoted into the filter, so a value of 2 gives
            // "LblNo=2". Rows are sorted by 作业关键字_类别2.
            MyDataView = new DataView(this.dsKeyWordKind.DataTable1, "LblNo=" + this.cb_kindname.SelectedValue + "", "作业关键字_类别2", DataViewRowState.CurrentRows);
            this.bindingSource1.DataSource = MyDataView;
            SetButtonState();
        }

        /// <summary>
        /// 添加子项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            Frm_keykindname my = new Frm_keykindname();
            bool bFlag = my.ShowDialog() == DialogResult.OK;
            if (bFlag == false)
                return;

            // Counts rows in the current language whose 作业关键字_类别1 equals the trimmed input. Single
            // quotes are doubled so the text stays a valid filter literal; for example, O'Neil
            // becomes 'O''Neil'.
            int IndexNum = dsKeyWordKind.DataTable1.Select("作业关键字_类别1=" + "'" + my.textBox1.Text.Trim().Replace("'", "''") + "'" + " and LblNo=" + this.cb_kindname.SelectedValue + "").Length;
            if (IndexNum > 0)
            {
                MessageBox.Show(PublicData.Instance.Msg_KeyKindExists, PublicData.Instance.Cfm_Title);
                return;
            }

            // All triggers stay disabled until RunWorkerCompleted, so a second RunWorkerAsync
            // cannot be issued while the worker is busy.
            button1.Enabled = false; button2.Enabled = false; button3.Enabled = false; button4.Enabled = false; cb_kindname.Enabled = false;
            this.dr["作业关键字_类别2"] = my.textBox1.Text;
            this.dr["Keykind_LngType"] = this.cb_kindname.SelectedValue;
            act = "添加子项";

            // Element 0 is empty because the insert page needs only the name and the language
            // type. The string[] is later cast to object[] in DoWork, which works through array
            // covariance.
            backgroundWorker1.RunWorkerAsync(new string[] { "", my.textBox1.Text, this.cb_kindname.SelectedValue.ToString() });
        }

        /// <summary>
        /// 删除子项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult okCancel = MessageBox.Show(PublicData.Instance.Cfm_DelKeys, PublicData.Instance.Cfm_Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (okCancel != DialogResult.OK)
                return;

            // This local shadows the field dr; the "this.dr" lines below refer to the shared row.
            DataRowView dr;
            dr = (DataRowView)this.bindingSource1.Current;
            if (dr == null) return;

            button1.Enabled = false; button2.Enabled = false; button3.Enabled = false; button4.Enabled = false; cb_kindname.Enabled = false;
            this.dr["作业关键字_类别1"] = dr[0].ToString();
            this.dr["作业关键字_类别2"] = dr[1].ToString();
            this.dr["Keykind_LngType"] = dr[2].ToString();
            act = "删除子项";

            // DoWork sends only element 0 (Keykind_1) for a delete; the other two elements are
            // carried but not posted.
            backgroundWorker1.RunWorkerAsync(new string[] { dr[0].ToString(), dr[1].ToString(), dr[2].ToString() });
        }

        /// <summary>
        /// 修改子项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button3_Click(object sender, EventArgs e)
        {
            DataRowView dr;
            dr = (DataRowView)this.bindingSource1.Current;
            Frm_keykindname my = new Frm_keykindname();
            // Prefills the dialog with column 1 of the selected row, which the grid shows as the
            // category name.
            my.textBox1.Text = dr[1].ToString();
            bool bFlag = my.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            if (bFlag == false)
                return;

            // Same lookup as in the add handler.
            int iIndexNum = dsKeyWordKind.DataTable1.Select("作业关键字_类别1=" + "'" + my.textBox1.Text.Trim().Replace("'", "''") + "'" + " and LblNo=" + this.cb_kindname.SelectedValue + "").Length;
            if (iIndexNum > 0)
            {
                MessageBox.Show(PublicData.Instance.Msg_KeyKindExists, PublicData.Instance.Cfm_Title);
                return;
            }

            button1.Enabled = false; button2.Enabled = false; button3.Enabled = false; button4.Enabled = false; cb_kindname.Enabled = false;
            this.dr["作业关键字_类别1"] = dr[0].ToString();
            this.dr["作业关键字_类别2"] = my.textBox1.Text;
            this.dr["Keykind_LngType"] = this.cb_kindname.SelectedValue;
            act = "修改子项";

            // Keeps the row's column 0 as the key and sends the edited name with the current
            // language value.
            backgroundWorker1.RunWorkerAsync(new string[] { dr[0].ToString(), my.textBox1.Text, this.cb_kindname.SelectedValue.ToString() });
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // The designer also gives button4 DialogResult.Cancel and makes it the form's
            // CancelButton. WinForms applies that value before raising Click, so this assignment
            // sets the final result to OK.
            this.DialogResult = DialogResult.OK;
        }

        private void cb_kindname_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataView MyDataView;
            // Builds a new filtered view for the chosen language; the rule is the same as in the
            // constructor.
            MyDataView = new DataView(this.dsKeyWordKind.DataTable1, "LblNo=" + this.cb_kindname.SelectedValue + "", "作业关键字_类别2", DataViewRowState.CurrentRows);
            this.bindingSource1.DataSource = MyDataView;
            SetButtonState();
        }

        private void SetButtonState()
        {
            // Edit and delete need a selected grid row. The grid allows only one selected row, in
            // full-row mode.
            bool bFlag = dataGridView1.SelectedRows.Count <= 0;
            if (bFlag)
            {
                button3.Enabled = false;
                button2.Enabled = false;
            }
            else
            {
                button3.Enabled = true;
                button2.Enabled = true;
            }
        }

        /// <summary>
        /// 作业关键字修改工作线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] arg;
            string arg0 = "", arg1 = "", arg2 = "";
            StreamReader sr = null;
            // The handlers pass three elements in the order key, name, language type.
            arg = (object[])e.Argument;
            arg0 = arg[0].ToString();
            arg1 = arg[1].ToString();
            arg2 = arg[2].ToString();

            try
            {
                // Every request posts "sn"; the branches below add SiteID and the fields each
                // server page expects.
                wwHttp wwh = new wwHttp();
                wwh.PostMode = 2;
                wwh.KeepAlive = true;
                wwh.AddPostKey("sn", PublicData.Instance.sn);
                BackgroundWorker worker_t = sender as BackgroundWorker;
                //是否取消
                if (worker_t.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // If act matches no case, sr stays null and the code goes on to read the headers.
                switch (act)
                {
                    case "添加子项":
                        wwh.AddPostKey("SiteID", PublicData.siteid);
                        wwh.AddPostKey("Keykind_2", arg1);
                        wwh.AddPostKey("Keykind_LngType", arg2);
                        sr = wwh.GetUrlStream(PublicData.Instance.serverurl + "/l_actkeywordinsert_keykind.aspx" + PublicFun.UrlParam);
                        break;
                    case "删除子项":
                        wwh.AddPostKey("SiteID", PublicData.siteid);
                        wwh.AddPostKey("Keykind_1", arg0);
                        sr = wwh.GetUrlStream(PublicData.Instance.serverurl + "/l_actkeywordinsert_2keykindafter.aspx" + PublicFun.UrlParam);
                        break;
                    case "修改子项":
                        wwh.AddPostKey("SiteID", PublicData.siteid);
                        wwh.AddPostKey("Keykind_1", arg0);
                        wwh.AddPostKey("Keykind_2", arg1);
                        wwh.AddPostKey("Keykind_LngType", arg2);
                        sr = wwh.GetUrlStream(PublicData.Instance.serverurl + "/l_actkeywordupdate_2keykindafter.aspx" + PublicFun.UrlParam);
                        break;
                }

                //是否取消
                if (worker_t.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // A transport error returns the error text as a string, which RunWorkerCompleted
                // reports as "processing".
                if (wwh.Error == true)
                {
                    e.Result = wwh.ErrorMsg;
                    return;
                }

                string iType = "";
                // The response header 滚屏状态 decides the outcome. The three listed values mean the
                // body holds the refreshed list; any other value is returned as the result string.
                switch (iType = wwh.Headers["滚屏状态"])
                {
                    case "前滚":
                    case "后滚":
                    case "后滚到结束":
                        MemoryStream path2 = wwh.jieya_Stream(sr, false);
                        // An empty body yields a fixed message string instead of a stream.
                        if (path2.Length > 0)
                        {
                            e.Result = path2;
                            return;
                        }
                        e.Result = "没有结果返回。";
                        break;
                    default:
                        {
                            e.Result = iType;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so Result stays null and
                // RunWorkerCompleted shows the network-check message.
                MyDeBug.debug("启动服务器进程出错:" + ex.ToString());
            }
            finally
            {
                // Closes the response stream on every path, including early returns and
                // exceptions.
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// 刷新列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled or failed run returns here without re-enabling the buttons.
            if (e.Cancelled)
                return;
            try
            {
                if (e.Error != null)
                {
                    System.Windows.Forms.MessageBox.Show(e.Error.Message);
                    return;
                }
                // Null means the request threw in DoWork (see its catch block).
                if (e.Result == null)
                {
                    button1.Enabled = true; button2.Enabled = true; button3.Enabled = true; button4.Enabled = true; cb_kindname.Enabled = true;
                    System.Windows.Forms.MessageBox.Show(PublicData.Instance.Msg_CheckNetworkPro);
                    return;
                }
                if (act != "添加子项" && act != "修改子项" && act != "删除子项")
                    return;

                // Controls come back before the result type is checked, so both string and stream
                // results leave the form usable.
                button1.Enabled = true; button2.Enabled = true; button3.Enabled = true; button4.Enabled = true; cb_kindname.Enabled = true;

                // Only a MemoryStream result refreshes the list. Strings such as "0", an error
                // message or a header value fall to the branches below.
                if (e.Result.GetType() == typeof(MemoryStream))
                {
                    // Clearing the dataset keeps the DataView bound to bindingSource1 attached to
                    // DataTable1, so the reloaded rows appear without rebinding.
                    dsKeyWordKind.Clear();
                    MemoryStream ms = (MemoryStream)e.Result;
                    StreamReader sr = new StreamReader(ms);
                    string mysert;
                    string[] mysertarr;
                    char myc = ' ';
                    System.Data.DataRow dr;

                    mysert = sr.ReadLine();
                    while (mysert != null)
                    {
                        mysertarr = mysert.Split(myc);
                        // Each line is split on spaces and is used only if it has exactly four
                        // fields; other lines are skipped.
                        if (mysertarr.Length == 4)
                        {
                            dr = (System.Data.DataRow)dsKeyWordKind.DataTable1.NewRow();
                            for (int k = 0; k < dsKeyWordKind.DataTable1.Columns.Count; k++)
                            {
                                // Fields are URL-decoded, so spaces inside a value arrive as '+'
                                // or %20 and do not break the split. The loop runs over the
                                // table's columns, which must therefore number four or fewer.
                                dr[k] = System.Web.HttpUtility.UrlDecode(mysertarr[k]);
                            }
                            dsKeyWordKind.DataTable1.Rows.Add(dr);
                        }
                        mysert = sr.ReadLine();
                    }
                    // Marks the reloaded rows as unchanged, as in the constructor.
                    dsKeyWordKind.AcceptChanges();
                    sr.Close();
                    ms.Close();

                    dataGridView1.Enabled = true;
                    MemoryManagement.FlushMemory();
                    // act decides which success message appears. The earlier check leaves only the
                    // three known labels, so the final branch means delete.
                    if (act == "添加子项")
                    {
                        MessageBox.Show(PublicData.Instance.Msg_AddSuccess, PublicData.Instance.Cfm_Title);
                    }
                    else if (act == "修改子项")
                    {
                        MessageBox.Show(PublicData.Instance.Msg_UpdateSuccess, PublicData.Instance.Cfm_Title);
                    }
                    else
                    {
                        MessageBox.Show(PublicData.Instance.Msg_DelSuccess, PublicData.Instance.Cfm_Title);
                    }
                    SetButtonState();
                }
                else if (e.Result.ToString() == "0")
                {
                    MessageBox.Show(PublicData.Instance.Msg_ResultError, PublicData.Instance.Cfm_Title);
                }
                else
                {
                    //成功，但无法处理返回值
                    MessageBox.Show(PublicData.Instance.Msg_Processing, PublicData.Instance.Cfm_Title);
                }
            }
            catch (Exception ee)
            {
                MyDeBug.debug("出错" + ee.ToString());
            }
        }

        /// <summary>
        /// Disposes the designer container, which holds bindingSource1, and then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid is read-only with single full-row selection and binds three
        /// columns by DataPropertyName. bindingSource1 starts on DataTable1, and the constructor
        /// replaces it with a filtered DataView. The worker events are also wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_KeywordsKind));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.colKind2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLngType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKind1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.dsKeyWordKind = new dsKeyWordKind();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.cb_kindname = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsKeyWordKind)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colKind2,
            this.colLngType,
            this.colKind1});
            this.dataGridView1.DataSource = this.bindingSource1;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // colKind2
            // 
            this.colKind2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colKind2.DataPropertyName = "作业关键字_类别2";
            resources.ApplyResources(this.colKind2, "colKind2");
            this.colKind2.Name = "colKind2";
            this.colKind2.ReadOnly = true;
            // 
            // colLngType
            // 
            this.colLngType.DataPropertyName = "Keykind_LngType";
            resources.ApplyResources(this.colLngType, "Keykind_LngType");
            this.colLngType.Name = "Keykind_LngType";
            this.colLngType.ReadOnly = true;
            // 
            // colKind1
            // 
            this.colKind1.DataPropertyName = "作业关键字_类别1";
            resources.ApplyResources(this.colKind1, "colKind1");
            this.colKind1.Name = "colKind1";
            this.colKind1.ReadOnly = true;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataMember = "DataTable1";
            this.bindingSource1.DataSource = this.dsKeyWordKind;
            // 
            // dsKeyWordKind
            // 
            this.dsKeyWordKind.DataSetName = "dsKeyWordKind";
            this.dsKeyWordKind.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // button1
            // 
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button4
            // 
            this.button4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // cb_kindname
            // 
            this.cb_kindname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_kindname.FormattingEnabled = true;
            resources.ApplyResources(this.cb_kindname, "cb_kindname");
            this.cb_kindname.Name = "cb_kindname";
            this.cb_kindname.SelectedIndexChanged += new System.EventHandler(this.cb_kindname_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // Frm_KeywordsKind
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.button4;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cb_kindname);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Frm_KeywordsKind";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsKeyWordKind)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
