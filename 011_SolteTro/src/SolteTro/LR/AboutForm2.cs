/*
 * Shows a borderless about window whose text comes from a server reply. When the shared data has a
 * friends list, the constructor seeds a table of five empty fields and starts a background worker.
 * DoWork posts those fields and the serial to the server; if the reply's Cookie header is exactly
 * "; ", it copies the matching response headers back into the table. The completion handler then
 * runs only for that "; " result: it picks an edition label and fills the about template's
 * placeholders from the table. Clicking the form or its label closes it, and the link opens the
 * website.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public partial class AboutFrm : Form
    {
        /// <summary>
        /// Keys s, startdate, enddate, a and day are sent as post fields and then overwritten from
        /// same-named response headers. Stays null when no worker is started.
        /// </summary>
        private System.Collections.Hashtable boxs;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.LinkLabel bkLink;
        private System.Windows.Forms.Label label;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        public AboutFrm()
        {
            InitializeComponent();

            this.Font = AttController.GetGoalFont();

            this.bkLink.Text = Properties.Resources.YouWebsites.Replace("http://", "");

            if(((PublicData)PublicData.Instance).friends != null)
            {
                boxs = new System.Collections.Hashtable();
                boxs.Add("s", "");
                boxs.Add("startdate", "");
                boxs.Add("enddate", "");
                boxs.Add("a", "");
                boxs.Add("day", "");

                // Runs DoWork off the UI thread. Because it is started from the UI thread,
                // RunWorkerCompleted comes back on it, so the label can be set there.
                this.backgroundWorker1.RunWorkerAsync();
            }
            else
            {
                this.label.Text = T.StatusText;
            }
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
        }

        private void bkLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            // The setting's website id is added as a URL fragment after "#".
            AttController.OpenUrl(Properties.Resources.YouWebsites + "#" + Properties.Settings.Default.websiteid);
        }

       

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Zoos_Http.wwHttp WebClient = new Zoos_Http.wwHttp();
                WebClient.PostMode = 2;
                WebClient.KeepAlive = true;
                WebClient.AddPostKey("sn", ((PublicData)PublicData.Instance).sn);
                foreach (System.Collections.DictionaryEntry entry in boxs)
                {
                    WebClient.AddPostKey(entry.Key.ToString(), entry.Value.ToString());
                }

                // The serial goes as the "sn" post field and the run token as the "sn" query
                // parameter; every table entry is also posted.
                string result = WebClient.GetUrl(((PublicData)PublicData.Instance).serverurl + "lrv8.about.aspx" + "?sn=" + AttController.RunToken + "&websiteid=" + PublicData.siteid + "&type=about");

                if (WebClient.Error)
                {
                    e.Result =  WebClient.ErrorMsg;
                    return;
                }

                string resze = WebClient.Headers["Cookie"];

                // A Cookie header of exactly "; " is treated as success; any other value leaves
                // the table as it was.
                if(resze == "; ")
                {
                    string[] cookies = WebClient.Headers.AllKeys;
                    foreach (string cookie in cookies)
                    {
                        if (boxs.ContainsKey(cookie))
                        {
                            boxs[cookie] = System.Web.HttpUtility.UrlDecode(WebClient.Headers[cookie]);
                        }
                    }
                }
                // Passes the raw Cookie header on, so the completion handler can repeat the same
                // "; " test.
                e.Result = resze;
            }
            catch (Exception ex)
            {
                e.Result = ex.Message;
                MyDeBug.debug("客户资料、版本证:" + ex.ToString());
            }

        }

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
                    return;
                }

                // Any result other than "; " (an error message, exception text or other header)
                // leaves the label unchanged. Exceptions in this handler are swallowed.
                if (e.Result.ToString() != "; ")
                {
                    return;
                }

                string body = "";

                body = Properties.Resources.AboutBody;

                string flagText = boxs["s"].ToString();
                string[] flags = flagText.Split(new char[] { '|' });
                string version = null;

                // Seven or fewer '|' parts means s is read as one number of site flags. With the
                // Edition bit set, day picks the label: 1 gives Edition1, any other value below 8
                // (0 included) gives Edition2, and 8 or more gives Edition3.
                if (flags.Length <= 7)
                {
                    AttController.SiteFlags siteFlags = (AttController.SiteFlags)CheckData.Check_Long(flagText);
                    if ((siteFlags & AttController.SiteFlags.Edition) != 0)
                    {
                        int level = CheckData.Check_Int(boxs["day"]);
                        if (level == 1)
                        {
                            version = T.Edition1;
                        }
                        else if (level < 8)
                        {
                            version = T.Edition2;
                        }
                        else
                        {
                            version = T.Edition3;
                        }
                    }
                    else
                    {
                        version = T.EditionBasic;
                    }
                }
                else
                {
                    // Positions 0, 1, 2 and then 8 are tested in that order and the first "1"
                    // wins. For example, "0|1|0|0|0|0|0|0|0" gives Edition2. If none is "1",
                    // version stays null.
                    if (flags[0] == "1")
                    {
                        version = T.Edition1;
                    }
                    else if (flags[1] == "1")
                    {
                        version = T.Edition2;
                    }
                    else if (flags[2] == "1")
                    {
                        version = T.Edition3;
                    }
                    else if (flags[8] == "1")
                    {
                        version = T.EditionBasic;
                    }
                }

                DateTime startDate = CheckData.Check_DateTime(boxs["startdate"].ToString());
                DateTime  FAttrecord = CheckData.Check_DateTime(boxs["enddate"].ToString());
                // Days truncates toward zero: 36 hours left shows 1, and a past end date gives a
                // negative count.
                TimeSpan remaining = FAttrecord - DateTime.Now;

                body = body.Replace("<%websiteid%>", Properties.Settings.Default.websiteid);
                body = body.Replace("<%corppath%>", boxs["a"].ToString());
                body = body.Replace("<%startdate%>", startDate.ToShortDateString());

                body = body.Replace("<%endtdate%>" ,FAttrecord.ToShortDateString());

                body = body.Replace("<%day%>", remaining.Days.ToString());
                // <%n%> gets the raw day value from the server, while <%day%> above gets the
                // computed days remaining.
                body = body.Replace("<%n%>", boxs["day"].ToString());
                body = body.Replace("<%appversion%>", System.Windows.Forms.Application.ProductVersion);
                body = body.Replace("<%isupdate%>", version);

                label.Text = body;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void Close_Click(object sender, EventArgs e)
        {
            // Both the background label and the form itself are wired to this handler, so a click
            // anywhere closes the window.
            this.Close();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutFrm));
            this.bkLink = new System.Windows.Forms.LinkLabel();
            this.label = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // bkLink
            // 
            this.bkLink.AccessibleDescription = null;
            this.bkLink.AccessibleName = null;
            resources.ApplyResources(this.bkLink, "bkLink");
            this.bkLink.AutoEllipsis = true;
            this.bkLink.BackColor = System.Drawing.Color.Transparent;
            this.bkLink.Font = null;
            this.bkLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.bkLink.Name = "bkLink";
            this.bkLink.TabStop = true;
            this.bkLink.UseCompatibleTextRendering = true;
            this.bkLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.bkLink_LinkClicked);
            // 
            // label
            // 
            this.label.AccessibleDescription = null;
            this.label.AccessibleName = null;
            resources.ApplyResources(this.label, "label");
            this.label.BackColor = System.Drawing.Color.Transparent;
            this.label.Font = null;
            this.label.Name = "label";
            this.label.Click += new System.EventHandler(this.Close_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // AboutForm2
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = Properties.Resources.AboutBackground;
            this.ControlBox = false;
            this.Controls.Add(this.label);
            this.Controls.Add(this.bkLink);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.MaximizeBox = false;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.Click += new System.EventHandler(this.Close_Click);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
