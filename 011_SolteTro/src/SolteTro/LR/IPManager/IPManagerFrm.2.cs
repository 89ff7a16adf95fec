using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SolteTro.LR.DS;
using SolteTro.LR.Reserve;
namespace SolteTro.LR.IPManager
{
    public partial class IPManagerFrm : Form
    {
        /// <summary>
        /// Stop the progress bar before anything else, so it halts even when the run was cancelled
        /// or failed and the handler returns early.
        /// </summary>
        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                StopProgress();
                if (e.Cancelled) return;
                if (e.Error != null) return;
                // The result array always carries its outcome code in slot 0; the remaining slots
                // depend on which action was started.
                object[] objs = (object[])e.Result;
                if (objs[0].ToString().EndsWith((string)GetPageRange(14732)))
                {
                    ShowInfo(NoPermissionMessage());
                }
                else if (objs[0].ToString() == (string)GetPageRange(9148))
                {
                    // act was set just before RunWorkerAsync, so it tells which request this
                    // result belongs to.
                    if (act == (string)GetPageRange(36770))
                    {
                        refreshButton.PerformClick();
                    }
                    else if (act == (string)GetPageRange(460874))
                    {
                        CustomIPDS ds = (CustomIPDS)objs[1];
                        // Clear before Merge so rows from the previous page do not stay beside the
                        // new ones.
                        ipDataSet.Clear();
                        ipDataSet.Merge(ds);
                        pagingStrip.RecordCount = (int)objs[2];
                    }
                    else if (act == (string)GetPageRange(460896))
                    {
                        CustomIPDS ds = (CustomIPDS)objs[1];
                        ipDataSet.dtIP.Clear();
                        ipDataSet.dtIP.Merge(ds.dtIP);
                        pagingStrip.RecordCount = (int)objs[2];
                    }
                    else if (act == (string)GetPageRange(36740))
                    {
                        ReloadData();
                    }
                    else if (act == (string)GetPageRange(36750))
                    {
                        // The slot order here, pid then start and end address, user, password,
                        // status, ticks and remark, must match what the worker puts in its result.
                        int pid = Convert.ToInt32(objs[1]);
                        string startIP = objs[2].ToString();
                        string endIP = objs[3].ToString();
                        string userName = objs[4].ToString();
                        string password = objs[5].ToString();
                        int status = Convert.ToInt32(objs[6]);
                        long ticks = Convert.ToInt64(objs[7]);
                        string remark = objs[8].ToString();
                        // When the record is not on the loaded page, nothing is updated locally.
                        DataRow row = ipDataSet.dtIP.FindByid(pid);
                        if (row != null)
                        {
                            // The numeric form of each address is stored next to the text form.
                            row[(string)GetPageRange(238670)] = IPToNumber(startIP);
                            row[(string)GetPageRange(240070)] = IPToNumber(endIP);
                            row[(string)GetPageRange(397666)] = startIP;
                            row[(string)GetPageRange(460930)] = endIP;
                            row[(string)GetPageRange(16956)] = userName;
                            row[(string)GetPageRange(16974)] = password;
                            row[(string)GetPageRange(20290)] = status;
                            row[(string)GetPageRange(36782)] = ticks;
                            row[(string)GetPageRange(16132)] = remark;
                            row[(string)GetPageRange(15234)] = GetLoginNameSetting(GetAppSettings());
                            // The same ticks value is kept raw and as a DateTime, so both columns
                            // show one moment.
                            row[(string)GetPageRange(460992)] = new DateTime(ticks);
                            // Accept the changes so the edited row is not left marked as modified
                            // in the local set.
                            row.AcceptChanges();
                        }
                    }
                    else if (act == (string)GetPageRange(36802))
                    {
                        // After a delete the current page is requested again instead of removing
                        // the row locally.
                        SendRequest();
                    }
                    else if (act == (string)GetPageRange(213578))
                    {
                        // Only a result longer than two slots carries a server reply code in slot
                        // 2.
                        if (objs.Length > 2)
                        {
                            if (objs[2].ToString() == (string)GetPageRange(460916))
                            {
                                ShowInfo(ServerDoneMessage());
                            }
                        }
                        else
                        {
                            ShowInfo(LocalDoneMessage());
                        }
                    }
                }
                else
                {
                    if (objs[0].ToString() == (string)GetPageRange(14716))
                    {
                        // This outcome resets Cancel and shows no message.
                        Cancel = false;
                        return;
                    }
                    ShowInfo(objs[0].ToString());
                }
            }
            catch (Exception ex)
            {
                LogDebug((string)GetPageRange(461006) + ex.ToString());
            }
            finally
            {
                // Runs on every path, including the early returns, so the grid cursor is always
                // restored.
                ipGrid.Cursor = Cursors.Default;
            }
        }

        private void OnAddRecordClick(object sender, EventArgs e)
        {
            // RunWorkerAsync throws while the worker is still running, so a second request is
            // ignored.
            if (dataWorker.IsBusy) return;
            frmIPRecord frm = new frmIPRecord();
            frm.Text = AddRecordTitle();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                StartProgress();
                // act must be set before RunWorkerAsync, because the completion handler routes on
                // it.
                act = (string)GetPageRange(36740);
                dataWorker.RunWorkerAsync(new object[] { frm.IP3, frm.IP4, frm.ipfrom1, frm.ipfrom2, frm.SelLng });
            }
        }

        private void OnEditRecordClick(object sender, EventArgs e)
        {
            if (dataWorker.IsBusy) return;
            object obj = ipBindingSource.Current;
            if (obj == null) return;
            DataRowView drv = (DataRowView)obj;

            frmIPRecord frm = new frmIPRecord();
            frm.Text = EditRecordTitle();
            int pid = Convert.ToInt32(drv[(string)GetPageRange(14698)]);
            frm.RecordID = pid;
            frm.IP3 = drv[(string)GetPageRange(397666)].ToString();
            frm.IP4 = drv[(string)GetPageRange(460930)].ToString();
            frm.ipfrom1 = drv[(string)GetPageRange(16956)].ToString();
            frm.ipfrom2 = drv[(string)GetPageRange(16974)].ToString();
            frm.SelLng = drv[(string)GetPageRange(16132)].ToString();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                StartProgress();
                act = (string)GetPageRange(36750);
                // Status is sent as 0 for every edit.
                dataWorker.RunWorkerAsync(new object[] { pid, frm.IP3, frm.IP4, frm.ipfrom1, frm.ipfrom2, 0, frm.SelLng });
            }
        }

        private void OnDeleteRecordClick(object sender, EventArgs e)
        {
            if (dataWorker.IsBusy) return;
            object obj = ipBindingSource.Current;
            if (obj == null) return;
            DataRowView drv = (DataRowView)obj;

            int pid = Convert.ToInt32(drv[(string)GetPageRange(14698)]);
            string caption = DeleteConfirmCaption();
            string str = DeleteConfirmText();
            DialogResult DR = ShowMessageBoxWithOwner(this, str, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (DR == DialogResult.Yes)
            {
                statusLabel.Text = DeletingStatusText();
                StartProgress();
                act = (string)GetPageRange(36802);
                // Slot order is pid then the flag 1.
                dataWorker.RunWorkerAsync(new object[] { pid, 1 });
            }
        }

        private void OnSearchClick(object sender, EventArgs e)
        {
            filterText = GetSearchText();
            ReloadData();
        }

        private void SendRequest()
        {
            if (dataWorker.IsBusy) return;
            statusLabel.Text = LoadingStatusText();
            StartProgress();
            act = (string)GetPageRange(460896);
            // Slot order is page number, page size, filter and sort. The worker reads them by
            // position.
            object[] obj = new object[4];
            obj[0] = pagingStrip.CurrentPageIndex;
            obj[1] = pagingStrip.PageSize;
            obj[2] = filterText;
            obj[3] = sortExpression;
            dataWorker.RunWorkerAsync(obj);
        }

        private void OnPageChanging(object sender, PageChangingEventArgs e)
        {
            SendRequest();
        }

        private void OnRowChanged(object sender, EventArgs e)
        {
            UpdateToolStrip();
        }

        private void UpdateToolStrip()
        {
            object drv = ipBindingSource.Current;
            ToolStripButton export = saveButton;
            ToolStripButton publish = closeToolStripButton;
            // Both buttons are enabled only when selection is available and a row is current.
            bool each = selectionAvailable && drv != null;
            bool publCan = each;
            publish.Enabled = each;
            export.Enabled = publCan;
        }

        private void OnProgressTick(object sender, EventArgs e)
        {
            AdvanceProgress();
        }

        /// <summary>
        /// The step shrinks as the bar fills, so it moves quickly at first and then creeps while
        /// the request is still running. From 0, thirteen steps of 5.2 reach 67.6, which shows as
        /// 68.
        /// </summary>
        private void AdvanceProgress()
        {
            if (progressBar.Value < 65)
            {
                progressValue += 5.2;
            }
            else if (progressBar.Value < 85)
            {
                progressValue += 1.6;
            }
            else if (progressBar.Value < 95)
            {
                progressValue += 0.2;
            }
            else if (progressBar.Value < 100)
            {
                progressValue += 0.04;
            }
            else
            {
                // At 100 the bar stays put until StopProgress.
                return;
            }
            // The guard keeps the bar value from going past 100 after the last step.
            // Convert.ToInt32 rounds half to even, so 95.5 shows as 96.
            if (progressValue <= 100d)
            {
                progressBar.Value = Convert.ToInt32(progressValue);
            }
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only one column is translated, and other columns keep their raw value.
            if (ipGrid.Columns[e.ColumnIndex].DataPropertyName != (string)GetPageRange(16132)) return;
            // A null cell is left as it is.
            if (e.Value == null) return;
            string valStr = e.Value.ToString();
            string text;
            if (valStr == (string)GetPageRange(179062))
                text = (string)GetDataCache();
            else if (valStr == (string)GetPageRange(179074))
                text = (string)GetSharedOptions();
            else if (valStr == (string)GetPageRange(70686))
                text = (string)GetSharedConfig();
            else if (valStr == (string)GetPageRange(99996))
                text = (string)GetSharedRegistry();
            else
                text = (string)GetDefaultDataSource();
            // Any code without a match gets the default text, so the cell never shows the raw
            // code.
            e.Value = text;
        }
    }
}
