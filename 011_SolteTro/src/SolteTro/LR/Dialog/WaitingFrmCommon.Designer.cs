namespace SolteTro.LR.Dialog
{
    partial class WaitingFrmCommon
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitingFrmCommon));
            this.lblTipInfo = new System.Windows.Forms.Label();
            this.pBoxLantaTix = new System.Windows.Forms.PictureBox();
            this.linklblClose = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxLantaTix)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTipInfo
            // 
            resources.ApplyResources(this.lblTipInfo, "lblTipInfo");
            this.lblTipInfo.Name = "lblTipInfo";
            // 
            // pBoxLantaTix
            // 
            resources.ApplyResources(this.pBoxLantaTix, "pBoxLantaTix");
            this.pBoxLantaTix.Name = "pBoxLantaTix";
            this.pBoxLantaTix.TabStop = false;
            // 
            // linklblClose
            // 
            resources.ApplyResources(this.linklblClose, "linklblClose");
            this.linklblClose.Name = "linklblClose";
            this.linklblClose.TabStop = true;
            this.linklblClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklblClose_LinkClicked);
            // 
            // WaitingFrmCommon
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.linklblClose);
            this.Controls.Add(this.pBoxLantaTix);
            this.Controls.Add(this.lblTipInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WaitingFrmCommon";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.WaitingFrmCommon_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pBoxLantaTix)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pBoxLantaTix;
        private System.Windows.Forms.Label lblTipInfo;
        private System.Windows.Forms.LinkLabel linklblClose;




    }
}
