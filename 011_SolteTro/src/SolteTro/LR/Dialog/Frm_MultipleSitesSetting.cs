/*
 * Lets the user view, add, edit and delete site settings rows held in ds_MultipleSitesSetting1,
 * sending each change to the server through one BackgroundWorker. Each action that reaches the
 * server sets flProcessText to a mode, disables the toolbar and grid, starts timer1 to animate the
 * progress bar and calls RunWorkerAsync. bgWorker_DoWork posts the matching command to
 * MultipleSites_Setting.aspx, and bgWorker_RunWorkerCompleted reads the result by the same mode,
 * then refills the table or shows a message and re-enables the UI. A row travels as one line of
 * URL-encoded fields joined by a separator character: compressed for add and edit, and split when
 * loading.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    public partial class MultipleSitesSettingFrm : Form
    {
        /// <summary>
        /// Mode shared by the UI thread and the worker: "bind", "add", "edit" or "Upload" (delete).
        /// It is set just before RunWorkerAsync and read again in both worker handlers, so it must
        /// not change while a run is in progress.
        /// </summary>
        private string flProcessText;
        /// <summary>
        /// Fractional progress accumulator behind tsPB. Steps smaller than 1 add up here before
        /// they show on the integer bar, and every completion path resets it to 0.
        /// </summary>
        private double flPBValue = 0;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslStatus;
        private System.Windows.Forms.ToolStripProgressBar tsPB;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker bgWorker;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiRefresh;
        private System.Windows.Forms.ToolStripMenuItem tsmiClose;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripButton btnClose;
        /// <summary>
        /// Typed dataset whose DataTable1 feeds bindingSource1 and through it the grid. Rows are
        /// added, edited and deleted here locally as well as on the server.
        /// </summary>
        public SolteTro.LR.DS.ds_MultipleSitesSetting ds_MultipleSitesSetting1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSiteID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWebsite;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBackgroundPicturePath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDomain;
        private System.Windows.Forms.DataGridViewTextBoxColumn colClosedStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colClosedText;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLogoLogin;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCopyright;

        public MultipleSitesSettingFrm()
        {
            InitializeComponent();

            // Applied after InitializeComponent so it replaces whatever font the designer
            // resources set on the form and status strip.
            System.Drawing.Font defaultFont = WcfWeb.GetDefaultFont();
            this.statusStrip1.Font = defaultFont;
            this.Font = defaultFont;
        }

        private void Frm_MultipleSitesSetting_Load(object sender, EventArgs e)
        {
            UnionMenu();
        }

        /// <summary>
        /// Starts a full reload of the site list. Both Load and Refresh use it, and it does not
        /// check whether the worker is already busy. The controls stay disabled until
        /// bgWorker_RunWorkerCompleted's finally re-enables them.
        /// </summary>
        private void UnionMenu()
        {
            this.toolStrip1.Enabled = false;
            this.dataGridView1.Enabled = false;
            this.btnDelete.Enabled = false;
            this.btnEdit.Enabled = false;
            tsslStatus.Text = MyMessageClass.GetMsg(33);
            this.tsPB.Visible = true;
            tsPB.Value = 0;

            flProcessText = "bind"; 
            this.timer1.Enabled = true;
            bgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread and touches no controls. It reads flProcessText and
        /// e.Argument, whose type depends on the mode: a MemoryStream for add and edit, and a
        /// two-element string array for delete. Its outcome goes into e.Result as a MemoryStream of
        /// data, the string "OK", a server status code or an error message.
        /// </summary>
        private void bgWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            StreamReader tr_SitesStatus = null;
            try
            {
                wwHttp Web = new wwHttp();
                Web.PostMode = 2;
                Web.KeepAlive = true;
                // Every mode posts ac_no and a siteid key. The command is chosen by the cmd query
                // value, and WcfWeb.GetRndText is appended to each URL.
                Web.AddPostKey("ac_no", PublicData.Instance.sn);
                BackgroundWorker bw = sender as BackgroundWorker;

                // Only the bind branch assigns tr_SitesStatus. The other branches call GetUrl and
                // keep no response reader.
                if (flProcessText == "bind")
                {
                    Web.AddPostKey("siteid", PublicData.siteid);
                    tr_SitesStatus = Web.GetUrlStream(PublicData.Instance.serverurl + "Setting/MultipleSites/MultipleSites_Setting.aspx?cmd=get_multiple_sites&" + WcfWeb.GetRndText());
                }
                else if (flProcessText == "add")
                {
                    MemoryStream zipStream = (MemoryStream)e.Argument;
                    Web.AddPostZipFile("systemconfig", zipStream);
                    Web.AddPostKey("siteid", PublicData.siteid);
                    Web.GetUrl(PublicData.Instance.serverurl + "Setting/MultipleSites/MultipleSites_Setting.aspx?cmd=add_through_zip" + WcfWeb.GetRndText());
                }
                else if (flProcessText == "edit")
                {
                    MemoryStream zipStream = (MemoryStream)e.Argument;
                    Web.AddPostZipFile("systemconfig", zipStream);
                    Web.AddPostKey("siteid", PublicData.siteid);
                    Web.GetUrl(PublicData.Instance.serverurl + "Setting/MultipleSites/MultipleSites_Setting.aspx?cmd=edit_through_zip" + WcfWeb.GetRndText());
                }
                else if (flProcessText == "Upload")
                {

                    // Element 0 is the current PublicData.siteid and element 1 is the SiteID of
                    // the row being deleted, as built in btnDelete_Click. They are posted under
                    // the two keys that differ only in case.
                    string[] sendData = (string[])e.Argument;
                    Web.AddPostKey("siteid", sendData[0].ToString());
                    Web.AddPostKey("SiteID", sendData[1].ToString());
                    Web.GetUrl(PublicData.Instance.serverurl + "Setting/MultipleSites/MultipleSites_Setting.aspx?cmd=setMultipleSitesDomain" + WcfWeb.GetRndText());
                }
                // Cancellation is checked only after the request has returned. CancelAsync cannot
                // interrupt a request in flight; it only stops the result from being processed.
                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // The server reports its status in the err_status response header. A transport
                // error from Web.Error takes precedence over it.
                string flErr = Web.Headers["err_status"];

                if (Web.Error)
                {
                    e.Result = Web.ErrorMsg;
                    return;
                }

                switch (flErr)
                {
                    // Status "1" is success: the response reader goes through jieya_Stream, and a
                    // non-empty MemoryStream becomes the result, while an empty one is reported as
                    // "OK". Any other status, including a missing header, is passed back
                    // unchanged.
                    case "1":
                        MemoryStream m_tr_SalemanStatus = (MemoryStream)Web.jieya_Stream(tr_SitesStatus, false);
                        if (m_tr_SalemanStatus.Length > 0)
                        {
                            e.Result = m_tr_SalemanStatus;
                        }
                        else
                        {
                            e.Result = "OK";
                        }
                        break;
                    case "2":
                        e.Result = flErr;
                        break;
                    case "3":
                        e.Result = flErr;
                        break;
                    default:
                        e.Result = flErr;
                        break;
                }
            }
            catch(Exception exc)
            {
                // Exceptions become the result message rather than e.Error, so RunWorkerCompleted
                // always sees them as an ordinary result that is not "OK".
                e.Result = exc.Message;
                MyDeBug.debug(MyMessageClass.GetMsg(536) + exc.ToString());
            }
            finally
            {
                // Closes the response reader on every path, including cancellation and exceptions.
                if (tr_SitesStatus != null)
                {
                    tr_SitesStatus.Close();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread and interprets e.Result by the same flProcessText mode that DoWork
        /// used. A cancelled run returns before the try, so the finally that re-enables the
        /// controls does not run for that case. Every other path, including e.Error and exceptions,
        /// ends in that finally.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled == true)
            {
                return;
            }
            try
            {
                if (e.Error != null)
                {
                    return;
                }
                if (flProcessText == "bind")
                {
                    // A null result, as happens when the err_status header is absent, makes
                    // GetType throw here. The catch logs that exception and the finally restores
                    // the UI.
                    if (e.Result.GetType() == typeof(MemoryStream))
                    {
                        MemoryStream mem = (MemoryStream)e.Result;
                        StreamReader sr = new StreamReader(mem);
                        char SepText = ' ';
                        // Cleared before refilling so that a refresh replaces the rows instead of
                        // appending to them.
                        ds_MultipleSitesSetting1.Clear();

                        for (string lineText = ""; (lineText = sr.ReadLine()) != null; )
                        {
                            // The server line puts SiteID first, followed by the nine fields in
                            // the order that add and edit send them. Each field is URL-decoded,
                            // because encoding is what kept separator characters inside values
                            // from splitting the line.
                            string[] siData = lineText.Split(SepText);

                            // A line needs at least 10 fields (indices 0 to 9). For example, a
                            // line of 10 fields fills every column, a line of 9 is skipped
                            // silently, and any fields beyond the tenth are ignored.
                            if (siData.Length > 9)
                            {
                                DataRow RowAdd = ds_MultipleSitesSetting1.DataTable1.NewRow();

                                RowAdd["SiteID"] = HttpUtility.UrlDecode(siData[0]);
                                RowAdd["Website"] = HttpUtility.UrlDecode(siData[1]);
                                RowAdd["Domain"] = HttpUtility.UrlDecode(siData[2]);
                                RowAdd["ClosedStatus"] = HttpUtility.UrlDecode(siData[3]);
                                RowAdd["ClosedText"] = HttpUtility.UrlDecode(siData[4]);
                                RowAdd["logoTop"] = HttpUtility.UrlDecode(siData[5]);
                                RowAdd["logoBottom"] = HttpUtility.UrlDecode(siData[6]);
                                RowAdd["logoLogin"] = HttpUtility.UrlDecode(siData[7]);
                                RowAdd["Copyright"] = HttpUtility.UrlDecode(siData[8]);
                                RowAdd["backgroundPicturePath"] = HttpUtility.UrlDecode(siData[9]);

                                ds_MultipleSitesSetting1.DataTable1.Rows.Add(RowAdd);
                            }
                        }
                        // Marks the loaded rows as unchanged so the table holds no pending edits
                        // that later AcceptChanges calls would commit.
                        ds_MultipleSitesSetting1.AcceptChanges();
                        sr.Close();
                        mem.Close();

                        this.dataGridView1.Enabled = true;
                        MemoryManagement.FlushMemory();
                        tsslStatus.Text = MyMessageClass.GetMsg(34);
                        this.timer1.Enabled = false;
                        this.toolStrip1.Enabled = true;
                        this.dataGridView1.Enabled = true;
                        tsPB.Value = 100;
                        flPBValue = 0;
                        this.tsPB.Visible = false;
                        this.UseWaitCursor = false;
                    }
                    else if (e.Result.ToString() == "OK")
                    {
                        tsslStatus.Text = MyMessageClass.GetMsg(34);
                        this.timer1.Enabled = false;
                        this.toolStrip1.Enabled = true;
                        this.dataGridView1.Enabled = true;
                        tsPB.Value = 100;
                        flPBValue = 0;
                        this.tsPB.Visible = false;
                        this.UseWaitCursor = false;
                        MessageBox.Show(MyMessageClass.GetMsg(685));
                    }

                }
                else if (flProcessText == "add")
                {
                    // Any result other than "OK" counts as failure here, whether it is a server
                    // status code or an exception message. The row stays in the local table either
                    // way, because btnAdd_Click has already added and accepted it.
                    if (e.Result.ToString() == "OK")
                    {
                        tsslStatus.Text = MyMessageClass.GetMsg(34);
                        this.timer1.Enabled = false;
                        this.toolStrip1.Enabled = true;
                        this.dataGridView1.Enabled = true;
                        tsPB.Value = 100;
                        flPBValue = 0;
                        this.tsPB.Visible = false;
                        this.UseWaitCursor = false;
                        MessageBox.Show(MyMessageClass.GetMsg(685));
                    }
                    else
                    {
                        tsslStatus.Text = MyMessageClass.GetMsg(34);
                        this.timer1.Enabled = false;
                        this.toolStrip1.Enabled = true;
                        this.dataGridView1.Enabled = true;
                        tsPB.Value = 100;
                        flPBValue = 0;
                        this.tsPB.Visible = false;
                        this.UseWaitCursor = false;
                        MessageBox.Show("Failed to add the site.");
                    }
                }
                else if (flProcessText == "edit")
                {
                    if (e.Result.ToString() == "OK")
                    {
                        tsslStatus.Text = MyMessageClass.GetMsg(34);
                        this.timer1.Enabled = false;
                        this.toolStrip1.Enabled = true;
                        this.dataGridView1.Enabled = true;
                        tsPB.Value = 100;
                        flPBValue = 0;
                        this.tsPB.Visible = false;
                        this.UseWaitCursor = false;
                        MessageBox.Show(MyMessageClass.GetMsg(685));
                    }
                    else
                    {
                        tsslStatus.Text = MyMessageClass.GetMsg(34);
                        this.timer1.Enabled = false;
                        this.toolStrip1.Enabled = true;
                        this.dataGridView1.Enabled = true;
                        tsPB.Value = 100;
                        flPBValue = 0;
                        this.tsPB.Visible = false;
                        this.UseWaitCursor = false;
                        MessageBox.Show("Failed to update the site.");
                    }
                }
                else if (flProcessText == "Upload")
                {
                    if (e.Result.ToString() == "OK")
                    {
                        tsslStatus.Text = MyMessageClass.GetMsg(34);
                        this.timer1.Enabled = false;
                        this.toolStrip1.Enabled = true;
                        this.dataGridView1.Enabled = true;
                        tsPB.Value = 100;
                        flPBValue = 0;
                        this.tsPB.Visible = false;
                        this.UseWaitCursor = false;
                        MessageBox.Show(MyMessageClass.GetMsg(685));
                    }
                    else
                    {
                        tsslStatus.Text = MyMessageClass.GetMsg(34);
                        this.timer1.Enabled = false;
                        this.toolStrip1.Enabled = true;
                        this.dataGridView1.Enabled = true;
                        tsPB.Value = 100;
                        flPBValue = 0;
                        this.tsPB.Visible = false;
                        this.UseWaitCursor = false;
                        MessageBox.Show("Failed to delete the site.");
                    }
                }
            }
            catch (Exception exc)
            {
                MyDeBug.debug("bgWorker_RunWorkerCompleted: " + exc.ToString());
            }
            finally
            {
                // Repeats the UI reset for every path that enters the try, so the controls come
                // back even after an exception or an unrecognised result.
                tsslStatus.Text = MyMessageClass.GetMsg(34);
                this.timer1.Enabled = false;
                this.toolStrip1.Enabled = true;
                this.dataGridView1.Enabled = true;
                tsPB.Value = 100;
                flPBValue = 0;
                this.tsPB.Visible = false;
                this.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Opens Frm_SettingEdit on a new detached row, passing the table for its use, and adds the
        /// row locally only if the dialog returns OK. It then builds a nine-field line without
        /// SiteID, compresses it and starts the worker in "add" mode.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            Frm_SettingEdit frm = new Frm_SettingEdit();
            frm.Text = "Add Site";
            DataRow NewRow = ds_MultipleSitesSetting1.DataTable1.NewRow();

            frm.DR = NewRow;
            DataTable DT_FirstLAN = (DataTable)ds_MultipleSitesSetting1.DataTable1;
            frm.DT = DT_FirstLAN;
            frm.isAdd = true;

            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            ds_MultipleSitesSetting1.DataTable1.Rows.Add(NewRow);

            // Moves the grid selection to the new row by its SiteID. Find returns -1 when no row
            // matches.
            int newposition = this.bindingSource1.Find("SiteID", NewRow["SiteID"].ToString());

            this.bindingSource1.Position = newposition;            

            try
            {
                // If a request is still running, this asks it to cancel and returns without
                // sending the add. The new row has already been inserted locally and is kept,
                // because the finally calls AcceptChanges.
                if (this.bgWorker.IsBusy)
                {
                    this.bgWorker.CancelAsync();

                    System.Windows.Forms.Application.DoEvents();
                    return;
                }
                this.dataGridView1.Enabled = false;
                this.toolStrip1.Enabled = false;
                tsslStatus.Text = MyMessageClass.GetMsg(39);
                tsPB.Visible = true;
                tsPB.Value = 0;
                flProcessText = "add";
                this.timer1.Enabled = true;

                // Nine fields in the order Website to backgroundPicturePath, each URL-encoded and
                // joined by SepText. For example, a Website value containing a space is sent as
                // "a+b", so a space separator still splits the line correctly.
                MemoryStream fo_stream = new MemoryStream();
                StreamWriter sw = new StreamWriter(fo_stream);
                char SepText = ' ';

                //Website
                string writeText = HttpUtility.UrlEncode(NewRow["Website"].ToString());
                //Domain
                writeText = writeText + SepText + HttpUtility.UrlEncode(NewRow["Domain"].ToString());

                //ClosedStatus
                writeText = writeText + SepText + HttpUtility.UrlEncode(NewRow["ClosedStatus"].ToString());
                //ClosedText
                writeText = writeText + SepText + HttpUtility.UrlEncode(NewRow["ClosedText"].ToString());
                //logoTop
                writeText = writeText + SepText + HttpUtility.UrlEncode(NewRow["logoTop"].ToString());
                //logoBottom
                writeText = writeText + SepText + HttpUtility.UrlEncode(NewRow["logoBottom"].ToString());
                //logoLogin
                writeText = writeText + SepText + HttpUtility.UrlEncode(NewRow["logoLogin"].ToString());
                //Copyright
                writeText = writeText + SepText + HttpUtility.UrlEncode(NewRow["Copyright"].ToString());

                //背景图片路径 backgroundPicturePath
                writeText = writeText + SepText + HttpUtility.UrlEncode(NewRow["backgroundPicturePath"].ToString());
                sw.WriteLine(writeText);
                sw.Flush();

                // The compressed copy in fo_stream2 is what DoWork receives as e.Argument and
                // posts as the systemconfig file.
                MemoryStream fo_stream2 = new MemoryStream();
                ZipClass.CompressStream(fo_stream, fo_stream2);

                bgWorker.RunWorkerAsync(fo_stream2);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
            finally
            {
                // Runs whether or not the request started, committing the locally added row.
                ds_MultipleSitesSetting1.AcceptChanges();
            }
        }

        /// <summary>
        /// Edits the current row in place through Frm_SettingEdit and sends the change only if at
        /// least one column value differs afterwards. It does not check IsBusy before calling
        /// RunWorkerAsync, and BackgroundWorker throws if a run is still in progress.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            object current = this.bindingSource1.Current;
            if (current == null)
            {
                return;
            }

            // Snapshot of columns 1 onward as strings, taken before the dialog edits dr directly.
            // Column 0 is neither saved nor compared, and the array size fixes room for columns 1
            // to 9.
            string[] oldValues = new string[10];
            DataRowView drEdit = (DataRowView)current;
            int siteId = CheckData.Check_Int(drEdit["SiteID"].ToString());
            // The row is located by its SiteID parsed through CheckData.Check_Int. The line sent
            // later reads its values from drEdit instead.
            DataRow dr = ds_MultipleSitesSetting1.DataTable1.FindByid(siteId);
            for (int i = 1; i < ds_MultipleSitesSetting1.DataTable1.Columns.Count; i++)
            {
                oldValues[i] = dr[i].ToString();
            }

            Frm_SettingEdit frm = new Frm_SettingEdit();
            frm.Text = "Edit Site";
            frm.DR = dr;
            frm.isAdd = false;
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            int changedCount = 0;
            for (int i = 1; i < ds_MultipleSitesSetting1.DataTable1.Columns.Count; i++)
            {
                if (oldValues[i] != dr[i].ToString())
                {
                    changedCount++;
                }
            }

            // If nothing changed, for example because every field was saved with its old text, no
            // request is sent and the UI is left enabled.
            if (changedCount == 0)
            {
                MessageBox.Show("No changes were made.");
                return;
            }

            this.dataGridView1.Enabled = false;
            this.toolStrip1.Enabled = false;
            tsslStatus.Text = MyMessageClass.GetMsg(39);
            tsPB.Visible = true;
            tsPB.Value = 0;
            flProcessText = "edit";
            this.UseWaitCursor = true;
            this.timer1.Enabled = true;

            MemoryStream fo_stream = new MemoryStream();
            StreamWriter sw = new StreamWriter(fo_stream);
            char SepText = ' ';

            // Ten fields: the same nine that add sends, followed by SiteID last so the server
            // knows which site to update. This differs from the bind format, which puts SiteID
            // first.
            string writeText = HttpUtility.UrlEncode(drEdit["Website"].ToString());
            writeText = writeText + SepText + HttpUtility.UrlEncode(drEdit["Domain"].ToString());
            writeText = writeText + SepText + HttpUtility.UrlEncode(drEdit["ClosedStatus"].ToString());
            writeText = writeText + SepText + HttpUtility.UrlEncode(drEdit["ClosedText"].ToString());
            writeText = writeText + SepText + HttpUtility.UrlEncode(drEdit["logoTop"].ToString());
            writeText = writeText + SepText + HttpUtility.UrlEncode(drEdit["logoBottom"].ToString());
            writeText = writeText + SepText + HttpUtility.UrlEncode(drEdit["logoLogin"].ToString());
            writeText = writeText + SepText + HttpUtility.UrlEncode(drEdit["Copyright"].ToString());
            writeText = writeText + SepText + HttpUtility.UrlEncode(drEdit["backgroundPicturePath"].ToString());
            writeText = writeText + SepText + HttpUtility.UrlEncode(drEdit["SiteID"].ToString());
            sw.WriteLine(writeText);
            sw.Flush();

            MemoryStream fo_stream2 = new MemoryStream();
            ZipClass.CompressStream(fo_stream, fo_stream2);
            bgWorker.RunWorkerAsync(fo_stream2);
        }

        /// <summary>
        /// After confirmation, the row is removed from the local table and accepted before the
        /// request, so it disappears from the grid even if the server later reports failure. The
        /// request runs in the "Upload" mode with the site ids as its argument.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                object current = this.bindingSource1.Current;
                if (current == null)
                {
                    return;
                }

                if (System.Windows.Forms.DialogResult.OK != MessageBox.Show(MyMessageClass.GetMsg(673), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    return;
                }

                DataRowView drdelete = (DataRowView)current;
                String strSiteID = drdelete["SiteID"].ToString();
                // SiteID is read before Delete, because a deleted row's current values can no
                // longer be read through the view.
                drdelete.Delete();
                ds_MultipleSitesSetting1.AcceptChanges();

                this.dataGridView1.Enabled = false;
                this.toolStrip1.Enabled = false;
                tsslStatus.Text = MyMessageClass.GetMsg(39);
                tsPB.Visible = true;
                tsPB.Value = 0;
                flProcessText = "Upload";
                this.UseWaitCursor = true;
                this.timer1.Enabled = true;
                bgWorker.RunWorkerAsync(new string[] { PublicData.siteid, strSiteID });
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
        }

        /// <summary>
        /// Attached to CellPainting but empty, so default painting is used.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
        }

        /// <summary>
        /// A null Current, as when the table is empty, disables only Edit and Delete. Any row
        /// re-enables all five toolbar buttons.
        /// </summary>
        private void bindingSource1_CurrentChanged(object sender, EventArgs e)
        {
            object current = this.bindingSource1.Current;

            if (current == null)
            {
                this.btnDelete.Enabled = false;
                this.btnEdit.Enabled = false;
                return;
            }

            this.btnClose.Enabled = true;
            this.btnRefresh.Enabled = true;
            this.btnDelete.Enabled = true;
            this.btnEdit.Enabled = true;
            this.btnAdd.Enabled = true;
        }

        /// <summary>
        /// Each context menu item forwards to its toolbar button through PerformClick, which does
        /// nothing for a disabled item, so the toolbar's enabled state also governs the menu.
        /// </summary>
        private void tsmiAdd_Click(object sender, System.EventArgs e)
        {
            this.btnAdd.PerformClick();
        }

        private void tsmiEdit_Click(object sender, System.EventArgs e)
        {
            this.btnEdit.PerformClick();
        }

        private void tsmiDelete_Click(object sender, System.EventArgs e)
        {
            this.btnDelete.PerformClick();
        }

        private void tsmiRefresh_Click(object sender, System.EventArgs e)
        {
            this.btnRefresh.PerformClick();
        }

        private void tsmiClose_Click(object sender, System.EventArgs e)
        {
            this.btnClose.PerformClick();
        }

        /// <summary>
        /// A right-click on a cell first makes that cell current, which moves bindingSource1 to its
        /// row, so Edit and Delete from the menu act on the row that was clicked. Clicks on headers
        /// or empty space show no menu.
        /// </summary>
        private void dataGridView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            DataGridView.HitTestInfo HT = this.dataGridView1.HitTest(e.X, e.Y);
            if (HT == null || HT.Type != DataGridViewHitTestType.Cell) return;

            this.dataGridView1.CurrentCell = this.dataGridView1.Rows[HT.RowIndex].Cells[HT.ColumnIndex];

            contextMenuStrip1.Show(this.dataGridView1, new System.Drawing.Point(e.X, e.Y));
        }

        /// <summary>
        /// Eases the bar toward 100 in smaller steps as it fills: +5.2 below 65, +1.6 up to 84,
        /// +0.2 up to 94 and +0.04 up to 99. It stops once the bar shows 100. With the 400 ms
        /// timer, 12 ticks reach 62.4 (shown as 62), and the 13th reaches 67.6 (shown as 68), which
        /// switches to the 1.6 step.
        /// </summary>
        private void UpdateProgressBar()
        {//timer百分比
            if (this.tsPB.Value >= 65)
            {
                if (this.tsPB.Value >= 85)
                {
                    if (this.tsPB.Value >= 95)
                    {
                        if (this.tsPB.Value >= 100)
                            return;
                        flPBValue = flPBValue + 0.04;
                    }
                    else
                        flPBValue = flPBValue + 0.2;
                }
                else
                    flPBValue = flPBValue + 1.6;
            }
            else
                flPBValue = flPBValue + 5.2;
            // The thresholds test the bar's rounded value, while the step accumulates in
            // flPBValue. The bar is only updated while the accumulator is at most 100, so it never
            // goes past that value.
            if (flPBValue <= 100) this.tsPB.Value = Convert.ToInt32(this.flPBValue);
        }

        private void timer1_Tick(object sender, EventArgs e)
        { //時常(進度條)
            UpdateProgressBar();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            UnionMenu();
        }

        /// <summary>
        /// If a request is running, this requests cancellation and pumps messages once before
        /// closing. The run itself may still finish afterwards, because DoWork checks for
        /// cancellation only after its request returns.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {//關閉      
            if (this.bgWorker.IsBusy)
            {
                this.bgWorker.CancelAsync();
                System.Windows.Forms.Application.DoEvents();
            }
            MemoryManagement.FlushMemory();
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

        /// <summary>
        /// Builds the controls and wires every handler. The grid is read-only, generates no columns
        /// of its own, and binds through bindingSource1 to DataTable1, with its column order set
        /// here rather than by the data. timer1 ticks every 400 ms, and bgWorker supports
        /// cancellation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultipleSitesSettingFrm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.colSiteID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWebsite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBackgroundPicturePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDomain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colClosedStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colClosedText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLogoLogin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCopyright = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.ds_MultipleSitesSetting1 = new SolteTro.LR.DS.ds_MultipleSitesSetting();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsPB = new System.Windows.Forms.ToolStripProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_MultipleSitesSetting1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dataGridView1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSiteID,
            this.colWebsite,
            this.colBackgroundPicturePath,
            this.colDomain,
            this.colClosedStatus,
            this.colClosedText,
            this.colLogoLogin,
            this.colCopyright});
            this.dataGridView1.DataSource = this.bindingSource1;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.GridColor = System.Drawing.SystemColors.Desktop;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDown);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            // 
            // colSiteID
            // 
            this.colSiteID.DataPropertyName = "SiteID";
            resources.ApplyResources(this.colSiteID, "SiteID");
            this.colSiteID.Name = "SiteID";
            this.colSiteID.ReadOnly = true;
            // 
            // colWebsite
            // 
            this.colWebsite.DataPropertyName = "Website";
            resources.ApplyResources(this.colWebsite, "colWebsite");
            this.colWebsite.Name = "colWebsite";
            this.colWebsite.ReadOnly = true;
            // 
            // colBackgroundPicturePath
            // 
            this.colBackgroundPicturePath.DataPropertyName = "backgroundPicturePath";
            resources.ApplyResources(this.colBackgroundPicturePath, "colBackgroundPicturePath");
            this.colBackgroundPicturePath.Name = "colBackgroundPicturePath";
            this.colBackgroundPicturePath.ReadOnly = true;
            // 
            // colDomain
            // 
            this.colDomain.DataPropertyName = "Domain";
            resources.ApplyResources(this.colDomain, "colDomain");
            this.colDomain.Name = "colDomain";
            this.colDomain.ReadOnly = true;
            // 
            // colClosedStatus
            // 
            this.colClosedStatus.DataPropertyName = "ClosedStatus";
            resources.ApplyResources(this.colClosedStatus, "colClosedStatus");
            this.colClosedStatus.Name = "colClosedStatus";
            this.colClosedStatus.ReadOnly = true;
            // 
            // colClosedText
            // 
            this.colClosedText.DataPropertyName = "ClosedText";
            resources.ApplyResources(this.colClosedText, "colClosedText");
            this.colClosedText.Name = "colClosedText";
            this.colClosedText.ReadOnly = true;
            // 
            // colLogoLogin
            // 
            this.colLogoLogin.DataPropertyName = "logoLogin";
            resources.ApplyResources(this.colLogoLogin, "colLogoLogin");
            this.colLogoLogin.Name = "colLogoLogin";
            this.colLogoLogin.ReadOnly = true;
            // 
            // colCopyright
            // 
            this.colCopyright.DataPropertyName = "Copyright";
            resources.ApplyResources(this.colCopyright, "colCopyright");
            this.colCopyright.Name = "colCopyright";
            this.colCopyright.ReadOnly = true;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataMember = "DataTable1";
            this.bindingSource1.DataSource = this.ds_MultipleSitesSetting1;
            this.bindingSource1.CurrentChanged += new System.EventHandler(this.bindingSource1_CurrentChanged);
            // 
            // ds_MultipleSitesSetting1
            // 
            this.ds_MultipleSitesSetting1.DataSetName = "ds_MultipleSitesSetting";
            this.ds_MultipleSitesSetting1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatus,
            this.tsPB});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // tsslStatus
            // 
            this.tsslStatus.Name = "tsslStatus";
            resources.ApplyResources(this.tsslStatus, "tsslStatus");
            this.tsslStatus.Spring = true;
            // 
            // tsPB
            // 
            this.tsPB.Name = "tsPB";
            resources.ApplyResources(this.tsPB, "tsPB");
            // 
            // timer1
            // 
            this.timer1.Interval = 400;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // bgWorker
            // 
            this.bgWorker.WorkerSupportsCancellation = true;
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAdd,
            this.tsmiEdit,
            this.tsmiDelete,
            this.toolStripSeparator1,
            this.tsmiRefresh,
            this.tsmiClose});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // tsmiAdd
            // 
            this.tsmiAdd.Name = "tsmiAdd";
            resources.ApplyResources(this.tsmiAdd, "tsmiAdd");
            this.tsmiAdd.Click += new System.EventHandler(this.tsmiAdd_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.Name = "tsmiEdit";
            resources.ApplyResources(this.tsmiEdit, "tsmiEdit");
            this.tsmiEdit.Click += new System.EventHandler(this.tsmiEdit_Click);
            // 
            // tsmiDelete
            // 
            this.tsmiDelete.Name = "tsmiDelete";
            resources.ApplyResources(this.tsmiDelete, "tsmiDelete");
            this.tsmiDelete.Click += new System.EventHandler(this.tsmiDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsmiRefresh
            // 
            this.tsmiRefresh.Name = "tsmiRefresh";
            resources.ApplyResources(this.tsmiRefresh, "tsmiRefresh");
            this.tsmiRefresh.Click += new System.EventHandler(this.tsmiRefresh_Click);
            // 
            // tsmiClose
            // 
            this.tsmiClose.Name = "tsmiClose";
            resources.ApplyResources(this.tsmiClose, "tsmiClose");
            this.tsmiClose.Click += new System.EventHandler(this.tsmiClose_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnEdit,
            this.btnDelete,
            this.btnRefresh,
            this.btnClose});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnClose
            // 
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // Frm_MultipleSitesSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox1);
            this.Name = "Frm_MultipleSitesSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Frm_MultipleSitesSetting_Load);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_MultipleSitesSetting1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
