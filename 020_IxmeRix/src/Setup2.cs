/*
 * Downloads a runtime installer, runs it, and shows progress on a borderless form before handing
 * off to Setup3 on success or Setup4 on failure. A one-shot timer starts DownLoad, which runs on a
 * background thread. That thread resumes a partial file with an HTTP range request, checks the
 * result against an MD5 digest, and marshals every UI change back through the captured
 * SynchronizationContext. Install then starts the installer process without waiting for it and
 * hands monitoring to an AsyncWorker that runs RemInvaUrlFunc. The monitor polls until the
 * installer process is gone and sets the static isSetUpOK flag. RemInvaUrlFunc_End reads that flag
 * to pick the next form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using IxmeRix.Utilitys;
using MD5Encode = AutoUpdate.MD5Encode;

namespace IxmeRix
{
    public partial class Setup2 : Form
    {
        protected readonly IxmeRix.Utilitys.FormShadow.FormShadowDecorator ShadowDecorator;

        //移动无窗体的控件
        private const int WM_LBUTTONDOWN = 0x201;
        private const int WM_NCLBUTTONDOWN = 0x201;
        /// <summary>
        /// Hit-test code for the caption area, placed in WParam by WndProc.
        /// </summary>
        private const int HTCAPTION = 0x2;
        /// <summary>
        /// Captured on the UI thread; the download thread calls Send on it for every label, bar or
        /// form change.
        /// </summary>
        public SynchronizationContext uiSyncContext;
        public Point mPoint;

        /// <summary>
        /// Progress as a fraction from 0 to 1, written by RemInvaUrlFunc_RunReport.
        /// </summary>
        private double num = 0.0;/*进度条*/

        /// <summary>
        /// Rewrites a left-button press on the form itself into a non-client press (0xA1) on the
        /// caption, so Windows drags the borderless window. Child controls use the mouse handlers
        /// instead.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_LBUTTONDOWN)
            {
                m.Msg = 0xA1;
                m.LParam = IntPtr.Zero;
                m.WParam = new IntPtr(HTCAPTION);
            }
            base.WndProc(ref m);
        }

        public bool hasNoClose = true;//不允许关闭

        private IxmeRix.Utilitys.AsyncWorker _worker_RemInvaUrl;
        /// <summary>
        /// Static, so a value set here stays for the rest of the process; RemInvaUrlFunc sets it
        /// and RemInvaUrlFunc_End reads it.
        /// </summary>
        public static bool isSetUpOK = false;

        private DateTime dteStartTime = System.DateTime.Now;

        public Setup2()
        {
            InitializeComponent();
            // Read after InitializeComponent has created controls on the calling thread, so it
            // holds that thread's WinForms context.
            uiSyncContext = SynchronizationContext.Current;
            
            this.MouseMove += new MouseEventHandler(WindowMouseMove);
            this.MouseDown += new MouseEventHandler(WindowMouseDown);
            this.pBoxLogo.MouseMove += new MouseEventHandler(WindowMouseMove);
            this.pBoxLogo.MouseDown += new MouseEventHandler(WindowMouseDown);
            this.labTitle.MouseMove += new MouseEventHandler(WindowMouseMove);
            this.labTitle.MouseDown += new MouseEventHandler(WindowMouseDown);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.None;

            // At a width of 350 this gives a logo of 223x63 at (63, 105).
            pBoxLogo.Size = new Size(223, Convert.ToInt32(this.Width * 0.18));
            pBoxLogo.Location = new Point((this.Width - pBoxLogo.Width) / 2, Convert.ToInt32(this.Width * 0.3));
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void WindowMouseDown(object sender, MouseEventArgs e)
        {
            mPoint.X = e.X;
            mPoint.Y = e.Y;
        }
        /// <summary>
        /// 鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void WindowMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)//如果按下的左键，窗体跟着鼠标的位置一起移动
            {
                Point mPos = MousePosition;
                mPos.Offset(-mPoint.X, -mPoint.Y);
                Location = mPos;
            }
        }

        private void Setup2_FormClosing(object sender, FormClosingEventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// 下载程序
        /// </summary>
        public void DownLoad()
        {

            new Thread(new ThreadStart(() =>
            {
                try
                {
                    // The installer is kept at a fixed path under App.DataSrc, so a later run can
                    // reuse or resume it.
                    string sDownPath = App.DataSrc + @"Downloads\tmp\";
                    if (!Directory.Exists(sDownPath))
                    {
                        Directory.CreateDirectory(sDownPath);
                    }
                    String sFull = sDownPath + "netv4.exe";
                    // A file already present whose digest matches is installed directly with no
                    // network access.
                    if (MD5Encode.FileToMD5(sDownPath + "netv4.exe") == "JRdD39P9pBRXBSS6yeVTgQ==")
                    {
                        /*搜索出本地已存文件，不需要下载*/
                        uiSyncContext.Send((object obj) =>
                        {
                            num = 0.8;
                            labMsg.Text = "下载完成...";
                            Install(sDownPath + "netv4.exe");
                        }, null);
                    }
                    else
                    {
                        long lStartPos = 0;
                        FileStream fs;
                        // An existing file that fails the digest is treated as a partial download:
                        // writing starts at its end, and that length becomes the range start.
                        if (File.Exists(sFull))
                        {
                            fs = File.OpenWrite(sFull);
                            lStartPos = fs.Length;
                            fs.Seek(lStartPos, SeekOrigin.Current);
                        }
                        else
                        {
                            fs = new FileStream(sFull, FileMode.Create);
                            lStartPos = 0;
                        }

                        try
                        {
                            HttpWebRequest myRequest = (HttpWebRequest)HttpWebRequest.Create(App.Net4Url);
                            if (lStartPos > 0)
                            {
                                myRequest.AddRange((int)lStartPos);
                            }
                            Stream sock = myRequest.GetResponse().GetResponseStream();
                            byte[] curByte = new byte[512];
                            int resObj = 0;
                            long totalBytes = myRequest.GetResponse().ContentLength;//获得下载文件的大小
                            resObj = sock.Read(curByte, 0, 512);
                            while (resObj > 0)
                            {
                                fs.Write(curByte, 0, resObj);
                                resObj = sock.Read(curByte, 0, 512);
                                // With a range request, ContentLength covers only the remaining
                                // bytes, so the start offset is added back. For example, 10 MB on
                                // disk plus 40 MB remaining gives 50 MB, and 25 MB written shows
                                // 50%.
                                long total = totalBytes + lStartPos;

                                long fptg = (int)(((double)fs.Length) / ((double)total) * 100);
                                string downBytes = "正在下载,已下载 " + ParseTo.ConverBytesToString(fs.Length) + " 共 " + ParseTo.ConverBytesToString(total) + " ...";

                                // Send blocks this thread until the UI has applied the update, so
                                // each 512-byte chunk waits for the repaint.
                                uiSyncContext.Send((object obj) =>
                                {
                                    string[] args = (string[])obj;
                                    labMsg.Text = args[1].ToString();
                                    // Values below 1 are shown as 1%. The bar is the 282-pixel
                                    // track times the percent, so 50 gives 141.
                                    labP1.Text = ((string.IsNullOrEmpty(args[0]) || Convert.ToInt32(args[0]) < 1) ? "1": args[0]) + "%";
                                    panel2.Width = Convert.ToInt32(panel1.Width * (Convert.ToInt32(args[0]) * 0.01));
                                }, new string[] { fptg.ToString(), downBytes});

                            }
                            // Closed before hashing so the whole file is on disk when the digest
                            // is computed.
                            fs.Close();
                            sock.Close();

                            if (MD5Encode.FileToMD5(sDownPath + "netv4.exe") == "JRdD39P9pBRXBSS6yeVTgQ==")
                            {
                                uiSyncContext.Send((object obj)=> 
                                {
                                    labMsg.Text = "下载完成...";
                                    Install(sDownPath + "netv4.exe");
                                },null);
                            }
                            else
                            {
                                uiSyncContext.Send((object obj) =>
                                {
                                    // A digest mismatch shows the failure form and stops without
                                    // installing.
                                    new Setup4("下载失败").Show();
                                    this.Hide();
                                }, null);
                                return;
                            }
                        }
                        catch (Exception ec)
                        {
                            // Releases the file handle and logs the error before showing the
                            // failure form. The file keeps whatever was written for a later
                            // resume.
                            fs.Close();
                            App.Logers("[IxmeRix_Setup2_DownLoad]", sDownPath + "netv4.exe", ec);

                            uiSyncContext.Send((object obj) =>
                            {
                                new Setup4("下载失败").Show();
                                this.Hide();
                            }, null);
                        }
                    }


                }
                catch
                { }

            })) { IsBackground = true }.Start();

        }


        /// <summary>
        /// 安装
        /// </summary>
        /// <param name="sFilePath"></param>
        public void Install(string sFilePath)
        {
            try
            {
                // Refuses to start while a process named netv4, the downloaded installer's name,
                // is running.
                if (RunEnvironment.CheckProcessExisit("netv4"))
                {
                    MessageBox.Show("另一个升级程序正在进行，请稍后再试");
                    return;
                }

                /*提前检测应该要安装的运行库*/
                try
                {
                    // Versions whose string contains 5.1 skip the warning about the elevation
                    // prompt.
                    if (!Environment.OSVersion.ToString().Contains("5.1"))
                    {
                        MessageBox.Show("即将启动“dotNetFx40”安装程序，若途出现“您要允许以下程序对此计算机进行更改吗？”提示，请点击同意。");
                    }
                    
                    labMsg.Text = "正在安装支持文件...";
                    Process pMobile = new Process();
                    // Runs the installer quietly with no restart. Start does not wait, so
                    // completion is detected by polling in RemInvaUrlFunc.
                    pMobile.StartInfo = new ProcessStartInfo()
                    {
                        Arguments = "/q /norestart /ChainingPackage FullX64Bootstrapper",
                        CreateNoWindow = false,
                        FileName = sFilePath,
                    };
                    pMobile.Start();
                }
                catch { }

                // The polling starts even if launching the installer threw, because that error is
                // swallowed above. The poll then sees no netv4 process and judges the result by
                // whether v4 is present.
                _worker_RemInvaUrl = new IxmeRix.Utilitys.AsyncWorker(this);
                _worker_RemInvaUrl.Run("RemInvaUrlFunc", new object[] { "请稍作等待，安装将很快完成..." });

            }
            catch (Exception e)
            {
                App.Logers("Form1_Install", sFilePath, e);
            }
        }



        /// <summary>
        /// 安装程序
        /// </summary>
        /// <param name="param">参数数组</param>
        public void RemInvaUrlFunc(object[] param)
        {
            
            // Counts polls, about one per second, and begins reporting at 2. The first pass
            // reports 10%, and nothing is reported again until pass 16. Later passes report 15,
            // 30, 35, 60 and 80, and 99 after pass 80. The loop has no time limit and ends only
            // when the netv4 process is gone.
            int i = 1;
            while (true)
            {
                i = i + 1;
                Thread.Sleep(1000);

                if (RunEnvironment.CheckProcessExisit("netv4") == false)
                {
                    // Success is judged by whether a v4 runtime is detected, not by the
                    // installer's exit code.
                    if (!RunEnvironment.CheckNetVerExisit("v4"))
                    {
                        _worker_RemInvaUrl.RunReport(100, "安装失败...");
                    }
                    else
                    {
                        isSetUpOK = true;
                        _worker_RemInvaUrl.RunReport(100, "安装完成...");
                    }
                    return;/*终止*/
                }
                else
                {
                    if ((i) > 80)/*结束*/
                    {
                        _worker_RemInvaUrl.RunReport(99, "正在安装支持文件......");
                    }
                    else if ((i) > 60)
                    {
                        _worker_RemInvaUrl.RunReport(80, "正在安装支持文件.....");
                    }
                    else if ((i) > 50)
                    {
                        _worker_RemInvaUrl.RunReport(60, "正在安装支持文件.....");
                    }
                    else if ((i) > 40)
                    {
                        _worker_RemInvaUrl.RunReport(35, "正在安装支持文件....");
                    }
                    else if ((i) > 30)
                    {
                        _worker_RemInvaUrl.RunReport(30, "正在安装支持文件...");
                    }
                    else if ((i) > 15)
                    {
                        _worker_RemInvaUrl.RunReport(15, "正在安装支持文件..");
                    }
                    else if ((i) < 3)/*开始*/
                    {
                        _worker_RemInvaUrl.RunReport(10, "正在安装支持文件.");
                    }
                }
            }
        }


        /// <summary>
        /// args1 is a percent from 0 to 100. For 35 the bar becomes 282 × 0.35 ≈ 99 pixels, and
        /// splitting on '.' keeps the label at the integer part.
        /// </summary>
        public void RemInvaUrlFunc_RunReport(int args1, object args2)
        {
            labMsg.Text = args2.ToString();

            num = args1 * 0.01;
            this.panel2.Width = Convert.ToInt32(panel1.Width * num);
            this.labP1.Text = (num * 100).ToString().Split('.')[0] + "%";
        }

        public void RemInvaUrlFunc_End(object args2)
        {
            // Chooses the next form from the static flag that RemInvaUrlFunc set.
            if(!isSetUpOK)
            {
                new Setup4("安装失败").Show();
                this.Hide();
            }else{
                new Setup3("安装成功，正在启动模块").Show();
                this.Hide();
            }
           
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled on the first tick so DownLoad starts once, one second after the form
            // appears.
            this.timer1.Enabled = false;
            DownLoad(); 
        }
    }
}
