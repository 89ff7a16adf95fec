/*
 * Sets up a main window that stays out of the taskbar and lives in the tray, with a notify icon
 * whose menu has show, pause, list, sync and exit items, each with its own Tag string and all
 * wired to the same handler, plus a 500 ms timer and a 5000 ms timer. ShowFromTray brings the
 * window back to the front. SetMenuState greys out at most one menu item for a state code.
 * RefreshSyncTasks rebuilds the tray icon and tooltip from the user info and the pooled sync task
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Net.HtmlUI;
using EllaTec.Codes.Common;
using EllaTec.Codes.Model.Mod;
using EllaTec.Codes.Pool;

namespace EllaTec
{
    public partial class frmMain : HtmlUIForm
    {

        #region 初始化

        private IContainer components;
        private System.Windows.Forms.Timer tmrCheck;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem tsmiShow;
        private ToolStripMenuItem tsmiPause;
        private ToolStripMenuItem tsmiSystemList;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiSync;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsmiExit;
        private NotifyIcon notifyIcon1;
        private System.Windows.Forms.Timer tmrSync;

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager componentResourceManager =
                new ComponentResourceManager(typeof(frmMain));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiShow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPause = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSystemList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSync = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrCheck = new System.Windows.Forms.Timer(this.components);
            this.tmrSync = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("xvdaTKeorb.Icon")));
            this.notifyIcon1.Text = "模型机器人";
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.enqYypD2k);
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MeM19hK4a);
            this.notifyIcon1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EURzJmvop);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(15, 15);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiShow,
            this.tsmiPause,
            this.tsmiSystemList,
            this.toolStripSeparator1,
            this.tsmiSync,
            this.toolStripSeparator2,
            this.tsmiExit});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(109, 136);
            // 
            // tsmiShow
            // 
            this.tsmiShow.Image = ((System.Drawing.Image)(uyILpx9lKTeAblHe7Xa()));
            this.tsmiShow.Name = "tsmiShow";
            this.tsmiShow.Size = new System.Drawing.Size(108, 24);
            this.tsmiShow.Tag = "show";
            this.tsmiShow.Text = "显示";
            this.tsmiShow.Click += new System.EventHandler(this.YT2s8aUdP);
            // 
            // tsmiPause
            // 
            this.tsmiPause.Image = ((System.Drawing.Image)(fLAVwx9aBfS0f3tN0v5()));
            this.tsmiPause.Name = "tsmiPause";
            this.tsmiPause.Size = new System.Drawing.Size(108, 24);
            this.tsmiPause.Tag = "pause";
            this.tsmiPause.Text = "暂停";
            this.tsmiPause.Click += new System.EventHandler(this.YT2s8aUdP);
            // 
            // tsmiSystemList
            // 
            this.tsmiSystemList.Image = ((System.Drawing.Image)(YsYpAs9e60qLuLkDKaq()));
            this.tsmiSystemList.Name = "tsmiSystemList";
            this.tsmiSystemList.Size = new System.Drawing.Size(108, 24);
            this.tsmiSystemList.Tag = "list";
            this.tsmiSystemList.Text = "系统列表";
            this.tsmiSystemList.Click += new System.EventHandler(this.YT2s8aUdP);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(105, 6);
            // 
            // tsmiSync
            // 
            this.tsmiSync.Image = ((System.Drawing.Image)(XGJ4qq9EB7kqbdFtDsY()));
            this.tsmiSync.Name = "tsmiSync";
            this.tsmiSync.Size = new System.Drawing.Size(108, 24);
            this.tsmiSync.Tag = "sync";
            this.tsmiSync.Text = "同步";
            this.tsmiSync.Click += new System.EventHandler(this.YT2s8aUdP);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(105, 6);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Image = ((System.Drawing.Image)(DyeJ2K9ndR2hsyfYv8e()));
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(108, 24);
            this.tsmiExit.Tag = "exit";
            this.tsmiExit.Text = "退出";
            this.tsmiExit.Click += new System.EventHandler(this.YT2s8aUdP);
            // 
            // tmrCheck
            // 
            this.tmrCheck.Interval = 500;
            this.tmrCheck.Tick += new System.EventHandler(this.fkPXgFC9J);
            // 
            // tmrSync
            // 
            this.tmrSync.Interval = 5000;
            this.tmrSync.Tick += new System.EventHandler(this.En9a4iMJV1);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1195, 592);
            this.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MinimumSize = new System.Drawing.Size(1070, 546);
            this.Name = "frmMain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "模型机器人";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QS5aamDtiC);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Pd1a5Xnl7M);
            this.Load += new System.EventHandler(this.VMhamtpllh);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion 初始化

        #region 私有属性
        private static string cachedValue = null;
        #endregion

        #region 从托盘还原

        /// <summary>
        /// 从托盘还原
        /// </summary>
        private void ShowFromTray()
        {
            // Only a minimized window is switched to maximized; a window in normal state keeps its
            // size and is just brought to the front.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            ImportFromDLL.SetForegroundWindow(wWIGQe9CaFaYU7yJ2gL(
                JhYBhj9tJoYUuUDpVOY()));
            oBDyq79MQJlkaY31aF9(this, true);
        }

        #endregion 从托盘还原

        #region 设置菜单状态

        /// <summary>
        ///  设置菜单状态
        /// </summary>
        private void SetMenuState(int state)
        {
            // All three items are re-enabled first, so moving from one state to another never
            // leaves an earlier item disabled. Any code other than 1, 2 or 3 leaves all three
            // enabled, and sync and exit are never changed here.
            this.tsmiSystemList.Enabled = true;
            this.tsmiPause.Enabled = true;
            this.tsmiShow.Enabled = true;
            if (state == 3)
            {
                this.tsmiShow.Enabled = false;
            }
            else if (state == 2)
            {
                this.tsmiPause.Enabled = false;
            }
            else if (state == 1)
            {
                this.tsmiSystemList.Enabled = false;
            }
        }

        #endregion 设置菜单状态

        #region  任务同步

        /// <summary>
        /// 任务同步
        /// </summary>

        private void RefreshSyncTasks()
        {
            string statusText = null;
            // Any exception leaves the icon and tooltip as they were set before the step that
            // failed.
            try
            {
                // For a user state code other than 1, 2 or 3 the current tray icon is kept.
                if (sE9enY9cvmVTQEnO8rU(AsApplication.UserInfo) == 1)
                {
                    this.notifyIcon1.Icon = (Icon)XC51E39PWyYMwpQ3b8k();
                }
                else if (sE9enY9cvmVTQEnO8rU(AsApplication.UserInfo) == 2)
                {
                    this.notifyIcon1.Icon = (Icon)N6bP1F96nEuobbQlCXl();
                }
                else if (sE9enY9cvmVTQEnO8rU(AsApplication.UserInfo) == 3)
                {
                    this.notifyIcon1.Icon = (Icon)PcMfx2skcvgBAqC688C();
                }
                string tipText = @"";
                List<ModSwtPoolSyncItem> taskList =
                    AsApplication.SwtTaskList.GetList();
                foreach (ModSwtPoolSyncItem task in taskList)
                {
                    statusText = "运行";
                    // Code 1 maps to the list word and 2 to the pause word, while 3 and any other
                    // code fall back to the run word. An empty task list leaves only the heading
                    // text.
                    if (E44BSG9dJpBbGMeuQwH(task) == 1)
                    {
                        statusText = "系统列表";
                    }
                    else if (E44BSG9dJpBbGMeuQwH(task) == 2)
                    {
                        statusText = "暂停";
                    }
                    else if (E44BSG9dJpBbGMeuQwH(task) == 3)
                    {
                        statusText = "运行";
                    }
                    tipText = tipText + string.Format("{0}{1} {2} {3}",
                        prgDM595iqW8CJvYoce(),
                        mKLJBqHIETLMJe9ochJ(task),
                        OTtl9P8FVkNUmNOU0Xt(task),
                        statusText);
                }
                string iconText = "同步任务" + tipText;
                // NotifyIcon.Text throws on text longer than its limit, so the tooltip is cut. For
                // example, a 90-character string keeps only its first 63 characters.
                if (iconText.Length > 63)
                {
                    iconText = iconText.Substring(0, 63);
                }
                this.notifyIcon1.Text = iconText;
            }
            catch
            {
            }
        }

        #endregion  任务同步
    }
}
