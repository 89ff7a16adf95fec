/*
 * Handles completion of the form's background work and applies the result to the contact panel,
 * the records grid, the history table and the paging controls. The completion handler picks a
 * branch by comparing `currentAction` with action strings from `StringAt`, so `currentAction` has
 * to be set before a worker starts. When no action matches, it picks a branch by the result's
 * runtime type instead. The contact branches share two fill routines: `FillContact` reads a cached
 * string array, and `FillContactFromResult` reads the object array carried by an `HttpResult`.
 * `ShowLookup`, `ShowStateImage` and `SetEditRights` support both fill routines. The finally block
 * decides whether `EndLoading` runs, so the loading state is settled after every outcome,
 * including the early returns.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using SolteTro.LR.Dialog;
using SolteTro.LR.Utilities;
using SolteTro.LR.HistoryData;
using SolteTro.LR.BaseData;
using SolteTro.LR.feydj;
using SolteTro.LR;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqlite : Form
    {
        /// <summary>
        /// String-table ids for grid columns whose auto-size mode `AutoSizeHistoryColumns` leaves
        /// untouched. A column matching one of these falls through both branches there. No id
        /// appears in both this list and `DetailColumnKeys`.
        /// </summary>
        private static readonly int[] FixedColumnKeys = { 40674, 41238, 41276, 40688, 38556, 40770, 40746, 40946, 310082, 40808, 40822, 40788, 41216 };
        /// <summary>
        /// String-table ids for grid columns that `AutoSizeHistoryColumns` sizes to their displayed
        /// cells rather than to their header. This list is checked before `FixedColumnKeys`.
        /// </summary>
        private static readonly int[] DetailColumnKeys = { 41256, 41128, 41152, 41060, 33760 };

        /// <summary>
        /// Dispatches one worker result by `currentAction` and then by result type. Each action
        /// branch casts `e.Result` to the shape its worker produces (object array, `HttpResult` or
        /// string array), so a mismatched action and result ends in the general catch and is
        /// logged.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Every return inside this try still runs the finally block, but it skips the cursor
            // reset at the end of the try. `ObjectDisposedException` is swallowed without logging,
            // which drops a completion that touches controls already disposed. Any other exception
            // is logged with its full text.
            try
            {
                // A cancelled run updates nothing; only the finally block acts. Reading `e.Result`
                // on a cancelled run would throw, so this check must come first.
                if (e.Cancelled)
                {
                    return;
                }

                // This must come before any access to `e.Result`, because `RunWorkerCompleted`
                // rethrows the worker's exception when `Result` is read while `Error` is set.
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message);
                    return;
                }
                // A null result shows the generic no-result message for every action, before any
                // action-specific cast is attempted.
                if (e.Result == null)
                {
                    MessageBox.Show(NoResultText());
                    return;
                }

                // The result here is an object array holding the company id at index 0 and a
                // string array at index 1. The first five entries of that string array are used.
                if (this.currentAction == StringAt(114216))
                {
                    object[] s = (object[])e.Result;

                    string CompanyID = s[0].ToString();
                    string[] contacts = (string[])s[1];
                    // A missing contact array is replaced by five `Language.emptry` values, so the
                    // indexing below and in `SaveContactColumns` never fails on null.
                    if (contacts == null)
                    {
                        contacts = new string[] { Language.emptry, Language.emptry, Language.emptry, Language.emptry, Language.emptry };
                    }
                    // All five values are written into the records table for this company id
                    // before one of them is chosen for display.
                    SaveContactColumns(GetRecordsTable(this.recordsDataSet), CompanyID, contacts[0], contacts[1], contacts[2], contacts[3], contacts[4]);
                    // Tab index maps to array index: 1→0, 2→1, 3→2 and 0→3. Any other tab index
                    // leaves `Html` unchanged, and `contacts[4]` is never displayed here.
                    if (this.tabControlContent.SelectedIndex == 1)
                    {
                        this.Html = contacts[0];
                    }
                    else if (this.tabControlContent.SelectedIndex == 2)
                    {
                        this.Html = contacts[1];
                    }
                    else if (this.tabControlContent.SelectedIndex == 3)
                    {
                        this.Html = contacts[2];
                    }
                    else if (this.tabControlContent.SelectedIndex == 0)
                    {
                        this.Html = contacts[3];
                    }
                    // Re-enables the grid, which presumably was disabled while this lookup ran.
                    this.gridRecords.Enabled = true;
                    this.statusLabel.Text = ReadyText();
                }
                else if (this.currentAction == StringAt(119362))
                {
                    EndLoading();
                    this.contactInfo.tabControl1.Enabled = this.contactInfo.groupBoxBaseInfo.Enabled = true;
                    object[] o = (object[])e.Result;
                    string[] contact = null;
                    // When a member key can be derived from o[5], the contact is looked up by that
                    // key; otherwise the lookup uses the cid.
                    if (string.IsNullOrEmpty(GetMemberKey(o[5].ToString())))
                    {
                        contact = (string[])GetContactByCid(o[0].ToString());
                    }
                    else
                    {
                        contact = (string[])GetContactByMember(GetMemberKey(o[5].ToString()));
                    }
                    ClearContactFields(this.contactInfo);
                    // The last-contact time is stored as ticks. A value of 0 yields
                    // `DateTime.MinValue`, which is shown as the no-contact-time text rather than
                    // as year 1.
                    DateTime lastTime = new DateTime(Convert.ToInt64(GetLastContactTime()));
                    if (lastTime == DateTime.MinValue)
                    {
                        this.contactInfo.lbtime.Text = NoContactTimeText();
                    }
                    else
                    {
                        this.contactInfo.lbtime.Text = LastContactPrefix() + lastTime.ToString();
                    }
                    // `FillContact` reads indices up to 30. An array with fewer than 31 entries is
                    // therefore treated as having no contact: only the base fields are filled from
                    // o, and Add is enabled in place of Edit and Delete.
                    if (contact == null || contact.Length < 31)
                    {
                        this.contactInfo.linkLabel_AddContacts.Enabled = true;
                        this.contactInfo.linkLabel_EditContacts.Enabled = this.contactInfo.linkLabel_DeleteContacts.Enabled = false;
                        this.contactInfo.lbAddContactsTishi.Text = Language.addContactsStart;
                        this.contactInfo.txtName.Text = o[1].ToString();
                        this.contactInfo.txtRemarks.Text = o[2].ToString();
                        // An empty state value skips the image. The value -1 also means no state
                        // image.
                        if (!string.IsNullOrEmpty(o[7].ToString()))
                        {
                            int ksstate = Convert.ToInt32(o[7].ToString());
                            if (ksstate != -1)
                            {
                                ShowStateImage(ksstate, o[6].ToString(), "");
                            }
                        }
                        this.contactInfo.txtMembername.Text = o[4].ToString();
                        this.contactInfo.txtMembernameInfo.Text = FormatMemberInfo(o[5].ToString());
                        this.contactInfo.txtCid.Text = o[0].ToString();
                        this.contactInfo.txtLevel.Text = "";
                    }
                    else
                    {
                        // `fromWorker` is true here, so the info fields are filled, a past
                        // next-contact time shows the current time, and a custom state image may
                        // be loaded.
                        FillContact(contact, o[1].ToString(), o[2].ToString(), o[7].ToString(), o[6].ToString(), true);
                    }
                    this.contactInfo.groupBoxContactDetail.Enabled = this.contactInfo.groupBoxBaseInfo.Enabled = true;
                    this.contactInfo.linkLabel_ManageContacts.Enabled = true;
                }
                else if (this.currentAction == StringAt(250662))
                {
                    this.contactInfo.tabControl1.Enabled = this.contactInfo.groupBoxBaseInfo.Enabled = true;
                    this.contactInfo.linkLabel_ManageContacts.Enabled = true;
                    EndLoading();
                    HttpResult r = (HttpResult)e.Result;
                    if (r.r == StringAt(253134))
                    {
                        this.contactInfo.lbAddContactsTishi.Text = Language.fanhuixinxi;
                        this.contactInfo.linkLabel_AddContacts.Enabled = false;
                        this.contactInfo.linkLabel_EditContacts.Enabled = this.contactInfo.linkLabel_DeleteContacts.Enabled = true;
                        object[] o = (object[])r.otherdata;
                        object current = this.recordsBindingSource.Current;
                        // Without a current records row there is nothing to take the name, remarks
                        // and state from, so the branch stops here.
                        if (current == null)
                        {
                            return;
                        }
                        DataRowView mrc_dr = (DataRowView)current;
                        ClearContactFields(this.contactInfo);
                        // `r.contactid` supplies the contact id, so the two info fields sit at
                        // o[24] and o[25]. The state column is unboxed directly as an int.
                        FillContactFromResult(o, mrc_dr, r.contactid, 24, true);
                        // Runs the delegate returned by `ContactLoadedCallback` synchronously on
                        // the form's thread.
                        this.Invoke(ContactLoadedCallback());
                    }
                    else if (r.r == StringAt(254336))
                    {
                        this.contactInfo.linkLabel_AddContacts.Enabled = false;
                        this.contactInfo.linkLabel_EditContacts.Enabled = this.contactInfo.linkLabel_DeleteContacts.Enabled = false;
                        this.Invoke(ContactDeniedCallback());
                    }
                    else
                    {
                        this.contactInfo.linkLabel_AddContacts.Enabled = true;
                        this.contactInfo.linkLabel_EditContacts.Enabled = this.contactInfo.linkLabel_DeleteContacts.Enabled = false;
                        this.Invoke(ContactMissingCallback());
                    }
                }
                else if (this.currentAction == StringAt(250688))
                {
                    this.contactInfo.tabControl1.Enabled = this.contactInfo.groupBoxBaseInfo.Enabled = true;
                    this.contactInfo.linkLabel_AddContacts.Enabled = false;
                    this.contactInfo.linkLabel_EditContacts.Enabled = this.contactInfo.linkLabel_DeleteContacts.Enabled = this.contactInfo.linkLabel_ManageContacts.Enabled = true;
                    EndLoading();
                    HttpResult r = (HttpResult)e.Result;
                    if (r.r == StringAt(253194))
                    {
                        object[] o = (object[])r.otherdata;
                        ClearContactFields(this.contactInfo);
                        object current = this.recordsBindingSource.Current;
                        if (current == null)
                        {
                            return;
                        }
                        DataRowView mrc_dr = (DataRowView)current;
                        // In this result the contact id is at o[24], so the info fields move to
                        // o[25] and o[26]. The state column is parsed from its string form instead
                        // of being unboxed.
                        FillContactFromResult(o, mrc_dr, o[24].ToString(), 25, false);
                        this.contactInfo.linkLabel_AddContacts.Enabled = false;
                        this.contactInfo.linkLabel_EditContacts.Enabled = this.contactInfo.linkLabel_DeleteContacts.Enabled = true;
                        this.Invoke(ContactFoundCallback());
                    }
                    else
                    {
                        this.Invoke(ContactFailedCallback());
                    }
                }
                else if (this.currentAction == StringAt(250716))
                {
                    this.contactInfo.tabControl1.Enabled = this.contactInfo.groupBoxBaseInfo.Enabled = true;
                    this.contactInfo.linkLabel_ManageContacts.Enabled = true;
                    EndLoading();
                    if (e.Result.ToString() == StringAt(189474))
                    {
                        this.contactInfo.lbAddContactsTishi.Text = Language.addContactsStart;
                        this.contactInfo.linkLabel_AddContacts.Enabled = true;
                        this.contactInfo.linkLabel_EditContacts.Enabled = this.contactInfo.linkLabel_DeleteContacts.Enabled = false;
                        ClearContactFields(this.contactInfo);
                        this.Invoke(ContactNewCallback());
                    }
                    else
                    {
                        this.contactInfo.linkLabel_AddContacts.Enabled = false;
                        this.contactInfo.linkLabel_EditContacts.Enabled = this.contactInfo.linkLabel_DeleteContacts.Enabled = true;
                        this.Invoke(ContactExistsCallback());
                    }
                }
                else if (this.currentAction == StringAt(250748))
                {
                    // Only a matching result on tab index 4 refreshes the panel. A matching result
                    // on any other tab does nothing here, and a non-matching result only
                    // re-enables Manage.
                    if (e.Result.ToString() == StringAt(253304))
                    {
                        if (this.tabControlContent.SelectedIndex == 4)
                        {
                            // Unlike the branch above, this always prefixes the time, so zero
                            // ticks are shown as `DateTime.MinValue` text.
                            this.contactInfo.lbtime.Text = LastContactPrefix() + new DateTime(Convert.ToInt64(GetLastContactTime())).ToString();
                            ClearContactFields(this.contactInfo);
                            this.contactInfo.tabControl1.Enabled = this.contactInfo.groupBoxBaseInfo.Enabled = true;
                            EndLoading();
                            string[] contact = null;
                            object current = this.recordsBindingSource.Current;
                            if (current == null)
                            {
                                // The callback still runs when there is no current row, so its
                                // follow-up happens even though no fields were filled.
                                this.Invoke(ContactShownCallback());
                                return;
                            }
                            DataRowView mrc_dr = (DataRowView)current;
                            // Cid and member info come from the current records row here, not from
                            // the worker result; the lookup then follows the same
                            // member-key-or-cid rule as above.
                            string cid = mrc_dr.Row[StringAt(33538)].ToString();
                            string memberInfo = mrc_dr.Row[StringAt(41276)].ToString();
                            if (string.IsNullOrEmpty(GetMemberKey(memberInfo)))
                            {
                                contact = (string[])GetContactByCid(cid);
                            }
                            else
                            {
                                contact = (string[])GetContactByMember(GetMemberKey(memberInfo));
                            }
                            ClearContactFields(this.contactInfo);
                            this.contactInfo.lbtime.Text = LastContactPrefix() + new DateTime(Convert.ToInt64(GetLastContactTime())).ToString();
                            // Same 31-entry threshold as above; the base fields come from the
                            // row's columns, and `txtOname` is cleared explicitly.
                            if (contact == null || contact.Length < 31)
                            {
                                this.contactInfo.linkLabel_AddContacts.Enabled = true;
                                this.contactInfo.linkLabel_EditContacts.Enabled = this.contactInfo.linkLabel_DeleteContacts.Enabled = false;
                                this.contactInfo.lbAddContactsTishi.Text = Language.addContactsStart;
                                this.contactInfo.txtName.Text = mrc_dr.Row[StringAt(40674)].ToString();
                                this.contactInfo.txtRemarks.Text = mrc_dr.Row[StringAt(40688)].ToString();
                                this.contactInfo.txtOname.Text = "";
                                this.contactInfo.txtMembername.Text = mrc_dr.Row[StringAt(41256)].ToString();
                                this.contactInfo.txtMembernameInfo.Text = FormatMemberInfo(mrc_dr.Row[StringAt(41276)].ToString());
                                this.contactInfo.txtCid.Text = mrc_dr.Row[StringAt(33538)].ToString();
                            }
                            else
                            {
                                // `fromWorker` is false, so the info fields keep their text, a
                                // past next-contact time is shown empty, and `ShowStateImage` gets
                                // a null custom image and always uses the resource image.
                                FillContact(contact, mrc_dr.Row[StringAt(40674)].ToString(), mrc_dr.Row[StringAt(40688)].ToString(), mrc_dr.Row[StringAt(40730)].ToString(), mrc_dr.Row[StringAt(40746)].ToString(), false);
                            }
                            this.contactInfo.linkLabel_ManageContacts.Enabled = true;
                            this.Invoke(ContactShownCallback());
                        }
                    }
                    else
                    {
                        this.contactInfo.linkLabel_ManageContacts.Enabled = true;
                        this.Invoke(ContactSkippedCallback());
                    }
                }
                else if (this.currentAction == StringAt(250788))
                {
                    // Nothing is rendered unless the preview tab is selected. The result must have
                    // at least 8 entries, because indices 0 to 7 are read.
                    if (this.tabControlContent.SelectedTab == this.tabPagePreview)
                    {
                        string[] contact = (string[])e.Result;
                        string folder = Application.StartupPath;
                        // Each directory separator in the startup path is replaced with the
                        // `StringAt(30166)` text before the path is embedded in the card.
                        folder = folder.Replace(Path.DirectorySeparatorChar.ToString(), StringAt(30166));
                        // Fills a 15-argument template: {0} is the name built from contact[5] and
                        // contact[6], {9} is the startup folder, and the rest are contact fields,
                        // labels and a fixed string. The template must not reference an index
                        // above 14.
                        string formathtml = string.Format(ContactCardTemplate(), new object[] { string.Format(NameTemplate(), contact[5], contact[6]), contact[0], contact[1], contact[2], contact[3], CardLabel1(), CardLabel2(), CardLabel3(), CardLabel4(), folder, CardLabel5(), contact[4], CardLabel6(), contact[7], StringAt(310068) });
                        this.detailPanel.ShowHtml(formathtml);
                    }
                }
                else if (this.currentAction == StringAt(250834))
                {
                    HttpResult r = (HttpResult)e.Result;
                    // `StringAt(12220)` is the success status shared by this branch, the two
                    // branches below and the string-array result branch. A successful save leaves
                    // the panel editable.
                    if (r.r == StringAt(12220))
                    {
                        this.detailPanel.SetEditable(true);
                        MessageBox.Show(SaveSucceededText());
                    }
                    else
                    {
                        this.detailPanel.SetEditable(false);
                        MessageBox.Show(SaveFailedText());
                    }
                }
                else if (this.currentAction == StringAt(250860))
                {
                    HttpResult r = (HttpResult)e.Result;
                    if (r.r == StringAt(253366))
                    {
                        // `currentAction` is changed before the worker starts, so a completion
                        // arriving here afterwards goes to the `StringAt(250890)` branch. The
                        // finally block of this call then sees the new action and runs
                        // `EndLoading`.
                        this.currentAction = StringAt(250890);
                        this.saveWorker.RunWorkerAsync(r.otherdata);
                    }
                    else
                    {
                        MessageBox.Show(OperationFailedText());
                    }
                }
                else if (this.currentAction == StringAt(250890))
                {
                    HttpResult r = (HttpResult)e.Result;
                    if (r.r == StringAt(12220))
                    {
                        MessageBox.Show(SaveCompletedText());
                        this.detailPanel.SetEditable(true);
                    }
                    else
                    {
                        MessageBox.Show(OperationFailedText());
                    }
                }
                else if (this.currentAction == StringAt(250922))
                {
                    HttpResult r = (HttpResult)e.Result;
                    if (r.r == StringAt(12220))
                    {
                        this.detailPanel.SetEditable(false);
                        MessageBox.Show(DeleteSucceededText());
                    }
                    else
                    {
                        this.detailPanel.SetEditable(true);
                        MessageBox.Show(DeleteFailedText());
                    }
                }
                else if (this.currentAction == StringAt(119346))
                {
                    string[] values = (string[])e.Result;
                    if (string.Compare(values[0], StringAt(19540)) == 0)
                    {
                        MessageBox.Show(NoResultText());
                    }
                    else if (string.Compare(values[0], StringAt(12220)) == 0)
                    {
                        string answer = values[1];
                        string memberId = values[2];
                        string cid = values[3];
                        string key = values[4];
                        // The mode is parsed before the answer is checked, so a non-numeric
                        // values[5] throws and is logged even when the answer is empty.
                        int mode = Convert.ToInt32(values[5]);
                        if (!string.IsNullOrEmpty(answer))
                        {
                            // An answer containing the `StringAt(19540)` marker is logged and
                            // never cached. Only an exact match with `StringAt(119508)` also shows
                            // the contact-exists message.
                            if (answer.Contains(StringAt(19540)))
                            {
                                if (string.Compare(answer, StringAt(119508)) == 0)
                                {
                                    MessageBox.Show(ContactExistsText());
                                }
                                WriteLog(StringAt(119520) + answer);
                            }
                            else if (string.Compare(answer, StringAt(126068)) == 0)
                            {
                                MessageBox.Show(ContactInvalidText());
                            }
                            else
                            {
                                // Keeps one entry per key, and the latest answer replaces an
                                // earlier one.
                                if (!this.cidMap.ContainsKey(key))
                                {
                                    this.cidMap.Add(key, answer);
                                }
                                else
                                {
                                    this.cidMap[key] = answer;
                                }
                                // Mode 1 removes the record for the result's cid from the records
                                // table. Mode 2 reloads the detail panel for the current row. Any
                                // other mode only updates the cache.
                                if (mode == 1)
                                {
                                    DataRow record = (DataRow)FindRecordRow(GetRecordsTable(this.recordsDataSet), cid);
                                    if (record != null)
                                    {
                                        // Deleting the row moves the binding source off it, so the
                                        // newly current record is loaded after the grid is
                                        // re-enabled.
                                        record.Delete();
                                        this.gridRecords.Enabled = true;
                                        LoadSelectedRecord();
                                    }
                                }
                                else if (mode == 2)
                                {
                                    object current = this.recordsBindingSource.Current;
                                    if (current != null)
                                    {
                                        DataRowView mrc_dr = (DataRowView)current;
                                        string rowMember = mrc_dr.Row[StringAt(33760)].ToString();
                                        string rowCid = mrc_dr.Row[StringAt(33538)].ToString();
                                        // The panel's cid comes from the current row, but in cid
                                        // mode the current key and the reload use the cid from the
                                        // result.
                                        this.detailPanel.SetCid(rowCid);
                                        this.detailPanel.SetMemberId(rowMember);
                                        // In member mode the history reload is keyed by the row's
                                        // member with flag 0; otherwise it is keyed by the cid
                                        // with flag 1. Both use the main form's date range.
                                        if (this.detailPanel.IsMemberMode())
                                        {
                                            this.detailPanel.SetCurrentKey(rowMember);
                                            ReLoadfeydj(this.dateTimePicker2.Value, this.dateTimePicker3.Value, 0, rowMember);
                                        }
                                        else
                                        {
                                            this.detailPanel.SetCurrentKey(cid);
                                            ReLoadfeydj(this.dateTimePicker2.Value, this.dateTimePicker3.Value, 1, cid);
                                        }
                                        // The panel is editable when history exists for the
                                        // member. Failing that, it is editable only when history
                                        // exists for the cid.
                                        string[] history = (string[])GetHistoryByMember(rowMember);
                                        if (history != null)
                                        {
                                            this.detailPanel.SetEditable(true);
                                        }
                                        else
                                        {
                                            history = (string[])GetHistoryByCid(cid);
                                            this.detailPanel.SetEditable(history != null);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An empty answer shows one of two messages depending on bit 0x8000 of
                            // the operator's permission value; for example, a value of 32768 or
                            // 40960 selects the first message.
                            SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                            if (((long)kind & 32768L) > 0L)
                            {
                                MessageBox.Show(CidEmptyText());
                            }
                            else
                            {
                                MessageBox.Show(CidNoRightText());
                            }
                        }
                    }
                }
                else if (e.Result.GetType() == typeof(RecordsFilters))
                {
                    if (this.filterMenuButton.Checked)
                    {
                        this.filterMenuButton.Checked = false;
                    }
                    this.progressItem.Visible = false;
                    this.statusLabel.Text = ReadyText();
                    // The filter mode is checked first, then the query mode from the login info.
                    // `RecordsFilter1` takes only the filters, while the other two dialogs also
                    // carry the exact-match flag. OK on any of them stores the choices and sets
                    // the page number text to `StringAt(16558)`.
                    if (CurrentFilterMode() == StringAt(16558))
                    {
                        RecordsFilter1 recordsFilterx = new RecordsFilter1((RecordsFilters)e.Result);

                        recordsFilterx.filters = this.filters;
                        if (recordsFilterx.ShowDialog(this) == DialogResult.OK)
                        {
                            this.filters = recordsFilterx.filters;
                            this.pageNumberTextBox.Text = StringAt(16558);
                        }
                    }
                    else if (QueryModeOf(GetLoginInfo()) == StringAt(63752))
                    {
                        ClassificationQuery ClassificationQuery = new ClassificationQuery((RecordsFilters)e.Result);

                        ClassificationQuery.filters = this.filters;
                        ClassificationQuery.IsExactMatch = this.IsExactMatch;
                        if (ClassificationQuery.ShowDialog(this) == DialogResult.OK)
                        {
                            this.filters = ClassificationQuery.filters;
                            this.IsExactMatch = ClassificationQuery.IsExactMatch;
                            this.pageNumberTextBox.Text = StringAt(16558);
                        }
                    }
                    else
                    {
                        RecordsFilter recordsFilter = new RecordsFilter((RecordsFilters)e.Result);

                        recordsFilter.filters = this.filters;
                        recordsFilter.IsExactMatch = this.IsExactMatch;
                        if (recordsFilter.ShowDialog(this) == DialogResult.OK)
                        {
                            this.filters = recordsFilter.filters;
                            this.IsExactMatch = recordsFilter.IsExactMatch;
                            this.pageNumberTextBox.Text = StringAt(16558);
                        }
                    }
                }
                else if (e.Result.GetType() == typeof(FeydjHistoryDS))
                {
                    this.historyData.Clear();
                    this.historyData.Merge((FeydjHistoryDS)e.Result);
                    AutoSizeHistoryColumns();
                    this.totalCount = GetMainTable(this.historyData).Rows.Count;
                    this.totalTextBox.Text = this.totalCount.ToString();
                    this.pageCount = 1;
                    this.currentPage = 1;
                    UpdatePageInfo();
                    this.pageNumberTextBox.Enabled = this.totalTextBox.Enabled = this.linkFirstPage.Enabled = this.linkPrevPage.Enabled = this.linkNextPage.Enabled = this.linkLastPage.Enabled = this.goPageButton.Enabled = false;
                    // With no rows, the preview is emptied and the result label gets the
                    // no-records suffix.
                    if (this.totalCount == 0)
                    {
                        this.Html = "";
                        this.resultLabel.Text = RecordCountText() + NoRecordsText() + StringAt(123994);
                        this.noRecordsPanel.Visible = true;
                    }
                    else
                    {
                        this.resultLabel.Text = RecordCountText();
                        this.noRecordsPanel.Visible = true;
                    }
                    this.gridRecords.Enabled = true;
                    RefreshLayout();
                }
                else if (e.Result.GetType() == typeof(ViewDSSqlite))
                {
                    this.historyData.Clear();
                    this.historyData.Merge((ViewDSSqlite)e.Result);
                    AutoSizeHistoryColumns();
                    UpdatePageInfo();
                    this.pageLabel.Text = string.Format(PageLabelTemplate(), (object)this.queryRange);
                    this.pageLabel.Visible = true;
                    this.linkFirstPage.Enabled = this.linkPrevPage.Enabled = this.currentPage > 1;
                    this.linkNextPage.Enabled = this.linkLastPage.Enabled = this.pageCount > this.currentPage;
                    this.pageNumberTextBox.Enabled = this.pageCount > 0;
                    this.goPageButton.Enabled = false;
                    // With no records the suffix is appended to the existing label text, not
                    // written over it.
                    if (this.totalCount == 0)
                    {
                        this.Html = "";
                        this.resultLabel.Text = this.resultLabel.Text + StringAt(0) + NoRecordsText() + StringAt(123994);
                        this.noRecordsPanel.Visible = true;
                    }
                    this.gridRecords.Enabled = true;
                    RefreshLayout();
                }
                else if (e.Result.GetType() == typeof(string[]))
                {
                    string[] ddd = (string[])e.Result;

                    if (ddd.Length == 3)
                    {
                        DataTable historyTable = GetMainTable(this.historyData);
                        // These rows are matched by ddd[2] and used by the status and name
                        // branches. The level, service type and memo branches build their own
                        // filter.
                        DataRow[] rows = historyTable.Select(StringAt(309496) + ddd[2] + StringAt(4040));
                        if (this.currentAction == StringAt(309652))
                        {
                            // An empty ddd[0] becomes -1, which stores no state and shows no
                            // image. The empty check on ddd[1] guards `Substring`, which would
                            // throw on an empty string.
                            int tfs = string.IsNullOrEmpty(ddd[0]) ? -1 : Convert.ToInt32(ddd[0]);
                            string ssup = string.IsNullOrEmpty(ddd[1]) ? "" : ddd[1].Substring(0, 1);
                            foreach (DataRow dr in rows)
                            {
                                dr[StringAt(40730)] = tfs;
                                dr[StringAt(40746)] = ddd[1];
                            }
                            // Commits the edits so the changed rows do not stay flagged as
                            // modified in the table.
                            historyTable.AcceptChanges();
                            if (tfs != -1)
                            {
                                // `ssup` is passed as the custom-image argument, so it is non-null
                                // and a state above 35 loads the custom image instead of the
                                // resource image.
                                ShowStateImage(tfs, ddd[1], ssup);
                            }
                            // The new state is saved after the table is updated, using the key
                            // from ddd[2].
                            SaveStatus(ddd[2], tfs, ddd[1]);
                            this.editPanel.Enabled = true;
                            this.editGroupBox.Enabled = true;
                            this.statusLabel.Text = ReadyText();
                            MessageBox.Show(StatusUpdatedText());
                        }
                        else if (this.currentAction == StringAt(309536))
                        {
                            HistoryItem hi = new HistoryItem();
                            hi.companyid = ddd[2];
                            hi.Name = ddd[0];
                            hi.Remarks = ddd[1];
                            foreach (DataRow dr in rows)
                            {
                                dr[StringAt(40674)] = ddd[0];
                                dr[StringAt(40688)] = ddd[1];
                            }
                            this.contactInfo.txtName.Text = ddd[0];
                            this.contactInfo.txtRemarks.Text = ddd[1];
                            if (!((PublicData)GetPublicData()).HistoryItemCache.ContainsKey(hi.companyid))
                            {
                                ((PublicData)GetPublicData()).HistoryItemCache.Add(hi.companyid, hi);
                            }
                            else
                            {
                                ((PublicData)GetPublicData()).HistoryItemCache[hi.companyid] = hi;
                            }
                            historyTable.AcceptChanges();
                            this.editPanel.Enabled = true;
                            this.editGroupBox.Enabled = true;
                            this.statusLabel.Text = ReadyText();
                            MessageBox.Show(StatusUpdatedText());
                            DataRow record = (DataRow)FindRecordRow(GetRecordsTable(this.recordsDataSet), ddd[2]);
                            if (record != null)
                            {
                                record.Delete();
                                this.gridRecords.Enabled = true;
                                LoadSelectedRecord();
                            }
                        }
                        else if (this.currentAction == StringAt(309710))
                        {
                            // Here the key is ddd[2], while the service-type and memo branches
                            // take it from ddd[1]. The level is saved for the current date range
                            // before the in-memory rows are changed.
                            string key = ddd[2];
                            UpdateHistoryLevel(this.dateTimePicker2.Value, this.dateTimePicker3.Value, key, ddd[0], ddd[1]);
                            foreach (DataRow dr in historyTable.Select(StringAt(310102) + key + StringAt(4040)))
                            {
                                // The level column stores `ParseLevel(ddd[0])`, while the other
                                // column keeps the raw text of ddd[1].
                                dr[StringAt(309710)] = ParseLevel(ddd[0]);
                                dr[StringAt(309724)] = ddd[1];
                            }
                            historyTable.AcceptChanges();
                            this.editPanel.Enabled = true;
                            this.editGroupBox.Enabled = true;
                            this.statusLabel.Text = ReadyText();
                            MessageBox.Show(LevelUpdatedText());
                        }
                        else if (this.currentAction == StringAt(309762))
                        {
                            // Saves the service type for the current date range, then copies
                            // ddd[0] into the matching rows.
                            string key = ddd[1];
                            UpdateHistoryServiceType(this.dateTimePicker2.Value, this.dateTimePicker3.Value, key, ddd[0]);
                            foreach (DataRow dr in historyTable.Select(StringAt(310102) + key + StringAt(4040)))
                            {
                                dr[StringAt(194908)] = ddd[0];
                            }
                            historyTable.AcceptChanges();
                            this.editPanel.Enabled = true;
                            this.editGroupBox.Enabled = true;
                            this.statusLabel.Text = ReadyText();
                            MessageBox.Show(ServiceTypeUpdatedText());
                        }
                        else if (this.currentAction == StringAt(248758))
                        {
                            // Same pattern as the service-type branch: the value is ddd[0], and
                            // the key is ddd[1].
                            string key = ddd[1];
                            UpdateHistoryMemo(this.dateTimePicker2.Value, this.dateTimePicker3.Value, key, ddd[0]);
                            foreach (DataRow dr in historyTable.Select(StringAt(310102) + key + StringAt(4040)))
                            {
                                dr[StringAt(40822)] = ddd[0];
                            }
                            historyTable.AcceptChanges();
                            this.editPanel.Enabled = true;
                            this.editGroupBox.Enabled = true;
                            this.statusLabel.Text = ReadyText();
                            MessageBox.Show(MemoUpdatedText());
                        }
                    }
                    else if (ddd.Length == 2)
                    {
                        // The export and import branches both re-enable `button2`, hide the
                        // progress item and pass ddd[1] to their own result display.
                        if (ddd[0] == StringAt(163502))
                        {
                            this.button2.Enabled = true;
                            this.statusLabel.Text = ReadyText();
                            this.progressItem.Visible = false;
                            ShowExportResult(ddd[1]);
                        }
                        else if (ddd[0] == StringAt(189474))
                        {
                            string key = ddd[1];
                            // Rows are deleted from storage first, then from the loaded table.
                            // `Select` returns an array snapshot, so deleting inside the loop is
                            // allowed.
                            DeleteHistory(this.dateTimePicker2.Value, this.dateTimePicker3.Value, key);
                            int removed = 0;
                            DataTable historyTable = GetMainTable(this.historyData);
                            foreach (DataRow dr in historyTable.Select(StringAt(310102) + key + StringAt(4040)))
                            {
                                dr.Delete();
                                removed++;
                            }
                            historyTable.AcceptChanges();
                            this.statusLabel.Text = ReadyText();
                            // Recomputes the page count by rounding up. For example, 41 rows with
                            // a page size of 20 give quotient 2 and remainder 1, so 3 pages. A
                            // page size of zero throws `DivideByZeroException`, which the general
                            // catch logs.
                            this.totalCount -= removed;
                            int remainder;
                            this.pageCount = Math.DivRem(this.totalCount, this.pageSize, out remainder);
                            if (remainder != 0)
                            {
                                this.pageCount++;
                            }
                            UpdatePageInfo();
                            MessageBox.Show(RecordsDeletedText());
                        }
                        else if (ddd[0] == StringAt(26176))
                        {
                            this.button2.Enabled = true;
                            this.statusLabel.Text = ReadyText();
                            this.progressItem.Visible = false;
                            ShowImportResult(ddd[1]);
                        }
                    }
                    else if (ddd.Length == 1)
                    {
                        if (ddd[0] == StringAt(164392))
                        {
                            MessageBox.Show(NothingChangedText());
                        }
                    }
                }
                else
                {
                    // Any other result is compared in string form. Either of two strings means
                    // loading has finished, and the toolbar buttons are re-enabled, with `button3`
                    // following `allowButton3`.
                    string text = e.Result.ToString();
                    if (text == StringAt(18752) || text == StringAt(310116))
                    {
                        StopLoading();
                        this.refreshButton.Enabled = this.button2.Enabled = this.button10.Enabled = this.button8.Enabled = this.exportButton.Enabled = this.searchButton.Enabled = true;
                        this.button3.Enabled = this.allowButton3;
                        this.statusLabel.Text = ReadyText();
                    }
                    else if (text == StringAt(310140))
                    {
                        MessageBox.Show(NotSupportedText());
                        this.statusLabel.Text = ReadyText();
                    }
                    else
                    {
                        // An unrecognised string shows the no-result message and enables Retry.
                        MessageBox.Show(NoResultText());
                        this.retryButton.Enabled = true;
                        this.statusLabel.Text = ReadyText();
                    }
                }
                // The cursor is reset only when the try block reaches its end without an early
                // return or exception.
                this.UseWaitCursor = false;
                RestoreCursor();
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                WriteLog(StringAt(126178) + ex.ToString());
            }
            finally
            {
                // `EndLoading` runs by default. Branches that already called it reach it again
                // unless the action is one of the three checked here.
                bool restore = true;
                if (this.currentAction == StringAt(309472) || this.currentAction == StringAt(309992))
                {
                    // For these two actions, the outcome of `LoadSelectedRecord` decides whether
                    // `EndLoading` runs. The detail panel then copies the main date range and
                    // reloads it.
                    restore = LoadSelectedRecord();
                    this.detailPanel.dateTimePicker2.Value = this.dateTimePicker2.Value;
                    this.detailPanel.dateTimePicker3.Value = this.dateTimePicker3.Value;
                    this.detailPanel.ReloadDates();
                }
                else if (this.currentAction == StringAt(309510))
                {
                    // This action stops loading instead, and `EndLoading` is skipped.
                    StopLoading();
                    restore = false;
                }
                if (restore)
                {
                    EndLoading();
                }
            }
        }

        /// <summary>
        /// Fills the contact panel from a cached contact array that must have at least 31 entries,
        /// since indices 0 to 30 are read. `name`, `remarks` and the state arguments come from the
        /// caller rather than from the array. `fromWorker` decides three things: whether the info
        /// fields are filled, how a past next-contact time is shown, and whether a custom state
        /// image may load.
        /// </summary>
        private void FillContact(string[] contact, string name, string remarks, string stateText, string caption, bool fromWorker)
        {
            this.contactInfo.linkLabel_AddContacts.Enabled = false;
            // contact[24] is the owner compared with the logged-in operator; the same value is
            // shown in `txtOname` below.
            SetEditRights(contact[24]);

            this.contactInfo.lbAddContactsTishi.Text = Language.fanhuixinxi;
            this.contactInfo.txtContactid.Text = contact[0];
            this.contactInfo.txtCid.Text = contact[1];
            this.contactInfo.txtName.Text = name;
            this.contactInfo.txtNickname.Text = contact[2];
            string[] arra = new string[] { "", Language.male, Language.female };
            // A value of -1 maps to the blank entry, 1 to male and 2 to female. Any value outside
            // -1 to 2 throws `IndexOutOfRangeException`.
            this.contactInfo.txtSex.Text = arra[Convert.ToInt32(contact[3]) == -1 ? 0 : Convert.ToInt32(contact[3])];
            this.contactInfo.txtUrl.Text = contact[4];
            this.contactInfo.txtEmail.Text = contact[5];
            this.contactInfo.txtQQ.Text = contact[6];
            this.contactInfo.txtMSN.Text = contact[7];
            this.contactInfo.txtskype.Text = contact[8];
            this.contactInfo.txtTel.Text = contact[9];
            this.contactInfo.txtMobile.Text = contact[10];
            this.contactInfo.txtCompany.Text = contact[11];
            this.contactInfo.txtAddress.Text = contact[12];
            this.contactInfo.txtCreator.Text = contact[13];
            // Creation and edit times are stored as ticks and formatted with the
            // `StringAt(254304)` pattern.
            this.contactInfo.txtCreateTime.Text = new DateTime(Convert.ToInt64(contact[14])).ToString(StringAt(254304));
            this.contactInfo.txtLastEditor.Text = contact[15];
            this.contactInfo.txtLastEditTime.Text = new DateTime(Convert.ToInt64(contact[16])).ToString(StringAt(254304));
            this.contactInfo.txtRemarks.Text = remarks;
            this.contactInfo.txtMembername.Text = contact[18];
            this.contactInfo.txtMembernameInfo.Text = FormatMemberInfo(contact[19]);
            if (fromWorker)
            {
                this.contactInfo.txtInfo1.Text = contact[22];
                this.contactInfo.txtInfo2.Text = contact[23];
            }
            this.contactInfo.txtOname.Text = contact[24];
            ShowLookup(this.contactInfo.txtLevel, GetLevelTable(), contact[25]);
            ShowLookup(this.contactInfo.txtServiceType, GetServiceTypeTable(), contact[28]);

            // Zero ticks mean no last contact, and the field is left empty.
            DateTime otimea = new DateTime(Convert.ToInt64(contact[26]));
            if (otimea == DateTime.MinValue)
            {
                this.contactInfo.dtpLastContactTime.Text = "";
            }
            else
            {
                this.contactInfo.dtpLastContactTime.Text = otimea.ToString(StringAt(254304));
            }
            // An empty next-contact value shows the current time and clears the last-contact
            // field, even if it was just set from contact[26].
            if (!string.IsNullOrEmpty(contact[27]))
            {
                DateTime otimeb = new DateTime(Convert.ToInt64(contact[27]));
                if (otimeb > DateTime.Now)
                {
                    this.contactInfo.dtpNextContactTime.Text = otimeb.ToString();
                }
                else
                {
                    // A next-contact time that is not in the future is replaced with the current
                    // time when `fromWorker` is true, and cleared otherwise.
                    this.contactInfo.dtpNextContactTime.Text = fromWorker ? DateTime.Now.ToString() : "";
                }
            }
            else
            {
                this.contactInfo.dtpNextContactTime.Text = DateTime.Now.ToString();
                this.contactInfo.dtpLastContactTime.Text = "";
            }

            this.contactInfo.txtIP.Text = contact[29];
            this.contactInfo.txtIPDetail.Text = contact[30];
            this.contactInfo.txtMemo.Text = contact[17];

            // The state is shown only for a non-empty value other than -1. A null custom image
            // forces the resource image, while an empty one allows the custom loader for states
            // above 35.
            if (!string.IsNullOrEmpty(stateText))
            {
                int ksstate = Convert.ToInt32(stateText);
                if (ksstate != -1)
                {
                    ShowStateImage(ksstate, caption, fromWorker ? "" : null);
                }
            }
        }

        /// <summary>
        /// Fills the contact panel from an `HttpResult` object array whose layout differs from the
        /// cached array: for example, email is at o[16], memo at o[12], and Skype is always blank.
        /// Name, remarks and state come from the current records row. The info fields are read at
        /// `infoIndex` and `infoIndex + 1`, so o must reach that far.
        /// </summary>
        private void FillContactFromResult(object[] o, DataRowView mrc_dr, string contactId, int infoIndex, bool unboxState)
        {
            this.contactInfo.tabControl1.Enabled = true;
            this.contactInfo.linkLabel_ManageContacts.Enabled = true;
            this.contactInfo.linkLabel_AddContacts.Enabled = false;
            this.contactInfo.linkLabel_EditContacts.Enabled = this.contactInfo.linkLabel_DeleteContacts.Enabled = true;
            this.contactInfo.lbAddContactsTishi.Text = Language.fanhuixinxi;
            this.contactInfo.txtContactid.Text = contactId;
            this.contactInfo.txtCid.Text = o[0].ToString();
            this.contactInfo.txtName.Text = mrc_dr.Row[StringAt(40674)].ToString();
            this.contactInfo.txtNickname.Text = o[1].ToString();
            string[] arra = new string[] { "", Language.male, Language.female };
            this.contactInfo.txtSex.Text = arra[Convert.ToInt32(o[2].ToString()) == -1 ? 0 : Convert.ToInt32(o[2].ToString())];
            this.contactInfo.txtUrl.Text = o[3].ToString();
            this.contactInfo.txtEmail.Text = o[16].ToString();
            this.contactInfo.txtQQ.Text = o[4].ToString();
            this.contactInfo.txtMSN.Text = o[5].ToString();
            this.contactInfo.txtskype.Text = "";
            this.contactInfo.txtTel.Text = o[6].ToString();
            this.contactInfo.txtMobile.Text = o[7].ToString();
            this.contactInfo.txtCompany.Text = o[8].ToString();
            this.contactInfo.txtAddress.Text = o[9].ToString();
            this.contactInfo.txtCreator.Text = o[10].ToString();
            // Creation and last-edit times show the current time rather than values from the
            // result.
            this.contactInfo.txtCreateTime.Text = DateTime.Now.ToString(StringAt(254304));
            this.contactInfo.txtLastEditor.Text = o[11].ToString();
            this.contactInfo.txtLastEditTime.Text = DateTime.Now.ToString(StringAt(254304));
            this.contactInfo.txtRemarks.Text = mrc_dr.Row[StringAt(40688)].ToString();
            this.contactInfo.txtMembername.Text = o[13].ToString();
            this.contactInfo.txtMembernameInfo.Text = FormatMemberInfo(o[14].ToString());
            this.contactInfo.txtOname.Text = o[15].ToString();
            ShowLookup(this.contactInfo.txtLevel, GetLevelTable(), o[17]);
            // The level key is passed as the raw object, and the service-type key as a string;
            // `ShowLookup` compares both through `ToString`.
            ShowLookup(this.contactInfo.txtServiceType, GetServiceTypeTable(), o[20].ToString());

            DateTime otimea = new DateTime(Convert.ToInt64(o[18].ToString()));
            if (otimea == DateTime.MinValue)
            {
                this.contactInfo.dtpLastContactTime.Text = "";
            }
            else
            {
                this.contactInfo.dtpLastContactTime.Text = otimea.ToString(StringAt(254304));
            }
            if (!string.IsNullOrEmpty(o[19].ToString()))
            {
                DateTime otimeb = new DateTime(Convert.ToInt64(o[19].ToString()));
                if (otimeb > DateTime.Now)
                {
                    this.contactInfo.dtpNextContactTime.Text = otimeb.ToString();
                }
                else
                {
                    // Unlike `FillContact`, a past next-contact time always shows the current time
                    // here.
                    this.contactInfo.dtpNextContactTime.Text = DateTime.Now.ToString();
                }
            }
            else
            {
                this.contactInfo.dtpNextContactTime.Text = DateTime.Now.ToString();
                this.contactInfo.dtpLastContactTime.Text = "";
            }

            this.contactInfo.txtIP.Text = o[21].ToString();
            this.contactInfo.txtIPDetail.Text = o[22].ToString();
            this.contactInfo.txtMemo.Text = o[12].ToString();

            if (!string.IsNullOrEmpty(mrc_dr.Row[StringAt(40730)].ToString()))
            {
                // With `unboxState` true the column must hold a boxed int, or the cast throws;
                // otherwise its string form is parsed.
                int ksstate = unboxState ? (int)mrc_dr.Row[StringAt(40730)] : Convert.ToInt32(mrc_dr.Row[StringAt(40730)].ToString());
                if (ksstate != -1)
                {
                    // A null custom image is passed, so the state image always comes from the
                    // resources.
                    ShowStateImage(ksstate, mrc_dr.Row[StringAt(40746)].ToString(), null);
                }
            }

            this.contactInfo.txtInfo1.Text = o[infoIndex].ToString();
            this.contactInfo.txtInfo2.Text = o[infoIndex + 1].ToString();
        }

        /// <summary>
        /// Enables Edit and Delete for the contact's owner. Any other operator needs either a
        /// nonzero `k2` permission value or the `k26` flag in their permission bits; only when both
        /// are missing are the links disabled.
        /// </summary>
        private void SetEditRights(string owner)
        {
            if (owner == OperatorNameOf(GetLoginInfo()))
            {
                this.contactInfo.linkLabel_EditContacts.Enabled = this.contactInfo.linkLabel_DeleteContacts.Enabled = true;
            }
            else
            {
                SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                bool allowed = !(PermissionValue(SetOperatorFrm.operatorkind.k2) == 0L && (kind & SetOperatorFrm.operatorkind.k26) == 0);
                this.contactInfo.linkLabel_EditContacts.Enabled = this.contactInfo.linkLabel_DeleteContacts.Enabled = allowed;
            }
        }

        /// <summary>
        /// Shows the display text for a lookup key: the `StringAt(1670)` key blanks the control.
        /// Otherwise the second column of the first matching row is shown, and no match leaves the
        /// control's text as it was.
        /// </summary>
        private void ShowLookup(Control target, DataTable table, object key)
        {
            if (key.ToString() == StringAt(1670))
            {
                target.Text = "";
                return;
            }
            DataRow[] ntjh_drs = table.Select(StringAt(190610) + key + StringAt(4040));
            if (ntjh_drs.Length > 0)
            {
                target.Text = ntjh_drs[0].ItemArray[1].ToString();
            }
        }

        /// <summary>
        /// Replaces the state image list and combo box with one entry at index 0 captioned with
        /// `caption`. The custom loader is used only when `customImage` is non-null and the state
        /// is above 35. Otherwise the resource name is the `StringAt(97662)` prefix followed by the
        /// state number; for example, state 3 gives the prefix followed by "3".
        /// </summary>
        private void ShowStateImage(int state, string caption, string customImage)
        {
            this.contactInfo.imageList2.Images.Clear();
            this.contactInfo.imageCombo1.Items.Clear();
            if (customImage != null && state > 35)
            {
                this.contactInfo.imageList2.Images.Add((Image)LoadStatusImage(customImage));
            }
            else
            {
                this.contactInfo.imageList2.Images.Add((Bitmap)StatusResources().GetObject(StringAt(97662) + state.ToString()));
            }
            this.contactInfo.imageCombo1.Items.Add(new ImageComboItem(caption, 0, false));
            this.contactInfo.imageCombo1.SelectedIndex = 0;
        }

        /// <summary>
        /// Sizing is decided per column by its data property name: detail keys fit displayed cells,
        /// fixed keys keep their current mode, and every other column, including one with a null
        /// name, fits its header.
        /// </summary>
        private void AutoSizeHistoryColumns()
        {
            foreach (DataGridViewColumn column in this.gridRecords.Columns)
            {
                string key = column.DataPropertyName;
                if (key != null && IsColumnKey(key, DetailColumnKeys))
                {
                    SetColumnAutoSizeMode(this.gridRecords, column.Index, DataGridViewAutoSizeColumnMode.DisplayedCells);
                }
                else if (key == null || !IsColumnKey(key, FixedColumnKeys))
                {
                    SetColumnAutoSizeMode(this.gridRecords, column.Index, DataGridViewAutoSizeColumnMode.ColumnHeader);
                }
            }
        }

        /// <summary>
        /// Linear scan that resolves each id through `StringAt` on every call and compares the
        /// result with the key by ordinal string equality.
        /// </summary>
        private bool IsColumnKey(string key, int[] ids)
        {
            foreach (int id in ids)
            {
                if (key == StringAt(id))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces the two `StringAt` placeholders in the template with `totalCount` and
        /// `pageCount`. For example, 41 records over 3 pages put 41 and 3 into the label.
        /// </summary>
        private void UpdatePageInfo()
        {
            this.pageInfoLabel.Text = PageInfoTemplate().Replace(StringAt(26524), this.totalCount.ToString()).Replace(StringAt(26536), this.pageCount.ToString());
        }
    }
}
