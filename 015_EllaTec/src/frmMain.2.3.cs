/*
 * Sets up the tray icon, its seven-entry context menu (five items, two separators), two timers and
 * the main window's start-up state, then offers helpers that bring the window back and show the
 * current mode in the tray. Every menu item shares one MenuItem_Click handler.
 * UpdateModeMenuChecks and UpdateTrayIconText use the same number-to-item mapping: 1 means
 * systemSettingMen, 2 means visableInterchatMen and 3 means RefreshMenu.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Net.HtmlUI;
using EllaTec.Codes.Common;
using EllaTec.Codes.Pool;

namespace EllaTec
{
    public partial class frmMain : HtmlUIForm
    {
        /// <summary>
        /// Container that the tray icon, context menu and both timers are created in, so disposing
        /// it releases them together.
        /// </summary>
        private IContainer components;
        private NotifyIcon NotifyIconUser;
        private ContextMenuStrip trayContextMenu;
        private ToolStripMenuItem RefreshMenu;
        private ToolStripMenuItem visableInterchatMen;
        private ToolStripMenuItem systemSettingMen;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem visabledInterchatMen;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem parentMenu;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;

        #region 窗体设计

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
            NotifyIconUser = new NotifyIcon(components);
            trayContextMenu = new ContextMenuStrip(components);
            RefreshMenu = new ToolStripMenuItem();
            visableInterchatMen = new ToolStripMenuItem();
            systemSettingMen = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            visabledInterchatMen = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            parentMenu = new ToolStripMenuItem();
            timer1 = new System.Windows.Forms.Timer(components);
            timer2 = new System.Windows.Forms.Timer(components);
            trayContextMenu.SuspendLayout();
            SuspendLayout();
            // 
            // NotifyIconUser
            // 
            NotifyIconUser.ContextMenuStrip = trayContextMenu;
            NotifyIconUser.Icon = (Icon)resources.GetObject("");
            NotifyIconUser.Text = "";
            NotifyIconUser.Click += NotifyIconUser_Click;
            NotifyIconUser.MouseClick += NotifyIconUser_MouseClick;
            NotifyIconUser.MouseDoubleClick += NotifyIconUser_MouseDoubleClick;
            // 
            // trayContextMenu
            // 
            trayContextMenu.ImageScalingSize = new Size(15, 15);
            trayContextMenu.Items.AddRange(new ToolStripItem[] {
                RefreshMenu,
                visableInterchatMen,
                systemSettingMen,
                toolStripSeparator1,
                visabledInterchatMen,
                toolStripSeparator2,
                parentMenu});
            trayContextMenu.Name = "";
            trayContextMenu.Size = new Size(109, 136);
            // 
            // RefreshMenu
            // 
            RefreshMenu.Image = Properties.Resources.C3;
            RefreshMenu.Name = "";
            RefreshMenu.Size = new Size(108, 24);
            RefreshMenu.Text = "";
            RefreshMenu.ToolTipText = "";
            RefreshMenu.Click += MenuItem_Click;
            // 
            // visableInterchatMen
            // 
            visableInterchatMen.Image = Properties.Resources.C2;
            visableInterchatMen.Name = "";
            visableInterchatMen.Size = new Size(108, 24);
            visableInterchatMen.Text = "";
            visableInterchatMen.ToolTipText = "";
            visableInterchatMen.Click += MenuItem_Click;
            // 
            // systemSettingMen
            // 
            systemSettingMen.Image = Properties.Resources.C1;
            systemSettingMen.Name = "";
            systemSettingMen.Size = new Size(108, 24);
            systemSettingMen.Text = "";
            systemSettingMen.ToolTipText = "";
            systemSettingMen.Click += MenuItem_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "";
            toolStripSeparator1.Size = new Size(105, 6);
            // 
            // visabledInterchatMen
            // 
            visabledInterchatMen.Image = Properties.Resources.C4;
            visabledInterchatMen.Name = "";
            visabledInterchatMen.Size = new Size(108, 24);
            visabledInterchatMen.Text = "";
            visabledInterchatMen.ToolTipText = "";
            visabledInterchatMen.Click += MenuItem_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "";
            toolStripSeparator2.Size = new Size(105, 6);
            // 
            // parentMenu
            // 
            parentMenu.Image = Properties.Resources.C5;
            parentMenu.Name = "";
            parentMenu.Size = new Size(108, 24);
            parentMenu.Text = "";
            parentMenu.ToolTipText = "";
            parentMenu.Click += MenuItem_Click;
            // 
            // timer1
            // 
            timer1.Interval = 500;
            timer1.Tick += timer1_Tick;
            // 
            // timer2
            // 
            timer2.Interval = 5000;
            timer2.Tick += timer2_Tick;
            // 
            // frmMain
            // 
            AutoScaleDimensions = new SizeF(8f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1195, 592);
            Icon = (Icon)resources.GetObject("");
            Margin = new Padding(3, 2, 3, 2);
            MinimumSize = new Size(1070, 546);
            Name = "";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "";
            WindowState = FormWindowState.Maximized;
            FormClosing += frmMain_FormClosing;
            FormClosed += frmMain_FormClosed;
            Load += frmMain_Load;
            trayContextMenu.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region 方法

        /// <summary>
        /// 还原并激活窗口
        /// </summary>
        private void RestoreAndActivateWindow()
        {
            // Only a minimized window is restored, and it returns to Maximized rather than to a
            // normal size.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Maximized;
            }

            ImportFromDLL.SetForegroundWindow(Process.GetCurrentProcess().MainWindowHandle);
            Visible = true;
        }

        /// <summary>
        /// 托盘模式菜单：当前模式不可用
        /// </summary>
        /// <param name="e"></param>
        private void UpdateModeMenuChecks(int e)
        {
            // All three are re-enabled first so the item disabled by an earlier call comes back;
            // e=2 leaves only visableInterchatMen disabled, and a value outside 1–3 disables none.
            systemSettingMen.Enabled = true;
            visableInterchatMen.Enabled = true;
            RefreshMenu.Enabled = true;

            if (e == 3)
            {
                RefreshMenu.Enabled = false;
            }
            else if (e == 2)
            {
                visableInterchatMen.Enabled = false;
            }
            else if (e == 1)
            {
                systemSettingMen.Enabled = false;
            }
        }

        /// <summary>
        /// 托盘图标及文本提示
        /// </summary>
        private void UpdateTrayIconText()
        {
            string modeName = "";

            // Any privilege other than 1–3 keeps the current icon and leaves modeName empty;
            // privilege 3 swaps the icon but takes no menu tooltip.
            if (AsApplication.UserInfo.UserPrivilege == 1)
            {
                NotifyIconUser.Icon = Properties.Resources.logo;
                modeName = systemSettingMen.ToolTipText;
            }
            else if (AsApplication.UserInfo.UserPrivilege == 2)
            {
                NotifyIconUser.Icon = Properties.Resources.logo1;
                modeName = visableInterchatMen.ToolTipText;
            }
            else if (AsApplication.UserInfo.UserPrivilege == 3)
            {
                modeName = "";
                NotifyIconUser.Icon = Properties.Resources.logo2;
            }

            // NotifyIcon throws when Text exceeds its length limit, so long tooltip texts would
            // fail here.
            NotifyIconUser.Text = "" + modeName + "";
        }

        #endregion
    }
}
