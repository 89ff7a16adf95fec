using SolteTro.LR.DS;
using SolteTro.LR.MaliceVisit;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm : Form
    {
        private void deleteRecord_Click(object sender, EventArgs e)
        {
            try
            {
                object value = this.recordsBindingSource.Current;
                // With no current record, nothing is deleted or redrawn.
                bool flag = value != null;
                if (flag)
                {
                    DataRowView dataRowView = (DataRowView)value;
                    string filter = dataRowView.Row[StaticConstants.Iqxp4H(16222)].ToString();
                    DataRow dataRow = FindCacheRowByCid(GetCacheDataTable(this.historyCacheData), filter) as DataRow;
                    flag = (dataRow == null);
                    if (!flag)
                    {
                        // Delete only marks the row, or drops it if it was newly added. The
                        // history is redrawn even when no cache row matched.
                        dataRow.Delete();
                    }
                    this.LoadHistoryHtml();
                }
            }
            catch (Exception ex)
            {
                WriteDebugMessage(string.Concat(StaticConstants.Iqxp4H(100004), ex.ToString()));
            }
        }

        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The end date is kept no earlier than the start date by moving it up to match.
                bool flag = this.dateTimePicker3.Value < this.dateTimePicker2.Value;
                if (flag)
                {
                    this.dateTimePicker3.Value = this.dateTimePicker2.Value;
                }
            }
            catch
            {
            }
        }

        private void StepProgressBar()
        {
            try
            {
                double step;
                bool flag = this.progressBar.Value < 65;
                if (flag)
                {
                    step = 5.2;
                }
                else if (this.progressBar.Value < 85)
                {
                    step = 1.6;
                }
                else if (this.progressBar.Value < 95)
                {
                    step = 0.2;
                }
                else if (this.progressBar.Value < 100)
                {
                    step = 0.04;
                }
                else
                {
                    // At 100 the bar stays full and no further steps are added.
                    return;
                }
                // Steps shrink as the bar fills, so it moves fast early and crawls near the end.
                // For example, 13 steps of 5.2 take it from 0 to 67.6, past the 65 mark.
                this.progressPercent += step;
                // The fractional total lives in progressPercent because the bar only holds whole
                // numbers. Once the total passes 100 it starts again from zero.
                flag = (this.progressPercent > 100.0);
                if (flag)
                {
                    this.progressPercent = 0.0;
                }
                // Convert.ToInt32 rounds to the nearest whole number and sends .5 to the even
                // neighbour.
                this.progressBar.Value = Convert.ToInt32(this.progressPercent);
            }
            catch
            {
            }
        }

        private void queryButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Clicks are ignored while the worker is still loading, so two queries never
                // overlap.
                bool flag = !this.dataLoadWorker.IsBusy;
                if (flag)
                {
                    // When the rules collection has more than 10 items, item 9 is overwritten.
                    flag = GetStringCollectionCount(GetMaliceVisitRules(GetSettingsDefault())) <= 10;
                    if (!flag)
                    {
                        SetStringCollectionItem(GetMaliceVisitRules(GetSettingsDefault()), 9, StaticConstants.Iqxp4H(10860));
                    }
                    this.maliceVisit.dateTimePicker2.Value = this.dateTimePicker2.Value;
                    this.maliceVisit.dateTimePicker3.Value = this.dateTimePicker3.Value;
                    this.statusLabel.Text = (string)GetHelperValue10();

                    // Filters are cleared so the new query is not narrowed by an earlier
                    // selection.
                    this.filters.friendlink = null;
                    this.filters.searchlink = null;
                    this.filters.searchkey = null;
                    this.filters.ipfrom = null;
                    this.filters.pageurl = null;
                    this.ResetQueryState();

                    this.progressBar.Value = 0;
                    this.progressBar.Visible = true;
                    this.currentQuery = StaticConstants.Iqxp4H(36770);
                    this.UseWaitCursor = true;
                    // The cache is emptied before the load starts, so old rows never mix with the
                    // new results.
                    this.historyCacheData.Clear();
                    this.loadingdata = true;
                    RunDateRangeAction(StaticConstants.Iqxp4H(69834), this.dateTimePicker2.Value, this.dateTimePicker3.Value);
                    RestartMainHook();
                }
            }
            catch
            {
            }
        }

        private void SetPageLinkText(string a)
        {
            RecordsSqliteFrm.StatusTextHandler statusTextHandler = null;
            try
            {
                // Calls from other threads re-enter this method on the UI thread through a
                // synchronous Invoke.
                bool flag = !this.InvokeRequired;
                if (flag)
                {
                    this.pageLinkBox.Text = a;
                }
                else
                {
                    statusTextHandler = new RecordsSqliteFrm.StatusTextHandler(this.SetPageLinkText);
                    base.Invoke(statusTextHandler, new object[]
                    {
                        a
                    });
                }
            }
            catch
            {
            }
        }
    }
}
