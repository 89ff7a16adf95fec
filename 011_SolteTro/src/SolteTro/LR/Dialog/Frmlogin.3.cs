/*
 * Validates the login form's company number, user name and password, prepares a per-database login
 * cache file, then starts the login on the background worker wnM6hOXmkeU. The click handler
 * records server URLs and company settings in the shared system info. It moves an older cache file
 * from the Login folder into a per-database subfolder and passes that file's last write time to
 * the worker. If a window for the same database and user already exists and another process of
 * this program is running, it sends that window "Kill" and exits instead of logging in. Both mouse
 * handlers copy Kf06ng4AZjF's image onto Bnn6hX1WD6o.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SolteTro.LR.UserControls;
using SolteTro.LR.Data;
using SolteTro.LR.Helpers;

namespace SolteTro.LR.Dialog
{
    public partial class frmLogin : Form
    {
        /// <summary>
        /// Each failed check shows a message, focuses the field at fault and returns before any
        /// folder, file or worker work is done.
        /// </summary>
        private void Btn_Login_Click(object sender, EventArgs e)
        {
            string strPath;
            string strFile;
            string strCode;
            int nIndex;
            int nYear;
            long nTicks;
            int hwnd;
            COPYDATASTRUCT cds;

            ((PublicData)Shared.lrposOrCantomOrRetail.systeminfo).serverurl = null;
            nMY6nQQ5uSI.Text = nMY6nQQ5uSI.Text.Trim();
            nMY6nQQ5uSI.Tag = nMY6nQQ5uSI.Text.Trim();
            C6x6n19vJsT.Text = C6x6n19vJsT.Text.Trim();

            // The user name later becomes part of a file name, so characters invalid in file names
            // or paths are rejected, as is "..". For example, "a/b" fails at the first check.
            nIndex = nMY6nQQ5uSI.Text.IndexOfAny(Path.GetInvalidFileNameChars());
            if (nIndex > -1)
            {
                MessageBox.Show(this, Properties.Resources.InvalidCharacter + ": " + nMY6nQQ5uSI.Text[nIndex].ToString());
                nMY6nQQ5uSI.Focus();
                return;
            }
            nIndex = nMY6nQQ5uSI.Text.IndexOfAny(Path.GetInvalidPathChars());
            if (nIndex > -1)
            {
                MessageBox.Show(this, Properties.Resources.InvalidCharacter + ": " + nMY6nQQ5uSI.Text[nIndex].ToString());
                nMY6nQQ5uSI.Focus();
                return;
            }
            // For "..", the character shown in the message is the first dot.
            nIndex = nMY6nQQ5uSI.Text.IndexOf("..");
            if (nIndex > -1)
            {
                MessageBox.Show(this, Properties.Resources.InvalidCharacter + ": " + nMY6nQQ5uSI.Text[nIndex].ToString());
                nMY6nQQ5uSI.Focus();
                return;
            }

            // The company number must be exactly 11 characters. Its first three must parse as an
            // integer below, so "02312345678" gives nYear 23.
            if (agE6nVtH2R4.Text.Length != 11)
            {
                MessageBox.Show(this, Properties.Resources.InvalidCompanyNo);
                agE6nVtH2R4.Focus();
                return;
            }

            ((PublicData)Shared.lrposOrCantomOrRetail.systeminfo).serverurl1 = sharedata.GetServerUrl(agE6nVtH2R4.Text);
            if (((PublicData)Shared.lrposOrCantomOrRetail.systeminfo).serverurl1 == "")
            {
                MessageBox.Show(this, Properties.Resources.CompanyNotFound);
                agE6nVtH2R4.Focus();
                return;
            }

            if (!int.TryParse(agE6nVtH2R4.Text.Substring(0, 3), out nYear))
            {
                MessageBox.Show(this, Properties.Resources.InvalidCompanyYear);
                agE6nVtH2R4.Focus();
                return;
            }

            // The user name and password are required only in local login mode. Other modes go on
            // with these fields empty.
            if (Shared.lrposOrCantomOrRetail.userinfo.LoginMode == "local")
            {
                if (string.IsNullOrEmpty(nMY6nQQ5uSI.Text))
                {
                    MessageBox.Show(this, Properties.Resources.UserIdRequired);
                    nMY6nQQ5uSI.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(C6x6n19vJsT.Text))
                {
                    MessageBox.Show(this, Properties.Resources.PasswordRequired);
                    C6x6n19vJsT.Focus();
                    return;
                }
            }

            Shared.lrposOrCantomOrRetail.userinfo.CompanyNo = agE6nVtH2R4.Text;
            sharedata.LoadCompanyConfig(Shared.lrposOrCantomOrRetail.userinfo.DbName);
            Ilj6hWe1LkL.Enabled = true;
            hxE6nYMZASG.Value = 0;
            hxE6nYMZASG.Visible = true;

            strPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Application.CompanyName + "\\Login\\";
            if (!Directory.Exists(strPath))
                Directory.CreateDirectory(strPath);
            uEm6hGGVksG = strPath + Shared.lrposOrCantomOrRetail.userinfo.DbName + "\\";
            if (!Directory.Exists(uEm6hGGVksG))
                Directory.CreateDirectory(uEm6hGGVksG);
            uEm6hGGVksG = uEm6hGGVksG + "\\user_" + agE6nVtH2R4.Text + "_" + nMY6nQQ5uSI.Text + "_" + Shared.lrposOrCantomOrRetail.userinfo.LoginMode.ToLower() + ".dat";
            strFile = strPath + "\\user_" + agE6nVtH2R4.Text + "_" + nMY6nQQ5uSI.Text + "_" + Shared.lrposOrCantomOrRetail.userinfo.LoginMode.ToLower() + ".dat";
            // A same-named file left directly under Login is moved into the database folder. Copy
            // or delete errors are swallowed, so the login continues either way.
            if (File.Exists(strFile))
            {
                try
                {
                    File.Copy(strFile, uEm6hGGVksG, true);
                    File.Delete(strFile);
                }
                catch { }
            }

            // nTicks stays 0 when no cache file exists. Otherwise it holds the file's last write
            // time, which is sent as args[3].
            nTicks = 0L;
            if (File.Exists(uEm6hGGVksG))
                nTicks = File.GetLastWriteTime(uEm6hGGVksG).Ticks;

            sharedata.LoadLoginSetting();
            // The window title joins product name, database name and user name. A nonzero handle
            // means such a window is already open.
            hwnd = MainForm2.FindWindow(null, Application.ProductName + " - " + Shared.lrposOrCantomOrRetail.userinfo.DbName + " - " + nMY6nQQ5uSI.Text);
            if (hwnd != 0)
            {
                Process[] processes = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
                // The message is sent and the program exits only when more than one process with
                // this process name is running.
                if (processes.Length != 1)
                {
                    byte[] data = Encoding.Default.GetBytes("Kill");
                    cds = new COPYDATASTRUCT();
                    cds.dwData = (IntPtr)100;
                    cds.lpData = "Kill";
                    cds.cbData = data.Length + 1;
                    MainForm2.SendMessage(hwnd, 74, 0, ref cds);
                    MainForm2 frmMain = this.Owner as MainForm2;
                    if (frmMain.notifyIcon1 != null)
                        frmMain.notifyIcon1.Visible = false;
                    Application.Exit();
                    return;
                }
            }

            // A blank code is replaced by a random number from 100000 to 999998, then the year is
            // appended, so "482915" with nYear 23 becomes "48291523".
            strCode = blX6nuuGmQb.Text.Trim();
            if (string.IsNullOrEmpty(strCode))
                strCode = new Random().Next(100000, 999999).ToString();
            strCode = strCode + nYear.ToString();

            P7d6h2H5cna = nMY6nQQ5uSI.Text;
            DsZ6hCDfF4E = agE6nVtH2R4.Text;

            // The worker receives these nine arguments in this order, and args[8] is always "0".
            string[] args = new string[9];
            args[0] = nMY6nQQ5uSI.Text;
            args[1] = C6x6n19vJsT.Text;
            args[2] = agE6nVtH2R4.Text;
            args[3] = nTicks.ToString();
            args[4] = sharedata.GetMachineCode();
            args[5] = sharedata.GetLocalIP();
            args[6] = strCode;
            args[7] = UI56hIJlCXy;
            args[8] = "0";

            Kf06ng4AZjF.Enabled = false;
            WVM6n9MJSAP.Enabled = false;
            // Any open CannDS is closed and cleared before the worker starts.
            if (((PublicData)Shared.lrposOrCantomOrRetail.systeminfo).CannDS != null)
                ((PublicData)Shared.lrposOrCantomOrRetail.systeminfo).CannDS.Close();
            ((PublicData)Shared.lrposOrCantomOrRetail.systeminfo).CannDS = null;
            V2n6nKbkiuf.Text = Properties.Resources.LoggingIn;
            wnM6hOXmkeU.RunWorkerAsync(args);
        }
        /// <summary>
        /// Both handlers make the same assignment.
        /// </summary>
        private void NumEmpLogin_MouseClick(object sender, EventArgs e)
        {
            Bnn6hX1WD6o.Image = Kf06ng4AZjF.Image;
        }
        private void NumEmpLogin_MouseLeave(object sender, EventArgs e)
        {
            Bnn6hX1WD6o.Image = Kf06ng4AZjF.Image;
        }
    }
}
