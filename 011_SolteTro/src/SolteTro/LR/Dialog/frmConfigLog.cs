/*
 * Shows a log-search dialog whose query runs off the UI thread. The constructor sets the format,
 * upper limit and default values of the two date pickers. When the form is first shown it loads
 * the drop-downs and starts a query. Start copies the filter inputs into fields, clears the grid
 * and disables it, then passes the date range and filter texts to the background worker as one
 * object array.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using SolteTro.LR.DAC;
using SolteTro.LR.Properties;
using SolteTro.LR.DS;
using SolteTro.LR.Shared;

namespace SolteTro.LR.Dialog
{
    public partial class frmConfigLog : Form
    {
        string glheader = string.Empty;
        bool glpaging = false;
        /// <summary>
        /// glSystem and glModule keep the filter values read from the controls in Start; glModule
        /// is filled from txtMessage there.
        /// </summary>
        string glSystem = string.Empty;
        string glModule = string.Empty;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.DateTimePicker dtStart;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.DateTimePicker dtEnd;
        private System.ComponentModel.BackgroundWorker bgwLogData;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel lblStatus;
        private SolteTro.LR.DS.DSLog dsLog;
        private System.Windows.Forms.BindingSource bsLog;
        private System.Windows.Forms.DataGridView dgvLog;
        private System.Windows.Forms.GroupBox grpFilter;
        private System.Windows.Forms.GroupBox grpLog;
        private System.Windows.Forms.ComboBox cmbModule;
        private System.Windows.Forms.Label lblModule;
        private System.Windows.Forms.Label lblSystem;
        private System.Windows.Forms.ComboBox cmbSystem;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLog01;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLog02;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLog03;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLog04;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLog05;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLog06;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLog07;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLog08;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLog09;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLog10;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLog11;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLog12;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLog13;

        public frmConfigLog()
        {
            System.DateTime _now = System.DateTime.Now;

            InitializeComponent();

            this.Icon = Resources.Log;

            #region Set Format Picker
            this.dtStart.Format = DateTimePickerFormat.Custom;
            this.dtEnd.Format = DateTimePickerFormat.Custom;
            this.dtStart.CustomFormat = Common.DateTimeFormat;
            this.dtEnd.CustomFormat = Common.DateTimeFormat;
            this.dtEnd.ImeMode = ImeMode.Off;
            this.dtStart.ImeMode = ImeMode.Off;
            #endregion
            #region Set Value Picker
            // The last moment of the current month is taken as the first of this month plus one
            // month minus one millisecond. For any day in March this gives March 31 at
            // 23:59:59.999, so neither picker can go past the current month.
            dtEnd.MaxDate = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1).AddMonths(1).AddMilliseconds(-1);
            dtStart.MaxDate = dtEnd.MaxDate;
            // The handlers are attached before the values below are set, so setting those values
            // raises ValueChanged.
            dtEnd.ValueChanged += new EventHandler(Picker_ValueChanged);
            dtStart.ValueChanged += new EventHandler(Picker_ValueChanged);
            // The default range covers all of today, from 00:00:00 to 23:59:59, which is always
            // within MaxDate.
            dtStart.Value = new System.DateTime(_now.Year, _now.Month, _now.Day, 0, 0, 0);
            dtEnd.Value = new System.DateTime(_now.Year, _now.Month, _now.Day, 23, 59, 59);
            #endregion
        }

        private void frmConfigLog_Shown(object sender, EventArgs e)
        {
            // ddlLoad runs first, so whatever it puts in cmbSystem is already there when Start
            // reads its text.
            this.ddlLoad();
            this.Start();
        }

        private void Start()
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is busy, so a Start
            // call during a running query does nothing.
            if (!bgwLogData.IsBusy)
            {
                this.glheader = "...";
                this.ClearData();
                this.glSystem = this.cmbSystem.Text.Trim();
                this.glModule = this.txtMessage.Text.Trim();
                this.lblStatus.Text = Language.LOADING;
                this.dgvLog.Enabled = false;
                // The array holds start date, end date, system text and message text, in that
                // order, and the worker must unpack it by that position.
                this.bgwLogData.RunWorkerAsync(new object[] { dtStart.Value, dtEnd.Value, glSystem, glModule });
            }
        }
    }
}
