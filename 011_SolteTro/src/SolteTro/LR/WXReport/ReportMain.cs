/*
 * Shows local ReportViewer reports of chat and follower statistics for one account chosen in
 * comboBox1, over the range set by two date pickers. The form stores itself in
 * SyncWeiXinHistoryManage.ReportMain. RefreshSession decides whether that shared manager must sync
 * again; if so, it hands over the account and range and calls OpenSync. Otherwise it reloads the
 * data of the report currently shown. DownLoadProgress and DownLoadComplete show sync progress and
 * reload the report once the sync is done. Drillthrough events fill sub-reports by matching their
 * path, and LoadDataSource rebuilds the shown report from its first data source name, with the
 * pickers and combo boxes as shared state throughout.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using SolteTro.LR;
using WeiXin.Config.ConfigModel;
using WeiXin.Config;
using WeiXin.Models;
using WeiXin;
using WeiXin.Common;

namespace SolteTro.LR.WXReport
{
    /// <summary>
    /// Every data query reads the account from comboBox1 and the range from the two pickers at call
    /// time. Any branch that moves the pickers therefore changes what later totals and reloads
    /// return.
    /// </summary>
    public class ReportMain : Form
    {
        /// <summary>
        /// Month of the start picker when the last sync was started; RefreshSession compares it
        /// with the picker to decide whether to sync again. It starts at 0, which matches no month,
        /// so the first RefreshSession asks for a sync unless the worker is busy.
        /// </summary>
        private int currentMonth = 0;

        /// <summary>
        /// Month of the end picker when the last sync was started, checked in RefreshSession the
        /// same way as currentMonth.
        /// </summary>
        private int _timerMonth = 0;

        private string _indexTabelName = string.Empty;

        private string _indexParamsName = string.Empty;

        private string _userName = string.Empty;

        /// <summary>
        /// Set from the selected comboBox1 item in comboBox1_SelectedIndexChanged, then passed to
        /// the sync manager and used by LoadGroups. It is empty for the blank or placeholder entry.
        /// </summary>
        public string CurrentWeiXinCode = string.Empty;

        /// <summary>
        /// Name of the selected account, set alongside CurrentWeiXinCode and handed to the sync
        /// manager.
        /// </summary>
        public string CurrentWeiXinName = string.Empty;

        public string CurrentPhoneNumber = string.Empty;

        private string phoneNumberStr = string.Empty;

        private Dictionary<string, string> dataSource = new Dictionary<string, string>();

        private Dictionary<string, string> dataSource2 = new Dictionary<string, string>();

        //查询参数
        private List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>();

        private string whereStr = "";

        DateTime qStartTime = DateTime.Now;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shows the active report; the name of its first data source tells RefreshSession,
        /// DownLoadComplete and comboBox2_SelectedIndexChanged which report is on screen.
        /// </summary>
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;

        private System.Windows.Forms.StatusStrip statusStrip1;

        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;

        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.Button chatKindButton;

        private System.Windows.Forms.DateTimePicker dateTimePicker1;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Button backButton;

        private System.Windows.Forms.DateTimePicker dateTimePicker2;

        private System.Windows.Forms.Button queryButton;

        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.ComboBox comboBox1;

        private System.Windows.Forms.ComboBox comboBox2;

        /// <summary>
        /// Sets up the window, picker ranges and account list, then either starts a refresh or,
        /// when a sync is already running, only shows a waiting status.
        /// </summary>
        public ReportMain()
        {
            // Must run first, because every line below sets properties on controls that
            // InitializeComponent creates.
            InitializeComponent();
            this.Font = (System.Drawing.Font)hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Qh8EjJb9nPX();
            this.Icon = cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.online;
            this.Text = cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.FFfEtJMIkna() + GetText(0) + SolteTro.LR.Properties.Settings.Default.websiteid + GetText(6);
            this.WindowState = FormWindowState.Maximized;
            // Stays disabled until a drillthrough opens a sub-report, and goes back to disabled
            // once backButton_Click returns to the top-level report.
            backButton.Enabled = false;

            DateTime dtmNow = DateTime.Now;
            // Default range is today from 00:00:00.001 up to now; at 14:30 the pickers show
            // 00:00:00.001 and 14:30.
            dateTimePicker1.Value = new DateTime(dtmNow.Year, dtmNow.Month, dtmNow.Day, 0, 0, 0, 1);
            dateTimePicker2.Value = dtmNow;
            // Last millisecond of the current month: the first of this month, plus one month,
            // minus 1 ms. During March this gives March 31 23:59:59.999, so neither picker can go
            // past the current month.
            DateTime maxDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddMilliseconds(-1);
            dateTimePicker2.MaxDate = maxDate;
            dateTimePicker1.MaxDate = maxDate;

            WeiXinGlobal[] weiXinGlobals = new WeiXinGlobal[1];
            List<WeiXinGlobal> glist = WeiXin.Common.SiteManager.GetWeiXinGloabls();
            // With no accounts, one placeholder entry with an empty code keeps the combo box from
            // being empty.
            if (glist == null || glist.Count <= 0)
            {
                weiXinGlobals[0] = new WeiXinGlobal();
                weiXinGlobals[0].WeiXinCode = "";
                weiXinGlobals[0].WeiXinName = "没有公众号";
            }
            else if (glist.Count == 1)
            {//只有一个公众号则直接使用这个公众号，不用再次选择了。
                // With exactly one account, the array holds only it, so the combo box has no blank
                // entry to choose.
                weiXinGlobals = new WeiXinGlobal[1];
                glist.CopyTo(0, weiXinGlobals, 0, glist.Count);
            }
            else
            {
                // With several accounts, a blank entry with an empty code takes index 0 and the
                // accounts move up by one; three accounts give an array of four.
                weiXinGlobals = new WeiXinGlobal[glist.Count + 1];
                glist.CopyTo(0, weiXinGlobals, 1, glist.Count);
                weiXinGlobals[0] = new WeiXinGlobal();
                weiXinGlobals[0].WeiXinCode = "";
                weiXinGlobals[0].WeiXinName = "";
            }
            comboBox1.DisplayMember = GetText(52);
            comboBox1.ValueMember = GetText(76);
            // DisplayMember and ValueMember are set before DataSource so the binding uses them
            // from the start.
            comboBox1.DataSource = weiXinGlobals;

            WeiXin.Common.WeiXinAPI.SyncWeiXinHistoryManage.ReportMain = this;
            // Input stays locked until a refresh finishes; the non-sync path of RefreshSession or
            // DownLoadComplete enables these again.
            panel1.Enabled = false;
            reportViewer1.Enabled = false;

            // A sync already in progress is not restarted; the form only shows the waiting status
            // until that sync finishes.
            if (!WeiXin.Common.WeiXinAPI.SyncWeiXinHistoryManage.SyncWeiXinHistoryMessageWorker.IsBusy)
            {
                RefreshSession();
            }
            else
            {
                toolStripProgressBar1.Visible = true;
                toolStripStatusLabel1.Visible = true;
                toolStripStatusLabel1.Text = GetText(100);
            }
        }

        /// <summary>
        /// Every caption, report path, data source name and parameter name in this form comes
        /// through this lookup, so equal indices always yield equal strings. For example, the data
        /// source name matched in LoadDataSource is the same string that the drillthrough branch
        /// registered.
        /// </summary>
        private static string GetText(int index)
        {
            return (string)TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(index);
        }

        /// <summary>
        /// Passed to string.Format with the range start and end as its two arguments, by
        /// SetTitleParameters, DateRangeParameter and the daily-report code.
        /// </summary>
        private static string DateRangeFormat
        {
            get { return (string)pH1kTiw9YcSItQ0UIv.QA46DP0I4WgBcC5SQg.ybZ8tNo7At(); }
        }

        #region 刷新报表数据

        /// <summary>
        /// 刷新Session操作
        /// </summary>
        public void RefreshSession()
        {
            // Status and progress bar stay visible on the sync path, and are hidden only when the
            // report is reloaded directly.
            toolStripStatusLabel1.Text = GetText(134);
            toolStripProgressBar1.Visible = true;
            toolStripStatusLabel1.Visible = true;

            bool isChanged = false;

            // Registration is repeated on every call, so the manager always refers to this form
            // even if another form replaced it since construction.
            WeiXin.Common.WeiXinAPI.SyncWeiXinHistoryManage.ReportMain = this;

            // Once the manager's SyncTime is earlier than now, a new sync is due regardless of the
            // selected months.
            if (WeiXin.Common.WeiXinAPI.SyncWeiXinHistoryManage.SyncTime < DateTime.Now)
            {
                isChanged = true;
            }

            //判断日期是否发生修改，如果发生日期修改，需要重新加载<刷新session触发>
            if (currentMonth != dateTimePicker1.Value.Month)
            {
                isChanged = true;
            }

            // A change of the end picker's month also forces a sync, as the start month does
            // above.
            if (_timerMonth != dateTimePicker2.Value.Month)
            {
                isChanged = true;
            }

            // On the sync path the method returns without reloading, and leaves panel1 and the
            // viewer in whatever state they already had; DownLoadComplete is the method that
            // reloads the report and enables them.
            if (isChanged)
            {
                // When busy, the months are not recorded, so the next call sees the same change
                // and tries again.
                if (WeiXin.Common.WeiXinAPI.SyncWeiXinHistoryManage.SyncWeiXinHistoryMessageWorker.IsBusy)
                {
                    toolStripStatusLabel1.Text = GetText(100);
                    return;
                }

                //重新获取数据
                WeiXin.Common.WeiXinAPI.SyncWeiXinHistoryManage.WeiXinCode = CurrentWeiXinCode;
                WeiXin.Common.WeiXinAPI.SyncWeiXinHistoryManage.WeiXinName = CurrentWeiXinName;
                WeiXin.Common.WeiXinAPI.SyncWeiXinHistoryManage.CurrentStartTime = dateTimePicker1.Value;
                WeiXin.Common.WeiXinAPI.SyncWeiXinHistoryManage.CurrentEndTime = dateTimePicker2.Value;
                // Months are stored only when a sync is started. A later call with the same months
                // and an unexpired SyncTime skips straight to the reload below.
                currentMonth = dateTimePicker1.Value.Month; //记录当前查询的月份
                _timerMonth = dateTimePicker2.Value.Month;
                WeiXin.Common.WeiXinAPI.SyncWeiXinHistoryManage.OpenSync();
                return;
            }

            toolStripStatusLabel1.Visible = false;
            toolStripProgressBar1.Visible = false;

            // A report that has data is reloaded by its first data source name. Clearing first
            // keeps LoadDataSource from adding a second source under the same name. A report
            // without data sources only gets its title parameters.
            if (reportViewer1.LocalReport.DataSources != null && reportViewer1.LocalReport.DataSources.Count > 0)
            {
                string tempRepeortPath = reportViewer1.LocalReport.DataSources[0].Name;
                reportViewer1.LocalReport.DataSources.Clear();
                LoadDataSource(tempRepeortPath);
                // Set after LoadDataSource because the daily branch there moves the pickers to
                // month bounds, and the shown range must match the loaded data.
                reportViewer1.LocalReport.SetParameters(new ReportParameter[] { DateRangeParameter() });
                reportViewer1.RefreshReport();
            }
            else
            {
                SetTitleParameters();
                reportViewer1.RefreshReport();
            }

            // Reached only when no sync was started, so the form is usable again right away.
            panel1.Enabled = true;
            reportViewer1.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region 报表参数

        /// <summary>
        /// 报表名称及查询时间参数
        /// </summary>
        private void SetTitleParameters()
        {
            // Title parameter takes the report's own display name.
            ReportParameter Parameter = new ReportParameter(GetText(192), reportViewer1.LocalReport.DisplayName);
            // Both ends are formatted with the longtime kind of CheckData.DateTime_ToString,
            // unlike DateRangeParameter, which uses DateTime.ToString.
            ReportParameter Parameter1 = new ReportParameter(GetText(214), string.Format(DateRangeFormat, CheckData.DateTime_ToString(dateTimePicker1.Value, CheckData.DateTimeFormatKind.longtime), CheckData.DateTime_ToString(dateTimePicker2.Value, CheckData.DateTimeFormatKind.longtime)));
            reportViewer1.LocalReport.SetParameters(new ReportParameter[] { Parameter, Parameter1 });
        }

        /// <summary>
        /// 查询时间参数
        /// </summary>
        private ReportParameter DateRangeParameter()
        {
            // Uses each picker's DateTime.ToString, so the text follows the current culture's
            // default format.
            return new ReportParameter(GetText(168), string.Format(DateRangeFormat, dateTimePicker1.Value.ToString(), dateTimePicker2.Value.ToString()));
        }

        /// <summary>
        /// 客户对话总数参数
        /// </summary>
        private ReportParameter ClientTotalParameter()
        {
            // Counts for the account held in comboBox1.SelectedValue over the picker range; the
            // count is passed to the report as text.
            int total = ReportData._DialogueClintTotal(comboBox1.SelectedValue.ToString(), dateTimePicker1.Value, dateTimePicker2.Value);
            return new ReportParameter(GetText(784), total.ToString());
        }

        /// <summary>
        /// 对话总数参数
        /// </summary>
        private ReportParameter DialogueTotalParameter()
        {
            // Same range and account as ClientTotalParameter, but from the _DialogueTotal query.
            int total = ReportData._DialogueTotal(comboBox1.SelectedValue.ToString(), dateTimePicker1.Value, dateTimePicker2.Value);
            return new ReportParameter(GetText(816), total.ToString());
        }

        #endregion

        private void ReportMain_Load(object sender, EventArgs e)
        {
        }

        #region 子报表
        /// <summary>
        /// 打开子报表时加载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void reportViewer1_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            // The wait cursor stays until the end of the handler; the daily branch resets it
            // itself after loading.
            toolStripProgressBar1.Visible = false;
            toolStripStatusLabel1.Visible = false;
            this.Cursor = Cursors.WaitCursor;

            ReportDaySqlite daySqlite = null;
            string reportPath = e.ReportPath;
            LocalReport report;

            // A null path loads nothing, but execution still falls through and enables backButton
            // below.
            if (reportPath == null)
            {
            }
            else if (reportPath == GetText(230))
            {
                // Each branch casts e.Report to LocalReport, adds one data source under the name
                // the sub-report expects, and then sets its parameters.
                report = e.Report as LocalReport;
                report.DataSources.Add(new ReportDataSource(GetText(690), ReportData.InitialCustomerService(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
                // Dialogue reports get the range plus both totals, which are computed from the
                // current pickers.
                report.SetParameters(new ReportParameter[] { DateRangeParameter(), ClientTotalParameter(), DialogueTotalParameter() });
            }
            else if (reportPath == GetText(278))
            {
                report = e.Report as LocalReport;
                report.DataSources.Add(new ReportDataSource(GetText(846), ReportData.MonthlyStatisticalDialogue(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
                report.SetParameters(new ReportParameter[] { DateRangeParameter(), ClientTotalParameter(), DialogueTotalParameter() });
            }
            else if (reportPath == GetText(334))
            {
                // If a form with that name is already open, it is brought forward and the handler
                // returns without adding data or enabling backButton.
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].Name == GetText(948))
                    {
                        daySqlite = Application.OpenForms[i] as ReportDaySqlite;
                        daySqlite.BringToFront();
                        daySqlite.Focus();
                        daySqlite.Activate();
                        return;
                    }
                }

                // The dialog opens modally from the start picker to now; any result other than OK
                // cancels the drillthrough.
                daySqlite = new ReportDaySqlite(dateTimePicker1.Value, DateTime.Now);
                if (daySqlite.ShowDialog() != DialogResult.OK)
                {
                    e.Cancel = true;
                }
                else
                {
                    this.Cursor = Cursors.WaitCursor;
                    DateTime selectedTime = daySqlite.dateTimePicker2.Value;
                    // Range is the whole month of the date chosen in the dialog: from the 1st at
                    // 00:00:00.001 to 2 ms before the next month starts, which is the last day at
                    // 23:59:59.999. A February date in a non-leap year gives Feb 1 to Feb 28
                    // 23:59:59.999.
                    DateTime monthStart = new DateTime(selectedTime.Year, selectedTime.Month, 1, 0, 0, 0, 1);
                    DateTime monthEnd = monthStart.AddMonths(1).AddMilliseconds(-2);
                    // For the current month the end is capped at now, which also keeps it within
                    // the pickers' MaxDate.
                    if (monthEnd > DateTime.Now)
                    {
                        monthEnd = DateTime.Now;
                    }
                    // The pickers are moved to the month so the totals below and later reloads use
                    // the same range as the data.
                    dateTimePicker1.Value = monthStart;
                    dateTimePicker2.Value = monthEnd;

                    report = e.Report as LocalReport;
                    report.DataSources.Add(new ReportDataSource(GetText(970), ReportData.DailyStatisticalDialogue(comboBox1.SelectedValue.ToString(), monthStart, monthEnd)));
                    // The date text here is formatted from monthStart and monthEnd directly, not
                    // read back from the pickers.
                    ReportParameter dateParameter = new ReportParameter(GetText(168), string.Format(DateRangeFormat, monthStart, monthEnd));
                    report.SetParameters(new ReportParameter[] { dateParameter, ClientTotalParameter(), DialogueTotalParameter() });
                    this.Cursor = Cursors.Default;
                }
            }
            else if (reportPath == GetText(386))
            {
                report = e.Report as LocalReport;
                report.DataSources.Add(new ReportDataSource(GetText(1068), ReportData.TimeStatisticalDialogue(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
                report.SetParameters(new ReportParameter[] { DateRangeParameter(), ClientTotalParameter(), DialogueTotalParameter() });
            }
            else if (reportPath == GetText(436))
            {
                report = e.Report as LocalReport;
                report.DataSources.Add(new ReportDataSource(GetText(1164), ReportData.PublicConcernFans(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
                // Follower and news reports take only the range parameter, without totals.
                report.SetParameters(new ReportParameter[] { DateRangeParameter() });
            }
            else if (reportPath == GetText(474))
            {
                report = e.Report as LocalReport;
                report.DataSources.Add(new ReportDataSource(GetText(1232), ReportData.FansSource(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
                report.SetParameters(new ReportParameter[] { DateRangeParameter() });
            }
            else if (reportPath == GetText(498))
            {
                report = e.Report as LocalReport;
                report.DataSources.Add(new ReportDataSource(GetText(1286), ReportData.FansSourcePlace(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
                report.SetParameters(new ReportParameter[] { DateRangeParameter() });
            }
            else if (reportPath == GetText(532))
            {
                report = e.Report as LocalReport;
                report.DataSources.Add(new ReportDataSource(GetText(1350), ReportData.NewsBrowseAndShare(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
                report.SetParameters(new ReportParameter[] { DateRangeParameter() });
            }
            else if (reportPath == GetText(572))
            {
                report = e.Report as LocalReport;
                // The account code and key come from parameter values the sub-report already
                // carries, not from comboBox1.
                ReportParameterInfoCollection parameters = report.GetParameters();
                ReportParameterInfo keyInfo = parameters[GetText(1418)];
                ReportParameterInfo codeInfo = parameters[GetText(1434)];
                // Both parameters must exist and hold a value, and the key must be non-empty;
                // otherwise the drillthrough is cancelled.
                if (keyInfo == null || keyInfo.Values.Count == 0 || codeInfo == null || codeInfo.Values.Count == 0)
                {
                    e.Cancel = true;
                    return;
                }
                string keyValue = keyInfo.Values[0];
                string weiXinCode = codeInfo.Values[0];
                if (string.IsNullOrEmpty(keyValue))
                {
                    e.Cancel = true;
                    return;
                }
                report.DataSources.Add(new ReportDataSource(GetText(1458), ReportData.BrowseUser(weiXinCode, keyValue, Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
                report.SetParameters(new ReportParameter[] { DateRangeParameter() });
                // comboBox1 is set to the account in the report and locked together with
                // queryButton. backButton_Click unlocks them, so a query cannot change the account
                // under an open detail report.
                comboBox1.SelectedValue = weiXinCode;
                comboBox1.Enabled = false;
                queryButton.Enabled = false;
            }
            else if (reportPath == GetText(596))
            {
                report = e.Report as LocalReport;
                ReportParameterInfoCollection parameters = report.GetParameters();
                ReportParameterInfo keyInfo = parameters[GetText(1418)];
                ReportParameterInfo codeInfo = parameters[GetText(1434)];
                // Unlike the branch above, only the key parameter is checked for presence before
                // its value is read.
                if (keyInfo == null || keyInfo.Values.Count == 0)
                {
                    e.Cancel = true;
                    return;
                }
                string keyValue = keyInfo.Values[0];
                string weiXinCode = codeInfo.Values[0];
                if (string.IsNullOrEmpty(keyValue))
                {
                    e.Cancel = true;
                    return;
                }
                report.DataSources.Add(new ReportDataSource(GetText(1510), ReportData.ShareUser(weiXinCode, keyValue, Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
                report.SetParameters(new ReportParameter[] { DateRangeParameter() });
                comboBox1.SelectedValue = weiXinCode;
                comboBox1.Enabled = false;
                queryButton.Enabled = false;
            }
            else if (reportPath == GetText(618))
            {
                report = e.Report as LocalReport;
                report.DataSources.Add(new ReportDataSource(GetText(1560), ReportData.QueryNews(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
                report.SetParameters(new ReportParameter[] { DateRangeParameter() });
            }
            else if (reportPath == GetText(648))
            {
                report = e.Report as LocalReport;
                ReportParameterInfoCollection parameters = report.GetParameters();
                ReportParameterInfo keyInfo = parameters[GetText(1418)];
                ReportParameterInfo codeInfo = parameters[GetText(1434)];
                if (keyInfo == null || keyInfo.Values.Count == 0)
                {
                    e.Cancel = true;
                    return;
                }
                string keyValue = keyInfo.Values[0];
                string weiXinCode = codeInfo.Values[0];
                if (string.IsNullOrEmpty(keyValue))
                {
                    e.Cancel = true;
                    return;
                }
                // The first load passes a fixed text from GetText(1670) as the group argument.
                // Picking a group in comboBox2 later reloads this data through
                // comboBox2_SelectedIndexChanged.
                report.DataSources.Add(new ReportDataSource(GetText(1600), ReportData.ShareRelationDetail(weiXinCode, keyValue, GetText(1670), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
                ReportParameter dateParameter = DateRangeParameter();
                // Group parameter joins a fixed prefix with the first value of the same-named
                // parameter already set on the sub-report.
                ReportParameter groupParameter = new ReportParameter(GetText(1678), GetText(1698) + parameters[GetText(1678)].Values[0]);
                report.SetParameters(new ReportParameter[] { dateParameter, groupParameter });
                comboBox1.SelectedValue = weiXinCode;
                comboBox1.Enabled = false;
                queryButton.Enabled = false;
                // The group selector is shown only for this report; backButton_Click hides it
                // again.
                comboBox2.Visible = true;
            }

            // Every branch that did not return early ends here, which allows going back to the
            // previous report.
            backButton.Enabled = true;
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region "refresh report data"
        /// <summary>
        /// 同步报表数据
        /// </summary>
        /// <returns></returns>
        public void RefereshReportData()
        {
            // Shows a status, locks input and resets the bar to 0 before RefreshSession decides
            // between a sync and a direct reload.
            toolStripStatusLabel1.Text = (string)KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.yHySemj2Ygv();
            panel1.Enabled = false;
            reportViewer1.Enabled = false;
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Visible = true;

            RefreshSession();
        }
        #endregion

        #region "back click event"
        /// <summary>
        /// 返回上一级报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backButton_Click(object sender, EventArgs e)
        {
            // PerformBack returns the viewer to the previous report in the drillthrough chain.
            reportViewer1.PerformBack();

            // Only on reaching the top-level embedded report are the title parameters reapplied
            // and backButton disabled; deeper levels keep it enabled.
            if (reportViewer1.LocalReport.ReportEmbeddedResource == "LR.Report.dgvAreaMap.rdlc")
            {
                SetTitleParameters();
                reportViewer1.RefreshReport();
                backButton.Enabled = false;
            }

            comboBox1.Enabled = true;
            queryButton.Enabled = true;
            // Resets the account to the first entry, which is the blank entry or the only account,
            // and through SelectedIndexChanged also reloads the groups.
            comboBox1.SelectedIndex = 0;
            comboBox2.Visible = false;
        }
        #endregion

        private void queryButton_Click(object sender, EventArgs e)
        {

            RefereshReportData();
        }

        #region "combo box selected changed event"
        /// <summary>
        /// 公众号选择改变后重新加载分组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            //获得当前新选择的WeiXinGlobal企业号信息
            WeiXinGlobal w = comboBox1.SelectedItem as WeiXinGlobal;
            // Only a WeiXinGlobal item updates the current account; otherwise the previous code
            // and name stay, but the groups are reloaded anyway.
            if (w != null)
            {
                CurrentWeiXinCode = w.WeiXinCode;
                CurrentWeiXinName = w.WeiXinName;
            }
            LoadGroups();
        }
        #endregion

        private void chatKindButton_Click(object sender, EventArgs e)
        {
            SolteTro.LR.Dialog.frmChatKind chatKind = new SolteTro.LR.Dialog.frmChatKind();
            // Cancelling the dialog changes nothing.
            if (chatKind.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The query is rerun only while queryButton is enabled, so it does not run while a
            // detail report has locked it.
            if (queryButton.Enabled)
            {
                queryButton.PerformClick();
            }
        }

        #region 同步进度
        /// <summary>
        /// 显示同步进度
        /// </summary>
        /// <param name="Progress"></param>
        /// <param name="Status"></param>
        public void DownLoadProgress(int Progress, string Status)
        {
            // Returns at once if the progress bar field is null.
            if (toolStripProgressBar1 == null)
            {
                return;
            }
            // Any exception while updating the controls is swallowed, so progress reporting never
            // throws to its caller.
            try
            {
                // The filter panel is locked while progress is reported; DownLoadComplete or the
                // reload path of RefreshSession enables it again.
                panel1.Enabled = false;
                toolStripStatusLabel1.Visible = true;
                // Zero or negative values hide the bar, and values above 100 are clamped: 130
                // shows as 100, 45 as 45.
                if (Progress <= 0)
                {
                    toolStripProgressBar1.Visible = false;
                }
                else
                {
                    toolStripProgressBar1.Visible = true;
                    toolStripProgressBar1.Value = Progress > 100 ? 100 : Progress;
                }
                // A null or empty status keeps the previous text.
                if (!string.IsNullOrEmpty(Status))
                {
                    toolStripStatusLabel1.Text = Status;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 同步完成后刷新报表
        /// </summary>
        public void DownLoadComplete()
        {
            // Reloads the same way as RefreshSession when a report with data is shown.
            if (reportViewer1.LocalReport.DataSources.Count != 0)
            {
                string tempRepeortPath = reportViewer1.LocalReport.DataSources[0].Name;
                reportViewer1.LocalReport.DataSources.Clear();
                LoadDataSource(tempRepeortPath);
                reportViewer1.LocalReport.SetParameters(new ReportParameter[] { DateRangeParameter() });
            }
            else
            {
                // With no data source, the viewer is reset to the top-level embedded report and
                // only its title parameters are set.
                reportViewer1.Reset();
                reportViewer1.LocalReport.ReportEmbeddedResource = "LR.Report.dgvAreaMap.rdlc";
                SetTitleParameters();
            }

            // All input is enabled again, and the viewer refreshes once, after the data and
            // parameters are in place.
            comboBox1.Enabled = true;
            panel1.Enabled = true;
            reportViewer1.Enabled = true;
            toolStripStatusLabel1.Text = GetText(1792);
            toolStripProgressBar1.Visible = false;
            reportViewer1.RefreshReport();
        }
        #endregion

        #region 重新加载报表数据源
        /// <summary>
        /// 按数据源名称重新加载报表数据
        /// </summary>
        /// <param name="dataSourceName"></param>
        private void LoadDataSource(string dataSourceName)
        {
            // A null name adds no data source.
            if (dataSourceName == null)
            {
                return;
            }

            // Each matching name adds one source under the same name. A name with no branch adds
            // nothing, leaving the report without data after the caller's Clear.
            if (dataSourceName == GetText(690))
            {
                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(dataSourceName, ReportData.InitialCustomerService(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
                reportViewer1.LocalReport.SetParameters(new ReportParameter[] { ClientTotalParameter(), DialogueTotalParameter() });
            }
            else if (dataSourceName == GetText(1800))
            {
                // Uses the same query as the branch above, but sets no total parameters.
                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(dataSourceName, ReportData.InitialCustomerService(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
            }
            else if (dataSourceName == GetText(846))
            {
                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(dataSourceName, ReportData.MonthlyStatisticalDialogue(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
                reportViewer1.LocalReport.SetParameters(new ReportParameter[] { ClientTotalParameter(), DialogueTotalParameter() });
            }
            else if (dataSourceName == GetText(970))
            {
                // The daily report always covers the whole month of the end picker, capped at now,
                // with the same arithmetic as the daily drillthrough. The pickers are moved to
                // match.
                DateTime endTime = dateTimePicker2.Value;
                this.Cursor = Cursors.WaitCursor;
                DateTime monthStart = new DateTime(endTime.Year, endTime.Month, 1, 0, 0, 0, 1);
                DateTime monthEnd = monthStart.AddMonths(1).AddMilliseconds(-2);
                if (monthEnd > DateTime.Now)
                {
                    monthEnd = DateTime.Now;
                }
                dateTimePicker1.Value = monthStart;
                dateTimePicker2.Value = monthEnd;
                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(dataSourceName, ReportData.DailyStatisticalDialogue(comboBox1.SelectedValue.ToString(), monthStart, monthEnd)));
                this.Cursor = Cursors.Default;
                reportViewer1.LocalReport.SetParameters(new ReportParameter[] { ClientTotalParameter(), DialogueTotalParameter() });
            }
            else if (dataSourceName == GetText(1068))
            {
                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(dataSourceName, ReportData.TimeStatisticalDialogue(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
            }
            else if (dataSourceName == GetText(1164))
            {
                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(GetText(1164), ReportData.PublicConcernFans(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
            }
            else if (dataSourceName == GetText(1232))
            {
                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(GetText(1232), ReportData.FansSource(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
            }
            else if (dataSourceName == GetText(1286))
            {
                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(GetText(1286), ReportData.FansSourcePlace(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
            }
            else if (dataSourceName == GetText(1350))
            {
                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(GetText(1350), ReportData.NewsBrowseAndShare(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
            }
            else if (dataSourceName == GetText(1560))
            {
                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(GetText(1560), ReportData.QueryNews(comboBox1.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
            }
        }
        #endregion

        /// <summary>
        /// Fills comboBox2 with the groups of the current account, always with a leading entry.
        /// </summary>
        private void LoadGroups()
        {
            try
            {
                // The old binding is cleared first so the new list fully replaces it.
                comboBox2.DataSource = null;
                List<WeiXinGroup> lst = new List<WeiXinGroup>();
                // An empty account code skips the fetch, so the list holds only the leading entry.
                if (!string.IsNullOrEmpty(CurrentWeiXinCode))
                {
                    lst = WeiXin.Common.GroupManage.GetGroupInFos(CurrentWeiXinCode);
                }
                // The leading entry with ID -1 and Count 0 is inserted at index 0 and selected
                // below.
                lst.Insert(0, new WeiXinGroup() { Count = 0, ID = -1, Name = GetText(1906) });
                comboBox2.DisplayMember = GetText(1918);
                comboBox2.ValueMember = GetText(1930);
                comboBox2.DataSource = lst;
                comboBox2.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // Failures are passed to MyDeBug.debug, and comboBox2 may stay without a data
                // source.
                MyDeBug.debug(ex);
            }

        }

        /// <summary>
        /// 分组选择改变后重新加载分享关系明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only while the shown report's first data source is the share relation detail,
            // so group changes elsewhere do nothing.
            if (reportViewer1.LocalReport.DataSources == null || reportViewer1.LocalReport.DataSources.Count == 0 || reportViewer1.LocalReport.DataSources[0].Name != GetText(1600))
            {
                return;
            }

            // The old data is cleared before the key and code are checked. A missing or empty key
            // therefore leaves the report without data.
            reportViewer1.LocalReport.DataSources.Clear();
            ReportParameterInfoCollection parameters = reportViewer1.LocalReport.GetParameters();
            ReportParameterInfo keyInfo = parameters[GetText(1418)];
            ReportParameterInfo codeInfo = parameters[GetText(1434)];
            if (keyInfo == null || keyInfo.Values.Count == 0)
            {
                return;
            }
            string keyValue = keyInfo.Values[0];
            string weiXinCode = codeInfo.Values[0];
            if (string.IsNullOrEmpty(keyValue))
            {
                return;
            }
            // Reloads the detail with the group from comboBox2.SelectedValue in place of the fixed
            // text used at drillthrough; the other parameters are left as they were.
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(GetText(1600), ReportData.ShareRelationDetail(weiXinCode, keyValue, comboBox2.SelectedValue.ToString(), Convert.ToDateTime(dateTimePicker1.Value), Convert.ToDateTime(dateTimePicker2.Value))));
            reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Disposes the components container when disposing, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the viewer, status strip and filter panel, applies localized resources keyed by
        /// control name, and wires the drillthrough, combo box and button handlers. Layout stays
        /// suspended until every control is added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportMain));
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.chatKindButton = new System.Windows.Forms.Button();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.backButton = new System.Windows.Forms.Button();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.queryButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, GetText(1938));
            this.reportViewer1.Name = GetText(1938);
            this.reportViewer1.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer1_Drillthrough);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            resources.ApplyResources(this.statusStrip1, GetText(1976));
            this.statusStrip1.Name = GetText(1976);
            this.statusStrip1.SizingGrip = false;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = GetText(2004);
            resources.ApplyResources(this.toolStripStatusLabel1, GetText(2004));
            this.toolStripStatusLabel1.Spring = true;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = GetText(2042);
            resources.ApplyResources(this.toolStripProgressBar1, GetText(2042));
            this.toolStripProgressBar1.Step = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBox2);
            this.panel1.Controls.Add(this.chatKindButton);
            this.panel1.Controls.Add(this.dateTimePicker1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.backButton);
            this.panel1.Controls.Add(this.dateTimePicker2);
            this.panel1.Controls.Add(this.queryButton);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.comboBox1);
            resources.ApplyResources(this.panel1, GetText(2084));
            this.panel1.Name = GetText(2084);
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            resources.GetString(GetText(2116))});
            resources.ApplyResources(this.comboBox2, GetText(2152));
            this.comboBox2.Name = GetText(2152);
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // chatKindButton
            // 
            this.chatKindButton.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.chatKindButton, GetText(2176));
            this.chatKindButton.Name = GetText(2176);
            this.chatKindButton.UseVisualStyleBackColor = true;
            this.chatKindButton.Click += new System.EventHandler(this.chatKindButton_Click);
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, GetText(2228));
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Name = GetText(2228);
            this.dateTimePicker1.Value = new System.DateTime(2010, 1, 1, 1, 0, 0, 0);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, GetText(2254));
            this.label1.Name = GetText(2254);
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, GetText(2282));
            this.backButton.Name = GetText(2282);
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // dateTimePicker2
            // 
            resources.ApplyResources(this.dateTimePicker2, GetText(2326));
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Name = GetText(2326);
            this.dateTimePicker2.Value = new System.DateTime(2015, 7, 27, 15, 45, 0, 0);
            // 
            // queryButton
            // 
            this.queryButton.Image = SolteTro.LR.Properties.Resources.e_haosou;
            resources.ApplyResources(this.queryButton, GetText(2350));
            this.queryButton.Name = GetText(2350);
            this.queryButton.UseVisualStyleBackColor = true;
            this.queryButton.Click += new System.EventHandler(this.queryButton_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, GetText(2394));
            this.label2.Name = GetText(2394);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString(GetText(2420))});
            resources.ApplyResources(this.comboBox1, GetText(2464));
            this.comboBox1.Name = GetText(2464);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // ReportMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, GetText(2496));
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Name = GetText(2510);
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ReportMain_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
