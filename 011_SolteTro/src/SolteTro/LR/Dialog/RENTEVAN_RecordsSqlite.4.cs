using CRM.Common;
using CRM.Manage.UC;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class RENTEVAN_RecordsSqlite : Form
	{
		/// <summary>
		/// Validating handler for the record-count box: accepts whole numbers from 1 to maxRecords,
		/// and the refresh button is enabled only when the entered count differs from the current
		/// one.
		/// </summary>
		private void ValidateSearchBox(object sender, CancelEventArgs e)
		{
			try
			{
				// Non-numeric or overflowing text throws here, and the empty catch lets validation
				// pass silently without touching the refresh button.
				int totalQuerySearchClientId = Convert.ToInt32(this.keywordTextBox.Text);
				if (totalQuerySearchClientId <= this.maxRecords && totalQuerySearchClientId >= 1)
				{
					this.refreshButton.Enabled = this.recordCount != totalQuerySearchClientId;
				}
				else
				{
					ShowMessage(ReplaceText(GetBillingDataSource(), GetString(36730), this.maxRecords.ToString()));
					// Cancelling keeps focus in the box until the value is in range.
					e.Cancel = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Runs after a header click; isLoading was raised on the header mouse-down, and the
		/// finally block always clears it again, even on early return or error.
		/// </summary>
		private void LoadSelectedRecord(object sender, EventArgs e)
		{
			try
			{
				try
				{
					DataGridViewColumn sortedColumn = this.recordsGrid.SortedColumn;
					// The checkbox column is never used as a sort key.
					if (sortedColumn != null && sortedColumn.Name == this.columnPrefix)
					{
						return;
					}
					string sort = this.recordsBindingSource.Sort;
					// Toggles between the two sort suffixes: any other current sort gets the first
					// one, a repeat click on the same column flips to the second.
					if (sort != sortedColumn.DataPropertyName + GetString(104582))
					{
						this.recordsBindingSource.Sort = sortedColumn.DataPropertyName + GetString(104582);
					}
					else
					{
						this.recordsBindingSource.Sort = sortedColumn.DataPropertyName + GetString(104596);
					}
					this.isDirty = false;
					RefreshRecords();
				}
				catch (Exception ex)
				{
					LogException(ex);
				}
			}
			finally
			{
				this.isLoading = false;
			}
		}

		private void RecordsGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			try
			{
				// A header press raises isLoading so the selection change caused by re-sorting
				// does not start a transcript load.
				if (e.RowIndex == -1)
				{
					this.isLoading = true;
					return;
				}
				if (e.Button != MouseButtons.Left)
				{
					return;
				}
				// Row ticking by click happens only when batch history mode is on in the settings.
				if (!IsOpenHistoryBatchSetting(GetAppSettings()))
				{
					return;
				}
				if (e.RowIndex < 0 || e.ColumnIndex < 0)
				{
					return;
				}
				DataGridViewColumn column = this.recordsGrid.Columns[e.ColumnIndex];
				if (column == null || column.Name != this.columnPrefix)
				{
					return;
				}
				DataGridViewCell cell = this.recordsGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
				bool isChecked = CheckBool(cell.Value);
				// Flips the tick by hand on mouse-down, so one click toggles the box.
				cell.Value = !isChecked;
			}
			catch
			{
			}
		}

		private void RecordsGrid_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
		{
			try
			{
				if (e.RowIndex == -1)
				{
					this.isLoading = false;
				}
			}
			catch
			{
			}
		}

		private void OnRecordSelectionChanged(object sender, EventArgs e)
		{
			try
			{
				object temp = this.recordsBindingSource.Current;
				if (temp == null)
				{
					// With no current record the lower panel is hidden and nothing else is
					// refreshed.
					this.splitContainer.Panel2Collapsed = true;
					return;
				}
				DataRowView drv = (DataRowView)temp;
				bool hasPurview = CheckOperatorPurview(SetOperatorFrm.operatorkind.k2) != 0L;
				SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
				this.button4.Enabled = hasPurview || (operatorkind & SetOperatorFrm.operatorkind.k17) == 0;
				if (this.mainTabs.SelectedTab == this.BL13GsalQRe)
				{
					this.clientInfoPage.Visible = true;
					this.clientInfoPage.Location = new Point(0, 0);
					this.clientInfoPage.Width = this.BL13GsalQRe.Width;
					this.clientInfoPage.Height = this.BL13GsalQRe.Height - 30;
					// The client page keeps a minimum of 627 by 500 pixels, even when the tab is
					// smaller.
					if (this.clientInfoPage.Width < 627)
					{
						this.clientInfoPage.Width = 627;
					}
					if (this.clientInfoPage.Height < 500)
					{
						this.clientInfoPage.Height = 500;
					}
					LoadClientInfo();
				}
				else if (this.mainTabs.SelectedTab == this.visitTabPage)
				{
					string default_getip = drv.Row[GetString(15248)].ToString();
					string default_getcid = drv.Row[GetString(16222)].ToString();
					SetHistoryCid2(this.historyVisit, default_getcid);
					SetHistoryIp(this.historyVisit, default_getip);
					if (GetHistoryIpChecked(this.historyVisit))
					{
						SetHistoryCidOrIpText(this.historyVisit, default_getip);
						ReLoadMaliceVisit(this.dateTimePicker2.Value, this.dateTimePicker3.Value, 0, default_getip);
					}
					else
					{
						SetHistoryCidOrIpText(this.historyVisit, default_getcid);
						ReLoadMaliceVisit(this.dateTimePicker2.Value, this.dateTimePicker3.Value, 1, default_getcid);
					}
					// A guest counts as existing if it is found by IP first, or else by client id.
					string[] array = (string[])CheckGuestExistsByIp(default_getip);
					if (array == null)
					{
						array = (string[])CheckGuestExistsByCid(default_getcid);
					}
					SetHistoryGuestState(this.historyVisit, array != null);
				}
				else if (!this.isLoading)
				{
					// While isLoading is set, the transcript load is skipped.
					TryLoadHtml();
				}
				// Replay details are filled in only when the replay rule allows it; the panel is
				// collapsed when the record has no replay data.
				if (!IsValidRule(Access.BrowserStartupHelper.PageFlags.Replay))
				{
					return;
				}
				string replay = drv.Row[GetString(17020)].ToString();
				this.splitContainer.Panel2Collapsed = string.IsNullOrEmpty(replay);
				SetHistoryBeginTime(this.replayView, this.dateTimePicker2.Value);
				SetHistoryEndTime(this.replayView, this.dateTimePicker3.Value);
				SetReplayCid(this.replayView, drv.Row[GetString(16222)].ToString());
				SetReplaySid(this.replayView, drv.Row[GetString(66418)].ToString());
				SetReplayData(this.replayView, replay);
			}
			catch (Exception ex)
			{
				WriteLog(GetString(104608) + ex.ToString());
			}
		}

		/// <summary>
		/// Returns false only when a background load was started; true means the HTML was set, left
		/// unchanged, or the load was skipped.
		/// </summary>
		private bool TryLoadHtml()
		{
			try
			{
				if (!this.recordsGrid.Enabled)
				{
					return true;
				}
				object obj = this.recordsBindingSource.Current;
				if (obj == null)
				{
					this.Html = "";
					return true;
				}
				DataRowView dataRowView = (DataRowView)obj;
				string key = dataRowView.Row[GetString(16222)].ToString();
				if (GetPermissionText(GetAppSettings())[9] == GetString(6962))
				{
					key = dataRowView.Row[GetString(15248)].ToString();
				}
				if (string.IsNullOrEmpty(key))
				{
					this.Html = "";
					return true;
				}
				DataRow dataRow = (DataRow)FindHistoryRow(GetHistoryTable(this.historyCache), key);
				if (dataRow != null)
				{
					switch (this.mainTabs.SelectedIndex)
					{
					case 0:
						this.Html = dataRow[GetString(104708)].ToString();
						break;
					case 1:
						this.Html = dataRow[GetString(104670)].ToString();
						break;
					case 2:
						this.Html = dataRow[GetString(104682)].ToString();
						break;
					case 3:
						this.Html = dataRow[GetString(104694)].ToString();
						break;
					}
					return true;
				}
				// A load already running is not queued again; this selection simply shows nothing
				// new.
				if (this.loadWorker.IsBusy)
				{
					return true;
				}
				PrepareLoading();
				this.progressBar.Value = 0;
				this.progressBar.Visible = true;
				this.refreshTimer.Enabled = true;
				this.statusLabel.Text = (string)FetchConfigValue();
				this.statusMessage = GetString(100114);
				SetWaitCursor(this, true);
				StartBackgroundWork(this.loadWorker, new object[]
				{
					key,
					this.dateTimePicker2.Value,
					this.dateTimePicker3.Value
				});
				return false;
			}
			catch
			{
				return true;
			}
		}
	}
}
