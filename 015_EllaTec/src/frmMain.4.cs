/*
 * Builds the main window's tray icon, its context menu and two timers, and keeps them in step with
 * application state. InitializeComponent wires the five menu items (split by two separators) to
 * one shared click handler and starts nothing itself: the timers tick every 500 ms and 5000 ms
 * once enabled elsewhere. SetMenuStrip toggles three items by mode, RefreshNotice redraws the tray
 * icon and tooltip from the shared task list, and SetMax brings the window back to the front.
 */
using EllaTec.Codes.Common;
using EllaTec.Codes.Model.Mod;
using EllaTec.Codes.Model.Po;
using EllaTec.Codes.Model.Rep;
using EllaTec.Codes.Pojo;
using EllaTec.Codes.Util;
using Chromium;
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Net.Security;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using StreamWriter = System.IO.StreamWriter;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Binder = Microsoft.CSharp.RuntimeBinder.Binder;
using EllaTec.Codes.Util.Helper;
using EllaTec.Codes.Util.DAbstractClass;
using EllaTec.Codes.Util.DMiddlewaresClass;
using EllaTec.Codes.Pool;
using EllaTec.Codes.Executer;
using EllaTec.Codes.Executer.API;
using EllaTec.Codes.Executer.API.Abstract;
using EllaTec.Codes.Util.DataBase;

namespace EllaTec
{
    /// <summary>
    /// 主窗体内容
    /// </summary>
    public partial class frmMain : Net.HtmlUI.HtmlUIForm
	{
        /// <summary>
        /// Layout is suspended on the menu and form while every property and event is assigned,
        /// then resumed without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.NotifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.ContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.tmeOneTime = new System.Windows.Forms.Timer(this.components);
			this.tmeFiveSecond = new System.Windows.Forms.Timer(this.components);
			this.ContextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
		
			this.NotifyIcon1.ContextMenuStrip = this.ContextMenuStrip1;
			this.NotifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject(((string)StringHelper.GetString(19946)))));
			this.NotifyIcon1.Text = ((string)StringHelper.GetString((4080)));
			this.NotifyIcon1.Click += new System.EventHandler(this.NotifyIcon1_Click);
			this.NotifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NotifyIcon1_MouseDoubleClick);
			this.NotifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.NotifyIcon1_MouseClick);
			this.ContextMenuStrip1.ImageScalingSize = new System.Drawing.Size(15, 15);
			this.ContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ToolStripMenuItem1, this.ToolStripMenuItem2, this.ToolStripMenuItem3, this.ToolStripSeparator1, this.ToolStripMenuItem5, this.ToolStripSeparator2, this.ToolStripMenuItem4 });
			this.ContextMenuStrip1.Name = ((string)StringHelper.GetString((19972)));
			this.ContextMenuStrip1.Size = new System.Drawing.Size(101, 126);
			this.ToolStripMenuItem1.Image = global::EllaTec.Properties.Resources.MenuImage1;
			this.ToolStripMenuItem1.Name = ((string)StringHelper.GetString((19996)));
			this.ToolStripMenuItem1.Size = new System.Drawing.Size(100, 22);
			this.ToolStripMenuItem1.Tag = ((string)StringHelper.GetString((20032)));
			this.ToolStripMenuItem1.Text = ((string)StringHelper.GetString((20038)));
			this.ToolStripMenuItem1.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			this.ToolStripMenuItem2.Image = global::EllaTec.Properties.Resources.MenuImage2;
			this.ToolStripMenuItem2.Name = ((string)StringHelper.GetString((20046)));
			this.ToolStripMenuItem2.Size = new System.Drawing.Size(100, 22);
			this.ToolStripMenuItem2.Tag = ((string)StringHelper.GetString((20078)));
			this.ToolStripMenuItem2.Text = ((string)StringHelper.GetString((20084)));
			this.ToolStripMenuItem2.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			this.ToolStripMenuItem3.Image = global::EllaTec.Properties.Resources.MenuImage3;
			this.ToolStripMenuItem3.Name = ((string)StringHelper.GetString((20092)));
			this.ToolStripMenuItem3.Size = new System.Drawing.Size(100, 22);
			this.ToolStripMenuItem3.Tag = ((string)StringHelper.GetString((5554)));
			this.ToolStripMenuItem3.Text = ((string)StringHelper.GetString((20126)));
			this.ToolStripMenuItem3.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			this.ToolStripSeparator1.Name = ((string)StringHelper.GetString((20134)));
			this.ToolStripSeparator1.Size = new System.Drawing.Size(97, 6);
			this.ToolStripMenuItem5.Image = global::EllaTec.Properties.Resources.MenuImage5;
			this.ToolStripMenuItem5.Name = ((string)StringHelper.GetString((20176)));
			this.ToolStripMenuItem5.Size = new System.Drawing.Size(100, 22);
			this.ToolStripMenuItem5.Tag = ((string)StringHelper.GetString((20212)));
			this.ToolStripMenuItem5.Text = ((string)StringHelper.GetString((20218)));
			this.ToolStripMenuItem5.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			this.ToolStripSeparator2.Name = ((string)StringHelper.GetString((20226)));
			this.ToolStripSeparator2.Size = new System.Drawing.Size(97, 6);
			this.ToolStripMenuItem4.Image = global::EllaTec.Properties.Resources.MenuImage4;
			this.ToolStripMenuItem4.Name = ((string)StringHelper.GetString((20268)));
			this.ToolStripMenuItem4.Size = new System.Drawing.Size(100, 22);
			this.ToolStripMenuItem4.Tag = ((string)StringHelper.GetString((20300)));
			this.ToolStripMenuItem4.Text = ((string)StringHelper.GetString((20308)));
			this.ToolStripMenuItem4.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			this.tmeOneTime.Interval = 500;
			this.tmeOneTime.Tick += new System.EventHandler(this.tmeOneTime_Tick);
			this.tmeFiveSecond.Interval = 5000;
			this.tmeFiveSecond.Tick += new System.EventHandler(this.tmeFiveSecond_Tick);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Size = new System.Drawing.Size(896, 474);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject(((string)StringHelper.GetString((4036))))));
			this.Padding = new System.Windows.Forms.Padding(2);
			this.MinimumSize = new System.Drawing.Size(806, 445);
			this.Name = ((string)StringHelper.GetString((20316)));
			this.CaptionBar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = ((string)StringHelper.GetString((4080)));
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
			this.Shown += new System.EventHandler(this.frmMain_Shown);
			this.ContextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// 根据模式设置菜单可用状态
		/// </summary>
		private void SetMenuStrip(int TabIndex)
		{
            // All three items are re-enabled first so only one stays disabled after a mode change;
            // for example TabIndex 2 disables only ToolStripMenuItem2, while any value outside 1
            // to 3 leaves all three enabled.
            this.ToolStripMenuItem3.Enabled = true;
            this.ToolStripMenuItem2.Enabled = true;
            this.ToolStripMenuItem1.Enabled = true;
            if (TabIndex == 3)
            {
                this.ToolStripMenuItem1.Enabled = false;
            }
            else if (TabIndex == 2)
            {
                this.ToolStripMenuItem2.Enabled = false;
            }
            else if (TabIndex == 1)
            {
                this.ToolStripMenuItem3.Enabled = false;
            }
		}
		
		/// <summary>
		/// 刷新通知
		/// </summary>
		private void RefreshNotice()
		{
			try
			{
				// The default icon is set first and replaced only for administrator or developer
				// levels.
				NotifyIcon1.Icon = Common.Util.ResLoadIcon("ico");
				if (AsApplication.UserInfo == (int)EnumUserLevel.管理员用户 || AsApplication.UserInfo == (int)EnumUserLevel.系统内置管理员用户)
				{
					NotifyIcon1.Icon = Common.Util.ResLoadIcon("ico1");
				}
				else if (AsApplication.UserInfo == (int)EnumUserLevel.系统内置开发者用户)
				{
					NotifyIcon1.Icon = Common.Util.ResLoadIcon("ico3");
				}
				string content = "";
				List<ModSwtPoolSyncItem> newSwtPoolList = AsApplication.SwtTaskList.GetList();
				foreach (ModSwtPoolSyncItem item in newSwtPoolList)
				{
					bool QueuedItem = item.TaskType == (int)EnumPoolTaskType.任务队列;
					bool RunningItem = item.TaskType == (int)EnumPoolTaskType.正在运行;
					bool OverItem = item.TaskType == (int)EnumPoolTaskType.已完成;
					bool BackOff = item.TaskType == (int)EnumPoolTaskType.已退出;
					// If TaskType matches none of the four states, the task is labelled "[未知]".
					string temp = "[未知]";
					if (QueuedItem)
					{
						temp = "[队列]";
					}
					if (RunningItem)
					{
						temp = "[启动]";
					}
					if (OverItem)
					{
						temp = "[完成]";
					}
					if (BackOff)
					{
						temp = "[退出]";
					}
					// Each task adds one line of creation time, local URL and state label.
					content = content + Util.TimeStamp2Time(item.CreateTime) + " " + item.LocalUrlString + " " + temp + "\r\n";
				}
				// Any exception is swallowed, so a failed refresh never reaches the caller.
				NotifyIcon1.Text = Common.Util.StrCutLeft(content);
			}
			catch
			{
			}
		}

		/// <summary>
		/// 保持在屏幕上显示
		/// </summary>
		private void SetMax()
		{
			if (base.WindowState == FormWindowState.Minimized)
			{
				// The window is restored to the saved AppSetting state, not always to Normal.
				base.WindowState = AppSetting.cWindowState;
			}
			if (!base.Visible)
			{
				base.Visible = true;
			}
			ImportFromDLL.SetForegroundWindow(base.Handle.ToInt32());
		}
	}
}
