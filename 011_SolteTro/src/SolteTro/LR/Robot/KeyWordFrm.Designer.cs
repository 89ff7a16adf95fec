namespace SolteTro.LR.Robot
{
    public partial class KeyWordFrm : System.Windows.Forms.Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnKeyWordGridCellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            System.Data.DataRow[] keywords;

            if (StringEquals(GetDataPropertyName(GetColumnAt(GetColumns(resultsGrid), GetColumnIndex(e))), GetString(1238)))
            {
                if (GetConvertValue(e) == null || GetStringLength(GetConvertValue(e).ToString()) <= 0)
                    return;
                SetConvertValue(e, CleanHtml(GetConvertValue(e).ToString()));
                return;
            }

            if (!StringEquals(GetDataPropertyName(GetColumnAt(GetColumns(resultsGrid), GetColumnIndex(e))), GetString(101948)))
                return;

            keywords = (System.Data.DataRow[])SelectTableRows(GetKindTable(this.dsKeyWordKind), string.Concat(GetString(776732), GetConvertValue(e).ToString(), GetString(64904)));
            if (keywords.Length == 1)
                SetConvertValue(e, ((object[])GetItemArray(keywords[0]))[1].ToString());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnClearClick(object sender, System.EventArgs e)
        {
            int index;
            System.Data.DataRow row;
            bool isEmpty;
            System.Collections.IEnumerator rows;

            isEmpty = ((System.Array)SelectRows(GetWordsTable(robotData), "", "", System.Data.DataViewRowState.Added)).Length <= 0;
            if (isEmpty)
            {
                SetDataSource(categoryCombo, GetCategoryTable(GetCategoryData()));
                SetValueMember(categoryCombo, GetString(29158));
                SetDisplayMember(categoryCombo, GetString(36698));
                index = 0;
                rows = (System.Collections.IEnumerator)GetRowEnumerator(GetRows(GetCategoryTable(GetCategoryData())));
                try
                {
                    while (rows.MoveNext())
                    {
                        row = (System.Data.DataRow)rows.Current;
                        if (StringEquals(GetRowItem(row, GetString(36698)).ToString(), AsString(GetSelectedKind(GetKindContext()))))
                            break;
                        index += 1;
                    }
                }
                finally
                {
                    System.IDisposable disposable = rows as System.IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }

                SetSelectedIndex(categoryCombo, index);
                if (GetSelectedIndex(filterComboBox) > 0)
                    SetSelectedIndex(filterComboBox, 0);
                RefreshData();
            }
            else
            {
                if (ShowMessageWithOptions(LoadDHWRecords(), LoadVrwRecords(), System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                    return;

                SetDataSource(categoryCombo, GetCategoryTable(GetCategoryData()));
                SetValueMember(categoryCombo, GetString(29158));
                SetDisplayMember(categoryCombo, GetString(36698));
                index = 0;
                rows = (System.Collections.IEnumerator)GetRowEnumerator(GetRows(GetCategoryTable(GetCategoryData())));
                try
                {
                    while (rows.MoveNext())
                    {
                        row = (System.Data.DataRow)rows.Current;
                        if (StringEquals(GetRowItem(row, GetString(36698)).ToString(), AsString(GetSelectedKind(GetKindContext()))))
                            break;
                        index += 1;
                    }
                }
                finally
                {
                    System.IDisposable disposable = rows as System.IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }

                SetSelectedIndex(categoryCombo, index);
                SetSelectedIndex(filterComboBox, 0);
                RefreshData();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnKeywordTextChanged(object sender, System.EventArgs e)
        {
            if (!StringEquals(GetControlText(keywordBox), GetKeywordHint()))
                return;
            SetControlText(keywordBox, "");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SyncKeywordText(object sender, System.EventArgs e)
        {
            if (!StringEquals(GetControlText(keywordBox), ""))
                return;
            SetControlText(keywordBox, GetKeywordHint());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnEditClick(object sender, System.EventArgs e)
        {
            string wordId;
            System.Data.DataRow curRow;
            SetOrderCodeFrm objForm;
            string memo;

            if (GetBaseCount(GetSelectedRows(resultsGrid)) <= 0)
                return;

            wordId = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(resultsGrid), 0)), GetString(14698))).ToString();
            curRow = (System.Data.DataRow)FindWordById(GetWordsTable(robotData), ToInteger(wordId));
            objForm = new SetOrderCodeFrm(GetRowItem(curRow, GetString(209040)).ToString());
            if (ShowDialogSelf(objForm) != System.Windows.Forms.DialogResult.OK)
                return;

            memo = (string)GetControlText(objForm.textBox1);
            if (GetRowState(curRow) == System.Data.DataRowState.Added)
            {
                SetRowField(curRow, GetString(209040), (object)ToInteger(memo));
                ShowMessage(LoadCmeRecords(), LoadVrwRecords());
                return;
            }

            progressBar.Value = 0;
            progressBar.Visible = true;
            refreshTimer.Enabled = true;
            statusLabel.Text = GetSavingStatusText();
            mainToolStrip.Enabled =
            buttonPanel.Enabled =
            keywordBox.Enabled =
            addButton.Enabled =
            filterGroup2.Enabled =
            filterGroup.Enabled =
            categoryCombo.Enabled =
            fieldCombo.Enabled =
            resultsGrid.Enabled =
            refreshButton.Enabled =
            editButton.Enabled =
            addButton2.Enabled =
            deleteButton.Enabled =
            backButton.Enabled = false;
            closeButton.Enabled = false;
            SetRowField(curRow, GetString(209040), (object)ToInteger(memo));
            AcceptDataSetChanges(robotData);
            currentAction = (string)GetString(258230);
            SetWaitCursor(this, true);
            backgroundWorker.RunWorkerAsync(new object[] { PublicData.siteid, GetRowItem(curRow, GetString(14698)).ToString(), GetRowItem(curRow, GetString(29396)).ToString(), GetRowItem(curRow, GetString(170920)).ToString(), GetRowItem(curRow, GetString(1238)).ToString(), GetRowItem(curRow, GetString(209040)).ToString(), GetRowItem(curRow, GetString(16132)).ToString(), GetRowItem(curRow, GetString(101948)).ToString() });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                bool isEmpty = ((System.Array)SelectRows(GetWordsTable(robotData), "", "", System.Data.DataViewRowState.Added)).Length <= 0;
                if (isEmpty)
                {
                    if (backgroundWorker.IsBusy)
                        CancelWorker(backgroundWorker);
                    while (backgroundWorker.IsBusy)
                        ProcessPendingEvents();
                    FlushMemory();
                }
                else
                {
                    if (ShowMessageWithOptions(LoadCLxRecords(), LoadVrwRecords(), System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (backgroundWorker.IsBusy)
                        CancelWorker(backgroundWorker);
                    while (backgroundWorker.IsBusy)
                        ProcessPendingEvents();
                    FlushMemory();
                    DisposeComponent(this);
                }
            }
            catch
            {

            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAddClick(object sender, System.EventArgs e)
        {
            System.Data.DataRow row;

            try
            {
                ClearList(lng_kind);
                System.Collections.IEnumerator rows = (System.Collections.IEnumerator)GetRowEnumerator(GetRows(GetKindTable(this.dsKeyWordKind)));
                try
                {
                    while (rows.MoveNext())
                    {
                        row = (System.Data.DataRow)rows.Current;
                        AddToList(lng_kind, string.Concat(new string[] {
                            GetRowItem(row, GetString(8804)).ToString(),
                            (string)GetString(40784),
                            GetRowItem(row, GetString(49492)).ToString(),
                            (string)GetString(40784),
                            GetRowItem(row, GetString(16132)).ToString()
                        }));
                    }
                }
                finally
                {
                    System.IDisposable disposable = rows as System.IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }

                KeyWordKindFrm objForm = new KeyWordKindFrm(lng_kind);
                System.Data.DataRow curRow = (System.Data.DataRow)NewDataRow(GetKindTable(this.dsKeyWordKind));
                SetKindEditRow(objForm, curRow);
                if (ShowDialogSelf(objForm) == System.Windows.Forms.DialogResult.OK)
                    RefreshData();
                else
                    RefreshData();
            }
            catch
            {

            }

        }
    }
}
