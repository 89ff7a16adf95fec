/*
 * Shows the sites held in SiteMangeData.TmpSiteData in a list and lets the user add a site, remove
 * one or flip its on/off state, each action going ahead only when a frmSiteLogin dialog returns
 * OK. Every list item carries its SiteData in Tag, so the handlers read and change that object and
 * then write it back through SiteMangeData.AddSite or DelSite. After each change the owning
 * MainFrm is asked to refresh its window text. A BackgroundWorker posts siteid, sn and act to the
 * ExchangeSite service and reports the outcome when it completes.
 */
using System;
using System.Windows.Forms;

namespace SolteTro.LR.MultiSite
{
    public partial class frmSiteManage : Form
    {       

        /// <summary>
        /// Sent as the "act" post key by the background request; empty until set from outside.
        /// </summary>
        public string  act;
        public frmSiteManage()
        {
            InitializeComponent();
            // Set after InitializeComponent so it replaces the null Font the designer assigns.
            this.Font = MainFrm.FontForTextBox;
            act = string.Empty;
        }

        #region 接口方法

        private void frmSiteManage_Load(object sender, EventArgs e)
        {
            // Each entry's value must be a SiteData or the cast throws; state 0 shows SiteOF, and
            // any other value shows SiteON.
            foreach (System.Collections.DictionaryEntry de in SiteMangeData.TmpSiteData)
            {
                SiteData q = (SiteData)de.Value;
                System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem();
                lvi.Text = q.siteid;
                lvi.SubItems.Add(q.state == 0 ? Properties.Resources.SiteOF : Properties.Resources.SiteON);

                lvi.Tag = q;
                lsSite.Items.Add(lvi);
            }

            // Nothing is selected right after loading, so both buttons start disabled.
            btdel.Enabled = btEdit.Enabled = lsSite.SelectedItems.Count > 0;
        }

      

        /// <summary>
        /// 添加机构
        /// </summary>
        private void btAdd_Click(object sender, EventArgs e)
        {
            // The limit comes from the list's item count: at 10 or more items SiteInfo is shown
            // and no login dialog opens.
            if (lsSite.Items.Count >= 10)
            {
                MessageBox.Show(this, Properties.Resources.SiteInfo);
                return;
            }
            frmSiteLogin frm = new frmSiteLogin();
            frm.Action = "login";
            frm.act = "a";
            // Only OK commits, so a cancelled dialog leaves both the list and the store unchanged.
            if (frm.ShowDialog(this) != DialogResult.OK) return;

            System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem();
            lvi.Text = frm.SiteID;
            lvi.SubItems.Add(Properties.Resources.SiteON);
            SiteData sd = new SiteData();
            sd.siteid = frm.SiteID;
            sd.loginname = frm.LoginName;
            sd.password = frm.LoginPassword;
            // New sites start in state 1, matching the SiteON label given to the item above.
            sd.state = 1;
            lvi.Tag = sd;
            SiteMangeData.AddSite(sd);

            lsSite.Items.Add(lvi);

            btdel.Enabled = btEdit.Enabled = lsSite.SelectedItems.Count > 0;

            // Owner must be the main window (MainFrm), so the dialog has to be shown with that form as owner or
            // this cast throws.
            MainFrm m = (MainFrm)this.Owner ;
            m.ReSetWinText();
        }

        /// <summary>
        /// 删除机构
        /// </summary>
        private void btdel_Click(object sender, EventArgs e)
        {
            // The designer attaches this handler to the btEdit button's Click. With no selection
            // it does nothing; otherwise the site is removed from the list and from the store by
            // siteid, but only after the prefilled login dialog returns OK.
            if (lsSite.SelectedItems.Count == 0) return;
            System.Windows.Forms.ListViewItem lvi = lsSite.SelectedItems[0];
            SiteData sd = (SiteData)lvi.Tag;

            frmSiteLogin frm = new frmSiteLogin();
            frm.SiteID = sd.siteid;
            frm.LoginName = sd.loginname;
            frm.LoginPassword = sd.password;
            frm.Action = "login";
            frm.act = "";
            if (frm.ShowDialog(this) != DialogResult.OK) return;

            lsSite.Items.Remove(lvi);
            SiteMangeData.DelSite(sd.siteid);

            btdel.Enabled = btEdit.Enabled = lsSite.SelectedItems.Count > 0;

            MainFrm m = (MainFrm)this.Owner;
            m.ReSetWinText();
        }

        /// <summary>
        /// 修改机构
        /// </summary>
        private void btEdit_Click(object sender, EventArgs e)
        {
            // The designer attaches this handler to btdel's Click. It flips state between 1 and 0:
            // a site in state 1 opens the dialog with act "", and after OK it becomes state 0,
            // shows SiteOF, and btdel switches to SiteEnable text with the CrossGray image.
            if (lsSite.SelectedItems.Count == 0) return;
            System.Windows.Forms.ListViewItem lvi = lsSite.SelectedItems[0];
            SiteData sd = (SiteData)lvi.Tag;

            frmSiteLogin frm = new frmSiteLogin();
            frm.SiteID = sd.siteid;
            frm.LoginName = sd.loginname;
            frm.LoginPassword = sd.password;
            frm.Action = "login";
            frm.act = sd.state == 1 ? "" : "a";
            if (frm.ShowDialog(this) != DialogResult.OK) return;

            sd.state = sd.state == 1 ? 0 : 1;
            sd.loginname = frm.LoginName;
            sd.password = frm.LoginPassword;
            lvi.Tag = sd;
            lvi.SubItems[1].Text = sd.state == 0 ? Properties.Resources.SiteOF : Properties.Resources.SiteON;
            // AddSite serves here as the write-back for an existing site as well as the insert
            // used by btAdd_Click.
            SiteMangeData.AddSite(sd);

            btdel.Text = sd.state == 1 ? Properties.Resources.SiteDisable : Properties.Resources.SiteEnable;
            btdel.Image = sd.state == 1 ? Properties.Resources.Cross : Properties.Resources.CrossGray;

            MainFrm m = (MainFrm)this.Owner;
            m.ReSetWinText();
        }

        private void lsSite_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With no selection btdel falls back to the SiteEnable text and grey icon, and both
            // buttons are disabled.
            if (lsSite.SelectedItems.Count==0)
            {
                btdel.Text = Properties.Resources.SiteEnable;
                btdel.Image = Properties.Resources.CrossGray;
                btdel.Enabled = btEdit.Enabled = false;           
                return;
            }

            btdel.Enabled = btEdit.Enabled = true;
            System.Windows.Forms.ListViewItem lvi = lsSite.SelectedItems[0];
            SiteData sd = (SiteData)lvi.Tag;
            
            btdel.Text = sd.state == 1 ? Properties.Resources.SiteDisable : Properties.Resources.SiteEnable;
            btdel.Image = sd.state == 1 ? Properties.Resources.Cross : Properties.Resources.CrossGray;
        }

        /// <summary>
        /// Blocks all input and shows the wait cursor; EnableControls undoes this but re-enables
        /// edit and remove only when an item is selected.
        /// </summary>
        private void DisableControls()
        {
            btdel.Enabled = btEdit.Enabled = btAdd.Enabled = false;
            lsSite.Enabled = false;
            this.UseWaitCursor = true;
        }

        private void EnableControls()
        {
            btAdd.Enabled = lsSite.Enabled = true;
            btdel.Enabled = btEdit.Enabled = lsSite.SelectedItems.Count > 0;
            this.UseWaitCursor = false;
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker bg = sender as System.ComponentModel.BackgroundWorker;
            Zoos_Http.wwHttp p = null;
            System.IO.StreamReader read = null;
            try
            {
                object[] objs = (object[])e.Argument;

                p = new Zoos_Http.wwHttp();

                p.PostMode = 2;
                p.KeepAlive = true;
                p.AddPostKey("siteid", PublicData.siteid);
                p.AddPostKey("sn", PublicData.Instance.sn);
                p.AddPostKey("act", act);

                // Cancellation is checked once, after the post keys are built and before the
                // request is sent.
                if (bg.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                string wsUrl = PublicData.Instance.serverurl + "/";
                string baseUrl = wsUrl + "LAB7_Service/LicenseSite.asmx/ExchangeSite";

                // Appending DateTime.Now.ToBinary() makes the query string differ on every call.
                read = p.GetUrlStream(baseUrl + "?" + System.DateTime.Now.ToBinary().ToString());
            }
            catch (Exception err)
            {
                // Failures set Result to {"error", message}, which the completion handler
                // recognises by the first element ending in "error".
                e.Result = new object[] { "error", err.Message };
                MyDeBug.debug(PublicData.cmd_dysnSite2 + err.ToString());
            }
            finally
            {
                // The response stream is closed whether or not the request threw.
                if (read != null)
                {
                    read.Close();
                    read = null;
                }
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Controls are re-enabled before any outcome check, so a cancelled run restores
                // them too.
                EnableControls();
                if (e.Cancelled)
                {
                    return;
                }
                if (e.Error == null)
                {
                    object[] objs = (object[])e.Result;
                    // A first element ending in "error" shows SiteInfo; "true" or "size" shows
                    // nothing; any other text is shown as it is.
                    if (objs[0].ToString().EndsWith("error"))
                    {
                        MessageBox.Show(Properties.Resources.SiteInfo);
                    }
                    else if (string.Compare(objs[0].ToString(), "true") != 0 && string.Compare(objs[0].ToString(), "size") != 0)
                    {
                        MessageBox.Show(objs[0].ToString());
                    }
                }
            }


            catch (Exception err)
            {
                // Exceptions raised while handling the result are logged with the cmd_dysnSite2
                // prefix instead of being shown.
                MyDeBug.debug(PublicData.cmd_dysnSite2 + err.ToString());
            }
        }
        #endregion


    }
}
