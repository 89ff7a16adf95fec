/*
 * Modal dialog that collects an operator name and a message. The constructor fills the operator
 * list from the shared operator table and preselects the saved login name. Callers show the dialog
 * and, on an OK result, read OperatorName and Record.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Reserve
{
    /// <summary>
    /// 留言对话框
    /// </summary>
    public partial class frmRecord : Form
    {
        private IContainer components;
        private Label label_Operator;
        private ComboBox comboBox_Operator;
        private Label label_Record;
        private TextBox textBox_Record;
        private Button button_OK;
        private Button button_Cancel;

        public frmRecord()
        {
            InitializeComponent();
            PublicData publicData = PublicData.Instance;
            comboBox_Operator.Items.Clear();
            // An empty filter selects every row, and the Name sort string orders them
            // alphabetically.
            DataRow[] operators = publicData.ods.Operatortb.Select("", "Name");
            foreach (DataRow item in operators)
            {
                comboBox_Operator.Items.Add(item["Name"].ToString());
            }
            // Set after the items are added, so the saved name can match one of them.
            this.comboBox_Operator.Text = SolteTro.LR.Properties.Settings.Default.loginname;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_Operator = new Label();
            this.comboBox_Operator = new ComboBox();
            this.label_Record = new Label();
            this.textBox_Record = new TextBox();
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.SuspendLayout();
            // 
            // label_Operator
            // 
            this.label_Operator.AutoSize = true;
            this.label_Operator.Location = new Point(8, 8);
            this.label_Operator.Name = "label_Operator";
            this.label_Operator.Size = new Size(59, 12);
            this.label_Operator.TabIndex = 0;
            this.label_Operator.Text = "操作员：";
            // 
            // comboBox_Operator
            // 
            this.comboBox_Operator.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Operator.FormattingEnabled = true;
            this.comboBox_Operator.Location = new Point(8, 25);
            this.comboBox_Operator.Name = "comboBox_Operator";
            this.comboBox_Operator.Size = new Size(336, 20);
            this.comboBox_Operator.TabIndex = 1;
            // 
            // label_Record
            // 
            this.label_Record.AutoSize = true;
            this.label_Record.Location = new Point(8, 53);
            this.label_Record.Name = "label_Record";
            this.label_Record.Size = new Size(59, 12);
            this.label_Record.TabIndex = 2;
            this.label_Record.Text = "留言：";
            // 
            // textBox_Record
            // 
            this.textBox_Record.Location = new Point(8, 70);
            this.textBox_Record.Multiline = true;
            this.textBox_Record.Name = "textBox_Record";
            this.textBox_Record.ScrollBars = ScrollBars.Vertical;
            this.textBox_Record.Size = new Size(336, 169);
            this.textBox_Record.TabIndex = 3;
            // 
            // button_OK
            // 
            this.button_OK.Location = new Point(190, 245);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(75, 25);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new Point(271, 244);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(75, 25);
            this.button_Cancel.TabIndex = 6;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // frmRecord
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(353, 274);
            this.Controls.Add(this.comboBox_Operator);
            this.Controls.Add(this.label_Operator);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.textBox_Record);
            this.Controls.Add(this.label_Record);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRecord";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "留言";
            this.Load += new EventHandler(this.frmRecord_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public string OperatorName
        {
            set
            {
                this.comboBox_Operator.Text = value;
            }
            get
            {
                return this.comboBox_Operator.Text;
            }
        }
        public string Record
        {
            get
            {
                // Surrounding whitespace is trimmed, so a message of only spaces reads as an empty
                // string.
                return this.textBox_Record.Text.Trim();
            }
            set
            {
                this.textBox_Record.Text = value;
            }
        }
        private void frmRecord_Load(object sender, EventArgs e)
        {

        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modally shown form. Cancel needs no handler because
            // its button's DialogResult property does this.
            this.DialogResult = DialogResult.OK;
        }
    }
}
