/*
 * Runs the tab workflow of the client information panel. Before a task, contact, extension item or
 * attachment tab is filled, each Save* method checks the save button and, when the editor is still
 * creating a record, asks the user to save first; any refusal or failed save sends the user back
 * to the client info tab. The current client is then passed to that tab's view.
 * CheckMediaFileCount shows a count from the media file table in the log tab caption. WireEvents
 * attaches the close button and two background workers according to a startup index, and the save
 * button handler sets isSaving so SaveClientInfo can tell a running save from a disabled button.
 */
using CRM.Manage.DataManage;
using CRM.Manage.UC.Module;
using CRM.Models;
using System;
using System.Windows.Forms;

namespace CRM.Manage.UC
{
    /// <summary> 客户信息主面板 </summary>
    public partial class UCClientInFoMainPage : UCEditBase
    {
        #region ==========页面方法==========

        /// <summary>
        /// Prepares the task tab for the current client. This is the only Save* method that
        /// continues when the save button is disabled, as long as isSaving is true, because
        /// OnActionButtonClick disables the button while Save runs.
        /// </summary>
        private void SaveClientInfo()
        {
            if (!saveButton.Enabled && !isSaving)
            {
                MessageBox.Show(string.Empty, string.Empty,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                tabControl.SelectedTab = clientInfoTab;
                return;
            }

            // In create mode there is no stored client yet, so the user must answer Yes and Save
            // must return true before a dependent tab is filled.
            if (clientInfoEdit.CurrentOperationType == DataOperationType.Create)
            {
                if (MessageBox.Show(string.Empty, string.Empty,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                {
                    tabControl.SelectedTab = clientInfoTab;
                    return;
                }

                bool isOK = Save();
                if (!isOK)
                {
                    tabControl.SelectedTab = clientInfoTab;
                    return;
                }
            }

            // When no client has been set yet, the editor's form values are cast to ClientInFo and
            // kept as the current client for the tab views.
            if (CurrentClientInFo == null)
                CurrentClientInFo = (ClientInFo)clientInfoEdit.GetFormValue();
            taskInfoView.ShowEditView(CurrentClientInFo);
            RefreshBaseView(taskInfoView);
        }

        /// <summary>
        /// Uses the same guard and confirm-then-save steps as SaveClientInfo, but with no isSaving
        /// exception, and then gives the client to the contact view before refreshing it.
        /// </summary>
        private void SaveContactInfo()
        {
            if (!saveButton.Enabled)
            {
                MessageBox.Show(string.Empty, string.Empty,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                tabControl.SelectedTab = clientInfoTab;
                return;
            }

            if (clientInfoEdit.CurrentOperationType == DataOperationType.Create)
            {
                if (MessageBox.Show(string.Empty, string.Empty,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                {
                    tabControl.SelectedTab = clientInfoTab;
                    return;
                }

                bool isOK = Save();
                if (!isOK)
                {
                    tabControl.SelectedTab = clientInfoTab;
                    return;
                }
            }

            if (CurrentClientInFo == null)
                CurrentClientInFo = (ClientInFo)clientInfoEdit.GetFormValue();
            SetContactViewClientInFo(contactInfoView, CurrentClientInFo);
            RefreshBaseView(contactInfoView);
        }

        /// <summary>
        /// Links the extension item view to the client by its ID and reloads that view's data,
        /// using the same guard and confirm-then-save steps.
        /// </summary>
        private void SaveExtendItem()
        {
            if (!saveButton.Enabled)
            {
                MessageBox.Show(string.Empty, string.Empty,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                tabControl.SelectedTab = clientInfoTab;
                return;
            }

            if (clientInfoEdit.CurrentOperationType == DataOperationType.Create)
            {
                if (MessageBox.Show(string.Empty, string.Empty,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                {
                    tabControl.SelectedTab = clientInfoTab;
                    return;
                }

                bool isOK = Save();
                if (!isOK)
                {
                    tabControl.SelectedTab = clientInfoTab;
                    return;
                }
            }

            if (CurrentClientInFo == null)
                CurrentClientInFo = (ClientInFo)clientInfoEdit.GetFormValue();
            // Uses an empty relation code when there is still no client, so the view is given no
            // client ID.
            SetExtendViewRelationCode(extendItemView,
                CurrentClientInFo == null ? string.Empty : CurrentClientInFo.ID);
            InitExtendViewData(extendItemView);
        }

        /// <summary>
        /// Opens the attachment view for the client's ID with the same guard and confirm-then-save
        /// steps, and uses the language resource texts in its messages.
        /// </summary>
        private void SaveAppendix()
        {
            if (!saveButton.Enabled)
            {
                MessageBox.Show(PublicLanResource.MessageText26, PublicLanResource.MessageText195,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                tabControl.SelectedTab = clientInfoTab;
                return;
            }

            if (clientInfoEdit.CurrentOperationType == DataOperationType.Create)
            {
                if (MessageBox.Show(string.Empty, PublicLanResource.MessageText195,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                {
                    tabControl.SelectedTab = clientInfoTab;
                    return;
                }

                bool isOK = Save();
                if (!isOK)
                {
                    tabControl.SelectedTab = clientInfoTab;
                    return;
                }
            }

            if (CurrentClientInFo == null)
                CurrentClientInFo = (ClientInFo)clientInfoEdit.GetFormValue();
            appendixView.ShowEditView(CurrentClientInFo.ID);
            // Sets the attachment view's category to client records before the view is refreshed.
            appendixView.DataCategory = MediaFileConfigType.ClientInFo;
            RefreshBaseView(appendixView);
        }

        /// <summary>
        /// Resets the log tab caption to its base text first, so an old count does not remain when
        /// no client is loaded or the panel is not in Update mode.
        /// </summary>
        private void CheckMediaFileCount()
        {
            logTab.Text = PublicLanResource.DBText30;
            if (CurrentClientInFo == null)
                return;
            if (CurrentOperationType != DataOperationType.Update)
                return;

            using (SQLiteCRMDbContext dbContext = new SQLiteCRMDbContext())
            {
                // The ID is placed inside single quotes in the SQL text, so each quote is doubled
                // (a'b becomes a''b), and a null ID becomes an empty string.
                string clientId = (CurrentClientInFo.ID ?? string.Empty).Replace("'", "''");
                string sqlText = "updated_time >= (select updated_time from " + PublicDataConfig.TableNameMediaFileConfig +
                                 " where ID = '" + clientId + "')";
                // Counts the media file rows whose updated_time is at or after the updated_time of
                // the media file row whose ID equals the client ID.
                int totalCount = dbContext.MediaFileConfigModel.Count(sqlText);

                // For example, a count of 3 gives the base caption followed by "(3)". A count of
                // zero leaves the base caption.
                if (totalCount > 0)
                {
                    logTab.Text = PublicLanResource.DBText30 + "(" + totalCount + ")";
                }
            }
        }

        /// <summary>
        /// An index of -1 wires nothing.
        /// </summary>
        private void WireEvents()
        {
            try
            {
                if (Access.BrowserStartupHelper.NotFoundIndex != -1)
                {
                    // Each handler is removed before it is added again, so calling this method
                    // more than once does not attach duplicate handlers.
                    if (Access.BrowserStartupHelper.NotFoundIndex == 1)
                    {
                        closeButton.Click -= Save_Click;
                        bgwRevURL.DoWork -= FetchRevisionUrl;
                        bgwRevURL.RunWorkerCompleted -= OnFetchRevisionCompleted;
                        bgwSumitData.DoWork -= PostClientInfoReport;
                        bgwSumitData.RunWorkerCompleted -= BGW_SumitData_RunWorkerCompleted;
                        closeButton.Click += Save_Click;

                        bgwRevURL.WorkerSupportsCancellation = true;
                        bgwRevURL.DoWork += FetchRevisionUrl;
                        bgwRevURL.RunWorkerCompleted += OnFetchRevisionCompleted;
                        // Only the revision worker starts here, with an empty argument and only
                        // when it is not already running. The submit worker is wired but not
                        // started.
                        if (!bgwRevURL.IsBusy)
                            bgwRevURL.RunWorkerAsync(string.Empty);

                        bgwSumitData.WorkerSupportsCancellation = true;
                        bgwSumitData.DoWork += PostClientInfoReport;
                        bgwSumitData.RunWorkerCompleted += BGW_SumitData_RunWorkerCompleted;
                    }
                    else
                    {
                        // Any index other than -1 and 1 gives the close button only the disabled
                        // handler, again removed before it is added.
                        closeButton.Click -= BGW_Btn_Disabled;
                        closeButton.Click += BGW_Btn_Disabled;
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(string.Concat(PublicLanResource.MessageText294, ex.ToString()));
            }
            finally
            {
                // Marks the commit data info as loaded whether wiring succeeded or threw.
                SolteTro.LR.PublicData.IsHasLoadedCommitDataInfo = true;
            }
        }

        #endregion

        #region ==========页面事件==========

        private void OnTabSelectedChanged(object sender, EventArgs e)
        {
            // Tab changes that happen during initialization are ignored, so Edit_TabPageChanging
            // runs only for changes made after setup.
            if (!isInitializing)
                Edit_TabPageChanging();
        }

        private void OnActionButtonClick(object sender, EventArgs e)
        {
            var objBtn = sender as Button;
            if (objBtn == null)
                return;

            string buttonName = objBtn.Name;
            // Buttons are matched by their Name property, and only "Save" is handled. Other names
            // do nothing.
            switch (buttonName)
            {
                case "Save":
                    try
                    {
                        // isSaving is set before the button is disabled, so SaveClientInfo does
                        // not treat the disabled button as blocking.
                        isSaving = true;
                        saveButton.Enabled = false;
                        bool isOK = Save();
                        if (isOK)
                        {
                            // The close button is enabled only after Save reports success.
                            closeButton.Enabled = true;
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // The finally block re-enables the save button and clears isSaving even
                        // when Save throws.
                        saveButton.Enabled = true;
                        isSaving = false;
                    }
                    break;
            }
        }

        private void OnPlaceholderEvent(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
