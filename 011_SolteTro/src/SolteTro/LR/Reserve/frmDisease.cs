/*
 * Loads a list of disease names from a web service into a dataset-bound grid, lets the user edit,
 * add and delete rows, and sends the pending changes back to the same service. Querying and
 * submitting both run on one BackgroundWorker, and the act field picks which one a run performs.
 * DoWork does the HTTP exchange and returns an object array whose first element
 * RunWorkerCompleted, on the UI thread, uses to choose an outcome. StartProgress and
 * UpdateCtrlStatus bracket every run, disabling the buttons while a timer steps the progress bar.
 * The first query starts from the Load event.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;

using C1.Win.C1FlexGrid;
using C1.C1Zip;
using System.Web.Services.Protocols;
using Zoos_Http;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Reserve
{
    /// <summary>
    /// 病害
    /// </summary>
    public class frmDisease : System.Windows.Forms.Form
    {
        #region 窗体控件申明
        /// <summary>
        /// Abort flag set by the Quit button. DoWork checks it before the request and during the
        /// download, and RunWorkerCompleted clears it again once the abort result arrives.
        /// </summary>
        public bool Cancel;
        /// <summary>
        /// Either "Query" or "Insert". It is set on the UI thread just before RunWorkerAsync and
        /// read by both DoWork and RunWorkerCompleted, so the IsBusy guards must stay in front of
        /// every assignment.
        /// </summary>
        public String act;
        /// <summary>
        /// Fractional accumulator behind the integer progress bar, needed because late steps as
        /// small as 0.04 would be lost if added to StatusBar.Value directly.
        /// </summary>
        private double Progress = 0;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnQuit;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.DataGridView dgDetail;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar StatusBar;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tnum;
        private System.Windows.Forms.DataGridViewTextBoxColumn DiseaseName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn HasDisease;
        private System.Windows.Forms.BindingSource BSDisease;
        private DSReserve DSReserve1;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.Timer timer;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        #endregion

        #region 窗体初始化部分

        #region 创建窗体
        /// <summary>
        /// 创建窗体
        /// </summary>
        public frmDisease()
        {
            this.components = null;
            this.Cancel = false;
            this.act = String.Empty;
            this.Progress = 0.0d;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The shared font is applied only after InitializeComponent, because the status strip
            // does not exist before that call.
            Font font = PublicFont.DefaultFont;
            this.statusStrip1.Font = font;
            this.Font = font;
        }
        #endregion

        #region 释放资源
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // components owns the BindingSource and the timer, which were created with it
                    // as their container.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 窗体设计器生成的代码

        #region 初始化控件布局
        /// <summary>
        /// 初始化控件布局
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusBar = new System.Windows.Forms.ToolStripProgressBar();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnQuit = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.dgDetail = new System.Windows.Forms.DataGridView();
            this.Tnum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiseaseName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HasDisease = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.BSDisease = new System.Windows.Forms.BindingSource(this.components);
            this.DSReserve1 = new DSReserve();
            this.btnSure = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dgDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BSDisease)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DSReserve1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // statusStrip1
            //
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel1,
            this.StatusBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 270);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(366, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 29;
            this.statusStrip1.Text = "statusStrip1";
            //
            // StatusLabel1
            //
            this.StatusLabel1.Name = "StatusLabel1";
            this.StatusLabel1.Size = new System.Drawing.Size(351, 17);
            this.StatusLabel1.Spring = true;
            this.StatusLabel1.Text = "提示信息：";
            this.StatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // StatusBar
            //
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(100, 16);
            this.StatusBar.Visible = false;
            //
            // btnSave
            //
            this.btnSave.Location = new System.Drawing.Point(6, 240);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 31;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // btnQuit
            //
            this.btnQuit.Location = new System.Drawing.Point(285, 240);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(75, 25);
            this.btnQuit.TabIndex = 7;
            this.btnQuit.Text = "退出(&X)";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            //
            // btnDel
            //
            this.btnDel.Location = new System.Drawing.Point(86, 240);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 25);
            this.btnDel.TabIndex = 9;
            this.btnDel.Text = "删除(&D)";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            //
            // dgDetail
            //
            this.dgDetail.AllowUserToAddRows = false;
            this.dgDetail.AllowUserToResizeRows = false;
            this.dgDetail.AutoGenerateColumns = false;
            this.dgDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgDetail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Tnum,
            this.DiseaseName,
            this.HasDisease});
            this.dgDetail.DataSource = this.BSDisease;
            this.dgDetail.Location = new System.Drawing.Point(7, 6);
            this.dgDetail.Name = "dgDetail";
            this.dgDetail.RowHeadersVisible = false;
            this.dgDetail.RowTemplate.Height = 23;
            this.dgDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgDetail.Size = new System.Drawing.Size(352, 227);
            this.dgDetail.TabIndex = 5;
            this.dgDetail.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgDetail_CellValidating);
            this.dgDetail.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgDetail_DataError);
            //
            // Tnum
            //
            this.Tnum.DataPropertyName = "Tnum";
            this.Tnum.HeaderText = "Tnum";
            this.Tnum.Name = "Tnum";
            this.Tnum.Visible = false;
            //
            // DiseaseName
            //
            this.DiseaseName.DataPropertyName = "DiseaseName";
            this.DiseaseName.HeaderText = "病害名称";
            this.DiseaseName.Name = "DiseaseName";
            this.DiseaseName.Width = 300;
            //
            // HasDisease
            //
            this.HasDisease.DataPropertyName = "HasDisease";
            this.HasDisease.HeaderText = "HasDisease";
            this.HasDisease.Name = "HasDisease";
            this.HasDisease.Visible = false;
            //
            // BSDisease
            //
            this.BSDisease.DataMember = "Disease";
            this.BSDisease.DataSource = this.DSReserve1;
            //
            // DSReserve1
            //
            this.DSReserve1.DataSetName = "DSReserve";
            this.DSReserve1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            //
            // btnSure
            //
            this.btnSure.Location = new System.Drawing.Point(203, 240);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 25);
            this.btnSure.TabIndex = 6;
            this.btnSure.Text = "刷新(&R)";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            //
            // timer
            //
            this.timer.Interval = 400;
            this.timer.Tick += new System.EventHandler(this.obj_EventHandle);
            //
            // backgroundWorker
            //
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            //
            // frmDisease
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(366, 292);
            this.Controls.Add(this.dgDetail);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDisease";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "病害（共三十八种）";
            this.Load += new System.EventHandler(this.frmDisease_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BSDisease)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DSReserve1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region btnSave 允许新增行
        /// <summary>
        /// btnSave 结束编辑并允许新增行
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // EndEdit commits any half-typed cell into its bound row before the blank new-row line
            // is enabled; nothing is sent to the server here, since sending happens only from the
            // refresh button.
            dgDetail.EndEdit();
            dgDetail.AllowUserToAddRows = true;
        }
        #endregion

        #region btnSure 提交数据
        /// <summary>
        /// btnSure 提交数据
        /// </summary>
        private void btnSure_Click(object sender, System.EventArgs e)
        {
            // RunWorkerAsync throws if the worker is already running, so a second click during a
            // run is ignored.
            if (backgroundWorker.IsBusy)
                return;

            StatusLabel1.Text = Resources.SubmittingText;
            // Insert makes DoWork send the table's pending Added, Modified and Deleted rows
            // instead of querying.
            act = "Insert";
            StartProgress();
            backgroundWorker.RunWorkerAsync();
        }
        #endregion

        #region btnDel 删除数据
        /// <summary>
        /// btnDel 删除数据
        /// </summary>
        private void btnDel_Click(object sender, System.EventArgs e)
        {
            BindingSource bsMain;
            DataRowView oneData;

            bsMain = BSDisease;
            oneData = (DataRowView)bsMain.Current;
            // Current is null when the grid has no rows. Delete marks a loaded row as Deleted so
            // it is later sent as a removal line, while a row added since the last AcceptChanges
            // is dropped outright.
            if (oneData == null)
                return;
            oneData.Delete();
        }
        #endregion

        #region btnQuit_Click 退出窗口
        /// <summary>
        /// btnQuit_Click 退出窗口
        /// </summary>
        private void btnQuit_Click(object sender, System.EventArgs e)
        {
            // Setting the flag lets DoWork stop at its next check, and the Cancel dialog result
            // closes the form right away without waiting for the worker.
            Cancel = true;
            if (backgroundWorker.IsBusy)
            {
                backgroundWorker.CancelAsync();
            }
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        #endregion

        #region dgDetail_DataError 数据输入错误
        /// <summary>
        /// dgDetail_DataError 数据输入错误
        /// </summary>
        private void dgDetail_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs anError)
        {
            // When the grid is set to throw, the exception is left to the grid and no message is
            // shown here.
            if (anError.ThrowException == true)
                return;

            if (anError.Exception == null)
                return;

            // The raw column name in the exception text is swapped for its display text so the
            // warning reads in the user's terms.
            MessageBox.Show(anError.Exception.Message.Replace("DiseaseName", Resources.DiseaseNameText), Resources.MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // Selecting the failing cell and making it current puts the user back on the value
            // that caused the error.
            dgDetail[anError.ColumnIndex, anError.RowIndex].Selected = true;
            dgDetail.CurrentCell = dgDetail[anError.ColumnIndex, anError.RowIndex];

            anError.Cancel = true;
        }
        #endregion

        #region dgDetail_CellValidating 单元格修改控制
        /// <summary>
        /// dgDetail_CellValidating 单元格修改控制
        /// </summary>
        private void dgDetail_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
        {
            if (!dgDetail.IsCurrentCellInEditMode)
                return;

            // Index 1 is the DiseaseName column; the hidden Tnum and HasDisease columns are not
            // checked.
            if (e.ColumnIndex != 1)
                return;

            // An empty name is not blocked with e.Cancel. Instead CancelEdit restores the cell's
            // previous value, so no row can be committed with a blank name from the editor.
            if (!String.IsNullOrEmpty(e.FormattedValue.ToString()))
                return;

            //取消此次输入
            dgDetail.CancelEdit();
        }
        #endregion
        #endregion

        #endregion

        #region 另加页面调用函数
        #region frmDisease_Load 页面数据设定加载
        /// <summary>
        /// frmDisease_Load 页面数据设定加载
        /// </summary>
        private void frmDisease_Load(object sender, System.EventArgs e)
        {
            // The form always opens with a query, so the grid is filled before the user can edit.
            QueryData();
        }
        #endregion

        #region QueryData 从服务器查询数据
        /// <summary>
        /// QueryData 从服务器查询数据
        /// </summary>
        private void QueryData()
        {
            // A query is skipped when a run is already in progress.
            if (backgroundWorker.IsBusy)
                return;

            StatusLabel1.Text = Resources.LoadingText;
            act = "Query";
            StartProgress();
            backgroundWorker.RunWorkerAsync();
        }
        #endregion

        #region obj_EventHandle 进度条显示控制
        /// <summary>
        /// obj_EventHandle 进度条显示控制
        /// </summary>
        private void obj_EventHandle(object myObject, EventArgs myEventArgs)//进度条显示控制
        {
            StepProgress();
        }

        private void StepProgress()
        {
            // The bands test the rounded bar value, not Progress, so the bar slows as it nears the
            // end but only reaches 100 if the run lasts very long. For example, 13 ticks of 5.2
            // (about 5.2 s at 400 ms) take Progress to 67.6, shown as 68. Then about 11 ticks of
            // 1.6 reach 85 and about 47 ticks of 0.2 reach 95.
            if (StatusBar.Value < 65)
            {
                Progress += 5.2;
            }
            else if (StatusBar.Value < 85)
            {
                Progress += 1.6;
            }
            else if (StatusBar.Value < 95)
            {
                Progress += 0.2;
            }
            else if (StatusBar.Value < 100)
            {
                Progress += 0.04;
            }
            else
            {
                return;
            }

            // The guard keeps the bar value within its default maximum of 100.
            if (Progress <= 100)
            {
                StatusBar.Value = Convert.ToInt32(Progress);
            }
        }
        #endregion

        #region backgroundWorker_DoWork 线程启动提交数据
        /// <summary>
        /// backgroundWorker_DoWork 线程启动提交数据
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)//线程启动提交数据
        {
            // The loop builds the POST, sends it to LRSendData.asmx and tries up to three times
            // when the client reports an error. The response body is then read into a buffer and
            // expanded. Every exit stores an object array in e.Result: "true" with an optional
            // stream, an error text with a message, or the abort text.
            BackgroundWorker worker = sender as BackgroundWorker;
            StreamReader SR = null;
            try
            {
                wwHttp myHttp = null;

                myHttp = new wwHttp();
                myHttp.PostMode = 2;
                myHttp.KeepAlive = true;

                // Counts failed attempts: after the first and second failures the loop repeats,
                // and the third failure returns an error.
                int Retry = 0;

                while (true)
                {
                    #region 发送数据
                    // From the second attempt on, an empty FTPPath key is also posted.
                    if (Retry > 0)
                        myHttp.AddPostKey("FTPPath", "");

                    myHttp.AddPostKey("act", act);
                    myHttp.AddPostKey("Site", SolteTro.LR.Properties.Settings.Default.websiteid);
                    // Each change becomes one space-separated line: "1 name" for an added row, "0
                    // Tnum name" for a modified row, and "-1 Tnum" for a deleted row.
                    if (act == "Insert")
                    {
                        bool hasdata = false;
                        //以本次提交的数据为准，然后覆盖服务器上的数据
                        using (MemoryStream ms2 = new MemoryStream())
                        {
                            using (StreamWriter sw2 = new StreamWriter(ms2))
                            {
                                char c = ' ';
                                string CurRow = String.Empty;

                                // GetChanges returns null when no row is in the requested state,
                                // hence the null check before counting.
                                DataTable dtAdded = DSReserve1.Disease.GetChanges(DataRowState.Added);
                                if (dtAdded != null && dtAdded.Rows.Count > 0)
                                {
                                    foreach (DataRow dr in dtAdded.Rows)
                                    {
                                        hasdata = true;
                                        // HttpUtility.UrlEncode turns spaces into '+', so a name
                                        // containing spaces cannot break the space-delimited
                                        // format.
                                        CurRow = "1" + c + HttpUtility.UrlEncode(dr["DiseaseName"].ToString());
                                        sw2.WriteLine(CurRow);
                                    }
                                }

                                DataTable dtModified = DSReserve1.Disease.GetChanges(DataRowState.Modified);
                                if (dtModified != null && dtModified.Rows.Count > 0)
                                {
                                    foreach (DataRow dr in dtModified.Rows)
                                    {
                                        hasdata = true;
                                        CurRow = "0" + c + HttpUtility.UrlEncode(dr["Tnum"].ToString()) + c + HttpUtility.UrlEncode(dr["DiseaseName"].ToString());
                                        sw2.WriteLine(CurRow);
                                    }
                                }

                                DataTable dtDeleted = DSReserve1.Disease.GetChanges(DataRowState.Deleted);
                                if (dtDeleted != null && dtDeleted.Rows.Count > 0)
                                {
                                    foreach (DataRow dr in dtDeleted.Rows)
                                    {
                                        hasdata = true;
                                        // A deleted row's current values cannot be read, so its
                                        // key is taken from the Original version.
                                        CurRow = "-1" + c + HttpUtility.UrlEncode(dr["Tnum", DataRowVersion.Original].ToString());
                                        sw2.WriteLine(CurRow);
                                    }
                                }

                                // Flush pushes the buffered text into ms2 before the stream is
                                // handed to ZipClass.CompressStream, whose output ms1 is attached
                                // as the post file.
                                sw2.Flush();
                                //获取压缩后的数据
                                MemoryStream ms1 = new MemoryStream();
                                ZipClass.CompressStream(ms2, ms1);
                                myHttp.AddPostZipFile("XTBM_DS_DISEASE", ms1);
                            }
                        }

                        // With no pending changes the run reports success without contacting the
                        // server, and the completed handler then closes the form with OK.
                        if (!hasdata)
                        {
                            e.Result = new object[] { "true" };
                            return;
                        }
                    }
                    #endregion

                    // Cancellation is checked after the post is built but before any network call.
                    if (worker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (Cancel == true)
                    {
                        e.Result = new object[] { "已终止此次传送！" };
                        return;
                    }

                    String strUrl = PublicData.Instance.yuyue_server + "LRSendData.asmx";
                    SR = (StreamReader)myHttp.GetUrlStream(strUrl);

                    // On failure the loop repeats with the same client, building the post keys
                    // again on each pass.
                    if (myHttp.Error == true)
                    {
                        Retry++;
                        if (Retry < 3)
                            continue;
                        else
                        {
                            e.Result = new object[] { "Error", myHttp.ErrorMsg };
                            return;
                        }
                    }
                    break;
                }

                // The server's status comes from the sendSuccess response header. A missing header
                // is reported as an error, and a value not ending in "true" is passed back as the
                // first element.
                String success = myHttp.WebResponse.Headers["sendSuccess"];
                if (String.IsNullOrEmpty(success))
                {
                    e.Result = new object[] { "Error", "服务器查询结果无返回值，请重试查询！" };
                    return;
                }

                if (!success.EndsWith("true"))
                {
                    e.Result = new object[] { success, "Error" };
                    return;
                }

                MemoryStream oZipStream = null;
                // The whole body is read into one buffer sized from ContentLength, so nothing is
                // read when the length is zero or unknown, and oZipStream then stays null.
                long li = myHttp.WebResponse.ContentLength;
                if (SR != null && li > 0)
                {
                    byte[] byData = new byte[li];

                    int ilen = 1024;

                    byte[] rptByte = new byte[ilen];

                    long l = 1;

                    long idx = 0;

                    while (l > 0)
                    {
                        l = SR.BaseStream.Read(rptByte, 0, ilen);
                        // A read of zero or fewer bytes makes the while condition false, so
                        // continue ends the loop once the stream is exhausted.
                        if (l <= 0)
                            continue;

                        Array.Copy(rptByte, 0, byData, idx, l);
                        idx = idx + l;

                        if (Cancel == true)
                        {
                            SR.Close();
                            SR = null;
                            e.Result = new object[] { "已终止此次传送！" };
                            return;
                        }

                        if (worker.CancellationPending == true)
                        {
                            SR.Close();
                            SR = null;
                            e.Cancel = true;
                            return;
                        }
                    }
                    SR.Close();
                    SR = null;

                    // The flag is checked again after the download, so an abort during the last
                    // read still skips the expansion.
                    if (Cancel == true)
                    {
                        e.Result = new object[] { "已终止此次传送！" };
                        return;
                    }

                    oZipStream = new MemoryStream();

                    // ZipClass.ExpandBytes writes into oZipStream, and Position is reset so the
                    // completed handler reads the lines from the start.
                    ZipClass.ExpandBytes(byData, oZipStream);
                    oZipStream.Position = 0;
                    byData = null;
                }

                // A query returns the expanded stream as the second element, while a submit needs
                // only the "true" marker.
                if (act == "Query")
                {
                    e.Result = new object[] { "true", oZipStream };
                    return;
                }

                if (act == "Insert")
                {
                    e.Result = new object[] { "true" };
                    return;
                }

                e.Result = new object[] { "true", "" };
            }
            catch (System.Exception se)
            {
                // Every exception becomes an Error result here, so RunWorkerCompleted sees e.Error
                // as null and shows the server-error message instead.
                e.Result = new object[] { "Error", se.Message };
                MyDeBug.debug("数据提交出错" + se.ToString());
            }
            finally
            {
                // The reader is closed here when an early return or an exception left it open.
                if (SR != null)
                {
                    SR.Close();
                    SR = null;
                }
            }
        }
        #endregion

        #region backgroundWorker_RunWorkerCompleted 线程结束完成数据更新
        /// <summary>
        /// backgroundWorker_RunWorkerCompleted 线程结束完成数据更新
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Controls are re-enabled and the timer stopped first, so the form is usable again
                // on every outcome, including cancellation.
                UpdateCtrlStatus();

                if (e.Cancelled)
                {
                    return;
                }

                if (e.Error != null)
                {
                    return;
                }

                Object[] arg = (Object[])e.Result;

                // Any first element ending in "Error" shows the generic server-error message
                // rather than the detail text.
                if (arg[0].ToString().EndsWith("Error"))
                {
                    MessageBox.Show(PublicMessage.ServerError);
                    return;
                }

                if (arg[0].ToString() == "true")
                {
                    if (act == "Query")
                    {
                        MemoryStream st1 = (MemoryStream)arg[1];
                        StreamReader sr = new StreamReader(st1);
                        char c = ' ';
                        string temp;

                        while ((temp = sr.ReadLine()) != null)
                        {
                            string[] shstrArry = temp.Split(new char[] { c });
                            // A line with fewer fields than the table has columns ends parsing,
                            // and the lines after it are dropped.
                            if (shstrArry.Length < DSReserve1.Disease.Columns.Count)
                                break;

                            // Fields are decoded and converted in column order: Tnum, DiseaseName,
                            // HasDisease. For example, the field "Name+A" decodes to "Name A".
                            DSReserve1.Disease.Rows.Add(new object[] { CheckData.Check_Int(HttpUtility.UrlDecode(shstrArry[0])), HttpUtility.UrlDecode(shstrArry[1]), CheckData.Check_Bool(HttpUtility.UrlDecode(shstrArry[2])) });
                        }

                        st1.Close();
                        // AcceptChanges marks the loaded rows Unchanged, so the next submit sends
                        // only the user's later edits and not the whole list as Added.
                        DSReserve1.Disease.AcceptChanges();
                    }
                    else if (act == "Insert")
                    {
                        // The OK dialog result closes the form after a successful submit,
                        // including a submit with no changes.
                        this.DialogResult = DialogResult.OK;
                    }
                    return;
                }

                // An abort is not reported to the user; only the flag is cleared so later runs are
                // not stopped.
                if (arg[0].ToString() == "已终止此次传送！")
                {
                    Cancel = false;
                    return;
                }

                // Any other first element, such as a server status that does not end in "true", is
                // shown as-is.
                MessageBox.Show(arg[0].ToString());
            }
            catch (Exception ex)
            {
                MyDeBug.debug("数据接收出错" + ex.ToString());
            }
        }
        #endregion
        #endregion

        #region 页面控制子程序
        #region StartProgress 开始处理时的页面控制
        /// <summary>
        /// StartProgress 开始处理时的页面控制
        /// </summary>
        void StartProgress()
        {
            // Buttons are disabled for the whole run so act and the table cannot change under the
            // worker. The bar and Progress restart from zero at each run.
            btnSure.Enabled = false;
            btnDel.Enabled = false;
            btnSave.Enabled = false;
            StatusBar.Visible = true;
            StatusBar.Value = 0;
            Progress = 0;
            timer.Start();
            this.Cursor = Cursors.WaitCursor;
        }
        #endregion

        #region UpdateCtrlStatus 页面控制子程序
        /// <summary>
        /// UpdateCtrlStatus 页面控制子程序
        /// </summary>
        void UpdateCtrlStatus()
        {
            // Undoes StartProgress and sets the status text back to ready, and RunWorkerCompleted
            // calls it at the end of every run.
            StatusBar.Visible = false;
            btnSave.Enabled = true;
            btnSure.Enabled = true;
            btnDel.Enabled = true;
            StatusLabel1.Text = Resources.ReadyText;
            this.Cursor = Cursors.Default;
            timer.Stop();
        }
        #endregion
        #endregion
    }
}
