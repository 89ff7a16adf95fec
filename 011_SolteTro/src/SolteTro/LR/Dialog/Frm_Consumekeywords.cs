/*
 * A dialog with a grid that runs all of its slow work on backgroundWorker1, choosing the branch
 * from the Action field. The constructor loads four status images and at once starts a
 * "user_update" run. DoWork either loads grid rows from a URL ("user_find"), writes dsGrid to an
 * Excel file ("user_save"), or sends the data hashtable to Keyword.ashx and reads key/value lines
 * back into data and oldData. Because data and oldData hold the same keys, any other action sends
 * only the values that differ between them. Results come back through e.Result, either as a string
 * or as a two-element status array.
 */
using System.Windows.Forms;
using SolteTro.LR.cData;
using SolteTro.LR.Dialog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using SolteTro.LR.DS;
using SolteTro.LR.C1Exls;

namespace SolteTro.LR.Dialog
{
    public partial class Frm_Consumekeywords : Form
    {
        /// <summary>
        /// Picks the branch DoWork takes. It must be set before RunWorkerAsync, because the worker
        /// reads it on its own thread.
        /// </summary>
        private string Action;
        /// <summary>
        /// Current values that are sent as request parameters, keyed by parameter name.
        /// </summary>
        private Hashtable data;
        /// <summary>
        /// Last values known to match the server. The diff branch compares data against it key by
        /// key.
        /// </summary>
        private Hashtable oldData;
        /// <summary>
        /// Filled by getKeyData. toExcel exports dsGrid, not this set.
        /// </summary>
        private ds_Consumekeywords ds;
        private double readValue = 0;
        private IContainer components = null;
        private GroupBox groupBox1;
        private Panel panel1;
        private DataGridView dataGridView1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblStatus;
        private ToolStripProgressBar progressBar;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
        private BindingSource bindingSource1;
        private ds_Consumekeywords dsGrid;
        private ImageList imageList1;
        private Timer timer1;
        private BackgroundWorker backgroundWorker1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private Label label1;
        private Button button6;
        private Button button7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;

        public Frm_Consumekeywords()
        {
            InitializeComponent();
            StatusStrip sts = this.statusStrip1;
            Font sf = Program.DefaultFont;
            sts.Font = sf;
            this.Font = sf;
            data = new Hashtable();
            // The same key with the same empty value is seeded in both tables. The diff branch
            // indexes oldData by every key of data, so a key added only to data would make
            // oldData[k.Key] null and its ToString would throw.
            data.Add("chooseDefaultGroup", "");
            oldData = new Hashtable();
            oldData.Add("chooseDefaultGroup", "");
            // The bound is inclusive, so four bitmaps (0 to 3) are loaded by resource name.
            for (int i = 0; i <= 3; i++)
            {
                imageList1.Images.Add((Bitmap)Properties.Resources.ResourceManager.GetObject("\\Image\\Bhour\\" + i.ToString()));
            }
            set_gifimg();
        }
        private void set_gifimg()
        {
            // Locks the grid and buttons so no second action can start while the worker is busy.
            // RunWorkerAsync throws if the worker is already running.
            dataGridView1.Enabled = button5.Enabled = button3.Enabled = button1.Enabled = button4.Enabled = button7.Enabled = button6.Enabled = false;
            System.Windows.Forms.ToolStripStatusLabel g = this.lblStatus;
            g.Text = Program.MSG_WORKING;
            progressBar.Visible = true;
            progressBar.Value = 0;
            // Set before the worker starts, so the first run posts every key in data.
            this.Action = "user_update";
            timer1.Enabled = true;
            backgroundWorker1.RunWorkerAsync();
        }
        private bool getKeyData(ref string message, string webURL)
        {
            try
            {
                // The first two arguments are fixed and only the URL varies per call.
                System.Data.DataTable fs = approval.thing_basic_info.getJSONgetGrid(0, "", webURL);
                // A null or empty table leaves ds unchanged, and the method still returns true
                // with an empty message.
                if (!(fs == null || fs.Rows.Count == 0))
                {
                    ds = new ds_Consumekeywords();
                    System.Collections.IEnumerator jd = fs.Rows.GetEnumerator();
                    try
                    {
                        while (jd.MoveNext())
                        {
                            DataRow row = (DataRow)jd.Current;
                            // Rows with an empty or missing rowid are skipped. ItemArray is copied
                            // by position, so the source column order must match ds.getData.
                            if (row["rowid"] != null && row["rowid"].ToString() != "")
                                this.ds.getData.Rows.Add(row.ItemArray);
                        }
                    }
                    finally { System.IDisposable j9 = jd as System.IDisposable; if (!(j9 == null)) j9.Dispose(); }

                    // Marks the copied rows as unchanged, so they do not count as pending edits.
                    this.ds.AcceptChanges();
                }
            }
            catch (System.Exception ex)
            {
                Program.err_notify(ex);
                message = ex.Message;
                return false;
            }
            message = string.Empty;
            return true;
        }
        /// <summary>
        /// Writes column names to row 0 and data rows from row 1 onward, so three grid rows land in
        /// rows 1 to 3. An empty grid still saves a file with no cells. The first cell or save
        /// failure stops the export and returns CAN_NOT_ACCESS_FILE.
        /// </summary>
        private bool toExcel(ref string message, string exlPath)
        {
            try
            {
                NPOIHelper n = new NPOIHelper();
                n.Create(exlPath);
                if ((this.dsGrid.getData != null) && (this.dsGrid.getData.Rows.Count > 0))
                {
                    for (int j = 0; j < this.dsGrid.getData.Columns.Count; j++)
                        try { n.SetCellValue("Sheet1", 0, j, this.dsGrid.getData.Columns[j].ColumnName.ToString()); }
                        catch (Exception ex) { Program.err_notify(ex); message = Program.CAN_NOT_ACCESS_FILE; return false; }
                    for (int i = 0; i < this.dsGrid.getData.Rows.Count; i++)
                    {
                        for (int j = 0; j < this.dsGrid.getData.Columns.Count; j++)
                            try { n.SetCellValue("Sheet1", i + 1, j, this.dsGrid.getData.Rows[i][j].ToString()); }
                            catch (Exception ex) { Program.err_notify(ex); message = Program.CAN_NOT_ACCESS_FILE; return false; }
                    }
                }
                try { n.Save(); }
                catch (Exception ex) { Program.err_notify(ex); message = Program.CAN_NOT_ACCESS_FILE; return false; }
            }
            catch (Exception ex)
            {
                Program.err_notify(ex);
                message = Program.CAN_NOT_ACCESS_FILE;
                return false;
            }
            message = Program.OK;
            return true;
        }
        /// <summary>
        /// Runs on the worker thread. The two file and grid actions return a string array of "OK"
        /// or "fail" plus a message, and the HTTP path returns a plain string.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.Collections.DictionaryEntry k;
            string newValue = null, oldValue = null;
            StreamReader sr = null;
            try
            {
                if (this.Action == "user_find")
                {
                    string webURL = (string)e.Argument, tmp = "";
                    string[] arr = new string[2];
                    if (getKeyData(ref tmp, webURL)) arr[0] = "OK"; else arr[0] = "fail";
                    arr[1] = tmp;
                    e.Result = arr;
                    return;
                }
                if (this.Action == "user_save")
                {
                    string exlPath = (string)e.Argument, tmp = "";
                    string[] arr = new string[2];
                    if (toExcel(ref tmp, exlPath)) arr[0] = "OK"; else arr[0] = "fail";
                    arr[1] = tmp;
                    e.Result = arr;
                    return;
                }

                Zoos_Http.wwHttp http = new Zoos_Http.wwHttp();
                // Read/write timeout as accepted by wwHttp. Certificate checks stay on.
                http.setReadWriteTimeout(2);
                http.setAcceptAllCertificates(false);
                // The employee number is sent on every HTTP action, before the data keys.
                http.addParameter("col_empid", Program.publicData.sn);

                System.Collections.IDictionaryEnumerator iterator;
                if (this.Action == "user_update")
                {
                    iterator = (System.Collections.IDictionaryEnumerator)data.GetEnumerator();
                    try
                    {
                        while (iterator.MoveNext())
                        {
                            k = (System.Collections.DictionaryEntry)iterator.Current;
                            http.addParameter(k.Key.ToString(), k.Value.ToString());
                        }
                    }
                    finally { System.IDisposable d = iterator as System.IDisposable; if (d != null) d.Dispose(); }
                }
                else
                {
                    iterator = (System.Collections.IDictionaryEnumerator)data.GetEnumerator();
                    try
                    {
                        while (iterator.MoveNext())
                        {
                            k = (System.Collections.DictionaryEntry)iterator.Current;
                            newValue = data[k.Key].ToString();
                            oldValue = oldData[k.Key].ToString();
                            // Only keys whose value changed since the last server read are sent.
                            // After a successful read, data and oldData match again.
                            if (newValue != oldValue)
                                http.addParameter(k.Key.ToString(), k.Value.ToString());
                        }
                    }
                    finally { System.IDisposable d = iterator as System.IDisposable; if (d != null) d.Dispose(); }
                }

                if (string.Compare("user_update", this.Action) == 0)
                {
                    // Only for "user_update" is the returned reader kept in sr, so it can be read
                    // below and disposed in finally.
                    sr = http.getHtml(Program.publicData.serverurl + "net_data7/" + "Keyword.ashx" + "?&rowid=" + chosenRowid + "&siteid=" + PublicData.siteid + "&action=" + this.Action);
                }
                else
                {
                    http.getHtml(Program.publicData.serverurl + "net_data7/" + "Keyword.ashx" + "?&rowid=" + chosenRowid + "&siteid=" + PublicData.siteid + "&action=" + this.Action);
                }

                // While a download is still in progress, the current response text is returned as
                // is and no lines are parsed.
                if (http.isDowning())
                {
                    e.Result = http.getHtmlString();
                    return;
                }
                String str = (string)http.getHtmlString();
                // Only when the response text equals this marker is the body parsed as key/value
                // lines.
                if (str == "\\qstr")
                {
                    MemoryStream ms = (MemoryStream)http.getMemoryStream(sr, false);
                    if (ms.Length > 0)
                    {
                        using (StreamReader s = new StreamReader(ms))
                        {
                            string line;
                            char[] charSeparators = new char[] { ' ' };
                            while ((line = s.ReadLine()) != null)
                            {
                                // Each line is expected as "key value", split on single spaces. A
                                // line with no space makes set[1] throw, and a non-integer value
                                // makes ChangeType throw. Either way the outer catch ends the
                                // parse, and lines applied earlier are kept.
                                string[] set = line.Split(charSeparators);

                                // Keys that data does not already hold are ignored, so the server
                                // cannot add new parameters.
                                if (data.ContainsKey(set[0]))
                                {
                                    // Both tables get the same value, so the next diff send treats
                                    // this key as unchanged. The stored value becomes an int,
                                    // which ToString still handles.
                                    data[set[0]] = (int)Convert.ChangeType(set[1], typeof(int));
                                    oldData[set[0]] = (int)Convert.ChangeType(set[1], typeof(int));
                                }
                            }
                        }
                    }
                }
                e.Result = str;
            }
            catch (Exception ex)
            {
                // The exception message becomes the result, and the full exception text is logged
                // to the server.
                e.Result = ex.Message;
                Program.send_web_request("Log.ashx?action=MSG&sn=MSG&systype=1030&text=" + ex.ToString());
            }
            finally
            {
                // sr is non-null only on the "user_update" path.
                if (sr != null)
                {
                    sr.Dispose();
                }
            }
        }
    }
}
