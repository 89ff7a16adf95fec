/*
 * A settings dialog that reads a site's update and working-time settings from the remote server,
 * lets the user edit them, and posts only the changed values back. All three server calls run on
 * backgroundWorker1 and share one request script. The string field act selects the request:
 * getdownlist on load, setsysdown on OK, and loadreportlist after a file is picked for upload.
 * htUpdate holds the values as loaded and is the baseline for comparison. htTmp holds the changed
 * values that are sent. The completion handler reads act again to decide how to use the result.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zoos_Http;
using Microsoft.Win32;

namespace SolteTro.LR.Reserve
{
    public class frmRSetting : Form
    {
        /// <summary>
        /// When set, DoWork returns the cancel status before sending the request. The completion
        /// handler clears it again once that status comes back.
        /// </summary>
        public bool Cancel;
        /// <summary>
        /// Names the current request kind. It is written on the UI thread before RunWorkerAsync and
        /// read in both DoWork and RunWorkerCompleted, so it must not change while the worker is
        /// busy.
        /// </summary>
        public string act;
        /// <summary>
        /// Server values keyed by setting name. The key set fixed in Load decides which response
        /// headers are copied in and which fields btnOK compares.
        /// </summary>
        public Hashtable htUpdate;
        /// <summary>
        /// Only the settings whose edited value differs from htUpdate, rebuilt on each OK click and
        /// posted by setsysdown.
        /// </summary>
        public Hashtable htTmp;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lbVer;
        private System.Windows.Forms.NumericUpDown numVer;
        private System.Windows.Forms.Label lbLine;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label lbMsg;
        private System.Windows.Forms.Label lbVerTip;
        private System.Windows.Forms.TextBox txtDown;
        private System.Windows.Forms.Label lbDown;
        private System.Windows.Forms.LinkLabel linkBrowse;
        private System.Windows.Forms.TextBox txtWork;
        private System.Windows.Forms.Label lbWork;
        private System.Windows.Forms.TextBox txtTime;
        private System.Windows.Forms.Label lbTime;
        private System.Windows.Forms.Label lbTip1;
        private System.Windows.Forms.Label lbTip2;
        private System.Windows.Forms.CheckBox chkShutdown;

        public frmRSetting()
        {
            Cancel = false;
            act = string.Empty;
            htUpdate = new Hashtable();
            htTmp = new Hashtable();
            components = null;
            InitializeComponent();
            // Runs after InitializeComponent, so this font replaces whatever font the designer
            // code sets.
            this.Font = CommonPageLib.Get_Font("frmRSetting");
        }

        private void frmRSetting_Load(object sender, EventArgs e)
        {
            // These keys are seeded with empty values so that getdownlist posts them as field
            // names. Their presence also lets showSetting and btnOK_Click index them later; btnOK
            // calls ToString on each one and would throw if a key were missing.
            htUpdate.Add("auto_updates", "");
            htUpdate.Add("downws_baseurl", "");
            htUpdate.Add("wsinteval", "");
            htUpdate.Add("wordtime", "");
            htUpdate.Add("isclosedwindow", "");
            lbMsg.Text = "正在读取服务器配置，请稍候...";
            lbMsg.Visible = true;
            act = "getdownlist";
            disableControl();

            if (!backgroundWorker1.IsBusy)
            {
                backgroundWorker1.RunWorkerAsync();
            }
        }

        private void disableControl()
        {
            lbMsg.Visible = true;
            numVer.Enabled = false;
            txtTime.Enabled = false;
            txtWork.Enabled = false;
            linkBrowse.Enabled = false;
            txtDown.Enabled = false;
            this.UseWaitCursor = true;
        }

        /// <summary>
        /// Reverses disableControl. It runs at the start of every completion, including errors and
        /// cancellation, so the form never stays locked.
        /// </summary>
        private void enableControl()
        {
            lbMsg.Visible = false;
            numVer.Enabled = true;
            txtTime.Enabled = true;
            txtWork.Enabled = true;
            linkBrowse.Enabled = true;
            txtDown.Enabled = true;
            this.UseWaitCursor = false;
        }

        /// <summary>
        /// Element 0 of e.Result is a status. Any status ending in "Error" means a connection
        /// failure. "OK" is then dispatched by act. Any other text is shown as it is, for example a
        /// server Status header that did not end in OK.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                enableControl();
                if (e.Cancelled)
                    return;
                if (e.Error != null)
                    return;

                object[] arrResult = (object[])e.Result;
                if (arrResult[0].ToString().EndsWith("Error"))
                {
                    MessageBox.Show("无法连接到服务器，请联系客户服务中心。");
                }
                else if (string.Compare(arrResult[0].ToString(), "OK") == 0)
                {
                    if (string.Compare(act, "getdownlist") == 0)
                    {
                        //显示配置
                        showSetting();
                    }
                    else if (string.Compare(act, "setsysdown") == 0)
                    {
                        // Setting DialogResult closes the modal dialog only after the server
                        // accepted the change.
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    else if (string.Compare(act, "loadreportlist") == 0)
                    {
                        string strRemotemsg = arrResult[1].ToString();
                        // The upload result is the stored relative name, for example Files\b.xls,
                        // which becomes yuyue_server + /UploadFiles/ + websiteid + / +
                        // Files\b.xls.
                        txtDown.Text = string.Concat(new string[] { PublicData.Instance.yuyue_server, "/UploadFiles/", SolteTro.LR.Properties.Settings.Default.websiteid, "/", strRemotemsg });
                    }
                }
                else if (string.Compare(arrResult[0].ToString(), "请求失败:取消.") == 0)
                {
                    Cancel = false;
                }
                else
                {
                    MessageBox.Show(arrResult[0].ToString());
                }
            }
            catch (System.Exception ex)
            {
                MyDeBug.debug("读取服务器配置信息失败！异常描述：" + ex.ToString());
            }
        }

        //显示配置
        private void showSetting()
        {
            if (htUpdate.Contains("auto_updates"))
            {
                // Falls back to 1 when the server value converts to 0, which keeps numVer at or
                // above its Minimum of 1.
                numVer.Value = CheckData.Check_Int(htUpdate["auto_updates"]) == 0 ? 1 : CheckData.Check_Int(htUpdate["auto_updates"]);
            }
            if (htUpdate.Contains("downws_baseurl"))
            {
                string strDown = htUpdate["downws_baseurl"].ToString();
                if (string.IsNullOrEmpty(strDown) || strDown.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                    txtDown.Text = strDown;
                else
                    txtDown.Text = PublicData.Instance.yuyue_server + strDown;
            }
            if (htUpdate.Contains("wsinteval"))
            {
                txtWork.Text = htUpdate["wsinteval"].ToString();
            }
            if (htUpdate.Contains("wordtime"))
            {
                txtTime.Text = htUpdate["wordtime"].ToString();
            }
            if (htUpdate.Contains("isclosedwindow"))
            {
                chkShutdown.Checked = CheckData.Check_Bool(htUpdate["isclosedwindow"]);
            }
        }

        //后台加载下载信息
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // This local hides the field, but it refers to the same worker through sender.
            BackgroundWorker backgroundWorker1 = sender as BackgroundWorker;
            StreamReader stream = null;
            try
            {
                Object[] objArgument = (object[])e.Argument;
                Zoos_Http.wwHttp http = null;

                http = new Zoos_Http.wwHttp();
                http.PostMode = 2;
                http.KeepAlive = true;

                int count = 0;
                // The loop makes up to three attempts. count increases on each http.Error, and the
                // third failure returns {"Error", ErrorMsg}. Any success breaks out of the loop.
                // From the second attempt on, the extra modlastest key is added.
                while (true)
                {
                    if (count > 0) http.AddPostKey("modlastest", ""); 

                    string strURL = (string)PublicData.Instance.yuyue_server + "/Web/edition/loadverlist.aspx";
                    http.AddPostKey("act", act);
                    http.AddPostKey("WebID", SolteTro.LR.Properties.Settings.Default.websiteid);
                    if (string.Compare(act, "getdownlist") == 0)
                    {
                        // For getdownlist the seeded keys are posted, each with its current value
                        // URL-encoded, which is normally empty.
                        foreach (DictionaryEntry de in htUpdate)
                        {
                            http.AddPostKey(de.Key.ToString(), System.Web.HttpUtility.UrlEncode(de.Value.ToString()));
                        }
                    }
                    else if (string.Compare(act, "setsysdown") == 0)
                    {
                        foreach (DictionaryEntry de in htTmp)
                        {
                            http.AddPostKey(de.Key.ToString(), System.Web.HttpUtility.UrlEncode(de.Value.ToString()));
                        }
                    }
                    else if (string.Compare(act, "loadreportlist") == 0)
                    {
                        // objArgument exists only for loadreportlist. Index 0 is the local file
                        // path and index 1 is the Files\ name chosen in linkBrowse_Click.
                        http.AddPostKey("mydate", objArgument[1].ToString());
                        if (!http.AddPostFile(System.DateTime.Now.Ticks.ToString(), objArgument[0].ToString()))
                        {
                            e.Result = new object[] { "Error", "" };
                            return;
                        }
                    }
                    // Both cancellation checks run after the post keys are built and before the
                    // network call. Only the Cancel field produces a result that the completion
                    // handler treats specially.
                    if (backgroundWorker1.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (Cancel == true)
                    {
                        e.Result = new object[] { "请求失败:取消." };
                        return;
                    }
                    http.GetUrl(strURL);

                    if (http.Error)
                    {
                        count++;
                        if (count >= 3)
                        {
                            e.Result = new object[]{"Error", http.ErrorMsg};
                            return;
                        }
                    }
                    else
                        break;
                }

                // The server reports its outcome in a Status response header. A missing header is
                // treated as a failure, and any value ending in OK as success.
                string strStatus = http.WebResponse.Headers["Status"] as string;
                if (string.IsNullOrEmpty(strStatus))
                {
                    e.Result = new object[] { "Error","无法获取返回值!" };
                    return;
                }
                else if (strStatus.EndsWith("OK"))
                {
                    if (string.Compare(act, "getdownlist") == 0)
                    {
                        //获取返回的配置参数
                        string[] arrHeaders = http.Headers.AllKeys;
                        for (int i = 0; i < arrHeaders.Length; i++)
                        {
                            string key = arrHeaders[i];
                            // Only headers whose names already exist in htUpdate are taken, and
                            // each is URL-decoded. Headers the server returns that are not seeded
                            // there are ignored.
                            if (htUpdate.ContainsKey(key)) htUpdate[key] = System.Web.HttpUtility.UrlDecode(http.WebResponse.Headers[key]);
                        }
                        e.Result = new object[] { "OK" };
                    }
                    else if (string.Compare(act, "setsysdown") == 0)
                    {
                        e.Result = new object[] { "OK", null }; 
                    }
                    else if (string.Compare(act, "loadreportlist") == 0)
                    {
                        // The stored file name is returned so that the completion handler can
                        // build the download URL from it.
                        e.Result = new object[] { "OK", objArgument[1] };
                    }
                    else
                    {
                        e.Result = new object[] { "Error", "" };
                    }
                }
                else
                {
                    // The raw status text goes in slot 0, so the completion handler either shows
                    // it or treats it as an error when it ends in "Error".
                    e.Result = new object[] { strStatus, "Error" };
                }
            }
            catch (System.Exception ex)
            {
                e.Result = new object[] { "Error", ex.Message };
                MyDeBug.debug("调用WebService异常"+ex.ToString());
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
            }
        }

        //保存设置
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Ignores clicks while a load or upload is still running, because RunWorkerAsync would
            // throw if the worker were busy.
            if (backgroundWorker1.IsBusy)
                return;

            string strDown = txtDown.Text.Trim();
            if (!string.IsNullOrEmpty(strDown) && !strDown.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.Show("下载地址必须以http://开头。");
                return;
            }

            htTmp.Clear();
            // Each field is compared with its loaded value, and only the differences are queued.
            // For example, if numVer is 5 and the loaded value is 3, auto_updates=5 is sent and
            // unchanged fields are skipped.
            if (numVer.Value != (decimal)CheckData.Check_Int(htUpdate["auto_updates"])) htTmp.Add("auto_updates", numVer.Value);
            if (string.Compare(txtDown.Text.Trim(), htUpdate["downws_baseurl"].ToString()) != 0) htTmp.Add("downws_baseurl", txtDown.Text.Trim());
            if (string.Compare(txtWork.Text.Trim(), htUpdate["wsinteval"].ToString()) != 0) htTmp.Add("wsinteval", txtWork.Text.Trim());
            if (string.Compare(txtTime.Text.Trim(), htUpdate["wordtime"].ToString()) != 0) htTmp.Add("wordtime", txtTime.Text.Trim());
            if (CheckData.Check_Bool(htUpdate["isclosedwindow"]) != chkShutdown.Checked) htTmp.Add("isclosedwindow", chkShutdown.Checked.ToString());

            // When nothing changed, no request is made and the dialog closes as cancelled.
            if (htTmp.Count == 0)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }

            act = "setsysdown";
            lbMsg.Text = "正在提交，请稍候...";
            backgroundWorker1.RunWorkerAsync();
        }

        //上传Excel文件
        private void linkBrowse_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog ofdFile = new System.Windows.Forms.OpenFileDialog();
            ofdFile.Multiselect = false;
            ofdFile.Filter = "Excel文件(*.xls)|*.xls";
            // Reopens the dialog after a file that is too large, until a file of acceptable size
            // is chosen or the user cancels.
            while (ofdFile.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                //文件大小不能超过500M
                FileInfo file = new FileInfo(ofdFile.FileName);
                // 500 * 1024 * 1024 = 524,288,000 bytes, which still fits in an int.
                if (file.Length <= 500 * 1024 * 1024)
                {
                    string strFile = "Files";
                    // Keeps the text from the last backslash onward, so C:\a\b.xls becomes
                    // Files\b.xls.
                    strFile += ofdFile.FileName.Remove(0, ofdFile.FileName.LastIndexOf("\\"));
                    act = "loadreportlist";
                    disableControl();
                    lbMsg.Text = "正在提交，请稍候...";
                    backgroundWorker1.RunWorkerAsync(new string[] { ofdFile.FileName, strFile });
                    return;
                }
                MessageBox.Show(string.Format("Excel文件大小不能超过{0}。", "500MB"));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the Load, OK, link and worker events. btnCancel closes the
        /// dialog through its DialogResult alone, with no click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lbVer = new System.Windows.Forms.Label();
            this.numVer = new System.Windows.Forms.NumericUpDown();
            this.lbLine = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.lbMsg = new System.Windows.Forms.Label();
            this.lbVerTip = new System.Windows.Forms.Label();
            this.txtDown = new System.Windows.Forms.TextBox();
            this.lbDown = new System.Windows.Forms.Label();
            this.linkBrowse = new System.Windows.Forms.LinkLabel();
            this.txtWork = new System.Windows.Forms.TextBox();
            this.lbWork = new System.Windows.Forms.Label();
            this.txtTime = new System.Windows.Forms.TextBox();
            this.lbTime = new System.Windows.Forms.Label();
            this.lbTip1 = new System.Windows.Forms.Label();
            this.lbTip2 = new System.Windows.Forms.Label();
            this.chkShutdown = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numVer)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(400, 314);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(319, 314);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lbVer
            // 
            this.lbVer.AutoSize = true;
            this.lbVer.Location = new System.Drawing.Point(2, 178);
            this.lbVer.Name = "lbVer";
            this.lbVer.Size = new System.Drawing.Size(71, 12);
            this.lbVer.TabIndex = 4;
            this.lbVer.Text = "更新版本号：";
            // 
            // numVer
            // 
            this.numVer.Location = new System.Drawing.Point(100, 176);
            this.numVer.Maximum = new decimal(new int[] {
            1410065408,
            2,
            0,
            0});
            this.numVer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numVer.Name = "numVer";
            this.numVer.Size = new System.Drawing.Size(115, 21);
            this.numVer.TabIndex = 5;
            this.numVer.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbLine
            // 
            this.lbLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbLine.Location = new System.Drawing.Point(2, 308);
            this.lbLine.Name = "lbLine";
            this.lbLine.Size = new System.Drawing.Size(476, 1);
            this.lbLine.TabIndex = 6;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // lbMsg
            // 
            this.lbMsg.AutoSize = true;
            this.lbMsg.Location = new System.Drawing.Point(6, 323);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.Size = new System.Drawing.Size(47, 12);
            this.lbMsg.TabIndex = 7;
            this.lbMsg.Text = "请稍候...";
            // 
            // lbVerTip
            // 
            this.lbVerTip.AutoSize = true;
            this.lbVerTip.ForeColor = System.Drawing.Color.Blue;
            this.lbVerTip.Location = new System.Drawing.Point(221, 179);
            this.lbVerTip.Name = "lbVerTip";
            this.lbVerTip.Size = new System.Drawing.Size(137, 12);
            this.lbVerTip.TabIndex = 8;
            this.lbVerTip.Text = "（须大于客户端的版本号）";
            // 
            // txtDown
            // 
            this.txtDown.Location = new System.Drawing.Point(100, 12);
            this.txtDown.Name = "txtDown";
            this.txtDown.Size = new System.Drawing.Size(294, 21);
            this.txtDown.TabIndex = 13;
            // 
            // lbDown
            // 
            this.lbDown.AutoSize = true;
            this.lbDown.Location = new System.Drawing.Point(2, 15);
            this.lbDown.Name = "lbDown";
            this.lbDown.Size = new System.Drawing.Size(83, 12);
            this.lbDown.TabIndex = 12;
            this.lbDown.Text = "程序下载地址：";
            // 
            // linkBrowse
            // 
            this.linkBrowse.AutoSize = true;
            this.linkBrowse.Location = new System.Drawing.Point(398, 15);
            this.linkBrowse.Name = "linkBrowse";
            this.linkBrowse.Size = new System.Drawing.Size(77, 12);
            this.linkBrowse.TabIndex = 14;
            this.linkBrowse.TabStop = true;
            this.linkBrowse.Text = "上传程序文件";
            this.linkBrowse.Click += new System.EventHandler(this.linkBrowse_Click);
            // 
            // txtWork
            // 
            this.txtWork.Location = new System.Drawing.Point(100, 39);
            this.txtWork.Name = "txtWork";
            this.txtWork.Size = new System.Drawing.Size(294, 21);
            this.txtWork.TabIndex = 16;
            // 
            // lbWork
            // 
            this.lbWork.AutoSize = true;
            this.lbWork.Location = new System.Drawing.Point(2, 42);
            this.lbWork.Name = "lbWork";
            this.lbWork.Size = new System.Drawing.Size(59, 12);
            this.lbWork.TabIndex = 15;
            this.lbWork.Text = "工作间隔：";
            // 
            // txtTime
            // 
            this.txtTime.Location = new System.Drawing.Point(100, 66);
            this.txtTime.Multiline = true;
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new System.Drawing.Size(294, 104);
            this.txtTime.TabIndex = 19;
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new System.Drawing.Point(2, 69);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(59, 12);
            this.lbTime.TabIndex = 18;
            this.lbTime.Text = "工作时间：";
            // 
            // lbTip1
            // 
            this.lbTip1.AutoSize = true;
            this.lbTip1.ForeColor = System.Drawing.Color.Blue;
            this.lbTip1.Location = new System.Drawing.Point(2, 232);
            this.lbTip1.Name = "lbTip1";
            this.lbTip1.Size = new System.Drawing.Size(35, 12);
            this.lbTip1.TabIndex = 23;
            this.lbTip1.Text = "说明：";
            // 
            // lbTip2
            // 
            this.lbTip2.AutoSize = true;
            this.lbTip2.ForeColor = System.Drawing.Color.Blue;
            this.lbTip2.Location = new System.Drawing.Point(2, 253);
            this.lbTip2.Name = "lbTip2";
            this.lbTip2.Size = new System.Drawing.Size(173, 36);
            this.lbTip2.TabIndex = 24;
            this.lbTip2.Text = "工作时间每行填写一个时间段，\r\n例如：08:00-18:00\r\n修改后客户端重新启动生效。";
            // 
            // chkShutdown
            // 
            this.chkShutdown.AutoSize = true;
            this.chkShutdown.Location = new System.Drawing.Point(100, 206);
            this.chkShutdown.Name = "chkShutdown";
            this.chkShutdown.Size = new System.Drawing.Size(132, 16);
            this.chkShutdown.TabIndex = 25;
            this.chkShutdown.Text = "非工作时间自动关闭";
            this.chkShutdown.UseVisualStyleBackColor = true;
            // 
            // frmRSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(480, 346);
            this.Controls.Add(this.chkShutdown);
            this.Controls.Add(this.lbTip2);
            this.Controls.Add(this.lbTip1);
            this.Controls.Add(this.txtTime);
            this.Controls.Add(this.lbTime);
            this.Controls.Add(this.txtWork);
            this.Controls.Add(this.lbWork);
            this.Controls.Add(this.linkBrowse);
            this.Controls.Add(this.txtDown);
            this.Controls.Add(this.lbDown);
            this.Controls.Add(this.lbVerTip);
            this.Controls.Add(this.lbMsg);
            this.Controls.Add(this.lbLine);
            this.Controls.Add(this.numVer);
            this.Controls.Add(this.lbVer);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "远端服务器设置";
            this.Load += new System.EventHandler(this.frmRSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numVer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
