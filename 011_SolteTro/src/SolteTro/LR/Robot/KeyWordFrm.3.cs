/*
 * Implements the keyword form's event handlers: button enabling, reacting to the kind, status and
 * filter combos, adding and editing keyword rows through KeyWordEditFrm, and closing the form. Add
 * and edit both fill lng_kind from the kind table's rows and pass it to the dialog with a mode of
 * 0 or 1. An edit of a row that is already stored starts the DhacLSHTnvx background worker.
 * Closing first cancels that worker and waits until it has stopped.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Robot
{
	/// <summary>
	/// KeyWordFrm : System.Windows.Forms.Form
	/// </summary>
	public partial class KeyWordFrm : System.Windows.Forms.Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateButtonStates()
		{
			try {
				object obj = this.keyWordBindingSource.Current;
				if (obj == null) {
					this.deleteButton.Enabled = false;
					this.backButton.Enabled = false;
					this.X8wcLYNSHC9.Enabled = false;
				} else {
					this.deleteButton.Enabled = true;
					this.backButton.Enabled = true;
					this.X8wcLYNSHC9.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				this.pXiRPek4RdRbHXI8iDY3(((object)ex).ToString());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnKindComboChanged(object a, EventArgs b)
		{
			// Locks addButton and keywordBox while the combo change is handled; the finally block
			// turns them back on, even when wsNcjrDBQHV throws.
			this.addButton.Enabled = (this.keywordBox.Enabled = false);
			// This handler sets layoutDone to true, while the status and filter handlers set it to
			// false.
			this.layoutDone = true;
			try {
				// A SelectedIndex of -1 means nothing is selected, so nothing is reloaded.
				if (this.categoryCombo.SelectedIndex >= 0) {
					this.wsNcjrDBQHV();
				}
			}
			catch (Exception ex)
			{
				this.ffIiIXkB4REKTqfc9FLP(((object)ex).ToString());
			}
			finally
			{
				this.addButton.Enabled = (this.keywordBox.Enabled = true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnStatusComboChanged(object a, EventArgs b)
		{
			try {
				this.layoutDone = false;
				if (this.fieldCombo.SelectedIndex >= 0) {
					this.ATXcjN6hoVF();
				}
			}
			catch (Exception ex)
			{
				this.ffIiIXkB4REKTqfc9FLP(((object)ex).ToString());
			}
			finally
			{
				this.addButton.Enabled = (this.keywordBox.Enabled = true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFilterComboChanged(object a, EventArgs b)
		{
			try {
				this.layoutDone = false;
				if (this.filterComboBox.SelectedIndex >= 0) {
					// Index 1 picks one sort expression and any other valid index picks the other,
					// so index 0 or 2 both take the second branch; ATXcjN6hoVF runs after the sort
					// is set.
					if (this.filterComboBox.SelectedIndex == 1) {
						this.SetSortExpression(this.keyWordBindingSource, this.qBMxlRkD5kLR5RP0fhVB(776704));
					} else {
						this.SetSortExpression(this.keyWordBindingSource, this.qBMxlRkD5kLR5RP0fhVB(61110));
					}
					this.ATXcjN6hoVF();
				}
			}
			catch (Exception ex)
			{
				this.ffIiIXkB4REKTqfc9FLP(((object)ex).ToString());
			}
			finally
			{
				this.addButton.Enabled = (this.keywordBox.Enabled = true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteKeyWord(object a, EventArgs b)
		{
			try {
				// Select with the Added row state counts rows added to the words table but not yet
				// accepted, so flag is true only when there are no such rows.
				bool flag = ((DataTable)this.GetWordsTable(this.robotData)).Select("", "", DataViewRowState.Added).Length <= 0;
				if (flag) {
					if (this.DhacLSHTnvx.IsBusy) {
						this.CancelWorker(this.DhacLSHTnvx);
					}
					// Pumps pending events until the worker reports it is no longer busy, so the
					// form is not closed while the worker is still running.
					while (this.DhacLSHTnvx.IsBusy) {
						this.ProcessPendingEvents();
					}
					this.FlushMemory();
					this.CloseForm(this);
				} else {
					// When added rows exist, the form is disposed only if the user answers OK;
					// Cancel leaves the form open.
					if (DialogResult.OK != this.ShowMessageWithOptions(this.LoadCLxRecords(), this.LoadVrwRecords(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question)) {
						return;
					}
					if (this.DhacLSHTnvx.IsBusy) {
						this.CancelWorker(this.DhacLSHTnvx);
					}
					while (this.DhacLSHTnvx.IsBusy) {
						this.ProcessPendingEvents();
					}
					this.FlushMemory();
					this.DisposeComponent(this);
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddKeyWord(object a, EventArgs b)
		{
			try {
				this.lng_kind.Clear();
				foreach (DataRow dataRow in this.dsKeyWordKind.WllPEiCJs2aXk.Rows) {
					// Each entry is the kind's fields in column order, joined with '|' as the edit dialog splits them.
					this.lng_kind.Add(string.Join("|", dataRow.ItemArray));
				}
				// Mode 0 opens the dialog to add a keyword; EditKeyWord uses mode 1.
				KeyWordEditFrm keyWordEditFrm = new KeyWordEditFrm(0, this.lng_kind);
				keyWordEditFrm.Text = (string)this.LoadWRqRecords();
				// The new row is created from the words table but added to its Rows only after the
				// dialog returns OK, so a cancelled dialog leaves the table unchanged.
				DataRow datarow_ = (DataRow)this.NewDataRow(this.GetWordsTable(this.robotData));
				this.SetEditRow(keyWordEditFrm, datarow_);
				keyWordEditFrm.comboBox1.Text = this.categoryCombo.Text;
				if (this.ShowDialogOwned(keyWordEditFrm, this) == DialogResult.OK) {
					((DataTable)this.GetWordsTable(this.robotData)).Rows.Add(datarow_);
					// The handler is detached while SelectedValue is set, so moving to the new
					// row's BQMC does not run OnKindComboChanged and its reload; the same is done
					// for fieldCombo with YPMC.
					this.categoryCombo.SelectedIndexChanged -= new EventHandler(this.OnKindComboChanged);
					this.categoryCombo.SelectedValue = datarow_["BQMC"];
					this.categoryCombo.SelectedIndexChanged += new EventHandler(this.OnKindComboChanged);
					this.fieldCombo.SelectedIndexChanged -= new EventHandler(this.OnStatusComboChanged);
					this.fieldCombo.SelectedValue = datarow_["YPMC"].ToString();
					this.fieldCombo.SelectedIndexChanged += new EventHandler(this.OnStatusComboChanged);
					// Find looks up the new row by WSID so the grid's current position moves to
					// the keyword that was just added.
					int i = this.keyWordBindingSource.Find("WSID", datarow_["WSID"]);
					this.keyWordBindingSource.Position = i;
				} else {
					return;
				}
			}
			catch (Exception ex)
			{
				this.pXiRPek4RdRbHXI8iDY3(((object)ex).ToString());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAddButtonClick(object a, EventArgs b)
		{
			// Disables addButton and keywordBox while ReloadKeyWordData runs; finally enables them
			// again on both success and failure.
			this.addButton.Enabled = (this.keywordBox.Enabled = false);
			try {
				this.ReloadKeyWordData();
			}
			catch (Exception ex)
			{
				this.ffIiIXkB4REKTqfc9FLP(((object)ex).ToString());
			}
			finally
			{
				this.addButton.Enabled = (this.keywordBox.Enabled = true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EditKeyWord(object a, EventArgs b)
		{
			try {
				// The edit works on the first selected grid row; with no selection the user is
				// shown a message instead.
				if (this.resultsGrid.SelectedRows.Count > 0) {
					this.lng_kind.Clear();
					foreach (DataRow kindRow in this.dsKeyWordKind.WllPEiCJs2aXk.Rows) {
						this.lng_kind.Add(string.Join("|", kindRow.ItemArray));
					}
					KeyWordEditFrm keyWordEditFrm = new KeyWordEditFrm(1, this.lng_kind);
					keyWordEditFrm.Text = (string)this.LoadAkbRecords();
					string wordId = this.resultsGrid.SelectedRows[0].Cells["WSID"].Value.ToString();
					DataRow dataRow = (DataRow)this.FindWordById(this.GetWordsTable(this.robotData), Convert.ToInt32(wordId));
					this.SetEditRow(keyWordEditFrm, dataRow);
					if (this.ShowDialogOwned(keyWordEditFrm, this) == DialogResult.OK) {
						// A row still in the Added state has not been stored yet, so only a
						// message is shown and no upload is started.
						if (dataRow.RowState == DataRowState.Added) {
							this.ShowMessage(this.LoadCmeRecords(), this.LoadVrwRecords());
							return;
						}
						this.progressBar.Value = 0;
						this.progressBar.Visible = true;
						this.refreshTimer.Enabled = true;
						this.statusLabel.Text = (string)this.MPngbQk4YJ22ckIZxMe3();
						// Every input control is disabled while the worker runs, so no other edit
						// or reload can begin during the upload.
						this.mainToolStrip.Enabled = (this.buttonPanel.Enabled = (this.keywordBox.Enabled = (this.addButton.Enabled = (this.filterGroup2.Enabled = (this.filterGroup.Enabled = (this.categoryCombo.Enabled = (this.fieldCombo.Enabled = (this.resultsGrid.Enabled = (this.refreshButton.Enabled = (this.editButton.Enabled = (this.addButton2.Enabled = (this.deleteButton.Enabled = (this.backButton.Enabled = false)))))))))))));
						this.X8wcLYNSHC9.Enabled = false;
						currentAction = "数据开始上传.....";
						this.GvXXPEk4DduspuCy88ad(this, true);
						// The worker receives the site id and seven fields of the row as one
						// object array, and reads them by position, so their order must not
						// change.
						this.DhacLSHTnvx.RunWorkerAsync(new object[]
						{
							PublicData.siteid,
							dataRow["WSID"].ToString(),
							dataRow["WSSIGNID"].ToString(),
							dataRow["WSM1"].ToString(),
							dataRow["WSSIGN"].ToString(),
							dataRow["YPVW"].ToString(),
							dataRow["BQMC"].ToString(),
							dataRow["YPMC"].ToString()
						});
					}
				}
				else
				{
					this.ShowMessage(this.LoadRsxRecords(), this.LoadVrwRecords());
				}
			}
			catch (Exception ex)
			{
				this.pXiRPek4RdRbHXI8iDY3(((object)ex).ToString());
			}
		}
	}
}
