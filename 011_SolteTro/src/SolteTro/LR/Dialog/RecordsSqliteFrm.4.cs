/*
 * Event handlers for a records grid dialog: they validate a search length entry, flip the sort of
 * a clicked column, toggle a cell on the filter column, and refresh the detail area when the
 * current record changes. A mouse-down on the header row sets isBusy. A header mouse-up, or the
 * end of ReloadRecords, clears it. While isBusy is set, RefreshVisitView skips LoadHistoryHtml on
 * tabs other than the records and visit tabs. LoadHistoryHtml either shows cached HTML for the
 * current row's key or starts dataLoadWorker with that key and the two date picker values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm : Form
    {
        /// <summary>
        /// The search text is parsed through CheckIntValue and must fall in 1..maxSearchLength.
        /// Outside that range a message is shown and e.Cancel is set, which keeps focus in the box.
        /// If anything in the block throws, the exception is swallowed, validation succeeds and
        /// refreshButton is left unchanged.
        /// </summary>
        private void ValidateSearchText(object sender, CancelEventArgs e)
        {
            try
            {
                int value = CheckIntValue(searchTextBox.Text);
                // With a limit of 50, the values 0 and 51 are rejected while 1 and 50 pass.
                if (value > maxSearchLength || value < 1)
                {
                    ShowMessage3(ReplaceText(GetQuinaryOptions(), DecodeString(36730), maxSearchLength.ToString()));
                    e.Cancel = true;
                    return;
                }
                // Refresh is only offered for a new length: if currentSearchLength is 10 and the
                // entry is 10, the button is disabled.
                this.refreshButton.Enabled = currentSearchLength != value;
            }
            catch
            {
            }
        }

        private void ReloadRecords(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // Clicking the filter column does not re-sort; the finally block still clears
                    // isBusy.
                    if (recordsGrid.SortedColumn != null && recordsGrid.SortedColumn.Name == columnFilter)
                    {
                        return;
                    }

                    string sort = recordsBindingSource.Sort;
                    // The sort string alternates between the column name plus one suffix and the
                    // column name plus the other. Whenever it is not already the first form it
                    // becomes the first, so repeated clicks flip between the two.
                    if (sort != recordsGrid.SortedColumn.DataPropertyName + DecodeString(104582))
                    {
                        recordsBindingSource.Sort = recordsGrid.SortedColumn.DataPropertyName + DecodeString(104582);
                    }
                    else
                    {
                        recordsBindingSource.Sort = recordsGrid.SortedColumn.DataPropertyName + DecodeString(104596);
                    }

                    this.filtersChanged = false;
                    RefreshRecordsGrid();
                }
                catch (Exception ex)
                {
                    LogException(ex);
                }
            }
            finally
            {
                // Runs after the early return and after a logged exception too, so isBusy never
                // stays set from the header mouse-down.
                isBusy = false;
            }
        }

        private void OnRecordCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Row index -1 is the header row; isBusy stays set until mouse-up or
                // ReloadRecords.
                if (e.RowIndex == -1)
                {
                    this.isBusy = true;
                    return;
                }
                // Cells are only toggled on a left click, and only when the history batch setting
                // is on.
                if (e.Button != MouseButtons.Left || !GetIsOpenHistoryBatch(GetSettingsDefault()))
                {
                    return;
                }
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                DataGridViewColumn column = recordsGrid.Columns[e.ColumnIndex];
                if (column == null || column.Name != columnFilter)
                {
                    return;
                }
                DataGridViewCell cell = recordsGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                bool isChecked = IsCheckedBool(cell.Value);
                // The cell is inverted from whatever IsCheckedBool reads, so a value read as true
                // becomes false.
                cell.Value = !isChecked;
            }
            catch
            {
            }
        }

        private void OnRecordCellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1)
                {
                    this.isBusy = false;
                }
            }
            catch
            {
            }
        }

        private void RefreshVisitView(object sender, System.EventArgs e)
        {
            try
            {
                object current = recordsBindingSource.Current;
                if (current == null)
                {
                    // With no current record the lower panel is hidden and nothing else is
                    // updated.
                    splitContainer.Panel2Collapsed = true;
                    return;
                }

                DataRowView dataRow = (DataRowView)current;
                bool canOperate = GetOperatorPurview(SetOperatorFrm.operatorkind.k2) != 0L;
                SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicDataInstance()).quanxianint;
                // The button is enabled when the operator has k2 purview or quanxianint lacks the
                // k17 bit. With no k2 purview and the k17 bit set, it is disabled.
                this.button4.Enabled = canOperate || (operatorkind & SetOperatorFrm.operatorkind.k17) == 0;

                if (mainTabControl.SelectedTab == recordsTabPage)
                {
                    clientInfoPage.Visible = true;
                    clientInfoPage.Location = new System.Drawing.Point(0, 0);
                    clientInfoPage.Width = recordsTabPage.Width;
                    // The page fills the tab minus 30 pixels of height, but never shrinks below
                    // 627 by 500.
                    clientInfoPage.Height = recordsTabPage.Height - 30;
                    if (clientInfoPage.Width < 627)
                    {
                        clientInfoPage.Width = 627;
                    }
                    if (clientInfoPage.Height < 500)
                    {
                        clientInfoPage.Height = 500;
                    }
                    LoadClientInfo();
                }
                else if (mainTabControl.SelectedTab == visitTabPage)
                {
                    string ip = dataRow.Row[DecodeString(15248)].ToString();
                    string cid = dataRow.Row[DecodeString(16222)].ToString();
                    // Both the ip and the cid are stored on maliceVisit. The reload uses the one
                    // chosen by the radio button, passing mode 0 for ip and 1 for cid.
                    SetHistoryCid(maliceVisit, cid);
                    SetHistoryIp(maliceVisit, ip);
                    if (IsRbIpChecked(maliceVisit))
                    {
                        SetCidOrIpText(maliceVisit, ip);
                        ReLoadMaliceVisit(dateTimePicker2.Value, dateTimePicker3.Value, 0, ip);
                    }
                    else
                    {
                        SetCidOrIpText(maliceVisit, cid);
                        ReLoadMaliceVisit(dateTimePicker2.Value, dateTimePicker3.Value, 1, cid);
                    }

                    // Lookup tries the ip first and falls back to the cid; the guest state is true
                    // if either lookup returns an array.
                    string[] guests = (string[])CheckGuestExistsByIp(ip);
                    if (guests == null)
                    {
                        guests = (string[])CheckGuestExistsByCid(cid);
                    }
                    SetHistoryGuestState(maliceVisit, guests != null);
                }
                else if (!isBusy)
                {
                    LoadHistoryHtml();
                }

                // This permission gates only the replay panel. Returning here leaves
                // Panel2Collapsed as it was.
                if (!IsPermittedOperation((Access.BrowserStartupHelper.PageFlags)0x10000000L))
                {
                    return;
                }

                string yiAiTao = dataRow.Row[DecodeString(17020)].ToString();
                // The panel is shown only when yiAiTao has text. The replay view gets the same
                // date range as the visit search.
                splitContainer.Panel2Collapsed = IsEmptyText(yiAiTao);
                SetReplayStartTime(replayView, dateTimePicker2.Value);
                SetReplayEndTime(replayView, dateTimePicker3.Value);
                SetReplayCid(replayView, dataRow.Row[DecodeString(16222)].ToString());
                SetReplaySid(replayView, dataRow.Row[DecodeString(66418)].ToString());
                SetReplayYiAiTao(replayView, yiAiTao);
            }
            catch (System.Exception ex)
            {
                WriteDebugMessage(DecodeString(104608) + ex.ToString());
            }
        }

        /// <summary>
        /// Returns false only when it starts a background load. It returns true for a disabled
        /// grid, no current row, an empty key, a cache hit, a busy worker, or an exception.
        /// </summary>
        private bool LoadHistoryHtml()
        {
            try
            {
                if (!recordsGrid.Enabled)
                {
                    return true;
                }

                object current = recordsBindingSource.Current;
                if (current == null)
                {
                    Html = "";
                    return true;
                }

                DataRowView dataRow = (DataRowView)current;
                // The key is the cid column by default. It switches to the ip column when item 9
                // of the malice visit rules equals a fixed string.
                string key = dataRow.Row[DecodeString(16222)].ToString();
                if (AreStringsEqual(GetStringCollectionItem(GetMaliceVisitRules(GetSettingsDefault()), 9), DecodeString(6962)))
                {
                    key = dataRow.Row[DecodeString(15248)].ToString();
                }
                if (IsEmptyText(key))
                {
                    Html = "";
                    return true;
                }

                DataRow cacheRow = (DataRow)FindCacheRowByCid(GetCacheDataTable(historyCacheData), key);
                if (cacheRow != null)
                {
                    // On a cache hit the HTML column is chosen by tab index 0 to 3. Any other
                    // index leaves Html unchanged but still counts as handled.
                    switch (mainTabControl.SelectedIndex)
                    {
                        case 0:
                            Html = cacheRow[DecodeString(104708)].ToString();
                            break;
                        case 1:
                            Html = cacheRow[DecodeString(104670)].ToString();
                            break;
                        case 2:
                            Html = cacheRow[DecodeString(104682)].ToString();
                            break;
                        case 3:
                            Html = cacheRow[DecodeString(104694)].ToString();
                            break;
                    }
                    return true;
                }

                // BackgroundWorker throws InvalidOperationException if RunWorkerAsync is called
                // while it is busy, so a load already in progress is left to finish.
                if (dataLoadWorker.IsBusy)
                {
                    return true;
                }

                PrepareHistoryLoad();
                progressBar.Value = 0;
                progressBar.Visible = true;
                busyTimer.Enabled = true;
                statusLabel.Text = GetPrimaryState();
                currentQuery = DecodeString(100114);
                this.UseWaitCursor = true;
                // The worker receives a three-element array in the order key, start date, end
                // date. Progress UI and the wait cursor are set before the call.
                dataLoadWorker.RunWorkerAsync(new object[] { key, dateTimePicker2.Value, dateTimePicker3.Value });
                return false;
            }
            catch
            {
                return true;
            }
        }
    }
}
