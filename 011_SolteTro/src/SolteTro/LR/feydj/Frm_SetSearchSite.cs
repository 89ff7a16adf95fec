/*
 * Runs a fixed dialog that asks for a site name and a site URL, applies the default font to it,
 * and exposes the two values through Url and UrlName. The Search click checks both boxes and, only
 * when both are filled, stores their text and sets DialogResult to OK. The URL box's Validating
 * handler also writes SitesUrl, keeping the text from the first slash onward.
 */
namespace SolteTro.LR.feydj
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class Frm_SetSearchSite : Form
    {
        private IContainer components = null;
        private Button caClear;
        private Button caSearch;
        private TextBox Inp_term;
        private Label label13;
        private TextBox Inp_websites;
        private Label label14;
        private Label label15;
        public DataTable SearchToolTb = null;
        /// <summary>
        /// Stays empty until Validating or a successful Search click assigns it.
        /// </summary>
        private string SitesUrl = "";
        private string SitesUrlName = "";

        public Frm_SetSearchSite()
        {
            this.InitializeComponent();
            this.Font = FontHelper.GetDefaultFont();
            FontHelper.ApplyFont(this.Inp_websites);
            FontHelper.ApplyFont(this.Inp_term);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(Frm_SetSearchSite));
            this.caClear = new Button();
            this.caSearch = new Button();
            this.Inp_term = new TextBox();
            this.label13 = new Label();
            this.Inp_websites = new TextBox();
            this.label14 = new Label();
            this.label15 = new Label();
            base.SuspendLayout();
            this.caClear.AccessibleDescription = null;
            this.caClear.AccessibleName = null;
            manager.ApplyResources(this.caClear, "caClear");
            this.caClear.BackgroundImage = null;
            this.caClear.DialogResult = DialogResult.Cancel;
            this.caClear.Font = null;
            this.caClear.Name = "caClear";
            this.caClear.UseVisualStyleBackColor = true;
            this.caClear.Click += new EventHandler(this.caClear_Click);
            this.caSearch.AccessibleDescription = null;
            this.caSearch.AccessibleName = null;
            manager.ApplyResources(this.caSearch, "caSearch");
            this.caSearch.BackgroundImage = null;
            this.caSearch.Font = null;
            this.caSearch.Name = "caSearch";
            this.caSearch.UseVisualStyleBackColor = true;
            this.caSearch.Click += new EventHandler(this.caSearch_Click);
            this.Inp_term.AccessibleDescription = null;
            this.Inp_term.AccessibleName = null;
            manager.ApplyResources(this.Inp_term, "Inp_term");
            this.Inp_term.BackgroundImage = null;
            this.Inp_term.Font = null;
            this.Inp_term.Name = "Inp_term";
            this.label13.AccessibleDescription = null;
            this.label13.AccessibleName = null;
            manager.ApplyResources(this.label13, "label13");
            this.label13.Font = null;
            this.label13.Name = "label13";
            this.Inp_websites.AccessibleDescription = null;
            this.Inp_websites.AccessibleName = null;
            manager.ApplyResources(this.Inp_websites, "Inp_websites");
            this.Inp_websites.BackColor = SystemColors.Window;
            this.Inp_websites.BackgroundImage = null;
            this.Inp_websites.Font = null;
            this.Inp_websites.Name = "Inp_websites";
            this.Inp_websites.Validating += new CancelEventHandler(this.Inp_websites_Validating);
            this.label14.AccessibleDescription = null;
            this.label14.AccessibleName = null;
            manager.ApplyResources(this.label14, "label14");
            this.label14.Font = null;
            this.label14.Name = "label14";
            this.label15.AccessibleDescription = null;
            this.label15.AccessibleName = null;
            manager.ApplyResources(this.label15, "label15");
            this.label15.BackColor = SystemColors.ButtonFace;
            this.label15.BorderStyle = BorderStyle.Fixed3D;
            this.label15.Font = null;
            this.label15.Name = "label15";
            base.AccessibleDescription = null;
            base.AccessibleName = null;
            base.AutoScaleMode = AutoScaleMode.None;
            manager.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            base.Controls.Add(this.label15);
            base.Controls.Add(this.caClear);
            base.Controls.Add(this.caSearch);
            base.Controls.Add(this.Inp_term);
            base.Controls.Add(this.label13);
            base.Controls.Add(this.Inp_websites);
            base.Controls.Add(this.label14);
            this.Font = null;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = null;
            base.MaximizeBox = false;
            base.Name = "Frm_SetSearchSite";
            base.ShowInTaskbar = false;
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void caSearch_Click(object sender, EventArgs e)
        {
            // The name is checked and stored before the URL, so UrlName can hold text even when
            // the URL check then fails.
            if (string.IsNullOrEmpty(this.Inp_term.Text))
            {
                MessageBox.Show(LanguageText.SiteNameRequired(), LanguageText.MessageTitle());
            }
            else
            {
                this.SitesUrlName = this.Inp_term.Text;
                if (string.IsNullOrEmpty(this.Inp_websites.Text))
                {
                    MessageBox.Show(LanguageText.SiteUrlRequired(), LanguageText.MessageTitle());
                }
                else
                {
                    // This replaces any slash-trimmed value that Validating stored with the whole
                    // text.
                    this.SitesUrl = this.Inp_websites.Text;
                    // Setting DialogResult on a modal form closes it, after which the caller can
                    // read Url and UrlName.
                    base.DialogResult = DialogResult.OK;
                }
            }
        }

        private void caClear_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void Inp_websites_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Empty text leaves SitesUrl unchanged.
                if ((sender as TextBox).Text.Length != 0)
                {
                    if ((sender as TextBox).Text.IndexOf("/") == -1)
                    {
                        this.SitesUrl = (sender as TextBox).Text;
                    }
                    else
                    {
                        // For "a.com/b/c", IndexOf gives 5, so "/b/c" is kept.
                        this.SitesUrl = (sender as TextBox).Text.Substring((sender as TextBox).Text.IndexOf("/"));
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string Url
        {
            get
            {
                return this.SitesUrl;
            }
        }

        public string UrlName
        {
            get
            {
                return this.SitesUrlName;
            }
        }
    }
}
