/*
 * Builds the login form: it places the form's controls, fills the site list from files in a
 * per-licence settings folder, and restores saved options, password, user name and site from the
 * application settings. The constructor calls LoadSites before LoadSettings, so the site list is
 * filled before the saved site is written into JpaqEj9m15K. The site names found on disk are also
 * copied into the shared SiteMangeData.LoginLoadSites list. CancelAndClose waits for GSUqE7DLunJ
 * to stop being busy before closing the form.
 */
namespace SolteTro.LR.Dialog
{
    using SolteTro.LR.DBAccess;
    using SolteTro.LR.Lex;
    using SolteTro.LR.Properties;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class Login : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Login()
        {
            this.E07qSr1T4pf = null;
            this.z3xqEYANF7m = new Button();
            this.RtuqEyq6xyo = Resources.Username;
            this.g7UqEeJ27Kb = Resources.Login;
            this.X1uqEXVleMF = Resources.Exit;
            this.LuMqEJqoKhh = string.Empty;
            this.DeEqEHBOQxM = string.Empty;
            this.uXGqE4Jr9xm = string.Empty;
            this.kTOqEhNekoP = "";
            this.IH2qEnboIlK = false;
            this.SHDqEIDZCNu = string.Empty;
            this.amFqEtAnrOL = string.Empty;
            this.ubUqEQ6xp8Y = 0.0;
            this.j2sqEuZLLdK = "";
            this.sms = null;

            // OWhqSX7bBs6 runs before any control is touched, and the focus, colour and site steps
            // below all use controls.
            this.OWhqSX7bBs6();
            this.BackColor = Color.White;
            this.hcxqEZt1yHV.BackColor = Color.White;
            this.r4UqEqkdWvU.Focus();
            this.Icon = Resources.logohead;
            this.Text = Application.ProductName;

            this.LoadSites();
            this.LoadSettings();

            this.yeHqEk0dfxR.Visible = false;
            this.z3xqEYANF7m.Size = new Size(20, 20);
            // Puts the button 4 pixels from the right edge of RJxqEcWjwpE and centres it
            // vertically: at 200×30 it lands at x = 200 − 20 − 4 = 176 and y = 15 − 10 = 5.
            this.z3xqEYANF7m.Location = new Point(this.RJxqEcWjwpE.Width - this.z3xqEYANF7m.Width - 4, this.RJxqEcWjwpE.Height / 2 - this.z3xqEYANF7m.Height / 2);
            this.z3xqEYANF7m.FlatStyle = FlatStyle.Standard;
            this.z3xqEYANF7m.FlatAppearance.BorderSize = 1;
            this.z3xqEYANF7m.Cursor = this.RJxqEcWjwpE.Cursor;
            this.RJxqEcWjwpE.Controls.Add(this.z3xqEYANF7m);
            this.z3xqEYANF7m.UseVisualStyleBackColor = true;
            this.z3xqEYANF7m.Click += new EventHandler(this.QaqqSwf2jAK);
            this.z3xqEYANF7m.MouseEnter += new EventHandler(this.OtJqSfVHXyD);
            this.z3xqEYANF7m.MouseLeave += new EventHandler(this.h2NqSiKp1lN);
            this.z3xqEYANF7m.Margin = new Padding(-1, -1, -1, -1);

            // The saved state picks the button image: "vvcmain" uses RtuqEyq6xyo, "publicsite"
            // uses g7UqEeJ27Kb, and any other value, including empty, uses X1uqEXVleMF.
            strState = Settings.Default.State;
            if (strState == "vvcmain")
            {
                this.z3xqEYANF7m.BackgroundImage = this.RtuqEyq6xyo;
            }
            else if (strState == "publicsite")
            {
                this.z3xqEYANF7m.BackgroundImage = this.g7UqEeJ27Kb;
            }
            else
            {
                this.z3xqEYANF7m.BackgroundImage = this.X1uqEXVleMF;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSettings()
        {
            try
            {
                this.YqbqEEIsQF2.Checked = Settings.Default.SavePassword;
                this.XSMqEMxfC8t.Checked = Settings.Default.UseProxy;
                this.r4UqEqkdWvU.Text = Settings.Default.Password;
                this.r4UqEqkdWvU.Tag = Settings.Default.Password;
                string site = Settings.Default.Site;
                // Site names are the last 11 characters of a settings file name. Any other length
                // returns early, with the checkboxes and password already set but the user name
                // and site left as they are. A null site throws here and ends in the catch.
                if (site.Length != 11)
                {
                    return;
                }
                if (this.YqbqEEIsQF2.Checked)
                {
                    string userName = Settings.Default.UserName;
                    string prefix = Settings.Default.UserPrefix;
                    // With no saved user name, it is built from the prefix and the first three
                    // characters of the site: prefix "ab" and site "12345678901" give "ab123".
                    if (string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(prefix) && !string.IsNullOrEmpty(site))
                    {
                        this.DSHqE9Q941v.Text = prefix + site.Substring(0, 3);
                    }
                    else
                    {
                        this.DSHqE9Q941v.Text = userName;
                    }
                }
                this.JpaqEj9m15K.Text = site;
            }
            catch (Exception exception)
            {
                MessageBox.Show("Failure to load general parameter file:" + exception.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSites()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\LiveReception" + g_LicenceNo() + @"\VVC\Setting";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            string[] files = Directory.GetFiles(path);
            // The selection handler is detached while the list is cleared and refilled, so
            // B3BqSAr3X6A does not fire for each change, and it is attached again at the end.
            this.JpaqEj9m15K.SelectedIndexChanged -= new EventHandler(this.B3BqSAr3X6A);
            this.JpaqEj9m15K.Items.Clear();
            SolteTro.LR.MultiSite.SiteMangeData.LoginLoadSites.Clear();
            if (files != null && files.Length > 0)
            {
                // Files are added in the reverse of the order GetFiles returns. The combo box and
                // LoginLoadSites get the same names in the same order.
                for (int i = files.Length - 1; i >= 0; i--)
                {
                    string site = files[i];
                    site = site.Substring(site.Length - 11);
                    this.JpaqEj9m15K.Items.Add(site);
                    SolteTro.LR.MultiSite.SiteMangeData.LoginLoadSites.Add(site);
                }
            }
            this.JpaqEj9m15K.SelectedIndexChanged += new EventHandler(this.B3BqSAr3X6A);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenSitePage(object sender, EventArgs e)
        {
            // Opens the "update/" path for the saved site, placed directly after the startup path.
            Process.Start(Application.StartupPath + "update/" + Settings.Default.Site);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelAndClose(object sender, EventArgs e)
        {
            if (this.GSUqE7DLunJ.IsBusy)
            {
                this.GSUqE7DLunJ.CancelAsync();
            }
            // CancelAsync only asks the work to stop. This loop keeps the UI thread processing
            // messages until IsBusy turns false, and only then is the form closed.
            while (this.GSUqE7DLunJ.IsBusy)
            {
                Application.DoEvents();
            }
            this.Close();
        }
    }
}
