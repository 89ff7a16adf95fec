/*
 * Handles the results of the form's background worker and starts new worker runs, keeping the
 * local cache DSCache, the status table and the HTML panes in step with what comes back. Every run
 * begins the same way: check IsBusy, set the shared field act, show progress, then call
 * RunWorkerAsync. BG_WorkerCompleted reads act to decide how to unpack the result array. Element 0
 * of that array is a status code, and the meaning of the other elements depends on act. loadHTML
 * and showHTMLS fill the selected tab either from HtmlInfo entries held in zNPS1rmBSWe or by
 * starting a worker query, and showHTML enables toolbar controls from the current bound row.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace SolteTro.LR.Reserve
{
    public partial class frmReserve : Form
    {
        #region BG_WorkerCompleted
        /// <summary>
        /// Raised on the UI thread when the worker ends. The field act still holds the request that
        /// was started, because every start is skipped while IsBusy is true.
        /// </summary>
        void BG_WorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Progress is hidden before anything else, so cancelled, failed or throwing runs
                // still leave the indicator off.
                HideProgress();
                string strErr = string.Empty;

                // Cancelled and faulted runs return without a message, but the finally block still
                // autofits the grids.
                if (e.Cancelled)
                {
                    return;
                }

                if (e.Error != null)
                {
                    return;
                }

                object[] Values = (object[])e.Result;

                #region IF_ERROR
                // A status of cERROR shows the connection error, cOK dispatches on act, and any
                // other status falls to the final else.
                if (Values[0].ToString() == Parameters.cERROR)
                {
                    err_msg(Parameters.sConexionError);
                }
                else if (Values[0].ToString() == Parameters.cOK)
                #endregion
                #region OK
                {
                    if (act == Parameters.act_GetReserveWS)
                    {
                        // For act_GetReserveWS, Values[1] is the dataset, Values[2] the total
                        // count and Values[3] the encoded status list. The cache is emptied before
                        // the merge, so it ends up holding only this result.
                        DSReserve _DS = (DSReserve)Values[1];
                        int _TotalReservas = (int)Values[2];

                        // Limpiar cache
                        Miscellaneous.ClearDataSet(DSCache);

                        // Carga la información recuperada en el caché
                        DataSetMerge(DSCache, _DS);
                        string _TBReserveStatus = Values[3].ToString();

                        if (!string.IsNullOrEmpty(_TBReserveStatus))
                        {
                            // After decoding, rows are separated by '|' and fields by ','; field 0
                            // is the reserve id and field 1 is decoded again to give the pay type
                            // name. For example, two '|'-separated rows add two table rows, and a
                            // row with fewer than two fields is skipped.
                            _TBReserveStatus = Functions.Decode64(_TBReserveStatus);
                            string[] _Rows = _TBReserveStatus.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            if (_Rows.Length > 0)
                            {
                                // The table is cleared only when at least one non-empty row
                                // exists, so an empty or separator-only string keeps the previous
                                // statuses.
                                TBReserveStatus.Rows.Clear();
                                int _IDRESERVE = 0;
                                string _PAYTYPENAME = "";
                                foreach (string _Cols in _Rows)
                                {
                                    string[] _Row = _Cols.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                    if (_Row.Length < 2) continue;

                                    _IDRESERVE = Miscellaneous.SafeInt(_Row[0]);
                                    _PAYTYPENAME = Functions.Decode64(_Row[1]);
                                    DataRow DR = TBReserveStatus.NewRow();

                                    DR[0] = _IDRESERVE;
                                    DR[1] = _PAYTYPENAME;

                                    TBReserveStatus.Rows.Add(DR);
                                }
                            }
                        }
                        // The total from Values[2] is passed to HideLoading, not the number of
                        // merged rows.
                        sRBSuUXfpgv.HideLoading(_TotalReservas);
                    }
                    else if (act == Parameters.act_GetReserveInfo)
                    {
                        DSReserve _DS = (DSReserve)Values[1];
                        // Only the _DSCache table is cleared and merged here; the other cache
                        // tables keep their contents.
                        DSCache._DSCache.Clear();
                        // Carga la información recuperada en el caché
                        DataSetMerge(DSCache._DSCache, _DS._DSCache);
                        sRBSuUXfpgv.HideLoading((int)Values[2]);
                    }
                    else if (act == Parameters.act_GetHTMLReserve)
                    {
                        string _TMP = Values[1].ToString();
                        HtmlInfo _Info = new HtmlInfo();
                        // A null Values[2] leaves the HtmlInfo fields unset. When it is present,
                        // the array must have at least four entries, in the order chat, info,
                        // track, statistics.
                        if (Values[2] != null)
                        {
                            string[] strHTML = (string[])Values[2];
                            _Info.chat = strHTML[0];
                            _Info.info = strHTML[1];
                            _Info.track = strHTML[2];
                            _Info.statistics = strHTML[3];
                        }
                        showHTMLS(_Info);
                    }
                    else if (act == Parameters.act_AddReserve)
                    {
                        int _IDRESERVE = Miscellaneous.SafeInt(Values[1]);
                        int _IDSTATUS = Miscellaneous.SafeInt(Values[2]);
                        string html = Values[3].ToString();
                        string _HTMLRESERVE = Values[4].ToString();
                        // Values[5] is a tick count; for example, 0 ticks gives DateTime.MinValue.
                        long _ProgramDate = Miscellaneous.SafeLong(Values[5]);
                        DateTime _DATETIME = new DateTime(_ProgramDate);

                        // The change is saved through setEditReserve first, and the cache is
                        // touched only when that call returns true.
                        if (!DM_cReserve.setEditReserve(
                            _IDRESERVE,
                            _IDSTATUS,
                            html,
                            _HTMLRESERVE,
                            _DATETIME))
                        {
                            err_msg(Functions.MessageText("Changes_Not_Recorded"));
                        }
                        else
                        {
                            DataRow DRCache;
                            // Looks the row up by primary key. A missing row is added with seven
                            // values in column order, and the assignments below then set the same
                            // fields, so new and existing rows end in the same state.
                            DRCache = DM_cReserve.All(DSCache).Rows.Find(_IDRESERVE);
                            if (DRCache == null)
                            {
                                DRCache = DM_cReserve.All(DSCache).Rows.Add(_IDRESERVE,
                                                                    _IDSTATUS,
                                                                    html, _HTMLRESERVE,
                                                                    _DATETIME,
                                                                    false, _DATETIME.Ticks); ;
                            }

                            DRCache[SQL.fIDRESERVE] = _IDRESERVE;
                            DRCache[SQL.fIDSTATUS] = _IDSTATUS;
                            DRCache[SQL.fHTML] = html;
                            DRCache[SQL.fHTMLRESERVE] = _HTMLRESERVE;
                            DRCache[SQL.fSTARTTIME] = _DATETIME;
                            DRCache[SQL.fDELETED] = false;
                            // PROGRAMDATE is kept as ticks, while STARTTIME holds the DateTime
                            // built from the same ticks.
                            DRCache[SQL.fPROGRAMDATE] = _DATETIME.Ticks;


                            showRow(DRCache);
                        }
                    }
                    else if (act == Parameters.act_UpdateReserve)
                    {
                        int _IDRESERVE = Miscellaneous.SafeInt(Values[1]);
                        string html = Values[2].ToString();
                        string _HTMLRESERVE = Values[3].ToString();
                        long _ProgramDate = Miscellaneous.SafeLong(Values[4]);
                        DateTime _DATETIME = new DateTime(_ProgramDate);

                        // An update changes only the two HTML fields and the program date; status
                        // and start time stay as cached. When the row is not cached, nothing is
                        // shown.
                        if (!DM_cReserve.setUpdateReserve(
                            _IDRESERVE,
                            html,
                            _HTMLRESERVE,
                            _DATETIME))
                        {
                            err_msg(Functions.MessageText("Changes_Not_Recorded"));
                        }
                        else
                        {
                            DataRow DRCache = DM_cReserve.All(DSCache).Rows.Find(_IDRESERVE);
                            if (DRCache != null)
                            {
                                DRCache[SQL.fHTML] = html;
                                DRCache[SQL.fHTMLRESERVE] = _HTMLRESERVE;
                                DRCache[SQL.fPROGRAMDATE] = _DATETIME.Ticks;

                                showRow(DRCache);
                            }
                        }
                    }
                    else if (act == Parameters.act_Delete)
                    {
                        int _IDRESERVE = Miscellaneous.SafeInt(Values[1]);
                        DateTime _DATETIME = new DateTime(Miscellaneous.SafeLong(Values[2]));
                        // After the save succeeds, the cached row is passed to DELETE_Record and
                        // then to showRow, so the display reflects the deleted state.
                        if (!DM_cReserve.setDELETE(
                            _IDRESERVE,
                            _DATETIME))
                        {
                            err_msg(Functions.MessageText("Changes_Not_Recorded"));
                        }
                        else
                        {
                            DataRow DRCache = DM_cReserve.All(DSCache).Rows.Find(_IDRESERVE);
                            if (DRCache != null)
                            {
                                DELETE_Record(DRCache);
                                showRow(DRCache);
                            }
                        }
                    }
                    else if (act == Parameters.actTuningDirect)
                    {
                        int reserveID = Miscellaneous.SafeInt(Values[1]);
                        DateTime _DATETIME = new DateTime(Miscellaneous.SafeLong(Values[2]));
                        // Unlike the delete branch, the row is found through DataSet(DSCache), and
                        // the change is applied with DM_cReserve.Update instead of showRow.
                        if (!DM_cReserve.setTuningDirecto(
                            reserveID,
                            _DATETIME))
                        {
                            err_msg(Functions.MessageText("Changes_Not_Recorded"));
                        }
                        else
                        {
                            DataRow DRCache = DM_cReserve.DataSet(DSCache).Rows.Find(reserveID);
                            if (DRCache != null)
                            {
                                DELETE_Record(DRCache);
                                DM_cReserve.Update(DSCache);
                            }
                        }
                    }
                    else if (act == Parameters.act_AddMessage)
                    {
                        if (Values.Length > 1)
                        {
                            #region AddMessage
                            string _MSG = Values[2].ToString();
                            // Only cDATA_NOT_FOUND produces a message; any other text in Values[2]
                            // is ignored.
                            switch (_MSG)
                            {
                                case Parameters.cDATA_NOT_FOUND:
                                    {
                                        err_msg(Parameters.sNOT_FOUND);
                                    }
                                    break;
                            }
                            #endregion
                        }
                        else
                        {
                            err_msg(Functions.MessageText("Changes_Not_Recorded"));
                        }
                    }
                    else if (act == Parameters.act_UpdateListReserve)
                    {
                        // The Hashtable is keyed by SQL field names. Only status and HTML are
                        // copied into the cached row, and that happens only when the row with the
                        // given IDRESERVE is cached.
                        Hashtable _HT = (Hashtable)Values[1];
                        long _TimeTicks = Miscellaneous.SafeLong(Values[2]);
                        if (!DM_cReserve.setUpdateListReserve(_HT, _TimeTicks))
                        {
                            err_msg(Parameters.sConexionError);
                        }
                        else
                        {
                            //Actualizar Datos Caché
                            DataRow DRCache = DM_cReserve.All(DSCache).Rows.Find(Miscellaneous.SafeInt(_HT[SQL.fIDRESERVE]));
                            if (DRCache != null)
                            {
                                DRCache[SQL.fIDSTATUS] = Miscellaneous.SafeInt(_HT[SQL.fIDSTATUS]);
                                DRCache[SQL.fHTML] = _HT[SQL.fHTML];
                                DM_cReserve.Update(DSCache);
                            }
                        }
                    }
                    else if (Miscellaneous.inList(act, Parameters.actCOMMENTS_L))
                    {
                        // The same result is read as a string[], which the earlier object[] cast
                        // also accepts through array covariance. Index 1 is the target, 3 and 4
                        // are comment keys, and 5 is a server id.
                        string[] _Values = (string[])e.Result;
                        if (_Values[0] == Parameters.cERROR)
                        {
                            err_msg(Parameters.sConexionError);
                            return;
                        }
                        if (_Values[0] == Parameters.cOK)
                        {
                            // Consultar Reserva en Lista
                            string _TARGET = _Values[1];
                            string _COMMENT_L = _Values[3];
                            string _COMMENT = _Values[4];
                            int _ID_SERVER = Miscellaneous.SafeInt(_Values[5]);
                            if (string.IsNullOrEmpty(_TARGET))
                            {
                                return;
                            }
                            // A target that starts with cERROR aborts the branch. The
                            // no-permission code also shows Reserve_04, and every such target is
                            // passed to Err prefixed with urlCOMMENT_L.
                            if (_TARGET.StartsWith(Parameters.cERROR))
                            {
                                if (_TARGET == Parameters.cNO_PERMISSIONS)
                                {
                                    err_msg(Functions.MessageText("Reserve_04"));
                                }
                                Err(
                                    string.Concat(Parameters.urlCOMMENT_L, _TARGET));
                                return;
                            }

                            // Adds or replaces the entry, so a repeated comment key keeps only the
                            // latest target.
                            if (!p7tS1oPBlVF.ContainsKey(_COMMENT))
                            {
                                p7tS1oPBlVF.Add(_COMMENT, _TARGET);
                            }
                            else
                            {
                                p7tS1oPBlVF[_COMMENT] = _TARGET;
                            }

                            // Si esta en la lista OnLine se elimina
                            if (zNPS1rmBSWe.ContainsKey(_COMMENT_L))
                            {
                                zNPS1rmBSWe.Remove(_COMMENT_L);
                            }

                            loadHTML();
                        }
                    }
                }
                #endregion
                else
                {
                    // Any other status either resets Cancel, for cDATA_NOT_FOUND, or is shown
                    // directly as the message text.
                    if (Values[0].ToString() == Parameters.cDATA_NOT_FOUND)
                    {
                        Cancel = false;
                    }
                    else
                    {
                        err_msg(Values[0].ToString());
                    }
                }
            }
            catch (System.Exception Ex)
            {
                // Any exception, including a failed cast or an index outside the result array, is
                // reported through Err with its full text.
                Err(string.Concat("ERROR Reserve BG_WorkerCompleted: ", Ex.ToString()));
            }
            finally
            {
                // Runs after every path, early returns included, so both grids are refitted
                // whatever the outcome.
                Miscellaneous.AutoFitColumns(bYISuj8lt88);
                Miscellaneous.AutoFitColumns(Av1SuTdaMZW);
            }
        }
        #endregion

        #region tspReport_Click
        void tspReport_Click(object sender, PageChangingEventArgs e)
        {
            // RunWorkerAsync throws when the worker is already running, so a click during a run is
            // simply dropped.
            if (x7aSuSwtdjI.IsBusy)
            {
                return;
            }
            NVXSu6gphTt.Text = Parameters.sLoading;
            ShowProgress();
            // act must be set before the worker starts, because the completion handler reads it to
            // choose the act_GetReserveInfo branch.
            act = Parameters.act_GetReserveInfo;
            x7aSuSwtdjI.RunWorkerAsync(new object[] { 
                sRBSuUXfpgv.ID,
                sRBSuUXfpgv.fixedGrid,
                i3DS1iUrx2L,
                YsGS1f2Ny5a,
                e9CS1Rj3e9W,
                eNES13C6Pxt
            });
        }
        #endregion

        void frmReserve_Load(object sender, EventArgs e)
        {
            // Loads the panes for whatever row is current once the form opens.
            loadHTML();
        }

        void bindingSource1_CurrentItemChanged(object sender, EventArgs e)
        {
            // loadHTML runs before showHTML, so the content is requested before the toolbar state
            // is set.
            loadHTML();
            showHTML();
        }

        void showHTML()
        {
            object htmlCurrent = jVGSuI5vvn2.Current;
            // With no current row, all four controls are disabled.
            bool enabled = htmlCurrent != null;

            ayuSuWuCrLN.Enabled =
            nS2SuC6QcPa.Enabled =
            l7BSuy4Yeaw.Enabled =
            KZgSueklYEd.Enabled = enabled;

            if (!enabled)
            {
                nS2SuC6QcPa.Enabled = false;
                return;
            }

            // With a row present, nS2SuC6QcPa is enabled only for a non-zero IDSTATUS; for
            // example, status 0 disables it and status 3 enables it.
            bool delete = Miscellaneous.SafeInt(((DataRowView)htmlCurrent)[SQL.fIDSTATUS]) != 0;
            nS2SuC6QcPa.Enabled = delete;
        }

        /// <summary>
        /// Takes the reserve id and comment id from the current row, which are 0 and empty when
        /// there is none. It then either filters a grid, moves the shared control, clears the
        /// content, reuses stored HTML or starts a query.
        /// </summary>
        void loadHTML()
        {
            try
            {
                object _HTMLRESERVE = jVGSuI5vvn2.Current;
                int _IDRESERVE = 0;
                string _IDCOMMENT = string.Empty;

                if (_HTMLRESERVE != null)
                {
                    DataRowView _Row = (DataRowView)_HTMLRESERVE;
                    _IDRESERVE = Miscellaneous.SafeInt(_Row[SQL.fIDRESERVE]);
                    _IDCOMMENT = _Row[SQL.fCOORDERID].ToString();
                }

                // On the sKLSuxH5f8w tab, only the filter of iBSSutEhvUu is set, using
                // fltIDRESERVE with the id; no current row gives id 0.
                if (NoXSuZw1FVB.SelectedTab == sKLSuxH5f8w)
                {
                    iBSSutEhvUu.Filter = string.Format(SQL.fltIDRESERVE, _IDRESERVE);
                    return;
                }

                // rhoSukL1PSN must already sit on a TabPage, or this cast throws. It is moved into
                // the selected tab, so one control serves every tab.
                TabPage _Parent = (TabPage)rhoSukL1PSN.Parent;
                if (_Parent.Controls.Contains(rhoSukL1PSN))
                {
                    _Parent.Controls.Remove(rhoSukL1PSN);
                }
                NoXSuZw1FVB.SelectedTab.Controls.Add(rhoSukL1PSN);

                // No comment id means there is nothing to fetch, so the content is cleared.
                if (string.IsNullOrEmpty(_IDCOMMENT))
                {
                    HtmlContent = "";
                    return;
                }

                // A stored HtmlInfo is shown without calling the worker.
                if (zNPS1rmBSWe.ContainsKey(_IDCOMMENT))
                {
                    showHTMLS((HtmlInfo)zNPS1rmBSWe[_IDCOMMENT]);
                    return;
                }

                // While another request runs, the load is skipped and not retried later.
                if (x7aSuSwtdjI.IsBusy)
                {
                    return;
                }

                NVXSu6gphTt.Text = Parameters.sLoading;
                ShowProgress();
                act = Parameters.act_GetHTMLReserve;
                // Passes the comment id together with the current track and statistics toggle
                // states.
                x7aSuSwtdjI.RunWorkerAsync(new object[] { _IDCOMMENT, tsbTrack.Checked, tsbStatistics.Checked });
            }
            catch (System.Exception Ex)
            {
                Err(string.Concat("ERROR Reserve loadHTML: ", Ex.ToString()));
            }
        }

        /// <summary>
        /// Picks the HtmlInfo field that matches the selected tab, using LR.EMPTYHTML when that
        /// field is null or empty. Any other tab gets an empty string.
        /// </summary>
        void showHTMLS(HtmlInfo _Info)
        {
            if (NoXSuZw1FVB.SelectedTab == UTVSuPS1HC0)
                HtmlContent = string.IsNullOrEmpty(_Info.chat) ? LR.EMPTYHTML : _Info.chat;
            else if (NoXSuZw1FVB.SelectedTab == QNJSu1DWsqB)
                HtmlContent = string.IsNullOrEmpty(_Info.info) ? LR.EMPTYHTML : _Info.info;
            else if (NoXSuZw1FVB.SelectedTab == Tb5Suu9LfAH)
                HtmlContent = string.IsNullOrEmpty(_Info.track) ? LR.EMPTYHTML : _Info.track;
            else if (NoXSuZw1FVB.SelectedTab == HcYSuQy5SKd)
                HtmlContent = string.IsNullOrEmpty(_Info.statistics) ? LR.EMPTYHTML : _Info.statistics;
            else
                HtmlContent = "";
        }
    }
}
