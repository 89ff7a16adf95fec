namespace SolteTro.LR.Dialog
{
	partial class frmSiteListChoose : global::System.Windows.Forms.Form
	{
		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.ListView listView1;

		private global::SolteTro.LR.UserControls.NoBorderButton btnOK;

		private global::System.Windows.Forms.PictureBox btnClose;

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
			global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::SolteTro.LR.Dialog.frmSiteListChoose));
			listView1 = new global::System.Windows.Forms.ListView();
			btnClose = new global::System.Windows.Forms.PictureBox();
			btnOK = new global::SolteTro.LR.UserControls.NoBorderButton();
			((global::System.ComponentModel.ISupportInitialize)btnClose).BeginInit();
			SuspendLayout();
			componentResourceManager.ApplyResources(listView1, "listView1");
			listView1.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
			listView1.Name = "listView1";
			listView1.UseCompatibleStateImageBehavior = false;
			listView1.View = global::System.Windows.Forms.View.Details;
			listView1.SelectedIndexChanged += new global::System.EventHandler(listView1_SelectedIndexChanged);
			componentResourceManager.ApplyResources(btnClose, "btnClose");
			btnClose.BackgroundImage = global::SolteTro.LR.Properties.Resources.close_noir_2;
			btnClose.Name = "btnClose";
			btnClose.TabStop = false;
			btnClose.MouseLeave += new global::System.EventHandler(btnClose_MouseLeave);
			btnClose.Click += new global::System.EventHandler(btnClose_Click);
			btnClose.MouseHover += new global::System.EventHandler(btnClose_MouseHover);
			componentResourceManager.ApplyResources(btnOK, "btnOK");
			btnOK.BackgroundImage = global::SolteTro.LR.Properties.Resources.Valider4;
			btnOK.FlatAppearance.BorderColor = global::System.Drawing.Color.White;
			btnOK.FlatAppearance.BorderSize = 0;
			btnOK.FlatAppearance.CheckedBackColor = global::System.Drawing.Color.White;
			btnOK.FlatAppearance.MouseDownBackColor = global::System.Drawing.Color.White;
			btnOK.FlatAppearance.MouseOverBackColor = global::System.Drawing.Color.White;
			btnOK.ForeColor = global::System.Drawing.SystemColors.ButtonHighlight;
			btnOK.Name = "btnOK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.MouseLeave += new global::System.EventHandler(btnOK_MouseLeave);
			btnOK.Click += new global::System.EventHandler(btnOK_Click);
			btnOK.MouseHover += new global::System.EventHandler(btnOK_MouseHover);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
			base.BackColor = global::System.Drawing.Color.FromArgb(232, 242, 252);
			componentResourceManager.ApplyResources(this, "$this");
			base.Controls.Add(btnOK);
			base.Controls.Add(btnClose);
			base.Controls.Add(listView1);
			base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
			base.Name = "frmSiteListChoose";
			base.ShowInTaskbar = false;
			base.Load += new global::System.EventHandler(frmSiteListChoose_Load);
			((global::System.ComponentModel.ISupportInitialize)btnClose).EndInit();
			ResumeLayout(false);
		}
	}
}
