/*
 * Loads rows into two grids through background workers, each query started only when a code is
 * selected and the matching tab is showing. RefreshPage handles tab index 1: it clears detailGrid
 * and starts loadWorker, whose QueryRowsInBackground builds a command from looked-up text,
 * WeiXinCode and selectedCode, runs it on the cached database context, fills in group names and
 * generated values, and passes the table to OnLoadCompleted for binding. StartSaveWork handles tab
 * index 2: it clears accountGrid, builds a command from typeCombo and groupCombo, and hands it to
 * iwo3h0iIRMM as the worker argument. Both read the shared selectedCode and WeiXinCode fields.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using WeiXin.Config.ConfigModel;
using WeiXin.Manager;

namespace WeiXin.Config
{
    public partial class UCNewsManager : UCWeiXinConfigBase
    {
        /// <summary>
        /// Builds the command in pieces: separator starts as one fragment and becomes a second
        /// fragment after the first clause, so only the first joined clause uses the opening
        /// separator.
        /// </summary>
        private void StartSaveWork()
        {
            iwo3h0iIRMM.DoWork += new DoWorkEventHandler(LoadDataWork);
            iwo3h0iIRMM.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnLoadDataCompleted);
            // Stops unless a code is selected and the tab at index 2 is active.
            if (string.IsNullOrEmpty(selectedCode) || mainTabControl.SelectedIndex != 2)
                return;

            accountGrid.DataSource = null;

            string cmd = string.Empty;
            string tail = string.Empty;
            string separator = (string)LookupByIndex(186524);
            // Indexes 1 and 2 pick their own command bodies; any other index, including -1 when
            // nothing is selected, takes the default branch.
            switch (typeCombo.SelectedIndex)
            {
                case 1:
                    cmd = (string)LookupByIndex(836852);
                    cmd = cmd + (string)LookupByIndex(205252);
                    cmd = string.Concat(new string[] { cmd, separator, (string)LookupByIndex(204764), selectedCode, (string)LookupByIndex(64904) });
                    separator = (string)LookupByIndex(193876);
                    cmd = string.Concat(new string[] { cmd, separator, (string)LookupByIndex(204732), WeiXinCode, (string)LookupByIndex(64904) });
                    separator = (string)LookupByIndex(193876);
                    tail = (string)LookupByIndex(205376);
                    break;
                case 2:
                    cmd = (string)LookupByIndex(837190);
                    cmd = string.Concat(new string[] { cmd, separator, (string)LookupByIndex(837448), selectedCode, (string)LookupByIndex(837598), WeiXinCode, (string)LookupByIndex(179936) });
                    separator = (string)LookupByIndex(193876);
                    cmd = string.Concat(new string[] { cmd, separator, (string)LookupByIndex(837638), WeiXinCode, (string)LookupByIndex(64904) });
                    separator = (string)LookupByIndex(193876);
                    tail = (string)LookupByIndex(837670);
                    break;
                default:
                    cmd = (string)LookupByIndex(837710);
                    cmd = cmd + (string)LookupByIndex(838046) + selectedCode + (string)LookupByIndex(64904);
                    cmd = string.Concat(new string[] { cmd, separator, (string)LookupByIndex(837638), WeiXinCode, (string)LookupByIndex(64904) });
                    separator = (string)LookupByIndex(193876);
                    tail = (string)LookupByIndex(837670);
                    break;
            }

            WeiXinGroup group = groupCombo.SelectedItem as WeiXinGroup;
            // The group clause is added only for a selected group with a non-negative id, so id 0
            // is included and -1 is skipped.
            if (group != null && GetGroupId(group) >= 0)
            {
                cmd = cmd + separator + (string)LookupByIndex(838122) + GetGroupId(group).ToString();
            }
            // The tail always closes the command, after the optional group clause.
            cmd = cmd + tail;

            // While the worker is busy, the command just built is dropped, not queued.
            if (iwo3h0iIRMM.IsBusy)
                return;
            iwo3h0iIRMM.RunWorkerAsync(cmd);
        }

        /// <summary>
        /// Runs on the worker thread and builds its own command instead of reading an argument;
        /// WeiXinCode and selectedCode are each wrapped in the same closing fragment.
        /// </summary>
        private void QueryRowsInBackground(object sender, DoWorkEventArgs e)
        {
            string cmd = (string)LookupByIndex(204134);
            cmd = cmd + (string)LookupByIndex(204574);
            string extraCondition = (string)LookupByIndex(204628);
            string closing = (string)LookupByIndex(204676);
            string separator = (string)LookupByIndex(186524);

            cmd = string.Concat(new string[] { cmd, separator, (string)LookupByIndex(204732), WeiXinCode, (string)LookupByIndex(64904) });
            separator = (string)LookupByIndex(193876);
            cmd = string.Concat(new string[] { cmd, separator, (string)LookupByIndex(204764), selectedCode, (string)LookupByIndex(64904) });
            separator = (string)LookupByIndex(193876);

            if (includeCheckBox.Checked)
            {
                cmd = cmd + separator + (string)LookupByIndex(838202);
            }
            cmd = cmd + extraCondition;
            cmd = cmd + closing;

            DataTable table;
            // The context is disposed once the reader returns; the DataTable is used after that.
            using (WeiXinDBContext db = (WeiXinDBContext)GetCacheDbContext())
            {
                table = db.ExecuteReader(cmd, (string)LookupByIndex(203714), null);
            }
            // A null table ends the work without setting e.Result.
            if (table == null)
                return;

            foreach (DataRow row in table.Rows)
            {
                string key = row[(string)LookupByIndex(203126)].ToString();
                // An empty group id gets one fixed text; otherwise the id is parsed and looked up,
                // and an unknown id gets a different text. A non-numeric id makes Convert.ToInt32
                // throw, which ends the work with an error.
                if (string.IsNullOrEmpty(row[(string)LookupByIndex(204866)].ToString().Trim()))
                {
                    row[(string)LookupByIndex(204884)] = LookupByIndex(204916);
                }
                else
                {
                    WeiXinGroup group = (WeiXinGroup)GetGroupInfoById(WeiXinCode, Convert.ToInt32(row[(string)LookupByIndex(204866)].ToString()));
                    if (group == null)
                        row[(string)LookupByIndex(204884)] = LookupByIndex(204906);
                    else
                        row[(string)LookupByIndex(204884)] = GetGroupName(group);
                }

                // Rows with an empty value get a name from lookupCache, keyed by the row key. A
                // new key gets the prefix plus the cache count, so keys A, B, A get suffixes 0, 1,
                // 0. The cache is a class member, so the numbering carries over to later loads.
                if (string.IsNullOrEmpty(row[(string)LookupByIndex(8792)].ToString()))
                {
                    if (!lookupCache.ContainsKey(key))
                    {
                        lookupCache.Add(key, (string)LookupByIndex(204916) + lookupCache.Count.ToString());
                    }
                    row[(string)LookupByIndex(8792)] = lookupCache[key];
                }
            }
            e.Result = table;
        }

        /// <summary>
        /// Runs on the UI thread after the worker finishes. Turning off AutoGenerateColumns keeps
        /// the grid to its designed columns, and the label shows the row count followed by fixed
        /// text.
        /// </summary>
        private void OnLoadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DataTable table = (DataTable)e.Result;
            detailGrid.AutoGenerateColumns = false;
            statusLabel2.Text = table.Rows.Count.ToString() + (string)LookupByIndex(836478);
            detailGrid.DataSource = table;
        }

        private void RefreshPage()
        {
            loadWorker.DoWork += new DoWorkEventHandler(QueryRowsInBackground);
            loadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnLoadCompleted);
            loadWorker.ProgressChanged += new ProgressChangedEventHandler(OnLoadProgressChanged);
            // Stops unless a code is selected and the tab at index 1 is active.
            if (string.IsNullOrEmpty(selectedCode) || mainTabControl.SelectedIndex != 1)
                return;

            detailGrid.DataSource = null;
            // If a load is already running, the grid stays cleared and no second load starts.
            if (loadWorker.IsBusy)
                return;
            loadWorker.RunWorkerAsync();
        }

        private void OnLoadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
    }
}
