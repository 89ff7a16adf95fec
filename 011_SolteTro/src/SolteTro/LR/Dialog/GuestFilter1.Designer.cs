namespace SolteTro.LR.Dialog
{
    partial class GuestFilterFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GuestFilterFrm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpGuest = new System.Windows.Forms.GroupBox();
            this.lblGuestKind = new System.Windows.Forms.Label();
            this.rdoGuestKind2 = new System.Windows.Forms.RadioButton();
            this.rdoGuestKind1 = new System.Windows.Forms.RadioButton();
            this.lblGuestNote1 = new System.Windows.Forms.Label();
            this.lblGuestNote2 = new System.Windows.Forms.Label();
            this.txtTracks = new System.Windows.Forms.TextBox();
            this.cmbTracks = new System.Windows.Forms.ComboBox();
            this.lblGuestText1 = new System.Windows.Forms.Label();
            this.txtInfos = new System.Windows.Forms.TextBox();
            this.cmbInfos = new System.Windows.Forms.ComboBox();
            this.lblGuestText2 = new System.Windows.Forms.Label();
            this.grpChat = new System.Windows.Forms.GroupBox();
            this.chkShowOnlyVisit = new System.Windows.Forms.CheckBox();
            this.chkHideInvite = new System.Windows.Forms.CheckBox();
            this.chkHideNoMsg = new System.Windows.Forms.CheckBox();
            this.cmbChatFilter = new System.Windows.Forms.ComboBox();
            this.txtMinuteBefore = new System.Windows.Forms.TextBox();
            this.txtMinuteAfter = new System.Windows.Forms.TextBox();
            this.rdoChatFilter = new System.Windows.Forms.RadioButton();
            this.rdoMinuteBefore = new System.Windows.Forms.RadioButton();
            this.rdoMinuteAfter = new System.Windows.Forms.RadioButton();
            this.chkGuestFilter = new System.Windows.Forms.CheckBox();
            this.chkChatFilter = new System.Windows.Forms.CheckBox();
            this.grpGuest.SuspendLayout();
            this.grpChat.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "uyAl6mxSas");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "uyAl6mxSas";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "I1blqfpyjp");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "I1blqfpyjp";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpGuest
            // 
            this.grpGuest.AccessibleDescription = null;
            this.grpGuest.AccessibleName = null;
            resources.ApplyResources(this.grpGuest, "QjXlStgWbA");
            this.grpGuest.BackgroundImage = null;
            this.grpGuest.Controls.Add(this.lblGuestKind);
            this.grpGuest.Controls.Add(this.rdoGuestKind2);
            this.grpGuest.Controls.Add(this.rdoGuestKind1);
            this.grpGuest.Controls.Add(this.lblGuestNote1);
            this.grpGuest.Controls.Add(this.lblGuestNote2);
            this.grpGuest.Controls.Add(this.txtTracks);
            this.grpGuest.Controls.Add(this.cmbTracks);
            this.grpGuest.Controls.Add(this.lblGuestText1);
            this.grpGuest.Controls.Add(this.txtInfos);
            this.grpGuest.Controls.Add(this.cmbInfos);
            this.grpGuest.Controls.Add(this.lblGuestText2);
            this.grpGuest.Font = null;
            this.grpGuest.Name = "QjXlStgWbA";
            this.grpGuest.TabStop = false;
            // 
            // lblGuestKind
            // 
            this.lblGuestKind.AccessibleDescription = null;
            this.lblGuestKind.AccessibleName = null;
            resources.ApplyResources(this.lblGuestKind, "BvwlEt8jro");
            this.lblGuestKind.Font = null;
            this.lblGuestKind.Name = "BvwlEt8jro";
            // 
            // rdoGuestKind2
            // 
            this.rdoGuestKind2.AccessibleDescription = null;
            this.rdoGuestKind2.AccessibleName = null;
            resources.ApplyResources(this.rdoGuestKind2, "DlRlMg2o0s");
            this.rdoGuestKind2.BackgroundImage = null;
            this.rdoGuestKind2.Checked = true;
            this.rdoGuestKind2.Font = null;
            this.rdoGuestKind2.Name = "DlRlMg2o0s";
            this.rdoGuestKind2.TabStop = true;
            this.rdoGuestKind2.UseVisualStyleBackColor = true;
            // 
            // rdoGuestKind1
            // 
            this.rdoGuestKind1.AccessibleDescription = null;
            this.rdoGuestKind1.AccessibleName = null;
            resources.ApplyResources(this.rdoGuestKind1, "RVelcM1hOK");
            this.rdoGuestKind1.BackgroundImage = null;
            this.rdoGuestKind1.Font = null;
            this.rdoGuestKind1.Name = "RVelcM1hOK";
            this.rdoGuestKind1.TabStop = true;
            this.rdoGuestKind1.UseVisualStyleBackColor = true;
            // 
            // lblGuestNote1
            // 
            this.lblGuestNote1.AccessibleDescription = null;
            this.lblGuestNote1.AccessibleName = null;
            resources.ApplyResources(this.lblGuestNote1, "ec6l8HlB2V");
            this.lblGuestNote1.Font = null;
            this.lblGuestNote1.ForeColor = System.Drawing.Color.Blue;
            this.lblGuestNote1.Name = "ec6l8HlB2V";
            // 
            // lblGuestNote2
            // 
            this.lblGuestNote2.AccessibleDescription = null;
            this.lblGuestNote2.AccessibleName = null;
            resources.ApplyResources(this.lblGuestNote2, "t9FlgPpuxw");
            this.lblGuestNote2.Font = null;
            this.lblGuestNote2.ForeColor = System.Drawing.Color.Blue;
            this.lblGuestNote2.Name = "t9FlgPpuxw";
            // 
            // txtTracks
            // 
            this.txtTracks.AccessibleDescription = null;
            this.txtTracks.AccessibleName = null;
            resources.ApplyResources(this.txtTracks, "STBlNdHA8x");
            this.txtTracks.BackgroundImage = null;
            this.txtTracks.Font = null;
            this.txtTracks.Name = "STBlNdHA8x";
            // 
            // cmbTracks
            // 
            this.cmbTracks.AccessibleDescription = null;
            this.cmbTracks.AccessibleName = null;
            resources.ApplyResources(this.cmbTracks, "T9Ll7rPxNV");
            this.cmbTracks.BackgroundImage = null;
            this.cmbTracks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTracks.Font = null;
            this.cmbTracks.FormattingEnabled = true;
            this.cmbTracks.Items.AddRange(new object[] {
            resources.GetString("T9Ll7rPxNV.Items"),
            resources.GetString("T9Ll7rPxNV.Items1")});
            this.cmbTracks.Name = "T9Ll7rPxNV";
            // 
            // lblGuestText1
            // 
            this.lblGuestText1.AccessibleDescription = null;
            this.lblGuestText1.AccessibleName = null;
            resources.ApplyResources(this.lblGuestText1, "SoVlZ0KCTV");
            this.lblGuestText1.Font = null;
            this.lblGuestText1.Name = "SoVlZ0KCTV";
            // 
            // txtInfos
            // 
            this.txtInfos.AccessibleDescription = null;
            this.txtInfos.AccessibleName = null;
            resources.ApplyResources(this.txtInfos, "wbblxtTLgk");
            this.txtInfos.BackgroundImage = null;
            this.txtInfos.Font = null;
            this.txtInfos.Name = "wbblxtTLgk";
            // 
            // cmbInfos
            // 
            this.cmbInfos.AccessibleDescription = null;
            this.cmbInfos.AccessibleName = null;
            resources.ApplyResources(this.cmbInfos, "LgDlP6KRSB");
            this.cmbInfos.BackgroundImage = null;
            this.cmbInfos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInfos.Font = null;
            this.cmbInfos.FormattingEnabled = true;
            this.cmbInfos.Items.AddRange(new object[] {
            resources.GetString("LgDlP6KRSB.Items"),
            resources.GetString("LgDlP6KRSB.Items1")});
            this.cmbInfos.Name = "LgDlP6KRSB";
            // 
            // lblGuestText2
            // 
            this.lblGuestText2.AccessibleDescription = null;
            this.lblGuestText2.AccessibleName = null;
            resources.ApplyResources(this.lblGuestText2, "P72lTndZfC");
            this.lblGuestText2.Font = null;
            this.lblGuestText2.Name = "P72lTndZfC";
            // 
            // grpChat
            // 
            this.grpChat.AccessibleDescription = null;
            this.grpChat.AccessibleName = null;
            resources.ApplyResources(this.grpChat, "Lyglj0deJD");
            this.grpChat.BackgroundImage = null;
            this.grpChat.Controls.Add(this.chkShowOnlyVisit);
            this.grpChat.Controls.Add(this.chkHideInvite);
            this.grpChat.Controls.Add(this.chkHideNoMsg);
            this.grpChat.Controls.Add(this.cmbChatFilter);
            this.grpChat.Controls.Add(this.txtMinuteBefore);
            this.grpChat.Controls.Add(this.txtMinuteAfter);
            this.grpChat.Controls.Add(this.rdoChatFilter);
            this.grpChat.Controls.Add(this.rdoMinuteBefore);
            this.grpChat.Controls.Add(this.rdoMinuteAfter);
            this.grpChat.Font = null;
            this.grpChat.Name = "Lyglj0deJD";
            this.grpChat.TabStop = false;
            // 
            // chkShowOnlyVisit
            // 
            this.chkShowOnlyVisit.AccessibleDescription = null;
            this.chkShowOnlyVisit.AccessibleName = null;
            resources.ApplyResources(this.chkShowOnlyVisit, "BDNlJUj9gJ");
            this.chkShowOnlyVisit.BackgroundImage = null;
            this.chkShowOnlyVisit.Font = null;
            this.chkShowOnlyVisit.Name = "BDNlJUj9gJ";
            this.chkShowOnlyVisit.UseVisualStyleBackColor = true;
            // 
            // chkHideInvite
            // 
            this.chkHideInvite.AccessibleDescription = null;
            this.chkHideInvite.AccessibleName = null;
            resources.ApplyResources(this.chkHideInvite, "SVBlXoPRbI");
            this.chkHideInvite.BackgroundImage = null;
            this.chkHideInvite.Font = null;
            this.chkHideInvite.Name = "SVBlXoPRbI";
            this.chkHideInvite.UseVisualStyleBackColor = true;
            // 
            // chkHideNoMsg
            // 
            this.chkHideNoMsg.AccessibleDescription = null;
            this.chkHideNoMsg.AccessibleName = null;
            resources.ApplyResources(this.chkHideNoMsg, "yS5leHJWeM");
            this.chkHideNoMsg.BackgroundImage = null;
            this.chkHideNoMsg.Font = null;
            this.chkHideNoMsg.ForeColor = System.Drawing.Color.Blue;
            this.chkHideNoMsg.Name = "yS5leHJWeM";
            this.chkHideNoMsg.UseVisualStyleBackColor = true;
            // 
            // cmbChatFilter
            // 
            this.cmbChatFilter.AccessibleDescription = null;
            this.cmbChatFilter.AccessibleName = null;
            resources.ApplyResources(this.cmbChatFilter, "bITlyj2XSL");
            this.cmbChatFilter.BackgroundImage = null;
            this.cmbChatFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChatFilter.Font = null;
            this.cmbChatFilter.FormattingEnabled = true;
            this.cmbChatFilter.Items.AddRange(new object[] {
            resources.GetString("bITlyj2XSL.Items"),
            resources.GetString("bITlyj2XSL.Items1")});
            this.cmbChatFilter.Name = "bITlyj2XSL";
            // 
            // txtMinuteBefore
            // 
            this.txtMinuteBefore.AccessibleDescription = null;
            this.txtMinuteBefore.AccessibleName = null;
            resources.ApplyResources(this.txtMinuteBefore, "b4FlURcrU3");
            this.txtMinuteBefore.BackgroundImage = null;
            this.txtMinuteBefore.Font = null;
            this.txtMinuteBefore.Name = "b4FlURcrU3";
            // 
            // txtMinuteAfter
            // 
            this.txtMinuteAfter.AccessibleDescription = null;
            this.txtMinuteAfter.AccessibleName = null;
            resources.ApplyResources(this.txtMinuteAfter, "zrNlKn1c0w");
            this.txtMinuteAfter.BackgroundImage = null;
            this.txtMinuteAfter.Font = null;
            this.txtMinuteAfter.Name = "zrNlKn1c0w";
            // 
            // rdoChatFilter
            // 
            this.rdoChatFilter.AccessibleDescription = null;
            this.rdoChatFilter.AccessibleName = null;
            resources.ApplyResources(this.rdoChatFilter, "Qgelk4IwlF");
            this.rdoChatFilter.BackgroundImage = null;
            this.rdoChatFilter.Font = null;
            this.rdoChatFilter.Name = "Qgelk4IwlF";
            this.rdoChatFilter.UseVisualStyleBackColor = true;
            this.rdoChatFilter.CheckedChanged += new System.EventHandler(this.rdoChat_CheckedChanged);
            // 
            // rdoMinuteBefore
            // 
            this.rdoMinuteBefore.AccessibleDescription = null;
            this.rdoMinuteBefore.AccessibleName = null;
            resources.ApplyResources(this.rdoMinuteBefore, "eGjl0BWTSd");
            this.rdoMinuteBefore.BackgroundImage = null;
            this.rdoMinuteBefore.Font = null;
            this.rdoMinuteBefore.Name = "eGjl0BWTSd";
            this.rdoMinuteBefore.TabStop = true;
            this.rdoMinuteBefore.UseVisualStyleBackColor = true;
            this.rdoMinuteBefore.CheckedChanged += new System.EventHandler(this.rdoChat_CheckedChanged);
            // 
            // rdoMinuteAfter
            // 
            this.rdoMinuteAfter.AccessibleDescription = null;
            this.rdoMinuteAfter.AccessibleName = null;
            resources.ApplyResources(this.rdoMinuteAfter, "xx6lmUKGYd");
            this.rdoMinuteAfter.BackgroundImage = null;
            this.rdoMinuteAfter.Font = null;
            this.rdoMinuteAfter.Name = "xx6lmUKGYd";
            this.rdoMinuteAfter.TabStop = true;
            this.rdoMinuteAfter.UseVisualStyleBackColor = true;
            this.rdoMinuteAfter.CheckedChanged += new System.EventHandler(this.rdoChat_CheckedChanged);
            // 
            // chkGuestFilter
            // 
            this.chkGuestFilter.AccessibleDescription = null;
            this.chkGuestFilter.AccessibleName = null;
            resources.ApplyResources(this.chkGuestFilter, "YQMldl1SIn");
            this.chkGuestFilter.BackgroundImage = null;
            this.chkGuestFilter.Font = null;
            this.chkGuestFilter.Name = "YQMldl1SIn";
            this.chkGuestFilter.UseVisualStyleBackColor = true;
            this.chkGuestFilter.CheckedChanged += new System.EventHandler(this.chkGuestFilter_CheckedChanged);
            // 
            // chkChatFilter
            // 
            this.chkChatFilter.AccessibleDescription = null;
            this.chkChatFilter.AccessibleName = null;
            resources.ApplyResources(this.chkChatFilter, "iVflYBAkyy");
            this.chkChatFilter.BackgroundImage = null;
            this.chkChatFilter.Font = null;
            this.chkChatFilter.Name = "iVflYBAkyy";
            this.chkChatFilter.UseVisualStyleBackColor = true;
            this.chkChatFilter.CheckedChanged += new System.EventHandler(this.chkChatFilter_CheckedChanged);
            // 
            // GuestFilter1
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.chkChatFilter);
            this.Controls.Add(this.chkGuestFilter);
            this.Controls.Add(this.grpChat);
            this.Controls.Add(this.grpGuest);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Icon = null;
            this.MaximizeBox = false;
            this.Name = "GuestFilter1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.GuestFilter1_Load);
            this.grpGuest.ResumeLayout(false);
            this.grpGuest.PerformLayout();
            this.grpChat.ResumeLayout(false);
            this.grpChat.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpGuest;
        private System.Windows.Forms.Label lblGuestKind;
        private System.Windows.Forms.RadioButton rdoGuestKind2;
        private System.Windows.Forms.RadioButton rdoGuestKind1;
        private System.Windows.Forms.Label lblGuestNote1;
        private System.Windows.Forms.Label lblGuestNote2;
        private System.Windows.Forms.TextBox txtTracks;
        private System.Windows.Forms.ComboBox cmbTracks;
        private System.Windows.Forms.Label lblGuestText1;
        private System.Windows.Forms.TextBox txtInfos;
        private System.Windows.Forms.ComboBox cmbInfos;
        private System.Windows.Forms.Label lblGuestText2;
        private System.Windows.Forms.GroupBox grpChat;
        private System.Windows.Forms.RadioButton rdoChatFilter;
        private System.Windows.Forms.RadioButton rdoMinuteBefore;
        private System.Windows.Forms.RadioButton rdoMinuteAfter;
        private System.Windows.Forms.CheckBox chkGuestFilter;
        private System.Windows.Forms.TextBox txtMinuteBefore;
        private System.Windows.Forms.TextBox txtMinuteAfter;
        private System.Windows.Forms.CheckBox chkChatFilter;
        private System.Windows.Forms.ComboBox cmbChatFilter;
        private System.Windows.Forms.CheckBox chkHideNoMsg;
        private System.Windows.Forms.CheckBox chkHideInvite;
        private System.Windows.Forms.CheckBox chkShowOnlyVisit;
    }
}
