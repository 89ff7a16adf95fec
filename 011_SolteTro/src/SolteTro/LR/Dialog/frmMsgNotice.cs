/*
 * Shows a borderless, always-on-top popup in the bottom-right corner of the screen that reports a
 * count of chat or left messages, through one shared instance created on first use. Opacity
 * doubles as the visibility state: 0 means hidden and 1 means shown, so showing and hiding change
 * that value instead of opening or closing the form. ShowMSG places and reveals the popup when it
 * is hidden, and rebuilds the styled text through AppendStyledText only when the count changes.
 * The button raises MsgConfirm and then hides the popup, and pressing the mouse on the form drags
 * it.
 */
using SolteTro.LR.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class MsgNoticeFrm : Form
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool SendMessage(IntPtr hwnd, Int32 wMsg, Int32 wParam, Int32 lParam);
        public const Int32 WM_SYSCOMMAND = 0x112;
        public const Int32 SC_MOVE = 0xF010;
        public const Int32 HTCAPTION = 0x0002;
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetActiveWindow();
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SetActiveWindow(IntPtr hwnd);
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int cmdShow);

        private IContainer components;
        private PictureBox pb;
        private Button button1;
        private Label LMsgTitle;
        private RichTextBox RMsgContext;
        /// <summary>
        /// Backing field for SysMSG, created on first access and reused afterwards, so every caller
        /// shares one popup and its state.
        /// </summary>
        private static MsgNoticeFrm _frmMsgNotice = null;

        private NoticeType mMsgNoticeType;

        /// <summary>
        /// Starts empty; ShowMSG replaces it with the working area of the screen that contains it.
        /// </summary>
        protected Rectangle WorkAreaRectangle;

        public static MsgNoticeFrm SysMSG
        {
            get
            {
                if (_frmMsgNotice == null)
                {
                    _frmMsgNotice = new MsgNoticeFrm();
                }
                return _frmMsgNotice;
            }
        }

        public MsgNoticeFrm()
        {
            this.InitializeComponent();
            this.Font = FontHelper.GetDefaultFont();
            this.TopMost = true;
            // Starting fully transparent is the hidden state that ShowMSG checks before it places
            // and reveals the form.
            this.Opacity = 0.0;
        }

        private void frmMsgNotice_Load(object sender, EventArgs e)
        {
            this.RMsgContext.Text = "";
            this.RMsgContext.SelectionAlignment = HorizontalAlignment.Center;
            this.RMsgContext.HideSelection = true;
        }

        //消息弹出
        public bool ShowMSG(NoticeType type, int count)
        {
            // Ends true only when this call revealed a hidden popup; it stays false on repeat
            // calls or if an exception occurs before the reveal.
            bool flag = false;
            this.mMsgNoticeType = type;
            if (type == NoticeType.LeaveMsg)
            {
                this.button1.Text = "查看留言";
            }
            try
            {
                bool flag2 = this.Opacity == 0.0;
                if (flag2)
                {
                    flag = true;
                    this.Opacity = 1.0;
                    this.WorkAreaRectangle = Screen.GetWorkingArea(this.WorkAreaRectangle);
                    // Anchors the form 17 pixels from the right edge and 1 pixel above the bottom
                    // of the working area; with right 1920, bottom 1040 and a 400x350 form this
                    // gives x=1503, y=689.
                    this.SetBounds(this.WorkAreaRectangle.Right - this.Width - 17, this.WorkAreaRectangle.Bottom - this.Height - 1, this.Width, this.Height);
                    // Command 4 is Win32 SW_SHOWNOACTIVATE, so the popup appears without taking
                    // focus from the active window.
                    ShowWindow(this.Handle, 4);
                }
                // The text is rebuilt only when the count changes, even if the type differs from
                // the last call.
                bool flag7 = this.mLastCount != count;
                if (flag7)
                {
                    this.RMsgContext.Text = "";
                    if (type == NoticeType.Chat)
                    {
                        // Each segment gets its own font and colours, which puts the count in blue
                        // between grey pieces.
                        this.AppendStyledText(new Font(this.Font.FontFamily.Name, 10f), SystemColors.ControlDarkDark, Color.White, "共(", this.RMsgContext);
                        this.AppendStyledText(new Font(this.Font.FontFamily.Name, 10f), Color.Blue, Color.White, count + ")条", this.RMsgContext);
                        this.AppendStyledText(new Font(this.Font.FontFamily.Name, 10f), SystemColors.ControlDarkDark, Color.White, "", this.RMsgContext);
                    }
                    else if (type == NoticeType.LeaveMsg)
                    {
                        this.AppendStyledText(new Font(this.Font.FontFamily.Name, 10f), SystemColors.ControlDarkDark, Color.White, "(新)共(", this.RMsgContext);
                        this.AppendStyledText(new Font(this.Font.FontFamily.Name, 10f), Color.Blue, Color.White, count + ")条", this.RMsgContext);
                        this.AppendStyledText(new Font(this.Font.FontFamily.Name, 10f), SystemColors.ControlDarkDark, Color.White, "", this.RMsgContext);
                    }
                    this.RMsgContext.SelectionAlignment = HorizontalAlignment.Center;
                    this.RMsgContext.HideSelection = true;
                    this.mLastCount = count;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the caller sees only the returned flag.
                MyDeBug.debug("frmMsgNotice++ShowMSG++catch++" + ex.ToString());
            }
            return flag;
        }

        public void HideMsg()
        {
            // Only a fully shown popup is hidden; any other opacity is left unchanged.
            bool flag = this.Opacity == 1.0;
            if (flag)
            {
                this.Opacity = 0.0;
            }
        }

        private void AppendStyledText(Font font, Color foreColor, Color backColor, string text, RichTextBox box)
        {
            // Recording the length before and after the append limits the styling to the new span,
            // and moving the caret to the end afterwards keeps the next append from inheriting
            // this selection.
            int start = box.TextLength;
            box.AppendText(text);
            int end = box.TextLength;
            box.Select(start, end - start);
            box.SelectionColor = foreColor;
            box.SelectionFont = font;
            box.SelectionBackColor = backColor;
            box.Select(end, 0);
            box.ScrollToCaret();
        }

        private void pb_MouseEnter(object sender, EventArgs e)
        {
            this.pb.Image = Properties.Resources.msg_close_hover;
        }

        private void pb_MouseLeave(object sender, EventArgs e)
        {
            this.pb.Image = Properties.Resources.msg_close;
        }

        private void pb_Click(object sender, EventArgs e)
        {
            // Hides by making the form transparent rather than closing it, so the shared instance
            // stays usable.
            this.Opacity = 0.0;
        }

        private void button1_MouseEnter(object sender, EventArgs e)
        {
            this.button1.BackgroundImage = Properties.Resources.msg_btn_hover;
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            this.button1.BackgroundImage = Properties.Resources.msg_btn;
        }

        private void frmMsgNotice_MouseDown(object sender, MouseEventArgs e)
        {
            MsgNoticeFrm.ReleaseCapture();
            // 61458 is SC_MOVE + HTCAPTION (0xF010 + 0x0002), so after mouse capture is released,
            // Windows drags the borderless form as if by its title bar.
            MsgNoticeFrm.SendMessage(this.Handle, WM_SYSCOMMAND, 61458, 0);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (this.MsgConfirm != null)
            {
                // Subscribers run before the popup hides, and they receive null event args.
                this.MsgConfirm(this, null);
            }
            this.Opacity = 0.0;
        }


        public event EventHandler MsgConfirm;


        /// <summary>
        /// The -1 start value differs from any non-negative count, so the first ShowMSG call always
        /// builds the text.
        /// </summary>
        private int mLastCount = -1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Lays out the fixed 400x350 borderless form and wires the hover, click, load and drag
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.pb = new PictureBox();
            this.button1 = new Button();
            this.LMsgTitle = new Label();
            this.RMsgContext = new RichTextBox();
            ((ISupportInitialize)this.pb).BeginInit();
            base.SuspendLayout();
            this.pb.BackColor = Color.Transparent;
            this.pb.Image = Properties.Resources.msg_close;
            this.pb.Location = new Point(371, 8);
            this.pb.Name = "pictureBox1";
            this.pb.Size = new Size(20, 20);
            this.pb.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pb.TabIndex = 0;
            this.pb.TabStop = false;
            this.pb.MouseLeave += this.pb_MouseLeave;
            this.pb.Click += this.pb_Click;
            this.pb.MouseEnter += this.pb_MouseEnter;
            this.button1.AutoSize = true;
            this.button1.BackgroundImage = Properties.Resources.msg_btn;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(90, 287);
            this.button1.Margin = new Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new Size(220, 50);
            this.button1.TabIndex = 2;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.MouseLeave += this.button1_MouseLeave;
            this.button1.Click += this.button1_Click;
            this.button1.MouseEnter += this.button1_MouseEnter;
            this.LMsgTitle.AutoSize = true;
            this.LMsgTitle.BackColor = Color.Transparent;
            this.LMsgTitle.Font = new Font("微软雅黑", 13f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.LMsgTitle.Location = new Point(149, 150);
            this.LMsgTitle.Name = "label1";
            this.LMsgTitle.Size = new Size(102, 22);
            this.LMsgTitle.TabIndex = 3;
            this.LMsgTitle.Text = "系统消息";
            this.RMsgContext.BackColor = Color.White;
            this.RMsgContext.BorderStyle = BorderStyle.None;
            this.RMsgContext.Cursor = Cursors.IBeam;
            this.RMsgContext.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.RMsgContext.ForeColor = SystemColors.ControlDarkDark;
            this.RMsgContext.Location = new Point(49, 186);
            this.RMsgContext.Name = "musgbody";
            this.RMsgContext.ReadOnly = true;
            this.RMsgContext.ScrollBars = RichTextBoxScrollBars.None;
            this.RMsgContext.ShowSelectionMargin = true;
            this.RMsgContext.Size = new Size(303, 95);
            this.RMsgContext.TabIndex = 4;
            this.RMsgContext.Text = "";
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImage = Properties.Resources.msg_notice_bg;
            this.ClientSize = new Size(400, 350);
            this.Controls.Add(this.RMsgContext);
            this.Controls.Add(this.LMsgTitle);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.pb);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmMsgNotice";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "frmMsgNotice";
            this.Load += this.frmMsgNotice_Load;
            this.MouseDown += this.frmMsgNotice_MouseDown;
            ((ISupportInitialize)this.pb).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
