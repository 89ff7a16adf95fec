/*
 * Runs a full-screen, borderless welcome tour that steps through up to four background images, and
 * provides static helpers that try several browsers in turn to open a URL. HasShowFromNewIntro
 * builds the form and shows it modally only when CheckHasDisply finds the running product version
 * not yet recorded in a per-user marker file. The private ControlButton index drives the
 * navigation: pnBegin_Click, pnBack_Click and pnNext_Click move it between 0 and 3, and
 * ShowCurrentImage swaps the background to match. The browser helpers fall back to one another on
 * failure, so a single call can pass through several launch attempts.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;

namespace SolteTro.LR.Dialog
{
    public partial class NewIntroFrm_wb : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The four panels are transparent, hand-cursor click areas laid over the stretched
        /// background image, so the visible buttons are part of the picture itself.
        /// </summary>
        private System.Windows.Forms.Panel pnNext;
        private System.Windows.Forms.Panel pnBack;
        private System.Windows.Forms.Panel pnBegin;
        private System.Windows.Forms.Panel pnlSkip;

        public NewIntroFrm_wb()
        {
            InitializeComponent();

            try
            {
                // If the first image cannot be loaded, the result is set to OK instead of showing
                // a blank page.
                this.BackgroundImage = (Bitmap)Image.FromStream(new FileStream(AppDomain.CurrentDomain.BaseDirectory + "//images//Welcome.jpg", FileMode.Open, FileAccess.Read));
            }
            catch
            {
                DialogResult = DialogResult.OK;
            }

            string lang = "";
            string[] fon = new string[FontFamily.Families.Length];
            int i = 0;
            foreach (FontFamily fonfam in FontFamily.Families)
            {
                fon[i] = fonfam.Name;
                i += 1;
            }
            // Prefers "Microsoft Sans Serif" and then "Tahoma", checked against the names of all
            // installed font families.
            if (Array.IndexOf(fon, "Microsoft Sans Serif") != -1)
            {
                lang = "Microsoft Sans Serif";
            }
            else if (Array.IndexOf(fon, "Tahoma") != -1)
            {
                lang = "Tahoma";
            }
            Font f = new Font(lang, Convert.ToSingle(fontsize));

            // Panels are sized and placed as fractions of the primary screen's working area. For
            // example, at 1920x1040, pnlSkip becomes 96x83 at (1651, 42), pnBack sits at x=749,
            // pnBegin at x=883 and pnNext at x=1000, all at y=764.
            this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            this.pnlSkip.Size = new System.Drawing.Size(Convert.ToInt32(this.Width * 0.05), Convert.ToInt32(this.Height * 0.08));
            this.pnlSkip.Location = new Point(Convert.ToInt32(this.Width * 0.86), Convert.ToInt32(this.Height * 0.04));
            this.pnBegin.Size = new System.Drawing.Size(Convert.ToInt32(this.Width * 0.12), Convert.ToInt32(this.Height * 0.08));
            this.pnBack.Size = new System.Drawing.Size(Convert.ToInt32(this.Width * 0.13), Convert.ToInt32(this.Height * 0.075));
            this.pnNext.Size = new System.Drawing.Size(Convert.ToInt32(this.Width * 0.13), Convert.ToInt32(this.Height * 0.075));
            this.pnBegin.Location = new Point(Convert.ToInt32(this.Width * 0.46), Convert.ToInt32(this.Height * 0.735));
            this.pnBack.Location = new Point(Convert.ToInt32(this.Width * 0.39), Convert.ToInt32(this.Height * 0.735));
            this.pnNext.Location = new Point(Convert.ToInt32(this.Width * 0.521), Convert.ToInt32(this.Height * 0.735));
            // Back and Next stay hidden until Begin is clicked, so page 0 shows only Begin and
            // Skip.
            this.pnBack.Visible = false;
            this.pnNext.Visible = false;
            this.pnlSkip.BorderStyle = BorderStyle.None;
            this.pnBegin.BorderStyle = BorderStyle.None;
            this.pnBack.BorderStyle = BorderStyle.None;
            this.pnNext.BorderStyle = BorderStyle.None;
        }
        /// <summary>
        /// Point size used for the font built in the constructor.
        /// </summary>
        public static decimal fontsize = 9;
        /// <summary>
        /// Page index from 0 to 3, shared by the click handlers and ShowCurrentImage.
        /// </summary>
        private int ControlButton = 0;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnNext = new System.Windows.Forms.Panel();
            this.pnBack = new System.Windows.Forms.Panel();
            this.pnBegin = new System.Windows.Forms.Panel();
            this.pnlSkip = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnNext
            // 
            this.pnNext.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnNext.BackColor = System.Drawing.Color.Transparent;
            this.pnNext.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnNext.Location = new System.Drawing.Point(494, 424);
            this.pnNext.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnNext.Name = "pnNext";
            this.pnNext.Size = new System.Drawing.Size(145, 48);
            this.pnNext.TabIndex = 6;
            this.pnNext.Click += new System.EventHandler(this.pnNext_Click);
            // 
            // pnBack
            // 
            this.pnBack.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnBack.BackColor = System.Drawing.Color.Transparent;
            this.pnBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnBack.Location = new System.Drawing.Point(346, 423);
            this.pnBack.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnBack.Name = "pnBack";
            this.pnBack.Size = new System.Drawing.Size(138, 48);
            this.pnBack.TabIndex = 5;
            this.pnBack.Click += new System.EventHandler(this.pnBack_Click);
            // 
            // pnBegin
            // 
            this.pnBegin.BackColor = System.Drawing.Color.Transparent;
            this.pnBegin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnBegin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnBegin.Location = new System.Drawing.Point(423, 423);
            this.pnBegin.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnBegin.Name = "pnBegin";
            this.pnBegin.Size = new System.Drawing.Size(139, 48);
            this.pnBegin.TabIndex = 4;
            this.pnBegin.Click += new System.EventHandler(this.pnBegin_Click);
            // 
            // pnlSkip
            // 
            this.pnlSkip.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlSkip.BackColor = System.Drawing.Color.Transparent;
            this.pnlSkip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlSkip.Location = new System.Drawing.Point(812, 10);
            this.pnlSkip.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnlSkip.Name = "pnlSkip";
            this.pnlSkip.Size = new System.Drawing.Size(46, 47);
            this.pnlSkip.TabIndex = 7;
            this.pnlSkip.Click += new System.EventHandler(this.pnlSkip_Click);
            // 
            // frmNewIntro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(940, 574);
            this.Controls.Add(this.pnlSkip);
            this.Controls.Add(this.pnNext);
            this.Controls.Add(this.pnBack);
            this.Controls.Add(this.pnBegin);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "frmNewIntro";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmNewIntro";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// check has display
        /// </summary>
        /// <returns></returns>
        public bool CheckHasDisply()
        {
            // Returns true only the first time a given product version reaches this method, and
            // records that version, so a second call for the same version returns false.
            try
            {
                string ver = Application.ProductVersion.ToLower();

                string filePath;
                bool hasnotdisply;
                // Marker file is kept per user under the Personal folder, in a subfolder named by
                // AppInfo.GetAppFolderName().
                filePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\OMG\\Process\\" + AppInfo.GetAppFolderName() + "\\LiveDeliDisply";

                if (!File.Exists(filePath))
                {
                    // File.AppendAllText creates the file but not its folders; a missing folder
                    // throws and ends in the catch, which returns false.
                    File.AppendAllText(filePath, ver + ",");
                    return true;
                }
                else
                {
                    string[] strs = File.ReadAllLines(filePath);
                    // The lines are joined and wrapped in commas so that a whole entry is matched.
                    // Writes "1.0," then ",2.0" produce "1.0,,2.0", wrapped as ",1.0,,2.0,", which
                    // contains ",2.0," but not ",2.,".
                    hasnotdisply = ("," + string.Join(",", strs) + ",").Contains("," + ver + ",") == false;
                    if (hasnotdisply)
                    {
                        File.AppendAllText(filePath, "," + ver);
                        return true;
                    }
                    return false;
                }

            }
            catch
            {
                // Any I/O failure is treated as already shown, so the tour is skipped.
                return false;
            }
        }

        public static float ScaleY
        {
            get
            {
                IntPtr hdc = GetDC(IntPtr.Zero);
                // Ratio of two device capability values of the screen DC; the float cast makes it
                // a floating-point division rather than an integer one.
                float scaleY = (float)GetDeviceCaps(hdc, 117) / GetDeviceCaps(hdc, 10);
                // The screen DC taken by GetDC must be handed back with ReleaseDC on every read.
                ReleaseDC(IntPtr.Zero, hdc);
                return scaleY;
            }
        }


        #region  DPI API




        [DllImport("user32.dll", ExactSpelling = true)]

        private static extern IntPtr GetDC(IntPtr hwnd);
        [DllImport("gdi32.dll")]

        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);


        [DllImport("user32.dll", ExactSpelling = true)]

        private static extern IntPtr ReleaseDC(IntPtr hwnd, IntPtr hdc);

        #endregion

        public static void HasShowFromNewIntro(Form frm)
        {
            NewIntroFrm_wb form;
            bool hasnotdisply;

            // The form is built before the check, so its constructor, including the image load,
            // runs even when the tour is not shown.
            form = new NewIntroFrm_wb();
            hasnotdisply = form.CheckHasDisply();
            if (hasnotdisply == false)
                return;
            // Modal and owned by frm, so the caller blocks until the tour closes.
            form.ShowDialog(frm);
        }

        private void ShowCurrentImage()
        {
            string imageFile;
            switch (ControlButton)
            {
                case 0:
                    imageFile = "//images//Welcome.jpg";
                    break;
                case 1:
                    imageFile = "//images//Welcome1.jpg";
                    break;
                case 2:
                    imageFile = "//images//Welcome2.jpg";
                    break;
                case 3:
                    imageFile = "//images//Welcome3.jpg";
                    break;
                // Any index outside 0 to 3 leaves the current background unchanged.
                default:
                    return;
            }
            try
            {
                this.BackgroundImage = (Bitmap)Image.FromStream(new FileStream(AppDomain.CurrentDomain.BaseDirectory + imageFile, FileMode.Open, FileAccess.Read));
            }
            catch
            {
                // A missing page image ends the modal dialog with OK.
                DialogResult = DialogResult.OK;
            }
        }

        private void pnlSkip_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void pnBegin_Click(object sender, EventArgs e)
        {
            // Jumps straight to page 1 and swaps Begin for the Back/Next pair.
            ControlButton = 1;
            ShowCurrentImage();
            this.pnBegin.Visible = false;
            this.pnBack.Visible = true;
            this.pnNext.Visible = true;
        }

        private void pnBack_Click(object sender, EventArgs e)
        {
            ControlButton--;
            // Clamps the index at 0, so Back on page 1 returns to the welcome page and shows Begin
            // again.
            if (ControlButton < 1)
            {
                ControlButton = 0;
            }
            ShowCurrentImage();
            if (ControlButton == 0)
            {
                this.pnBegin.Visible = true;
                this.pnBack.Visible = false;
                this.pnNext.Visible = false;
            }
        }

        private void pnNext_Click(object sender, EventArgs e)
        {
            // Next on page 3 ends the tour with OK instead of advancing.
            if (ControlButton != 3)
            {
                ControlButton++;
                ShowCurrentImage();
                this.pnBegin.Visible = false;
                this.pnBack.Visible = true;
                this.pnNext.Visible = true;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        //Open browser
        public static void OpenBrowserUrl(string url)
        {
            try
            {
                // The key path depends on process bitness (IntPtr.Size is 4 in a 32-bit process);
                // it only picks which branch runs, and both branches start IExplore.exe.
                string Key = @"HTTP\Shell\Open\Command";
                if (IntPtr.Size == 4)
                {
                    Key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\IEXPLORE.EXE";
                }
                RegistryKey registrykey = Registry.LocalMachine.OpenSubKey(Key);
                Process proc = null;
                if (registrykey != null)
                {
                    proc = Process.Start("IExplore.exe", url);
                }
                else
                {
                    proc = Process.Start("IExplore.exe", url);
                }
                // A null process or any exception falls through to OpenFireFox, which may in turn
                // go on to the default browser and then to Internet Explorer.
                if (proc == null)
                {
                    OpenFireFox(url);
                }

            }
            catch
            {

                OpenFireFox(url);
            }

        }
        //By default
        public static void OpenIe(string url)
        {
            // Tries Internet Explorer by name first and returns at once on success.
            try
            {
                System.Diagnostics.Process.Start("IExplore.exe", url);
                return;

            }
            catch (Exception ex)
            {
                // A failed first attempt shows its message before the fixed install paths are
                // tried, so the user can see an error even when a later launch succeeds.
                MessageBox.Show(ex.Message);
            }
            try
            {
                System.Diagnostics.ProcessStartInfo IE = null;
                // The 32-bit install folder is checked before the native one.
                if (File.Exists("C:\\Program Files (x86)\\Internet Explorer\\IExplore.exe"))
                {
                    IE = new System.Diagnostics.ProcessStartInfo();
                    IE.FileName = "C:\\Program Files (x86)\\Internet Explorer\\IExplore.exe";
                    IE.Arguments = url;
                    IE.UseShellExecute = false;
                    IE.CreateNoWindow = true;
                    System.Diagnostics.Process.Start(IE);
                }
                else if (File.Exists("C:\\Program Files\\Internet Explorer\\IExplore.exe"))
                {
                    IE = new System.Diagnostics.ProcessStartInfo();
                    IE.FileName = "C:\\Program Files\\Internet Explorer\\IExplore.exe";
                    IE.Arguments = url;
                    IE.UseShellExecute = false;
                    IE.CreateNoWindow = true;
                    System.Diagnostics.Process.Start(IE);
                }
                else  //if don't have IE
                {
                    // With no Internet Explorer found, Yes sends the download link through
                    // OpenDefaultBrowserUrl, whose own failure path comes back to OpenIe.
                    DialogResult res = MessageBox.Show("Download IE", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (res == DialogResult.Yes)
                        OpenDefaultBrowserUrl("https://ie.example/download");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //By default
        public static void OpenDefaultBrowserUrl(string url)
        {
            try
            {
                Microsoft.Win32.RegistryKey shell = Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command");//已获取到用户设置的浏览器路径值
                if (shell == null)
                {
                    Process p = System.Diagnostics.Process.Start("explorer.exe", url);
                    if (p == null)
                        System.Diagnostics.Process.Start(url);
                }
                else
                {
                    // Reads the default value of the key, the command line registered for http
                    // links.
                    string BrowserPath = shell.GetValue("").ToString();
                    string FileName = "";
                    // Looks for ".exe" case-sensitively, then ".EXE".
                    Int32 i = BrowserPath.IndexOf(".exe", System.StringComparison.Ordinal);
                    if (i == -1)
                    {
                        i = BrowserPath.IndexOf(".EXE", System.StringComparison.Ordinal);
                    }
                    // 以上操作不能获取浏览器类型，此处作处理获取类似于IE/firefox/chrome的浏览器名称
                    FileName = BrowserPath.Substring(1, (i + 3));
                    // The Substring skips the first character, the opening quote of a quoted path,
                    // and ends on the last letter of ".exe". For "\"C:\\b\\x.exe\" %1", i is 7 and
                    // Substring(1, 10) gives C:\b\x.exe.
                    Process p = System.Diagnostics.Process.Start(FileName, url);
                    if (p == null)
                    {
                        Process p1 = System.Diagnostics.Process.Start("explorer.exe", url);
                        if (p1 == null)
                            System.Diagnostics.Process.Start(url);
                    }
                }

            }
            catch
            {
                // Any exception here, including a null default value, hands the URL to OpenIe.
                OpenIe(url);
            }

        }

        //Firefox
        public static void OpenFireFox(string url)
        {
            try
            {
                // A 64-bit process reads the Wow6432Node view and a 32-bit process the plain key.
                string Key = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\App Paths\firefox.exe";
                if (IntPtr.Size == 4)
                {
                    Key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\firefox.exe";
                }
                Microsoft.Win32.RegistryKey registrykey = Registry.LocalMachine.OpenSubKey(Key);
                // Firefox is started in both branches; the key only decides the fallback when
                // Process.Start returns null: Internet Explorer if the key exists, the default
                // browser if it does not.
                if (registrykey != null)
                {
                    Process p = System.Diagnostics.Process.Start("firefox.exe", url);
                    if (p == null)
                    {
                        OpenIe(url);
                    }
                }
                else
                {
                    Process p = System.Diagnostics.Process.Start("firefox.exe", url);
                    if (p == null)
                    {
                        OpenDefaultBrowserUrl(url);
                    }
                }
            }
            catch
            {
                // A thrown exception, for example when firefox.exe cannot be found, goes to the
                // default browser.
                OpenDefaultBrowserUrl(url);
            }
        }
    }
}
