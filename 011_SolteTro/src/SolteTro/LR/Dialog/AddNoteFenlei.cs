/*
 * A modal dialog that takes a name, trims it, and rejects it if it is empty or holds a slash,
 * backslash or single quote. It then searches the first table of the owning NoteFenlei form's
 * dataSet1 for a row with the same 备注类型名称 value, and sets DialogResult to OK only when none is
 * found.
 */
namespace SolteTro.LR.Dialog
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    public partial class AddNoteFenlei : Form
    {
        private IContainer components = null;
        private Button buttonCancel;
        private Button buttonOk;
        private Label labelLine;
        private Label labelName;
        public TextBox textBox1;
        public int index;

        public AddNoteFenlei()
        {
            this.InitializeComponent();
            this.Font = UiStyle.DialogFont;
            UiStyle.Apply(textBox1);
            // With -1 the duplicate check covers every row; any other value skips the row whose
            // 备注类型 equals it.
            index = -1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddNoteFenlei));
            this.buttonCancel = new Button();
            this.buttonOk = new Button();
            this.labelLine = new Label();
            this.textBox1 = new TextBox();
            this.labelName = new Label();
            this.SuspendLayout();
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "si16Izl2gxm");
            this.buttonCancel.BackgroundImage = null;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Font = null;
            this.buttonCancel.Name = "si16Izl2gxm";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonOk.AccessibleDescription = null;
            this.buttonOk.AccessibleName = null;
            resources.ApplyResources(this.buttonOk, "rbB6t9oJZlC");
            this.buttonOk.BackgroundImage = null;
            this.buttonOk.Font = null;
            this.buttonOk.Name = "rbB6t9oJZlC";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.labelLine.AccessibleDescription = null;
            this.labelLine.AccessibleName = null;
            resources.ApplyResources(this.labelLine, "yYT6t6BowPy");
            this.labelLine.BorderStyle = BorderStyle.Fixed3D;
            this.labelLine.Font = null;
            this.labelLine.Name = "yYT6t6BowPy";
            this.textBox1.AccessibleDescription = null;
            this.textBox1.AccessibleName = null;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackgroundImage = null;
            this.textBox1.Font = null;
            this.textBox1.Name = "textBox1";
            this.labelName.AccessibleDescription = null;
            this.labelName.AccessibleName = null;
            resources.ApplyResources(this.labelName, "vbI6tq1HKw6");
            this.labelName.Font = null;
            this.labelName.Name = "vbI6tq1HKw6";
            this.AcceptButton = this.buttonOk;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelLine);
            this.Font = null;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddNoteFenlei";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            DataRow[] rowArray;
            // The trimmed text is written back so that textBox1 holds the cleaned name after the
            // dialog closes.
            textBox1.Text = textBox1.Text.Trim();
            if (textBox1.Text.Length == 0)
            {
                MessageBox.Show(Messages.NameEmpty);
                textBox1.Focus();
            }
            else if (textBox1.Text.IndexOf("/") != -1)
            {
                MessageBox.Show(Messages.NameHasSlash);
                textBox1.Focus();
            }
            else if (textBox1.Text.IndexOf("\\") != -1)
            {
                MessageBox.Show(Messages.NameHasBackslash);
                textBox1.Focus();
            }
            else if (textBox1.Text.IndexOf("'") != -1)
            {
                MessageBox.Show(Messages.NameHasQuote);
                textBox1.Focus();
            }
            else
            {
                NoteFenlei owner = this.Owner as NoteFenlei;
                if (index == -1)
                {
                    rowArray = owner.dataSet1.Tables[0].Select("备注类型名称='" + textBox1.Text + "'");
                }
                else
                {
                    // For example, with index 3 and name A, row 3 is ignored, so a row keeping its
                    // own name is not reported as a duplicate.
                    rowArray = owner.dataSet1.Tables[0].Select("备注类型<>" + index + " and 备注类型名称='" + textBox1.Text + "'");
                }
                if (rowArray.Length > 0)
                {
                    MessageBox.Show(Messages.NameExists);
                    textBox1.Focus();
                }
                else
                {
                    // buttonOk has no DialogResult of its own, so the form stays open after every
                    // failed check and closes only here.
                    this.DialogResult = DialogResult.OK;
                }
            }
        }
    }
}
