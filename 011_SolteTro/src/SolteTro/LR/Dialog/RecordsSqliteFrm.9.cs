/*
 * Starts background loads of the current record on a records form, after a permission check. Two
 * entry paths lead there: BeginRecordQuery hands off to StartBackgroundQuery, and
 * OnQueryStatusChanged runs the same check on its own. Both read the selected row from
 * recordsBindingSource and return early if the worker is busy or nothing is selected. They then
 * put the form into a busy state and pass a string array to dataLoadWorker.
 */
using System;
using System.Data;
using System.Web;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog {
    public partial class RecordsSqliteFrm : Form {

        /// <summary>
        /// 根据查询类型开始后台查询或打开记录。
        /// </summary>
        /// <param name="index">记录序号。</param>
        /// <param name="name">记录名称。</param>
        /// <param name="queryType">查询类型。</param>
        private void BeginRecordQuery (int index, string name, string queryType) {
            // Any exception in this method is caught and discarded, so the caller never sees an
            // error.
            try {
                if (string.IsNullOrEmpty (queryType) || string.Compare (queryType, "") != 0) {
                    // The integer 2 reaches the worker as the text "2", the last element of its
                    // argument array.
                    StartBackgroundQuery (index, name, 2);
                    return;
                }

                OpenViewNoteDialog (index, name);
            } catch { }
        }

        /// <summary>
        /// 检查权限后开始后台查询当前记录。
        /// </summary>
        /// <param name="index">记录序号。</param>
        /// <param name="name">记录名称。</param>
        /// <param name="queryType">查询类型。</param>
        private void StartBackgroundQuery (int index, string name, int queryType) {
            try {
                // BackgroundWorker.RunWorkerAsync throws while a run is in progress, so a second
                // request is dropped here.
                if (dataLoadWorker.IsBusy) {
                    return;
                }

                var v = recordsBindingSource.Current;

                if (v == null) {
                    return;
                }

                string record = (string) GetRecordByIndex (index);

                // Without a record string for this index, no query starts and the UI stays
                // unchanged.
                if (record == null) {
                    return;
                }

                DataRowView rv = (DataRowView) v;
                string field = rv.Row[""].ToString ();
                string id = rv.Row["identifier"].ToString ();

                PublicData publicData = (PublicData) GetPublicDataInstance ();
                bool allowed;
                // Access is granted to admins, or whenever bit 32768 of quanxianint is clear.
                // Otherwise the login name must appear as a whole entry in the semicolon-separated
                // identifier column.
                if (IsPublicDataAdmin (publicData)) {
                    allowed = true;
                } else if ((Convert.ToInt64 (publicData.quanxianint) & 32768L) <= 0) {
                    allowed = true;
                } else {
                    // Both sides are wrapped in semicolons to prevent partial matches. For
                    // example, identifier "amy;bob" becomes ";amy;bob;", which contains ";Bob;"
                    // (case is ignored) but not ";bo;".
                    allowed = $";{id};".IndexOf ($";{GetLoginName (GetSettingsDefault ())};", StringComparison.OrdinalIgnoreCase) != -1;
                }

                if (!allowed) {
                    ShowMessage3 (GetVisitorCount ());
                    return;
                }

                // The busy UI is set up before the worker starts, so the progress display is
                // already visible when the worker begins.
                progressBar.Value = 0;
                progressBar.Visible = true;
                busyTimer.Enabled = true;
                statusLabel.Text = (string)GetSessionValue ();
                PrepareQuery ();
                currentQuery = "";
                UseWaitCursor = true;
                // The worker receives this array as its argument, in the order name, record,
                // field, index, query type.
                dataLoadWorker.RunWorkerAsync (new string[] { name, record, field, index.ToString (), queryType.ToString () });
            } catch { }
        }

        /// <summary>
        /// 检查权限后开始后台加载当前记录。
        /// </summary>
        /// <param name="sender">发送方。</param>
        /// <param name="e">事件参数。</param>
        private void OnQueryStatusChanged (object sender, EventArgs e) {
            try {
                if (dataLoadWorker.IsBusy) {
                    return;
                }

                var v = recordsBindingSource.Current;

                if (v == null) {
                    return;
                }

                DataRowView rv = (DataRowView) v;
                string filename = rv.Row["ecCaseId"].ToString ();
                string field = rv.Row[""].ToString ();
                // A DBNull or unparsable createtime throws here, and the catch then ends the
                // method before any load starts.
                DateTime createTime = Convert.ToDateTime (rv.Row["createtime"]);
                string modtime = createTime.Ticks.ToString ();
                string id = rv.Row["identifier"].ToString ();

                PublicData publicData = (PublicData) GetPublicDataInstance ();
                bool allowed;
                // This path has no admin test, so only the bit and the identifier list decide
                // access.
                if ((Convert.ToInt64 (publicData.quanxianint) & 32768L) <= 0) {
                    allowed = true;
                } else {
                    allowed = $";{id};".IndexOf ($";{GetLoginName (GetSettingsDefault ())};", StringComparison.OrdinalIgnoreCase) != -1;
                }

                if (!allowed) {
                    ShowMessage3 (GetVisitorCount ());
                    return;
                }

                progressBar.Value = 0;
                progressBar.Visible = true;
                busyTimer.Enabled = true;
                statusLabel.Text = (string)GetSessionValue ();
                PrepareQuery ();
                currentQuery = "";
                UseWaitCursor = true;
                // This path passes only three strings: case id, creation time as ticks, and field.
                dataLoadWorker.RunWorkerAsync (new string[] { filename, modtime, field });
            } catch { }
        }
    }
}
