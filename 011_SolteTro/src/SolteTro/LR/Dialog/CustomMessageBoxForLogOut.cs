/*
 * A dialog with a message and three buttons. It records in a flag which of its two OK buttons
 * closed it. The constructor or the properties store the caption and message in fields, and only
 * the Load handler copies them onto the window title and the message label, so changing them after
 * the form has loaded shows nothing new. CustomButton1 closes the dialog with Cancel through its
 * DialogResult. CustomButton2 and CustomButton3 both close it with OK, but CustomButton2 clears
 * IsNeedDealTransferChat and CustomButton3 sets it, so a caller tells those two apart only by
 * reading that property after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 自定义对话框
    /// </summary>
    public class CustomMessageBoxForLogOut : System.Windows.Forms.Form
    {
        /// <summary>
        /// Nothing in this class assigns a container here, so it stays null and Dispose falls
        /// through to the base call, which releases the controls added to Controls.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label LabelMsg;
        private System.Windows.Forms.PictureBox ImgWarning;
        private System.Windows.Forms.Button CustomButton1;
        private System.Windows.Forms.Button CustomButton2;
        private System.Windows.Forms.Button CustomButton3;
        /// <summary>
        /// Code never sets this label's text; all of its appearance comes from the resource file.
        /// </summary>
        private System.Windows.Forms.Label LabelCapton;
        /// <summary>
        /// 消息显示信息
        /// </summary>
        private string _MsgTextInfo;
        /// <summary>
        /// 头信息
        /// </summary>
        private string _CaptionTextInfo;
        /// <summary>
        /// 是否需要处理转移的聊天消息。大厅主动关闭时需要在本窗口处理转移的聊天消息。
        /// </summary>
        private Boolean _IsNeedDealTransferChat;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Both conditions matter: components is null here, and on the finalizer path
            // (disposing false) managed members must not be touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        ///<summary>
        ///组件初始化的方法
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomMessageBoxForLogOut));
            this.LabelMsg = new System.Windows.Forms.Label();
            this.ImgWarning = new System.Windows.Forms.PictureBox();
            this.CustomButton1 = new System.Windows.Forms.Button();
            this.CustomButton2 = new System.Windows.Forms.Button();
            this.CustomButton3 = new System.Windows.Forms.Button();
            this.LabelCapton = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ImgWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelMsg
            // 
            this.LabelMsg.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.LabelMsg, "LabelMsg");
            this.LabelMsg.Name = "LabelMsg";
            // 
            // ImgWarning
            // 
            resources.ApplyResources(this.ImgWarning, "ImgWarning");
            this.ImgWarning.Name = "ImgWarning";
            this.ImgWarning.TabStop = false;
            // 
            // CustomButton1
            // 
            resources.ApplyResources(this.CustomButton1, "CustomButton1");
            this.CustomButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CustomButton1.Name = "CustomButton1";
            this.CustomButton1.UseVisualStyleBackColor = true;
            // 
            // CustomButton2
            // 
            resources.ApplyResources(this.CustomButton2, "CustomButton2");
            this.CustomButton2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CustomButton2.Name = "CustomButton2";
            this.CustomButton2.UseVisualStyleBackColor = true;
            this.CustomButton2.Click += new System.EventHandler(this.CustomButton2_Click);
            // 
            // CustomButton3
            // 
            resources.ApplyResources(this.CustomButton3, "CustomButton3");
            this.CustomButton3.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CustomButton3.Name = "CustomButton3";
            this.CustomButton3.UseVisualStyleBackColor = true;
            this.CustomButton3.Click += new System.EventHandler(this.CustomButton3_Click);
            // 
            // LabelCapton
            // 
            this.LabelCapton.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.LabelCapton, "LabelCapton");
            this.LabelCapton.Name = "LabelCapton";
            // 
            // CustomMessageBoxForLogOut
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.LabelCapton);
            this.Controls.Add(this.CustomButton1);
            this.Controls.Add(this.CustomButton3);
            this.Controls.Add(this.CustomButton2);
            this.Controls.Add(this.ImgWarning);
            this.Controls.Add(this.LabelMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomMessageBoxForLogOut";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CustomMessageBoxForLogOut_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ImgWarning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 获取或设置消息显示信息
        /// </summary>
        public string MsgTextInfo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _MsgTextInfo;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The value is only stored. LabelMsg reads it once, in the Load handler, so assign
                // it before the dialog is shown.
                _MsgTextInfo = value;
            }
        }

        /// <summary>
        /// 获取或设置头信息
        /// </summary>
        public string CaptionTextInfo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _CaptionTextInfo;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The value becomes the window title (this.Text) on load, not the text of
                // LabelCapton.
                _CaptionTextInfo = value;
            }
        }

        /// <summary>
        /// 获取是否需要处理转移的聊天消息。大厅主动关闭时需要在本窗口处理转移的聊天消息。
        /// </summary>
        public Boolean IsNeedDealTransferChat
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // This is true only when CustomButton3 closed the dialog. It is false after
                // CustomButton2, after the Cancel button, after closing the window, or if the
                // dialog was never shown, because both constructors start it at false.
                return _IsNeedDealTransferChat;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _IsNeedDealTransferChat = value;
            }
        }

        /// <summary>
        /// 初始化自定义对话框
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomMessageBoxForLogOut()
        {
            try
            {
                this.components = null;
                // Starting the text fields at empty gives the Load handler a non-null value even
                // if the texts are never set.
                this._MsgTextInfo = System.String.Empty;
                this._CaptionTextInfo = System.String.Empty;
                this._IsNeedDealTransferChat = false;

                InitializeComponent();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 初始化自定义对话框, 并初始化消息显示信息和头信息
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomMessageBoxForLogOut(string msgText, string captionText)
        {
            try
            {
                this.components = null;
                this._MsgTextInfo = System.String.Empty;
                this._CaptionTextInfo = System.String.Empty;
                this._IsNeedDealTransferChat = false;

                // The controls are built before the arguments are stored; neither text reaches a
                // control until Load runs.
                InitializeComponent();

                // Each argument is passed through CheckData.Check_String and cast to String, and
                // that result, not the raw argument, is what Load later displays.
                this._MsgTextInfo = (String)CheckData.Check_String(msgText);
                this._CaptionTextInfo = (String)CheckData.Check_String(captionText);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CustomMessageBoxForLogOut_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Both texts are read again through the same check, because the properties may
                // have replaced what the constructor stored.
                this.Text = (String)CheckData.Check_String(this._CaptionTextInfo);
                this.LabelMsg.Text = (String)CheckData.Check_String(this._MsgTextInfo);

                // Focus starts on the button whose DialogResult is Cancel rather than on either OK
                // button.
                this.CustomButton1.Focus();
            }
            catch
            {
            }
        }
        /// <summary>
        /// 窗体中的确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CustomButton2_Click(object sender, System.EventArgs e)
        {
            try
            {
                //业务
                this._IsNeedDealTransferChat = false;

                //公共
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 窗体中的确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CustomButton3_Click(object sender, System.EventArgs e)
        {
            try
            {
                //业务
                this._IsNeedDealTransferChat = true;

                //公共
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch
            {
            }
        }
    }
}
