namespace LRAnalysis
{
    public partial class frmPriteTra
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmPriteTra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 544);
            this.MinimumSize = new System.Drawing.Size(545, 430);
            this.Name = "frmPriteTra";
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "相关性分析";
            this.Load += new System.EventHandler(this.frmPriteTra_Load);
            this.Shown += new System.EventHandler(this.frmPriteTra_Shown);
            this.Closed += new System.EventHandler(this.frmPriteTra_Closed);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
