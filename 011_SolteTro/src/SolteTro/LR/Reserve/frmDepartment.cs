/*
 * Shows a dialog for editing a list of departments held in a typed DataSet, loading them from a
 * remote server and saving them back through one BackgroundWorker. Opening the form runs the load
 * action. Save runs the save action, which turns added, modified and deleted rows into
 * space-separated, URL-encoded lines, compresses them and posts them. The field act tells the
 * shared worker_DoWork which request it is serving. worker_RunWorkerCompleted reads the object
 * array DoWork leaves in e.Result, whose first element is a status string. BeginBusy and EndBusy
 * bracket each run, and Close sets the public Cancel flag, which DoWork checks between network
 * steps.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.Properties;
using Zoos_Http;

namespace SolteTro.LR.Reserve
{
    public class frmDepartment : Form
    {
        /// <summary>
        /// Passed to the binding source and timer constructors, so disposing it in Dispose also
        /// releases them.
        /// </summary>
        private IContainer components = null;
        private DataGridView dgvDepartment;
        private Button btnSave;
        private Button btnClose;
        private Button btnAdd;
        private Button btnDelete;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lblStatus;
        private ToolStripProgressBar progressBar;
        private DSReserve dsReserve;
        private BindingSource departmentBindingSource;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewCheckBoxColumn colSelected;
        private System.Windows.Forms.Timer progressTimer;
        private BackgroundWorker worker;
        /// <summary>
        /// Set by Close and read on the worker thread. When DoWork sees it, it returns the
        /// Res(30070) result instead of a cancelled flag, and RunWorkerCompleted resets it to false
        /// on that result.
        /// </summary>
        public bool Cancel = false;
        /// <summary>
        /// Holds the action posted to the server and selects DoWork's branch: LoadDepartments
        /// stores Res(18556) and Save stores Res(25884). It is set before RunWorkerAsync because
        /// both threads read it.
        /// </summary>
        public string act = string.Empty;
        /// <summary>
        /// Keeps fractional progress, because the bar's Value is an int and the small steps would
        /// round away there; for example 25 steps of 0.04 add 1.0 here but nothing if added to
        /// Value directly.
        /// </summary>
        private double progressValue = 0d;

        #region Windows 窗体设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with exactly three bound columns, since AutoGenerateColumns is off. Only
        /// the name column is visible, which makes it column index 1 as checked in CellValidating;
        /// the hidden id and flag columns keep their values bound in each row. It also wires the
        /// 400 ms progress timer and the cancellable worker.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            dgvDepartment = new DataGridView();
            colId = new DataGridViewTextBoxColumn();
            colName = new DataGridViewTextBoxColumn();
            colSelected = new DataGridViewCheckBoxColumn();
            departmentBindingSource = new BindingSource(components);
            dsReserve = new DSReserve();
            btnSave = new Button();
            btnClose = new Button();
            btnAdd = new Button();
            btnDelete = new Button();
            statusStrip = new StatusStrip();
            lblStatus = new ToolStripStatusLabel();
            progressBar = new ToolStripProgressBar();
            progressTimer = new System.Windows.Forms.Timer(components);
            worker = new BackgroundWorker();
            ((ISupportInitialize)(dgvDepartment)).BeginInit();
            ((ISupportInitialize)(departmentBindingSource)).BeginInit();
            ((ISupportInitialize)(dsReserve)).BeginInit();
            statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvDepartment
            // 
            dgvDepartment.AllowUserToAddRows = false;
            dgvDepartment.AllowUserToDeleteRows = false;
            dgvDepartment.AllowUserToResizeRows = false;
            dgvDepartment.AutoGenerateColumns = false;
            dgvDepartment.BackgroundColor = Color.White;
            dgvDepartment.BorderStyle = BorderStyle.Fixed3D;
            dgvDepartment.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDepartment.Columns.AddRange(new DataGridViewColumn[] { colId, colName, colSelected });
            dgvDepartment.DataSource = departmentBindingSource;
            dgvDepartment.Location = new Point(7, 7);
            dgvDepartment.Name = Res(410820);
            dgvDepartment.RowHeadersVisible = false;
            dgvDepartment.RowTemplate.Height = 23;
            dgvDepartment.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvDepartment.Size = new Size(352, 227);
            dgvDepartment.TabIndex = 0;
            dgvDepartment.CellValidating += dgvDepartment_CellValidating;
            dgvDepartment.CellEndEdit += dgvDepartment_CellEndEdit;
            dgvDepartment.DataError += dgvDepartment_DataError;
            // 
            // colId
            // 
            colId.DataPropertyName = Res(25964);
            colId.HeaderText = Res(25964);
            colId.Name = Res(31246);
            colId.Visible = false;
            // 
            // colName
            // 
            colName.DataPropertyName = Res(20844);
            colName.HeaderText = Res(387212);
            colName.Name = Res(31316);
            colName.Width = 300;
            // 
            // colSelected
            // 
            colSelected.DataPropertyName = Res(31378);
            colSelected.HeaderText = Res(31378);
            colSelected.Name = Res(31388);
            colSelected.Visible = false;
            // 
            // departmentBindingSource
            // 
            departmentBindingSource.DataMember = Res(224038);
            departmentBindingSource.DataSource = dsReserve;
            // 
            // dsReserve
            // 
            dsReserve.DataSetName = Res(31466);
            dsReserve.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // btnSave
            // 
            btnSave.Location = new Point(203, 241);
            btnSave.Name = Res(30570);
            btnSave.Size = new Size(75, 25);
            btnSave.TabIndex = 1;
            btnSave.Text = Res(30584);
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // btnClose
            // 
            btnClose.Location = new Point(285, 241);
            btnClose.Name = Res(30540);
            btnClose.Size = new Size(75, 25);
            btnClose.TabIndex = 2;
            btnClose.Text = Res(30562);
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // btnAdd
            // 
            btnAdd.Location = new Point(6, 241);
            btnAdd.Name = Res(31530);
            btnAdd.Size = new Size(75, 25);
            btnAdd.TabIndex = 3;
            btnAdd.Text = Res(31546);
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            // 
            // btnDelete
            // 
            btnDelete.Location = new Point(84, 241);
            btnDelete.Name = Res(31200);
            btnDelete.Size = new Size(75, 25);
            btnDelete.TabIndex = 4;
            btnDelete.Text = Res(31216);
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            // 
            // statusStrip
            // 
            statusStrip.Items.AddRange(new ToolStripItem[] { lblStatus, progressBar });
            statusStrip.Location = new Point(0, 272);
            statusStrip.Name = Res(31488);
            statusStrip.Size = new Size(366, 22);
            statusStrip.SizingGrip = false;
            statusStrip.TabIndex = 28;
            statusStrip.Text = Res(1976);
            // 
            // lblStatus
            // 
            lblStatus.Name = Res(31504);
            lblStatus.Size = new Size(351, 17);
            lblStatus.Spring = true;
            lblStatus.Text = Res(1792);
            lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            progressBar.Name = Res(27376);
            progressBar.Size = new Size(100, 16);
            progressBar.Visible = false;
            // 
            // progressTimer
            // 
            progressTimer.Interval = 400;
            progressTimer.Tick += progressTimer_Tick;
            // 
            // worker
            // 
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            // 
            // frmDepartment
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(366, 294);
            this.Controls.Add(statusStrip);
            this.Controls.Add(btnDelete);
            this.Controls.Add(btnAdd);
            this.Controls.Add(btnClose);
            this.Controls.Add(btnSave);
            this.Controls.Add(dgvDepartment);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Res(410850);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Res(31576);
            this.Load += frmDepartment_Load;
            ((ISupportInitialize)(dgvDepartment)).EndInit();
            ((ISupportInitialize)(departmentBindingSource)).EndInit();
            ((ISupportInitialize)(dsReserve)).EndInit();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public frmDepartment()
        {
            InitializeComponent();
            // With AutoScaleMode set to None the font is applied after layout. The status strip is
            // assigned separately because ToolStrip controls use their own default font rather
            // than the form's.
            Font font = (Font)hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Qh8EjJb9nPX();
            statusStrip.Font = font;
            this.Font = font;
        }

        /// <summary>
        /// Returns the string stored under an integer id. Every column key, post key and status
        /// marker below comes through it, so the comparisons match on the returned strings.
        /// </summary>
        private static string Res(int id)
        {
            return (string)TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(id);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Commits any edit in progress first, so it is validated before the new-row line
            // appears.
            dgvDepartment.EndEdit();
            // Shows the grid's new-row line; a row entered there becomes an Added row that Save
            // later sends.
            dgvDepartment.AllowUserToAddRows = true;
        }

        private void dgvDepartment_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only an edit of the name column is checked.
            if (!dgvDepartment.IsCurrentCellInEditMode || e.ColumnIndex != 1)
                return;
            // An empty name cancels the edit, which restores the cell's previous value instead of
            // blocking the user in the cell.
            if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
                dgvDepartment.CancelEdit();
        }

        private void dgvDepartment_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Nothing is shown when the grid will rethrow the exception itself or when there is
            // none.
            if (e.ThrowException || e.Exception == null)
                return;
            // The exception text names the bound field Res(20844), the name column's
            // DataPropertyName, so that text is replaced with a display string before showing.
            MessageBox.Show(e.Exception.Message.Replace(Res(20844), (string)Jbj2bL9jXcBTFrTQVPY.ROIT3U95o1vZfSsNTRJ.MCcMnuxC4tq()),
                            (string)Jbj2bL9jXcBTFrTQVPY.ROIT3U95o1vZfSsNTRJ.xZoMnTa0FbV(),
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            dgvDepartment[e.ColumnIndex, e.RowIndex].Selected = true;
            dgvDepartment.CurrentCell = dgvDepartment[e.ColumnIndex, e.RowIndex];
            // Keeps the bad value from being committed and leaves the user on the cell selected
            // just above.
            e.Cancel = true;
        }

        private void dgvDepartment_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            dgvDepartment.Rows[e.RowIndex].ErrorText = string.Empty;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Current is null when the table has no rows.
            DataRowView current = (DataRowView)departmentBindingSource.Current;
            if (current == null)
                return;
            // An existing row is only marked Deleted, so Save can still send its original id. A
            // row still in the Added state is removed outright and so is never sent.
            current.Delete();
        }

        /// <summary>
        /// Moves the bar quickly at first and then slower in bands. From 0, thirteen 400 ms ticks
        /// of 5.2 reach 67.6, shown as 68. About eleven ticks of 1.6 then pass 85, after which
        /// steps of 0.2 and 0.04 keep it creeping below 100 until EndBusy hides it.
        /// </summary>
        private void AdvanceProgress()
        {
            if (progressBar.Value < 65)
            {
                progressValue += 5.2;
                if (progressValue <= 100d)
                    progressBar.Value = Convert.ToInt32(progressValue);
            }
            else if (progressBar.Value < 85)
            {
                progressValue += 1.6;
                if (progressValue <= 100d)
                    progressBar.Value = Convert.ToInt32(progressValue);
            }
            else if (progressBar.Value < 95)
            {
                progressValue += 0.2;
                if (progressValue <= 100d)
                    progressBar.Value = Convert.ToInt32(progressValue);
            }
            else if (progressBar.Value < 100)
            {
                progressValue += 0.04;
                if (progressValue <= 100d)
                    progressBar.Value = Convert.ToInt32(progressValue);
            }
        }

        private void progressTimer_Tick(object sender, EventArgs e)
        {
            AdvanceProgress();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            StreamReader reader = null;
            try
            {
                try
                {
                    wwHttp http = new wwHttp();
                    http.PostMode = 2;
                    http.KeepAlive = true;
                    // Counts failed requests: after the first and second failures the loop posts
                    // again, and the third failure ends the run with the error message.
                    int retries = 0;
                    while (true)
                    {
                        // Retries post one extra key with an empty value.
                        if (retries > 0)
                            http.AddPostKey(Res(29992), "");
                        http.AddPostKey(Res(21032), act);
                        http.AddPostKey(Res(19416), Settings.Default.websiteid);
                        // The save action builds a compressed change list. Added rows come first,
                        // then modified rows and then deleted rows, one line per row.
                        if (string.Compare(act, Res(25884)) == 0)
                        {
                            bool changed = false;
                            using (MemoryStream ms = new MemoryStream())
                            {
                                using (StreamWriter writer = new StreamWriter(ms))
                                {
                                    char sep = ' ';
                                    DataTable added = dsReserve.Department.GetChanges(DataRowState.Added);
                                    string line = string.Empty;
                                    if (added != null && added.Rows.Count > 0)
                                    {
                                        foreach (DataRow row in added.Rows)
                                        {
                                            changed = true;
                                            // UrlEncode turns spaces into '+', so the space
                                            // separator never appears inside a field; for example
                                            // "Sales Dept" is sent as "Sales+Dept".
                                            line = Res(31042) + sep + HttpUtility.UrlEncode(row[Res(20844)].ToString());
                                            writer.WriteLine(line);
                                        }
                                    }
                                    DataTable modified = dsReserve.Department.GetChanges(DataRowState.Modified);
                                    if (modified != null && modified.Rows.Count > 0)
                                    {
                                        foreach (DataRow row in modified.Rows)
                                        {
                                            changed = true;
                                            line = Res(26016) + sep
                                                 + HttpUtility.UrlEncode(row[Res(25964)].ToString()) + sep
                                                 + HttpUtility.UrlEncode(row[Res(20844)].ToString());
                                            writer.WriteLine(line);
                                        }
                                    }
                                    DataTable deleted = dsReserve.Department.GetChanges(DataRowState.Deleted);
                                    if (deleted != null && deleted.Rows.Count > 0)
                                    {
                                        foreach (DataRow row in deleted.Rows)
                                        {
                                            changed = true;
                                            // The current values of a deleted row cannot be read,
                                            // so the id comes from the Original version.
                                            line = Res(25948) + sep + HttpUtility.UrlEncode(row[Res(25964), DataRowVersion.Original].ToString());
                                            writer.WriteLine(line);
                                        }
                                    }
                                    // Writes buffered text into ms before it is compressed.
                                    writer.Flush();
                                    MemoryStream zipped = new MemoryStream();
                                    ZipClass.CompressStream(ms, zipped);
                                    http.AddPostZipFile(Res(20028), zipped);
                                }
                            }
                            // With no pending changes nothing is sent, and the run returns the
                            // same marker the success path uses.
                            if (!changed)
                            {
                                e.Result = new object[] { Res(12220) };
                                return;
                            }
                        }
                        if (bw.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        if (Cancel)
                        {
                            e.Result = new object[] { Res(30070) };
                            return;
                        }
                        string url = PublicData.Instance.yuyue_server + Res(410880);
                        reader = (StreamReader)http.GetUrlStream(url);
                        // A failed request loops back through the whole post, rebuilding the
                        // payload for the save action.
                        if (http.Error)
                        {
                            retries++;
                            if (retries < 3)
                                continue;
                            e.Result = new object[] { Res(19540), http.ErrorMsg };
                            return;
                        }
                        break;
                    }

                    // The outcome is read from a response header rather than the body.
                    string status = http.WebResponse.Headers[Res(18746)];
                    if (string.IsNullOrEmpty(status))
                    {
                        e.Result = new object[] { Res(19540), Res(30086) };
                        return;
                    }
                    if (status.EndsWith(Res(12220)))
                    {
                        MemoryStream result = null;
                        long length = http.WebResponse.ContentLength;
                        // The body is read only when the server reports a positive length, into a
                        // buffer of exactly ContentLength bytes.
                        if (reader != null && length > 0L)
                        {
                            byte[] data = new byte[length];
                            long bufferSize = 1024L;
                            byte[] buffer = new byte[bufferSize];
                            long read = 1L;
                            long offset = 0L;
                            while (read > 0L)
                            {
                                // Reads raw bytes from BaseStream, bypassing StreamReader's text
                                // decoding, because the body is compressed.
                                read = reader.BaseStream.Read(buffer, 0, (int)bufferSize);
                                if (read > 0L)
                                {
                                    Array.Copy(buffer, 0L, data, offset, read);
                                    offset += read;
                                    // Cancellation is checked after each 1024-byte chunk, so Close
                                    // can stop a long download.
                                    if (Cancel)
                                    {
                                        reader.Close();
                                        reader = null;
                                        e.Result = new object[] { Res(30070) };
                                        return;
                                    }
                                    if (bw.CancellationPending)
                                    {
                                        reader.Close();
                                        reader = null;
                                        e.Cancel = true;
                                        return;
                                    }
                                }
                            }
                            reader.Close();
                            reader = null;
                            if (Cancel)
                            {
                                e.Result = new object[] { Res(30070) };
                                return;
                            }
                            result = new MemoryStream();
                            ZipClass.ExpandBytes(data, result);
                            result.Position = 0L;
                            data = null;
                        }
                        // The load action hands back the decompressed stream, which is null when
                        // there was no body. The save action returns only the marker.
                        if (string.Compare(act, Res(18556)) == 0)
                        {
                            e.Result = new object[] { Res(12220), result };
                            return;
                        }
                        if (string.Compare(act, Res(25884)) == 0)
                        {
                            e.Result = new object[] { Res(12220) };
                            return;
                        }
                        e.Result = new object[] { Res(12220), "" };
                        return;
                    }
                    // A non-success status is put first, so the completion handler shows the
                    // server's own text.
                    e.Result = new object[] { status, Res(19540) };
                }
                catch (Exception ex)
                {
                    // Exceptions become an ordinary result, so e.Error stays null and
                    // RunWorkerCompleted shows the generic failure message.
                    e.Result = new object[] { Res(19540), ex.Message };
                    MyDeBug.debug(Res(385674) + ex.ToString());
                }
            }
            finally
            {
                // Closes the reader on every exit path, including early returns and exceptions.
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Runs first, so the buttons and cursor are restored on every path, cancelled runs
                // included.
                EndBusy();
                if (e.Cancelled)
                    return;
                if (e.Error != null)
                    return;
                object[] result = (object[])e.Result;
                if (result[0].ToString().EndsWith(Res(19540)))
                {
                    MessageBox.Show((string)VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.b1JSiJ5CBHP());
                    return;
                }
                // A Res(30070) result means Close was used, so only the flag is reset; any other
                // non-success text is shown to the user.
                if (string.Compare(result[0].ToString(), Res(12220)) != 0)
                {
                    if (string.Compare(result[0].ToString(), Res(30070)) != 0)
                        MessageBox.Show(result[0].ToString());
                    else
                        Cancel = false;
                    return;
                }
                if (string.Compare(act, Res(18556)) == 0)
                {
                    MemoryStream stream = (MemoryStream)result[1];
                    StreamReader reader = new StreamReader(stream);
                    char sep = ' ';
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] fields = line.Split(new char[] { sep });
                        // Stops at the first line with fewer fields than the table has columns,
                        // such as a trailing empty line.
                        if (fields.Length < dsReserve.Department.Columns.Count)
                            break;
                        // Fields are taken in column order: id, name, then the flag.
                        dsReserve.Department.Rows.Add(new object[] {
                            CheckData.Check_Int(HttpUtility.UrlDecode(fields[0])),
                            HttpUtility.UrlDecode(fields[1]),
                            CheckData.Check_Bool(HttpUtility.UrlDecode(fields[2])) });
                    }
                    stream.Close();
                    // Marks the loaded rows Unchanged, so a later save sends only the user's
                    // edits.
                    dsReserve.Department.AcceptChanges();
                }
                else if (string.Compare(act, Res(25884)) == 0)
                {
                    // Closes the dialog as confirmed; the rows are not accepted here.
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(Res(385728) + ex.ToString());
            }
        }

        private void BeginBusy()
        {
            // Close stays enabled, so the user can still cancel a running request.
            btnSave.Enabled = false;
            btnDelete.Enabled = false;
            btnAdd.Enabled = false;
            progressBar.Visible = true;
            progressValue = 0d;
            progressBar.Value = 0;
            progressTimer.Start();
            this.Cursor = Cursors.WaitCursor;
        }

        private void EndBusy()
        {
            btnSave.Enabled = true;
            btnDelete.Enabled = true;
            btnAdd.Enabled = true;
            lblStatus.Text = (string)Jbj2bL9jXcBTFrTQVPY.ROIT3U95o1vZfSsNTRJ.Sv5MIlJhQFW();
            progressBar.Visible = false;
            progressTimer.Stop();
            this.Cursor = Cursors.Default;
        }

        private void frmDepartment_Load(object sender, EventArgs e)
        {
            LoadDepartments();
        }

        private void LoadDepartments()
        {
            // Only one request runs at a time, because the worker and act are shared.
            if (worker.IsBusy)
                return;
            lblStatus.Text = (string)Jbj2bL9jXcBTFrTQVPY.ROIT3U95o1vZfSsNTRJ.IO1MIOJlli3();
            act = Res(18556);
            BeginBusy();
            worker.RunWorkerAsync();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Cancel = true;
            if (worker.IsBusy)
                worker.CancelAsync();
            // Closes the dialog right away without waiting for the worker to finish.
            DialogResult = DialogResult.Cancel;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (worker.IsBusy)
                return;
            lblStatus.Text = (string)Jbj2bL9jXcBTFrTQVPY.ROIT3U95o1vZfSsNTRJ.IGrMnkW5YqA();
            act = Res(25884);
            BeginBusy();
            worker.RunWorkerAsync();
        }
    }
}
