using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class OperatorEdit : Form
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(OperatorEdit));
            button1 = new Button();
            button2 = new Button();
            label4 = new Label();
            textBox1 = new TextBox();
            label5 = new Label();
            textBox2 = new TextBox();
            label6 = new Label();
            textBox3 = new TextBox();
            warningIcon = new Label();
            SuspendLayout();

            button1.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(button1, "button1");
            button1.Name = "button1";
            button1.UseVisualStyleBackColor = true;

            resources.ApplyResources(button2, "button2");
            button2.Name = "button2";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;

            label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";

            resources.ApplyResources(textBox1, "textBox1");
            textBox1.Name = "textBox1";
            textBox1.Validating += textBox1_Validating;

            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";

            resources.ApplyResources(textBox2, "textBox2");
            textBox2.Name = "textBox2";
            textBox2.Validating += textBox2_Validating;

            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";

            resources.ApplyResources(textBox3, "textBox3");
            textBox3.Name = "textBox3";
            textBox3.Validating += textBox3_Validating;

            resources.ApplyResources(warningIcon, "warningIcon");
            warningIcon.Name = "warningIcon";

            AcceptButton = button2;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = button1;
            resources.ApplyResources(this, "$this");
            Controls.Add(textBox3);
            Controls.Add(warningIcon);
            Controls.Add(textBox2);
            Controls.Add(label6);
            Controls.Add(button1);
            Controls.Add(button2);
            Controls.Add(label4);
            Controls.Add(textBox1);
            Controls.Add(label5);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "OperatorEdit";
            ShowIcon = false;
            ShowInTaskbar = false;
            ResumeLayout(false);
            PerformLayout();
        }

        private void textBox1_Validating(object sender, CancelEventArgs e)
        {
            var textBox = (TextBox) sender;
            textBox.Text = textBox.Text.Trim();
        }

        private System.ComponentModel.IContainer components;

        private Button button1;

        private Button button2;

        private Label label4;

        private Label label5;

        private Label label6;

        public TextBox textBox1;

        public TextBox textBox2;

        public TextBox textBox3;

        private Label warningIcon;

        private void textBox2_Validating(object sender, CancelEventArgs e)
        {
            var textBox = (TextBox) sender;
            textBox.Text = textBox.Text.Trim();
        }

        private void textBox3_Validating(object sender, CancelEventArgs e)
        {
            var textBox = (TextBox) sender;
            textBox.Text = textBox.Text.Trim();
        }
    }
}
