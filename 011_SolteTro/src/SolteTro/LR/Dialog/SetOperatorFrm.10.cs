/*
 * Handles the end of the operator dialog's background worker, whose result is either a newly
 * loaded operator list or the outcome of a save. A MemoryStream result is read as XML into
 * operatorsDS1. When a PublicData flag is on, per-operator SETTINGS values are fetched in batches
 * through SettingsManage.GetSettings. The list is then shown as a sorted tree in tvOList while the
 * shared MRR department and user lists in CustomMadeMethod are filled. A SAVED result starts
 * background cleanup of deleted operator names, commits the DataSet and saves MRR, MOL and MOG
 * site settings through SettingsManage.SaveSettings, updating CustomMadeMethod and
 * PublicData.LRSettings_cache when a save succeeds. Other string results show license, unusable,
 * no-change or error messages, and the progress display is reset both before the result is
 * examined and again in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using SolteTro.LR.CustomMade;
using System.Drawing;
using Newtonsoft.Json.Linq;
namespace SolteTro.LR.Dialog
{
    public partial class SetOperatorFrm : Form
    {
        /// <summary>
        /// OnOperatorSettingsCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOperatorSettingsCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The outer try exists only for its finally, which repeats the progress and status
            // reset so it also runs after the early returns for a cancelled run, a worker error or
            // a null result, and after any exception caught below.
            try
            {
                try
                {
                    // Clears the progress display and stops refreshTimer before any message can be
                    // shown; progressValue goes back to 0 so the next worker run starts counting
                    // from zero.
                    SetControlCaption(filterTextBox, GetCurrentSession());
                    SetProgressValue(progressBar, 100);
                    progressValue = 0d;
                    SetToolItemVisible(progressBar, false);
                    SetToolItemText(statusLabel, string.Empty);
                    SetTimerEnabled(refreshTimer, false);
                    // A cancelled run ends silently; only the UI reset here and in the finally
                    // takes place.
                    if (e.Cancelled)
                    {
                        return;
                    }
                    // An exception thrown inside the worker arrives here; its message is shown and
                    // nothing is loaded or saved.
                    if (e.Error != null)
                    {
                        ShowMessage(e.Error.Message);
                        return;
                    }
                    // A null result is treated as a failed account read and reported with the
                    // localized CL_GetAccountError text.
                    if (e.Result == null)
                    {
                        ShowMessage(PublicData.GetKeyStrValue("CL_GetAccountError"));
                        return;
                    }
                    // The result type picks the branch: an exact MemoryStream means a loaded
                    // operator list, while every other result is compared as text (DISABLE_UPDATE,
                    // UNKNOWN_LICENSE prefix, SAVED, NO_CHANGE), and anything unmatched is
                    // reported as an error.
                    if (e.Result.GetType() == typeof(MemoryStream))
                    {
                        MemoryStream stream = (MemoryStream)e.Result;
                        // The stream holds the operator DataSet serialized as XML; it is closed as
                        // soon as it has been read.
                        operatorsDS1.ReadXml(stream);
                        stream.Close();
                        // Rows read by ReadXml are in the Added state; accepting them marks them
                        // Unchanged so later GetChanges calls report only edits made in this
                        // dialog.
                        operatorsDS1.AcceptChanges();
                        // Per-operator settings are fetched only when this PublicData flag is on;
                        // otherwise the tree is built from the XML data alone.
                        if (PublicData.IsOpenForbiddenLoginTimeFunc)
                        {
                            // Maps a group number to that group's keys; each inner dictionary maps
                            // the bracketed upper-case key to the operator name exactly as stored
                            // in NAME.
                            Dictionary<int, Dictionary<string, string>> keyGroups = null;
                            try
                            {
                                try
                                {
                                    // With no rows keyGroups stays null and the batch request
                                    // below is skipped.
                                    if (GetDataCollectionCount(GetTableRows(GetOperatorsTable(operatorsDS1))) > 0)
                                    {
                                        keyGroups = new Dictionary<int, Dictionary<string, string>>();
                                        int groupIndex = 0;
                                        // The row count is re-read through the helpers on every
                                        // pass; the table is not modified inside this loop, so the
                                        // bound stays fixed.
                                        for (int rowIndex = 0; rowIndex < GetDataCollectionCount(GetTableRows(GetOperatorsTable(operatorsDS1))); rowIndex++)
                                        {
                                            try
                                            {
                                                // Rows with an empty NAME are skipped, and a failure
                                                // on one row is logged without stopping the rest.
                                                string operatorName = (string)CheckStringValue(ReadRowField(((DataRowCollection)GetTableRows(GetOperatorsTable(operatorsDS1)))[rowIndex], "NAME"));
                                                if (IsTextEmpty(operatorName))
                                                {
                                                    continue;
                                                }
                                                // A setting key is the upper-cased name in square
                                                // brackets, e.g. NAME op1 gives [OP1]; the same key
                                                // maps returned properties back to their owner.
                                                string settingKey = (string)FormatText("[{0}]", operatorName.ToUpper());
                                                if (IsTextEmpty(settingKey))
                                                {
                                                    continue;
                                                }
                                                // A new group starts whenever rowIndex is a multiple
                                                // of 500, so rows 0 to 499 go to group 1 and rows
                                                // 500 to 999 to group 2. The empty-name check runs
                                                // first, so a skipped row at such an index delays
                                                // the switch until the next multiple.
                                                if (rowIndex % 500 == 0)
                                                {
                                                    groupIndex++;
                                                }
                                                Dictionary<string, string> groupKeys;
                                                // The first key of a group creates that group's
                                                // dictionary. A duplicate key in the same group,
                                                // such as two names that differ only in case, keeps
                                                // the first name and ignores the rest.
                                                if (!keyGroups.ContainsKey(groupIndex))
                                                {
                                                    groupKeys = new Dictionary<string, string>();
                                                    groupKeys.Add(settingKey, operatorName);
                                                    keyGroups.Add(groupIndex, groupKeys);
                                                }
                                                else
                                                {
                                                    // A null entry is replaced by a new dictionary
                                                    // rather than written into.
                                                    groupKeys = keyGroups[groupIndex];
                                                    if (groupKeys == null)
                                                    {
                                                        groupKeys = new Dictionary<string, string>();
                                                        groupKeys.Add(settingKey, operatorName);
                                                        keyGroups[groupIndex] = groupKeys;
                                                    }
                                                    else if (!groupKeys.ContainsKey(settingKey))
                                                    {
                                                        groupKeys.Add(settingKey, operatorName);
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // A bad row loses only its own setting key; grouping
                                                // continues with the next row.
                                                LogDebugText(JoinTexts("Build setting keys failed:", ex.ToString()));
                                            }
                                        }
                                    }
                                    // The batch request runs only when at least one group with
                                    // keys was built.
                                    if (keyGroups != null && keyGroups.Count > 0 && keyGroups.Values != null && keyGroups.Values.Count > 0)
                                    {
                                        // One SettingsManage instance and one key list serve all
                                        // groups. The list is cleared at the start of each group,
                                        // so each GetSettings call carries only that group's keys.
                                        SettingsManage settingManage = new SettingsManage();
                                        List<string> keyList = new List<string>();
                                        foreach (Dictionary<string, string> keyGroup in keyGroups.Values)
                                        {
                                            try
                                            {
                                                keyList.Clear();
                                                if (keyGroup != null && keyGroup.Count > 0)
                                                {
                                                    foreach (KeyValuePair<string, string> pair in keyGroup)
                                                    {
                                                        // Empty keys are never sent in the request.
                                                        if (!IsTextEmpty(pair.Key))
                                                        {
                                                            keyList.Add(pair.Key);
                                                        }
                                                    }
                                                }
                                                if (keyList != null && GetStringListCount(keyList) > 0)
                                                {
                                                    // One request per group of normally up to 500
                                                    // operator keys. The reply is a JObject with a
                                                    // status field and, on success, a value field
                                                    // holding JSON text.
                                                    JObject settings = settingManage.GetSettings(keyList);
                                                    // Any other status or a missing reply silently
                                                    // leaves the group's SETTINGS columns untouched.
                                                    if (settings != null && (string)CheckStringValue(settings["status"]) == "success")
                                                    {
                                                        string settingText = (string)CheckStringValue(settings["value"]);
                                                        if (!IsTextEmpty(settingText))
                                                        {
                                                            // The value text is itself a JSON object whose
                                                            // property names are setting keys and whose values
                                                            // are the settings to store.
                                                            JObject settingValues = JObject.Parse(settingText);
                                                            if (settingValues != null && settingValues.Count > 0)
                                                            {
                                                                IEnumerable<JProperty> properties = settingValues.Properties();
                                                                if (properties != null)
                                                                {
                                                                    foreach (JProperty property in properties)
                                                                    {
                                                                        string settingOwner = string.Empty;
                                                                        try
                                                                        {
                                                                            // A returned key that was requested maps back to the
                                                                            // exact stored operator name. An unrequested key
                                                                            // falls back to its own text with brackets and
                                                                            // surrounding spaces removed, so [OP1] becomes OP1.
                                                                            if (keyGroup.ContainsKey(property.Name))
                                                                            {
                                                                                settingOwner = keyGroup[property.Name];
                                                                            }
                                                                            else
                                                                            {
                                                                                settingOwner = property.Name.TrimStart("[".ToCharArray()).TrimEnd("]".ToCharArray()).Trim();
                                                                            }
                                                                            if (!IsTextEmpty(settingOwner))
                                                                            {
                                                                                // The row is looked up by owner name; when no
                                                                                // operator matches, the returned setting is dropped.
                                                                                DataRow operatorRow = (DataRow)FindOperatorByName(GetOperatorsTable(operatorsDS1), settingOwner);
                                                                                if (operatorRow != null)
                                                                                {
                                                                                    // Stores the property value, passed through
                                                                                    // CheckStringValue, in the row's SETTINGS column.
                                                                                    SetRowField(operatorRow, "SETTINGS", CheckStringValue(property.Value));
                                                                                }
                                                                            }
                                                                        }
                                                                        catch (Exception ex)
                                                                        {
                                                                            // A failure on one property is logged with the
                                                                            // owner's name, and the remaining properties are
                                                                            // still processed.
                                                                            LogDebugText(string.Concat("Load setting of ", settingOwner, " failed:", ex.ToString()));
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // A failed request or an unparsable value for one
                                                // group is logged, and the next group is still
                                                // tried.
                                                LogDebugText(JoinTexts("Read settings failed:", ex.ToString()));
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any other failure while grouping ends the settings load but
                                    // still lets the tree be built below.
                                    LogDebugText(JoinTexts("Load operator settings failed:", ex.ToString()));
                                }
                            }
                            finally
                            {
                                try
                                {
                                    // Runs whether or not the settings loaded, so SETTINGS values
                                    // written above are committed and do not appear as pending
                                    // changes. The group maps are released afterwards, and any
                                    // error here is ignored.
                                    operatorsDS1.AcceptChanges();
                                    if (keyGroups != null)
                                    {
                                        keyGroups.Clear();
                                        keyGroups = null;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        // The tree is cleared even when the table is empty, so an empty result
                        // leaves an empty list.
                        ClearTreeNodes(GetTreeNodes(tvOList));
                        if (GetDataCollectionCount(GetTableRows(GetOperatorsTable(operatorsDS1))) > 0)
                        {
                            BeginTreeUpdate(tvOList);
                            // Rows come from the current, non-deleted row versions sorted by NAME,
                            // which gives the tree its order.
                            DataRow[] operatorRows = (DataRow[])SelectDataRows(GetOperatorsTable(operatorsDS1), "", "NAME", DataViewRowState.CurrentRows);
                            if (operatorRows != null && operatorRows.Length > 0)
                            {
                                foreach (DataRow operatorRow in operatorRows)
                                {
                                    TreeNode node = new TreeNode();
                                    SetTreeNodeName(node, ReadRowField(operatorRow, "NAME").ToString());
                                    // Bit value 2 of STATUS marks a locked operator. STATUS 3
                                    // gives 3 & 2 = 2, so the node uses image 0 and a tooltip;
                                    // STATUS 1 gives 0, so the node uses image 1 and no tooltip.
                                    bool locked = (ParseLongValue(ReadRowField(operatorRow, "STATUS")) & 2L) != 0L;
                                    SetTreeNodeImageIndex(node, locked ? 0 : 1);
                                    SetTreeNodeImageIndex2(node, locked ? 0 : 1);
                                    SetTreeNodeToolTip(node, locked ? GetCurrentSession2() : "");
                                    // Tag, Name and Text all carry the operator name; the MRR step
                                    // below reads the name back from the node text.
                                    SetTreeNodeTag(node, ReadRowField(operatorRow, "NAME").ToString());
                                    SetTreeNodeText(node, ReadRowField(operatorRow, "NAME").ToString());
                                    AddTreeNode(GetTreeNodes(tvOList), node);
                                    try
                                    {
                                        // MRR data is built only for this site type, and a failure
                                        // for one node is logged without stopping the tree fill.
                                        if (IsMrrSiteIdValid())
                                        {
                                            // The shared department list is filled only while it
                                            // is empty. It is filled from the server-kind rows
                                            // whose KIND equals the filter combo box's selected
                                            // value, then reused for later nodes and later loads.
                                            if (SolteTro.LR.CustomMade.CustomMadeMethod.mrrDepartmentList.Count == 0)
                                            {
                                                // The filter is built as KIND = '<selected value>',
                                                // so the selected value is placed directly inside
                                                // the quoted literal.
                                                DataRow[] departments = (DataRow[])SelectDataRows(GetServerKind(operatorsDS1), JoinThreeParts("KIND = '", GetSelectedValue(filterComboBox), "'"), "", DataViewRowState.CurrentRows);
                                                if (departments != null && departments.Length > 0)
                                                {
                                                    foreach (DataRow dep in departments)
                                                    {
                                                        CustomMadeMethod.MrrDepartment department = new CustomMadeMethod.MrrDepartment();
                                                        SetMrrDepartmentId(department, ReadRowField(dep, "DEPARTMENT_ID").ToString());
                                                        SetMrrDepartmentName(department, ReadRowField(dep, "NAME").ToString());
                                                        SolteTro.LR.CustomMade.CustomMadeMethod.mrrDepartmentList.Add(department);
                                                    }
                                                }
                                            }
                                            // A model is appended only while the shared mrrList
                                            // has fewer entries than the operator table has rows.
                                            // Reloading with a list that is already full therefore
                                            // adds no duplicates.
                                            if (SolteTro.LR.CustomMade.CustomMadeMethod.mrrList.Count < GetDataCollectionCount(GetTableRows(GetOperatorsTable(operatorsDS1))))
                                            {
                                                SolteTro.LR.CustomMade.CustomMadeMethod.MrrSettingsModel model = new CustomMadeMethod.MrrSettingsModel();
                                                SetMrrUserName(model, GetTreeNodeText(node));
                                                // When the name is not found, the model is still
                                                // added, with departmentIdList left unset.
                                                DataRow users = (DataRow)FindOperatorByName(GetOperatorsTable(operatorsDS1), GetTreeNodeText(node));
                                                if (users != null)
                                                {
                                                    // DOMAIN is read from the row being added to the
                                                    // tree; the looked-up row only gates whether
                                                    // departments are assigned.
                                                    string domain = ReadRowField(operatorRow, "DOMAIN").ToString();
                                                    model.departmentIdList = new List<CustomMadeMethod.MrrDepartment>();
                                                    foreach (CustomMadeMethod.MrrDepartment dlist in SolteTro.LR.CustomMade.CustomMadeMethod.mrrDepartmentList)
                                                    {
                                                        // A department belongs to the user when ',' +
                                                        // departmentId + ',' is found in the DOMAIN text.
                                                        // When DOMAIN is a comma-wrapped list such as ,3,37,
                                                        // the surrounding commas let id 3 and id 37 match
                                                        // separately without 3 matching inside 37.
                                                        if (FindTextIndex(domain, JoinThreeTexts(",", dlist.departmentId, ",")) != -1)
                                                        {
                                                            model.departmentIdList.Add(dlist);
                                                        }
                                                    }
                                                }
                                                SolteTro.LR.CustomMade.CustomMadeMethod.mrrList.Add(model);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        LogDebugText(JoinTexts("Set_EXP_MRR:", ex.ToString()));
                                    }
                                }
                            }
                            // After the bulk insert, the first node is selected and painted with
                            // the system highlight colours directly.
                            EndTreeUpdate(tvOList);
                            if (GetTreeNodeCount(GetTreeNodes(tvOList)) > 0)
                            {
                                SetSelectedTreeNode(tvOList, GetTreeNodeAt(GetTreeNodes(tvOList), 0));
                                if (GetSelectedTreeNode(tvOList) != null)
                                {
                                    SetTreeNodeForeColor(GetSelectedTreeNode(tvOList), SystemColors.HighlightText);
                                    SetTreeNodeBackColor(GetSelectedTreeNode(tvOList), GetHighlightColor());
                                }
                            }
                        }
                        // The editing controls are enabled only on this path, after a successful
                        // load.
                        SetControlEnabled(saveButton, true);
                        SetControlEnabled(closeButton, true);
                        SetControlEnabled(buttonPanel, true);
                        SetControlEnabled(mainTabControl, true);
                    }
                    else if (e.Result.ToString() == "DISABLE_UPDATE")
                    {
                        // DISABLE_UPDATE is reported with the localized CG_unusable text.
                        ShowMessage(PublicData.GetKeyStrValue("CG_unusable"));
                    }
                    else if (StartsWithText(e.Result.ToString(), "UNKNOWN_LICENSE"))
                    {
                        // The result is split on '|'. For example UNKNOWN_LICENSE|a|b gives three
                        // parts, and a and b fill the two placeholders of CG_unknownLicense; a
                        // result with fewer than three parts shows nothing.
                        string[] licenseParts = e.Result.ToString().Split(new char[] { '|' });
                        if (licenseParts.Length > 2)
                        {
                            ShowMessage(string.Format(PublicData.GetKeyStrValue("CG_unknownLicense"), new string[] { licenseParts[1].Trim(), licenseParts[2].Trim() }));
                        }
                    }
                    else if (e.Result.ToString() == "SAVED")
                    {
                        // Deleted rows must be collected before the AcceptChanges call below,
                        // which removes them from the table.
                        DataTable disDatatable = ((DataTable)GetOperatorsTable(operatorsDS1)).GetChanges(DataRowState.Deleted);
                        if (disDatatable != null && GetDataCollectionCount(GetTableRows(disDatatable)) > 0)
                        {
                            List<string> list = new List<string>();
                            string deletedName = string.Empty;
                            foreach (DataRow dr in disDatatable.Rows)
                            {
                                // A deleted row has no current version, so its name is read from
                                // the Original version; each name is kept once in the list.
                                deletedName = dr["NAME", DataRowVersion.Original].ToString();
                                if (!list.Contains(deletedName))
                                {
                                    list.Add(deletedName);
                                }
                            }
                            if (GetStringListCount(list) > 0)
                            {
                                // The deleted names are passed to DeleteBindNamesInBackground on a
                                // background thread, so this handler does not wait for it. Being a
                                // background thread, it does not keep the process alive.
                                System.Threading.Thread newThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(DeleteBindNamesInBackground))
                                {
                                    IsBackground = true
                                };
                                newThread.Start(list);
                            }
                        }
                        // Commits the saved edits, so the table's current rows, now without
                        // deletions, are the source for the site settings below.
                        operatorsDS1.AcceptChanges();
                        try
                        {
                            // MRR settings are rebuilt from every current operator row. Any error
                            // is logged, and the MOL and MOG steps still run.
                            if (IsMrrAndOperatorSite())
                            {
                                try
                                {
                                    // New models are gathered here, so the shared mrrList is left
                                    // as it was unless the save succeeds.
                                    List<CustomMadeMethod.MrrSettingsModel> mrrSettings = new List<CustomMadeMethod.MrrSettingsModel>();
                                    DataRow[] operatorRows = (DataRow[])SelectDataRows(GetOperatorsTable(operatorsDS1), "", "NAME", DataViewRowState.CurrentRows);
                                    if (operatorRows != null && operatorRows.Length > 0)
                                    {
                                        foreach (DataRow operatorRow in operatorRows)
                                        {
                                            string userName = ReadRowField(operatorRow, "NAME").ToString();
                                            string domain = ReadRowField(operatorRow, "DOMAIN").ToString();
                                            // The shared department list is replaced with an empty
                                            // one for every operator row. The Count check below
                                            // therefore always passes, and departments are re-read
                                            // from the server-kind table for each row, filtered by
                                            // the combo box's KIND.
                                            SolteTro.LR.CustomMade.CustomMadeMethod.mrrDepartmentList = new List<CustomMadeMethod.MrrDepartment>();
                                            if (SolteTro.LR.CustomMade.CustomMadeMethod.mrrDepartmentList.Count == 0)
                                            {
                                                DataRow[] departments = (DataRow[])SelectDataRows(GetServerKind(operatorsDS1), JoinThreeParts("KIND = '", GetSelectedValue(filterComboBox), "'"), "", DataViewRowState.CurrentRows);
                                                if (departments != null && departments.Length > 0)
                                                {
                                                    foreach (DataRow dep in departments)
                                                    {
                                                        CustomMadeMethod.MrrDepartment department = new CustomMadeMethod.MrrDepartment();
                                                        SetMrrDepartmentId(department, ReadRowField(dep, "DEPARTMENT_ID").ToString());
                                                        SetMrrDepartmentName(department, ReadRowField(dep, "NAME").ToString());
                                                        SolteTro.LR.CustomMade.CustomMadeMethod.mrrDepartmentList.Add(department);
                                                    }
                                                }
                                            }
                                            // An mrrList entry with the same user name is reused,
                                            // so its other fields carry over; otherwise a fresh
                                            // model is used. In both cases departmentIdList is
                                            // rebuilt from DOMAIN.
                                            CustomMadeMethod.MrrSettingsModel model = new CustomMadeMethod.MrrSettingsModel();
                                            foreach (CustomMadeMethod.MrrSettingsModel existing in SolteTro.LR.CustomMade.CustomMadeMethod.mrrList)
                                            {
                                                if ((string)GetMrrUserName(existing) == userName)
                                                {
                                                    model = existing;
                                                    break;
                                                }
                                            }
                                            model.departmentIdList = new List<CustomMadeMethod.MrrDepartment>();
                                            foreach (CustomMadeMethod.MrrDepartment dlist in SolteTro.LR.CustomMade.CustomMadeMethod.mrrDepartmentList)
                                            {
                                                if (FindTextIndex(domain, JoinThreeTexts(",", dlist.departmentId, ",")) != -1)
                                                {
                                                    model.departmentIdList.Add(dlist);
                                                }
                                            }
                                            mrrSettings.Add(model);
                                        }
                                    }
                                    JObject jobj = new JObject();
                                    // The whole list is serialized once, and the same text is both
                                    // saved and cached.
                                    string s = JToken.FromObject(mrrSettings).ToString();
                                    // The first enabled feature in this order picks the single
                                    // key: CHANGE_TOPIC, WAIT_DATA, CONSTANT_TOPIC, AREA_JUG,
                                    // TAG_SETTING, INSPECTION_MASTER. If none is on, an empty
                                    // object is sent to SaveSettings.
                                    if (PublicData.IsOpenChangeTopic)
                                    {
                                        jobj.Add("[CHANGE_TOPIC]", JToken.FromObject(s.Trim(" ".ToCharArray())));
                                    }
                                    else if (PublicData.IsOpenWaitDataFunc)
                                    {
                                        jobj.Add("[WAIT_DATA]", JToken.FromObject(s.Trim(" ".ToCharArray())));
                                    }
                                    else if (IsMrgSite())
                                    {
                                        jobj.Add("[CONSTANT_TOPIC]", JToken.FromObject(s.Trim(" ".ToCharArray())));
                                    }
                                    else if (PublicData.IsOpenOkNgSaveFunc)
                                    {
                                        jobj.Add("[AREA_JUG]", JToken.FromObject(s.Trim(" ".ToCharArray())));
                                    }
                                    else if (PublicData.IsOpenMarkedFunc)
                                    {
                                        jobj.Add("[TAG_SETTING]", JToken.FromObject(s.Trim(" ".ToCharArray())));
                                    }
                                    else if (PublicData.IsOpenCheckMasterFunc)
                                    {
                                        jobj.Add("[INSPECTION_MASTER]", JToken.FromObject(s.Trim(" ".ToCharArray())));
                                    }
                                    JObject objReturn = null;
                                    SettingsManage settingManage = new SettingsManage();
                                    objReturn = (JObject)settingManage.SaveSettings(jobj);
                                    // On success the shared mrrList is replaced by the new list
                                    // and the serialized text is cached under 10004. On failure
                                    // the shared state is unchanged and the reply text is logged.
                                    if (objReturn != null && objReturn["status"].ToString() == "success")
                                    {
                                        SolteTro.LR.CustomMade.CustomMadeMethod.mrrList = new List<CustomMadeMethod.MrrSettingsModel>();
                                        SolteTro.LR.CustomMade.CustomMadeMethod.mrrList = mrrSettings;
                                        PublicData.LRSettings_cache.Add(10004, s);
                                    }
                                    else
                                    {
                                        LogDebugText("Save MRR settings failed:" + ((objReturn != null) ? objReturn.ToString() : ""));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogDebugText(JoinTexts("MRR settings error:", ex.ToString()));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogDebugText(JoinTexts("Set_EXP_MRR:", ex.ToString()));
                        }
                        try
                        {
                            // MOL settings are built only for this site type, and only when the k2
                            // purview level is non-zero.
                            if (IsMolSite())
                            {
                                try
                                {
                                    if (GetPurviewLevel(SetOperatorFrm.operatorkind.k2) != 0L)
                                    {
                                        // A new model is built and saved; the shared
                                        // molSettingModel is replaced only after a successful
                                        // save.
                                        SolteTro.LR.CustomMade.CustomMadeMethod.MolSettingsModel molsettingmodel = new CustomMadeMethod.MolSettingsModel();

                                        molsettingmodel.molDepartmentDomainList = new List<CustomMadeMethod.MolDomainOfDepartment>();
                                        molsettingmodel.molAllUserDomainList = new List<CustomMadeMethod.MolDomainListOfUser>();
                                        DataRow[] operatorRows = (DataRow[])SelectDataRows(GetOperatorsTable(operatorsDS1), "", "NAME", DataViewRowState.CurrentRows);
                                        if (operatorRows != null && operatorRows.Length > 0)
                                        {
                                            foreach (DataRow operatorRow in operatorRows)
                                            {
                                                string userName = ReadRowField(operatorRow, "NAME").ToString();
                                                List<CustomMadeMethod.MolDepartment> departmentList = new List<CustomMadeMethod.MolDepartment>();
                                                // The department-domain list is filled only while
                                                // handling the first operator. For each department
                                                // of the selected KIND, an entry in the shared
                                                // molDomainOfDepartmentList with the same id and
                                                // name is reused so its domains are kept; otherwise
                                                // a new entry with an empty domainList is added.
                                                if (molsettingmodel.molDepartmentDomainList.Count == 0)
                                                {
                                                    DataRow[] departements = (DataRow[])SelectDataRows(GetServerKind(operatorsDS1), JoinThreeParts("KIND = '", GetSelectedValue(filterComboBox), "'"), "", DataViewRowState.CurrentRows);
                                                    if (departements != null && departements.Length > 0)
                                                    {
                                                        foreach (DataRow dep in departements)
                                                        {
                                                            bool bfind = false;
                                                            CustomMadeMethod.MolDepartment molDepartment = new CustomMadeMethod.MolDepartment();
                                                            SetMolDepartmentId(molDepartment, ReadRowField(dep, "DEPARTMENT_ID").ToString());
                                                            SetMolDepartmentName(molDepartment, ReadRowField(dep, "NAME").ToString());
                                                            departmentList.Add(molDepartment);
                                                            foreach (CustomMadeMethod.MolDomainOfDepartment dlist in SolteTro.LR.CustomMade.CustomMadeMethod.molDomainOfDepartmentList)
                                                            {
                                                                CustomMadeMethod.MolDepartment known = (CustomMadeMethod.MolDepartment)GetMolDomainDepartment(dlist);
                                                                if (known.departmentID == ReadRowField(dep, "DEPARTMENT_ID").ToString()
                                                                    && (string)GetMolDepartmentName(GetMolDomainDepartment(dlist)) == ReadRowField(dep, "NAME").ToString())
                                                                {
                                                                    molsettingmodel.molDepartmentDomainList.Add(dlist);
                                                                    bfind = true;
                                                                    break;
                                                                }
                                                            }
                                                            if (!bfind)
                                                            {
                                                                CustomMadeMethod.MolDomainOfDepartment domainOfDepartment = new CustomMadeMethod.MolDomainOfDepartment();
                                                                SetMolDomainDepartment(domainOfDepartment, molDepartment);
                                                                domainOfDepartment.domainList = new List<string>();
                                                                molsettingmodel.molDepartmentDomainList.Add(domainOfDepartment);
                                                            }

                                                        }
                                                    }
                                                }
                                                // Each user's entry is taken from the current shared
                                                // model when one with the same name exists, which
                                                // keeps its domainList; otherwise a new entry
                                                // holding just the name is used.
                                                CustomMadeMethod.MolDomainListOfUser molDomainListOfUser = new CustomMadeMethod.MolDomainListOfUser();
                                                SetMolUserName(molDomainListOfUser, userName);
                                                foreach (CustomMadeMethod.MolDomainListOfUser list in SolteTro.LR.CustomMade.CustomMadeMethod.molSettingModel.molAllUserDomainList)
                                                {
                                                    if ((string)GetMolUserName(list) == userName)
                                                    {
                                                        molDomainListOfUser = list;
                                                        break;
                                                    }
                                                }

                                                // The user's departments are recomputed from the
                                                // shared molDomainOfDepartmentList, using the same
                                                // comma-wrapped id search in DOMAIN as the MRR step.
                                                DataRow users = (DataRow)FindOperatorByName(GetOperatorsTable(operatorsDS1), ReadRowField(operatorRow, "NAME").ToString());
                                                if (users != null)
                                                {
                                                    string domain2 = ReadRowField(operatorRow, "DOMAIN").ToString();
                                                    molDomainListOfUser.departmentList = new List<CustomMadeMethod.MolDepartment>();
                                                    foreach (CustomMadeMethod.MolDomainOfDepartment dlist in SolteTro.LR.CustomMade.CustomMadeMethod.molDomainOfDepartmentList)
                                                    {
                                                        if (FindTextIndex(domain2, JoinThreeTexts(",", ((CustomMadeMethod.MolDepartment)GetMolDomainDepartment(dlist)).departmentID, ",")) != -1)
                                                        {
                                                            molDomainListOfUser.departmentList.Add((CustomMadeMethod.MolDepartment)GetMolDomainDepartment(dlist));
                                                        }
                                                    }

                                                }
                                                molsettingmodel.molAllUserDomainList.Add(molDomainListOfUser);

                                            }
                                        }

                                        JObject jobj = new JObject();
                                        // The model is serialized once. Each of the five site
                                        // checks that holds adds the same text under its own key,
                                        // so several keys can carry identical content, and none
                                        // holding sends an empty object.
                                        string s = JToken.FromObject(molsettingmodel).ToString();
                                        if (IsOnlyMolSite())
                                        {
                                            jobj.Add("[MOL_SETTING_1]", JToken.FromObject(s.Trim(" ".ToCharArray())));
                                        }
                                        if (IsSecondMolSite())
                                        {
                                            jobj.Add("[MOL_SETTING_2]", JToken.FromObject(s.Trim(" ".ToCharArray())));
                                        }
                                        if (IsThirdMolSite())
                                        {
                                            jobj.Add("[MOL_SETTING_3]", JToken.FromObject(s.Trim(" ".ToCharArray())));
                                        }
                                        if (IsFourthMolSite())
                                        {
                                            jobj.Add("[MOL_SETTING_4]", JToken.FromObject(s.Trim(" ".ToCharArray())));
                                        }
                                        if (IsNauSiteIdValid())
                                        {
                                            jobj.Add("[MOL_SETTING_5]", JToken.FromObject(s.Trim(" ".ToCharArray())));
                                        }
                                        JObject objReturn = null;
                                        SettingsManage settingManage = new SettingsManage();
                                        objReturn = (JObject)settingManage.SaveSettings(jobj);
                                        // On success the new model becomes the shared one, the
                                        // domain lists are reset, every user's non-null domains
                                        // are appended to molAllDomainList, and the text is cached
                                        // under 10006.
                                        if (objReturn != null && objReturn["status"].ToString() == "success")
                                        {
                                            SolteTro.LR.CustomMade.CustomMadeMethod.molSettingModel = new CustomMadeMethod.MolSettingsModel();
                                            SolteTro.LR.CustomMade.CustomMadeMethod.molSettingModel = molsettingmodel;

                                            // With department entries present ResetAllDomainList
                                            // runs; otherwise only the current login user's domain
                                            // list is emptied.
                                            if (SolteTro.LR.CustomMade.CustomMadeMethod.molDomainOfDepartmentList.Count > 0)
                                            {
                                                CustomMadeMethod.ResetAllDomainList();
                                            }
                                            else
                                            {
                                                SolteTro.LR.CustomMade.CustomMadeMethod.molCurrentLoginDomainListOfUser.domainList = new List<string>();
                                            }
                                            foreach (CustomMadeMethod.MolDomainListOfUser list in molsettingmodel.molAllUserDomainList)
                                            {
                                                if (list.domainList != null)
                                                {
                                                    SolteTro.LR.CustomMade.CustomMadeMethod.molAllDomainList.AddRange(list.domainList);
                                                }
                                            }
                                            PublicData.LRSettings_cache.Add(10006, s);
                                        }
                                        else
                                        {
                                            LogDebugText("Save MOL settings failed:" + ((objReturn != null) ? objReturn.ToString() : ""));
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogDebugText(JoinTexts("MOMol:", ex.ToString()));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogDebugText(JoinTexts("MOL settings error:", ex.ToString()));
                        }

                        try
                        {
                            // MOG settings are built for this site type. The shared user list is
                            // replaced before saving, so it holds the new data even if the save
                            // fails.
                            if (IsMogSite())
                            {
                                SolteTro.LR.CustomMade.CustomMadeMethod.mogAllUsersDepartmentAndDomainList = new List<CustomMadeMethod.MogDomainListOfUser>();
                                DataRow[] operatorRows = (DataRow[])SelectDataRows(GetOperatorsTable(operatorsDS1), "", "NAME", DataViewRowState.CurrentRows);
                                if (operatorRows != null && operatorRows.Length > 0)
                                {
                                    foreach (DataRow operatorRow in operatorRows)
                                    {
                                        List<CustomMadeMethod.MogDepartment> departmentList = new List<CustomMadeMethod.MogDepartment>();


                                        // Departments of the selected KIND are re-read for each
                                        // operator row and used only to filter that operator's
                                        // DOMAIN.
                                        DataRow[] departements = (DataRow[])SelectDataRows(GetServerKind(operatorsDS1), JoinThreeParts("KIND = '", GetSelectedValue(filterComboBox), "'"), "", DataViewRowState.CurrentRows);
                                        if (departements != null && departements.Length > 0)
                                        {
                                            foreach (DataRow dep in departements)
                                            {
                                                CustomMadeMethod.MogDepartment molDepartment = new CustomMadeMethod.MogDepartment();
                                                SetMogDepartmentId(molDepartment, ReadRowField(dep, "DEPARTMENT_ID").ToString());
                                                SetMogDepartmentName(molDepartment, ReadRowField(dep, "NAME").ToString());
                                                departmentList.Add(molDepartment);
                                            }
                                        }


                                        CustomMadeMethod.MogDomainListOfUser molDomainListOfUser = new CustomMadeMethod.MogDomainListOfUser();
                                        // userID holds the operator name from the NAME column.
                                        molDomainListOfUser.userID = ReadRowField(operatorRow, "NAME").ToString();
                                        DataRow users = (DataRow)FindOperatorByName(GetOperatorsTable(operatorsDS1), ReadRowField(operatorRow, "NAME").ToString());
                                        if (users != null)
                                        {
                                            string domain2 = ReadRowField(operatorRow, "DOMAIN").ToString();
                                            molDomainListOfUser.departmentList = new List<CustomMadeMethod.MogDepartment>();
                                            // The same comma-wrapped id search decides which of
                                            // this row's departments the user gets.
                                            foreach (CustomMadeMethod.MogDepartment dlist in departmentList)
                                            {
                                                if (FindTextIndex(domain2, JoinThreeTexts(",", dlist.departmentID, ",")) != -1)
                                                {
                                                    molDomainListOfUser.departmentList.Add(dlist);
                                                }
                                            }
                                        }

                                        SolteTro.LR.CustomMade.CustomMadeMethod.mogAllUsersDepartmentAndDomainList.Add(molDomainListOfUser);
                                    }
                                }
                                // The shared model receives the new user list and the shared
                                // department-domain list as it stands, and that shared object is
                                // what is serialized and saved.
                                SolteTro.LR.CustomMade.CustomMadeMethod.mogSettingModel.mogAllUserDomainList = SolteTro.LR.CustomMade.CustomMadeMethod.mogAllUsersDepartmentAndDomainList;
                                SolteTro.LR.CustomMade.CustomMadeMethod.mogSettingModel.mogDepartmentDomainList = SolteTro.LR.CustomMade.CustomMadeMethod.mogDomainOfDepartmentList;

                                CustomMadeMethod.MogSettingModel mogsettingmodelToSave = SolteTro.LR.CustomMade.CustomMadeMethod.mogSettingModel;
                                JObject jobj = new JObject();
                                string s = JToken.FromObject(mogsettingmodelToSave).ToString();
                                jobj.Add("[MOG_SETTING]", JToken.FromObject(s.Trim(" ".ToCharArray())));
                                JObject objReturn = null;
                                SettingsManage settingManage = new SettingsManage();
                                objReturn = (JObject)settingManage.SaveSettings(jobj);
                                // Only a successful save caches the text under 10005; a failed
                                // save is logged with the reply.
                                if (objReturn != null && objReturn["status"].ToString() == "success")
                                {
                                    PublicData.LRSettings_cache.Add(10005, s);
                                }
                                else
                                {
                                    LogDebugText("Save MOG settings failed:" + ((objReturn != null) ? objReturn.ToString() : ""));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogDebugText(JoinTexts("Set_EXP_MRR:", ex.ToString()));
                        }
                        // With hasUnsavedChanges set the view is reset. Otherwise the bound names
                        // and pending values are cleared, the CG_UGradeInfo message is shown and
                        // the controls are re-enabled.
                        if (hasUnsavedChanges)
                        {
                            ResetView();
                        }
                        else
                        {
                            BindNames.Clear();
                            ShowMessage(PublicData.GetKeyStrValue("CG_UGradeInfo"));
                            hasUnsavedChanges = false;
                            PendingValues = null;
                            SetControlEnabled(saveButton, true);
                            SetControlEnabled(closeButton, true);
                            SetControlEnabled(buttonPanel, true);
                            SetControlEnabled(mainTabControl, true);
                        }
                    }
                    else if (e.Result.ToString() == "NO_CHANGE")
                    {
                        // NO_CHANGE shows the same CG_UGradeInfo text and clears the pending state
                        // as a completed save would, without touching the DataSet.
                        ShowMessage(PublicData.GetKeyStrValue("CG_UGradeInfo"));
                        SetControlEnabled(saveButton, true);
                        SetControlEnabled(closeButton, true);
                        SetControlEnabled(buttonPanel, true);
                        SetControlEnabled(mainTabControl, true);
                        hasUnsavedChanges = false;
                        PendingValues = null;
                    }
                    else
                    {
                        // Any other result is treated as error text: it is logged and the account
                        // error is shown. After a save attempt (statusMessage SAVE) all controls
                        // are re-enabled, otherwise only the save button.
                        if (statusMessage == "SAVE")
                        {
                            SetControlEnabled(saveButton, true);
                            SetControlEnabled(closeButton, true);
                            SetControlEnabled(buttonPanel, true);
                            SetControlEnabled(mainTabControl, true);
                        }
                        else
                        {
                            SetControlEnabled(saveButton, true);
                        }
                        LogDebugText(e.Result.ToString());
                        ShowMessage(PublicData.GetKeyStrValue("CL_GetAccountError"));
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions not handled by an inner block are only logged, so nothing
                    // propagates out of the completion handler.
                    LogDebugText(JoinTexts("RunWorkerCompleted_error：", ex.ToString()));
                }
            }
            finally
            {
                try
                {
                    // The same reset as at the start, now run on every exit path; any error here
                    // is ignored.
                    SetControlCaption(filterTextBox, GetCurrentSession());
                    SetProgressValue(progressBar, 100);
                    progressValue = 0d;
                    SetToolItemVisible(progressBar, false);
                    SetToolItemText(statusLabel, string.Empty);
                    SetTimerEnabled(refreshTimer, false);
                }
                catch
                {
                }
            }
        }
    }
}
