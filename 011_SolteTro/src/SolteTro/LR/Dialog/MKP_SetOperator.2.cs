/*
 * This form shows the operator picked in the tvOList tree, fills a checklist of operator ids and
 * marks the ones granted to it, sets the name and value fields, and loads its data from the server
 * in the background. MeasureListItems widens the checklist columns to fit their text.
 * InitializeControls resets operatorsDS1, locks the form, sets pendingAction to "sys_SetOperator"
 * and starts loadWorker. RunWorkerRequest runs as a BackgroundWorker DoWork handler and reads
 * pendingAction, bindNames and parameterTable to pick which request it posts. Its e.Result is
 * either a MemoryStream of downloaded data or a string.
 */
namespace SolteTro.LR.Dialog
{
    using SolteTro.LR;
    using SolteTro.LR.DS;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Zoos_Http;

    public partial class MKP_SetOperator : Form
    {
        /// <summary>
        /// Fills the tabs for the selected tree node, or clears and disables them when no node is
        /// selected. Any exception goes to LogException and is not rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowSelectedOperator()
        {
            try
            {
                if (this.tvOList.SelectedNode != null)
                {
                    string title = (string)FormatText(GetActiveOperator(), this.tvOList.SelectedNode.Text);
                    this.detailLabel.Text = title;
                    this.titleLabel.Text = title;
                    DataTable operators = (DataTable)GetOperatorsTable(this.operatorsDS1);
                    DataRow row = (DataRow)FindOperatorByName(operators, this.tvOList.SelectedNode.Text);
                    // When no row matches the node text, the method returns after setting only the
                    // two labels, so the tabs keep whatever state they already had.
                    if (row == null)
                    {
                        return;
                    }
                    this.thirdTabPage.Enabled = true;
                    this.secondTabPage.Enabled = true;
                    this.firstTabPage.Enabled = true;
                    this.rb_byuserlog.Checked = true;
                    this.operatorCheckList.Items.Clear();
                    // Column 4 holds a comma-separated list of granted ids, and column 0 holds
                    // each row's id, which is matched against that list.
                    string grantList = row.ItemArray[4].ToString();
                    DataRow loginRow = (DataRow)FindOperatorByName(operators, Connection.getLoginName());
                    DataRow[] rowArray = operators.Select("oprid='" + row.ItemArray[0].ToString() + "'", "", DataViewRowState.CurrentRows);
                    if ((rowArray != null) && (rowArray.Length > 0))
                    {
                        foreach (DataRow row2 in rowArray)
                        {
                            string str = row2.ItemArray[0].ToString();
                            // Rows that fail IsOperatorAddAllowed for the logged-in user's row are
                            // left out of the checklist.
                            if (!IsOperatorAddAllowed(loginRow, row2))
                            {
                                continue;
                            }
                            // The added leading comma lets the first entry match, but every entry
                            // still needs a comma after it. For example, with "7,9," the text
                            // becomes ",7,9,", which contains ",9,". With "7,9" it becomes ",7,9",
                            // which does not.
                            bool isGranted = ("," + grantList).IndexOf("," + str + ",") != -1;
                            this.operatorCheckList.Items.Add(str, isGranted);
                        }
                    }
                    if (this.operatorCombo.SelectedIndex >= 0)
                    {
                        RefreshOperators();
                    }
                    else
                    {
                        this.operatorCombo.SelectedIndex = 0;
                    }
                    this.nameTextBox.Text = row.ItemArray[1].ToString();
                    this.valueTextBox.Text = row.ItemArray[3].ToString();
                    // Both handlers are removed so that setting the radios below does not fire
                    // RefreshOperatorDetails or OnSaveClicked while a record is loading. They are
                    // added back at the end of this branch.
                    this.nameRadio2.CheckedChanged -= new EventHandler(this.RefreshOperatorDetails);
                    this.allowRadio.CheckedChanged -= new EventHandler(this.OnSaveClicked);
                    // Allow is chosen when either box has text. For example, an empty name with
                    // value "5" checks allowRadio and enables both boxes, the apply control and
                    // both labels.
                    this.allowRadio.Checked = !string.IsNullOrEmpty(this.nameTextBox.Text) || !string.IsNullOrEmpty(this.valueTextBox.Text);
                    this.nameRadio2.Checked = !this.allowRadio.Checked;
                    bool enabled = this.allowRadio.Checked;
                    this.nameTextBox.Enabled = enabled;
                    this.valueTextBox.Enabled = enabled;
                    SetApplyEnabled(enabled);
                    this.hintLabel.Enabled = enabled;
                    this.captionLabel.Enabled = enabled;
                    this.nameRadio2.CheckedChanged += new EventHandler(this.RefreshOperatorDetails);
                    this.allowRadio.CheckedChanged += new EventHandler(this.OnSaveClicked);
                }
                else
                {
                    string text = (string)GetOperatorData();
                    this.detailLabel.Text = text;
                    this.titleLabel.Text = text;
                    this.thirdTabPage.Enabled = false;
                    this.secondTabPage.Enabled = false;
                    this.firstTabPage.Enabled = false;
                    this.rb_byuserlog.Checked = true;
                    // The checked indices are copied to an array first, because unchecking an item
                    // changes CheckedIndices while it is being read.
                    int[] index = new int[this.operatorCheckList.CheckedIndices.Count];
                    this.operatorCheckList.CheckedIndices.CopyTo(index, 0);
                    for (int j = 0; j < index.Length; j++)
                    {
                        this.operatorCheckList.SetItemChecked(index[j], false);
                    }
                    if (this.operatorCombo.SelectedIndex >= 0)
                    {
                        RefreshOperators();
                    }
                    else
                    {
                        this.operatorCombo.SelectedIndex = 0;
                    }
                    this.nameRadio2.Checked = true;
                    this.nameTextBox.Text = "";
                }
            }
            catch (Exception exception)
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Sets ColumnWidth on both checklists to their widest item plus 15, with a floor of 50,
        /// measured in operatorCheckList's font. For example, a widest width of 72.4 rounds to 72
        /// and gives 87, and an empty list gives 65.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MeasureListItems()
        {
            SizeF ef;
            // The Graphics object from CreateGraphics is disposed in the finally block even if
            // measuring throws.
            Graphics graphics = base.CreateGraphics();
            try
            {
                int num = 50;
                foreach (object item in this.operatorCheckList.Items)
                {
                    ef = graphics.MeasureString(item.ToString(), this.operatorCheckList.Font);
                    num = Math.Max(Convert.ToInt32(ef.Width), num);
                }
                this.operatorCheckList.ColumnWidth = num + 15;
                num = 50;
                foreach (object item in this.checkedListBox3.Items)
                {
                    ef = graphics.MeasureString(item.ToString(), this.operatorCheckList.Font);
                    num = Math.Max(Convert.ToInt32(ef.Width), num);
                }
                this.checkedListBox3.ColumnWidth = num + 15;
            }
            finally
            {
                if (graphics != null)
                {
                    graphics.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns at once if loadWorker is already running, so two loads never overlap.
        /// pendingAction is set before RunWorkerAsync so the worker takes its "sys_SetOperator"
        /// branch. The buttons and tabs stay disabled until code outside this method enables them
        /// again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeControls()
        {
            if (this.loadWorker.IsBusy)
            {
                return;
            }
            this.operatorsDS1 = new OperatorsDS_Ext();
            this.applyButton2.Enabled = false;
            this.cancelButton.Enabled = false;
            this.buttonPanel.Enabled = false;
            this.tabControl1.Enabled = false;
            this.statusLabel.Text = (string)GetSessionInfo();
            this.progressBar.Visible = true;
            this.progressBar.Value = 0;
            this.pendingAction = "sys_SetOperator";
            this.refreshTimer.Enabled = true;
            this.loadWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Posts SerialNumber plus data for the branch chosen by the prefix of pendingAction.
        /// Branches are tested in order, so a value that starts with none of the three prefixes
        /// sends no request. An exception is only logged, which leaves e.Result unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunWorkerRequest(object sender, DoWorkEventArgs e)
        {
            string url;
            StreamReader sr = null;
            try
            {
                HttpHandler handler = new HttpHandler();
                SetHttpPostMode(handler, 2);
                SetHttpKeepAlive(handler, true);
                BackgroundWorker worker = sender as BackgroundWorker;
                // Cancellation is checked both before and after the request, and a cancelled run
                // sets e.Cancel and no result.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                AddHttpPostKey(handler, "SerialNumber", GetSerialNumberInfo(PublicData.getInstance()));
                if (this.pendingAction.StartsWith("sys_SetOperator"))
                {
                    // The URL has the form serverurl + "/One" + GetDefaultConfig() + "/" + siteid
                    // + "/" + pendingAction. Only this branch sets sr, the reader that is closed
                    // in finally.
                    url = string.Concat(new string[] { PublicData.getInstance().serverurl, "/One", (string)GetDefaultConfig(), "/", PublicData.siteid, "/", this.pendingAction });
                    sr = (StreamReader)ReadUrlStream(handler, url);
                }
                else if (this.pendingAction.StartsWith("sys_ModifyBindName"))
                {
                    // Bind names are saved locally before the upload. If that save fails, the
                    // method returns a failure key and nothing is sent.
                    if (this.bindNames.Count > 0)
                    {
                        if (!new SettingsManage().UpdateBindNames(this.bindNames))
                        {
                            e.Result = "LR_DALREngine_Zoosyndata_SaveLocalFailure";
                            return;
                        }
                    }
                    // This branch needs e.Argument to be a MemoryStream, because the cast throws
                    // otherwise. The stream is sent zipped as "data.txt".
                    MemoryStream dataToSerialize = (MemoryStream)e.Argument;
                    AddHttpPostKey(handler, "UploadText", Connection.getLoginName());
                    AddHttpPostZipFile(handler, "data.txt", dataToSerialize);
                    url = string.Concat(new string[] { PublicData.getInstance().serverurl, "/One", (string)GetDefaultConfig(), "/", PublicData.siteid, "/", this.pendingAction });
                    FetchUrlText(handler, url);
                }
                else if (this.pendingAction.StartsWith("Operator"))
                {
                    // Each parameterTable entry is posted under its key with its value passed
                    // through EncodeUrlText. This URL ends in "/Over" instead of pendingAction.
                    foreach (DictionaryEntry current in this.parameterTable)
                    {
                        string str = (string)EncodeUrlText(current.Value.ToString());
                        AddHttpPostKey(handler, current.Key.ToString(), str);
                    }
                    url = string.Concat(new string[] { PublicData.getInstance().serverurl, "/One", (string)GetDefaultConfig(), "/", PublicData.siteid, "/Over" });
                    FetchUrlText(handler, url);
                }
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // An HTTP error ends the run with its message string as the result, before any
                // content type is read.
                if (HasHttpError(handler))
                {
                    e.Result = GetHttpErrorMessage(handler);
                    return;
                }
                string contentType = (string)GetNamedValue(GetHttpHeaders(handler), "content-type");
                // Only an exact "application/octet-stream" content type is read as data. An empty
                // body gives a failure key. Any other content type is itself returned as the
                // string result, so the caller tells success from failure by whether e.Result is a
                // MemoryStream.
                if (contentType == "application/octet-stream")
                {
                    MemoryStream stream = (MemoryStream)ReadStreamWithEncoding(handler, sr, false);
                    if (stream.Length > 0)
                    {
                        e.Result = stream;
                        return;
                    }
                    e.Result = "LR_SetOperator_SavepermissionsDatabaseFailure";
                }
                else
                {
                    e.Result = contentType;
                }
            }
            catch (Exception exception)
            {
                LogMessage("LR_SaveDeviceRealTime_SavepermissionsDatabaseFailure:" + exception.ToString());
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }
    }
}
