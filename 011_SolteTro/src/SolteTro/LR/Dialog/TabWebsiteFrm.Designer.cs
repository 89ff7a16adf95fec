namespace SolteTro.LR.Dialog
{
    partial class TabWebsiteFrm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtCustomerUrl = new System.Windows.Forms.TextBox();
            this.txtLoginUrl = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblCustomerUrl = new System.Windows.Forms.Label();
            this.lblLoginUrl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtCustomerUrl
            // 
            this.txtCustomerUrl.Location = new System.Drawing.Point(112, 12);
            this.txtCustomerUrl.Name = "txtCustomerUrl";
            this.txtCustomerUrl.Size = new System.Drawing.Size(431, 21);
            this.txtCustomerUrl.TabIndex = 0;
            // 
            // txtLoginUrl
            // 
            this.txtLoginUrl.Location = new System.Drawing.Point(113, 40);
            this.txtLoginUrl.Name = "txtLoginUrl";
            this.txtLoginUrl.Size = new System.Drawing.Size(430, 21);
            this.txtLoginUrl.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(468, 71);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblCustomerUrl
            // 
            this.lblCustomerUrl.AutoSize = true;
            this.lblCustomerUrl.Location = new System.Drawing.Point(12, 15);
            this.lblCustomerUrl.Name = "lblCustomerUrl";
            this.lblCustomerUrl.Size = new System.Drawing.Size(77, 12);
            this.lblCustomerUrl.TabIndex = 3;
            this.lblCustomerUrl.Text = "本地浏览器：";
            // 
            // lblLoginUrl
            // 
            this.lblLoginUrl.AutoSize = true;
            this.lblLoginUrl.Location = new System.Drawing.Point(12, 43);
            this.lblLoginUrl.Name = "lblLoginUrl";
            this.lblLoginUrl.Size = new System.Drawing.Size(95, 12);
            this.lblLoginUrl.TabIndex = 4;
            this.lblLoginUrl.Text = "合作平台浏览器：";
            // 
            // TabWebsiteFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(555, 106);
            this.Controls.Add(this.lblLoginUrl);
            this.Controls.Add(this.lblCustomerUrl);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtLoginUrl);
            this.Controls.Add(this.txtCustomerUrl);
            this.Name = "TabWebsiteFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "网站地址设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtCustomerUrl;
        private System.Windows.Forms.TextBox txtLoginUrl;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblCustomerUrl;
        private System.Windows.Forms.Label lblLoginUrl;
    }
}
