/*
 * Deletes the selected client records together with their tasks, contacts, media files and
 * extension items. It also handles client selection, the task view and the single-client detail
 * view for the client grid. Deletion walks each selected grid row, finds the client in
 * clientsById, and cascades through the related tables using one shared database context that is
 * disposed at the end. At every level, a record with a token time of 0 is removed, and any other
 * record is given token time -1 and updated instead. SelectClient changes SelectedClient and the
 * enabled state of the toolbar and menu controls, then refreshes the client display.
 */
using C1.Win.C1FlexGrid;
using CRM.Manage.DataManage;
using CRM.Manage.UC.Module;
using CRM.Models;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CRM.Manage.UC
{
    /// <summary>
    /// 客户信息
    /// </summary>
    public partial class UCClientInFoManage : UCEditBase
    {
        /// <summary>
        /// 删除客户资料
        /// </summary>
        private void SaveClients()
        {
            // Nothing happens and no prompt is shown when no grid row is selected.
            if( dataGrid.SelectedRows.Count <= 0 ) return;

            // 提示是否确认删除
            DialogResult result = MBox.Show("是否确认删除选中的客户资料？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if( result != DialogResult.Yes ) return;

            // One context serves the whole cascade for all selected rows. The finally block
            // disposes it even if a query or save throws, and in that case RefreshFormData is not
            // reached.
            SQLiteCRMDbContext dbContext = (SQLiteCRMDbContext)GetCacheDbContext();

            try
            {
                // 遍历选中的记录
                foreach( DataGridViewRow item in dataGrid.SelectedRows )
                {
                    // Column 0 holds the client key. Rows with an empty key, or a key not found in
                    // clientsById, are skipped without touching the database.
                    if( item.Cells[0].Value == null || string.IsNullOrEmpty( item.Cells[0].Value.ToString() ) ) continue;
                    if( !clientsById.ContainsKey(item.Cells[0].Value.ToString()) ) continue;

                    // 未同步的记录直接删除，已同步的记录标记为删除
                    if( GetClientTokenTime(clientsById[item.Cells[0].Value.ToString()]) == 0 )
                    {
                        dbContext.ClientInFoModel.Remove(clientsById[item.Cells[0].Value.ToString()]);
                    } else
                    {
                        // A record with a nonzero token time, including one already at -1, is kept
                        // with token time -1 and saved as an update rather than removed. The same
                        // rule repeats for every child table below.
                        SetClientTokenTime(clientsById[item.Cells[0].Value.ToString()], -1);
                        dbContext.ClientInFoModel.Update(clientsById[item.Cells[0].Value.ToString()]);
                    }

                    // If saving the client change writes no rows, its tasks, contacts, media and
                    // extension items are left untouched and the loop moves on to the next
                    // selected row.
                    if( dbContext.SaveChanges() <= 0 ) continue;

                    // 删除任务
                    #region

                    var query = string.Format("{0}='{1}'", ClientTaskColumns.ClientUniqueCode, EscapeSqlValue(GetClientId(clientsById[item.Cells[0].Value.ToString()])));
                    // Tasks are matched by the client id in the ClientUniqueCode column. The id
                    // goes through EscapeSqlValue because it is pasted into the filter text inside
                    // single quotes.
                    var taskList = dbContext.TaskConfigModel.Get(query);
                    foreach( var task in taskList )
                    {
                        if( GetTaskConfigTokenTime(task) == 0 )
                        {
                            dbContext.TaskConfigModel.Remove(task);
                        } else
                        {
                            SetTaskConfigTokenTime(task, -1);
                            dbContext.TaskConfigModel.Update(task);
                        }

                        // Each task is saved on its own. Its media files, selected by task id and
                        // MediaType 1, are handled only when that save writes rows.
                        if( dbContext.SaveChanges() <= 0 ) continue;

                        // 删除任务对应的媒体文件
                        #region

                        var mediaList = dbContext.MediaFileConfigModel.Get(string.Format("{0}='{1}' and {2}={3}", MediaFLieColumns.RelationCodeNumber,
                            EscapeSqlValue(GetTaskConfigId(task)), MediaFLieColumns.MediaType, 1));
                        // A null result from Get skips the block, while an empty list reaches
                        // SaveChanges with nothing pending.
                        if( mediaList != null )
                        {
                            foreach( var media in mediaList )
                            {
                                if( GetMediaFileConfigTokenTime(media) == 0 )
                                {
                                    dbContext.MediaFileConfigModel.Remove(media);
                                } else
                                {
                                    SetMediaFileConfigTokenTime(media, -1);
                                    dbContext.MediaFileConfigModel.Update(media);
                                }
                            }

                            // One save covers all the media of this task.
                            dbContext.SaveChanges();
                        }

                        #endregion
                    }

                    #endregion

                    // 删除联系人
                    #region

                    query = string.Format("{0}='{1}'", ClientTaskColumns.ClientUniqueCode, EscapeSqlValue(GetClientId(clientsById[item.Cells[0].Value.ToString()])));
                    // Contacts use the same ClientUniqueCode filter as tasks, rebuilt from the
                    // same client.
                    var contactList = dbContext.ContactInFoModel.Get(query);
                    foreach( var contact in contactList )
                    {
                        if( GetContactTokenTime(contact) == 0 )
                        {
                            dbContext.ContactInFoModel.Remove(contact);
                        } else
                        {
                            SetContactTokenTime(contact, -1);
                            dbContext.ContactInFoModel.Update(contact);
                        }

                        // A contact's extension items, selected by contact id and MediaType 2, are
                        // handled only when the contact's own save wrote rows.
                        if( dbContext.SaveChanges() <= 0 ) continue;

                        // 删除联系人对应的扩展项
                        #region

                        var extendInfoList = dbContext.ExtendItemInFoModel.Get(string.Format("{0}='{1}' and {2}={3}", PerformanceFLieColumns.RelationCodeNumber,
                            EscapeSqlValue(GetContactId(contact)), PerformanceFLieColumns.MediaType, 2));
                        if( extendInfoList != null )
                        {
                            foreach( var extendInfo in extendInfoList )
                            {
                                if( GetExtendItemTokenTime(extendInfo) == 0 )
                                {
                                    dbContext.ExtendItemInFoModel.Remove(extendInfo);
                                } else
                                {
                                    SetExtendItemTokenTime(extendInfo, -1);
                                    dbContext.ExtendItemInFoModel.Update(extendInfo);
                                }
                            }

                            dbContext.SaveChanges();
                        }

                        #endregion
                    }

                    #endregion

                    // 删除客户对应的媒体文件
                    #region

                    var taskExtendInfoList = dbContext.MediaFileConfigModel.Get(string.Format("{0}='{1}' and {2}={3}", MediaFLieColumns.RelationCodeNumber,
                        EscapeSqlValue(GetClientId(clientsById[item.Cells[0].Value.ToString()])), MediaFLieColumns.MediaType, 2));
                    // The client's own media files are selected with MediaType 2, while task media
                    // above used 1, so the two sets differ by that value as well as by the related
                    // id.
                    if( taskExtendInfoList != null )
                    {
                        foreach( var taskExtendInfo in taskExtendInfoList )
                        {
                            if( GetMediaFileConfigTokenTime(taskExtendInfo) == 0 )
                            {
                                dbContext.MediaFileConfigModel.Remove(taskExtendInfo);
                            } else
                            {
                                SetMediaFileConfigTokenTime(taskExtendInfo, -1);
                                dbContext.MediaFileConfigModel.Update(taskExtendInfo);
                            }
                        }

                        dbContext.SaveChanges();
                    }

                    #endregion

                    // 删除其他扩展项
                    #region

                    var extendInfeList = dbContext.ExtendItemInFoModel.Get(string.Format("{0}='{1}' and {2}={3}", PerformanceFLieColumns.RelationCodeNumber,
                        EscapeSqlValue(GetClientId(clientsById[item.Cells[0].Value.ToString()])), PerformanceFLieColumns.MediaType, 1));
                    // Client extension items use MediaType 1, the reverse of the contact extension
                    // items above.
                    if( extendInfeList != null )
                    {
                        foreach( var extendInfeItem in extendInfeList )
                        {
                            if( GetExtendItemTokenTime(extendInfeItem) == 0 )
                            {
                                dbContext.ExtendItemInFoModel.Remove(extendInfeItem);
                            } else
                            {
                                SetExtendItemTokenTime(extendInfeItem, -1);
                                dbContext.ExtendItemInFoModel.Update(extendInfeItem);
                            }
                        }

                        dbContext.SaveChanges();
                    }

                    #endregion
                }
            } finally
            {
                if( dbContext != null ) dbContext.Dispose();
            }

            // 刷新客户档案数据
            RefreshFormData();
        }

        /// <summary>
        /// 转义查询条件中的单引号
        /// </summary>
        private static string EscapeSqlValue( object value )
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal; for
            // example, "a'b" becomes "a''b". Convert.ToString turns null into an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 选中客户
        /// </summary>
        private void SelectClient( string clientId )
        {
            // Choosing the client that is already selected returns before any control changes.
            if( SelectedClient != null && TextEquals(GetClientId(SelectedClient), clientId) ) return;

            // The outgoing client's id is stored in selectedClientId before SelectedClient
            // changes.
            if( SelectedClient != null )
                selectedClientId = (string)GetClientId(SelectedClient);

            // Every selection-dependent control is disabled first and is enabled again below only
            // when a client is selected.
            PrintButton.Enabled = false;
            menuItemDelete.Enabled = false;
            MKScKEOW0O9.Enabled = false;
            FirstButton.Enabled = false;
            SearchButton.Enabled = false;
            DisableMenuItems();

            // An empty clientId leaves SelectedClient as it was, so the controls are re-enabled
            // for the previous client. A non-empty id not found in clientsById clears the
            // selection and leaves the controls disabled.
            if( !string.IsNullOrEmpty(clientId) )
            {
                SelectedClient = null;
                if( clientsById.ContainsKey(clientId) )
                    SelectedClient = clientsById[clientId];
            }

            if( SelectedClient != null )
            {
                // Only administrators get these three buttons back; the delete menu item and
                // SearchButton return for any user with a selected client.
                if( IsAdministrator() )
                {
                    PrintButton.Enabled = true;
                    MKScKEOW0O9.Enabled = true;
                    FirstButton.Enabled = true;
                }

                menuItemDelete.Enabled = true;
                SearchButton.Enabled = true;
                DisableMenuItems();
            }

            // RefreshClientInfo runs last, after SelectedClient holds its new value and focus has
            // returned to the grid.
            jXUcBqhOQn8();
            apwcBPkd3ZE();
            dataGrid.Focus();
            RefreshClientInfo();
        }

        /// <summary>
        /// 刷新客户任务展示
        /// </summary>
        private void RefreshTaskView()
        {
            // The task view always receives the current client, even when it is null, but the
            // filter is applied only when a client is selected.
            SetTaskViewCurrentClient(taskView, SelectedClient);

            if( SelectedClient != null )
                ApplyTaskViewFilter(taskView, LookupByIndex(642052));

            // The task view is made read-only only when JudgeSiteAndCommitCustomData returns true
            // and the user is not an administrator; otherwise its read-only state is not changed
            // here.
            if( JudgeSiteAndCommitCustomData() && !IsAdministrator() )
                SetTaskViewOnlyCanView(taskView, true);

            // Runs after the client, filter and read-only state are set, so the reload uses them.
            RefreshViewData(taskView);
        }

        /// <summary>
        /// 显示客户详细资料
        /// </summary>
        private void ShowSingleClient()
        {
            // The detail query starts from savedFilter and appends one of two looked-up fragments.
            // When there is an active page name, that name is appended directly after its
            // fragment.
            string sql = savedFilter;
            if( string.IsNullOrEmpty(activePageName) )
                sql = sql + LookupByIndex(193752);
            else
                sql = sql + LookupByIndex(11734) + activePageName;

            var archiveForm = new SingleClientInFoManage();
            SetSingleClientDefaultSql(archiveForm, sql);
            // The query and the row index of SelectedClient are set before LoadSingleClientData,
            // and the data is loaded before the form is shown.
            archiveForm.RowIndex = GetClientRowIndex(SelectedClient);
            LoadSingleClientData(archiveForm);
            ShowControl(archiveForm);
        }
    }
}
