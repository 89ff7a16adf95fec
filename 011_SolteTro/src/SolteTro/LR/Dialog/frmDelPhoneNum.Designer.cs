using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Media;
using Zoos_Http;
using SolteTro.ComClass;
using SolteTro.LR.Dialog;

namespace SolteTro.LR.Dialog
{
	public partial class frmDelPhoneNum : Form
	{
        //窗体重载方法
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //方法
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDelPhoneNum));
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.label3 = new System.Windows.Forms.Label();
            this.zm = new System.Windows.Forms.Button();
            this.TOnball = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.DTPThe = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dx = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // dx
            // 
            this.dx.AccessibleDescription = null;
            this.dx.AccessibleName = null;
            resources.ApplyResources(this.dx, "dx");
            this.dx.BackgroundImage = null;
            this.dx.CalendarFont = null;
            this.dx.CustomFormat = null;
            this.dx.Font = null;
            this.dx.Name = "dx";
            this.dx.ValueChanged += new System.EventHandler(this.dx_ValueChanged);
            // 
            // DTPThe
            // 
            this.DTPThe.AccessibleDescription = null;
            this.DTPThe.AccessibleName = null;
            resources.ApplyResources(this.DTPThe, "DTPThe");
            this.DTPThe.BackgroundImage = null;
            this.DTPThe.CalendarFont = null;
            this.DTPThe.CustomFormat = null;
            this.DTPThe.Font = null;
            this.DTPThe.Name = "DTPThe";
            this.DTPThe.ValueChanged += new System.EventHandler(this.DTPThe_ValueChanged);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // TOnball
            // 
            this.TOnball.AccessibleDescription = null;
            this.TOnball.AccessibleName = null;
            resources.ApplyResources(this.TOnball, "TOnball");
            this.TOnball.BackgroundImage = null;
            this.TOnball.Font = null;
            this.TOnball.Name = "TOnball";
            this.TOnball.UseVisualStyleBackColor = true;
            this.TOnball.Click += new System.EventHandler(this.TOnball_Click);
            // 
            // zm
            // 
            this.zm.AccessibleDescription = null;
            this.zm.AccessibleName = null;
            resources.ApplyResources(this.zm, "zm");
            this.zm.BackgroundImage = null;
            this.zm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.zm.Font = null;
            this.zm.Name = "zm";
            this.zm.UseVisualStyleBackColor = true;
            // 
            // frmDelPhoneNum
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = null;
            this.Controls.Add(this.dx);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DTPThe);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.zm);
            this.Controls.Add(this.TOnball);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDelPhoneNum";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmDelPhoneNum_Load_1);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        //字段
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private DateTimePicker dx;
        private DateTimePicker DTPThe;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button TOnball;
        private Button zm;
        private BackgroundWorker backgroundWorker1;
        private string hd = "";

		public frmDelPhoneNum()
		{
            InitializeComponent();
            this.Font = PublicData.FormFont;
            //去数据显示格式中的年月日
            DTPThe.Format = DateTimePickerFormat.Custom;
            DTPThe.CustomFormat = HFE.GetDateTimeFormat();
            dx.Format = DateTimePickerFormat.Custom;
            dx.CustomFormat = HFE.GetDateTimeFormat();
            DateTime dt = DateTime.Now;
            DTPThe.Value = new DateTime(dt.Year,dt.Month,dt.Day, 0, 0, 0);
            dx.Value = new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);
        }

        private void dx_ValueChanged(object sender, EventArgs e)
        {
            bool istc = (DTPThe.Value.Year == dx.Value.Year) ? (DTPThe.Value.Month == dx.Value.Month) : false;

            if (!istc)
            {
                dx.Value = new DateTime(DTPThe.Value.Year, DTPThe.Value.Month, DTPThe.Value.Day, 23, 59, 59);
            }

            istc = !(dx.Value < DTPThe.Value);
            if (istc)
            {
                return;
            }
            DTPThe.Value = dx.Value;
        }

        private void DTPThe_ValueChanged(object sender, EventArgs e)
        {
            bool istc = (DTPThe.Value.Year == dx.Value.Year) ? (DTPThe.Value.Month == dx.Value.Month) : false;

            if (!istc)
            {
                dx.Value = new DateTime(DTPThe.Value.Year, DTPThe.Value.Month, DTPThe.Value.Day, 23, 59, 59);
            }

            istc = !(dx.Value < DTPThe.Value);
            if (istc)
            {
                return;
            }
            DTPThe.Value = dx.Value;
        }

        //点击按钮
        private void TOnball_Click(object sender, EventArgs e)
        {
            //判断是否正在执行删除，防止用户对数据库进行并发操作
            if (backgroundWorker1.IsBusy)
            {
                return;
            }

            if (MessageBox.Show(this, HFE.GetLanguage(12820), HFE.GetLanguage(12821), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2) == DialogResult.No)
            {

                return;
            }

            hd = "DelPhoneNum";

            this.TOnball.Enabled = false;
            this.dx.Enabled = false;
            this.DTPThe.Enabled = false;
            this.label3.Visible = true;

            backgroundWorker1.RunWorkerAsync(new object[] { DTPThe.Value, dx.Value });
        }

        private void frmDelPhoneNum_Load_1(object sender, EventArgs e)
        {
            this.label3.Visible = false;
        }

        //后台删除数据
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            MemoryStream ms1 = null;
            wwHttp http = null;
            try
            {
                http = new wwHttp();
                http.PostMode = 2;	//Multi-Part Forms 这个比较好
                http.KeepAlive = true;
                object[] cs = (object[])e.Argument;

                //把POST表单保存到流中(再压缩后发给服务端)
                if (hd == "DelPhoneNum")
                {
                    using (MemoryStream msZip = new MemoryStream())
                    {
                        using (StreamWriter sw = new StreamWriter(msZip))
                        {
                            sw.WriteLine(SolteTro.Public.jiami.Encrypt(PublicData.siteid, SolteTro.LR.Properties.Settings.Default.siteid));
                            sw.WriteLine(PublicData.Instance.sn);
                            sw.WriteLine(((DateTime)cs[0]).Ticks.ToString());
                            sw.WriteLine(((DateTime)cs[1]).Ticks.ToString());
                            sw.WriteLine(SolteTro.Public.jiami.Encrypt(SolteTro.LR.Properties.Settings.Default.loginname, SolteTro.LR.Properties.Settings.Default.siteid));
                            sw.Flush();
                            ms1 = new MemoryStream();
                            ZipClass.CompressStream(msZip, ms1);
                            http.AddPostZipFile("submitdata", ms1);
                        }
                    }
                }

                if (http.Error)
                {
                    e.Result = http.ErrorMsg;
                    return;
                }
                string res = (string)http.GetUrl(PublicData.Instance.serverurl + "/PhoneOrderWS/receiveVoice.aspx" + "?siteid=" + SolteTro.LR.Properties.Settings.Default.siteid);
                if (http.Error)
                {
                    e.Result = new string[] { "error", http.ErrorMsg };
                }
                else
                {
                    e.Result = new string[] { "success", res };
                }
            }
            catch (Exception ex)
            {
                e.Result = new string[] { "error" };
                MyDeBug.debug("删除电话明细：" + ex.ToString());
            }
        }

        //删除后
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled)
                {
                    return;
                }
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message);
                    return;
                }


                if (hd == "DelPhoneNum")
                {
                    string[] s = (string[])e.Result;
                    if (s[0].ToString().IndexOf("error") > -1)
                    {
                        if (s[0].ToString() == "error")
                        {
                            MessageBox.Show(HFE.GetLanguage(12822));
                        }
                        else
                        {
                            MessageBox.Show(HFE.GetLanguage(12823));
                        }
                    }
                    else if (s[0].ToString() == "success")
                    {
                        if (s[1].ToString() == "success")
                        {
                            MessageBox.Show( HFE.GetLanguage(12824));
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            MessageBox.Show(HFE.GetLanguage(12823));
                        }
                    }
                    else
                    {
                        MessageBox.Show(HFE.GetLanguage(12823));
                    }
                }
            }
            catch (Exception exp)
            {
            	MyDeBug.debug("删除电话明细完成：" + exp.ToString());
            }
            finally
            {
                this.TOnball.Enabled = true;
                this.dx.Enabled = true;
                this.DTPThe.Enabled = true;
                this.label3.Visible = false;
            }
        }
    }
}
