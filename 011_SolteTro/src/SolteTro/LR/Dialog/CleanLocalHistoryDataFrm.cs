/*
 * Shows a modal dialog where the user picks a month. It returns the end of that month through
 * read-only properties, along with whether the cleanup should work on a copy or on the source
 * file. On Load, a handler posts DoSomething to the UI message loop; DoSomething reads the size of
 * the file at the path returned by DataAccessHelper.ResolveOperatorName and shows it in GB, MB or
 * KB. The date picker is capped at the last day of the previous month and snapped to day 1 on
 * every change. ClickOK checks three global busy flags, validates the month, asks one or two
 * questions, and fills the properties only just before closing with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using SolteTro.LR.HistoryData;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 选择清理本地历史数据的月份
    /// </summary>
    public class CleanLocalHistoryDataFrm : Form
    {
        /// <summary>
        /// Byte thresholds for the size display: 1024³, 1024² and 1024. A size at or above a
        /// threshold is divided by it, so 1572864 bytes is 1.5 times KB and shows as 1.50 MB.
        /// </summary>
        private const long KB_GB = 1073741824L;
        private const long KB = 1048576L;
        private const long KB2 = 1024L;
        private const string BYTE_GB = "GB";
        private const string BYTE_KB = "KB";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker wf1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLocalHistoryFileSize;
        private System.Windows.Forms.Label lblLocalHistoryFileSizeUnit;
        private System.Windows.Forms.Label lblTip5;
        private System.Windows.Forms.Label lblTip6;
        private System.Windows.Forms.Label lblTip7;
        private System.Windows.Forms.Label lblTip8;
        private System.Windows.Forms.Label lblTip9;
        private System.Windows.Forms.Label lblTip1;
        private System.Windows.Forms.Label lblTip2;
        private System.Windows.Forms.Label lblTip3;
        private System.Windows.Forms.Label lblTip4;
      
        #region IsDealSourceFile
        /// <summary>
        /// Set, like the two fields below, only in ClickOK after every check and confirmation
        /// passes; on Cancel or an early return all three keep their initial values.
        /// </summary>
        private bool _IsDealSourceFile = false;
        /// <summary>
        /// 是否需要对源文件进行处理
        /// </summary>
        public bool IsDealSourceFile
        {
            get
            {
                return this._IsDealSourceFile;
            }
        }
        #endregion

        #region DealUseCopyFileUsePath
        private string _DealUseCopyFileUsePath = string.Empty;
        /// <summary>
        /// 对源文件进行拷贝处理后的路径
        /// </summary>
        public string DealUseCopyFileUsePath
        {
            get
            {
                return this._DealUseCopyFileUsePath;
            }
        }
        #endregion

        #region CleanHistoryDataTime
        /// <summary>
        /// Stays DateTime.MinValue unless the user confirms a month in ClickOK.
        /// </summary>
        private DateTime _CleanHistoryDataTime = DateTime.MinValue;
        /// <summary>
        /// 清理历史数据的时间
        /// </summary>
        public DateTime CleanHistoryDataTime
        {
            get
            {
                return this._CleanHistoryDataTime;
            }
        }
        #endregion
      
        #region CleanLocalHistoryDataFrm
        /// <summary>
        /// 构造函数
        /// </summary>
        public CleanLocalHistoryDataFrm()
        {
            try
            {
                InitializeComponent();             
                this.Font = BrowserLaunch.AppHelper.GetDefaultFont();

                // Subtracting the day of the month from today lands on the last day of the
                // previous month (on the 15th, minus 15 days), so the current month cannot be
                // picked.
                this.wf1.MaxDate = DateTime.Now.Date.AddDays((-1)*DateTime.Now.Date.Day);
                this.wf1.ImeMode = ImeMode.Disable;
                this.wf1.Format = DateTimePickerFormat.Custom;
                this.wf1.CustomFormat = LocalizedText.DialogMessages.DTPickerDateFormat;
                this.wf1.ShowUpDown = true;

                // Placeholder until DoSomething overwrites it with the measured size.
                this.txtLocalHistoryFileSize.Text = "0.00MB";//为了把字符串变为可被选择控制
                
              
            }
            catch (Exception ex)
            {
                MyDebug.debug("构造函数" + ex.ToString());
            }
        }
        #endregion

      
        #region EnableControl
        /// <summary>
        /// Toggles OK and the picker together while ClickOK runs its checks and dialogs; any
        /// exception is swallowed, so the call in ClickOK's finally cannot throw out of the
        /// handler, even after Close.
        /// </summary>
        private void EnableControl(bool bln)
        {
            try
            {
                this.btnOK.Enabled = bln;
                this.wf1.Enabled = bln;
               
            }
            catch
            { 
                //这里异常不处理
            }
        }
        #endregion

        #region FrmShown
        /// <summary>
        /// Wired to Load, not Shown; BeginInvoke queues DoSomething on the UI thread, so the file
        /// size is read after this handler returns rather than inside it.
        /// </summary>
        private void FrmShown(object sender, EventArgs e)
        {
            try
            {
                this.BeginInvoke(new Action(DoSomething));
            }
            catch(Exception ex)
            {
                MyDebug.debug("窗体显示呢事件方法" + ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Picks the largest unit the size reaches: 2684354560 bytes gives 2.50 GB, 512 bytes gives
        /// 0.50 KB, and an empty file gives 0.00 KB. The finally writes whatever the two locals
        /// hold, so an empty path, a missing file or any exception leaves the initial 75.23 MB on
        /// screen.
        /// </summary>
        private void DoSomething()
        {
            const string BYTE_UINT = "MB";

            string strDHisDBSize = "75.23";
            string strDBSizeUnit = BYTE_UINT;

            try
            {
                string strDHisDBFilePath = string.Empty;
             
                strDHisDBFilePath = App.Import.DataAccessHelper.ResolveOperatorName(); 
                if (!string.IsNullOrEmpty(strDHisDBFilePath))
                {
                    if (File.Exists(strDHisDBFilePath))
                    {
                        long lngFileSize = 0;
                        FileInfo fi = new FileInfo(strDHisDBFilePath);
                        if (fi != null)
                        {
                            lngFileSize = fi.Length;
                        }

                        if (lngFileSize >= KB_GB)
                        {
                            strDHisDBSize = string.Format("{0:N2}", (lngFileSize * 1.0 / KB_GB));
                            strDBSizeUnit = BYTE_GB;
                           
                        }
                        else if (lngFileSize >= KB)
                        {

                            strDHisDBSize = string.Format("{0:N2}", (lngFileSize * 1.0 / KB));
                            strDBSizeUnit = BYTE_UINT; 
                        }
                        else
                        {
                            strDHisDBSize = string.Format("{0:N2}", (lngFileSize * 1.0 / KB2));
                            strDBSizeUnit = BYTE_KB;
                        }
                    }
                }
            }
            catch
            { 
              
            }
            finally
            {
                this.txtLocalHistoryFileSize.Text = strDHisDBSize;//为了把字符串变为可被选择控制
                this.lblLocalHistoryFileSizeUnit.Text = strDBSizeUnit;//为了把字符串变为可被选择控制
            }
        }

        /// <summary>
        /// Forces the picked value to day 1 at midnight, since only year and month matter to
        /// ClickOK. Assigning Value inside its own ValueChanged re-enters this handler, but the
        /// nested call computes the same day-1 value, so nothing further changes.
        /// </summary>
        private void wf1ValueChanged(object sender, EventArgs e)
        {
            try
            {
                DateTime dtValue = this.wf1.Value;
                this.wf1.Value = new DateTime(dtValue.Year, dtValue.Month, 1);
            }
            catch (Exception ex)
            {
                MyDebug.debug("日期控件值改变事件方法" + ex.ToString());
            }
        }

      
        private void ClickOK(object sender, EventArgs e)
        {
            try
            {
                // Controls are disabled first so OK cannot be clicked again while the message
                // boxes below are open; every return path re-enables them in finally.
                this.EnableControl(false);
                // The three busy flags are checked in this order, and the first one that is set
                // blocks the cleanup with its own error message.
                if (PublicData.IsLocalHistoryDBFileUpgradeState)//是否是正在升级中的状态
                {
                    MessageBox.Show(LocalizedText.DialogMessages.TipHistoryDBFileUpgrading, LocalizedText.DialogMessages.TipSystem, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (PublicData.IsLocalHistoryDataDownloadState)//是否正在下载状态(为了判断当前能否去清理本地的历史数据)
                {
                    MessageBox.Show(LocalizedText.DialogMessages.TipLocalHistoryDataDownloading, LocalizedText.DialogMessages.TipSystem, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (PublicData.IsLocalHistoryDataCleanState)//是否正在清理历史数据的状态
                {
                    MessageBox.Show(LocalizedText.DialogMessages.TipLocalHistoryDataClearing, LocalizedText.DialogMessages.TipSystem, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                    
                
                // Day 1 of the current month at midnight is the limit the chosen month must end
                // before.
                DateTime currDT = DateTime.Now;
                DateTime curr1MDT = new DateTime(currDT.Year, currDT.Month, 1);

                // Day 1 at 23:59:59 of the picked month, plus one month, minus one day, gives the
                // last day of that month at 23:59:59. For a February in a non-leap year it goes to
                // day 1 of March and back to the 28th. Starting from day 1 keeps AddMonths from
                // clamping a day such as the 31st.
                DateTime dt = new DateTime(this.wf1.Value.Year, this.wf1.Value.Month, 1, 23, 59, 59);
                dt = dt.AddMonths(1);

                DateTime dtEnd = dt.AddDays(-1);

                if (dtEnd == DateTime.MinValue)
                {
                    MessageBox.Show(LocalizedText.DialogMessages.InvCirTime, LocalizedText.DialogMessages.TipSystem, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Rejects the current month or any later one, because its end falls on or after
                // day 1 of the current month at midnight.
                if (dtEnd >= curr1MDT)
                {
                    MessageBox.Show(LocalizedText.DialogMessages.TipIsCurrDate, LocalizedText.DialogMessages.TipSystem, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                bool blnIsDealSourceFile = false;

                string strDealUseFilePath = string.Empty;

                long lngFileSize = 0;
                // An empty returned path leads to a Yes/No question: Yes marks the source file for
                // processing, and No ends here with no properties set. A non-empty path is kept as
                // the copy path.
                strDealUseFilePath = HistoryData.DBFileUpdate.GetTempDBFilePathForCleanLocalHistoryData(ref lngFileSize);
                if (string.IsNullOrEmpty(strDealUseFilePath))
                {
                    DialogResult result = MessageBox.Show(LocalizedText.DialogMessages.TipDealHistoryDBFile, LocalizedText.DialogMessages.TipSystem, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.Yes)
                    {
                        return;
                    }
                    blnIsDealSourceFile = true;
                }
                else
                {
                    blnIsDealSourceFile = false;
                }
                

                // The final confirmation shows the computed month end as yyyy-MM-dd.
                DialogResult res = MessageBox.Show(string.Format(LocalizedText.DialogMessages.CleanPastHistoryDataTipFormat, dtEnd.ToString("yyyy-MM-dd")), LocalizedText.DialogMessages.TipSystem, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res != DialogResult.Yes)
                {
                    return;
                }

                // Results are stored only now, after both confirmations, so callers should read
                // them only when ShowDialog returns OK.
                this._IsDealSourceFile = blnIsDealSourceFile;
                this._DealUseCopyFileUsePath = strDealUseFilePath;
                this._CleanHistoryDataTime = dtEnd;
                    
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MyDebug.debug("确定按钮事件方法" + ex.ToString());
            }
            finally
            {
                this.EnableControl(true);
            }
        }

        /// <summary>
        /// The Cancel button also has DialogResult.Cancel set in InitializeComponent; this handler
        /// sets it again and closes, leaving the three result properties at their defaults.
        /// </summary>
        private void ClickCancel(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                MyDebug.debug("取消按钮事件方法" + ex.ToString());
            }
        }


        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Layout, texts and sizes come from the form's resources through ApplyResources; child
        /// Font is set to null so the controls use the form font assigned in the constructor. The
        /// size text box is read-only, the picker's ValueChanged goes to wf1ValueChanged, and the
        /// form's Load event goes to FrmShown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CleanLocalHistoryDataFrm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtLocalHistoryFileSize = new System.Windows.Forms.TextBox();
            this.wf1 = new System.Windows.Forms.DateTimePicker();
            this.lblLocalHistoryFileSizeUnit = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblTip1 = new System.Windows.Forms.Label();
            this.lblTip2 = new System.Windows.Forms.Label();
            this.lblTip3 = new System.Windows.Forms.Label();
            this.lblTip4 = new System.Windows.Forms.Label();
            this.lblTip5 = new System.Windows.Forms.Label();
            this.lblTip6 = new System.Windows.Forms.Label();
            this.lblTip7 = new System.Windows.Forms.Label();
            this.lblTip8 = new System.Windows.Forms.Label();
            this.lblTip9 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.ClickOK);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.ClickCancel);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.txtLocalHistoryFileSize);
            this.groupBox1.Controls.Add(this.wf1);
            this.groupBox1.Controls.Add(this.lblLocalHistoryFileSizeUnit);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = null;
            this.groupBox1.ForeColor = System.Drawing.Color.DodgerBlue;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtLocalHistoryFileSize
            // 
            this.txtLocalHistoryFileSize.AccessibleDescription = null;
            this.txtLocalHistoryFileSize.AccessibleName = null;
            resources.ApplyResources(this.txtLocalHistoryFileSize, "txtLocalHistoryFileSize");
            this.txtLocalHistoryFileSize.BackgroundImage = null;
            this.txtLocalHistoryFileSize.Font = null;
            this.txtLocalHistoryFileSize.Name = "txtLocalHistoryFileSize";
            this.txtLocalHistoryFileSize.ReadOnly = true;
            // 
            // wf1
            // 
            this.wf1.AccessibleDescription = null;
            this.wf1.AccessibleName = null;
            resources.ApplyResources(this.wf1, "wf1");
            this.wf1.BackgroundImage = null;
            this.wf1.CalendarFont = null;
            this.wf1.Font = null;
            this.wf1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.wf1.Name = "wf1";
            this.wf1.ValueChanged += new System.EventHandler(this.wf1ValueChanged);
            // 
            // lblLocalHistoryFileSizeUnit
            // 
            this.lblLocalHistoryFileSizeUnit.AccessibleDescription = null;
            this.lblLocalHistoryFileSizeUnit.AccessibleName = null;
            resources.ApplyResources(this.lblLocalHistoryFileSizeUnit, "lblLocalHistoryFileSizeUnit");
            this.lblLocalHistoryFileSizeUnit.Font = null;
            this.lblLocalHistoryFileSizeUnit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLocalHistoryFileSizeUnit.Name = "lblLocalHistoryFileSizeUnit";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Name = "label2";
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.lblTip1);
            this.groupBox2.Controls.Add(this.lblTip2);
            this.groupBox2.Controls.Add(this.lblTip3);
            this.groupBox2.Controls.Add(this.lblTip4);
            this.groupBox2.Controls.Add(this.lblTip5);
            this.groupBox2.Controls.Add(this.lblTip6);
            this.groupBox2.Controls.Add(this.lblTip7);
            this.groupBox2.Controls.Add(this.lblTip8);
            this.groupBox2.Controls.Add(this.lblTip9);
            this.groupBox2.Font = null;
            this.groupBox2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lblTip1
            // 
            this.lblTip1.AccessibleDescription = null;
            this.lblTip1.AccessibleName = null;
            resources.ApplyResources(this.lblTip1, "lblTip1");
            this.lblTip1.Font = null;
            this.lblTip1.ForeColor = System.Drawing.Color.Red;
            this.lblTip1.Name = "lblTip1";
            // 
            // lblTip2
            // 
            this.lblTip2.AccessibleDescription = null;
            this.lblTip2.AccessibleName = null;
            resources.ApplyResources(this.lblTip2, "lblTip2");
            this.lblTip2.Font = null;
            this.lblTip2.ForeColor = System.Drawing.Color.Red;
            this.lblTip2.Name = "lblTip2";
            // 
            // lblTip3
            // 
            this.lblTip3.AccessibleDescription = null;
            this.lblTip3.AccessibleName = null;
            resources.ApplyResources(this.lblTip3, "lblTip3");
            this.lblTip3.Font = null;
            this.lblTip3.ForeColor = System.Drawing.Color.Red;
            this.lblTip3.Name = "lblTip3";
            // 
            // lblTip4
            // 
            this.lblTip4.AccessibleDescription = null;
            this.lblTip4.AccessibleName = null;
            resources.ApplyResources(this.lblTip4, "lblTip4");
            this.lblTip4.Font = null;
            this.lblTip4.ForeColor = System.Drawing.Color.Red;
            this.lblTip4.Name = "lblTip4";
            // 
            // lblTip5
            // 
            this.lblTip5.AccessibleDescription = null;
            this.lblTip5.AccessibleName = null;
            resources.ApplyResources(this.lblTip5, "lblTip5");
            this.lblTip5.Font = null;
            this.lblTip5.ForeColor = System.Drawing.Color.Red;
            this.lblTip5.Name = "lblTip5";
            // 
            // lblTip6
            // 
            this.lblTip6.AccessibleDescription = null;
            this.lblTip6.AccessibleName = null;
            resources.ApplyResources(this.lblTip6, "lblTip6");
            this.lblTip6.Font = null;
            this.lblTip6.ForeColor = System.Drawing.Color.Red;
            this.lblTip6.Name = "lblTip6";
            // 
            // lblTip7
            // 
            this.lblTip7.AccessibleDescription = null;
            this.lblTip7.AccessibleName = null;
            resources.ApplyResources(this.lblTip7, "lblTip7");
            this.lblTip7.Font = null;
            this.lblTip7.ForeColor = System.Drawing.Color.Red;
            this.lblTip7.Name = "lblTip7";
            // 
            // lblTip8
            // 
            this.lblTip8.AccessibleDescription = null;
            this.lblTip8.AccessibleName = null;
            resources.ApplyResources(this.lblTip8, "lblTip8");
            this.lblTip8.Font = null;
            this.lblTip8.ForeColor = System.Drawing.Color.Red;
            this.lblTip8.Name = "lblTip8";
            // 
            // lblTip9
            // 
            this.lblTip9.AccessibleDescription = null;
            this.lblTip9.AccessibleName = null;
            resources.ApplyResources(this.lblTip9, "lblTip9");
            this.lblTip9.Font = null;
            this.lblTip9.ForeColor = System.Drawing.Color.Red;
            this.lblTip9.Name = "lblTip9";
            // 
            // CleanLocalHistoryDataFrm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.Name = "CleanLocalHistoryDataFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmShown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
       
    }
}
