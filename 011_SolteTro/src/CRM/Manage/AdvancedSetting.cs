/*
 * Runs a settings dialog that loads the agent list and the recovery configuration from the server,
 * and saves the edited configuration back. Both the load and the save go through the same
 * BackgroundWorker. The pendingAction field decides which branch LoadConfigInBackground runs, and
 * which branch OnWorkerCompleted uses to read the result. StartLoadWorker sets pendingAction for a
 * load. OnSaveClick sets it for a save and passes the encoded payload as the worker argument. The
 * completion handler fills two agent trees, the recovery controls, TreeNodeKeyMap and
 * RecoveryUsers, and OnSaveClick later reads that state back out.
 */
#region
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using static CRM.Common.API;
using CRM.Models;
using System.Threading;
#endregion

namespace CRM.Manage
{
    public partial class AdvancedSetting : CRMFormBase
    {

        #region 
        /// <summary>
        /// Shows the current user in the label and then reloads everything, so each change restarts
        /// the full load path.
        /// </summary>
        void OnUrlChanged(object sender, EventArgs e)
        {
            try
            {
                this.bmmcery22Sq.Text = (string)GetCurrentUser();
                StartLoadWorker();
            }
            catch
            {
            }
        }

        private void StartLoadWorker()
        {
            try
            {
                // A fresh dataset is created for each load, so ReadXml in the completion handler
                // never merges into rows left from an earlier load.
                this.operatorsDS1 = new SolteTro.LR.DS.OperatorsDS_Ext();

                // The background and completion handlers compare against this value to pick the
                // load branch, so it must be set before the worker starts.
                this.pendingAction = (string)GetStringById(36770);

                // If the worker is still busy, no new run starts and nothing is reported to the
                // user.
                if (!this.loadWorker.IsBusy)
                {
                    this.loadWorker.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }

        private void OnRecoveryCheckChanged(object sender, EventArgs e)
        {
            try
            {
                // The recovery controls stay editable only while recovery is switched on.
                this.recoveryGroupBox.Enabled = this.openRecoveryCheckBox.Checked == true ? true : false;
            }
            catch
            {
            }
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSaveClick(object sender, EventArgs e)
        {
            try
            {
                // Each SysConfig Name is the enum's numeric value as text, which the load path
                // turns back into a ConfigType with int.Parse.
                List<SysConfig> syslist = new List<SysConfig>();
                SysConfig sysConfig0 = new SysConfig();
                sysConfig0.Name = ((int)ConfigType.openfunction).ToString();
                // "1" and "0" match the load path's comparison against 1.ToString(), so a saved
                // checked box comes back checked.
                sysConfig0.Value = openRecoveryCheckBox.Checked == true ? "1" : "0";
                syslist.Add(sysConfig0);

                SysConfig sysConfig1 = new SysConfig();
                sysConfig1.Name = ((int)ConfigType.recovertime).ToString();
                sysConfig1.Value = (string)NormalizeText(recoveryTimeTextBox.Text);
                syslist.Add(sysConfig1);

                SysConfig sysConfig2 = new SysConfig();
                sysConfig2.Name = ((int)ConfigType.recovertype).ToString();
                sysConfig2.Value = (string)GetStringById(6962);
                syslist.Add(sysConfig2);

                SysConfig sysConfig3 = new SysConfig();
                sysConfig3.Name = ((int)ConfigType.recoverstate).ToString();
                sysConfig3.Value = SolteTro.LR.PublicData.GetString(37081);
                syslist.Add(sysConfig3);

                SysConfig sysConfig = new SysConfig();
                sysConfig.Name = ((int)ConfigType.recoverstarttime).ToString();
                // The picker text gets a fixed suffix, and the load path turns the result back
                // into a date with Convert.ToDateTime.
                sysConfig.Value = this.recoveryDatePicker.Text + GetStringById(36122);
                syslist.Add(sysConfig);

                SysConfig sysConfig4 = new SysConfig();
                sysConfig4.Name = ((int)ConfigType.OpenShare).ToString();
                sysConfig4.Value = (this.otherOptionCheckBox.Checked == true ? "1" : "0");
                syslist.Add(sysConfig4);

                // Only the group currently selected in GroupTree has its mask refreshed from
                // BuildAccessMask. Entries for other groups keep the values read at load time.
                if (this.GroupTree.SelectedNode != null)
                {
                    // Keys carry a fixed prefix in front of the node name, so an existing key is
                    // overwritten rather than added twice. Dictionary.Add would throw on a
                    // duplicate.
                    if (TreeNodeKeyMap.ContainsKey(GetStringById(645242) + this.GroupTree.SelectedNode.Name))
                        TreeNodeKeyMap[GetStringById(645242) + this.GroupTree.SelectedNode.Name] = BuildAccessMask();
                    else
                        TreeNodeKeyMap.Add(GetStringById(645242) + this.GroupTree.SelectedNode.Name, BuildAccessMask());
                    
                }

                // Every per-group mask entry is sent as its own SysConfig, with the prefixed key
                // as its Name. The load path recognises these names by that prefix.
                foreach (KeyValuePair<string, string> item in TreeNodeKeyMap)
                {
                    SysConfig itemSysConfig = new SysConfig();
                    itemSysConfig.Name = item.Key;
                    itemSysConfig.Value = item.Value;
                    syslist.Add(itemSysConfig);
                }

                // The payload is the encoded config list and the encoded RecoveryUsers list,
                // joined by a separator string into a single post body.
                String jsonString = (string)EncodeEntity(syslist) + GetStringById(235590) + EncodeEntity(RecoveryUsers);

                // Switching pendingAction routes the worker to the POST branch and the completion
                // handler to the save-result branch.
                this.pendingAction = (string)GetStringById(179852);

                if (!this.loadWorker.IsBusy)
                {
                    this.loadWorker.RunWorkerAsync(jsonString);
                }


            }
            catch { }
        }

        /// <summary>
        /// Runs on the worker thread and branches on pendingAction. Exceptions in the try are
        /// logged, not rethrown, so they reach OnWorkerCompleted as a null Result rather than as
        /// Error.
        /// </summary>
        private void LoadConfigInBackground(object sender, DoWorkEventArgs e)
        {
            // The stream is declared outside the try so the finally block can close it on every
            // exit path.
            System.IO.StreamReader sr = null; string configResult = null; string recoveryResult = null;
            try
            {
                if (this.pendingAction.StartsWith((string)GetStringById(36770)))
                {
                    #region 获取查询座席

                    //先获取在线坐席
                    Zoos_Http.HttpHandler http = new Zoos_Http.HttpHandler();
                    SetPostMode(http, 2);
                    SetKeepAlive(http, true);
                    BackgroundWorker worker = sender as BackgroundWorker;

                    // Cancellation is checked before any request is made, and again after all
                    // three requests finish.
                    if (worker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }

                    AddPostParameter(http, GetStringById(36762), GetSnInfo(GetPublicDataInstance()));

                    // The operators request URL is assembled from the server URL, the config
                    // source, the site id and pendingAction itself, and the response stream is
                    // read further down.
                    sr = (System.IO.StreamReader)http.GetUrlStream(((SolteTro.LR.PublicData)GetPublicDataInstance()).serverurl + (string)GetStringById(180672) + (string)GetConfigSource() + (string)GetStringById(58742) + SolteTro.LR.PublicData.siteid + (string)GetStringById(58760) + this.pendingAction);

                    string url2 = Global.GetSysConfigUrl;
                    // Both GET URLs are formatted from the cached token, the site code and
                    // ConfigType.openfunction. The two JSON bodies are fetched in full before the
                    // operators response is checked for errors.
                    url2 = (string)FormatFourArgs(url2, GetCachedCrmToken(), GetSiteCode(), Models.ConfigType.openfunction);
                    configResult = (string)HttpGetText(url2, SolteTro.LR.PublicData.IsUseGlobalProxyValue);
                    string url3 = Global.RecoveryUserInfoUrl;
                    url3 = (string)FormatFourArgs(url3, GetCachedCrmToken(), GetSiteCode(), Models.ConfigType.openfunction);
                    recoveryResult = (string)HttpGetText(url3, SolteTro.LR.PublicData.IsUseGlobalProxyValue);

                    if (worker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // A transport error on the operators request ends the work with the handler's
                    // error text as the result.
                    if (HasError(http))
                    {
                        e.Result = GetErrorMessage(http);
                        return;
                    }

                    // A named response header decides success. Only an exact match with the
                    // expected value goes on to read the body.
                    string iRtn_Msg = (string)GetNamedValue(GetHeaders(http), GetStringById(14742));

                    if (iRtn_Msg != null && iRtn_Msg == (string)GetStringById(58774))
                    {

                        System.IO.MemoryStream ms = (System.IO.MemoryStream)ReadStreamContent(http, sr, false);

                        // A non-empty body yields a three-element array: the operators XML stream,
                        // the config JSON and the recovery-user JSON.
                        if (ms.Length > 0)
                        {
                            e.Result = new object[] { ms, configResult, recoveryResult };
                            return;
                        }
                        // An empty body yields a one-element array, which the completion handler
                        // rejects through its Length != 3 check.
                        e.Result = new object[] { GetStringById(180764) };
                    }
                    else
                    {
                        e.Result = iRtn_Msg;
                    }
                    #endregion
                }
                else if (this.pendingAction.StartsWith((string)GetStringById(179852)))
                {
                    // The argument is the JSON string built in OnSaveClick.
                    string postData = e.Argument.ToString();
                    string url = Global.RecoveryUserInfoUrl;
                    url = (string)FormatThreeArgs(url, GetCachedCrmToken(), GetSiteCode());
                    string response = (string)HttpPostText(url, postData, SolteTro.LR.PublicData.IsUseGlobalProxyValue);
                    // The response counts only if it is non-empty and its lowercase form does not
                    // contain the marker string. Otherwise the result stays null and the
                    // completion handler shows its generic message.
                    if (!string.IsNullOrEmpty(response) && !response.ToLower().Contains((string)GetStringById(8824)))
                    {
                        configResult = response;
                    }
                    e.Result = configResult;
                }
            }
            catch (Exception ex)
            {
                // Anything thrown in either branch is only logged, leaving e.Result null.
                LogDebug(GetStringById(647060) + ex.ToString());
            }
            finally
            {
                // Closes the operators stream whether the work succeeded, was cancelled, returned
                // early or threw.
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }


        /// <summary>
        /// Runs on the UI thread after either branch of the worker.
        /// </summary>
        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // These resets happen before any early return, so the status label is always hidden
            // and the checkbox re-enabled, even on cancel or error.
            this.statusLabel.Text = "";
            this.statusLabel.Visible = false;
            this.openRecoveryCheckBox.Enabled = true;
            try
            {
                if (e.Cancelled)
                {
                    return;
                }

                if (e.Error != null)
                {
                    ShowMessage(e.Error.Message);
                    return;
                }

                // Null covers exceptions caught in the worker and a save response that was
                // rejected.
                if (e.Result == null)
                {
                    ShowMessage(GetLocalData());
                    return;
                }

                // An exact match is used here, while the worker uses StartsWith, so both handlers
                // take the load branch only when pendingAction holds exactly the load value.
                if (this.pendingAction == (string)GetStringById(36770))
                {
                    Object[] result = (Object[])e.Result;
                    // Rejects the one-element "empty body" array from the worker.
                    if (result.Length != 3)
                    {
                        ShowMessage(GetLocalData());
                        return;
                    }

                    object ds = result[0];
                    string config = result[1].ToString(); string recovery = result[2].ToString();

                    System.IO.MemoryStream ms = (System.IO.MemoryStream)ds;

                    this.operatorsDS1.ReadXml(ms);
                    ms.Close();
                    // Marks the rows read from the XML as unchanged, so the CurrentRows view below
                    // returns them.
                    this.operatorsDS1.AcceptChanges();

                    // Both trees are cleared even when no operator rows come back, so stale agents
                    // never stay listed.
                    this.tvOList.Nodes.Clear();
                    this.GroupTree.Nodes.Clear();

                    if (this.operatorsDS1.Operators.Rows.Count > 0)
                    {
                        this.tvOList.BeginUpdate();
                        this.GroupTree.BeginUpdate();

                        // An empty filter selects all rows, sorted by the column named by the
                        // looked-up string.
                        DataRow[] drs = this.operatorsDS1.Operators.Select("", (string)GetStringById(179736), System.Data.DataViewRowState.CurrentRows);

                        if (drs != null && drs.Length > 0)
                        {
                            foreach (DataRow dr in drs)
                            {
                                TreeNode tn = new TreeNode();
                                tn.Name = dr[(string)GetStringById(29158)].ToString();
                                // Tests bit value 2 of the status column. A value of 3 gives 3 & 2
                                // = 2, so true. A value of 5 gives 5 & 2 = 0, so false.
                                bool isForceOut = ((Convert.ToInt64(dr[(string)GetStringById(179654)]) & 2L) == 0) ? false : true;
                                tn.SelectedImageIndex = isForceOut ? 0 : 1;
                                tn.ToolTipText = isForceOut ? (string)GetUserSession() : "";
                                tn.Tag = dr[(string)GetStringById(29158)].ToString();
                                tn.Text = dr[(string)GetStringById(29158)].ToString();

                                this.tvOList.Nodes.Add(tn);

                                // A TreeNode can belong to only one TreeView, so GroupTree gets a
                                // clone rather than the same node.
                                TreeNode tnew = (TreeNode)tn.Clone();

                                this.GroupTree.Nodes.Add(tnew);

                                // Only agents with that bit set are added to PdFcenOFmpI, with the
                                // same column value as both key and value.
                                if (isForceOut)
                                {
                                    PdFcenOFmpI.Add(dr[(string)GetStringById(29158)].ToString(), dr[(string)GetStringById(29158)].ToString());
                                }
                            }
                        }

                        this.tvOList.EndUpdate();
                        this.GroupTree.EndUpdate();
                    }

                    List<SysConfig> sl = new List<SysConfig>();
                    List<Models.RecoveryUserInfo> suf = new List<Models.RecoveryUserInfo>();
                    // Both JSON bodies are decoded into freshly created lists, so the null checks
                    // below only guard against the decoder itself.
                    DecodeEntity(sl, config);

                    DecodeEntity(suf, recovery);

                    // With no config entries, the recovery box is disabled and the method returns.
                    // TreeNodeKeyMap and RecoveryUsers then keep whatever they held before.
                    if ((sl == null || sl.Count == 0))
                    {
                        this.recoveryGroupBox.Enabled = false;

                        return;
                    }
                    // The map is rebuilt on each load. A duplicate prefixed name in the response
                    // would make Add throw, and the outer catch would log it, leaving the
                    // remaining settings unapplied.
                    TreeNodeKeyMap = new Dictionary<string, string>();
                    foreach (SysConfig item in sl)
                    {
                        // Prefixed names are handled before the switch because they are not
                        // numeric, and int.Parse would throw on them.
                        if (item.Name.Contains((string)GetStringById(645242)))
                        {
                            TreeNodeKeyMap.Add(item.Name, item.Value);
                            continue;
                        }

                        // Numeric names with no matching case are ignored. The recovery type and
                        // recovery state values are read but not shown in any control.
                        switch ((Models.ConfigType)int.Parse(item.Name))
                        {
                            case Models.ConfigType.openfunction:
                                // The group box is synced here as well, because setting Checked in
                                // code may not change state and so may not raise the change
                                // handler.
                                this.openRecoveryCheckBox.Checked = item.Value == 1.ToString();
                                this.recoveryGroupBox.Enabled = this.openRecoveryCheckBox.Checked;
                                break;
                            case Models.ConfigType.recoverstarttime:
                                this.recoveryDatePicker.Value = Convert.ToDateTime(item.Value);
                                break;
                            case Models.ConfigType.recovertime:
                                this.recoveryTimeTextBox.Text = item.Value;
                                break;
                            case Models.ConfigType.recovertype://恢复方式
                                break;
                            case Models.ConfigType.recoverstate://恢复后状态
                                break;
                            case Models.ConfigType.OpenShare:
                                this.otherOptionCheckBox.Checked = item.Value == 1.ToString();
                                break;
                        }
                    }

                    // Each recovery user is added to userGroupTree once by id and taken off the
                    // available-agent tree and out of PdFcenOFmpI.
                    if (suf != null && suf.Count > 0)
                    {
                        foreach (Models.RecoveryUserInfo recoveryUserInfo in suf)
                        {
                            // Nodes[key] returns null when no node has that key, so a repeated id
                            // in the response creates only one node.
                            if (this.userGroupTree.Nodes[(string)GetRecoveryUserId(recoveryUserInfo)] == null)
                            {
                                //不存在的新建
                                this.userGroupTree.Nodes.Add((string)GetRecoveryUserId(recoveryUserInfo), (string)GetGroupName(recoveryUserInfo));
                            }

                            this.tvOList.Nodes.Remove(this.tvOList.Nodes[(string)GetUserId(recoveryUserInfo)]);
                            PdFcenOFmpI.Remove((string)GetRecoveryUserId(recoveryUserInfo));
                        }

                        // Kept so OnSaveClick can send the same list back as the second half of
                        // its payload.
                        RecoveryUsers = suf;
                    }
                }
                else
                {
                    // In the save branch, e.Result is the raw server response string. It is
                    // matched exactly against known reply values, and any other reply leaves the
                    // dialog open without a message.
                    if (e.Result.ToString() == (string)GetStringById(180764))
                    {
                        ShowMessage(NextSequenceValue());
                    }
                    else if (e.Result.ToString() == (string)GetStringById(9148))
                    {
                        if (this.openRecoveryCheckBox.Checked == true)
                        {
                            // The text-box value is stored in currentUserName, and the formatted
                            // start time below is stored as well, both before the thread starts so
                            // that SendRecoveryRequest can read them.
                            currentUserName = this.recoveryTimeTextBox.Text;

                            recoveryStartValue = this.recoveryDatePicker.Value.ToString((string)GetStringById(197132)) + GetStringById(647110);
                            // A background thread does not keep the process alive, so the request
                            // may not finish if the application exits first.
                            Thread newThread = new Thread(new ThreadStart(SendRecoveryRequest));
                            newThread.IsBackground = true;
                            newThread.Start();
                        }
                        // These static settings are updated after every successful save, even when
                        // recovery is off. Only IsOpenRecovery follows the checkbox.
                        SyncCRMDataBaseManage.IsOpenAgentRecovery = true;
                        SyncCRMDataBaseManage.IsOpenServerRecovery = true;
                        SyncCRMDataBaseManage.PollingSyncDataBaseTime = 10;
                        SyncCRMDataBaseManage.IsOpenRecovery = this.openRecoveryCheckBox.Checked;

                        // Setting DialogResult tells a modal caller the save succeeded before the
                        // form closes.
                        this.DialogResult = DialogResult.OK;

                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while applying results, such as a cast, parse or date conversion error,
                // are logged only, and the form stays as it was partly filled.
                LogDebug(GetStringById(647134) + ex.ToString());
            }
        }
        #endregion


    }
}
