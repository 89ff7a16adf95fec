using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;


namespace SolteTro.LR.feydj
{
	public partial class Realtimefeydj : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Builds the panel; resource keys come from GetStringById, so control names match
		/// resources.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolteTro.LR.feydj.Realtimefeydj));
			this.panelContent = new System.Windows.Forms.Panel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.webBrowser1 = new MyWebBrowser();
			this.lblBrowserTitle = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbIP = new System.Windows.Forms.RadioButton();
			this.rbcid = new System.Windows.Forms.RadioButton();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.txbCIDOrIP = new System.Windows.Forms.TextBox();
			this.btnSetRules = new System.Windows.Forms.Button();
			this.lblCaption1 = new System.Windows.Forms.Label();
			this.lblCaption2 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.dateTimePicker3 = new System.Windows.Forms.DateTimePicker();
			this.btnCommand1 = new System.Windows.Forms.Button();
			this.lblCaption3 = new System.Windows.Forms.Label();
			this.btnCommand2 = new System.Windows.Forms.Button();
			this.lblCaption4 = new System.Windows.Forms.Label();
			this.lblCaption5 = new System.Windows.Forms.Label();
			this.btnCommand3 = new System.Windows.Forms.Button();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.lblCaption6 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblHint = new System.Windows.Forms.Label();
			this.lblCaption7 = new System.Windows.Forms.Label();
			this.btnCommand4 = new System.Windows.Forms.Button();
			this.btnCommand5 = new System.Windows.Forms.Button();
			this.btnCommand6 = new System.Windows.Forms.Button();
			this.panelContainer = new System.Windows.Forms.Panel();
			this.panelContent.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panelContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelContent
			// 
			this.panelContent.AccessibleDescription = null;
			this.panelContent.AccessibleName = null;
			resources.ApplyResources(this.panelContent, GetStringById(16140));
			this.panelContent.BackgroundImage = null;
			this.panelContent.Controls.Add(this.groupBox3);
			this.panelContent.Controls.Add(this.groupBox1);
			this.panelContent.Font = null;
			this.panelContent.Name = GetStringById(16140);
			// 
			// groupBox3
			// 
			this.groupBox3.AccessibleDescription = null;
			this.groupBox3.AccessibleName = null;
			resources.ApplyResources(this.groupBox3, GetStringById(91304));
			this.groupBox3.BackColor = System.Drawing.Color.FromArgb(234, 241, 247);
			this.groupBox3.BackgroundImage = null;
			this.groupBox3.Controls.Add(this.webBrowser1);
			this.groupBox3.Controls.Add(this.lblBrowserTitle);
			this.groupBox3.Font = null;
			this.groupBox3.Name = GetStringById(91304);
			this.groupBox3.TabStop = false;
			// 
			// webBrowser1
			// 
			this.webBrowser1.AccessibleDescription = null;
			this.webBrowser1.AccessibleName = null;
			this.webBrowser1.AllowNavigation = false;
			this.webBrowser1.AllowWebBrowserDrop = false;
			resources.ApplyResources(this.webBrowser1, GetStringById(68800));
			this.webBrowser1.Font = null;
			this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
			this.webBrowser1.MinimumSize = new System.Drawing.Size(23, 25);
			this.webBrowser1.Name = GetStringById(68800);
			this.webBrowser1.ScriptErrorsSuppressed = true;
			this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
			// 
			// lblBrowserTitle
			// 
			this.lblBrowserTitle.AccessibleDescription = null;
			this.lblBrowserTitle.AccessibleName = null;
			resources.ApplyResources(this.lblBrowserTitle, GetStringById(337170));
			this.lblBrowserTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblBrowserTitle.Font = null;
			this.lblBrowserTitle.Name = GetStringById(337170);
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = null;
			this.groupBox1.AccessibleName = null;
			resources.ApplyResources(this.groupBox1, GetStringById(15788));
			this.groupBox1.BackColor = System.Drawing.Color.FromArgb(234, 241, 247);
			this.groupBox1.BackgroundImage = null;
			this.groupBox1.Controls.Add(this.rbIP);
			this.groupBox1.Controls.Add(this.rbcid);
			this.groupBox1.Controls.Add(this.comboBox2);
			this.groupBox1.Controls.Add(this.txbCIDOrIP);
			this.groupBox1.Controls.Add(this.btnSetRules);
			this.groupBox1.Controls.Add(this.lblCaption1);
			this.groupBox1.Controls.Add(this.lblCaption2);
			this.groupBox1.Controls.Add(this.comboBox1);
			this.groupBox1.Controls.Add(this.textBox1);
			this.groupBox1.Controls.Add(this.dateTimePicker3);
			this.groupBox1.Controls.Add(this.btnCommand1);
			this.groupBox1.Controls.Add(this.lblCaption3);
			this.groupBox1.Controls.Add(this.btnCommand2);
			this.groupBox1.Controls.Add(this.lblCaption4);
			this.groupBox1.Controls.Add(this.lblCaption5);
			this.groupBox1.Controls.Add(this.btnCommand3);
			this.groupBox1.Controls.Add(this.dateTimePicker2);
			this.groupBox1.Controls.Add(this.lblCaption6);
			this.groupBox1.Font = null;
			this.groupBox1.Name = GetStringById(15788);
			this.groupBox1.TabStop = false;
			// 
			// rbIP
			// 
			this.rbIP.AccessibleDescription = null;
			this.rbIP.AccessibleName = null;
			resources.ApplyResources(this.rbIP, GetStringById(112922));
			this.rbIP.BackgroundImage = null;
			this.rbIP.Font = null;
			this.rbIP.Name = GetStringById(112922);
			this.rbIP.UseVisualStyleBackColor = true;
			this.rbIP.CheckedChanged += new System.EventHandler(this.rbIP_CheckedChanged);
			// 
			// rbcid
			// 
			this.rbcid.AccessibleDescription = null;
			this.rbcid.AccessibleName = null;
			resources.ApplyResources(this.rbcid, GetStringById(309212));
			this.rbcid.BackgroundImage = null;
			this.rbcid.Checked = true;
			this.rbcid.Font = null;
			this.rbcid.Name = GetStringById(309212);
			this.rbcid.TabStop = true;
			this.rbcid.UseVisualStyleBackColor = true;
			this.rbcid.CheckedChanged += new System.EventHandler(this.rbcid_CheckedChanged);
			// 
			// comboBox2
			// 
			this.comboBox2.AccessibleDescription = null;
			this.comboBox2.AccessibleName = null;
			resources.ApplyResources(this.comboBox2, GetStringById(28436));
			this.comboBox2.BackgroundImage = null;
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox2.Font = null;
			this.comboBox2.FormattingEnabled = true;
			this.comboBox2.Items.AddRange(new object[] {
				resources.GetString(GetStringById(127054)),
				resources.GetString(GetStringById(127088)),
				resources.GetString(GetStringById(337188)),
				resources.GetString(GetStringById(337224)),
				resources.GetString(GetStringById(337260)),
				resources.GetString(GetStringById(337296)),
				resources.GetString(GetStringById(337332)),
				resources.GetString(GetStringById(337368))});
			this.comboBox2.Name = GetStringById(28436);
			// 
			// txbCIDOrIP
			// 
			this.txbCIDOrIP.AccessibleDescription = null;
			this.txbCIDOrIP.AccessibleName = null;
			resources.ApplyResources(this.txbCIDOrIP, GetStringById(337404));
			this.txbCIDOrIP.BackgroundImage = null;
			this.txbCIDOrIP.Font = null;
			this.txbCIDOrIP.Name = GetStringById(337404);
			this.txbCIDOrIP.ReadOnly = true;
			this.txbCIDOrIP.Validating += new System.ComponentModel.CancelEventHandler(this.txbCIDOrIP_Validating);
			// 
			// btnSetRules
			// 
			this.btnSetRules.AccessibleDescription = null;
			this.btnSetRules.AccessibleName = null;
			resources.ApplyResources(this.btnSetRules, GetStringById(337428));
			this.btnSetRules.BackgroundImage = null;
			this.btnSetRules.Font = null;
			this.btnSetRules.Name = GetStringById(337428);
			this.btnSetRules.UseVisualStyleBackColor = true;
			this.btnSetRules.Click += new System.EventHandler(this.btnSetRules_Click);
			// 
			// lblCaption1
			// 
			this.lblCaption1.AccessibleDescription = null;
			this.lblCaption1.AccessibleName = null;
			resources.ApplyResources(this.lblCaption1, GetStringById(10856));
			this.lblCaption1.Font = null;
			this.lblCaption1.Name = GetStringById(10856);
			// 
			// lblCaption2
			// 
			this.lblCaption2.AccessibleDescription = null;
			this.lblCaption2.AccessibleName = null;
			resources.ApplyResources(this.lblCaption2, GetStringById(90202));
			this.lblCaption2.Font = null;
			this.lblCaption2.Name = GetStringById(90202);
			// 
			// comboBox1
			// 
			this.comboBox1.AccessibleDescription = null;
			this.comboBox1.AccessibleName = null;
			resources.ApplyResources(this.comboBox1, GetStringById(28036));
			this.comboBox1.BackgroundImage = null;
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Font = null;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Name = GetStringById(28036);
			// 
			// textBox1
			// 
			this.textBox1.AcceptsReturn = true;
			this.textBox1.AccessibleDescription = null;
			this.textBox1.AccessibleName = null;
			resources.ApplyResources(this.textBox1, GetStringById(27714));
			this.textBox1.BackgroundImage = null;
			this.textBox1.Font = null;
			this.textBox1.Name = GetStringById(27714);
			this.textBox1.Validating += new System.ComponentModel.CancelEventHandler(this.textBox1_Validating);
			// 
			// dateTimePicker3
			// 
			this.dateTimePicker3.AccessibleDescription = null;
			this.dateTimePicker3.AccessibleName = null;
			resources.ApplyResources(this.dateTimePicker3, GetStringById(113688));
			this.dateTimePicker3.BackgroundImage = null;
			this.dateTimePicker3.CalendarFont = null;
			this.dateTimePicker3.Font = null;
			this.dateTimePicker3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker3.Name = GetStringById(113688);
			// 
			// btnCommand1
			// 
			this.btnCommand1.AccessibleDescription = null;
			this.btnCommand1.AccessibleName = null;
			resources.ApplyResources(this.btnCommand1, GetStringById(337454));
			this.btnCommand1.BackgroundImage = null;
			this.btnCommand1.Font = null;
			this.btnCommand1.Name = GetStringById(337454);
			this.btnCommand1.UseVisualStyleBackColor = true;
			this.btnCommand1.Click += new System.EventHandler(this.btnCommand1_Click);
			// 
			// lblCaption3
			// 
			this.lblCaption3.AccessibleDescription = null;
			this.lblCaption3.AccessibleName = null;
			resources.ApplyResources(this.lblCaption3, GetStringById(10890));
			this.lblCaption3.Font = null;
			this.lblCaption3.Name = GetStringById(10890);
			// 
			// btnCommand2
			// 
			this.btnCommand2.AccessibleDescription = null;
			this.btnCommand2.AccessibleName = null;
			resources.ApplyResources(this.btnCommand2, GetStringById(337482));
			this.btnCommand2.BackgroundImage = null;
			this.btnCommand2.Font = null;
			this.btnCommand2.Name = GetStringById(337482);
			this.btnCommand2.UseVisualStyleBackColor = true;
			this.btnCommand2.Click += new System.EventHandler(this.btnCommand2_Click);
			// 
			// lblCaption4
			// 
			this.lblCaption4.AccessibleDescription = null;
			this.lblCaption4.AccessibleName = null;
			resources.ApplyResources(this.lblCaption4, GetStringById(10822));
			this.lblCaption4.Font = null;
			this.lblCaption4.Name = GetStringById(10822);
			// 
			// lblCaption5
			// 
			this.lblCaption5.AccessibleDescription = null;
			this.lblCaption5.AccessibleName = null;
			resources.ApplyResources(this.lblCaption5, GetStringById(10680));
			this.lblCaption5.Font = null;
			this.lblCaption5.Name = GetStringById(10680);
			// 
			// btnCommand3
			// 
			this.btnCommand3.AccessibleDescription = null;
			this.btnCommand3.AccessibleName = null;
			resources.ApplyResources(this.btnCommand3, GetStringById(337510));
			this.btnCommand3.BackgroundImage = null;
			this.btnCommand3.Font = null;
			this.btnCommand3.Name = GetStringById(337510);
			this.btnCommand3.UseVisualStyleBackColor = true;
			this.btnCommand3.Click += new System.EventHandler(this.btnCommand3_Click);
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.AccessibleDescription = null;
			this.dateTimePicker2.AccessibleName = null;
			resources.ApplyResources(this.dateTimePicker2, GetStringById(105502));
			this.dateTimePicker2.BackgroundImage = null;
			this.dateTimePicker2.CalendarFont = null;
			this.dateTimePicker2.Font = null;
			this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker2.Name = GetStringById(105502);
			// 
			// lblCaption6
			// 
			this.lblCaption6.AccessibleDescription = null;
			this.lblCaption6.AccessibleName = null;
			resources.ApplyResources(this.lblCaption6, GetStringById(10920));
			this.lblCaption6.Font = null;
			this.lblCaption6.Name = GetStringById(10920);
			// 
			// groupBox2
			// 
			this.groupBox2.AccessibleDescription = null;
			this.groupBox2.AccessibleName = null;
			resources.ApplyResources(this.groupBox2, GetStringById(28284));
			this.groupBox2.BackColor = System.Drawing.Color.FromArgb(234, 241, 247);
			this.groupBox2.BackgroundImage = null;
			this.groupBox2.Controls.Add(this.lblHint);
			this.groupBox2.Controls.Add(this.lblCaption7);
			this.groupBox2.Controls.Add(this.btnCommand4);
			this.groupBox2.Controls.Add(this.btnCommand5);
			this.groupBox2.Controls.Add(this.btnCommand6);
			this.groupBox2.Font = null;
			this.groupBox2.Name = GetStringById(28284);
			this.groupBox2.TabStop = false;
			// 
			// lblHint
			// 
			this.lblHint.AccessibleDescription = null;
			this.lblHint.AccessibleName = null;
			resources.ApplyResources(this.lblHint, GetStringById(337538));
			this.lblHint.ForeColor = System.Drawing.Color.Red;
			this.lblHint.Name = GetStringById(337538);
			// 
			// lblCaption7
			// 
			this.lblCaption7.AccessibleDescription = null;
			this.lblCaption7.AccessibleName = null;
			resources.ApplyResources(this.lblCaption7, GetStringById(10652));
			this.lblCaption7.Font = null;
			this.lblCaption7.Name = GetStringById(10652);
			// 
			// btnCommand4
			// 
			this.btnCommand4.AccessibleDescription = null;
			this.btnCommand4.AccessibleName = null;
			resources.ApplyResources(this.btnCommand4, GetStringById(337558));
			this.btnCommand4.BackgroundImage = null;
			this.btnCommand4.Font = null;
			this.btnCommand4.Name = GetStringById(337558);
			this.btnCommand4.UseVisualStyleBackColor = true;
			this.btnCommand4.Click += new System.EventHandler(this.btnCommand4_Click);
			// 
			// btnCommand5
			// 
			this.btnCommand5.AccessibleDescription = null;
			this.btnCommand5.AccessibleName = null;
			resources.ApplyResources(this.btnCommand5, GetStringById(113584));
			this.btnCommand5.BackgroundImage = null;
			this.btnCommand5.Font = null;
			this.btnCommand5.Name = GetStringById(113584);
			this.btnCommand5.UseVisualStyleBackColor = true;
			this.btnCommand5.Click += new System.EventHandler(this.btnCommand5_Click);
			// 
			// btnCommand6
			// 
			this.btnCommand6.AccessibleDescription = null;
			this.btnCommand6.AccessibleName = null;
			resources.ApplyResources(this.btnCommand6, GetStringById(337580));
			this.btnCommand6.BackgroundImage = null;
			this.btnCommand6.Font = null;
			this.btnCommand6.Name = GetStringById(337580);
			this.btnCommand6.UseVisualStyleBackColor = true;
			this.btnCommand6.Click += new System.EventHandler(this.btnCommand6_Click);
			// 
			// panelContainer
			// 
			this.panelContainer.AccessibleDescription = null;
			this.panelContainer.AccessibleName = null;
			resources.ApplyResources(this.panelContainer, GetStringById(28236));
			this.panelContainer.BackgroundImage = null;
			this.panelContainer.Controls.Add(this.panelContent);
			this.panelContainer.Font = null;
			this.panelContainer.Name = GetStringById(28236);
			this.panelContainer.Resize += new System.EventHandler(this.panelContainer_Resize);
			// 
			// Realtimefeydj
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, GetStringById(2496));
			this.BackgroundImage = null;
			this.Controls.Add(this.panelContainer);
			this.Controls.Add(this.groupBox2);
			this.Font = null;
			this.Name = GetStringById(337602);
			this.Load += new System.EventHandler(this.Realtimefeydj_Load);
			this.Resize += new System.EventHandler(this.Realtimefeydj_Resize);
			this.panelContent.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.panelContainer.ResumeLayout(false);
			this.panelContainer.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
