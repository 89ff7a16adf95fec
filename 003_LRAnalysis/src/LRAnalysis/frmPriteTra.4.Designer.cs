using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Net.HtmlUI;
using Chromium.Remote;
using LRAnalysis.LRData;
using LRAnalysis.Code;

namespace LRAnalysis
{
    public partial class frmPriteTra
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPriteTra));
            this.bgw_analysis = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            bgw_analysis.WorkerSupportsCancellation = true;
            bgw_analysis.DoWork += new DoWorkEventHandler(this.bgw_fluxAnalysis_DoWork);
            bgw_analysis.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgw_fluxAnalysis_RunWorkerCompleted);

            // 
            // Form
            //
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1312, 872);
            this.WindowState = FormWindowState.Maximized;
            this.Padding = new Padding(3, 2, 3, 2);
            this.MinimumSize = new Size(1327, 738);
            this.Name = "frmPriteTra";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.frmPriteTra_Load);
            this.Text = "Analysis";
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));

            this.ResumeLayout(false);
        }


        private BackgroundWorker bgw_analysis;
    }
}
