/*
 * Keeps a list of blocked IPs and hosts in a typed dataset, loads it from the server and saves it
 * back in the background. Load and Refresh call LoadList, which sets the mode string and starts
 * the worker; the worker posts a list or update request and hands back a stream or a marker
 * string. RunWorkerCompleted turns that result into grid rows or a message and re-enables the
 * buttons. Insert, edit, delete and expired-delete change only the local dataset until Save sends
 * the whole current list as two pipe-joined strings. The mode string and the parameter table are
 * shared by the UI thread and the worker, so each is set before RunWorkerAsync.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class frmIPBlock : Form
    {
        /// <summary>
        /// Picks what the worker does: "q_offset" loads the list, "q_ip" sends an update, and any
        /// other value just waits two seconds and returns an empty string.
        /// </summary>
        string search = string.Empty;
        /// <summary>
        /// Holds the "search" (IP list) and "page" (host list) values, which go to the server and
        /// are filled back from its reply; it is created in InitParams on Load, so the worker and
        /// Save need Load to have run first.
        /// </summary>
        System.Collections.Hashtable reqParams = null;

        public frmIPBlock()
        {
            InitializeComponent();
            // The default font comes from the resource service and is set on both the form and the
            // status strip.
            System.Drawing.Font font = (System.Drawing.Font)ResourceService.GetObject("DefaultFont");
            this.statusStrip1.Font = font;
            this.Font = font;
        }

        /// <summary>
        /// Runs on the worker thread and reports only through e.Result: a MemoryStream of list
        /// data, the string "text/dat" after a save, an error or message string, or null when an
        /// exception was caught and logged.
        /// </summary>
        private void bgWrk_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.IO.StreamReader sr = null;
            try
            {
                Zoos_Http.wwHttp objHttp = new Zoos_Http.wwHttp();
                //POST用の引数エンコーディング指定方式
                objHttp.PostMode = 2;
                //Keep-Aliveの指定
                objHttp.KeepAlive = true;
                objHttp.AddPostKey("client_sn", PublicData.Instance.sn);
                System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
                // Cancellation is checked only here, before any request, so a request already in
                // flight always runs to its end.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // A list request posts every parameter key with an empty value, so the server gets
                // the field names but no data.
                if (this.search.StartsWith("q_offset"))
                {
                    foreach (System.Collections.DictionaryEntry kvp in this.reqParams)
                    {
                        objHttp.AddPostKey(kvp.Key.ToString(), "");
                    }
                    // The list request is the only one that keeps a reader, and the finally block
                    // closes it.
                    sr = objHttp.GetUrlStream(PublicData.Instance.serverurl + "/ipblock/search_check.php?browser=" + ResourceService.GetString("Browser") + "&siteid=" + PublicData.siteid + "&mode=list");
                    if (objHttp.Error)
                    {
                        e.Result = objHttp.ErrorMsg;
                        return;
                    }
                }
                else if (this.search.StartsWith("q_ip"))
                {
                    foreach (System.Collections.DictionaryEntry kvp in this.reqParams)
                    {
                        objHttp.AddPostKey(kvp.Key.ToString(), kvp.Value.ToString());
                    }
                    objHttp.GetUrl(PublicData.Instance.serverurl + "/ipblock/search_add_mod.php?browser=" + ResourceService.GetString("Browser") + "&siteid=" + PublicData.siteid + "&mode=update");
                }
                else
                {
                    System.Threading.Thread.Sleep(2000);
                    e.Result = "";
                    return;
                }
                if (objHttp.Error)
                {
                    e.Result = objHttp.ErrorMsg;
                    return;
                }
                // The Content-Type header selects the result: "text/csv" carries list data,
                // "text/dat" marks a finished save, and any other type is returned as a message.
                string tt = objHttp.Headers["Content-Type"];
                if (tt == "text/csv")
                {
                    System.IO.MemoryStream ms = (System.IO.MemoryStream)objHttp.jieya_Stream(sr, false);
                    // An empty stream sets no result, so the completion handler sees null and
                    // shows its failure message.
                    if (ms.Length > 0)
                    {
                        e.Result = ms;
                        return;
                    }
                }
                else if (tt == "text/dat")
                {
                    e.Result = tt;
                }
                else
                {
                    e.Result = ResourceService.GetString("MSG073");
                }
            }
            catch (Exception ex)
            {
                // A caught exception is only logged and leaves e.Result null, which the completion
                // handler treats as a failure.
                MyDeBug.debug(ResourceService.GetString("MSG018") + ex.ToString());
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after the worker ends; a cancelled run returns before any button
        /// is re-enabled.
        /// </summary>
        private void bgWrk_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            try
            {
                this.lblStatus.Text = ResourceService.GetString("MSG064");
                this.btnRefresh.Enabled = true;
                this.btnSave.Enabled = true;
                this.xDataGridView.Enabled = true;
                this.btnIns.Enabled = true;
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message);
                    return;
                }
                if (e.Result == null)
                {
                    MessageBox.Show(ResourceService.GetString("MSG065"));
                    return;
                }
                // A stream holds lines of "key value" split on one space, with the value
                // URL-decoded; only keys already in reqParams are stored, so unknown keys are
                // dropped.
                if (e.Result.GetType() == typeof(System.IO.MemoryStream))
                {
                    System.IO.MemoryStream ms = (System.IO.MemoryStream)e.Result;
                    System.IO.StreamReader sr = new System.IO.StreamReader(ms);
                    char cNewLine = ' ';
                    String str;
                    string[] strArr1;
                    while ((str = sr.ReadLine()) != null)
                    {
                        strArr1 = str.Split(new char[] { cNewLine });
                        if (this.reqParams.ContainsKey(strArr1[0]))
                        {
                            this.reqParams[strArr1[0]] = System.Web.HttpUtility.UrlDecode(strArr1[1]);
                        }
                    }
                    string ipList = this.reqParams["search"].ToString();
                    string hostList = this.reqParams["page"].ToString();
                    string[] ips = ipList.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] hosts = hostList.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    DataRow dr;
                    // IP entries become rows with blocktype 0 and host entries rows with blocktype
                    // 1; rows are appended, so a reload depends on btnRefresh_Click having cleared
                    // the table.
                    if (ips != null && ips.Length > 0)
                    {
                        foreach (string str1 in ips)
                        {
                            dr = this.dSIPBlock.BlockIPs.NewBlockIPsRow();
                            dr["ip"] = str1;
                            dr["blocktype"] = 0;
                            this.dSIPBlock.BlockIPs.Rows.Add(dr);
                        }
                    }
                    if (hosts != null && hosts.Length > 0)
                    {
                        foreach (string str1 in hosts)
                        {
                            dr = this.dSIPBlock.BlockIPs.NewBlockIPsRow();
                            dr["ip"] = str1;
                            dr["blocktype"] = 1;
                            this.dSIPBlock.BlockIPs.Rows.Add(dr);
                        }
                    }
                    // Accepting here marks the loaded rows as unchanged, so HasChanges stays false
                    // until the user edits something.
                    if (this.dSIPBlock.HasChanges())
                    {
                        this.dSIPBlock.AcceptChanges();
                    }
                }
                else if (e.Result.GetType() == typeof(string))
                {
                    // "text/dat" confirms a save, so pending inserts, edits and deletions are
                    // committed locally and Save reports no changes afterward.
                    if (e.Result.ToString() == "text/dat")
                    {
                        this.dSIPBlock.AcceptChanges();
                        MessageBox.Show(ResourceService.GetString("MSG066"));
                    }
                    else
                    {
                        MessageBox.Show(ResourceService.GetString("MSG065"));
                    }
                }
                // Button state is computed again from the grid, since the worker run disabled the
                // buttons and the row count may have changed.
                this.btnDelExpired.Enabled = this.xDataGridView.Rows.Count > 0;
                this.btnDel.Enabled = this.btnEdit.Enabled = this.xDataGridView.SelectedRows.Count > 0;
            }
            catch (Exception ex)
            {
                MyDeBug.debug(ResourceService.GetString("MSG018") + ex.ToString());
            }
        }

        /// <summary>
        /// Opens the edit dialog with the dataset, and on OK adds a new row in the Added state,
        /// which makes HasChanges true until a save succeeds.
        /// </summary>
        private void btnIns_Click(object sender, EventArgs e)
        {
            frmIPBlockEdit frm;
            DataRow dr;
            //追加ボタン
            frm = new frmIPBlockEdit();
            frm.Text = (sender as ToolStripButton).Text;
            frm.IPBlock = this.dSIPBlock;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dr = this.dSIPBlock.BlockIPs.NewRow();
                dr["ip"] = frm.ip;
                dr["blocktype"] = frm.blocktype;
                dr["blockendtime"] = frm.blockendtime;
                dr["blockreason"] = frm.blockreason;
                this.dSIPBlock.BlockIPs.Rows.Add(dr);
            }
            this.btnDelExpired.Enabled = this.xDataGridView.Rows.Count > 0;
        }

        /// <summary>
        /// Deletes the current binding row after confirmation; the row is looked up again by its ip
        /// key and marked Deleted, so it drops out of the grid but stays pending until a save.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            object row;
            System.Data.DataRowView drv;
            string msg, caption;
            System.Windows.Forms.MessageBoxButtons buttons;
            DialogResult result;
            System.Data.DataRow dr;
            row = this.bdsIPBlock.Current;
            if (row == null)
            {
                return;
            }
            drv = (System.Data.DataRowView)row;

            msg = ResourceService.GetString("MSG663");
            caption = ResourceService.GetString("MSG046");
            buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
            result = MessageBox.Show(this, caption, msg, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation
                , System.Windows.Forms.MessageBoxDefaultButton.Button2);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                dr = this.dSIPBlock.BlockIPs.FindByip(drv["ip"].ToString());
                dr.Delete();
                if (this.xDataGridView.SelectedRows.Count > 0)
                {
                    this.btnDel.Enabled = true;
                    this.btnEdit.Enabled = true;
                }
                else
                {
                    this.btnDel.Enabled = false;
                    this.btnEdit.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The dialog gets the current row's ip as both OldIP and the start value, and the row is
        /// found again by the old ip before the new values are written to it.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            object row;
            System.Data.DataRowView drv;
            frmIPBlockEdit frm;
            DataRow dr;
            row = this.bdsIPBlock.Current;
            if (row == null)
            {
                return;
            }
            drv = (System.Data.DataRowView)row;
            frm = new frmIPBlockEdit();
            frm.Text = (sender as ToolStripButton).Text;
            frm.OldIP = drv["ip"].ToString();
            frm.ip = drv["ip"].ToString();
            frm.blocktype = CheckData.Check_Int(drv["blocktype"]);
            frm.blockreason = drv["blockreason"].ToString();
            frm.IPBlock = this.dSIPBlock;
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            dr = (System.Data.DataRow)this.dSIPBlock.BlockIPs.FindByip(drv["ip"].ToString());
            dr["ip"] = frm.ip;
            dr["blocktype"] = frm.blocktype;
            dr["blockendtime"] = frm.blockendtime;
            dr["blockreason"] = frm.blockreason;
        }

        /// <summary>
        /// Sends the whole current list rather than only the changes, and does nothing when there
        /// are no pending changes.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            System.Data.DataRow[] drs;
            string ipList;
            string hostList;
            if (!this.dSIPBlock.HasChanges())
            {
                MessageBox.Show(ResourceService.GetString("MSG067"));
                return;
            }
            // Cancel requests repeat until the worker is no longer busy, because RunWorkerAsync
            // cannot start while a run is active.
            while (this.bgWrk.IsBusy)
            {
                this.bgWrk.CancelAsync();
            }
            this.lblStatus.Text = ResourceService.GetString("MSG068");
            this.xDataGridView.Enabled = false;
            this.btnDelExpired.Enabled = false;
            this.btnRefresh.Enabled = false;
            this.btnSave.Enabled = false;
            this.btnDel.Enabled = false;
            this.btnEdit.Enabled = false;
            this.btnIns.Enabled = false;
            ipList = "";
            hostList = "";
            // CurrentRows excludes rows marked Deleted, so deleted entries are left out of what is
            // sent.
            drs = this.dSIPBlock.BlockIPs.Select("", "", System.Data.DataViewRowState.CurrentRows);
            foreach (System.Data.DataRow dr in drs)
            {
                // Rows are split by blocktype into IPs (0) and hosts (1); rows with any other type
                // are sent in neither list.
                if (CheckData.Check_Int(dr["blocktype"]) == 0)
                {
                    ipList = ipList + dr["ip"].ToString() + "|";
                }
                if (CheckData.Check_Int(dr["blocktype"]) == 1)
                {
                    hostList = hostList + dr["ip"].ToString() + "|";
                }
            }
            // Each list is framed with a pipe at both ends, e.g. rows "a" and "b" build "a|b|",
            // which becomes "|a|b|"; an empty list stays empty.
            if (!string.IsNullOrEmpty(ipList))
            {
                if (!ipList.StartsWith("|"))
                {
                    ipList = "|" + ipList;
                }
                if (!ipList.EndsWith("|"))
                {
                    ipList = ipList + "|";
                }
            }
            if (!string.IsNullOrEmpty(hostList))
            {
                if (!hostList.StartsWith("|"))
                {
                    hostList = "|" + hostList;
                }
                if (!hostList.EndsWith("|"))
                {
                    hostList = hostList + "|";
                }
            }
            this.reqParams["search"] = ipList;
            this.reqParams["page"] = hostList;
            this.search = "q_ip";
            this.bgWrk.RunWorkerAsync();
        }

        /// <summary>
        /// With unsaved changes, Yes saves and skips the reload, while No discards the changes by
        /// clearing the table before LoadList.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (this.dSIPBlock.HasChanges())
            {
                if (MessageBox.Show(this, ResourceService.GetString("MSG054"), ResourceService.GetString("MSG046")
                    , MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    this.btnSave.PerformClick();
                    return;
                }
            }
            this.dSIPBlock.BlockIPs.Clear();
            this.LoadList();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // DoEvents keeps the UI thread processing messages, so the worker's completion can be
            // handled while this waits for it to stop.
            while (this.bgWrk.IsBusy)
            {
                this.bgWrk.CancelAsync();
                System.Windows.Forms.Application.DoEvents();
            }
            this.Close();
        }

        /// <summary>
        /// Waits for the worker to stop, then offers to save; choosing Yes starts a save and
        /// cancels the close, so the user must close again afterward.
        /// </summary>
        private void frmIPBlock_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            while (this.bgWrk.IsBusy)
            {
                this.bgWrk.CancelAsync();
                Application.DoEvents();
            }
            if (!this.dSIPBlock.HasChanges())
            {
                return;
            }
            if (MessageBox.Show(this, ResourceService.GetString("MSG054"), ResourceService.GetString("MSG046")
                , MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                this.btnSave.PerformClick();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Delete and Edit are enabled only while the binding source has a current row.
        /// </summary>
        private void bdsIPBlock_CurrentChanged(object sender, EventArgs e)
        {
            if (this.bdsIPBlock.Current == null)
            {
                this.btnDel.Enabled = false;
                this.btnEdit.Enabled = false;
            }
            else
            {
                this.btnDel.Enabled = true;
                this.btnEdit.Enabled = true;
            }
            this.btnDelExpired.Enabled = this.xDataGridView.Rows.Count > 0;
        }

        /// <summary>
        /// Only "search" and "page" are stored, and these are the only keys the list reply can
        /// fill.
        /// </summary>
        private void InitParams()
        {
            this.reqParams = new System.Collections.Hashtable();
            this.reqParams.Add("search", "");
            this.reqParams.Add("page", "");
        }

        private void frmIPBlock_Load(object sender, System.EventArgs e)
        {
            InitParams();
            LoadList();
        }

        /// <summary>
        /// Disables the grid and all action buttons while the list loads; RunWorkerCompleted
        /// enables them again.
        /// </summary>
        private void LoadList()
        {
            this.lblStatus.Text = ResourceService.GetString("MSG063");
            this.progress.Visible = false;
            this.progress.Value = 0;
            this.xDataGridView.Enabled = false;
            this.btnDelExpired.Enabled = false;
            this.btnRefresh.Enabled = false;
            this.btnSave.Enabled = false;
            this.btnDel.Enabled = false;
            this.btnEdit.Enabled = false;
            this.btnIns.Enabled = false;
            this.xDataGridView.Enabled = false;
            this.search = "q_offset";
            this.bgWrk.RunWorkerAsync();
        }

        /// <summary>
        /// Only the blocktype column is reformatted: 0 and 1 are shown as labels from resources and
        /// any other value is shown unchanged.
        /// </summary>
        private void xDataGridView_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if (this.xDataGridView.Columns[e.ColumnIndex].Name != "blocktype")
            {
                return;
            }
            if (0 == CheckData.Check_Int(e.Value))
            {
                e.Value = ResourceService.GetString("LBL121");
            }
            else if (1 == CheckData.Check_Int(e.Value))
            {
                e.Value = ResourceService.GetString("LBL122");
            }
        }

        private void btnDelExpired_Click(object sender, EventArgs e)
        {
            DataRow[] drS;
            if (this.xDataGridView.Rows.Count <= 0 || this.dSIPBlock.BlockIPs.Rows.Count <= 0)
            {
                return;
            }
            // The filter compares blockendtime with the current time written as a string; matching
            // rows are marked Deleted and stay pending until the next save.
            drS = this.dSIPBlock.BlockIPs.Select("[blockendtime] < '" + DateTime.Now.ToString() + "'");
            if (drS.Length == 0)
            {
                MessageBox.Show(ResourceService.GetString("MSG069"));
                return;
            }
            for (int i = 0; i < drS.Length; i++)
            {
                drS[i].Delete();
            }
            MessageBox.Show(ResourceService.GetString("MSG070"));
        }

        /// <summary>
        /// Delete and Edit follow whether the grid has a selected row after each cell click.
        /// </summary>
        private void xDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.xDataGridView.SelectedRows.Count <= 0)
            {
                this.btnDel.Enabled = false;
                this.btnEdit.Enabled = false;
            }
            else
            {
                this.btnDel.Enabled = true;
                this.btnEdit.Enabled = true;
            }
        }
    }
}
