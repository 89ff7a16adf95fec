// Designer part of the sign-in window, which the first commit does not hold: the controls its pieces use (site account,
// operator name, password, code, the two save boxes, the buttons, panels, pictures, progress bar and timer, the
// sign-in worker) laid out plainly, and the handlers the pieces hold wired to them. Texts the resources would give are
// not in the repo (markers).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinControl;

namespace SolteTro.LR.Dialog
{
    public partial class LoginFrm_New
    {
        private IContainer components;
        private Panel contentPanel;
        private Panel loginPanel;
        private ComboBox AccountComboBox;
        private SkinTextBox NameTextBox;
        private SkinTextBox passwordTextBox;
        private SkinTextBox CodeTextBox;
        private CheckBox RememberPasswordCheckBox;
        private CheckBox AutoLoginCheckBox;
        private SkinButton LoginButton;
        private SkinButton RegisterButton;
        private SkinButton cancelButton;
        private SkinButton auxiliaryButton;
        private PictureBox logoPictureBox;
        private PictureBox auxiliaryPictureBox;
        private PictureBox helpPictureBox;
        private ProgressBar LoadProgressBar;
        private Timer RefreshTimer;
        private BackgroundWorker loginWorker;

        private void InitializeComponent()
        {
            components = new Container();
            logoPictureBox = new PictureBox { Name = "logoPictureBox", Location = new Point(0, 0), Size = new Size(330, 70) };
            auxiliaryPictureBox = new PictureBox { Name = "auxiliaryPictureBox", Location = new Point(284, 76), Size = new Size(16, 16) };
            helpPictureBox = new PictureBox { Name = "helpPictureBox", Location = new Point(306, 76), Size = new Size(16, 16) };
            AccountComboBox = new ComboBox { Name = "AccountComboBox", Location = new Point(60, 96), Size = new Size(200, 21) };
            NameTextBox = new SkinTextBox { Name = "NameTextBox", Location = new Point(60, 126), Size = new Size(200, 21), WaterText = "[res:LoginFrm_New.Name]" };
            passwordTextBox = new SkinTextBox { Name = "passwordTextBox", Location = new Point(60, 156), Size = new Size(200, 21), PasswordChar = '*', WaterText = "[res:LoginFrm_New.Password]" };
            CodeTextBox = new SkinTextBox { Name = "CodeTextBox", Location = new Point(60, 186), Size = new Size(200, 21), WaterText = "[res:LoginFrm_New.Code]" };
            RememberPasswordCheckBox = new CheckBox { Name = "RememberPasswordCheckBox", Location = new Point(60, 214), Size = new Size(100, 20), Text = "[res:LoginFrm_New.SavePassword]" };
            AutoLoginCheckBox = new CheckBox { Name = "AutoLoginCheckBox", Location = new Point(166, 214), Size = new Size(100, 20), Text = "[res:LoginFrm_New.AutoLogin]" };
            LoginButton = new SkinButton { Name = "LoginButton", Location = new Point(60, 244), Size = new Size(95, 30), Text = "登录" };
            cancelButton = new SkinButton { Name = "cancelButton", Location = new Point(165, 244), Size = new Size(95, 30), Text = "[res:LoginFrm_New.Cancel]" };
            RegisterButton = new SkinButton { Name = "RegisterButton", Location = new Point(266, 95), Size = new Size(56, 23), Text = "[res:LoginFrm_New.Register]" };
            auxiliaryButton = new SkinButton { Name = "auxiliaryButton", Location = new Point(266, 125), Size = new Size(56, 23), Text = "[res:LoginFrm_New.Settings]" };
            LoadProgressBar = new ProgressBar { Name = "LoadProgressBar", Location = new Point(0, 284), Size = new Size(330, 8) };
            loginPanel = new Panel { Name = "loginPanel", Location = new Point(0, 70), Size = new Size(330, 212) };
            contentPanel = new Panel { Name = "contentPanel", Location = new Point(0, 70), Size = new Size(330, 212), Visible = false };
            RefreshTimer = new Timer(components) { Interval = 200 };
            loginWorker = new BackgroundWorker { WorkerSupportsCancellation = true };

            AccountComboBox.SelectedIndexChanged += skinComboBox1_SelectedIndexChanged;
            NameTextBox.Validating += ResetTextBox;
            LoginButton.Click += OnLoginClick;
            cancelButton.Click += OnLoginCheck;
            auxiliaryButton.Click += OpenUserSettings;
            helpPictureBox.Click += OnLinkClicked;
            RefreshTimer.Tick += OnRefreshTimerTick;
            loginWorker.DoWork += LoadLoginData;
            loginWorker.RunWorkerCompleted += OnLoginCompleted;

            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(330, 292);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "LoginFrm_New";
            AcceptButton = LoginButton;
            // The first control added lies on top: the fields and buttons above the two panels behind them.
            Controls.AddRange(new Control[] { AccountComboBox, NameTextBox, passwordTextBox, CodeTextBox, RememberPasswordCheckBox,
                AutoLoginCheckBox, LoginButton, cancelButton, RegisterButton, auxiliaryButton, auxiliaryPictureBox, helpPictureBox,
                LoadProgressBar, logoPictureBox, contentPanel, loginPanel });
            Load += LoginFrm_New_Load;
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
