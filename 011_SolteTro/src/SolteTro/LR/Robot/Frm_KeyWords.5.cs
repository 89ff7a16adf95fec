/*
 * Event handlers for a keyword maintenance form that reload, filter, add and edit rows of
 * QRTMzrvtpa.wfm_autokeyword_kind through the binding source wpfM3DGLWS. The two combo handlers
 * and the kind handler share the pWCMm2vTW5 flag: the kind handler sets it true and the other two
 * set it false before loading. Adding opens Frm_KeyWordsEdit on a new detached row and moves the
 * selection to it. The cmd_Del handler opens the editor on the selected row, then hands that row's
 * fields to the background worker l9JMogxbRR, tagged "del_kind". Closing cancels and waits for
 * that worker before releasing resources.
 */
using System;
using System.Data;
using System.Management;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Diagnostics.CodeAnalysis;

namespace SolteTro.LR.Robot
{
    public partial class Frm_KeyWords : Form
    {
        /// <summary>
        /// Enables the three action buttons only while wpfM3DGLWS has a current item, and disables
        /// them otherwise; any error goes to the error log instead of propagating.
        /// </summary>
        private void RefreshButtonStates()
        {
            try
            {
                // Current is null when the binding source holds no rows, including when a filter
                // leaves none visible.
                object current = wpfM3DGLWS.Current;

                if (current == null)
                {
                    bpCMAj9f7u.Enabled = false;
                    gutM2Q2C3v.Enabled = false;
                    wmUccNx3Ly.Enabled = false;
                }
                else
                {
                    bpCMAj9f7u.Enabled = true;
                    gutM2Q2C3v.Enabled = true;
                    wmUccNx3Ly.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Disables g38MOOpYJ4 and hlcMlOcpQt while the reload runs; the finally block turns them
        /// back on even after an early return or an exception.
        /// </summary>
        private void cmbKind_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            g38MOOpYJ4.Enabled = false;
            hlcMlOcpQt.Enabled = false;
            pWCMm2vTW5 = true;

            try
            {
                // An index of -1 means nothing is selected, for example while the list is being
                // rebound, so nothing is loaded.
                if (xtaMDos5Yj.SelectedIndex < 0)
                {
                    return;
                }

                LoadKeyWordsByKind();
            }
            catch (Exception ex)
            {
                SwitchEnble(ex.ToString());
            }
            finally
            {
                g38MOOpYJ4.Enabled = true;
                hlcMlOcpQt.Enabled = true;
            }
        }

        /// <summary>
        /// Unlike cmbKind_SelectedIndexChanged, this handler does not disable the two controls
        /// first, but its finally block still re-enables them.
        /// </summary>
        private void ComboBox4_SelectedIndexChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                pWCMm2vTW5 = false;

                if (uyicqL3Fqh.SelectedIndex < 0)
                {
                    return;
                }

                LoadDataByAiType();
            }
            catch (Exception ex)
            {
                SwitchEnble(ex.ToString());
            }
            finally
            {
                g38MOOpYJ4.Enabled = true;
                hlcMlOcpQt.Enabled = true;
            }
        }

        private void ComboBox3_SelectedIndexChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                pWCMm2vTW5 = false;

                if (uMtcMAccoW.SelectedIndex < 0)
                {
                    return;
                }

                // Index 1 limits the view to rows whose ai_sort column equals 1, and any other
                // index clears the filter. The filter is set before LoadDataByAiType runs.
                if (uMtcMAccoW.SelectedIndex == 1)
                {
                    wpfM3DGLWS.Filter = (string)("ai_sort=1");
                }
                else
                {
                    wpfM3DGLWS.Filter = (string)("");
                }
                LoadDataByAiType();
            }
            catch (Exception ex)
            {
                SwitchEnble(ex.ToString());
            }
            finally
            {
                g38MOOpYJ4.Enabled = true;
                hlcMlOcpQt.Enabled = true;
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // The Select call with an empty filter, an empty sort and the Added state returns only
            // rows that have never been saved. If any exist, the user must press OK to discard
            // them, and Cancel keeps the form open.
            if (QRTMzrvtpa.wfm_autokeyword_kind.Select("", "", DataViewRowState.Added).Length > 0)
            {
                if (MessageBox.Show(GetDiscardChangesMessage(), GetMessageCaption(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                // IsBusy clears only after the worker's completion runs on the UI thread. DoEvents
                // keeps messages flowing so that this wait can end and resources are not released
                // while the worker still uses them.
                if (l9JMogxbRR.IsBusy)
                {
                    l9JMogxbRR.CancelAsync();
                }
                while (l9JMogxbRR.IsBusy)
                {
                    Application.DoEvents();
                }
                ReleaseResources();
                // The discard path ends with Dispose instead of Close.
                Dispose();
                return;
            }

            if (l9JMogxbRR.IsBusy)
            {
                l9JMogxbRR.CancelAsync();
            }
            while (l9JMogxbRR.IsBusy)
            {
                Application.DoEvents();
            }
            ReleaseResources();
            Close();
        }

        private void Button6_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Each entry has the form "kind_remark,kind,kind_remark". For example, a row with
                // kind_remark "A" and kind 3 gives "A,3,A".
                lng_kind.Clear();
                foreach (DataRow dr in this.dsKeyWordKind.kind_menu.Rows)
                {
                    lng_kind.Add(dr[("kind_remark")].ToString() + "," + dr[("kind")].ToString() + "," + dr[("kind_remark")].ToString());
                }

                Frm_KeyWordsEdit frmKeyWordsEdit = new Frm_KeyWordsEdit(0, lng_kind);
                frmKeyWordsEdit.Text = GetAddTitle();
                // NewRow gives a detached row, and it is added to the table only when the dialog
                // returns OK. Cancelling leaves the table unchanged.
                DataRow dr1 = QRTMzrvtpa.wfm_autokeyword_kind.NewRow();
                frmKeyWordsEdit.SetKeyWordRow(dr1);
                frmKeyWordsEdit.comboBox1.Text = xtaMDos5Yj.Text;
                if (frmKeyWordsEdit.ShowDialog(this) == DialogResult.OK)
                {
                    QRTMzrvtpa.wfm_autokeyword_kind.Rows.Add(dr1);
                    // The handlers are detached while the new row's kind is selected, so that
                    // setting SelectedValue does not trigger a reload, and they are attached again
                    // afterwards.
                    xtaMDos5Yj.SelectedIndexChanged -= new EventHandler(cmbKind_SelectedIndexChanged);
                    xtaMDos5Yj.SelectedValue = dr1[("kind_remark")];
                    xtaMDos5Yj.SelectedIndexChanged += new EventHandler(cmbKind_SelectedIndexChanged);
                    uyicqL3Fqh.SelectedIndexChanged -= new EventHandler(ComboBox4_SelectedIndexChanged);
                    uyicqL3Fqh.SelectedValue = dr1[("kind_remark")].ToString();
                    uyicqL3Fqh.SelectedIndexChanged += new EventHandler(ComboBox4_SelectedIndexChanged);
                    // This selects the first row whose bString matches the new row's value.
                    int rid = wpfM3DGLWS.Find((string)("bString"), dr1[("bString")]);
                    wpfM3DGLWS.Position = rid;
                }
                else return;
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex.ToString());
            }
        }

        private void bt_search_Click(System.Object sender, System.EventArgs e)
        {
            // Turns the two controls off for the duration of the search. The finally block turns
            // them back on even when the search throws.
            g38MOOpYJ4.Enabled = false;
            hlcMlOcpQt.Enabled = false;

            try
            {
                SearchKeyWords();
            }
            catch (Exception ex)
            {
                SwitchEnble(ex.ToString());
            }
            finally
            {
                g38MOOpYJ4.Enabled = true;
                hlcMlOcpQt.Enabled = true;
            }
        }

        private void cmd_Del_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            DataRow dr = default(DataRow);
            try
            {
                if (TSXMQ0Jo5e.SelectedRows.Count > 0)
                {
                    lng_kind.Clear();
                    foreach (DataRow _dr in this.dsKeyWordKind.kind_menu.Rows)
                    {
                        lng_kind.Add(_dr[("kind_remark")].ToString() + "," + _dr[("kind")].ToString() + "," + _dr[("kind_remark")].ToString());
                    }

                    var frm_KeyWordsEdit = new Frm_KeyWordsEdit(1, lng_kind);

                    frm_KeyWordsEdit.Text = GetEditTitle();

                    // The keyword_index cell of the first selected row is the key used to look up
                    // the table row. A value that is not numeric makes Convert.ToInt32 throw, and
                    // that error is written to the error log.
                    string id = TSXMQ0Jo5e.SelectedRows[0].Cells[("keyword_index")].Value.ToString();

                    dr = QRTMzrvtpa.wfm_autokeyword_kind.FindBykeyword_index(Convert.ToInt32(id));

                    frm_KeyWordsEdit.SetKeyWordRow(dr);

                    var dialogueResult = frm_KeyWordsEdit.ShowDialog(this);

                    if (dialogueResult == DialogResult.OK)
                    {
                        // A row in the Added state exists only locally, so a message is shown and
                        // no background work starts.
                        if (dr.RowState == DataRowState.Added)
                        {
                            MessageBox.Show(GetUnsavedRowMessage(), GetMessageCaption());
                            return;
                        }

                        // Reset progress bar to initial state
                        BYAMVatu5G.Value = 0;
                        BYAMVatu5G.Visible = true;

                        // Start timer
                        cWcMpd1nbx.Enabled = true;

                        // Update status bar with final status text
                        fIZMts1pvZ.Text = GetStatusText();

                        // These controls stay disabled while the worker runs, so that the
                        // selection cannot change and no second operation can start.
                        var allCtrlList = new Control[]
                        {
                        gutM2Q2C3v,
                        bpCMAj9f7u,
                        X0HM1Y951a,
                        USJMW9oU8n,
                        Mh8MrsUCtF,
                        TSXMQ0Jo5e,
                        uyicqL3Fqh,
                        xtaMDos5Yj,
                        nWNcSpmNWo,
                        IMJMChUqW3,
                        hlcMlOcpQt,
                        g38MOOpYJ4,
                        goiMRxtxSL,
                        EK5MiVn120
                        };
                        foreach (Control uiCtrl in allCtrlList)
                        {
                            uiCtrl.Enabled = false;
                        }

                        wmUccNx3Ly.Enabled = false;

                        // KVIM0LyVZR records which operation the worker is performing.
                        KVIM0LyVZR = ("del_kind");

                        UseWaitCursor = true;

                        // The worker receives its arguments as an object array in a fixed order:
                        // site id, keyword_index, kind, bString, eString, ai_type, lng_id and
                        // ai_sort. Any code reading the argument must use the same positions.
                        l9JMogxbRR.RunWorkerAsync(new object[]
                        {
                        PublicData.siteid,
                        dr[("keyword_index")].ToString(),
                        dr[("kind")].ToString(),
                        dr[("bString")].ToString(),
                        dr[("eString")].ToString(),
                        dr[("ai_type")].ToString(),
                        dr[("lng_id")].ToString(),
                        dr[("ai_sort")].ToString()
                        });
                    }
                }
                else
                {
                    // This message is shown when no grid row is selected.
                    MessageBox.Show(GetSelectRowMessage(), GetMessageCaption());
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex.ToString());
            }
        }
    }
}
