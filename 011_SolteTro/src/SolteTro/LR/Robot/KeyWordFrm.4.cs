/*
 * Deletes the current keyword row and packages newly added keyword rows for submission, both
 * handing the work to the shared background worker bwKeyWordTask and recording in currentAction
 * which task started it. Before the worker starts, the input controls are disabled, the progress
 * bar is reset and refreshTimer is enabled; each timer tick calls AdvanceProgress, which moves the
 * bar in shrinking steps. The form also lets the user edit the grid headers through a dialog and
 * then reorders and hides grid columns from the saved user settings. Five small handlers forward
 * clicks to other buttons.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Windows.Forms;

namespace SolteTro.LR.Robot
{
    /// <summary>
    /// 热词信息维护
    /// </summary>
    public partial class KeyWordFrm : Form
    {
        /// <summary>
        /// 删除当前热词
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportKeywords(object sender, EventArgs e)
        {
            // Asks for confirmation first; on Cancel nothing changes.
            if (DialogResult.OK !=
                MessageBox.Show(LoadLdpRecords(), LoadVrwRecords(),
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                return;
            }

            // If the worker is already running, the request is silently ignored.
            if (!bwKeyWordTask.IsBusy)
            {
                try
                {
                    object current = keyWordBindingSource.Current;
                    if (current == null)
                    {
                        MessageBox.Show(LoadVjcRecords(), LoadVrwRecords());
                        return;
                    }

                    // The id is read through a column name taken from a resource and must parse as
                    // an Int32; a FormatException is caught below and only logged.
                    DataRowView dr = (DataRowView) current;
                    string strWordId = dr.Row[GetResourceText(14698)].ToString();
                    DataRow drWord = FindWordById(GetWordsTable(robotData), Convert.ToInt32(strWordId));

                    //未保存的数据直接移除
                    if (drWord.RowState == DataRowState.Added)
                    {
                        keyWordBindingSource.RemoveCurrent();
                        robotData.AcceptChanges();
                        MessageBox.Show(LoadAaLRecords(), LoadVrwRecords());
                        return;
                    }

                    // For a saved row, the removal is committed locally before the worker runs, so
                    // the grid no longer shows the row while the background delete is in progress.
                    keyWordBindingSource.RemoveCurrent();
                    robotData.AcceptChanges();

                    progressBar.Value = 0;
                    progressBar.Visible = true;
                    refreshTimer.Enabled = true;
                    statusLabel.Text = LoadStatusText();

                    // Disabling these controls prevents further input while the worker runs; this
                    // method does not re-enable them.
                    bool btnStatus = false;
                    backButton.Enabled = btnStatus;
                    deleteButton.Enabled = btnStatus;
                    addButton2.Enabled = btnStatus;
                    editButton.Enabled = btnStatus;
                    refreshButton.Enabled = btnStatus;
                    resultsGrid.Enabled = btnStatus;
                    fieldCombo.Enabled = btnStatus;
                    categoryCombo.Enabled = btnStatus;
                    filterGroup.Enabled = btnStatus;
                    filterGroup2.Enabled = btnStatus;
                    addButton.Enabled = btnStatus;
                    keywordBox.Enabled = btnStatus;
                    buttonPanel.Enabled = btnStatus;
                    mainToolStrip.Enabled = btnStatus;
                    extraButton.Enabled = false;

                    currentAction = GetResourceText(213244);
                    UseWaitCursor = true;
                    // The worker gets an object array holding the site id and the word id as a
                    // string, unlike BuildExportData, which passes a stream.
                    bwKeyWordTask.RunWorkerAsync(new object[] { PublicData.siteid, strWordId });
                }
                catch (Exception ex)
                {
                    // Errors are only logged; controls already disabled stay disabled.
                    PublicData.WriteLog(ex.ToString());
                }
            }
        }

        /// <summary>
        /// 打包新增的热词并后台提交
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BuildExportData(object sender, EventArgs e)
        {
            try
            {
                // An empty filter and sort with DataViewRowState.Added returns every row added
                // since the last AcceptChanges.
                DataRow[] drAdded = GetWordsTable(robotData).Select("", "", DataViewRowState.Added);
                if (drAdded.Length <= 0)
                {
                    MessageBox.Show(LoadMirRecords(), LoadVrwRecords());
                    return;
                }

                // Checked after the empty test, so the message about having no new rows is shown
                // even while the worker is busy.
                if (bwKeyWordTask.IsBusy)
                {
                    return;
                }

                bool btnStatus = false;
                backButton.Enabled = btnStatus;
                deleteButton.Enabled = btnStatus;
                addButton2.Enabled = btnStatus;
                editButton.Enabled = btnStatus;
                refreshButton.Enabled = btnStatus;
                resultsGrid.Enabled = btnStatus;
                categoryCombo.Enabled = btnStatus;
                filterGroup.Enabled = btnStatus;
                filterGroup2.Enabled = btnStatus;
                addButton.Enabled = btnStatus;
                keywordBox.Enabled = btnStatus;
                buttonPanel.Enabled = btnStatus;
                mainToolStrip.Enabled = btnStatus;

                statusLabel.Text = LoadNojRecords();
                progressBar.Visible = true;
                progressBar.Value = 0;
                currentAction = GetResourceText(179852);
                refreshTimer.Enabled = true;

                // Each added row becomes one text line of six URL-encoded fields joined by single
                // spaces; UrlEncode turns spaces into '+' and line breaks into %0D%0A, so neither
                // the separator nor the line end can occur inside a field.
                var ms = new MemoryStream();
                var writer = new StreamWriter(ms);
                char separator = ' ';
                foreach (DataRow dr in drAdded)
                {
                    string line = HttpUtility.UrlEncode(dr[GetResourceText(29396)].ToString());
                    line = string.Concat(line, separator, HttpUtility.UrlEncode(dr[GetResourceText(170920)].ToString()));
                    line = string.Concat(line, separator, HttpUtility.UrlEncode(dr[GetResourceText(1238)].ToString()));
                    line = string.Concat(line, separator, HttpUtility.UrlEncode(dr[GetResourceText(209040)].ToString()));
                    line = string.Concat(line, separator, HttpUtility.UrlEncode(dr[GetResourceText(16132)].ToString()));
                    line = string.Concat(line, separator, HttpUtility.UrlEncode(dr[GetResourceText(101948)].ToString()));
                    writer.WriteLine(line);
                }
                // Flush moves the buffered text into ms; without it the compressed data could be
                // empty or cut short.
                writer.Flush();

                var compressed = new MemoryStream();
                CompressStreams(ms, compressed);
                // The worker receives the compressed stream as its argument.
                bwKeyWordTask.RunWorkerAsync(compressed);
            }
            catch (Exception ex)
            {
                PublicData.WriteLog(ex.ToString());
            }
            finally
            {
                // Runs on every exit, including the early returns and a caught exception, so after
                // this method no row remains in the Added state.
                robotData.AcceptChanges();
            }
        }

        /// <summary>
        /// Each of these five handlers forwards to another button through PerformClick, so that
        /// button's own Click handler does the work.
        /// </summary>
        private void OnFirstButtonClick(object sender, EventArgs e)
        {
            addButton2.PerformClick();
        }

        private void OnSecondButtonClick(object sender, EventArgs e)
        {
            deleteButton.PerformClick();
        }

        private void OnThirdButtonClick(object sender, EventArgs e)
        {
            backButton.PerformClick();
        }

        private void OnFourthButtonClick(object sender, EventArgs e)
        {
            refreshButton.PerformClick();
        }

        private void OnFifthButtonClick(object sender, EventArgs e)
        {
            extraButton.PerformClick();
        }

        #region 【编辑列表头】

        /// <summary>
        /// 编辑热词列表头
        /// </summary>
        private void EditHeaders(object sender, EventArgs e)
        {
            #region 【记录已经选择的列表头】

            // Parallel arrays of header text and bound property name, filled in the Columns
            // collection order rather than by DisplayIndex.
            var pAlreadyHeadText = new string[resultsGrid.Columns.Count];
            var pAlreadyHeadName = new string[resultsGrid.Columns.Count];

            int t = 0;
            foreach (DataGridViewColumn column in resultsGrid.Columns)
            {
                pAlreadyHeadText[t] = column.HeaderText;
                pAlreadyHeadName[t] = column.DataPropertyName;
                t++;
            }

            #endregion

            Frm_KeywordsHeadSetting pKeywordsHeadSetting = new Frm_KeywordsHeadSetting(pAlreadyHeadName,
                                                                                       pAlreadyHeadText);
            if (pKeywordsHeadSetting.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // Runs only when the dialog closes with OK, and rereads the saved user settings rather
            // than the dialog's fields.
            ApplyColumnSettings();
        }

        /// <summary>
        /// 按保存的列表头设置列顺序及可见列
        /// </summary>
        private void ApplyColumnSettings()
        {
            // When no header setting exists, a default from a resource is stored and saved for the
            // current website id before it is used.
            if (string.IsNullOrEmpty(GetKeywordsHead(GetUserSets())))
            {
                SetKeywordsHead(GetUserSets(), GetResourceText(725748));
                SaveSiteIdUserSets(GetWebsiteId(GetUserSets()));
            }

            // Listed names missing from the grid are skipped without using up an index, so the
            // matching columns get consecutive positions; for "a|x|b" with no column x, a gets 0
            // and b gets 1.
            string[] heads = GetKeywordsHead(GetUserSets()).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            int displayIndex = 0;
            foreach (string head in heads)
            {
                if (resultsGrid.Columns.Contains(head))
                {
                    resultsGrid.Columns[head].DisplayIndex = displayIndex;
                    displayIndex++;
                }
            }

            foreach (DataGridViewColumn dataGridViewColumn in resultsGrid.Columns)
            {
                // A substring test on the whole saved string, not on the split entries; a column
                // with an empty DataPropertyName is always visible, because IndexOf of an empty
                // string returns 0.
                dataGridViewColumn.Visible = GetKeywordsHead(GetUserSets()).IndexOf(dataGridViewColumn.DataPropertyName) > -1;
            }
        }

        #endregion

        #region 【进度条】

        /// <summary>
        /// 推进进度条，越接近完成步长越小
        /// </summary>
        private void AdvanceProgress()
        {
            // The branch depends on the bar's current integer value, while the step goes to the
            // double progressValue. If progressValue starts at 0, twelve ticks of 5.2 reach 62.4
            // (bar 62) and the thirteenth reaches 67.6 (bar 68), after which steps of 1.6 apply.
            if (progressBar.Value < 65)
            {
                progressValue += 5.2;
                // The bar is updated only while progressValue is at most 100, so it never gets a
                // value above 100. Once the bar reads 100, no branch matches and ticks change
                // nothing.
                if (progressValue <= 100d)
                {
                    progressBar.Value = Convert.ToInt32(progressValue);
                }
            }
            else if (progressBar.Value < 85)
            {
                progressValue += 1.6;
                if (progressValue <= 100d)
                {
                    progressBar.Value = Convert.ToInt32(progressValue);
                }
            }
            else if (progressBar.Value < 95)
            {
                progressValue += 0.2;
                if (progressValue <= 100d)
                {
                    progressBar.Value = Convert.ToInt32(progressValue);
                }
            }
            else if (progressBar.Value < 100)
            {
                progressValue += 0.04;
                if (progressValue <= 100d)
                {
                    progressBar.Value = Convert.ToInt32(progressValue);
                }
            }
        }

        /// <summary>
        /// 检查进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProgressTick(object sender, EventArgs e)
        {
            // Called on each refreshTimer tick, which the methods that start the worker enable.
            AdvanceProgress();
        }

        #endregion
    }
}
