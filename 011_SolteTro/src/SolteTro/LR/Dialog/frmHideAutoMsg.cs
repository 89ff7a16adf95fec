/*
 * A fixed-size dialog with one check box for the hideautomsg setting: loading copies the stored
 * value into the box, and the first button writes it back, saves the per-site user settings and
 * closes with OK. The cancel button closes with Cancel and saves nothing, because its DialogResult
 * is set at design time and no click handler is attached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.SQLite;
using System.Management;
using Microsoft.Reporting.WinForms;
using SolteTro.LR.Common;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    public partial class HideAutoMsgFrm : Form
    {
        public HideAutoMsgFrm()
        {
            components = null;
            AddToInstanceList(this);
            InitializeComponent();
            // Assigned after InitializeComponent, which sets the form's Font to null, so this font
            // is the one that takes effect.
            this.Font = AppFont.Default;
        }

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HideAutoMsgFrm));
            this.chHideAutoMsg = new System.Windows.Forms.CheckBox();
            this.Button1 = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.lblReport = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.chHideAutoMsg.AccessibleDescription = null;
            this.chHideAutoMsg.AccessibleName = null;
            resources.ApplyResources(this.chHideAutoMsg, "LiveReception-SimpsDB");
            this.chHideAutoMsg.BackgroundImage = null;
            this.chHideAutoMsg.Font = null;
            this.chHideAutoMsg.Name = "LiveReception-SimpsDB";
            this.chHideAutoMsg.UseVisualStyleBackColor = true;
            this.Button1.AccessibleDescription = null;
            this.Button1.AccessibleName = null;
            resources.ApplyResources(this.Button1, "cei6nsdOHhM");
            this.Button1.BackgroundImage = null;
            this.Button1.Font = null;
            this.Button1.Name = "cei6nsdOHhM";
            this.Button1.UseVisualStyleBackColor = true;
            this.Button1.Click += new EventHandler(this.Button1_Click);
            this.btn_Cancel.AccessibleDescription = null;
            this.btn_Cancel.AccessibleName = null;
            resources.ApplyResources(this.btn_Cancel, "bwh2Umtrre");
            this.btn_Cancel.BackgroundImage = null;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Font = null;
            this.btn_Cancel.Name = "bwh2Umtrre";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.lblReport.AccessibleDescription = null;
            this.lblReport.AccessibleName = null;
            resources.ApplyResources(this.lblReport, "LiveReception-SimpsbSs");
            this.lblReport.Font = null;
            this.lblReport.ForeColor = System.Drawing.Color.Blue;
            this.lblReport.Name = "LiveReception-SimpsbSs";
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.lblReport);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.Button1);
            this.Controls.Add(this.chHideAutoMsg);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "$this";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.frmHideAutoMsg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void frmHideAutoMsg_Load(object sender, EventArgs e)
        {
            chHideAutoMsg.Checked = Settings.Default.hideautomsg;
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            Settings.Default.hideautomsg = chHideAutoMsg.Checked;
            // The setting is assigned first so that this save includes the new value.
            PublicData.SaveSiteidUserSets(Settings.Default.websiteid);
            // On a modal form this closes the dialog and returns OK from ShowDialog.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chHideAutoMsg;
        private System.Windows.Forms.Button Button1;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Label lblReport;
    }
}
