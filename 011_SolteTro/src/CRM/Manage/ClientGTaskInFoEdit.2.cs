/*
 * Partial form logic for editing a client task: it loads the client's contacts into a picker,
 * builds a timing summary from the start and end pickers, toggles the detail panel and confirms
 * and commits task changes. PrepareView hands work to loadWorker and records the action in
 * actionKey. ToggleDetailPanel's collapsed state decides whether BuildDurationText counts a
 * planned duration. CurrentTaskConfig is the record that the save, appendix and delete paths all
 * read. Each database step opens its own cached context inside a using block.
 */
using CRM.Manage.DataManage;
using CRM.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.Manage
{
    public partial class ClientGTaskInFoEdit : CRMFormBase
    {
        #region 初始化

        /// <summary>
        /// Captures the picker date, the selected project value and the action key before starting
        /// loadWorker, so the background work reads values set on the UI thread.
        /// </summary>
        private void PrepareView(string key)
        {
            // A worker that is already running cannot be started again, so a second request while
            // busy is dropped.
            if (loadWorker.IsBusy) return;

            if (key == "")
            {
                MessageLabel.Text = "";
                currentDate = StartPicker.Value;
                if (ProjectBox.SelectedValue != null)
                {
                    operatorName = ProjectBox.SelectedValue.ToString();
                }
            }
            else if (key == "")
            {
                rememberChoice = ActiveCheckBox.Checked;
                ProjectBox.Enabled = false;
                MessageLabel.Text = "";
                currentDate = StartPicker.Value;
                if (ProjectBox.SelectedValue != null)
                {
                    operatorName = ProjectBox.SelectedValue.ToString();
                }
            }

            actionKey = key;
            loadWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Queries the client's contacts, keeps those GetContactStatus accepts, puts a blank entry
        /// first and binds the list to ContactBox, then selects the contact whose id matches
        /// contactId.
        /// </summary>
        private void LoadContacts(string contactId)
        {
            var where = "" + GetClientId(client) + "";
            where = where + "";

            List<ContactInFo> contacts;
            using (var db = (SQLiteCRMDbContext)GetCachedDbContext())
            {
                contacts = db.ContactInFoModel.Get(where);
            }

            if (contacts != null)
            {
                var index = 0;
                // The index only advances when a contact is kept, because Remove shifts the next
                // item into the current slot. For example, removing item 1 of three moves item 2
                // to index 1, and it is checked next.
                while (index < contacts.Count)
                {
                    var contact = contacts[index];
                    if (GetContactStatus(contact))
                    {
                        index++;
                    }
                    else
                    {
                        contacts.Remove(contact);
                    }
                }
            }

            var emptyContact = new ContactInFo();
            SetContactId2(emptyContact, "");
            SetContactName(emptyContact, "");
            // The blank entry at index 0 lets the picker show no chosen contact.
            contacts.Insert(0, emptyContact);

            ContactBox.ValueMember = "";
            ContactBox.DisplayMember = "";
            ContactBox.DataSource = contacts;

            // With no contactId, index 0 is selected, which is the blank entry.
            if (string.IsNullOrEmpty(contactId))
            {
                if (ContactBox.Items.Count <= 0) return;
                ContactBox.SelectedIndex = 0;
                return;
            }

            // If no item matches contactId, the loop ends with the selection left as binding set
            // it and selectedContact unchanged.
            for (var i = 0; i < ContactBox.Items.Count; i++)
            {
                if (!(ContactBox.Items[i] is ContactInFo)) continue;

                var contact = ContactBox.Items[i] as ContactInFo;
                if (!IsStringEqual(GetContactInFoId(contact), contactId)) continue;

                ContactBox.SelectedIndex = i;
                selectedContact = contact;
                return;
            }
        }

        #endregion

        #region 操作

        /// <summary>
        /// Writes the planned duration and the elapsed time into UEvQ5DASSA8 and colours it green,
        /// or red when the task is late. Any exception leaves whatever text was built before it.
        /// </summary>
        private string BuildDurationText()
        {
            var text = "";
            try
            {
                var elapsed = DateTime.Now - StartPicker.Value;
                var duration = default(TimeSpan);

                // A planned duration is only counted while the detail panel is shown. Otherwise
                // duration stays zero.
                if (!DetailSplit.Panel1Collapsed)
                {
                    // Swaps the pickers so the duration is never negative. A start of 10:00 with
                    // an end of 08:00 becomes 08:00 to 10:00, a duration of 2 hours.
                    if (StartPicker.Value > EndPicker.Value)
                    {
                        var start = StartPicker.Value;
                        StartPicker.Value = EndPicker.Value;
                        EndPicker.Value = start;
                    }
                    duration = EndPicker.Value - StartPicker.Value;
                }

                if (duration.TotalHours > 0d)
                {
                    text = "" + FormatHourText(duration.TotalHours);
                }

                if (elapsed.TotalHours > 0d)
                {
                    text = text + "" + FormatHourText(elapsed.TotalHours);
                }
                else
                {
                    text = text + "" + FormatHourText(elapsed.TotalHours);
                }

                UEvQ5DASSA8.BackColor = Color.Green;
                UEvQ5DASSA8.ForeColor = Color.White;

                if (duration.TotalHours > 0d)
                {
                    var start = StartPicker.Value;
                    // Late means start plus duration is already past. A start of 09:00 with a 2
                    // hour duration is late once it is after 11:00.
                    if (start.AddHours(duration.TotalHours) < DateTime.Now)
                    {
                        text = "" + text;
                        UEvQ5DASSA8.BackColor = Color.Red;
                        UEvQ5DASSA8.ForeColor = Color.Yellow;
                    }
                }
                else if (StartPicker.Value < DateTime.Now)
                {
                    text = "" + text;
                    UEvQ5DASSA8.BackColor = Color.Red;
                    UEvQ5DASSA8.ForeColor = Color.Yellow;
                }

                if (operationType == DataOperationType.Update)
                {
                    if (GetActualTime(CurrentTaskConfig) != DateTime.MinValue)
                    {
                        text = text + "" + GetActualTime(CurrentTaskConfig).ToString("") + "";
                    }
                    else
                    {
                        text = text + "";
                    }
                }
            }
            catch
            {
            }

            UEvQ5DASSA8.Text = text;
            return text;
        }

        /// <summary>
        /// In Create mode it asks for confirmation and goes back to the basic info tab if refused.
        /// Otherwise it clears hasChanges and runs SaveTaskConfig2.
        /// </summary>
        private void SaveChanges2()
        {
            if (operationType == DataOperationType.Create)
            {
                var result = MessageBox.Show("", "", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result != DialogResult.Yes)
                {
                    MainTabs.SelectedTab = BasicInfoTab;
                    return;
                }

                hasChanges = false;
                SaveTaskConfig2();
            }

            // The appendix refresh runs only when hasChanges is true here. In Create mode that
            // means true again after SaveTaskConfig2.
            if (!hasChanges) return;

            SetAppendixDataKey(AppendixView, GetTaskConfigId(CurrentTaskConfig));
            RefreshDataView2(AppendixView);
            // The appendix tab caption shows the row total of the refreshed paging result.
            AppendixTab.Text = "" + GetPagingRowTotal(AppendixView.PagingParam) + "";
        }

        /// <summary>
        /// The collapsed state set here changes whether BuildDurationText includes the start-to-end
        /// duration.
        /// </summary>
        private void ToggleDetailPanel()
        {
            if (DetailSplit.Panel1Collapsed)
            {
                DetailSplit.Panel1Collapsed = false;
                ActionButton.Text = "";
            }
            else
            {
                DetailSplit.Panel1Collapsed = true;
                ActionButton.Text = "";
            }
        }

        #region 保存数据

        /// <summary>
        /// After confirmation, a record with a nonzero token time is kept and updated with token
        /// time -1. Any other record is removed.
        /// </summary>
        private void SaveTaskConfig()
        {
            if (CurrentTaskConfig == null) return;

            var result = MessageBox.Show("", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes) return;

            using (var db = (SQLiteCRMDbContext)GetCachedDbContext())
            {
                if (GetTokenTime(CurrentTaskConfig) != 0L)
                {
                    SetTokenTime(CurrentTaskConfig, -1L);
                    db.TaskConfigModel.Update(CurrentTaskConfig);
                }
                else
                {
                    db.TaskConfigModel.Remove(CurrentTaskConfig);
                }

                // The form closes with OK only if at least one row was written. If none was, it
                // stays open.
                if (db.SaveChanges() > 0)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        #endregion

        #endregion
    }
}
