/*
 * Shows a dialog where the user writes an HTML note and picks whether to send it to one recipient
 * or to all. OK closes the dialog with an OK result only when the editor holds content. The editor
 * and the send choice are public for code outside the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.AT4;

namespace SolteTro.LR.Dialog
{
	public class Frm_Note : Form
	{
		/// <summary>
		/// 0 means send to one and 1 means send to all; it starts at 0 because rbSendOne starts
		/// checked.
		/// </summary>
		public int SendALL;

		private System.ComponentModel.IContainer components = null;

		private GroupBox groupBox1;

		private Button btnOK;

		private Button btnCancel;

		public HtmlEdit2 htmlEdit1;

		private Label label1;

		private RadioButton rbSendOne;

		private RadioButton rbSendAll;

		public Frm_Note()
		{
			SendALL = 0;
			InitializeComponent();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// With empty content the dialog stays open and shows a warning instead.
			if (!string.IsNullOrEmpty(htmlEdit1.Html))
			{
				DialogResult = DialogResult.OK;
				return;
			}
			MessageBox.Show(LanguageText.NoteContentEmpty);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void rbSendOne_CheckedChanged(object sender, EventArgs e)
		{
			SendALL = 0;
		}

		private void rbSendAll_CheckedChanged(object sender, EventArgs e)
		{
			SendALL = 1;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Note));
			groupBox1 = new GroupBox();
			htmlEdit1 = new HtmlEdit2();
			btnOK = new Button();
			btnCancel = new Button();
			label1 = new Label();
			rbSendOne = new RadioButton();
			rbSendAll = new RadioButton();
			groupBox1.SuspendLayout();
			SuspendLayout();
			groupBox1.AccessibleDescription = null;
			groupBox1.AccessibleName = null;
			resources.ApplyResources(groupBox1, "groupBox1");
			groupBox1.BackgroundImage = null;
			groupBox1.Controls.Add(htmlEdit1);
			groupBox1.Font = null;
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			htmlEdit1.AccessibleDescription = null;
			htmlEdit1.AccessibleName = null;
			resources.ApplyResources(htmlEdit1, "htmlEdit1");
			htmlEdit1.BackgroundImage = null;
			htmlEdit1.CanInsertPic = false;
			htmlEdit1.CannSend = false;
			htmlEdit1.CannSendFile = false;
			htmlEdit1.CanTranslate = false;
			htmlEdit1.ChatEditKind = 0;
			htmlEdit1.Name = "htmlEdit1";
			htmlEdit1.ShowZDY = false;
			btnOK.AccessibleDescription = null;
			btnOK.AccessibleName = null;
			resources.ApplyResources(btnOK, "btnOK");
			btnOK.BackgroundImage = null;
			btnOK.Font = null;
			btnOK.Name = "btnOK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.AccessibleDescription = null;
			btnCancel.AccessibleName = null;
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.BackgroundImage = null;
			btnCancel.Font = null;
			btnCancel.Name = "btnCancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new EventHandler(btnCancel_Click);
			label1.AccessibleDescription = null;
			label1.AccessibleName = null;
			resources.ApplyResources(label1, "label1");
			label1.Font = null;
			label1.Name = "label1";
			rbSendOne.AccessibleDescription = null;
			rbSendOne.AccessibleName = null;
			resources.ApplyResources(rbSendOne, "rbSendOne");
			rbSendOne.BackgroundImage = null;
			rbSendOne.Checked = true;
			rbSendOne.Name = "rbSendOne";
			rbSendOne.TabStop = true;
			rbSendOne.UseVisualStyleBackColor = true;
			rbSendOne.CheckedChanged += new EventHandler(rbSendOne_CheckedChanged);
			rbSendAll.AccessibleDescription = null;
			rbSendAll.AccessibleName = null;
			resources.ApplyResources(rbSendAll, "rbSendAll");
			rbSendAll.BackgroundImage = null;
			rbSendAll.Font = null;
			rbSendAll.Name = "rbSendAll";
			rbSendAll.UseVisualStyleBackColor = true;
			rbSendAll.CheckedChanged += new EventHandler(rbSendAll_CheckedChanged);
			AccessibleDescription = null;
			AccessibleName = null;
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			BackgroundImage = null;
			Controls.Add(rbSendAll);
			Controls.Add(rbSendOne);
			Controls.Add(label1);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Controls.Add(groupBox1);
			Font = null;
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			Icon = null;
			Name = "Frm_Note";
			ShowIcon = false;
			groupBox1.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
