using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class CustomMessageBoxForExit
    {
        private IContainer components = null;
        private Label lblMsg;
        private PictureBox picIcon;
        private Button btnExit;
        private Button btnNoTransfer;
        private Button btnNeedTransfer;
        private Label lblLine;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomMessageBoxForExit));
            this.lblMsg = new Label();
            this.picIcon = new PictureBox();
            this.btnExit = new Button();
            this.btnNoTransfer = new Button();
            this.btnNeedTransfer = new Button();
            this.lblLine = new Label();
            ((ISupportInitialize)this.picIcon).BeginInit();
            this.SuspendLayout();
            // 
            // lblMsg
            // 
            this.lblMsg.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            // 
            // picIcon
            // 
            resources.ApplyResources(this.picIcon, "picIcon");
            this.picIcon.Name = "picIcon";
            this.picIcon.TabStop = false;
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // btnNoTransfer
            // 
            resources.ApplyResources(this.btnNoTransfer, "btnNoTransfer");
            this.btnNoTransfer.DialogResult = DialogResult.OK;
            this.btnNoTransfer.Name = "btnNoTransfer";
            this.btnNoTransfer.UseVisualStyleBackColor = true;
            this.btnNoTransfer.Click += new EventHandler(this.btnNoTransfer_Click);
            // 
            // btnNeedTransfer
            // 
            resources.ApplyResources(this.btnNeedTransfer, "btnNeedTransfer");
            this.btnNeedTransfer.DialogResult = DialogResult.OK;
            this.btnNeedTransfer.Name = "btnNeedTransfer";
            this.btnNeedTransfer.UseVisualStyleBackColor = true;
            this.btnNeedTransfer.Click += new EventHandler(this.btnNeedTransfer_Click);
            // 
            // lblLine
            // 
            this.lblLine.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblLine, "lblLine");
            this.lblLine.Name = "lblLine";
            // 
            // CustomMessageBoxForExit
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Window;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnNeedTransfer);
            this.Controls.Add(this.btnNoTransfer);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblMsg);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomMessageBoxForExit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.CustomMessageBoxForExit_Load);
            ((ISupportInitialize)this.picIcon).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
