/*
 * Modal dialog that shows four disabled, read-only values the caller fills in through the public
 * text boxes and asks for a product id. The caller reads the id back from textBox_productid once
 * the dialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dingzhi
{
	/// <summary>
	/// PostGinfo 的摘要说明。
	/// </summary>
	public class PostGinfo : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label_sessionid;
		private System.Windows.Forms.Label label_uuid;
		private System.Windows.Forms.Label label_fromurl;
		private System.Windows.Forms.Label label_keyword;
		private System.Windows.Forms.Label label_productid;
		private System.Windows.Forms.Button button_cancel;
		private System.Windows.Forms.Label label_line;
		private System.Windows.Forms.Button button_ok;
		/// <summary>
		/// These boxes are public so the caller can set and read them directly.
		/// </summary>
		public System.Windows.Forms.TextBox textBox_sessionid;
		public System.Windows.Forms.TextBox textBox_uuid;
		public System.Windows.Forms.TextBox textBox_fromurl;
		public System.Windows.Forms.TextBox textBox_keyword;
		public System.Windows.Forms.TextBox textBox_productid;

		public PostGinfo()
		{
			InitializeComponent();

			// This runs after InitializeComponent, so the shared font replaces the designer's
			// default.
			this.Font = UiStyle.Current.GetFont();
			UiStyle.Current.ApplyTextBoxStyle(textBox_productid);
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.label_sessionid = new System.Windows.Forms.Label();
            this.label_uuid = new System.Windows.Forms.Label();
            this.label_fromurl = new System.Windows.Forms.Label();
            this.label_keyword = new System.Windows.Forms.Label();
            this.label_productid = new System.Windows.Forms.Label();
            this.button_cancel = new System.Windows.Forms.Button();
            this.label_line = new System.Windows.Forms.Label();
            this.button_ok = new System.Windows.Forms.Button();
            this.textBox_sessionid = new System.Windows.Forms.TextBox();
            this.textBox_uuid = new System.Windows.Forms.TextBox();
            this.textBox_fromurl = new System.Windows.Forms.TextBox();
            this.textBox_keyword = new System.Windows.Forms.TextBox();
            this.textBox_productid = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label_sessionid
            // 
            this.label_sessionid.AutoSize = true;
            this.label_sessionid.Location = new System.Drawing.Point(25, 24);
            this.label_sessionid.Name = "label_sessionid";
            this.label_sessionid.Size = new System.Drawing.Size(77, 12);
            this.label_sessionid.TabIndex = 0;
            this.label_sessionid.Text = "会话(sessionid)";
            // 
            // label_uuid
            // 
            this.label_uuid.AutoSize = true;
            this.label_uuid.Location = new System.Drawing.Point(25, 55);
            this.label_uuid.Name = "label_uuid";
            this.label_uuid.Size = new System.Drawing.Size(77, 12);
            this.label_uuid.TabIndex = 2;
            this.label_uuid.Text = "UUID";
            // 
            // label_fromurl
            // 
            this.label_fromurl.AutoSize = true;
            this.label_fromurl.Location = new System.Drawing.Point(25, 85);
            this.label_fromurl.Name = "label_fromurl";
            this.label_fromurl.Size = new System.Drawing.Size(77, 12);
            this.label_fromurl.TabIndex = 4;
            this.label_fromurl.Text = "对话来源";
            // 
            // label_keyword
            // 
            this.label_keyword.AutoSize = true;
            this.label_keyword.Location = new System.Drawing.Point(25, 115);
            this.label_keyword.Name = "label_keyword";
            this.label_keyword.Size = new System.Drawing.Size(65, 12);
            this.label_keyword.TabIndex = 6;
            this.label_keyword.Text = "关键词(key)";
            // 
            // label_productid
            // 
            this.label_productid.AutoSize = true;
            this.label_productid.Location = new System.Drawing.Point(25, 146);
            this.label_productid.Name = "label_productid";
            this.label_productid.Size = new System.Drawing.Size(77, 12);
            this.label_productid.TabIndex = 8;
            this.label_productid.Text = "产品编号";
            // 
            // button_cancel
            // 
            this.button_cancel.AutoSize = true;
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_cancel.Location = new System.Drawing.Point(231, 191);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(62, 23);
            this.button_cancel.TabIndex = 11;
            this.button_cancel.Text = "取消";
            this.button_cancel.UseVisualStyleBackColor = true;
            // 
            // label_line
            // 
            this.label_line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_line.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_line.Location = new System.Drawing.Point(23, 182);
            this.label_line.Name = "label_line";
            this.label_line.Size = new System.Drawing.Size(400, 2);
            this.label_line.TabIndex = 12;
            // 
            // button_ok
            // 
            this.button_ok.AutoSize = true;
            this.button_ok.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_ok.Location = new System.Drawing.Point(151, 191);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(62, 23);
            this.button_ok.TabIndex = 10;
            this.button_ok.Text = "确定";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // textBox_sessionid
            // 
            this.textBox_sessionid.Enabled = false;
            this.textBox_sessionid.Location = new System.Drawing.Point(134, 21);
            this.textBox_sessionid.Name = "textBox_sessionid";
            this.textBox_sessionid.ReadOnly = true;
            this.textBox_sessionid.Size = new System.Drawing.Size(280, 21);
            this.textBox_sessionid.TabIndex = 1;
            // 
            // textBox_uuid
            // 
            this.textBox_uuid.Enabled = false;
            this.textBox_uuid.Location = new System.Drawing.Point(134, 52);
            this.textBox_uuid.Name = "textBox_uuid";
            this.textBox_uuid.ReadOnly = true;
            this.textBox_uuid.Size = new System.Drawing.Size(280, 21);
            this.textBox_uuid.TabIndex = 3;
            // 
            // textBox_fromurl
            // 
            this.textBox_fromurl.Enabled = false;
            this.textBox_fromurl.Location = new System.Drawing.Point(134, 82);
            this.textBox_fromurl.Name = "textBox_fromurl";
            this.textBox_fromurl.ReadOnly = true;
            this.textBox_fromurl.Size = new System.Drawing.Size(280, 21);
            this.textBox_fromurl.TabIndex = 5;
            // 
            // textBox_keyword
            // 
            this.textBox_keyword.Enabled = false;
            this.textBox_keyword.Location = new System.Drawing.Point(134, 112);
            this.textBox_keyword.Name = "textBox_keyword";
            this.textBox_keyword.ReadOnly = true;
            this.textBox_keyword.Size = new System.Drawing.Size(280, 21);
            this.textBox_keyword.TabIndex = 7;
            // 
            // textBox_productid
            // 
            this.textBox_productid.Location = new System.Drawing.Point(134, 143);
            this.textBox_productid.Name = "textBox_productid";
            this.textBox_productid.Size = new System.Drawing.Size(280, 21);
            this.textBox_productid.TabIndex = 9;
            // 
            // PostGinfo
            // 
            this.AcceptButton = this.button_ok;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(446, 224);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.label_line);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.textBox_productid);
            this.Controls.Add(this.label_productid);
            this.Controls.Add(this.textBox_keyword);
            this.Controls.Add(this.label_keyword);
            this.Controls.Add(this.textBox_fromurl);
            this.Controls.Add(this.label_fromurl);
            this.Controls.Add(this.textBox_uuid);
            this.Controls.Add(this.label_uuid);
            this.Controls.Add(this.textBox_sessionid);
            this.Controls.Add(this.label_sessionid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "PostGinfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "产品种子";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

		private void button_ok_Click(object sender, EventArgs e)
		{
			// Whitespace-only input counts as blank: the message box shows the product label text
			// and the dialog stays open.
			if( textBox_productid.Text.Trim() == "" )
			{
				MessageBox.Show( label_productid.Text );
				textBox_productid.Focus();
				return;
			}

			// button_ok has no designer DialogResult, so the form closes only when this line runs.
			DialogResult = DialogResult.OK; //设置对话结果为确认
		}
    }
}
