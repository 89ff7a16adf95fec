namespace IxmeRix
{
    partial class Setup1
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setup1));
            this.labTitle = new System.Windows.Forms.Label();
            this.pBoxStart = new System.Windows.Forms.PictureBox();
            this.pBoxLogo = new System.Windows.Forms.PictureBox();
            this.pBoxClose = new System.Windows.Forms.PictureBox();
            this.labStartSec = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pBoxStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxClose)).BeginInit();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.BackColor = System.Drawing.Color.Transparent;
            this.labTitle.Font = new System.Drawing.Font("微软雅黑", 9.2F, System.Drawing.FontStyle.Bold);
            this.labTitle.ForeColor = System.Drawing.Color.White;
            this.labTitle.Location = new System.Drawing.Point(12, 11);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(154, 22);
            this.labTitle.TabIndex = 0;
            this.labTitle.Text = "商务通运行环境升级";
            // 
            // pBoxStart
            // 
            this.pBoxStart.BackColor = System.Drawing.Color.Transparent;
            this.pBoxStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBoxStart.Image = ((System.Drawing.Image)(resources.GetObject("pBoxStart.Image")));
            this.pBoxStart.Location = new System.Drawing.Point(107, 253);
            this.pBoxStart.Name = "pBoxStart";
            this.pBoxStart.Size = new System.Drawing.Size(140, 42);
            this.pBoxStart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pBoxStart.TabIndex = 1;
            this.pBoxStart.TabStop = false;
            this.pBoxStart.Click += new System.EventHandler(this.pBoxStart_Click);
            // 
            // pBoxLogo
            // 
            this.pBoxLogo.BackColor = System.Drawing.Color.Transparent;
            this.pBoxLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pBoxLogo.Image = global::IxmeRix.Properties.Resources.s1_logo;
            this.pBoxLogo.Location = new System.Drawing.Point(88, 73);
            this.pBoxLogo.Name = "pBoxLogo";
            this.pBoxLogo.Size = new System.Drawing.Size(223, 56);
            this.pBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pBoxLogo.TabIndex = 2;
            this.pBoxLogo.TabStop = false;
            // 
            // pBoxClose
            // 
            this.pBoxClose.BackColor = System.Drawing.Color.Transparent;
            this.pBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBoxClose.Image = global::IxmeRix.Properties.Resources.close;
            this.pBoxClose.Location = new System.Drawing.Point(312, -1);
            this.pBoxClose.Name = "pBoxClose";
            this.pBoxClose.Size = new System.Drawing.Size(24, 24);
            this.pBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pBoxClose.TabIndex = 3;
            this.pBoxClose.TabStop = false;
            this.pBoxClose.Click += new System.EventHandler(this.pBoxClose_Click);
            this.pBoxClose.MouseLeave += new System.EventHandler(this.pBoxClose_MouseLeave);
            this.pBoxClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pBoxClose_MouseMove);
            // 
            // labStartSec
            // 
            this.labStartSec.AutoSize = true;
            this.labStartSec.BackColor = System.Drawing.Color.Transparent;
            this.labStartSec.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labStartSec.ForeColor = System.Drawing.Color.White;
            this.labStartSec.Location = new System.Drawing.Point(103, 189);
            this.labStartSec.Name = "labStartSec";
            this.labStartSec.Size = new System.Drawing.Size(161, 20);
            this.labStartSec.TabIndex = 4;
            this.labStartSec.Text = "5 秒 后自动下载并安装";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Setup1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(350, 325);
            this.Controls.Add(this.labStartSec);
            this.Controls.Add(this.pBoxClose);
            this.Controls.Add(this.pBoxLogo);
            this.Controls.Add(this.pBoxStart);
            this.Controls.Add(this.labTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Setup1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商务通运行环境升级";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Setup1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pBoxStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.PictureBox pBoxStart;
        private System.Windows.Forms.PictureBox pBoxLogo;
        private System.Windows.Forms.PictureBox pBoxClose;
        private System.Windows.Forms.Label labStartSec;
        private System.Windows.Forms.Timer timer1;
    }
}
