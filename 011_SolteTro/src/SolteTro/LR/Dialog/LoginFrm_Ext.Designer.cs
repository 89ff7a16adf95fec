using System.Windows.Forms;

using SolteTro.LR.UserControls;

namespace SolteTro.LR.Dialog
{
    partial class LoginFrm_Ext
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.Button actionButton;
        private System.Windows.Forms.Label statusLabel2;
        private System.Windows.Forms.Button settingsButton;
        private System.Windows.Forms.PictureBox iconPictureBox;
        private System.Windows.Forms.Panel accountPanel;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.LinkLabel settingsLink;
        private System.Windows.Forms.LinkLabel forgotPasswordLink;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Panel contentPanel;
        private QRCodeToLogin qrCodeLogin;
        private System.Windows.Forms.CheckBox autoLoginBox;
        private System.Windows.Forms.ToolStripMenuItem iconMenuItem;
        private System.Windows.Forms.Button confirmButton;
        private System.Windows.Forms.Button websiteButton;
        private System.Windows.Forms.LinkLabel registerLink;
        private System.Windows.Forms.PictureBox weiboIcon;
        private NoBorderButton headerButton;
        private System.Windows.Forms.PictureBox headerPictureBox;
        private ImageCombox accountSelector;
        private System.Windows.Forms.PictureBox bannerPictureBox;
        private System.Windows.Forms.Label footerLabel;
        private LoginTab loginTab;
        private System.Windows.Forms.PictureBox qqIcon;
        private ImageTextBox passwordBox2;
        private NoBorderButton loginButton2;
        private System.Windows.Forms.PictureBox separatorPictureBox;
        private System.Windows.Forms.ContextMenuStrip iconContextMenu;
        private NoBorderButton toggleButton;
        private System.Windows.Forms.Panel captchaPanel;
        private ImageTextBox passwordTextBox;
        private ImageTextBox captchaTextBox;
        private ImageTextBox passwordBox;
        private ImageTextBox userNameBox;
        private System.Windows.Forms.ToolTip hintTips;
        private NoBorderButton captchaButton;
        private NoBorderButton loginButton;
        private NoBorderButton switchButton;
        private System.Windows.Forms.CheckBox rememberPasswordBox;
        private System.Windows.Forms.PictureBox dragSurface;
        private System.Windows.Forms.LinkLabel helpLink;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Panel progressPanel;
        private System.Windows.Forms.Label statusLabel3;
        private System.Windows.Forms.PictureBox wechatIcon;
        private System.Windows.Forms.Label titleLabel;
        private System.ComponentModel.BackgroundWorker loginWorker2;
        private System.ComponentModel.BackgroundWorker loginWorker;
        private System.ComponentModel.BackgroundWorker updateWorker;
        private System.Windows.Forms.Timer loginTimer;
    }
}
