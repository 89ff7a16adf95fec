/*
 * Loads and saves a list of reservation states, each a state number paired with a text, by posting
 * to the reservation server's bxTransfer.aspx page. Loading the form starts a "get" request, and
 * OK starts an "upd" request when the rows differ from what was loaded. Both requests run on the
 * same BackgroundWorker, and the shared act field tells DoWork and RunWorkerCompleted which one is
 * running. The worker returns an object array whose first element is "00", "normalerror",
 * "normalcancel" or the server's own code. While it runs, a timer drives a progress bar that slows
 * down as it nears full.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR.Properties;
using Zoos_Http;
using System.Web;
namespace SolteTro.LR.Reserve
{
    public partial class frmAppointmentState : Form
    {
        /// <summary>
        /// Set by Close. DoWork checks it before each request attempt and answers "normalcancel";
        /// only that result clears it again.
        /// </summary>
        public bool Cancel = false;
        /// <summary>
        /// Either "get" or "upd". It must be set before RunWorkerAsync and must stay unchanged
        /// until RunWorkerCompleted has read it.
        /// </summary>
        public string act = string.Empty;
        /// <summary>
        /// Keys posted on "get". After a successful get, each key that matches a response header
        /// takes that header's URL-decoded value, so "Zip" holds the last loaded list for OK to
        /// compare against.
        /// </summary>
        public Hashtable htUpdate;
        /// <summary>
        /// Holds only the changed values that OK posts on "upd". OK refills it on each click.
        /// </summary>
        public Hashtable htTmp;
        /// <summary>
        /// Clone copies only the ReserveStatus schema, so this table starts with no rows.
        /// </summary>
        public DataTable TBReserveStatus;

        /// <summary>
        /// State value of the row last clicked, read as a string. Delete compares it against the
        /// clicked row's state.
        /// </summary>
        private string currentState = "";
        /// <summary>
        /// Rows built from the server reply. The grid is bound straight to its table, so edits land
        /// here and are what "upd" later copies to the owner form.
        /// </summary>
        private DSReserve dsResult = new DSReserve();
        /// <summary>
        /// Fractional progress that gets rounded into the integer bar value.
        /// </summary>
        private double progressValue = 0;

        public frmAppointmentState()
        {
            htUpdate = new Hashtable();
            htTmp = new Hashtable();
            TBReserveStatus = new DSReserve().ReserveStatus.Clone();
            this.InitializeComponent();
            Font font = AppFonts.GetDefaultFont();
            StatusFile.Font = font;
            this.Font = font;
            // Delete stays hidden here, and the click handlers only change whether it is enabled.
            btnDelete.Visible = false;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Commits any pending edit before the grid exposes its new-row placeholder for the
            // user to type into.
            dgResult.EndEdit();
            dgResult.AllowUserToAddRows = true;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Cells[0] is the hidden ReserveState column.
            string sState = dgResult.Rows[dgResult.CurrentCell.RowIndex].Cells[0].Value.ToString();
            // Rows in any of these four states may not be deleted.
            if (currentState == "开始办理" || currentState == "重新办理" || currentState == "办理" || currentState == "已办理")
                return;
            // Deletes only the row whose state was last recorded by a click, which guards against
            // the current row having moved since then.
            if (currentState != sState)
                return;
            dgResult.Rows.RemoveAt(dgResult.CurrentRow.Index);
            // Moves the cursor back to the text column of the first row.
            dgResult.CurrentCell = dgResult.Rows[0].Cells[1];
        }

        /// <summary>
        /// Advances the bar in four bands that grow ever slower. Starting from zero, 13 ticks of
        /// 5.2 reach 67.6, which shows as 68. Then 11 ticks of 1.6 reach 85.2, which shows as 85.
        /// After that the steps are 0.2 and then 0.04, so the bar creeps toward 100 without jumping
        /// to it.
        /// </summary>
        private void UpdateProgress()
        {
            if ((StatusFile2.Value < 65))
            {
                progressValue += 5.2;
                // Values above 100 are never written, because a ToolStripProgressBar throws when
                // given one past its maximum.
                if ((progressValue <= 100)) StatusFile2.Value = System.Convert.ToInt32(progressValue);
                return;
            }
            if ((StatusFile2.Value < 85))
            {
                progressValue += 1.6;
                if ((progressValue <= 100)) StatusFile2.Value = System.Convert.ToInt32(progressValue);
                return;
            }
            if ((StatusFile2.Value < 95))
            {
                progressValue += 0.2;
                if ((progressValue <= 100)) StatusFile2.Value = System.Convert.ToInt32(progressValue);
                return;
            }
            if ((StatusFile2.Value < 100))
            {
                progressValue += 0.04;
                if ((progressValue <= 100)) StatusFile2.Value = System.Convert.ToInt32(progressValue);
                return;
            }
        }

        private void tmrProgress_Tick(object sender, System.EventArgs e)
        {
            UpdateProgress();
        }

        /// <summary>
        /// Runs off the UI thread and reads act, htUpdate, htTmp and Cancel from the form. It makes
        /// up to three attempts. For example, errors on attempts one and two followed by success on
        /// three end in the success path, while three errors return "normalerror" with the last
        /// error message.
        /// </summary>
        private void bkWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            try
            {
                object[] args = (object[])e.Argument;
                wwHttp http = null;
                http = new wwHttp();
                http.PostMode = 2;
                http.KeepAlive = true;
                int iCount = 0;
                do
                {
                    // Every retry after the first also posts an empty normalcheck key.
                    if ((iCount > 0))
                        http.AddPostKey("normalcheck", "");
                    string WebServer = PublicData.Instance.yuyue_server + "bxTransfer.aspx";
                    http.AddPostKey("act", act);
                    http.AddPostKey("websiteid", Properties.Settings.Default.websiteid);
                    // "get" posts the htUpdate keys and "upd" posts the htTmp keys. Each value is
                    // URL-encoded.
                    if ((string.Compare(act, "get") == 0))
                    {
                        IDictionaryEnumerator enumerator = (IDictionaryEnumerator)htUpdate.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            DictionaryEntry entry = (DictionaryEntry)enumerator.Current;
                            http.AddPostKey(entry.Key.ToString(), System.Web.HttpUtility.UrlEncode(entry.Value.ToString()));
                        }
                    }
                    else if ((string.Compare(act, "upd") == 0))
                    {
                        IDictionaryEnumerator enumerator = (IDictionaryEnumerator)htTmp.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            DictionaryEntry entry = (DictionaryEntry)enumerator.Current;
                            http.AddPostKey(entry.Key.ToString(), System.Web.HttpUtility.UrlEncode(entry.Value.ToString()));
                        }
                    }
                    // Cancellation is checked before each network call, so Close stops the loop
                    // between attempts rather than during one.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if ((Cancel == true))
                    {
                        e.Result = new object[] { "normalcancel" };
                        return;
                    }
                    http.GetUrl(WebServer);
                    if ((http.Error == true))
                    {
                        iCount++;
                        if ((iCount < 3))
                        {
                            continue;
                        }
                        e.Result = new object[] { "normalerror", http.ErrorMsg };
                        return;
                    }
                    break;
                }
                while (true);
                // The outcome comes from the retVal response header, not from the body. A missing
                // or empty header counts as an error.
                string sResult = http.WebResponse.Headers["retVal"];
                if (string.IsNullOrEmpty(sResult))
                {
                    e.Result = new object[] { "normalerror", "返回信息错误" };
                    return;
                }

                // Any code ending in "00" is success. Any other code is passed back as args[0],
                // and RunWorkerCompleted shows that code in a message box.
                if (sResult.EndsWith("00"))
                {

                    if (string.Compare(act, "get") == 0)
                    {
                        string[] aKey = http.Headers.AllKeys;
                        for (int i = 0; i < aKey.Length; i++)
                        {
                            string sKey = aKey[i];
                            if (htUpdate.ContainsKey(sKey))
                                htUpdate[sKey] = System.Web.HttpUtility.UrlDecode(http.WebResponse.Headers[sKey]);
                        }
                        int iRow = 0;
                        // Zip is returned still encoded. RunWorkerCompleted decodes it before
                        // splitting.
                        string sValue = http.WebResponse.Headers["Zip"];
                        e.Result = new object[] { "00", iRow, sValue };
                        return;
                    }
                    else if (string.Compare(act, "upd") == 0)
                    {
                        e.Result = new object[] { "00", null };
                        return;
                    }
                    e.Result = new object[] { "normalerror", "" };
                    return;
                }
                e.Result = new object[] { sResult, "normalerror" };
            }
            catch (System.Exception ex)
            {
                e.Result = new object[] { "normalerror", ex.Message };
                MyDeBug.debug(string.Concat("错误：", ex.ToString()));
            }
        }

        /// <summary>
        /// A second start while a request is running is ignored.
        /// </summary>
        private void StartWork()
        {
            if (bkWorker.IsBusy)
                return;
            StatusFile1.Text = UiStrings.StatusLoading();
            act = "get";
            ShowBusy();
            bkWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Disables the three buttons and shows the progress bar from zero until ShowIdle undoes
        /// this.
        /// </summary>
        private void ShowBusy()
        {
            btnOK.Enabled = false;
            btnDelete.Enabled = false;
            btnAdd.Enabled = false;
            StatusFile2.Visible = true;
            StatusFile2.Value = 0;
            tmrProgress.Start();
            this.Cursor = Cursors.WaitCursor;
        }

        private void ShowIdle()
        {
            btnOK.Enabled = true;
            btnDelete.Enabled = true;
            btnAdd.Enabled = true;
            StatusFile1.Text = UiStrings.StatusReady();
            StatusFile2.Visible = false;
            tmrProgress.Stop();
            this.Cursor = Cursors.Default;
        }

        private void frmAppointmentState_Load(object sender, EventArgs e)
        {
            // Seeds the key that "get" requests and that OK compares against later.
            htUpdate.Add("Zip", "");
            StartWork();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Cancel = true;
            if (bkWorker.IsBusy)
                bkWorker.CancelAsync();
            // Setting DialogResult closes the modal form.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Joins every complete grid row into "state,encodedText" parts separated by '|'. For
        /// example, rows (1,"A") and (2,"B") build "|1,A|2,B", which becomes "1,A|2,B" once the
        /// leading bar is cut. The form closes as Cancel when there are no rows or nothing has
        /// changed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string SelectID = "";
            if (bkWorker.IsBusy)
                return;
            htTmp.Clear();
            for (int i = 0; i < dgResult.RowCount; i++)
            {
                // Skips the new-row placeholder and any row that has an empty cell.
                if (dgResult.Rows[i].Cells[0].Value == null || dgResult.Rows[i].Cells[1].Value == null)
                    continue;
                SelectID = string.Concat(new object[] { SelectID, "|", dgResult.Rows[i].Cells[0].Value, ",", System.Web.HttpUtility.UrlEncode(dgResult.Rows[i].Cells[1].Value.ToString()) });
            }
            if (SelectID == "")
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }
            SelectID = SelectID.Substring(1, SelectID.Length - 1);
            // Posts only when the list differs from the value loaded into htUpdate["Zip"].
            if (SelectID != htUpdate["Zip"].ToString())
                htTmp.Add("Zip", SelectID);

            if (htTmp.Count == 0)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }
            StatusFile1.Text = UiStrings.StatusSubmitting();
            act = "upd";
            ShowBusy();
            bkWorker.RunWorkerAsync();
        }

        private void bkWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Restores the idle UI first, so buttons come back on every path, including cancel
                // and error.
                ShowIdle();
                if (e.Cancelled == true)
                    return;
                if (e.Error != null)
                    return;
                object[] args = (object[])e.Result;
                if (args[0].ToString().EndsWith("normalerror"))
                {
                    MessageBox.Show(ErrorTexts.NetworkError());
                    return;
                }
                if (string.Compare(args[0].ToString(), "00") == 0)
                {
                    if (string.Compare(act, "get") == 0)
                    {
                        string sSetup = args[2].ToString();
                        if (!string.IsNullOrEmpty(sSetup))
                        {
                            sSetup = System.Web.HttpUtility.UrlDecode(sSetup);
                            // The decoded list is split on '|' into rows and each row on ',' into
                            // state and text. The text is decoded once more because OK encodes it
                            // separately. Parts with fewer than two pieces are dropped.
                            string[] aSelect = sSetup.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string sRow in aSelect)
                            {
                                string[] aSetup = sRow.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                if (aSetup.Length >= 2)
                                {
                                    int iState = CheckData.Check_Int(aSetup[0]);
                                    string sRet = System.Web.HttpUtility.UrlDecode(aSetup[1]);
                                    DataRow drNew = dsResult.Tables["ReserveStatus"].NewRow();
                                    drNew["ReserveState"] = iState;
                                    drNew["MajorReserve"] = sRet;
                                    dsResult.Tables["ReserveStatus"].Rows.Add(drNew);
                                }
                            }
                        }
                        // The designer dataset gets a copy, but BindResult then points the grid at
                        // dsResult's table, replacing the binding source.
                        dataSet.Clear();
                        dataSet.Merge(dsResult);
                        BindResult(dsResult.Tables["ReserveStatus"]);
                    }
                    else if (string.Compare(act, "upd") == 0)
                    {
                        // If Owner is not a frmReserve, the cast throws and the outer catch only
                        // logs it.
                        frmReserve owner = (frmReserve)this.Owner;
                        if (owner != null && owner.DSCache != null)
                        {
                            owner.DSCache.ReserveStatus.Clear();
                            owner.DSCache.ReserveStatus.Merge(dsResult.Tables["ReserveStatus"]);
                        }
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    return;
                }
                if (string.Compare(args[0].ToString(), "normalcancel") == 0)
                {
                    // Clears the flag so that a later request can run.
                    Cancel = false;
                    return;
                }
                System.Windows.Forms.MessageBox.Show(args[0].ToString());
            }
            catch (System.Exception ex)
            {
                MyDeBug.debug(string.Concat("错误：", ex.ToString()));
            }
        }

        /// <summary>
        /// Rebinding leaves no row clicked, so Delete stays disabled until CellClick re-enables it.
        /// </summary>
        private void BindResult(DataTable table)
        {
            btnDelete.Enabled = false;
            dgResult.DataSource = table;
        }

        /// <summary>
        /// Records the row's state. Rows in the four locked states get a read-only text cell and a
        /// disabled Delete button.
        /// </summary>
        private void dgResult_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgResult.CurrentCell == null)
                return;
            currentState = Convert.ToString(dgResult.Rows[dgResult.CurrentCell.RowIndex].Cells[0].Value);
            if (currentState == "开始办理" || currentState == "重新办理" || currentState == "办理" || currentState == "已办理")
            {
                dgResult.Rows[dgResult.CurrentCell.RowIndex].Cells[1].ReadOnly = true;
                btnDelete.Enabled = false;
                return;
            }
            btnDelete.Enabled = true;
        }

        /// <summary>
        /// An empty value in the text column cancels the edit and restores the previous value.
        /// </summary>
        private void dgResult_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
        {
            if (!dgResult.IsCurrentCellInEditMode || e.ColumnIndex != 1)
                return;
            if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
            {
                dgResult.CancelEdit();
            }
        }

        private void dgResult_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            if (e.ThrowException || e.Exception == null)
                return;
            // Shows the grid's error with the column's display name in place of MajorReserve, then
            // selects the bad cell. Setting e.Cancel stops the grid from raising the error on its
            // own.
            MessageBox.Show(e.Exception.Message.Replace("MajorReserve", UiStrings.SelectColumnName()), UiStrings.ErrorTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            dgResult[e.ColumnIndex, e.RowIndex].Selected = true;
            dgResult.CurrentCell = dgResult[e.ColumnIndex, e.RowIndex];
            e.Cancel = true;
        }

        private void dgResult_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Clears any error mark on the row once editing ends.
            dgResult.Rows[e.RowIndex].ErrorText = string.Empty;
        }
    }
}
