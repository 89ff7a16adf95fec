/*
 * Builds a fixed-size, centered dialog with a chat-kind text box, a notice label and OK/Cancel
 * buttons. Every control name and caption is fetched by numeric id at construction.
 */
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public class frmChatKindEdit : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblKind;
		private System.Windows.Forms.TextBox txtKind;
		private System.Windows.Forms.Label lblNotice;

		public frmChatKindEdit()
		{
			// Runs before InitializeComponent, so its setup is done before any GetResourceString
			// lookup made while building the controls.
			InitializeRuntime();
			InitializeComponent();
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
			btnOk = new Button();
			btnCancel = new Button();
			lblKind = new Label();
			txtKind = new TextBox();
			lblNotice = new Label();
			SuspendLayout();
			btnOk.Location = new System.Drawing.Point(125, 100);
			btnOk.Name = GetResourceString(28850);
			btnOk.Size = new System.Drawing.Size(75, 25);
			btnOk.TabIndex = 0;
			btnOk.Text = GetResourceString(30584);
			btnOk.UseVisualStyleBackColor = true;
			btnCancel.Location = new System.Drawing.Point(206, 100);
			btnCancel.Name = GetResourceString(29086);
			btnCancel.Size = new System.Drawing.Size(75, 25);
			btnCancel.TabIndex = 1;
			btnCancel.Text = GetResourceString(30562);
			btnCancel.UseVisualStyleBackColor = true;
			lblKind.AutoSize = true;
			lblKind.Location = new System.Drawing.Point(12, 13);
			lblKind.Name = GetResourceString(10680);
			lblKind.Size = new System.Drawing.Size(59, 12);
			lblKind.TabIndex = 2;
			lblKind.Text = GetResourceString(74660);
			txtKind.Location = new System.Drawing.Point(76, 10);
			txtKind.Name = GetResourceString(27714);
			txtKind.Size = new System.Drawing.Size(163, 21);
			txtKind.TabIndex = 3;
			lblNotice.AutoSize = true;
			lblNotice.Location = new System.Drawing.Point(12, 48);
			lblNotice.Name = GetResourceString(10890);
			lblNotice.Size = new System.Drawing.Size(59, 12);
			lblNotice.TabIndex = 4;
			lblNotice.Text = GetResourceString(74674);
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(284, 129);
			Controls.Add(lblNotice);
			Controls.Add(txtKind);
			Controls.Add(lblKind);
			Controls.Add(btnCancel);
			Controls.Add(btnOk);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = GetResourceString(74688);
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = GetResourceString(74722);
			Load += new System.EventHandler(frmChatKindEdit_Load);
			ResumeLayout(false);
			PerformLayout();
		}

		private void frmChatKindEdit_Load(object sender, System.EventArgs e)
		{
		}

		private static string GetResourceString(int id)
		{
			// The lookup result is cast to string.
			return (string) TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(id);
		}

		private static void InitializeRuntime()
		{
			lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();
		}
	}
}
